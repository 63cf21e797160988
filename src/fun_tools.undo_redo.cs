/*
 * Implements grouped undo and redo for the selected page's row grid, plus marking rows for online
 * editing and a bytewise CRC step. Undo takes entries from the page's control_z list, applies them
 * to rows_page, and pushes an inverse entry onto control_y. Redo does the reverse, so the two
 * lists act as paired stacks whose top entry is always the last element. The top entry's total
 * count says how many entries form one user action, and both methods renumber the pushed entries
 * so the new top again carries the group size. Online-edit marking sets per-row flags and a
 * project flag, and the clear method resets them across all pages.
 */
using System; 
using System.Web; 
using System.Windows; 
using System.Windows.Controls; 
namespace Privitia
{
    public partial class fun_tools
    {
        /// <summary>
        /// Reverts the most recent group of edits on the selected page and does nothing when
        /// control_z is empty. Each reverted entry yields an inverse entry on control_y so
        /// control_y_redo can reapply it.
        /// </summary>
        public static void control_z_undo(project_data proj_data) 
        {
            control_z_y control_z = new control_z_y();
            int control_z_all = proj_data.pages_project[proj_data.page_selected].control_z.Count;
            if (control_z_all > 0)
            {
                // The group size is read from the top entry only. For example, a top entry with
                // total 3 makes the loop pop and revert the last three entries, newest first.
                int total_z = GetControlTotalZ(proj_data.pages_project[proj_data.page_selected].control_z[control_z_all - 1]);
                int step = 0;
                while (step < total_z)
                {
                    // The top is re-read on every pass because the previous pass removed it.
                    int cunt_control_z = proj_data.pages_project[proj_data.page_selected].control_z.Count;
                    control_z = proj_data.pages_project[proj_data.page_selected].control_z[cunt_control_z - 1];
                    control_z_y control_z_redo = new control_z_y();
                    int i = 0;
                    Row row;
                    Cell cel;
                    Cell cel2;
                    // select_work 0 means the entry holds replacement cells for existing rows
                    // beginning at start. The current cells are moved into the redo entry before
                    // being overwritten.
                    if (control_z.select_work == 0)
                    {
                        while (i < control_z.rows_page.Count)
                        {
                            row = control_z.rows_page[i];
                            control_z_redo.rows_page.Add(new Row());
                            int j = 0;
                            while (j < project_data.column_disp)
                            {
                                cel = proj_data.pages_project[proj_data.page_selected].rows_page[control_z.start + i].elements_row[j];
                                cel2 = row.elements_row[j];
                                control_z_redo.rows_page[i].elements_row.Add(proj_data.pages_project[proj_data.page_selected].rows_page[control_z.start + i].elements_row[j]);
                                proj_data.pages_project[proj_data.page_selected].rows_page[control_z.start + i].elements_row[j] = row.elements_row[j];
                                // Only cells whose content differs from the restored one get
                                // selected. A separate vertical-selection flag marks cells whose
                                // vertical value changed, so the view can highlight what the undo
                                // altered.
                                if (CompareCells(cel, cel2, false) == false)
                                {
                                    SetCellSelect(proj_data.pages_project[proj_data.page_selected].rows_page[control_z.start + i].elements_row[j], true);
                                }
                                if (!(GetCellVert(cel) == GetCellVert(cel2)))
                                {
                                    SetCellVertSelect(proj_data.pages_project[proj_data.page_selected].rows_page[control_z.start + i].elements_row[j], true);
                                }
                                j++;
                            }
                            i++;
                        }
                    }
                    else if (control_z.select_work == 1)
                    {
                        // select_work 1 means rows were added, so undo removes one row at start
                        // for each saved row. Each removal shifts the next row into that index,
                        // and the removed cells are kept in the redo entry.
                        while (i < control_z.rows_page.Count)
                        {
                            control_z_redo.rows_page.Add(new Row());
                            int j = 0;
                            while (j < project_data.column_disp)
                            {
                                control_z_redo.rows_page[i].elements_row.Add(proj_data.pages_project[proj_data.page_selected].rows_page[control_z.start].elements_row[j]);
                                j++;
                            }
                            proj_data.pages_project[proj_data.page_selected].rows_page.RemoveRange(control_z.start, 1);
                            i++;
                        }
                    }
                    else if (control_z.select_work == 2)
                    {
                        // select_work 2 means rows were deleted, so the saved rows are inserted
                        // back at start+i in their original order and selected. The redo entry
                        // only needs placeholder cells because redo removes rows by position and
                        // count.
                        while (i < control_z.rows_page.Count)
                        {
                            row = control_z.rows_page[i];
                            control_z_redo.rows_page.Add(new Row());
                            int j = 0;
                            while (j < project_data.column_disp)
                            {
                                control_z_redo.rows_page[i].elements_row.Add(new Cell());
                                SetCellSelect(row.elements_row[j], true);
                                j++;
                            }
                            proj_data.pages_project[proj_data.page_selected].rows_page.Insert(control_z.start + i, row);
                            i++;
                        }
                    }
                    control_z_redo.horsental_scrolbar = control_z.horsental_scrolbar;
                    // The remove count is the number of rows the entry covered. The other metadata
                    // is copied so that redo restores the same position and group size.
                    SetControlRemoveZ(control_z_redo, control_z.rows_page.Count);
                    control_z_redo.select_work = control_z.select_work;
                    SetControlVerticalScrollbar(control_z_redo, GetControlVerticalScrollbar(control_z));
                    SetControlTotalZ(control_z_redo, GetControlTotalZ(control_z));
                    SetControlStart(control_z_redo, control_z.start);
                    SetControlAddZ(control_z_redo, control_z.add_control_y_z);
                    // The page's scroll positions go back to what was recorded with the entry.
                    proj_data.pages_project[proj_data.page_selected].scrolbar_state_v = control_z.vertical_scrolbar;
                    SetPageScrollHorizontal(proj_data.pages_project[proj_data.page_selected], GetControlHorizontalScrollbar(control_z));
                    proj_data.pages_project[proj_data.page_selected].control_y.Add(control_z_redo);
                    // The index read at the start of the pass is still the top, because the redo
                    // entry went to the other list.
                    proj_data.pages_project[proj_data.page_selected].control_z.RemoveAt(cunt_control_z - 1);
                    step++;
                }
                // The pushed redo entries carry the original totals, so this pass rewrites them as
                // 1..total_z from oldest to newest. The last one, which redo reads first, then
                // holds total_z; with three entries, control_y ends with 1, 2, 3.
                int control_y_all = proj_data.pages_project[proj_data.page_selected].control_y.Count;
                step = 0;
                while (step < total_z)
                {
                    SetControlTotalZ(proj_data.pages_project[proj_data.page_selected].control_y[control_y_all - total_z + step], step + 1);
                    step++;
                }
            }
        }
        /// <summary>
        /// Mirrors control_z_undo by reapplying the newest group from control_y and pushing inverse
        /// entries onto control_z. Does nothing when control_y is empty.
        /// </summary>
        public static void control_y_redo(project_data proj_data) 
        {
            int control_y_all = proj_data.pages_project[proj_data.page_selected].control_y.Count;
            if (control_y_all > 0)
            {
                int total_z = GetControlTotalZ(proj_data.pages_project[proj_data.page_selected].control_y[control_y_all - 1]);
                int step = 0;
                while (step < total_z)
                {
                    int cunt_control_y = proj_data.pages_project[proj_data.page_selected].control_y.Count;
                    control_z_y control_z = proj_data.pages_project[proj_data.page_selected].control_y[cunt_control_y - 1];
                    control_z_y control_z_undo = new control_z_y();
                    int i = 0;
                    Row row;
                    Cell cel;
                    Cell cel2;
                    // Cell swaps work as in undo, but here the vertical-change mark is set by
                    // writing vert_select directly.
                    if (control_z.select_work == 0)
                    {
                        while (i < control_z.rows_page.Count)
                        {
                            row = control_z.rows_page[i];
                            control_z_undo.rows_page.Add(new Row());
                            int j = 0;
                            while (j < project_data.column_disp)
                            {
                                cel = proj_data.pages_project[proj_data.page_selected].rows_page[control_z.start + i].elements_row[j];
                                cel2 = row.elements_row[j];
                                control_z_undo.rows_page[i].elements_row.Add(proj_data.pages_project[proj_data.page_selected].rows_page[control_z.start + i].elements_row[j]);
                                proj_data.pages_project[proj_data.page_selected].rows_page[control_z.start + i].elements_row[j] = row.elements_row[j];
                                if (CompareCells(cel, cel2, false) == false)
                                {
                                    SetCellSelect(proj_data.pages_project[proj_data.page_selected].rows_page[control_z.start + i].elements_row[j], true);
                                }
                                if (!(GetCellVert(cel) == GetCellVert(cel2)))
                                {
                                    proj_data.pages_project[proj_data.page_selected].rows_page[control_z.start + i].elements_row[j].vert_select = true;
                                }
                                j++;
                            }
                            i++;
                        }
                    }
                    else if (control_z.select_work == 2)
                    {
                        // The roles of 1 and 2 are the reverse of undo. An entry with select_work
                        // 2 came from undo re-inserting deleted rows, so redo removes those rows
                        // again.
                        while (i < control_z.rows_page.Count)
                        {
                            control_z_undo.rows_page.Add(new Row());
                            int j = 0;
                            while (j < project_data.column_disp)
                            {
                                control_z_undo.rows_page[i].elements_row.Add(proj_data.pages_project[proj_data.page_selected].rows_page[control_z.start].elements_row[j]);
                                j++;
                            }
                            proj_data.pages_project[proj_data.page_selected].rows_page.RemoveRange(control_z.start, 1);
                            i++;
                        }
                    }
                    else if (control_z.select_work == 1)
                    {
                        Row row1;
                        // An entry with select_work 1 came from undo removing added rows, so redo
                        // inserts the saved rows back at start+i and selects them.
                        while (i < control_z.rows_page.Count)
                        {
                            row1 = control_z.rows_page[i];
                            control_z_undo.rows_page.Add(new Row());
                            int j = 0;
                            while (j < project_data.column_disp)
                            {
                                control_z_undo.rows_page[i].elements_row.Add(new Cell());
                                SetCellSelect(row1.elements_row[j], true);
                                j++;
                            }
                            proj_data.pages_project[proj_data.page_selected].rows_page.Insert(control_z.start + i, row1);
                            i++;
                        }
                    }
                    control_z_undo.horsental_scrolbar = control_z.horsental_scrolbar;
                    // The add and remove counts are swapped, since the inverse of an entry that
                    // added rows removes them, and vice versa.
                    SetControlRemoveZ(control_z_undo, GetControlAddZ(control_z));
                    control_z_undo.select_work = control_z.select_work;
                    SetControlVerticalScrollbar(control_z_undo, GetControlVerticalScrollbar(control_z));
                    SetControlTotalZ(control_z_undo, GetControlTotalZ(control_z));
                    SetControlStart(control_z_undo, control_z.start);
                    SetControlAddZ(control_z_undo, GetControlRemoveZ(control_z));
                    proj_data.pages_project[proj_data.page_selected].scrolbar_state_v = GetControlVerticalScrollbar(control_z);
                    SetPageScrollHorizontal(proj_data.pages_project[proj_data.page_selected], GetControlHorizontalScrollbar(control_z));
                    proj_data.pages_project[proj_data.page_selected].control_z.Add(control_z_undo);
                    proj_data.pages_project[proj_data.page_selected].control_y.RemoveAt(cunt_control_y - 1);
                    step++;
                }
                // Uses the same renumbering as undo, so the top of control_z again carries the
                // group size.
                int control_z_all = proj_data.pages_project[proj_data.page_selected].control_z.Count;
                step = 0;
                while (step < total_z)
                {
                    SetControlTotalZ(proj_data.pages_project[proj_data.page_selected].control_z[control_z_all - total_z + step], step + 1);
                    step++;
                }
            }
        }       
        /// <summary>
        /// Marks rows for online editing only while an online run or simulation is active.
        /// Otherwise neither the rows nor the project flag change.
        /// </summary>
        public static void select_line_online_edite(project_data proj_data, int rownumbert,int total_row) 
        {
            int start_row, total_network;
            bool have_head;
            have_head = IsOnlineRun() || IsSimulationEnabled();
            if (have_head)
            {
                // The range starts at the first row of the network containing rownumbert, found by
                // subtracting the row's position within its network. Example: row 10 at network
                // position 3 gives start_row 7.
                start_row = rownumbert - GetRowNetworkNumber(proj_data.pages_project[proj_data.page_selected].rows_page[rownumbert]);
                total_network = GetRowTotalNetworkNumber(proj_data.pages_project[proj_data.page_selected].rows_page[rownumbert]);
                // The range always covers at least the whole network. With a 5-row network and
                // total_row 2, rows 7 to 11 are marked.
                if (total_network > total_row)
                {
                    total_row = total_network;
                }
                proj_data.have_line_online_edite = true;
                // Clamped so that a network number larger than the row index cannot produce a
                // negative start.
                if (start_row < 0) { start_row = 0; }
                for (int rown_ = start_row; rown_ < start_row + total_row; rown_++)
                {
                    SetRowOnlineEdit(proj_data.pages_project[proj_data.page_selected].rows_page[rown_], true);
                }
            }
        }
        /// <summary>
        /// Clears the online-edit flag on every row of every page, not only the selected one, and
        /// resets the project-wide flag.
        /// </summary>
        public static void clear_selsect_line_online_edite(project_data proj_data)
        {
            proj_data.have_line_online_edite = false;
            for (int page_number = 0; page_number < proj_data.pages_project.Count; page_number++)
            {
                for(int row_nmb =  0; row_nmb < proj_data.pages_project[page_number].rows_page.Count; row_nmb++)
                {
                    proj_data.pages_project[page_number].rows_page[row_nmb].online_edite = false;
                } 
            }
        }
        /// <summary>
        /// Folds one byte into a running CRC, least significant bit first, and returns the new
        /// value. Callers pass the previous result back in for each following byte. While crc
        /// starts within 16 bits, the result stays within 16 bits.
        /// </summary>
        public static int flash_CRC(byte bytcrc, int crc)
        {
            crc ^= bytcrc;
            int n = default(int);
            for (n = 8; n > 0; n--)
            {
                if ((crc & 1) != 0)
                {
                    crc >>= 1;
                    // 40961 is 0xA001, the CRC-16 polynomial in reflected form, applied whenever
                    // the bit shifted out is 1. Example: crc 0 with byte 1 gives 0xC0C1 after the
                    // eight steps.
                    crc ^= 40961;
                }
                else
                    crc >>= 1;
            }
            return crc;
        }
    }
}
