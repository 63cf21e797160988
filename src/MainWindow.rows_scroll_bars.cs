/*
 * Inserts and deletes rows on the selected page, keeps the page's scroll position in step with its
 * scroll bars, and switches or adds pages from the project tree. add_row and remove_row share one
 * order of work: clear the selection, pass the affected rows to fun_tools.add_control_z before
 * anything changes, edit proj_data's row list, then refresh menu icons, network numbering and the
 * edited-line selection. Both work on proj_data.page_selected, so changing the selected page
 * redirects every later edit. Each page stores its own scroll bar values, which the page
 * double-click handler restores.
 */
using System;
using System.IO;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Microsoft.Win32;
using System.Windows.Threading;

using System.Windows.Shapes;
using Path = System.IO.Path;
using WinForms = System.Windows.Forms;


using win_controls = System.Windows.Controls;
using System.Windows.Markup;

using SimpleWifi;


using OfficeOpenXml;


namespace Privitia
{
    /// <summary>
    /// Логика взаимодействия для MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Inserts total_row blank rows at rownumbert, each with column_firist empty cells,
        /// optionally carrying the vert flag down from the row above and clearing the selection
        /// first.
        /// </summary>
        public void add_row(int rownumbert, int total_row, bool vert_incer, bool all_unselect)
        {
            int elementnumber, rownumbert_parent, s;
            int end_row, last_column;
            Row newrow;
            Cell last_cell;
            Cell buf_Cell;

            if (all_unselect)
                all_unselected(true, true);

            // Clamps an index past the end to the last row, so the new rows go in just above it.
            if (rownumbert >= proj_data.pages_project[proj_data.page_selected].rows_page.Count)
                rownumbert = proj_data.pages_project[proj_data.page_selected].rows_page.Count - 1;

            // The whole network containing the target row is found by its size and by subtracting
            // the row's position inside it, giving the network's first row.
            elementnumber = proj_data.pages_project[proj_data.page_selected].rows_page[rownumbert]
                .total_row_networknumber;
            rownumbert_parent = rownumbert - proj_data.pages_project[proj_data.page_selected].rows_page[rownumbert]
                .row_networknumber;

            // s counts the add_control_z calls for this edit: 1 when only the inserted range is
            // passed, 2 when the enclosing multi-row network is passed first.
            s = 1;
            if (elementnumber > 1)
            {
                fun_tools.add_control_z(proj_data, rownumbert_parent, elementnumber, 0, s);
                s++;
            }

            fun_tools.add_control_z(proj_data, rownumbert, total_row, 1, s);

            // Every pass inserts at the same index, so earlier new rows move down and the block
            // ends up contiguous starting at rownumbert.
            for (int zero = 0; zero < total_row; zero++)
            {
                newrow = new Row();
                for (int n = 0; n < project_data.column_firist; n++)
                    newrow.elements_row.Add(new Cell());

                // A negative index inserts nothing, and the loop goes on without touching the
                // page.
                if (rownumbert < 0)
                    continue;

                proj_data.pages_project[proj_data.page_selected].rows_page.Insert(rownumbert, newrow);

                for (int n = 0; n < project_data.column_firist; n++)
                {
                    // With vert_incer set, a vertical flag in the row above is copied into the new
                    // row, so the vertical line continues through the insertion.
                    if (rownumbert > 0 &&
                        proj_data.pages_project[proj_data.page_selected].rows_page[rownumbert - 1].elements_row[n].vert == true &&
                        vert_incer)
                        proj_data.pages_project[proj_data.page_selected].rows_page[rownumbert].elements_row[n].vert = true;
                }

                // With no row below the new one, there is no span that could have been split.
                if (rownumbert + 1 >= proj_data.pages_project[proj_data.page_selected].rows_page.Count)
                    continue;

                last_cell = proj_data.pages_project[proj_data.page_selected].rows_page[rownumbert + 1]
                    .elements_row[project_data.column_disp - project_data.end_ofFset_pos_element];

                // The row pushed down is checked at its trailing column; a type 3 cell with
                // cell_parent_row of 1 or more lies below the top of a multi-row span, so the
                // blank row has just cut that span in two.
                if (!(last_cell.Type_element == 3 & last_cell.cell_parent_row >= 1))
                    continue;

                // Example: rowspan 3 and cell_parent_row 1, inserting at row 5, gives end_row 7;
                // rows 6 and 7 move up to 5 and 6 and row 7 is blanked, so the span joins its top
                // row again at 4.
                end_row = last_cell.rowspan - last_cell.cell_parent_row + rownumbert;
                last_column = project_data.column_disp - project_data.end_ofFset_pos_element - 1;

                // Trailing columns from last_column to column_disp are pulled up one row, and the
                // source cell is replaced by a fresh empty copy.
                for (int k = rownumbert; k < end_row; k++)
                {
                    for (int m = last_column; m < project_data.column_disp; m++)
                    {
                        proj_data.pages_project[proj_data.page_selected].rows_page[k].elements_row[m] =
                            (Cell)(proj_data.pages_project[proj_data.page_selected].rows_page[k + 1].elements_row[m].DeepCopy());
                        buf_Cell = new Cell();
                        proj_data.pages_project[proj_data.page_selected].rows_page[k + 1].elements_row[m] =
                            (Cell)(buf_Cell.DeepCopy());
                    }

                    // When the moved cell at last_column spans several columns, its leftward
                    // columns are moved up as well, so the wide block stays whole.
                    buf_Cell = proj_data.pages_project[proj_data.page_selected].rows_page[k].elements_row[last_column];
                    if (buf_Cell.columnspan > 1)
                    {
                        for (int m = last_column - buf_Cell.columnspan + 1; m < last_column; m++)
                        {
                            proj_data.pages_project[proj_data.page_selected].rows_page[k].elements_row[m] =
                                (Cell)(proj_data.pages_project[proj_data.page_selected].rows_page[k + 1].elements_row[m].DeepCopy());
                            buf_Cell = new Cell();
                            proj_data.pages_project[proj_data.page_selected].rows_page[k + 1].elements_row[m] =
                                (Cell)(buf_Cell.DeepCopy());
                        }
                    }
                }
            }

            // Menu icons and network numbers are refreshed only after every row is in place.
            menu_icons_visibil_update();
            number_network_update(false);
            fun_tools.select_line_online_edite(proj_data, rownumbert, total_row);
        }

        /// <summary>
        /// Deletes total_row rows starting at rownumbert, first clearing any merged block that
        /// touches them and keeping the page at least row_disp rows long.
        /// </summary>
        public void remove_row(int rownumbert, int total_row)
        {
            int elementnumber, rownumbert_parent, s;
            int rownumbert_buffer, num_buf_parl, rowspan, columnspan;
            bool remove_span;
            Cell empty_cell;
            Row newrow;

            all_unselected(true, true);
            elementnumber = proj_data.pages_project[proj_data.page_selected].rows_page[rownumbert]
                .total_row_networknumber;
            rownumbert_parent = rownumbert - proj_data.pages_project[proj_data.page_selected].rows_page[rownumbert]
                .row_networknumber;

            s = 1;
            if (elementnumber > 1)
            {
                fun_tools.add_control_z(proj_data, rownumbert_parent, elementnumber, 0, s);
                s++;
            }

            // Mode 2 marks this as a deletion; as in add_row, the call happens before any change.
            fun_tools.add_control_z(proj_data, rownumbert, total_row, 2, s);

            for (int arow = 0; arow < total_row; arow++)
            {
                for (int g = 0; g < project_data.column_firist; ++g)
                {
                    // The row above loses its vertical flags, since the line it led into is being
                    // removed.
                    if (rownumbert > 0)
                        proj_data.pages_project[proj_data.page_selected].rows_page[rownumbert - 1].elements_row[g].vert = false;

                    // A cell needs its block cleared if it is a span parent or holds an element
                    // number above zero.
                    if (proj_data.pages_project[proj_data.page_selected].rows_page[rownumbert].elements_row[g].parent == true)
                        remove_span = true;
                    else
                        remove_span = proj_data.pages_project[proj_data.page_selected].rows_page[rownumbert].elements_row[g].element_number > 0;

                    if (!remove_span)
                        continue;

                    empty_cell = new Cell();
                    num_buf_parl = proj_data.pages_project[proj_data.page_selected].rows_page[rownumbert].elements_row[g].cell_parent_column;
                    rownumbert_buffer = proj_data.pages_project[proj_data.page_selected].rows_page[rownumbert].elements_row[g].cell_parent_row;

                    // The stored offsets point back to the parent cell. Example: a cell at row 7,
                    // column 4 with offsets 2 and 1 has its parent at row 5, column 3.
                    rownumbert_buffer = rownumbert - rownumbert_buffer;
                    num_buf_parl = g - num_buf_parl;

                    rowspan = proj_data.pages_project[proj_data.page_selected].rows_page[rownumbert_buffer].elements_row[num_buf_parl].rowspan;
                    columnspan = proj_data.pages_project[proj_data.page_selected].rows_page[rownumbert_buffer].elements_row[num_buf_parl].columnspan;

                    // The parent's whole rowspan by columnspan area is blanked, including parts
                    // outside the deleted rows. With rowspan 3 and columnspan 2 from (5,3), that
                    // is rows 5–7 and columns 3–4.
                    for (int r = 0; r < rowspan; r++)
                        for (int c = 0; c < columnspan; c++)
                            proj_data.pages_project[proj_data.page_selected].rows_page[rownumbert_buffer + r]
                                .elements_row[num_buf_parl + c] = empty_cell.DeepCopy();
                }

                // Removing at the same index each pass deletes consecutive rows, because the next
                // row slides into place.
                proj_data.pages_project[proj_data.page_selected].rows_page.RemoveAt(rownumbert);

                // One blank row is appended for each row removed while the page is shorter than
                // row_disp, so the view never runs out of rows.
                if (project_data.row_disp > proj_data.pages_project[proj_data.page_selected].rows_page.Count)
                {
                    newrow = new Row();
                    for (int n = 0; n < project_data.column_firist; n++)
                        newrow.elements_row.Add(new Cell());

                    proj_data.pages_project[proj_data.page_selected].rows_page.Add(newrow);
                }
            }

            menu_icons_visibil_update();
            number_network_update(false);

            // The edited lines are reselected only when remove_control_z returns true.
            if (fun_tools.remove_control_z(proj_data, rownumbert, total_row, 0))
                fun_tools.select_line_online_edite(proj_data, rownumbert, total_row);
        }

        /// <summary>
        /// Applies the rounded scroll bar values to the scroll viewer, then reloads the visible
        /// cells from the new top row.
        /// </summary>
        private void scrol_mainlader_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            int offset_cell;

            scrol_mainlader.ScrollToHorizontalOffset(Math.Round(scrolbar_horizantal_mainlader.Value));
            scrol_mainlader.ScrollToVerticalOffset(Math.Round(scrolbar_vertical_mainlader.Value));
            // The top visible cell row is the vertical offset divided by the cell height,
            // truncated: an offset of 130 with 25-unit cells gives row 5.
            offset_cell = (int)(scrol_mainlader.VerticalOffset / project_data.height_cell);
            data_shared_program.scrol_change_update_view_online = 0;
            project_data.offset_scrol_cell = offset_cell;
            loading_data_laderelement(true, true);
        }

        /// <summary>
        /// Moves the viewer to both bar values and saves them into the selected page, so each page
        /// keeps its own scroll position.
        /// </summary>
        private void scrolbar_vertical_mainlader_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            scrol_mainlader.ScrollToHorizontalOffset(Math.Round(scrolbar_horizantal_mainlader.Value));
            scrol_mainlader.ScrollToVerticalOffset(Math.Round(scrolbar_vertical_mainlader.Value));
            proj_data.pages_project[proj_data.page_selected].scrolbar_state_v = scrolbar_vertical_mainlader.Value;
            proj_data.pages_project[proj_data.page_selected].scrolbar_state_h = scrolbar_horizantal_mainlader.Value;
        }

        /// <summary>
        /// While the add-function canvas is shown, focus goes back to its text box.
        /// </summary>
        private void scrol_mainlader_FocusableChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (add_function_canvase.Visibility == Visibility.Visible)
                add_function_canvase_textbox.Focus();
        }

        /// <summary>
        /// Opens the page whose number is held in the Tag of the double-clicked label or button.
        /// </summary>
        private void submain_Main_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Controls.Label label;
            System.Windows.Controls.Button button;
            int page_number;

            // Page switching is ignored while the moving grid is shown.
            if (lader_grid_moving.Visibility == Visibility.Visible)
                return;

            label = sender as System.Windows.Controls.Label;
            button = sender as System.Windows.Controls.Button;
            // A sender that is neither a Label nor a Button selects page 0.
            page_number = 0;

            if (label != null)
                page_number = Convert.ToInt32(label.Tag);
            else if (button != null)
                page_number = Convert.ToInt32(button.Tag);

            // The page is selected before its saved scroll values are applied, so the bars show
            // that page's position.
            proj_data.page_selected = page_number;
            scrolbar_vertical_mainlader.Value = proj_data.pages_project[proj_data.page_selected].scrolbar_state_v;
            scrolbar_horizantal_mainlader.Value = proj_data.pages_project[proj_data.page_selected].scrolbar_state_h;

            loading_project_button_tree();
            number_network_update(false);
            loading_scrolbar();
            menu_icons_visibil_update();
        }

        /// <summary>
        /// Creates a new page from the tree item the context menu was opened on, choosing its name
        /// by the item's header.
        /// </summary>
        private void add_submain1_Click(object sender, RoutedEventArgs e)
        {
            bool auto_save = data_shared_program.auto_save_en_dis;
            // Auto-save stays off during page creation and afterwards returns to its earlier
            // setting, rather than being switched on.
            data_shared_program.auto_save_en_dis = false;

            System.Windows.Controls.MenuItem menu_item = sender as System.Windows.Controls.MenuItem;
            if (menu_item != null)
            {
                System.Windows.Controls.ContextMenu context_menu = menu_item.Parent as System.Windows.Controls.ContextMenu;
                if (context_menu != null)
                {
                    // The clicked tree item is reached through the menu item's parent context menu
                    // and its placement target; if any link is missing, no page is created.
                    TreeViewItem tree_item = context_menu.PlacementTarget as TreeViewItem;
                    if (tree_item != null)
                    {
                        // Headers are matched case-insensitively against resource strings, and
                        // each new page gets the starting row and column counts.
                        if (string.Equals(Convert.ToString(tree_item.Header), (string)get_string_resource(62042), StringComparison.OrdinalIgnoreCase))
                            creat_page(ResourceStrings.ResourceStrings.GetString(6584), project_data.row_firist, project_data.column_firist);
                        else if (string.Equals(Convert.ToString(tree_item.Header), (string)get_string_resource(62070), StringComparison.OrdinalIgnoreCase))
                            creat_page((string)get_string_resource(5796), project_data.row_firist, project_data.column_firist);
                    }
                }
            }

            // The tree is reloaded even when no page was created.
            loading_project_button_tree();
            data_shared_program.auto_save_en_dis = auto_save;
        }
    }
}
