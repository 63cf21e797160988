/*
 * Serializes the project into byte_out and reads it back in the same order, so save_parametr and
 * open_parametr must keep their blocks in step. Each block, list and text carries a 4-byte
 * big-endian length, and texts are stored as UTF-8. save_parametr reads buffers that compilee and
 * the codec classes fill, so those must be compiled first; project_now does that. check_save
 * detects changes by comparing a fresh serialization with the bytes that save_parametr_check kept.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Privitia
{
    /// <summary>
    /// project file, version 0: MainWindow adds sum and crc after byte_out (get_byte_save) and checks them on open.
    /// byte_out = version byte, then blocks of [4-byte length][data]:
    /// ladder code, labels/descriptions, tags, hardware (series, cpu model, cpu and module config), password, status pages.
    /// open_parametr puts them back where MainWindow.open_file reads them (vars_main.buf, the label/tag tables,
    /// hardware, vars_main.pasword, proj_data.status_pages).
    /// </summary>
    public class save_and_open_ver0
    {
        /// <summary>
        /// Written as the first byte; open_parametr ignores any buffer whose first byte differs
        /// from it.
        /// </summary>
        public const byte version = 0;

        /// <summary>
        /// Filled by save_parametr. open_parametr reads from it, so the caller places the file's
        /// bytes here before opening.
        /// </summary>
        public List<byte> byte_out = new List<byte>();

        /// <summary>
        /// Read position in byte_out while opening; reset to 0 at each open_parametr.
        /// </summary>
        private int index_read = 0;

        // bytes of the last saved project, compared by check_save (auto save)
        private static List<byte> byte_saved = new List<byte>();

        public void save_parametr(project_data proj_data)
        {
            // Cleared so that a reused instance does not append to an earlier save.
            byte_out.Clear();
            byte_out.Add(version);

            // ladder code, as compile_ left it
            add_block(compilee.byte_compile, compilee.index_byte_compile);

            // labels and descriptions of the registers
            creat_byte_label_description_and_upside_down.creat_byte();
            // Only the first total_bytes bytes of the label buffer are written.
            add_block(creat_byte_label_description_and_upside_down.byte_label_description, creat_byte_label_description_and_upside_down.total_bytes);

            // tags
            tag_compil_decompil.creat_byte(proj_data);
            add_block(tag_compil_decompil.byte_tags, tag_compil_decompil.total_bytes);

            // hardware: plc series, cpu model, configuration bytes of the cpu and modules
            List<byte> hardware_bytes = new List<byte>();
            // The cast keeps only the low 8 bits of each value.
            hardware_bytes.Add((byte)hardware.cpu_model.plc_series);
            hardware_bytes.Add((byte)hardware.cpu_model.cpu_model_number);
            // Each configuration list is written with its own count, so read_list can separate the
            // two lists again.
            add_list(hardware_bytes, vars_main.cpu_confiq);
            add_list(hardware_bytes, vars_main.madul_confiq);
            add_block(hardware_bytes.ToArray(), hardware_bytes.Count);

            // password
            add_block(vars_main.pasword, vars_main.pasword.Length);

            // status pages
            List<byte> status_bytes = new List<byte>();
            // Each page is stored as: name text, then the memory count and texts, the value count
            // and texts, and the view_seting count and ints. For example, one page "P1" with
            // memory "D0", no values and view setting 2 takes 6 + 4 + 6 + 4 + 8 = 28 bytes after
            // the 4-byte page count.
            add_int(status_bytes, proj_data.status_pages.Count);
            for (int i = 0; i < proj_data.status_pages.Count; i++)
            {
                status_page page = proj_data.status_pages[i];
                add_text(status_bytes, page.name_page);
                add_int(status_bytes, page.memory.Count);
                for (int j = 0; j < page.memory.Count; j++)
                {
                    add_text(status_bytes, page.memory[j]);
                }
                add_int(status_bytes, page.value.Count);
                for (int j = 0; j < page.value.Count; j++)
                {
                    add_text(status_bytes, page.value[j]);
                }
                add_int(status_bytes, page.view_seting.Count);
                for (int j = 0; j < page.view_seting.Count; j++)
                {
                    add_int(status_bytes, page.view_seting[j]);
                }
            }
            add_block(status_bytes.ToArray(), status_bytes.Count);
        }

        public void open_parametr(project_data proj_data)
        {
            index_read = 0;
            // An empty buffer or a different version byte returns before any project state is
            // touched.
            if (byte_out.Count < 1 || byte_out[index_read] != version)
            {
                return;
            }
            index_read++;

            // ladder code: MainWindow.open_file decompiles vars_main.buf
            byte[] ladder = read_block();
            // The whole buffer is zeroed first, so bytes from a previously loaded, longer program
            // do not remain after the new code.
            Array.Clear(vars_main.buf, 0, vars_main.buf.Length);
            Array.Copy(ladder, vars_main.buf, ladder.Length);
            // Stores the ladder length in the length slot that number_lader_buf selects.
            vars_main.flash_read_write_lenght[vars_main.number_lader_buf] = ladder.Length;

            // labels and descriptions
            byte[] labels = read_block();
            // The memory list is rebuilt and its labels cleared before upside_down fills them from
            // the copied bytes.
            Memory_alluction.creat_memory_list();
            Memory_alluction.label_description_clear();
            Array.Copy(labels, creat_byte_label_description_and_upside_down.byte_label_description, labels.Length);
            creat_byte_label_description_and_upside_down.total_bytes = labels.Length;
            creat_byte_label_description_and_upside_down.upside_down();

            // tags
            byte[] tags = read_block();
            Array.Copy(tags, tag_compil_decompil.byte_tags, tags.Length);
            tag_compil_decompil.total_bytes = tags.Length;
            // The old tags are removed first, so the decoded tags replace them instead of being
            // added to them.
            proj_data.tags.Clear();
            tag_compil_decompil.upside_down(proj_data);

            // hardware: decompile_cpu / decompile_madul read these back
            byte[] hardware_bytes = read_block();
            // index walks hardware_bytes in the layout save_parametr wrote: series byte, model
            // byte, then two length-prefixed lists.
            int index = 0;
            hardware.plc_series = hardware_bytes[index++];
            hardware.cpu_model = hardware.get_hardware_cpu_object(hardware_bytes[index++]);
            vars_main.cpu_confiq = read_list(hardware_bytes, ref index);
            vars_main.madul_confiq = read_list(hardware_bytes, ref index);
            compil_and_decompile_hardware decompiler = new compil_and_decompile_hardware();
            decompiler.decompile_madul(false);
            decompiler.decompile_cpu(false);

            // password
            byte[] password = read_block();
            // Copies at most the password array's length. A longer block is cut off, and a shorter
            // one leaves the remaining old bytes in place.
            Array.Copy(password, vars_main.pasword, Math.Min(password.Length, vars_main.pasword.Length));

            // status pages
            byte[] status_bytes = read_block();
            // index restarts at 0 because status_bytes is its own array, separate from the
            // hardware block.
            index = 0;
            proj_data.status_pages.Clear();
            int total_pages = read_int(status_bytes, ref index);
            for (int i = 0; i < total_pages; i++)
            {
                status_page page = new status_page();
                page.name_page = read_text(status_bytes, ref index);
                int total = read_int(status_bytes, ref index);
                for (int j = 0; j < total; j++)
                {
                    page.memory.Add(read_text(status_bytes, ref index));
                }
                total = read_int(status_bytes, ref index);
                for (int j = 0; j < total; j++)
                {
                    page.value.Add(read_text(status_bytes, ref index));
                }
                total = read_int(status_bytes, ref index);
                for (int j = 0; j < total; j++)
                {
                    page.view_seting.Add(read_int(status_bytes, ref index));
                }
                proj_data.status_pages.Add(page);
            }
        }

        /// <summary>
        /// true when the project gives the same bytes as at the last save (nothing to auto save)
        /// </summary>
        public static bool check_save(project_data proj_data)
        {
            // project_now compiles and serializes with the same code a real save uses, so any
            // change to ladder, labels, tags, hardware, password or status pages changes the
            // bytes.
            save_and_open_ver0 now = project_now(proj_data);
            // A different length already means a change; otherwise the bytes are compared until
            // one differs.
            if (now.byte_out.Count != byte_saved.Count)
            {
                return false;
            }
            for (int i = 0; i < byte_saved.Count; i++)
            {
                if (now.byte_out[i] != byte_saved[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// the project as get_byte_save saves it: ladder and hardware compiled as compile_ compiles them (an edit compiles nothing)
        /// </summary>
        public static save_and_open_ver0 project_now(project_data proj_data)
        {
            // Both collections are emptied so that compile_ starts from nothing rather than from
            // what an earlier compile left.
            publice_massage_variable.chap_fanction_postion.Clear();
            publice_massage_variable.chap_function.Clear();
            compilee compil_pircrss = new compilee();
            compil_pircrss.proj_data = proj_data;
            compil_pircrss.compile_();
            compil_and_decompile_hardware cmpih = new compil_and_decompile_hardware();
            cmpih.compile_madul();
            cmpih.compile_cpu();
            save_and_open_ver0 now = new save_and_open_ver0();
            now.save_parametr(proj_data);
            return now;
        }

        /// <summary>
        /// keeps the bytes of the project as saved now, for check_save (get_byte_save and open_file have just compiled it)
        /// </summary>
        public static void save_parametr_check(project_data proj_data)
        {
            save_and_open_ver0 saved = new save_and_open_ver0();
            saved.save_parametr(proj_data);
            // byte_saved takes the new instance's list itself; that instance is not used again.
            byte_saved = saved.byte_out;
        }

        private void add_block(byte[] data, int length)
        {
            // The length goes first so read_block can take exactly that many bytes; a 3-byte block
            // becomes 00 00 00 03 followed by the 3 bytes.
            add_int(byte_out, length);
            for (int i = 0; i < length; i++)
            {
                byte_out.Add(data[i]);
            }
        }

        private byte[] read_block()
        {
            // Reads the 4-byte length at index_read, then the data after it, and moves index_read
            // past both so the next call reads the next block.
            byte[] data = byte_out.GetRange(index_read, 4).ToArray();
            int index = 0;
            int length = read_int(data, ref index);
            index_read += 4;
            data = byte_out.GetRange(index_read, length).ToArray();
            index_read += length;
            return data;
        }

        private static void add_int(List<byte> list, int value)
        {
            // Big-endian, most significant byte first: 300 is written as 00 00 01 2C.
            list.Add((byte)((value >> 24) & 0xff));
            list.Add((byte)((value >> 16) & 0xff));
            list.Add((byte)((value >> 8) & 0xff));
            list.Add((byte)(value & 0xff));
        }

        private static int read_int(byte[] data, ref int index)
        {
            // Reverses add_int: 00 00 01 2C gives 1 * 256 + 44 = 300.
            int value = data[index] << 24 | data[index + 1] << 16 | data[index + 2] << 8 | data[index + 3];
            index += 4;
            return value;
        }

        private static void add_list(List<byte> list, List<byte> values)
        {
            add_int(list, values.Count);
            list.AddRange(values);
        }

        private static List<byte> read_list(byte[] data, ref int index)
        {
            int length = read_int(data, ref index);
            List<byte> values = new List<byte>();
            for (int i = 0; i < length; i++)
            {
                // Copies the length bytes that follow the count, then moves index past them.
                values.Add(data[index + i]);
            }
            index += length;
            return values;
        }

        private static void add_text(List<byte> list, string text)
        {
            // A null text is stored as an empty string, so it reads back as "" and not as null.
            byte[] text_bytes = Encoding.UTF8.GetBytes(text == null ? "" : text);
            add_int(list, text_bytes.Length);
            list.AddRange(text_bytes);
        }

        private static string read_text(byte[] data, ref int index)
        {
            int length = read_int(data, ref index);
            // length counts UTF-8 bytes, not characters; "é", for example, takes 2 bytes.
            string text = Encoding.UTF8.GetString(data, index, length);
            index += length;
            return text;
        }
    }
}
