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
        internal static object wNg(int id) => ResourceStrings.ResourceStrings.GetString(id);
        internal static object resource_text(int id) => ResourceStrings.ResourceStrings.GetString(id);
        internal static object get_string_resource(int id) => ResourceStrings.ResourceStrings.GetString(id);
        internal static object ReadString(int id) => ResourceStrings.ResourceStrings.GetString(id);

        // project, page, row, selection
        int CurrentPageIndex(project_data p) => p.page_selected;
        static int RowIndexOf(row_column_number_vert_cell c) => c.row_select;
        static int ColumnIndexOf(row_column_number_vert_cell c) => c.column_select;
        static int gjL(row_column_number_vert_cell c) => GetSelectedRow(c);
        static void H1s(row_column_number_vert_cell c, int value) => SetSelectedRow(c, value);
        static void OjZ(row_column_number_vert_cell c, int value) => SetSelectedColumn(c, value);
        static void j1d(row_column_number_vert_cell c, bool value) => SetSelectionVertical(c, value);
        static bool wjC(Row r) => IsNetworkSelected(r);
        static int get_network_number(Row r) => GetNetworkNumber(r);
        static void set_network_number(Row r, int value) => SetNetworkNumber(r, value);
        static void set_row_networknumber(Row r, int value) => SetRowNetworkNumber(r, value);
        static int get_row_count(List<Row> rows) => CountRows(rows);
        static int get_page_count(List<Page> pages) => CountPages(pages);
        static int list_count(List<byte> bytes) => CountBytes(bytes);
        static bool projecttree_is_null(project_data p) => p.pages_project.Count == 0;
        static void fill_save_data(save_and_open_ver0 save, project_data p) => SaveParameters(save, p);
        static int crc_update(byte bytcrc, int crc) => ComputeFlashCrc(bytcrc, crc);
        static int get_page_selected(project_data p) => GetSelectedPage(p);
        static int get_row_networknumber(Row r) => GetRowNetworkNumber(r);
        static bool is_row_selected(Row r) => IsNetworkSelected(r);
        static void ej3(project_data p) => SetProjectData(p);
        static object WrD(project_data p) => CopyProjectData(p);
        static int CountItems(List<string> list) => CountStrings(list);
        static int MemoryLength(List<Memory> list) => CountMemories(list);
        static void SetValueKind(memory_and_value m, string value) => SetRegMb(m, value);
        static string GetValueKind(memory_and_value m) => (string)GetRegMb(m);

        // cell fields
        static object clone_object(object cell) => CopyCell(cell);
        static object QjK(Cell cell) => CopyCell(cell);
        static object p1K(Cell cell) => CopyCell(cell);
        static string CellName(Cell cell) => cell.element_name;
        static int CellKind(Cell cell) => cell.element_number;
        static int WjV(Cell cell) => cell.element_number;
        static int get_cell_element(Cell cell) => cell.element_number;
        static int kjJ(Cell cell) => cell.Type_element;
        static bool Ej1(Cell cell) => cell.vert;
        static bool get_cell_vert(Cell cell) => cell.vert;
        static void ejn(Cell cell, bool value) => SetCellVertical(cell, value);
        static void set_cell_vert(Cell cell, bool value) => SetCellVertical(cell, value);
        static bool x1t(Cell cell) => cell.cell_select;
        static bool U1D(Cell cell) => cell.vert_select;
        static void X1B(Cell cell, bool value) => SetCellSelected(cell, value);
        static void set_cell_selected(Cell cell, bool value) => SetCellSelected(cell, value);
        static void c1T(Cell cell, bool value) => SetCellVertSelect(cell, value);
        static void set_cell_vert_select(Cell cell, bool value) => SetCellVertSelect(cell, value);
        static void set_cell_vert_selected(Cell cell, bool value) => SetCellVertSelect(cell, value);
        static object tjU(Cell cell, Grid grid, int canvase_chil_number, int canvase_chil_number_disp, int canvase_chil_number_vert, int _element_number, bool creat_canvase, bool memory_creat, bool value_creat) => CreateCellElement(cell, grid, canvase_chil_number, canvase_chil_number_disp, canvase_chil_number_vert, _element_number, creat_canvase, memory_creat, value_creat);
        static object CreateCell(Cell cell, Grid grid, int canvase_chil_number, int canvase_chil_number_disp, int canvase_chil_number_vert, int _element_number, bool creat_canvase, bool memory_creat, bool value_creat) => CreateCellElement(cell, grid, canvase_chil_number, canvase_chil_number_disp, canvase_chil_number_vert, _element_number, creat_canvase, memory_creat, value_creat);
        static object draw_cell(Cell cell, Grid grid, int canvase_chil_number, int canvase_chil_number_disp, int canvase_chil_number_vert, int _element_number, bool creat_canvase, bool memory_creat, bool value_creat) => CreateCellElement(cell, grid, canvase_chil_number, canvase_chil_number_disp, canvase_chil_number_vert, _element_number, creat_canvase, memory_creat, value_creat);
        static int G18(Cell cell) => cell.rowspan;
        static int get_rowspan_value(Cell cell) => cell.rowspan;
        static int CellRowSpan(Cell cell) => cell.rowspan;
        static int p1N(Cell cell) => cell.columnspan;
        static int get_columnspan_value(Cell cell) => cell.columnspan;
        static int Rjk(Cell cell) => cell.total_input;
        static int p1u(Cell cell) => cell.total_output;
        static int fjf(Cell cell) => cell.cell_parent_row;
        static int CellParentRow(Cell cell) => cell.cell_parent_row;
        static int get_cell_parent_rowspan_value(Cell cell) => cell.cell_parent_row;
        static int T1x(Cell cell) => cell.cell_parent_column;
        static int cell_parent_column(Cell cell) => cell.cell_parent_column;
        static int get_cell_parent_columnspan_value(Cell cell) => cell.cell_parent_column;

        // link state
        static bool NjQ() => IsOnlineRunning();
        static bool qj9() => IsSimulationEnabled();
        static bool is_online() => IsOnlineRunning();
        static bool is_simulation() => IsSimulationEnabled();
        static bool simulation_running() => IsSimulationRunning();

        // settings
        static void program_setting_statics_translate(program_setting_dinamic settings) => CopyDynamicToStatic(settings);
        static program_setting_dinamic program_setting_statics_translate() => (program_setting_dinamic)CopyStaticToDynamic();

        // tool bars shown as the View > Tool bar items say
        void Loading_Tools_bar()
        {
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
            bool online = is_online();
            bool simulation = is_simulation();
            Online.IsEnabled = project_open && !online && !simulation;
            Offline.IsEnabled = online;
            Simulation.IsEnabled = project_open && !online && !simulation;
            End_Simulation.IsEnabled = simulation;
            Save.IsEnabled = project_open;
            Save_as.IsEnabled = project_open;
            Close.IsEnabled = project_open;
            Compile.IsEnabled = project_open;
            Edite_lines_Write.IsEnabled = online;
        }

        // element carried by the mouse follows it (canvase_all holds it)
        private void main_windos_MouseMove(object sender, MouseEventArgs e)
        {
            if (canvase_all.Children.Count == 0)
                return;
            Point p = e.GetPosition(toolboxLeft_lader_toolboxRight);
            UIElement carried = canvase_all.Children[0];
            Canvas.SetLeft(carried, p.X - project_data.width_cell / 2);
            Canvas.SetTop(carried, p.Y - project_data.height_cell / 2);
        }

        // Tools menu entries that have no window in this source
        private void cilick_Loader_cost(string event_sorce) => tool_not_available("Loader cost");
        private void cilick_Control_board(string event_sorce) => tool_not_available("Control board");
        private void cilick_Control_RIO(string event_sorce) => tool_not_available("Control RIO");
        void tool_not_available(string name)
        {
            ListViewItem item = new ListViewItem();
            item.Content = name + ": not available in this version";
            Mesage_view.Items.Add(item);
            Mesage_view.ScrollIntoView(item);
        }
    }
}
