/*
 * Exchanges framed packets with a device over UDP on port 4210 and watches the online link with a
 * timer. ip_get_config pings the device, opens a sending client connected to it and a listening
 * client bound to port 4210, then starts an asynchronous receive. Send transmits a length-prefixed
 * frame and restarts receiving if no receive is in progress. OnReceive appends each datagram to
 * buf_rx and hands over a complete frame once its CRC matches, while receive_pending, shared by
 * all three, keeps at most one receive running. The timer tick resends after a two-second silence
 * and, after repeated timeouts, closes the link and asks the user whether to reconnect.
 */
using System;
using System.Linq;
using System.Net;
using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using SimpleWifi;

using MessageBox = System.Windows.MessageBox;

namespace Privitia
{
    public partial class MainWindow : Window
    {
        private void test_button_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

            // True when at least one interface that is up has an IPv4 unicast address.
            var visibleIpv4Addresses = NetworkInterface.GetAllNetworkInterfaces()
            .Where(i => i.OperationalStatus == OperationalStatus.Up)
            .SelectMany(i => i.GetIPProperties().UnicastAddresses)
            .Where(a => a.Address.AddressFamily == AddressFamily.InterNetwork).Any();



        }

        /// <summary>
        /// Expects data[0] to hold the payload length and data[1..data[0]] the payload, so at most
        /// 255 bytes are sent and they always fit the 1024-byte buffer.
        /// </summary>
        public void Send(byte[] data)
        {
            try  // connect to wifi module
            {
                byte[] byte_wifi_send = new byte[1024];

                System.Buffer.BlockCopy(data,1, byte_wifi_send,0,data[0]); // remove 1 byte, this byte is ed board//

                if (client != null && client.Client.Connected)
                {
                    // Resetting the index makes the reply to this request assemble from buf_rx[1]
                    // instead of after leftovers from an earlier reply.
                    wifi_recive_byte_index = 0; // clear recive byte index

                    // set to referance wifi send request
                    client.Send(byte_wifi_send, data[0]);

                    // ready for recive request
                    if (Interlocked.CompareExchange(ref receive_pending, 1, 0) == 0)
                        u_client.BeginReceive(new AsyncCallback(OnReceive), receiveState);
                }

            }
            catch
            {
            }


        }





        /// <summary>
        /// Set to 1 while a BeginReceive is outstanding and back to 0 when OnReceive stops
        /// re-arming, so Send and ip_get_config never start a second overlapping receive.
        /// </summary>
        private int receive_pending = 0;

        /// <summary>
        /// Completion callback for the receive on u_client; it re-arms itself after each datagram
        /// and only clears receive_pending when close_wifi is false or an exception occurs.
        /// </summary>
        private void OnReceive(IAsyncResult ar)
        {
            try
            {
                UdpClient u = ((UdpState)(ar.AsyncState)).u;

                // close_wifi is set by ip_get_config after setup, so datagrams are only taken in
                // once the link has been configured.
                if (close_wifi && u_client != null && u_client.Client != null && u.Client != null)
                {
                    IPEndPoint e = new IPEndPoint(IPAddress.Any, 4210);
                    Byte[] receiveBytes = u_client.EndReceive(ar, ref e);


                    // drop data that does not fit into the receive buffer
                    bool fits = receiveBytes != null &&
                        wifi_recive_byte_index + receiveBytes.Length <= byte.MaxValue &&
                        wifi_recive_byte_index + 1 + receiveBytes.Length <= buf_rx.Length;

                    // buf_rx[0] stores the running length as a byte, so anything that would push
                    // it past 255 or past the buffer end discards the partial frame and starts
                    // over.
                    if (!fits)
                    {
                        wifi_recive_byte_index = 0;
                    }
                    else
                    {
                    // insert new data
                    System.Buffer.BlockCopy(receiveBytes, 0, buf_rx, wifi_recive_byte_index + 1, receiveBytes.Length);

                    // buf_rx holds the frame from index 1 onward with its length at index 0; a
                    // reply split over several datagrams is appended piece by piece.
                    recive_rx = true;

                    wifi_recive_byte_index += (byte)receiveBytes.Length;
                    buf_rx[0] = (byte)wifi_recive_byte_index;


                    // into recive structure
                    bool recive_structure = (buf_rx[0] > 0);

                    // The last two bytes of the frame are a CRC with its low byte first; for a
                    // 5-byte frame in buf_rx[1..5], the CRC is taken over a count of 3 and
                    // compared with buf_rx[4] | buf_rx[5] << 8.
                    if (recive_structure)
                    {
                        // calculat crc uintel recive data
                        int calc_cre = ModRTU_CRC(buf_rx, buf_rx[0] - 2);

                        // read reciv crc
                        int recive_cre = ((buf_rx[buf_rx[0] - 1] & 0xFF) | (buf_rx[buf_rx[0]] & 0xFF) << 8);

                        // A mismatch leaves the bytes in place, so a partial frame keeps growing
                        // until a later datagram completes it.
                        bool recive_copmlete = (calc_cre == recive_cre);

                        if (recive_copmlete)
                        {
                            // recive_total keeps the frame length for recive_byte, which reads the
                            // frame from buf_rx.
                            recive_total = buf_rx[0];

                            recive_byte();
                        }
                    }
                    }

                    //set revice method to late recive data
                    u_client.BeginReceive(new AsyncCallback(OnReceive), receiveState);
                    // Returning here skips the reset below, so receive_pending stays 1 while this
                    // re-armed receive is outstanding.
                    return;
                }
            }
            catch (Exception)
            {
            }
            // Reached on any failure or when close_wifi is false, which lets the next Send start
            // receiving again.
            Interlocked.Exchange(ref receive_pending, 0);
        }
        // ----------------------------




        public bool ping_ip()
        {

            try
            {
                Ping pingSender = new Ping();

                PingReply reply = default(PingReply);

                bool ip_connect_ = false;

                // Waits at most 1100 ms for an echo reply from plc_ip.
                reply = pingSender.Send(plc_ip, 1100);

                if (reply.Status == IPStatus.Success)
                {
                    ip_connect_ = true;
                }
                else
                {
                    ip_connect_ = false;
                    Mesage_view.Items.Add("error: ping");
                }



                return ip_connect_;
            }
            catch
            {

                Mesage_view.Items.Add("error: ping");

                return false;
            }


        }


        public void ip_get_config()
        {

            try
            {

                // Sockets are only created when the device answers the ping; otherwise nothing
                // changes and close_wifi keeps its value.
                if(ping_ip())
                {

                client = new UdpClient();
                IPEndPoint RemoteEp = new IPEndPoint(IPAddress.Parse(plc_ip), 4210);
                client.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);


                u_client = new UdpClient();
                IPEndPoint u_ip = new IPEndPoint(IPAddress.Any, 4210);
                u_client.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                u_client.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.DontLinger, true);

                // The listening client that is kept is bound to local port 4210, the same port the
                // sending client targets on the device.
                u_client = new UdpClient(4210);

                client.Connect(RemoteEp);

                receiveState.e = u_ip;
                receiveState.u = u_client;
                // Marked pending before BeginReceive so that a Send arriving at once does not
                // start a second receive.
                Interlocked.Exchange(ref receive_pending, 1);



                u_client.BeginReceive(new AsyncCallback(OnReceive), receiveState);

                close_wifi = true;



                }
            }
            catch
            {
            }
            // ----------------
        }



        /// <summary>
        /// Runs periodically while online; send is true while a request is waiting for its answer
        /// and time_out_resend holds the tick count when it was sent.
        /// </summary>
        public void dispatcherTimer_Tick_onlnie(object sender, EventArgs e)
        {
            try
            {

                // if port dose,t open for communication 
                if (data_shared_program.online_run == true)
                {

                    if (send == true)
                    {
                        DateTime now_1 = DateTime.Now;

                        // no respond from the device
                        bool timeout_resend = (now_1.Ticks > (time_out_resend + 20000000)) &&
                            (start_communaction.type_communaction != "serial port" ||
                             (change_port_confiq == false && serialPort1.BytesToRead == 0));

                        if (timeout_resend)
                        {
                            // Clearing send stops this branch from firing again on every tick
                            // until send_creat_byte issues a new request.
                            send = false; // we dont want send over and over a signale

                            DateTime now_01 = DateTime.Now;
                            time_out_resend = now_01.Ticks;

                            time_out_disp_error_++;

                            // The first three timeouts simply resend; the fourth stops the timer,
                            // closes the port and asks the user whether to reconnect.
                            if (time_out_disp_error_ > 3)
                            {
                                dispatcherTimer_online.Stop();
                                close_port();
                                time_out_disp_error_ = 0;

                                System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show("TaxToSlave Echo request time-out." + "\n Do you want to try again?", "Communication",
                                           System.Windows.Forms.MessageBoxButtons.YesNo);

                                if (result == System.Windows.Forms.DialogResult.Yes)
                                {
                                    DateTime now_2 = DateTime.Now;
                                    // Restarting the stamp gives the reopened link a full two
                                    // seconds before its first timeout.
                                    time_out_resend = now_2.Ticks;

                                    try
                                    {
                                        open_port();
                                        SetOnlineRunning(true);
                                        dispatcherTimer_online.Start();
                                        send_creat_byte();
                                    }
                                    catch (Exception)
                                    {
                                        MessageBox.Show("The port could not be opened.");
                                    }
                                }
                                else if (result == System.Windows.Forms.DialogResult.No)
                                {
                                    Mouse.OverrideCursor = null;
                                    close_port();
                                    SetOnlineRunning(false);
                                }
                            }
                            else
                            {
                                // Resends the request while the error count is still three or
                                // less.
                                send_creat_byte();
                            }

                            // use for connection by serial port
                            if (start_communaction.type_communaction == "serial port")
                            {
                                // check that the port is still present
                                bool port_found = false;
                                // A serial port that has been unplugged no longer appears among
                                // the system port names, so the link is closed.
                                string[] ports = SerialPort.GetPortNames();

                                for (int i_ = 0; i_ < ports.Length; i_++)
                                {
                                    if (serialPort1.PortName == ports[i_])
                                    {
                                        port_found = true;
                                    }
                                }

                                if (!port_found)
                                {
                                    close_port();
                                }
                            }
                            else if (start_communaction.type_communaction == "wifi") // if communication type is wifi
                            {
                                // Check to see if wifi connection is regular. otherwise, close the port.
                                if (wifi_conection.ConnectionStatus != WifiStatus.Connected)
                                {
                                    close_port();
                                }
                            }
                        }
                    }
                }
                else
                {
                    // When online running has been switched off, the port is closed and the timer
                    // stops so this handler no longer runs.
                    close_port();
                    dispatcherTimer_online.Stop();
                }
            }

            // if port was diconeccted, some part od reciv can defince until we clse pot 
            catch
            {
                // Any exception inside the tick closes the port before the message is shown.
                close_port();
                MessageBox.Show("not defined part");
            }


        }


    }






}
