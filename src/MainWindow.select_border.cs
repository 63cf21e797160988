/*
 * Turns a rubber-band rectangle drawn on the main canvas into a selection of cells and vertical
 * lines on the current page, and handles the mouse wheel over that canvas. When the left button is
 * released while select_border is showing, the rectangle's position and size become cell and
 * vertical-line index ranges. Spanned cells that lie wholly inside it and visible vertical lines
 * inside it are flagged as selected and appended to the page's cells_selected list, then
 * loading_data_laderelement is called. check_vert_alow separately checks a cell's neighbours and
 * the first cell of its row and the next row. Every method works on
 * proj_data.pages_project[proj_data.page_selected].
 */
using Microsoft.Win32;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Xml.Serialization;



namespace Privitia
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Returns true only when the column is not 0, a row exists below, none of the current,
        /// below, left and below-left cells counts as selected, and neither row starts with a cell
        /// of type 4. The two early returns make the indexes column_selected - 1 and row_selected +
        /// 1 valid.
        /// </summary>
        public bool check_vert_alow(int row_selected, int column_selected)
        {
            bool cell_below_selected;
            bool current_cell_selected;
            bool left_cell_selected;
            bool cell_below_left_selected;
            int first_cell_type;
            int first_cell_below_type;
            Cell current_cell;
            bool okeyy;

            okeyy = true;

            // is selected cell in first column
            if (column_selected == 0)
                return false;

            // is final row
            if (!(proj_data.pages_project[proj_data.page_selected].rows_page.Count > row_selected + 1))
                return false;

            current_cell = new Cell();

            // neighbres
            cell_below_selected = proj_data.pages_project[proj_data.page_selected].rows_page[row_selected + 1].elements_row[column_selected].selected;
            current_cell_selected = proj_data.pages_project[proj_data.page_selected].rows_page[row_selected].elements_row[column_selected].selected;
            left_cell_selected = proj_data.pages_project[proj_data.page_selected].rows_page[row_selected].elements_row[column_selected - 1].selected;
            cell_below_left_selected = proj_data.pages_project[proj_data.page_selected].rows_page[row_selected + 1].elements_row[column_selected - 1].selected;

            first_cell_type = proj_data.pages_project[proj_data.page_selected].rows_page[row_selected].elements_row[0].cell_type;
            first_cell_below_type = proj_data.pages_project[proj_data.page_selected].rows_page[row_selected + 1].elements_row[0].cell_type;

            // cell right under
            if (cell_below_selected)
            {
                current_cell = proj_data.pages_project[proj_data.page_selected].rows_page[row_selected + 1].elements_row[column_selected];

                // A selected cell below is ignored when its parent row and column are both 0 and
                // its type is not 3, so a selected type-3 cell always keeps its flag.
                if (current_cell.cell_parent_column == 0 && current_cell.cell_parent_row == 0 && current_cell.cell_type != 3)
                    cell_below_selected = false;
            }

            // selected cell
            if (current_cell_selected)
            {
                current_cell = proj_data.pages_project[proj_data.page_selected].rows_page[row_selected].elements_row[column_selected];

                if (current_cell.cell_parent_row == 0 && current_cell.cell_parent_column == 0 && current_cell.cell_type != 3)
                    current_cell_selected = false;
            }

            // left cell
            if (left_cell_selected)
            {
                current_cell = proj_data.pages_project[proj_data.page_selected].rows_page[row_selected].elements_row[column_selected - 1];

                // For the left-hand neighbours only type 3 keeps the selected flag, and the parent
                // fields play no part.
                if (current_cell.cell_type != 3)
                    left_cell_selected = false;
            }

            // cell under the left cell
            if (cell_below_left_selected)
            {
                current_cell = proj_data.pages_project[proj_data.page_selected].rows_page[row_selected + 1].elements_row[column_selected - 1];

                if (current_cell.cell_type != 3)
                    cell_below_left_selected = false;
            }

            // The non-short-circuit | evaluates every operand, and any single true one gives
            // false, so a row starting with type 4 blocks even when nothing is selected.
            if (current_cell_selected | cell_below_selected | left_cell_selected | cell_below_left_selected | first_cell_type == 4 | first_cell_below_type == 4)
                okeyy = false;

            return okeyy;
        }
       
       


        private void Canvas_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {


            // With Ctrl held, a positive Delta zooms in and a negative one zooms out, and a Delta
            // of 0 does nothing.
            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {

                if (e.Delta > 0)
                {
                    cilick_Zoom_IN("Zoom In");
                }
                if (e.Delta < 0)
                {
                    cilick_Zoom_OUT("Zoom Out");
                }


            }
            else if (add_function_canvase.Visibility != Visibility.Visible)
            {
                // Scrolling is skipped while add_function_canvase is visible, and each wheel event
                // moves one cell height scaled by zoom percent, e.g. height_cell 20 at zoom 150
                // moves the scrollbar by 30.
                bool move_top = e.Delta > 0;
                bool move_down = e.Delta < 0;


                if (move_top)
                    scrolbar_vertical_mainlader.Value -= project_data.height_cell*(program_setting.zoom/100.0);

                if (move_down)
                    scrolbar_vertical_mainlader.Value += project_data.height_cell * (program_setting.zoom / 100.0);
            }
        }


        /// <summary>
        /// The existing selection is neither cleared nor checked, so new entries are appended after
        /// whatever cells_selected already holds.
        /// </summary>
        public void select_with_border()
        {
            int left_index;
            int right_index;
            int top_index;
            int bottom_index;

            int left_vert;
            int right_vert;
            int top_vert;
            int bottom_vert;

            Cell current_cell;
            Cell current_cell_rowspaned;


            // cells covered by the border
            left_index = (int)Math.Round(Canvas.GetLeft(select_border) / project_data.width_cell);
            right_index = (int)(Canvas.GetLeft(select_border) + select_border.ActualWidth) / project_data.width_cell;
            top_index = (int)Math.Round(Canvas.GetTop(select_border) / project_data.height_cell);

            // A border starting less than 20 units from the top always includes row 0.
            if (Canvas.GetTop(select_border) < 20d)
                top_index = 0;

            bottom_index = (int)((Canvas.GetTop(select_border) + select_border.ActualHeight) / project_data.height_cell);

            if (left_index < 0)
                left_index = 0;

            // when border is going out of stackpanel
            if (proj_data.pages_project[proj_data.page_selected].rows_page.Count * project_data.height_cell < (int)Canvas.GetTop(select_border) + select_border.ActualHeight + 20d)
                bottom_index = proj_data.pages_project[proj_data.page_selected].rows_page.Count;

            // The end indexes are exclusive loop limits, so they are clamped to column_disp and
            // the row count rather than to the last index.
            if (right_index > project_data.column_disp)
                right_index = project_data.column_disp;

            if (bottom_index > proj_data.pages_project[proj_data.page_selected].rows_page.Count)
                bottom_index = proj_data.pages_project[proj_data.page_selected].rows_page.Count;

            // vertical lines covered by the border
            left_vert = (int)Canvas.GetLeft(select_border) / project_data.width_cell + 1;
            right_vert = (int)(Canvas.GetLeft(select_border) + select_border.ActualWidth + project_data.width_cell - project_data.width_vert / 2) / project_data.width_cell;
            // Rows for vertical lines shift by half a cell height before truncating, e.g. top 130,
            // bottom 380 and height_cell 100 give top_vert 180 / 100 = 1 and bottom_vert 330 / 100
            // = 3, so rows 1 and 2.
            top_vert = (int)((Canvas.GetTop(select_border) + project_data.height_cell / 2) / project_data.height_cell);
            bottom_vert = (int)((Canvas.GetTop(select_border) + select_border.ActualHeight - project_data.height_cell / 2) / project_data.height_cell);

            if (left_vert < 0)
                left_vert = 0;

            if (top_vert < 0)
                top_vert = 0;

            if (right_vert > project_data.column_disp)
                right_vert = project_data.column_disp;

            if (bottom_vert > proj_data.pages_project[proj_data.page_selected].rows_page.Count)
                bottom_vert = proj_data.pages_project[proj_data.page_selected].rows_page.Count;

            // visit cells
            for (int row_index = top_index; row_index < bottom_index; row_index++)
            {
                for (int column_index = left_index; column_index < right_index; column_index++)
                {
                    current_cell = proj_data.pages_project[proj_data.page_selected].rows_page[row_index].elements_row[column_index];

                    // only parent cells lying whole inside the border
                    if (current_cell.columnspan <= 0 || current_cell.cell_parent_row != 0 || current_cell.cell_parent_column != 0)
                        continue;

                    // A parent is taken only if its whole span fits inside the exclusive limits,
                    // e.g. at row 2 with rowspan 2 it needs bottom_index of at least 4.
                    if (current_cell.rowspan + row_index > bottom_index || current_cell.columnspan + column_index > right_index)
                        continue;

                    // Every cell under the span is flagged and recorded, not just the parent, each
                    // with vert false.
                    for (int span_top = 0; span_top < current_cell.rowspan; span_top++)
                    {
                        for (int span_left = 0; span_left < current_cell.columnspan; span_left++)
                        {
                            current_cell_rowspaned = proj_data.pages_project[proj_data.page_selected].rows_page[row_index + span_top].elements_row[column_index + span_left];
                            current_cell_rowspaned.selected = true;

                            proj_data.pages_project[proj_data.page_selected].cells_selected.Add(new row_column_number_vert_cell { row = row_index + span_top, column = column_index + span_left, vert = false });
                        }
                    }
                }
            }

            // visit vertical lines
            for (int row_index = top_vert; row_index < bottom_vert; row_index++)
            {
                for (int column_index = left_vert; column_index < right_vert; column_index++)
                {
                    current_cell = proj_data.pages_project[proj_data.page_selected].rows_page[row_index].elements_row[column_index];

                    // Only visible vertical lines are flagged. Their entries reuse the row and
                    // column numbers of a cell, so vert true is what tells them apart.
                    if (current_cell.vert_visible)
                    {
                        current_cell.vert_selected = true;

                        proj_data.pages_project[proj_data.page_selected].cells_selected.Add(new row_column_number_vert_cell { row = row_index, column = column_index, vert = true });
                    }
                }
            }

            // This call runs once, after both passes have updated the page.
            loading_data_laderelement(true, true);
        }

        private void main_windos_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Releasing the left button applies a selection only while the border is showing.
            if (select_border.Visibility == Visibility.Visible)
            {
                // Hidden keeps the element in layout, unlike Collapsed, so ActualWidth and
                // ActualHeight still hold the drawn size when select_with_border reads them next.
                select_border.Visibility = Visibility.Hidden;
                select_with_border();
            }

        }
    }
}
