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

            var rows_page = proj_data.pages_project[proj_data.page_selected].rows_page;

            //----position must be inside of the page
            bool check_is_inside = row_select < rows_page.Count && column_select < project_data.column_disp;
            if (check_is_inside == false)
            {
                output = false;
                return output;
            }

            if (kjJ(input_cell) == 0 && WjV(input_cell) > 0)
            {
                col_right = column_select + p1N(input_cell);
                if (col_right >= project_data.column_disp)
                {
                    col_right = project_data.column_disp - 1;
                }

                cell_current = rows_page[row_select].elements_row[column_select];
                cell_right = rows_page[row_select].elements_row[col_right];
                cell_first = rows_page[row_select].elements_row[0];

                if (WjV(cell_current) > 1)
                {
                    output = false;
                }
                else if (column_select >= project_data.column_disp - 1)
                {
                    output = false;
                }
                else if (kjJ(cell_first) == 4)
                {
                    output = false;
                }
                else if (kjJ(cell_right) == 3 && Rjk(cell_right) <= fjf(cell_right))
                {
                    output = false;
                }
            }
            else if (kjJ(input_cell) == 1)
            {
                col_left = column_select - 1;
                if (col_left < 0)
                {
                    col_left = 0;
                }

                cell_current = rows_page[row_select].elements_row[column_select];
                cell_left = rows_page[row_select].elements_row[col_left];
                cell_first = rows_page[row_select].elements_row[0];

                if (WjV(cell_current) > 1)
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
                else if (kjJ(cell_left) == 3 && p1u(cell_left) <= fjf(cell_left))
                {
                    output = false;
                }
            }
            else if (kjJ(input_cell) == 2)
            {
                row_up = row_select - 1;
                if (row_up < 0)
                {
                    row_up = 0;
                }

                col_right = column_select + 1;
                int col_end = column_select + p1N(input_cell);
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
                else if (WjV(cell_current) > 1 | WjV(cell_right) > 1)
                {
                    output = false;
                }
                else if (column_select >= project_data.column_disp - p1N(input_cell))
                {
                    output = false;
                }
                else if (cell_first.Type_element == 4)
                {
                    output = false;
                }
                else if (kjJ(cell_right) == 3 && p1u(cell_right) <= T1x(cell_right))
                {
                    output = false;
                }
                else if (Ej1(cell_up) | Ej1(cell_right))
                {
                    output = false;
                }
            }
            else if (kjJ(input_cell) == 3)
            {
                row_up = row_select - 1;
                if (row_up < 0)
                {
                    row_up = 0;
                }

                if (row_select + G18(input_cell) >= rows_page.Count | !(column_select == project_data.column_disp - project_data.end_ofFset_pos_element))
                {
                    output = false;
                }
                else
                {
                    for (i = 0; i < G18(input_cell); i++)
                    {
                        for (j = 0; j < p1N(input_cell); j++)
                        {
                            Cell cell = rows_page[row_select + i].elements_row[column_select + j];
                            if (Ej1(cell) | cell.element_number > 0)
                            {
                                output = false;
                            }
                        }

                        Cell cell_last = rows_page[row_select + i].elements_row[project_data.column_disp - 1];
                        if (Ej1(cell_last))
                        {
                            output = false;
                        }
                    }

                    for (j = 0; j <= p1N(input_cell); j++)
                    {
                        cell_up = rows_page[row_up].elements_row[column_select + j];
                        if (cell_up.vert)
                        {
                            output = false;
                        }
                    }

                    for (i = Rjk(input_cell); i < G18(input_cell); i++)
                    {
                        cell_left = rows_page[i + row_select].elements_row[column_select - 1];
                        if (WjV(cell_left) > 0)
                        {
                            output = false;
                        }
                    }

                    for (i = p1u(input_cell); i < G18(input_cell); i++)
                    {
                        cell_right = rows_page[i + row_select].elements_row[column_select + p1N(input_cell)];
                        if (cell_right.element_number > 0)
                        {
                            output = false;
                        }
                    }

                    for (i = 0; i < G18(input_cell); i++)
                    {
                        cell_first = rows_page[i + row_select].elements_row[0];
                        if (kjJ(cell_first) == 4)
                        {
                            output = false;
                        }
                    }
                }
            }
            else if (kjJ(input_cell) == 4)
            {
                for (j = 0; j < project_data.column_disp; j++)
                {
                    Cell cell = rows_page[row_select].elements_row[j];
                    if (WjV(cell) > 0 | cell.vert | Ej1(cell))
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
                else if (kjJ(cell_current) == 3 | kjJ(cell_down) == 3 | cell_down_left.Type_element == 3 | cell_left.Type_element == 3)
                {
                    output = false;
                }
                else if (kjJ(cell_down_first) == 4 | kjJ(cell_first) == 4)
                {
                    output = false;
                }
                else if (cell_down.Type_element == 2 | kjJ(cell_current) == 2)
                {
                    if (kjJ(cell_current) == 2 && cell_current.cell_parent_column > 0)
                    {
                        output = false;
                    }

                    if (kjJ(cell_down) == 2 && T1x(cell_down) > 0)
                    {
                        output = false;
                    }
                }
            }

            return output;
        }
    }
}
