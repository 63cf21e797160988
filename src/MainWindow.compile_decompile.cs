using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Media;

namespace Privitia
{
    public partial class MainWindow : Window
    {
        #region status pig
        /// <summary>
        /// Finds the action by comparing the clicked item's Header, case-insensitively, with
        /// localized resource strings. index becomes the selection after the list is rebuilt.
        /// Delete, a click with no matching action and blocked moves all leave it at 0.
        /// </summary>
        private void ContextMenu_status_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            int index;
            MenuItem MI;
            input_value input_data;
            bool duplecat;
            int serching;
            int cont;
            status_page Dowan_page;

            index = 0;
            MI = e.Source as MenuItem;
            // Clicks that do not come from a MenuItem return before the rebuild, so the list and
            // selection stay as they are.
            if (MI == null)
            {
                return;
            }
            if (string.Equals(MI.Header.ToString(), (string)Application.Current.Resources["MI_Delate_pisge"], StringComparison.OrdinalIgnoreCase))
            {
                // Deleting needs a selected page and a Yes answer in a WinForms message box. The
                // list is then rebuilt and the first entry selected.
                if (list_statuse_pages.SelectedIndex >= 0 && System.Windows.Forms.MessageBox.Show((string)Application.Current.Resources["MI_Delate_page_Massage"], Application.Current.Resources["MI_Delate_button"]
                    .ToString(), System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    proj_data.status_pages.RemoveAt(list_statuse_pages.SelectedIndex);
                }
            }
            else if (string.Equals(MI.Header.ToString(), (string)Application.Current.Resources["MRI_Edit_pisge_name"], StringComparison.OrdinalIgnoreCase) && list_statuse_pages.SelectedIndex >= 0)
            {
                input_data = new input_value();
                input_data.massage_disp = (string)Application.Current.Resources["MRI_Edit_nam_massage"];
                // Fills the dialog with the current name so the user edits it instead of retyping
                // it.
                input_data.value_s[0] = proj_data.status_pages[list_statuse_pages.SelectedIndex].name_page;
                duplecat = false;
                input_data.Owner = this;
                input_data.ShowDialog();
                // Only number_button 1 counts as confirmation. Any other value leaves the name
                // unchanged.
                if (input_data.number_button == 1)
                {
                    // Checks every other page, skipping the selected one, so keeping the same name
                    // or changing only its case is accepted.
                    for (serching = 0; serching < proj_data.status_pages.Count; serching++)
                    {
                        if (serching != list_statuse_pages.SelectedIndex
                            && string.Equals(proj_data.status_pages[serching].name_page, input_data.texbox.Text, StringComparison.OrdinalIgnoreCase))
                        {
                            duplecat = true;
                        }
                    }
                    if (!duplecat)
                    {
                        proj_data.status_pages[list_statuse_pages.SelectedIndex].name_page = input_data.texbox.Text;
                    }
                    else
                    {
                        MessageBox.Show((string)Application.Current.Resources["MRI_Edit_nam_duplecat"]);
                    }
                }
                // A rename keeps the same page selected, whether or not it succeeded.
                index = list_statuse_pages.SelectedIndex;
            }
            else if (string.Equals(MI.Header.ToString(), (string)Application.Current.Resources["MI_Insert_pisge_nam_up"], StringComparison.OrdinalIgnoreCase))
            {
                // The first page cannot move up. The ListBox holds plain strings that are not
                // touched until the rebuild below, so SelectedIndex still gives the old position
                // after RemoveAt. Example: selected 2, removed, reinserted at 1, index 1.
                if (list_statuse_pages.SelectedIndex > 0)
                {
                    Dowan_page = proj_data.status_pages[list_statuse_pages.SelectedIndex];
                    proj_data.status_pages.RemoveAt(list_statuse_pages.SelectedIndex);
                    proj_data.status_pages.Insert(list_statuse_pages.SelectedIndex - 1, Dowan_page);
                    index = list_statuse_pages.SelectedIndex - 1;
                }
            }
            else if (string.Equals(MI.Header.ToString(), (string)Application.Current.Resources["MI_Insert_pisge_nam_down"], StringComparison.OrdinalIgnoreCase))
            {
                // The last page cannot move down. Example with 3 pages and 1 selected: removing it
                // leaves 2 pages, and inserting at 2 puts it at the end, so index becomes 2.
                if (list_statuse_pages.SelectedIndex >= 0 && list_statuse_pages.SelectedIndex + 1 < list_statuse_pages.Items.Count)
                {
                    Dowan_page = proj_data.status_pages[list_statuse_pages.SelectedIndex];
                    proj_data.status_pages.RemoveAt(list_statuse_pages.SelectedIndex);
                    proj_data.status_pages.Insert(list_statuse_pages.SelectedIndex + 1, Dowan_page);
                    index = list_statuse_pages.SelectedIndex + 1;
                }
            }
            // The list items are strings copied from status_pages, so every change is shown by
            // filling the list again from the data.
            list_statuse_pages.Items.Clear();
            for (cont = 0; cont < proj_data.status_pages.Count; cont++)
            {
                list_statuse_pages.Items.Add(proj_data.status_pages[cont].name_page);
            }
            list_statuse_pages.SelectedIndex = index;
        }
        #endregion
        #region compil and decompil
        /// <summary>
        /// total_byte of 0 means nothing was read, and the decoded result is replaced by a new,
        /// empty project. upload is passed unchanged to the module and CPU decoding.
        /// </summary>
        public void decompile(byte[] decompile_byte, int total_byte, bool upload)
        {
            decompilee decompile_pircrss;
            compil_and_decompile_hardware cmp_dcmp;

            decompilee.byte_decompile = decompile_byte;
            decompile_pircrss = new decompilee();
            decompile_pircrss.total_decompile_byte = total_byte;
            decompile_pircrss.decompile();
            // Only pages_project is taken from the decoder's project data. The rest of proj_data
            // is kept.
            proj_data.pages_project = decompile_pircrss.proj_data.pages_project;
            decompile_pircrss.total_decompile_byte = total_byte;
            cmp_dcmp = new compil_and_decompile_hardware();
            DecompileModule(cmp_dcmp, upload);
            DecompileCpu(cmp_dcmp, upload);
            if (total_byte == 0)
            {
                // Overwrites the pages loaded above with a fresh project built from project_data's
                // static cell and display settings.
                proj_data = new project_data().DeepCopy();
                MessageBox.Show("No data was read from the device, a new project is created.");
                creat_new_project(false, project_data.height_cell, project_data.width_cell, project_data.row_disp, project_data.column_firist);
            }
            // Refreshes headers, hardware lists, networks, ladder elements, scrollbar, tree and
            // hardware view. The status page list is cleared here and not filled again.
            UpdateHeadersInformation();
            hardware.creat_list_cpu();
            hardware.creat_list_madul();
            number_network_update(true);
            loading_data_laderelement(true, true);
            loading_scrolbar();
            loading_project_button_tree();
            loading_hardware_list();
            list_statuse_pages.Items.Clear();
        }
        public bool compile_(bool disp_message)
        {
            compilee compil_pircrss;
            compil_and_decompile_hardware cmpih;
            bool oke;
            int cont;
            ListViewItem massage_item;
            double used_byte;
            double max_byte;

            oke = false;
            // The wait cursor is reset at the end only when write_line_online_edite is false.
            // Otherwise it is still set when this method returns.
            Mouse.OverrideCursor = Cursors.Wait;
            number_network_update(true);
            // Clears the previous error positions and messages before compiling, so the checks
            // below only see errors from this run.
            ClearCompilSelections(publice_massage_variable.chap_fanction_postion);
            compil_pircrss = new compilee();
            ClearStrings(publice_massage_variable.chap_function);
            SetCompileProjectData(compil_pircrss, proj_data);
            CompileProject(compil_pircrss);
            cmpih = new compil_and_decompile_hardware();
            CompileModule(cmpih);
            CompileCpu(cmpih);

            // Success needs all three error lists to be empty and the compiled byte count to be
            // strictly below max_lader_buf.
            if (publice_massage_variable.chap_fanction_postion.Count == 0
                && compilee.index_byte_compile < vars_main.max_lader_buf
                && publice_cpu_confiq_variable.chap_function.Count == 0
                && publice_maduls_confiq_variable.chap_function.Count == 0)
            {
                oke = true;
            }

            // When disp_message is false the message list is not cleared or filled, but the return
            // value is still computed.
            if (disp_message)
            {
                Mesage_view.Items.Clear();
                for (cont = 0; cont < publice_massage_variable.chap_fanction_postion.Count; cont++)
                {
                    massage_item = new ListViewItem();
                    massage_item.Foreground = Brushes.Red;
                    massage_item.Content = publice_massage_variable.chap_fanction_postion[cont].message;
                    Mesage_view.Items.Add(massage_item);
                }
                for (cont = 0; cont < publice_cpu_confiq_variable.chap_function.Count; cont++)
                {
                    massage_item = new ListViewItem();
                    massage_item.Foreground = Brushes.Red;
                    massage_item.Content = publice_cpu_confiq_variable.chap_function[cont];
                    Mesage_view.Items.Add(massage_item);
                }
                for (cont = 0; cont < publice_maduls_confiq_variable.chap_function.Count; cont++)
                {
                    massage_item = new ListViewItem();
                    massage_item.Foreground = Brushes.Red;
                    massage_item.Content = publice_maduls_confiq_variable.chap_function[cont];
                    Mesage_view.Items.Add(massage_item);
                }
                if (oke)
                {
                    massage_item = new ListViewItem();
                    // Uses doubles so the division is not an integer division. Example: 1500 of
                    // 4000 bytes gives 37.5 before the percent text.
                    used_byte = compilee.index_byte_compile;
                    max_byte = vars_main.max_lader_buf;
                    massage_item.Content = "Compile done, memory used: "
                        + Math.Round(used_byte / max_byte * 100d, 1, MidpointRounding.ToEven).ToString()
                        + (string)Application.Current.Resources["compile_percent_text"]
                        + DateTime.Now.ToString();
                    massage_item.Foreground = Brushes.Green;
                    Mesage_view.Items.Add(massage_item);
                }
                // Adds a memory-full message on its own, because overflow fails the build without
                // putting any entry in the error lists.
                if (compilee.index_byte_compile >= vars_main.max_lader_buf)
                {
                    massage_item = new ListViewItem();
                    massage_item.Content = Application.Current.Resources["compile_memory_full"];
                    massage_item.Foreground = Brushes.Red;
                    Mesage_view.Items.Add(massage_item);
                }
                // Selects the last message and scrolls to it. UpdateLayout runs first so the new
                // items have containers before ScrollIntoView.
                Mesage_view.SelectedIndex = Mesage_view.Items.Count - 1;
                Mesage_view.UpdateLayout();
                Mesage_view.ScrollIntoView(Mesage_view.SelectedItem);
            }

            // Widens the message column when it is narrower than 50 pixels and has items, even if
            // no messages were added in this call.
            if (project_grid.ColumnDefinitions[2].ActualWidth < 50 && Mesage_view.Items.Count > 0)
            {
                project_grid.ColumnDefinitions[2].Width = new GridLength(100d, GridUnitType.Star);
            }
            if (!proj_data.write_line_online_edite)
            {
                Mouse.OverrideCursor = null;
            }
            return oke;
        }
        #endregion

    }

}
