/*
 * Fills and resets the CPU configuration window. creat_page refreshes the communication, CPU and
 * range pages in turn. The CPU step clamps the run/stop values held in vars_main.run_stop_confiq
 * and maps them onto the Force selector. It rebuilds one row of controls per entry of
 * hardware.cpu_model.Reg_setting when the row count no longer matches, then copies current values
 * into the rows and shows the serial port and Wi-Fi fields. The defaults handler asks for
 * confirmation, then writes default values into the controls of whichever tab is selected.
 */
using System;
using System.IO.Packaging;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

using MessageBox = System.Windows.MessageBox;

namespace Privitia
{
    /// <summary>
    /// Interaction logic for cpu_madul_confiq.xaml
    /// </summary>    
    public partial class cpu_madul_confiq : Window
    {

        #region fuce cpu

        /// <summary>
        /// Syncs the CPU page with the current model and run/stop settings; rows are created once
        /// and then only refilled, so repeated calls are cheap as long as the memory count stays
        /// the same.
        /// </summary>
        private void chek_adn_disp_cpu()
        {
            // Only the upper bound of entry 0 is clamped, e.g. 3 becomes 1; a negative value stays
            // as it is and matches neither branch below, so Force keeps its old selection. Entry 1
            // is forced into 0..15, e.g. 20 becomes 0.
            if (vars_main.run_stop_confiq[0] > 1)
                vars_main.run_stop_confiq[0] = 1;
            //-------------------------
            if (vars_main.run_stop_confiq[1] < 0 | vars_main.run_stop_confiq[1] > 15)
                vars_main.run_stop_confiq[1] = 0;
            //-------------------------
            if (vars_main.run_stop_confiq[0] == 0)
            {
                // Index 16 lies just past the 0..15 range used by entry 1, so it is the choice
                // shown when entry 0 is 0.
                Force.SelectedIndex = 16;
            }
            else if (vars_main.run_stop_confiq[0] == 1)
            {
                Force.SelectedIndex = vars_main.run_stop_confiq[1];
            }
            //-------------------------
            bool ok = stak_all_inputs_filter_time.Children.Count != GetMemoryCount(hardware.cpu_model.Reg_setting);

            // Rows are rebuilt only when the count differs; e.g. 12 existing rows and 12 entries
            // keep the old rows, so their labels and combo items are not regenerated for a model
            // of the same size.
            if (ok)
            {
                stak_all_inputs_filter_time.Children.Clear();

                for (int i3 = 0; i3 < GetMemoryCount(hardware.cpu_model.Reg_setting); i3++)
                {
                    StackPanel stk_Board = new StackPanel();
                    stk_Board.Orientation = Orientation.Horizontal;
                    stk_Board.Height = 25;
                    //-------------------------
                    Label c_label = new Label();
                    c_label.Width = 150;
                    c_label.Height = 25;
                    c_label.Background = Brushes.LightGray;
                    c_label.Content = GetMemorySticker(hardware.cpu_model.Reg_setting[i3]);
                    //-------------------------
                    TextBox c_memory = new TextBox();
                    c_memory.Width = 70;
                    c_memory.Height = 25;
                    c_memory.Text = hardware.cpu_model.Reg_setting[i3].memory_;
                    // The row index is stored as text in Tag because the same handler is attached
                    // to every row's editor.
                    c_memory.Tag = i3.ToString();
                    c_memory.TextChanged += new TextChangedEventHandler(Start_index_MB_M_TextChanged);
                    //-------------------------
                    ComboBox c_datatype = new ComboBox();
                    c_datatype.Tag = i3.ToString();
                    c_datatype.Width = 70;
                    c_datatype.Height = 25;

                    // Combo items run from 0 to one below the maximum, e.g. a maximum of 4 gives
                    // items "0" to "3"; without the combobox flag the box stays empty.
                    if (hardware.cpu_model.Reg_setting[i3].combobox)
                    {
                        for (int i5 = 0; i5 < GetMemoryMaximum(hardware.cpu_model.Reg_setting[i3]); i5++)
                        {
                            ComboBoxItem itemc = new ComboBoxItem();
                            itemc.Content = i5.ToString();
                            c_datatype.Items.Add(itemc);
                        }
                    }

                    c_datatype.SelectionChanged += new SelectionChangedEventHandler(Combobox__SelectionChanged);
                    //-------------------------
                    Label c_label_name = new Label();
                    c_label_name.Width = 150;
                    c_label_name.Height = 25;

                    // Only the first GetTotalInputDigital rows get a name, e.g. with 8 inputs rows
                    // 0 to 7 are labelled and the rest stay blank.
                    if (GetTotalInputDigital(hardware.cpu_model) > i3)
                        c_label_name.Content = GetLocalizedText(1366);

                    c_label_name.Background = Brushes.LightGray;
                    //-------------------------
                    stk_Board.Children.Add(c_label);

                    // Exactly one editor goes into position 1 of the row, which is why the refresh
                    // loop below probes child 1 as both a TextBox and a ComboBox.
                    if (GetMemoryComboboxFlag(hardware.cpu_model.Reg_setting[i3]))
                        stk_Board.Children.Add(c_datatype);
                    else
                        stk_Board.Children.Add(c_memory);

                    stk_Board.Children.Add(c_label_name);

                    stak_all_inputs_filter_time.Children.Add(stk_Board);
                }
            }
            //----------------------------------
            for (int i3 = 0; i3 < GetMemoryCount(hardware.cpu_model.Reg_setting); i3++)
            {
                // Assumes the panel holds at least one row per memory entry, as the rebuild above
                // guarantees.
                StackPanel stk_Board = stak_all_inputs_filter_time.Children[i3] as StackPanel;

                stk_Board.Visibility = System.Windows.Visibility.Visible;

                TextBox c_memory = stk_Board.Children[1] as TextBox;

                ComboBox c_datatype = stk_Board.Children[1] as ComboBox;

                if (c_memory != null)
                {
                    // Setting Text raises TextChanged, so the handler attached during the rebuild
                    // also runs here.
                    c_memory.Text = (string)GetMemoryValue(hardware.cpu_model.Reg_setting[i3]);

                    // A red background flags a value that IsMemoryRangeValid rejects for this
                    // entry.
                    if (IsMemoryRangeValid(hardware.cpu_model.Reg_setting[i3], c_memory.Text))
                        c_memory.Background = Brushes.White;
                    else
                        c_memory.Background = Brushes.Red;
                }
                else if (c_datatype != null)
                {
                    // The stored text is used directly as the item index, so it must parse as an
                    // integer; for example "2" selects the third item.
                    c_datatype.SelectedIndex = Convert.ToInt32(hardware.cpu_model.Reg_setting[i3].memory_);
                }
            }
            //----------------------------------
            for (int i2 = 0; i2 <= GetTotalSerialPorts(hardware.cpu_model); i2++)
            {
                // The loop is inclusive and skips child 0, e.g. a total of 2 shows children 1, 2
                // and 3; borders are only ever shown here, never hidden.
                Border border_COM_port = stak_all_serial_port.Children[1 + i2] as Border;

                border_COM_port.Visibility = System.Windows.Visibility.Visible;
            }
            //----------------------------------
            Network_name.Text = (string)GetWifiConnectName(hardware.cpu_model);
            // The Wi-Fi fields are filled from the model on every refresh, replacing whatever the
            // user typed.
            password_Network.Text = (string)GetWifiPassword(hardware.cpu_model);
        }
        #endregion

        #region funce all connect

        //-----------
        #region funce comun

        public void creat_page()
        {
            // Refreshes each page of the window in a fixed order: communication first, then CPU,
            // then range.
            chek_and_disp_communcation();
            //-------
            chek_adn_disp_cpu();
            //-------
            chek_and_disp_range();
        }

        #endregion
        #region file all const
        private void defult_parametr_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Forms.MessageBoxButtons buttons = System.Windows.Forms.MessageBoxButtons.YesNo;
            // A Windows Forms Yes/No box is used from this WPF window; both the text and the
            // caption come from localized strings.
            System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show((string)GetLocalizedText(1394), (string)GetLocalizedText(1488), buttons);

            bool ok = result == System.Windows.Forms.DialogResult.Yes;

            if (ok)
            {
                // Tab 1 is the CPU page; tab 0 and tab 2 are handled in the else branch.
                bool ok2 = tab_confiq.SelectedIndex == 1;

                if (ok2)
                {
                    Force.SelectedIndex = 16;

                    // The CPU list is rebuilt before the rows are refilled.
                    CreateCpuList();

                    for (int i = 0; i < GetMemoryCount(hardware.cpu_model.Reg_setting); i++)
                    {
                        StackPanel el = stak_all_inputs_filter_time.Children[i] as StackPanel;

                        el.Visibility = System.Windows.Visibility.Visible;

                        TextBox c_memory = el.Children[1] as TextBox;

                        if (c_memory != null)
                            c_memory.Text = (string)GetMemoryValue(hardware.get_hardware_cpu_object(hardware.get_model_cpu_number_of_name((string)GetCpuName(hardware.cpu_model))).Reg_setting[i]);
                    }
                }
                else
                {
                    bool ok3 = tab_confiq.SelectedIndex == 0;

                    if (ok3)
                    {
                        // Tab 0 holds the communication settings; the five numbered control sets
                        // are reset identically.
                        adres_slave.Text = (string)GetLocalizedText(1506);
                        //-------
                        buadrate0.SelectedIndex = 3;
                        buadrate1.SelectedIndex = 3;
                        buadrate2.SelectedIndex = 3;
                        buadrate3.SelectedIndex = 3;
                        buadrate4.SelectedIndex = 3;
                        //-------
                        databit0.SelectedIndex = 1;
                        databit1.SelectedIndex = 1;
                        databit2.SelectedIndex = 1;
                        databit3.SelectedIndex = 1;
                        databit4.SelectedIndex = 1;
                        //-------
                        stopbit0.SelectedIndex = 0;
                        stopbit1.SelectedIndex = 0;
                        stopbit2.SelectedIndex = 0;
                        stopbit3.SelectedIndex = 0;
                        stopbit4.SelectedIndex = 0;
                        //-------
                        parity0.SelectedIndex = 0;
                        parity1.SelectedIndex = 0;
                        parity2.SelectedIndex = 0;
                        parity3.SelectedIndex = 0;
                        parity4.SelectedIndex = 0;
                        //-------
                        timeout0.Text = (string)GetLocalizedText(1512);
                        timeout1.Text = (string)GetLocalizedText(1512);
                        timeout2.Text = (string)GetLocalizedText(1512);
                        timeout4.Text = (string)GetLocalizedText(1512);
                        timeout3.Text = (string)GetLocalizedText(1512);
                        //-------
                        replaytime0.Text = (string)GetLocalizedText(1524);
                        replaytime1.Text = (string)GetLocalizedText(1524);
                        replaytime2.Text = (string)GetLocalizedText(1524);
                        replaytime3.Text = (string)GetLocalizedText(1524);
                        replaytime4.Text = (string)GetLocalizedText(1524);
                        //-------
                        Hotspot_name.Text = (string)GetLocalizedText(1534);
                        password_hotspot.Text = (string)GetLocalizedText(1554);
                        Network_name.Text = (string)GetLocalizedText(1574);
                        password_Network.Text = (string)GetLocalizedText(1554);
                        //-------
                        Ethernet_ip.Text = (string)GetLocalizedText(1602);
                        Ethernet_subnetmasck.Text = (string)GetLocalizedText(1632);
                        Ethernet_gateway.Text = (string)GetLocalizedText(1602);
                        Ethernet_ftp_password.Text = (string)GetLocalizedText(1554);
                    }
                    else if (tab_confiq.SelectedIndex == 2)
                    {
                        // Tab 2 holds the start and count index fields; only their text is reset,
                        // and any validation depends on the handlers attached to these boxes.
                        Start_index_MB_Y.Text = (string)GetLocalizedText(1662);
                        Start_index_MB_M.Text = (string)GetLocalizedText(1668);
                        Start_index_MB_T.Text = (string)GetLocalizedText(1668);
                        Start_index_MB_C.Text = (string)GetLocalizedText(1668);
                        Start_index_Reg_W.Text = (string)GetLocalizedText(1668);
                        Start_index_Reg_D.Text = (string)GetLocalizedText(1668);
                        Start_index_Reg_F.Text = (string)GetLocalizedText(1668);
                        Start_index_Reg_T.Text = (string)GetLocalizedText(1668);
                        Start_index_Reg_C.Text = (string)GetLocalizedText(1668);
                        //-------
                        Count_index_MB_Y.Text = (string)GetLocalizedText(1662);
                        Count_index_MB_M.Text = (string)GetLocalizedText(1668);
                        Count_index_MB_T.Text = (string)GetLocalizedText(1678);
                        Count_index_MB_C.Text = (string)GetLocalizedText(1678);
                        Count_index_Reg_W.Text = (string)GetLocalizedText(1686);
                        Count_index_Reg_D.Text = (string)GetLocalizedText(1698);
                        Count_index_Reg_F.Text = (string)GetLocalizedText(1698);
                        Count_index_Reg_T.Text = (string)GetLocalizedText(1678);
                        Count_index_Reg_C.Text = (string)GetLocalizedText(1678);
                    }
                }
            }
        }
        #endregion
        #endregion
    }
}
