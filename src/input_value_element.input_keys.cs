/*
 * Handles the keys and clicks of a window that edits the input or output value of a ladder cell,
 * and writes the typed input value back into that cell. Both the commit step and the output loader
 * find the target cell the same way: they take the last entry of cells_selected on
 * proj_data.page_selected and use its row and column. On the input panel, Enter calls
 * chek_add_auto_add_tag and then ok_input_windows_element_fun, which closes the window. The output
 * handler mirrors the input one, but its combobox has two entries instead of four.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Net.NetworkInformation;
using System.Windows.Threading;
using System.IO.Ports;


namespace Privitia
{
    /// <summary>
    /// Логика взаимодействия для input_value_element.xaml
    /// </summary>
    public partial class input_value_element : Window
    {
        /// <summary>
        /// Tab and Down are read from e.Key, but Enter, F2 and Escape are read from the current
        /// keyboard state. The checks are separate ifs, so one event can run more than one branch.
        /// </summary>
        private void input_windows_element_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Tab)
            {
                input_popup.IsOpen = false;
            }

            if ((e.Key == Key.Down) && input_text_element.IsFocused && (listbox_search.Items.Count > 0))
            {
                listbox_search.SelectedIndex = 0;
                listbox_search.Focus();
            }

            if (e.Key == Key.Next)
            {
                // PageDown steps forward through combobox indices 0 to 3 and wraps around. For
                // example, 3 becomes 4 and is reset to 0, and no selection (-1) becomes 0.
                int index = combobox_select_input.SelectedIndex + 1;
                if (index >= 4)
                {
                    index = 0;
                }
                combobox_select_input.SelectedIndex = index;
            }

            if (e.Key == Key.Prior)
            {
                // PageUp steps backward and wraps around. For example, 0 becomes -1 and is reset
                // to 3.
                int index = combobox_select_input.SelectedIndex - 1;
                if (index < 0)
                {
                    index = 3;
                }
                combobox_select_input.SelectedIndex = index;
            }

            // The non-short-circuit | evaluates both focus checks but gives the same result as ||.
            bool visible_input = input_text_element.IsFocused | combobox_select_input.IsFocused;

            if (Keyboard.IsKeyDown(Key.Return) && visible_input)
            {
                // The tag check runs first; the commit then reads input_text_element.Text again.
                chek_add_auto_add_tag(input_text_element, input_text_element.Text, 0);
                ok_input_windows_element_fun();
            }

            if (Keyboard.IsKeyDown(Key.F2))
            {
                visible__lablediscription();
                input_text_element.Focus();
            }

            if (Keyboard.IsKeyDown(Key.Escape))
            {
                this.Close();
                scrol_mainlader.Focus();
            }
        }

        private void input_lable_disription_input_windows_element_KeyDown(object sender, KeyEventArgs e)
        {
            visible__lablediscription();
            input_text_element.Focus();
        }

        private void input_lable_disription_input_windows_element_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            visible__lablediscription();
            input_text_element.Focus();
        }

        public void ok_input_windows_element_fun()
        {
            Cell takeCell = new Cell();
            // r is the index of the most recently selected cell, so at least one cell must be
            // selected.
            int r = proj_data.pages_project[proj_data.page_selected].cells_selected.Count - 1;
            int index = proj_data.pages_project[proj_data.page_selected].cells_selected[r].column_select;
            int row = proj_data.pages_project[proj_data.page_selected].cells_selected[r].row_select;
            takeCell = proj_data.pages_project[proj_data.page_selected].rows_page[row].elements_row[index];

            Memory memory = new Memory();
            // The clone is only a carrier for memory_ here; it is never stored. The stored
            // memory[0] is written separately below.
            memory = (Memory)takeCell.memory[0].Clone();

            memory.memory_ = input_text_element.Text;

            // The first check uses the raw text and the second uses the trimmed text. A
            // non-negative result is an index into proj_data.tags.
            int check_Auto_input_text = memory.check_tag_exist(input_text_element.Text, proj_data);
            int check_Auto_input_Variable = memory.check_name_in_tag_exist(input_text_element.Text.Trim(), proj_data);
            bool Auto_input = check_Auto_input_text >= 0;
            bool Auto_input_Variable = check_Auto_input_Variable >= 0;

            // Tag is cleared first so that text matching no tag, or a tag shown without
            // view_tag_Value, leaves no Tag from an earlier edit.
            takeCell.memory[0].Tag = null;

            if (Auto_input || Auto_input_Variable)
            {
                // A match on the text takes precedence over a match on the name.
                int tag_index = Auto_input ? check_Auto_input_text : check_Auto_input_Variable;

                // Only when Variable equals "A92" is it prefixed to Registry_number; otherwise the
                // registry number stands alone.
                bool contain = proj_data.tags[tag_index].Variable == "A92";

                // With view_tag_Value on, the cell shows the tag name and keeps the address in
                // Tag. With it off, the address itself becomes the displayed value.
                if (program_setting.view_tag_Value)
                {
                    if (contain)
                    {
                        takeCell.memory[0].Tag = proj_data.tags[tag_index].Variable + proj_data.tags[tag_index].Registry_number;
                    }
                    else
                    {
                        takeCell.memory[0].Tag = proj_data.tags[tag_index].Registry_number;
                    }

                    takeCell.memory[0].memory_ = proj_data.tags[tag_index].tag_name;
                }
                else
                {
                    if (contain)
                    {
                        takeCell.memory[0].memory_ = proj_data.tags[tag_index].Variable + proj_data.tags[tag_index].Registry_number;
                    }
                    else
                    {
                        takeCell.memory[0].memory_ = proj_data.tags[tag_index].Registry_number;
                    }
                }
            }
            else
            {
                // Text that matches no tag is passed through delete_number_zeros before it is
                // stored.
                takeCell.memory[0].memory_ = fun_tools.delete_number_zeros(input_text_element.Text);
            }

            // Combobox indices 0 to 3 map to element numbers 2 to 5. For example, index 1 gives
            // element_number 3.
            takeCell.element_number = combobox_select_input.SelectedIndex + 2;

            // The chosen element number is kept in select_input_fun_history.
            select_input_fun_history = takeCell.element_number;

            this.Close();
        }

        public void open_window_output_parametr()
        {
            Cell електемент_еще_раз;

            output_windows_element.Visibility = Visibility.Visible;

            електемент_еще_раз = new Cell();

            int r = proj_data.pages_project[proj_data.page_selected].cells_selected.Count - 1;
            int index = proj_data.pages_project[proj_data.page_selected].cells_selected[r].column_select;
            int row = proj_data.pages_project[proj_data.page_selected].cells_selected[r].row_select;

            електемент_еще_раз = proj_data.pages_project[proj_data.page_selected].rows_page[row].elements_row[index];

            // The cell must have Type_element 1 and element_number 9 or 10; the > 1 test adds
            // nothing beyond that.
            bool output_element = електемент_еще_раз.element_number > 1 &&
                                  електемент_еще_раз.Type_element == 1 &&
                                  (електемент_еще_раз.element_number == 9 || електемент_еще_раз.element_number == 10);

            if (output_element)
            {
                // Only a matching output cell has its position set and its text, tooltip and
                // combobox loaded; any other cell just makes the panel visible.
                set_posation(row, index);
                output_text_element.Text = електемент_еще_раз.memory[0].memory_;
                output_text_element.ToolTip = fun_tools.get_Tooltip(електемент_еще_раз.memory[0], електемент_еще_раз);

                // Element number 9 selects combobox entry 0, and 10 selects entry 1.
                if (електемент_еще_раз.element_number == 9)
                {
                    combobox_select_output.SelectedIndex = 0;
                }
                else if (електемент_еще_раз.element_number == 10)
                {
                    combobox_select_output.SelectedIndex = 1;
                }
            }
        }

        private void output_windows_element_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Tab)
            {
                output_popup.IsOpen = false;
            }

            if ((e.Key == Key.Down) && output_text_element.IsFocused && (output_listbox_search.Items.Count > 0))
            {
                output_listbox_search.SelectedIndex = 0;
                output_listbox_search.Focus();
            }

            // Here PageUp steps forward, the reverse of the input panel. For example, 1 becomes 2
            // and is reset to 0.
            if (e.Key == Key.Prior)
            {
                int index = combobox_select_output.SelectedIndex + 1;

                if (index >= 2)
                {
                    index = 0;
                }
                combobox_select_output.SelectedIndex = index;
            }

            if (e.Key == Key.Next)
            {
                // PageDown steps backward. For example, 0 becomes -1 and is reset to 1.
                int index = combobox_select_output.SelectedIndex - 1;
                if (index < 0)
                {
                    index = 1;
                }
                combobox_select_output.SelectedIndex = index;
            }

            // Enter commits only while the text box or the output combobox has focus; the tag
            // check runs before the commit.
            if (Keyboard.IsKeyDown(Key.Return) && (output_text_element.IsFocused | combobox_select_output.IsFocused))
            {
                chek_add_auto_add_tag(output_text_element, output_text_element.Text, 0);
                ok_output_windows_element_fun();
            }

            if (Keyboard.IsKeyDown(Key.F2))
            {
                visible__lablediscription();
                output_text_element.Focus();
            }

            if (Keyboard.IsKeyDown(Key.Escape))
            {
                // The window is closed first, and then focus is moved to scrol_mainlader.
                this.Close();
                scrol_mainlader.Focus();
            }
        }
    }
}
