/*
 * Lets the user edit the output address of the grid cell selected last on the current page,
 * checking each edit as it is typed and writing the result back when accepted. Every text change
 * runs chek_box_output, which fills a search popup with matching labels and tags, resolves a known
 * tag to its register address and colours the text box by validity. ok_output_windows_element_fun
 * then stores either the cleaned text or the matching tag's address in the cell's first memory
 * entry and closes the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Privitia
{
    /// <summary>
    /// Interaction logic for input_value_element.xaml
    /// </summary>
    public partial class input_value_element : Window
    {
        public void ok_output_windows_element_fun()
        {
            Cell element_selected1 = new Cell();
            // The last entry of cells_selected is taken as the target cell, so at least one cell
            // must be selected on the page.
            int index_selected_cell = proj_data.pages_project[proj_data.page_selected].cells_selected.Count - 1;
            int column_selected = proj_data.pages_project[proj_data.page_selected].cells_selected[index_selected_cell].column_select;
            int row_selected = proj_data.pages_project[proj_data.page_selected].cells_selected[index_selected_cell].row_select;
            element_selected1 = proj_data.pages_project[proj_data.page_selected].rows_page[row_selected].elements_row[column_selected];

            Memory mamory_element_current = new Memory();
            // Work on a clone so that lookups with the typed text leave the stored memory
            // unchanged until a result is chosen below.
            mamory_element_current = (Memory)element_selected1.memory[0].Clone();
            mamory_element_current.memory_ = output_text_element.Text;

            int ind_tag = Tag_alluction.get_index_by_variable(mamory_element_current, output_text_element.Text, proj_data);
            // A second lookup by tag name, on trimmed text, so a typed name matches as well as a
            // typed address.
            int tag_add_index = mamory_element_current.check_name_in_tag_exist(output_text_element.Text.Trim(), proj_data);
            // Clear any earlier tag first, so a plain address entry never keeps a tag from a
            // previous edit.
            element_selected1.memory[0].tag = null;

            if (ind_tag < 0 && tag_add_index < 0)
            {
                element_selected1.memory[0].memory_ = fun_tools.delete_number_zeros(output_text_element.Text);
            }
            else
            {
                // When both lookups succeed, the variable match wins over the name match.
                int tag_index = ind_tag >= 0 ? ind_tag : tag_add_index;
                // Tags whose Variable is ".Value" keep that prefix in front of the register
                // number, for example ".Value" plus the register number; others use the register
                // number alone.
                bool value_tag = proj_data.tags[tag_index].Variable == ".Value";

                // With view_tag_Value on, the address goes into tag and memory_ shows the tag
                // name; with it off, memory_ holds the address and tag stays null.
                if (program_setting.view_tag_Value)
                {
                    if (value_tag)
                    {
                        element_selected1.memory[0].tag = proj_data.tags[tag_index].Variable + proj_data.tags[tag_index].Registry_number;
                    }
                    else
                    {
                        element_selected1.memory[0].tag = proj_data.tags[tag_index].Registry_number;
                    }
                    element_selected1.memory[0].memory_ = proj_data.tags[tag_index].tag_name;
                }
                else
                {
                    if (value_tag)
                    {
                        element_selected1.memory[0].memory_ = proj_data.tags[tag_index].Variable + proj_data.tags[tag_index].Registry_number;
                    }
                    else
                    {
                        element_selected1.memory[0].memory_ = proj_data.tags[tag_index].Registry_number;
                    }
                }
            }

            // The output type is stored offset by 9 from the combo index, so the first entry gives
            // 9 and the third gives 11.
            element_selected1.element_number = combobox_select_output.SelectedIndex + 9;
            this.Close();
        }
        private void chek_box_output()
        {
            Cell element_selected1 = new Cell();
            int index_selected_cell = proj_data.pages_project[proj_data.page_selected].cells_selected.Count - 1;
            int column_selected = proj_data.pages_project[proj_data.page_selected].cells_selected[index_selected_cell].column_select;
            int row_selected = proj_data.pages_project[proj_data.page_selected].cells_selected[index_selected_cell].row_select;
            element_selected1 = proj_data.pages_project[proj_data.page_selected].rows_page[row_selected].elements_row[column_selected];

            Memory mamory_element_current = new Memory();
            mamory_element_current = (Memory)element_selected1.memory[0].Clone();
            mamory_element_current.memory_ = output_text_element.Text;

            // Both searches use the memory's valid list, so suggestions follow the same address
            // kinds the entry accepts.
            label_search = fun_tools.get_search_label(output_text_element.Text, proj_data, mamory_element_current.valid);
            tag_search = fun_tools.get_search_tag(output_text_element.Text, proj_data, mamory_element_current.valid);
            output_listbox_search.Items.Clear();

            for (int serh_index = 0; serh_index < label_search.Count; serh_index++)
            {
                ListBoxItem item = new ListBoxItem();
                item.Content = label_search[serh_index].name_label + GAGM.GAGM5210 + label_search[serh_index].description_tag;
                item.Uid = label_search[serh_index].name_label;
                item.Background = Brushes.LightBlue;
                item.FontWeight = FontWeights.Bold;
                output_listbox_search.Items.Add(item);
                // The break comes after the add, so index 6 is still added and each list shows at
                // most seven items.
                if (serh_index > 5)
                {
                    break;
                }
            }

            for (int serh_index = 0; serh_index < tag_search.Count; serh_index++)
            {
                ListBoxItem item = new ListBoxItem();
                item.Content = tag_search[serh_index].name_label + GAGM.GAGM5210 + tag_search[serh_index].name_tag;
                item.Uid = tag_search[serh_index].name_label;
                item.Background = Brushes.LightYellow;
                item.FontWeight = FontWeights.Bold;
                output_listbox_search.Items.Add(item);
                if (serh_index > 5)
                {
                    break;
                }
            }

            // The popup opens only when there are suggestions; it is not closed here when the list
            // becomes empty.
            if (output_listbox_search.Items.Count > 0)
            {
                output_listbox_search.Visibility = System.Windows.Visibility.Visible;
                output_popup.IsOpen = true;
            }

            // A typed tag is turned into its address before the range check, so tag names are
            // validated by the address they stand for.
            int tag_index = Tag_alluction.get_index_by_variable(mamory_element_current, output_text_element.Text, proj_data);
            if (tag_index >= 0)
            {
                if (proj_data.tags[tag_index].Variable == ".Value")
                {
                    mamory_element_current.memory_ = proj_data.tags[tag_index].Variable + proj_data.tags[tag_index].Registry_number;
                }
                else
                {
                    mamory_element_current.memory_ = proj_data.tags[tag_index].Registry_number;
                }
            }

            // An out-of-range entry turns red and returns early, skipping the description label
            // and the green or white colouring below.
            if (!mamory_element_current.chek_valid_range(mamory_element_current.memory_))
            {
                output_lable_disription_input_windows_element.Visibility = System.Windows.Visibility.Hidden;
                output_text_element.Background = Brushes.Red;
                return;
            }

            bool status_open_popup = Array.IndexOf(mamory_element_current.valid, "%M") >= 0 | Array.IndexOf(mamory_element_current.valid, "%Q") >= 0 | Array.IndexOf(mamory_element_current.valid, "%I") >= 0;
            if (status_open_popup)
            {
                output_lable_disription_input_windows_element.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                output_lable_disription_input_windows_element.Visibility = System.Windows.Visibility.Hidden;
            }

            // Green marks an entry that already has memory in use; white marks a valid but unused
            // one.
            bool val_text_change_q2 = Memory_alluction.get_total_used_memory(mamory_element_current) > 0;
            if (val_text_change_q2)
            {
                output_text_element.Background = Brushes.LightGreen;
            }
            else
            {
                output_text_element.Background = Brushes.White;
            }
        }
        private void output_text_element_TextChanged(object sender, TextChangedEventArgs e)
        {
            chek_box_output();
        }
        private void output_lable_disription_input_windows_element_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            visible__lablediscription();
            // Clearing non-empty text raises TextChanged, so the check runs again on the empty
            // box.
            output_text_element.Clear();
        }
   
         private void open_windows_table(object sender, System.Windows.Input.MouseEventArgs e)
         {
           tabel_input_parametr new_Tag = new tabel_input_parametr();
                // The selected cell is published through data_shared_program before the table
                // window opens, so that window can read it.
                data_shared_program.cell_comper = cell_selected;
                new_Tag.proj_data = proj_data;
                new_Tag.Owner = this;
                // Show is non-modal, so this window stays usable while the table is open.
                new_Tag.Show();
         }
    }
}
