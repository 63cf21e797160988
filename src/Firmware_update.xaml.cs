using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Net;
using System.Net.Sockets;
using SimpleWifi;
using System.Runtime.CompilerServices;

namespace Privitia
{
    public partial class firamware_update : Window
    {
        static firamware_update()
        {
            file_name_auto_download = "";
            number_reset = 0;
            port_open_close = false;
            recive_rx = false;
            reciv_wifi = new byte[1024];
        }

        public class file_fw
        {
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
        }
        public class UdpState
        {
            public UdpClient u;
            public IPEndPoint e;
        }

        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;

            fw_windows = this;
            stak_all = new StackPanel();
            bar_graf = new Canvas();
            select_serial_wifi = new ComboBox();
            select_cpu_or_modaul = new ComboBox();
            progras_bar = new ProgressBar();
            parsent = new Label();
            canvas_browse = new Canvas();
            select_file = new TextBox();
            Browse = new Button();
            canvas_serial = new Canvas();
            port_number = new ComboBox();
            baudrate1 = new ComboBox();
            databit1 = new ComboBox();
            stopbit1 = new ComboBox();
            parity1 = new ComboBox();
            canvas_wifi = new Canvas();
            refreshwifi = new Button();
            list_wifi = new ListView();
            canvas_buton = new Canvas();
            update_fw = new Button();
            cancel_close = new Button();
            update_fw_Copy = new Button();

            fw_windows.Content = stak_all;
            stak_all.Children.Add(bar_graf);
            bar_graf.Children.Add(select_serial_wifi);
            bar_graf.Children.Add(select_cpu_or_modaul);
            bar_graf.Children.Add(progras_bar);
            bar_graf.Children.Add(parsent);
            stak_all.Children.Add(canvas_browse);
            canvas_browse.Children.Add(select_file);
            canvas_browse.Children.Add(Browse);
            stak_all.Children.Add(canvas_serial);
            canvas_serial.Children.Add(port_number);
            canvas_serial.Children.Add(baudrate1);
            canvas_serial.Children.Add(databit1);
            canvas_serial.Children.Add(stopbit1);
            canvas_serial.Children.Add(parity1);
            stak_all.Children.Add(canvas_wifi);
            canvas_wifi.Children.Add(refreshwifi);
            canvas_wifi.Children.Add(list_wifi);
            stak_all.Children.Add(canvas_buton);
            canvas_buton.Children.Add(update_fw);
            canvas_buton.Children.Add(cancel_close);
            canvas_buton.Children.Add(update_fw_Copy);

            fw_windows.Closing += Window_Closing;
            fw_windows.Loaded += Window_Loaded;
            select_serial_wifi.SelectionChanged += Select_serial_wifi_Selected;
            select_cpu_or_modaul.SelectionChanged += Select_cpu_or_modaul_SelectionChanged;
            Browse.PreviewMouseLeftButtonDown += Browse_PreviewMouseLeftButtonDown;
            refreshwifi.PreviewMouseLeftButtonDown += Refreshwifi_PreviewMouseLeftButtonDown;
            update_fw.PreviewMouseLeftButtonDown += update_fw_PreviewMouseLeftButtonDown;
            cancel_close.PreviewMouseLeftButtonDown += cancel_close_PreviewMouseLeftButtonDown;
            update_fw_Copy.PreviewMouseLeftButtonDown += update_fw_PreviewMouseLeftButtonDown;
        }
    }
}
