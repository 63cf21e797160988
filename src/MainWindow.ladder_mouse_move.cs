/*
 * Handles mouse movement over the ladder canvas in one of four modes, chosen in this order: moving
 * an active drag preview, starting a drag or a rubber-band selection while the left button is
 * held, showing a hover marker at a cell's left edge, or passing the hovered cell to the auto-line
 * handler. Each mode converts the pointer position in main_grid_ladder into a column and a page
 * row, adding the rows covered by up_height_ladder. The drag start stores pointer offsets, the
 * selected row and column through the history setters, and the drag flag. Later moves read these
 * back to place lader_grid_moving.
 */
using System;
using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;
using System.Windows.Shapes;
using Microsoft.Win32;
using System.Security.Cryptography;

using SimpleWifi;
using OfficeOpenXml;

namespace Privitia
{
    using ResourceStrings = global::ResourceStrings.ResourceStrings;
    /// <summary>
    /// Logique d'interaction pour MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Runs on every mouse move over canvase_lader. Each branch ends in a return, so only one
        /// mode acts per event.
        /// </summary>
        private void canvase_lader_mousemove(object sender, MouseEventArgs e)
        {
            // While a drag is shown and the ladder context menu is hidden, the moving grid follows
            // the pointer, offset by the stored history values so the grab point stays under the
            // cursor.
            if (IsDragVisible() && ContextMenu_ladder_grid.Visibility == Visibility.Hidden)
            {
                Point point_mouse = e.GetPosition(canvase_lader);
                double vert_move = point_mouse.X - GetXHistoryMovePageOffset();
                point_mouse = e.GetPosition(canvase_lader);
                double hor_move = point_mouse.Y - GetYHistoryMovePageOffset();

                Canvas.SetLeft(lader_grid_moving, vert_move);
                Canvas.SetTop(lader_grid_moving, hor_move);
                lader_grid_moving.Visibility = Visibility.Visible;
                // Child index 2 is the hover marker rectangle used further down. It is hidden so
                // it does not show during a drag.
                canvase_lader.Children[2].Visibility = Visibility.Hidden;
                return;
            }

            // An open rubber-band selection or context menu blocks both starting a drag and the
            // hover logic.
            if (select_border.Visibility != Visibility.Hidden || ContextMenu_ladder_grid.Visibility != Visibility.Hidden)
                return;

            // A new drag or selection starts only with the left button down and with no drag,
            // overlay child, auto-line mode or add-function canvas already active.
            bool start_drag = e.LeftButton == MouseButtonState.Pressed
                && lader_grid_moving.Visibility == Visibility.Hidden
                && project_data.drag_lader == false
                && canvase_all.Children.Count == 0
                && data_shared_program.active_auto_line == false
                && data_shared_program.add_fanction_canvase_visibale == false;

            if (start_drag)
            {
                Canvas canvas_source = e.Source as Canvas;
                Label label_source = e.Source as Label;

                // The source must be a label with one of three resource names or a canvas with one
                // of two. The bitwise | evaluates every test, and each test checks for null
                // itself.
                bool on_element =
                    (label_source != null && string.Equals(label_source.Name, ResourceStrings.GetString(61304), StringComparison.OrdinalIgnoreCase))
                    | (label_source != null && string.Equals(label_source.Name, ResourceStrings.GetString(61290), StringComparison.OrdinalIgnoreCase))
                    | (label_source != null && string.Equals(label_source.Name, ResourceStrings.GetString(61320), StringComparison.OrdinalIgnoreCase))
                    | (canvas_source != null && (string.Equals(canvas_source.Name, ResourceStrings.GetString(61334), StringComparison.OrdinalIgnoreCase)
                                                 | string.Equals(canvas_source.Name, ResourceStrings.GetString(61394), StringComparison.OrdinalIgnoreCase)));

                if (on_element)
                {
                    Point point_mouse_lader = e.GetPosition(main_grid_ladder);
                    double x_mouse = point_mouse_lader.X;
                    point_mouse_lader = e.GetPosition(main_grid_ladder);
                    double y_mouse = point_mouse_lader.Y;

                    int add_column = 0;
                    // Column is integer division of the pointer X by the cell width. Row adds the
                    // whole cells hidden under up_height_ladder. With height_cell 40, y_mouse 100
                    // and an ActualHeight of 90, that gives 2 + 2 = 4.
                    int x_horisont = (int)x_mouse / project_data.width_cell;
                    int y_vertical = (int)(y_mouse / project_data.height_cell) + (int)(up_height_ladder.ActualHeight / project_data.height_cell);

                    // On the second canvas name, a grab within half a vertical-line width of a
                    // cell border may shift the column.
                    if (canvas_source != null && string.Equals(canvas_source.Name, ResourceStrings.GetString(61394), StringComparison.OrdinalIgnoreCase))
                    {
                        bool on_vertical = false;
                        // Example with width_cell 60 and width_vert 10, x_mouse 117: 117 % 60 =
                        // 57, which is at least 55. That counts as the right border of column 1.
                        // Since 117 > 30 it is on a vertical, so the column becomes 2 if 1 <
                        // column_disp.
                        if ((int)x_mouse % project_data.width_cell <= project_data.width_vert / 2 |
                            (int)x_mouse % project_data.width_cell >= project_data.width_cell - project_data.width_vert / 2)
                        {
                            // A pointer in the first half cell of the canvas never counts as on a
                            // vertical.
                            on_vertical = x_mouse > project_data.width_cell / 2;
                        }

                        if (on_vertical)
                        {
                            if ((int)x_mouse % project_data.width_cell >= project_data.width_cell - project_data.width_vert / 2)
                            {
                                if (x_horisont < project_data.column_disp)
                                    add_column++;
                            }
                        }
                    }

                    // row_min is the topmost row_select among the page's selected cells, or 0 when
                    // nothing is selected.
                    int row_min = 0;
                    if (proj_data.pages_project[proj_data.page_selected].cells_selected.Count > 0)
                    {
                        row_min = proj_data.pages_project[proj_data.page_selected].cells_selected[0].row_select;
                    }

                    for (int i = 0; i < proj_data.pages_project[proj_data.page_selected].cells_selected.Count; i++)
                    {
                        if (row_min > proj_data.pages_project[proj_data.page_selected].cells_selected[i].row_select)
                        {
                            row_min = proj_data.pages_project[proj_data.page_selected].cells_selected[i].row_select;
                        }
                    }

                    // Rows between the top of the selection and the grabbed row. Example: row_min
                    // 3 and y_vertical 7 give 4.
                    int move_position_row = y_vertical - row_min;
                    x_horisont += add_column;

                    // The X history is written straight to project_data, while the Y offset goes
                    // through the setter.
                    Point point_mouse = e.GetPosition(canvase_lader);
                    project_data.x_history_movepage_cilik = point_mouse.X;
                    point_mouse = e.GetPosition(canvase_lader);
                    // The Y offset starts as the pointer's position inside its cell and then grows
                    // by move_position_row cell heights. This measures the distance from the
                    // selection's top row to the grab point.
                    SetYHistoryMovePageOffset(point_mouse.Y % project_data.height_cell);
                    SetYHistoryMovePageOffset(GetYHistoryMovePageOffset() + move_position_row * project_data.height_cell);
                    SetRowSelectMoveHistory(move_position_row);
                    SetColumnSelectMoveHistory(x_horisont);

                    // Keeps only the rows beyond a quarter of row_disp. With row_disp 12, a value
                    // of 4 becomes 1, and any value of 3 or less becomes 0.
                    if (move_position_row > project_data.row_disp / 4)
                    {
                        move_position_row -= project_data.row_disp / 4;
                    }
                    else
                    {
                        move_position_row = 0;
                    }

                    // The Y offset is recomputed from project_data.y_history_movepage_cilik minus
                    // the reduced row count in pixels. That same reduced count goes to
                    // drag_selected_deletpage_to_moving.
                    SetYHistoryMovePageOffset(project_data.y_history_movepage_cilik - move_position_row * project_data.height_cell);
                    drag_selected_deletpage_to_moving(y_vertical, GetColumnSelectMoveHistory(), move_position_row);

                    number_network_update(false);
                    // Setting the drag flag last makes the first branch take over on the next
                    // mouse move.
                    SetDragVisible(true);
                    return;
                }

                if (select_border.Visibility != Visibility.Hidden)
                    return;

                if (canvase_all.Children.Count != 0)
                    return;

                // A rubber-band selection starts only while the pointer is over the main ladder
                // scroll viewer.
                if (scrol_mainlader.IsMouseOver == false)
                    return;

                Point point_select = e.GetPosition(main_grid_ladder);
                double x_select = point_select.X;
                point_select = e.GetPosition(main_grid_ladder);
                double y_select = point_select.Y + up_height_ladder.ActualHeight;

                // The selection border starts as a zero-width strip at the pointer. The stored
                // first corner serves as its fixed anchor.
                select_border.Width = 0d;
                select_border.Height = 1d;
                select_border.Visibility = Visibility.Visible;
                Canvas.SetTop(select_border, y_select);
                Canvas.SetLeft(select_border, x_select);
                SetFirstSelectBorderX(x_select);
                SetFirstSelectBorderY(y_select);
                return;
            }

            // With no button drag starting, the hover marker is computed unless auto-line mode is
            // active.
            if (data_shared_program.active_auto_line == false)
            {
                Point point_mouse_lader = e.GetPosition(main_grid_ladder);
                // The 5-pixel shift moves a pointer just left of a cell border into the next
                // column. With width_cell 60, x = 57 becomes 62, which is column 1.
                double x_mouse = point_mouse_lader.X + 5d;
                point_mouse_lader = e.GetPosition(main_grid_ladder);
                double y_mouse = point_mouse_lader.Y;

                int x_horisont = (int)x_mouse / project_data.width_cell;
                int y_vertical = (int)(y_mouse / project_data.height_cell) + (int)(up_height_ladder.ActualHeight / project_data.height_cell);

                bool show_marker = false;

                // Clamped so a pointer past the last column uses the last one. The row is not
                // clamped.
                if (x_horisont >= project_data.column_disp)
                {
                    x_horisont = project_data.column_disp - 1;
                }

                Rectangle marker = canvase_lader.Children[2] as Rectangle;

                Cell cell_now = proj_data.pages_project[proj_data.page_selected].rows_page[y_vertical].elements_row[x_horisont];
                // Neighbours outside the page stay as new, default Cell instances, so their fields
                // read as default values in the tests below.
                Cell cell_left = new Cell();
                Cell cell_up = new Cell();
                Cell cell_down = new Cell();
                Cell cell_down_left = new Cell();
                Cell cell_first = proj_data.pages_project[proj_data.page_selected].rows_page[y_vertical].elements_row[0];
                Cell cell_first_left = new Cell();
                Cell cell_first_down = new Cell();
                Cell cell_right = new Cell();

                // cell_first_left is set to the current row's first cell, the same cell as
                // cell_first, but only when the column is above 0.
                if (x_horisont > 0)
                {
                    cell_left = proj_data.pages_project[proj_data.page_selected].rows_page[y_vertical].elements_row[x_horisont - 1];
                    cell_first_left = proj_data.pages_project[proj_data.page_selected].rows_page[y_vertical].elements_row[0];
                }

                if (y_vertical > 0)
                {
                    cell_up = proj_data.pages_project[proj_data.page_selected].rows_page[y_vertical - 1].elements_row[x_horisont];
                }

                // cell_down and cell_down_left exist only when a row below exists. In the same
                // case cell_first_down is set to the current row's first cell.
                if (y_vertical < proj_data.pages_project[proj_data.page_selected].rows_page.Count - 1)
                {
                    cell_down = proj_data.pages_project[proj_data.page_selected].rows_page[y_vertical + 1].elements_row[x_horisont];

                    if (x_horisont > 0)
                    {
                        cell_down_left = proj_data.pages_project[proj_data.page_selected].rows_page[y_vertical + 1].elements_row[x_horisont - 1];
                    }

                    cell_first_down = proj_data.pages_project[proj_data.page_selected].rows_page[y_vertical].elements_row[0];
                }

                if (x_horisont < project_data.column_disp - 1)
                {
                    cell_right = proj_data.pages_project[proj_data.page_selected].rows_page[y_vertical].elements_row[x_horisont + 1];
                }

                // The marker is offered on an empty first-column cell, next to any occupied cell
                // on the left or right, on a vertical, or under an occupied cell.
                if (x_horisont == 0 && cell_now.element_number == 0)
                {
                    show_marker = true;
                }
                else if (x_horisont > 0 && (cell_now.element_number > 0 | cell_left.element_number > 0))
                {
                    show_marker = true;
                }
                else if (cell_now.vert | (y_vertical > 0 && cell_up.element_number > 0))
                {
                    show_marker = true;
                }

                // Suppressed when the cell is a vertical with occupied cells above and to the
                // left, and the right cell is type 3 at or beyond its Ofset_max.
                if (cell_right.Type_element == 3 && cell_up.element_number > 0 && cell_now.vert &&
                    cell_left.element_number > 0 && cell_right.ofset >= cell_right.Ofset_max)
                {
                    show_marker = false;
                }

                bool open_panel = false;
                // open_panel is tested only for an occupied cell with its left side occupied or at
                // column 0, and with a connection above.
                if (cell_now.element_number > 0 &&
                    (x_horisont == 0 | cell_left.element_number > 0) &&
                    (y_vertical == 0 | (cell_up.element_number > 0) | cell_up.Type_element == 3 |
                     cell_first_left.Type_element == 4 | cell_up.cell_parent_column > 0))
                {
                    // It becomes true on the last row, above or beside a type-3 cell, on a
                    // vertical, when cell_first_down is type 4, or when the cell below has a tag.
                    open_panel = y_vertical >= proj_data.pages_project[proj_data.page_selected].rows_page.Count - 1 |
                                 cell_down.Type_element == 3 |
                                 cell_down_left.Type_element == 3 |
                                 cell_now.vert |
                                 cell_first_down.Type_element == 4 |
                                 cell_down.tag > 0;
                }

                // Because | binds tighter than && in C#, the second term reads Type_element == 3
                // && (left occupied | tag > 0 | ofset >= Ofset_max). Tagged cells, cells right of
                // a type-3, and rows starting with type 4 also hide the marker.
                if (open_panel |
                    (cell_now.Type_element == 3 && cell_left.element_number > 0 | cell_now.tag > 0 | cell_now.ofset >= cell_now.Ofset_max) |
                    cell_left.Type_element == 3 |
                    cell_first.Type_element == 4 |
                    cell_now.tag > 0)
                {
                    show_marker = false;
                }

                if (show_marker)
                {
                    marker.Visibility = Visibility.Visible;
                    // The marker sits at the cell's left border, halfway down the row, shifted 5
                    // pixels left and up.
                    Canvas.SetTop(marker, y_vertical * project_data.height_cell + project_data.height_cell / 2 - 5);
                    Canvas.SetLeft(marker, x_horisont * project_data.width_cell - 5);
                }
                else
                {
                    marker.Visibility = Visibility.Hidden;
                }

                return;
            }
            else
            {
                // In auto-line mode no offset is added, so the handler gets the plain truncated
                // column and the same row calculation.
                Point point_mouse_lader = e.GetPosition(main_grid_ladder);
                double x_mouse = point_mouse_lader.X;
                point_mouse_lader = e.GetPosition(main_grid_ladder);
                double y_mouse = point_mouse_lader.Y;

                int x_horisont = (int)x_mouse / project_data.width_cell;
                int y_vertical = (int)(y_mouse / project_data.height_cell) + (int)(up_height_ladder.ActualHeight / project_data.height_cell);

                auto_line_online(y_vertical, x_horisont);
            }
        }
    }
}
