/*
 * Numbers the ladder's rows into networks and draws a window of the selected page into fixed
 * grids, with spacer heights standing in for the rows above and below that window.
 * number_network_update walks each page's rows and groups rows joined by vertical links or
 * continued parent cells into one network. For every row it stores the network number, the row's
 * position in its network and the network's size, then redraws through loading_data_laderelement.
 * The drawing methods read the scroll offset and zoom percentage, and set the top and bottom
 * spacers so that together they add up to the page's height beyond row_disp rows. The top spacer's
 * height, counted in cells, picks the first page row drawn, and loading_moving fills a separate
 * grid with rows of the element being moved.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Forms = System.Windows.Forms;
using System.Windows.Threading;

namespace Privitia
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Network numbers restart at zero on each page; only the selected page is renumbered
        /// unless all_page is true.
        /// </summary>
        public void number_network_update(bool all_page)
        {
            int current_page = 0;
            // Starting at the selected page and breaking after one pass limits the work to that
            // page.
            if (!all_page)
            {
                current_page = proj_data.page_selected;
            }

            for (int k = current_page; k < CountPages(proj_data.pages_project); k++)
            {
                int total_row = CountRows(proj_data.pages_project[k].rows_page);
                int network_number = 0;
                // Only the first column_firist columns decide whether a row links to the next.
                int column_count = project_data.column_firist;

                // n is a network's first row here; the inner loop moves n through continuation
                // rows, and the for step then moves past the network's last row.
                for (int n = 0; n < total_row; n++)
                {
                    bool network_open = true;
                    int row_in_network = 0;

                    // Each pass labels row n; a vertical link, or a parent cell continued in the
                    // next row, moves n down and keeps the network open, while reaching the last
                    // column without either closes it.
                    while (network_open)
                    {
                        SetNetworkNumber(proj_data.pages_project[k].rows_page[n], network_number);

                        for (int i = 0; i < column_count; i++)
                        {
                            SetRowNetworkNumber(proj_data.pages_project[k].rows_page[n], row_in_network);

                            // A vertical link in any scanned column joins the row below into this
                            // network.
                            if (proj_data.pages_project[k].rows_page[n].elements_row[i].vert)
                            {
                                n++;
                                break;
                            }

                            if (proj_data.pages_project[k].rows_page[n].elements_row[i].parent == true)
                            {
                                //เช็ค cell row ต่อไป หากมีการเชื่อมอยู่ ให้บวกกัน block row อ้อมไปนับด้วย
                                if (n + 1 < total_row
                                    && proj_data.pages_project[k].rows_page[n + 1].elements_row[i].parent
                                    && proj_data.pages_project[k].rows_page[n + 1].elements_row[i].cell_parent_row > 0)
                                {
                                    n++;
                                    break;
                                }
                            }

                            if (i == column_count - 1)
                            {
                                network_open = false;
                            }
                        }

                        // After the loop this equals the number of rows in the network.
                        row_in_network++;
                    }

                    // Example: a network of rows 4 and 5 leaves n at 5 with row_networknumber 1
                    // and row_in_network 2, so rows 5 and 4 both get total_row_networknumber 2.
                    int row_back = proj_data.pages_project[k].rows_page[n].row_networknumber;
                    while (row_back >= 0)
                    {
                        proj_data.pages_project[k].rows_page[n - row_back].total_row_networknumber = row_in_network;
                        row_back--;
                    }

                    network_number++;
                }

                if (!all_page)
                {
                    break;
                }
            }

            // Redraws the visible rows with new canvases so the new numbers appear.
            loading_data_laderelement(true, true);
        }

        /// <summary>
        /// z is the page's height beyond row_disp visible rows, and the two spacers split it
        /// according to the scroll offset.
        /// </summary>
        public void loading_scrolbar()
        {

            double y;
            double z;

            int e = proj_data.page_selected;


            // A selected page index past the end leaves nothing to scroll, so both spacers
            // collapse to zero.
            if (proj_data.pages_project.Count > e)
            {
                y = proj_data.pages_project[e].rows_page.Count * project_data.height_cell;
                z = y - project_data.row_disp * project_data.height_cell;
            }
            else
            {
                z = 0;
            }

            if (z > 0)
            {
                // Dividing by zoom/100 turns the offset into unzoomed units; under one cell of
                // scrolling the top spacer stays empty.
                if (scrol_mainlader.VerticalOffset >= project_data.height_cell * (program_setting.zoom / 100d))
                {
                    // With an integer height_cell the division truncates to whole cells:
                    // height_cell 20, zoom 150, offset 95 gives 95/1.5 = 63.3, cast to 63, then
                    // 63/20*20 = 60.
                    up_height_ladder.Height = ((int)(scrol_mainlader.VerticalOffset / (program_setting.zoom / 100d))) / project_data.height_cell * project_data.height_cell;

                    // Caps the top spacer at z once the unzoomed offset is at least one cell past
                    // it.
                    if (scrol_mainlader.VerticalOffset / (program_setting.zoom / 100d) - project_data.height_cell >= z)
                    {
                        up_height_ladder.Height = z;
                    }
                }
                else
                {
                    up_height_ladder.Height = 0;
                }

                // The bottom spacer takes the remainder, so both spacers plus the grid span the
                // page's full height.
                Down_height_ladder.Height = z - up_height_ladder.Height;
            }
            else
            {
                up_height_ladder.Height = 0;
                Down_height_ladder.Height = 0;
            }
        }

        /// <summary>
        /// Draws row_disp/2 rows starting at row_number_move; positions past the page's last row
        /// get a fresh default Cell.
        /// </summary>
        public void loading_moving(int row_number_move)
        {
            int step;
            int total_row = CountRows(proj_data.page_move_element.rows_page);

            if (proj_data.page_move_element.rows_page.Count > 0)
            {
                step = 1;
                //ตรวจสอบ เอาเฉพาะ จำนวน row ที่มีอยู่ เอา row_number_move เป็นจุดเริมต้น หารากกว้าง ตั้งแถว ด้วย row_disp / 2 กำหนด จำนวน row ที่ เอาเช็ค
                for (int i = 0; i < project_data.row_disp / 2; i++)
                {
                    for (int k = 0; k < project_data.column_disp; k++)
                    {
                        Cell my_cell = new Cell();
                        if (total_row > i + row_number_move)
                        {
                            my_cell = proj_data.page_move_element.rows_page[row_number_move + i].elements_row[k];
                        }

                        int my_element_number = my_cell.element_number;

                        // Example with row_disp 16 and column_disp 12: i 1, k 3 gives index 15,
                        // find_next_step 15 + 192 = 207, and previous index 14.
                        int colum_x_will_be = (i * project_data.column_disp) + k; //ตำแหน่ง column ที่ จะถูกย้าย ไป

                        int find_next_step = colum_x_will_be + project_data.row_disp * project_data.column_disp;

                        bool cut_cell_left;
                        if (i == 0 && k == 0)
                        {
                            cut_cell_left = true;
                        }
                        else
                        {
                            cut_cell_left = false;
                        }

                        // The first cell passes its own index as the previous one; every other
                        // cell passes the index before it.
                        if (cut_cell_left)
                        {
                            step = 0;
                        }
                        else
                        {
                            step = 1;
                        }

                        CreateCellElement(my_cell, lader_grid_moving, find_next_step, colum_x_will_be, colum_x_will_be - step, my_element_number, true, true, false);

                    }
                }
            }
        }

        /// <summary>
        /// Draws row_disp rows of the selected page into main_grid_ladder and the network number
        /// column, starting at the page row given by the top spacer.
        /// </summary>
        public void loading_data_laderelement(bool creat_canvase, bool memory_creat)
        {
            int i = GetSelectedPage(proj_data);

            // An empty project draws nothing and leaves the spacers untouched.
            if (CountPages(proj_data.pages_project) == 0)
            {
                return;
            }

            Cell setting_cell = new Cell();
            int j = project_data.row_disp * project_data.column_disp;

            //กำหนด full row คำนวน ว่า row ที่ เพิ่ม เต็ม scroll view หรือยัง
            double total_y = CountRows(proj_data.pages_project[i].rows_page) * project_data.height_cell;
            double scroll_y = total_y - project_data.row_disp * project_data.height_cell;

            if (scroll_y > 0)
            {
                // Here the top spacer starts only after eight cells of scrolling and lags four
                // cells behind the offset, so four rows above the view are drawn too; height_cell
                // 20, zoom 100, offset 200 gives (200 - 80)/20*20 = 120 with an integer
                // height_cell, so drawing starts at row 6.
                if (scrol_mainlader.VerticalOffset / (program_setting.zoom / 100d) >= 8 * project_data.height_cell)
                {
                    up_height_ladder.Height = ((int)(scrol_mainlader.VerticalOffset / (program_setting.zoom / 100d)) - 4 * project_data.height_cell) / project_data.height_cell * project_data.height_cell;

                    if (scrol_mainlader.VerticalOffset / (program_setting.zoom / 100d) - 4 * project_data.height_cell >= scroll_y)
                    {
                        up_height_ladder.Height = scroll_y;
                    }
                }
                else
                {
                    up_height_ladder.Height = 0;
                }

                Down_height_ladder.Height = scroll_y - up_height_ladder.Height;
            }
            else
            {
                up_height_ladder.Height = 0;
                Down_height_ladder.Height = 0;
            }

            // The number column's spacers copy the ladder's so both scroll together.
            up_height_number_network.Height = up_height_ladder.Height;
            Down_height_number_network.Height = Down_height_ladder.Height;

            for (int q = 0; q < project_data.row_disp; q++)
            {
                // The page must hold row z, since it is indexed without a check.
                int z = q + (int)(up_height_ladder.Height / project_data.height_cell);

                for (int k = 0; k < project_data.column_disp; k++)
                {
                    setting_cell = proj_data.pages_project[i].rows_page[z].elements_row[k];
                    int width = setting_cell.element_number;
                    int setting_id_number = (q * project_data.column_disp) + k + project_data.row_disp + j;
                    // Both indices skip row_disp slots, the same count as the per-row children
                    // main_grid_ladder.Children[q] used below; the id also adds j, the grid's cell
                    // count.
                    int setting_parent_column = (q * project_data.column_disp) + k + project_data.row_disp;

                    int step;
                    if (q == 0 && k == 0)
                    {
                        step = 0;
                    }
                    else
                    {
                        step = 1;
                    }

                    CreateCellElement(setting_cell, main_grid_ladder, setting_id_number, setting_parent_column, setting_parent_column - step, width, creat_canvase, memory_creat, memory_creat);
                }

                // The row's highlight child is shown only while its network is selected.
                if (proj_data.pages_project[i].rows_page[z].select_network == true)
                {
                    main_grid_ladder.Children[q].Visibility = Visibility.Visible;
                }
                else
                {
                    main_grid_ladder.Children[q].Visibility = Visibility.Hidden;
                }

                var setting_id_row_number_network = main_grid_number_network.Children[q] as Canvas;
                var id_row_number_network = setting_id_row_number_network.Children[0] as Label;

                // Only a network's first row shows the number, coloured by selection; its later
                // rows go transparent so the network reads as one block.
                if (GetRowNetworkNumber(proj_data.pages_project[i].rows_page[z]) == 0)
                {
                    id_row_number_network.Content = GetNetworkNumber(proj_data.pages_project[i].rows_page[z]).ToString();

                    // Numbers of five or more digits are shifted left to fit.
                    if (GetNetworkNumber(proj_data.pages_project[i].rows_page[z]) > 9999)
                    {
                        Canvas.SetLeft(id_row_number_network, -5);
                    }

                    if (IsNetworkSelected(proj_data.pages_project[i].rows_page[z]) == true)
                    {
                        setting_id_row_number_network.Background = Brushes.SteelBlue;
                        id_row_number_network.Foreground = Brushes.White;
                    }
                    else
                    {
                        setting_id_row_number_network.Background = Brushes.LightGray;
                        id_row_number_network.Foreground = Brushes.Black;
                    }
                }
                else
                {
                    setting_id_row_number_network.Background = Brushes.Transparent;
                    id_row_number_network.Foreground = Brushes.Transparent;
                }
            }
        }
    }
}
