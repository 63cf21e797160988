/*
 * Validates the input controls of the cpu_madul_confiq window and reports whether any of them
 * holds a bad value. A single method, chek_inputs_box, checks the fields in a fixed order: the
 * start/count pairs of nine register areas against the limits in vars_main, then the timeout,
 * replay-time and slave-address boxes, then the filter-time rows driven by
 * hardware.cpu_model.Reg_setting, and last the three Ethernet address boxes. Each failing control
 * gets a light red background and each passing one is reset to transparent. The method never
 * returns early, so a single pass marks every bad field.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Web;




using OfficeOpenXml;
using SimpleWifi;
using System.Net.NetworkInformation;


namespace Privitia
{
    /// <summary>
    /// cpu_madul_confiq.xaml 的交互逻辑
    /// </summary>

    #region ##cpu_madul_confiq ##cpu_model_modbus_port_serial_area page

    public partial class cpu_madul_confiq : Window
    {

        /// <summary>
        /// Returns true when at least one present control failed its check, and false when all
        /// present controls passed or none was present. A control whose field reference is null is
        /// skipped and does not affect the result. The method also repaints backgrounds and
        /// rewrites the range labels, so calling it is not free of visible side effects.
        /// </summary>
        private bool chek_inputs_box()
        {

            // Starts as false and is only ever set to true. A later passing block never clears a
            // failure found by an earlier one.
            bool error = false;
            // These two scratch variables are reused by every block below, including the timeout
            // and address checks. Each int.TryParse overwrites them, so no block can rely on a
            // value left by a previous one.
            int start_value = 0;
            int count_value = 0;

            // Passing controls are reset to transparent. This clears a red background left by an
            // earlier failing call once the text becomes valid.
            Brush normal_brush = Brushes.Transparent;
            // Opaque light red (ARGB FF, FF, DC, DC), shared by every failing control in this
            // call.
            Brush error_brush = new SolidColorBrush(Color.FromArgb(0xff, 0xff, 0xdc, 0xdc));

            #region ##chek range values in • MB_Y .• MB_M .• MB_T .• MB_C .• Reg_W .• Reg_D .• Reg_F .• Reg_T .• Reg_C


            //#### MB_Y :
            //#######################################################################
            if (Start_index_MB_Y != null && Count_index_MB_Y != null)
            {
                // The pair passes only when both texts parse as int and the last index, start +
                // count - 1, is below vars_main.max_MB_Y. Example: start 10 and count 5 give a
                // last index of 14, which passes only if max_MB_Y is 15 or more. If the first
                // TryParse fails, the && stops evaluation and the else branch runs.
                if (int.TryParse(Start_index_MB_Y.Text, out start_value) &&
                    int.TryParse(Count_index_MB_Y.Text, out count_value) &&
                    start_value + count_value - 1 < vars_main.max_MB_Y)
                {
                    // Both boxes of the pair are painted together, because a failure cannot tell
                    // which of the two values caused it.
                    Start_index_MB_Y.Background = normal_brush;
                    Count_index_MB_Y.Background = normal_brush;

                    // The label is built from three localized fragments around the first and last
                    // index. With start 10 and count 5, it reads text 1796, then "10", then text
                    // 1804, then "14", then text 1812.
                    if (Count_index_MB_Y_range != null && count_value > 0)
                    {
                        Count_index_MB_Y_range.Content = (string)GetLocalizedText(1796) + start_value.ToString() + (string)GetLocalizedText(1804) + (start_value + count_value - 1).ToString() + (string)GetLocalizedText(1812);
                    }
                    else if (Count_index_MB_Y_range != null)
                    {
                        // A count of 0 (or less) still passes the range test, because start - 1 is
                        // below the limit. There is no range to show, so the label is emptied.
                        Count_index_MB_Y_range.Content = "";
                    }
                }
                else
                {
                    // This path is reached on unparsable text or when the last index reaches or
                    // exceeds the limit. For example, start 10 and count 5 fail when max_MB_Y is
                    // 14.
                    Start_index_MB_Y.Background = error_brush;
                    Count_index_MB_Y.Background = error_brush;

                    if (Count_index_MB_Y_range != null)
                    {
                        // On failure the label shows localized text 0 instead of a range.
                        Count_index_MB_Y_range.Content = GetLocalizedText(0);
                    }
                    // Sets the flag and falls through, so the remaining areas are still checked
                    // and painted.
                    error = true;
                }
            }



            //#### MB_M :
            //#######################################################################
            if (Start_index_MB_M != null && Count_index_MB_M != null)
            {
                // Same test as MB_Y, but against vars_main.max_MB_M and with label fragments 1836
                // and 1844 around the indexes.
                if (int.TryParse(Start_index_MB_M.Text, out start_value) &&
                    int.TryParse(Count_index_MB_M.Text, out count_value) &&
                    start_value + count_value - 1 < vars_main.max_MB_M)
                {
                    Start_index_MB_M.Background = normal_brush;
                    Count_index_MB_M.Background = normal_brush;

                    if (Count_index_MB_M_range != null && count_value > 0)
                    {
                        Count_index_MB_M_range.Content = (string)GetLocalizedText(1836) + start_value.ToString() + (string)GetLocalizedText(1844) + (start_value + count_value - 1).ToString() + (string)GetLocalizedText(1812);
                    }
                    else if (Count_index_MB_M_range != null)
                    {
                        Count_index_MB_M_range.Content = "";
                    }
                }
                else
                {
                    Start_index_MB_M.Background = error_brush;
                    Count_index_MB_M.Background = error_brush;

                    if (Count_index_MB_M_range != null)
                    {
                        Count_index_MB_M_range.Content = GetLocalizedText(0);
                    }
                    error = true;
                }
            }



            //#### MB_T :
            //#######################################################################
            if (Start_index_MB_T != null && Count_index_MB_T != null)
            {
                // Same test against vars_main.max_MB_T, with label fragments 1852 and 1860.
                if (int.TryParse(Start_index_MB_T.Text, out start_value) &&
                    int.TryParse(Count_index_MB_T.Text, out count_value) &&
                    start_value + count_value - 1 < vars_main.max_MB_T)
                {
                    Start_index_MB_T.Background = normal_brush;
                    Count_index_MB_T.Background = normal_brush;

                    if (Count_index_MB_T_range != null && count_value > 0)
                    {
                        Count_index_MB_T_range.Content = (string)GetLocalizedText(1852) + start_value.ToString() + (string)GetLocalizedText(1860) + (start_value + count_value - 1).ToString() + (string)GetLocalizedText(1812);
                    }
                    else if (Count_index_MB_T_range != null)
                    {
                        Count_index_MB_T_range.Content = "";
                    }
                }
                else
                {
                    Start_index_MB_T.Background = error_brush;
                    Count_index_MB_T.Background = error_brush;

                    if (Count_index_MB_T_range != null)
                    {
                        Count_index_MB_T_range.Content = GetLocalizedText(0);
                    }
                    error = true;
                }
            }



            //#### MB_C :
            //#######################################################################
            if (Start_index_MB_C != null && Count_index_MB_C != null)
            {
                // Same test against vars_main.max_MB_C, with label fragments 1868 and 1876.
                if (int.TryParse(Start_index_MB_C.Text, out start_value) &&
                    int.TryParse(Count_index_MB_C.Text, out count_value) &&
                    start_value + count_value - 1 < vars_main.max_MB_C)
                {
                    Start_index_MB_C.Background = normal_brush;
                    Count_index_MB_C.Background = normal_brush;

                    if (Count_index_MB_C_range != null && count_value > 0)
                    {
                        Count_index_MB_C_range.Content = (string)GetLocalizedText(1868) + start_value.ToString() + (string)GetLocalizedText(1876) + (start_value + count_value - 1).ToString() + (string)GetLocalizedText(1812);
                    }
                    else if (Count_index_MB_C_range != null)
                    {
                        Count_index_MB_C_range.Content = "";
                    }
                }
                else
                {
                    Start_index_MB_C.Background = error_brush;
                    Count_index_MB_C.Background = error_brush;

                    if (Count_index_MB_C_range != null)
                    {
                        Count_index_MB_C_range.Content = GetLocalizedText(0);
                    }
                    error = true;
                }
            }



            //#### Reg_W :
            //#######################################################################
            if (Start_index_Reg_W != null && Count_index_Reg_W != null)
            {
                // Same test against vars_main.max_Reg_W, with label fragments 1884 and 1892.
                if (int.TryParse(Start_index_Reg_W.Text, out start_value) &&
                    int.TryParse(Count_index_Reg_W.Text, out count_value) &&
                    start_value + count_value - 1 < vars_main.max_Reg_W)
                {
                    Start_index_Reg_W.Background = normal_brush;
                    Count_index_Reg_W.Background = normal_brush;

                    if (Count_index_Reg_W_range != null && count_value > 0)
                    {
                        Count_index_Reg_W_range.Content = (string)GetLocalizedText(1884) + start_value.ToString() + (string)GetLocalizedText(1892) + (start_value + count_value - 1).ToString() + (string)GetLocalizedText(1812);
                    }
                    else if (Count_index_Reg_W_range != null)
                    {
                        Count_index_Reg_W_range.Content = "";
                    }
                }
                else
                {
                    Start_index_Reg_W.Background = error_brush;
                    Count_index_Reg_W.Background = error_brush;

                    if (Count_index_Reg_W_range != null)
                    {
                        Count_index_Reg_W_range.Content = GetLocalizedText(0);
                    }
                    error = true;
                }
            }



            //#### Reg_D :
            //#######################################################################
            if (Start_index_Reg_D != null && Count_index_Reg_D != null)
            {
                // Same test against vars_main.max_Reg_D, with label fragments 1900 and 1908.
                if (int.TryParse(Start_index_Reg_D.Text, out start_value) &&
                    int.TryParse(Count_index_Reg_D.Text, out count_value) &&
                    start_value + count_value - 1 < vars_main.max_Reg_D)
                {
                    Start_index_Reg_D.Background = normal_brush;
                    Count_index_Reg_D.Background = normal_brush;

                    if (Count_index_Reg_D_range != null && count_value > 0)
                    {
                        Count_index_Reg_D_range.Content = (string)GetLocalizedText(1900) + start_value.ToString() + (string)GetLocalizedText(1908) + (start_value + count_value - 1).ToString() + (string)GetLocalizedText(1812);
                    }
                    else if (Count_index_Reg_D_range != null)
                    {
                        Count_index_Reg_D_range.Content = "";
                    }
                }
                else
                {
                    Start_index_Reg_D.Background = error_brush;
                    Count_index_Reg_D.Background = error_brush;

                    if (Count_index_Reg_D_range != null)
                    {
                        // Unlike the other areas, this failure branch empties the label instead of
                        // showing localized text 0.
                        Count_index_Reg_D_range.Content = "";
                    }
                    error = true;
                }
            }



            //#### Reg_F :
            //#######################################################################
            if (Start_index_Reg_F != null && Count_index_Reg_F != null)
            {
                // Same test against vars_main.max_Reg_F, with label fragments 1916 and 1924.
                if (int.TryParse(Start_index_Reg_F.Text, out start_value) &&
                    int.TryParse(Count_index_Reg_F.Text, out count_value) &&
                    start_value + count_value - 1 < vars_main.max_Reg_F)
                {
                    Start_index_Reg_F.Background = normal_brush;
                    Count_index_Reg_F.Background = normal_brush;

                    if (Count_index_Reg_F_range != null && count_value > 0)
                    {
                        Count_index_Reg_F_range.Content = (string)GetLocalizedText(1916) + start_value.ToString() + (string)GetLocalizedText(1924) + (start_value + count_value - 1).ToString() + (string)GetLocalizedText(1812);
                    }
                    else if (Count_index_Reg_F_range != null)
                    {
                        Count_index_Reg_F_range.Content = "";
                    }
                }
                else
                {
                    Start_index_Reg_F.Background = error_brush;
                    Count_index_Reg_F.Background = error_brush;

                    if (Count_index_Reg_F_range != null)
                    {
                        Count_index_Reg_F_range.Content = GetLocalizedText(0);
                    }
                    error = true;
                }
            }



            //#### Reg_T :
            //#######################################################################
            if (Start_index_Reg_T != null && Count_index_Reg_T != null)
            {
                // Same test against vars_main.max_Reg_T. It builds its label from fragments 1852
                // and 1860, the same ids the MB_T block uses.
                if (int.TryParse(Start_index_Reg_T.Text, out start_value) &&
                    int.TryParse(Count_index_Reg_T.Text, out count_value) &&
                    start_value + count_value - 1 < vars_main.max_Reg_T)
                {
                    Start_index_Reg_T.Background = normal_brush;
                    Count_index_Reg_T.Background = normal_brush;

                    if (Count_index_Reg_T_range != null && count_value > 0)
                    {
                        Count_index_Reg_T_range.Content = (string)GetLocalizedText(1852) + start_value.ToString() + (string)GetLocalizedText(1860) + (start_value + count_value - 1).ToString() + (string)GetLocalizedText(1812);
                    }
                    else if (Count_index_Reg_T_range != null)
                    {
                        Count_index_Reg_T_range.Content = "";
                    }
                }
                else
                {
                    Start_index_Reg_T.Background = error_brush;
                    Count_index_Reg_T.Background = error_brush;

                    if (Count_index_Reg_T_range != null)
                    {
                        Count_index_Reg_T_range.Content = GetLocalizedText(0);
                    }
                    error = true;
                }
            }



            //#### Reg_C :
            //#######################################################################
            if (Start_index_Reg_C != null && Count_index_Reg_C != null)
            {
                // Same test against vars_main.max_Reg_C. It uses fragments 1868 and 1876, the same
                // ids as the MB_C block.
                if (int.TryParse(Start_index_Reg_C.Text, out start_value) &&
                    int.TryParse(Count_index_Reg_C.Text, out count_value) &&
                    start_value + count_value - 1 < vars_main.max_Reg_C)
                {
                    Start_index_Reg_C.Background = normal_brush;
                    Count_index_Reg_C.Background = normal_brush;

                    if (Count_index_Reg_C_range != null && count_value > 0)
                    {
                        Count_index_Reg_C_range.Content = (string)GetLocalizedText(1868) + start_value.ToString() + (string)GetLocalizedText(1876) + (start_value + count_value - 1).ToString() + (string)GetLocalizedText(1812);
                    }
                    else if (Count_index_Reg_C_range != null)
                    {
                        Count_index_Reg_C_range.Content = "";
                    }
                }
                else
                {
                    Start_index_Reg_C.Background = error_brush;
                    Count_index_Reg_C.Background = error_brush;

                    if (Count_index_Reg_C_range != null)
                    {
                        Count_index_Reg_C_range.Content = GetLocalizedText(0);
                    }
                    error = true;
                }
            }
            #endregion





            //##################################################################################################################################################################################   
            #region ##chek text in timeouts, replay times and slave address text boxes :


            // timeouts____<catagory> :
            //##################################################################################
            if (timeout0 != null)
            {
                // timeout0 and timeout1 accept whole numbers from 1 to 20000 inclusive. Text that
                // is empty, non-numeric or outside that span fails. start_value is reused here
                // only as a parse target.
                if (int.TryParse(timeout0.Text, out start_value) && start_value >= 1 && start_value <= 20000)
                {
                    timeout0.Background = normal_brush;
                }
                else
                {
                    timeout0.Background = error_brush;
                    error = true;
                }
            }

            if (timeout1 != null)
            {
                if (int.TryParse(timeout1.Text, out start_value) && start_value >= 1 && start_value <= 20000)
                {
                    timeout1.Background = normal_brush;
                }
                else
                {
                    timeout1.Background = error_brush;
                    error = true;
                }
            }

            if (timeout2 != null)
            {
                // timeout2, timeout3 and timeout4 have a higher floor than timeout0 and timeout1.
                // They accept 10 to 20000, so a value of 5 passes in timeout0 but fails here.
                if (int.TryParse(timeout2.Text, out start_value) && start_value >= 10 && start_value <= 20000)
                {
                    timeout2.Background = normal_brush;
                }
                else
                {
                    timeout2.Background = error_brush;
                    error = true;
                }
            }

            if (timeout3 != null)
            {
                if (int.TryParse(timeout3.Text, out start_value) && start_value >= 10 && start_value <= 20000)
                {
                    timeout3.Background = normal_brush;
                }
                else
                {
                    timeout3.Background = error_brush;
                    error = true;
                }
            }

            if (timeout4 != null)
            {
                if (int.TryParse(timeout4.Text, out start_value) && start_value >= 10 && start_value <= 20000)
                {
                    timeout4.Background = normal_brush;
                }
                else
                {
                    timeout4.Background = error_brush;
                    error = true;
                }
            }



            // replaytime____<catagory> :
            //##################################################################################
            if (replaytime0 != null)
            {
                // All five replay-time boxes share the range 1 to 20000 inclusive.
                if (int.TryParse(replaytime0.Text, out start_value) && start_value >= 1 && start_value <= 20000)
                {
                    replaytime0.Background = normal_brush;
                }
                else
                {
                    replaytime0.Background = error_brush;
                    error = true;
                }
            }

            if (replaytime1 != null)
            {
                if (int.TryParse(replaytime1.Text, out start_value) && start_value >= 1 && start_value <= 20000)
                {
                    replaytime1.Background = normal_brush;
                }
                else
                {
                    replaytime1.Background = error_brush;
                    error = true;
                }
            }

            if (replaytime2 != null)
            {
                if (int.TryParse(replaytime2.Text, out start_value) && start_value >= 1 && start_value <= 20000)
                {
                    replaytime2.Background = normal_brush;
                }
                else
                {
                    replaytime2.Background = error_brush;
                    error = true;
                }
            }

            if (replaytime3 != null)
            {
                if (int.TryParse(replaytime3.Text, out start_value) && start_value >= 1 && start_value <= 20000)
                {
                    replaytime3.Background = normal_brush;
                }
                else
                {
                    replaytime3.Background = error_brush;
                    error = true;
                }
            }

            if (replaytime4 != null)
            {
                if (int.TryParse(replaytime4.Text, out start_value) && start_value >= 1 && start_value <= 20000)
                {
                    replaytime4.Background = normal_brush;
                }
                else
                {
                    replaytime4.Background = error_brush;
                    error = true;
                }
            }



            // slave address : 1 ~ 255
            //##################################################################################
            if (adres_slave != null)
            {
                // Accepts 1 to 255. Both 0 and 256 fail.
                if (int.TryParse(adres_slave.Text, out start_value) && start_value > 0 && start_value <= 255)
                {
                    adres_slave.Background = normal_brush;
                }
                else
                {
                    adres_slave.Background = error_brush;
                    error = true;
                }
            }

            #endregion





            //##################################################################################################################################################################################   
            #region ##chek text in filter time text boxes  :

            // all Reg_filter_time_text :
            //##################################################################################
            if (stak_all_inputs_filter_time != null &&
                stak_all_inputs_filter_time.Children.Count >= hardware.cpu_model.Reg_setting.Count)
            {
                // Runs only when the panel holds at least one row per Reg_setting entry. Otherwise
                // the whole filter-time section is skipped. Rows beyond Reg_setting.Count are left
                // untouched, and row index matches the Reg_setting index.
                for (int index = 0;
                        index < hardware.cpu_model.Reg_setting.Count;
                            index++)
                {
                    // Each of the first Reg_setting.Count children is expected to be a StackPanel;
                    // its visibility is set without a null check.
                    var row_panel = stak_all_inputs_filter_time.Children[index] as StackPanel;
                    // As a side effect of validation, every checked row is made visible.
                    row_panel.Visibility = System.Windows.Visibility.Visible;

                    // The filter-time TextBox is taken from child position 1 of the row. A row
                    // whose second child is not a TextBox is skipped silently.
                    var filter_time_textbox = row_panel.Children[1] as TextBox;

                    if (filter_time_textbox != null)
                    {
                        // The accepted range belongs to each Reg_setting entry, so this method
                        // holds no limits of its own for filter times. The entry's
                        // chek_valid_range gets the raw text and decides.
                        if (hardware.cpu_model.Reg_setting[index].chek_valid_range(filter_time_textbox.Text))
                        {
                            filter_time_textbox.Background = normal_brush;
                        }
                        else
                        {
                            filter_time_textbox.Background = error_brush;
                            error = true;
                        }
                    }
                }
            }

            #endregion





            //##################################################################################################################################################################################   
            #region ###Ethernet_only_ip_address :            

            if (Ethernet_ip != null)
            {
                // Holds up to four pieces of the address text. Slots that are never filled stay
                // null.
                string[] parts_ip = new string[4];
                int part_index = 0;
                int part_start = 0;

                // The loop splits the text on the separator returned by GetLocalizedText(1932).
                // Example with separator S and text "10S0S0S1" (8 characters): i=2 stores "10",
                // i=4 stores "0", i=6 stores "0", and i=7, the last character, stores "1". That
                // fills all four slots.
                for (int i = 0; i < Ethernet_ip.Text.Length; i++)
                {
                    // A piece ends either at a separator or at the last character. The last
                    // character is treated as an end even when it is not a separator, so the final
                    // piece is always captured.
                    if (Ethernet_ip.Text.Substring(i, 1) == (string)GetLocalizedText(1932) | i == Ethernet_ip.Text.Length - 1)
                    {
                        // Reaching a fifth piece end means the text has more than four parts.
                        // Emptying slot 0 makes the parse loop below fail, and the split stops.
                        if (part_index == parts_ip.Length)
                        {
                            // more than four parts : the address is not valid
                            parts_ip[0] = "";
                            break;
                        }

                        // Takes the text between the previous separator and the current position,
                        // excluding the character at i.
                        parts_ip[part_index] = Ethernet_ip.Text.Substring(part_start, i - part_start);

                        if (i == Ethernet_ip.Text.Length - 1)
                        {
                            // At the last character, the piece is taken through the end of the
                            // text, so the final digit is included. For a one-character text "7",
                            // slot 0 first gets "" and is then replaced by "7".
                            parts_ip[part_index] = Ethernet_ip.Text.Substring(part_start, Ethernet_ip.Text.Length - part_start);
                        }

                        part_index++;
                        // The next piece starts just after the character that closed this one.
                        part_start = i + 1;
                    }
                }

                // IP address text box background :
                Ethernet_ip.Background = normal_brush;

                // The address passes only if all four slots parse as int. A text with fewer than
                // four parts leaves null slots, and int.TryParse returns false for null. So empty
                // text, or text without three separators, is flagged.
                int part_value;
                for (int i = 0; i < 4; i++)
                {
                    // The first slot that fails paints the box and stops the loop, so the box is
                    // marked once however many slots are bad.
                    if (!int.TryParse(parts_ip[i], out part_value))
                    {
                        error = true;
                        Ethernet_ip.Background = error_brush;
                        break;
                    }
                }
            }
            #endregion



            #region ###Ethernet_only_subnetmasck_address :

            // The subnet mask box is split and checked exactly like the IP box, using the same
            // separator text and the same four-slot rule.
            if (Ethernet_subnetmasck != null)
            {
                string[] parts_subnetmasck = new string[4];
                int part_index = 0;
                int part_start = 0;

                for (int i = 0; i < Ethernet_subnetmasck.Text.Length; i++)
                {
                    // As for the IP box, the last character always closes a piece, and a fifth
                    // piece empties slot 0 so the check fails.
                    if (Ethernet_subnetmasck.Text.Substring(i, 1) == (string)GetLocalizedText(1932) | i == Ethernet_subnetmasck.Text.Length - 1)
                    {
                        if (part_index == parts_subnetmasck.Length)
                        {
                            // more than four parts : the mask is not valid
                            parts_subnetmasck[0] = "";
                            break;
                        }

                        parts_subnetmasck[part_index] = Ethernet_subnetmasck.Text.Substring(part_start, i - part_start);

                        if (i == Ethernet_subnetmasck.Text.Length - 1)
                        {
                            parts_subnetmasck[part_index] = Ethernet_subnetmasck.Text.Substring(part_start, Ethernet_subnetmasck.Text.Length - part_start);
                        }

                        part_index++;
                        part_start = i + 1;
                    }
                }

                // subnetmask text box background :
                Ethernet_subnetmasck.Background = normal_brush;

                int part_value;
                for (int i = 0; i < 4; i++)
                {
                    // The mask passes only if all four slots parse as int. A null slot left by a
                    // short mask also fails here.
                    if (!int.TryParse(parts_subnetmasck[i], out part_value))
                    {
                        error = true;
                        Ethernet_subnetmasck.Background = error_brush;
                        break;
                    }
                }
            }

            #endregion



            #region ###Ethernet_only_gateway_address :

            // The gateway box follows the same split-and-parse rule as the IP and mask boxes.
            if (Ethernet_gateway != null)
            {
                string[] parts_gateway = new string[4];
                int part_index = 0;
                int part_start = 0;

                for (int i = 0; i < Ethernet_gateway.Text.Length; i++)
                {
                    // Pieces end at the localized separator or at the last character of the
                    // gateway text.
                    if (Ethernet_gateway.Text.Substring(i, 1) == (string)GetLocalizedText(1932) | i == Ethernet_gateway.Text.Length - 1)
                    {
                        if (part_index == parts_gateway.Length)
                        {
                            // more than four parts : the gateway is not valid
                            parts_gateway[0] = "";
                            break;
                        }

                        parts_gateway[part_index] = Ethernet_gateway.Text.Substring(part_start, i - part_start);

                        if (i == Ethernet_gateway.Text.Length - 1)
                        {
                            parts_gateway[part_index] = Ethernet_gateway.Text.Substring(part_start, Ethernet_gateway.Text.Length - part_start);
                        }

                        part_index++;
                        part_start = i + 1;
                    }
                }

                //Ethernet gateway text box background
                Ethernet_gateway.Background = normal_brush;

                int part_value;
                for (int i = 0; i < 4; i++)
                {
                    // The gateway fails on the first of its four slots that is null, empty or not
                    // an int.
                    if (!int.TryParse(parts_gateway[i], out part_value))
                    {
                        error = true;
                        Ethernet_gateway.Background = error_brush;
                        break;
                    }
                }
            }

            #endregion

            // True means at least one field in any section failed in this call. The painted
            // backgrounds show which fields they were.
            return error;
        }
    }

    #endregion




}
