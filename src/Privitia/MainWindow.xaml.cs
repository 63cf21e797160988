using Microsoft.Win32;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using SimpleWifi;
using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;


namespace Privitia
{
    /// <summary>
    /// Логика взаимодействия для MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Dispatchet Timers
        #region main loader
        public void dispatcherTimer_Tick_main(object sender, EventArgs e)
        {
            ListItemSetter.SetText(test_label, ValueFormatter.Format(ref vars_main.flash_read_write_lenght[vars_main.number_lader_buf], ValueFormatter.Default), ListItemSetter.NormalBrush);
            time_on_off_run_img++;

            if (data_shared_program.online_run)
            {
                #region онлайн режим
                if (again_connect > 0)
                {
                    if (again_connect == 2)
                    {
                        open_port();
                        send_creat_byte();
                    }
                    again_connect = 0;
                }
                if (Online.IsEnabled)
                {
                    Online.IsEnabled = false;
                    Offline.IsEnabled = true;
                    Simulation.IsEnabled = false;
                    End_Simulation.IsEnabled = false;
                }
                ListItemSetter.SetText(connected_connected, LoadString(57868), ListItemSetter.NormalBrush);

                if (proj_data.write_line_online_edite)
                {
                    if (StringComparer.AreEqual(step_online_2, ResourceStrings.ResourceStrings.GetString(568), StringComparer.IgnoreCase)
                        && StringComparer.AreEqual(step_online, ResourceStrings.ResourceStrings.GetString(568), StringComparer.IgnoreCase)
                        && !proj_data.write_line_online_edite_ok)
                    {
                        if (compile_(true))
                        {
                            proj_data.write_line_online_edite_ok = true;
                            ListViewItem item = new ListViewItem();
                            PropertyWriter.Write(item, ResourceLookup.Get(ResourceLookup.Entry), PropertyWriter.Target);
                            if (chek_online_edit_bytes())
                            {
                                step_online_2 = (string)LoadString(57930);
                                StatusReporter.Report(ClipboardSource.Get(ClipboardSource.Instance1), StatusReporter.Instance1);
                            }
                            else
                            {
                                ListItemSetter.SetText(item, LoadString(57884), ListItemSetter.NormalBrush);
                                Mesage_view.Items.Add(item);
                                Mesage_view.SelectedIndex = Mesage_view.Items.Count - 1;
                                ControlHelper.Apply(Mesage_view, ControlHelper.Instance17);
                                ListItemSetter.SetText(Mesage_view, EventSourceHelper.GetControlProperty(Mesage_view, EventSourceHelper.SelectionProperty), ListItemSetter.MessageBrush);
                            }
                        }
                        else
                        {
                            proj_data.write_line_online_edite = false;
                        }
                    }
                    else if (StringComparer.AreEqual(step_online_2, (string)LoadString(568), StringComparer.IgnoreCase)
                        && StringComparer.AreEqual(step_online, (string)LoadString(568), StringComparer.IgnoreCase)
                        && proj_data.write_line_online_edite_ok)
                    {
                        for (int fn = 0; fn <= compilee.index_byte_compile; fn++)
                        {
                            vars_main.buf[fn] = compilee.byte_compile[fn];
                        }
                        bool show_warning = true;
                        if (compile_(true) && !chek_online_edit_bytes())
                        {
                            ListViewItem item = new ListViewItem();
                            PropertyWriter.Write(item, ResourceLookup.Get(ResourceLookup.Entry), PropertyWriter.Target);
                            string item_prefix = (string)LoadString(57956);
                            DateTime now = SystemClock.GetNow(SystemClock.ClockSource);
                            ListItemSetter.SetText(item, TagFormatter.Join(item_prefix, SingletonHolder42.Format(ref now, SingletonHolder42.Instance1), TagFormatter.Instance1), ListItemSetter.NormalBrush);
                            Mesage_view.Items.Add(item);
                            Mesage_view.SelectedIndex = Mesage_view.Items.Count - 1;
                            ControlHelper.Apply(Mesage_view, ControlHelper.Instance17);
                            ListItemSetter.SetText(Mesage_view, EventSourceHelper.GetControlProperty(Mesage_view, EventSourceHelper.SelectionProperty), ListItemSetter.MessageBrush);
                            fun_tools.clear_selsect_line_online_edite(proj_data);
                            show_warning = false;
                        }
                        if (show_warning)
                        {
                            MessageDisplay.Show((string)LoadString(57996), MessageDisplay.Default);
                        }
                        proj_data.write_line_online_edite = false;
                        proj_data.write_line_online_edite_ok = false;
                    }
                }
                else
                {
                    if (IsCpuConfigRequested())
                    {
                        data_shared_program.disp_cpu_confiq = false;
                        StatusReporter.Report(null, StatusReporter.Instance1);
                        cpu_madul_confiq cpu_window = new cpu_madul_confiq();
                        DialogOpener.Open(cpu_window, this, DialogOpener.Owner);
                        WindowCommand.Register(cpu_window, WindowCommand.ObjectKey);
                    }
                    else if (IsCpuConfigWritten() && StringComparer.AreEqual(step_online, (string)LoadString(568), StringComparer.IgnoreCase))
                    {
                        data_shared_program.close_ok_write_cpu_confiq = false;
                    }
                }

                bool s = false;
                if (StringComparer.AreEqual(step_online_2, ResourceStrings.ResourceStrings.GetString(568), StringComparer.IgnoreCase))
                {
                    StatusReporter.Report(null, StatusReporter.Instance1);
                }
                if (list_statuse_pages.Visibility == Visibility.Visible)
                {
                    s = true;
                }
                time_sorting++;
                if (time_sorting > 3 && proj_data.pages_project.Count > 0)
                {
                    time_sorting = 0;
                    data_shared_program.list_sort = fun_tools.get_sort_reg_read(proj_data, scrol_mainlader.ActualHeight, ItemCounter.ReadSignal(list_statuse_pages, ItemCounter.Instance4), s);

                    double ht = ScanTimeReader.Read(vars_main.Current_scan_time, ScanTimeReader.Default) / 10d;
                    ListItemSetter.SetText(current_scan_connected, SingletonHolder23.Format(ref ht, SingletonHolder23.Instance1), ListItemSetter.NormalBrush);

                    ht = ScanTimeReader.Read(vars_main.Maximum_scan_time, ScanTimeReader.Default) / 10d;
                    ListItemSetter.SetText(max_scan_connected, SingletonHolder23.Format(ref ht, SingletonHolder23.Instance1), ListItemSetter.NormalBrush);

                    ht = ScanTimeReader.Read(vars_main.Minimum_scan_time, ScanTimeReader.Default) / 10d;
                    ListItemSetter.SetText(min_scan_connected, SingletonHolder23.Format(ref ht, SingletonHolder23.Instance1), ListItemSetter.NormalBrush);
                }
                #endregion
            }
            else
            {
                if (data_shared_program.simolation_enabel)
                {
                    #region режим симуляции
                    if (Simulation.IsEnabled)
                    {
                        Online.IsEnabled = false;
                        Offline.IsEnabled = false;
                        Simulation.IsEnabled = false;
                        End_Simulation.IsEnabled = true;
                    }
                    ListItemSetter.SetText(connected_connected, LoadString(58036), ListItemSetter.NormalBrush);
                    simulation hv = new simulation();
                    if (proj_data.write_line_online_edite)
                    {
                        proj_data.write_line_online_edite = false;
                        if (compile_(true))
                        {
                            bool bytes_changed = false;
                            for (int ib = 0; ib < compilee.index_byte_compile; ib++)
                            {
                                if (vars_main.buf[ib] != compilee.byte_compile[ib])
                                {
                                    bytes_changed = true;
                                }
                                vars_main.buf[ib] = compilee.byte_compile[ib];
                            }
                            ListViewItem item = new ListViewItem();
                            if (vars_main.flash_read_write_lenght[vars_main.number_lader_buf] != compilee.index_byte_compile | bytes_changed)
                            {
                                vars_main.flash_read_write_lenght[vars_main.number_lader_buf] = compilee.index_byte_compile;
                                ListItemSetter.SetText(item, LoadString(57956), ListItemSetter.NormalBrush);
                            }
                            else
                            {
                                ListItemSetter.SetText(item, LoadString(57884), ListItemSetter.NormalBrush);
                            }
                            RefreshProjectView(proj_data);
                            PropertyWriter.Write(item, ResourceLookup.Get(ResourceLookup.Entry), PropertyWriter.Target);
                            Mesage_view.Items.Add(item);
                            Mesage_view.SelectedIndex = Mesage_view.Items.Count - 1;
                            ControlHelper.Apply(Mesage_view, ControlHelper.Instance17);
                            ListItemSetter.SetText(Mesage_view, EventSourceHelper.GetControlProperty(Mesage_view, EventSourceHelper.SelectionProperty), ListItemSetter.MessageBrush);
                        }
                    }
                    if (IsRunRequested())
                    {
                        if (vars_main.run_stop_statuse == 0)
                        {
                            StartRun();
                            vars_main.run_stop_statuse = 1;
                        }
                        ProcessSimulation(hv, 1);
                        ShowSimulation(hv);
                        LoadSimulationBuffer(hv, vars_main.buf, 0, compilee.index_byte_compile, -1, -1);
                    }
                    else
                    {
                        vars_main.run_stop_statuse = 0;
                        ProcessSimulation(hv, 0);
                        LoadSimulationBuffer(hv, vars_main.buf, 0, compilee.index_byte_compile, -1, -1);
                    }
                    #endregion
                }
                else
                {
                    #region оффлайн режим
                    vars_main.run_stop_statuse = 0;
                    Offline.IsEnabled = false;
                    Online.IsEnabled = true;
                    Simulation.IsEnabled = true;
                    End_Simulation.IsEnabled = false;
                    down_StatusBar_connected.Visibility = Visibility.Collapsed;
                    down_StatusBar_Disconncted.Visibility = Visibility.Visible;
                    if (creat_project_grid.Visibility == Visibility.Visible)
                    {
                        proj_data = new project_data().DeepCopy();
                    }
                    RefreshProjectView(proj_data);
                    if (IsUploadRequested() && compile_(true))
                    {
                        close_port();
                        upload_download_disp upload_window = new upload_download_disp();
                        upload_download_disp.type_communaction = (string)LoadString(9950);
                        SetCommunicationMode(false);
                        again_connect = 1;
                        DialogOpener.Open(upload_window, this, DialogOpener.Owner);
                        WindowCommand.Register(upload_window, WindowCommand.ObjectKey);
                    }
                    #endregion
                }
            }

            if (vars_main.statuse_error_plc != 0u)
            {
                vars_main.run_stop_statuse = 2;
            }

            #region обновление статус бара цПУ
            if (time_on_off_run_img >= 2 && (IsLadderViewOpen() | IsStatusViewOpen()))
            {
                if (down_StatusBar_connected.Visibility == Visibility.Collapsed)
                {
                    down_StatusBar_connected.Visibility = Visibility.Visible;
                    down_StatusBar_Disconncted.Visibility = Visibility.Collapsed;
                }
                if (status_img.Visibility == Visibility.Visible)
                {
                    status_img.Visibility = Visibility.Collapsed;
                }
                else
                {
                    status_img.Visibility = Visibility.Visible;
                }

                if (vars_main.run_stop_statuse == 0)
                {
                    ListItemSetter.SetText(state_connected, LoadString(58060), ListItemSetter.NormalBrush);
                    status_img.Source = BitmapImage_proj.stop_disp;
                }
                else if (vars_main.run_stop_statuse == 1)
                {
                    ListItemSetter.SetText(state_connected, ResourceStrings.ResourceStrings.GetString(58072), ListItemSetter.NormalBrush);
                    status_img.Source = BitmapImage_proj.run_disp;
                    ListItemSetter.SetText(state_connected, "", ListItemSetter.NormalBrush);
                }
                else if (vars_main.run_stop_statuse > 1)
                {
                    ListItemSetter.SetText(state_connected, ListItemTextBuilder.Build(ResourceStrings.ResourceStrings.GetString(134), ErrorCodeFormatter.Format(ref vars_main.statuse_error_plc, ErrorCodeFormatter.Default), (string)LoadString(16692), ListItemTextBuilder.Default), ListItemSetter.ErrorBrush);

                    if (vars_main.statuse_error_plc >> 31 == 1u) append_error_status(LoadString(58082), LoadString(58136));
                    if (vars_main.statuse_error_plc >> 30 == 1u) append_error_status(ResourceStrings.ResourceStrings.GetString(58186), LoadString(58222));
                    if (vars_main.statuse_error_plc >> 29 == 1u) append_error_status(LoadString(58254), LoadString(58330));
                    if (vars_main.statuse_error_plc >> 28 == 1u) append_error_status(LoadString(58402), ResourceStrings.ResourceStrings.GetString(58438));
                    if ((vars_main.statuse_error_plc >> 27 & 1u) == 1u) append_error_status(ResourceStrings.ResourceStrings.GetString(58470), LoadString(58530));
                    if ((vars_main.statuse_error_plc >> 26 & 1u) == 1u) append_error_status(LoadString(58586), ResourceStrings.ResourceStrings.GetString(58634));
                    if ((vars_main.statuse_error_plc >> 25 & 1u) == 1u) append_error_status(LoadString(58678), LoadString(58758));
                    if ((vars_main.statuse_error_plc >> 24 & 1u) == 1u) append_error_status(ResourceStrings.ResourceStrings.GetString(58834), ResourceStrings.ResourceStrings.GetString(58884));
                    if ((vars_main.statuse_error_plc >> 23 & 1u) == 1u) append_error_status(LoadString(58930), ResourceStrings.ResourceStrings.GetString(58976));
                    if ((vars_main.statuse_error_plc >> 22 & 1u) == 1u) append_error_status(ResourceStrings.ResourceStrings.GetString(59018), ResourceStrings.ResourceStrings.GetString(59064));
                    if ((vars_main.statuse_error_plc >> 21 & 1u) == 1u) append_error_status(ResourceStrings.ResourceStrings.GetString(59106), LoadString(59152));
                    if ((vars_main.statuse_error_plc >> 20 & 1u) == 1u) append_error_status(LoadString(59194), LoadString(59240));
                    if ((vars_main.statuse_error_plc >> 19 & 1u) == 1u) append_error_status(LoadString(59282), LoadString(59328));
                    if ((vars_main.statuse_error_plc >> 18 & 1u) == 1u) append_error_status(LoadString(59370), LoadString(59416));
                    if ((vars_main.statuse_error_plc >> 17 & 1u) == 1u) append_error_status(LoadString(59458), LoadString(59504));
                    if ((vars_main.statuse_error_plc >> 16 & 1u) == 1u) append_error_status(LoadString(59546), LoadString(59592));
                    if ((vars_main.statuse_error_plc >> 15 & 1u) == 1u) append_error_status(ResourceStrings.ResourceStrings.GetString(59634), ResourceStrings.ResourceStrings.GetString(59680));
                    if ((vars_main.statuse_error_plc >> 14 & 1u) == 1u) append_error_status(LoadString(59722), LoadString(59768));
                    if ((vars_main.statuse_error_plc >> 13 & 1u) == 1u) append_error_status(LoadString(59810), LoadString(59856));
                    if ((vars_main.statuse_error_plc >> 12 & 1u) == 1u) append_error_status(LoadString(59898), ResourceStrings.ResourceStrings.GetString(59944));
                    if ((vars_main.statuse_error_plc >> 11 & 1u) == 1u) append_error_status(LoadString(59986), LoadString(60032));
                    if ((vars_main.statuse_error_plc >> 10 & 1u) == 1u) append_error_status(LoadString(60076), LoadString(60122));
                    if ((vars_main.statuse_error_plc >> 9 & 1u) == 1u) append_error_status(LoadString(60164), LoadString(60210));
                    if ((vars_main.statuse_error_plc >> 8 & 1u) == 1u) append_error_status(LoadString(60252), ResourceStrings.ResourceStrings.GetString(60296));
                    if ((vars_main.statuse_error_plc >> 7 & 1u) == 1u) append_error_status(LoadString(60336), ResourceStrings.ResourceStrings.GetString(60380));
                    if ((vars_main.statuse_error_plc >> 6 & 1u) == 1u) append_error_status(LoadString(60420), LoadString(60464));
                    if ((vars_main.statuse_error_plc >> 5 & 1u) == 1u) append_error_status(LoadString(60504), LoadString(60548));
                    if ((vars_main.statuse_error_plc >> 4 & 1u) == 1u) append_error_status(ResourceStrings.ResourceStrings.GetString(60588), LoadString(60632));
                    if ((vars_main.statuse_error_plc >> 3 & 1u) == 1u) append_error_status(LoadString(60672), LoadString(60716));
                    if ((vars_main.statuse_error_plc >> 2 & 1u) == 1u) append_error_status(LoadString(60756), LoadString(60800));
                    if ((vars_main.statuse_error_plc >> 1 & 1u) == 1u) append_error_status(LoadString(60840), ResourceStrings.ResourceStrings.GetString(60884));
                    if ((vars_main.statuse_error_plc & 1u) == 1u) append_error_status(LoadString(60924), LoadString(60980));

                    status_img.Source = BitmapImage_proj.Warning_disp;
                }
                time_on_off_run_img = 0;
            }
            #endregion

            #region обновление вида проекта
            if (IsLadderViewOpen() | IsStatusViewOpen() | project_grid.Visibility == Visibility.Visible)
            {
                menu_icons_visibil_update();
                if (CountPages(proj_data.pages_project) > 0)
                {
                    if ((IsLadderViewOpen() | IsStatusViewOpen()) & data_shared_program.scrol_change_update_view_online == 0)
                    {
                        loading_data_laderelement(false, true);
                    }
                    else
                    {
                        loading_data_laderelement(true, true);
                        if (data_shared_program.scrol_change_update_view_online > 0)
                        {
                            data_shared_program.scrol_change_update_view_online--;
                        }
                    }
                    loading_statuse_pages();
                }
            }
            #endregion

            #region автосохранение
            if (data_shared_program.auto_save_en_dis
                && data_shared_program.auto_save_time_clu >= data_shared_program.auto_save_time
                && !proj_data.have_line_online_edite
                && (!data_shared_program.online_run | (StringComparer.AreEqual(step_online_2, (string)LoadString(568), StringComparer.IgnoreCase) && StringComparer.AreEqual(step_online, ResourceStrings.ResourceStrings.GetString(568), StringComparer.IgnoreCase))))
            {
                data_shared_program.auto_save_time_clu = 0;
                System.Windows.Forms.SaveFileDialog save_dialog = new System.Windows.Forms.SaveFileDialog();
                ItemTextSetter.Set(save_dialog, ResourceStrings.ResourceStrings.GetString(61032), ItemTextSetter.Instance4);
                if (CountEntries(program_setting.recent_directory) > 0)
                {
                    ItemTextSetter.Set(save_dialog, StringConcat.Combine(EncodingSource.Get(EncodingSource.Instance1), program_setting.recent_directory[0], StringConcat.Default), ItemTextSetter.Instance9);
                }
                else
                {
                    string documents_path = TagFormatter.Join((string)GetSpecialFolder(Environment.SpecialFolder.Personal), ResourceStrings.ResourceStrings.GetString(61078), TagFormatter.Instance1);
                    if (!FileExistenceChecker.Exists(documents_path, FileExistenceChecker.DirectoryOption))
                    {
                        DirectoryCreator.Create(documents_path, DirectoryCreator.Default);
                    }
                    ItemTextSetter.Set(save_dialog, TagFormatter.Join((string)GetSpecialFolder(Environment.SpecialFolder.Personal), (string)LoadString(61078), TagFormatter.Instance1), ItemTextSetter.Instance9);
                }
                if (CountEntries(program_setting.recent_directory) > 0)
                {
                    ItemTextSetter.Set(save_dialog, StringFormatter.Format(
                        StringConcat.Combine(EncodingSource.Get(EncodingSource.Instance1), program_setting.recent_directory[0], StringConcat.Default),
                        (string)LoadString(24010),
                        StringConcat.Combine(EncodingSource.Get(EncodingSource.Instance1), program_setting.recent_file_name[0], StringConcat.Default),
                        ResourceStrings.ResourceStrings.GetString(61100),
                        StringFormatter.Default), ItemTextSetter.Instance10);
                }
                ItemTextSetter.Set(save_dialog, ResourceStrings.ResourceStrings.GetString(61100), ItemTextSetter.Instance11);
                UpdateProjectState(proj_data);
                if (project_grid.Visibility == Visibility.Visible
                    && FileExistenceChecker.Exists(TextAccessor.Get(save_dialog, TextAccessor.Instance6), FileExistenceChecker.FileOption)
                    && !save_and_open_ver0.check_save(proj_data))
                {
                    save(true, true, false);
                    save(true, true, true);
                }
            }

            if (data_shared_program.auto_save_en_dis)
            {
                data_shared_program.auto_save_time_clu++;
            }
            else
            {
                data_shared_program.auto_save_time_clu = 0;
            }
            #endregion
        }

        private void append_error_status(object status_text, object status_full_text)
        {
            ListItemSetter.SetText(state_connected, ContentFormatter.Format(EventSourceHelper.GetControlProperty(state_connected, EventSourceHelper.ContentProperty), status_text, ContentFormatter.FormatOptions), ListItemSetter.ErrorBrush);
            ListItemSetter.SetText(state_connected, status_full_text, ListItemSetter.NormalBrush);
        }
        #endregion
        #endregion
    }
}
