/*
 * Event handlers for the element input window, part of the input_value_element window class. When
 * the function combobox changes, the handler finds the cell selected last on the current page,
 * moving to its parent cell if it belongs to a merged block. For some functions it stores the
 * chosen index in that cell's memory. It then refills the memory comboboxes in the canvases held
 * in input_windows_function_stak_reg, building their items with
 * fun_tools.list_st_memory_fun_combobox. The key and mouse handlers read a label from a canvas
 * into reg_label, or pass the confirm actions to ok_input_windows_element_fun and
 * ok_output_windows_element_fun.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace Privitia
{
    /// <summary>
    /// Логика взаимодействия для Input_value_element_op.xaml
    /// </summary>

    //md Input_value_element_op.md
    public partial class input_value_element : Window
    {
        //md input_value_element_op.md
        //md section input_value_element_op.md

        //md sub section (1) combobox_function_SelectionChanged
        private void combobox_function_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var sel_ind = 0;
            var sel_cel = new Cell();
            var row_numb = 0; var elem_numb = 0;

            // Uses the last entry of cells_selected, so at least one cell must be selected before
            // the function combobox changes.
            sel_ind = proj_data.pages_project[proj_data.page_selected].cells_selected.Count - 1;
            row_numb = proj_data.pages_project[proj_data.page_selected].cells_selected[sel_ind].row_select;
            elem_numb = proj_data.pages_project[proj_data.page_selected].cells_selected[sel_ind].column_select;

            // Fetches the clicked cell only to read its offsets to the parent cell of its merged
            // block.
            sel_cel = proj_data.pages_project[proj_data.page_selected].rows_page[row_numb].elements_row[elem_numb];
            // Example: a selected cell at row 5, column 7 with cell_parent_row 2 and
            // cell_parent_column 3 resolves to the parent cell at row 3, column 4. A cell whose
            // offsets are zero stays where it is.
            elem_numb -= sel_cel.cell_parent_column;
            row_numb -= sel_cel.cell_parent_row;
            sel_cel = proj_data.pages_project[proj_data.page_selected].rows_page[row_numb].elements_row[elem_numb];

            var combo_box = sender as ComboBox;
            // Text is synced from the selected item because the branches below compare Text, not
            // the index. With no selection (index -1), Text stays as it was and may match no
            // branch.
            if (combo_box.SelectedIndex >= 0)
                combo_box.Text = (combo_box.SelectedItem as ComboBoxItem).Content.ToString();

            //md * Согласно пререключению комбобоксов событий меняет выбор памяти
            if (combo_box.Text == "Save")
            {
                // The target combobox is found by position: the second child of the third canvas
                // in the stack.
                Canvas canwn_2__function = input_windows_function_stak_reg.Children[2] as Canvas;
                ComboBox combobox_3 = canwn_2__function.Children[1] as ComboBox;
                // For Save, the function index is stored as a string in the cell's second memory
                // slot. Upload uses the first slot.
                sel_cel.memory[1].memory_ = combo_box.SelectedIndex.ToString();

                // The list is rebuilt from the cell's whole memory list with mode 2. The first
                // item is then selected, so any earlier choice in this combobox is dropped.
                combobox_3.Items.Clear();
                List<string_lenght_2> lenght_array_1 = fun_tools.list_st_memory_fun_combobox(sel_cel.memory, sel_cel.element_number, 2);
                for (int i = 0; i < lenght_array_1.Count; i++)
                {
                    ComboBoxItem combo_box_item = new ComboBoxItem();
                    combo_box_item.Content = lenght_array_1[i].Text;
                    combobox_3.Items.Add(combo_box_item);
                }
                combobox_3.SelectedIndex = 0;
            }

            if (combo_box.Text == "Upload")
            {
                Canvas canwn_1__function = input_windows_function_stak_reg.Children[1] as Canvas;
                ComboBox combobox_2 = canwn_1__function.Children[1] as ComboBox;
                // Upload writes memory slot 0 and refills the combobox of the second canvas with
                // mode 1, mirroring the Save branch.
                sel_cel.memory[0].memory_ = combo_box.SelectedIndex.ToString();

                combobox_2.Items.Clear();
                List<string_lenght_2> lenght_array_1 = fun_tools.list_st_memory_fun_combobox(sel_cel.memory, sel_cel.element_number, 1);
                for (int i = 0; i < lenght_array_1.Count; i++)
                {
                    ComboBoxItem combo_box_item = new ComboBoxItem();
                    combo_box_item.Content = lenght_array_1[i].Text;
                    combobox_2.Items.Add(combo_box_item);
                }
                combobox_2.SelectedIndex = 0;
            }

            if (combo_box.Text == "Append"
            || combo_box.Text == "Write"
            || combo_box.Text == "Read from file"
            || combo_box.Text == "Write to file"
                )
            {
                // These four functions leave the cell's memory unchanged. A one-element temporary
                // list carrying only the function index is what gets passed to build the item
                // list.
                var were_memory = new List<Memory> { };
                Memory memory = new Memory();
                memory.memory_ = combo_box.SelectedIndex.ToString();
                were_memory.Add(memory);

                Canvas canwn_1__function = input_windows_function_stak_reg.Children[1] as Canvas;
                ComboBox combobox_2 = canwn_1__function.Children[1] as ComboBox;
                List<string_lenght_2> lenght2 = fun_tools.list_st_memory_fun_combobox(were_memory, sel_cel.element_number, 1);
                // The current selection is saved before Clear, because clearing the items resets
                // SelectedIndex. It is restored after the refill, so the user's slot choice keeps
                // its position.
                int memory_numb_1 = combobox_2.SelectedIndex;
                combobox_2.Items.Clear();
                for (int i = 0; i < lenght2.Count; i++)
                {
                    ComboBoxItem combo_box_item = new ComboBoxItem();
                    combo_box_item.Content = lenght2[i].Text;
                    combobox_2.Items.Add(combo_box_item);
                }
                combobox_2.SelectedIndex = memory_numb_1;
            }

            // Exchange works on three comboboxes, in the second, third and fourth canvases,
            // building their lists with modes 1, 2 and 3.
            if (combo_box.Text == "Exchange")
            {
                Canvas canwn_1__function = input_windows_function_stak_reg.Children[1] as Canvas;
                ComboBox combobox_2 = canwn_1__function.Children[1] as ComboBox;
                Canvas canwn_2__function = input_windows_function_stak_reg.Children[2] as Canvas;
                ComboBox combobox_3 = canwn_2__function.Children[1] as ComboBox;
                Canvas canwn_3__function = input_windows_function_stak_reg.Children[3] as Canvas;
                ComboBox combobox_4 = canwn_3__function.Children[1] as ComboBox;

                // Like the Append group, Exchange does not touch the cell's memory; all three
                // lists come from the same temporary one-item list.
                var were_memory = new List<Memory> { };
                Memory memory = new Memory();
                memory.memory_ = combo_box.SelectedIndex.ToString();
                were_memory.Add(memory);

                List<string_lenght_2> lenght_array_1 = fun_tools.list_st_memory_fun_combobox(were_memory, sel_cel.element_number, 1);
                // The single variable memory_numb is reused for each of the three comboboxes. Each
                // save happens just before that combobox is cleared, and each restore just after
                // it is refilled.
                int memory_numb = combobox_2.SelectedIndex;
                combobox_2.Items.Clear();
                for (int i = 0; i < lenght_array_1.Count; i++)
                {
                    ComboBoxItem combo_box_item = new ComboBoxItem();
                    combo_box_item.Content = lenght_array_1[i].Text;
                    combobox_2.Items.Add(combo_box_item);
                }
                combobox_2.SelectedIndex = memory_numb;

                List<string_lenght_2> lenght_array_2 = fun_tools.list_st_memory_fun_combobox(were_memory, sel_cel.element_number, 2);
                memory_numb = combobox_3.SelectedIndex;
                combobox_3.Items.Clear();
                for (int i = 0; i < lenght_array_2.Count; i++)
                {
                    ComboBoxItem combo_box_item = new ComboBoxItem();
                    combo_box_item.Content = lenght_array_2[i].Text;
                    combobox_3.Items.Add(combo_box_item);
                }
                combobox_3.SelectedIndex = memory_numb;

                List<string_lenght_2> lenght_array_3 = fun_tools.list_st_memory_fun_combobox(were_memory, sel_cel.element_number, 3);
                memory_numb = combobox_4.SelectedIndex;
                combobox_4.Items.Clear();
                for (int i = 0; i < lenght_array_3.Count; i++)
                {
                    ComboBoxItem combo_box_item = new ComboBoxItem();
                    combo_box_item.Content = lenght_array_3[i].Text;
                    combobox_4.Items.Add(combo_box_item);
                }
                combobox_4.SelectedIndex = memory_numb;
            }
        }
        //md section input_value_element_op.md

        //md sub section (1.3.2.4.2) Button_function_PreviewKeyDown
        // событие для окна описания ввода
        private void Button_function_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Only Space and Enter act on the button; every other key returns at once without
            // marking the event handled.
            bool key_Was_Pressed = e.Key == Key.Space || e.Key == Key.Enter;
            if (!key_Was_Pressed)
                return;

            var combo_box = e.Source as Button;

            // These placeholders are replaced only when the event source is a Button. Otherwise
            // reg_label keeps its old value and the Clear below empties an unattached TextBox.
            Canvas canvas_panel = new Canvas();
            int numb_canvas = 0;
            TextBox input_windows_reg_lable = new TextBox();

            if (combo_box != null)
            {
                canvas_panel = combo_box.Parent as Canvas;
                // The parent canvas's Uid holds its index in input_windows_function_stak_reg. For
                // example, Uid "2" selects Children[2], whose second child is read as the label
                // TextBox.
                numb_canvas = Convert.ToInt32(canvas_panel.Uid);
                Canvas canvas_numb = input_windows_function_stak_reg.Children[numb_canvas] as Canvas;

                input_windows_reg_lable = (canvas_numb.Children[1] as TextBox);
                reg_label = input_windows_reg_lable.Text;
            }

            // The description window is shown after reg_label has been captured. The text box is
            // cleared only after that call.
            visible__lablediscription();
            input_windows_reg_lable.Clear();
        }
        //md section input_value_element_op.md

        //md sub section (1.2.2.4.5) Input_lable_disription_input_windows_element_ok_PreviewKeyDown
        // событие для окна описания ввода
        private void Input_lable_disription_input_windows_element_ok_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // This key handler has no key filter, so any key press reaching it confirms the input
            // description. It does the same as the mouse handler.
            ok_input_windows_element_fun();
        }
        //md section input_value_element_op.md

        //md sub section (1.2.2.4.5) Input_lable_disription_input_windows_element_ok_PreviewMouseLeftButtonDown
        // событие для окна описания ввода
        private void Input_lable_disription_input_windows_element_ok_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A left mouse press confirms the input description through the same routine as the
            // key handler.
            ok_input_windows_element_fun();
        }
        //md section input_value_element_op.md

        //md sub section (1.2.4.3.5) Output_lable_disription_input_windows_element_ok_PreviewMouseLeftButtonDown
        // событие для окна описания вывода
        private void Output_lable_disription_input_windows_element_ok_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A left mouse press confirms the output description; the key handler below shares
            // this routine.
            ok_output_windows_element_fun();
        }
        //md section input_value_element_op.md
        //md sub section (1.2.4.3.5) Output_lable_disription_input_windows_element_ok_PreviewKeyDown
        // событие для окна описания вывода
        private void Output_lable_disription_input_windows_element_ok_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Any key press confirms the output description. Unlike
            // Button_function_PreviewKeyDown, it has no Space/Enter check.
            ok_output_windows_element_fun();
        }
        //md section input_value_element_op.md
    }
}
