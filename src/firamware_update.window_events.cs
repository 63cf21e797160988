using SimpleWifi;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Window = System.Windows.Window;

namespace Privitia
{
     public partial class firamware_update  : Window
    {

        #region define param 
        #endregion


        /// <summary>
        /// Only an OK result loads a file; open_file replaces any image already loaded.
        /// </summary>
        private void Browse_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();

            openFileDialog.Filter = "All files (*.*)|*.*";

            // Show the dialog and get the result
            var result = openFileDialog.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                // Get the selected file path
                open_file(openFileDialog.FileName);


            }
        }









        /// <summary>
        /// Fills the port list and sizes the window. In auto-download mode it also applies the
        /// stored settings and loads the firmware file.
        /// </summary>
        private void Window_Loaded (object sender, RoutedEventArgs e)
        {
                enabel_objects();
           
               string[] ports = SerialPort.GetPortNames();
            // The list is refilled below only when the port count differs from len_exist_port_,
            // which starts at 0.
            port_number.Items.Clear();
            int len = ports.Length;


        



                if (len_exist_port_ != len)
           


            {

                len_exist_port_ = len;

                int i = 0;
                while (i < ports.Length)

                {



                    port_number.Items.Add (ports [i]);



                    i = i + 1;





                }




            }



            port_select = port_number.Text;



            select_serial_wifi.Visibility = System.Windows.Visibility.Visible;
            canvas_browse.Visibility = System.Windows.Visibility.Visible;
            canvas_serial.Visibility = System.Windows.Visibility.Visible;
            canvas_buton.Visibility = System.Windows.Visibility.Visible;




            // ActualHeight is known once layout has run, which it has by Loaded. The Wi-Fi canvas
            // is left out because serial is the starting mode.
            fw_windows.Height = bar_graf.ActualHeight + canvas_buton.ActualHeight + canvas_browse.ActualHeight + canvas_serial.ActualHeight;





                    dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
                    // The 20 ms interval sets the timing of the port rescan and progress updates
                    // in dispatcherTimer_Tick.
                    dispatcherTimer.Interval = TimeSpan.FromMilliseconds(20);
                    dispatcherTimer.Start();




            if (fw_auto_download == true)
            {

                if (string.Equals(type_communaction, (string)LoadResource(540), StringComparison.OrdinalIgnoreCase))
                {
                    // Changing SelectedIndex raises Select_serial_wifi_Selected, which also
                    // resizes the window and sets type_communaction. Keeping the same index raises
                    // nothing.
                    select_serial_wifi.SelectedIndex = 0;
                }
                else if (string.Equals(type_communaction, (string)LoadResource(700), StringComparison.OrdinalIgnoreCase))
                {
                    select_serial_wifi.SelectedIndex = 1;
                }



                // Items are matched by their text, so a stored value must appear in the lists
                // built in InitializeComponent; for example, 9600 must match "9600".
                port_number.SelectedItem = port_select_fw_auto_download;
                baudrate1.SelectedItem = buadrate_fw_auto_download.ToString ();
                databit1.SelectedItem = databit_fw_auto_download.ToString();



                bool stop_bit_one = stopbit_fw_auto_download == StopBits.One;
                bool stop_bit_two = stopbit_fw_auto_download == StopBits.Two;

                bool parity_n = parity_fw_auto_download == Parity.None;
                bool parity_e = parity_fw_auto_download == Parity.Even;
                bool parity_o = parity_fw_auto_download == Parity.Odd;



                // Only One and Two are mapped. Any other stop-bit value keeps the current
                // selection.
                if (stop_bit_one == true)

                {

                    stopbit1.SelectedIndex = 0;



                }



                else if (stop_bit_two == true)
                {
                    stopbit1.SelectedIndex = 1;





                }








                // Only None, Even and Odd are mapped. Any other parity keeps the current
                // selection.
                if (parity_n == true)

                {

                    parity1.SelectedIndex = 0;



                }




                else if (parity_e == true)

                {

                    parity1.SelectedIndex = 1;







                }

                else if (parity_o == true)
                {
                    parity1.SelectedIndex = 2;




                }






                string full_file_name;

                      // The file is looked for in download_device_fw under the program folder.
                      full_file_name = AppDomain.CurrentDomain.BaseDirectory + "download_device_fw/" + file_name_auto_download + (string)LoadResource(3194);

                      // A missing file is skipped without a message, and data stays empty.
                      if (File.Exists(full_file_name))
                      {
                          open_file(full_file_name);
                      }

            }
            else
            {

                // Keeps type_communaction in step with the combo box when not in auto-download
                // mode.
                if (select_serial_wifi.SelectedIndex == 0)
                {
                    type_communaction =  (string)LoadResource(540);
                }
                else if (select_serial_wifi.SelectedIndex == 1)
                {
                    type_communaction = (string)LoadResource(700);
                }

            }







        }



        /// <summary>
        /// Exceptions are swallowed and e.Cancel is never set, so a failing port close cannot stop
        /// the window from closing.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                index_sended_history = 500000;
                send_data = false;
                dispatcherTimer.Stop();
                close_port();
            }
            catch { }

        }



        private void Select_serial_wifi_Selected(object sender, RoutedEventArgs e)
        {

            // Returns until canvas_serial has been built.
            bool temp = canvas_serial != null;

            if (temp == false)
            {
                return;
            }

            
            if (select_serial_wifi.SelectedIndex == 0)
            {

                canvas_serial.Visibility = System.Windows.Visibility.Visible;
                canvas_wifi.Visibility = System.Windows.Visibility.Collapsed;

                
                    // The window height counts only the panel that is visible for the chosen mode.
                    fw_windows.Height = bar_graf.ActualHeight + canvas_buton.ActualHeight + canvas_browse.ActualHeight + canvas_serial.ActualHeight;
               
                type_communaction = (string)LoadResource(540);
            }
            else
            {
                canvas_serial.Visibility = System.Windows.Visibility.Collapsed;
                canvas_wifi.Visibility = System.Windows.Visibility.Visible;

                fw_windows.Height = bar_graf.ActualHeight + canvas_buton.ActualHeight + canvas_browse.ActualHeight + canvas_wifi.ActualHeight;



                type_communaction = (string)LoadResource(700);
                update_wifi(true);
            }
        }









        private void Refreshwifi_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {



            update_wifi(true);



        }





        /// <summary>
        /// Rebuilds the Wi-Fi rows when update is true, when the network count changes, or when any
        /// known network name is no longer found. Every caller shown passes true.
        /// </summary>
        public void update_wifi(bool update)
        {


            bool exist_wifi = fun_tools.have_wifi_hardware();


            if (exist_wifi == false)
            {

                // Only the rows are cleared; list_wi keeps the last scan.
                list_wifi.Items.Clear();
                return;
            }

            List<AccessPoint> new_list_wi = wifi.GetAccessPoints();

            bool update_wifi_page_flag = false;
            if (update == true)
            {
                update_wifi_page_flag = true;

            }


            else if (new_list_wi.Count != list_wi.Count)
            {
                update_wifi_page_flag = true;

            }



            else
            {
                int i = 0;

                while (i < list_wi.Count)
                {
                    int j = 0;

                    // The counts are equal here, so j also indexes new_list_wi safely.
                    while (j < list_wi.Count)
                    {
                        bool temp;

                        temp = string.Equals(list_wi[i].Name, new_list_wi[j].Name, StringComparison.OrdinalIgnoreCase);

                        if (temp == true)
                        {
                            break;
                        }

                        // The last candidate did not match, so this network name is gone.
                        if (j >= list_wi.Count - 1)
                        {
                            update_wifi_page_flag = true;
                        }

                        j = j + 1;
                    }









                    i = i + 1;




                }

            }

            if (update_wifi_page_flag == true)
            {

                history_select_index_list_wifi = list_wifi.SelectedIndex;

                // Scanned again rather than reusing new_list_wi, so the rows match the latest
                // scan.
                list_wi = wifi.GetAccessPoints();

                list_wifi.Items.Clear();





            int r = 0;


            while (r < list_wi.Count)

            {

                StackPanel stackPanel = new StackPanel();


                    stackPanel.Height = 30;
                    stackPanel.Orientation = System.Windows.Controls.Orientation.Horizontal;


                    Label label_wifi_name= new Label();
                    Button  button_wifi_connect = new Button();
                    ProgressBar bar = new ProgressBar();

                    Label label_wifi_profile = new Label();
                    label_wifi_profile.Height = 25;
                    label_wifi_profile.Content = LoadResource(3206);

                    bar.Width = 100;
                    bar.Height = 20;
                    // The bar keeps the ProgressBar default range of 0-100.
                    double people = (double)list_wi[r].SignalStrength;
                    bar.Value = people;

                    button_wifi_connect.Content = "Con";
                    button_wifi_connect.Height = 25;
                    button_wifi_connect.Width = 50;
                    // The row index is kept as text and parsed in button_connect. It stays valid
                    // because rows and list_wi are rebuilt together.
                    button_wifi_connect.Tag = r.ToString();
                    button_wifi_connect.PreviewMouseLeftButtonUp += button_connect;

                    label_wifi_name.Content = list_wi[r].Name;
                    label_wifi_name.Height = 25;
                    label_wifi_name.Width = 200;

                    stackPanel.Children.Add(label_wifi_name);
                    stackPanel.Children.Add(bar);

                    // Networks with a saved profile get a label instead of a connect button.
                    if (list_wi[r].HasProfile)
                    {
                        stackPanel.Children.Add(label_wifi_profile);
                    }
                    else
                    {
                        stackPanel.Children.Add(button_wifi_connect);
                    }

                    list_wifi.Items.Add(stackPanel);
                    r++;
                }

            // Restores the selection taken before the rebuild, so the same row stays selected when
            // the order is unchanged.
            list_wifi.SelectedIndex = history_select_index_list_wifi;



            }




        }



          private void button_connect (object sender  , MouseButtonEventArgs e)
        {




         Button button_click = sender as Button;



            // The Tag set in update_wifi is the position in list_wi.
            int index_sender = Convert.ToInt16( button_click.Tag);

            bool exist_password = list_wi[index_sender].HasProfile;


            

            if (exist_password == false)
            {

                // Drops the current connection before joining the chosen network.
                wifi.Disconnect();




                AuthRequest authRequest = new AuthRequest(list_wi[index_sender]);

                bool security_temp = list_wi[index_sender].IsSecure;

                if (security_temp == true)
                {
                    authRequest.Password = "<wifi-password>";
                }

                list_wi[index_sender].Connect(authRequest, false);







            }








        }




        private void Select_cpu_or_modaul_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The indexes follow the order of the items added in InitializeComponent: CPU,
            // DIO0866, DIO0868.
            bool cpu = select_cpu_or_modaul.SelectedIndex == 0;
            bool modaul_808 = select_cpu_or_modaul.SelectedIndex == 1;

            bool modaul_868 = select_cpu_or_modaul.SelectedIndex == 2;
            if (cpu) secection_hardware = "CPU"; 
        
            else if (modaul_808) secection_hardware = "DIO0866";
            else if (modaul_868) secection_hardware = "DIO0868";


        }

        private void Clear_fw_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

        }
    }
}
