/*
 * Holds the program's user preferences as one serializable object of public fields. These cover
 * display options, toolbar visibility, duplicate-check flags, ladder element toggles, backup
 * settings, PLC communication parameters, the last project name, recent file lists and favorite
 * functions. The constructor gives each field a default, so a fresh instance is usable before any
 * saved copy replaces it. Choices that come from enums are kept as int casts of those enum values
 * rather than as the enum types themselves.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Timers;
using System.Windows.Media.Animation;
using System.Windows.Documents;
using System.Windows.Controls.Primitives;
using Microsoft.Win32;
using System.Drawing.Printing;
using System.Windows.Xps.Packaging;
using System.Windows.Resources;
using System.Net.Sockets;

namespace Privitia
{
    /// <summary>
    /// The Serializable attribute lets serializers that honor it save and restore the object's
    /// fields, so renaming or retyping a field changes how previously saved data maps back onto
    /// this class.
    /// </summary>
    [Serializable]
    public class program_setting_dinamic
    {

        //  محدود  start
        public bool start_program_to_default;



        //  local setting start
        public bool view_Register_Content;
        public bool view_Register_Value;
        public bool view_tag_Value;
        /// <summary>
        /// Stores an int cast of a local_display_value member rather than the enum itself; new
        /// instances start at Display_Hex.
        /// </summary>
        public int view_value_dec_hex_bin;

        public bool Basice_tool_bar;
        public bool Project_tool_bar;
        public bool Tools_tool_bar;
        public bool Object_tool_bar;

        public bool Duplicate_Output_tik;
        public bool Duplicate_Timer_tik;
        public bool Duplicate_Counter_tik;
        public bool Duplicate_PLS0_tik;
        public bool Duplicate_PWM_tik;
        public bool Duplicate_Output_Confiq_tik;




        //  محدود  start
        public bool NO_contact;
        public bool NC_contact;
        public bool Rising_contact;
        public bool Falling_contact;
        public bool NO_Output;
        public bool NC_Output;
        //  محدود  end

        public bool Function_name;
        public bool Function_number;
        public bool Function_number_memory;

        public bool inside_tabel;
        public bool Label;
        public bool Description;
        public bool All_pages;
        public bool hardware_;
        public bool contain;
        /// <summary>
        /// Auto_save and text_number_bk hold int casts of Backup_save_time and
        /// number_of_file_save_backup members, defaulting to min_30 and Is_3 respectively.
        /// </summary>
        public int Auto_save;
        public int text_number_bk;
        public double zoom;
        public bool auto_tag_add;
        //  محدود  end



        // setting comunication start
        public int select_method_connect; // port/ethernet/wifi

        public string port_number;
        /// <summary>
        /// baudrate, databit, stopbit and parity each store an int cast of their select_* enum
        /// member, not the literal line value, so code reading them must compare against the enum
        /// cast the same way.
        /// </summary>
        public int baudrate;
        public int databit;
        public int stopbit;
        public int parity;
        /// <summary>
        /// Kept as a string, so callers must parse it before using it as a numeric slave address.
        /// </summary>
        public string adres_plc; // from 0 to 255 is the slave adres

        public string selection_hmi_master;


        public string Hotspot_name;
        public string password_hotspot;
        public string Wifi_name;

        public string password_wifi;
        public string IP_ethernet;
        public string port_select_ethernet;
        public string DNS;

        // last project open
        public string name_project;





        // recent files and directorys
        public List<Byte[]> recent_file_name;
        /// <summary>
        /// Entries are byte arrays rather than strings; their encoding is decided by whatever code
        /// fills and reads these lists.
        /// </summary>
        public List<Byte[]> recent_directory;


        // favorites functions:
        public List<string> Favorite_functions;




        /// <summary>
        /// Assigns a default to each field, so a newly constructed instance has no null lists or
        /// strings.
        /// </summary>
        public program_setting_dinamic()
        {
            //  محدود  start

            start_program_to_default = false;



            //  local setting start
            view_Register_Content = true;
            view_Register_Value = true;
            view_tag_Value = true;
            view_value_dec_hex_bin = (int)local_display_value.Display_Hex;
            Basice_tool_bar = true;
            Project_tool_bar = true;
            Tools_tool_bar = true;
            Object_tool_bar = true;
            Duplicate_Output_tik = false;
            Duplicate_Timer_tik = false;
            Duplicate_Counter_tik = false;
            Duplicate_PLS0_tik = false;
            Duplicate_PWM_tik = false;
            Duplicate_Output_Confiq_tik = false;



            //  محدود  start
            NO_contact = true;
            NC_contact = true;
            Rising_contact = true;
            Falling_contact = true;
            NO_Output = true;
            NC_Output = true;
            //  محدود  end

            Function_name = true;
            Function_number = true;
            Function_number_memory = true;

            inside_tabel = true;
            Label = true;
            Description = true;
            All_pages = true;
            hardware_ = true;
            contain = true;
            Auto_save = (int)Backup_save_time.min_30;
            text_number_bk = (int)number_of_file_save_backup.Is_3;

            // zoom is a double, and new instances start at 3.
            zoom = 3;

            auto_tag_add = true;

            //  محدود  end



            // setting comunication start
            select_method_connect = (int)method_communicate_to_plc.port_;

            port_number = "COM3";
            baudrate = (int)select_baude_rate.Speed_38400;
            databit = (int)select_data_bits.Bits_8;
            stopbit = (int)select_stop_bits.Bits_0;

            parity = (int)select_parity.parity_Non;
            adres_plc = "1";

            // Reads the label from a shared word dictionary at the int cast of d.master_plc, so
            // that dictionary must already hold this entry whenever an instance is created.
            selection_hmi_master = MasterHMI.Resources.word_db.dictionary[(int)d.master_plc];



            Hotspot_name = "Computer";
            password_hotspot = "12345678";
            Wifi_name = "wifi";

            password_wifi = "12345678";
            IP_ethernet = "192,168,0,1";
            port_select_ethernet = "8080";
            DNS = "192,168,0,1";

            // last project open
            name_project = "project_name";



            // recent files and directorys
            recent_file_name = new List<Byte[]>();
            // Both recent lists start empty rather than null, so callers can add to them directly.
            recent_directory = new List<Byte[]>();



            // favorites functions:
            Favorite_functions = new List<string>();

        }


    }
}
