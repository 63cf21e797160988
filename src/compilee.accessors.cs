/*
 * Sets up the compiler's shared output buffer and per-instance bookkeeping, and exposes thin
 * static wrappers that read or write fields of memories, pages, rows, cells and
 * row_column_number_compil records. The static constructor runs once for the type, so the byte
 * buffer and its index are shared by every compilee instance, while each new instance gets fresh
 * usage flags and empty lists. The wrappers add no checks of their own; several return object, or
 * take object and cast it to string.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Privitia
{
    public partial class compilee
    {
        /// <summary>
        /// Runs once, before the type is first used; the instance constructor does not reset these
        /// fields, so bytes written during one compile stay visible to later instances.
        /// </summary>
        static compilee()
        {
            // Fixed capacity of 50000 bytes; the array is not grown here.
            byte_compile = new byte[50000];
            // Starting at -1 puts the index one before slot 0, so the buffer counts as holding no
            // bytes yet.
            index_byte_compile = -1;
       
        }
        public compilee()
        {
            // Each flag array is sized from the matching vars_main maximum and starts all false,
            // giving one flag per address from 0 to that maximum minus 1.
            MB_Y_output_used = new bool[vars_main.max_MB_Y];
            MB_M_output_used = new bool[vars_main.max_MB_M];
            MB_S_output_used = new bool[vars_main.max_MB_S];

            timer_used = new bool[vars_main.max_MB_T];
            counter_used = new bool[vars_main.max_MB_C];
            // These lists collect row_column_number_compil records and start empty for each new
            // instance.
            jump_used = new List<row_column_number_compil>();
          
            Label_used = new List<row_column_number_compil>();
            interrupt_used = new List<row_column_number_compil>();
            call_faunction = new List<row_column_number_compil>();
            function_used = new List<row_column_number_compil>();
            function_return_used = new List<row_column_number_compil>();
            return_used = new List<row_column_number_compil>();
            for_used = new List<row_column_number_compil>(); 
            next_used = new List<row_column_number_compil>(); 
            select_step_used = new List<row_column_number_compil>(); 
            step_number_used = new List<row_column_number_compil>(); 
            Previous_step_used = new List<row_column_number_compil>(); 
            end_step_used = new List<row_column_number_compil>(); 

        }

        internal static object GetItemByIndex(int id) => ResourceStrings.ResourceStrings.GetString(id);
        /// <summary>
        /// The object is cast to string, so a value of any other type throws InvalidCastException,
        /// while null passes through the cast as null.
        /// </summary>
        internal static int ConvertStringToByte(object input_reg_mb) => reg_mb_select.byte_genrate((string)input_reg_mb);
        internal static bool IsBinaryString(string input_string) => fun_tools.check_string_bin(input_string);
        internal static object IsMemoryValid(Memory mem) => mem.valid;
        internal static bool CheckMemoryRange(Memory mem, string input_string) => mem.chek_valid_range(input_string);
        internal static object GetMemoryValue(Memory mem) => mem.memory_;
        /// <summary>
        /// Uses the same cast as above, so only a string or null can be stored.
        /// </summary>
        internal static void SetMemoryValue(Memory mem, object value) => mem.memory_ = (string)value;
        internal static object GetMemoryTag(Memory mem) => mem.Tag;
        internal static int GetMemoryCount(List<Memory> memories) => memories.Count;
        internal static object GetPageName(Page page) => page.name_page;
        internal static object GetPageType(Page page) => page.type_page;
        internal static int GetRowCount(List<Row> rows) => rows.Count;
        internal static int GetRowNetworkNumber(Row row) => row.row_networknumber;
        internal static int GetTotalRowNetworkNumber(Row row) => row.total_row_networknumber;
        internal static bool IsCellVertical(Cell cell) => cell.vert;
        internal static int GetElementNumber(Cell cell) => cell.element_number;
        internal static object GetElementName(Cell cell) => cell.element_name;
        internal static int GetCellType(Cell cell) => cell.Type_element;
        internal static int GetCellParentRow(Cell cell) => cell.cell_parent_row;
        internal static int GetCellParentColumn(Cell cell) => cell.cell_parent_column;
        internal static int GetRowSpan(Cell cell) => cell.rowspan;
        internal static int GetColumnSpan(Cell cell) => cell.columnspan;
        internal static int GetFreeMemory(Cell cell) => cell.free_memory;
        internal static int GetStringCount(List<string> list) => list.Count;
        /// <summary>
        /// List.RemoveAt throws ArgumentOutOfRangeException when the index is negative or not less
        /// than Count, and shifts every later item down by one.
        /// </summary>
        internal static void RemoveStringAt(List<string> list, int index) => list.RemoveAt(index);
        internal static int GetListCount(List<row_column_number_compil> list) => list.Count;
        internal static void RemoveListItemAt(List<row_column_number_compil> list, int index) => list.RemoveAt(index);
        internal static void ClearList(List<row_column_number_compil> list) => list.Clear();
        internal static void SetPageSelect(row_column_number_compil rc, int value) => rc.page_select = value;
        internal static int GetPageSelect(row_column_number_compil rc) => rc.page_select;
        internal static void SetRowSelect(row_column_number_compil rc, int value) => rc.row_select = value;
        internal static void SetColumnSelect(row_column_number_compil rc, int value) => rc.column_select = value;
        internal static void SetCompileByteIndex(row_column_number_compil rc, int value) => rc.compile_byte_index = value;
        internal static int GetCompileByteIndex(row_column_number_compil rc) => rc.compile_byte_index;
        internal static void SetMessage(row_column_number_compil rc, string value) => rc.message = value;
        internal static object GetMessage(row_column_number_compil rc) => rc.message;
        /// <summary>
        /// Uses the same string cast, so a non-string value throws InvalidCastException.
        /// </summary>
        internal static void SetMemory(row_column_number_compil rc, object value) => rc.memory = (string)value;
        internal static object GetMemory(row_column_number_compil rc) => rc.memory;
    }
}
