/*
 * Turns key presses on the main window's grid into editor and device commands through one KeyDown
 * handler. Global shortcuts are tested first in a single else-if chain, so only the first matching
 * branch runs: Ctrl keys, F1 to F8, F10 and Alt+F10, then Ctrl+Alt and Ctrl+Shift combinations.
 * Only when none of these match, the ladder scroll area is loaded and the project grid is visible,
 * does the handler use the current page's selected cells for navigation, edits, element insertion
 * and clipboard work. Row edits are bracketed by fun_tools.add_control_z and
 * remove_repead_control_z over the same rows. After the chain, Escape is checked again to cancel a
 * moving ladder grid or clear the overlay canvas.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Documents.Serialization;
using System.Windows.Xps;
using System.Windows.Controls.Primitives;
using System.IO;
using System.IO.Ports;
using System.IO.Compression;
using SimpleWifi;
using System.Net.Sockets;
using System.Xml.Serialization;
using System.Windows.Automation.Peers;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using OfficeOpenXml.Drawing.Vml;
using System.Windows.Controls.Ribbon;
using System.Windows.Media.Effects;

namespace Privitia
{
    /// <summary>
    /// MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Which branch runs depends on branch order. For example, Ctrl+Shift+S fails the first
        /// test, which requires both Shift keys up, and reaches the Ctrl+Shift+S branch further
        /// down. The two Escape checks at the end run whichever branch of the chain was taken.
        /// </summary>
        private void Grid_KeyDown(object sender, KeyEventArgs e)
        {
            // Both Shift keys must be up here so that Ctrl+Shift+S is left for the configuration
            // branch below.
            if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && Keyboard.IsKeyUp(Key.LeftShift) && Keyboard.IsKeyUp(Key.RightShift) && e.Key == Key.S)
            {
                save(false, false, false);
            }
            else if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && e.Key == Key.N)
            {
                // Each command handler in this chain gets either an entry of
                // lang_data.instensions_lang or string.Empty as its argument.
                cilick_Select_line(lang_data.instensions_lang[131]);
            }
            else if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && e.Key == Key.Add)
            {
                // Key.Add and Key.Subtract are the numeric keypad plus and minus, so the plus and
                // minus keys on the main row do not zoom.
                cilick_Zoom_IN(string.Empty);
            }
            else if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && e.Key == Key.Subtract)
            {
                cilick_Zoom_OUT(string.Empty);
            }
            else if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && e.Key == Key.P)
            {
                cilick_print(string.Empty);
            }
            else if (e.Key == Key.F8)
            {
                // F1 to F8 are matched on e.Key alone, with no modifier test, so Ctrl, Shift or
                // Alt held with them runs the same command.
                compile_(true);
            }
            else if (e.Key == Key.F7)
            {
                cilick_Compile_Option(lang_data.instensions_lang[224]);
            }
            else if (e.Key == Key.F6)
            {
                cilick_change_passwordd(lang_data.instensions_lang[157]);
            }
            else if (e.Key == Key.F5)
            {
                cilick_Run(lang_data.instensions_lang[109]);
            }
            else if (e.Key == Key.F4)
            {
                cilick_Stop(string.Empty);
            }
            else if (e.Key == Key.F3)
            {
                cilick_Online(lang_data.instensions_lang[146]);
            }
            else if (e.Key == Key.F2)
            {
                cilick_Offline(lang_data.instensions_lang[65]);
            }
            else if (e.Key == Key.F1)
            {
                cilick_Help(lang_data.instensions_lang[21]);
            }
            else if (e.SystemKey == Key.F10 && Keyboard.Modifiers == ModifierKeys.None)
            {
                // WPF reports F10 as a system key: e.Key is Key.System and the real key is in
                // e.SystemKey. With no modifiers, F10 starts the simulation. With Alt held, the
                // next branch ends it.
                cilick_Simulation(lang_data.instensions_lang[147]);
            }
            else if ((Keyboard.IsKeyDown(Key.RightAlt) || Keyboard.IsKeyDown(Key.LeftAlt)) && e.SystemKey == Key.F10)
            {
                cilick_End_Simulation(lang_data.instensions_lang[149]);
            }
            else if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && e.Key == Key.W)
            {
                cilick_Edite_lines_Write(lang_data.instensions_lang[150]);
            }
            else if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && e.Key == Key.U)
            {
                cilick_Upload_clos(lang_data.instensions_lang[148]);
            }
            else if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && (Keyboard.IsKeyDown(Key.LeftAlt) || Keyboard.IsKeyDown(Key.RightAlt)) && e.Key == Key.R)
            {
                cilick_Reset_All_plc(lang_data.instensions_lang[54]);
            }
            else if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && (Keyboard.IsKeyDown(Key.LeftAlt) || Keyboard.IsKeyDown(Key.RightAlt)) && e.Key == Key.M)
            {
                cilick_memory_alloction(string.Empty);
            }
            else if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && (Keyboard.IsKeyDown(Key.LeftAlt) || Keyboard.IsKeyDown(Key.RightAlt)) && e.Key == Key.T)
            {
                cilick_text_library(lang_data.instensions_lang[199]);
            }
            else if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && (Keyboard.IsKeyDown(Key.LeftAlt) || Keyboard.IsKeyDown(Key.RightAlt)) && e.Key == Key.Q)
            {
                cilick_Memory_address(lang_data.instensions_lang[152]);
            }
            else if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && (Keyboard.IsKeyDown(Key.LeftAlt) || Keyboard.IsKeyDown(Key.RightAlt)) && e.Key == Key.F)
            {
                cilick_Firmware_updata(lang_data.instensions_lang[11]);
            }
            else if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift)) && e.Key == Key.I)
            {
                cilick_PLC_infromation(string.Empty);
            }
            else if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift)) && e.Key == Key.R)
            {
                cilick_Set_RTC(lang_data.instensions_lang[113]);
            }
            else if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift)) && e.Key == Key.S)
            {
                cilick_Config_Programmer(lang_data.instensions_lang[110]);
            }
            else if (scrol_mainlader.IsLoaded && project_grid.Visibility == Visibility.Visible)
            {
                // This editor branch is reached only when no shortcut above matched. The editing
                // keys act only when the event's Source is a ScrollViewer. The auto-line reset and
                // the menu icon update after this block run for any key that gets here.
                ScrollViewer scrollViewer = e.Source as ScrollViewer;
                if (scrollViewer != null)
                {
                    // With nothing selected both indexes stay 0, so the later branches that read
                    // rows_page[row_index].elements_row[column_index] work on row 0, column 0.
                    int column_index = 0;
                    int row_index = 0;
                    // Only the first selected cell sets these indexes. The bounding box of the
                    // whole selection is computed separately for the navigation keys.
                    if (proj_data.pages_project[proj_data.page_selected].cells_selected.Count > 0)
                    {
                        column_index = proj_data.pages_project[proj_data.page_selected].cells_selected[0].column_select;
                        row_index = proj_data.pages_project[proj_data.page_selected].cells_selected[0].row_select;
                    }
                    if (scrol_mainlader.IsLoaded)
                    {
                        // Only these keys go through the bounding-box logic. H is included because
                        // it both adds a line element and moves the selection right, as Right
                        // does.
                        bool flag_navigation = e.Key == Key.Home || e.Key == Key.End || e.Key == Key.PageUp || e.Key == Key.PageDown || e.Key == Key.Up || e.Key == Key.Down || e.Key == Key.Right || e.Key == Key.Left || e.Key == Key.Back || e.Key == Key.H;
                        if (flag_navigation)
                        {
                            // most_left, most_right, most_top and most_bottom end up holding the
                            // selected cells with the smallest or largest column or row. With no
                            // selection they stay as newly constructed objects.
                            int selected_count = proj_data.pages_project[proj_data.page_selected].cells_selected.Count;
                            row_column_number_vert_cell current = new row_column_number_vert_cell();
                            row_column_number_vert_cell most_left = new row_column_number_vert_cell();
                            row_column_number_vert_cell most_right = new row_column_number_vert_cell();
                            row_column_number_vert_cell most_top = new row_column_number_vert_cell();
                            row_column_number_vert_cell most_bottom = new row_column_number_vert_cell();
                            if (selected_count > 0)
                            {
                                // Seeding all four with the first selected cell turns the loop
                                // into a plain min/max scan. The comparisons are strict, so on a
                                // tie the earlier cell is kept. For example, for cells (row 2, col
                                // 3), (2, 4) and (3, 3), left is (2,3), right is (2,4), top is
                                // (2,3) and bottom is (3,3). After the loop, current is the last
                                // selected cell, which PageUp, PageDown, End, Home and the
                                // Backspace column test start from.
                                current = proj_data.pages_project[proj_data.page_selected].cells_selected[0].DeepCopy();
                                most_left = current.DeepCopy();
                                most_right = current.DeepCopy();
                                most_top = current.DeepCopy();
                                most_bottom = current.DeepCopy();
                                for (int i = 0; i < selected_count; i++)
                                {
                                    current = proj_data.pages_project[proj_data.page_selected].cells_selected[i].DeepCopy();
                                    if (current.column_select < most_left.column_select)
                                    {
                                        most_left = current.DeepCopy();
                                    }
                                    if (current.column_select > most_right.column_select)
                                    {
                                        most_right = current.DeepCopy();
                                    }
                                    if (current.row_select < most_top.row_select)
                                    {
                                        most_top = current.DeepCopy();
                                    }
                                    if (current.row_select > most_bottom.row_select)
                                    {
                                        most_bottom = current.DeepCopy();
                                    }
                                }
                            }
                            // Up targets one row above the selection's top edge and stops at row
                            // 0. The column is the top cell's, so for a selection over rows 4 to
                            // 6, Up selects row 3.
                            if (e.Key == Key.Up)
                            {
                                if (most_top.row_select > 0)
                                {
                                    most_top.row_select = most_top.row_select - 1;
                                }
                                current = most_top.DeepCopy();
                            }
                            if (e.Key == Key.Down)
                            {
                                // Down moves one row below the bottom edge unless that edge is
                                // already the page's last row. With 20 rows and the bottom edge at
                                // row 19, the row stays 19. The column comes from the left edge,
                                // and Vertical from the bottom cell.
                                if (proj_data.pages_project[proj_data.page_selected].rows_page.Count - 1 > most_bottom.row_select)
                                {
                                    most_bottom.row_select = most_bottom.row_select + 1;
                                }
                                current.Vertical = most_bottom.Vertical;
                                current.row_select = most_bottom.row_select;
                                current.column_select = most_left.column_select;
                            }
                            if (e.Key == Key.Right)
                            {
                                // Right wraps instead of clamping. With column_firist 10 and the
                                // right edge at column 9, the target becomes column 0 of the same
                                // row.
                                most_right.column_select = most_right.column_select + 1;
                                if (most_right.column_select >= project_data.column_firist)
                                {
                                    most_right.column_select = 0;
                                }
                                current = most_right.DeepCopy();
                            }
                            if (e.Key == Key.Left)
                            {
                                // Left wraps the other way. From column 0 with column_firist 10,
                                // the target becomes column 9.
                                most_left.column_select = most_left.column_select - 1;
                                if (most_left.column_select < 0)
                                {
                                    most_left.column_select = project_data.column_firist - 1;
                                }
                                current = most_left.DeepCopy();
                            }
                            if (e.Key == Key.Back)
                            {
                                // This is the column of the last selected cell found by the scan,
                                // or of the default cell when nothing is selected. It decides at
                                // the end whether delet_cells_select runs.
                                int current_column = current.column_select;
                                // At column 0, Backspace tries to close up an empty row, checking
                                // first the row above, then the row itself. A row counts as used
                                // if any of its first column_disp cells has parent, vert or an
                                // element_number above 0 set, or if the row has a network number
                                // above 0.
                                if (most_left.column_select == 0)
                                {
                                    bool previous_row_empty = true;
                                    bool row_empty = true;
                                    // Row 0 has no row above, so that row is treated as used and
                                    // only row 0 itself can be removed.
                                    if (row_index > 0)
                                    {
                                        for (int c = 0; c < project_data.column_disp; c++)
                                        {
                                            bool flag_used = proj_data.pages_project[proj_data.page_selected].rows_page[row_index - 1].elements_row[c].parent || proj_data.pages_project[proj_data.page_selected].rows_page[row_index - 1].elements_row[c].element_number > 0 || proj_data.pages_project[proj_data.page_selected].rows_page[row_index - 1].elements_row[c].vert || proj_data.pages_project[proj_data.page_selected].rows_page[row_index - 1].row_networknumber > 0;
                                            if (flag_used)
                                            {
                                                previous_row_empty = false;
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        previous_row_empty = false;
                                    }
                                    for (int c = 0; c < project_data.column_disp; c++)
                                    {
                                        bool flag_used = proj_data.pages_project[proj_data.page_selected].rows_page[row_index].elements_row[c].parent || proj_data.pages_project[proj_data.page_selected].rows_page[row_index].elements_row[c].element_number > 0 || proj_data.pages_project[proj_data.page_selected].rows_page[row_index].elements_row[c].vert || proj_data.pages_project[proj_data.page_selected].rows_page[row_index].row_networknumber > 0;
                                        if (flag_used)
                                        {
                                            row_empty = false;
                                            break;
                                        }
                                    }
                                    // At most one remove_row call is made. If the row above is
                                    // empty it goes, and the current row is kept even if it is
                                    // also empty. Both checks use row_index from the first
                                    // selected cell, not the selection's top edge.
                                    if (previous_row_empty)
                                    {
                                        remove_row(row_index - 1, 1);
                                    }
                                    else if (row_empty)
                                    {
                                        remove_row(row_index, 1);
                                    }
                                    // The target then moves up one row whether or not a row was
                                    // removed. On row 0, current stays the last selected cell.
                                    if (most_top.row_select > 0)
                                    {
                                        most_top.row_select = most_top.row_select - 1;
                                        current = most_top.DeepCopy();
                                    }
                                }
                                else
                                {
                                    // Away from column 0, Backspace targets the cell left of the
                                    // selection. It stops at column 0 and, unlike Left, does not
                                    // wrap.
                                    if (most_left.column_select > 0)
                                    {
                                        most_left.column_select = most_left.column_select - 1;
                                    }
                                    current = most_left.DeepCopy();
                                }
                                // For a multi-cell selection, the target becomes the top-left
                                // corner of the selection's bounding box.
                                if (selected_count > 1)
                                {
                                    current.row_select = most_top.row_select;
                                    current.column_select = most_left.column_select;
                                }
                                // Selected rows are deleted on every Backspace. Selected cells are
                                // deleted only when the last selected cell was not in column 0.
                                delet_rows_select();
                                if (current_column > 0)
                                {
                                    delet_cells_select();
                                }
                            }
                            if (e.Key == Key.H)
                            {
                                if (proj_data.pages_project[proj_data.page_selected].cells_selected.Count > 0)
                                {
                                    // When the first selected cell sits in the last column before
                                    // end_ofFset_pos_element (e.g. column 10 with column_disp 12
                                    // and an offset of 1), the cell to its right is checked. If
                                    // that cell has parent set, the cell cell_parent_row rows
                                    // above it in the same column is read. If that cell's rowspan
                                    // minus the offset is 0 or less, the new line goes one column
                                    // further right.
                                    if (column_index == project_data.column_disp - project_data.end_ofFset_pos_element - 1)
                                    {
                                        Cell next_cell = proj_data.pages_project[proj_data.page_selected].rows_page[row_index].elements_row[column_index + 1];
                                        if (next_cell.parent)
                                        {
                                            Cell parent_cell = proj_data.pages_project[proj_data.page_selected].rows_page[row_index - next_cell.cell_parent_row].elements_row[column_index + 1];
                                            if (parent_cell.rowspan - next_cell.cell_parent_row <= 0)
                                            {
                                                column_index++;
                                            }
                                        }
                                    }
                                    // A line is added only when the target cell's element_number
                                    // is at most 1, the target column is before column_firist - 1,
                                    // and the row's first cell has a Type_element other than 4.
                                    bool flag_add_line = proj_data.pages_project[proj_data.page_selected].rows_page[row_index].elements_row[column_index].element_number <= 1 && column_index < project_data.column_firist - 1 && proj_data.pages_project[proj_data.page_selected].rows_page[row_index].elements_row[0].Type_element != 4;
                                    if (flag_add_line)
                                    {
                                        // The row is registered with add_control_z before the
                                        // change and checked with remove_repead_control_z after
                                        // it, for the same row and count. When that check returns
                                        // true, the row and its total_row_networknumber go to
                                        // SelectOnlineEditLine.
                                        fun_tools.add_control_z(proj_data, row_index, 1, 0, 1);
                                        // An element of type 1 is created in the target cell, then
                                        // the selection moves right with the same wrap at
                                        // column_firist as the Right key.
                                        proj_data.pages_project[proj_data.page_selected].rows_page[row_index].elements_row[column_index].craet_element(main_grid_ladder, 0, 0, 0, 1, false, false, false);
                                        most_right.column_select = most_right.column_select + 1;
                                        if (most_right.column_select >= project_data.column_firist)
                                        {
                                            most_right.column_select = 0;
                                        }
                                        current = most_right.DeepCopy();
                                        // Networks are renumbered after the structural change and
                                        // before the row is checked and passed on.
                                        number_network_update(false);
                                        if (fun_tools.remove_repead_control_z(proj_data, row_index, 1, 0))
                                        {
                                            SelectOnlineEditLine(proj_data, row_index, proj_data.pages_project[proj_data.page_selected].rows_page[row_index].total_row_networknumber);
                                        }
                                    }
                                }
                            }
                            if (e.Key == Key.PageDown)
                            {
                                // The page step is the number of whole cell heights that fit in
                                // the view. For example, ActualHeight 610 and height_cell 30 give
                                // 20.33, cast to 20, so row 5 becomes row 25. The result is
                                // clamped to the page's last row.
                                double rows_in_view = scrol_mainlader.ActualHeight / project_data.height_cell;
                                current.row_select = current.row_select + (int)rows_in_view;
                                if (current.row_select >= proj_data.pages_project[proj_data.page_selected].rows_page.Count)
                                {
                                    current.row_select = proj_data.pages_project[proj_data.page_selected].rows_page.Count - 1;
                                }
                            }
                            if (e.Key == Key.PageUp)
                            {
                                // This uses the same page step as PageDown, subtracted from the
                                // last selected cell's row and clamped at row 0.
                                double rows_in_view = scrol_mainlader.ActualHeight / project_data.height_cell;
                                current.row_select = current.row_select - (int)rows_in_view;
                                if (current.row_select < 0)
                                {
                                    current.row_select = 0;
                                }
                            }
                            if (e.Key == Key.End)
                            {
                                // End uses column_disp, while Left and Right wrap on
                                // column_firist.
                                current.column_select = project_data.column_disp - 1;
                            }
                            if (e.Key == Key.Home)
                            {
                                current.column_select = 0;
                            }
                            // Every navigation key ends by selecting the computed cell and
                            // redrawing. A key that changed nothing, such as H when no line was
                            // added, reselects the last selected cell.
                            selcted_element(current.row_select, current.column_select, false);
                            // the keys' selection is drawn, as a click's is
                            loading_data_laderelement(true, true);
                        }
                        else if (e.Key == Key.V && Keyboard.IsKeyUp(Key.LeftCtrl) && Keyboard.IsKeyUp(Key.RightCtrl))
                        {
                            if (proj_data.pages_project[proj_data.page_selected].cells_selected.Count > 0)
                            {
                                // The first selected cell is kept here so it can be selected again
                                // after SetCellVertical and renumbering.
                                row_column_number_vert_cell selected = proj_data.pages_project[proj_data.page_selected].cells_selected[0].DeepCopy();
                                // An existing vertical link on the first selected cell is cleared
                                // without further checks. A new one is set only if check_vert_alow
                                // allows it for this row and column. Otherwise nothing changes
                                // except the reselect.
                                if (proj_data.pages_project[proj_data.page_selected].rows_page[row_index].elements_row[column_index].vert)
                                {
                                    fun_tools.add_control_z(proj_data, row_index, 1, 0, 1);
                                    SetCellVertical(proj_data.pages_project[proj_data.page_selected].rows_page[row_index].elements_row[column_index], false);
                                    number_network_update(false);
                                    if (fun_tools.remove_repead_control_z(proj_data, row_index, 1, 0))
                                    {
                                        SelectOnlineEditLine(proj_data, row_index, proj_data.pages_project[proj_data.page_selected].rows_page[row_index].total_row_networknumber);
                                    }
                                }
                                else if (check_vert_alow(row_index, column_index))
                                {
                                    fun_tools.add_control_z(proj_data, row_index, 1, 0, 1);
                                    SetCellVertical(proj_data.pages_project[proj_data.page_selected].rows_page[row_index].elements_row[column_index], true);
                                    number_network_update(false);
                                    if (fun_tools.remove_repead_control_z(proj_data, row_index, 1, 0))
                                    {
                                        SelectOnlineEditLine(proj_data, row_index, proj_data.pages_project[proj_data.page_selected].rows_page[row_index].total_row_networknumber);
                                    }
                                }
                                selcted_element(selected.row_select, selected.column_select, false);
                            }
                        }
                        else if (e.Key == Key.Delete)
                        {
                            // Delete removes selected cells first and then selected rows, the
                            // reverse of the order Backspace uses.
                            delet_cells_select();
                            delet_rows_select();
                        }
                        else if (e.Key == Key.Return)
                        {
                            int rowspan = proj_data.pages_project[proj_data.page_selected].rows_page[row_index].elements_row[column_index].rowspan;
                            int columnspan = proj_data.pages_project[proj_data.page_selected].rows_page[row_index].elements_row[column_index].columnspan;
                            // The parameter window opens only when a whole element is selected,
                            // meaning the selected count equals rowspan times columnspan of the
                            // first selected cell. For example, an element 2 rows by 3 columns
                            // needs exactly 6 selected cells.
                            bool flag_whole_element = proj_data.pages_project[proj_data.page_selected].cells_selected.Count == rowspan * columnspan;
                            if (flag_whole_element)
                            {
                                Cell cell = proj_data.pages_project[proj_data.page_selected].rows_page[row_index].elements_row[column_index];
                                // The registered range starts at the element's first row
                                // (row_index minus cell_parent_row) and covers rowspan rows, so a
                                // multi-row element is bracketed as a whole.
                                fun_tools.add_control_z(proj_data, row_index - cell.cell_parent_row, cell.rowspan, 0, 1);
                                // element_number 2 to 5 opens the input window and 9 or 10 opens
                                // the output window. Other cells open the function window only if
                                // they have memories and a Type_element of 2, 3 or 4. In every
                                // case the bracket check after it still runs.
                                if (cell.element_number == 2 || cell.element_number == 3 || cell.element_number == 4 || cell.element_number == 5)
                                {
                                    open_window_input_parametr();
                                }
                                else if (cell.element_number == 9 || cell.element_number == 10)
                                {
                                    open_window_output_parametr();
                                }
                                else if (CountMemories(cell.memory) > 0 && (cell.Type_element == 3 || cell.Type_element == 2 || cell.Type_element == 4))
                                {
                                    open_window_function_parametr();
                                }
                                if (fun_tools.remove_repead_control_z(proj_data, row_index - cell.cell_parent_row, cell.rowspan, 0))
                                {
                                    // This path passes the line to
                                    // fun_tools.select_line_online_edite, where the other edit
                                    // paths here call SelectOnlineEditLine.
                                    fun_tools.select_line_online_edite(proj_data, row_index - cell.cell_parent_row, proj_data.pages_project[proj_data.page_selected].rows_page[row_index].total_row_networknumber);
                                }
                            }
                        }
                        else if ((e.Key == Key.M || e.Key == Key.Y || e.Key == Key.X || e.Key == Key.S || e.Key == Key.T || e.Key == Key.C || e.Key == Key.A || e.Key == Key.B || e.Key == Key.U || e.Key == Key.D || e.Key == Key.R || e.Key == Key.L || e.Key == Key.N) && Keyboard.IsKeyUp(Key.LeftCtrl) && Keyboard.IsKeyUp(Key.RightCtrl) && (e.KeyStates & KeyStates.Down) == KeyStates.Down)
                        {
                            // Letter keys without Ctrl insert a new element. The element is built,
                            // placed at row 0, column 0 of page_move_element, and
                            // element_add_to_lader_new puts it at the first selected cell. The
                            // KeyStates test limits this to a key that is reported as down.
                            Cell new_cell = new Cell();
                            if (e.Key == Key.A)
                            {
                                // A, B, U and D store 2, 3, 4 and 5 in select_input_fun_history.
                                // M, Y, X, S, T and C then use whatever value that field holds, so
                                // after A they also create type 2.
                                input_value_element.select_input_fun_history = 2;
                            }
                            else if (e.Key == Key.B)
                            {
                                input_value_element.select_input_fun_history = 3;
                            }
                            else if (e.Key == Key.U)
                            {
                                input_value_element.select_input_fun_history = 4;
                            }
                            else if (e.Key == Key.D)
                            {
                                input_value_element.select_input_fun_history = 5;
                            }
                            int element_type = input_value_element.select_input_fun_history;
                            // R, L and N use fixed types 6, 7 and 8 and leave
                            // select_input_fun_history unchanged.
                            if (e.Key == Key.R)
                            {
                                element_type = 6;
                            }
                            else if (e.Key == Key.L)
                            {
                                element_type = 7;
                            }
                            else if (e.Key == Key.N)
                            {
                                element_type = 8;
                            }
                            new_cell.craet_element(main_grid_ladder, 0, 0, 0, element_type, false, false, false);
                            creat_moving_page_rows();
                            proj_data.page_move_element.rows_page[0].elements_row[0] = new_cell;
                            // Only M, Y, X, S, T and C pass their key name to input_kebord before
                            // the element is added. For example, Key.M is stored as "M".
                            bool flag_keyboard_input = !(e.Key == Key.A || e.Key == Key.B || e.Key == Key.U || e.Key == Key.D || e.Key == Key.R || e.Key == Key.L || e.Key == Key.N);
                            if (flag_keyboard_input)
                            {
                                input_value_element.input_kebord = e.Key.ToString();
                            }
                            element_add_to_lader_new(row_index, column_index, false);
                        }
                        else if (e.Key == Key.O && Keyboard.IsKeyUp(Key.LeftCtrl) && Keyboard.IsKeyUp(Key.RightCtrl))
                        {
                            // O creates a type 9 element through the same moving-page path,
                            // without touching the history value or input_kebord.
                            Cell new_cell = new Cell();
                            new_cell.craet_element(main_grid_ladder, 0, 0, 0, 9, false, false, false);
                            creat_moving_page_rows();
                            proj_data.page_move_element.rows_page[0].elements_row[0] = new_cell;
                            element_add_to_lader_new(row_index, column_index, false);
                        }
                        else if (e.Key == Key.F && Keyboard.IsKeyUp(Key.LeftCtrl) && Keyboard.IsKeyUp(Key.RightCtrl))
                        {
                            data_shared_program.f_remove = true;
                            double top = 0.0;
                            // The function canvas is centered horizontally over the ladder view
                            // and pinned to the top. For example, a view 1000 wide and a canvas
                            // 400 wide give left 300.
                            double left = (scrol_mainlader.ActualWidth - add_function_canvase.ActualWidth) / 2.0;
                            add_function_canvase.Visibility = Visibility.Visible;
                            data_shared_program.add_fanction_canvase_visibale = true;
                            Canvas.SetTop(add_function_canvase, top);
                            Canvas.SetLeft(add_function_canvase, left);
                            add_function_canvase_textbox.Text = "";
                            // The text box is cleared and focused so that the following typing
                            // goes into it, and the canvas is then refreshed through
                            // chek_function_canvase_textbox.
                            add_function_canvase_textbox.Focus();
                            chek_function_canvase_textbox(true, true);
                        }
                        else if ((Keyboard.IsKeyDown(Key.RightCtrl) || Keyboard.IsKeyDown(Key.LeftCtrl)) && e.Key == Key.C)
                        {
                            // The letter branches above require Ctrl to be up, so Ctrl+C, Ctrl+V,
                            // Ctrl+X, Ctrl+D, Ctrl+I, Ctrl+A, Ctrl+F, Ctrl+R, Ctrl+Z and Ctrl+Y
                            // fall through to these branches.
                            Copy_();
                        }
                        else if ((Keyboard.IsKeyDown(Key.RightCtrl) || Keyboard.IsKeyDown(Key.LeftCtrl)) && e.Key == Key.V)
                        {
                            // Paste runs only when the clipboard holds data in the format named by
                            // resource_text(61660). Otherwise Ctrl+V does nothing.
                            if (Clipboard.ContainsData((string)resource_text(61660)))
                            {
                                Paste_();
                            }
                        }
                        else if ((Keyboard.IsKeyDown(Key.RightCtrl) || Keyboard.IsKeyDown(Key.LeftCtrl)) && e.Key == Key.X)
                        {
                            Cut2();
                        }
                        else if ((Keyboard.IsKeyDown(Key.RightCtrl) || Keyboard.IsKeyDown(Key.LeftCtrl)) && e.Key == Key.D)
                        {
                            cilick_Delet_Row(lang_data.instensions_lang[108]);
                        }
                        else if ((Keyboard.IsKeyDown(Key.RightCtrl) || Keyboard.IsKeyDown(Key.LeftCtrl)) && e.Key == Key.I)
                        {
                            cilick_Insert_line(lang_data.instensions_lang[52]);
                        }
                        else if ((Keyboard.IsKeyDown(Key.RightCtrl) || Keyboard.IsKeyDown(Key.LeftCtrl)) && e.Key == Key.A)
                        {
                            all_selected();
                        }
                        else if ((Keyboard.IsKeyDown(Key.RightCtrl) || Keyboard.IsKeyDown(Key.LeftCtrl)) && e.Key == Key.F)
                        {
                            show_search();
                        }
                        else if ((Keyboard.IsKeyDown(Key.RightCtrl) || Keyboard.IsKeyDown(Key.LeftCtrl)) && e.Key == Key.R)
                        {
                            cilick_Replace(lang_data.instensions_lang[107]);
                        }
                        else if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && e.Key == Key.Z)
                        {
                            Undo_();
                        }
                        else if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && e.Key == Key.Y)
                        {
                            redo_();
                        }
                        else if (e.Key == Key.Escape)
                        {
                            // Escape always hides the selection border. Unselecting and redrawing
                            // happen only when the moving grid is hidden, because a visible moving
                            // grid is cancelled by the Escape check after this chain.
                            select_border.Visibility = Visibility.Hidden;
                            if (lader_grid_moving.Visibility == Visibility.Hidden)
                            {
                                all_unselected(true, true);
                                loading_data_laderelement(true, true);
                            }
                        }
                    }
                }
                // This runs for every key that reaches the editor branch, including keys that did
                // nothing above. An active auto line is cancelled by hiding the ladder context
                // menu and the third child of canvase_lader, clearing the flag and calling
                // auto_line_online(0, 0).
                if (data_shared_program.active_auto_line)
                {
                    ContextMenu_ladder_grid.Visibility = Visibility.Hidden;
                    data_shared_program.active_auto_line = false;
                    canvase_lader.Children[2].Visibility = Visibility.Hidden;
                    auto_line_online(0, 0);
                }
                // The menu icon state is refreshed after each key handled in the editor branch.
                menu_icons_visibil_update();
            }
            // This check is outside the else-if chain, so Escape cancels a visible moving grid
            // whichever branch ran. It returns early, so the overlay canvas check below is skipped
            // in that case.
            if (lader_grid_moving.Visibility == Visibility.Visible && e.Key == Key.Escape)
            {
                lader_grid_moving.Visibility = Visibility.Hidden;
                // The drag row is taken from the first selected cell, or 0 with no selection. It
                // is passed with column 0 to draq_sit_right_clilik_down only when IsDragLader
                // reports a drag.
                int drag_row = 0;
                if (proj_data.pages_project[proj_data.page_selected].cells_selected.Count > 0)
                {
                    drag_row = proj_data.pages_project[proj_data.page_selected].cells_selected[0].row_select;
                }
                if (IsDragLader())
                {
                    draq_sit_right_clilik_down(drag_row, 0);
                }
                // The drag state is reset, the moving page's rows are cleared, and networks are
                // renumbered before the ladder is redrawn.
                project_data.drag_visible = false;
                SetDragLader(false);
                ClearRows(proj_data.page_move_element.rows_page);
                number_network_update(false);
                loading_data_laderelement(true, true);
                return;
            }
            if (canvase_all.Children.Count > 0 && e.Key == Key.Escape)
            {
                // The right-click handler is detached before the overlay is cleared so it no
                // longer fires on toolboxLeft_lader_toolboxRight. If it was never attached, the -=
                // has no effect.
                toolboxLeft_lader_toolboxRight.MouseRightButtonDown -= new MouseButtonEventHandler(canvase_all_MouseRightButtonDown);
                canvase_all.Children.Clear();
                project_data.drag_visible = false;
            }
        }
    }
}
