/*
 * Adds to the partial Cell class a constructor, a deep copy, read-only alias properties that
 * expose the cell's own fields under other names, and static helpers. Each helper takes object
 * parameters, casts them to Memory, a List or a string, and passes them on to Memory, fun_tools,
 * Memory_alluction, BitmapImage_proj or data_shared_program. Callers can then reach those types
 * without casting themselves, but a value of the wrong type makes the cast throw
 * InvalidCastException.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;

namespace Privitia
{
    public partial class Cell
    {
        /// <summary>
        /// Both lists start empty, so callers can add to them without a null check.
        /// </summary>
        public Cell()
        {
            memory = new List<Memory>();
            tabel = new List<Memory>();
        }

        /// <summary>
        /// The copy comes from helper.DeepClone. A null result is returned as null, and a result
        /// that is not a Cell makes the cast throw.
        /// </summary>
        public Cell DeepCopy()
        {
            Cell clon = null;
            clon = (Cell)helper.DeepClone(this);
            if (clon == null)
            {
                return null;
            }
            return clon;
        }

        // names that some editor pieces use for the same values
        public object Clone() => DeepCopy();
        /// <summary>
        /// selected and vert_selected read and write the same fields as cell_select and
        /// vert_select, so setting one name changes the other.
        /// </summary>
        public bool selected { get { return cell_select; } set { cell_select = value; } }
        public bool vert_selected { get { return vert_select; } set { vert_select = value; } }
        /// <summary>
        /// vert_visible and cell_type have no setter; they only read vert and Type_element.
        /// </summary>
        public bool vert_visible => vert;
        public int cell_type => Type_element;
        // offset of the cell in its element, and the element's inputs (a block's row has an input while ofset < Ofset_max)
        public int ofset => cell_parent_row;
        /// <summary>
        /// Ofset_max and max_contact both return total_input, and ofset and count_contact both
        /// return cell_parent_row. For example, with cell_parent_row 1 and total_input 2, ofset is
        /// 1 and Ofset_max is 2.
        /// </summary>
        public int Ofset_max => total_input;
        public int count_contact => cell_parent_row;
        public int max_contact => total_input;
        // column of the cell inside a two-column element (0 = its first cell)
        public int tag => cell_parent_column;
        // placing a carried element: the cell's place in it and its function number
        public int column_number => cell_parent_column;
        /// <summary>
        /// fun_number returns element_number, while tag and column_number both return
        /// cell_parent_column.
        /// </summary>
        public int fun_number => element_number;
        // all cells have the one size of project_data
        public double element_width => project_data.width_cell;
        /// <summary>
        /// Both sizes widen project_data's static ints, which default to 115 wide and 30 high, so
        /// changing those statics changes what every cell reports.
        /// </summary>
        public double element_height => project_data.height_cell;

        internal static object GetImageFunction(int number_fun)
        {
            return BitmapImage_proj.get_img_fun(number_fun);
        }

        /// <summary>
        /// Throws InvalidCastException if list is not a List&lt;Memory&gt;.
        /// </summary>
        internal static int GetMemoryCount(object list)
        {
            return ((List<Memory>)list).Count;
        }

        internal static void SetStickerMemory(object memory, object value)
        {
            ((Memory)memory).Sticker_memory = (string)value;
        }

        /// <summary>
        /// value is cast to string[], so passing a single string throws.
        /// </summary>
        internal static void SetValid(object memory, object value)
        {
            ((Memory)memory).valid = (string[])value;
        }

        internal static object GetMemoryItems(object memory)
        {
            return ((Memory)memory).memory_;
        }

        internal static void SetMinimum(object memory, int value)
        {
            ((Memory)memory).minimum = value;
        }

        internal static void SetMaximum(object memory, int value)
        {
            ((Memory)memory).maximum = value;
        }

        internal static object GetTag(object memory)
        {
            return ((Memory)memory).Tag;
        }

        internal static object GetTooltipAddress(object memory, object tag_type_word, int dis_step)
        {
            return fun_tools.get_tooltip_address((Memory)memory, (string)tag_type_word, dis_step);
        }

        internal static object GetCellValue(object memory, object page_type, int mode_output)
        {
            return Memory_alluction.Get_value((Memory)memory, (string)page_type, (int)mode_output);
        }

        internal static object GetVariableLabel(object value)
        {
            return Memory_alluction.get_variable_lable_((string)value);
        }

        /// <summary>
        /// Reads a shared static flag, so the result is the same for every cell.
        /// </summary>
        internal static bool IsOnlineRun()
        {
            return data_shared_program.online_run;
        }

        internal static bool IsSimulationEnabled()
        {
            return data_shared_program.simolation_enabel;
        }

        /// <summary>
        /// list must be a List&lt;string_lenght_2&gt;, not a list of Memory.
        /// </summary>
        internal static int GetStringLengthCount(object list)
        {
            return ((List<string_lenght_2>)list).Count;
        }

        /// <summary>
        /// Pairs with SetValid: returns the same string[], typed as object.
        /// </summary>
        internal static object GetValidValues(object memory)
        {
            return ((Memory)memory).valid;
        }
    }
}
