/*
 * Lets the user load and check a firmware image, pick a serial or Wi-Fi link and a target (CPU or
 * one of two DIO modules), then start an update while a progress bar tracks it.
 * InitializeComponent builds the whole layout in code and wires the mouse, selection and window
 * events. open_file reads the file into new_vars.data and keeps it only if the trailing sum and
 * CRC match the body. update_fw_begin needs that data, resets the transfer flags and counters,
 * then calls open_port. dispatcherTimer_Tick polls the shared flags send_data and finish to drive
 * the progress display and to unlock the controls when the update finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;
using System.IO.Ports;
using System.Media;
using SimpleWifi;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Resources;
using OfficeOpenXml;


namespace Privitia
{
    public partial class firamware_update : Window
    {

        public OpenFileDialog openFileDialog1 = new OpenFileDialog();
        public DispatcherTimer dispatcherTimer = new DispatcherTimer();
        private DispatcherTimer dispatcherTimer_online = new DispatcherTimer();
        
        /// <summary>
        /// Holds the loaded image: header and body bytes with the six trailer bytes removed. It is
        /// emptied whenever validation fails, which is what stops update_fw_begin from starting.
        /// </summary>
        public file_fw new_vars = new file_fw();
        public char[] char_;
        SerialPort serialPort1 = new SerialPort();
        string port_select = "NONE";
        /// <summary>
        /// These serial defaults give 9600 8N1, the same settings InitializeComponent preselects in
        /// the serial combo boxes.
        /// </summary>
        int buadrate = 9600, databit = 8, plc_adres = 1;
        StopBits stopbit = StopBits.One;
        Parity parity = Parity.None;
        public bool closing_win = false;
        /// <summary>
        /// Read by update_fw_begin right after open_port returns; the controls are locked only when
        /// it is true at that point.
        /// </summary>
        public bool online_run = false;
        private bool send = false;
        string step_online = "ASK_MODEL", step_online_2 = "";
        public int len_exist_port_ = 0;
        public int index_sended_history = 0;
        public int totral_sended_history = 0;
        /// <summary>
        /// This field and the flags on the lines below are set back to these starting values by
        /// update_fw_begin before each update.
        /// </summary>
        public int wait_to_clear_fw = 10;
        public bool send_have_fw = true;
        bool read_button = false, clear_fw = false, read_fw_ok = false;
        public bool send_data = false;
        public bool finish = false;
        public bool cahnge_setting_allow = true, seting_port_difult = false;
        int index_for_rx = 0, index_for_tx = 0;
        /// <summary>
        /// Fixed 1500-byte receive and transmit buffers. index_for_rx and index_for_tx are the
        /// cursors declared with them.
        /// </summary>
        public byte[] buf_rx = new byte[1500], buf_tx = new byte[1500];
        public int series = 0, total_recive = 0;
        public int model_ = 0;
        public bool fw_auto_download = false;
        public static string file_name_auto_download;
        public List<AccessPoint> list_wi = new List<AccessPoint>();
        public Wifi wifi = new Wifi();
        public int history_select_index_list_wifi = 0;
        public int time_refresh = 0;
        /// <summary>
        /// Starts with the same resource text as the first entry of select_serial_wifi, which is
        /// preselected, so the field matches the initial selection.
        /// </summary>
        public string type_communaction = (string)LoadResource(540);
        /// <summary>
        /// Matches the first entry of select_cpu_or_modaul, which is selected at startup.
        /// </summary>
        public string secection_hardware = "CPU";
        public string port_select_fw_auto_download = "NONE";
        public int buadrate_fw_auto_download = 9600;
        public int databit_fw_auto_download = 8;
        public StopBits stopbit_fw_auto_download = StopBits.One;
        public Parity parity_fw_auto_download = Parity.None;
        public int time_out_disp_error_ = 0;
        public long time_out_resend = 0;
        public int total_reg_send = 0;
        public int[] reg_send_start_reg = new int[300], reg_send_number_reg = new int[300];
        public int start_lader_clean_online_edit = 0, end_lader_clean_online_edit = 0;
        public int start_buf_online_edit = 0, end_buf_online_edit = 0, index_write_online_edit = 0, index_write_madul_confiq = 0;
        public int total_index_online_edit = 0;
        public int total_index_madul_confiq = 0;
        public List<memory_and_value> write_list = new List<memory_and_value>();
        private int download_cpu_confiq_byte_send_index = 0;
        private int download_madul_confiq_byte_send_index = 0;
        private int download_ladder_byte_send_index = 0;
        private int download_element_comment_byte_send_index = 0;
        private int download_cpu_confiq_byte_send_index_h = 0;
        private int download_madul_confiq_byte_send_index_h = 0;
        private int download_ladder_byte_send_index_h = 0;
        private int download_element_comment_byte_send_index_h = 0;






        private int index_write_1 = 0;
        private int index_write_2 = 0;
        private int index_write_3 = 0;
        private int index_write_4 = 0;
        private int index_write_5 = 0;
        private int index_write_6 = 0;
        private int index_write_7 = 0;
        private int recive_total = 0;
        private int index_write_9 = 0, index_write_10 = 0;
        private int total_byte_write_1 = 0;
        private int total_byte_write_2 = 0;
        private int total_byte_write_3 = 0;
        private int total_byte_write_4 = 0;
        private int total_byte_write_5 = 0;
        private int total_byte_write_6 = 0;
        private int total_byte_write_7 = 0;
        private int total_byte_write_9 = 0, total_byte_write_10 = 0;
        private int read_serial_madul_index = 0;
        private bool change_port_confiq = false;
        public static int number_reset = 0;

        public static bool port_open_close = false;
        


        private Socket _socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
        private UdpClient client = new UdpClient();
        private UdpClient u_client = new UdpClient();
        private UdpState receiveState = new UdpState();
        public static bool recive_rx = false;
        public static Byte[] reciv_wifi = new Byte[] { };
        private int wifi_recive_byte_index = 0;
        private bool close_wifi = false;
        private Wifi wifi_conection = new Wifi();

        internal firamware_update fw_windows;
        internal StackPanel stak_all;
        internal Canvas bar_graf;
        internal System.Windows.Controls.ComboBox select_serial_wifi;
        internal System.Windows.Controls.ComboBox select_cpu_or_modaul;
        internal System.Windows.Controls.ProgressBar progras_bar;
        internal System.Windows.Controls.Label parsent;
        internal Canvas canvas_browse;
        internal System.Windows.Controls.TextBox select_file;
        internal System.Windows.Controls.Button Browse;
        internal Canvas canvas_serial;
        internal System.Windows.Controls.ComboBox port_number;
        internal System.Windows.Controls.ComboBox baudrate1;
        internal System.Windows.Controls.ComboBox databit1;
        internal System.Windows.Controls.ComboBox stopbit1;
        internal System.Windows.Controls.ComboBox parity1;
        internal Canvas canvas_wifi;
        internal System.Windows.Controls.Button refreshwifi;
        internal System.Windows.Controls.ListView list_wifi;
        internal Canvas canvas_buton;
        internal System.Windows.Controls.Button update_fw;
        internal System.Windows.Controls.Button cancel_close;
        internal System.Windows.Controls.Button update_fw_Copy;


        public firamware_update()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the attached Canvas.Left and Canvas.Top values, so each element sits at a fixed
        /// offset inside its canvas rather than flowing with the layout.
        /// </summary>
        private static void add_to_canvas(Canvas canvas, UIElement element, double left, double top)
        {
            Canvas.SetLeft(element, left);
            Canvas.SetTop(element, top);
            canvas.Children.Add(element);
        }

        /// <summary>
        /// Stacks five fixed-height canvases vertically: link and target selection with progress,
        /// file browse, serial settings, Wi-Fi list, and buttons. Handlers hang on
        /// PreviewMouseLeftButtonDown, so they run on mouse press before any Click. Both Update
        /// buttons share one handler. Because enabel_objects and disabel_objects toggle whole
        /// canvases, every button inside canvas_buton is locked together.
        /// </summary>
        private void InitializeComponent()
        {
            fw_windows = this;
            Width = 420;

            stak_all = new StackPanel();

            bar_graf = new Canvas { Height = 70 };
            select_serial_wifi = new System.Windows.Controls.ComboBox { Width = 150 };
            select_cpu_or_modaul = new System.Windows.Controls.ComboBox { Width = 150 };
            progras_bar = new System.Windows.Controls.ProgressBar { Width = 300, Height = 20, Visibility = Visibility.Hidden };
            parsent = new System.Windows.Controls.Label { Visibility = Visibility.Hidden };
            select_serial_wifi.Items.Add(LoadResource(540));
            select_serial_wifi.Items.Add(LoadResource(700));
            foreach (string hardware_name in new[] { "CPU", "DIO0866", "DIO0868" }) select_cpu_or_modaul.Items.Add(hardware_name);
            select_serial_wifi.SelectedIndex = 0; select_cpu_or_modaul.SelectedIndex = 0; // serial, CPU: the field defaults
            add_to_canvas(bar_graf, select_serial_wifi, 10, 5);
            add_to_canvas(bar_graf, select_cpu_or_modaul, 170, 5);
            add_to_canvas(bar_graf, progras_bar, 10, 40);
            add_to_canvas(bar_graf, parsent, 320, 35);
            stak_all.Children.Add(bar_graf);

            canvas_browse = new Canvas { Height = 35 };
            select_file = new System.Windows.Controls.TextBox { Width = 300, IsReadOnly = true };
            Browse = new System.Windows.Controls.Button { Width = 70, Content = "Browse" };
            add_to_canvas(canvas_browse, select_file, 10, 5);
            add_to_canvas(canvas_browse, Browse, 320, 5);
            stak_all.Children.Add(canvas_browse);

            canvas_serial = new Canvas { Height = 70 };
            port_number = new System.Windows.Controls.ComboBox { Width = 380 };
            baudrate1 = new System.Windows.Controls.ComboBox { Width = 90 };
            databit1 = new System.Windows.Controls.ComboBox { Width = 90 };
            stopbit1 = new System.Windows.Controls.ComboBox { Width = 90 };
            parity1 = new System.Windows.Controls.ComboBox { Width = 90 };
            foreach (string rate in new[] { "1200", "2400", "4800", "9600", "19200", "38400", "57600", "115200" }) baudrate1.Items.Add(rate);
            foreach (string value in new[] { "7", "8" }) databit1.Items.Add(value);
            foreach (string value in new[] { "1", "2" }) stopbit1.Items.Add(value);
            foreach (string value in new[] { "None", "Even", "Odd" }) parity1.Items.Add(value);
            baudrate1.SelectedIndex = 3; databit1.SelectedIndex = 1; stopbit1.SelectedIndex = 0; parity1.SelectedIndex = 0; // 9600 8 1 None: open_port parses these texts
            add_to_canvas(canvas_serial, port_number, 10, 5);
            add_to_canvas(canvas_serial, baudrate1, 10, 35);
            add_to_canvas(canvas_serial, databit1, 107, 35);
            add_to_canvas(canvas_serial, stopbit1, 204, 35);
            add_to_canvas(canvas_serial, parity1, 301, 35);
            stak_all.Children.Add(canvas_serial);

            canvas_wifi = new Canvas { Height = 160 };
            refreshwifi = new System.Windows.Controls.Button { Width = 70, Content = "Refresh" };
            list_wifi = new System.Windows.Controls.ListView { Width = 300, Height = 150 };
            add_to_canvas(canvas_wifi, list_wifi, 10, 5);
            add_to_canvas(canvas_wifi, refreshwifi, 320, 5);
            stak_all.Children.Add(canvas_wifi);

            canvas_buton = new Canvas { Height = 40 };
            update_fw = new System.Windows.Controls.Button { Width = 100, Content = "Update" };
            cancel_close = new System.Windows.Controls.Button { Width = 100, Content = "Cancel" };
            update_fw_Copy = new System.Windows.Controls.Button { Width = 100, Content = "Update" };
            update_fw.PreviewMouseLeftButtonDown += update_fw_PreviewMouseLeftButtonDown;
            cancel_close.PreviewMouseLeftButtonDown += cancel_close_PreviewMouseLeftButtonDown;
            update_fw_Copy.PreviewMouseLeftButtonDown += update_fw_PreviewMouseLeftButtonDown;
            Browse.PreviewMouseLeftButtonDown += Browse_PreviewMouseLeftButtonDown;
            refreshwifi.PreviewMouseLeftButtonDown += Refreshwifi_PreviewMouseLeftButtonDown;
            select_serial_wifi.SelectionChanged += Select_serial_wifi_Selected;
            select_cpu_or_modaul.SelectionChanged += Select_cpu_or_modaul_SelectionChanged;
            Closing += Window_Closing;
            Loaded += Window_Loaded;
            add_to_canvas(canvas_buton, update_fw, 10, 5);
            add_to_canvas(canvas_buton, update_fw_Copy, 150, 5);
            add_to_canvas(canvas_buton, cancel_close, 290, 5);
            stak_all.Children.Add(canvas_buton);

            Content = stak_all;
        }



        /// <summary>
        /// Runs on each timer tick. Port and Wi-Fi refreshes are throttled by time_refresh, and
        /// progress is drawn from the counters the transfer advances.
        /// </summary>
        public void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            time_refresh++;
            // Since the test is greater than 100, the refresh runs on every 101st tick and the
            // counter then starts again from zero.
            if (time_refresh > 100)
            {
                time_refresh = 0;
                string[] s = SerialPort.GetPortNames();
                // Only the number of ports is compared. The list is rebuilt when a port appears or
                // disappears, and the selection then falls back to the first port.
                if (s.Length != port_number.Items.Count)
                {
                    port_number.Items.Clear();
                    for (int k = 0; k < s.Length; k++)
                    {
                        port_number.Items.Add(s[k]);
                    }
                    if (port_number.Items.Count > 0)
                    {
                        port_number.SelectedIndex = 0;
                    }
                }
                // Called on every throttled refresh, whether or not the port list changed.
                update_wifi(true);
            }

            // send_data is checked before finish, so completion is handled only on a tick where
            // send_data is already false.
            if (send_data == true)
            {
                if (progras_bar.Visibility != System.Windows.Visibility.Visible)
                {
                    progras_bar.Visibility = System.Windows.Visibility.Visible;
                }
                if (parsent.Visibility != System.Windows.Visibility.Visible)
                {
                    parsent.Visibility = System.Windows.Visibility.Visible;
                }
                // The fraction is taken against the trailer-free byte count. For example, 250 sent
                // of 1000 gives 25.
                double percent = (double)index_sended_history / (double)new_vars.data.Count;
                percent *= 100;
                progras_bar.Value = (int)percent;
                // The label reads CLEAR FW only while nothing has been sent. At 5 of 1000 the
                // percent is 0.5, so the label already shows 0%.
                if (percent > 0)
                {
                    parsent.Content = ((int)percent).ToString() + "%";
                }
                else
                {
                    parsent.Content = "CLEAR FW";
                }
            }
            else if (finish == true)
            {
                enabel_objects();
                // Clearing finish makes the completion branch run once per update, not on every
                // later tick.
                finish = false;
                progras_bar.Value = 100;
                parsent.Content = "FIANSH LOAD";
            }
        }




        #region online_system



        /// <summary>
        /// Disabling a canvas disables all of its children. This reverses disabel_objects and hides
        /// the progress bar and its label again.
        /// </summary>
        private void enabel_objects()
        {
            select_serial_wifi.IsEnabled = true;
            select_cpu_or_modaul.IsEnabled = true;
            canvas_serial.IsEnabled = true;
            canvas_wifi.IsEnabled = true;
            canvas_buton.IsEnabled = true;
            Browse.IsEnabled = true;
            canvas_serial.IsEnabled = true;
            progras_bar.Visibility = System.Windows.Visibility.Hidden;
            parsent.Visibility = System.Windows.Visibility.Hidden;

        }
        /// <summary>
        /// Locks every setting, plus the browse and update buttons, so nothing can be changed
        /// during a transfer, and shows the progress display.
        /// </summary>
        private void disabel_objects()
        {
            select_serial_wifi.IsEnabled = false;
            select_cpu_or_modaul.IsEnabled = false;
            canvas_serial.IsEnabled = false;
            canvas_wifi.IsEnabled = false;
            canvas_buton.IsEnabled = false;
            Browse.IsEnabled = false;
            canvas_serial.IsEnabled = false;
            progras_bar.Visibility = System.Windows.Visibility.Visible;
            parsent.Visibility = System.Windows.Visibility.Visible;
            
        }
        /// <summary>
        /// Refuses to start when no validated image is loaded. Otherwise it resets all transfer
        /// state before opening the port, so a previous run's counters cannot leak into the new
        /// one.
        /// </summary>
        public void update_fw_begin()
        {
            if(new_vars.data.Count == 0)
            {
                System.Windows.MessageBox.Show("Please select file");
                return;
            }
            wait_to_clear_fw = 10;
            send_have_fw = true;
            read_button = false;
            clear_fw = false;
            read_fw_ok = false;
            send_data = false;
            finish = false;
            cahnge_setting_allow = true;
            seting_port_difult = false;
            closing_win = false;
            index_sended_history = 0;
            totral_sended_history = 0;
            // The lock happens after open_port, so whether the controls lock depends on online_run
            // as it stands once open_port returns.
            open_port();
            if (online_run)
            {
                disabel_objects();
            }
        }
        private void update_fw_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            update_fw_begin();
            

        }
        /// <summary>
        /// Close raises the Closing event, which InitializeComponent routes to Window_Closing.
        /// </summary>
        private void cancel_close_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Close();
        }

        #endregion paste








        /// <summary>
        /// Advances a CRC-16 with the reflected polynomial 0xA001 by one byte, the Modbus form when
        /// seeded with 0xFFFF as open_file does. Values stay within 16 bits. For example, seed
        /// 0xFFFF and byte 0x01 give 0xFFFE after the XOR and 0x807E after eight shifts.
        /// </summary>
        private int flash_CRC(byte bytcrc, int crc)
        {
            int crc2;
            crc ^= bytcrc;
            for (int i = 8; i != 0; i--)
            {
                if ((crc & 0x1) != 0)
                {
                    crc >>= 1;
                    crc ^= 0xA001;
                }
                else
                {
                    crc >>= 1;
                }
            }
            crc2 = crc;
            return (crc2);
        }






        /// <summary>
        /// Expected layout: three big-endian 32-bit header words in bytes 0-11 (MCU model, CPU
        /// model, series), bytes 12-15 left unparsed, then the body, then a 4-byte big-endian sum
        /// and a 2-byte big-endian CRC. For example, a 30-byte file has its body at 16-23, the sum
        /// at 24-27 and the CRC at 28-29, and keeps 24 bytes.
        /// </summary>
        private void open_file(String file_name)
        {
            int file_sum = 0;
            int file_crc = 0;

            try
            {
                new_vars.data.Clear();
                byte[] rx_buf = System.IO.File.ReadAllBytes(file_name);

                // A file shorter than 12 bytes throws here and lands in the catch. A first byte of
                // 0x80 or above makes the model value negative, because the shift works on int.
                new_vars.mcu_model = rx_buf[0] << 24;
                new_vars.mcu_model |= rx_buf[1] << 16;
                new_vars.mcu_model |= rx_buf[2] << 8;
                new_vars.mcu_model |= rx_buf[3];

                new_vars.cpu_model = rx_buf[4] << 24;
                new_vars.cpu_model |= rx_buf[5] << 16;
                new_vars.cpu_model |= rx_buf[6] << 8;
                new_vars.cpu_model |= rx_buf[7];

                new_vars.series_cpu = rx_buf[8] << 24;
                new_vars.series_cpu |= rx_buf[9] << 16;
                new_vars.series_cpu |= rx_buf[10] << 8;
                new_vars.series_cpu |= rx_buf[11];

                for (int i = 0; i < rx_buf.Length; i++)
                {
                    new_vars.data.Add(rx_buf[i]);
                }
                new_vars.data_checksum = 0xFFFF;
                new_vars.sum_data = 0;
                int i_index = 16;
                // The sum and CRC cover only the bytes from index 16 up to the trailer, so the
                // header is not protected by either.
                while (i_index < new_vars.data.Count - 6)
                {
                    new_vars.sum_data += new_vars.data[i_index];
                    new_vars.data_checksum = flash_CRC(new_vars.data[i_index], new_vars.data_checksum);
                    i_index++;
                }

                file_sum = new_vars.data[new_vars.data.Count - 6] << 24;
                file_sum |= new_vars.data[new_vars.data.Count - 5] << 16;
                file_sum |= new_vars.data[new_vars.data.Count - 4] << 8;
                file_sum |= new_vars.data[new_vars.data.Count - 3];
                file_crc = new_vars.data[new_vars.data.Count - 2] << 8;
                file_crc |= new_vars.data[new_vars.data.Count - 1];

                // Dropping the trailer leaves the header and body in data, and this length is what
                // the progress percentage divides by.
                for (int k = 0; k < 6; k++)
                {
                    new_vars.data.RemoveAt(new_vars.data.Count - 1);
                }

                // Both the byte sum and the CRC must match. Otherwise data is emptied and
                // update_fw_begin will not start.
                if (new_vars.sum_data == file_sum && new_vars.data_checksum == file_crc)
                {
                    select_file.Text = file_name;
                }
                else
                {
                    string j = "FILE NOT CORRET";
                    System.Windows.MessageBox.Show(j);
                    select_file.Text = "";
                    new_vars.data.Clear();
                }


            }
            catch
            {
                // Any exception, such as an unreadable or too-short file, empties the image so no
                // update can begin with partial data.
                new_vars.data.Clear();
                string j = "FILE NOT CORRET";
                System.Windows.MessageBox.Show(j);
            }
        }
    }
}
