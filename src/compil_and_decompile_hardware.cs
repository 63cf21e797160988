using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Privitia
{
    /// <summary>
    /// One instance holds only the counter index_byte_compile. Everything else it reads and writes
    /// is static shared state (hardware, vars_main and the publice_* message lists), so calls on
    /// different instances work on the same data.
    /// </summary>
    public class compil_and_decompile_hardware
    {
        /// <summary>
        /// Running count of compiled bytes. add_madul_byte increments it, and so do some branches
        /// of get_byte_cpu. compile_madul resets it to zero; compile_cpu does not.
        /// </summary>
        int index_byte_compile = 0;

        public compil_and_decompile_hardware()
        {
            // The resource-string class is called first on every new instance, and the counter
            // then starts at zero.
            ResourceStrings.ResourceStrings.AFrW4ctLtG();
            index_byte_compile = 0;
        }

        private static string LookupString(int id)
        {
            return ResourceStrings.ResourceStrings.GetString(id);
        }

        /// <summary>
        /// Writers and readers all use UTF-8, so a length prefix counts encoded bytes, not
        /// characters. For example, two characters where one is non-ASCII can take three bytes.
        /// </summary>
        private static Encoding get_text_encoding()
        {
            return Encoding.UTF8;
        }

        /// <summary>
        /// string.ToUpper uses the current culture. It is used to compare prefixes and register
        /// letters regardless of case, and to upper-case hex output.
        /// </summary>
        private static string change_text_case(string text)
        {
            return text.ToUpper();
        }

        /// <summary>
        /// this fun create byte fo memory cpu
        /// </summary>
        /// <param name="memory"></param>
        public void get_byte_cpu(Memory_hardware_information memory, int memory_number)
        {
            // Appends one register record to vars_main.cpu_confiq: a flags byte, a type byte from
            // reg_mb_select.byte_genrate, then a payload shaped by that type. The first matching
            // branch wins, in the order text, word, hex, binary, int, float, register. A format is
            // tried only if its type name is in memory.valid. memory_number is this register's
            // position in cpu_model.Reg_setting and lets the duplicate check skip the register
            // itself.
            string memory_text = memory.memory_;

            // A null value is handled as empty text from here on.
            if (memory_text == null)
            {
                memory_text = "";
            }

            string value_text = "";
            string prefix_text = "";

            // Prefix and rest are split only for values longer than two characters; for a
            // five-character value the prefix is the first two and value_text the last three.
            // Shorter values leave both empty.
            if (memory_text.Length > 2)
            {
                value_text = memory_text.Substring(2);
                prefix_text = memory_text.Substring(0, 2);
            }

            // Each index is -1 unless memory.valid lists that type name. The branches below test
            // these indexes to limit which formats this register accepts.
            int text_index = Array.IndexOf(memory.valid, LookupString(4380));
            int word_index = Array.IndexOf(memory.valid, LookupString(4388));
            int hex_index = Array.IndexOf(memory.valid, LookupString(4412));
            int bin_index = Array.IndexOf(memory.valid, LookupString(4420));
            int int_index = Array.IndexOf(memory.valid, LookupString(4396));
            int float_index = Array.IndexOf(memory.valid, LookupString(4404));

            bool register_value = false;

            // Flags byte layout: bits 4 and 5 hold the memory kind chosen from type_memory (0, 16
            // or 32; an unmatched kind leaves them 0), and bits 0 to 3 hold the low four bits of
            // total_byte_read_write. For example, the kind matching id 6756 with a count of 4
            // gives 16 | 4 = 20.
            byte flags = 0;

            if (memory.type_memory == LookupString(6740))
            {
                flags |= 0;
            }
            else if (memory.type_memory == LookupString(6756))
            {
                flags |= 16;
            }
            else if (memory.type_memory == LookupString(6768))
            {
                flags |= 32;
            }

            // Masking with 15 keeps the count out of the kind bits, so a count of 17 is stored as
            // 1.
            flags |= (byte)(memory.total_byte_read_write & 15);

            // The flags byte is written first in every record; the decoders step over it with the
            // first of their two index increments.
            vars_main.cpu_confiq.Add(flags);

            int number = 0;
            float float_number = 0;

            // Any value out of range is stored as text whatever its type list says, so it can
            // still be decoded and shown later. The error message for it is added after the
            // branches.
            if (text_index >= 0 || memory.chek_valid_range(memory_text) == false)
            {
                // Text payload: the type byte, then (via add_cpu_text_bytes) a two-byte big-endian
                // length followed by the UTF-8 bytes.
                vars_main.cpu_confiq.Add((byte)reg_mb_select.byte_genrate(LookupString(4380)));

                add_cpu_text_bytes(memory_text);
            }
            else if (word_index >= 0 && int.TryParse(memory_text, out number) == true && number >= 0)
            {
                // Word accepts only non-negative int text. The value is written as four bytes in
                // BitConverter's machine order, which decode_memory_value reads back with
                // BitConverter.ToUInt32.
                vars_main.cpu_confiq.Add((byte)reg_mb_select.byte_genrate(LookupString(4388)));
                vars_main.cpu_confiq.AddRange(BitConverter.GetBytes((uint)number));
            }
            else if (hex_index >= 0 && change_text_case(prefix_text) == LookupString(6380) && int.TryParse(value_text, NumberStyles.HexNumber, null, out number) == true)
            {
                // Hex needs the upper-cased prefix to equal the string with id 6380 and the rest
                // to parse as hex into an int. Up to eight hex digits parse; a set top bit gives a
                // negative int whose bits the uint cast keeps.
                vars_main.cpu_confiq.Add((byte)reg_mb_select.byte_genrate(LookupString(4412)));
                vars_main.cpu_confiq.AddRange(BitConverter.GetBytes((uint)number));
            }
            else if (bin_index >= 0 && change_text_case(prefix_text) == LookupString(6388) && fun_tools.check_string_bin(value_text) == true)
            {
                // Binary needs the prefix with id 6388 and fun_tools.check_string_bin to accept
                // the rest. Convert.ToUInt32 with base 2 then gives the value; for example, 101
                // becomes 5 and is written as four bytes.
                vars_main.cpu_confiq.Add((byte)reg_mb_select.byte_genrate(LookupString(4420)));
                vars_main.cpu_confiq.AddRange(BitConverter.GetBytes(Convert.ToUInt32(value_text, 2)));
            }
            else if (int_index >= 0 && int.TryParse(memory_text, out number) == true)
            {
                // Int differs from word in allowing negative numbers and writing the signed four
                // bytes.
                vars_main.cpu_confiq.Add((byte)reg_mb_select.byte_genrate(LookupString(4396)));
                vars_main.cpu_confiq.AddRange(BitConverter.GetBytes(number));
            }
            else if (float_index >= 0 && float.TryParse(memory_text, out float_number) == true)
            {
                // Among the value formats, only float advances index_byte_compile here; the
                // register branch advances it too.
                index_byte_compile++;

                // The float text is parsed with the current culture and written as the four IEEE
                // bytes of a float.
                vars_main.cpu_confiq.Add((byte)reg_mb_select.byte_genrate(LookupString(4404)));
                vars_main.cpu_confiq.AddRange(BitConverter.GetBytes(float_number));
            }
            else
            {
                // No value format matched, so the text is taken as a register name made of one or
                // two leading letters and a number. register_value turns on the duplicate checks
                // below.
                register_value = true;

                index_byte_compile++;

                // By default the type is one letter and the rest is the number. When the value is
                // longer than two characters and its second character is not a digit, the type
                // takes two characters: MW12 gives type MW and number 12, while D5 gives type D
                // and number 5.
                string register_number_text = memory_text.Substring(1, memory_text.Length - 1);
                string register_text = change_text_case(memory_text);
                string register_type_text = register_text.Substring(0, 1);
                int register_number = 0;

                if (memory_text.Length > 2 && int.TryParse(register_text.Substring(1, 1), out register_number) == false)
                {
                    register_number_text = memory_text.Substring(2, memory_text.Length - 2);
                    register_type_text = register_text.Substring(0, 2);
                }

                // The type byte comes from byte_genrate on the upper-cased type letters; no length
                // precedes it.
                vars_main.cpu_confiq.Add((byte)reg_mb_select.byte_genrate(register_type_text));

                // The number is written big-endian in two bytes, so only 0 to 65535 survive the
                // round trip; for example, 300 gives 0x01 then 0x2C. If the number does not parse,
                // no bytes follow the type byte.
                if (int.TryParse(register_number_text, out register_number) == true)
                {
                    byte high_byte = (byte)(register_number >> 8);

                    index_byte_compile++;
                    vars_main.cpu_confiq.Add(high_byte);

                    index_byte_compile++;
                    vars_main.cpu_confiq.Add((byte)(register_number & 255));
                }
            }

            // Range errors go to the CPU message list. The check uses the original memory_, not
            // the null-replaced copy.
            if (memory.chek_valid_range(memory.memory_) == false)
            {
                publice_cpu_confiq_variable.chap_function.Add(LookupString(6782) + memory.memory_);
            }

            // Only register names are checked for duplicates; plain values may repeat.
            if (register_value == false)
            {
                return;
            }

            // Compares against CPU registers from this one onward and skips itself by index, so a
            // pair of equal CPU registers is reported once, by the earlier one. The message goes
            // to the module message list.
            int x = memory_number;

            while (x < hardware.cpu_model.Reg_setting.Count)
            {
                if (memory_number != x && memory.chek_valid_range(memory.memory_) == true && memory.memory_ == hardware.cpu_model.Reg_setting[x].memory_)
                {
                    publice_maduls_confiq_variable.chap_function.Add(LookupString(6854) + memory.memory_ + LookupString(6912));
                }

                x++;
            }

            // Every register of every module is compared, so a CPU register name reused in a
            // module is reported here. The message holds the module index and name between the
            // strings with ids 6966 and 7008.
            int madul_x = 0;

            while (madul_x < hardware.list_maduls.Count)
            {
                int reg_x = 0;

                while (reg_x < hardware.list_maduls[madul_x].Reg_setting.Count)
                {
                    if (memory.chek_valid_range(memory.memory_) == true && memory.memory_ == hardware.list_maduls[madul_x].Reg_setting[reg_x].memory_)
                    {
                        publice_maduls_confiq_variable.chap_function.Add(string.Concat(new string[] { LookupString(6854), memory.memory_, LookupString(6966), madul_x.ToString(), hardware.list_maduls[madul_x].name, LookupString(7008) }));
                    }

                    reg_x++;
                }

                madul_x++;
            }
        }

        /// <summary>
        /// Writes a length-prefixed text field: the high byte and then the low byte of the UTF-8
        /// byte count, then the bytes. A 300-byte text gives the prefix 0x01 0x2C.
        /// </summary>
        private static void add_cpu_text_bytes(string text)
        {
            byte[] text_bytes = get_text_encoding().GetBytes(text);

            vars_main.cpu_confiq.Add((byte)((text_bytes.Length & 65280) >> 8));
            vars_main.cpu_confiq.Add((byte)(text_bytes.Length & 255));
            vars_main.cpu_confiq.AddRange(text_bytes);
        }

        /// <summary>
        /// Splits address into parts wherever a character equals the string with id 1932. A group
        /// ends at a separator or at the last character; at the last character the group runs to
        /// the end, so the final group keeps its last character. Each group fills the next entry of
        /// the caller's array.
        /// </summary>
        private static void split_address(string address, string[] parts)
        {
            int part_index = 0;
            int part_start = 0;
            int x = 0;

            while (x < address.Length)
            {
                if (address.Substring(x, 1) == LookupString(1932) || x == address.Length - 1)
                {
                    parts[part_index] = address.Substring(part_start, x - part_start);

                    if (x == address.Length - 1)
                    {
                        parts[part_index] = address.Substring(part_start, address.Length - part_start);
                    }

                    part_index++;
                    part_start = x + 1;
                }

                x++;
            }
        }

        /// <summary>
        /// Adds one byte for each of the first four parts. The byte cast keeps only the low eight
        /// bits, so 256 becomes 0, and a part that does not parse adds no byte.
        /// </summary>
        private static void add_address_bytes(string[] parts)
        {
            int x = 0;

            while (x < 4)
            {
                int part_number = 0;

                if (int.TryParse(parts[x], out part_number) == true)
                {
                    vars_main.cpu_confiq.Add((byte)part_number);
                }

                x++;
            }
        }

        public void compile_cpu()
        {
            int x = 0;

            // The byte list and the CPU message list are both cleared, so the messages reflect
            // only this run.
            vars_main.cpu_confiq.Clear();
            publice_cpu_confiq_variable.chap_function.Clear();

            if (hardware.cpu_model.ethernet_have == true)
            {
                vars_main.cpu_confiq.Add((byte)1);

                // One array serves all three addresses; each split overwrites the entries it
                // reaches.
                string[] address_parts = new string[4];

                split_address(hardware.cpu_model.ethernet_ip, address_parts);
                add_address_bytes(address_parts);

                split_address(hardware.cpu_model.ethernet_subnetmasck, address_parts);
                add_address_bytes(address_parts);

                split_address(hardware.cpu_model.ethernet_gateway, address_parts);
                add_address_bytes(address_parts);

                add_cpu_text_bytes(hardware.cpu_model.ethernet_open_ftp_password);
            }
            else
            {
                vars_main.cpu_confiq.Add((byte)0);
            }

            if (hardware.cpu_model.wifi_have == true)
            {
                vars_main.cpu_confiq.Add((byte)1);

                add_cpu_text_bytes(hardware.cpu_model.wifi_celint_connect_name);
                add_cpu_text_bytes(hardware.cpu_model.wifi_celint_connect_password);
            }
            else
            {
                vars_main.cpu_confiq.Add((byte)0);
            }

            x = 0;

            while (x < hardware.cpu_model.Reg_setting.Count)
            {
                // Passing x lets get_byte_cpu skip the register itself in its duplicate check.
                get_byte_cpu(hardware.cpu_model.Reg_setting[x], x);

                x++;
            }
        }

        /// <summary>
        /// Reads the four bytes after index, moving index forward before each read, and joins their
        /// decimal forms with the string with id 1932. On return index sits on the fourth byte; for
        /// example, index 0 on entry reads bytes 1 to 4 and leaves index at 4.
        /// </summary>
        private static string read_address(ref int index)
        {
            string address = "";

            int x = 0;

            while (x < 4)
            {
                index++;

                address = address + vars_main.cpu_confiq[index].ToString();

                if (x < 3)
                {
                    address = address + LookupString(1932);
                }

                x++;
            }

            return address;
        }

        /// <summary>
        /// Decodes one register record into data_memory.memory_ and returns the position of the
        /// record's last byte. On entry index points at the type byte. Text and empty types read a
        /// two-byte length at index+1 and the text after it. Word, hex, binary, int and float read
        /// four bytes at index+1. Any other type is a register name. For example, an int record
        /// whose type byte is at 10 reads bytes 11 to 14 and returns 14.
        /// </summary>
        private static int decode_memory_value(byte[] data_, int index, Memory_hardware_information data_memory, bool case_whole_hex)
        {
            int type_number = data_[index];
            // This is read before the type is known and is the final value only for register
            // records, which end on the number's low byte after index + 2. For other types,
            // memory_ is overwritten below.
            int value_number = data_[index + 1] << 8 | data_[index + 2];

            index = index + 2;

            string type_text = reg_mb_select.get_string_reg(type_number);

            data_memory.memory_ = type_text;
            data_memory.memory_ = data_memory.memory_ + value_number.ToString();

            if (type_text == LookupString(4380))
            {
                // Stepping back one puts index on the first length byte, just after the type byte.
                index--;

                int text_length = data_[index] << 8;
                text_length |= data_[index + 1];

                data_memory.memory_ = get_text_encoding().GetString(data_, index + 2, text_length);

                // This leaves index on the last text byte. With the type at 10 and length 3, the
                // length bytes are 11 and 12, the text is 13 to 15, and index ends at 15.
                index = index + text_length + 1;
            }
            else if (type_text == LookupString(4388))
            {
                // index - 1 is the byte right after the type; adding 2 to index leaves it on the
                // fourth value byte.
                uint word_number = BitConverter.ToUInt32(data_, index - 1);

                data_memory.memory_ = word_number.ToString();

                index = index + 2;
            }
            else if (type_text == LookupString(4412))
            {
                uint hex_number = BitConverter.ToUInt32(data_, index - 1);

                if (case_whole_hex == true)
                {
                    data_memory.memory_ = change_text_case(LookupString(6380) + Convert.ToString(hex_number, 16));
                }
                else
                {
                    data_memory.memory_ = LookupString(6380) + change_text_case(Convert.ToString(hex_number, 16));
                }

                index = index + 2;
            }
            else if (type_text == LookupString(4420))
            {
                uint bin_number = BitConverter.ToUInt32(data_, index - 1);

                // Binary text gets the prefix with id 6732 and the digits without leading zeros.
                data_memory.memory_ = LookupString(6732) + Convert.ToString(bin_number, 2);

                index = index + 2;
            }
            else if (type_text == LookupString(4396))
            {
                int int_number = BitConverter.ToInt32(data_, index - 1);

                data_memory.memory_ = int_number.ToString();

                index = index + 2;
            }
            else if (type_text == LookupString(4404))
            {
                float float_number = BitConverter.ToSingle(data_, index - 1);

                // float.ToString uses the current culture, as does float.TryParse when compiling.
                data_memory.memory_ = float_number.ToString();

                index = index + 2;
            }
            else if (type_text == "")
            {
                index--;

                int text_length = data_[index] << 8;
                text_length |= data_[index + 1];

                data_memory.memory_ = get_text_encoding().GetString(data_, index + 2, text_length);

                index = index + text_length + 1;
            }

            return index;
        }

        /// <summary>
        /// Rebuilds cpu_model from vars_main.cpu_confiq. The model is first replaced by a fresh
        /// object for the same model number, keeping only the hardware serial number, so settings
        /// missing from the bytes return to that object's values. An empty byte list stops right
        /// after this reset. index starts at -1 so the first increment reads position 0.
        /// </summary>
        public void decompile_cpu(bool upload)
        {
            int index = -1;

            byte[] serial_number = hardware.cpu_model.serial_number_hardwer;

            hardware.cpu_model = hardware.get_hardware_cpu_object(hardware.cpu_model.cpu_model_number);
            hardware.cpu_model.serial_number_hardwer = serial_number;

            // data_ copies the list into an array because decode_memory_value and
            // Encoding.GetString take byte arrays.
            byte[] data_ = new byte[vars_main.cpu_confiq.Count];

            if (vars_main.cpu_confiq.Count == 0)
            {
                return;
            }

            int x = 0;

            while (x < vars_main.cpu_confiq.Count)
            {
                data_[x] = vars_main.cpu_confiq[x];
                x++;
            }

            index++;

            // A zero flag means no address or password bytes follow. Index stays on the flag, and
            // the next increment reaches the wifi flag.
            if (vars_main.cpu_confiq[index] == 1) // ethernet connfic is exisit
            {
                hardware.cpu_model.ethernet_ip = "";
                hardware.cpu_model.ethernet_ip = read_address(ref index);

                hardware.cpu_model.ethernet_subnetmasck = "";
                hardware.cpu_model.ethernet_subnetmasck = read_address(ref index);

                hardware.cpu_model.ethernet_gateway = "";
                hardware.cpu_model.ethernet_gateway = read_address(ref index);

                // The two bytes after the gateway hold the password length, and the text starts at
                // the byte after them.
                index++;
                int password_length = vars_main.cpu_confiq[index];
                index++;
                password_length |= vars_main.cpu_confiq[index];
                index++;

                hardware.cpu_model.ethernet_open_ftp_password = get_text_encoding().GetString(data_, index, password_length);

                // This leaves index on the last password byte.
                index = index + password_length - 1;
            }

            index++;

            // wifi setting
            if (vars_main.cpu_confiq[index] == 1)
            {
                // After reading the length, index sits on its second byte, so the text starts at
                // index + 1 and index + text_length is its last byte.
                index++;
                int text_length = vars_main.cpu_confiq[index];
                index++;
                text_length |= vars_main.cpu_confiq[index];

                hardware.cpu_model.wifi_celint_connect_name = get_text_encoding().GetString(data_, index + 1, text_length);

                index = index + text_length;

                index++;
                text_length = vars_main.cpu_confiq[index];
                index++;
                text_length |= vars_main.cpu_confiq[index];

                hardware.cpu_model.wifi_celint_connect_password = get_text_encoding().GetString(data_, index + 1, text_length);

                index = index + text_length;
            }

            // For each register, the first increment reaches the flags byte and the second the
            // type byte, where decode_memory_value expects index. The register count comes from
            // the fresh cpu_model, not from the bytes, so the list must hold exactly one record
            // per register of that model.
            int y = 0;

            while (y < hardware.cpu_model.Reg_setting.Count)
            {
                index++;
                index++;

                index = decode_memory_value(data_, index, hardware.cpu_model.Reg_setting[y], false);

                y++;
            }
        }

        /// <summary>
        /// Appends one module byte and counts it in index_byte_compile. The flags byte and the
        /// register type byte are added directly and are not counted here.
        /// </summary>
        private void add_madul_byte(byte value)
        {
            index_byte_compile++;
            vars_main.madul_confiq.Add(value);
        }

        private void add_madul_bytes(byte[] values)
        {
            int x = 0;

            while (x < values.Length)
            {
                add_madul_byte(values[x]);
                x++;
            }
        }

        /// <summary>
        /// Writes one module register record to vars_main.madul_confiq, using the same layout and
        /// branch order as get_byte_cpu so that decode_memory_value reads both. memory_number is
        /// the register's position in its module and madul_index the module's position in
        /// hardware.list_maduls. Both appear in messages and are used to skip the register itself
        /// when looking for duplicates.
        /// </summary>
        public void get_byte_madul(Memory_hardware_information memory, int memory_number, int madul_index)
        {
            bool register_value = false;

            string memory_text = memory.memory_;

            if (memory_text == null)
            {
                memory_text = "";
            }

            string value_text = "";
            string prefix_text = "";

            if (memory_text.Length > 2)
            {
                value_text = memory_text.Substring(2);
                prefix_text = memory_text.Substring(0, 2);
            }

            int text_index = Array.IndexOf(memory.valid, LookupString(4380));
            int word_index = Array.IndexOf(memory.valid, LookupString(4388));
            int hex_index = Array.IndexOf(memory.valid, LookupString(4412));
            int bin_index = Array.IndexOf(memory.valid, LookupString(4420));
            int int_index = Array.IndexOf(memory.valid, LookupString(4396));
            int float_index = Array.IndexOf(memory.valid, LookupString(4404));

            byte flags = 0;

            if (memory.type_memory == LookupString(6740))
            {
                flags |= 0;
            }
            else if (memory.type_memory == LookupString(6756))
            {
                flags |= 16;
            }
            else if (memory.type_memory == LookupString(6768))
            {
                flags |= 32;
            }

            flags |= (byte)(memory.total_byte_read_write & 15);

            vars_main.madul_confiq.Add(flags);

            int number = 0;
            float float_number = 0;

            // Text records write their length prefix and bytes here directly, because
            // add_cpu_text_bytes writes to the CPU list.
            if (text_index >= 0 || memory.chek_valid_range(memory_text) == false)
            {
                add_madul_byte((byte)reg_mb_select.byte_genrate(LookupString(4380)));

                byte[] text_bytes = get_text_encoding().GetBytes(memory_text);

                add_madul_byte((byte)((text_bytes.Length & 65280) >> 8));
                add_madul_byte((byte)(text_bytes.Length & 255));
                add_madul_bytes(text_bytes);
            }
            else if (word_index >= 0 && int.TryParse(memory_text, out number) == true && number >= 0)
            {
                add_madul_byte((byte)reg_mb_select.byte_genrate(LookupString(4388)));
                add_madul_bytes(BitConverter.GetBytes((uint)number));
            }
            else if (hex_index >= 0 && change_text_case(prefix_text) == LookupString(6380) && int.TryParse(value_text, NumberStyles.HexNumber, null, out number) == true)
            {
                add_madul_byte((byte)reg_mb_select.byte_genrate(LookupString(4412)));
                add_madul_bytes(BitConverter.GetBytes((uint)number));
            }
            else if (bin_index >= 0 && change_text_case(prefix_text) == LookupString(6388) && fun_tools.check_string_bin(value_text) == true)
            {
                add_madul_byte((byte)reg_mb_select.byte_genrate(LookupString(4420)));
                add_madul_bytes(BitConverter.GetBytes(Convert.ToUInt32(value_text, 2)));
            }
            else if (int_index >= 0 && int.TryParse(memory_text, out number) == true)
            {
                add_madul_byte((byte)reg_mb_select.byte_genrate(LookupString(4396)));
                add_madul_bytes(BitConverter.GetBytes(number));
            }
            else if (float_index >= 0 && float.TryParse(memory_text, out float_number) == true)
            {
                add_madul_byte((byte)reg_mb_select.byte_genrate(LookupString(4404)));
                add_madul_bytes(BitConverter.GetBytes(float_number));
            }
            else
            {
                // The counter is advanced once here, and the type byte is then added without
                // add_madul_byte.
                register_value = true;

                index_byte_compile++;

                string register_number_text = memory_text.Substring(1, memory_text.Length - 1);
                string register_text = change_text_case(memory_text);
                string register_type_text = register_text.Substring(0, 1);
                int register_number = 0;

                if (memory_text.Length > 2 && int.TryParse(register_text.Substring(1, 1), out register_number) == false)
                {
                    register_number_text = memory_text.Substring(2, memory_text.Length - 2);
                    register_type_text = register_text.Substring(0, 2);
                }

                vars_main.madul_confiq.Add((byte)reg_mb_select.byte_genrate(register_type_text));

                if (int.TryParse(register_number_text, out register_number) == true)
                {
                    byte high_byte = (byte)(register_number >> 8);

                    add_madul_byte(high_byte);
                    add_madul_byte((byte)(register_number & 255));
                }
            }

            // Each message added to chap_function is paired with a madul_number entry holding the
            // module index, so both lists grow together; compile_madul clears them together.
            if (memory.chek_valid_range(memory.memory_) == false)
            {
                publice_maduls_confiq_variable.chap_function.Add(string.Concat(new string[] { LookupString(7032), memory.memory_, LookupString(7126), madul_index.ToString(), hardware.list_maduls[madul_index].name, LookupString(7164) }));
                publice_maduls_confiq_variable.madul_number.Add(madul_index);
            }

            if (register_value == false)
            {
                return;
            }

            // Any CPU register with the same name is reported against this module.
            int x = 0;

            while (x < hardware.cpu_model.Reg_setting.Count)
            {
                if (memory.chek_valid_range(memory.memory_) == true && memory.memory_ == hardware.cpu_model.Reg_setting[x].memory_)
                {
                    publice_maduls_confiq_variable.chap_function.Add(LookupString(6854) + memory.memory_ + LookupString(7170));
                    publice_maduls_confiq_variable.madul_number.Add(madul_index);
                }

                x++;
            }

            // Module registers are compared forward only: from this register within its own
            // module, then every register of later modules, skipping the register itself. A pair
            // of equal names is therefore reported once, by the first of the two. The message
            // names the current module, not the one holding the match.
            int madul_x = madul_index;

            while (madul_x < hardware.list_maduls.Count)
            {
                int reg_x = 0;

                if (madul_x == madul_index)
                {
                    reg_x = memory_number;
                }

                while (reg_x < hardware.list_maduls[madul_x].Reg_setting.Count)
                {
                    if ((memory_number != reg_x || madul_index != madul_x) && memory.chek_valid_range(memory.memory_) == true && memory.memory_ == hardware.list_maduls[madul_x].Reg_setting[reg_x].memory_)
                    {
                        publice_maduls_confiq_variable.chap_function.Add(string.Concat(new string[] { LookupString(6854), memory.memory_, LookupString(6966), madul_index.ToString(), hardware.list_maduls[madul_index].name, LookupString(7222) }));
                        publice_maduls_confiq_variable.madul_number.Add(madul_index);
                    }

                    reg_x++;
                }

                madul_x++;
            }
        }

        /// <summary>
        /// this fun create byte fo all madul;
        /// </summary>
        public void compile_madul()
        {
            // Rebuilds vars_main.madul_confiq. For each module in list order it writes the model
            // number as one byte, followed by one record per register. The byte cast keeps only
            // the low eight bits of the model number, so 300 becomes 44. The counter and both
            // message lists are reset first.
            int x = 0;
            int y = 0;

            index_byte_compile = 0;

            vars_main.madul_confiq.Clear();
            publice_maduls_confiq_variable.chap_function.Clear();
            publice_maduls_confiq_variable.madul_number.Clear();

            x = 0;

            while (x < hardware.list_maduls.Count)
            {
                int madul_model = hardware.list_maduls[x].madul_model_number;

                vars_main.madul_confiq.Add((byte)madul_model);

                // Other model numbers get only their model byte, with no register records after
                // it.
                if (madul_model >= 0 && madul_model <= 19)
                {
                    y = 0;

                    while (y < hardware.list_maduls[x].Reg_setting.Count)
                    {
                        get_byte_madul(hardware.list_maduls[x].Reg_setting[y], y, x);
                        y++;
                    }
                }

                x++;
            }
        }

        /// <summary>
        /// Rebuilds hardware.list_maduls from vars_main.madul_confiq by walking model bytes, each
        /// followed by that model's register records, until the last byte. The register count comes
        /// from the object get_hardware_madul_object creates for the model. Decoded values go into
        /// a temporary list first, then are copied by text into fresh objects that replace the
        /// module list.
        /// </summary>
        public void decompile_madul(bool upload)
        {
            int x = 0;
            int y = 0;

            List<hardware_inf_madul> list = new List<hardware_inf_madul>();

            int index = -1;

            byte[] data_ = new byte[vars_main.madul_confiq.Count];

            x = 0;

            while (x < vars_main.madul_confiq.Count)
            {
                data_[x] = vars_main.madul_confiq[x];
                x++;
            }

            // The loop ends once index sits on the last byte. Each pass reads one model byte, then
            // the records for that model's registers.
            while (index < vars_main.madul_confiq.Count - 1)
            {
                index++;

                list.Add((hardware_inf_madul)hardware.get_hardware_madul_object(vars_main.madul_confiq[index]));

                y = 0;

                while (y < list[list.Count - 1].Reg_setting.Count)
                {
                    index++;
                    index++;

                    index = decode_memory_value(data_, index, list[list.Count - 1].Reg_setting[y], true);

                    y++;
                }
            }

            // The old module list is cleared only after all bytes have been decoded.
            hardware.list_maduls.Clear();

            x = 0;

            while (x < list.Count)
            {
                // Only the model number and each register's memory_ text are copied to the new
                // objects; any other state of the decoded objects is dropped.
                hardware.list_maduls.Add((hardware_inf_madul)hardware.get_hardware_madul_object(list[x].madul_model_number));
                hardware.list_maduls[x].madul_model_number = list[x].madul_model_number;

                y = 0;

                while (y < hardware.list_maduls[x].Reg_setting.Count)
                {
                    hardware.list_maduls[x].Reg_setting[y].memory_ = list[x].Reg_setting[y].memory_;
                    y++;
                }

                x++;
            }
        }
    }
}
