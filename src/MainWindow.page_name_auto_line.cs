/*
 * Edits the selected project's page list and the ladder grid shown in the main window. The
 * automatic wiring routine first undoes the cells it placed on its previous call, using the shared
 * list_auto_line as its record. When an auto-line anchor is active, it then draws horizontal line
 * cells or vertical flags from that anchor toward the selected cell and records them again, so
 * each call replaces the previous preview instead of adding to it. Page creation builds an empty
 * grid of cells and uses the name check to pick a name that no existing page already has.
 */
using System.Windows;
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Interop;
using System.Security.Principal;
using Privitia;
using System.Windows.Markup;
using System.Net.NetworkInformation;
using System.Windows.Media.Media3D;
using SimpleWifi;



namespace Privitia
{
    using ResourceStrings = global::ResourceStrings.ResourceStrings;
    /// <summary>
    /// Логика взаимодействия для MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        //*************************************************проверка имени проэкта**********************************************************
        public bool chek_name_project(string name_chek)
        {
            // The match ignores case, the loop stops at the first match, and the result is false
            // when the page list is empty.
            bool chek = false;
            for (int i = 0; i < proj_data.pages_project.Count; i++)
            {
                bool name_chek_true = string.Equals(proj_data.pages_project[i].name_page, name_chek, StringComparison.OrdinalIgnoreCase);


                if (name_chek_true)
                {
                    chek = true;
                    break;
                }
            }
            return chek;
        }
        //*************************************************проверка имени проэкта**********************************************

        //***************автоматическая проводка ли янии после того как размещена ладер линия слева активен на столбец раньше************
        public void auto_line_online(int row_select, int column_select)
        {
            // All edits go to the currently selected page, and cells are replaced in place inside
            // its rows.
            Page page_sel = proj_data.pages_project[proj_data.page_selected];

            // Undo pass: each entry recorded by the previous call is reverted before new lines are
            // drawn, so moving the selection redraws the preview rather than piling up lines.
            for (int i = 0; i < data_shared_program.list_auto_line.Count; i++)
            {
                row_column_number_vert_cell tempv = data_shared_program.list_auto_line[i];
                Cell e = new Cell();

                if (!tempv.Vertical)
                {
                    // A horizontal entry is reset by swapping in a fresh Cell, but its vert flag
                    // is read first and copied back so that a vertical link passing through that
                    // cell survives.
                    bool act_vert = page_sel.rows_page[tempv.row_select].elements_row[tempv.column_select].vert;

                    page_sel.rows_page[tempv.row_select].elements_row[tempv.column_select] = e;
                    page_sel.rows_page[tempv.row_select].elements_row[tempv.column_select].vert = act_vert;
                }
                else
                {
                    // Vertical entries only had their vert flag set, so clearing it is enough to
                    // revert them.
                    page_sel.rows_page[tempv.row_select].elements_row[tempv.column_select].vert = false;
                }
            }
            // Cleared here so the list holds only the cells placed by this call.
            data_shared_program.list_auto_line.Clear();

            if (data_shared_program.active_auto_line)
            {
                int row_auto = data_shared_program.row_select_auto_line;
                int column_auto = data_shared_program.column_select_auto_line;

                if (column_select >= column_auto && row_select == row_auto)
                {
                    // Fills from the anchor column up to, but not including, the selected column;
                    // for example, an anchor at column 1 and a selection at column 4 on the same
                    // row gives line cells at columns 1, 2 and 3 unless a stop condition is met
                    // first.
                    for (int i = column_auto; i < column_select; i++)
                    {
                        Cell temp = page_sel.rows_page[row_auto].elements_row[i];
                        Cell temp_element = new Cell();

                        // The right neighbour is read only when one exists within the displayed
                        // columns; otherwise temp_element stays a fresh Cell.
                        if (i < project_data.column_disp - 1)
                        {
                            temp_element = page_sel.rows_page[row_auto].elements_row[i + 1];
                        }

                        // Stops at the last displayed column, at an occupied cell, or when the
                        // right neighbour's ladder_is result is 3 and its count_contact has
                        // reached max_contact; the single | evaluates every operand.
                        if (i >= project_data.column_disp - 1 | temp.element_number > 0 |
                            (Element_right_left.ladder_is(temp_element) == 3 && !(temp_element.count_contact < temp_element.max_contact)))
                        {
                            break;
                        }

                        // The line cell is created on main_grid_ladder with the same fixed
                        // arguments in both horizontal cases.
                        temp.craet_element(main_grid_ladder, 0, 0, 0, 1, false, false, false);

                        // Each placed cell is recorded so that the next call can revert it.
                        row_column_number_vert_cell tempv = new row_column_number_vert_cell();
                        tempv.row_select = row_auto;
                        tempv.column_select = i;
                        data_shared_program.list_auto_line.Add(tempv);
                    }
                }
                else if (column_select < column_auto && row_select == row_auto)
                {
                    // Leftward case: walks from the column just left of the anchor down to the
                    // selected column inclusive, stopping at the first occupied cell.
                    for (int i = column_auto - 1; i >= column_select; i--)
                    {
                        Cell temp = page_sel.rows_page[row_auto].elements_row[i];

                        if (i < 0 | temp.element_number > 0)
                        {
                            break;
                        }

                        temp.craet_element(main_grid_ladder, 0, 0, 0, 1, false, false, false);

                        row_column_number_vert_cell tempv = new row_column_number_vert_cell();
                        tempv.row_select = row_auto;
                        tempv.column_select = i;
                        data_shared_program.list_auto_line.Add(tempv);
                    }
                }
                else if (row_select > row_auto)
                {
                    // Downward case: sets vert on the anchor column for rows row_auto through
                    // row_select - 1, while the stop checks look at row i + 1.
                    for (int i = row_auto; i < row_select; i++)
                    {
                        Cell temp = page_sel.rows_page[i].elements_row[column_auto];
                        Cell temp_element = new Cell();
                        Cell temp_element_left = new Cell();
                        Cell temp_backet_left = new Cell();

                        if (i < page_sel.rows_page.Count)
                        {
                            temp_element = page_sel.rows_page[i + 1].elements_row[column_auto];

                            if (column_auto > 0)
                            {
                                temp_element_left = page_sel.rows_page[i + 1].elements_row[column_auto - 1];
                            }

                            temp_backet_left = page_sel.rows_page[i + 1].elements_row[0];
                        }

                        // Stops at column 0, at a cell that is already vertical, when the current
                        // cell's ladder_is result is 3, or when the next row's cells (same column,
                        // the column to its left, or column 0) hit the listed type values or are
                        // occupied.
                        if (column_auto == 0 || temp.vert ||
                            Element_right_left.ladder_is(temp) == 3 ||
                            temp_element.Type_element == 3 ||
                            Element_right_left.ladder_is(temp_element_left) == 3 ||
                            temp_element.element_number > 0 ||
                            Element_right_left.ladder_is(temp_backet_left) == 4)
                        {
                            break;
                        }

                        // Only the flag changes, so the undo pass just has to clear it.
                        temp.vert = true;

                        row_column_number_vert_cell tempv = new row_column_number_vert_cell();
                        tempv.row_select = i;
                        tempv.column_select = column_auto;
                        tempv.Vertical = true;
                        data_shared_program.list_auto_line.Add(tempv);
                    }
                }
                else if (row_select < row_auto)
                {
                    // Upward case: walks from the row above the anchor to the selected row
                    // inclusive.
                    for (int i = row_auto - 1; i >= row_select; i--)
                    {
                        Cell temp_start = page_sel.rows_page[row_auto].elements_row[column_auto];
                        Cell temp = page_sel.rows_page[i].elements_row[column_auto];
                        Cell temp_element_left = new Cell();

                        if (column_auto > 0)
                        {
                            temp_element_left = page_sel.rows_page[i].elements_row[column_auto - 1];
                        }

                        Cell temp_backet_left = page_sel.rows_page[i].elements_row[0];

                        // Unlike the downward case, this checks the anchor cell itself and the
                        // cells in row i rather than in the next row.
                        if (column_auto == 0 || temp.vert ||
                            Element_right_left.ladder_is(temp_start) == 3 ||
                            Element_right_left.ladder_is(temp) == 3 ||
                            temp_element_left.Type_element == 3 ||
                            temp.element_number > 0 ||
                            temp_backet_left.Type_element == 4)
                        {
                            break;
                        }

                        temp.vert = true;

                        row_column_number_vert_cell tempv = new row_column_number_vert_cell();
                        tempv.row_select = i;
                        tempv.column_select = column_auto;
                        tempv.Vertical = true;
                        data_shared_program.list_auto_line.Add(tempv);
                    }
                }
            }

            // Called once, after both the undo pass and any new placement, with both flags true.
            loading_data_laderelement(true, true);
        }
        //***************автоматическая проводка ли янии после того как размещена ладер линия справа активен на столбец раньше************

        //**************создать ностовую страницу****************+
        public void creat_page(string su_or_main, int row, int column)
        {
            Page page_tempt = new Page();
            Row row_add = new Row();
            Cell cell_add = new Cell();

            // Builds row × column fresh cells; a zero row count gives a page with no rows, and a
            // zero column count gives empty rows.
            for (int i = 0; i < row; ++i)
            {
                row_add = new Row();

                for (int u = 0; u < column; u++)
                {
                    cell_add = new Cell();


                    row_add.elements_row.Add(cell_add);

                }
                page_tempt.rows_page.Add(row_add);

            }

            // Counter appended to the base name while the candidate name is already taken.
            int n_page = 0;

            // Only two su_or_main values add the page; for any other value the grid is built and
            // then discarded.
            if (string.Equals(su_or_main, ResourceStrings.Get(6584), StringComparison.OrdinalIgnoreCase))
            {
                int n_index = 0;
                bool no_sub = true;

                // Searches from index 1 for the first page whose type_page equals resource 5796;
                // index 0 is never examined, and with fewer than two pages the loop does not run.
                while (no_sub && n_index < proj_data.pages_project.Count - 1)
                {
                    n_index++;

                    if (string.Equals(proj_data.pages_project[n_index].type_page, ResourceStrings.Get(5796), StringComparison.OrdinalIgnoreCase))
                    {
                        no_sub = false;
                    }
                }

                string s2 = ResourceStrings.Get(6584);

                // Tries the base name first, then the base name plus 0, 1 and so on; for example,
                // if the base name and base0 both exist, the page gets base1.
                while (chek_name_project(s2))
                {
                    s2 = ResourceStrings.Get(6584) + n_page.ToString(CultureInfo.InvariantCulture);
                    n_page++;
                }

                page_tempt.name_page = s2;
                page_tempt.type_page = ResourceStrings.Get(6584);

                // The new page is inserted just before the page found by the search, or appended
                // when none was found.
                if (!no_sub)
                {
                    proj_data.pages_project.Insert(n_index, page_tempt);
                }
                else
                {
                    proj_data.pages_project.Add(page_tempt);
                }
            }
            else if (string.Equals(su_or_main, ResourceStrings.Get(5796), StringComparison.OrdinalIgnoreCase))
            {
                // Uses the same naming scheme with a different base string, and the page is always
                // appended.
                string s2 = ResourceStrings.Get(52830);

                while (chek_name_project(s2))
                {
                    s2 = ResourceStrings.Get(52830) + n_page.ToString(CultureInfo.InvariantCulture);
                    n_page++;
                }

                page_tempt.name_page = s2;
                page_tempt.type_page = ResourceStrings.Get(5796);
                proj_data.pages_project.Add(page_tempt);
            }
        }
        //**************создать ностовую страницу****************-
    }
}
