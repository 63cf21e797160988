/*
 * Exposes static one-line accessors on MainWindow that take loosely typed object arguments, cast
 * them to the program's concrete types (project_data, Row, Cell, Memory, simulation, Page, the
 * List<T> collections) and read, write or forward to their members or to static helpers in
 * fun_tools, vars_main, hardware and Memory_alluction. The accessors hold no state of their own:
 * the flags they touch live in static fields of data_shared_program and project_data, so a value
 * stored by any setter is what every later getter returns, whoever calls it. Two generated classes
 * follow in Privitia.Properties: Resources lazily builds a ResourceManager over the embedded
 * resource table, and Settings exposes user-scoped settings through one synchronized shared
 * instance. GetText and Settings.GetStringAt forward an integer index to the same
 * ResourceStrings.ResourceStrings.GetString lookup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
    using System.Windows.Documents;
    using System.Diagnostics;
    using System.Reflection;
    using System.Windows.Threading;
    using System.Collections.Generic;
    using System.Net.Sockets;
    using System.Net;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Windows.Forms;
    using Microsoft.Win32;
    using System.Windows.Threading;
    using static tools;
    using static Privitia.data_shared_program;
    using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Media.TextFormatting;
using System.Windows.Media.Animation;
using static System.Net.Mime.MediaTypeNames;
using System.Globalization;
using System.Windows.Forms.VisualStyles;
using static System.Net.WebRequestMethods;
using System.Windows.Media.Effects;
using Page = System.Windows.Controls.Page;
using CheckBox = System.Windows.Controls.CheckBox;
using TextBox = System.Windows.Controls.TextBox;
using System.Windows.Ink;
using static Privitia.hardware_selection;
using static Privitia.Row;
using static System.Net.Mime.MediaTypeNames;
using static System.Windows.Forms.LinkLabel;
using static OfficeOpenXml.ExcelErrorValue;
using System.Globalization;
using System.Net.NetworkInformation;
using SimpleWifi;
using System.Security.Cryptography;
using System.Net.Security;


namespace Privitia
{
    /// <summary>
    /// Логика взаимодействия для MainWindow.xaml
    /// </summary>
    public partial class MainWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {

        /// <summary>
        /// Forwards the integer index to ResourceStrings.ResourceStrings.GetString and returns the
        /// result typed as object, so callers must cast it; Settings.GetStringAt at the end of this
        /// document performs the same lookup.
        /// </summary>
        internal static object GetText(int e)
        {
            return ResourceStrings.ResourceStrings.GetString(e);
        }
        /// <summary>
        /// The flag reads and writes below go straight to static fields of data_shared_program,
        /// with no locking or validation, so the last write from any code path wins.
        /// </summary>
        internal static bool IsCpuConfigDisplayed()
        {
            return data_shared_program.disp_cpu_confiq;
        }
        internal static bool IsCpuConfigWriteConfirmed()
        {
            return data_shared_program.close_ok_write_cpu_confiq;
        }
        /// <summary>
        /// The cast requires a project_data; any other type throws InvalidCastException before
        /// fun_tools runs. SelectOnlineEditLine further down forwards to the matching selection
        /// call in fun_tools.
        /// </summary>
        internal static void ClearOnlineLineSelection(object e)
        {
            fun_tools.clear_selsect_line_online_edite((project_data)e);
        }
        internal static bool IsSimulationRunning()
        {
            return data_shared_program.simolation_run;
        }
        internal static void ResetNonRetentiveMemory()
        {
            vars_main.reset_non_retentive_all();
        }
        /// <summary>
        /// ORG is a byte field on the simulation object; this setter only assigns it and does not
        /// run anything.
        /// </summary>
        internal static void SetSimulationOrg(object e, byte value) => ((simulation)e).ORG = value;
        internal static void RunSimulationRegisterOperation(object e) => ((simulation)e).system_reg_mb_opration();
        /// <summary>
        /// Unboxes the simulation and casts o to byte[]; start_index, end_index and the two stack
        /// indexes pass through unchanged, and the int that simulation.run returns is handed back
        /// as is.
        /// </summary>
        internal static int RunSimulation(object e, object o, int start_index, int end_index, int index_stack_power_, int index_stack_TR_) => ((simulation)e).run((byte[])o, start_index, end_index, index_stack_power_, index_stack_TR_);
        /// <summary>
        /// IsOnlineRunAgain and SetAgainOnlineRun read and write the same
        /// data_shared_program.again_online_run field, separately from online_run below.
        /// </summary>
        internal static bool IsOnlineRunAgain()
        {
            return data_shared_program.again_online_run;
        }
        internal static void SetAgainOnlineRun(bool value)
        {
            data_shared_program.again_online_run = value;
        }
        internal static bool IsOnlineRunning()
        {
            return data_shared_program.online_run;
        }
        internal static bool IsSimulationEnabled()
        {
            return data_shared_program.simolation_enabel;
        }
        /// <summary>
        /// Each Count and Clear helper casts to one exact List&lt;T&gt;. Because List&lt;T&gt; is
        /// invariant, a list of any other element type fails the cast even when the element types
        /// are related.
        /// </summary>
        internal static int CountPages(object e) => ((System.Collections.Generic.List<Page>)e).Count;
        internal static int CountByteArrays(object e) => ((System.Collections.Generic.List<byte[]>)e).Count;
        /// <summary>
        /// Returns the path from Environment.GetFolderPath, boxed as object, for the requested
        /// special folder.
        /// </summary>
        internal static object GetSpecialFolderPath(System.Environment.SpecialFolder e)
        {
            return System.Environment.GetFolderPath(e);
        }
        internal static void SetProjectData(object e)
        {
            data_shared_program.proj_data = (project_data)e;
        }
        /// <summary>
        /// Clear empties the list in place, so other holders of the same list also see Count 0.
        /// </summary>
        internal static void ClearBytes(object e) => ((System.Collections.Generic.List<byte>)e).Clear();
        /// <summary>
        /// Takes one byte and an int crc value and returns fun_tools.flash_CRC's result without
        /// changing it.
        /// </summary>
        internal static int ComputeFlashCrc(byte bytcrc, int crc)
        {
            return fun_tools.flash_CRC(bytcrc, crc);
        }
        internal static int CountRows(object e) => ((System.Collections.Generic.List<Row>)e).Count;
        /// <summary>
        /// A Row keeps networknumber and row_networknumber as separate fields; setting one here
        /// leaves the other untouched, and both have getters further down.
        /// </summary>
        internal static void SetNetworkNumber(object e, int value) => ((Row)e).networknumber = value;
        internal static void SetRowNetworkNumber(object e, int value) => ((Row)e).row_networknumber = value;
        internal static bool IsCellVertical(object e) => ((Cell)e).vert;
        internal static bool IsCellParent(object e) => ((Cell)e).parent;
        /// <summary>
        /// Casts o to a WPF Grid and passes the three counters, the element number and the three
        /// creation flags to Cell.craet_element in the same order, returning whatever that call
        /// builds.
        /// </summary>
        internal static object CreateCellElement(object e, object o, int canvase_chil_number, int canvase_chil_number_disp, int canvase_chil_number_vert, int _element_number, bool creat_canvase, bool memory_creat, bool value_creat) => ((Cell)e).craet_element((System.Windows.Controls.Grid)o, canvase_chil_number, canvase_chil_number_disp, canvase_chil_number_vert, _element_number, creat_canvase, memory_creat, value_creat);
        internal static int GetSelectedPage(object e) => ((project_data)e).page_selected;
        internal static int GetElementNumber(object e) => ((Cell)e).element_number;
        internal static bool IsRowOnlineEditing(object e) => ((Row)e).online_edite;
        internal static int GetRowNetworkNumber(object e) => ((Row)e).row_networknumber;
        internal static int GetNetworkNumber(object e) => ((Row)e).networknumber;
        internal static bool IsNetworkSelected(object e) => ((Row)e).select_network;
        /// <summary>
        /// The argument must be a System.Windows.Controls.Control; the copy itself is made by
        /// fun_tools.copy_control.
        /// </summary>
        internal static object CopyControl(object e)
        {
            return fun_tools.copy_control((System.Windows.Controls.Control)e);
        }
        internal static object GetPageType(object e) => ((Page)e).type_page;
        internal static object GetPageName(object e) => ((Page)e).name_page;
        /// <summary>
        /// Builds the hardware lists through static methods on hardware; the list counts and item
        /// getters below read the hardware_inf_cpu and hardware_inf_madul entries.
        /// </summary>
        internal static void CreateCpuList()
        {
            hardware.creat_list_cpu();
        }
        internal static void CreateModuleList()
        {
            hardware.creat_list_madul();
        }
        internal static int CountCpuInfo(object e) => ((System.Collections.Generic.List<hardware_inf_cpu>)e).Count;
        internal static int GetCpuModelNumber(object e) => ((hardware_inf_cpu)e).cpu_model_number;
        internal static object GetCpuName(object e) => ((hardware_inf_cpu)e).name;
        internal static object GetCpuImageSource(object e) => ((hardware_inf_cpu)e).img_source;
        internal static object GetCpuInformation(object e) => ((hardware_inf_cpu)e).information;
        internal static void UpdateHeadersInformation()
        {
            hardware.update_headers_information();
        }
        internal static object GetModuleImageSource(object e) => ((hardware_inf_madul)e).img_source;
        internal static object GetModuleName(object e) => ((hardware_inf_madul)e).name;
        /// <summary>
        /// o must be a string[]; CheckValidRange further down asks the same Memory object whether a
        /// string falls in these ranges.
        /// </summary>
        internal static void SetMemoryValidRanges(object e, object o) => ((Memory)e).valid = (string[])o;
        internal static int CountStatusPages(object e) => ((System.Collections.Generic.List<status_page>)e).Count;
        internal static int CountStrings(object e) => ((System.Collections.Generic.List<string>)e).Count;
        /// <summary>
        /// memory_ is the raw text of the Memory object, and GetMemoryText reads the same field
        /// back.
        /// </summary>
        internal static void SetMemoryText(object e, object o) => ((Memory)e).memory_ = (string)o;
        internal static object GetMemoryText(object e) => ((Memory)e).memory_;
        /// <summary>
        /// Reading goes through Memory_alluction.Get_value with a mode_output selector;
        /// WriteMemoryValue further down is the write counterpart, taking a type_value selector,
        /// and CheckMemoryValue validates with a type_disp selector.
        /// </summary>
        internal static object ReadMemoryValue(object e, object o, int mode_output)
        {
            return Memory_alluction.Get_value((Memory)e, (string)o, mode_output);
        }
        internal static bool CheckMemoryValue(object e, object o, object s, int type_disp)
        {
            return Memory_alluction.chek_value((Memory)e, (string)o, (string)s, type_disp);
        }
        internal static object GetMemoryTag(object e) => ((Memory)e).Tag;
        internal static void SetMemoryTag(object e, object o) => ((Memory)e).Tag = (string)o;
        internal static object GetTagName(object e) => ((tags_reg)e).tag_name;
        internal static object GetTagVariable(object e) => ((tags_reg)e).Variable;
        internal static object GetTagRegistryNumber(object e) => ((tags_reg)e).Registry_number;
        /// <summary>
        /// The getters and setters over row_column_number_vert_cell address one selected cell by
        /// row, column and a vertical flag; all three are plain fields, so a selection is moved by
        /// setting them one by one.
        /// </summary>
        internal static bool IsSelectionVertical(object e) => ((row_column_number_vert_cell)e).Vertical;
        internal static int GetSelectedRow(object e) => ((row_column_number_vert_cell)e).row_select;
        internal static int GetSelectedColumn(object e) => ((row_column_number_vert_cell)e).column_select;
        /// <summary>
        /// Returns the result of Cell.DeepCopy; CopyRowColumnSelection and CopyProjectData below
        /// follow the same pattern for their own types.
        /// </summary>
        internal static object CopyCell(object e) => ((Cell)e).DeepCopy();
        internal static void SetCellVertical(object e, bool value) => ((Cell)e).vert = value;
        internal static int CountSelections(object e) => ((System.Collections.Generic.List<row_column_number_vert_cell>)e).Count;
        /// <summary>
        /// The auto-line row and column live in data_shared_program; SetAutoLineRow further down
        /// writes the row value.
        /// </summary>
        internal static int GetAutoLineRow()
        {
            return data_shared_program.row_select_auto_line;
        }
        internal static int GetElementType(object e) => ((Cell)e).Type_element;
        internal static int GetCellParentRow(object e) => ((Cell)e).cell_parent_row;
        internal static int GetTotalInput(object e) => ((Cell)e).total_input;
        internal static void SetSelectedColumn(object e, int value) => ((row_column_number_vert_cell)e).column_select = value;
        internal static int GetAutoLineColumn()
        {
            return data_shared_program.column_select_auto_line;
        }
        internal static void SetSelectedRow(object e, int value) => ((row_column_number_vert_cell)e).row_select = value;
        internal static int GetCellParentColumn(object e) => ((Cell)e).cell_parent_column;
        internal static void SetSelectionVertical(object e, bool value) => ((row_column_number_vert_cell)e).Vertical = value;
        internal static void SetPageType(object e, object o) => ((Page)e).type_page = (string)o;
        internal static void SetPageName(object e, object o) => ((Page)e).name_page = (string)o;
        internal static object GetFunctionImage(int number_fun)
        {
            return BitmapImage_proj.get_img_fun(number_fun);
        }
        /// <summary>
        /// drag_lader, drag_visible, first_add_element, the history offsets and the first
        /// select-border position are static fields of project_data, so they are shared by every
        /// project_data instance, while page_selected further down belongs to one instance.
        /// </summary>
        internal static void SetDragLader(bool value)
        {
            project_data.drag_lader = value;
        }
        internal static void SaveParameterCheck(object e)
        {
            save_and_open_ver0.save_parametr_check((project_data)e);
        }
        internal static void ClearRows(object e) => ((System.Collections.Generic.List<Row>)e).Clear();
        /// <summary>
        /// The X and Y history offsets are doubles read and written only as a pair of separate
        /// fields; nothing here keeps them in step.
        /// </summary>
        internal static double GetYHistoryMovePageOffset()
        {
            return project_data.y_history_movepage_cilik;
        }
        internal static double GetXHistoryMovePageOffset()
        {
            return project_data.x_history_movepage_cilik;
        }
        internal static double GetFirstSelectBorderX()
        {
            return project_data.firist_position_selctborder_x;
        }
        internal static double GetFirstSelectBorderY()
        {
            return project_data.firist_position_selctborder_y;
        }
        /// <summary>
        /// rowspan and columnspan are read from the Cell; the parent flag and the parent row and
        /// column setters below are separate fields and are not set together by these helpers.
        /// </summary>
        internal static int GetRowSpan(object e) => ((Cell)e).rowspan;
        internal static int GetColumnSpan(object e) => ((Cell)e).columnspan;
        internal static void SetCellParent(object e, bool value) => ((Cell)e).parent = value;
        internal static void SetCellParentRow(object e, int value) => ((Cell)e).cell_parent_row = value;
        internal static void SetCellParentColumn(object e, int value) => ((Cell)e).cell_parent_column = value;
        internal static void SetXHistoryMovePageOffset(double value)
        {
            project_data.x_history_movepage_cilik = value;
        }
        internal static void SetYHistoryMovePageOffset(double value)
        {
            project_data.y_history_movepage_cilik = value;
        }
        internal static bool IsDragVisible()
        {
            return project_data.drag_visible;
        }
        /// <summary>
        /// Move-history row and column are static int fields on project_data with separate getters
        /// and setters.
        /// </summary>
        internal static void SetRowSelectMoveHistory(int value)
        {
            project_data.row_select_move_history = value;
        }
        internal static void SetColumnSelectMoveHistory(int value)
        {
            project_data.column_select_move_history = value;
        }
        internal static int GetColumnSelectMoveHistory()
        {
            return project_data.column_select_move_history;
        }
        internal static void SetFirstSelectBorderX(double value)
        {
            project_data.firist_position_selctborder_x = value;
        }
        internal static void SetFirstSelectBorderY(double value)
        {
            project_data.firist_position_selctborder_y = value;
        }
        /// <summary>
        /// cell_select and vert_select are independent flags on a Cell; IsCellSelected and
        /// IsCellVertSelected further down read them back.
        /// </summary>
        internal static void SetCellSelected(object e, bool value) => ((Cell)e).cell_select = value;
        internal static void SetCellVertSelect(object e, bool value) => ((Cell)e).vert_select = value;
        /// <summary>
        /// The control_z_y list is handled through Count, RemoveAt and RemoveRange helpers, while
        /// new entries are added through fun_tools.add_control_z rather than a direct List.Add.
        /// </summary>
        internal static int CountControlZ(object e) => ((System.Collections.Generic.List<control_z_y>)e).Count;
        /// <summary>
        /// List.RemoveAt shifts later items down one place; for example, on four entries
        /// RemoveAt(1) moves the former index 2 to index 1 and leaves Count at 3. An index below 0
        /// or at or above Count throws ArgumentOutOfRangeException.
        /// </summary>
        internal static void RemoveControlZAt(object e, int o) => ((System.Collections.Generic.List<control_z_y>)e).RemoveAt(o);
        /// <summary>
        /// The four ints go to fun_tools.add_control_z in the same order with the project cast from
        /// e; the entry's start and total_z are later read through GetControlZStart and
        /// GetControlZTotal.
        /// </summary>
        internal static void AddControlZ(object e, int row_start_copy, int total_row_opration, int selec_twork, int total_z)
        {
            fun_tools.add_control_z((project_data)e, row_start_copy, total_row_opration, selec_twork, total_z);
        }
        /// <summary>
        /// Returns the bool from fun_tools.remove_repead_control_z; mode_remove is passed through
        /// without being checked here.
        /// </summary>
        internal static bool RemoveRepeatedControlZ(object e, int row_project, int total, int mode_remove)
        {
            return fun_tools.remove_repead_control_z((project_data)e, row_project, total, mode_remove);
        }
        internal static int GetControlZStart(object e) => ((control_z_y)e).start;
        /// <summary>
        /// Selects total_row rows starting at rownumbert through fun_tools;
        /// ClearOnlineLineSelection near the top forwards to the matching clear call.
        /// </summary>
        internal static void SelectOnlineEditLine(object e, int rownumbert, int total_row)
        {
            fun_tools.select_line_online_edite((project_data)e, rownumbert, total_row);
        }
        internal static bool IsCellSelected(object e) => ((Cell)e).cell_select;
        internal static bool IsCellVertSelected(object e) => ((Cell)e).vert_select;
        internal static void SetDragVisible(bool value)
        {
            project_data.drag_visible = value;
        }
        /// <summary>
        /// total_row_networknumber is a third number field on Row, next to networknumber and
        /// row_networknumber.
        /// </summary>
        internal static int GetTotalRowNetworkNumber(object e) => ((Row)e).total_row_networknumber;
        internal static void ClearSelections(object e) => ((System.Collections.Generic.List<row_column_number_vert_cell>)e).Clear();
        internal static bool IsDragLader()
        {
            return project_data.drag_lader;
        }
        internal static bool IsFirstAddElement()
        {
            return project_data.first_add_element;
        }
        internal static int GetRowSelectMoveHistory()
        {
            return project_data.row_select_move_history;
        }
        internal static void RemoveSelectionAt(object e, int o) => ((System.Collections.Generic.List<row_column_number_vert_cell>)e).RemoveAt(o);
        internal static int CountMemories(object e) => ((System.Collections.Generic.List<Memory>)e).Count;
        internal static void SetAutoLineRow(int value)
        {
            data_shared_program.row_select_auto_line = value;
        }
        internal static int GetTotalOutput(object e) => ((Cell)e).total_output;
        /// <summary>
        /// Returns fun_tools' int result for placing Cell o at row_cell in row_selected of the
        /// project; o must be a Cell.
        /// </summary>
        internal static int CheckAddLadderSite(object e, int row_selected, int row_cell, object o)
        {
            return fun_tools.function_3_add_lader_sit_chek((project_data)e, row_selected, row_cell, (Cell)o);
        }
        internal static int GetControlZTotal(object e) => ((control_z_y)e).total_z;
        internal static void SetControlZTotal(object e, int value) => ((control_z_y)e).total_z = value;
        /// <summary>
        /// Same RemoveAt index rule as above, applied to the Row list.
        /// </summary>
        internal static void RemoveRowAt(object e, int o) => ((System.Collections.Generic.List<Row>)e).RemoveAt(o);
        internal static void ClearIntegers(object e) => ((System.Collections.Generic.List<int>)e).Clear();
        internal static int CountIntegers(object e) => ((System.Collections.Generic.List<int>)e).Count;
        internal static void SetNetworkSelected(object e, bool value) => ((Row)e).select_network = value;
        internal static void RemoveIntegerAt(object e, int o) => ((System.Collections.Generic.List<int>)e).RemoveAt(o);
        /// <summary>
        /// page_selected is an instance field, so each project_data keeps its own selected page.
        /// </summary>
        internal static void SetSelectedPage(object e, int value) => ((project_data)e).page_selected = value;
        /// <summary>
        /// The vertical and horizontal scrollbar states of a Page are stored as doubles in
        /// scrolbar_state_v and scrolbar_state_h.
        /// </summary>
        internal static double GetPageScrollbarV(object e) => ((Page)e).scrolbar_state_v;
        internal static int GetInputNumberButton(object e) => ((input_value)e).number_button;
        /// <summary>
        /// A memory_and_value pairs a Memory reference with a value string and a reg_mb string; the
        /// three setters and getters touch one field each.
        /// </summary>
        internal static void SetMemoryReference(object e, object o) => ((memory_and_value)e).MemoryBuffer = (Memory)o;
        internal static void SetMemoryValueText(object e, object o) => ((memory_and_value)e).value = (string)o;
        internal static void SetRegMb(object e, object o) => ((memory_and_value)e).reg_mb = (string)o;
        internal static void RemoveMemoryValueAt(object e, int o) => ((System.Collections.Generic.List<memory_and_value>)e).RemoveAt(o);
        /// <summary>
        /// Forwards to Memory_alluction.Set_value; o and s must be strings and type_value passes
        /// through unchanged.
        /// </summary>
        internal static void WriteMemoryValue(object e, object o, object s, int type_value)
        {
            Memory_alluction.Set_value((Memory)e, (string)o, (string)s, type_value);
        }
        internal static object GetMemoryValueText(object e) => ((memory_and_value)e).value;
        internal static object GetRegMb(object e) => ((memory_and_value)e).reg_mb;
        internal static object GetMemoryReference(object e) => ((memory_and_value)e).MemoryBuffer;
        internal static void ClearMemoryValues(object e) => ((System.Collections.Generic.List<memory_and_value>)e).Clear();
        internal static void RemoveByteArrayAt(object e, int o) => ((System.Collections.Generic.List<byte[]>)e).RemoveAt(o);
        /// <summary>
        /// save_parametr and open_parametr run on a save_and_open_ver0 instance, while
        /// SaveParameterCheck and CheckSave use its static members.
        /// </summary>
        internal static void SaveParameters(object e, object o) => ((save_and_open_ver0)e).save_parametr((project_data)o);
        internal static int CountBytes(object e) => ((System.Collections.Generic.List<byte>)e).Count;
        /// <summary>
        /// memory_reset is passed through to vars_main.reset_all_plc, which decides what it resets.
        /// </summary>
        internal static void ResetAllPlc(object e, bool memory_reset)
        {
            vars_main.reset_all_plc((project_data)e, memory_reset);
        }
        internal static void ApplyUpsideDown()
        {
            creat_byte_label_description_and_upside_down.upside_down();
        }
        internal static void CreatePlcSeriesList()
        {
            hardware.creat_list_plc_series();
        }
        /// <summary>
        /// Returns the bool from save_and_open_ver0.check_save for the given project.
        /// </summary>
        internal static bool CheckSave(object e)
        {
            return save_and_open_ver0.check_save((project_data)e);
        }
        internal static void SetOnlineRunning(bool value)
        {
            data_shared_program.online_run = value;
        }
        internal static void SetSimulationEnabled(bool value)
        {
            data_shared_program.simolation_enabel = value;
        }
        internal static void OpenParameters(object e, object o) => ((save_and_open_ver0)e).open_parametr((project_data)o);
        internal static void ClearByteArrays(object e) => ((System.Collections.Generic.List<byte[]>)e).Clear();
        /// <summary>
        /// RemoveRange(o, s) removes s items starting at o; for example, with five arrays
        /// RemoveRange(1, 3) keeps only the former items 0 and 4. A range running past Count throws
        /// ArgumentException.
        /// </summary>
        internal static void RemoveByteArrayRange(object e, int o, int s) => ((System.Collections.Generic.List<byte[]>)e).RemoveRange(o, s);
        /// <summary>
        /// Runs fun_tools.control_z_undo on the project.
        /// </summary>
        internal static void UndoControlZ(object e)
        {
            fun_tools.control_z_undo((project_data)e);
        }
        internal static double GetPageScrollbarH(object e) => ((Page)e).scrolbar_state_h;
        /// <summary>
        /// Same RemoveRange rule, applied to the control_z_y list.
        /// </summary>
        internal static void RemoveControlZRange(object e, int o, int s) => ((System.Collections.Generic.List<control_z_y>)e).RemoveRange(o, s);
        /// <summary>
        /// The input_value_element carries its own proj_data; SetInputElementValue also passes the
        /// project explicitly, together with a ScrollViewer and window x and y coordinates.
        /// </summary>
        internal static void SetInputElementProjectData(object e, object o) => ((input_value_element)e).proj_data = (project_data)o;
        internal static void SetInputElementValue(object e, object o, int type_input_, object s, int window_x_, int window_y_) => ((input_value_element)e).set_value((project_data)o, type_input_, (System.Windows.Controls.ScrollViewer)s, window_x_, window_y_);
        internal static object GetInputElementProjectData(object e) => ((input_value_element)e).proj_data;
        internal static object GetElementName(object e) => ((Cell)e).element_name;
        internal static void SetElementNumber(object e, int value) => ((Cell)e).element_number = value;
        internal static void SetFirstAddElement(bool value)
        {
            project_data.first_add_element = value;
        }
        /// <summary>
        /// Returns Sticker_element from the Cell as object, without a type check.
        /// </summary>
        internal static object GetStickerElement(object e) => ((Cell)e).Sticker_element;
        /// <summary>
        /// row_column_number_compil entries carry a page_select number and a message, read by the
        /// two getters below.
        /// </summary>
        internal static int CountCompilSelections(object e) => ((System.Collections.Generic.List<row_column_number_compil>)e).Count;
        internal static int GetCompilPageSelect(object e) => ((row_column_number_compil)e).page_select;
        /// <summary>
        /// find_replace stores number_button as a plain int; SetFindReplaceIndexItem writes a
        /// separate static index in data_shared_program.
        /// </summary>
        internal static void SetFindReplaceButton(object e, int value) => ((find_replace)e).number_button = value;
        internal static void SetFindReplaceIndexItem(int value)
        {
            data_shared_program.disp_find_replace_index_item = value;
        }
        internal static object GetCompilMessage(object e) => ((row_column_number_compil)e).message;
        internal static int GetFindReplaceButton(object e) => ((find_replace)e).number_button;
        internal static int CountModuleInfo(object e) => ((System.Collections.Generic.List<hardware_inf_madul>)e).Count;
        /// <summary>
        /// Calls creat_list_hardware on the hardware_selection instance.
        /// </summary>
        internal static void CreateHardwareList(object e) => ((hardware_selection)e).creat_list_hardware();
        internal static object CopyProjectData(object e) => ((project_data)e).DeepCopy();
        /// <summary>
        /// The int selector goes to fun_tools.hardware_edit_butons and the result is returned as
        /// object.
        /// </summary>
        internal static object GetHardwareEditButtons(int cpu_madul_select)
        {
            return fun_tools.hardware_edit_butons(cpu_madul_select);
        }
        internal static void RemoveModuleInfoAt(object e, int o) => ((System.Collections.Generic.List<hardware_inf_madul>)e).RemoveAt(o);
        internal static void RemoveStatusPageAt(object e, int o) => ((System.Collections.Generic.List<status_page>)e).RemoveAt(o);
        internal static bool CheckValidRange(object e, object o) => ((Memory)e).chek_valid_range((string)o);
        /// <summary>
        /// Casts e to string and returns fun_tools.delete_number_zeros' result as object.
        /// </summary>
        internal static object DeleteNumberZeros(object e)
        {
            return fun_tools.delete_number_zeros((string)e);
        }
        /// <summary>
        /// Looks up the reg_mb text for a name through Memory_alluction.get_reg_mb.
        /// </summary>
        internal static object GetRegMbFromName(object e)
        {
            return Memory_alluction.get_reg_mb((string)e);
        }
        internal static void DecompileModule(object e, bool upload) => ((compil_and_decompile_hardware)e).decompile_madul(upload);
        internal static void DecompileCpu(object e, bool upload) => ((compil_and_decompile_hardware)e).decompile_cpu(upload);
        internal static void ClearCompilSelections(object e) => ((System.Collections.Generic.List<row_column_number_compil>)e).Clear();
        internal static void ClearStrings(object e) => ((System.Collections.Generic.List<string>)e).Clear();
        /// <summary>
        /// CompileProject passes no project; the compilee instance holds its own proj_data field,
        /// which this setter assigns.
        /// </summary>
        internal static void SetCompileProjectData(object e, object o) => ((compilee)e).proj_data = (project_data)o;
        internal static void CompileProject(object e) => ((compilee)e).compile_();
        internal static void CompileModule(object e) => ((compil_and_decompile_hardware)e).compile_madul();
        internal static void CompileCpu(object e) => ((compil_and_decompile_hardware)e).compile_cpu();
        internal static void DecompileProject(object e) => ((decompilee)e).decompile();
        /// <summary>
        /// Writes data_shared_program.simolation_run, the same field IsSimulationRunning reads.
        /// </summary>
        internal static void SetSimulationRunning(bool value)
        {
            data_shared_program.simolation_run = value;
        }
        /// <summary>
        /// reset_step and the project go to vars_main.reset_defualt in reversed argument order
        /// relative to this method.
        /// </summary>
        internal static void ResetDefault(int reset_step, object e)
        {
            vars_main.reset_defualt(reset_step, (project_data)e);
        }
        internal static void RemoveStringAt(object e, int o) => ((System.Collections.Generic.List<string>)e).RemoveAt(o);
        internal static object CopyRowColumnSelection(object e) => ((row_column_number_vert_cell)e).DeepCopy();
        /// <summary>
        /// Returns the shared Settings.Default instance typed as object; GetProgramSetting and
        /// SetProgramSetting cast it back.
        /// </summary>
        internal static object GetDefaultSettings()
        {
            return Privitia.Properties.Settings.Default;
        }
        internal static object GetProgramSetting(object e) => ((Privitia.Properties.Settings)e).calse_program_setting;
        /// <summary>
        /// The program_setting helpers copy settings between the static fields and a
        /// program_setting_dinamic object in either direction.
        /// </summary>
        internal static void CopyDynamicToStatic(object e)
        {
            program_setting.dinamic_vars_to_static((program_setting_dinamic)e);
        }
        internal static void ApplyProgramDefaults()
        {
            program_setting.program_default();
        }
        internal static object CopyStaticToDynamic()
        {
            return program_setting.static_vars_to_dinamic();
        }
        /// <summary>
        /// Assigning a setting through the indexer only changes the in-memory value;
        /// ApplicationSettingsBase writes user settings to storage only when Save is called.
        /// </summary>
        internal static void SetProgramSetting(object e, object o) => ((Privitia.Properties.Settings)e).calse_program_setting = (string)o;
        internal static int CountMemoryValues(object e) => ((System.Collections.Generic.List<memory_and_value>)e).Count;
        /// <summary>
        /// data_decoder, ModRTU_CRC0 and data_coder are called unqualified and reached through the
        /// static imports; each accessor here only casts e to byte[].
        /// </summary>
        internal static byte DecodeData(object e)
        {
            return data_decoder((byte[])e);
        }
        /// <summary>
        /// The length is passed separately from the array, so the CRC is taken over len bytes as
        /// ModRTU_CRC0 reads them.
        /// </summary>
        internal static int ComputeModRtuCrc(object e, int len)
        {
            return ModRTU_CRC0((byte[])e, len);
        }
        internal static void EncodeData(object e, byte byte_in)
        {
            data_coder((byte[])e, byte_in);
        }


    }
}
namespace Privitia.Properties
{
    /// <summary>
    /// Provides strongly typed access to the embedded resource table; the class has only static
    /// members, and the internal constructor is never needed to read them.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {

        /// <summary>
        /// Cached on first use by the ResourceManager getter and reused afterwards.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Null until assigned; a null culture makes ResourceManager lookups use the current UI
        /// culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The ResourceManager is created only on the first read, over the
                // "Privitia.Properties.Resources" base name in this assembly, and every later read
                // returns the cached object.
                if (resourceMan == null)
                {
                    global::System.Resources.ResourceManager u = new global::System.Resources.ResourceManager("Privitia.Properties.Resources", (typeof(Resources).Assembly));
                    resourceMan = u;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            // Changing Culture affects every later property lookup such as editor, because each
            // one passes resourceCulture to GetString.
            set
            {
                resourceCulture = value;
            }
        }

        internal static string editor
        {
            get
            {
                // ResourceManager.GetString returns null when the key is absent for the culture
                // and all fallbacks.
                return ResourceManager.GetString("editor", resourceCulture);
            }
        }
    }
}
namespace Privitia.Properties
{


    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16." +
        "0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {

        /// <summary>
        /// ApplicationSettingsBase.Synchronized wraps the instance so property access is
        /// thread-synchronized; there is one shared instance for the whole process.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        /// <summary>
        /// The key for this setting comes from GetStringAt rather than a literal, so the getter and
        /// setter must keep using the same index to reach the same entry. The default value is an
        /// empty string.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string calse_program_setting
        {
            get
            {
                // Casting a missing or null setting value to string yields null rather than
                // throwing.
                return ((string)(this[((string)(GetStringAt(68982)))]));
            }
            set
            {
                this[((string)(GetStringAt(68982)))] = value;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string user_data
        {
            get
            {
                // user_data uses its literal name as the settings key and defaults to an empty
                // string.
                return ((string)(this["user_data"]));
            }
            set
            {
                this["user_data"] = value;
            }
        }
        // the PLC's address on the UDP/Wi-Fi link
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("127.0.0.1")]
        public string plc_ip
        {
            get
            {
                // Until the user changes and saves it, this returns the default loopback address
                // from the attribute above.
                return ((string)(this["plc_ip"]));
            }
            set
            {
                this["plc_ip"] = value;
            }
        }
        /// <summary>
        /// Performs the same ResourceStrings lookup as MainWindow.GetText; the key used by
        /// calse_program_setting is cast to string from this result.
        /// </summary>
        internal static object GetStringAt(int e)
        {
            return ResourceStrings.ResourceStrings.GetString(e);
        }
    }
}
