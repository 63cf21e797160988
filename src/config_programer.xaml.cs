/*
 * Sends the Wi-Fi hotspot and network credentials typed into this window to a device over UDP,
 * then waits for the device to acknowledge them. A button click validates the four fields. It then
 * calls open_port, which pings plc_ip, connects a sending UdpClient to port 4210, binds a listener
 * on the same port with an async receive loop, starts a 10 ms timer, and builds and sends the
 * framed packet. In both directions, byte 0 of the buffer holds the frame length, the payload
 * starts at byte 1, and a two-byte Modbus-style CRC ends the frame. A reply that passes its CRC
 * and matches a fixed leading pattern closes the link and the window; otherwise the timer gives up
 * after two seconds.
 */
using SimpleWifi;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Windows;
using System.Windows.Threading;

namespace Privitia
{
    /// <summary>
    /// Interaction logic for config_programer.xaml
    /// </summary>
    public partial class config_programer : System.Windows.Window
    {
        private System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
        
        private DispatcherTimer dispatcherTimer = new System.Windows.Threading.DispatcherTimer();
        char[] char_;
        private bool closing_win = false, online_run = false;
        int len_exist_port_ = 0;
        private int index_sended_history = 0, totral_sended_history = 0;
        /// <summary>
        /// Scales the reply timeout. The online timer gives up once wait_to_clear_fw * 2,000,000
        /// ticks of 100 ns have passed since the last send: 10 * 2,000,000 = 20,000,000 ticks = 2
        /// seconds.
        /// </summary>
        int wait_to_clear_fw = 10;
        private bool send_have_fw= true, send_data = false;
        private bool finish = false;
        private bool cahnge_setting_allow = true;
        bool seting_port_difult = false;
        int series = 0, model_ = 0;
        private bool fw_auto_download = false;

        private List<AccessPoint> list_wi = new List<AccessPoint>{ };
        Wifi wifi = new Wifi();
        private int time_refresh = 0;
        string type_communaction = "Serial Port";
        private static Wifi wifi_conection = new Wifi();
        /// <summary>
        /// Read from application settings on every access, so a changed setting is used by the next
        /// ip_get_config.
        /// </summary>
        private static string plc_ip => Properties.Settings.Default.plc_ip;
        class file_fw
        {
            #region fw & Parameters
            public List<byte> data;


            public int version_fw { get; set; }
            public int series_cpu { get; set; }
            public int cpu_model { get; set; }
            public int mcu_model { get; set; }
            public int sum_data { get; set; }
            public int crc_data { get; set; }

            public file_fw()
            {
                data = new List<byte>();
            }
            #endregion
        }
        
        DispatcherTimer dispatcherTimer_online = new System.Windows.Threading.DispatcherTimer();
        SerialPort serialPort1 = new SerialPort();
        private string port_select = "";
        /// <summary>
        /// plc_adres must equal the first payload byte of a reply for recive_byte to accept it.
        /// </summary>
        private int buadrate = 9600, databit = 8, plc_adres = 1;
        private StopBits stopbit = StopBits.One;
        private Parity parity = Parity.None;
        private bool send = false;
        string step_online = "", step_online_2 = "";
        int index_for_rx = 0, index_for_tx = 0;
        /// <summary>
        /// Frame buffers: index 0 holds the byte count n, and bytes 1..n hold the frame including
        /// its trailing CRC. The count is one byte, so it can describe at most 255 frame bytes.
        /// </summary>
        byte[] buf_rx = new byte[1500], buf_tx = new byte[1500];
        int total_recive = 0, time_out_disp_error_ = 0;
        /// <summary>
        /// UtcNow ticks at the last send; the online timer measures its timeout from this value.
        /// </summary>
        long time_out_resend = 0;
        int total_reg_send = 0;
        int[] reg_send_start_reg = new int[300];
        int[] reg_send_number_reg = new int[300];
        int start_lader_clean_online_edit = 0, end_lader_clean_online_edit = 0,
            start_buf_online_edit = 0, end_buf_online_edit = 0,
            index_write_online_edit = 0, index_write_madul_confiq = 0,
            total_index_online_edit = 0, total_index_madul_confiq = 0;
        List<memory_and_value> write_list = new List<memory_and_value>();
        int download_cpu_confiq_byte_send_index = 0, download_madul_confiq_byte_send_index = 0,
            download_ladder_byte_send_index = 0, download_element_comment_byte_send_index = 0,
            download_cpu_confiq_byte_send_index_h = 0, download_madul_confiq_byte_send_index_h = 0,
            download_ladder_byte_send_index_h = 0, download_element_comment_byte_send_index_h = 0;
        private int index_write_1 = 0, index_write_2 = 0, index_write_3 = 0,
            index_write_4 = 0, index_write_5 = 0, index_write_6 = 0, index_write_7 = 0,
            recive_total = 0, index_write_9 = 0, index_write_10 = 0,
            total_byte_write_1 = 0, total_byte_write_2 = 0, total_byte_write_3 = 0,
            total_byte_write_4 = 0, total_byte_write_5 = 0, total_byte_write_6 = 0,
            total_byte_write_7 = 0, total_byte_write_9 = 0, total_byte_write_10 = 0;
        private int read_serial_madul_index = 0;
        private bool port_open_close, change_port_confiq = false;
        private int number_reset = 0;
        private Socket _socket = new Socket(AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Dgram, ProtocolType.Udp);
        private UdpClient client = new UdpClient();
        private UdpClient u_client = new UdpClient();
        /// <summary>
        /// Carries the listening client and its endpoint through BeginReceive to OnReceive, which
        /// needs both to call EndReceive and re-arm.
        /// </summary>
        public class UdpState
        {
            public UdpClient u;
            public IPEndPoint e;
        }
        private bool recive_rx = false;
        byte[] reciv_wifi = new byte[1024];
        #region ping & online

        public config_programer()
        {
            InitializeComponent();
           
        }
        #region cpu_confiq
        /// <summary>
        /// Runs one byte through the reflected CRC-16 with polynomial 0xA001, the same step
        /// ModRTU_CRC applies per byte. The caller supplies and carries the running value, so a
        /// full checksum starts from 0xFFFF and feeds the bytes in order.
        /// </summary>
        private int flash_CRC(byte bytcrc, int crc)
        {
            byte bit;
            bool crc_bit;
            int ret_crc;
            crc ^= bytcrc;
            for (bit = 8; bit > 0; bit--)
            {
                crc_bit = (crc & 1) != 0;
                crc = crc >> 1;
                if (crc_bit)
                {
                    crc ^= 0xA001;
                }
            }
            ret_crc = crc;
            return ret_crc;
        }
        #endregion
        /// <summary>
        /// Counts from 1 to 100 and wraps to 0 on the 101st tick.
        /// </summary>
        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            time_refresh++;
            if (time_refresh > 100)
            {
                time_refresh = 0;
            }
        }
        /// <summary>
        /// Sets send_have_fw and starts the same UDP exchange as the settings button.
        /// </summary>
        private void update_fw_begin()
        {
            send_have_fw = true;
            open_port();
            
        }
        private void update_fw_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            update_fw_begin();
        }
        private void cancel_close_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Sends data[0] bytes taken from data[1] onward, through the client connected in
        /// ip_get_config. Any exception, such as the client never having been connected because the
        /// ping failed, is swallowed. Nothing is sent, and the online timer later reports the
        /// timeout.
        /// </summary>
        public void Send(byte[] data)
        {
            try
            {
                byte[] temp_send = new byte[1024];
                Array.Copy(data, 1, temp_send, 0, data[0]);
                client.Send(temp_send, data[0]);
            }
            catch
            {

            }
        }
        /// <summary>
        /// Handles one datagram, then re-arms BeginReceive on the field u_client so the next
        /// datagram is caught too; the local u_client shadows that field. Once close_port closes
        /// the listener, EndReceive throws and the catch ends the loop.
        /// </summary>
        private void OnReceive(IAsyncResult ar)
        {
            try
            {
                UdpClient u_client = ((UdpState)(ar.AsyncState)).u;
                IPEndPoint endpoint = ((UdpState)(ar.AsyncState)).e;
                UdpState ss = new UdpState();
                ss.e = endpoint;
                ss.u = u_client;
                Byte[] receiveBytes = u_client.EndReceive(ar, ref endpoint);
                ss.e = endpoint;
                this.u_client.BeginReceive(new AsyncCallback(OnReceive), ss);
                // Stores the datagram in the length-prefixed layout: the payload goes in
                // buf_rx[1..n] and n goes in buf_rx[0].
                Array.Copy(receiveBytes, 0, buf_rx, 1, receiveBytes.Length);
                recive_rx = true;
                buf_rx[0] = (byte)receiveBytes.Length;
                recive_total = buf_rx[0];
                bool recive_000 = buf_rx[0] > 0;
                if (recive_000)
                {
                    // The CRC covers payload bytes 1..n-2, and the last two bytes hold the sent
                    // CRC, low byte first. For a 10-byte reply, the CRC of bytes 1..8 is compared
                    // with buf_rx[9] | buf_rx[10] << 8.
                    int crc = ModRTU_CRC(buf_rx, recive_total - 2);
                    int crc_temp = 0;
                    if (recive_total > 0)
                        crc_temp = (buf_rx[recive_total - 1] & 0xFF) | ((buf_rx[recive_total] & 0xFF) << 8);
                    bool recive_111 = recive_total > 0;
                    if (crc == crc_temp && recive_111)
                    {
                        // recive_byte shows a message box and closes the window, so it is
                        // marshalled to the UI thread instead of running on the receive callback's
                        // thread.
                        Dispatcher.Invoke(new Action(recive_byte));
                    }
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Returns true when a ping to plc_ip within 1000 ms yields a reply with an address. Any
        /// exception, such as an unresolvable host, returns false.
        /// </summary>
        public bool ping_ip()
        {
            bool ck = false;
            string ipp = plc_ip;
            try
            {
                Ping pingSender = new Ping();
                PingReply reply = pingSender.Send(ipp, 1000);
                if (reply.Address != null)
                {
                    ck = true;
                }
                else
                {
                    Console.WriteLine("PING NOT OK");
                    ck = false;
                }
            }
            catch
            {
                Console.WriteLine("PING NOT OK");
                ck = false;
            }
            return ck;
        }
        /// <summary>
        /// Prepares the UDP link only if the device answers the ping. Otherwise neither client is
        /// set up, and later sends fail silently.
        /// </summary>
        public void ip_get_config()
        {
            try
            {
                bool online_ping = ping_ip();
                if (online_ping == true)
                {
                    IPEndPoint endpoint = new IPEndPoint(IPAddress.Parse(plc_ip), 4210);
                    UdpState ss = new UdpState();
                    // Connecting fixes the default remote endpoint, which lets Send call
                    // client.Send without an address.
                    client.Connect(endpoint);
                    endpoint = new IPEndPoint(System.Net.IPAddress.Any, 4210);
                    // The listener binds port 4210 on every local interface, and OnReceive does
                    // not filter by sender.
                    u_client = new UdpClient(endpoint);
                    ss.e = endpoint;
                    ss.u = u_client;
                    u_client.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                    u_client.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
                    u_client.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                    u_client.BeginReceive(new AsyncCallback(OnReceive), ss);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Timeout watchdog, fired every 10 ms after open_port starts it. Once more than
        /// wait_to_clear_fw * 2,000,000 ticks (2 s) have passed since send_creat_byte stamped
        /// time_out_resend, it closes the link, stops itself and tells the user. A valid reply
        /// reaches recive_byte first, and its close_port stops this timer.
        /// </summary>
        public void dispatcherTimer_Tick_onlnie(object sender, EventArgs e)
        {

            try
            {
                DateTime time_now = DateTime.UtcNow;
                if (time_now.Ticks > time_out_resend + wait_to_clear_fw * 2000000)
                {
                    send = false;
                    time_now = DateTime.UtcNow;
                    time_out_resend = time_now.Ticks;
                    time_out_disp_error_++;
                    close_port();
                    dispatcherTimer_online.Stop();
                    MessageBox.Show(ch.Why_Open_PORT);
                    return;
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Starts one credential exchange in this order: a fresh UDP socket, the UDP setup, the
        /// timeout timer, then the frame. The listener and watchdog are therefore ready before the
        /// frame goes out.
        /// </summary>
        public void open_port()
        {
            send = false;
            Socket _socket_temp = new Socket(AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Dgram, ProtocolType.Udp);
            _socket = _socket_temp;
            type_communaction = "Modbus Tcp/ip"; // the window talks to the programmer over UDP only (ip_get_config)
            ip_get_config();
            // Removing the handler before adding it keeps it attached once, even when open_port is
            // called repeatedly.
            dispatcherTimer_online.Tick -= new EventHandler(dispatcherTimer_Tick_onlnie);
            dispatcherTimer_online.Tick += new EventHandler(dispatcherTimer_Tick_onlnie);
            // 10000 * 10 ticks = 100,000 ticks = 10 ms between timeout checks.
            dispatcherTimer_online.Interval = new TimeSpan((long)(10000 * 10));

            dispatcherTimer_online.Start();
            online_run = true;
            send_creat_byte();
        }
        /// <summary>
        /// Tears down whichever link type_communaction names. open_port sets the UDP value, so
        /// after it the second branch runs. The timer is stopped in every case.
        /// </summary>
        public void close_port()
        {
            bool e_ = type_communaction == "Serial Port";
            if (e_)
            {
                online_run = false;
                if (serialPort1.IsOpen)
                {
                    serialPort1.Close();
                }
            }
            else
            {
                bool w_ = type_communaction == "Modbus Tcp/ip";
                if (w_)
                {
                    online_run = false;
                    u_client.Close(); // frees UDP port 4210; _socket is never connected, so Shutdown would throw
                    _socket.Close();
                }
            }
            dispatcherTimer_online.Stop();
        }
        /// <summary>
        /// Returns the position of input_reg_mb in the fixed table, or 0 when it is absent. IndexOf
        /// returns the first match, so "4" gives 4 even though it appears again at 9. "B" gives 11,
        /// and an unknown "Z" gives 0, the same as "0".
        /// </summary>
        public int byte_genrate(string input_reg_mb)
        {
            string[] memory_string_number = new string[15] {
                "0","1","2","3","4","5","6","7","8","4","5","B","C","D","E"
               };
            int index = 0;
            index = Array.IndexOf(memory_string_number, input_reg_mb);
            if (index < 0)
                index = 0;
            return index;
        }
        /// <summary>
        /// Same CRC-16 as ModRTU_CRC, but over bytes 0..len-1 of a buffer that has no length
        /// prefix.
        /// </summary>
        private int ModRTU_CRC0(byte[] bytcrc, int len)
        {
            int CRC_Register = 0xffff;
            for (int i = 0; i < len; i++)
            {
                CRC_Register ^= bytcrc[i];
                for (int j = 0; j < 8; j++)
                {
                    bool checkflag = (CRC_Register & 1) != 0;
                    CRC_Register >>= 1;
                    if (checkflag)
                        CRC_Register ^= 0xA001;
                }

            }
            return CRC_Register;
        }
        /// <summary>
        /// CRC-16 with initial value 0xFFFF and reflected polynomial 0xA001, computed over bytes
        /// 1..len inclusive. It skips the count byte at index 0 of buf_tx and buf_rx. Callers store
        /// the result low byte first.
        /// </summary>
        public int ModRTU_CRC(byte[] bytcrc, int len)
        {
            byte bit;
            bool crc_bit;
            int ret_crc = 0xffff;
            for (int i = 1; i <= len; i++)
            {
                ret_crc = (ret_crc ^ bytcrc[i]);
                for (bit = 8; bit > 0; bit--)
                {
                    crc_bit = (ret_crc & 1) != 0;
                    ret_crc >>= 1;
                    if (crc_bit)
                    {
                        ret_crc ^= 0xA001;
                    }
                }
            }
            return ret_crc;
        }
        /// <summary>
        /// Serial counterpart of OnReceive. Each call appends the waiting bytes after the
        /// recive_total already held, so a frame split across several events accumulates until its
        /// trailing CRC matches.
        /// </summary>
        public void recive_port(object sender, EventArgs e)
        {
            try
            {
                bool em = serialPort1.IsOpen;
                if (em)
                {
                    int index = recive_total;
                    int leng = serialPort1.BytesToRead;
                    recive_total += leng;
                    if (serialPort1.IsOpen)
                    {
                        serialPort1.Read(buf_rx, index + 1, leng);
                    }
                    // Checked after every chunk, using the same CRC layout as OnReceive with
                    // recive_total as the frame length.
                    int crc = ModRTU_CRC(buf_rx, recive_total - 2);
                    int crc_t = 0x00;
                    bool p = recive_total > 0;
                    if (p)
                    {
                        crc_t = (buf_rx[recive_total - 1] & 0xFF) | ((buf_rx[recive_total] & 0xFF) << 8);
                    }
                    if (crc == crc_t)
                    {
                        bool d = recive_total > 0;
                        if (d)
                        {
                            recive_byte();
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Accepts only a reply whose byte 1 equals plc_adres and whose bytes 2 to 8 match the
        /// fixed values; any other reply leaves the window open and the timeout running. On a match
        /// it closes the link before showing the message box, so the watchdog cannot fire while the
        /// box is up.
        /// </summary>
        public void recive_byte()
        {
            cahnge_setting_allow = false;
            bool click_ = ((buf_rx[1] == plc_adres) && (buf_rx[2] == 79) &&
                        (buf_rx[3] == 75) &&
                        (buf_rx[4] == 87) && (buf_rx[5] == 82) &&
                        (buf_rx[6] == 73) && (buf_rx[7] == 84) &&
                        (buf_rx[8] == 69));
            if (click_)
            {
                close_port();
                send_data = false;
                MessageBox.Show(ch.SQ9000_Setting);
                finish = true;
                this.Close();
            }
        }
        /// <summary>
        /// Builds the credential frame in buf_tx and sends it. From index 1 it holds: the 16 fixed
        /// header bytes; four length bytes for hotspot name, hotspot password, network name and
        /// network password; the four ASCII strings in that order; then the CRC low and high bytes.
        /// With lengths 2, 8, 3 and 8, the header fills 1..16, the lengths 17..20, the strings
        /// 21..41 and the CRC 42..43, so buf_tx[0] = 43.
        /// </summary>
        public void send_creat_byte()
        {
            byte[] header = new byte[] { 67, 72, 65, 78, 71, 69, 67, 79, 78, 70, 73, 71, 87, 73, 70, 73 };
            index_for_tx = 1;
            for (int i = 0; i < header.Length; i++)
            {
                buf_tx[index_for_tx] = header[i];
                index_for_tx++;
            }
            // Encoding.ASCII turns any non-ASCII character into '?'. Each length is stored in one
            // byte, so a string's length is only kept correctly up to 255 bytes.
            byte[] hotspot_name_byte = Encoding.ASCII.GetBytes(Hotspot_name.Text);
            byte[] hotspot_pass_byte = Encoding.ASCII.GetBytes(new_password.Password);
            byte[] network_name_byte = Encoding.ASCII.GetBytes(Name_Network.Text);
            byte[] network_pass_byte = Encoding.ASCII.GetBytes(pas_Network_name.Password);
            buf_tx[index_for_tx] = (byte)hotspot_name_byte.Length;
            index_for_tx++;
            buf_tx[index_for_tx] = (byte)hotspot_pass_byte.Length;
            index_for_tx++;
            buf_tx[index_for_tx] = (byte)network_name_byte.Length;
            index_for_tx++;
            // No increment after the fourth length, because each string loop increments before
            // writing. The first string byte therefore lands right after this length.
            buf_tx[index_for_tx] = (byte)network_pass_byte.Length;
            for (int i = 0; i < hotspot_name_byte.Length; i++)
            {
                index_for_tx++;
                buf_tx[index_for_tx] = hotspot_name_byte[i];
            }
            for (int i = 0; i < hotspot_pass_byte.Length; i++)
            {
                index_for_tx++;
                buf_tx[index_for_tx] = hotspot_pass_byte[i];
            }
            for (int i = 0; i < network_name_byte.Length; i++)
            {
                index_for_tx++;
                buf_tx[index_for_tx] = network_name_byte[i];
            }
            for (int i = 0; i < network_pass_byte.Length; i++)
            {
                index_for_tx++;
                buf_tx[index_for_tx] = network_pass_byte[i];
            }
            int crc = ModRTU_CRC(buf_tx, index_for_tx);
            index_for_tx++;
            buf_tx[index_for_tx] = (byte)(crc & 0xFF);
            index_for_tx++;
            buf_tx[index_for_tx] = (byte)((crc >> 8) & 0xFF);
            send = true;
            buf_tx[0] = (byte)index_for_tx;
            Send(buf_tx);
            // Starts the 2-second timeout window that dispatcherTimer_Tick_onlnie checks.
            DateTime time_now = DateTime.UtcNow;
            time_out_resend = time_now.Ticks;
        }


        /// <summary>
        /// Checks the fields in order and stops at the first failure, showing a message and
        /// focusing and clearing that field. The checks are: hotspot name empty, either hotspot
        /// password box empty, the two hotspot passwords differing, network name empty, network
        /// password empty. Only emptiness and equality are tested. When every check passes, it
        /// starts the exchange.
        /// </summary>
        private void Button_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            bool Network_name = true;
            if (Hotspot_name.Text.Length == 0)
            {
                Network_name = false;
                MessageBox.Show("The Name Of Hotspot is Empty !");
                Hotspot_name.Focus();
                Hotspot_name.Clear();
            }
            else if ((new_password.Password.Length == 0) || (Repeat_new_password.Password.Length == 0))
            {
                Network_name = false;
                MessageBox.Show("The Password Of Hotspot Has 8 character From a-z,A-Z,0-9,It Has Not Empty !");
                new_password.Focus();
                new_password.Clear();
            }
            else if (new_password.Password != Repeat_new_password.Password)
            {
                Network_name = false;
                MessageBox.Show("The Password Of Hotspot Must if Equal !");
                Repeat_new_password.Focus();
                Repeat_new_password.Clear();
            }
            else if (Name_Network.Text.Length == 0)
            {
                Network_name = false;
                MessageBox.Show("Name of Network is Empty !");
                Name_Network.Focus();
                Name_Network.Clear();
            }
            else if (pas_Network_name.Password.Length == 0)
            {
                Network_name = false;
                MessageBox.Show("Password of Network is Less Than 8 Char. Password Must Have [a,s,v,1,2,3,] ExAmple: ASD1234");
                pas_Network_name.Focus();
                pas_Network_name.Clear();
            }
            if (Network_name == true)
            {
                open_port();
                send_creat_byte();
            }
        }

        private void Button_PreviewMouseLeftButtonDown_1(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.Close();
        }
        #endregion
    }
}
