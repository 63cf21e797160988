/*
 * Routes toolbar button clicks to editor, online, run and simulation commands, and converts the
 * stored auto-save setting into an interval and an on/off flag. MenuItem_Click picks the action
 * from the clicked button's Tag text, then refreshes the toolbar icons. Several toolbar commands
 * toggle between two actions based on the online, simulation or run state. auto_save_setting
 * writes its result into data_shared_program, where the auto-save fields are kept.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Button = System.Windows.Controls.Button;

namespace Privitia
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    /// 
    public partial class MainWindow : Window
    {
        #region Menu_System_Click
        /// <summary>
        /// Dispatches on the exact, case-sensitive Tag text of the clicked button.
        /// </summary>
        void MenuItem_Click(object sender, MouseButtonEventArgs e)
        {
            // The sender must be a Button; any other sender leaves btn null and the Tag read below
            // throws.
            Button btn = sender as Button;
            // Retrieve the clicked menu item text
            string g = Convert.ToString(btn.Tag);
            // A Tag that matches no case, including a null Tag converted to an empty string, runs
            // no command but still reaches the icon refresh below.
            switch (g)
            {
                case "NEW":
                    cilick_new(GetResourceString(68110));
                    break;
                case "OPEN":
                    open();
                    break;
                case "SAVE":
                    save(false, false, false);
                    break;

                // After undo or redo the ladder elements are reloaded so the view shows the
                // restored program.
                case "UNDO":
                    Undo_();
                    loading_data_laderelement(true, true);
                    break;
                case "REDO":
                    redo_();
                    loading_data_laderelement(true, true);
                    break;
                case "Compile":
                    compile_(true);
                    break;
                case "Comm Option":
                    cilick_Config_Programmer(GetResourceString(68110));
                    break;
                // One button acts as a toggle: it goes offline while online and goes online
                // otherwise.
                case "Online":
                    if (IsOnlineRunning())
                        cilick_Offline(GetResourceString(68110));
                    else
                        cilick_Online(GetResourceString(68110));
                    break;
                case "PLC Information":
                    cilick_PLC_infromation(GetResourceString(68110));
                    break;
                case "Set RTC":
                    cilick_Set_RTC(GetResourceString(68110));
                    break;
                case "Memory Address":
                    cilick_Memory_address(GetResourceString(68110));
                    break;
                case "Run PLC":
                    // Online, the run state comes from run_stop_statuse, where 1 means running, so
                    // the button stops; in simulation, simolation_run decides. When neither mode
                    // is active the click does nothing.
                    if (IsOnlineRunning())
                    {
                        if (vars_main.run_stop_statuse == 1)
                            cilick_Stop(GetResourceString(68110));
                        else
                            cilick_Run(GetResourceString(68110));
                    }
                    else if (IsSimulationEnabled())
                    {
                        if (data_shared_program.simolation_run)
                            cilick_Stop(GetResourceString(68110));
                        else
                            cilick_Run(GetResourceString(68110));
                    }
                    break;
                case "VIEW LIBRARY":
                    cilick_text_library(GetResourceString(68110));
                    break;
                case "Edit lines":
                    cilick_Edite_lines_Write(GetResourceString(68110));
                    break;
                case "Reset All PLC":
                    cilick_Reset_All_plc(GetResourceString(68110));
                    break;
                case "Run_Simulation":
                    // Simulation starts only when neither online nor simulation mode is active; in
                    // every other case the button ends the simulation.
                    if (!IsOnlineRunning() && !IsSimulationEnabled())
                        cilick_Simulation(GetResourceString(68110));
                    else
                        cilick_End_Simulation(GetResourceString(68110));
                    break;
                case "search":
                    show_search();
                    break;
                case "Memory Alloction":
                    cilick_memory_alloction(GetResourceString(68110));
                    break;

            }
            // Runs after every click so icon visibility follows the state the command may have
            // changed.
            menu_icons_visibil_update();
        }
            #endregion Menu_System_Click
            #region Auto_Save
            /// <summary>
            /// Call again after program_setting.Auto_save changes, because the interval is only
            /// computed here.
            /// </summary>
            public void auto_save_setting()
        {
            int q5 = 1;
            // Zero or negative setting values turn auto-save off and leave auto_save_time
            // unchanged.
            if (program_setting.Auto_save <= 0)
            {
                data_shared_program.auto_save_en_dis = false;
                return;
            }
            // Settings above 8 match no case and keep the default multiplier of 1.
            switch (program_setting.Auto_save)
            {
                case 1: q5 = 1; break;
                case 2: q5 = 3; break;
                case 3: q5 = 5; break;
                case 4: q5 = 10; break;
                case 5: q5 = 15; break;
                case 6: q5 = 20; break;
                case 7: q5 = 25; break;
                case 8: q5 = 30; break;

            }
            // For example, setting 4 gives q5 = 10, so auto_save_time = 10 * 600 = 6000.
            data_shared_program.auto_save_time = q5 * 600;
            data_shared_program.auto_save_en_dis = true;
        }
        #endregion Auto_Save
    }
}
