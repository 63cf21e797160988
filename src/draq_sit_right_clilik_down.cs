/*
 * Places a block of cells held in the page_move_element buffer onto the selected page of
 * proj_data. Each non-empty cell is copied, and every placed cell is recorded in cells_selected.
 * draq_sit_down_check_and_sit first finds the occupied column span of the buffer and moves the
 * drop point so the block starts inside the page. It then tests that the span fits and asks
 * element_add_to_lader_check about element cells; only after that does it record an undo entry and
 * copy. draq_sit_right_clilik_down copies without any fit test and then drops the newest entry of
 * the page's control_z list.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Privitia
{ 
  public partial class MainWindow : Window
    {
        /// <summary>
        /// Buffer row i goes to page row i + row_select, and buffer column l - column_select goes
        /// to page column l, so columns past column_disp are cut off. For example, column_select 2
        /// with column_disp 10 copies buffer columns 0..7 into page columns 2..9. Rows are not
        /// bounds-checked, so row_select plus the buffer row count must not exceed the page's rows.
        /// </summary>
        public void draq_sit_right_clilik_down(int row_select, int column_select)
        {
            all_unselected(true, true);
            int rows_count_move = proj_data.page_move_element.rows_page.Count();
            for(int i = 0; i < rows_count_move; i++)
            {
                for (int l = column_select; l < project_data.column_disp; l++)
                {
                    Cell cell_visual_select = proj_data.page_move_element.rows_page[i].elements_row[l - column_select];
                    bool b1 = cell_visual_select.element_number > 0;
                    if (b1)
                    {
                        SetCellSelected(cell_visual_select, true);
                        // DeepCopy replaces the whole target cell, so the target's own vertical
                        // flag is read first and put back afterwards; a vertical line already on
                        // the page is kept.
                        bool vert1 = proj_data.pages_project[proj_data.page_selected].rows_page[i + row_select].elements_row[l].vert;
                        proj_data.pages_project[proj_data.page_selected].rows_page[i + row_select].elements_row[l] = cell_visual_select.DeepCopy();
                        SetCellVertical(proj_data.pages_project[proj_data.page_selected].rows_page[i + row_select].elements_row[l], vert1);
                        proj_data.pages_project[proj_data.page_selected].cells_selected.Add(new row_column_number_vert_cell(){row_select=i+ row_select, number_column=l,Vertical=false });
                    }
                    // A vertical flag in the buffer is set on the target even when the buffered
                    // cell has no element, so flags combine as a logical OR; the selection entry
                    // records it separately with Vertical true.
                    if (cell_visual_select.vert)
                    {
                        SetCellVertical(proj_data.pages_project[proj_data.page_selected].rows_page[i + row_select].elements_row[l], cell_visual_select.vert);
                        SetCellVertSelect(proj_data.pages_project[proj_data.page_selected].rows_page[i + row_select].elements_row[l], true);
                        proj_data.pages_project[proj_data.page_selected].cells_selected.Add(new row_column_number_vert_cell(){row_select=i+ row_select, number_column=l,Vertical=true });
                    }
                }
            }
            // Removes the newest entry of the page's control_z list; an empty list is left alone.
            int control_z_count = proj_data.pages_project[proj_data.page_selected].control_z.Count();
            if (control_z_count > 0)
            {
                RemoveControlZAt(proj_data.pages_project[proj_data.page_selected].control_z, control_z_count - 1);
            }
        }

        /// <summary>
        /// Returns true only when the block was placed. Buffer cell (i, l) lands at page cell (i +
        /// cilick_row_ladeer - cilick_row_move, l + cilick_column_ladeer - cilick_column_move).
        /// </summary>
        public bool draq_sit_down_check_and_sit(int cilick_row_ladeer,int cilick_column_ladeer, int cilick_row_move, int cilick_column_move)
        {
            bool tag_sit = true;
            // Min starts at column_disp and max at 0, so the first occupied cell sets both; a
            // buffer with no occupied cells leaves min above max and the copy loops below do
            // nothing.
            int number_column_min = project_data.column_disp;
            int number_column_max = 0;
            int rows_count_move = proj_data.page_move_element.rows_page.Count();
            bool full_row = false;
            for (int i = 0; i < rows_count_move; i++)
            {
                for (int l = 0; l < project_data.column_disp; l++)
                {
                    Cell cell_visual_select = proj_data.page_move_element.rows_page[i].elements_row[l];
                    bool b = cell_visual_select.element_number > 0 | cell_visual_select.vert;
                    if (b)
                    {
                        if (l > number_column_max)
                        {
                            number_column_max = l;
                        }
                        if (l < number_column_min)
                        {
                            number_column_min = l;
                        }
                        // Element types 1, 3 and 4 make the block span the whole page width,
                        // handled by full_row below.
                        if (cell_visual_select.Type_element == 1 | cell_visual_select.Type_element == 3 | cell_visual_select.Type_element == 4)
                        {
                            full_row = true;
                        }
                    }
                }
            }

            // When the block would start left of column 0, cilick_column_ladeer becomes
            // cilick_column_move - number_column_min, so the leftmost occupied column lands on 0.
            // For example, ladeer 1, move 3 and min 0 give a shift of -2 and ladeer 3.
            if (cilick_column_ladeer - cilick_column_move + number_column_min < 0)
            {
                int column_shift = cilick_column_ladeer - cilick_column_move + number_column_min;
                cilick_column_ladeer -= column_shift;
            }
            // A full-width block ignores the clicked columns and is placed with buffer column 0 at
            // page column 0 across all column_disp columns.
            if (full_row)
            {
                cilick_column_ladeer = 0;
                cilick_column_move = 0;
                number_column_min = 0;
                number_column_max = project_data.column_disp - 1;
            }
            // A drop that would start above the first row is placed from row 0 instead.
            if (cilick_row_ladeer - cilick_row_move < 0)
            {
                cilick_row_ladeer = 0;
                cilick_row_move = 0;
            }

            ////// Проверка на возможность размещения элемента//////////////
            bool fits = false;
            // The block fits when its rightmost occupied column stays below column_disp, its
            // leftmost stays at or above 0, and its last row stays within the page's row count.
            if (cilick_column_ladeer - cilick_column_move + number_column_max < project_data.column_disp &&
                cilick_column_ladeer - cilick_column_move + number_column_min >= 0 &&
                cilick_row_ladeer - cilick_row_move >= 0)
            {
                fits = cilick_row_ladeer - cilick_row_move + rows_count_move <= proj_data.pages_project[proj_data.page_selected].rows_page.Count;
            }

            if (fits)
            {
                for (int i = 0; i < rows_count_move; i++)
                {
                    for (int l = number_column_min; l <= number_column_max; l++)
                    {
                        Cell cell_visual_lader = proj_data.page_move_element.rows_page[i].elements_row[l];//  элемент на позиции мыши
                        bool bo = cell_visual_lader.vert |
                            cell_visual_lader.element_number > 0;   //  пустой ли элемент мыши
                        if (!bo)
                        {
                            continue;
                        }
                        //////// если в элементе мыши список элементов и этот список полностью пустой
                        if (cell_visual_lader.memory.Count == 0 && cell_visual_lader.tabel.Count == 0)
                        {
                            if (element_add_to_lader_check(cell_visual_lader, i + cilick_row_ladeer - cilick_row_move,
                                l + cilick_column_ladeer - cilick_column_move) == false)
                            {
                                tag_sit = false;
                            }
                        }
                    }
                }
            }
            else
            {
                tag_sit = false;
            }

            if (tag_sit)
            {
                all_unselected(true, true);
                // The undo entry for the target rows is added before the copy loop changes any
                // target cell.
                AddControlZ(proj_data, cilick_row_ladeer - cilick_row_move, rows_count_move, 0, 2);
                for (int i = 0; i < rows_count_move; i++)
                {
                    for (int l = number_column_min; l <= number_column_max; l++)
                    {
                        Cell cell_visual_select = proj_data.page_move_element.rows_page[i].elements_row[l];
                        int row_target = i + cilick_row_ladeer - cilick_row_move;
                        int column_target = l + cilick_column_ladeer - cilick_column_move;
                        if (cell_visual_select.element_number > 0)
                        {
                            // As in draq_sit_right_clilik_down, the old vertical flag is saved
                            // before DeepCopy replaces the cell and restored afterwards, so
                            // existing vertical lines survive the drop.
                            bool vert_old = proj_data.pages_project[proj_data.page_selected].rows_page[row_target].elements_row[column_target].vert;
                            proj_data.pages_project[proj_data.page_selected].rows_page[row_target].elements_row[column_target]
                                = (Cell)cell_visual_select.DeepCopy();
                            SetCellSelected(proj_data.pages_project[proj_data.page_selected].rows_page[row_target].elements_row[column_target], true);
                            proj_data.pages_project[proj_data.page_selected].cells_selected.Add(new row_column_number_vert_cell()
                            {
                                row_select = row_target,
                                number_column = column_target,
                                Vertical = false
                            });
                            SetCellVertical(proj_data.pages_project[proj_data.page_selected].rows_page[row_target].elements_row[column_target], vert_old);
                        }
                        // Here the vertical flag is set directly on the field, then marked as
                        // selected and recorded with Vertical true.
                        if (cell_visual_select.vert)
                        {
                            proj_data.pages_project[proj_data.page_selected].rows_page[row_target].elements_row[column_target].vert = true;
                            SetCellVertSelect(proj_data.pages_project[proj_data.page_selected].rows_page[row_target].elements_row[column_target], true);
                            proj_data.pages_project[proj_data.page_selected].cells_selected.Add(new row_column_number_vert_cell()
                            {
                                row_select = row_target,
                                number_column = column_target,
                                Vertical = true
                            });
                        }
                    }
                }
                // number_network_update(false) runs once, after every cell of the block has been
                // placed.
                number_network_update(false);
                // When RemoveRepeatedControlZ reports true, the second-last control_z entry is
                // read, which needs at least two entries. Its start and row count feed
                // SelectOnlineEditLine, and then fun_tools selects the dropped rows.
                if (RemoveRepeatedControlZ(proj_data, cilick_row_ladeer - cilick_row_move, rows_count_move, 1))
                {
                    control_z_y control_z_last = proj_data.pages_project[proj_data.page_selected].control_z[proj_data.pages_project[proj_data.page_selected].control_z.Count() - 2];
                    SelectOnlineEditLine(proj_data, control_z_last.start, control_z_last.rows_page.Count());
                    fun_tools.select_line_online_edite(proj_data, cilick_row_ladeer - cilick_row_move, rows_count_move);
                }
            }
            // The menu icons are refreshed whether or not the block was placed.
            menu_icons_visibil_update();
            return tag_sit;
        }
    }
}
