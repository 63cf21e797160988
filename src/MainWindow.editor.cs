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

        // cells
        static int get_cell_links(Cell cell) => cell.element_number;
        static bool cell_network_master(Cell cell) => cell.parent;
        static void set_cell_network_master(Cell cell, bool value) => SetCellParent(cell, value);
        static int get_cell_rows_size(Cell cell) => cell.rowspan;
        static int get_cell_columns_size(Cell cell) => cell.columnspan;
        static int element_count_cell(Cell cell) => cell.element_number;
        static bool is_element_cell(Cell cell) => cell.element_number > 0;
        // a click on a selected cell: Ctrl takes it out of the selection (selcted_element with clear_other_select)
        static bool cell_selectable(Cell cell) => cell.cell_select;
        static int cell_function_type(Cell cell) => cell.element_number;
        static int CellFunctionKind(Cell cell) => cell.Type_element;
        static bool IsCellBusy(Cell cell) => cell.parent;
        static bool is_cell_merged(Cell cell) => cell.parent;
        static bool is_cell_connect_next_row(Cell cell) => cell.vert;
        static bool HasVerticalLine(Cell cell) => cell.vert;
        static void SetVerticalLine(Cell cell, bool value) => SetCellVertical(cell, value);
        static void set_cell_flag(Cell cell, bool value) => SetCellVertical(cell, value);
        static int CellRowReach(Cell cell) => cell.rowspan;
        static int CellWidth(Cell cell) => cell.rowspan;
        static int CellColumnSpan(Cell cell) => cell.columnspan;
        static string CellPrefix(Cell cell) => cell.header_string;
        static string CellSuffix(Cell cell) => cell.Sticker_element;
        static void ApplyCellColumns(Cell cell, int element_number) => SetElementNumber(cell, element_number);
        static object CloneCell(Cell cell) => CopyCell(cell);
        static void SetParentRow(Cell cell, int value) => SetCellParentRow(cell, value);
        static void set_cell_selection(Cell cell, bool value) => SetCellSelected(cell, value);
        static int memory_count(List<Memory> list) => CountMemories(list);
        static int get_cell_list_count(Cell cell) => cell.memory.Count;
        static int get_cell_list_filled(Cell cell) => cell.tabel.Count;
        // the element number that loading_data_laderelement draws each cell with
        static int get_cell_width(Cell cell) => cell.element_number;
        object setting_element_canvas(Cell cell, Grid grid, int canvase_chil_number, int canvase_chil_number_disp, int canvase_chil_number_vert, int _element_number, bool creat_canvase, bool memory_creat, bool value_creat) => CreateCellElement(cell, grid, canvase_chil_number, canvase_chil_number_disp, canvase_chil_number_vert, _element_number, creat_canvase, memory_creat, value_creat);

        // rows and selections
        static int get_row_position_in_network(Row r) => r.row_networknumber;
        static int GetRowOffset(Row r) => r.row_networknumber;
        static int GetRowNumber(Row r) => r.networknumber;
        static int p1A(Row r) => r.total_row_networknumber;
        static int RowSize(Row r) => r.total_row_networknumber;
        static bool is_row_used(Row r) => r.select_network;
        static void clear_rows(List<Row> rows) => ClearRows(rows);
        static void m1y(List<Row> rows) => ClearRows(rows);
        static void refresh_page_rows(List<Row> rows) => ClearRows(rows);
        static void RefreshRows(List<Row> rows) => ClearRows(rows);
        static int Ajm(row_column_number_vert_cell c) => c.column_select;
        static bool LjM(row_column_number_vert_cell c) => c.Vertical;
        // the add-function box hands them on as element_add_to_lader_new(selected_columns, selected_rows): row first
        static int CellRow(row_column_number_vert_cell c) => c.column_select;
        static int CellColumn(row_column_number_vert_cell c) => c.row_select;
        static void hightlight_cell_color(row_column_number_vert_cell c, bool value) => SetSelectionVertical(c, value);
        static int Sum(List<row_column_number_vert_cell> list) => CountSelections(list);
        static void H1X(List<row_column_number_vert_cell> list) => ClearSelections(list);
        static int Ajg() => data_shared_program.row_select_auto_line;
        static int njz() => data_shared_program.column_select_auto_line;
        static int CountPositions(List<row_column_number_compil> list) => CountCompilSelections(list);
        static int ParseAddress(row_column_number_compil position) => GetCompilPageSelect(position);
        static void file_name_mq_load_xml(project_data p, int page) => SetSelectedPage(p, page);
        // undo/redo leaves the restored cells unselected (the selection is built again from the page)
        static void ununenble_cells_edit(project_data p, int row, List<Cell> cells)
        {
            foreach (Cell cell in cells)
            {
                cell.cell_select = false;
                cell.vert_select = false;
            }
        }

        // undo steps: a step is stored before an edit and dropped again when the rows came out the same;
        // when it is kept, the changed rows are marked for online edit
        static void T1W(project_data p, int row_start_copy, int total_row_opration, int selec_twork, int total_z) => AddControlZ(p, row_start_copy, total_row_opration, selec_twork, total_z);
        static void rows_prepare(project_data p, int row_start_copy, int total_row_opration, int selec_twork, int total_z) => AddControlZ(p, row_start_copy, total_row_opration, selec_twork, total_z);
        void SaveUndoStep(int total_z) => fun_tools.add_control_z(proj_data, 0, proj_data.pages_project[proj_data.page_selected].rows_page.Count, 0, total_z);
        static bool z1O(project_data p, int row_project, int total, int mode_remove) => RemoveRepeatedControlZ(p, row_project, total, mode_remove);
        static bool check_rows_network(project_data p, int row_project, int total, int mode_remove) => RemoveRepeatedControlZ(p, row_project, total, mode_remove);
        static bool rows_check(project_data p, int row_project, int total, int mode_remove) => RemoveRepeatedControlZ(p, row_project, total, mode_remove);
        static void M12(project_data p, int row_project, int total) => SelectOnlineEditLine(p, row_project, total);
        static void join_rows_network(project_data p, int row_project, int total) => M12(p, row_project, total);
        static void RefreshRow(project_data p, int row_project, int total) => M12(p, row_project, total);
        static void control_z_remove_at(List<control_z_y> list, int index) => RemoveControlZAt(list, index);
        static int get_control_z_row(control_z_y z) => z.start;
        static void rows_restore(project_data p, int rownumbert, int total_row) => SelectOnlineEditLine(p, rownumbert, total_row);
        // the network numbers of the page are worked out again after rows were removed or added
        void update_rows(project_data p, int row_start, int total_row) => number_network_update(false);

        // drag: drag_visible = an element is carried, drag_lader = it was taken from the ladder
        static bool is_grid_moving() => IsDragVisible();
        static bool element_in_hand() => IsDragVisible();
        static bool O1V() => IsDragVisible();
        static void show_move_panel(bool value) => SetDragVisible(value);
        static void set_element_in_hand(bool value) => SetDragVisible(value);
        static void SetMovingState(bool value) => SetDragVisible(value);
        static void drag_visible_set(bool value) => SetDragLader(value);
        static bool element_moving() => IsDragLader();
        static bool H1c() => IsDragLader();
        static bool drag_target_valid() => IsDragLader();
        static bool IsDragging() => IsDragLader();
        static void set_element_moving(bool value) => SetDragLader(value);
        static void L1v(bool value) => SetDragLader(value);
        static void v19(bool value) => SetDragLader(value);
        static void show_drag_elements(bool value) => SetDragLader(value);
        static void ResetDrag(bool value) => SetDragLader(value);
        static void standart_cursor(bool value) => SetDragLader(value);
        static double grid_offset_x() => GetXHistoryMovePageOffset();
        static double grid_offset_y() => GetYHistoryMovePageOffset();
        static void set_grid_offset_y(double value) => SetYHistoryMovePageOffset(value);
        static void move_rows_selected(int value) => SetRowSelectMoveHistory(value);
        static void move_columns_selected(int value) => SetColumnSelectMoveHistory(value);
        static int mouse_position_ladder() => GetColumnSelectMoveHistory();
        static int moving_element_row() => GetRowSelectMoveHistory();
        static int moving_element_column() => GetColumnSelectMoveHistory();
        static int n16() => GetRowSelectMoveHistory();
        static int e1p() => GetColumnSelectMoveHistory();
        static void update_select_left(double value) => SetFirstSelectBorderX(value);
        static void update_select_top(double value) => SetFirstSelectBorderY(value);
        // an element waits in the moving page to be placed
        bool element_can_add() => proj_data.page_move_element.rows_page.Count > 0;
        bool X1Y() => element_can_add();

        // online / simulation
        static bool edit_mode_first() => IsOnlineRunning();
        static bool edit_mode_second() => IsSimulationEnabled();
        static bool is_connected() => IsOnlineRunning();
        static bool IsEditLocked() => IsSimulationEnabled();

        // status pages, memories
        static bool is_valid_memory(Memory m, string text) => CheckValidRange(m, text);
        static int last_memory_with_value(List<status_page> pages) => CountStatusPages(pages);
        static void mrX(List<status_page> pages, int index) => RemoveStatusPageAt(pages, index);

        // project data, files, hardware
        static void RefreshProjectData(project_data p) => SetProjectData(p);
        static void update_project_data(project_data p) => SetProjectData(p);
        static void write_dinamic_backup(project_data p) => SetProjectData(p);
        static bool vrG(project_data p) => CheckSave(p);
        static int Mrq(List<byte> bytes) => CountBytes(bytes);
        static int Oje(byte bytcrc, int crc) => ComputeFlashCrc(bytcrc, crc);
        static void clear_project_data(project_data p, bool memory_reset) => ResetAllPlc(p, memory_reset);
        static void project_data_load(project_data p) => ResetAllPlc(p, true);
        static void nry(project_data p, bool memory_reset) => ResetAllPlc(p, memory_reset);
        static void decompile_revers_data(save_and_open_ver0 open, project_data p) => OpenParameters(open, p);
        // the program settings start from their defaults; start_up then reads the user's settings over them
        static void project_dinamic_to_static(project_data p, bool value) => ApplyProgramDefaults();
        static void CompileHardwareCpu(compil_and_decompile_hardware c) => CompileCpu(c);
        static void CompileHardwareModules(compil_and_decompile_hardware c) => CompileModule(c);
        static void DecompileHardwareCpu(compil_and_decompile_hardware c, bool upload) => DecompileCpu(c, upload);
        static void DecompileLaderPages(decompilee d) => DecompileProject(d);
        static void RefreshHardwareView() => CreateCpuList();
        static void RefreshModuleView() => UpdateHeadersInformation();
        static void Yrt(hardware_selection h) => CreateHardwareList(h);
        static void ErV(input_value_element input, project_data p) => SetInputElementProjectData(input, p);
        static object srE(input_value_element input) => GetInputElementProjectData(input);
        static void IrR(find_replace f, int value) => SetFindReplaceButton(f, value);
        static void nrW(int value) => SetFindReplaceIndexItem(value);
        void project_data_show(project_data p)
        {
            SetProjectData(p);
            loading_data_laderelement(true, true);
        }
        void update_ladder_display() => loading_data_laderelement(true, true);
        void update_tag_display() => loding_Tag_name_refresh(program_setting.view_tag_Value);
        void update_project_display() => loading_project_button_tree();
        // an opened project without status pages gets its first one
        void find_tag_add_status_pages(project_data p)
        {
            if (p.status_pages.Count == 0)
                add_status_page();
        }

        // link state
        static bool NjQ() => IsOnlineRunning();
        static bool qj9() => IsSimulationEnabled();
        // Close (close_: set_edit_mode, set_online_mode) and New switch the same pair
        static void Wre(bool value) => SetOnlineRunning(value);
        static void Mr8(bool value) => SetSimulationEnabled(value);
        static bool is_online() => IsOnlineRunning();
        static bool is_simulation() => IsSimulationEnabled();
        static bool simulation_running() => IsSimulationRunning();

        // settings
        static void program_setting_statics_translate(program_setting_dinamic settings) => CopyDynamicToStatic(settings);
        static program_setting_dinamic program_setting_statics_translate() => (program_setting_dinamic)CopyStaticToDynamic();

        // the ladder grid: rows and columns shown and given to a new page; its cells, network numbers,
        // moving grid and status rows are built once (creat_new_project's new_open part) before any project is shown
        void creat_ladder_grid()
        {
            project_data.row_disp = project_data.row_firist = 30;
            project_data.column_disp = project_data.column_firist = 10;
            // a function block's columns at the row end: its two cells, the line after it and the output
            project_data.end_ofFset_pos_element = 4;
            creat_new_project(true, project_data.height_cell, project_data.width_cell, project_data.row_disp, project_data.column_disp);
        }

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
            Find.IsEnabled = project_open;
            Replace.IsEnabled = project_open;
            Go_line.IsEnabled = project_open;
            Search.IsEnabled = project_open;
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

        // placing a carried element (element_add_to_lader_new): the page is kept as it is before the element is placed
        control_z_y placing_undo_step;
        void elements_clear_lader_grid(int row_selected)
        {
            all_unselected(true, true);
            List<control_z_y> steps = proj_data.pages_project[proj_data.page_selected].control_z;
            SaveUndoStep(1);
            placing_undo_step = steps[steps.Count - 1];
            steps.RemoveAt(steps.Count - 1);
        }
        static int Ej2(Cell cell) => cell.element_number > 0 | cell.vert ? 1 : 0;
        static int i2a(List<control_z_y> list) => CountControlZ(list);
        // the end of the page: a placement is refused only on a row outside it (the last undo step may hold a few rows only)
        int i0t(control_z_y z) => proj_data.pages_project[proj_data.page_selected].rows_page.Count;
        // the element taken from the ladder is set down by draq_sit_down_check_and_sit, not placed here
        static bool j2r() => IsDragLader();
        static void mj5(project_data p, int row, int column, int row_offset, Cell cell) => p.pages_project[p.page_selected].rows_page[row + row_offset].elements_row[column] = cell;
        static Cell ekZ(Cell cell) => cell.DeepCopy();
        static int rjf(project_data p) => GetSelectedPage(p);
        // the undo step of a placement: the page as elements_clear_lader_grid kept it, handed back to be added to control_z
        // (once: each cell of a block hands it again)
        control_z_y tjF(int page, int selec_twork, int total_z, Grid ladder, Grid moving)
        {
            proj_data.pages_project[page].control_z.Remove(placing_undo_step);
            return placing_undo_step;
        }
        // the carried grid sits over the cell (row, column) of the ladder
        void fun_update_pos_element(Grid grid, int row, int column, double cell_width, double cell_height)
        {
            Canvas.SetLeft(grid, column * cell_width);
            Canvas.SetTop(grid, row * cell_height - up_height_ladder.ActualHeight);
        }

        // tag view: the operand's tag, and the element in the tree that shows the operand
        static object find_DataContext_item(Memory memory) => memory.DataContext;
        static FrameworkElement Find_element_context_ReX_tree(TreeView tree, Grid grid, Memory memory) => find_context_element(tree, memory) ?? find_context_element(grid, memory);
        static FrameworkElement find_context_element(DependencyObject parent, Memory memory)
        {
            foreach (object child in LogicalTreeHelper.GetChildren(parent))
            {
                FrameworkElement element = child as FrameworkElement;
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
