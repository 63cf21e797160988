/*
 * Holds the main window's shared communication state and its constructor. The fields cover a
 * serial port, UDP sockets and a Wi-Fi handle, fixed-size transmit and receive byte buffers, and
 * many counters and write lists, most of them static so one set is shared by the whole process.
 * The constructor loads the XAML, publishes the instance through Current, and attaches the tick
 * handler to the shared 100 ms timer. It then runs the setup calls and starts the timer last.
 */
using System.Collections.Generic;
using System.IO.Ports;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Threading;

namespace Privitia
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        project_data proj_data = new project_data();
        /// <summary>
        /// Static, so one timer exists for the process however many windows are created.
        /// </summary>
        public  static DispatcherTimer dispatcherTimer_main = new DispatcherTimer();
        int time_on_off_run_img = 0;
        int time_sorting = 0;
        public static int again_connect = 0;
        public bool thread_while = false;
        const string FormatSignature = "ozp_I_L";
        DispatcherTimer dispatcherTimer_online = new DispatcherTimer();

        /// <summary>
        /// Pairs a remote endpoint with the UdpClient used for it.
        /// </summary>
        public class UdpState
        {
            public System.Net.IPEndPoint e;
            public UdpClient u;
        }

        /// <summary>
        /// One static port object; the static baud, data bit, stop bit, parity and address fields
        /// below hold its settings.
        /// </summary>
        static SerialPort serialPort1 = new SerialPort();
        string port_select;
        static int buadrate = 0;
        static int databit = 0;
        static StopBits stopbit = new StopBits();
        static Parity parity = new Parity();
        static int plc_adres = 0;
        static bool send = false;
        static string step_online = "";
        public static string step_online_2 = "";
        static int index_for_rx = 0, index_for_tx = 0;
        /// <summary>
        /// Fixed-length receive buffer, 2046 bytes, allocated once and shared statically.
        /// </summary>
        public static byte[] buf_rx = new byte[2046];
        public static byte[] buf_tx = new byte[1002];
        public static int total_recive = 11;
        public static int time_out_disp_error_ = 0;
        public static long time_out_resend = 0;
        public static int total_reg_send = 0;
        public static int[] reg_send_start_reg = new int[50];
        public static int[] reg_send_number_reg = new int[50];
        public static int start_lader_clean_online_edit = 0, end_lader_clean_online_edit = 0;
        public static int start_buf_online_edit = 0, end_buf_online_edit = 0;
        public static int index_write_online_edit = 0, index_write_madul_confiq = 0;
        public static int total_index_online_edit = 0, total_index_madul_confiq = 0;
        /// <summary>
        /// Static lists shared by every instance and kept between uses unless cleared.
        /// </summary>
        public static List<memory_and_value> write_list = new List<memory_and_value>();
        public static List<memory_and_value> write_list_force = new List<memory_and_value>();
        static int download_cpu_confiq_byte_send_index = 0, download_madul_confiq_byte_send_index = 0, download_ladder_byte_send_index = 0, download_element_comment_byte_send_index = 0;
        static int download_cpu_confiq_byte_send_index_h = 0, download_madul_confiq_byte_send_index_h = 0, download_ladder_byte_send_index_h = 0, download_element_comment_byte_send_index_h = 0;
        static int index_write_1 = 0, index_write_2 = 0, index_write_3 = 0, index_write_4 = 0, index_write_5 = 0, index_write_6 = 0, index_write_7 = 0, recive_total = 0, index_write_9 = 0, index_write_10 = 0;
        static int total_byte_write_1 = 0, total_byte_write_2 = 0, total_byte_write_3 = 0, total_byte_write_4 = 0, total_byte_write_5 = 0, total_byte_write_6 = 0, total_byte_write_7 = 0, total_byte_write_9 = 0, total_byte_write_10 = 0;
        static int read_serial_madul_index = 0;
        static bool change_port_confiq = false;
        public static int number_reset = 0;
        public static bool port_open_close = false;

        System.Net.Sockets.Socket _socket;
        UdpClient client;
        UdpClient u_client;
        /// <summary>
        /// Created together with the window, so it is never null.
        /// </summary>
        private UdpState receiveState = new UdpState();

        public bool recive_rx = false;
        public byte[] reciv_wifi = new byte[2046];
        int wifi_recive_byte_index = 0;
        bool close_wifi = false;

        static SimpleWifi.Wifi wifi_conection = new SimpleWifi.Wifi();

        internal static MainWindow Current;



        public MainWindow()
        {
            InitializeComponent();
            // Set before the setup calls so that any static access through Current during them
            // reaches this instance.
            Current = this;
            // main loop (online, simulation, auto save): auto_save_time counts 100 ms ticks
            dispatcherTimer_main.Tick += dispatcherTimer_Tick_main;
            dispatcherTimer_main.Interval = System.TimeSpan.FromMilliseconds(100);
            creat_ladder_grid();
            start_up();
            menu_icons_visibil_update();
            // Started only after the grid, startup and menu setup, so no tick runs before they
            // finish.
            dispatcherTimer_main.Start();
        }
    }
}
