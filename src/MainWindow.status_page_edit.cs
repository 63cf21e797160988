/*
 * Handles edits in the main window's status-page grid, where each text box's Uid holds its row
 * number. The first total_row_status_page rows hold memory addresses and the next as many hold
 * values for those addresses. Pressing Enter commits a box through state_page_change_value. For an
 * address row it stores one address or a range into the selected page's memory and view_seting
 * arrays; for a value row it writes the value to the address in the matching row. After every
 * commit, and whenever another page is selected, loading_statuse_pages redraws the grid from the
 * project data.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Privitia
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Commits one grid box and decides its role from its Uid: rows below total_row_status_page
        /// are address boxes, and rows below twice that are value boxes.
        /// </summary>
        public void state_page_change_value(TextBox text_box)
        {
            Memory mem = new Memory();
            int row = 0;

            if (int.TryParse(text_box.Uid, out row))
            {
                int page = list_statuse_pages.SelectedIndex;
                // r maps a value row back to its address row; with 20 rows per page, value row 23
                // gives r = 3. Only the value branch uses it.
                int r = row;
                if (row < project_data.total_row_status_page * 2)
                    r = row - project_data.total_row_status_page;

                if (row < project_data.total_row_status_page)
                {
                    //to know literal charecters
                    mem.valid = new string[] { "X", "Y", "M", "S", "T", "C", "W", "D", "F", "WX", "WY", "WM", "WS" };

                    // A space marks a range entered as "first last", such as "X0 X7".
                    int space = text_box.Text.IndexOf(" ");
                    string first = text_box.Text;
                    string last = text_box.Text;
                    if (space > 0)
                    {
                        first = first.Substring(0, space).Trim();
                        last = last.Substring(space + 1, last.Length - space - 1).Trim();
                    }

                    if (space > 0 && CheckValidRange(mem, first) && CheckValidRange(mem, last) && CountStatusPages(proj_data.status_pages) > 0)
                    {
                        int digit;
                        first = first.ToUpper();
                        last = last.ToUpper();

                        string first_number = first.Substring(1, first.Length - 1);
                        string first_prefix = first.Substring(0, 1);
                        // The prefix has two letters when the second character is not a digit:
                        // "WX10" splits into "WX" and 10, while "X10" splits into "X" and 10.
                        if (first.Length > 2 && !int.TryParse(first.Substring(1, 1), out digit))
                        {
                            first_number = first.Substring(2, first.Length - 2);
                            first_prefix = first.Substring(0, 2);
                        }
                        int start = int.Parse(first_number);

                        string last_number = last.Substring(1, last.Length - 1);
                        string last_prefix = last.Substring(0, 1);
                        if (last.Length > 2 && !int.TryParse(last.Substring(1, 1), out digit))
                        {
                            last_number = last.Substring(2, last.Length - 2);
                            last_prefix = last.Substring(0, 2);
                        }
                        int end = int.Parse(last_number);

                        // In an ascending range, "X0 X7" entered in row 3 writes X0 through X7
                        // into rows 3 to 10. Any addresses that would fall past the page's last
                        // address row are dropped by the break.
                        if (end - start > 0)
                        {
                            for (int i = 0; i <= end - start; i++)
                            {
                                if (row + i >= project_data.total_row_status_page)
                                    break;
                                proj_data.status_pages[list_statuse_pages.SelectedIndex].memory[row + i] = first_prefix + (start + i);
                                // view_seting 0 marks a row as holding an address; the empty-input
                                // branch sets -1 instead.
                                proj_data.status_pages[list_statuse_pages.SelectedIndex].view_seting[row + i] = 0;
                            }
                            // The box keeps only the first address; the rows filled after it show
                            // up when the grid reloads at the end.
                            text_box.Text = first;
                            Keyboard.ClearFocus();
                        }
                        else if (start - end > 0)
                        {
                            // A descending range counts down from start using the last prefix, so
                            // "WX10 WX5" fills six rows, WX10 down to WX5.
                            for (int i = 0; i <= start - end; i++)
                            {
                                if (row + i >= project_data.total_row_status_page)
                                    break;
                                proj_data.status_pages[list_statuse_pages.SelectedIndex].memory[row + i] = last_prefix + (start - i);
                                proj_data.status_pages[list_statuse_pages.SelectedIndex].view_seting[row + i] = 0;
                            }
                        }
                        else
                        {
                            // When both ends are equal, the whole trimmed text, passed through
                            // delete_number_zeros, is stored in this row only, and focus moves to
                            // the next address box.
                            text_box.Text = fun_tools.delete_number_zeros(text_box.Text.Trim());
                            proj_data.status_pages[list_statuse_pages.SelectedIndex].memory[row] = text_box.Text;
                            proj_data.status_pages[list_statuse_pages.SelectedIndex].view_seting[row] = 0;
                            if (project_data.total_row_status_page > row + 1)
                                status_pages.Children[row + 1].Focus();
                        }
                    }
                    else if (CheckValidRange(mem, text_box.Text) && CountStatusPages(proj_data.status_pages) > 0)
                    {
                        // A single valid address is stored upper-cased, and focus moves on so
                        // addresses can be typed row after row.
                        text_box.Text = text_box.Text.Trim().ToUpper();
                        proj_data.status_pages[list_statuse_pages.SelectedIndex].memory[row] = text_box.Text;
                        proj_data.status_pages[list_statuse_pages.SelectedIndex].view_seting[row] = 0;
                        if (project_data.total_row_status_page > row + 1)
                            status_pages.Children[row + 1].Focus();
                    }
                    else if (text_box.Text.Length == 0)
                    {
                        // Clearing a box empties its memory entry and sets its view_seting to -1.
                        text_box.Text = "";
                        proj_data.status_pages[list_statuse_pages.SelectedIndex].memory[row] = text_box.Text;
                        proj_data.status_pages[list_statuse_pages.SelectedIndex].view_seting[row] = -1;
                    }
                    else
                    {
                        text_box.Text = "";
                        MessageBox.Show("Invalid value");
                    }
                }
                else if (row < project_data.total_row_status_page * 2)
                {
                    // The address for this value row is the box total_row_status_page positions
                    // earlier in status_pages.Children, so the address boxes must come first in
                    // that panel.
                    TextBox address_box = status_pages.Children[row - project_data.total_row_status_page] as TextBox;

                    //to know literal charecters
                    string[] valid = new string[] { "X", "Y", "M", "S", "T", "C", "W", "D", "F", "WX", "WY", "WM", "WS" };
                    mem.valid = valid;

                    if (CheckValidRange(mem, address_box.Text))
                        mem.memory_ = address_box.Text;
                    else
                        mem.memory_ = null;

                    // The row's view_seting is passed to Set_value together with the typed text.
                    int value = proj_data.status_pages[page].view_seting[r];

                    bool written = false;
                    // Set_value runs only when get_reg_mb recognises the address, and its string
                    // form is used as the section name.
                    if (Memory_alluction.get_reg_mb(mem.memory_) != null)
                        written = Memory_alluction.Set_value(mem, text_box.Text, Memory_alluction.get_reg_mb(mem.memory_).ToString(), value);

                    if (!written)
                    {
                        text_box.Text = "";
                        MessageBox.Show("Invalid value");
                    }
                    else
                    {
                        mem.valid = valid;
                        // When online, the write is queued in write_list under the "Port" section;
                        // otherwise it is applied at once only if simulation is enabled.
                        if (IsOnlineRunning())
                            MainWindow.write_list.Add(new memory_and_value { MemoryBuffer = mem, value = text_box.Text, section_name = "Port" });
                        else if (data_shared_program.simolation_enabel)
                            Memory_alluction.Set_value(mem, text_box.Text, "Port", value);
                    }
                }
            }

            // The grid reloads even when the Uid is not an integer.
            loading_statuse_pages();
        }
        private void status_page_TextBox_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            bool one_more = false;
            // Only Return commits; e.Handled is not set, so other keys reach the box unchanged.
            if (e.Key == System.Windows.Input.Key.Return)
                one_more = true;
            if (one_more)
                state_page_change_value(sender as TextBox);
        }

        private void status_page_TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        private void list_statuse_pages_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Shows the panel, then rebuilds its boxes for the newly selected page.
            status_pages.Visibility = Visibility.Visible;

            loading_statuse_pages();
        }

    }
}
