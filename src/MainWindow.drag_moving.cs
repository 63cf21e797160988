/*
 * Handles moving ladder cells by drag and finishing mouse actions on the ladder grid. The first
 * method lifts the selected cells of the current page into the page_move_element buffer, blanks
 * them on the page and starts a drag by calling loading_moving and SetDragLader(true). The
 * mouse-up handler turns the cursor into a grid cell and then does up to three things in turn: it
 * finishes an active auto line, places a new element, or drops the dragged buffer. Both methods
 * take an AddControlZ snapshot before changing page cells.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;

namespace Privitia
{
    public partial class MainWindow : Window
    {
        public void drag_selected_deletpage_to_moving(int row_selected, int column_selected, int total_row_move_shift_disp)
        {
            // The selection count is read once here, so the records appended to cells_selected
            // later in the loop are not scanned for the row range.
            int total_row_selected = proj_data.pages_project[proj_data.page_selected].cells_selected.Count;
            int min_row = 0;
            int max_row = 0;
            // With nothing selected, min_row and max_row stay 0, so a one-row buffer is built from
            // row 0.
            if (total_row_selected > 0)
            {
                min_row = GetSelectedRow(proj_data.pages_project[proj_data.page_selected].cells_selected[0]);
                max_row = min_row;
            }
            for (int i = 0; i < total_row_selected; i++)
            {
                int row_cell = GetSelectedRow(proj_data.pages_project[proj_data.page_selected].cells_selected[i]);
                if (min_row > row_cell)
                    min_row = row_cell;
                if (max_row < row_cell)
                    max_row = row_cell;
            }
            proj_data.page_move_element.rows_page.Clear();
            // The buffer covers every row from the topmost to the bottommost selected cell. For
            // selected rows 3, 5 and 4, min_row is 3, max_row is 5 and row_total is 3, so buffer
            // row 0 maps to page row 3.
            int row_total = max_row - min_row + 1;
            for (int row = 0; row < row_total; row++)
            {
                Row row_move = new Row();
                for (int column = 0; column < project_data.column_disp; column++)
                {
                    Cell element = new Cell();
                    row_move.elements_row.Add(element);
                }
                proj_data.page_move_element.rows_page.Add(row_move);
            }
            // The snapshot covers rows min_row to min_row + row_total - 1 and is taken before any
            // page cell in that range is changed below.
            AddControlZ(proj_data, min_row, row_total, 0, 1);
            for (int row = 0; row < row_total; row++)
            {
                for (int column = 0; column < project_data.column_disp; column++)
                {
                    Cell element_undo = new Cell();
                    proj_data.page_move_element.rows_page[row].elements_row[column] = (Cell)CopyCell(element_undo);
                    // The buffer slot is first set to an empty cell, so an unselected cell leaves
                    // a blank in the moved block. The page cell is copied here before it can be
                    // replaced.
                    element_undo = (Cell)CopyCell(proj_data.pages_project[proj_data.page_selected].rows_page[min_row + row].elements_row[column]);
                    // A cell moves whole if it is selected itself or its row's network is
                    // selected. If its vertical link is not selected, the copy loses that link.
                    if (element_undo.cell_select | IsNetworkSelected(proj_data.pages_project[proj_data.page_selected].rows_page[min_row + row]))
                    {
                        proj_data.page_move_element.rows_page[row].elements_row[column] = (Cell)CopyCell(element_undo);
                        if (!element_undo.vert_select)
                            proj_data.page_move_element.rows_page[row].elements_row[column].vert = false;
                    }
                    if (element_undo.vert_select | IsNetworkSelected(proj_data.pages_project[proj_data.page_selected].rows_page[min_row + row]))
                        SetCellVertical(proj_data.page_move_element.rows_page[row].elements_row[column], element_undo.vert);
                    // The copies in the buffer carry no selection flags.
                    SetCellSelected(proj_data.page_move_element.rows_page[row].elements_row[column], false);
                    SetCellVertSelect(proj_data.page_move_element.rows_page[row].elements_row[column], false);

                    Cell element2 = new Cell();
                    // The original vertical flag is read before the page cell is replaced on the
                    // next lines, so it can be restored when the vertical link stays on the page.
                    bool element_vert = proj_data.pages_project[proj_data.page_selected].rows_page[min_row + row].elements_row[column].vert;
                    if (element_undo.cell_select)
                    {
                        // A moved cell is replaced on the page by an empty cell that is marked
                        // selected, and its position is added to cells_selected as a non-vertical
                        // entry.
                        proj_data.pages_project[proj_data.page_selected].rows_page[min_row + row].elements_row[column] = (Cell)CopyCell(element2);
                        SetCellSelected(proj_data.pages_project[proj_data.page_selected].rows_page[min_row + row].elements_row[column], true);
                        row_column_number_vert_cell cell_removed = new row_column_number_vert_cell();
                        SetSelectedRow(cell_removed, min_row + row);
                        cell_removed.column_select = column;
                        SetSelectionVertical(cell_removed, false);
                        proj_data.pages_project[proj_data.page_selected].cells_selected.Add(cell_removed);
                    }

                    // The vertical link stays on the page only if it was not selected and the
                    // row's network is not selected.
                    bool keep_cell = !element_undo.vert_select && !IsNetworkSelected(proj_data.pages_project[proj_data.page_selected].rows_page[min_row + row]);
                    if (keep_cell)
                    {
                        if (element_undo.cell_select)
                            SetCellVertical(proj_data.pages_project[proj_data.page_selected].rows_page[min_row + row].elements_row[column], element_vert);
                    }
                    else
                    {
                        // A vertical link that moves with the block is cleared on the page.
                        // Outside a selected network it is also marked vert_select and recorded as
                        // a vertical selection entry.
                        proj_data.pages_project[proj_data.page_selected].rows_page[min_row + row].elements_row[column].vert = false;
                        if (!IsNetworkSelected(proj_data.pages_project[proj_data.page_selected].rows_page[min_row + row]))
                        {
                            proj_data.pages_project[proj_data.page_selected].rows_page[min_row + row].elements_row[column].vert_select = true;
                            row_column_number_vert_cell cell_vert = new row_column_number_vert_cell();
                            SetSelectedRow(cell_vert, min_row + row);
                            cell_vert.column_select = column;
                            SetSelectionVertical(cell_vert, true);
                            proj_data.pages_project[proj_data.page_selected].cells_selected.Add(cell_vert);
                        }
                    }
                }
            }
            // Once the page has been emptied, the selection is cleared and the moving grid is
            // loaded with the row shift. The drag flag is then set, so the mouse-up handler sees
            // this drag as a drop of the buffer.
            all_unselected(false, true);
            loading_moving(total_row_move_shift_disp);
            SetDragLader(true);
            menu_icons_visibil_update();
        }
        private void main_grid_ladder_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            scrol_mainlader.Focus();
            var curser_position = e.GetPosition(main_grid_ladder);
            double cursor_pos_horizontal = curser_position.X;
            curser_position = e.GetPosition(main_grid_ladder);
            double cursor_pos_Vertical = curser_position.Y;
            // The cell comes from pixel position divided by cell size. The rows hidden above the
            // view are added as whole rows. For example, with width_cell 50 and X 130 the column
            // is 2; with height_cell 40, Y 90 and an upper height of 80 the row is 2 + 2 = 4.
            int column_number = (int)cursor_pos_horizontal / project_data.width_cell;
            int row_number = (int)(cursor_pos_Vertical / project_data.height_cell) + (int)(up_height_ladder.ActualHeight / project_data.height_cell);
            // Only the column is clamped to the last displayed column. The row is not clamped.
            if (column_number >= project_data.column_disp) column_number = project_data.column_disp - 1;

            bool check_data_lader = data_shared_program.active_auto_line && data_shared_program.list_auto_line.Count > 0;
            if (check_data_lader)
            {
                // The button counts as released away from the auto line's start marker when the
                // cursor lies outside the 10 by 10 area measured from the third canvas child.
                var target_moving = canvase_lader.Children[2] as Rectangle;
                var target_position = e.GetPosition(target_moving);
                double X_pos = target_position.X;
                target_position = e.GetPosition(target_moving);
                double Y_pos = target_position.Y;
                bool exited_from_ladder = X_pos < 0 || X_pos > 10 || Y_pos < 0 || Y_pos > 10;
                if (exited_from_ladder)
                {
                    canvase_lader.Children[2].Visibility = Visibility.Hidden;
                    int first_row = 0;
                    int total_row = 1;
                    // first_row ends as the smallest row among the auto line entries.
                    for (int i = 0; i < data_shared_program.list_auto_line.Count; i++)
                    {
                        if (i == 0)
                            first_row = GetSelectedRow(data_shared_program.list_auto_line[i]);
                        if (first_row > GetSelectedRow(data_shared_program.list_auto_line[i]))
                            first_row = GetSelectedRow(data_shared_program.list_auto_line[i]);
                    }
                    // total_row stays 1 unless the release row lies below the row of the last
                    // entry, or above the start row. For example, with the start at row 5, the
                    // last entry at row 7 and release at row 8, total_row is 8 - 5 + 1 = 4.
                    if (row_number > GetSelectedRow(data_shared_program.list_auto_line[data_shared_program.list_auto_line.Count - 1]))
                        total_row = row_number - data_shared_program.row_select_auto_line + 1;
                    else if (row_number < data_shared_program.row_select_auto_line)
                        total_row = data_shared_program.row_select_auto_line - row_number + 1;

                    // The start position is passed first, then the snapshot is taken, then the
                    // release position is passed, so the snapshot falls between the two calls.
                    auto_line_online(data_shared_program.row_select_auto_line, data_shared_program.column_select_auto_line);
                    AddControlZ(proj_data, first_row, total_row, 0, 1);
                    auto_line_online(row_number, column_number);
                    number_network_update(false);
                    // When the start row's network spans more than one row, the row count used for
                    // the repeat check is replaced by that span minus one.
                    bool multi_networknumber = proj_data.pages_project[proj_data.page_selected].rows_page[data_shared_program.row_select_auto_line].total_row_networknumber > 1;
                    if (multi_networknumber)
                        total_row = proj_data.pages_project[proj_data.page_selected].rows_page[data_shared_program.row_select_auto_line].total_row_networknumber - 1;
                    if (RemoveRepeatedControlZ(proj_data, first_row, total_row, 0))
                        SelectOnlineEditLine(proj_data, first_row, total_row);
                    data_shared_program.active_auto_line = false;

                    // Holding either Ctrl key keeps the existing selection and adds the auto line
                    // cells to it.
                    bool ctrl_sel = Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl);
                    if (!ctrl_sel)
                        all_unselected(true, true);
                    for (int i = 0; i < data_shared_program.list_auto_line.Count; i++)
                    {
                        int column_sel = data_shared_program.list_auto_line[i].column_select;
                        int row_sel = GetSelectedRow(data_shared_program.list_auto_line[i]);
                        // Vertical entries set the vertical-link selection. The other entries set
                        // the cell selection.
                        if (data_shared_program.list_auto_line[i].Vertical)
                            SetCellVertSelect(proj_data.pages_project[proj_data.page_selected].rows_page[row_sel].elements_row[column_sel], true);
                        else
                            proj_data.pages_project[proj_data.page_selected].rows_page[row_sel].elements_row[column_sel].cell_select = true;
                    }
                    refresh_list_cells_selected();
                    // The auto line list is rebuilt into cells_selected before it is cleared, and
                    // the grid is then reloaded.
                    ClearSelections(data_shared_program.list_auto_line);
                    loading_data_laderelement(true, true);
                }
            }

            // A visible drag that is not a ladder drag places a new element at the release cell if
            // element_can_add allows it.
            bool new_ladder = IsDragVisible() && !IsDragLader();
            if (new_ladder)
            {
                all_unselected(true, true);
                if (element_can_add())
                    element_add_to_lader_new(row_number, column_number, false);
            }

            bool drop_draging = project_data.drag_visible && project_data.drag_lader;
            if (drop_draging)
            {
                // The drop uses the release cell together with the stored move history. Only when
                // the call reports success is the buffer cleared, the moving grid hidden and the
                // drag state reset. Otherwise the drag stays active.
                if (draq_sit_down_check_and_sit(row_number, column_number, GetRowSelectMoveHistory(), GetColumnSelectMoveHistory()))
                {
                    ClearRows(proj_data.page_move_element.rows_page);
                    lader_grid_moving.Visibility = Visibility.Hidden;
                    project_data.drag_visible = false;
                    SetDragLader(false);
                    number_network_update(false);
                    loading_data_laderelement(true, true);
                }
            }
            // Menu icons are refreshed after every release, whichever branch ran.
            menu_icons_visibil_update();
        }
    }
}
