using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection.Emit;
using System.Security.Cryptography;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Shapes;
using System.Windows.Threading;
using static System.Net.WebRequestMethods;
using Microsoft;
using SimpleWifi;
using Path = System.IO.Path;

namespace Privitia
{
    /// <summary>
    /// هدف این کلاس پردازش بایت های دیکمپایل شده برنامه است
    /// 
    /// بایت ها به صفحه ها، سطرها و سلول های پروژه تبدیل میشوند
    /// و در اختیار کلاس اصلی قرار میگیرند
    /// </summary>
    public class decompilee
    {
        public int index_byte_decompile = 0;

        public int total_decompile_byte = 0;//تعداد بایت برنامه

        public project_data proj_data = new project_data();//دیتاهای جدا شده پروژه از بایت دیکمپایل شده

        public static byte[] byte_decompile = new byte[100000];//بایت های دیکمپایل کردن برنامه

        /// <summary>
        /// The single grid passed to every CreateElement call made in this class.
        /// </summary>
        Grid grid = new Grid();

        private int _row_number_selected;


        public int row_number_selected
        {
            get { return _row_number_selected; }
            set
            {
                _row_number_selected = value;
            }
        }
        /// <summary>
        /// Pads each row covered by the cell, from row_number_selected down through its rowspan,
        /// with element-1 cells up to column_end; from set_byte it is only reached for cells of
        /// type 3. It always works on the last page.
        /// </summary>
        public void chek_inputs_function(int row_number_selected , Cell cell_comper)
        {


            int page_number;

            page_number = CountPages(proj_data.pages_project) - 1;

            int column_end = project_data.column_disp - 1;

            // For a type-3 cell the padding stops end_ofFset_pos_element columns short of
            // column_disp instead of one short.
            if (GetElementType(cell_comper) == 3)
            {
                column_end = project_data.column_disp - project_data.end_ofFset_pos_element;
            }

            for (int r = 0; r < GetRowspan(cell_comper); r++)
            {
                int count = proj_data.pages_project[page_number].rows_page[row_number_selected + r].elements_row.Count;

                int _eleme_num = 1;

                // Only a row that already has cells but is not yet full can have its last cell
                // turned into an element-1 cell.
                if (count > 0 && count < project_data.column_disp)
                {
                    Cell temp_cell = proj_data.pages_project[page_number].rows_page[row_number_selected + r].elements_row[count - 1];

                    // A last cell with element number 0 or 1 that is not a vert-add cell is
                    // re-created as element 1 when it, or the cell above in the same column, is
                    // marked vert; on row 0 temp_cell_back stays a fresh Cell, so only the cell's
                    // own flag counts.
                    if (GetElementNumber(temp_cell) <= 1 && !IsVertAddCell(temp_cell))
                    {
                        Cell temp_cell_back = new Cell();

                        if (row_number_selected + r > 0)
                        {
                            temp_cell_back = proj_data.pages_project[page_number].rows_page[row_number_selected + r - 1].elements_row[count - 1];
                        }

                        if (temp_cell.vert | temp_cell_back.vert)
                        {
                            CreateElement(temp_cell, grid, 0, 0, 0, _eleme_num, false, false, false);
                        }
                    }
                }

                // Padding starts at the count taken before the re-creation, which does not change
                // the row length; example: column_disp 10 and end_ofFset_pos_element 3 give
                // column_end 7, so a 4-cell row gets cells 4 to 6 and ends with 7.
                for (int p = count; p < column_end; p++)
                {
                    Cell temp_cell = new Cell();
                    temp_cell.craet_element(grid, 0, 0, 0, _eleme_num, false, false, false);
                    proj_data.pages_project[page_number].rows_page[row_number_selected + r].elements_row.Add(temp_cell);
                }
            }
        }

      

        /// <summary>
        /// Walks upward from the row above row_number_selected_ and fills each row holding fewer
        /// than column_disp cells with plain new cells, stopping at the first full row or after row
        /// 0. Example: column_disp 8 and rows 2, 3 and 4 holding 8, 5 and 3 cells; a call for row 5
        /// adds 5 cells to row 4, 3 to row 3, then stops at row 2.
        /// </summary>
        public void chek_up_rows(int row_number_selected_)
        {
            int page_number;

            page_number = CountPages(proj_data.pages_project) - 1;

            // Row 0 has nothing above it, so a call for row 0 changes nothing.
            bool chekpage = row_number_selected_ > 0 && CountCells(proj_data.pages_project[page_number].rows_page[row_number_selected_ - 1].elements_row) < project_data.column_disp;

            for (int i = 1; chekpage; i++)
            {
                int size_of_element = CountCells(proj_data.pages_project[page_number].rows_page[row_number_selected_ - i].elements_row);

                // These padding cells are added without CreateElement, unlike the padding in the
                // other chek_ methods.
                for (int j = size_of_element; j < project_data.column_disp; j++)
                {
                    Cell temp_cell_add_up_row = new Cell();

                    proj_data.pages_project[page_number].rows_page[row_number_selected_ - i].elements_row.Add(temp_cell_add_up_row);
                }

                chekpage = row_number_selected_ - i > 0 && CountCells(proj_data.pages_project[page_number].rows_page[row_number_selected_ - i - 1].elements_row) < project_data.column_disp;
            }
        }

        /// <summary>
        /// Pads the rows from row_number_selected - total_vert to row_number_selected with
        /// element-1 cells until each matches the longest, so the vert-add cells appended next fall
        /// in one column. Example: counts 3, 5 and 4 give last indexes 2, 4 and 3, so 2, 0 and 1
        /// cells are added and every row ends with 5.
        /// </summary>
        public void chek_input_vert(int total_vert, int page_number)
        {
            Cell add_cell;

            // Starting at 0 means rows that are all empty still each receive one cell.
            int max_space = 0;

            for (int j = 0; j <= total_vert; j++)
            {
                int size_of_element = CountCells(proj_data.pages_project[page_number].rows_page[row_number_selected - total_vert + j].elements_row) - 1;

                if (max_space < size_of_element)
                {
                    max_space = size_of_element;
                }
            }

            for (int i = 0; i <= total_vert; i++)
            {
                int size_of_element = CountCells(proj_data.pages_project[page_number].rows_page[row_number_selected - total_vert + i].elements_row) - 1;

                int temp_max_vert = max_space - size_of_element;

                for (int k = 0; k < temp_max_vert; k++)
                {
                    add_cell = new Cell();

                    CreateElement(add_cell, grid, 0, 0, 0, 1, false, false, false);

                    proj_data.pages_project[page_number].rows_page[row_number_selected - total_vert + i].elements_row.Add(add_cell);
                }
            }
        }

       
        /// <summary>
        /// Pads the row at row_number_selected on page page_number with element-1 cells until it
        /// holds column_disp - 1 cells, the same target chek_inputs_function uses for cells not of
        /// type 3.
        /// </summary>
        public void chek_input_output(int row_number_selected_, int page_number, int fun_number, int temp_fb_select)
        {
            // Groups 192 and 128 leave the row as it is.
            if (temp_fb_select == 192 || temp_fb_select == 128)
            {
                return;
            }

            int size_sender_receved = proj_data.pages_project[page_number].rows_page[row_number_selected].elements_row.Count;

            // Under group 96 a non-empty, not yet full row first has its last cell re-created as
            // element 1; example: column_disp 10 and 4 cells, that cell is re-created and indexes
            // 4 to 8 are appended, giving 9 cells.
            if (size_sender_receved > 0 && size_sender_receved < project_data.column_disp && temp_fb_select == 96)
            {
                CreateElement(proj_data.pages_project[page_number].rows_page[row_number_selected].elements_row[size_sender_receved - 1], grid, 0, 0, 0, 1, false, false, false);
            }

            for (int add_cell_count = size_sender_receved; add_cell_count < project_data.column_disp - 1; add_cell_count++)
            {
                Cell temp_cell = new Cell();

                CreateElement(temp_cell, grid, 0, 0, 0, 1, false, false, false);

                proj_data.pages_project[page_number].rows_page[row_number_selected].elements_row.Add(temp_cell);
            }
        }

       

        public void set_byte()
        {
            int page_number = CountPages(proj_data.pages_project) - 1;

            // rows is the page's own list, so the additions and RemoveRowAt below change the page
            // directly.
            List<Row> rows = proj_data.pages_project[page_number].rows_page;

            int fun_number = byte_decompile[index_byte_decompile] & 15;

            int fun_group = byte_decompile[index_byte_decompile] & 240;

            //rows and empty cells
            if (fun_number == 0)
            {
                // Both counts are big-endian 16-bit values one less than the cells or rows
                // produced, since the loops run from 0 to the count inclusive.
                int column_count = byte_decompile[index_byte_decompile + 1] << 8 | byte_decompile[index_byte_decompile + 2];

                int row_count = byte_decompile[index_byte_decompile + 3] << 8 | byte_decompile[index_byte_decompile + 4];

                if (fun_group == 0 || fun_group == 32)
                {
                    RemoveRowAt(rows, rows.Count - 1);

                    for (int i = 0; i <= row_count; i++)
                    {
                        Row new_row = new Row();

                        for (int j = 0; j <= column_count; j++)
                        {
                            Cell temp_cell = new Cell();
                            CreateElement(temp_cell, grid, 0, 0, 0, 0, false, false, false);
                            new_row.elements_row.Add(temp_cell);
                        }

                        rows.Add(new_row);
                    }

                    row_number_selected = CountRows(rows) - 1;
                }
                else
                {
                    // Other groups widen the existing rows from the selected one down, adding
                    // column_count + 1 element-0 cells to each, one fewer under group 96, and
                    // skipping a cell once the row's last index has reached column_disp.
                    for (int i = 0; i <= row_count; i++)
                    {
                        for (int j = 0; j <= column_count; j++)
                        {
                            int last_cell = CountCells(rows[row_number_selected + i].elements_row) - 1;

                            if ((fun_group != 96 || j != 0) && last_cell < project_data.column_disp)
                            {
                                Cell temp_cell = new Cell();
                                CreateElement(temp_cell, grid, 0, 0, 0, 0, false, false, false);
                                rows[row_number_selected + i].elements_row.Add(temp_cell);
                            }
                        }
                    }

                    // Rows below are then padded to the selected row's length; example: a selected
                    // row of 6 cells and a row below of 4 gets 2 more, as j runs from 3 to 4.
                    int last_column = rows[row_number_selected].elements_row.Count - 1;

                    for (int i = 1; i <= row_count; i++)
                    {
                        for (int j = CountCells(rows[row_number_selected + i].elements_row) - 1; j < last_column; j++)
                        {
                            Cell temp_cell = new Cell();
                            CreateElement(temp_cell, grid, 0, 0, 0, 0, false, false, false);
                            rows[row_number_selected + i].elements_row.Add(temp_cell);
                        }
                    }

                    // Groups 160 and 224 move the selection one row past the block; the others
                    // leave it on the block's last row.
                    if (fun_group == 160 || fun_group == 224)
                    {
                        row_number_selected += row_count + 1;
                    }
                    else
                    {
                        row_number_selected += row_count;
                    }
                }

                index_byte_decompile += 4;

                return;
            }

            //inputs of a function
            if (fun_number == 1)
            {
                // A code-1 record is two bytes: the lead byte and the number of extra inputs.
                index_byte_decompile++;

                int input_count = byte_decompile[index_byte_decompile];

                int last_cell = rows[row_number_selected].elements_row.Count - 1;

                // Except under group 96 a new element-1 cell starts the inputs; under 96 the row's
                // current last cell is re-created as element 1 instead. input_count more element-1
                // cells follow, so a count of 2 yields 3 new cells in the first case.
                if (fun_group != 96)
                {
                    Cell temp_cell = new Cell();
                    CreateElement(temp_cell, grid, 0, 0, 0, 1, false, false, false);
                    rows[row_number_selected].elements_row.Add(temp_cell);
                }
                else
                {
                    CreateElement(rows[row_number_selected].elements_row[last_cell], grid, 0, 0, 0, 1, false, false, false);
                }

                for (int i = 1; i <= input_count; i++)
                {
                    Cell temp_cell = new Cell();
                    CreateElement(temp_cell, grid, 0, 0, 0, 1, false, false, false);
                    rows[row_number_selected].elements_row.Add(temp_cell);
                }

                return;
            }

            //add cells vert add
            if (fun_number == 13)
            {
                // total_vert counts the rows above the selected one that the vert-add cells cover,
                // stored big-endian.
                int total_vert = byte_decompile[index_byte_decompile + 1] << 8 | byte_decompile[index_byte_decompile + 2];

                chek_input_vert(total_vert, page_number);

                for (int i = 0; i <= total_vert; i++)
                {
                    Cell vert_cell = new Cell();

                    if (i > 0)
                    {
                        SetVert(vert_cell, true);
                    }

                    CreateElement(vert_cell, grid, 0, 0, 0, 0, false, false, false);

                    rows[row_number_selected - i].elements_row.Add(vert_cell);

                    int last_cell = CountCells(rows[row_number_selected - i].elements_row) - 1;

                    rows[row_number_selected - i].elements_row[last_cell].decompiler_vert_add_cell = true;
                }

                index_byte_decompile += 2;

                // The selection ends on the top row that received a cell.
                row_number_selected -= total_vert;

                return;
            }

            bool has_table = false;

            int element_number = fun_number;

            // Code 12 carries a 15-bit element number in the next two bytes, whose top bit says a
            // table follows; example: bytes 80 DC give element 220 with a table.
            if (fun_number == 12)
            {
                element_number = (byte_decompile[index_byte_decompile + 1] & 127) << 8 | byte_decompile[index_byte_decompile + 2];

                has_table = (byte_decompile[index_byte_decompile + 1] & 128) == 128;

                index_byte_decompile += 2;
            }

            Cell new_cell = new Cell();

            // Everything after this reads the rowspan, columnspan, memory list, tabel_column,
            // free_memory and type the cell carries after CreateElement.
            CreateElement(new_cell, grid, 0, 0, 0, element_number, false, false, false);

            // A cell taller than one row is anchored at its top row; example: rowspan 3 on row 7
            // moves the selection to row 5, and its copies fill rows 6 and 7.
            if (GetRowspan(new_cell) > 1)
            {
                row_number_selected -= GetRowspan(new_cell) - 1;
            }

            if (GetRowspan(new_cell) > 1 | GetColumnspan(new_cell) > 1)
            {
                new_cell.parent = true;
            }

            //memories of the element
            for (int m = 0; m < CountMemories(new_cell.memory); m++)
            {
                // Each operand starts with a register byte and a big-endian 16-bit address; the
                // name plus address is stored first and kept when read_memory_value does not
                // recognise the register's type.
                index_byte_decompile++;

                int register_number = byte_decompile[index_byte_decompile];

                int register_address = byte_decompile[index_byte_decompile + 1] << 8 | byte_decompile[index_byte_decompile + 2];

                index_byte_decompile += 2;

                Memory cell_memory = new_cell.memory[m];

                cell_memory.memory_ = GetStringRegister(register_number);

                cell_memory.memory_ = cell_memory.memory_ + register_address.ToString();

                // read_memory_value reads a constant from the address bytes onward and leaves the
                // cursor on its last byte, so an operand can be longer or shorter than three
                // bytes.
                string value = read_memory_value(GetStringRegister(register_number), "");

                if (value != null)
                {
                    SetMemoryValue(cell_memory, value);
                }
            }

            //table of the element
            if (has_table)
            {
                // The entry count is two bytes past the cursor; table_start is where each table
                // row's layout of 5 bytes per entry is measured from.
                int table_count = byte_decompile[index_byte_decompile + 2];

                index_byte_decompile += 2;

                int table_start = index_byte_decompile;

                for (int t = 0; t < table_count; t++)
                {
                    index_byte_decompile++;

                    int register_number = byte_decompile[index_byte_decompile];

                    int register_address = byte_decompile[index_byte_decompile + 1] << 8 | byte_decompile[index_byte_decompile + 2];

                    index_byte_decompile += 2;

                    Memory table_memory = new Memory();

                    // Each entry is built like an operand, register name plus address, replaced by
                    // a decoded constant when the type is known; float constants get resource 760
                    // appended.
                    SetMemoryValue(table_memory, reg_mb_select.get_string_reg(register_number));

                    table_memory.memory_ = GetMemoryValue(table_memory) + register_address.ToString();

                    string value = read_memory_value(GetStringRegister(register_number), GetResourceString(760));

                    if (value != null)
                    {
                        SetMemoryValue(table_memory, value);
                    }

                    // For elements 220 and 221 entries cycle through five columns, each with its
                    // own allowed types and range; element 241 cycles through six, the first two
                    // accepting the full int range and the rest 0 to 32000.
                    if (GetElementNumber(new_cell) == 220 | GetElementNumber(new_cell) == 221)
                    {
                        switch (t % 5)
                        {
                            case 0:
                                SetValidList(table_memory, resource_list(4388, 4412, 4420));
                                SetMinimum(table_memory, 1);
                                SetMaximum(table_memory, 255);
                                break;
                            case 1:
                                SetValidList(table_memory, resource_list(4388));
                                SetMinimum(table_memory, 0);
                                SetMaximum(table_memory, 2);
                                break;
                            case 2:
                                SetValidList(table_memory, resource_list(4388, 4412, 4420));
                                SetMinimum(table_memory, 1);
                                SetMaximum(table_memory, 48);
                                break;
                            case 3:
                                SetValidList(table_memory, resource_list(748, 754, 760, 736, 742, 724, 730, 718, 736, 742));
                                break;
                            case 4:
                                if (GetElementNumber(new_cell) == 220)
                                {
                                    SetValidList(table_memory, resource_list(4388, 4412, 4420));
                                    SetMinimum(table_memory, 0);
                                    SetMaximum(table_memory, 65535);
                                }
                                else
                                {
                                    SetValidList(table_memory, resource_list(748, 754, 760, 736, 742, 724, 730, 718, 736, 742));
                                }
                                break;
                        }
                    }
                    else if (GetElementNumber(new_cell) == 241)
                    {
                        SetValidList(table_memory, resource_list(748, 754, 766, 774, 782, 790, 4412, 4420, 4388, 4396, 4404));

                        if (t % 6 <= 1)
                        {
                            // -2147483647 is one above int.MinValue, so the range is symmetric
                            // around zero.
                            SetMinimum(table_memory, -2147483647);
                            SetMaximum(table_memory, int.MaxValue);
                        }
                        else
                        {
                            SetMinimum(table_memory, 0);
                            SetMaximum(table_memory, 32000);
                        }
                    }

                    // At the end of each table row the cursor jumps to table_start plus 5 bytes
                    // per entry read so far; example: tabel_column 3 and 12 bytes used after the
                    // first row give a skip of 3, landing at table_start + 15. A negative skip
                    // moves nothing.
                    if ((t + 1) % new_cell.tabel_column == 0)
                    {
                        int skip_bytes = (t + 1) / new_cell.tabel_column;

                        skip_bytes *= new_cell.tabel_column * 5;

                        skip_bytes -= index_byte_decompile - table_start;

                        for (int k = 0; k < skip_bytes; k++)
                        {
                            index_byte_decompile++;
                        }
                    }

                    new_cell.tabel.Add(table_memory);
                }
            }

            // Passes over two bytes for each free_memory slot the element reserves.
            index_byte_decompile += new_cell.free_memory * 2;

            // Type 1 and type 3 elements first fill the rows above and pad the current row, so
            // they are placed after those padding cells.
            if (GetElementType(new_cell) == 1 | GetElementType(new_cell) == 3)
            {
                chek_up_rows(row_number_selected);

                if (GetElementType(new_cell) == 3)
                {
                    chek_inputs_function(row_number_selected, new_cell);
                }
                else if (GetElementType(new_cell) == 1)
                {
                    chek_input_output(row_number_selected, page_number, element_number, fun_group);
                }
            }

            //place the cell in row
            Cell last_cell_row = new Cell();

            // last_cell_row stays a fresh Cell unless the row has at least two cells, so a lone
            // first cell is never replaced.
            int last_index = CountCells(rows[row_number_selected].elements_row) - 1;

            if (last_index > 0)
            {
                last_cell_row = rows[row_number_selected].elements_row[last_index];
            }

            Cell up_cell = new Cell();

            // up_cell is the cell above at the same index, taken only when the row above reaches
            // that far.
            if (row_number_selected > 0)
            {
                int up_last_index = CountCells(rows[row_number_selected - 1].elements_row) - 1;

                if (last_index >= 0 && up_last_index >= last_index)
                {
                    up_cell = rows[row_number_selected - 1].elements_row[last_index];
                }
            }

            bool vert_number = false;

            if (IsVert(last_cell_row) | IsVert(up_cell))
            {
                vert_number = GetElementNumber(last_cell_row) > 0;
            }

            // The new cell replaces the row's last cell only when that cell is a vert-add cell
            // with element number 0 or less, it or the cell above is marked vert, and the group is
            // not 64; it then takes over that cell's vert flag. Otherwise it is appended.
            bool add_to_row = vert_number | (!last_cell_row.vert && !IsVert(up_cell)) | fun_group == 64 | !IsVertAddCell(last_cell_row);

            if (add_to_row)
            {
                rows[row_number_selected].elements_row.Add(new_cell);
            }
            else
            {
                new_cell.vert = last_cell_row.vert;

                int replace_index = CountCells(rows[row_number_selected].elements_row) - 1;

                rows[row_number_selected].elements_row[replace_index] = new_cell;
            }

            //set column and row span
            for (int r = 0; r < GetRowspan(new_cell); r++)
            {
                for (int c = 0; c < new_cell.columnspan; c++)
                {
                    // Every span position except the top-left gets a copy holding its offset in
                    // the span with vert cleared; rowspan 2 and columnspan 3 add 2 copies to the
                    // top row after the original and 3 to the row below.
                    Cell span_cell = (Cell)CloneCell(new_cell);

                    span_cell.cell_parent_row = r;

                    SetCellParentColumn(span_cell, c);

                    span_cell.vert = false;

                    if (r != 0 | c != 0)
                    {
                        rows[row_number_selected + r].elements_row.Add(span_cell);
                    }
                }
            }

            // Elements 9 and 10 under group 224 move the selection down one row after placement.
            if ((GetElementNumber(new_cell) == 9 | GetElementNumber(new_cell) == 10) && fun_group == 224)
            {
                row_number_selected++;
            }
        }

        /// <summary>
        /// Decodes a constant whose type is named by type_name, starting one byte before the
        /// cursor, and returns it as text, or null for an unknown name. One-byte types step the
        /// cursor back one, two-byte types leave it and four-byte types move it forward two, so it
        /// ends on the value's last byte. Multi-byte values use BitConverter and the platform's
        /// byte order, unlike the big-endian counts elsewhere.
        /// </summary>
        private string read_memory_value(string type_name, string float_unit)
        {
            if (same_type(type_name, GetResourceString(4380)))
            {
                return read_text();
            }
            if (same_type(type_name, GetResourceString(4476)))
            {
                byte value = byte_decompile[index_byte_decompile - 1];
                index_byte_decompile--;
                return value.ToString();
            }
            if (same_type(type_name, GetResourceString(4496)))
            {
                byte value = byte_decompile[index_byte_decompile - 1];
                index_byte_decompile--;
                // Hexadecimal and binary results get the prefix from resource 6380 or 6732; hex
                // digits are upper case.
                return GetResourceString(6380) + Convert.ToString(value, 16).ToUpper();
            }
            if (same_type(type_name, GetResourceString(4506)))
            {
                byte value = byte_decompile[index_byte_decompile - 1];
                index_byte_decompile--;
                return GetResourceString(6732) + Convert.ToString(value, 2);
            }
            if (same_type(type_name, GetResourceString(4486)))
            {
                sbyte value = (sbyte)byte_decompile[index_byte_decompile - 1];
                index_byte_decompile--;
                return value.ToString();
            }
            if (same_type(type_name, GetResourceString(4428)))
            {
                uint value = BitConverter.ToUInt16(byte_decompile, index_byte_decompile - 1);
                return value.ToString();
            }
            if (same_type(type_name, GetResourceString(4452)))
            {
                uint value = BitConverter.ToUInt16(byte_decompile, index_byte_decompile - 1);
                return GetResourceString(6380) + Convert.ToString(value, 16).ToUpper();
            }
            if (same_type(type_name, GetResourceString(4464)))
            {
                uint value = BitConverter.ToUInt16(byte_decompile, index_byte_decompile - 1);
                return GetResourceString(6732) + Convert.ToString(value, 2);
            }
            if (same_type(type_name, GetResourceString(4440)))
            {
                int value = BitConverter.ToInt16(byte_decompile, index_byte_decompile - 1);
                return value.ToString();
            }
            if (same_type(type_name, GetResourceString(4388)))
            {
                uint value = BitConverter.ToUInt32(byte_decompile, index_byte_decompile - 1);
                index_byte_decompile += 2;
                return value.ToString();
            }
            if (same_type(type_name, GetResourceString(4412)))
            {
                uint value = BitConverter.ToUInt32(byte_decompile, index_byte_decompile - 1);
                index_byte_decompile += 2;
                return GetResourceString(6380) + Convert.ToString(value, 16).ToUpper();
            }
            if (same_type(type_name, GetResourceString(4420)))
            {
                uint value = BitConverter.ToUInt32(byte_decompile, index_byte_decompile - 1);
                index_byte_decompile += 2;
                return GetResourceString(6732) + Convert.ToString(value, 2);
            }
            if (same_type(type_name, GetResourceString(4396)))
            {
                int value = BitConverter.ToInt32(byte_decompile, index_byte_decompile - 1);
                index_byte_decompile += 2;
                return value.ToString();
            }
            if (same_type(type_name, GetResourceString(4404)))
            {
                float value = BitConverter.ToSingle(byte_decompile, index_byte_decompile - 1);
                index_byte_decompile += 2;
                // float_unit is appended only here; set_byte passes an empty string for operands
                // and resource 760 for table entries.
                return Convert.ToString(value) + float_unit;
            }
            // An empty type name is also read as text.
            if (same_type(type_name, ""))
            {
                return read_text();
            }

            return null;
        }

        /// <summary>
        /// Reads a big-endian 16-bit length starting one byte before the cursor, then that many
        /// UTF-8 bytes, leaving the cursor on the last text byte; example: cursor at p and length 5
        /// read from p - 1 and p give text from p + 1 to p + 5 and a final cursor of p + 5. A
        /// length of 0 gives an empty string and leaves the cursor at p.
        /// </summary>
        private string read_text()
        {
            index_byte_decompile--;

            int length = byte_decompile[index_byte_decompile] << 8 | byte_decompile[index_byte_decompile + 1];

            string text = Encoding.UTF8.GetString(byte_decompile, index_byte_decompile + 2, length);

            index_byte_decompile += length + 1;

            return text;
        }

        /// <summary>
        /// Type names match ordinally, ignoring case.
        /// </summary>
        private static bool same_type(string type_name, string compare_name)
        {
            return string.Equals(type_name, compare_name, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Looks up each id in order; repeated ids stay repeated in the list.
        /// </summary>
        private static string[] resource_list(params int[] ids)
        {
            string[] list = new string[ids.Length];

            for (int i = 0; i < ids.Length; i++)
            {
                list[i] = GetResourceString(ids[i]);
            }

            return list;
        }

        public void decompile()
        {
            int last_fun_number = 0;

            index_byte_decompile = 0;

            while (index_byte_decompile < total_decompile_byte)
            {
                int page_number = CountPages(proj_data.pages_project) - 1;

                int fun_number = byte_decompile[index_byte_decompile] & 224;

                if (fun_number == 192) //new page
                {
                    Page new_page = new Page();

                    // The lead byte's lowest bit chooses between the two page types.
                    if ((byte_decompile[index_byte_decompile] & 1) == 1)
                    {
                        SetPageType(new_page, GetResourceString(6584));
                    }
                    else
                    {
                        SetPageType(new_page, GetResourceString(5796));
                    }

                    index_byte_decompile++;

                    // The name is a one-byte length followed by that many UTF-8 bytes; with the
                    // length at offset n and value 4, the name spans n + 1 to n + 4 and the cursor
                    // ends at n + 4.
                    int name_length = byte_decompile[index_byte_decompile];

                    string temp_text = Encoding.UTF8.GetString(byte_decompile, index_byte_decompile + 1, name_length);

                    index_byte_decompile += name_length;

                    SetPageName(new_page, temp_text);

                    // Rows above the selection on the current last page are filled out first; this
                    // is skipped while fewer than two pages exist.
                    if (page_number > 0)
                    {
                        chek_up_rows(row_number_selected);
                    }

                    proj_data.pages_project.Add(new_page);

                    row_number_selected = 0;
                }
                else if (fun_number == 0)
                {
                    // Group 0 opens a row and fills out the rows above before decoding; group 32
                    // opens a row without that padding.
                    proj_data.pages_project[page_number].rows_page.Add(new Row());

                    row_number_selected = proj_data.pages_project[page_number].rows_page.Count - 1;

                    chek_up_rows(row_number_selected);

                    set_byte();
                }
                else if (fun_number == 32)
                {
                    proj_data.pages_project[page_number].rows_page.Add(new Row());

                    row_number_selected = CountRows(proj_data.pages_project[page_number].rows_page) - 1;

                    set_byte();
                }
                else if (fun_number == 96)
                {
                    // Group 96 continues from the selected row's last cell; when it is of type 3,
                    // the span rows left below are padded up to column_disp - 1 cells and the
                    // selection moves below the span.
                    int last_cell = CountCells(proj_data.pages_project[page_number].rows_page[row_number_selected].elements_row) - 1;

                    Cell temp_cell = proj_data.pages_project[page_number].rows_page[row_number_selected].elements_row[last_cell];

                    if (GetElementType(temp_cell) == 3)
                    {
                        // The rows left are rowspan minus the cell's own row within the span;
                        // example: rowspan 3 seen from span row 1 gives 2.
                        for (int i = 0; i < GetRowspan(temp_cell) - GetCellParentRow(temp_cell); i++)
                        {
                            for (int j = last_cell; j < project_data.column_disp - 1; j++)
                            {
                                Cell add_cell = new Cell();

                                proj_data.pages_project[page_number].rows_page[row_number_selected + i].elements_row.Add(add_cell);
                            }
                        }

                        row_number_selected += GetRowspan(temp_cell) - GetCellParentRow(temp_cell);
                    }

                    // The selection steps down one more row unless the previous lead was 128, 160
                    // or 224 or the last cell has type 4.
                    if (last_fun_number != 128 && last_fun_number != 160 && last_fun_number != 224 && GetElementType(temp_cell) != 4)
                    {
                        row_number_selected = row_number_selected + 1;
                    }

                    set_byte();
                }
                else
                {
                    set_byte();
                }

                last_fun_number = fun_number;

                // Steps from the branch's last consumed byte onto the next lead byte.
                index_byte_decompile++;
            }
        }

        /// <summary>
        /// One-line accessors over Cell, Row, Page and Memory fields and the resource and register
        /// lookups used by the decoding above.
        /// </summary>
        internal static int CountPages(List<Page> pages) => pages.Count;

        internal static int GetElementType(Cell cell) => cell.Type_element;

        internal static int GetElementNumber(Cell cell) => cell.element_number;

        internal static bool IsVertAddCell(Cell cell) => cell.decompiler_vert_add_cell;

        /// <summary>
        /// Passes every argument through to craet_element; the calls in this class only vary the
        /// element number.
        /// </summary>
        internal static object CreateElement(Cell cell, Grid grid, int canvase_chil_number, int canvase_chil_number_disp, int canvase_chil_number_vert, int _element_number, bool creat_canvase, bool memory_creat, bool value_creat) => cell.craet_element(grid, canvase_chil_number, canvase_chil_number_disp, canvase_chil_number_vert, _element_number, creat_canvase, memory_creat, value_creat);

        internal static int GetRowspan(Cell cell) => cell.rowspan;

        internal static int CountCells(List<Cell> cells) => cells.Count;

        internal static void RemoveRowAt(List<Row> rows, int index) => rows.RemoveAt(index);

        internal static int CountRows(List<Row> rows) => rows.Count;

        internal static bool IsVert(Cell cell) => cell.vert;

        internal static void SetVert(Cell cell, bool value) => cell.vert = value;

        internal static int GetColumnspan(Cell cell) => cell.columnspan;

        internal static string GetStringRegister(int input_reg_mb_number)
        {
            return reg_mb_select.get_string_reg(input_reg_mb_number);
        }

        internal static string GetResourceString(int id)
        {
            return ResourceStrings.ResourceStrings.GetString(id);
        }

        internal static void SetMemoryValue(Memory memory, string value) => memory.memory_ = value;

        internal static int CountMemories(List<Memory> memories) => memories.Count;

        internal static string GetMemoryValue(Memory memory) => memory.memory_;

        internal static void SetValidList(Memory memory, string[] valid) => memory.valid = valid;

        internal static void SetMinimum(Memory memory, int value) => memory.minimum = value;

        internal static void SetMaximum(Memory memory, int value) => memory.maximum = value;

        internal static object CloneCell(Cell cell) => cell.DeepCopy();

        internal static void SetCellParentColumn(Cell cell, int value) => cell.cell_parent_column = value;

        internal static void SetPageType(Page page, string type) => page.type_page = type;

        internal static void SetPageName(Page page, string name) => page.name_page = name;

        internal static int GetCellParentRow(Cell cell) => cell.cell_parent_row;
    }



}
