using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Privitia
{
    public partial class input_value_element : Window
    {

        #region Проверка поля ввода

        private void chek_input_box_function(TextBox input_text_function_)
        {
            Cell cell_ = new Cell();
            int number_selected = proj_data.pages_project[GetPageSelected(proj_data)].cells_selected.Count - 1;
            int column_ = GetColumnSelect(proj_data.pages_project[GetPageSelected(proj_data)].cells_selected[number_selected]);
            int row_ = proj_data.pages_project[proj_data.page_selected].cells_selected[number_selected].row_select;
            cell_ = proj_data.pages_project[GetPageSelected(proj_data)].rows_page[row_].elements_row[column_];

            Memory memory_ = new Memory();
            Canvas canvas_input_windows = input_text_function_.Parent as Canvas;
            string selected_text = canvas_input_windows.Uid;

            int number_memory = 0;
            int parsed_number;
            if (int.TryParse(selected_text, out parsed_number))
            {
                number_memory = parsed_number;
            }
            memory_ = (Memory)DeepCopyMemory(cell_.memory[number_memory]);

            Memory trans_memory_ = new Memory();
            trans_memory_ = (Memory)CloneMemory(memory_);
            SetMemoryValue(trans_memory_, input_text_function_.Text);

            label_search = fun_tools.get_search_label(input_text_function_.Text, proj_data, (string[])GetMemoryValid(trans_memory_));
            tag_search = fun_tools.get_search_tag(input_text_function_.Text, proj_data, (string[])GetMemoryValid(trans_memory_));

            int coord_y = number_memory * 30 + (int)input_text_function_.ActualHeight + 30;
            int coord_x = (int)Canvas.GetLeft(input_text_function_);
            Canvas.SetTop(fun_stack_listbox_search, coord_y);
            Canvas.SetLeft(fun_stack_listbox_search, coord_x);
            fun_listbox_search.Items.Clear();

            for (int gr = 0; gr < CountTags(label_search); gr++)
            {
                ListBoxItem lis_function = new ListBoxItem();
                lis_function.Content = label_search[gr].Name + (string)GetResource(5210) + (string)GetTagLabel(label_search[gr]);
                lis_function.Uid = (string)GetTagName(label_search[gr]);
                PropertyWriter.b8(lis_function, ResourceLookup.b8(ResourceLookup.UHj), PropertyWriter.z8P);
                PropertySetter.b8(lis_function, ResourceValueLookup.b8(ResourceValueLookup.FHv), PropertySetter.eHy);
                fun_listbox_search.Items.Add(lis_function);
                if (gr > 5)
                {
                    break;
                }
            }

            for (int tg = 0; tg < CountTags(tag_search); tg++)
            {
                ListBoxItem lis_tag = new ListBoxItem();
                lis_tag.Content = (string)GetTagName(tag_search[tg]) + (string)GetResource(5210) + (string)GetTagValue(tag_search[tg]);
                lis_tag.Uid = (string)GetTagName(tag_search[tg]);
                PropertyWriter.b8(lis_tag, ResourceLookup.b8(ResourceLookup.BHM), PropertyWriter.z8P);
                PropertySetter.b8(lis_tag, ResourceValueLookup.b8(ResourceValueLookup.FHv), PropertySetter.eHy);
                fun_listbox_search.Items.Add(lis_tag);
                if (tg > 5)
                {
                    break;
                }
            }

            if (fun_listbox_search.Items.Count > 0)
            {
                fun_popup.PlacementTarget = input_text_function_;
                fun_popup.IsOpen = true;
                fun_listbox_search.Visibility = Visibility.Visible;
            }

            int tag_index = CheckTagExist(trans_memory_, input_text_function_.Text, proj_data);
            if (tag_index >= 0)
            {
                if (proj_data.tags[tag_index].Variable == (string)GetResource(7796))
                {
                    SetMemoryValue(trans_memory_, (string)GetRegistryVariable(proj_data.tags[tag_index]) + proj_data.tags[tag_index].Registry_number);
                }
                else
                {
                    SetMemoryValue(trans_memory_, GetRegistryNumber(proj_data.tags[tag_index]));
                }
            }

            Button element_function_help = canvas_input_windows.Children[2] as Button;

            if (IsValidRange(trans_memory_, GetMemoryValue(trans_memory_)))
            {
                bool input_ok_function_gues = false;
                if (
                    Array.IndexOf<string>((string[])GetMemoryValid(trans_memory_), (string)GetResource(712)) >= 0
                    | Array.IndexOf<string>((string[])GetMemoryValid(trans_memory_), (string)GetResource(718)) >= 0
                    | Array.IndexOf<string>((string[])GetMemoryValid(trans_memory_), (string)GetResource(730)) >= 0
                    | Array.IndexOf<string>((string[])GetMemoryValid(trans_memory_), (string)GetResource(724)) >= 0
                    | Array.IndexOf<string>((string[])GetMemoryValid(trans_memory_), (string)GetResource(736)) >= 0
                    | Array.IndexOf<string>(trans_memory_.valid, (string)GetResource(742)) >= 0
                    | Array.IndexOf<string>((string[])GetMemoryValid(trans_memory_), (string)GetResource(748)) >= 0
                    | Array.IndexOf<string>(trans_memory_.valid, (string)GetResource(754)) >= 0
                    | Array.IndexOf<string>((string[])GetMemoryValid(trans_memory_), (string)GetResource(760)) >= 0
                )
                {
                    double value_number;
                    input_ok_function_gues = !double.TryParse((string)GetMemoryValue(trans_memory_), out value_number);
                }

                if (input_ok_function_gues)
                {
                    element_function_help.Visibility = Visibility.Visible;
                }
                else
                {
                    element_function_help.Visibility = Visibility.Hidden;
                }

                if (GetTotalUsedMemory(trans_memory_) > 0)
                {
                    PropertyWriter.b8(input_text_function_, ResourceLookup.b8(ResourceLookup.OHx), PropertyWriter.z8P);
                }
                else
                {
                    PropertyWriter.b8(input_text_function_, ResourceLookup.b8(ResourceLookup.Vk5), PropertyWriter.z8P);
                }
            }
            else
            {
                PropertyWriter.b8(input_text_function_, ResourceLookup.b8(ResourceLookup.lkY), PropertyWriter.z8P);
                element_function_help.Visibility = Visibility.Hidden;
            }

            bool input_ok_function_gues_2 = false;
            if (GetCellElementNumber(cell_) == 241 && number_memory == 0)
            {
                string memory_value = (string)GetMemoryValue(trans_memory_);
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
                PropertyWriter.b8(input_text_function_, ResourceLookup.b8(ResourceLookup.lkY), PropertyWriter.z8P);
            }
        }

        private void input_register_textbox_TextChanged(object sender, TextChangedEventArgs e)
        {
            chek_input_box_function(sender as TextBox);
        }


        #endregion

        #region Браузер текста и определение переменных

        private void input_register_open_lebel_description_button_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

            Button button_ = e.Source as Button;
            TextBox text_register = new TextBox();
            if (button_ != null)
            {
                Canvas canvas = button_.Parent as Canvas;
                int number_re = Convert.ToInt32(canvas.Uid);
                Canvas canvas_register = input_windows_function_stak_reg.Children[number_re] as Canvas;
                TextBox textBox = canvas_register.Children[1] as TextBox;
                reg_label = textBox.Text;
                text_register = textBox;
            }
            visible__lablediscription();
            text_register.Focus();
        }

        private void show_hwlp_element()
        {
            Cell cell_ = new Cell();
            int number_selected = CountRows(proj_data.pages_project[GetPageSelected(proj_data)].cells_selected) - 1;
            int column_ = GetColumnSelect(proj_data.pages_project[GetPageSelected(proj_data)].cells_selected[number_selected]);
            int row_ = GetRowSelect(proj_data.pages_project[proj_data.page_selected].cells_selected[number_selected]);
            cell_ = proj_data.pages_project[GetPageSelected(proj_data)].rows_page[row_].elements_row[column_];

            int element_number = cell_.element_number;
            System.Windows.Forms.Help.ShowHelp(null, (string)GetResource(8050), System.Windows.Forms.HelpNavigator.Topic,
                (string)GetResource(8078) + element_number.ToString() + (string)GetResource(8086));
        }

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

        private void input_windows_register_ok_KeyDown(object sender, KeyEventArgs e)
        {
            ok_input_windows_function_fun();
        }

        #endregion

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            input_kebord = "";
        }

        private void windows_Loaded(object sender, RoutedEventArgs e)
        {
            if (type_input == 0)
            {
                input_text_element.Focus();
                if (input_kebord.Length > 0)
                {
                    input_text_element.Text = input_kebord;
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
                int number_selected = CountRows(proj_data.pages_project[GetPageSelected(proj_data)].cells_selected) - 1;
                int column_ = GetColumnSelect(proj_data.pages_project[proj_data.page_selected].cells_selected[number_selected]);
                int row_ = GetRowSelect(proj_data.pages_project[GetPageSelected(proj_data)].cells_selected[number_selected]);
                cell_ = proj_data.pages_project[GetPageSelected(proj_data)].rows_page[row_].elements_row[column_];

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
