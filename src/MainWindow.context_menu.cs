/*
 * Handles clicks on the ladder grid's context menu by reading the clicked item's header and
 * running the matching edit, view or value-writing action on the selected page. The target cell is
 * taken from the first entry of the page's selection list. Value writes go one of two ways. When
 * online_run is set, they are queued as memory_and_value entries in write_list. Otherwise, when
 * simolation_enabel is set, they go straight to Memory_alluction.Set_value. Force actions also
 * record entries in write_list_force, which the release actions search and clear, so that list is
 * state shared across these branches.
 */
using Microsoft.Win32;
using SimpleWifi;
using System.Drawing.Imaging;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Threading;

namespace Privitia
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Headers are compared in order against fixed strings and resource strings, and only the
        /// first matching branch runs.
        /// </summary>
        private void ContextMenu_ladder_grid_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Column and row default to 0, so with an empty selection the cell-based actions
            // target row 0, column 0 of the selected page.
            int c = 0;
            int r = 0;
            if (proj_data.pages_project[proj_data.page_selected].cells_selected.Count > 0)
            {
                c = proj_data.pages_project[proj_data.page_selected].cells_selected[0].column_select;
                r = proj_data.pages_project[proj_data.page_selected].cells_selected[0].row_select;
            }

            // The cell is looked up before the header is checked, so the row and column indexes
            // must exist on the page even for actions that never use the cell.
            Cell cell_;
            cell_ = proj_data.pages_project[proj_data.page_selected].rows_page[r].elements_row[c];

            // If the event source is not a MenuItem, the cast yields null and the click does
            // nothing.
            System.Windows.Controls.MenuItem item = e.Source as System.Windows.Controls.MenuItem;
            if (item != null)
            {
                string header = item.Header.ToString();

                if (header == "Redo")
                {
                    redo_();
                }
                else if (header == "Delete Cell")
                {
                    // Both cell deletion and row deletion run for this one command, cells first.
                    delet_cells_select();
                    delet_rows_select();
                }
                else if (header == "Copy")
                {
                    Copy_();
                }
                else if (header == GetResourceString(62740))
                {
                    // Selects the network that contains row r, then reloads the ladder element
                    // data with both flags set to true.
                    network_select(r);
                    loading_data_laderelement(true, true);
                }
                else if (header == GetResourceString(61968))
                {
                    // Online mode is checked first; if neither online nor simulation is active,
                    // the click has no effect.
                    if (data_shared_program.online_run)
                    {
                        // Online writes are not applied here: SetRegMb tags the entry with the
                        // register type from resource 50610, and the entry is queued on
                        // write_list.
                        memory_and_value write_value = new memory_and_value();
                        write_value.MemoryBuffer = cell_.memory[0];
                        write_value.value = GetResourceString(50642);
                        SetRegMb(write_value, GetResourceString(50610));
                        write_list.Add(write_value);
                    }
                    else if (data_shared_program.simolation_enabel)
                    {
                        // In simulation the value is written at once; every simulation write in
                        // this method passes -1 as the last argument.
                        Memory_alluction.Set_value(cell_.memory[0], GetResourceString(50642), GetResourceString(50610), -1);
                    }
                }
                else if (header == GetResourceString(62842))
                {
                    // Both zoom directions pass the same resource 63246 argument.
                    cilick_Zoom_OUT(GetResourceString(63246));
                }
                else if (header == GetResourceString(62824))
                {
                    cilick_Zoom_IN(GetResourceString(63246));
                }
                else if (header == GetResourceString(61808))
                {
                    // Forcing asks for confirmation first; answering No leaves both write lists
                    // untouched.
                    System.Windows.Forms.DialogResult r2 = WF_UI.show_question(GetResourceString(62960),
                               GetResourceString(15058),
                                            System.Windows.Forms.MessageBoxButtons.YesNo, AppCulture.CurrentMessageBoxStyle);
                    if (r2 == System.Windows.Forms.DialogResult.Yes)
                    {
                        memory_and_value forced = new memory_and_value();
                        if (data_shared_program.online_run)
                        {
                            forced.MemoryBuffer = cell_.memory[0];
                            forced.value = GetResourceString(7828);
                            SetRegMb(forced, GetResourceString(50610));
                            write_list.Add(forced);
                        }
                        else if (data_shared_program.simolation_enabel)
                        {
                            Memory_alluction.Set_value(cell_.memory[0], GetResourceString(7828), GetResourceString(50610), -1);
                            forced.MemoryBuffer = cell_.memory[0];
                        }
                        // The forced entry is added to write_list_force in either mode, so the
                        // release actions can later match it by MemoryBuffer.
                        write_list_force.Add(forced);
                    }
                }
                else if (header == GetResourceString(61850))
                {
                    System.Windows.Forms.DialogResult r2 = WF_UI.show_question(GetResourceString(62862),
                               GetResourceString(15058),
                                            System.Windows.Forms.MessageBoxButtons.YesNo, AppCulture.CurrentMessageBoxStyle);
                    if (r2 == System.Windows.Forms.DialogResult.Yes)
                    {
                        // Releasing one cell writes the resource 1662 value to the cell's first
                        // memory address.
                        if (data_shared_program.online_run)
                        {
                            memory_and_value released = new memory_and_value();
                            released.MemoryBuffer = cell_.memory[0];
                            released.value = GetResourceString(1662);
                            SetRegMb(released, GetResourceString(50610));
                            write_list.Add(released);
                            // Online, only the first write_list_force entry with a matching
                            // MemoryBuffer is removed, because the loop breaks after one removal.
                            for (int i = 0; i < write_list_force.Count; i++)
                            {
                                if (cell_.memory[0] == write_list_force[i].MemoryBuffer)
                                {
                                    write_list_force.RemoveAt(i);
                                    break;
                                }
                            }
                        }
                        else if (data_shared_program.simolation_enabel)
                        {
                            Memory_alluction.Set_value(cell_.memory[0], GetResourceString(1662), GetResourceString(50610), -1);
                        }
                    }
                }
                else if (header == GetResourceString(61828))
                {
                    System.Windows.Forms.DialogResult r2 = WF_UI.show_question(GetResourceString(62960),
                               GetResourceString(15058),
                                            System.Windows.Forms.MessageBoxButtons.YesNo, AppCulture.CurrentMessageBoxStyle);
                    if (r2 == System.Windows.Forms.DialogResult.Yes)
                    {
                        memory_and_value forced = new memory_and_value();
                        if (data_shared_program.online_run)
                        {
                            forced.MemoryBuffer = cell_.memory[0];
                            forced.value = GetResourceString(10966);
                            SetRegMb(forced, GetResourceString(50610));
                            write_list.Add(forced);
                        }
                        else if (data_shared_program.simolation_enabel)
                        {
                            Memory_alluction.Set_value(cell_.memory[0], GetResourceString(10966), GetResourceString(50610), -1);
                            forced.MemoryBuffer = cell_.memory[0];
                        }
                        write_list_force.Add(forced);
                    }
                }
                else if (header == GetResourceString(61880))
                {
                    System.Windows.Forms.DialogResult r2 = WF_UI.show_question(GetResourceString(63086),
                               GetResourceString(15058),
                                            System.Windows.Forms.MessageBoxButtons.YesNo, AppCulture.CurrentMessageBoxStyle);
                    if (r2 == System.Windows.Forms.DialogResult.Yes)
                    {
                        // Each recorded force gets a release write. The list is cleared only after
                        // the loop, so entries are not removed while the loop still indexes them.
                        for (int id = 0; id < write_list_force.Count; id++)
                        {
                            if (data_shared_program.online_run)
                            {
                                memory_and_value released = new memory_and_value();
                                released.MemoryBuffer = write_list_force[id].MemoryBuffer;
                                // The release value depends on how the entry was forced: an entry
                                // forced with the resource 10966 value is released with 1662, and
                                // one forced with 7828 is released with 1506.
                                if (write_list_force[id].value == GetResourceString(10966))
                                {
                                    released.value = GetResourceString(1662);
                                }
                                else if (write_list_force[id].value == GetResourceString(7828))
                                {
                                    released.value = GetResourceString(1506);
                                }
                                // Uses the register type stored on the forced entry, read back
                                // through GetRegMb, instead of the fixed resource 50610 type used
                                // by the other branches.
                                SetRegMb(released, (string)GetRegMb(write_list_force[id]));
                                write_list.Add(released);
                            }
                            else if (data_shared_program.simolation_enabel)
                            {
                                // In simulation, every forced address is written with the resource
                                // 1662 value, whichever value it was forced with.
                                Memory_alluction.Set_value(write_list_force[id].MemoryBuffer, GetResourceString(1662), GetResourceString(50610), -1);
                            }
                        }
                        write_list_force.Clear();
                    }
                }
                else if (header == GetResourceString(61992))
                {
                    // Uses the same two-way write as the earlier direct-write branch, with the
                    // value from resource 50650.
                    if (data_shared_program.online_run)
                    {
                        memory_and_value write_value = new memory_and_value();
                        write_value.MemoryBuffer = cell_.memory[0];
                        write_value.value = GetResourceString(50650);
                        SetRegMb(write_value, GetResourceString(50610));
                        write_list.Add(write_value);
                    }
                    else if (data_shared_program.simolation_enabel)
                    {
                        Memory_alluction.Set_value(cell_.memory[0], GetResourceString(50650), GetResourceString(50610), -1);
                    }
                }
                else if (header == "Cut")
                {
                    Cut2();
                }
                else if (header == GetResourceString(62694))
                {
                    // Shifts r back by the row's row_networknumber before inserting. For example,
                    // r = 7 with row_networknumber 2 inserts one row at index 5 and then selects
                    // column 0 of row 5.
                    r -= proj_data.pages_project[proj_data.page_selected].rows_page[r].row_networknumber;
                    add_row(r, 1, false, true);
                    selcted_element(r, 0, false);
                }
                else if (header == GetResourceString(62620))
                {
                    // Removes one row starting at the selected row index, with no adjustment for
                    // the network.
                    remove_row(r, 1);
                }
                else if (header == "Paste")
                {
                    Paste_();
                }
                else if (header == GetResourceString(62656))
                {
                    // Unlike the earlier insert branch, this inserts at r itself, with the third
                    // flag true, and then selects column 0 of that row.
                    add_row(r, 1, true, true);
                    selcted_element(r, 0, false);
                }
                else if (header == "Vertical")
                {
                    // Vertical toggling needs a real selection, so the row 0, column 0 default is
                    // never changed by this branch.
                    if (proj_data.pages_project[proj_data.page_selected].cells_selected.Count > 0)
                    {
                        // Clearing the vertical flag always succeeds. Setting it requires
                        // check_vert_alow(r, c) to return true; otherwise the cell stays as it is.
                        if (proj_data.pages_project[proj_data.page_selected].rows_page[r].elements_row[c].vert)
                        {
                            proj_data.pages_project[proj_data.page_selected].rows_page[r].elements_row[c].vert = false;
                        }
                        else if (check_vert_alow(r, c))
                        {
                            proj_data.pages_project[proj_data.page_selected].rows_page[r].elements_row[c].vert = true;
                        }
                        // Network numbering is recomputed after every toggle attempt, including
                        // one that check_vert_alow refused.
                        number_network_update(false);
                    }
                }
                else if (header == "Undo")
                {
                    Undo_();
                }
                else if (header == GetResourceString(62786))
                {
                    // Selects every element through all_selected; the cell indexes worked out
                    // above are not used.
                    all_selected();
                }
            }
        }

    }
}
