/*
 * Carries this window's device traffic over Wi-Fi UDP on port 4210 and runs a dispatcher-timer
 * loop that watches the serial link. ip_get_config pings the device, opens one client connected to
 * it for sending and another bound to local port 4210 for replies, and starts an asynchronous
 * receive loop. Send writes a length-prefixed frame and restarts that loop if it has stopped.
 * OnReceive gathers datagrams into buf_rx behind a count byte and passes the frame to recive_byte
 * once its trailing CRC matches. The timer tick refreshes the COM port list and, on a UART reply
 * timeout, switches port settings and resends, asking the user after more than three timeouts.
 */
using System;
using System.IO.Ports;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using System.Windows;
using System.Windows.Input;

namespace Privitia
{
    public partial class firamware_update : System.Windows.Window
    {
        /// <summary>
        /// Set to 1 while a BeginReceive is flagged as outstanding on u_client and 0 once the loop
        /// ends; Send reads it so that it starts a receive only when none is pending.
        /// </summary>
        private int wifi_receive_pending = 0;
        /// <summary>
        /// data[0] holds the payload length and data[1..length] the payload, so at most 255 bytes
        /// go out; any exception is swallowed and nothing is sent.
        /// </summary>
        public void Send(byte[] data)
        {

            try
            {
                Byte[] sendByteslocal = new Byte[1024];

                // Drops the length byte, e.g. data = {3, a, b, c} sends a, b, c.
                Array.Copy(data, 1, sendByteslocal, 0, data[0]);

                bool connected = (client != null) && client.Client.Connected;
                if (connected == true)
                {
                    // Resetting the index makes the reply to this send start at buf_rx[1] instead
                    // of after leftover bytes from an earlier frame.
                    wifi_recive_byte_index = 0;

                    client.Send(sendByteslocal, data[0]);

                    // Only the caller that moves the flag from 0 to 1 starts a receive; if the
                    // loop is already running, nothing more is queued.
                    if (Interlocked.CompareExchange(ref wifi_receive_pending, 1, 0) == 0)
                        u_client.BeginReceive(new AsyncCallback(OnReceive), receiveState);
                }

            }
            catch
            {
            }
        }

        private void OnReceive(IAsyncResult ar)
        {
            try
            {
                UdpClient u = ((UdpState)(ar.AsyncState)).u;

                // The loop keeps going only after ip_get_config has set close_wifi; otherwise it
                // ends here and clears the pending flag.
                bool receive_ready = (close_wifi == true) && (u_client.Client != null) && (u_client != null) && (u.Client != null);
                if (receive_ready == true)
                {
                    IPEndPoint e = new IPEndPoint(IPAddress.Any, 4210);

                    Byte[] receiveBytes = u_client.EndReceive(ar, ref e);

                    int received_total = wifi_recive_byte_index + receiveBytes.Length;
                    // A frame must fit both the one-byte count in buf_rx[0] and the buffer after
                    // it, e.g. 250 bytes held plus a 10-byte datagram gives 260, so the partial
                    // frame is dropped and assembly restarts.
                    if ((received_total > byte.MaxValue) || (received_total + 1 > buf_rx.Length))
                    {
                        wifi_recive_byte_index = 0;
                    }
                    else
                    {
                        Array.Copy(receiveBytes, 0, buf_rx, wifi_recive_byte_index + 1, receiveBytes.Length);
                        recive_rx = true;

                        // The cast cannot lose bytes because the total was checked to be at most
                        // 255 above.
                        wifi_recive_byte_index += (byte)receiveBytes.Length;
                        buf_rx[0] = (byte)wifi_recive_byte_index;

                        if (buf_rx[0] > 0)
                        {
                            int crc_calc, crc_buf;

                            // With n bytes held, the CRC is computed over the first n-2 of them,
                            // leaving the last two as the received check value.
                            crc_calc = ModRTU_CRC(buf_rx, buf_rx[0] - 2);

                            // The received CRC is little-endian, low byte then high byte, e.g. n =
                            // 6 puts the low byte at buf_rx[5] and the high byte at buf_rx[6].
                            crc_buf = ((buf_rx[buf_rx[0] - 1] & 0xff) | ((buf_rx[buf_rx[0]] & 0xff) << 8));

                            // On a mismatch the bytes stay in buf_rx and later datagrams are
                            // appended, so a reply split over several datagrams is delivered once
                            // the whole frame has arrived.
                            if (crc_calc == crc_buf)
                            {
                                recive_total = buf_rx[0];
                                recive_byte();
                            }
                        }
                    }

                    // Re-arms the receive so the callback chain continues with no new call from
                    // Send.
                    u_client.BeginReceive(new AsyncCallback(OnReceive), receiveState);
                }
                else
                {
                    Interlocked.Exchange(ref wifi_receive_pending, 0);
                }
            }
            catch (Exception)
            {
                // Clearing the flag on any failure lets the next Send start the receive loop
                // again.
                Interlocked.Exchange(ref wifi_receive_pending, 0);
            }
        }


        public bool ping_ip()
        {
            try
            {
                Ping pingSend = new Ping();

                string ipAddres = plc_ip;
                // The second argument of Ping.Send is the timeout in milliseconds, not a port.
                PingReply reply = pingSend.Send(ipAddres, 4210);
                if (reply.Status == IPStatus.Success)
                    return true;
                else
                {
                    MessageBox.Show("Pleas Chack Wifi Connection!!!");
                    return false;
                }
            }
            catch
            {
                MessageBox.Show("Pleas Chack Wifi Connection!!!");
                return false;
            }
        }

        public void ip_get_config()
        {

            try
            {

                bool ia = ping_ip();

                IPEndPoint source;

                if (ia == true)
                {

                    IPAddress ipAddress = IPAddress.Parse(plc_ip);
                    IPEndPoint remoteIpEndPoint = new IPEndPoint(ipAddress, 4210);

                    u_client = new UdpClient();
                    client = new UdpClient();
                    // This client receives on local port 4210, while client only sends to the
                    // device's port 4210.
                    u_client = new UdpClient(4210);   // receipt port

                    client.Connect(remoteIpEndPoint);

                    source = new IPEndPoint(IPAddress.Any, 4210);

                    u_client.Client.Blocking = false;

                    receiveState.e = source;
                    receiveState.u = u_client;

                    receiveState.u.Client.EnableBroadcast = true;
                    receiveState.u.Client.Ttl = 1;

                    // The flag is raised before BeginReceive so a concurrent Send does not queue a
                    // second receive.
                    Interlocked.Exchange(ref wifi_receive_pending, 1);
                    u_client.BeginReceive(new AsyncCallback(OnReceive), receiveState);

                    close_wifi = true;
                }

            }
            catch
            {
            }

        }


        public void dispatcherTimer_Tick_onlnie(object sender, EventArgs e)
        {
            time_refresh++;

            try
            {
                // Every 101 ticks the COM port list is rebuilt, but only when the number of ports
                // has changed.
                if (time_refresh > 100)
                {
                    time_refresh = 0;
                    string[] selectPort = SerialPort.GetPortNames();

                    if (selectPort.Length != port_number.Items.Count)
                    {
                        port_number.Items.Clear();
                        for (int i = 0; i < selectPort.Length; i++)
                        {
                            port_number.Items.Add(selectPort[i]);
                        }
                        if (port_number.Items.Count > 0)
                            port_number.SelectedIndex = 0;
                    }

                    update_wifi(true);
                }

                // Clearing online_run from elsewhere ends the loop on the next tick by closing the
                // port and stopping this timer.
                if (online_run == false)
                {
                    close_port();
                    dispatcherTimer_online.Stop();
                    return;
                }

                if ((send == true) && (type_communaction == "UART"))
                {
                    // Ticks are 100 ns, so each unit of wait_to_clear_fw adds 0.2 s of waiting,
                    // e.g. 5 gives 1 s.
                    if (DateTime.Now.Ticks > time_out_resend + wait_to_clear_fw * 2000000)
                    {
                        send = false;
                        time_out_resend = DateTime.Now.Ticks;
                        time_out_disp_error_++;

                        if ((cahnge_setting_allow == true) && (type_communaction == "UART"))
                        {
                            if (serialPort1.IsOpen == true)
                            {
                                serialPort1.Close();
                            }

                            // Each timeout switches between a fixed default setting (115200 baud
                            // for LoRa, else 38400, 8N1) and the user's chosen settings, so a
                            // device on either one can answer.
                            if (seting_port_difult == false)
                            {
                                seting_port_difult = true;

                                if (secection_hardware == "LoRa")
                                {
                                    serialPort1.BaudRate = 115200;
                                }
                                else
                                {
                                    serialPort1.BaudRate = 38400;
                                }
                                serialPort1.DataBits = 8;
                                serialPort1.StopBits = StopBits.One;
                                serialPort1.Parity = Parity.None;
                            }
                            else
                            {
                                seting_port_difult = false;

                                serialPort1.PortName = port_select;
                                serialPort1.BaudRate = buadrate;
                                serialPort1.DataBits = databit;
                                serialPort1.StopBits = stopbit;
                                serialPort1.Parity = parity;
                            }

                            if (serialPort1.IsOpen == false)
                            {
                                serialPort1.Open();
                            }

                            index_sended_history = 0;
                            totral_sended_history = 0;
                        }

                        // After more than three timeouts the loop stops and the user chooses
                        // whether to reopen the port and resend or give up and re-enable the
                        // controls.
                        if (time_out_disp_error_ > 3)
                        {
                            dispatcherTimer_online.Stop();
                            close_port();

                            time_out_disp_error_ = 0;

                            System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show("There is not any  computer port! If you have been installed  any modbus device,\n"
                                + " Please, Restart the program!", "No port", System.Windows.Forms.MessageBoxButtons.YesNo);

                            if (result == System.Windows.Forms.DialogResult.Yes)
                            {
                                time_out_resend = DateTime.Now.Ticks;
                                try
                                {
                                    open_port();

                                    dispatcherTimer_online.Start();

                                    send_creat_byte();
                                }
                                catch (Exception)
                                {
                                    MessageBox.Show("Com port is using from another  apllications");
                                }
                            }
                            else if (result == System.Windows.Forms.DialogResult.No)
                            {
                                Mouse.OverrideCursor = null;
                                close_port();
                                enabel_objects();
                                online_run = false;
                            }
                        }
                        else
                        {
                            // With three or fewer timeouts the request is simply sent again on the
                            // reconfigured port.
                            send_creat_byte();
                        }
                    }
                }
            }
            catch { };
        }

    }
}
