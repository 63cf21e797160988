/*
 * Saves and reopens project files for the main window. save writes the bytes from get_byte_save to
 * a path picked in a dialog, to the most recent file once saving is allowed, or as a rotating
 * chain of numbered backups. open asks whether to save the current project, reads the chosen file,
 * checks a trailing 4-byte sum and 2-byte CRC, and hands the payload to open_file. open_file loads
 * the parameters, leaves online or simulation mode, and then either rebuilds the project views or
 * restores the project that was open before. data_shared_program.save_allow links the methods:
 * open_file ends with it true, and save then writes without a dialog.
 */
using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;

namespace Privitia
{
	public partial class MainWindow : Window, IComponentConnector, IStyleConnector
	{
		/// <summary>
		/// Returns true only when the dialog path or the direct path writes the file. The backup
		/// path and any exception return false. The wait cursor is set only for non-automatic
		/// saves.
		/// </summary>
		public bool save(bool auto_save, bool timer_save, bool fbk_file)
		{
			bool flage = false;
			if (!auto_save)
			{
				Mouse.OverrideCursor = Cursors.Wait;
			}
			System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			saveFileDialog.Filter = GetResourceString(61032);
			if (program_setting.recent_directory.Count > 0)
			{
				saveFileDialog.InitialDirectory = Encoding.UTF8.GetString(program_setting.recent_directory[0]);
			}
			else
			{
				if (!Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + GetResourceString(61078)))
				{
					Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + GetResourceString(61078));
				}
				saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + GetResourceString(61078);
			}
			saveFileDialog.DefaultExt = GetResourceString(61100);
			try
			{
				// Until saving is allowed, only a plain save with no backup and no timer shows the
				// dialog. A timer or backup call at this point writes nothing.
				if (!data_shared_program.save_allow)
				{
					if (!fbk_file && !timer_save && saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					{
						data_shared_program.save_allow = true;
						if (File.Exists(saveFileDialog.FileName))
						{
							File.Delete(saveFileDialog.FileName);
						}
						File.WriteAllBytes(saveFileDialog.FileName, get_byte_save());
						base.Title = saveFileDialog.FileName;
						recent_file(Path.GetDirectoryName(saveFileDialog.FileName), Path.GetFileName(saveFileDialog.FileName));
						flage = true;
					}
				}
				else if (!fbk_file)
				{
					// The direct path rebuilds the name as recent directory, backslash, recent
					// file name and the resource extension. It overwrites that file without
					// asking.
					saveFileDialog.FileName = string.Concat(Encoding.UTF8.GetString(program_setting.recent_directory[0]), "\\", Encoding.UTF8.GetString(program_setting.recent_file_name[0]), GetResourceString(61100));
					File.WriteAllBytes(saveFileDialog.FileName, get_byte_save());
					recent_file(Path.GetDirectoryName(saveFileDialog.FileName), Path.GetFileName(saveFileDialog.FileName));
					base.Title = saveFileDialog.FileName;
					flage = true;
				}
				else
				{
					// Shifts every backup up one number, oldest first. For example, with 3: the #3
					// file is deleted, #2 moves to #3, #1 to #2 and #0 to #1. The loop ends before
					// 0, so the fresh copy then goes to #0.
					int text_number_bk = program_setting.text_number_bk;
					while (text_number_bk > 0)
					{
						saveFileDialog.FileName = string.Concat(new object[]
						{
							Encoding.UTF8.GetString(program_setting.recent_directory[0]),
							"\\",
							Encoding.UTF8.GetString(program_setting.recent_file_name[0]),
							"#",
							text_number_bk,
							GetResourceString(61100)
						});
						string newer_backup = saveFileDialog.FileName;
						string older_backup = string.Concat(new string[]
						{
							Encoding.UTF8.GetString(program_setting.recent_directory[0]),
							"\\",
							Encoding.UTF8.GetString(program_setting.recent_file_name[0]),
							"#",
							(text_number_bk - 1).ToString(),
							GetResourceString(61100)
						});
						// Only the highest number is deleted, so the move into it does not hit an
						// existing file. The lower slots were emptied by the moves of earlier
						// turns.
						if (File.Exists(newer_backup) && text_number_bk == program_setting.text_number_bk)
						{
							File.Delete(newer_backup);
						}
						if (File.Exists(older_backup) && text_number_bk - 1 < program_setting.text_number_bk)
						{
							File.Move(older_backup, newer_backup);
						}
						text_number_bk--;
					}
					saveFileDialog.FileName = string.Concat(Encoding.UTF8.GetString(program_setting.recent_directory[0]), "\\", Encoding.UTF8.GetString(program_setting.recent_file_name[0]), "#0", GetResourceString(61100));
					// With a backup count of 0 there is no rotation and no backup file is written.
					if (program_setting.text_number_bk > 0)
					{
						File.WriteAllBytes(saveFileDialog.FileName, get_byte_save());
					}
				}
			}
			catch
			{
				System.Windows.MessageBox.Show("variable save");
			}
			if (!proj_data.write_line_online_edite)
			{
				Mouse.OverrideCursor = null;
			}
			// Runs after success, cancel or error alike.
			loading_data_laderelement(true, true);
			return flage;
		}

		public void open_file(save_and_open_ver0 new_vars, string FileName)
		{
			// the project open now, put back when the file's password is refused
			save_and_open_ver0 project_before = save_and_open_ver0.project_now(proj_data);
			ResetAllPlc(proj_data, true);
			OpenParameters(new_vars, proj_data);
			if (data_shared_program.online_run)
			{
				cilick_Offline("Online project not simulation...");
			}
			else if (IsSimulationRunning())
			{
				cilick_End_Simulation("Online project not simulation...");
			}
			reset_project();
			// A password made of 16 spaces counts as no password, so no prompt is shown.
			string password = Encoding.UTF8.GetString(vars_main.pasword, 0, 16);
			bool flag = true;
			if (!string.Equals(password, new string(' ', 16), StringComparison.Ordinal))
			{
				enter_password enter_password_window = new enter_password();
				enter_password_window.disp_button_stop_and_download = false;
				enter_password_window.Owner = this;
				enter_password_window.ShowDialog();
				// The load goes on only when the password window reports 1. Any other result falls
				// through to the restore branch.
				if (enter_password_window.stop_and_enterpass_download == 1)
				{
					flag = false;
				}
			}
			if (string.Equals(password, new string(' ', 16), StringComparison.OrdinalIgnoreCase) | !flag)
			{
				// Rebuilds the program from vars_main.buf, limited to the length stored for the
				// current buffer index.
				this.decompile(vars_main.buf, vars_main.flash_read_write_lenght[vars_main.number_lader_buf], false);
				loading_data_laderelement(true, true);
				loding_Tag_name_refresh(program_setting.view_tag_Value);
				loading_project_button_tree();
				this.creat_project_grid.Visibility = System.Windows.Visibility.Hidden;
				this.project_grid.Visibility = System.Windows.Visibility.Visible;
				// save_allow stays false while the views are reloaded. It is set to true only
				// after the recent-file list and the title are updated.
				data_shared_program.save_allow = false;
				this.scrolbar_vertical_mainlader.Value = 0d;
				this.scrolbar_horizantal_mainlader.Value = 0d;
				this.Mesage_view.Items.Clear();
				this.loading_scrolbar();
				this.loading_project_button_tree();
				this.number_network_update(false);
				this.loding_Tag_name_refresh(program_setting.view_tag_Value);
				this.loading_hardware_list();
				this.list_statuse_pages.Items.Clear();
				for (int i = 0; i < proj_data.status_pages.Count; i++)
				{
					this.list_statuse_pages.Items.Add(proj_data.status_pages[i].name_page);
				}
				this.loading_statuse_pages();
				// Selects the last status page. On an empty list this is -1, which leaves nothing
				// selected.
				this.list_statuse_pages.SelectedIndex = this.list_statuse_pages.Items.Count - 1;
				this.auto_save_setting();
				this.creat_project_grid.Visibility = System.Windows.Visibility.Hidden;
				this.project_grid.Visibility = System.Windows.Visibility.Visible;
				this.recent_file(Path.GetDirectoryName(FileName), Path.GetFileName(FileName));
				data_shared_program.save_allow = true;
				this.Title = FileName;
			}
			else
			{
				// The project was already replaced above. It is reset again and reloaded from the
				// snapshot, and the method returns before the compile steps below.
				ResetAllPlc(proj_data, true);
				OpenParameters(project_before, proj_data);
				return;
			}
			// Runs only after a successful load, because the restore branch returns early.
			this.compile_(false);
			this.find_tag_add_status_pages(this.proj_data);
			SaveParameterCheck(this.proj_data);
		}

		public void open()
		{
			bool flag = false;
			// The prompt is shown only when a project is open. Cancel leaves flag false, so no
			// file dialog follows.
			if (this.project_grid.Visibility == System.Windows.Visibility.Visible)
			{
				System.Windows.Forms.MessageBoxButtons messageBoxButtons = System.Windows.Forms.MessageBoxButtons.YesNoCancel;
				System.Windows.Forms.DialogResult dialogResult = System.Windows.Forms.MessageBox.Show("Dose you want save project befor open new one!", "Save Project", messageBoxButtons);
				if (dialogResult == System.Windows.Forms.DialogResult.Yes)
				{
					flag = this.save(false, false, false);
				}
				else if (dialogResult == System.Windows.Forms.DialogResult.No)
				{
					flag = true;
				}
			}
			if (this.project_grid.Visibility == System.Windows.Visibility.Hidden | flag)
			{
				System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
				openFileDialog.Filter = GetResourceString(61032);
				if (program_setting.recent_directory.Count > 0)
				{
					openFileDialog.InitialDirectory = Encoding.UTF8.GetString(program_setting.recent_directory[0]);
				}
				if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					try
					{
						save_and_open_ver0 new_vars = new save_and_open_ver0();
						new_vars.byte_out.Clear();
						byte[] buffer = File.ReadAllBytes(openFileDialog.FileName);
						int crc = 65535;
						int sum = 0;
						// The last 6 bytes are the checksum, and all bytes before them are the
						// payload. For example, a 10-byte file has 4 payload bytes, the sum in
						// bytes 4 to 7 and the CRC in bytes 8 and 9.
						for (int i = 0; i < buffer.Length - 6; i++)
						{
							new_vars.byte_out.Add(buffer[i]);
							sum += buffer[i];
							// The CRC starts at 65535 and is updated byte by byte by
							// fun_tools.flash_CRC.
							crc = fun_tools.flash_CRC(buffer[i], crc);
						}
						// The int sum is stored high byte first, then the CRC high byte then low
						// byte. A file shorter than 6 bytes throws on these indexes and ends in
						// the catch message.
						bool valid = (byte)(sum >> 24 & 255) == buffer[buffer.Length - 6]
							&& (byte)(sum >> 16 & 255) == buffer[buffer.Length - 5]
							&& (byte)(sum >> 8 & 255) == buffer[buffer.Length - 4]
							&& (byte)(sum & 255) == buffer[buffer.Length - 3]
							&& (byte)(crc >> 8 & 255) == buffer[buffer.Length - 2]
							&& (byte)(crc & 255) == buffer[buffer.Length - 1];
						if (valid)
						{
							open_file(new_vars, openFileDialog.FileName);
						}
						else
						{
							System.Windows.MessageBox.Show("Error Opening File");
						}
					}
					catch
					{
						System.Windows.MessageBox.Show("An error has occurred or file format, override.");
					}
				}
			}
			// Runs after every path, including cancel and errors.
			this.menu_icons_visibil_update();
		}
	}
}
