/*
 * Restores the user's view settings at start-up, saves them again when the window closes, and
 * handles several view controls. start_up decodes a Base64 string from application settings and
 * deserializes it with DataContractSerializer into program_setting_dinamic. It copies that into
 * program_setting and mirrors the values onto menu check states. The closing handler reverses
 * this: it writes check states back into program_setting, serializes them and saves the settings.
 * The zoom handlers store a percentage in program_setting.zoom, apply it as a ScaleTransform on
 * lader_xat_free and reload the elements; other handlers scroll the toolbox by one cell height and
 * show or clear the message list.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Net.NetworkInformation;
using System.Windows.Controls;
using System.Runtime.Serialization.Formatters.Binary;
using System.Linq;
using System.Security.Permissions;
using System.Runtime.InteropServices.ComTypes;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Diagnostics.PerformanceData;
using System.Security.Cryptography;
using SimpleWifi;
using System.IO.Ports;
using System.Windows.Forms;
using MessageBox = System.Windows.MessageBox;
using Keyboard = System.Windows.Input.Keyboard;
using Mouse = System.Windows.Input.Mouse;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;
using MouseEventHandler = System.Windows.Input.MouseEventHandler;
using OfficeOpenXml;
using System.Windows.Resources;
using System.Runtime.CompilerServices;
namespace Privitia
{
    public partial class MainWindow : Window
    {
        private void start_up()
        {
            // Defaults are applied before the try block. Any exception inside that block is
            // swallowed, so the steps after it still run on whatever program_setting holds by
            // then.
            ApplyProgramDefaults();
            DataContractSerializer settingsSerializer = new DataContractSerializer(typeof(program_setting_dinamic));
            try
            {
                byte[] donanload = Convert.FromBase64String(Privitia.Properties.Settings.Default.user_data);
                MemoryStream memoryStream = new MemoryStream(donanload);
                // The stream is the decoded bytes of the user_data setting, which
                // main_windos_Closing writes by serializing the same type.
                program_setting_dinamic program_Setting_Dinamic = (program_setting_dinamic)settingsSerializer.ReadObject(memoryStream);
                CopyDynamicToStatic(program_Setting_Dinamic);
                main_windos.view_Register_Content.IsChecked = program_setting.view_Register_Content;
                main_windos.view_Register_Value.IsChecked = program_setting.view_Register_Value;
                main_windos.view_tag_Value.IsChecked = program_setting.view_tag_Value;
                // The display mode is encoded as 0 for decimal, 1 for hex and 2 for binary. Any
                // other value leaves all three menu items unchecked.
                bool temp1 = program_setting.view_value_dec_hex_bin == 0;
                bool temp2 = program_setting.view_value_dec_hex_bin == 1;
                bool temp3 = program_setting.view_value_dec_hex_bin == 2;
                disp_val_page_decimal.IsChecked = temp1;
                disp_val_page_hex.IsChecked = temp2;
                disp_val_page_bin.IsChecked = temp3;
                Basice_tool_bar.IsChecked = program_setting.Basice_tool_bar;
                Project_tool_bar.IsChecked = program_setting.Project_tool_bar;
                Tools_tool_bar.IsChecked = program_setting.Tools_tool_bar;
                Object_tool_bar.IsChecked = program_setting.Object_tool_bar;
                // Saved toolbar positions are loaded only when start_program_to_default is false.
                bool temp4 = !program_setting.start_program_to_default;
                if (temp4)
                {
                    Loading_Tools_bar();
                }
            }
            catch
            {

            }


            test_label.Visibility = System.Windows.Visibility.Collapsed;
            test_button.Visibility = System.Windows.Visibility.Collapsed;
            // Zoom is a percentage, so a stored 125 gives a scale of 1.25 on both axes.
            lader_xat_free.LayoutTransform = new ScaleTransform(program_setting.zoom / 100, program_setting.zoom / 100);
            zoom_combo.Text = program_setting.zoom.ToString();
            loading_Favorite_elements();
            loding_recent_file();
        }

        /// <summary>
        /// Closing asks to save only when the project grid is visible and the project has at least
        /// one page. Choosing Yes with a save that returns false, or choosing Cancel, restores the
        /// title, sets the window Name to "cancel" and cancels the close. Choosing No closes
        /// without saving.
        /// </summary>
        private void main_windos_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool temp = project_grid.Visibility == System.Windows.Visibility.Visible;
            if (temp)
            {
                // Both calls run before the page count is checked, on every close where the
                // project grid is visible.
                number_network_update(true);
                SetProjectData(proj_data);
                bool temp3 = !(proj_data.pages_project.Count == 0);
                if (temp3)
                {
                    // The title is cleared while the dialog is shown and is put back only on the
                    // paths that cancel the close.
                    main_windos.Title = "";
                    System.Windows.Forms.MessageBoxButtons buttons = MessageBoxButtons.YesNoCancel;
                    System.Windows.Forms.DialogResult result;
                    result = System.Windows.Forms.MessageBox.Show("Do you want save your project!", "Save", buttons);
                    bool temp4 = result == System.Windows.Forms.DialogResult.Yes;
                    if (temp4)
                    {
                        bool isChanget = save(false, false, false);
                        if (isChanget == false)
                        {
                            main_windos.Title = programe_name;
                            e.Cancel = true; main_windos.Name = "cancel";
                        }
                    }
                    bool temp5 = result == System.Windows.Forms.DialogResult.Cancel;
                    if (temp5)
                    {
                        main_windos.Title = programe_name;
                        e.Cancel = true; main_windos.Name = "cancel";
                    }
                }
            }
            // From here on, settings are saved whether or not the close was cancelled.
            program_setting_dinamic program_Setting_Dinamic = new program_setting_dinamic();
            DataContractSerializer settingsSerializer = new DataContractSerializer(typeof(program_setting_dinamic));
            program_setting.view_Register_Content = view_Register_Content.IsChecked;
            program_setting.view_Register_Value = view_Register_Value.IsChecked;
            program_setting.view_tag_Value = view_tag_Value.IsChecked;
            // If none of the three display items is checked, view_value_dec_hex_bin keeps its
            // previous value.
            if (disp_val_page_decimal.IsChecked)
            {
                program_setting.view_value_dec_hex_bin = 0;
            }
            else if (disp_val_page_hex.IsChecked)
            {
                program_setting.view_value_dec_hex_bin = 1;
            }
            else if (disp_val_page_bin.IsChecked)
            {
                program_setting.view_value_dec_hex_bin = 2;
            }
            program_setting.Basice_tool_bar = Basice_tool_bar.IsChecked;
            program_setting.Project_tool_bar = Project_tool_bar.IsChecked;
            program_setting.Tools_tool_bar = Tools_tool_bar.IsChecked;
            program_setting.Object_tool_bar = Object_tool_bar.IsChecked;
            // The object created above is replaced by the result of CopyStaticToDynamic, which is
            // what gets serialized.
            program_Setting_Dinamic = (program_setting_dinamic)CopyStaticToDynamic();
            using (MemoryStream memoryStream = new MemoryStream())
            {
                settingsSerializer.WriteObject(memoryStream, program_Setting_Dinamic);
                byte[] donanload = memoryStream.ToArray();
                string save = Convert.ToBase64String(donanload);
                Privitia.Properties.Settings.Default.user_data = save;

            }
            // Persisting here is what lets start_up read the same values on the next run.
            Privitia.Properties.Settings.Default.Save();
            // A cancelled close returns here, leaving the serial port open and both timers
            // running.
            if (e.Cancel)
            {
                return;
            }
            bool temp2 = serialPort1.IsOpen;
            if (temp2)
            {
                serialPort1.Close();
            }
            dispatcherTimer_online.Stop();
            dispatcherTimer_main.Stop();
        }
        /// <summary>
        /// One handler serves three menu items and picks the setting by the Name of the item that
        /// raised the event. Only the tag view also refreshes tag names. The ladder view is
        /// reloaded afterwards, but only when the project has pages.
        /// </summary>
        private void view_Register_Value_Unchecked(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.MenuItem mi = e.OriginalSource as System.Windows.Controls.MenuItem;
            string s = mi.Name;

            if (s == "view_Register_Content")
            {
                program_setting.view_Register_Content = view_Register_Content.IsChecked;
            }
            else if (s == "view_Register_Value")
            {
                program_setting.view_Register_Value = view_Register_Value.IsChecked;
            }
            else if (s == "view_tag_Value")
            {
                program_setting.view_tag_Value = view_tag_Value.IsChecked;
                loding_Tag_name_refresh(program_setting.view_tag_Value);
            }
            bool temp6 = proj_data.pages_project.Count > 0;
            if (temp6)
            {
                loading_data_laderelement(true, true);
            }
        }

        /// <summary>
        /// Each wheel event moves the toolbox by exactly one cell height, whatever the size of
        /// Delta. A Delta of zero moves nothing.
        /// </summary>
        private void ScrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            double newoffset;
            double offset = scrol_toolbox.VerticalOffset;
            bool up = e.Delta > 0;
            bool down = e.Delta < 0;
            if (up)
            {
                newoffset = offset - project_data.height_cell;
                scrol_toolbox.ScrollToVerticalOffset(newoffset);
            }
            if (down)
            {
                newoffset = offset + project_data.height_cell;
                scrol_toolbox.ScrollToVerticalOffset(newoffset);
            }
        }

        private void Mesage_view_MouseEnter(object sender, MouseEventArgs e)
        {
            // The clear button appears only when there is at least one message to clear.
            bool scrool_down = Mesage_view.Items.Count > 0;
            if (scrool_down)
            {
                clear_massage.Visibility = Visibility.Visible;



            }
        }

        private void Mesage_view_MouseLeave(object sender, MouseEventArgs e)
        {

            clear_massage.Visibility = Visibility.Collapsed;

        }

        private void clear_massage_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            clear_massage.Visibility = Visibility.Collapsed;
            Mesage_view.Items.Clear();
        }

        /// <summary>
        /// SelectedIndex 0 to 8 maps to 50, 75, 80, 90, 100, 110, 125, 150 and 200 percent. Any
        /// other index, such as -1, falls back to 100.
        /// </summary>
        private void Zoom_combo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            System.Windows.Controls.ComboBox binProduct = e.OriginalSource as System.Windows.Controls.ComboBox;
            bool cmb_is_loaded = binProduct.IsLoaded;
            // While the combo is not yet loaded, zoom and the transform are left alone, but the
            // reload below still runs.
            if (cmb_is_loaded)
            {
                double zoom;
                bool _50 = binProduct.SelectedIndex == 0;
                bool _75 = binProduct.SelectedIndex == 1;
                bool _80 = binProduct.SelectedIndex == 2;
                bool _90 = binProduct.SelectedIndex == 3;
                bool _100 = binProduct.SelectedIndex == 4;
                bool _110 = binProduct.SelectedIndex == 5;
                bool _125 = binProduct.SelectedIndex == 6;
                bool _150 = binProduct.SelectedIndex == 7;
                bool _200 = binProduct.SelectedIndex == 8;
                if (_50)
                {
                    zoom = 50;

                }
                else if (_75)
                {
                    zoom = 75;

                }
                else if (_80)
                {
                    zoom = 80;
                }
                else if (_90)
                {
                    zoom = 90;

                }
                else if (_100)
                {
                    zoom = 100;

                }
                else if (_110)
                {
                    zoom = 110;
                }
                else if (_125)
                {
                    zoom = 125;

                }
                else if (_150)
                {
                    zoom = 150;

                }
                else if (_200)
                {
                    zoom = 200;

                }
                else
                {
                    zoom = 100;

                }
                program_setting.zoom = zoom;
                lader_xat_free.LayoutTransform = new ScaleTransform(program_setting.zoom / 100, program_setting.zoom / 100);


            }
            loading_data_laderelement(true, true);
        }

        /// <summary>
        /// Typed zoom values are applied only on Enter and are clamped to the range 50 to 200. For
        /// example, 30 becomes 50, 300 becomes 200 and 87.5 is kept as it is.
        /// </summary>
        private void Zoom_combo_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            bool Enter = e.Key == Key.Return;
            if (Enter)
            {

                System.Windows.Controls.ComboBox cmb = e.OriginalSource as System.Windows.Controls.ComboBox;
                double forz;
                // If the text does not parse, program_setting.zoom keeps its previous value.
                bool sss = double.TryParse(cmb.Text, out forz);
                if (sss)
                {
                    bool temp2 = 50d > forz;
                    if (temp2)
                    {
                        program_setting.zoom = 50d;
                    }
                    else
                    {
                        bool temp3 = forz > 200d;
                        if (temp3)
                        {
                            program_setting.zoom = 200d;
                        }
                        else
                        {
                            program_setting.zoom = forz;
                        }
                    }
                }
                // Writing the text back shows the clamped or unchanged zoom, so invalid or
                // out-of-range input is replaced in the box.
                cmb.Text = program_setting.zoom.ToString();
                lader_xat_free.LayoutTransform = new ScaleTransform(program_setting.zoom / 100, program_setting.zoom / 100);
                loading_data_laderelement(true, true);
            }

        }
    }


}
