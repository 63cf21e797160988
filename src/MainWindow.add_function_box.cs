/*
 * Runs the popup that adds a function element to the ladder, and handles double-clicks on the
 * message list. Typed text is checked against element indices 0 to 299: a temporary Cell is built
 * for each index and its header-plus-name label is compared with the text. On confirm, the chosen
 * element is built as the carried element in page_move_element, copied across its span, and
 * inserted at the first selected cell. A message double-click opens the page of the matching
 * compile entry and selects its cell.
 */
using Microsoft.Win32;
using SimpleWifi;
using System;
using System.Collections.Generic;
using System.Media;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace Privitia
{
    public partial class MainWindow : Window
    {

        // add_function_canvase
        #region
        public void ok_add_function_canvase()
        {
            string full_function_name = add_function_canvase_textbox.Text;
            // Fallback number is the text without its last character, so "12X" gives "12". The
            // loop below replaces it with the index when the whole text matches a label.
            string number_text = full_function_name.Substring(0, full_function_name.Length - 1);

            // Each temporary cell is built only to read header_string and element_name. The first
            // index whose label equals the text, ignoring case, wins.
            for (int i = 0; i < 300; i++)
            {
                Cell cell5 = new Cell();
                cell5.craet_element(main_grid_ladder, 0, 0, 0, i, false, false, false);
                string hh = string.Concat(cell5.header_string, ReadString(5210), cell5.element_name);

                if (string.Equals(hh, add_function_canvase_textbox.Text, StringComparison.OrdinalIgnoreCase))
                {
                    number_text = i.ToString();
                    break;
                }
            }

            int columns = 0;
            // If neither the label nor the trimmed text gives a number, nothing is added and the
            // popup stays open.
            if (int.TryParse(number_text, out columns) == false)
            {
                return;
            }

            Cell cell_moving = new Cell();
            // creat_moving_page_rows must run before rows_page[0] is indexed. The cell stored at
            // [0][0] is the source that fill_page_move_element copies.
            creat_moving_page_rows(); //create element page
            proj_data.page_move_element.rows_page[0].elements_row[0] = cell_moving;
            SetElementNumber(cell_moving, columns);
            // Element 0 is the only one that gets vert set here.
            if (columns == 0)
            {
                cell_moving.vert = true;
            }
            SetDragVisible(true);
            cell_moving.craet_element(lader_grid_moving, project_data.row_disp * project_data.column_disp, 0, 0, columns, true, true, false);

            // Runs after craet_element so that the copies are taken from the built cell, including
            // its rowspan and columnspan.
            fill_page_move_element();

            // With no selection, insertion falls back to 0,0.
            int selected_rows = 0;
            int selected_columns = 0;
            if (CountSelections(proj_data.pages_project[proj_data.page_selected].cells_selected) > 0)
            {
                // selected_rows takes column_select and selected_columns takes row_select. They
                // are passed as (selected_columns, selected_rows), so the call receives row_select
                // first.
                selected_rows = proj_data.pages_project[proj_data.page_selected].cells_selected[0].column_select;
                selected_columns = proj_data.pages_project[proj_data.page_selected].cells_selected[0].row_select;
            }

            // The popup is hidden and f_remove cleared before the insert. The visibility flag is
            // cleared and focus returned afterwards.
            add_function_canvase.Visibility = Visibility.Hidden;
            data_shared_program.f_remove = false;
            element_add_to_lader_new(selected_columns, selected_rows, false);
            data_shared_program.add_fanction_canvase_visibale = false;
            scrol_mainlader.Focus();
        }

        // the carried element (page_move_element [0][0]) in all of its cells, one network: F+ and the function tree
        void fill_page_move_element()
        {
            // Copies cell [0][0] into every position of its rowspan × columnspan block. For
            // example, rowspan 2 and columnspan 3 give 6 copies, [0][0] included, so the stored
            // cell becomes a copy too. Each copy is marked parent and records its own row h and
            // column g inside the block.
            int ez = proj_data.page_move_element.rows_page[0].elements_row[0].rowspan;
            int fe = (proj_data.page_move_element.rows_page[0].elements_row[0]).columnspan;
            for (int h = 0; h < ez; h++)
            {
                for (int g = 0; g < fe; g++)
                {
                    proj_data.page_move_element.rows_page[h].elements_row[g] = (Cell)CopyCell(proj_data.page_move_element.rows_page[0].elements_row[0]);
                    proj_data.page_move_element.rows_page[h].elements_row[g].parent = true;
                    SetCellParentRow(proj_data.page_move_element.rows_page[h].elements_row[g], h);
                    proj_data.page_move_element.rows_page[h].elements_row[g].cell_parent_column = g;
                }
            }
        }

        private void add_function_canvase_ok_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

            // The OK button inserts only when the text passes the check, which also colours it.
            if (chek_function_canvase_textbox(false, false) == true)
            {
                ok_add_function_canvase();

            }


        }

        private void add_function_canvase_close_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Closing does the same clean-up as Escape without inserting anything.
            scrol_mainlader.Focus();
            add_function_canvase.Visibility = Visibility.Hidden;
            data_shared_program.f_remove = false;
            data_shared_program.add_fanction_canvase_visibale = false;
        }


        //Add_function_canvase_textbox

        public bool chek_function_canvase_textbox(bool search, bool delet_f)
        {
            // Result is true when the text, with an optional one-character prefix removed, is a
            // number whose element has a non-empty name, or when it equals a label exactly. Black
            // or red text shows the result. With search set, part 2 also refills the dropdown.
            bool add = false;

            string number_text = add_function_canvase_textbox.Text.ToUpper();
            string hj = add_function_canvase_textbox.Text.ToUpper();

            // The length check keeps a lone prefix character from being stripped down to an empty
            // string.
            bool has_prefix = hj.Length > 1
                && string.Equals(hj.Substring(0, 1).ToUpper(), (string)ReadString(760), StringComparison.OrdinalIgnoreCase);
            if (has_prefix == true)
            {
                number_text = hj.Substring(1, hj.Length - 1);
            }

            // part 1  by ( one cell per block )
            int address = 0;
            if (int.TryParse(number_text, out address) == true)
            {
                Cell cell6 = new Cell();
                CreateCellElement(cell6, main_grid_ladder, 0, 0, 0, address, false, false, false);

                if (cell6.element_name != null && cell6.element_name.Length > 0)
                {
                    add = true;
                }
            }

            for (int j = 0; j < 300; j++)
            {
                Cell cell3 = new Cell();
                cell3.craet_element(main_grid_ladder, 0, 0, 0, j, false, false, false);
                string hh = string.Concat(cell3.header_string, ReadString(5210), cell3.element_name);

                if (string.Equals(hh, add_function_canvase_textbox.Text, StringComparison.OrdinalIgnoreCase))
                {
                    add_function_canvase_textbox.Foreground = Brushes.Black;
                    // The loop stops at the first exact match. The colour is set again below from
                    // add in either case.
                    add = true;
                    break;
                }
            }

            // check add
            if (add == true)
            {
                add_function_canvase_textbox.Foreground = Brushes.Black;
            }
            else
            {
                add_function_canvase_textbox.Foreground = Brushes.Red;
            }

            // part 2  by ( all listed )
            if (search == true)
            {
                List<string> which_part_selected = new List<string>();
                bool have_any = false;
                string ho = hj;

                int parsed_value = 0;
                // When the text looks like prefix plus number, the search term becomes the string
                // of address, the number parsed in part 1.
                bool is_address = ho.Length > 0
                    && string.Equals((string)ReadString(760), ho.Substring(0, 1).ToUpper(), StringComparison.OrdinalIgnoreCase)
                    && ho.Length > 1
                    && int.TryParse(ho.Substring(1, ho.Length - 2).ToUpper(), out parsed_value);
                if (is_address == true)
                {
                    ho = address.ToString();
                }

                for (int j = 0; j < 300; j++)
                {
                    Cell cell5 = new Cell();
                    cell5.craet_element(main_grid_ladder, 0, 0, 0, j, false, false, false);
                    // The search matches the uppercased header, name and sticker. The list shows
                    // header and name only.
                    string hh = string.Concat(cell5.header_string, cell5.element_name, cell5.Sticker_element);
                    hh = hh.ToUpper();

                    if (hh.Contains(ho) == true)
                    {
                        // Only elements with element_number above 0 and a non-null name are
                        // listed, so index 0 is never offered.
                        if (cell5.element_number > 0 && cell5.element_name != null)
                        {
                            which_part_selected.Add(string.Concat(cell5.header_string, ReadString(5210), cell5.element_name));
                            have_any = true;
                        }
                    }
                }

                // Items are cleared only when there is at least one hit. Otherwise the previous
                // list stays.
                if (have_any == true)
                {
                    add_function_canvase_textbox.Items.Clear();
                    for (int i = 0; i < CountStrings(which_part_selected); i++)
                    {
                        ListViewItem item = new ListViewItem();
                        item.Content = which_part_selected[i];
                        item.Foreground = Brushes.Black;
                        add_function_canvase_textbox.Items.Add(item);
                    }
                    // No item is preselected, so the typed text is not replaced.
                    add_function_canvase_textbox.SelectedIndex = -1;
                }
            }

            return add;
        }

        private void add_function_canvase_textbox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                add_function_canvase.Visibility = Visibility.Hidden;
                data_shared_program.f_remove = false;
                data_shared_program.add_fanction_canvase_visibale = false;
                scrol_mainlader.Focus();
                return;
            }

            // Down opens the dropdown when focus is outside the box or nothing is selected. The
            // non-short-circuit | evaluates both sides.
            bool s = e.Key == Key.Down
                && (!add_function_canvase_textbox.IsKeyboardFocusWithin | add_function_canvase_textbox.SelectedIndex == -1);
            if (s == true)
            {
                add_function_canvase_textbox.IsDropDownOpen = true;
            }
            else if (e.Key == Key.Enter)
            {
                // Enter inserts under the same check as the OK button.
                var ar = chek_function_canvase_textbox(false, false);
                if (ar == true)
                {
                    ok_add_function_canvase();
                }
            }
        }

        private void Add_function_canvase_textbox_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Down)
            {
                // After Down opens the list, key-up selects its first item under the same
                // condition.
                bool idx = !add_function_canvase_textbox.IsKeyboardFocusWithin | add_function_canvase_textbox.SelectedIndex == -1;
                if (idx == true)
                {
                    add_function_canvase_textbox.SelectedIndex = 0;
                }
            }
        }

        private void Add_function_canvase_textbox_TextChanged(object sender, TextChangedEventArgs e)
        {
            bool f_e = data_shared_program.f_remove;
            // When f_remove has been set, the next text change clears the box instead of
            // searching, and the flag is reset first.
            if (f_e == true)
            {
                data_shared_program.f_remove = false;
                add_function_canvase_textbox.Text = "";
            }
            else
            {
                // Every other edit opens the dropdown and reruns the check in search mode.
                add_function_canvase_textbox.IsDropDownOpen = true;
                chek_function_canvase_textbox(true, false);
            }


        }

        private void add_function_canvase_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Runs on both show and hide. Clearing the text raises TextChanged, which runs a
            // search on the empty text unless f_remove is set.
            add_function_canvase_textbox.IsDropDownOpen = true;
            add_function_canvase_textbox.Text = "";
        }

        // Mesage_view
        private void Mesage_view_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ListView lv_box = sender as ListView;


            if (lv_box != null)
            {
                int index = lv_box.SelectedIndex;

                // The selected row must lie inside chap_fanction_postion and be non-negative,
                // because index is -1 when nothing is selected.
                if (CountCompilSelections(publice_massage_variable.chap_fanction_postion) > index)
                {
                    if (index >= 0)
                    {
                        int address_1;
                        int row;
                        int column;
                        {
                            address_1 = GetCompilPageSelect(publice_massage_variable.chap_fanction_postion[index]);

                            row = (publice_massage_variable.chap_fanction_postion[index].row_select);
                            column = (publice_massage_variable.chap_fanction_postion[index].column_select);
                        }

                        // The Button only carries the page number in Tag for the handler it is
                        // passed to.
                        Button tesx = new Button { Tag = address_1 }; // submain_Main_MouseDoubleClick reads the page from Tag
                        submain_Main_MouseDoubleClick(tesx, e);

                        // Page selection, cell selection, scrolling and redraw run in this order
                        // after the page is opened.
                        SetSelectedPage(proj_data, address_1);
                        selcted_element(row, column, false);
                        // the hit's row is scrolled to and drawn selected, as Go line does
                        scrolbar_vertical_mainlader.Value = row * project_data.height_cell * (program_setting.zoom / 100d);
                        loading_data_laderelement(true, true);
                    }
                }
            }
        }
        #endregion add_function_canvase_textbox
    }
}
