/*
 * Keeps the recent-files list, runs the save menu command, undo and redo, and copies or cuts the
 * selected cells of the current page to the clipboard for the main window. Undo and redo follow
 * one pattern: clear the selection, let fun_tools apply the step to proj_data, then rebuild scroll
 * bars, numbering and cell editing from the page. Cut only deletes once copy has succeeded, and
 * copy gathers the selection into proj_data.page_copy_element before placing it on the clipboard.
 */
using Microsoft.Win32;
using System;
using System.Data;
using System.Runtime;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.TextFormatting;
using Color = System.Drawing.Color;
using ComboBox = System.Windows.Controls.ComboBox;
using DataTable = System.Data.DataTable;
using Expander = System.Windows.Controls.Expander;
using Image = System.Windows.Controls.Image;

namespace Privitia
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Moves a file to the top of the recent list, which is held as two parallel lists of UTF-8
        /// bytes: one of names, one of directories, matched by index.
        /// </summary>
        public void recent_file(string directory, string file_name)
        {
            // Drops the last four characters of the name, so file_name must have at least four
            // characters or Substring throws.
            file_name = file_name.Substring(0, file_name.Length - 4);
            // The two lists must stay the same length for index i to pair a name with its
            // directory, so a mismatch discards both.
            bool count_not_equal = program_setting.recent_file_name.Count != program_setting.recent_directory.Count;
            if (count_not_equal)
            {
                program_setting.recent_file_name.Clear();
                program_setting.recent_directory.Clear();
            }
            // Trims both lists to their first 100 entries; the two counts are equal by now, so the
            // same RemoveRange fits both.
            if (program_setting.recent_file_name.Count > 100)
            {
                program_setting.recent_file_name.RemoveRange(100, program_setting.recent_file_name.Count - 100);
                program_setting.recent_directory.RemoveRange(100, program_setting.recent_directory.Count - 100);
            }
            for (int i = 0; i < program_setting.recent_directory.Count; i++)
            {
                // An entry matches only when both name and directory are equal ignoring case, so a
                // file of the same name in another folder stays listed.
                bool file_and_directory = string.Equals(Encoding.UTF8.GetString(program_setting.recent_file_name[i]), file_name, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(Encoding.UTF8.GetString(program_setting.recent_directory[i]), directory, StringComparison.OrdinalIgnoreCase);
                if (file_and_directory)
                {
                    program_setting.recent_file_name.RemoveAt(i);
                    program_setting.recent_directory.RemoveAt(i);
                }
            }
            // The new entry goes in at index 0 of both lists, which keeps them paired.
            program_setting.recent_file_name.Insert(0, Encoding.UTF8.GetBytes(file_name));
            program_setting.recent_directory.Insert(0, Encoding.UTF8.GetBytes(directory));
            loding_recent_file();
        }
        #region tab
        private void Save_MenuItem_Click(object sender, RoutedEventArgs e)
        {
            save(false, false, false);
        }
        #region editing
        /// <summary>
        /// Steps back one change on the current page; nothing happens when its control_z list is
        /// empty.
        /// </summary>
        public void Undo_()
        {
            bool rows_page_control_z_empty = proj_data.pages_project[proj_data.page_selected].control_z.Count > 0;
            if (rows_page_control_z_empty)
            {
                all_unselected(true, true);
                fun_tools.control_z_undo(proj_data);
                menu_icons_visibil_update();
                // A WPF scroll bar coerces Value into its current Minimum to Maximum range, so the
                // bars are reloaded before the stored positions are assigned.
                loading_scrolbar();
                scrolbar_vertical_mainlader.Value = proj_data.pages_project[proj_data.page_selected].row_vertical_scrolbar;
                scrolbar_horizantal_mainlader.Value = proj_data.pages_project[proj_data.page_selected].column_horizontal_scrolbar;
                number_network_update(false);
                // The last entry of control_y gives the row whose cells are passed on; control_y
                // must hold an entry here or the index is out of range.
                int selected_row_y = proj_data.pages_project[proj_data.page_selected].control_y[proj_data.pages_project[proj_data.page_selected].control_y.Count - 1].row_index;
                ununenble_cells_edit(proj_data, selected_row_y, proj_data.pages_project[proj_data.page_selected].rows_page[selected_row_y].elements_row);
                refresh_list_cells_selected();
                loading_data_laderelement(true, true);
            }
        }
        /// <summary>
        /// Mirror of Undo_: runs only when control_y has entries, and takes the row from the last
        /// entry of control_z.
        /// </summary>
        public void redo_()
        {
            bool rows_page_control_y_empty = proj_data.pages_project[proj_data.page_selected].control_y.Count > 0;
            if (rows_page_control_y_empty)
            {
                all_unselected(true, true);
                fun_tools.control_y_redo(proj_data);
                menu_icons_visibil_update();
                loading_scrolbar();
                scrolbar_vertical_mainlader.Value = proj_data.pages_project[proj_data.page_selected].row_vertical_scrolbar;
                scrolbar_horizantal_mainlader.Value = proj_data.pages_project[proj_data.page_selected].column_horizontal_scrolbar;
                number_network_update(false);
                int selected_row_z = proj_data.pages_project[proj_data.page_selected].control_z[proj_data.pages_project[proj_data.page_selected].control_z.Count - 1].row_index;
                ununenble_cells_edit(proj_data, selected_row_z, proj_data.pages_project[proj_data.page_selected].rows_page[selected_row_z].elements_row);
                refresh_list_cells_selected();
                loading_data_laderelement(true, true);
            }
        }
        /// <summary>
        /// Copy_ returns false on any exception, so nothing is deleted unless the selection reached
        /// the clipboard; cells are deleted before rows.
        /// </summary>
        public void Cut2()
        {
            if (!Copy_())
            {
                return;
            }
            delet_cells_select();
            delet_rows_select();
        }
        /// <summary>
        /// Builds a copy of the selected cells of the current page and puts it on the clipboard,
        /// returning false on any failure.
        /// </summary>
        public bool Copy_()
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                int demine = proj_data.pages_project[proj_data.page_selected].rows_page.Count;
                proj_data.page_copy_element.rows_page.Clear();
                int old_numb_rowpage = 0;
                // Rows keep their spacing: selecting cells in rows 2 and 5 adds one row for row 2,
                // then 5 − 2 = 3 rows for row 5, giving four copied rows with two blank ones
                // between, while rows above the first selected row are left out.
                for (int numb_rowpage = 0; numb_rowpage < demine; numb_rowpage++)
                {
                    bool row_started = false;
                    for (int i = 0; i < project_data.column_disp; i++)
                    {
                        bool select = proj_data.pages_project[proj_data.page_selected].rows_page[numb_rowpage].elements_row[i].cell_select;
                        bool select_vert = proj_data.pages_project[proj_data.page_selected].rows_page[numb_rowpage].elements_row[i].vert_select;
                        if (!(select | select_vert))
                        {
                            continue;
                        }
                        if (!row_started)
                        {
                            row_started = true;
                            int add_rows = numb_rowpage - old_numb_rowpage;
                            bool null_page_copy = proj_data.page_copy_element.rows_page.Count == 0;
                            if (null_page_copy)
                            {
                                // The first copied row always adds exactly one row, whatever its
                                // index.
                                add_rows = 1;
                            }
                            for (int r = 0; r < add_rows; r++)
                            {
                                Row row_page = new Row();
                                for (int c = 0; c < project_data.column_disp; c++)
                                {
                                    row_page.elements_row.Add(new Cell());
                                }
                                proj_data.page_copy_element.rows_page.Add(row_page);
                            }
                            old_numb_rowpage = numb_rowpage;
                        }
                        // The clone is only placed when the cell itself is selected; a cell
                        // selected only through vert_select keeps the blank Cell and receives just
                        // the vert value.
                        Cell row_cell = (Cell)proj_data.pages_project[proj_data.page_selected].rows_page[numb_rowpage].elements_row[i].Clone();
                        int _min_index = proj_data.page_copy_element.rows_page.Count - 1;
                        if (select)
                        {
                            proj_data.page_copy_element.rows_page[_min_index].elements_row[i] = row_cell;
                        }
                        // Outside comment rows, and when vert_select is off, the placed copy is
                        // marked not selected; in a comment row it keeps cell_select true.
                        bool dif_coment_select = !select_vert & !proj_data.pages_project[proj_data.page_selected].rows_page[numb_rowpage].row_comment;
                        if (dif_coment_select)
                        {
                            row_cell.cell_select = false;
                        }
                        else if (select_vert)
                        {
                            proj_data.page_copy_element.rows_page[_min_index].elements_row[i].vert = row_cell.vert;
                        }
                    }
                }
                Clipboard.Clear();
                // The clipboard format name comes from string resource 61660.
                Clipboard.SetData((string)get_string_resource(61660), proj_data.page_copy_element);
                // While write_line_online_edite is set, the wait cursor is left in place, both
                // here and on failure.
                if (!proj_data.write_line_online_edite)
                {
                    Mouse.OverrideCursor = null;
                }
                return true;
            }
            catch
            {
                if (!proj_data.write_line_online_edite)
                {
                    Mouse.OverrideCursor = null;
                }
                return false;
            }
        }
        #endregion
        #endregion tab
    }
}
