/*
 * Menu handlers for the main window: exporting and importing the hardware configuration, importing
 * ladder pages, deleting a selection, find and replace, and jumping to a network number. Files are
 * encoded with fun_tools, then given a trailer that ends in two marker bytes, a four-byte
 * big-endian byte sum and a two-byte CRC, and import checks that trailer before decoding. After an
 * import, the decoded data goes into vars_main or proj_data, and the same chain of loading_*
 * refresh calls rebuilds the views.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;

namespace Privitia
{
    using ResourceStrings = global::ResourceStrings.ResourceStrings;
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Builds a hardware file from the current project. The CPU bytes come first, then the
        /// module bytes, and the combined list is encoded. The trailer is 12 bytes: the two counts,
        /// the markers 72 and 68, the sum and the CRC. The sum and CRC cover only the encoded
        /// bytes, not the trailer, which is the range cilick_hardware_information_import rechecks.
        /// </summary>
        private void cilick_hardware_information_export(string event_sorce)
        {
            // The project data is passed on and both compile calls run before cpu_confiq and
            // madul_confiq are read below, so the lists reflect the current project.
            SetProjectData(proj_data);
            compil_and_decompile_hardware compiler = new compil_and_decompile_hardware();
            CompileCpu(compiler);
            CompileModule(compiler);

            List<byte> raw_data = new List<byte>();
            for (int i = 0; i < vars_main.cpu_confiq.Count; i++)
            {
                raw_data.Add(vars_main.cpu_confiq[i]);
            }
            for (int i = 0; i < vars_main.madul_confiq.Count; i++)
            {
                raw_data.Add(vars_main.madul_confiq[i]);
            }

            List<byte> coded_data = fun_tools.coding_date(raw_data);
            // The CRC starts at 0xFFFF, the same seed both import handlers use, so a file that is
            // unchanged verifies.
            int crc = 0xFFFF;
            int sum = 0;
            for (int i = 0; i < coded_data.Count; i++)
            {
                sum += coded_data[i];
                crc = fun_tools.flash_CRC(coded_data[i], crc);
            }

            // Each count is stored in two big-endian bytes and keeps only its low 16 bits. For
            // example, 300 is written as 0x01, 0x2C.
            coded_data.Add((byte)((vars_main.cpu_confiq.Count >> 8) & 0xFF));
            coded_data.Add((byte)(vars_main.cpu_confiq.Count & 0xFF));
            coded_data.Add((byte)((vars_main.madul_confiq.Count >> 8) & 0xFF));
            coded_data.Add((byte)(vars_main.madul_confiq.Count & 0xFF));
            coded_data.Add((byte)72);
            coded_data.Add((byte)68);
            // The sum is written big-endian. For example, a sum of 0x00012345 becomes the bytes 00
            // 01 23 45.
            coded_data.Add((byte)((sum >> 24) & 0xFF));
            coded_data.Add((byte)((sum >> 16) & 0xFF));
            coded_data.Add((byte)((sum >> 8) & 0xFF));
            coded_data.Add((byte)(sum & 0xFF));
            coded_data.Add((byte)((crc >> 8) & 0xFF));
            coded_data.Add((byte)(crc & 0xFF));

            System.Windows.Forms.SaveFileDialog save_dialog = new System.Windows.Forms.SaveFileDialog();
            string extension = ResourceStrings.GetString(65400);
            save_dialog.Filter = string.Concat(ResourceStrings.GetString(65368), extension, ResourceStrings.GetString(65388), extension);
            save_dialog.DefaultExt = extension;
            // If the dialog is cancelled, nothing is written. The encoding work above has already
            // been done by then.
            if (save_dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            try
            {
                byte[] file_data = coded_data.ToArray();
                File.WriteAllBytes(save_dialog.FileName, file_data);
            }
            catch
            {
                MessageBox.Show(ResourceStrings.GetString(63584));
            }
        }

        /// <summary>
        /// Replaces the project pages with pages decoded from a file. This file has an 8-byte
        /// trailer with markers 76 and 68, a sum and a CRC, but no counts.
        /// </summary>
        private void cilick_lader_pages_import(string event_sorce)
        {
            System.Windows.Forms.OpenFileDialog open_dialog = new System.Windows.Forms.OpenFileDialog();
            string extension = ResourceStrings.GetString(65350);
            open_dialog.Filter = string.Concat(ResourceStrings.GetString(65368), extension, ResourceStrings.GetString(65388), extension);
            open_dialog.FileName = string.Empty;
            if (open_dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            try
            {
                byte[] file_data = File.ReadAllBytes(open_dialog.FileName);
                int crc = 0xFFFF;
                int sum = 0;
                List<byte> coded_data = new List<byte>();
                // Only the bytes before the 8-byte trailer are summed, run through the CRC and
                // kept for decoding.
                for (int i = 0; i < file_data.Length - 8; i++)
                {
                    coded_data.Add(file_data[i]);
                    sum += file_data[i];
                    crc = fun_tools.flash_CRC(file_data[i], crc);
                }

                int length = file_data.Length;
                // If the file is shorter than 8 bytes, indexing length - 8 throws, and the catch
                // below shows its message.
                bool valid = 76 == file_data[length - 8]
                    && 68 == file_data[length - 7]
                    && (byte)((sum >> 24) & 0xFF) == file_data[length - 6]
                    && (byte)((sum >> 16) & 0xFF) == file_data[length - 5]
                    && (byte)((sum >> 8) & 0xFF) == file_data[length - 4]
                    && (byte)(sum & 0xFF) == file_data[length - 3]
                    && (byte)((crc >> 8) & 0xFF) == file_data[length - 2]
                    && (byte)(crc & 0xFF) == file_data[length - 1];

                if (!valid)
                {
                    MessageBox.Show(ResourceStrings.GetString(61112));
                    return;
                }

                List<byte> decoded_data = fun_tools.decode_data(coded_data);
                byte[] decompile_buffer = new byte[decoded_data.Count + 10000];
                decoded_data.CopyTo(decompile_buffer);
                decompilee.byte_decompile = decompile_buffer;

                decompilee decompiler = new decompilee();
                decompiler.total_decompile_byte = decoded_data.Count;
                DecompileProject(decompiler);
                proj_data.pages_project = decompiler.proj_data.pages_project;

                number_network_update(true);
                loading_data_laderelement(true, true);
                loading_scrolbar();
                loading_project_button_tree();
                loading_hardware_list();
            }
            catch
            {
                MessageBox.Show(ResourceStrings.GetString(65418));
            }
        }

        /// <summary>
        /// Loads CPU and module configuration bytes from a file written by
        /// cilick_hardware_information_export and rebuilds the hardware views. Unlike the page
        /// import, a failure to read the file is not caught here.
        /// </summary>
        private void cilick_hardware_information_import(string event_sorce)
        {
            System.Windows.Forms.OpenFileDialog open_dialog = new System.Windows.Forms.OpenFileDialog();
            string extension = ResourceStrings.GetString(65400);
            open_dialog.Filter = string.Concat(ResourceStrings.GetString(65368), extension, ResourceStrings.GetString(65388), extension);
            open_dialog.FileName = string.Empty;
            if (open_dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            byte[] file_data = File.ReadAllBytes(open_dialog.FileName);
            int crc = 0xFFFF;
            int sum = 0;
            List<byte> coded_data = new List<byte>();
            // If the file has fewer than 12 bytes, the bound is negative and the loop does not
            // run. The length check below then rejects the file.
            for (int i = 0; i < file_data.Length - 12; i++)
            {
                coded_data.Add(file_data[i]);
                sum += file_data[i];
                crc = fun_tools.flash_CRC(file_data[i], crc);
            }

            int length = file_data.Length;
            int cpu_count = 0;
            int madul_count = 0;
            bool valid = length >= 12;
            if (valid)
            {
                // This reverses the export encoding. For example, bytes 0x01 and 0x2C give (1 <<
                // 8) | 44 = 300.
                cpu_count = (file_data[length - 12] << 8) | file_data[length - 11];
                madul_count = (file_data[length - 10] << 8) | file_data[length - 9];
                valid = 72 == file_data[length - 8]
                    && 68 == file_data[length - 7]
                    && (byte)((sum >> 24) & 0xFF) == file_data[length - 6]
                    && (byte)((sum >> 16) & 0xFF) == file_data[length - 5]
                    && (byte)((sum >> 8) & 0xFF) == file_data[length - 4]
                    && (byte)(sum & 0xFF) == file_data[length - 3]
                    && (byte)((crc >> 8) & 0xFF) == file_data[length - 2]
                    && (byte)(crc & 0xFF) == file_data[length - 1];
            }

            if (!valid)
            {
                MessageBox.Show(ResourceStrings.GetString(61112));
                return;
            }

            List<byte> decoded_data = fun_tools.decode_data(coded_data);

            // The counts come from the file itself, so the code checks that both fit in the
            // decoded data before indexing. If they do not, the file is refused before any
            // configuration list is cleared.
            if (decoded_data == null || cpu_count + madul_count > decoded_data.Count)
            {
                MessageBox.Show(ResourceStrings.GetString(61112));
                return;
            }

            vars_main.cpu_confiq.Clear();
            for (int i = 0; i < cpu_count; i++)
            {
                vars_main.cpu_confiq.Add(decoded_data[i]);
            }
            vars_main.madul_confiq.Clear();
            for (int i = 0; i < madul_count; i++)
            {
                // Module bytes start right after the CPU bytes. This matches the order in which
                // the export appended them.
                vars_main.madul_confiq.Add(decoded_data[i + cpu_count]);
            }

            compil_and_decompile_hardware decompiler = new compil_and_decompile_hardware();
            decompiler.decompile_madul(false);
            DecompileCpu(decompiler, false);
            CreateCpuList();
            UpdateHeadersInformation();
            hardware.creat_list_madul();
            number_network_update(true);
            loading_data_laderelement(true, true);
            loading_scrolbar();
            loading_project_button_tree();
            loading_hardware_list();
        }

        private void cilick_Delete(string event_sorce)
        {
            // Selected cells are deleted first, then selected rows.
            delet_cells_select();
            delet_rows_select();
        }

        private void cilick_Replace(string event_sorce)
        {
            // Replace is allowed only when the program is not running online and simulation is
            // off. Otherwise only a message is shown.
            bool can_edit = !data_shared_program.online_run && !IsSimulationEnabled();
            if (can_edit)
            {
                // An undo entry is recorded for the rows of the selected page before the dialog
                // can change them.
                fun_tools.add_control_z(proj_data, 0, proj_data.pages_project[proj_data.page_selected].rows_page.Count, 0, 1);
                SetFindReplaceIndexItem(1);
                // The dialog gets a clone through its static proj_data, so edits do not touch the
                // live project directly.
                find_replace.proj_data = fun_tools.project_clon(proj_data);
                SetProjectData(proj_data);
                find_replace replace_window = new find_replace();
                replace_window.Owner = this;
                replace_window.ShowDialog();
                // After the modal dialog closes, whatever project data_shared_program holds
                // becomes the current project.
                proj_data = data_shared_program.proj_data;
                loading_data_laderelement(true, true);
            }
            else
            {
                MessageBox.Show(ResourceStrings.GetString(65460));
            }
        }

        /// <summary>
        /// Asks for a network number and selects the first row on the selected page whose
        /// networknumber matches. The view is redrawn even when no row matches.
        /// </summary>
        private void cilick_Go_line(string event_sorce)
        {
            int line_number = 0;
            input_value vvod = new input_value();
            vvod.massage_disp = Go_line.Header.ToString();
            vvod.Owner = this;
            vvod.ShowDialog();
            // The code continues only when the dialog returns button 1 and the first value parses
            // as an integer.
            if (vvod.number_button != 1 || !int.TryParse(vvod.value_s[0], out line_number))
                return;
            for (int i = 0; i < proj_data.pages_project[proj_data.page_selected].rows_page.Count; i++)
            {
                if (proj_data.pages_project[proj_data.page_selected].rows_page[i].networknumber == line_number)
                {
                    network_select(i);
                    // The scroll offset is the row index times the cell height, scaled by the zoom
                    // percent. For example, row 5 with height 40 at zoom 150 gives 5 × 40 × 1.5 =
                    // 300.
                    scrolbar_vertical_mainlader.Value = i * project_data.height_cell * (program_setting.zoom / 100d);
                    // Setting the loop index to the row count ends the search after the first
                    // match.
                    i = proj_data.pages_project[proj_data.page_selected].rows_page.Count;
                }
            }
            loading_data_laderelement(true, true);
        }
    }
}
