/*
 * Opens the find/replace and hardware-selection dialogs from the main window and posts results to
 * the message list. It also switches the right-hand toolbox between the project, hardware and
 * status pages and dispatches the new, open and upload project commands. It shows or removes edit
 * buttons on hardware canvases as the pointer moves over them. Each dialog is shown with
 * ShowDialog, so the code after it runs only once the dialog closes, and then reads the dialog's
 * ok_cancel field or shared static state.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;
using Form = System.Windows.Forms.Form;
using Application = System.Windows.Forms.Application;
using MessageBox = System.Windows.MessageBox;
using Orientation = System.Windows.Controls.Orientation;
using Point = System.Windows.Point;
using System.CodeDom.Compiler;
using System.CodeDom;
using Privitia;
using Microsoft.CSharp;
using System.IO.Compression;
using Privitia.Properties;
using Microsoft.Win32;
using Brush = System.Windows.Media.Brush;
using RadioButton = System.Windows.Controls.RadioButton;
using CheckBox = System.Windows.Controls.CheckBox;
namespace Privitia
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Shows find/replace modally, then rebuilds Mesage_view from
        /// publice_massage_variable.chap_fanction_postion: one line per entry's message, plus a
        /// count line if there are any entries.
        /// </summary>
        public void show_search()
        {
            find_replace fc = new find_replace();
            SetFindReplaceButton(fc, 0);
            SetFindReplaceIndexItem(0);
            SetProjectData(proj_data);
            // The static find_replace.proj_data is set before ShowDialog, so the dialog has
            // project data as soon as it opens.
            find_replace.proj_data = fun_tools.project_clon(proj_data);
            fc.Owner = this;
            fc.ShowDialog();
            // Runs only after the dialog closes, and clearing first means the list shows only this
            // search's results.
            Mesage_view.Items.Clear();
            for (int i = 0; i < publice_massage_variable.chap_fanction_postion.Count; i++)
            {
                ListViewItem lvi_ = new ListViewItem();
                lvi_.Content = publice_massage_variable.chap_fanction_postion[i].message;
                Mesage_view.Items.Add(lvi_);
            }
            // With 3 entries the list gets 3 message lines and then "changed functions: 3". With
            // no entries, a success line is added only if OK was pressed, so a cancel leaves the
            // list empty.
            if (publice_massage_variable.chap_fanction_postion.Count > 0)
            {
                ListViewItem lvi = new ListViewItem();
                lvi.Content = "changed functions: " + publice_massage_variable.chap_fanction_postion.Count.ToString();
                Mesage_view.Items.Add(lvi);
            }
            else if (fc.ok_cancel == 1)
            {//ok=1, cancel=0;
                ListViewItem lvi__ = new ListViewItem();
                lvi__.Content = "serch and replace OK...";
                Mesage_view.Items.Add(lvi__);
            }
            // A message column narrower than 50 px is widened to a star width, but only when there
            // is something to show.
            if (project_grid.ColumnDefinitions[2].ActualWidth < 50 && Mesage_view.Items.Count > 0)
            {
                project_grid.ColumnDefinitions[2].Width = new GridLength(100, GridUnitType.Star);
            }
            // With an empty list this sets SelectedIndex to -1. UpdateLayout runs before
            // ScrollIntoView so the last item's container exists to scroll to.
            Mesage_view.SelectedIndex = Mesage_view.Items.Count - 1;
            Mesage_view.UpdateLayout();
            Mesage_view.ScrollIntoView(Mesage_view.SelectedItem);
        }
        /// <summary>
        /// The three tab borders share this handler. The clicked one turns LightGray, the other two
        /// turn transparent, only its page stays visible, and the header text changes. A sender
        /// with any other name changes nothing.
        /// </summary>
        private void Border_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Border bd = sender as Border;
            if (bd?.Name == "Project_")
            {
                Status_.Background = Brushes.Transparent; Hardware_.Background = Brushes.Transparent; Project_.Background = Brushes.LightGray;
                status.Visibility = Visibility.Collapsed;
                Hardware.Visibility = Visibility.Collapsed;
                projects_page.Visibility = Visibility.Visible;
                toolbox_Header_right.Content = "Projects";
            }
            else if (bd?.Name == "Hardware_")
            {
                toolbox_Header_right.Content = "hardware"; Status_.Background = Brushes.Transparent; Hardware_.Background = Brushes.LightGray; Project_.Background = Brushes.Transparent;
                status.Visibility = Visibility.Collapsed;
                Hardware.Visibility = Visibility.Visible;
                projects_page.Visibility = Visibility.Collapsed;
            }
            else if (bd?.Name == "Status_")
            {
                toolbox_Header_right.Content = "Status"; Status_.Background = Brushes.LightGray; Hardware_.Background = Brushes.Transparent; Project_.Background = Brushes.Transparent;
                Hardware.Visibility = Visibility.Collapsed;
                projects_page.Visibility = Visibility.Collapsed;
                status.Visibility = Visibility.Visible;
            }
        }

        #region buttons settings
        /// <summary>
        /// Acts only when the PLC is neither online nor simulating. Selection mode 1 with the last
        /// module's index goes to the dialog, which gets -1 if list_maduls is empty. The hardware
        /// list is reloaded after the dialog closes.
        /// </summary>
        private void canvse_add_expantion_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!IsOnlineRunning() && !IsSimulationEnabled())
            {
                hardware_selection hs = new hardware_selection();
                data_shared_program.proj_data = proj_data;
                hs.cpu_or_madul_selection = 1; hs.madul_index_madul = hardware.list_maduls.Count - 1;
                fun_tools.sleat_combo(hs);
                hs.Owner = this;
                hs.ShowDialog();
                loading_hardware_list();
            }
        }

        /// <summary>
        /// Shared by Buttons and Labels; the command name comes from whichever control type the
        /// sender turns out to be.
        /// </summary>
        private void Label_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Button bt = sender as Button;
            Label lb = sender as Label;
            string name = "";
            if (bt != null)
            {
                name = bt.Name;
            }
            if (lb != null)
            {
                name = lb.Name;
            }
            bool new_ = name == "new_project";
            bool open_ = name == "Open_project";
            bool upLoad = name == "Upload_project";
            if (new_)//create new project
            {
                // main_windos.Name is reset and then used as a flag. When the creation grid is
                // hidden, main_windos_Closing runs, and if it sets Name to "cancel" the new
                // project is abandoned.
                main_windos.Name = "";
                if (creat_project_grid.Visibility == Visibility.Hidden)
                {
                    main_windos_Closing(main_windos, new CancelEventArgs());
                }
                if (main_windos.Name != "cancel")
                {
                    creat_project_grid.Visibility = Visibility.Visible;
                    project_grid.Visibility = Visibility.Hidden;
                    hardware_selection hs = new hardware_selection();
                    SetProjectData(proj_data);
                    fun_tools.sleat_combo(hs);
                    hs.Owner = this;
                    hs.ShowDialog();
                    // The module list is cleared whether the dialog ended with OK or cancel.
                    hardware.list_maduls.Clear();
                    if (hs.ok_cancel == 1)
                    {//ok=1, cancel=0;
                        // On OK a fresh project_data replaces proj_data, the grid is built from
                        // the static project_data cell sizes, and it is compiled before the
                        // scrollbar, tree, hardware list and network numbers are reloaded.
                        proj_data = (project_data)CopyProjectData(new project_data());
                        creat_new_project(false, project_data.height_cell, project_data.width_cell,
                            project_data.row_disp, project_data.column_firist);
                        compile_(false);
                        loading_scrolbar();
                        loading_project_button_tree();
                        loading_hardware_list();
                        number_network_update(true);
                        list_statuse_pages.Items.Clear();
                        // Status page names are listed in project order, and the last one is
                        // selected after the pages load.
                        for (int i = 0; i < proj_data.status_pages.Count; i++)
                        {
                            list_statuse_pages.Items.Add(proj_data.status_pages[i].name_page);
                        }
                        loading_statuse_pages();
                        list_statuse_pages.SelectedIndex = list_statuse_pages.Items.Count - 1;
                        creat_project_grid.Visibility = Visibility.Hidden;
                        project_grid.Visibility = Visibility.Visible;
                        // Saving is turned off for the new project until something else enables it
                        // again.
                        data_shared_program.save_allow = false;
                        menu_icons_visibil_update();
                        ResetAllPlc(proj_data, true);
                    }
                }
            }
            else if (open_)
            {
                open();
            }
            else if (upLoad)//upload
            {
                upload();
            }
        }
        #endregion
        #region manage
        #region status_var
        /// <summary>
        /// The canvas comes from OriginalSource. Edit buttons of kind 0 are used for the CPU canvas
        /// and kind 1 for any other, and they are appended as the canvas's last child.
        /// </summary>
        private void canvse_hardware_cpu_MouseEnter(object sender, MouseEventArgs e)
        {
            Canvas cv = e.OriginalSource as Canvas;
            Canvas delet_adder;
            if (cv.Name == "canvse_hardware_cpu")
                delet_adder = fun_tools.hardware_edit_butons(0);
            else
                delet_adder = fun_tools.hardware_edit_butons(1);
            delet_adder.Height = 30;
            cv.Children.Insert(cv.Children.Count, delet_adder);
        }

        private void canvse_hardware_cpu_MouseLeave(object sender, MouseEventArgs e)
        {
            Canvas cv = e.OriginalSource as Canvas;
            // Removes the child at index 2, the slot where MouseEnter's appended button canvas
            // lands when the canvas holds two children of its own.
            if (cv.Children.Count > 2)
            {
                cv.Children.RemoveAt(2);
            }
        }

        #endregion
        #endregion
    }
}
