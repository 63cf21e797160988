/*
 * Handles clicks on the buttons of the hardware page and manages the list of status pages. For the
 * hardware page, it reads a section number from the Uid of the canvas that holds the clicked
 * button. A number of -1 means the CPU, and a number of 0 or more is an index into
 * Register_list_in_file.hardware.list_maduls. It then picks an action by comparing the button name
 * with localized strings from get_string_resource. Editing actions are refused while an online
 * session or simulation is running. Each status page handler rebuilds list_statuse_pages from
 * proj_data.status_pages in order, so list index and page index match, then calls
 * loading_statuse_pages.
 */
using Microsoft.Win32;
using OfficeOpenXml;
using OfficeOpenXml.DataValidation;
using OfficeOpenXml.DataValidation.Contracts;
using OfficeOpenXml.Drawing;
using SimpleWifi;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Controls.Primitives;
using System.Net.Http;
using System.Windows.Threading;
using static System.Net.WebRequestMethods;
using System.Windows.Markup;
using System.Xml.Serialization;
using System.Security.Policy;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Drawing.Drawing2D;
using Point = System.Windows.Point;
using System.Windows.Media.Animation;
using System.IO.Ports;
using Point2 = System.Drawing.Point;
using Register_list_in_file = Privitia;
using Rectangle = System.Drawing.Rectangle;
using static Privitia.MainWindow;
using Window = System.Windows.Window;
using ComboBox = System.Windows.Controls.ComboBox;
using ListViewItem = System.Windows.Controls.ListViewItem;
using Privitia;

namespace Privitia
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    /// 
    public partial class MainWindow : Window
    {
        #region simulate
        /// <summary>
        /// Chooses between changing hardware, configuring, deleting and moving modules up or down,
        /// then always redraws the hardware list through loading_hardware_list, even when the click
        /// did not come from a button.
        /// </summary>
        private void canvse_hardware_cpu_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // الدالة تستقبل الزر المرسل أي حدث وتقوم بتحديد الزر المقابل له
            System.Windows.Controls.Button element = e.Source as System.Windows.Controls.Button;
            // Clicks whose source is not a Button skip every action and only reach the final
            // reload.
            bool element_true = element != null;

            if (element_true)
            {
                Canvas canvast_button = element.Parent as Canvas;

                // The button sits in a canvas that is itself inside another canvas, and the Uid of
                // that outer canvas carries the section number.
                Canvas canvast = canvast_button.Parent as Canvas;

                int sec_num = 0;

                // If the Uid is not an integer, no action runs at all, not even the blocked
                // message.
                bool rout_click_on_cpu = int.TryParse(canvast.Uid, out sec_num);

                if (rout_click_on_cpu)
                {
                    // Hardware may only be replaced when the button is the change button and
                    // neither an online session nor simulation is active.
                    bool is_change_hardware = element.Name == (string)get_string_resource(20538) && !IsOnlineRunning() && !data_shared_program.simolation_enabel;

                    if (is_change_hardware)
                    {
                        // A section number of -1 stands for the CPU, so the full hardware
                        // selection list is built.
                        if (sec_num == -1)
                        {
                            hardware_selection hardware_selection = new hardware_selection();

                            // The project data is passed on before creat_list_hardware builds the
                            // list.
                            SetProjectData(proj_data);

                            hardware_selection.creat_list_hardware();

                            hardware_selection.Owner = this;
                            hardware_selection.ShowDialog();
                        }
                        else if (sec_num >= 0)
                        {
                            hardware_selection hardware_selection = new hardware_selection();

                            data_shared_program.proj_data = proj_data;

                            // These three fields tell the dialog to replace the module at sec_num,
                            // and they must be set before CreateHardwareList builds the choices.
                            hardware_selection.cpu_or_madul_selection = 1;
                            hardware_selection.madul_index_madul = sec_num;
                            hardware_selection.change_type = 1;

                            CreateHardwareList(hardware_selection);

                            hardware_selection.Owner = this;
                            // ShowDialog blocks until the dialog closes, so the
                            // loading_hardware_list call at the end shows any changes made in it.
                            hardware_selection.ShowDialog();
                        }
                    }
                    else if (element.Name == (string)get_string_resource(20590))
                    {
                        if (sec_num == -1)
                        {
                            // Offline, the CPU configure button opens the CPU configuration
                            // dialog.
                            if (!IsOnlineRunning())
                            {
                                cpu_madul_confiq cpu_madul_confiq = new cpu_madul_confiq();
                                cpu_madul_confiq.Owner = this;
                                cpu_madul_confiq.ShowDialog();
                            }
                            // اذا لم يكن تشغيل عبر منصة خارجية
                            else if (!data_shared_program.online_run || step_online_2 == (string)get_string_resource(568) && step_online == (string)get_string_resource(568))
                            {
                                // Because && binds tighter than ||, this branch runs when
                                // online_run is false, or when both step values equal resource
                                // 568; it then sets the next online step and shows a wait cursor.
                                step_online_2 = (string)get_string_resource(64244);
                                Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                            }
                            else
                            {
                                // Any other online state only shows a message.
                                System.Windows.MessageBox.Show((string)get_string_resource(64280));
                            }
                        }
                        // edit
                        else if (sec_num >= 0 && !IsOnlineRunning() && !IsSimulationEnabled())
                        {
                            // The module index is handed to the dialog so that it edits that entry
                            // of list_maduls.
                            madul_confiq madul_confiq = new madul_confiq();
                            madul_confiq.madul_number_selection = sec_num;
                            madul_confiq.Owner = this;
                            madul_confiq.ShowDialog();
                        }
                    }
                    else if (element.Name == (string)get_string_resource(20652) && sec_num >= 0 && !IsOnlineRunning() && !IsSimulationEnabled())
                    {
                        // delet madul
                        System.Windows.Forms.MessageBoxButtons button = System.Windows.Forms.MessageBoxButtons.YesNo;
                        // The module is removed only if the user answers Yes; every later module
                        // then moves down one index.
                        System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show((string)get_string_resource(64376), (string)get_string_resource(7402), button);

                        if (result == System.Windows.Forms.DialogResult.Yes)
                        {
                            Register_list_in_file.hardware.list_maduls.RemoveAt(sec_num);
                        }
                    }
                    // up
                    else if (element.Name == (string)get_string_resource(20680) && sec_num > 0 && !IsOnlineRunning() && !IsSimulationEnabled())
                    {
                        // The guard sec_num > 0 keeps the first module from moving; for example,
                        // the module at index 2 moves to index 1 and the one that was at 1 moves
                        // to 2.
                        hardware_inf_madul hardware = Register_list_in_file.hardware.list_maduls[sec_num];

                        Register_list_in_file.hardware.list_maduls.RemoveAt(sec_num);

                        Register_list_in_file.hardware.list_maduls.Insert(sec_num - 1, hardware);
                    }
                    // down
                    else if (element.Name == (string)get_string_resource(20710) && sec_num >= 0 && sec_num < Register_list_in_file.hardware.list_maduls.Count - 1 && !IsOnlineRunning() && !IsSimulationEnabled())
                    {
                        // The upper guard stops the last module; for example, with 3 modules,
                        // sec_num 1 is removed and reinserted at index 2.
                        hardware_inf_madul hardware = Register_list_in_file.hardware.list_maduls[sec_num];

                        Register_list_in_file.hardware.list_maduls.RemoveAt(sec_num);

                        Register_list_in_file.hardware.list_maduls.Insert(sec_num + 1, hardware);
                    }

                    // While online or simulating, every click shows the refusal message except the
                    // CPU configure button, which has its own online handling above.
                    bool is_change_blocked = (IsOnlineRunning() || IsSimulationEnabled()) && (element.Name != (string)get_string_resource(20590) || sec_num != -1);

                    if (is_change_blocked)
                    {
                        System.Windows.MessageBox.Show((string)get_string_resource(64456));
                    }
                }
            }

            loading_hardware_list();
        }

        // page statuse
        #region Page statuse

        public void add_status_page()
        {
            // A new page gets one memory entry, one value entry and one view setting for each of
            // the project_data.total_row_status_page rows.
            status_page status_page = new status_page();

            Keyboard.ClearFocus();

            // The flag is raised while the page list is cleared and refilled, and lowered again at
            // the end.
            data_shared_program.erase_list_view = true;

            // جلب القيمة من مربع ادخال النص
            for (int i = 0; i < project_data.total_row_status_page; i++)
            {
                System.Windows.Controls.TextBox txt = status_pages.Children[i] as System.Windows.Controls.TextBox;
                System.Windows.Controls.TextBox txt_value = status_pages.Children[i + project_data.total_row_status_page] as System.Windows.Controls.TextBox;
                // Each row starts with empty memory and value text and a view setting of -1.
                status_page.memory.Add("");
                status_page.value.Add("");
                status_page.view_seting.Add(-1);
            }

            // اختبار وجودية القيمة المضافة
            bool name_exists = true;
            // The suffix grows by one for every existing page scanned in a pass, not once per name
            // clash.
            int number_page = 0;

            // Passes repeat until the candidate name matches no page. For example, with the single
            // page named prefix0, the first pass tries prefix0, finds a clash and leaves the
            // number at 1, so the second pass settles on prefix1. With no pages at all, prefix0 is
            // used at once.
            while (name_exists)
            {
                name_exists = false;

                status_page.name_page = (string)get_string_resource(64506) + number_page.ToString();

                for (int regi = 0; regi < proj_data.status_pages.Count(); regi++)
                {
                    if (proj_data.status_pages[regi].name_page == status_page.name_page)
                    {
                        name_exists = true;
                    }

                    number_page++;
                }
            }

            // The page is appended, so it becomes the last list item, which the caller selects.
            proj_data.status_pages.Add(status_page);

            list_statuse_pages.Items.Clear();

            for (int i = 0; i < proj_data.status_pages.Count(); i++)// تحويل الجدول الى مرئي كصفوف 
            {
                list_statuse_pages.Items.Add(proj_data.status_pages[i].name_page);
            }
            data_shared_program.erase_list_view = false;

            loading_statuse_pages();
        }

        private void canvse_add_status_page_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // add_statuse_page
            add_status_page();

            // The new page is always the last item, so selecting Count - 1 selects it.
            list_statuse_pages.SelectedIndex = list_statuse_pages.Items.Count - 1;
        }


        /// <summary>
        /// The list is rebuilt and the last page selected after every key press, not only after
        /// Delete.
        /// </summary>
        private void list_statuse_pages_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // offser any statuse
            if (e.Key == System.Windows.Input.Key.Delete)
            {
                System.Windows.Forms.MessageBoxButtons button = System.Windows.Forms.MessageBoxButtons.YesNo;
                System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show((string)get_string_resource(62096), (string)get_string_resource(7402), button);

                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    // Deletion needs at least one page in the list and a selected item;
                    // RemoveStatusPageAt is given the list index, which matches the page index.
                    bool row_have_page = list_statuse_pages.Items.Count > 0 && list_statuse_pages.SelectedIndex >= 0;

                    // it is need to have atleast one page
                    if (row_have_page)
                    {
                        // جلب موقع العنصر المحدد في الجدول
                        RemoveStatusPageAt(proj_data.status_pages, list_statuse_pages.SelectedIndex);
                    }
                }
            }

            list_statuse_pages.Items.Clear();

            for (int i = 0; i < proj_data.status_pages.Count(); i++)// تحويل الجدول الى مرئي كصفوف 
            {
                list_statuse_pages.Items.Add(proj_data.status_pages[i].name_page);
            }

            loading_statuse_pages();

            if (list_statuse_pages.Items.Count > 0)
                list_statuse_pages.SelectedIndex = list_statuse_pages.Items.Count - 1;
        }

        #region show web page

        /// <summary>
        /// Stores the view chosen in a row's combo box on the selected page.
        /// </summary>
        private void status_page_select_view_change(object sender, SelectionChangedEventArgs e)
        {
            // allocate ref
            int index_page;
            ComboBox comboBox;
            // The combo box Uids follow the name and value text boxes; for example, with 10 rows,
            // Uid 23 gives row 3.
            int row = 0;

            // get the rout page need to change
            index_page = list_statuse_pages.SelectedIndex;

            // if the index of the page out
            if (index_page < 0 || index_page >= list_statuse_pages.Items.Count)
            {
                //the page need to change
                index_page = proj_data.status_pages.Count() - 1;
            }

            // converte object to com bo box
            comboBox = sender as ComboBox;

            // calculate row need to change
            row = Convert.ToInt32(comboBox.Uid) - project_data.total_row_status_page * 2;

            // With no pages, index_page would be -1, so this check is the only thing that keeps
            // the writes below from indexing past the list.
            if (proj_data.status_pages.Count > 0) {

                // The selection is written first and then reset below when the row has no memory
                // text.
                proj_data.status_pages[index_page].view_seting[row] = comboBox.SelectedIndex;

                // If the page has no memory list, or the row's memory is empty, the view setting
                // goes back to -1 and the selection just made is dropped.
                bool is_string_page_null = proj_data.status_pages[index_page].memory == null || proj_data.status_pages[index_page].memory[row] == "";

                // that is the flag is use for incert pixelsize equel -1 if is frist change
                if (is_string_page_null)
                    proj_data.status_pages[index_page].view_seting[row] = -1;
            }


            // اعادة تحميل الجدول مرة اخرى
            loading_statuse_pages();
        }

        #endregion


        #endregion
        #endregion
    }
}
