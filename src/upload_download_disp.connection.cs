/*
 * Manages the link this transfer window uses to reach the PLC, over either a serial port or UDP.
 * On load it picks the transport from start_communaction.type_communaction, opens it, and starts a
 * 10 ms dispatcher timer. Over UDP, Send strips a leading length byte and transmits the payload,
 * while OnReceive gathers reply datagrams into buf_rx with the running length in buf_rx[0]. A
 * gathered frame goes to recive_byte only once its trailing two bytes match ModRTU_CRC. close_port
 * and Window_Closing shut down whichever transport was opened.
 */
using System;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using SimpleWifi;
using System.Windows.Threading;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;

using System.Threading;

using System.Windows.Markup;


namespace Privitia
{
    /// <summary>
    /// Interaction logic for upload_download_disp.xaml
    /// </summary>
    
    public partial class upload_download_disp : Window
    {
        /// <summary>
        /// Set by the constructor, so it refers to the most recently constructed window.
        /// </summary>
        internal static upload_download_disp Instance;

        public upload_download_disp()
        {
            InitializeComponent();
            Instance = this;
            closing_win = false;
            buf_rx = new byte[300];
            buf_tx = new byte[300];
            udpState = new UdpState();
            _socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            dispatcherTimer_show_dialog = new DispatcherTimer();
            wifi_conection = new SimpleWifi.Wifi();
        }

        /// <summary>
        /// Returns object, so callers cast to string before comparing or showing it.
        /// </summary>
        internal static object GetResourceText(int id) => ResourceStrings.ResourceStrings.GetString(id);
        /// <summary>
        /// Read from the application settings on every access, so a changed setting takes effect at
        /// the next ping or connect.
        /// </summary>
        private static string plc_ip => Properties.Settings.Default.plc_ip;

        internal Label step_download_upload;
        internal Label Downloading_Uploading;
        internal ProgressBar progras_bar;
        internal Label parsent;

        public SerialPort serialPort1 = new SerialPort();
        public static int port_number_plc_communcation = 0;
        public static string type_communaction;
        /// <summary>
        /// Expects data[0] to hold the payload length and the payload to follow it. For example,
        /// {3, a, b, c} sends the three bytes a, b, c to the connected endpoint.
        /// </summary>
        public void Send(byte[] data)
        {
            
              try
              {
                byte[] send_data_udp = new byte[1024];
                Array.Copy(data, 1, send_data_udp, 0, data[0]);
                if (client != null && client.Client.Connected)
                {
                    // Resetting the index makes the reply to this request start at buf_rx[1]
                    // instead of appending to an earlier reply.
                    wifi_recive_byte_index = 0;
                    client.Send(send_data_udp, data[0]);
                    // Only one BeginReceive may be pending; the flag stops a second one being
                    // issued when OnReceive already re-armed itself.
                    if (!receive_armed)
                    {
                        receive_armed = true;
                        u_client.BeginReceive(OnReceive, udpState);
                    }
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
                UdpClient w = ((UdpState)(ar.AsyncState)).u;

                // With close_wifi false the callback stops without re-arming, which ends the
                // receive loop.
                if (!close_wifi)
                {
                    receive_armed = false;
                    return;
                }

                if (u_client == null || u_client.Client == null || w.Client == null)
                {
                    receive_armed = false;
                    return;
                }

                System.Net.IPEndPoint s = new System.Net.IPEndPoint(IPAddress.Any, 4210);
                var buffer = u_client.EndReceive(ar, ref s);
                // Datagrams for one reply may arrive in pieces, so the total covers what is
                // already stored plus this piece.
                int received_total = wifi_recive_byte_index + buffer.Length;
                // The length must fit in the single byte buf_rx[0], so anything over 255 discards
                // the partial frame and waits for a fresh one. The 300-byte check never fires
                // first, because 255 is smaller.
                if (received_total > byte.MaxValue || received_total >= buf_rx.Length)
                {
                    wifi_recive_byte_index = 0;
                    u_client.BeginReceive(OnReceive, udpState);
                    return;
                }
                // Data goes from index 1 on, because index 0 holds the length.
                Array.Copy(buffer, 0, buf_rx, wifi_recive_byte_index + 1, buffer.Length);
                recive_rx = true;
                wifi_recive_byte_index += (byte)buffer.Length;
                buf_rx[0] = (byte)wifi_recive_byte_index;
                    
                bool recv = buf_rx[0] > 0;
                if (recv)
                {
                    // The last two stored bytes are the CRC (low byte, then high byte). For an
                    // 8-byte frame, buf_rx[0] is 8, the CRC runs over 6 bytes, and it is compared
                    // with buf_rx[7] + (buf_rx[8] << 8).
                    int ret_width_crc = ModRTU_CRC(buf_rx, buf_rx[0] - 2);
                    if (ret_width_crc == (buf_rx[(buf_rx[0]) - 1] & 0xff) + ((buf_rx[buf_rx[0]] & 0xff) << 8))
                    {
                        // A frame whose CRC does not match yet is kept, so the next datagram can
                        // complete it.
                        recive_total = buf_rx[0];
                        recive_byte();
                    }
                }

                // Re-arms for the next datagram; receive_armed stays true while this loop runs.
                u_client.BeginReceive(OnReceive, udpState);
            }
            catch (Exception)
            {
                // Any failure, including EndReceive on a closed socket, clears the flag so a later
                // Send can start receiving again.
                receive_armed = false;
            }


        }


        /// <summary>
        /// The second argument to Ping.Send is the timeout in milliseconds. Both a failed reply and
        /// an exception show the same resource message and return false.
        /// </summary>
        public bool ping_ip()
        {
            bool ret=false;
            try
            {
                System.Net.NetworkInformation.Ping myPing = new System.Net.NetworkInformation.Ping();
                PingReply reply = myPing.Send(plc_ip, 4210);
                if (reply.Status == IPStatus.Success)
                {
                    ret = true;
                }
                else
                {
                    MessageBox.Show((string)GetResourceText(620));
                    ret = false;
                }
            }
            catch(Exception )
            {
                MessageBox.Show((string)GetResourceText(620));
                ret = false;
            }

            return ret;
        }


        Socket _socket;
        UdpClient client;
        UdpClient u_client;
        UdpState udpState;
        public static  bool recive_rx = false;
        public static byte[] reciv_wifi = new byte[300];
        /// <summary>
        /// Count of reply bytes gathered so far; also the write offset into buf_rx, minus one.
        /// </summary>
        int wifi_recive_byte_index = 0;
        bool close_wifi = false;
        /// <summary>
        /// Volatile because Send writes it on the caller's thread and OnReceive writes it on a
        /// thread-pool thread.
        /// </summary>
        volatile bool receive_armed = false;

        public void ip_get_config()
        {
            
                try
                {
                    
                      // When the PLC does not answer a ping, no sockets are created, and
                      // closing_win tells the rest of the window to shut down.
                      if (!ping_ip())
                      {
                        closing_win = true;
                        return;
                        }
                    
                System.Net.IPEndPoint u = new System.Net.IPEndPoint(IPAddress.Parse(plc_ip), 4210);
                    u_client = new UdpClient();
                    // client is connected to the PLC address and only sends; u_client is bound to
                    // local port 4210 and only receives.
                    client = new UdpClient();
                    u_client = new UdpClient(4210);
                    client.Connect(u);

                    System.Net.IPEndPoint s = new System.Net.IPEndPoint(IPAddress.Any, 4210);
                    u_client.Client.Blocking = false;
                    udpState.e = s;
                    udpState.u = u_client;
                    udpState.u.Client.EnableBroadcast = true;
                    // A TTL of 1 keeps outgoing datagrams on the local network segment.
                    udpState.u.Client.Ttl = 1;
                    
                    // Set before BeginReceive so that a Send racing with this setup does not issue
                    // a second receive.
                    receive_armed = true;
                    u_client.BeginReceive(OnReceive, udpState);
                    // Enables OnReceive to process data; until this is set, the callback returns
                    // without re-arming.
                    close_wifi = true;
            
                     }
            catch
            {
            
            }

        }



     SimpleWifi.Wifi wifi_conection;
        /// <summary>
        /// Closes the transport matching start_communaction.type_communaction, ignoring errors from
        /// sockets that were never created. Passing false also marks the window as closing and
        /// cancelled.
        /// </summary>
        public void close_port(bool close_page)
        {
            try
            {
                if (start_communaction.type_communaction == (string)GetResourceText(540))
                {
                    if (serialPort1.IsOpen)
                        serialPort1.Close();
                }
                else if (start_communaction.type_communaction == ResourceStrings.ResourceStrings.GetString(700))
                {
                    // Cleared first so that an in-flight OnReceive stops instead of re-arming on
                    // the sockets being closed.
                    close_wifi = false;
                    _socket.Close();
                    client.Close();
                    u_client.Close();
                }

            }
            catch  
            {
                
            }

            if (!close_page)
            {
                closing_win = true;
                cancell_button = true;
            }
        }


        private void Button_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            close_port(false);
            this.Close();

        }

        DispatcherTimer dispatcherTimer = new DispatcherTimer();  // have to add System.Windows.Threading  library
        DispatcherTimer dispatcherTimer_show_dialog;
        public static int plc_adres = 1;
        /// <summary>
        /// The tick handler runs every 10 ms on the UI thread. step_online is set before
        /// send_creat_byte is called, so that call sees the online step.
        /// </summary>
        private void timer_setting()
        {
            dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
            dispatcherTimer.Interval = TimeSpan.FromSeconds(0.01);
            dispatcherTimer.Start();

            step_online = ResourceStrings.ResourceStrings.GetString(12690); send_creat_byte();
        }

        
        /// <summary>
        /// Copies the serial settings chosen in start_communaction and opens the port, subscribing
        /// to DataReceived only when it actually opened here. timer_setting runs for either
        /// transport. Any exception shows its message and closes the window.
        /// </summary>
        public void open_port()
        {
            try
            {
                plc_adres = start_communaction.plc_adres;

                if (start_communaction.type_communaction == (string)GetResourceText(540))
                {
                    serialPort1.PortName = start_communaction.port_select;
                    serialPort1.BaudRate = start_communaction.buadrate;
                    serialPort1.DataBits = start_communaction.databit;
                    serialPort1.StopBits = start_communaction.stopbit;
                    serialPort1.Parity = start_communaction.parity;

                    // Brief pause after applying the settings and before opening the port.
                    System.Threading.Thread.Sleep(50);

                    if (!serialPort1.IsOpen)
                    {
                        serialPort1.Open();
                        serialPort1.DataReceived += new SerialDataReceivedEventHandler(recive_port);
                    }
                }

                timer_setting();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                closing_win = true;
                this.Close();
            }

        }

        public static int plc_cpu_series = 0;
        public static int plc_cpu_model = 0;

        public bool fw_update_windows_disp = false;

        bool clear = true;
        private int time_out_disp_error_ = 0;
        long time_out_resend;
        int time_out_add_time = 0;
        public static int   Random_rx_0, Random_rx_1, Random_rx_2, Random_rx_3, Random_rx_4;
        public static int Random_tx_0, Random_tx_1, Random_tx_2, Random_tx_3, Random_tx_4;
        public static int crc_random;
        public static byte[] buf_rx;
        public static byte[] buf_tx;
        int index_write_1;
        int index_write_2;
        int index_write_3;
        int index_write_4;
        int index_write_5;
        int index_write_6;
        int index_write_7;
        int index_write_9;
        int index_write_10;

        int total_byte_write_1 = 0;
        int total_byte_write_2 = 0;
        int total_byte_write_3 = 0;
        int total_byte_write_4 = 0;
        int total_byte_write_5 = 0;
        int total_byte_write_6 = 0;
        int total_byte_write_7 = 0;
        int total_byte_write_9 = 0;
        int total_byte_write_10 = 0;

        int download_cpu_confiq_byte_send_index = 0;
        int download_madul_confiq_byte_send_index = 0;
        int download_ladder_byte_send_index = 0;
        int download_element_comment_byte_send_index = 0;
        int download_cpu_confiq_byte_send_index_h = 0;
        int download_madul_confiq_byte_send_index_h  = 0;
        int download_ladder_byte_send_index_h = 0;
        int download_element_comment_byte_send_index_h = 0;
        int index_for_tx = 0;
        int index_for_rx = 0;
        public bool cancell_button = false;
        public static string steps_upload,steps_download,step_online;   
       
        public static bool change_setting_ports;
        bool recive = false;
        int parsent_ = 0;
        int sleep_for_wait_eras_flash_comment_sector = 0;
        int recive_total = 0;
        bool send;
        public static bool closing_win = false;

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Each Random_tx value falls in 1 to 18 inclusive, because Next excludes its upper
            // bound.
            if (start_communaction.is_open)
            {
                Random Random_ = new Random();
                Random_tx_0 = Random_.Next(1, 19);
                Random_tx_1 = Random_.Next(1, 19);
                Random_tx_2 = Random_.Next(1, 19);
                Random_tx_3 = Random_.Next(1, 19);
                Random_tx_4 = Random_.Next(1, 19);

                if (start_communaction.type_communaction == ResourceStrings.ResourceStrings.GetString(540))
                {
                    open_port();
                }
                else if (start_communaction.type_communaction == (string)GetResourceText(700))
                {
                    ip_get_config();
                    timer_setting();
                }
            }

            // Compares this class's own static type_communaction, not the one on
            // start_communaction, to choose the title and status text.
            if (type_communaction == (string)GetResourceText(12704))
            {
                Title = (string)GetResourceText(12720);   //Scan Wi-fi
                Downloading_Uploading.Content = GetResourceText(12750);
            }
            else
            {
                Title = (string)GetResourceText(12772);   // Opening port 
                Downloading_Uploading.Content = ResourceStrings.ResourceStrings.GetString(12806);
            }
        }

        /// <summary>
        /// Stops the timer first so no tick runs against a closing transport.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            dispatcherTimer.Stop();
            // Removing a freshly built delegate works because delegates compare equal by target
            // and method.
            serialPort1.DataReceived -= new SerialDataReceivedEventHandler(recive_port);

            if (start_communaction.type_communaction == (string)GetResourceText(540) && serialPort1.IsOpen)
                serialPort1.Close();

            if (start_communaction.type_communaction != (string)GetResourceText(540))
            {
                try
                {
                    close_wifi = true;
                    _socket.Close();
                    client.Close();
                    u_client.Close(); // frees UDP port 4210 for MainWindow's link
                }
                catch
                {

                }
            }
        }
    }


    }
