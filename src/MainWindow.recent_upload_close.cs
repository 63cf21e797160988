/*
 * Opens a recent file picked by clicking a label, reads a project back from a connected device,
 * and closes the current project. A recent file is only handed to open_file after passing the same
 * six-byte trailer check that get_byte_save writes, a byte sum followed by a CRC. Upload runs two
 * modal dialogs and rebuilds the project view only when the shared step_online value reports the
 * expected end step. Closing offers to save unsaved changes before switching back to the start
 * grid.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Security.Cryptography;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;
using System.Windows.Threading;


using System.IO;

namespace Privitia
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Only clicks whose source is a Label are handled. The label's Tag holds an index into the
        /// parallel recent_directory and recent_file_name arrays, whose entries are UTF-8 byte
        /// arrays.
        /// </summary>
        private void stak_recet_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Label Lsend = e.Source as Label;
            bool read = (Lsend != null);

            if (read)
            {
                int number = Convert.ToInt32(Lsend.Tag);

                bool folder_isread = Directory.Exists(Encoding.UTF8.GetString(program_setting.recent_directory[number]));

                if (folder_isread)
                {
                    // The full path is the directory, resource text 24010, the file name and
                    // resource text 61100 joined in that order. The same join is repeated below
                    // for the dialog's FileName.
                    bool file_isread = File.Exists(string.Concat(Encoding.UTF8.GetString(program_setting.recent_directory[number]), (string)get_resource_string(24010), Encoding.UTF8.GetString(program_setting.recent_file_name[number]), (string)get_resource_string(61100)));

                    if (file_isread)
                    {
                        // The dialog is never shown; only its FileName property is used, to hold
                        // the rebuilt path.
                        var File_ = new System.Windows.Forms.SaveFileDialog();

                        File_.FileName = string.Concat(Encoding.UTF8.GetString(program_setting.recent_directory[number]), ResourceStrings.ResourceStrings.GetString(24010), Encoding.UTF8.GetString(program_setting.recent_file_name[number]), (string)get_resource_string(61100));

                        SetProjectData(proj_data);

                        save_and_open_ver0 open_data = new save_and_open_ver0();
                        open_data.byte_out.Clear();

                        byte[] file_bytes = File.ReadAllBytes(File_.FileName);

                        int crc = 65535;
                        int sum = 0;

                        // Every byte except the last six goes into open_data and feeds the running
                        // sum and CRC. The last six bytes are the stored trailer.
                        for (int i = 0; i < file_bytes.Length - 6; i++)
                        {
                            open_data.byte_out.Add(file_bytes[i]);
                            sum += file_bytes[i];
                            crc = ComputeFlashCrc(file_bytes[i], crc);
                        }

                        // The trailer layout matches get_byte_save: four bytes of the sum, most
                        // significant first, then the low 16 bits of the CRC, high byte first. For
                        // a body of 1, 2, 3 the sum bytes are 0, 0, 0, 6. On a file shorter than
                        // six bytes the loop above runs zero times, and the length test fails
                        // before any trailer index is read.
                        bool check_ok = file_bytes.Length >= 6
                            && (byte)(sum >> 24 & 255) == file_bytes[file_bytes.Length - 6]
                            && (byte)(sum >> 16 & 255) == file_bytes[file_bytes.Length - 5]
                            && (byte)(sum >> 8 & 255) == file_bytes[file_bytes.Length - 4]
                            && (byte)(sum & 255) == file_bytes[file_bytes.Length - 3]
                            && (byte)(crc >> 8 & 255) == file_bytes[file_bytes.Length - 2]
                            && (byte)(crc & 255) == file_bytes[file_bytes.Length - 1];

                        if (check_ok)
                        {
                            open_file(open_data, File_.FileName);
                        }
                        else
                        {
                            MessageBox.Show((string)get_resource_string(61112));
                        }
                    }
                    else
                    {
                        // The entry is removed at the same index from both arrays, so names and
                        // directories stay paired.
                        RemoveByteArrayAt(program_setting.recent_file_name, Convert.ToInt32(Convert.ToString(Lsend.Tag)));
                        RemoveByteArrayAt(program_setting.recent_directory, Convert.ToInt32(Convert.ToString(Lsend.Tag)));

                        MessageBox.Show(ResourceStrings.ResourceStrings.GetString(63256), ResourceStrings.ResourceStrings.GetString(1488));
                    }
                }
                else
                {
                    RemoveByteArrayAt(program_setting.recent_file_name, Convert.ToInt32(Convert.ToString(Lsend.Tag)));
                    RemoveByteArrayAt(program_setting.recent_directory, Convert.ToInt32(Convert.ToString(Lsend.Tag)));

                    MessageBox.Show((string)get_resource_string(63316), (string)get_resource_string(1488));
                }

                // Runs after every branch, including a failed trailer check.
                loding_recent_file ();
            }

            // Runs on every click, even when the click did not land on a label.
            menu_icons_visibil_update();
        }

        public void reset_project ()
        {
            // Only the selected page index is reset; other project data is left untouched.
            proj_data.page_selected = 0;
        }

        public void upload()
        {
            ResetAllPlc(proj_data, true);
            // step_online is static and shared with the progress dialog. Clearing it first stops a
            // value left from an earlier run from passing the end-step check below.
            upload_download_disp.step_online = "";

            start_communaction start_communaction_ = new start_communaction();
            start_communaction_.Owner = this;
            start_communaction_.ShowDialog();

            upload_download_disp upload_download_disp_ = new upload_download_disp();
            // type_communaction is static, so it is set through the type rather than through the
            // new instance.
            upload_download_disp.type_communaction = (string)get_resource_string(12704);

            if (start_communaction.is_open)
            {
                upload_download_disp_.Owner = this;
                upload_download_disp_.ShowDialog();

                if (IsOnlineRunning())
                {
                    // The main timer is stopped before the port is opened and the request bytes
                    // are sent.
                    dispatcherTimer_main.Stop();

                    open_port();
                    send_creat_byte ();
                }
            }
            else
            {
                upload_download_disp_.Close();
            }

            // Both returns leave the current view unchanged, either when the user cancelled or
            // when the last step differs from resource text 9950, compared case-insensitively.
            if (upload_download_disp_.cancell_button) return;

            if (!string.Equals(upload_download_disp.step_online, (string)get_resource_string(9950), StringComparison.OrdinalIgnoreCase)) return;

            // The read buffer is decoded using the length stored at index number_lader_buf.
            decompile (vars_main.buf, vars_main.flash_read_write_lenght[vars_main.number_lader_buf], true);

            creat_byte_label_description_and_upside_down.total_bytes = vars_main.flash_read_write_lenght[vars_main.number_element_comment];

            ApplyUpsideDown();
            CreatePlcSeriesList();
            hardware.creat_list_cpu();
            CreateModuleList ();

            creat_project_grid.Visibility = System.Windows.Visibility.Hidden;
            project_grid.Visibility = System.Windows.Visibility.Visible;
            data_shared_program.save_allow = false;

            scrolbar_vertical_mainlader.Value = 0d;
            scrolbar_horizantal_mainlader.Value = 0d;

            // When the decoded project compiles, byte_compile overwrites the start of buf. Bytes
            // past its length keep their uploaded values, and on a failed compile buf keeps all of
            // them.
            if (compile_(true))
            {
                for (int i = 0; i < compilee.byte_compile.Length; i++) 
                {
                    vars_main.buf[i] = compilee.byte_compile[i];
                }
            }
        }


        /// <summary>
        /// Returns whether the project was actually closed, so callers can stop their own close
        /// when it is false.
        /// </summary>
        public bool close_ ()
        {
            bool close = true;

            number_network_update(true);

            SetProjectData(proj_data);

            // Yes closes only if save reports success. No keeps close true and drops the changes.
            // Cancel keeps the project open.
            if (!CheckSave(proj_data))
            {
                System.Windows.Forms.MessageBoxButtons buttons = System.Windows.Forms.MessageBoxButtons.YesNoCancel;

                System.Windows.Forms.DialogResult result;

                // Displays the MessageBox.
                result = System.Windows.Forms.MessageBox.Show((string)get_resource_string(63376), (string)get_resource_string(63482), buttons);

                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    close = save(false, false, false);
                }
                else if (result == System.Windows.Forms.DialogResult.Cancel)
                {
                    close = false;
                }
            }

            if (close)
            {
                loding_recent_file();

                creat_project_grid.Visibility = System.Windows.Visibility.Visible;
                project_grid.Visibility = System.Windows.Visibility.Hidden;

                ResetAllPlc(proj_data, true);

                // A fresh project replaces proj_data only when neither online running nor
                // simulation is active. Both flags are cleared right after, so they must be read
                // first.
                if (!data_shared_program.online_run & !IsSimulationEnabled())
                {
                    proj_data = new project_data().DeepCopy();
                }

                SetOnlineRunning(false);
                SetSimulationEnabled(false);

                menu_icons_visibil_update();

                Title = (string)get_resource_string(63516);
            }

            return close;
        }
    }
}
