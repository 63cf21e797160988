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
        private void stak_recet_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Label Lsend = EventSourceHelper.GetControlProperty(e, EventSourceHelper.Source) as Label;
            bool read = (Lsend != null);

            if (read)
            {
                int number = Convert.ToInt32(Lsend.Tag);

                bool folder_isread = Directory.Exists(StringConcat.Join(EncodingSource.Get(EncodingSource.Instance1), program_setting.recent_directory[number], StringConcat.Default));

                if (folder_isread)
                {
                    bool file_isread = File.Exists(StringFormatter.Format(StringConcat.Join(EncodingSource.Get(EncodingSource.Instance1), program_setting.recent_directory[number], StringConcat.Default), (string)get_resource_string(24010), StringConcat.Join(EncodingSource.Get(EncodingSource.Instance1), program_setting.recent_file_name[number], StringConcat.Default), (string)get_resource_string(61100), StringFormatter.Default));

                    if (file_isread)
                    {
                        var File_ = new System.Windows.Forms.SaveFileDialog();

                        ItemTextSetter.Set(File_, StringFormatter.Format(StringConcat.Join(EncodingSource.Get(EncodingSource.Instance1), program_setting.recent_directory[number], StringConcat.Default), ResourceStrings.ResourceStrings.GetString(24010), StringConcat.Join(EncodingSource.Get(EncodingSource.Instance1), program_setting.recent_file_name[number], StringConcat.Default), (string)get_resource_string(61100), StringFormatter.Default), ItemTextSetter.Instance10);

                        update_project_data(proj_data);

                        save_and_open_ver0 open_data = new save_and_open_ver0();
                        open_data.byte_out.Clear();

                        byte[] file_bytes = ByteArrayConverter.Convert(TextAccessor.Get(File_, TextAccessor.Instance6), ByteArrayConverter.Default);

                        int crc = 65535;
                        int sum = 0;

                        for (int i = 0; i < file_bytes.Length - 6; i++)
                        {
                            open_data.byte_out.Add(file_bytes[i]);
                            sum += file_bytes[i];
                            crc = crc_update(file_bytes[i], crc);
                        }

                        bool check_ok = file_bytes.Length >= 6
                            && (byte)(sum >> 24 & 255) == file_bytes[file_bytes.Length - 6]
                            && (byte)(sum >> 16 & 255) == file_bytes[file_bytes.Length - 5]
                            && (byte)(sum >> 8 & 255) == file_bytes[file_bytes.Length - 4]
                            && (byte)(sum & 255) == file_bytes[file_bytes.Length - 3]
                            && (byte)(crc >> 8 & 255) == file_bytes[file_bytes.Length - 2]
                            && (byte)(crc & 255) == file_bytes[file_bytes.Length - 1];

                        if (check_ok)
                        {
                            open_file(open_data, TextAccessor.Get(File_, TextAccessor.Instance6));
                        }
                        else
                        {
                            StatusLogger.Log((string)get_resource_string(61112), StatusLogger.Default);
                        }
                    }
                    else
                    {
                        remove_recent_entry(program_setting.recent_file_name, SingletonHolder33.Get(TextAccessor.Get(Lsend, TextAccessor.Instance8), SingletonHolder33.Instance1));
                        remove_recent_entry(program_setting.recent_directory, SingletonHolder33.Get(TextAccessor.Get(Lsend, TextAccessor.Instance8), SingletonHolder33.Instance1));

                        ErrorReporter.Report(ResourceStrings.ResourceStrings.GetString(63256), ResourceStrings.ResourceStrings.GetString(1488), ErrorReporter.Default);
                    }
                }
                else
                {
                    remove_recent_entry(program_setting.recent_file_name, SingletonHolder33.Get(TextAccessor.Get(Lsend, TextAccessor.Instance8), SingletonHolder33.Instance1));
                    remove_recent_entry(program_setting.recent_directory, SingletonHolder33.Get(TextAccessor.Get(Lsend, TextAccessor.Instance8), SingletonHolder33.Instance1));

                    ErrorReporter.Report((string)get_resource_string(63316), (string)get_resource_string(1488), ErrorReporter.Default);
                }

                loding_recent_file ();
            }

            menu_icons_visibil_update();
        }

        public void reset_project ()
        {
            proj_data.page_selected = 0;
        }

        public void upload()
        {
            reset_project_data(proj_data, true);
            upload_download_disp.step_online = "";

            start_communaction start_communaction_ = new start_communaction();
            DialogOpener.Open(start_communaction_, this, DialogOpener.Default);
            WindowCommand.Register(start_communaction_, WindowCommand.ObjectKey);

            upload_download_disp upload_download_disp_ = new upload_download_disp();
            upload_download_disp.type_communaction = (string)get_resource_string(12704);

            if (start_communaction.is_open)
            {
                DialogOpener.Open(upload_download_disp_, this, DialogOpener.Default);
                WindowCommand.Register(upload_download_disp_, WindowCommand.ObjectKey);

                if (port_ready())
                {
                    dispatcherTimer_main.Stop();

                    open_port();
                    send_creat_byte ();
                }
            }
            else
            {
                ControlHelper.Invoke(upload_download_disp_, ControlHelper.Instance18);
            }

            if (upload_download_disp_.cancell_button) return;

            if (!StringComparer.AreEqual((string)upload_download_disp.step_online, (string)get_resource_string(9950), StringComparer.IgnoreCase)) return;

            decompile (vars_main.buf, vars_main.flash_read_write_lenght[vars_main.number_lader_buf], true);

            creat_byte_label_description_and_upside_down.total_bytes = vars_main.flash_read_write_lenght[vars_main.number_element_comment];

            load_ladder_data();
            load_variable_data();
            hardware.creat_list_cpu();
            refresh_workspace ();

            VisibilitySetter.SetVisibility(creat_project_grid, System.Windows.Visibility.Hidden, VisibilitySetter.VisibleState);
            VisibilitySetter.SetVisibility(project_grid, System.Windows.Visibility.Visible, VisibilitySetter.VisibleState);
            data_shared_program.save_allow = false;

            ScrollBarBinder.Set(scrolbar_vertical_mainlader, 0d, ScrollBarBinder.Default);
            ScrollBarBinder.Set(scrolbar_horizantal_mainlader, 0d, ScrollBarBinder.Default);

            if (compile_(true))
            {
                for (int i = 0; i < compilee.byte_compile.Length; i++) 
                {
                    vars_main.buf[i] = compilee.byte_compile[i];
                }
            }
        }


        public bool close_ ()
        {
            bool close = true;

            number_network_update(true);

            update_project_data(proj_data);

            if (!project_saved(proj_data))
            {
                System.Windows.Forms.MessageBoxButtons buttons = System.Windows.Forms.MessageBoxButtons.YesNoCancel;

                System.Windows.Forms.DialogResult result;

                // Displays the MessageBox.
                result = SingletonHolder43.Show((string)get_resource_string(63376), (string)get_resource_string(63482), buttons, SingletonHolder43.Instance1);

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

                VisibilitySetter.SetVisibility(creat_project_grid, System.Windows.Visibility.Visible, VisibilitySetter.VisibleState);
                VisibilitySetter.SetVisibility(project_grid, System.Windows.Visibility.Hidden, VisibilitySetter.VisibleState);

                reset_project_data(proj_data, true);

                if (!data_shared_program.online_run & !is_communicating())
                {
                    proj_data = new project_data().DeepCopy();
                }

                set_edit_mode(false);
                set_online_mode(false);

                menu_icons_visibil_update();

                ItemTextSetter.Set(this, (string)get_resource_string(63516), ItemTextSetter.Instance3);
            }

            return close;
        }
    }
}
