/*
 * Decides whether a cell may be placed at a given row and column of the currently selected page,
 * and returns false as soon as any placement rule fails. It reads the page's rows through
 * proj_data and the column count and offsets through project_data, and changes neither. The rules
 * applied first depend on the incoming cell's Type_element (0 to 4). A second, separate set of
 * checks then runs when the incoming cell has vert set.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using Microsoft.Win32;
using System.Windows.Threading;

namespace Privitia
{
    public partial class MainWindow : Window
    {
        public bool element_add_to_lader_check(Cell input_cell, int row_select, int column_select)
        {
            // Starts as true, and every later rule can only set it to false, so a placement passes
            // only when no rule fires. A type-0 cell with element_number 0, or a type outside 0 to
            // 4 without vert, passes unchecked.
            bool output = true;

            int col_right = 0;
            int col_left = 0;
            int row_up = 0;
            int row_down = 0;

            Cell cell_up;
            Cell cell_down;
            Cell cell_right;
            Cell cell_left;
            Cell cell_current;
            Cell cell_first;
            int i;
            int j;

            // Only the selected page's rows are examined, and each row's elements_row is indexed
            // by column.
            var rows_page = proj_data.pages_project[proj_data.page_selected].rows_page;

            //----position must be inside of the page
            bool check_is_inside = row_select < rows_page.Count && column_select < project_data.column_disp;
            // Rejects positions at or past the last row or column before any cell is indexed, so
            // lookups at row_select and column_select stay below the upper bounds.
            if (check_is_inside == false)
            {
                output = false;
                return output;
            }

            if (input_cell.Type_element == 0 && input_cell.element_number > 0)
            {
                // This is the column just past the cell's span, clamped to the last column. For
                // example, with column_disp 10, column_select 8 and columnspan 2, the value 10 is
                // clamped to 9.
                col_right = column_select + input_cell.columnspan;
                if (col_right >= project_data.column_disp)
                {
                    col_right = project_data.column_disp - 1;
                }

                cell_current = rows_page[row_select].elements_row[column_select];
                cell_right = rows_page[row_select].elements_row[col_right];
                cell_first = rows_page[row_select].elements_row[0];

                if (cell_current.element_number > 1)
                {
                    output = false;
                }
                else if (column_select >= project_data.column_disp - 1)
                {
                    output = false;
                }
                else if (cell_first.Type_element == 4)
                {
                    output = false;
                }
                else if (cell_right.Type_element == 3 && cell_right.total_input <= cell_right.cell_parent_row)
                {
                    output = false;
                }
            }
            else if (input_cell.Type_element == 1)
            {
                // The left neighbour is clamped to column 0, but the check at the last column
                // below means column_select is always column_disp - 1 when this branch can
                // succeed.
                col_left = column_select - 1;
                if (col_left < 0)
                {
                    col_left = 0;
                }

                cell_current = rows_page[row_select].elements_row[column_select];
                cell_left = rows_page[row_select].elements_row[col_left];
                cell_first = rows_page[row_select].elements_row[0];

                if (cell_current.element_number > 1)
                {
                    output = false;
                }
                else if (!(column_select == project_data.column_disp - 1))
                {
                    output = false;
                }
                else if (cell_first.Type_element == 4)
                {
                    output = false;
                }
                else if (cell_left.Type_element == 3 && cell_left.total_output <= cell_left.cell_parent_row)
                {
                    output = false;
                }
            }
            else if (input_cell.Type_element == 2)
            {
                row_up = row_select - 1;
                if (row_up < 0)
                {
                    row_up = 0;
                }

                col_right = column_select + 1;
                // When the span would run past the page, col_right and col_end fall back to 0 so
                // that the lookups below stay in range. The column test further down still rejects
                // that position.
                int col_end = column_select + input_cell.columnspan;
                if (col_end >= project_data.column_disp)
                {
                    col_right = 0;
                    col_end = 0;
                }

                cell_current = rows_page[row_select].elements_row[column_select];
                cell_right = rows_page[row_select].elements_row[col_right];
                cell_first = rows_page[row_select].elements_row[0];
                cell_up = rows_page[row_up].elements_row[col_right];

                if (col_end >= project_data.column_disp)
                {
                    output = false;
                }
                else if (cell_current.element_number > 1 | cell_right.element_number > 1)
                {
                    output = false;
                }
                else if (column_select >= project_data.column_disp - input_cell.columnspan)
                {
                    output = false;
                }
                else if (cell_first.Type_element == 4)
                {
                    output = false;
                }
                else if (cell_right.Type_element == 3 && cell_right.total_output <= cell_right.cell_parent_column)
                {
                    output = false;
                }
                else if (cell_up.vert | cell_right.vert)
                {
                    output = false;
                }
            }
            else if (input_cell.Type_element == 3)
            {
                row_up = row_select - 1;
                if (row_up < 0)
                {
                    row_up = 0;
                }

                // The block must end before the last row, and it must start at the fixed column
                // given by end_ofFset_pos_element. With 10 rows and rowspan 3, row_select can be
                // at most 6.
                if (row_select + input_cell.rowspan >= rows_page.Count | !(column_select == project_data.column_disp - project_data.end_ofFset_pos_element))
                {
                    output = false;
                }
                else
                {
                    // Every cell the block would cover must be empty and have no vertical link,
                    // and the last column of each covered row must not have one either. The loops
                    // keep scanning after a failure, but output stays false.
                    for (i = 0; i < input_cell.rowspan; i++)
                    {
                        for (j = 0; j < input_cell.columnspan; j++)
                        {
                            Cell cell = rows_page[row_select + i].elements_row[column_select + j];
                            if (cell.vert | cell.element_number > 0)
                            {
                                output = false;
                            }
                        }

                        Cell cell_last = rows_page[row_select + i].elements_row[project_data.column_disp - 1];
                        if (cell_last.vert)
                        {
                            output = false;
                        }
                    }

                    // The bound j <= columnspan also checks one column past the block in the row
                    // above.
                    for (j = 0; j <= input_cell.columnspan; j++)
                    {
                        cell_up = rows_page[row_up].elements_row[column_select + j];
                        if (cell_up.vert)
                        {
                            output = false;
                        }
                    }

                    // Rows from total_input up to rowspan - 1 must have an empty cell on the left,
                    // while rows below total_input may have one. With total_input 1 and rowspan 3,
                    // relative rows 1 and 2 are checked.
                    for (i = input_cell.total_input; i < input_cell.rowspan; i++)
                    {
                        cell_left = rows_page[i + row_select].elements_row[column_select - 1];
                        if (cell_left.element_number > 0)
                        {
                            output = false;
                        }
                    }

                    // The same rule applies on the right side, using total_output and the column
                    // just after the block.
                    for (i = input_cell.total_output; i < input_cell.rowspan; i++)
                    {
                        cell_right = rows_page[i + row_select].elements_row[column_select + input_cell.columnspan];
                        if (cell_right.element_number > 0)
                        {
                            output = false;
                        }
                    }

                    for (i = 0; i < input_cell.rowspan; i++)
                    {
                        cell_first = rows_page[i + row_select].elements_row[0];
                        if (cell_first.Type_element == 4)
                        {
                            output = false;
                        }
                    }
                }
            }
            else if (input_cell.Type_element == 4)
            {
                // A type-4 cell needs its entire row empty, with no element and no vertical link
                // in any column.
                for (j = 0; j < project_data.column_disp; j++)
                {
                    Cell cell = rows_page[row_select].elements_row[j];
                    if (cell.element_number > 0 | cell.vert | cell.vert)
                    {
                        output = false;
                    }
                }
            }

            //-----up set of the element, we need to connect with 2 points
            if (input_cell.vert)
            {
                col_left = column_select - 1;
                if (col_left < 0)
                {
                    col_left = 0;
                }

                row_down = row_select + 1;
                // On the last row, row_down clamps to row_select, and the test at 249 then rejects
                // the placement. A vertical link therefore needs a row below it.
                if (row_down >= rows_page.Count)
                {
                    row_down = rows_page.Count - 1;
                }

                cell_current = rows_page[row_select].elements_row[column_select];
                cell_down = rows_page[row_down].elements_row[column_select];
                Cell cell_down_left = rows_page[row_down].elements_row[col_left];
                cell_left = rows_page[row_select].elements_row[col_left];
                cell_first = rows_page[row_select].elements_row[0];
                Cell cell_down_first = rows_page[row_down].elements_row[0];

                if (column_select == 0 | row_select >= row_down)
                {
                    output = false;
                }
                else if (cell_current.Type_element == 3 | cell_down.Type_element == 3 | cell_down_left.Type_element == 3 | cell_left.Type_element == 3)
                {
                    output = false;
                }
                else if (cell_down_first.Type_element == 4 | cell_first.Type_element == 4)
                {
                    output = false;
                }
                else if (cell_down.Type_element == 2 | cell_current.Type_element == 2)
                {
                    if (cell_current.Type_element == 2 && cell_current.cell_parent_column > 0)
                    {
                        output = false;
                    }

                    if (cell_down.Type_element == 2 && cell_down.cell_parent_column > 0)
                    {
                        output = false;
                    }
                }
            }

            return output;
        }
    }
}
