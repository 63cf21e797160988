/*
 * Emits the compiled byte form of one project cell into the shared byte_compile buffer and builds
 * a readable line for it in chap_str. get_byte_function completes a header byte the caller has
 * already placed at index_byte_compile and appends the input number. It then encodes each
 * parameter and each table entry as a type-code byte followed by the value, pads table rows,
 * reserves free memory and adds a trailer chosen by input_number. All bytes go through the three
 * add_compile helpers, which advance index_byte_compile before each write, so it points at the
 * last byte stored. Values that fail their range check are reported by adding the cell's position
 * to publice_massage_variable.chap_fanction_postion.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Forms;
using SimpleWifi;
using OfficeOpenXml;
using System.Globalization;
using System.Web;

namespace Privitia
{
    public partial class compilee
    {
        /// <summary>
        /// Precondition: index_byte_compile must point at this cell's header byte, because the
        /// first steps read and rewrite byte_compile[index_byte_compile] before anything is
        /// appended.
        /// </summary>
        void get_byte_function(int input_number, int page, int row , int column) 
        {
            Cell current_cell;
            row_column_number_compil position, previous;
            Memory mem, tabel_memory;
            string value_text, value_tail, value_prefix, register_number_text, register_name, upper_text;
            int fn, jt, curse, last, tabel_start, pad, parsed_int;
            int text_index, unsigned_index, hex_index, bin_index, signed_index, float_index;
            uint parsed_uint;
            float parsed_float;

            // position records page, row, column and the compile index at entry. A later range
            // message can then point back to where this cell's bytes begin.
            position = new row_column_number_compil();
            SetPageSelect(position, page);
            SetRowSelect(position, row);
            SetColumnSelect(position, column);
            SetCompileByteIndex(position, index_byte_compile);
            current_cell = proj_data.pages_project[page].rows_page[row].elements_row[column];

            // element header
            if (byte_compile[index_byte_compile] == 0)
            {
                // The upper nibble of the header byte picks the opening text. For a value outside
                // the five listed, chap_str keeps whatever it held before the name is appended.
                chap_str = (string)GetItemByIndex(6312);
            }
            else if (byte_compile[index_byte_compile] == 32)
            {
                chap_str = (string)GetItemByIndex(6326);
            }
            else if (byte_compile[index_byte_compile] == 96)
            {
                chap_str = (string)GetItemByIndex(6340);
            }
            else if (byte_compile[index_byte_compile] == 64)
            {
                chap_str = (string)GetItemByIndex(6352);
            }
            else if (byte_compile[index_byte_compile] == 160)
            {
                chap_str = (string)GetItemByIndex(6366);
            }
            // Clears the low nibble so the flags or input number ORed in below land in empty bits.
            // For example, 0x2A becomes 0x20.
            byte_compile[index_byte_compile] &= 240;
            chap_str = chap_str + (string)current_cell.element_name + (string)GetItemByIndex(5210);

            // Element numbers above 10 write input_number as two extra bytes. Otherwise
            // input_number is ORed straight into the header's low nibble, so header 0x20 with
            // input 3 becomes 0x23.
            if (current_cell.element_number > 10)
            {
                // Setting bits 12 marks the two-byte form, so 0x20 becomes 0x2C.
                byte_compile[index_byte_compile] |= 12;
                add_compile_byte((byte)(input_number >> 8));
                if (GetElementNumber(current_cell) == 220 || GetElementNumber(current_cell) == 221 || current_cell.element_number == 241)
                {
                    // add_compile_byte has already moved the index onto the high byte of
                    // input_number. Bit 128 therefore lands in that byte, not in the header: input
                    // 0x0105 becomes 0x81 0x05.
                    byte_compile[index_byte_compile] |= 128;
                }
                add_compile_byte((byte)(input_number & 255));
            }
            else
            {
                byte_compile[index_byte_compile] |= (byte)input_number;
            }

            // element parameters
            for (fn = 0; fn < GetMemoryCount(current_cell.memory); fn++)
            {
                // When Tag is set it replaces the stored value both in value_text and in mem. mem
                // later supplies the display text and the list of allowed types.
                value_text = (string)GetMemoryValue(current_cell.memory[fn]);
                mem = fun_tools.memory_clon(current_cell.memory[fn]);
                if (GetMemoryTag(current_cell.memory[fn]) != null)
                {
                    value_text = (string)GetMemoryTag(current_cell.memory[fn]);
                    SetMemoryValue(mem, GetMemoryTag(current_cell.memory[fn]));
                }
                if (value_text == null)
                {
                    value_text = "";
                }
                value_tail = "";
                value_prefix = "";
                // The prefix and tail are split only for values longer than two characters. A
                // four-character value "ab12" gives prefix "ab" and tail "12". A two-character
                // value leaves both empty, so the hex and binary branches cannot match it.
                if (value_text.Length > 2)
                {
                    value_tail = value_text.Substring(2);
                    value_prefix = value_text.Substring(0, 2);
                }

                // Each index is 0 or more only when that type name appears in the memory's allowed
                // list; Array.IndexOf returns -1 otherwise.
                text_index = Array.IndexOf((string[])IsMemoryValid(mem), (string)GetItemByIndex(4380));
                unsigned_index = Array.IndexOf((string[])IsMemoryValid(mem), (string)GetItemByIndex(4388));
                hex_index = Array.IndexOf((string[])IsMemoryValid(mem), (string)GetItemByIndex(4412));
                bin_index = Array.IndexOf((string[])IsMemoryValid(mem), (string)GetItemByIndex(4420));
                signed_index = Array.IndexOf(mem.valid, (string)GetItemByIndex(4396));
                float_index = Array.IndexOf((string[])IsMemoryValid(mem), (string)GetItemByIndex(4404));

                // The cascade tries widths from narrowest to widest: 1 byte, then 2, then text,
                // then 4, then float, then register address. The first branch that matches wins.
                // So 200, with unsigned allowed, takes the 1-byte form even when signed is also
                // allowed.
                if (unsigned_index >= 0 && int.TryParse(value_text, out parsed_int) && parsed_int >= 0 && parsed_int <= 255)
                {
                    add_compile_byte((byte)ConvertStringToByte(GetItemByIndex(4476)));
                    // add_compile_bytes keeps the first count bytes of BitConverter's output. On a
                    // little-endian machine these are the low-order bytes, so 200 is written as
                    // C8.
                    add_compile_bytes(BitConverter.GetBytes((uint)parsed_int), 1);
                }
                else if (hex_index >= 0 && value_prefix.ToUpper() == (string)GetItemByIndex(6380) && uint.TryParse(value_tail, NumberStyles.HexNumber, null, out parsed_uint) && parsed_uint <= 255u)
                {
                    add_compile_byte((byte)ConvertStringToByte(GetItemByIndex(4496)));
                    // The hex tail is parsed without its two-character prefix. A result of 255 or
                    // less is stored directly as one byte.
                    add_compile_byte((byte)parsed_uint);
                }
                else if (bin_index >= 0 && value_prefix.ToUpper() == (string)GetItemByIndex(6388) && IsBinaryString(value_tail) && Convert.ToUInt32(value_tail, 2) <= 255u)
                {
                    add_compile_byte((byte)ConvertStringToByte(GetItemByIndex(4506)));
                    add_compile_bytes(BitConverter.GetBytes(Convert.ToUInt32(value_tail, 2)), 1);
                }
                else if (signed_index >= 0 && int.TryParse(value_text, out parsed_int) && parsed_int <= 127 && parsed_int >= -128)
                {
                    add_compile_byte((byte)ConvertStringToByte(GetItemByIndex(4486)));
                    // A negative value keeps its two's-complement low byte, so -1 is written as
                    // FF.
                    add_compile_bytes(BitConverter.GetBytes(parsed_int), 1);
                }
                else if (unsigned_index >= 0 && int.TryParse(value_text, out parsed_int) && parsed_int >= 0 && parsed_int <= 65535)
                {
                    add_compile_byte((byte)ConvertStringToByte(GetItemByIndex(4428)));
                    // Values from 256 to 65535 reach this branch. For example, 300 is written as
                    // 2C 01.
                    add_compile_bytes(BitConverter.GetBytes((uint)parsed_int), 2);
                }
                else if (hex_index >= 0 && value_prefix.ToUpper() == (string)GetItemByIndex(6380) && uint.TryParse(value_tail, NumberStyles.HexNumber, null, out parsed_uint) && parsed_uint <= 65535u)
                {
                    add_compile_byte((byte)ConvertStringToByte(GetItemByIndex(4452)));
                    add_compile_bytes(BitConverter.GetBytes(parsed_uint), 2);
                }
                else if (bin_index >= 0 && value_prefix.ToUpper() == (string)GetItemByIndex(6388) && IsBinaryString(value_tail) && Convert.ToUInt32(value_tail, 2) <= 65535u)
                {
                    add_compile_byte((byte)ConvertStringToByte(GetItemByIndex(4464)));
                    // Convert.ToUInt16 cannot overflow here, because the condition has already
                    // limited the value to 65535.
                    add_compile_bytes(BitConverter.GetBytes(Convert.ToUInt16(value_tail, 2)), 2);
                }
                else if (signed_index >= 0 && int.TryParse(value_text, out parsed_int) && parsed_int <= 32767 && parsed_int >= -32768)
                {
                    add_compile_byte((byte)ConvertStringToByte(GetItemByIndex(4440)));
                    add_compile_bytes(BitConverter.GetBytes(parsed_int), 2);
                }
                else if (text_index >= 0 | !CheckMemoryRange(current_cell.memory[fn], value_text))
                {
                    // This branch is reached when text is an allowed type or the range check
                    // fails. Because it sits before the 4-byte forms, a number that is out of
                    // range is stored as text rather than widened. Its type code comes from
                    // reg_mb_select.byte_genrate.
                    add_compile_byte((byte)reg_mb_select.byte_genrate((string)GetItemByIndex(4380)));
                    add_compile_text(value_text);
                }
                else if (unsigned_index >= 0 && int.TryParse(value_text, out parsed_int) && parsed_int >= 0)
                {
                    add_compile_byte((byte)ConvertStringToByte(GetItemByIndex(4388)));
                    // int.TryParse caps the accepted range at int.MaxValue. For example, 70000 is
                    // written as 70 11 01 00.
                    add_compile_bytes(BitConverter.GetBytes((uint)parsed_int), 4);
                }
                else if (hex_index >= 0 && value_prefix.ToUpper() == (string)GetItemByIndex(6380) && uint.TryParse(value_tail, NumberStyles.HexNumber, null, out parsed_uint))
                {
                    add_compile_byte((byte)ConvertStringToByte(GetItemByIndex(4412)));
                    add_compile_bytes(BitConverter.GetBytes(parsed_uint), 4);
                }
                else if (bin_index >= 0 && value_prefix.ToUpper() == (string)GetItemByIndex(6388) && IsBinaryString(value_tail))
                {
                    add_compile_byte((byte)reg_mb_select.byte_genrate((string)GetItemByIndex(4420)));
                    add_compile_bytes(BitConverter.GetBytes(Convert.ToUInt32(value_tail, 2)), 4);
                }
                else if (signed_index >= 0 && int.TryParse(value_text, out parsed_int))
                {
                    add_compile_byte((byte)ConvertStringToByte(GetItemByIndex(4396)));
                    add_compile_bytes(BitConverter.GetBytes(parsed_int), 4);
                }
                else if (float_index >= 0 && float.TryParse(value_text, out parsed_float))
                {
                    add_compile_byte((byte)ConvertStringToByte(GetItemByIndex(4404)));
                    // float.TryParse without a format provider uses the current culture's decimal
                    // separator. The value is stored as its 4-byte single-precision pattern.
                    add_compile_bytes(BitConverter.GetBytes(parsed_float), 4);
                }
                else
                {
                    // register address: one or two letters followed by the number
                    register_number_text = value_text.Substring(1, value_text.Length - 1);
                    upper_text = value_text.ToUpper();
                    register_name = upper_text.Substring(0, 1);
                    // The second character decides the name length. "D100" gives name "D" and
                    // number "100". "MW12" gives name "MW" and number "12". A two-character value
                    // keeps a one-letter name.
                    if (value_text.Length > 2 && !int.TryParse(upper_text.Substring(1, 1), out parsed_int))
                    {
                        register_number_text = value_text.Substring(2, value_text.Length - 2);
                        register_name = upper_text.Substring(0, 2);
                    }
                    add_compile_byte((byte)reg_mb_select.byte_genrate(register_name));
                    // For cell types 2 and 3, name codes 4 and 5 are raised to 9 and 10. The index
                    // still points at the code byte that was just written.
                    if (GetCellType(current_cell) == 2 || GetCellType(current_cell) == 3)
                    {
                        if (byte_compile[index_byte_compile] == 4 || byte_compile[index_byte_compile] == 5)
                        {
                            byte_compile[index_byte_compile] += 5;
                        }
                    }
                    // The register number is written high byte first, unlike the literal values
                    // above, so 300 becomes 01 2C. A number part that is not numeric leaves only
                    // the name byte.
                    if (int.TryParse(register_number_text, out parsed_int))
                    {
                        add_compile_byte((byte)(parsed_int >> 8));
                        add_compile_byte((byte)(parsed_int & 255));
                    }
                }

                // The range check runs after encoding, so the bytes are emitted even when the
                // check fails. The message combines the element name, the value from mem and the
                // page name.
                if (!current_cell.memory[fn].chek_valid_range(value_text))
                {
                    SetMessage(position, string.Concat(new string[] { (string)GetItemByIndex(6396), (string)GetElementName(current_cell), (string)GetItemByIndex(5210), (string)GetMemoryValue(mem), (string)GetItemByIndex(5220), proj_data.pages_project[page].name_page }));
                    publice_massage_variable.chap_fanction_postion.Add(position);
                    // last is the index of the entry just added.
                    last = GetListCount(publice_massage_variable.chap_fanction_postion) - 1;
                    previous = new row_column_number_compil();
                    if (last >= 1)
                    {
                        previous = publice_massage_variable.chap_fanction_postion[last - 1];
                    }
                    // The new entry is dropped when the entry before it has the same message text
                    // and a compile index exactly two above this one's. With no earlier entry,
                    // previous is a fresh object and its fields are compared instead.
                    if (previous.message == (string)GetMessage(position) && GetCompileByteIndex(position) == GetCompileByteIndex(previous) - 2)
                    {
                        RemoveListItemAt(publice_massage_variable.chap_fanction_postion, last);
                    }
                }
                // Each parameter value is followed by the same separator used after the element
                // name.
                chap_str = chap_str + (string)GetMemoryValue(mem) + (string)GetItemByIndex(5210);
            }

            // tabel
            if (GetElementNumber(current_cell) == 220 || current_cell.element_number == 221 || GetElementNumber(current_cell) == 241)
            {
                add_compile_byte((byte)(GetMemoryCount(current_cell.tabel) >> 8));
                add_compile_byte((byte)(current_cell.tabel.Count & 255));
            }
            // tabel_start is the last byte before the first table entry. It is the base that row
            // padding measures from.
            tabel_start = index_byte_compile;
            for (jt = 0; jt < GetMemoryCount(current_cell.tabel); jt++)
            {
                value_text = current_cell.tabel[jt].memory_;
                tabel_memory = fun_tools.memory_clon(current_cell.tabel[jt]);
                if (GetMemoryTag(current_cell.tabel[jt]) != null)
                {
                    value_text = (string)GetMemoryTag(current_cell.tabel[jt]);
                    SetMemoryValue(tabel_memory, current_cell.tabel[jt].Tag);
                }
                if (value_text == null)
                {
                    value_text = "";
                }
                value_tail = "";
                value_prefix = "";
                if (value_text.Length > 2)
                {
                    value_tail = value_text.Substring(2);
                    value_prefix = value_text.Substring(0, 2);
                }

                text_index = Array.IndexOf((string[])IsMemoryValid(tabel_memory), (string)GetItemByIndex(4380));
                unsigned_index = Array.IndexOf((string[])IsMemoryValid(tabel_memory), (string)GetItemByIndex(4388));
                hex_index = Array.IndexOf(tabel_memory.valid, (string)GetItemByIndex(4412));
                bin_index = Array.IndexOf((string[])IsMemoryValid(tabel_memory), (string)GetItemByIndex(4420));
                signed_index = Array.IndexOf((string[])IsMemoryValid(tabel_memory), (string)GetItemByIndex(4396));
                float_index = Array.IndexOf((string[])IsMemoryValid(tabel_memory), (string)GetItemByIndex(4404));

                // Table entries use a different order from parameters. The text test comes first
                // and there is no 1-byte unsigned branch. So an unsigned value from 0 to 255 takes
                // the 2-byte form unless a hex, binary or signed branch matches first.
                if (text_index >= 0 | !current_cell.tabel[jt].chek_valid_range(value_text))
                {
                    add_compile_byte((byte)reg_mb_select.byte_genrate((string)GetItemByIndex(4380)));
                    add_compile_text(value_text);
                }
                else if (hex_index >= 0 && value_prefix.ToUpper() == (string)GetItemByIndex(6380) && uint.TryParse(value_tail, NumberStyles.HexNumber, null, out parsed_uint) && parsed_uint <= 255u)
                {
                    add_compile_byte((byte)ConvertStringToByte(GetItemByIndex(4496)));
                    add_compile_byte((byte)parsed_uint);
                }
                else if (bin_index >= 0 && value_prefix.ToUpper() == (string)GetItemByIndex(6388) && fun_tools.check_string_bin(value_tail) && Convert.ToUInt32(value_tail, 2) <= 255u)
                {
                    add_compile_byte((byte)ConvertStringToByte(GetItemByIndex(4506)));
                    add_compile_bytes(BitConverter.GetBytes(Convert.ToUInt32(value_tail, 2)), 1);
                }
                else if (signed_index >= 0 && int.TryParse(value_text, out parsed_int) && parsed_int <= 127 && parsed_int >= -128)
                {
                    add_compile_byte((byte)ConvertStringToByte(GetItemByIndex(4486)));
                    add_compile_bytes(BitConverter.GetBytes(parsed_int), 1);
                }
                else if (unsigned_index >= 0 && int.TryParse(value_text, out parsed_int) && parsed_int >= 0 && parsed_int <= 65535)
                {
                    // Here the type code comes from reg_mb_select.byte_genrate instead of
                    // ConvertStringToByte.
                    add_compile_byte((byte)reg_mb_select.byte_genrate((string)GetItemByIndex(4428)));
                    add_compile_bytes(BitConverter.GetBytes((uint)parsed_int), 2);
                }
                else if (hex_index >= 0 && value_prefix.ToUpper() == (string)GetItemByIndex(6380) && uint.TryParse(value_tail, NumberStyles.HexNumber, null, out parsed_uint) && parsed_uint <= 65535u)
                {
                    add_compile_byte((byte)ConvertStringToByte(GetItemByIndex(4452)));
                    add_compile_bytes(BitConverter.GetBytes(parsed_uint), 2);
                }
                else if (bin_index >= 0 && value_prefix.ToUpper() == (string)GetItemByIndex(6388) && IsBinaryString(value_tail) && Convert.ToUInt32(value_tail, 2) <= 65535u)
                {
                    add_compile_byte((byte)ConvertStringToByte(GetItemByIndex(4464)));
                    add_compile_bytes(BitConverter.GetBytes(Convert.ToUInt16(value_tail, 2)), 2);
                }
                else if (signed_index >= 0 && int.TryParse(value_text, out parsed_int) && parsed_int <= 32767 && parsed_int >= -32768)
                {
                    add_compile_byte((byte)ConvertStringToByte(GetItemByIndex(4440)));
                    add_compile_bytes(BitConverter.GetBytes(parsed_int), 2);
                }
                else if (text_index >= 0 | !CheckMemoryRange(current_cell.tabel[jt], value_text))
                {
                    add_compile_byte((byte)ConvertStringToByte(GetItemByIndex(4380)));
                    add_compile_text(value_text);
                }
                else if (unsigned_index >= 0 && int.TryParse(value_text, out parsed_int) && parsed_int >= 0)
                {
                    add_compile_byte((byte)ConvertStringToByte(GetItemByIndex(4388)));
                    add_compile_bytes(BitConverter.GetBytes((uint)parsed_int), 4);
                }
                else if (hex_index >= 0 && value_prefix.ToUpper() == (string)GetItemByIndex(6380) && uint.TryParse(value_tail, NumberStyles.HexNumber, null, out parsed_uint))
                {
                    add_compile_byte((byte)ConvertStringToByte(GetItemByIndex(4412)));
                    add_compile_bytes(BitConverter.GetBytes(parsed_uint), 4);
                }
                else if (bin_index >= 0 && value_prefix.ToUpper() == (string)GetItemByIndex(6388) && IsBinaryString(value_tail))
                {
                    add_compile_byte((byte)ConvertStringToByte(GetItemByIndex(4420)));
                    add_compile_bytes(BitConverter.GetBytes(Convert.ToUInt32(value_tail, 2)), 4);
                }
                else if (signed_index >= 0 && int.TryParse(value_text, out parsed_int))
                {
                    add_compile_byte((byte)reg_mb_select.byte_genrate((string)GetItemByIndex(4396)));
                    add_compile_bytes(BitConverter.GetBytes(parsed_int), 4);
                }
                else if (float_index >= 0 && float.TryParse(value_text, out parsed_float))
                {
                    add_compile_byte((byte)ConvertStringToByte(GetItemByIndex(4404)));
                    add_compile_bytes(BitConverter.GetBytes(parsed_float), 4);
                }
                else
                {
                    // register address: one or two letters followed by the number
                    register_number_text = value_text.Substring(1, value_text.Length - 1);
                    upper_text = value_text.ToUpper();
                    register_name = upper_text.Substring(0, 1);
                    if (value_text.Length > 2 && !int.TryParse(upper_text.Substring(1, 1), out parsed_int))
                    {
                        register_number_text = value_text.Substring(2, value_text.Length - 2);
                        register_name = upper_text.Substring(0, 2);
                    }
                    // Table register names are converted with ConvertStringToByte, and they get no
                    // cell-type adjustment of the code.
                    add_compile_byte((byte)ConvertStringToByte(register_name));
                    if (int.TryParse(register_number_text, out parsed_int))
                    {
                        add_compile_byte((byte)(parsed_int >> 8));
                        add_compile_byte((byte)(parsed_int & 255));
                    }
                }

                // every tabel row takes 5 bytes per column
                if ((jt + 1) % current_cell.tabel_column == 0)
                {
                    // After each full row, the code pads with 255 until the bytes written since
                    // tabel_start equal rows × columns × 5. For example, with 2 columns, a first
                    // row that wrote 8 bytes has a target of 10 and gets two 255 bytes. If a row
                    // already exceeds its share, pad is zero or negative and nothing is added.
                    pad = (jt + 1) / current_cell.tabel_column;
                    pad *= current_cell.tabel_column * 5;
                    pad -= index_byte_compile - tabel_start;
                    for (curse = 0; curse < pad; curse++)
                    {
                        add_compile_byte(255);
                    }
                }

                // Table values are reported like parameters but with their own message prefix,
                // using tabel_memory's stored value.
                if (!CheckMemoryRange(current_cell.tabel[jt], value_text))
                {
                    SetMessage(position, string.Concat(new string[] { (string)GetItemByIndex(6446), (string)GetElementName(current_cell), (string)GetItemByIndex(5210), tabel_memory.memory_, (string)GetItemByIndex(5220), (string)GetPageName(proj_data.pages_project[page]) }));
                    publice_massage_variable.chap_fanction_postion.Add(position);
                    last = GetListCount(publice_massage_variable.chap_fanction_postion) - 1;
                    previous = new row_column_number_compil();
                    if (last >= 1)
                    {
                        previous = publice_massage_variable.chap_fanction_postion[last - 1];
                    }
                    if (previous.message == (string)GetMessage(position) && GetCompileByteIndex(position) == GetCompileByteIndex(previous) - 2)
                    {
                        publice_massage_variable.chap_fanction_postion.RemoveAt(last);
                    }
                }
            }

            // Reserves two zero bytes for each unit returned by GetFreeMemory, after the table. A
            // result of 3 gives six zeros.
            for (curse = 0; curse < GetFreeMemory(current_cell) * 2; curse++)
            {
                add_compile_byte(0);
            }

            // The trailer depends on input_number: 0 adds four zero bytes and 1 adds one. Any
            // other value adds no bytes and no closing text to chap_str.
            switch (input_number)
            {
                case 0:
                    add_compile_byte(0);
                    add_compile_byte(0);
                    add_compile_byte(0);
                    add_compile_byte(0);
                    chap_str = chap_str + (string)GetItemByIndex(6530);
                    break;
                case 1:
                    add_compile_byte(0);
                    chap_str = chap_str + (string)GetItemByIndex(1662);
                    break;
            }
        }

        /// <summary>
        /// The index is incremented before the write, so it always names the last byte stored. The
        /// buffer is never grown, and writing past its end throws IndexOutOfRangeException.
        /// </summary>
        void add_compile_byte(byte value)
        {
            index_byte_compile++;
            byte_compile[index_byte_compile] = value;
        }

        /// <summary>
        /// Copies the first count bytes in order. A count larger than source.Length throws
        /// IndexOutOfRangeException.
        /// </summary>
        void add_compile_bytes(byte[] source, int count)
        {
            for (int curse = 0; curse < count; curse++)
            {
                add_compile_byte(source[curse]);
            }
        }

        /// <summary>
        /// The length prefix is the UTF-8 byte count, not the character count, written high byte
        /// first. "ab" becomes 00 02 61 62, and an empty string becomes 00 00. A length above 65535
        /// keeps only its low 16 bits in the prefix.
        /// </summary>
        void add_compile_text(string text)
        {
            byte[] text_bytes = Encoding.UTF8.GetBytes(text);
            add_compile_byte((byte)((text_bytes.Length & 65280) >> 8));
            add_compile_byte((byte)(text_bytes.Length & 255));
            add_compile_bytes(text_bytes, text_bytes.Length);
        }
    }
}
