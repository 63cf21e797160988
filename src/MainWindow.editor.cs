using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Privitia
{
    /// <summary>
    /// Members that the editor pieces of MainWindow call and no piece holds.
    /// </summary>
    public partial class MainWindow : Window
    {
        string programe_name = "Privitia";

        // string table
        internal static string GetResourceString(int id) => ResourceStrings.ResourceStrings.GetString(id);
        /// <summary>
        /// Same lookup as GetResourceString, but typed as object, so callers cast the result to
        /// string.
        /// </summary>
        internal static object resource_text(int id) => ResourceStrings.ResourceStrings.GetString(id);
        internal static object get_string_resource(int id) => ResourceStrings.ResourceStrings.GetString(id);
        internal static object ReadString(int id) => ResourceStrings.ResourceStrings.GetString(id);

        // rows and selections
        // undo/redo leaves the restored cells unselected (the selection is built again from the page)
        static void ununenble_cells_edit(project_data p, int row, List<Cell> cells)
        {
            foreach (Cell cell in cells)
            {
                // Both selection flags are cleared on every cell given, and an empty list changes
                // nothing.
                cell.cell_select = false;
                cell.vert_select = false;
            }
        }

        // undo steps: a step is stored before an edit and dropped again when the rows came out the same;
        // when it is kept, the changed rows are marked for online edit
        void SaveUndoStep(int total_z) => fun_tools.add_control_z(proj_data, 0, proj_data.pages_project[proj_data.page_selected].rows_page.Count, 0, total_z);
        // the network numbers of the page are worked out again after rows were removed or added
        void update_rows(project_data p, int row_start, int total_row) => number_network_update(false);

        // drag: drag_visible = an element is carried, drag_lader = it was taken from the ladder
        // an element waits in the moving page to be placed
        bool element_can_add() => proj_data.page_move_element.rows_page.Count > 0;

        // project data, files, hardware
        void project_data_show(project_data p)
        {
            // p is handed to SetProjectData before the ladder elements are loaded, so keep that
            // order.
            SetProjectData(p);
            loading_data_laderelement(true, true);
        }
        // an opened project without status pages gets its first one
        void find_tag_add_status_pages(project_data p)
        {
            // Only an empty list gets a page, and a project that already has status pages keeps
            // them as loaded.
            if (p.status_pages.Count == 0)
                add_status_page();
        }

        // the ladder grid: rows and columns shown and given to a new page; its cells, network numbers,
        // moving grid and status rows are built once (creat_new_project's new_open part) before any project is shown
        void creat_ladder_grid()
        {
            project_data.row_disp = project_data.row_firist = 30;
            project_data.column_disp = project_data.column_firist = 10;
            // a function block's columns at the row end: its two cells, the line after it and the output
            project_data.end_ofFset_pos_element = 4;
            // The sizes are passed as arguments, so the assignments above have to run before this
            // call.
            creat_new_project(true, project_data.height_cell, project_data.width_cell, project_data.row_disp, project_data.column_disp);
        }

        // tool bars shown as the View > Tool bar items say
        void Loading_Tools_bar()
        {
            // Collapsed, not Hidden, so a switched-off tool bar gives up its layout space.
            tool_bar_basic.Visibility = program_setting.Basice_tool_bar ? Visibility.Visible : Visibility.Collapsed;
            tool_bar_project.Visibility = program_setting.Project_tool_bar ? Visibility.Visible : Visibility.Collapsed;
            tool_bar_tools.Visibility = program_setting.Tools_tool_bar ? Visibility.Visible : Visibility.Collapsed;
            tool_bar_object.Visibility = program_setting.Object_tool_bar ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Enables the menu items that fit the state (project open, online, simulation).
        /// </summary>
        void menu_icons_visibil_update()
        {
            bool project_open = project_grid.Visibility == Visibility.Visible;
            bool online = IsOnlineRunning();
            bool simulation = IsSimulationEnabled();
            // Online and Simulation share one condition, so while either is running neither can be
            // started. For example, online with no simulation leaves only Offline enabled of these
            // four.
            Online.IsEnabled = project_open && !online && !simulation;
            Offline.IsEnabled = online;
            Simulation.IsEnabled = project_open && !online && !simulation;
            End_Simulation.IsEnabled = simulation;
            Save.IsEnabled = project_open;
            Save_as.IsEnabled = project_open;
            Close.IsEnabled = project_open;
            Compile.IsEnabled = project_open;
            Find.IsEnabled = project_open;
            Replace.IsEnabled = project_open;
            Go_line.IsEnabled = project_open;
            Search.IsEnabled = project_open;
            Edite_lines_Write.IsEnabled = online;
        }

        // element carried by the mouse follows it (canvase_all holds it)
        private void main_windos_MouseMove(object sender, MouseEventArgs e)
        {
            // With nothing carried there is nothing to move, and only the first child of
            // canvase_all is ever positioned.
            if (canvase_all.Children.Count == 0)
                return;
            Point p = e.GetPosition(toolboxLeft_lader_toolboxRight);
            UIElement carried = canvase_all.Children[0];
            // The element is centred on the pointer: with a cell 80 wide and the pointer at X 200,
            // its left edge goes to 160.
            Canvas.SetLeft(carried, p.X - project_data.width_cell / 2);
            Canvas.SetTop(carried, p.Y - project_data.height_cell / 2);
        }

        // placing a carried element (element_add_to_lader_new): the page is kept as it is before the element is placed
        control_z_y placing_undo_step;
        void elements_clear_lader_grid(int row_selected)
        {
            // Selection is cleared first, so the step taken next records the page unselected.
            all_unselected(true, true);
            List<control_z_y> steps = proj_data.pages_project[proj_data.page_selected].control_z;
            SaveUndoStep(1);
            // SaveUndoStep is relied on to have appended an entry. The last one is lifted out of
            // control_z so it stays out of the undo list until tjF hands it back.
            placing_undo_step = steps[steps.Count - 1];
            steps.RemoveAt(steps.Count - 1);
        }
        // the undo step of a placement: the page as elements_clear_lader_grid kept it, handed back to be added to control_z
        // (once: each cell of a block hands it again)
        control_z_y tjF(int page, int selec_twork, int total_z, Grid ladder, Grid moving)
        {
            // Each block cell hands the step back and it is added again; removing it first keeps
            // it in control_z once. Remove of an absent item only returns false.
            proj_data.pages_project[page].control_z.Remove(placing_undo_step);
            return placing_undo_step;
        }
        // the carried grid sits over the cell (row, column) of the ladder
        void fun_update_pos_element(Grid grid, int row, int column, double cell_width, double cell_height)
        {
            Canvas.SetLeft(grid, column * cell_width);
            // Top is shifted up by the header height: row 3 with cells 20 high under a header 25
            // high gives 35.
            Canvas.SetTop(grid, row * cell_height - up_height_ladder.ActualHeight);
        }

        // tag view: the operand's tag, and the element in the tree that shows the operand
        static FrameworkElement Find_element_context_ReX_tree(TreeView tree, Grid grid, Memory memory) => find_context_element(tree, memory) ?? find_context_element(grid, memory);
        /// <summary>
        /// Depth-first over the logical tree, and the first match wins. DataContext and memory
        /// compare by reference.
        /// </summary>
        static FrameworkElement find_context_element(DependencyObject parent, Memory memory)
        {
            foreach (object child in LogicalTreeHelper.GetChildren(parent))
            {
                FrameworkElement element = child as FrameworkElement;
                // Children that are not FrameworkElement are skipped together with anything below
                // them.
                if (element == null)
                    continue;
                if (element.DataContext == memory)
                    return element;
                FrameworkElement found = find_context_element(element, memory);
                if (found != null)
                    return found;
            }
            return null;
        }

        // Tools menu entries that have no window in this source
        void tool_not_available(string name)
        {
            ListViewItem item = new ListViewItem();
            item.Content = name + ": not available in this version";
            Mesage_view.Items.Add(item);
            Mesage_view.ScrollIntoView(item);
        }
    }
}
