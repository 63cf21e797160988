using System;
using System.IO.Ports;
using System.Media;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Ink;
using System.Windows.Media;
using Microsoft.Win32;
using OfficeOpenXml;
using WinForms = System.Windows.Forms;


namespace Privitia
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window

    {

        #region event menu

        /// <summary>
        /// option file_Click event (any click can call this method)
        /// </summary>
        /// <param name="event_sorce">name of the object that wos call event</param>
        private void cilick_print(string event_sorce)
        {
            #region my code
            /*इस कोड द्वारा हम वर्तमान दृश्यांकित डिवाइस के संबंध में  Visual elements को मुद्रण करते हैं ।
             *
             * उदाहरण : मैं चाहता हूं कि Canvad इमेज को मुद्रित करें जिसके लिए हमें कुछ ऐसा कहना चाहिए
             * PD.PrintVisual(Canvas , वर्णन किया जाना है)
             *
             * यह द्विआयामी वस्तु को Selected device (वर्तमान दृश्यांकित प्रिंटर में) को प्रिंट करता है ।
            */
            #endregion
            #region visual bacisic code for print

            Mouse.OverrideCursor = Cursors.Wait;

            // Configure printer
           
            PrintDialog PD = new PrintDialog();
            bool? IsPrint = PD.ShowDialog();
            if (!proj_data.write_line_online_edite)
            {
                Mouse.OverrideCursor = null;
            }
            if (IsPrint == true)
            {
                System.Windows.Controls.Grid ladder = lader_xat_free;

                /*
                 * اصلاح طول و عرض کانواس , علت این کار این است که هر کاربری پرینتر خودش را دارد و بسته به اندازه برگه طراحی شده است,
                 * اگر از اندازه برگه ای که در پرینت استفاده میشود بزرگتر باشد گسترده و عریض پرینتر به حساب می اید و پرینت ما نیز عیوبی تجربه خواهد کرد
                 */
                ladder.Measure(new System.Windows.Size(ladder.ActualWidth, PD.PrintableAreaHeight));
                ladder.Arrange(new Rect(new System.Windows.Point(0, 0), new System.Windows.Size(ladder.ActualWidth, scrol_mainlader.ActualHeight)));
                PD.PrintVisual(ladder, "Log ladder diagram");
            }

            #endregion

        }

        /// <summary>
        /// option element_Click event (any click can call this method)
        /// </summary>
        /// <param name="event_sorce">name of the object that wos call event</param>
        private void cilick_Insert_line(string event_sorce)
        {
            if (proj_data.pages_project[proj_data.page_selected].cells_selected.Count > 0)
            {
                int row_ = proj_data.pages_project[proj_data.page_selected].cells_selected[0].row_select;
                add_row(row_, 1, true, true);

                selcted_element(row_, 0, false);

            }

            loading_data_laderelement(true, true);

        }

        /// <summary>
        /// option element_Click event (any click can call this method)
        /// </summary>
        /// <param name="event_sorce">name of the object that wos call event</param>
        private void cilick_Delet_Row(string event_sorce)
        {
           
                if (CountSelections(proj_data.pages_project[proj_data.page_selected].cells_selected) > 0)
                {
                    remove_row(GetSelectedRow(proj_data.pages_project[proj_data.page_selected].cells_selected[0]), 1);

                }

                loading_data_laderelement(true, true);

        }

                /// <summary>
                /// option select_line_Click event (any click can call this method)
                /// </summary>
                /// <param name="event_sorce">name of the object that wos call event</param>
        private void cilick_Select_line(string event_sorce)
        {
            if (CountSelections(proj_data.pages_project[proj_data.page_selected].cells_selected) > 0)
            {
                network_select(GetSelectedRow(proj_data.pages_project[proj_data.page_selected].cells_selected[0]));

            }

            loading_data_laderelement(true, true);

        }

        /// <summary>
        /// option Zoom_Click_IN event (any click can call this method)
        /// </summary>
        /// <param name="event_sorce">name of the object that wos call event</param>
        private void cilick_Zoom_IN(string event_sorce)
        {

            program_setting.zoom += 2.5;

            if (program_setting.zoom > 200)
            {
                program_setting.zoom = 200;

            }

            zoom_combo.Text = program_setting.zoom.ToString();

            lader_xat_free.LayoutTransform = new System.Windows.Media.ScaleTransform(program_setting.zoom / 100, program_setting.zoom / 100);

            loading_data_laderelement(true, true);

        }

        /// <summary>
        /// event zoom option click event (any click can call this method)
        /// </summary>
        /// <param name="event_sorce">name of the object that wos call event</param>
        private void cilick_Zoom_OUT(string event_sorce)
        {

            program_setting.zoom -= 2.5;

            if (50 > (program_setting.zoom))
            {

                program_setting.zoom = 50;
            }

            zoom_combo.Text = program_setting.zoom.ToString();
            lader_xat_free.LayoutTransform = new System.Windows.Media.ScaleTransform(program_setting.zoom / 100, program_setting.zoom / 100);
            loading_data_laderelement(true, true);

        }

        /// <summary>
        /// option Compile_Option_Click event (any click can call this method)
        /// </summary>
        /// <param name="event_sorce">name of the object that wos call event</param>
        private void cilick_Compile_Option(string event_sorce)
        {
            Compile_Option settOing_PLC_window = new Compile_Option();
            settOing_PLC_window.Owner = this;
            settOing_PLC_window.ShowDialog();
        }

        /// <summary>
        /// option change_passwordd_Click event (any click can call this method)
        /// </summary>
        /// <param name="event_sorce">name of the object that wos call event</param>
        private void cilick_change_passwordd(string event_sorce)
        {


            bool is_run = data_shared_program.online_run == false || (step_online_2 == HttpUtility.UrlDecode("%4c%6f%61%64%20%50%72%6f%67%72%61%6d%20%54%6f%20%50%4c%43") && step_online == HttpUtility.UrlDecode("%4c%6f%61%64%20%50%72%6f%67%72%61%6d%20%54%6f%20%50%4c%43"));
            if (!is_run)
            {
                MessageBox.Show("پاک سازی برنامه در حالت نظارت مجاز نیست");

            }
            else
            {
                change_password change_password_ = new change_password();
                change_password_.Owner = this;
                change_password_.ShowDialog();
            }
        }

        /// <summary>
        /// option Run_MouseMove event (any click can call this method)
        /// </summary>
        /// <param name="event_sorce">name of the object that wos call event</param>
        private void cilick_Run(string event_sorce)
        {
            if (!data_shared_program.online_run || (step_online_2 == HttpUtility.UrlDecode("%4c%6f%61%64%20%50%72%6f%67%72%61%6d%20%54%6f%20%50%4c%43") && step_online == HttpUtility.UrlDecode("%4c%6f%61%64%20%50%72%6f%67%72%61%6d%20%54%6f%20%50%4c%43")))
            {

                ListViewItem lwi = new ListViewItem();
                lwi.Foreground = Brushes.Green;

                DateTime yourDate = DateTime.Now;
                lwi.Content = "   Start" + yourDate.ToLongTimeString();

                Mesage_view.Items.Add(lwi);

                time_on_off_run_img = 3;//to second no update img

                if (IsOnlineRunning())
                {
                    step_online_2 = (string)GetStringResource(65582);
                }
                else if (data_shared_program.simolation_enabel)
                {
                    data_shared_program.simolation_run = true;
                }

            }
            else
            {
                MessageBox.Show("پاک سازی برنامه در حالت نظارت مجاز نیست");
            }

            Mesage_view.SelectedIndex = Mesage_view.Items.Count - 1;
            Mesage_view.UpdateLayout();
            Mesage_view.ScrollIntoView(Mesage_view.SelectedItem);

        }

        /// <summary>
        /// option Run_MouseDown event (any click can call this method)
        /// </summary>
        /// <param name="event_sorce">name of the object that wos call event</param>
        private void cilick_Stop(string event_sorce)
        {
            if (!data_shared_program.online_run || (step_online_2 == HttpUtility.UrlDecode("%4c%6f%61%64%20%50%72%6f%67%72%61%6d%20%54%6f%20%50%4c%43") && step_online == HttpUtility.UrlDecode("%4c%6f%61%64%20%50%72%6f%67%72%61%6d%20%54%6f%20%50%4c%43")))
            {
                ListViewItem lwi = new ListViewItem();
                lwi.Foreground = Brushes.Red;

                DateTime yourDate = DateTime.Now;
                lwi.Content = "Stop " + yourDate.ToLongTimeString();

                Mesage_view.Items.Add(lwi);

                time_on_off_run_img = 3;//to second no update img

                if (data_shared_program.online_run)
                {

                    step_online_2 = HttpUtility.UrlDecode("%43%6f%6d%6d%75%6e%69%63%61%74%69%6f%6e%20%54%6f%20%50%4c%43"); //"Communication To PLC";
                }
                else if (IsSimulationEnabled())
                {
                    SetSimulationRunning(false);
                }

            }
            else
            {
                MessageBox.Show("پاک سازی برنامه در حالت نظارت مجاز نیست");
            }

            Mesage_view.SelectedIndex = Mesage_view.Items.Count - 1;
            Mesage_view.UpdateLayout();
            Mesage_view.ScrollIntoView(Mesage_view.SelectedItem);

        }
                /// <summary>
                /// option element_Click event (any click can call this method)
                /// </summary>
                /// <param name="event_sorce">name of the object that wos call event</param>
        private void cilick_Online(string event_sorce)
        {
            time_on_off_run_img = 3;

            if (compile_(true))
            {
                start_communaction start_communaction = new start_communaction();
                upload_download_disp.type_communaction = (string)GetStringResource(9950);
                start_communaction.Owner = this;
                start_communaction.ShowDialog();
                if (start_communaction.is_open)
                {
                    for (int i = 0; i < compilee.index_byte_compile; i++)
                    {
                        vars_main.buf[i] = compilee.byte_compile[i];

                    }

                    upload_download_disp upload_Download_disp = new upload_download_disp();
                    upload_Download_disp.Owner = this;
                    upload_Download_disp.ShowDialog();

                    if (upload_Download_disp.fw_update_windows_disp)
                    {
                        firamware_update firamware_Update = new firamware_update();

                        firamware_Update.fw_auto_download = upload_Download_disp.fw_update_windows_disp;
                        firamware_Update.type_communaction = start_communaction.type_communaction;
                        firamware_Update.port_select_fw_auto_download = start_communaction.port_select;
                        firamware_Update.buadrate_fw_auto_download = start_communaction.buadrate;
                        firamware_Update.databit_fw_auto_download = start_communaction.databit;
                        firamware_Update.stopbit_fw_auto_download = start_communaction.stopbit;
                        firamware_Update.parity_fw_auto_download = start_communaction.parity;

                        firamware_Update.Owner = this;
                        firamware_Update.ShowDialog();
                        firamware_Update.Close();


                    }
                    else if (data_shared_program.online_run)
                    {
                        dispatcherTimer_main.Start();
                        open_port();
                        send_creat_byte();
                    }
                }

                loading_hardware_list();
            }
        }



        /// <summary>
        /// option Run_OFfline event (any click can call this method)
        /// </summary>
        /// <param name="event_sorce">name of the object that wos call event</param>
        private void cilick_Offline(string event_sorce)
        {
            close_port();
            Mouse.OverrideCursor = null;
            data_shared_program.state_communacation = null;
            proj_data.write_line_online_edite = false;


        }

        /// <summary>
        /// option Simulation_Click event (any click can call this method)
        /// </summary>
        /// <param name="event_sorce">name of the object that wos call event</param>
        private void cilick_Simulation(string event_sorce)
        {
            time_on_off_run_img = 3;

            vars_main.statuse_error_plc = 0x0;

            bool is_run = compile_(true);
            if (is_run)
            {
                for (int i = 0; i < compilee.byte_compile.Length; i++)
                {
                    vars_main.buf[i] = compilee.byte_compile[i];

                }

                vars_main.flash_read_write_lenght[vars_main.number_lader_buf] = compilee.index_byte_compile;

                dispatcherTimer_main.Start();

                SetSimulationEnabled(true);

                data_shared_program.simolation_run = false;
                vars_main.run_stop_statuse = 0;

                Online.IsEnabled = false;
                Offline.IsEnabled = false;
                Simulation.IsEnabled = false;
                End_Simulation.IsEnabled = true;

            }

        }


        /// <summary>
        /// option End_Simulation_Click event (any click can call this method)
        /// </summary>
        /// <param name="event_sorce">name of the object that wos call event</param>
        private void cilick_End_Simulation(string event_sorce)
        {
            data_shared_program.simolation_enabel = false;




        }

        /// <summary>
        /// option Edite_lines_Write_Click event (any click can call this method)
        /// </summary>
        /// <param name="event_sorce">name of the object that wos call event</param>
        private void cilick_Edite_lines_Write(string event_sorce)
        {
            bool edit = false;
            bool leave = false;
            if (IsSimulationEnabled())
            {
                edit = proj_data.have_line_online_edite;

            }
            else
            {

                edit = false;
            }

            if (edit)
            {
                proj_data.write_line_online_edite = true;
                return;
            }

            if (IsOnlineRunning())
            {
                leave = proj_data.have_line_online_edite;

            }
            else
            {

                leave = false;
            }

            if (!leave)
            {
                return;
            }

            bool is_in_run = step_online == HttpUtility.UrlDecode("%4c%6f%61%64%20%50%72%6f%67%72%61%6d%20%54%6f%20%50%4c%43") && step_online_2 == HttpUtility.UrlDecode("%4c%6f%61%64%20%50%72%6f%67%72%61%6d%20%54%6f%20%50%4c%43");

            if (is_in_run)
            {

                proj_data.write_line_online_edite = true;
            }
            else
            {


                ListViewItem lwi = new ListViewItem();

                lwi.Content = HttpUtility.UrlDecode("%57%72%69%74%65%20%69%6e%20online%20Mode");

                MessageBox.Show("در حالت نظارت ثبت خط در برنامه مجاز نیست");

                lwi.Foreground = Brushes.DarkGreen;

                Mesage_view.Items.Add(lwi);
                Mesage_view.SelectedIndex = Mesage_view.Items.Count - 1;
                Mesage_view.UpdateLayout();
                Mesage_view.ScrollIntoView(Mesage_view.SelectedItem);


            }

        }


        #endregion

    }
}
