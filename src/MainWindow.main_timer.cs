/*
 * Runs the main window's periodic refresh. On each tick it takes one of three branches, chosen by
 * shared flags: online with the device, simulation, or offline. Each branch sets the toolbar
 * buttons and the connection text and handles edited ladder lines, which it compiles with compile_
 * and compares or copies against vars_main.buf. After the mode branch, a nonzero PLC error word
 * forces the error state, and while online or simulating the CPU status bar blinks and lists one
 * message per set error bit. The tick then reloads the ladder view and counts toward auto-save.
 * State is shared with other code through data_shared_program, vars_main, compilee and proj_data,
 * which can change between ticks.
 */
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
using System.Windows.Input;
using System.Windows.Media;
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
        /// <summary>
        /// Timer tick handler; order matters: the mode branch sets vars_main.run_stop_statuse, the
        /// error check may then override it with 2, and only after that does the status bar read
        /// it, so moving the status block above the mode branch would show the previous tick's
        /// state.
        /// </summary>
        public void dispatcherTimer_Tick_main(object sender, EventArgs e)
        {
            // Shows the stored flash length of the current ladder buffer, read before this tick's
            // simulation code may update it.
            test_label.Content = vars_main.flash_read_write_lenght[vars_main.number_lader_buf].ToString();
            // Blink counter for the status image; it is reset only when the status-bar block runs.
            time_on_off_run_img++;

            if (data_shared_program.online_run)
            {
                #region онлайн режим
                // Any positive again_connect is cleared on the first online tick, so the reconnect
                // runs at most once; only the value 2 reopens the port and sends the creation
                // byte, while 1 (set by the offline branch before the upload dialog) is just
                // cleared.
                if (again_connect > 0)
                {
                    if (again_connect == 2)
                    {
                        open_port();
                        send_creat_byte();
                    }
                    again_connect = 0;
                }
                // Guarded by Online.IsEnabled so the four buttons are switched once on entering
                // online mode, not rewritten every tick.
                if (Online.IsEnabled)
                {
                    Online.IsEnabled = false;
                    Offline.IsEnabled = true;
                    Simulation.IsEnabled = false;
                    End_Simulation.IsEnabled = false;
                }
                connected_connected.Content = LoadString(57868);

                // Online edit is a two-phase handshake: when both step strings equal resource 568
                // and the edit is not yet confirmed, the lines are compiled and marked ok; a later
                // tick with both steps back at 568 and ok set copies and finalizes the bytes.
                if (proj_data.write_line_online_edite)
                {
                    if (string.Equals(step_online_2, ResourceStrings.ResourceStrings.GetString(568), StringComparison.OrdinalIgnoreCase)
                        && string.Equals(step_online, ResourceStrings.ResourceStrings.GetString(568), StringComparison.OrdinalIgnoreCase)
                        && !proj_data.write_line_online_edite_ok)
                    {
                        // compile_(true) must succeed before the edit is marked ok; when
                        // chek_online_edit_bytes reports true, step_online_2 moves off resource
                        // 568, which blocks both phases until other code sets it back.
                        if (compile_(true))
                        {
                            proj_data.write_line_online_edite_ok = true;
                            ListViewItem item = new ListViewItem();
                            item.Foreground = Brushes.DarkGreen;
                            if (chek_online_edit_bytes())
                            {
                                step_online_2 = (string)LoadString(57930);
                                // The wait cursor stays until a later tick sees step_online_2
                                // equal to resource 568 again.
                                Mouse.OverrideCursor = Cursors.Wait;
                            }
                            else
                            {
                                item.Content = LoadString(57884);
                                Mesage_view.Items.Add(item);
                                Mesage_view.SelectedIndex = Mesage_view.Items.Count - 1;
                                Mesage_view.UpdateLayout();
                                Mesage_view.ScrollIntoView(Mesage_view.SelectedItem);
                            }
                        }
                        else
                        {
                            // A failed compile drops the edit request so it is not retried on
                            // every following tick.
                            proj_data.write_line_online_edite = false;
                        }
                    }
                    else if (string.Equals(step_online_2, (string)LoadString(568), StringComparison.OrdinalIgnoreCase)
                        && string.Equals(step_online, (string)LoadString(568), StringComparison.OrdinalIgnoreCase)
                        && proj_data.write_line_online_edite_ok)
                    {
                        // The bound is inclusive, so index_byte_compile + 1 bytes are copied; with
                        // index_byte_compile 99, entries 0 through 99 (100 bytes) are copied into
                        // vars_main.buf.
                        for (int fn = 0; fn <= compilee.index_byte_compile; fn++)
                        {
                            vars_main.buf[fn] = compilee.byte_compile[fn];
                        }
                        // Stays true unless the recompile succeeds and chek_online_edit_bytes
                        // returns false, in which case a timestamped message is logged instead of
                        // the message box.
                        bool show_warning = true;
                        if (compile_(true) && !chek_online_edit_bytes())
                        {
                            ListViewItem item = new ListViewItem();
                            item.Foreground = Brushes.DarkGreen;
                            string item_prefix = (string)LoadString(57956);
                            DateTime now = DateTime.Now;
                            // Appends the local date and time to the message prefix.
                            item.Content = string.Concat(item_prefix, now.ToString());
                            Mesage_view.Items.Add(item);
                            Mesage_view.SelectedIndex = Mesage_view.Items.Count - 1;
                            Mesage_view.UpdateLayout();
                            Mesage_view.ScrollIntoView(Mesage_view.SelectedItem);
                            fun_tools.clear_selsect_line_online_edite(proj_data);
                            show_warning = false;
                        }
                        if (show_warning)
                        {
                            MessageBox.Show((string)LoadString(57996));
                        }
                        // Both flags are cleared whatever the outcome, ending the handshake.
                        proj_data.write_line_online_edite = false;
                        proj_data.write_line_online_edite_ok = false;
                    }
                }
                else
                {
                    // With no pending edit, the CPU configuration dialog opens on request; the
                    // flag is cleared before ShowDialog because the modal dialog runs a nested
                    // message loop in which this timer keeps ticking and would otherwise open it
                    // again.
                    if (IsCpuConfigDisplayed())
                    {
                        data_shared_program.disp_cpu_confiq = false;
                        Mouse.OverrideCursor = null;
                        cpu_madul_confiq cpu_window = new cpu_madul_confiq();
                        cpu_window.Owner = this;
                        cpu_window.ShowDialog();
                    }
                    else if (IsCpuConfigWriteConfirmed() && string.Equals(step_online, (string)LoadString(568), StringComparison.OrdinalIgnoreCase))
                    {
                        // The write-confirmation flag is cleared only once the online step is back
                        // at resource 568.
                        data_shared_program.close_ok_write_cpu_confiq = false;
                    }
                }

                bool s = false;
                // Drops the wait cursor set during the online-edit handshake once step_online_2
                // returns to resource 568.
                if (string.Equals(step_online_2, ResourceStrings.ResourceStrings.GetString(568), StringComparison.OrdinalIgnoreCase))
                {
                    Mouse.OverrideCursor = null;
                }
                // s records whether the page status list is visible and is passed to the sort
                // routine.
                if (list_statuse_pages.Visibility == Visibility.Visible)
                {
                    s = true;
                }
                // Throttle: time_sorting first exceeds 3 at 4 and is then reset, so the sort and
                // scan-time labels refresh every fourth tick; with no pages the counter keeps
                // growing and nothing refreshes.
                time_sorting++;
                if (time_sorting > 3 && proj_data.pages_project.Count > 0)
                {
                    time_sorting = 0;
                    data_shared_program.list_sort = fun_tools.get_sort_reg_read(proj_data, scrol_mainlader.ActualHeight, list_statuse_pages.SelectedIndex, s);

                    // Scan times are stored in tenths; a stored 125 is shown as 12.5.
                    double ht = Convert.ToDouble(vars_main.Current_scan_time) / 10d;
                    current_scan_connected.Content = ht.ToString();

                    ht = Convert.ToDouble(vars_main.Maximum_scan_time) / 10d;
                    max_scan_connected.Content = ht.ToString();

                    ht = Convert.ToDouble(vars_main.Minimum_scan_time) / 10d;
                    min_scan_connected.Content = ht.ToString();
                }
                #endregion
            }
            else
            {
                if (data_shared_program.simolation_enabel)
                {
                    #region режим симуляции
                    // Same one-time button switch as in online mode, guarded by
                    // Simulation.IsEnabled.
                    if (Simulation.IsEnabled)
                    {
                        Online.IsEnabled = false;
                        Offline.IsEnabled = false;
                        Simulation.IsEnabled = false;
                        End_Simulation.IsEnabled = true;
                    }
                    connected_connected.Content = LoadString(58036);
                    // A new simulation object is created each tick and used by all simulation
                    // calls below.
                    simulation hv = new simulation();
                    if (proj_data.write_line_online_edite)
                    {
                        // The flag is cleared before compiling, so a failed compile is not
                        // retried.
                        proj_data.write_line_online_edite = false;
                        if (compile_(true))
                        {
                            bool bytes_changed = false;
                            // Copies entries 0 through index_byte_compile − 1 into vars_main.buf
                            // and notes whether any of them differed from the old contents.
                            for (int ib = 0; ib < compilee.index_byte_compile; ib++)
                            {
                                if (vars_main.buf[ib] != compilee.byte_compile[ib])
                                {
                                    bytes_changed = true;
                                }
                                vars_main.buf[ib] = compilee.byte_compile[ib];
                            }
                            ListViewItem item = new ListViewItem();
                            // The non-short-circuit | evaluates both tests; if the length changed
                            // or any byte changed, the new length is stored and message 57956 is
                            // logged, otherwise message 57884.
                            if (vars_main.flash_read_write_lenght[vars_main.number_lader_buf] != compilee.index_byte_compile | bytes_changed)
                            {
                                vars_main.flash_read_write_lenght[vars_main.number_lader_buf] = compilee.index_byte_compile;
                                item.Content = LoadString(57956);
                            }
                            else
                            {
                                item.Content = LoadString(57884);
                            }
                            ClearOnlineLineSelection(proj_data);
                            item.Foreground = Brushes.DarkGreen;
                            Mesage_view.Items.Add(item);
                            Mesage_view.SelectedIndex = Mesage_view.Items.Count - 1;
                            Mesage_view.UpdateLayout();
                            Mesage_view.ScrollIntoView(Mesage_view.SelectedItem);
                        }
                    }
                    // On the first running tick after a stop (status 0), non-retentive memory is
                    // reset once; setting the status to 1 keeps the reset from repeating on later
                    // ticks.
                    if (IsSimulationRunning())
                    {
                        if (vars_main.run_stop_statuse == 0)
                        {
                            ResetNonRetentiveMemory();
                            vars_main.run_stop_statuse = 1;
                        }
                        // Running uses org value 1 plus the register operation before executing
                        // the program over vars_main.buf from 0 to index_byte_compile.
                        SetSimulationOrg(hv, 1);
                        RunSimulationRegisterOperation(hv);
                        RunSimulation(hv, vars_main.buf, 0, compilee.index_byte_compile, -1, -1);
                    }
                    else
                    {
                        // When stopped, the status returns to 0 so the next start resets memory
                        // again, and the program is still executed with org value 0.
                        vars_main.run_stop_statuse = 0;
                        SetSimulationOrg(hv, 0);
                        RunSimulation(hv, vars_main.buf, 0, compilee.index_byte_compile, -1, -1);
                    }
                    #endregion
                }
                else
                {
                    #region оффлайн режим
                    // Offline state is reapplied on every tick, including buttons and the
                    // disconnected status bar.
                    vars_main.run_stop_statuse = 0;
                    Offline.IsEnabled = false;
                    Online.IsEnabled = true;
                    Simulation.IsEnabled = true;
                    End_Simulation.IsEnabled = false;
                    down_StatusBar_connected.Visibility = Visibility.Collapsed;
                    down_StatusBar_Disconncted.Visibility = Visibility.Visible;
                    // While the create-project grid is visible, proj_data is replaced on every
                    // tick with a deep copy of a new project_data.
                    if (creat_project_grid.Visibility == Visibility.Visible)
                    {
                        proj_data = new project_data().DeepCopy();
                    }
                    ClearOnlineLineSelection(proj_data);
                    // compile_ runs only if IsOnlineRunAgain is true, because of &&; the port is
                    // closed and the static communication type is set before the modal
                    // upload/download dialog opens, and again_connect 1 is later cleared by the
                    // online branch.
                    if (IsOnlineRunAgain() && compile_(true))
                    {
                        close_port();
                        upload_download_disp upload_window = new upload_download_disp();
                        upload_download_disp.type_communaction = (string)LoadString(9950);
                        SetAgainOnlineRun(false);
                        again_connect = 1;
                        upload_window.Owner = this;
                        upload_window.ShowDialog();
                    }
                    #endregion
                }
            }

            // Runs after the mode branch, so any nonzero error word overrides the 0 or 1 set there
            // with 2.
            if (vars_main.statuse_error_plc != 0u)
            {
                vars_main.run_stop_statuse = 2;
            }

            #region обновление статус бара цПУ
            // Runs only while online or simulating, and at most every second tick because
            // time_on_off_run_img is reset at the end of the block.
            if (time_on_off_run_img >= 2 && (IsOnlineRunning() | IsSimulationEnabled()))
            {
                if (down_StatusBar_connected.Visibility == Visibility.Collapsed)
                {
                    down_StatusBar_connected.Visibility = Visibility.Visible;
                    down_StatusBar_Disconncted.Visibility = Visibility.Collapsed;
                }
                // Toggling visibility each time the block runs makes the status image blink.
                if (status_img.Visibility == Visibility.Visible)
                {
                    status_img.Visibility = Visibility.Collapsed;
                }
                else
                {
                    status_img.Visibility = Visibility.Visible;
                }

                // Status 0 shows the stop image, 1 shows the run image, and any larger value shows
                // the error text and warning image.
                if (vars_main.run_stop_statuse == 0)
                {
                    state_connected.Content = LoadString(58060);
                    status_img.Source = BitmapImage_proj.stop_disp;
                }
                else if (vars_main.run_stop_statuse == 1)
                {
                    state_connected.Content = ResourceStrings.ResourceStrings.GetString(58072);
                    status_img.Source = BitmapImage_proj.run_disp;
                    // The run text set just above is replaced by an empty string, so the label is
                    // blank while running.
                    state_connected.Content = "";
                }
                else if (vars_main.run_stop_statuse > 1)
                {
                    // Starts the label with a prefix, the error word in decimal and a suffix,
                    // before the per-bit messages are applied from bit 31 down to bit 0.
                    state_connected.Content = string.Concat(ResourceStrings.ResourceStrings.GetString(134), vars_main.statuse_error_plc.ToString(), (string)LoadString(16692));

                    if (vars_main.statuse_error_plc >> 31 == 1u) append_error_status(LoadString(58082), LoadString(58136));
                    if (vars_main.statuse_error_plc >> 30 == 1u) append_error_status(ResourceStrings.ResourceStrings.GetString(58186), LoadString(58222));
                    if (vars_main.statuse_error_plc >> 29 == 1u) append_error_status(LoadString(58254), LoadString(58330));
                    if (vars_main.statuse_error_plc >> 28 == 1u) append_error_status(LoadString(58402), ResourceStrings.ResourceStrings.GetString(58438));
                    // From bit 27 down, each bit is masked with & 1u, so the checks are
                    // independent; for example, word 0x0C000000 triggers the bit 27 and bit 26
                    // messages.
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

                    // The warning image replaces the blinking image source whenever the status is
                    // above 1.
                    status_img.Source = BitmapImage_proj.Warning_disp;
                }
                time_on_off_run_img = 0;
            }
            #endregion

            #region обновление вида проекта
            // The ladder view is refreshed while online or simulating, or when the project grid is
            // shown offline.
            if (IsOnlineRunning() | IsSimulationEnabled() | project_grid.Visibility == Visibility.Visible)
            {
                menu_icons_visibil_update();
                if (CountPages(proj_data.pages_project) > 0)
                {
                    // When online or simulating and no scroll-triggered update is pending, the
                    // view reloads with first argument false; otherwise it reloads with true and
                    // the pending count drops by one, so a count of 3 gives three such ticks.
                    if ((IsOnlineRunning() | IsSimulationEnabled()) & data_shared_program.scrol_change_update_view_online == 0)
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
            // Auto-save needs it enabled, the tick counter at or past the limit, no lines pending
            // online edit, and either offline mode or both online step strings equal to resource
            // 568.
            if (data_shared_program.auto_save_en_dis
                && data_shared_program.auto_save_time_clu >= data_shared_program.auto_save_time
                && !proj_data.have_line_online_edite
                && (!data_shared_program.online_run | (string.Equals(step_online_2, (string)LoadString(568), StringComparison.OrdinalIgnoreCase) && string.Equals(step_online, ResourceStrings.ResourceStrings.GetString(568), StringComparison.OrdinalIgnoreCase))))
            {
                // The counter is reset on every attempt, even when the conditions below skip the
                // save.
                data_shared_program.auto_save_time_clu = 0;
                // The dialog is not shown here; it serves only to assemble InitialDirectory and
                // FileName from settings.
                System.Windows.Forms.SaveFileDialog save_dialog = new System.Windows.Forms.SaveFileDialog();
                save_dialog.Filter = ResourceStrings.ResourceStrings.GetString(61032);
                // recent_directory holds UTF-8 byte arrays, and entry 0 is used as the directory.
                if (CountByteArrays(program_setting.recent_directory) > 0)
                {
                    save_dialog.InitialDirectory = Encoding.UTF8.GetString(program_setting.recent_directory[0]);
                }
                else
                {
                    // Without recent directories, a folder under the user's Personal folder is
                    // created if missing and used as the initial directory.
                    string documents_path = string.Concat((string)GetSpecialFolderPath(Environment.SpecialFolder.Personal), ResourceStrings.ResourceStrings.GetString(61078));
                    if (!Directory.Exists(documents_path))
                    {
                        Directory.CreateDirectory(documents_path);
                    }
                    save_dialog.InitialDirectory = string.Concat((string)GetSpecialFolderPath(Environment.SpecialFolder.Personal), (string)LoadString(61078));
                }
                if (CountByteArrays(program_setting.recent_directory) > 0)
                {
                    // Builds the path by joining recent directory 0, string 24010, recent file
                    // name 0 and extension string 61100; FileName stays empty when no recent
                    // directory exists, so File.Exists then fails and nothing is saved.
                    save_dialog.FileName = string.Concat(
                        Encoding.UTF8.GetString(program_setting.recent_directory[0]),
                        (string)LoadString(24010),
                        Encoding.UTF8.GetString(program_setting.recent_file_name[0]),
                        ResourceStrings.ResourceStrings.GetString(61100));
                }
                save_dialog.DefaultExt = ResourceStrings.ResourceStrings.GetString(61100);
                // Passes the current project to SetProjectData before check_save is consulted.
                SetProjectData(proj_data);
                // Saves only when the project grid is visible, the built file already exists, and
                // check_save returns false for the current project.
                if (project_grid.Visibility == Visibility.Visible
                    && File.Exists(save_dialog.FileName)
                    && !save_and_open_ver0.check_save(proj_data))
                {
                    // save is called twice in a row, with last argument false and then true.
                    save(true, true, false);
                    save(true, true, true);
                }
            }

            // The counter advances once per tick and only after the check, so with auto_save_time
            // 600 the save is attempted on the 601st tick after a reset; disabling auto-save
            // resets it to 0.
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

        /// <summary>
        /// Content is first set to the old text joined with the short text and then replaced by the
        /// full text, so after the bit loop the label holds the full text of the lowest set bit
        /// checked.
        /// </summary>
        private void append_error_status(object status_text, object status_full_text)
        {
            state_connected.Content = string.Concat(state_connected.Content, status_text);
            state_connected.Content = status_full_text;
        }
        #endregion
        #endregion
    }
}
