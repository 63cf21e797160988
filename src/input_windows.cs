/*
 * Checks text typed into the register boxes of a value-entry window, colours it, offers matching
 * labels and tags in a popup, and on load puts focus and starting text into one of three boxes.
 * Each check finds the last selected cell of the current page, copies the memory entry chosen by
 * the edited box's parent canvas Uid, and works on a clone of that copy rather than on
 * cell_.memory. The load, closing, help and OK handlers share fields such as input_kebord,
 * type_input and reg_label with the rest of the class.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Privitia
{
    public partial class input_value_element : Window
    {

        #region Проверка поля ввода

        private void chek_input_box_function(TextBox input_text_function_)
        {
            Cell cell_ = new Cell();
            // The last entry of cells_selected is taken as the active cell; an empty selection
            // gives index -1 and the indexer throws.
            int number_selected = proj_data.pages_project[proj_data.page_selected].cells_selected.Count - 1;
            int column_ = proj_data.pages_project[proj_data.page_selected].cells_selected[number_selected].column_select;
            int row_ = proj_data.pages_project[proj_data.page_selected].cells_selected[number_selected].row_select;
            cell_ = proj_data.pages_project[proj_data.page_selected].rows_page[row_].elements_row[column_];

            Memory memory_ = new Memory();
            Canvas canvas_input_windows = input_text_function_.Parent as Canvas;
            // The parent canvas Uid holds the memory index; a Uid that is not an integer falls
            // back to entry 0. For example, Uid "2" reads cell_.memory[2].
            string selected_text = canvas_input_windows.Uid;

            int number_memory = 0;
            int parsed_number;
            if (int.TryParse(selected_text, out parsed_number))
            {
                number_memory = parsed_number;
            }
            memory_ = cell_.memory[number_memory].DeepCopy();

            Memory trans_memory_ = new Memory();
            trans_memory_ = (Memory)memory_.Clone();
            // Validation below works on the clone holding the typed text, so the copied memory
            // keeps its earlier value.
            trans_memory_.memory_ = input_text_function_.Text;

            label_search = fun_tools.get_search_label(input_text_function_.Text, proj_data, trans_memory_.valid);
            tag_search = fun_tools.get_search_tag(input_text_function_.Text, proj_data, trans_memory_.valid);

            // Places the suggestion list under the box; for memory index 2 and a box 20 high, top
            // is 2*30+20+30 = 110.
            int coord_y = number_memory * 30 + (int)input_text_function_.ActualHeight + 30;
            int coord_x = (int)Canvas.GetLeft(input_text_function_);
            Canvas.SetTop(fun_stack_listbox_search, coord_y);
            Canvas.SetLeft(fun_stack_listbox_search, coord_x);
            fun_listbox_search.Items.Clear();

            for (int gr = 0; gr < label_search.Count; gr++)
            {
                ListBoxItem lis_function = new ListBoxItem();
                lis_function.Content = label_search[gr].Name + (string)GetResource(5210) + label_search[gr].Label;
                lis_function.Uid = label_search[gr].Name;
                lis_function.Foreground = Brushes.White;
                lis_function.FontWeight = FontWeights.Bold;
                fun_listbox_search.Items.Add(lis_function);
                // The break comes after the add, so at most seven labels (indices 0 to 6) are
                // listed; the tag loop has the same limit, giving up to fourteen items.
                if (gr > 5)
                {
                    break;
                }
            }

            for (int tg = 0; tg < tag_search.Count; tg++)
            {
                ListBoxItem lis_tag = new ListBoxItem();
                lis_tag.Content = tag_search[tg].Name + (string)GetResource(5210) + tag_search[tg].Tag;
                lis_tag.Uid = tag_search[tg].Name;
                lis_tag.Foreground = Brushes.Yellow;
                lis_tag.FontWeight = FontWeights.Bold;
                fun_listbox_search.Items.Add(lis_tag);
                if (tg > 5)
                {
                    break;
                }
            }

            // The popup opens only when there is at least one match; nothing here closes it when
            // the list becomes empty.
            if (fun_listbox_search.Items.Count > 0)
            {
                fun_popup.PlacementTarget = input_text_function_;
                fun_popup.IsOpen = true;
                fun_listbox_search.Visibility = Visibility.Visible;
            }

            // When the text names an existing tag, memory_ is replaced by that tag's registry
            // number, prefixed with its Variable only when Variable equals resource 7796, so the
            // range check below runs on the resolved address instead of the tag name.
            int tag_index = trans_memory_.check_tag_exist(input_text_function_.Text, proj_data);
            if (tag_index >= 0)
            {
                if (proj_data.tags[tag_index].Variable == (string)GetResource(7796))
                {
                    trans_memory_.memory_ = proj_data.tags[tag_index].Variable + proj_data.tags[tag_index].Registry_number;
                }
                else
                {
                    trans_memory_.memory_ = proj_data.tags[tag_index].Registry_number;
                }
            }

            // The third child of the canvas is cast to Button; if it is something else the cast
            // yields null and the Visibility assignments below throw.
            Button element_function_help = canvas_input_windows.Children[2] as Button;

            // Text that fails the range check turns red and hides the help button. Text that
            // passes shows the help button only when the valid list holds one of the nine listed
            // entries and the text does not parse as a double.
            if (trans_memory_.chek_valid_range(trans_memory_.memory_))
            {
                bool input_ok_function_gues = false;
                if (
                    Array.IndexOf<string>(trans_memory_.valid, (string)GetResource(712)) >= 0
                    | Array.IndexOf<string>(trans_memory_.valid, (string)GetResource(718)) >= 0
                    | Array.IndexOf<string>(trans_memory_.valid, (string)GetResource(730)) >= 0
                    | Array.IndexOf<string>(trans_memory_.valid, (string)GetResource(724)) >= 0
                    | Array.IndexOf<string>(trans_memory_.valid, (string)GetResource(736)) >= 0
                    | Array.IndexOf<string>(trans_memory_.valid, (string)GetResource(742)) >= 0
                    | Array.IndexOf<string>(trans_memory_.valid, (string)GetResource(748)) >= 0
                    | Array.IndexOf<string>(trans_memory_.valid, (string)GetResource(754)) >= 0
                    | Array.IndexOf<string>(trans_memory_.valid, (string)GetResource(760)) >= 0
                )
                {
                    double value_number;
                    input_ok_function_gues = !double.TryParse(trans_memory_.memory_, out value_number);
                }

                if (input_ok_function_gues)
                {
                    element_function_help.Visibility = Visibility.Visible;
                }
                else
                {
                    element_function_help.Visibility = Visibility.Hidden;
                }

                // Green marks a value for which get_total_used_memory returns a positive count;
                // otherwise the text stays white.
                if (Memory_alluction.get_total_used_memory(trans_memory_) > 0)
                {
                    input_text_function_.Foreground = Brushes.LightGreen;
                }
                else
                {
                    input_text_function_.Foreground = Brushes.White;
                }
            }
            else
            {
                input_text_function_.Foreground = Brushes.Red;
                element_function_help.Visibility = Visibility.Hidden;
            }

            bool input_ok_function_gues_2 = false;
            // For element 241 only the first memory box gets this extra check, and it runs after
            // the colouring above, so it can override green or white.
            if (cell_.element_number == 241 && number_memory == 0)
            {
                string memory_value = trans_memory_.memory_;
                // At least two characters are needed; the part after the first character is parsed
                // as an integer. "X5" gives 5, which is odd and turns red; "X4" keeps its colour.
                // A negative odd value gives a remainder of -1, so it does not match.
                if (memory_value.Length - 1 > 0)
                {
                    int register_number;
                    if (int.TryParse(memory_value.Substring(1, memory_value.Length - 1), out register_number))
                    {
                        input_ok_function_gues_2 = register_number % 2 == 1;
                    }
                }
            }

            if (input_ok_function_gues_2)
            {
                input_text_function_.Foreground = Brushes.Red;
            }
        }

        private void input_register_textbox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Every keystroke reruns the full check, rebuilding the suggestion list and colours.
            chek_input_box_function(sender as TextBox);
        }


        #endregion

        #region Браузер текста и определение переменных

        private void input_register_open_lebel_description_button_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

            // If the event source is not a Button, text_register stays a new TextBox that is not
            // in the window, so the Focus call below goes to it.
            Button button_ = e.Source as Button;
            TextBox text_register = new TextBox();
            if (button_ != null)
            {
                Canvas canvas = button_.Parent as Canvas;
                // The clicked button's canvas Uid indexes the register canvases; Convert.ToInt32
                // throws on a Uid that is not numeric. The second child of that canvas supplies
                // the text saved in reg_label before visible__lablediscription runs.
                int number_re = Convert.ToInt32(canvas.Uid);
                Canvas canvas_register = input_windows_function_stak_reg.Children[number_re] as Canvas;
                TextBox textBox = canvas_register.Children[1] as TextBox;
                reg_label = textBox.Text;
                text_register = textBox;
            }
            visible__lablediscription();
            text_register.Focus();
        }

        /// <summary>
        /// Opens a help file topic whose name is the cell's element number placed between two
        /// resource strings, using Windows Forms Help with no parent control.
        /// </summary>
        private void show_hwlp_element()
        {
            Cell cell_ = new Cell();
            int number_selected = proj_data.pages_project[proj_data.page_selected].cells_selected.Count - 1;
            int column_ = proj_data.pages_project[proj_data.page_selected].cells_selected[number_selected].column_select;
            int row_ = proj_data.pages_project[proj_data.page_selected].cells_selected[number_selected].row_select;
            cell_ = proj_data.pages_project[proj_data.page_selected].rows_page[row_].elements_row[column_];

            int element_number = cell_.element_number;
            // The topic is built as prefix + element number + suffix; an element number of 12
            // becomes prefix + "12" + suffix.
            System.Windows.Forms.Help.ShowHelp(null, (string)GetResource(8050), System.Windows.Forms.HelpNavigator.Topic,
                (string)GetResource(8078) + element_number.ToString() + (string)GetResource(8086));
        }

        /// <summary>
        /// KeyDown fires for any key, so every key press on the help button opens help, as a click
        /// does.
        /// </summary>
        private void input_windows_register_Help_KeyDown(object sender, KeyEventArgs e)
        {
            show_hwlp_element();
        }

        private void input_windows_register_Help_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            show_hwlp_element();
        }

        private void input_windows_register_ok_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ok_input_windows_function_fun();
        }

        /// <summary>
        /// As with the help button, any key press triggers the OK handler, not only Enter.
        /// </summary>
        private void input_windows_register_ok_KeyDown(object sender, KeyEventArgs e)
        {
            ok_input_windows_function_fun();
        }

        #endregion

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Clearing input_kebord means the next load starts with an empty box unless it is set
            // again beforehand.
            input_kebord = "";
        }

        private void windows_Loaded(object sender, RoutedEventArgs e)
        {
            // type_input picks the box: 0 for input_text_element, 1 for output_text_element, 2 for
            // input_register_textbox; any other value leaves focus and text untouched.
            if (type_input == 0)
            {
                input_text_element.Focus();
                if (input_kebord.Length > 0)
                {
                    input_text_element.Text = input_kebord;
                    // Putting the caret at the end lets further typing append to the pre-filled
                    // input_kebord text.
                    input_text_element.CaretIndex = input_text_element.Text.Length;
                }
                else
                {
                    input_text_element.Clear();
                }
            }
            else if (type_input == 1)
            {
                output_text_element.Focus();
                if (input_kebord.Length > 0)
                {
                    output_text_element.Text = input_kebord;
                    output_text_element.CaretIndex = output_text_element.Text.Length;
                }
                else
                {
                    output_text_element.Clear();
                }
            }
            else if (type_input == 2)
            {
                Cell cell_ = new Cell();
                int number_selected = proj_data.pages_project[proj_data.page_selected].cells_selected.Count - 1;
                int column_ = proj_data.pages_project[proj_data.page_selected].cells_selected[number_selected].column_select;
                int row_ = proj_data.pages_project[proj_data.page_selected].cells_selected[number_selected].row_select;
                // The same last-selected-cell lookup as in the check method, with the same
                // empty-selection throw.
                cell_ = proj_data.pages_project[proj_data.page_selected].rows_page[row_].elements_row[column_];

                // Element 219 gets a 500-wide window, a 300-wide box, up to 200 characters and
                // normal casing; other elements keep the box settings defined elsewhere.
                if (cell_.element_number == 219)
                {
                    windows.Width = 500;
                    input_register_textbox.MaxLength = 200;
                    input_register_textbox.CharacterCasing = CharacterCasing.Normal;
                    input_register_textbox.Width = 300;
                }

                input_register_textbox.Focus();
                if (input_kebord.Length > 0)
                {
                    input_register_textbox.Text = input_kebord;
                    input_register_textbox.CaretIndex = input_register_textbox.Text.Length;
                }
                else
                {
                    input_register_textbox.Clear();
                }
            }
        }
    }
}
