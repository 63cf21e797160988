/*
 * Handles mouse presses on the ladder editor. A press on the network-number column selects the
 * network row under the pointer. A right-button press on the ladder grid does one of two things:
 * it cancels whichever pending mode is showing (auto line, moving grid or selection border), or it
 * rebuilds the ladder context menu. The rebuild resets item states and strips items added on a
 * previous opening, then prepends extra items for some selected cells while online or simulating.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MenuItem = System.Windows.Controls.MenuItem;

namespace Privitia
{
    public partial class MainWindow : Window
    {
        private void main_grid_number_network_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Presses whose source is any other child control are ignored, so only the column's
            // background reaches network selection.
            if (!(e.OriginalSource is Canvas) && !(e.OriginalSource is Label))
            {
                return;
            }
            int index_network = 0;
            Point mouse = e.GetPosition(main_grid_number_network);
            // Adds the visible row under the pointer to the rows scrolled off above; with
            // height_cell 20, Y 45 and an upper height of 100 this gives 2 + 5 = 7.
            index_network = (int)(mouse.Y / project_data.height_cell) + (int)(up_height_number_network.ActualHeight / project_data.height_cell);
            network_select(index_network);

            loading_data_laderelement(true, true);
        }
        /// <summary>
        /// Each cancel branch returns early, so one right-click ends only the first active mode
        /// found, in this order.
        /// </summary>
        private void main_windos_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            int rows_call_menu;

            scrol_mainlader.Focus();
            if (data_shared_program.active_auto_line)
            {
                ContextMenu_ladder_grid.Visibility = Visibility.Hidden;
                data_shared_program.active_auto_line = false;
                // Relies on the canvas keeping the relevant element at child index 2.
                canvase_lader.Children[2].Visibility = Visibility.Hidden;
                auto_line_online(0, 0);
                return;
            }
            if (lader_grid_moving.Visibility == Visibility.Visible)
            {
                ContextMenu_ladder_grid.Visibility = Visibility.Hidden;
                lader_grid_moving.Visibility = Visibility.Hidden;
                // Falls back to row 0 when nothing is selected.
                rows_call_menu = 0;
                if (proj_data.pages_project[proj_data.page_selected].cells_selected.Count > 0)
                {
                    rows_call_menu = proj_data.pages_project[proj_data.page_selected].cells_selected[0].row_select;
                }
                if (IsDragLader())
                {
                    draq_sit_right_clilik_down(rows_call_menu, 0);
                }
                project_data.drag_visible = false;
                SetDragLader(false);
                ClearRows(proj_data.page_move_element.rows_page);
                number_network_update(false);
                loading_data_laderelement(true, true);
                return;
            }
            if (select_border.Visibility == Visibility.Visible)
            {
                select_border.Visibility = Visibility.Hidden;
                return;
            }

            ContextMenu_ladder_grid.Visibility = Visibility.Visible;

            Point mouse = e.GetPosition(main_grid_ladder);

            // Integer column from X; for example, X 130 with width_cell 40 gives column 3.
            int mx = (int)mouse.X / project_data.width_cell;
            int my = (int)(mouse.Y / project_data.height_cell) + (int)(up_height_ladder.ActualHeight / project_data.height_cell);
            // Only picks the clicked cell when no selection exists, so an existing selection is
            // kept for the menu.
            if (proj_data.pages_project[proj_data.page_selected].cells_selected.Count == 0)
            {
                selcted_element(my, mx, true);
            }

            // Help, Redo and Undo stay disabled on this path; Paste depends on the clipboard
            // format check below.
            contex_Help.IsEnabled = false;
            contex_Paste.IsEnabled = false;
            contex_Redo.IsEnabled = false;
            contex_Undo.IsEnabled = false;
            contex_Toggle_is_Vertical.IsEnabled = false;
            if (Clipboard.ContainsData((string)resource_text(61660)))
            {
                contex_Paste.IsEnabled = true;
            }
            // With still no selection, the menu opens with Toggle disabled and no extra items.
            if (proj_data.pages_project[proj_data.page_selected].cells_selected.Count == 0)
            {
                return;
            }
            contex_Toggle_is_Vertical.IsEnabled = true;

            row_column_number_vert_cell selected_cell = proj_data.pages_project[proj_data.page_selected].cells_selected[0];
            Cell cell = proj_data.pages_project[proj_data.page_selected].rows_page[selected_cell.row_select].elements_row[selected_cell.column_select];

            // The base menu has 17 items, and extras are always inserted at index 0, so removing
            // from the top restores it; 22 items means 5 removals.
            int extra_items = ContextMenu_ladder_grid.Items.Count - 17;
            while (extra_items > 0)
            {
                ContextMenu_ladder_grid.Items.RemoveAt(0);
                extra_items--;
            }

            // The single | evaluates both the online and simulation checks before combining them.
            bool memory_element = (cell.element_number == 2 || cell.element_number == 3 || cell.element_number == 4 || cell.element_number == 5 || cell.element_number == 9 || cell.element_number == 10)
                && (IsOnlineRunning() | IsSimulationEnabled())
                && cell.cell_select;
            if (!memory_element)
            {
                return;
            }

            // Requires the cell to have at least one memory entry with a non-empty string, or the
            // indexing or Substring throws.
            string first_letter = cell.memory[0].memory_.ToString().Substring(0, 1);
            if (string.Equals(first_letter, (string)resource_text(712)) || string.Equals(first_letter, (string)resource_text(718)))
            {
                Separator separator_top = new Separator();
                MenuItem item_first = new MenuItem();
                MenuItem item_second = new MenuItem();
                MenuItem item_third = new MenuItem();
                MenuItem item_fourth = new MenuItem();
                item_first.Header = resource_text(61698);
                item_second.Header = resource_text(61718);
                item_third.Header = resource_text(61740);
                item_fourth.Header = ResourceStrings.ResourceStrings.GetString(61770);
                item_first.Name = (string)resource_text(61808);
                item_second.Name = (string)resource_text(61828);
                item_third.Name = (string)resource_text(61850);
                item_fourth.Name = ResourceStrings.ResourceStrings.GetString(61880);
                // Each insert goes to index 0, so the final top order is third, first, second,
                // fourth, then the separator.
                ContextMenu_ladder_grid.Items.Insert(0, separator_top);
                ContextMenu_ladder_grid.Items.Insert(0, item_fourth);
                ContextMenu_ladder_grid.Items.Insert(0, item_second);
                ContextMenu_ladder_grid.Items.Insert(0, item_first);
                ContextMenu_ladder_grid.Items.Insert(0, item_third);
            }

            // Only the first of the two matched letters gets these, so such cells gain 8 extra
            // items rather than 5.
            if (string.Equals(first_letter, ResourceStrings.ResourceStrings.GetString(712)))
            {
                Separator separator_bottom = new Separator();
                MenuItem item_fifth = new MenuItem();
                MenuItem item_sixth = new MenuItem();
                item_fifth.Header = ResourceStrings.ResourceStrings.GetString(61918);
                item_sixth.Header = resource_text(61942);
                item_fifth.Name = (string)resource_text(61968);
                item_sixth.Name = (string)resource_text(61992);
                // Inserted above the earlier block, giving fifth, sixth and a separator at the
                // very top.
                ContextMenu_ladder_grid.Items.Insert(0, separator_bottom);
                ContextMenu_ladder_grid.Items.Insert(0, item_sixth);
                ContextMenu_ladder_grid.Items.Insert(0, item_fifth);
            }
        }
    }

}
