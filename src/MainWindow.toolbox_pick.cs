/*
 * Handles picking a ladder element from the toolbox with the mouse. A mouse-down on a toolbox
 * entry builds a preview canvas for that element and centres it under the cursor on canvase_all.
 * It also rebuilds a grid of empty cells in proj_data.page_move_element and puts the new cell in
 * its top-left slot. A right-click then cancels either that preview or a visible
 * lader_grid_moving, and unsubscribes itself.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using System.Xml.Serialization;
using System.Windows.Controls;
using OfficeOpenXml;
using SimpleWifi;
using FolderBrowserDialog = System.Windows.Forms.FolderBrowserDialog;
using DialogResult = System.Windows.Forms.DialogResult;

namespace Privitia
{
    /// <summary>
    /// Логика взаимодействия для MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Clears rows_page, then adds row_disp / 2 rows (integer division, so row_disp 7 gives 3),
        /// each holding column_disp empty cells. The mouse-down handler writes to
        /// rows_page[0].elements_row[0], so it needs row_disp of at least 2 and column_disp of at
        /// least 1.
        /// </summary>
        public void creat_moving_page_rows()
        {
            ClearRows(proj_data.page_move_element.rows_page);
            //Создание списка для выбора функций для добавления на ладдер
            for (int i = 0; i < project_data.row_disp / 2; i++)
            {
                Row row_ = new Row();
                for (int b = 0; b < project_data.column_disp; b++)
                {
                    Cell cell_ = new Cell();

                    row_.elements_row.Add(cell_);
                }
                proj_data.page_move_element.rows_page.Add(row_);
            }
        }

        private void element_select_treeview_Mousedown(object sender, MouseEventArgs e)
        {
            int id_ = 0;
            // The old preview is removed and the right-click handler is detached first, so
            // re-attaching it below never subscribes it twice.
            if (canvase_all.Children.Count > 0)
            {
                toolboxLeft_lader_toolboxRight.MouseRightButtonDown -= canvase_all_MouseRightButtonDown;
                canvase_all.Children.Clear();
            }

            // A new preview is built only when none is shown and lader_grid_moving is hidden.
            bool b = canvase_all.Children.Count == 0 && lader_grid_moving.Visibility == Visibility.Hidden;
            if (b == true)
            {
                Cell cell = new Cell();
                Point p = e.GetPosition(toolboxLeft_lader_toolboxRight);
                // Subtracting half a cell centres the preview on the cursor; with width_cell 40
                // and X 100, left is 80.
                double left_creat = p.X - project_data.width_cell / 2;
                p = e.GetPosition(toolboxLeft_lader_toolboxRight);
                double top_creat = p.Y - project_data.height_cell / 2;

                // The press may land on the Image, the Label or the StackPanel itself; each case
                // resolves to the panel, whose Tag holds the element id.
                Image img_source = e.OriginalSource as Image;
                Label label_source = e.Source as Label;
                StackPanel sp = e.OriginalSource as StackPanel;
                if (img_source != null)
                {
                    sp = img_source.Parent as StackPanel;
                }
                else if (label_source != null)
                {
                    sp = label_source.Parent as StackPanel;
                }

                if (sp != null)
                {
                    id_ = Convert.ToInt32(sp.Tag);

                    Canvas add_page_row = new Canvas();
                    Grid render_grid = new Grid();
                    Canvas add_page_back = new Canvas();
                    canvase_main_creat_disp(add_page_row, 0, 0);
                    canvase_main_creat(add_page_back, 0, 0);

                    // Treats the fourth child built by canvase_main_creat_disp as an Image and
                    // moves it to half a cell from the left, at the top.
                    Image img_stop = add_page_row.Children[3] as Image;
                    Canvas.SetLeft(img_stop, project_data.width_cell / 2);
                    Canvas.SetTop(img_stop, 0d);

                    add_page_row.Tag = id_.ToString();
                    render_grid.Children.Add(add_page_row);
                    render_grid.Children.Add(add_page_back);

                    if (id_ == 0)
                    {
                        // Id 0 gets its cell marked vertical before the element is created.
                        SetCellVertical(cell, true);
                    }
                    CreateCellElement(cell, render_grid, 1, 0, 0, id_, true, false, false);
                    // Clearing render_grid detaches add_page_row, because a WPF element can have
                    // only one parent and it is added to canvase_all below.
                    render_grid.Children.Clear();
                    creat_moving_page_rows();
                    proj_data.page_move_element.rows_page[0].elements_row[0] = cell;
                    // Cells spanning more than one row or column need the rest of the grid filled
                    // to cover the span.
                    if (cell.rowspan > 1 || cell.columnspan > 1)
                    {
                        fill_page_move_element();
                    }
                    SetDragVisible(true);

                    Canvas.SetLeft(add_page_row, left_creat);
                    Canvas.SetTop(add_page_row, top_creat);
                    canvase_all.Children.Add(add_page_row);

                    // Attached here so a right-click cancels this pick.
                    toolboxLeft_lader_toolboxRight.MouseRightButtonDown += canvase_all_MouseRightButtonDown;
                }
            }

            add_function_canvase.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Cancels a pick: it removes the preview, hides the moving ladder grid, or both, resetting
        /// drag_visible and detaching itself in each case.
        /// </summary>
        void canvase_all_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            bool b = canvase_all.Children.Count > 0;
            if(b == true)
            {
                toolboxLeft_lader_toolboxRight.MouseRightButtonDown -= canvase_all_MouseRightButtonDown;
                canvase_all.Children.Clear();
                project_data.drag_visible = false;
            }

            bool p = lader_grid_moving.Visibility == Visibility.Visible;
            if (p == true)
            {
                toolboxLeft_lader_toolboxRight.MouseRightButtonDown -= canvase_all_MouseRightButtonDown;
                lader_grid_moving.Visibility = Visibility.Hidden;
                project_data.drag_visible = false;

                SetDragLader(false);
            }
        }
    }
}
