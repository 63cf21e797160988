/*
 * Handlers for the main window's toolbox and file menu, working on the shared proj_data and
 * data_shared_program objects. Picking a toolbox function either opens the add-function panel or
 * builds a one-cell element that the pointer drags. New offers to save unsaved work, then resets
 * the project and shows the create screen. Save as is blocked while online unless both online
 * steps match resource 568. Export compiles the ladder pages, encodes them, appends a checksum
 * trailer and writes the bytes to a file the user picks.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using Image = System.Windows.Controls.Image;
using Label = System.Windows.Controls.Label;
using MessageBox = System.Windows.Forms.MessageBox;

namespace Privitia
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Does nothing unless the sender is a Canvas. The canvas Name picks a function index from
        /// 2 to 9, and any unknown name leaves -1, which ends the method at the guard below.
        /// </summary>
        private void faunction_select_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            int index_select_function = -1;
            Canvas canvase_function_source = sender as Canvas;
            if (canvase_function_source == null)
            {
                return;
            }

            // The add-function entry starts no drag. It shows the panel at left 0, centred
            // vertically in the scroll area, with an empty focused textbox.
            if (canvase_function_source.Name == "faunction_select")
            {
                data_shared_program.f_remove = false;
                double aa = 0;
                // For example, with a scroll height of 600 and a panel height of 200 the panel top
                // is (600 - 200) / 2 = 200.
                double add_function_top = (scrol_mainlader.ActualHeight - add_function_canvase.ActualHeight) / 2d;
                add_function_canvase.Visibility = Visibility.Visible;
                data_shared_program.add_fanction_canvase_visibale = true;
                Canvas.SetLeft(add_function_canvase, aa);
                Canvas.SetTop(add_function_canvase, add_function_top);
                add_function_canvase_textbox.Text = "";
                add_function_canvase_textbox.Focus();
                chek_function_canvase_textbox(true, true);
                return;
            }

            if (canvase_function_source.Name == (string)get_string_resource(65104))
            {
                index_select_function = 2;
            }
            else if (canvase_function_source.Name == "inputnc_select")
            {
                index_select_function = 3;
            }
            else if (canvase_function_source.Name == "inputris_select")
            {
                index_select_function = 4;
            }
            else if (canvase_function_source.Name == "inputfal_select")
            {
                index_select_function = 5;
            }
            else if (canvase_function_source.Name == "rising_select")
            {
                index_select_function = 6;
            }
            else if (canvase_function_source.Name == "faling_select")
            {
                index_select_function = 7;
            }
            else if (canvase_function_source.Name == "not_select")
            {
                index_select_function = 8;
            }
            else if (canvase_function_source.Name == "output_select")
            {
                index_select_function = 9;
            }

            // Any element already being dragged is thrown away and its right-click handler
            // detached, so the handler is never attached twice when a new drag begins.
            if (canvase_all.Children.Count > 0 && index_select_function >= 0)
            {
                toolboxLeft_lader_toolboxRight.MouseRightButtonDown -= canvase_all_MouseRightButtonDown;
                canvase_all.Children.Clear();
            }

            // A drag starts only when canvase_all is empty, lader_grid_moving is hidden and a
            // valid index was found.
            if (canvase_all.Children.Count != 0 || lader_grid_moving.Visibility != Visibility.Hidden || index_select_function < 0)
            {
                return;
            }

            Point mousePos = e.GetPosition(this.toolboxLeft_lader_toolboxRight);
            // Half of each cell dimension is subtracted from the pointer position so the new
            // element appears offset around the pointer rather than with its corner on it.
            double buuton_hight = mousePos.Y - (project_data.width_cell / 2);
            mousePos = e.GetPosition(this.toolboxLeft_lader_toolboxRight);
            double buuton_width = mousePos.X - (project_data.height_cell / 2);

            Cell cell_b = new Cell();
            Canvas canvase_function = new Canvas();
            Grid grid_totall_function = new Grid();
            Canvas canvase_diplay = new Canvas();
            canvase_main_creat_disp(canvase_function, 0, 0);
            canvase_main_creat(canvase_diplay, 0, 0);
            // Relies on canvase_main_creat_disp having put an Image as the fourth child. Otherwise
            // the cast gives null.
            Image image_function = canvase_function.Children[3] as Image;
            Canvas.SetTop(image_function, project_data.width_cell / 2);
            Canvas.SetLeft(image_function, 0d);
            // The function index travels with the drag canvas as a string in its Tag.
            canvase_function.Tag = index_select_function.ToString();
            grid_totall_function.Children.Add(canvase_function);
            grid_totall_function.Children.Add(canvase_diplay);
            // CreateCellElement fills cell_b from the temporary grid. The grid is then cleared
            // because a WPF element can have only one parent, and canvase_function is added to
            // canvase_all afterwards.
            CreateCellElement(cell_b, grid_totall_function, 1, 0, 0, index_select_function, true, false, false);
            grid_totall_function.Children.Clear();
            creat_moving_page_rows();
            // The dragged cell becomes the only element of the first row of the move page built
            // just above.
            proj_data.page_move_element.rows_page[0].elements_row[0] = cell_b;
            SetDragVisible(true);
            Canvas.SetTop(canvase_function, buuton_hight);
            Canvas.SetLeft(canvase_function, buuton_width);
            canvase_all.Children.Add(canvase_function);
            // This handler stays attached only while a drag element exists on canvase_all, and it
            // is removed again in the block above.
            toolboxLeft_lader_toolboxRight.MouseRightButtonDown += canvase_all_MouseRightButtonDown;
        }

        private void cilick_new(string event_sorce)
        {
            bool continue_new = true;
            number_network_update(true);
            data_shared_program.proj_data = proj_data;
            // Unsaved work is checked only while the project grid is shown. Yes continues only if
            // save succeeds, Cancel aborts, and No continues and discards the changes.
            if (project_grid.Visibility == Visibility.Visible && !CheckSave(proj_data))
            {
                System.Windows.Forms.DialogResult save_result = MessageBox.Show((string)get_string_resource(63376), (string)get_string_resource(63482), MessageBoxButtons.YesNoCancel);
                if (save_result == System.Windows.Forms.DialogResult.Yes)
                {
                    continue_new = save(false, false, false);
                }
                else if (save_result == System.Windows.Forms.DialogResult.Cancel)
                {
                    continue_new = false;
                }
            }
            if (!continue_new)
            {
                return;
            }

            loding_recent_file();
            creat_project_grid.Visibility = Visibility.Visible;
            project_grid.Visibility = Visibility.Hidden;
            // The project is replaced only when neither online running nor simulation is active.
            // The non-short-circuit & evaluates both calls, and both flags are cleared afterwards
            // either way.
            if (!IsOnlineRunning() & !IsSimulationEnabled())
            {
                proj_data = new project_data().DeepCopy();
            }
            SetOnlineRunning(false);
            SetSimulationEnabled(false);
            menu_icons_visibil_update();
            this.Title = (string)get_string_resource(63516);
            // A throwaway label carrying new_project's Name is passed to the label click handler,
            // so that handler's logic runs as if new_project had been clicked.
            Label label_programe = new Label();
            label_programe.Name = new_project.Name;
            Label_PreviewMouseLeftButtonDown(label_programe, new MouseButtonEventArgs(Mouse.PrimaryDevice, 0, MouseButton.Left));
        }

        private void cilick_Save_as(string event_sorce)
        {
            // Saving is allowed offline, or online only when both step_online values equal
            // resource 568.
            bool save_ready = !IsOnlineRunning() || (step_online_2 == (string)get_string_resource(568) && step_online == (string)get_string_resource(568));
            if (!save_ready)
            {
                MessageBox.Show((string)get_string_resource(64280));
                return;
            }

            SetProjectData(proj_data);
            if (!CheckSave(proj_data))
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = ResourceStrings.ResourceStrings.GetString(61032);
                if (program_setting.recent_directory.Count > 0)
                {
                    // Directories are stored as UTF-8 byte arrays, and the first entry becomes the
                    // dialog's starting folder.
                    saveFileDialog.InitialDirectory = System.Text.Encoding.UTF8.GetString(program_setting.recent_directory[0]);
                }
                saveFileDialog.DefaultExt = ResourceStrings.ResourceStrings.GetString(61100);
                if (File.Exists(saveFileDialog.FileName))
                {
                    save(false, false, false);
                }
            }
            // save_allow is cleared before the final save, which runs whatever the outcome of the
            // CheckSave branch.
            data_shared_program.save_allow = false;
            save(false, false, false);
        }

        /// <summary>
        /// Settings are saved only after the modal properties dialog closes.
        /// </summary>
        private void cilick_properties_(string event_sorce)
        {
            properties win_properties = new properties();
            win_properties.Owner = this;
            win_properties.ShowDialog();
            auto_save_setting();
        }

        private void cilick_lader_pages_export(string event_sorce)
        {
            SetProjectData(proj_data);
            compile_(false);
            List<byte> by5 = new List<byte>();
            // Only the first index_byte_compile bytes of the compile buffer are taken, because
            // entries beyond that index are not part of this compile's output.
            for (int i = 0; i < compilee.index_byte_compile; i++)
            {
                by5.Add(compilee.byte_compile[i]);
            }

            List<byte> by6 = fun_tools.coding_date(by5);
            // Two checks run over the encoded bytes. num is a CRC seeded with 65535 and updated
            // byte by byte, and num2 is a plain integer sum of the bytes.
            int num = 65535;
            int num2 = 0;
            for (int i = 0; i < CountBytes(by6); i++)
            {
                num2 += by6[i];
                num = ComputeFlashCrc(by6[i], num);
            }

            // The trailer holds two fixed marker bytes, then the sum in four bytes high-first,
            // then the CRC in two bytes high-first. For example, a sum of 0x00012345 adds 00 01 23
            // 45.
            by6.Add((byte)76);
            by6.Add((byte)68);
            by6.Add((byte)((num2 >> 24) & 255));
            by6.Add((byte)((num2 >> 16) & 255));
            by6.Add((byte)((num2 >> 8) & 255));
            by6.Add((byte)(num2 & 255));
            by6.Add((byte)((num >> 8) & 255));
            by6.Add((byte)(num & 255));

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            string data = (string)get_string_resource(65350);
            saveFileDialog.Filter = string.Concat((string)get_string_resource(65368), data, (string)get_string_resource(65388), data);
            saveFileDialog.DefaultExt = data;
            // Nothing is written if the dialog is cancelled. A write failure shows a message and
            // is not rethrown.
            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    // The list, trailer included, is copied into an array because
                    // File.WriteAllBytes takes a byte array.
                    byte[] datafs = new byte[by6.Count];
                    for (int i = 0; i < CountBytes(by6); i++)
                    {
                        datafs[i] = by6[i];
                    }
                    File.WriteAllBytes(saveFileDialog.FileName, datafs);
                }
                catch
                {
                    MessageBox.Show((string)get_string_resource(63584));
                }
            }
        }
    }
}
