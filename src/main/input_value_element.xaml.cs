using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Timers;

namespace Privitia
{
    public partial class input_value_element : Window
    {
        public void visible__lablediscription()
        {
            listbox_search.Visibility = System.Windows.Visibility.Hidden;
            input_popup.IsOpen = false;
            output_listbox_search.Visibility = System.Windows.Visibility.Hidden;
            output_popup.IsOpen = false;
            fun_listbox_search.Visibility = System.Windows.Visibility.Hidden;
            fun_popup.IsOpen = false;

            label_and_description_windows label_and_description_windows = new label_and_description_windows();

            if (input_windows_element.Visibility == System.Windows.Visibility.Visible)
            {
                int tag_num;

                SetWindowX(label_and_description_windows, (int)windows.Left + (int)windows.ActualWidth);
                label_and_description_windows.window_y = (int)windows.Top;

                Memory memory = new Memory();
                tag_num = CheckTagExist(memory, input_text_element.Text, proj_data);

                if (tag_num >= 0)
                {
                    if (proj_data.tags[tag_num].Variable == "一般変数")
                    {
                        SetMemoryValue(memory, TagFormatter.Combine((string)GetRegistryVariable(proj_data.tags[tag_num]), (string)GetRegistryNumber(proj_data.tags[tag_num]), TagFormatter.Instance1));
                    }
                    else
                    {
                        SetMemoryValue(memory, proj_data.tags[tag_num].Registry_number);
                    }
                }
                else
                {
                    memory.memory_ = input_text_element.Text;
                }
                label_and_description_windows.reg_select = (string)GetMemoryValue(memory);
            }
            else if (output_windows_element.Visibility == System.Windows.Visibility.Visible)
            {
                int tag_num;

                label_and_description_windows.window_x = (int)windows.Left + (int)windows.ActualWidth;
                SetWindowY(label_and_description_windows, (int)windows.Top);

                Memory memory = new Memory();
                tag_num = memory.check_tag_exist(output_text_element.Text, proj_data);
                if (tag_num >= 0)
                {
                    if ((string)GetRegistryVariable(proj_data.tags[tag_num]) == "一般変数")
                    {
                        SetMemoryValue(memory, TagFormatter.Combine((string)GetRegistryVariable(proj_data.tags[tag_num]), (string)GetRegistryNumber(proj_data.tags[tag_num]), TagFormatter.Instance1));
                    }
                    else
                    {
                        memory.memory_ = (string)GetRegistryNumber(proj_data.tags[tag_num]);
                    }
                }
                else
                {
                    memory.memory_ = output_text_element.Text;
                }
                label_and_description_windows.reg_select = (string)GetMemoryValue(memory);
            }
            else if (input_windows_function.Visibility == System.Windows.Visibility.Visible)
            {
                int tag_num;

                SetWindowX(label_and_description_windows, (int)windows.Left + (int)windows.ActualWidth);
                label_and_description_windows.window_y = (int)windows.Top;

                Memory memory = new Memory();
                tag_num = CheckTagExist(memory, reg_label, proj_data);

                if (tag_num >= 0)
                {
                    if ((string)GetRegistryVariable(proj_data.tags[tag_num]) == "一般変数")
                    {
                        SetMemoryValue(memory, TagFormatter.Combine((string)GetRegistryVariable(proj_data.tags[tag_num]), (string)GetRegistryNumber(proj_data.tags[tag_num]), TagFormatter.Instance1));
                    }
                    else
                    {
                        memory.memory_ = (string)GetRegistryNumber(proj_data.tags[tag_num]);
                    }
                }
                else
                {
                    SetMemoryValue(memory, reg_label);
                }
                SetRegSelect(label_and_description_windows, GetMemoryValue(memory));
            }

            DialogOpener.Open(label_and_description_windows, this, DialogOpener.Instance);
            WindowCommand.Register(label_and_description_windows, WindowCommand.ObjectKey);
        }
    }
}
