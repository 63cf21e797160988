using System.Collections.Generic;
using System.Windows;

namespace Privitia
{
    /// <summary>
    /// Members that the input_value_element pieces call and no piece holds.
    /// </summary>
    public partial class input_value_element : Window
    {
        // string table
        internal static object GetResource(int id) => ResourceStrings.ResourceStrings.GetString(id);
        internal static void InitializeShared() => ResourceStrings.ResourceStrings.Initialize();

        // project and selection
        internal static int GetPageSelected(object e) => ((project_data)e).page_selected;
        internal static int CountRows(object e) => ((List<row_column_number_vert_cell>)e).Count;
        internal static int GetRowSelect(object e) => ((row_column_number_vert_cell)e).row_select;
        internal static int GetColumnSelect(object e) => ((row_column_number_vert_cell)e).column_select;

        // cell
        internal static int GetCellElementNumber(object e) => ((Cell)e).element_number;
        internal static void SetElementNumber(object e, int o) => ((Cell)e).element_number = o;
        internal static int GetCellType(object e) => ((Cell)e).Type_element;
        internal static int GetCellParentColumn(object e) => ((Cell)e).cell_parent_column;
        internal static int GetCellParentRow(object e) => ((Cell)e).cell_parent_row;
        internal static int GetColumnSpan(object e) => ((Cell)e).columnspan;
        internal static object GetElementName(object e) => ((Cell)e).element_name;
        internal static void SetCellComparer(object e) => data_shared_program.cell_comper = (Cell)e;

        // memory of a cell
        internal static object GetMemoryValid(object e) => ((Memory)e).valid;
        internal static object GetMemoryValue(object e) => ((Memory)e).memory_;
        internal static void SetMemoryValue(object e, object o) => ((Memory)e).memory_ = (string)o;
        internal static void SetTag(object e, object o) => ((Memory)e).Tag = (string)o;
        internal static int GetMaximum(object e) => ((Memory)e).maximum;
        internal static void SetMaximum(object e, int o) => ((Memory)e).maximum = o;
        internal static void SetMinimum(object e, int o) => ((Memory)e).minimum = o;
        internal static object GetStickerMemory(object e) => ((Memory)e).Sticker_memory;
        internal static object CloneMemory(object e) => ((Memory)e).Clone();
        internal static object DeepCopyMemory(object e) => ((Memory)e).DeepCopy();
        internal static bool IsValidRange(object e, object o) => ((Memory)e).chek_valid_range((string)o);
        internal static bool CheckRange(object e, object o) => ((Memory)e).chek_range((string)o);
        internal static int CheckTagExist(object e, object o, object p) => ((Memory)e).check_tag_exist((string)o, (project_data)p);
        internal static int CheckNameInTagExist(object e, object o, object p) => ((Memory)e).check_name_in_tag_exist((string)o, (project_data)p);
        internal static int GetTotalUsedMemory(object e) => Memory_alluction.get_total_used_memory((Memory)e);
        internal static object GetTooltip(object e, object o) => fun_tools.get_Tooltip((Memory)e, (Cell)o);
        internal static object DeleteNumberZeros(object e) => fun_tools.delete_number_zeros((string)e);

        // project tags
        internal static object GetRegistryVariable(object e) => ((tags_reg)e).Variable;
        internal static void SetRegistryVariable(object e, object o) => ((tags_reg)e).Variable = (string)o;
        internal static object GetRegistryNumber(object e) => ((tags_reg)e).Registry_number;
        internal static object GetRegistryTagName(object e) => ((tags_reg)e).tag_name;
        internal static void SetRegistryTagName(object e, object o) => ((tags_reg)e).tag_name = (string)o;

        // search hits (register, label, tag name)
        internal static int CountTags(object e) => ((List<mamory_name_label_tag>)e).Count;
        internal static object GetTagName(object e) => ((mamory_name_label_tag)e).Name;
        internal static object GetTagLabel(object e) => ((mamory_name_label_tag)e).Label;
        internal static object GetTagValue(object e) => ((mamory_name_label_tag)e).Tag;

        // windows opened from here
        internal static void SetWindowX(object e, int o) => ((label_and_description_windows)e).window_x = o;
        internal static void SetWindowY(object e, int o) => ((label_and_description_windows)e).window_y = o;
        internal static void SetRegSelect(object e, object o) => ((label_and_description_windows)e).reg_select = (string)o;
        internal static void SetProjData(object e, object o) => ((tag_input)e).proj_data = (project_data)o;
    }
}
