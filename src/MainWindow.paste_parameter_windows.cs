/*
 * Pastes a copied block of ladder cells from the clipboard into the selected page, and opens the
 * modeless windows where input, output and function parameters are entered. Paste_ reads a Page
 * from the clipboard and checks each anchor cell against the ladder at the insertion point. It
 * then either places the cells one at a time through the moving page, keeping a single undo entry,
 * or inserts new rows and copies the block in whole. Both paths share proj_data, its selected page
 * and that page's cells_selected list, which is cut down to one cell before anything is placed.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Privitia
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Two passes over the clipboard page use the same column mapping: the first checks every
        /// anchor position and counts elements, the second places the cells. Placing only happens
        /// when every spot is free or just one element is pasted; otherwise the block goes into
        /// freshly inserted rows.
        /// </summary>
        public void Paste_()
        {
            // Edit > Paste: nothing of the copy format on the clipboard is nothing to paste
            if (!Clipboard.ContainsData((string)get_string_resource(61660)))
            {
                return;
            }
            // The wait cursor is cleared at the end only when no online line edit is being
            // written.
            Mouse.OverrideCursor = Cursors.Wait;
            // When nothing is selected, a default cell is used as the insertion point.
            row_column_number_vert_cell first_cell = new row_column_number_vert_cell();
            if (proj_data.pages_project[proj_data.page_selected].cells_selected.Count > 0)
            {
                first_cell = proj_data.pages_project[proj_data.page_selected].cells_selected[0];
            }
            // Selection is cleared and only the first previously selected cell is kept, so
            // cells_selected[0] below is that cell.
            all_unselected(true, true);
            proj_data.pages_project[proj_data.page_selected].cells_selected.Add(first_cell);
            proj_data.page_copy_element = (Page)Clipboard.GetData((string)get_string_resource(61660));
            // Each row of the copied page maps to one row, counted from the insertion row.
            int count_element_insert = proj_data.page_copy_element.rows_page.Count;
            bool all_place_free = true;
            bool special_element = false;
            int count_elements = 0;
            creat_moving_page_rows();
            if (proj_data.pages_project[proj_data.page_selected].cells_selected.Count > 0)
            {
                int column_insert = proj_data.pages_project[proj_data.page_selected].cells_selected[0].column_select;
                int row_insert = GetSelectedRow(proj_data.pages_project[proj_data.page_selected].cells_selected[0]);
                int first_column = -1;
                for (int row = 0; row < count_element_insert; row++)
                {
                    for (int column = 0; column < project_data.column_disp; column++)
                    {
                        Cell cell_check = proj_data.page_copy_element.rows_page[row].elements_row[column];
                        // Only anchor cells are handled: a cell with a vertical link or an element
                        // whose parent offsets are both zero. Cells covered by a span are carried
                        // along with their anchor.
                        if ((cell_check.vert | cell_check.element_number > 0) && cell_check.cell_parent_column == 0 && cell_check.cell_parent_row == 0)
                        {
                            if (first_column == -1)
                                first_column = column;
                            // The first anchor found fixes the offset. For example, with the first
                            // anchor in column 3 of row 0 and insertion column 5, a row-1 anchor
                            // in column 4 goes to column 6. A row-1 anchor in column 1 with
                            // insertion column 0 would give -2, which is clamped to 0.
                            int column_check = column - first_column + column_insert;
                            if (column_check < 0)
                                column_check = 0;
                            if (!element_add_to_lader_check(cell_check, row_insert + row, column_check))
                                all_place_free = false;
                            // Elements of type 1, 3 or 4 are flagged, because a lone one of these
                            // is moved to a fixed column below.
                            if (cell_check.Type_element == 1 | cell_check.Type_element == 3 | cell_check.Type_element == 4)
                                special_element = true;
                            count_elements++;
                        }
                    }
                }
                // A single element is placed even if its checked spot was taken.
                if (all_place_free | count_elements == 1)
                {
                    if (count_elements == 1 && special_element)
                    {
                        // For example, with column_disp 10 and end_ofFset_pos_element 1, the
                        // element is placed in column 9.
                        column_insert = project_data.column_disp - project_data.end_ofFset_pos_element;
                    }
                    // The undo list length is recorded before AddControlZ adds the paste's own
                    // entry, so extra entries made during placement can be trimmed afterwards.
                    int count_control_z = proj_data.pages_project[proj_data.page_selected].control_z.Count;
                    AddControlZ(proj_data, row_insert, count_element_insert, 0, 1);
                    for (int row = 0; row < count_element_insert; row++)
                    {
                        for (int column = 0; column < project_data.column_disp; column++)
                        {
                            Cell cell_paste = proj_data.page_copy_element.rows_page[row].elements_row[column];
                            if ((cell_paste.vert | cell_paste.element_number > 0) && cell_paste.cell_parent_column == 0 && cell_paste.cell_parent_row == 0)
                            {
                                Cell cell_empty = new Cell();
                                // The top-left cell of the moving page is reset so nothing left
                                // from an earlier cell is carried in.
                                proj_data.page_move_element.rows_page[0].elements_row[0] = (Cell)CopyCell(cell_empty);
                                for (int span_row = 0; span_row < cell_paste.rowspan; span_row++)
                                {
                                    for (int span_column = 0; span_column < cell_paste.columnspan; span_column++)
                                    {
                                        // Selection flags are cleared in the clipboard page itself
                                        // before each cell of the span block is copied into the
                                        // moving page.
                                        proj_data.page_copy_element.rows_page[row + span_row].elements_row[column + span_column].cell_select = false;
                                        proj_data.page_copy_element.rows_page[row + span_row].elements_row[column + span_column].vert_select = false;
                                        proj_data.page_move_element.rows_page[span_row].elements_row[span_column] = (Cell)CopyCell(proj_data.page_copy_element.rows_page[row + span_row].elements_row[column + span_column]);
                                    }
                                }
                                SetCellVertical(proj_data.page_move_element.rows_page[0].elements_row[0], proj_data.page_copy_element.rows_page[row].elements_row[column].vert);
                                // first_column keeps its value from the checking pass, so cells
                                // are placed at the same columns that were checked.
                                if (first_column == -1)
                                    first_column = column;
                                int column_paste = column - first_column + column_insert;
                                if (column_paste < 0)
                                    column_paste = 0;
                                element_add_to_lader_new(row_insert + row, column_paste, true);
                            }
                        }
                    }
                    // Any undo entries beyond the one added for the paste are removed, so the
                    // whole paste is undone as one step.
                    if (count_control_z + 1 != proj_data.pages_project[proj_data.page_selected].control_z.Count)
                    {
                        int count_control_z_new = proj_data.pages_project[proj_data.page_selected].control_z.Count;
                        proj_data.pages_project[proj_data.page_selected].control_z.RemoveRange(count_control_z + 1, count_control_z_new - count_control_z - 1);
                    }
                    if (RemoveRepeatedControlZ(proj_data, row_insert, count_element_insert, 0))
                    {
                        SelectOnlineEditLine(proj_data, row_insert, count_element_insert);
                    }
                }
                else
                {
                    // The new rows start above the insertion row by its row_networknumber. For
                    // example, insertion row 12 with row_networknumber 2 gives row_start 10.
                    int row_network = proj_data.pages_project[proj_data.page_selected].rows_page[row_insert].row_networknumber;
                    int row_start = row_insert - row_network;
                    add_row(row_start, count_element_insert, false, true);
                    for (int row = 0; row < count_element_insert; row++)
                    {
                        for (int column = 0; column < project_data.column_disp; column++)
                        {
                            // Every cell is copied as is, empty ones included, so the rows match
                            // the clipboard block exactly.
                            proj_data.pages_project[proj_data.page_selected].rows_page[row + row_start].elements_row[column] = (Cell)CopyCell(proj_data.page_copy_element.rows_page[row].elements_row[column]);
                            if (proj_data.pages_project[proj_data.page_selected].rows_page[row + row_start].elements_row[column].element_number > 0)
                            {
                                // A cell with an element gets one horizontal selection entry, and
                                // a vertical link gets another. A cell with both is selected
                                // twice.
                                row_column_number_vert_cell cell_selected = new row_column_number_vert_cell();
                                SetSelectedRow(cell_selected, row + row_start);
                                SetSelectedColumn(cell_selected, column);
                                SetSelectionVertical(cell_selected, false);
                                proj_data.pages_project[proj_data.page_selected].cells_selected.Add(cell_selected);
                                SetCellSelected(proj_data.pages_project[proj_data.page_selected].rows_page[row + row_start].elements_row[column], true);
                            }
                            else
                            {
                                SetCellSelected(proj_data.pages_project[proj_data.page_selected].rows_page[row + row_start].elements_row[column], false);
                            }
                            if (proj_data.pages_project[proj_data.page_selected].rows_page[row + row_start].elements_row[column].vert)
                            {
                                row_column_number_vert_cell cell_vert_selected = new row_column_number_vert_cell();
                                SetSelectedRow(cell_vert_selected, row + row_start);
                                SetSelectedColumn(cell_vert_selected, column);
                                SetSelectionVertical(cell_vert_selected, true);
                                proj_data.pages_project[proj_data.page_selected].cells_selected.Add(cell_vert_selected);
                                SetCellVertSelect(proj_data.pages_project[proj_data.page_selected].rows_page[row + row_start].elements_row[column], true);
                            }
                            else
                            {
                                SetCellVertSelect(proj_data.pages_project[proj_data.page_selected].rows_page[row + row_start].elements_row[column], false);
                            }
                        }
                    }
                    SelectOnlineEditLine(proj_data, row_insert, count_element_insert);
                }
                // Networks are renumbered after either path, because both can change the page's
                // rows.
                number_network_update(false);
            }
            if (!proj_data.write_line_online_edite)
            {
                Mouse.OverrideCursor = null;
            }
            menu_icons_visibil_update();
        }
        public void open_window_input_parametr()
        {
            // The three openers build the same window and place it relative to the screen position
            // of the ladder canvas origin. Only the mode passed to set_value and the horizontal
            // offset differ.
            input_value_element input_no = new input_value_element();
            Point point_input = canvase_lader_all.PointToScreen(new Point(0d, 0d));
            SetInputElementProjectData(input_no, proj_data);
            input_no.set_value(proj_data, 0, scrol_mainlader, (int)point_input.X + 40, (int)point_input.Y);
            input_no.Owner = this;
            input_no.Show();
            loading_data_laderelement(true, true);
        }
        public void open_window_output_parametr()
        {
            input_value_element input_no = new input_value_element();
            Point point_input = canvase_lader_all.PointToScreen(new Point(0d, 0d));
            SetInputElementProjectData(input_no, proj_data);
            input_no.set_value(proj_data, 1, scrol_mainlader, (int)point_input.X - 100, (int)point_input.Y);
            input_no.Owner = this;
            input_no.Show();
            loading_data_laderelement(true, true);
        }
        public void open_window_function_parametr()
        {
            input_value_element input_no = new input_value_element();
            Point point_input = canvase_lader_all.PointToScreen(new Point(0d, 0d));
            // Mode 2 is used for function parameters. Here the project data is handed over by
            // setting the window's field after set_value, not through SetInputElementProjectData
            // before it.
            input_no.set_value(proj_data, 2, scrol_mainlader, (int)point_input.X + 20, (int)point_input.Y);
            input_no.Owner = this;
            input_no.proj_data = proj_data;
            input_no.Show();
            // Show returns without waiting for the window to close, so proj_data takes the
            // window's project data as it stands right after opening.
            proj_data = (project_data)GetInputElementProjectData(input_no);
            loading_data_laderelement(true, true);
        }
    }
}
