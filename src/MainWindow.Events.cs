/*
 * Handles a left-button press on the ladder grid before child controls see it. It turns the
 * pointer position into a row and column of the selected page in proj_data, then sorts the press
 * into one of several actions: the auto-line handle, a drop of dragged ladder rows, an insert of a
 * dragged element, a press on a vertical link between cells, or a plain cell press. Each action
 * updates the selection, undo snapshots or the data_shared_program flags and then redraws. An
 * auto-line takes two presses: the first stores its start in data_shared_program, and a later
 * press reads that start back to lay the line.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Shapes;
using OfficeOpenXml;
using SimpleWifi;
using System.Windows.Threading;
using Microsoft.Win32;
using System.Web;
using System.ComponentModel.Design;

namespace Privitia
{
    public partial class MainWindow : Window
    {
        #region cell
        private void main_grid_ladder_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Any left press closes the grid's context menu first.
            ContextMenu_ladder_grid.Visibility = Visibility.Hidden;

            bool vert_click = false;
            bool auto_line_click = false;

            int row = -1;
            int column = -1;
            double Y = 0;
            double X = 0;
            Rectangle main_grid_end_ladder_rect = null;

            Point mouse_p;
            mouse_p = e.GetPosition(main_grid_ladder);

            double rectY;
            double rectX;

            Y = mouse_p.Y;
            X = mouse_p.X; //мышь относительное расположение
            // Integer division gives the row under the pointer, offset by the rows hidden above
            // the grid; with height_cell 40, Y 130 and up_height_ladder 80 high, row is 3 + 2 = 5.
            row = (int)(Y / project_data.height_cell) + (int)(up_height_ladder.ActualHeight / project_data.height_cell);
            // The cast applies to X alone, so this is integer division on whole pixels.
            column = (int)X / project_data.width_cell;

            // The third child of canvase_lader is read as the Rectangle used for the auto-line
            // handle; the pointer is then measured again relative to it.
            main_grid_end_ladder_rect = canvase_lader.Children[2] as Rectangle; //ячейки зоны работ

            mouse_p = e.GetPosition(main_grid_end_ladder_rect);
            rectX = mouse_p.X;
            rectY = mouse_p.Y;

            // A press inside the 10 by 10 pixel corner of that rectangle starts an auto-line,
            // which clears every selection and redraws.
            if (rectX > 0 && rectX < 10 && rectY > 0 && rectY < 10)
            {
                auto_line_click = true;
                all_unselected(true, true);
                loading_data_laderelement(true, true);
            }

            // While ladder rows are being dragged, a press tries to place them at the pointer; the
            // drag state is torn down only if the placement succeeds.
            if (!auto_line_click && IsDragVisible() && IsDragLader())
            {
                if (draq_sit_down_check_and_sit(row, column, GetRowSelectMoveHistory(), GetColumnSelectMoveHistory()))
                {
                    // The move buffer is emptied so the placed rows cannot be inserted a second
                    // time.
                    proj_data.page_move_element.rows_page.Clear();
                    lader_grid_moving.Visibility = Visibility.Hidden;
                    SetDragVisible(false);
                    SetDragLader(false);
                    number_network_update(false);
                    loading_data_laderelement(true, true);
                }
            }

            // A press counts as a possible vertical link when it lies within half of width_vert of
            // a cell border, excluding the left half of column 0. With width_cell 100 and
            // width_vert 10, X 297 gives X_in_cell 97, which is above 95.
            int X_in_cell = (int)X % project_data.width_cell;
            if ((X_in_cell < project_data.width_vert / 2 || X_in_cell > project_data.width_cell - project_data.width_vert / 2)
                && X > project_data.width_cell / 2 && !auto_line_click)
            {
                vert_click = true;

                Canvas click_canvas = e.OriginalSource as Canvas;
                Label click_label = e.OriginalSource as Label;
                bool click_on_cell;
                // A press on the grid canvas itself, or on a label whose name matches one of the
                // listed string resources, is treated as a cell press and not as a link press.
                if (click_canvas != null && string.Equals(click_canvas.Name, "main_grid_ladder", StringComparison.OrdinalIgnoreCase))
                {
                    click_on_cell = true;
                }
                else if (click_label != null)
                {
                    click_on_cell = string.Equals(click_label.Name, (string)get_string_resource(61304), StringComparison.OrdinalIgnoreCase)
                        || string.Equals(click_label.Name, (string)get_string_resource(61290), StringComparison.OrdinalIgnoreCase)
                        || string.Equals(click_label.Name, (string)get_string_resource(61320), StringComparison.OrdinalIgnoreCase);
                }
                else
                {
                    click_on_cell = false;
                }

                if (click_on_cell)
                {
                    vert_click = false;
                }
                else
                {
                    // A press in the upper half of a cell belongs to the link from the row above,
                    // so row steps back one. A press in the lower half of a row past the page's
                    // last row is not a link.
                    if ((int)(Y % project_data.height_cell) >= project_data.height_cell / 2)
                    {
                        if (row >= proj_data.pages_project[proj_data.page_selected].rows_page.Count)
                        {
                            vert_click = false;
                        }
                    }
                    else
                    {
                        row--;
                    }

                    // Near the right border the link is stored on the next column; on the last
                    // displayed column there is no next column, so the press is not a link.
                    if ((int)X % project_data.width_cell >= project_data.width_cell - project_data.width_vert / 2)
                    {
                        if (column < project_data.column_disp - 1)
                        {
                            column++;
                        }
                        else
                        {
                            vert_click = false;
                        }
                    }
                }
            }

            // Clamps row and column to the page so the lookups below stay in range; row can reach
            // -1 from the upper-half step.
            if (row < 0)
            {
                row = 0;
            }
            if (column >= project_data.column_disp)
            {
                column = project_data.column_disp - 1;
            }

            scrol_mainlader.Focus();
            // Hides the add-function panel and resets its shared flags on every press.
            add_function_canvase.Visibility = Visibility.Hidden; //визибилити 
            data_shared_program.f_remove = false;
            data_shared_program.add_fanction_canvase_visibale = false;

            // If an element drag is showing, without a ladder drag, the buffered element is
            // inserted at the press position.
            if (IsDragVisible() && !IsDragLader())
            {
                if (proj_data.page_move_element.rows_page.Count > 0)
                {
                    element_add_to_lader_new(row, column, false);
                }
            }
            else if (!IsDragLader() && !auto_line_click)
            {
                Canvas source_canvas = e.OriginalSource as Canvas;
                Label source_label = e.OriginalSource as Label;

                if (!vert_click)
                {
                    Cell cell = proj_data.pages_project[proj_data.page_selected].rows_page[row].elements_row[column];
                    bool select_cell;
                    // The cell's current selection state is used only when the press came from the
                    // grid canvas or one of the named labels. The 61290 label counts only on a
                    // single press; any other source is treated as unselected.
                    if (source_canvas != null && string.Equals(source_canvas.Name, "main_grid_ladder", StringComparison.OrdinalIgnoreCase))
                    {
                        select_cell = cell.cell_select;
                    }
                    else if (source_label != null
                        && (string.Equals(source_label.Name, (string)get_string_resource(61304), StringComparison.OrdinalIgnoreCase)
                        || string.Equals(source_label.Name, (string)get_string_resource(61320), StringComparison.OrdinalIgnoreCase)
                        || (e.ClickCount == 1 && string.Equals(source_label.Name, (string)get_string_resource(61290), StringComparison.OrdinalIgnoreCase))))
                    {
                        select_cell = cell.cell_select;
                    }
                    else
                    {
                        select_cell = false;
                    }

                    // True is passed only when an already selected cell gets a single press; a
                    // double press or a press on an unselected cell passes false.
                    if (select_cell)
                    {
                        if (e.ClickCount == 2)
                        {
                            selcted_element(row, column, false);
                        }
                        else
                        {
                            selcted_element(row, column, true);
                        }
                    }
                    else
                    {
                        selcted_element(row, column, false);
                    }
                    // the click's selection is drawn (the vertical-link branch below draws its own)
                    loading_data_laderelement(true, true);
                }
                else
                {
                    // Neighbours that fall outside the page stay as fresh Cell objects, so the
                    // test below reads their default values.
                    Cell cell = proj_data.pages_project[proj_data.page_selected].rows_page[row].elements_row[column];
                    Cell cell_down = new Cell();
                    Cell cell_left = new Cell();
                    Cell cell_first = proj_data.pages_project[proj_data.page_selected].rows_page[row].elements_row[0];
                    Cell cell_down_first = new Cell();
                    Cell cell_down_left = new Cell();

                    if (row < proj_data.pages_project[proj_data.page_selected].rows_page.Count - 1)
                    {
                        cell_down = proj_data.pages_project[proj_data.page_selected].rows_page[row + 1].elements_row[column];
                        cell_down_first = proj_data.pages_project[proj_data.page_selected].rows_page[row + 1].elements_row[0];
                        if (column > 0)
                        {
                            cell_down_left = proj_data.pages_project[proj_data.page_selected].rows_page[row + 1].elements_row[column - 1];
                        }
                    }
                    if (column > 0)
                    {
                        cell_left = proj_data.pages_project[proj_data.page_selected].rows_page[row].elements_row[column - 1];
                    }

                    // A link is allowed only if all of these hold: the first cells of this row and
                    // the next row do not have Type_element 4; the cell and its left, lower and
                    // lower-left neighbours do not have Type_element 3; the cell's
                    // cell_parent_column is 0; and the cell below does not have cell_parent_column
                    // 1.
                    bool vert_allowed = cell_first.Type_element != 4
                        && cell_down_first.Type_element != 4
                        && cell.Type_element != 3
                        && cell.cell_parent_column == 0
                        && cell_left.Type_element != 3
                        && cell_down.Type_element != 3
                        && cell_down_left.Type_element != 3
                        && cell_down.cell_parent_column != 1;

                    if (vert_allowed)
                    {
                        // Without Ctrl, the whole selection is cleared when the source is the
                        // named canvas or label or the link was not yet selected, and then this
                        // link is selected. The non-short-circuit | evaluates every operand, and
                        // each one guards its own null check.
                        if (!Keyboard.IsKeyDown(Key.LeftCtrl) && !Keyboard.IsKeyDown(Key.RightCtrl))
                        {
                            bool clear_selection = (source_canvas != null && source_canvas.Name == (string)get_string_resource(61394))
                                | (source_label != null && string.Equals(source_label.Name, (string)get_string_resource(61304), StringComparison.OrdinalIgnoreCase))
                                | (source_label != null && string.Equals(source_label.Name, (string)get_string_resource(61320), StringComparison.OrdinalIgnoreCase))
                                | !cell.vert_select;
                            if (clear_selection)
                            {
                                all_unselected(true, true);
                            }

                            proj_data.pages_project[proj_data.page_selected].rows_page[row].elements_row[column].vert_select = true;
                            proj_data.pages_project[proj_data.page_selected].cells_selected.Add(new row_column_number_vert_cell() { row_select = row, column_select = column, vert = true });
                        }
                        else if (!cell.vert_select)
                        {
                            proj_data.pages_project[proj_data.page_selected].rows_page[row].elements_row[column].vert_select = true;
                            proj_data.pages_project[proj_data.page_selected].cells_selected.Add(new row_column_number_vert_cell() { row_select = row, column_select = column, vert = true });
                        }
                        else
                        {
                            // The entry is matched on row and column only, and just the first
                            // match is removed.
                            for (int i = 0; i < proj_data.pages_project[proj_data.page_selected].cells_selected.Count; i++)
                            {
                                if (proj_data.pages_project[proj_data.page_selected].cells_selected[i].row_select == row
                                    && proj_data.pages_project[proj_data.page_selected].cells_selected[i].column_select == column)
                                {
                                    proj_data.pages_project[proj_data.page_selected].rows_page[row].elements_row[column].vert_select = false;
                                    proj_data.pages_project[proj_data.page_selected].cells_selected.RemoveAt(i);
                                    break;
                                }
                            }
                        }
                    }

                    loading_data_laderelement(true, true);
                }
            }

            Label only_labelq = e.OriginalSource as Label;
            // A double press that is not on a link, with no drag showing and either no label
            // source or the 61290 label, opens the parameter window for the selected element.
            if (e.ClickCount == 2 && !vert_click && !IsDragVisible()
                && (only_labelq == null || only_labelq.Name == (string)get_string_resource(61290)))
            {
                int count_selected = proj_data.pages_project[proj_data.page_selected].cells_selected.Count;
                if (count_selected > 0)
                {
                    int row_function = proj_data.pages_project[proj_data.page_selected].cells_selected[0].row_select;
                    int column_function = proj_data.pages_project[proj_data.page_selected].cells_selected[0].column_select;

                    // Cells with both parent offsets 0 are the main cells of their elements; the
                    // window opens only when exactly one of them is selected, and the first entry
                    // of cells_selected supplies the position.
                    int count_main_cells = 0;
                    for (int i = 0; i < count_selected; i++)
                    {
                        row_column_number_vert_cell selected = proj_data.pages_project[proj_data.page_selected].cells_selected[i];
                        Cell cell_selected = proj_data.pages_project[proj_data.page_selected].rows_page[selected.row_select].elements_row[selected.column_select];
                        if (cell_selected.cell_parent_column == 0 && cell_selected.cell_parent_row == 0)
                        {
                            count_main_cells++;
                        }
                    }

                    if (count_main_cells == 1)
                    {
                        Cell cell_function = proj_data.pages_project[proj_data.page_selected].rows_page[row_function].elements_row[column_function];
                        int type_element = cell_function.Type_element;
                        int type_function = cell_function.element_number;

                        if (type_function > 1)
                        {
                            // An undo snapshot covering the element's rows, from its main row for
                            // rowspan rows, is taken before any window can edit it.
                            fun_tools.add_control_z(proj_data, row_function - cell_function.cell_parent_row, cell_function.rowspan, 0, 1);

                            // element_number picks the window: 2 to 5 open the input window and 9
                            // or 10 the output window. Other numbers open the function window only
                            // when the element has memories and Type_element 2, 3 or 4.
                            if (type_function == 2 || type_function == 3 || type_function == 4 || type_function == 5)
                            {
                                open_window_input_parametr();
                            }
                            else if (type_function == 9 || type_function == 10)
                            {
                                open_window_output_parametr();
                            }
                            else if (CountMemories(cell_function.memory) > 0 && (type_element == 3 || type_element == 2 || type_element == 4))
                            {
                                open_window_function_parametr();
                            }

                            // When RemoveRepeatedControlZ returns true for the same row range,
                            // that range is passed to SelectOnlineEditLine.
                            if (RemoveRepeatedControlZ(proj_data, row_function - cell_function.cell_parent_row, cell_function.rowspan, 0))
                            {
                                SelectOnlineEditLine(proj_data, row_function - cell_function.cell_parent_row, cell_function.rowspan);
                            }
                        }
                    }
                }
            }

            if (auto_line_click)
            {
                data_shared_program.active_auto_line = true;
                // Stores the auto-line start. The row uses the formula from before the link
                // adjustment, and X + 5 moves presses in the last 5 pixels of a cell into the next
                // column; with width_cell 100, X 96 gives column 1.
                data_shared_program.row_select_auto_line = (int)(Y / project_data.height_cell) + (int)(up_height_ladder.ActualHeight / project_data.height_cell);
                data_shared_program.column_select_auto_line = (int)(X + 5) / project_data.width_cell;
            }
            else if (data_shared_program.active_auto_line && data_shared_program.list_auto_line.Count > 0)
            {
                canvase_lader.Children[2].Visibility = Visibility.Hidden;

                int row_start = 0;
                int count_rows = 1;
                // row_start is the smallest row_select in list_auto_line.
                for (int i = 0; i < data_shared_program.list_auto_line.Count; i++)
                {
                    if (i == 0)
                    {
                        row_start = data_shared_program.list_auto_line[i].row_select;
                    }
                    if (row_start > data_shared_program.list_auto_line[i].row_select)
                    {
                        row_start = data_shared_program.list_auto_line[i].row_select;
                    }
                }

                // count_rows spans from the start row to the pressed row when the press lies below
                // the list's last entry or above the start row; otherwise it stays 1. For example,
                // a start at row 4 and a press on row 7 give 4.
                if (row > data_shared_program.list_auto_line[data_shared_program.list_auto_line.Count - 1].row_select)
                {
                    count_rows = row - data_shared_program.row_select_auto_line + 1;
                }
                else if (row < data_shared_program.row_select_auto_line)
                {
                    count_rows = data_shared_program.row_select_auto_line - row + 1;
                }

                // The undo snapshot is taken between the call for the start point and the call for
                // the pressed point.
                auto_line_online(data_shared_program.row_select_auto_line, data_shared_program.column_select_auto_line);
                fun_tools.add_control_z(proj_data, row_start, count_rows, 0, 1);
                auto_line_online(row, column);

                // If the start row heads a network of several rows, the range grows by the extra
                // rows; a network of 3 adds 2.
                if (proj_data.pages_project[proj_data.page_selected].rows_page[data_shared_program.row_select_auto_line].total_row_networknumber > 1)
                {
                    count_rows += proj_data.pages_project[proj_data.page_selected].rows_page[data_shared_program.row_select_auto_line].total_row_networknumber - 1;
                }

                if (RemoveRepeatedControlZ(proj_data, row_start, count_rows, 0))
                {
                    SelectOnlineEditLine(proj_data, row_start, count_rows);
                }

                // Clears the auto-line state so the next press starts fresh, then renumbers the
                // networks.
                data_shared_program.active_auto_line = false;
                data_shared_program.list_auto_line.Clear();
                number_network_update(false);
            }

            // Menu icon states are refreshed after every press, whichever branch ran.
            menu_icons_visibil_update();
        }
        #endregion
    }

}
