/*
 * Handles the PLC tools menu commands on the main window: upload, reset, memory and tag dialogs,
 * firmware update, device information, clock setting, programmer configuration and help. Most
 * handlers first check whether the project grid is visible and whether an online session or
 * simulation is running. Online actions are not carried out here; they set step_online_2 to a
 * named step string, which other code acts on. Dialogs open modally with this window as owner.
 * After a dialog that may change project data, loading_data_laderelement or
 * loding_Tag_name_refresh reloads the view.
 */
using System.Drawing;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media;
using Microsoft.Win32;
using OfficeOpenXml;
using OfficeOpenXml.DataValidation;
using OfficeOpenXml.DataValidation.Contracts;
using OfficeOpenXml.DataValidation.Formulas;
using OfficeOpenXml.DataValidation.Formulas.Contracts;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Drawing.Chart;
using OfficeOpenXml.Encryption;
using OfficeOpenXml.FormulaParsing;
using OfficeOpenXml.Style;
using SimpleWifi;
using Color = System.Drawing.Color;


namespace Privitia
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        private void cilick_Upload_clos(string event_sorce)
        {
            // When the PLC is online or simulating, the user must confirm before the upload
            // continues offline.
            bool online_check = IsOnlineRunning() || IsSimulationEnabled();
            if (online_check)
            {
                System.Windows.Forms.MessageBoxButtons buttons = System.Windows.Forms.MessageBoxButtons.YesNoCancel;
                System.Windows.Forms.DialogResult result;

                result = System.Windows.Forms.MessageBox.Show("PLC aktura download program from manager (offline)? All data in PLC will be lost.", "Upload", buttons);
                bool yse = result == System.Windows.Forms.DialogResult.Yes ? true : false;

                // Only Yes turns simulation off. No or Cancel leave the online and simulation
                // state unchanged, so the check below blocks the upload.
                if (yse)
                {
                    SetSimulationEnabled(false);
                    data_shared_program.simolation_run = false;
                }


            }

            bool close_check = false;
            // This is checked again after the prompt because a Yes answer clears simulation. An
            // online connection still blocks the upload, since the prompt does not disconnect it.
            if (!IsOnlineRunning() && !data_shared_program.simolation_run)
            {
                // close_ decides whether the upload runs; a false result skips it.
                close_check = close_();
            }
            if (close_check)
            {
                upload();
            }
        }


        private void cilick_Reset_All_plc(string event_sorce)
        {



            bool prj_page = project_grid.Visibility == Visibility.Visible ? true : false;
            if (prj_page)
            {
                bool online_connect_check = IsOnlineRunning();
                // outrui is true only when both online step fields equal step_idle, meaning no
                // online step is in progress.
                bool outrui = step_online_2 == step_idle && step_online == step_idle ? true : false;
                // m allows the command when the PLC is not connected, or when it is connected and
                // idle. For example, connected with step_online busy gives m false, and the alert
                // is shown.
                bool m = !online_connect_check | outrui;

                if (!m)
                {
                    System.Windows.Forms.MessageBox.Show("" + alert_data.place_influse_connact_device);
                    return;
                }

                reset_page reset_Page = new reset_page();
                reset_Page.Owner = this;
                reset_Page.ShowDialog();

                // A number_reset below 0 means the dialog returned no selection. When online, the
                // reset is queued as a step. When only simulating, ResetDefault runs at once on
                // proj_data.
                bool prc = reset_Page.number_reset >= 0 && IsOnlineRunning();
                if (prc)
                {
                    System.Windows.Forms.MessageBoxButtons buttons = System.Windows.Forms.MessageBoxButtons.YesNo;
                    System.Windows.Forms.DialogResult result;

                    result = System.Windows.Forms.MessageBox.Show("Will Reset All PLC program to 0", "Reset", buttons);
                    bool yes_No = result == System.Windows.Forms.DialogResult.Yes ? true : false;

                    if (yes_No)
                    {
                        // The reset goes to the online step processing, and the selected value is
                        // copied to the window field number_reset with it.
                        step_online_2 = "Step Reset";


                        number_reset = reset_Page.number_reset;
                    }
                }
                else
                {
                    bool ss = reset_Page.number_reset >= 0 && data_shared_program.simolation_run;

                    if (ss)
                    {
                        System.Windows.Forms.MessageBoxButtons buttons = System.Windows.Forms.MessageBoxButtons.YesNo;
                        System.Windows.Forms.DialogResult result;

                        result = System.Windows.Forms.MessageBox.Show("Will Reset All PLC program to 0", "Reset", buttons);
                        bool yes_No = result == System.Windows.Forms.DialogResult.Yes ? true : false;

                        if (yes_No)
                        {
                            ResetDefault(reset_Page.number_reset, proj_data);
                        }
                    }
                }

                // The reload runs whether or not a reset was chosen or confirmed.
                loading_data_laderelement(true, true);



            }
        }
        private void cilick_memory_alloction(string event_sorce)
        {

            if (project_grid.Visibility == Visibility.Visible)
            {
                // Shared project data is assigned before the dialog is constructed, so it is
                // already in place when the dialog is created.
                data_shared_program.proj_data= proj_data;
                used_unused_label_description win = new used_unused_label_description();
                win.Owner = this;
                win.ShowDialog();
                loading_data_laderelement(true, true);
            }








        }
        private void cilick_text_library(string event_sorce)
        {
            if(project_grid.Visibility == Visibility.Visible)
            {
              
                tags_variable tags_Variable = new tags_variable();
                tags_Variable.proj_data=proj_data;
                tags_Variable.Owner = this;
                tags_Variable.ShowDialog();

                // After the tag dialog closes, only tag names are refreshed, using the current
                // view_tag_Value setting, instead of a full ladder reload.
                loding_Tag_name_refresh(program_setting.view_tag_Value);

            }
           

        }
        private void cilick_Memory_address(string event_sorce)
        {
            bool prj_page = project_grid.Visibility == Visibility.Visible ? true : false;


            if (prj_page)
            {
                // The project data is handed over through SetProjectData before the dialog opens,
                // then the ladder view is reloaded after it closes.
                SetProjectData(proj_data);
                memory_address win = new memory_address();
                win.Owner = this;
                win.ShowDialog();
                loading_data_laderelement(true, true);


            }


        }





        private void cilick_Firmware_updata(string event_sorce)
        {
            // Firmware update has no project or connection check and uses the main window's icon.
            firamware_update firamware_ = new firamware_update();
            firamware_.Icon = this.Icon;
            firamware_.Owner = this;
            firamware_.ShowDialog();
        }
        private void cilick_PLC_infromation(string event_sorce)
        {
            bool online_connect_check = IsOnlineRunning();
            bool outrui = step_online_2 == step_idle && step_online == step_idle ? true : false;
            bool m = !online_connect_check | outrui;
            if (!m)
            {
                System.Windows.Forms.MessageBox.Show("" + alert_data.place_influse_connact_device);
            }
            else if (IsOnlineRunning())
            {
                information my = new information();
                my.Owner = this;
                my.ShowDialog();

            }
        }
        private void cilick_Set_RTC(string event_sorce)
        {

            bool online_connect_check = IsOnlineRunning();
            // When offline, this returns without any message.
            if (!online_connect_check)
            {
                return;
            }
            bool outrui = step_online_2 == step_idle && step_online == step_idle ? true : false;
            bool m = !IsOnlineRunning() | outrui;

            if (!m)
            {
                System.Windows.Forms.MessageBox.Show("" + alert_data.place_influse_connact_device);
            }
            else
            {



                System.Windows.Forms.MessageBoxButtons buttons = System.Windows.Forms.MessageBoxButtons.YesNo;
                System.Windows.Forms.DialogResult result;

                result = System.Windows.Forms.MessageBox.Show("Set laban time to PLC", "Reset", buttons);
                bool yes_No = result == System.Windows.Forms.DialogResult.Yes ? true : false;
                if (yes_No)
                {
                    // Setting the clock is queued as an online step, like the reset, rather than
                    // done here.
                    step_online_2 = "Step set RTC";

                }

            }










        }
        private void cilick_Config_Programmer(string event_sorce)
        {

            // This tests data_shared_program.online_run rather than IsOnlineRunning. The dialog
            // opens without an owner.
            bool is_PLC_disconnect = !data_shared_program.online_run;
            if (is_PLC_disconnect)
            {
                config_programer configprogramer_ = new config_programer();

                configprogramer_.ShowDialog();
            }




        }
        private void cilick_Help(string event_sorce)
        {

            // Opens the bundled PDF manual at its table of contents through a relative path.
            System.Windows.Forms.Help.ShowHelp(null, "Resources/manual/PriviTia_UM_eng.pdf", System.Windows.Forms.HelpNavigator.TableOfContents);



        }



    }
}
