/*
 * Opens a modal label-and-description window beside this one, preselecting a register taken from
 * whichever of three panels is visible. The source text is the input text box, the output text
 * box, or the reg_label field for the function panel. Each branch looks that text up as a tag in
 * proj_data. A found tag yields its registry number, prefixed with its Variable text when that is
 * "一般変数". Text that is not a tag is passed through unchanged.
 */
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
            // Hides all three search lists and closes their popups before the dialog is shown.
            listbox_search.Visibility = System.Windows.Visibility.Hidden;
            input_popup.IsOpen = false;
            output_listbox_search.Visibility = System.Windows.Visibility.Hidden;
            output_popup.IsOpen = false;
            fun_listbox_search.Visibility = System.Windows.Visibility.Hidden;
            fun_popup.IsOpen = false;

            label_and_description_windows label_and_description_windows = new label_and_description_windows();

            // Only the first visible panel in this order is used; if none is visible, the dialog
            // opens with window_x, window_y and reg_select left unset.
            if (input_windows_element.Visibility == System.Windows.Visibility.Visible)
            {
                int tag_num;

                // Puts the dialog against this window's right edge; for example, Left 100.6 and
                // ActualWidth 400.7 give x = 100 + 400 = 500, since each part is truncated
                // separately.
                label_and_description_windows.window_x = (int)windows.Left + (int)windows.ActualWidth;
                label_and_description_windows.window_y = (int)windows.Top;

                Memory memory = new Memory();
                // A non-negative result is the index of the matching tag in proj_data.tags; a
                // negative one means no tag matched.
                tag_num = memory.check_tag_exist(input_text_element.Text, proj_data);

                if (tag_num >= 0)
                {
                    if (proj_data.tags[tag_num].Variable == "一般変数")
                    {
                        // For a tag with Variable "一般変数" and registry number "12", this gives
                        // "一般変数12".
                        memory.memory_ = string.Concat(proj_data.tags[tag_num].Variable, proj_data.tags[tag_num].Registry_number);
                    }
                    else
                    {
                        memory.memory_ = proj_data.tags[tag_num].Registry_number;
                    }
                }
                else
                {
                    // No tag matched, so the typed text itself is treated as the register.
                    memory.memory_ = input_text_element.Text;
                }
                label_and_description_windows.reg_select = memory.memory_;
            }
            else if (output_windows_element.Visibility == System.Windows.Visibility.Visible)
            {
                int tag_num;

                label_and_description_windows.window_x = (int)windows.Left + (int)windows.ActualWidth;
                label_and_description_windows.window_y = (int)windows.Top;

                Memory memory = new Memory();
                tag_num = memory.check_tag_exist(output_text_element.Text, proj_data);
                if (tag_num >= 0)
                {
                    if (proj_data.tags[tag_num].Variable == "一般変数")
                    {
                        memory.memory_ = string.Concat(proj_data.tags[tag_num].Variable, proj_data.tags[tag_num].Registry_number);
                    }
                    else
                    {
                        memory.memory_ = proj_data.tags[tag_num].Registry_number;
                    }
                }
                else
                {
                    memory.memory_ = output_text_element.Text;
                }
                label_and_description_windows.reg_select = memory.memory_;
            }
            else if (input_windows_function.Visibility == System.Windows.Visibility.Visible)
            {
                int tag_num;

                label_and_description_windows.window_x = (int)windows.Left + (int)windows.ActualWidth;
                label_and_description_windows.window_y = (int)windows.Top;

                Memory memory = new Memory();
                // The function panel takes its source from the reg_label field instead of a text
                // box.
                tag_num = memory.check_tag_exist(reg_label, proj_data);

                if (tag_num >= 0)
                {
                    if (proj_data.tags[tag_num].Variable == "一般変数")
                    {
                        memory.memory_ = string.Concat(proj_data.tags[tag_num].Variable, proj_data.tags[tag_num].Registry_number);
                    }
                    else
                    {
                        memory.memory_ = proj_data.tags[tag_num].Registry_number;
                    }
                }
                else
                {
                    memory.memory_ = reg_label;
                }
                label_and_description_windows.reg_select = memory.memory_;
            }

            // With this window as owner, ShowDialog blocks until the dialog closes.
            label_and_description_windows.Owner = this;
            label_and_description_windows.ShowDialog();
        }
    }
}
