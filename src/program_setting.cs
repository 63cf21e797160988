/*
 * Holds the application's settings as process-wide static fields, so any code reads and writes
 * them as program_setting members without needing an instance. The static constructor gives them
 * start values when the type is first used, and program_default later resets them and also fills
 * the favorite-function list. dinamic_vars_to_static and static_vars_to_dinamic copy every setting
 * between these statics and a program_setting_dinamic object, so the values can be handled as an
 * instance. A table of window texts is also built once during type initialization and kept
 * alongside the settings.
 */
using System;
using System.Collections.Generic;

namespace Privitia
{
    /// <summary>
    /// Serializable covers instance state only, and this class has no instance fields, so
    /// serializing an instance carries none of the settings; program_setting_dinamic carries them
    /// instead.
    /// </summary>
    [System.Serializable]
    public class program_setting
    {

        public static bool start_program_to_default;
        public static bool view_Register_Content;
        public static bool view_Register_Value;
        public static bool view_tag_Value;
        public static bool Basice_tool_bar;
        public static bool Project_tool_bar;
        public static bool Tools_tool_bar;
        public static bool Object_tool_bar;
        public static int view_value_dec_hex_bin;

        public static bool Duplicate_Output_tik;
        public static bool Duplicate_Timer_tik;
        public static bool Duplicate_Counter_tik;
        public static bool Duplicate_PLS0_tik;
        public static bool Duplicate_PWM_tik;
        public static bool Duplicate_Output_Confiq_tik;
        public static bool NO_contact;
        public static bool NC_contact;
        public static bool Rising_contact;
        public static bool Falling_contact;
        public static bool NO_Output;
        public static bool NC_Output;
        public static bool Function_name;
        public static bool Function_number;
        public static bool Function_number_memory;
        public static bool inside_tabel;
        public static bool Label;
        public static bool Description;
        public static bool All_pages;
        public static bool hardware_;
        public static bool contain;
        public static int Auto_save;
        public static int text_number_bk;
        /// <summary>
        /// zoom is a double, yet both default paths assign the integer 100, which converts
        /// implicitly to 100.0.
        /// </summary>
        public static double zoom ;
        public static bool auto_tag_add;
        public static string selection_hmi_master;
        public static int select_method_connect;

        public static string port_number;
        public static int baudrate;
        public static int databit;
        public static int stopbit;
        public static int parity;


        public static string adres_plc;
        public static string Hotspot_name;
        public static string password_hotspot;

        public static string Wifi_name;
        public static string password_wifi;

        public static string IP_ethernet;
        public static string port_select_ethernet;
        public static string DNS;

        public static string name_project;
        /// <summary>
        /// The initializers set these three lists to null, but the static constructor body runs
        /// after all static initializers and replaces each with a new empty list. They stay
        /// non-null until something assigns null, for example dinamic_vars_to_static copying in a
        /// null list.
        /// </summary>
        public static List<byte[]> recent_file_name = null;
        public static List<byte[]> recent_directory = null;
        public static List<string> Favorite_functions = null;


        /// <summary>
        /// Overwrites every static setting with the matching member of input_class in one pass,
        /// with no checks on the values. input_class must not be null; otherwise the first read
        /// throws before any setting has changed.
        /// </summary>
        public static void dinamic_vars_to_static(program_setting_dinamic input_class)
        {
            start_program_to_default = input_class.start_program_to_default;
            view_Register_Content=input_class.view_Register_Content;
            view_Register_Value=input_class.view_Register_Value;
            view_tag_Value=input_class.view_tag_Value;
            Basice_tool_bar=input_class.Basice_tool_bar;
            Project_tool_bar=input_class.Project_tool_bar;
            Tools_tool_bar=input_class.Tools_tool_bar;
            Object_tool_bar=input_class.Object_tool_bar;
            view_value_dec_hex_bin=input_class.view_value_dec_hex_bin;

            Duplicate_Output_tik=input_class.Duplicate_Output_tik;
            Duplicate_Timer_tik=input_class.Duplicate_Timer_tik;
            Duplicate_Counter_tik=input_class.Duplicate_Counter_tik;
            Duplicate_PLS0_tik=input_class.Duplicate_PLS0_tik;
            Duplicate_PWM_tik=input_class.Duplicate_PWM_tik;
            Duplicate_Output_Confiq_tik=input_class.Duplicate_Output_Confiq_tik;
            NO_contact=input_class.NO_contact;
            NC_contact=input_class.NC_contact;
            Rising_contact=input_class.Rising_contact;
            Falling_contact=input_class.Falling_contact;
            NO_Output=input_class.NO_Output;
            NC_Output=input_class.NC_Output;
            Function_name=input_class.Function_name;
            Function_number=input_class.Function_number;
            Function_number_memory=input_class.Function_number_memory;
            inside_tabel=input_class.inside_tabel;
            Label=input_class.Label;
            Description=input_class.Description;
            All_pages=input_class.All_pages;
            hardware_=input_class.hardware_;
            contain=input_class.contain;
            Auto_save=input_class.Auto_save;
            text_number_bk=input_class.text_number_bk;
            zoom =input_class.zoom;
            auto_tag_add=input_class.auto_tag_add;
            selection_hmi_master=input_class.selection_hmi_master;
            select_method_connect=input_class.select_method_connect;

            port_number=input_class.port_number;
            baudrate=input_class.baudrate;
            databit=input_class.databit;
            stopbit=input_class.stopbit;
            parity=input_class.parity;


            adres_plc=input_class.adres_plc;
            Hotspot_name=input_class.Hotspot_name;
            password_hotspot=input_class.password_hotspot;

            Wifi_name=input_class.Wifi_name;
            password_wifi=input_class.password_wifi;
            IP_ethernet=input_class.IP_ethernet;
            port_select_ethernet=input_class.port_select_ethernet;
            DNS=input_class.DNS;

            name_project=input_class.name_project;
            // These three are assigned as references and this method does not copy their elements,
            // so whatever list objects input_class hands back become the static lists.
            recent_file_name=input_class.recent_file_name;
            recent_directory=input_class.recent_directory;
            Favorite_functions=input_class.Favorite_functions;
        }


        /// <summary>
        /// Inverse of dinamic_vars_to_static: creates a fresh program_setting_dinamic and fills
        /// each member from the current static values, leaving the statics unchanged.
        /// </summary>
        public static program_setting_dinamic static_vars_to_dinamic()
        {
            program_setting_dinamic output = new program_setting_dinamic();

            output.start_program_to_default=start_program_to_default;
            output.view_Register_Content=view_Register_Content;
            output.view_Register_Value=view_Register_Value;
            output.view_tag_Value=view_tag_Value;
            output.Basice_tool_bar=Basice_tool_bar;
            output.Project_tool_bar=Project_tool_bar;
            output.Tools_tool_bar=Tools_tool_bar;
            output.Object_tool_bar= Object_tool_bar;
            output.view_value_dec_hex_bin= view_value_dec_hex_bin;

            output.Duplicate_Output_tik= Duplicate_Output_tik;
            output.Duplicate_Timer_tik=Duplicate_Timer_tik;
            output.Duplicate_Counter_tik=Duplicate_Counter_tik;
            output.Duplicate_PLS0_tik=Duplicate_PLS0_tik;
            output.Duplicate_PWM_tik=Duplicate_PWM_tik;
            output.Duplicate_Output_Confiq_tik=Duplicate_Output_Confiq_tik;
            output.NO_contact=NO_contact;
            output.NC_contact=NC_contact;
            output.Rising_contact=Rising_contact;
            output.Falling_contact=Falling_contact;
            output.NO_Output =NO_Output;
            output.NC_Output=NC_Output;
            output.Function_name=Function_name;
            output.Function_number=Function_number;
            output.Function_number_memory=Function_number_memory;
            output.inside_tabel=inside_tabel;
            output.Label=Label;
            output.Description=Description;
            output.All_pages=All_pages;
            output.hardware_=hardware_;
            output.contain=contain;
            output.Auto_save= Auto_save;
            output.text_number_bk= text_number_bk;
            output.zoom = zoom ;
            output.auto_tag_add=auto_tag_add;
            output.selection_hmi_master=selection_hmi_master;
            output.select_method_connect=select_method_connect;

            output.port_number=port_number;
            output.baudrate=baudrate;
            output.databit=databit;
            output.stopbit=stopbit;
            output.parity=parity;


            output.adres_plc = adres_plc;
            output.Hotspot_name=Hotspot_name;
            output.password_hotspot=password_hotspot;

            output.Wifi_name=Wifi_name;
            output.password_wifi=password_wifi;
            output.IP_ethernet=IP_ethernet;
            output.port_select_ethernet=port_select_ethernet;
            output.DNS=DNS;

            output.name_project=name_project;
            // As in dinamic_vars_to_static, the lists are passed by reference, and this method
            // does not copy their elements.
            output.recent_file_name=recent_file_name;
            output.recent_directory=recent_directory;
            output.Favorite_functions=Favorite_functions;

            return output;
        }



        /// <summary>
        /// Resets the settings to the same values the static constructor sets, with two
        /// differences: start_program_to_default becomes true here, and Favorite_functions is
        /// refilled with eleven entries. recent_file_name and recent_directory are not touched, so
        /// recent history survives a reset.
        /// </summary>
        public static void program_default()
        {

            start_program_to_default = true;
            view_Register_Content = true;
            view_Register_Value = true;
            view_tag_Value = true;
            Basice_tool_bar = true;
            Project_tool_bar = true;
            Tools_tool_bar = true;
            Object_tool_bar = true;
            view_value_dec_hex_bin = 0;

            Duplicate_Output_tik = false;
            Duplicate_Timer_tik = false;
            Duplicate_Counter_tik = false;
            Duplicate_PLS0_tik = false;
            Duplicate_PWM_tik = false;
            Duplicate_Output_Confiq_tik = false;
            NO_contact = true;
            NC_contact = true;
            Rising_contact = true;
            Falling_contact = true;
            NO_Output = true;
            NC_Output = true;
            Function_name = true;
            Function_number = true;
            Function_number_memory = true;
            inside_tabel = true;
            Label = true;
            Description = true;
            All_pages = true;
            hardware_ = true;
            contain = false;
            // program_default and the static constructor use the same numbers here (3 for
            // Auto_save and text_number_bk, 0 for select_method_connect), so a change to one
            // default path should be made in the other as well.
            Auto_save = 3;
            text_number_bk = 3;
            zoom = 100;
            auto_tag_add = true;
 
            selection_hmi_master = "VIDEOTON";
            select_method_connect=0;


            // port_number holds the port name as text, while baudrate, databit, stopbit and parity
            // are stored as integers; how those integers map to line settings is not defined in
            // this class.
            port_number = "COM1";
            baudrate = 3;
            databit = 1;
            stopbit = 0;
            parity = 0;
        

            adres_plc = "2";
            Hotspot_name = "Privitia";
            password_hotspot = "00000";

            Wifi_name = "Privitia";
            password_wifi = "00000";

            // The Ethernet address, port and DNS are kept as strings and are not parsed or
            // validated here.
            IP_ethernet = "192.168.2.20";
            port_select_ethernet = "17317";
            DNS= "192.168.2.20";


            // name_project restarts with the same text in both default paths.
            name_project = "NEW";

            // Clearing first lets repeated resets end with the same eleven entries instead of
            // appending duplicates. Favorite_functions must be non-null here, which holds after
            // the static constructor unless dinamic_vars_to_static has copied in a null list.
            Favorite_functions.Clear();
            // The order is fixed: the literal "- 1" first, then ten function names. Code that
            // reads this list by position gets the same layout after every reset.
            Favorite_functions.Add("- 1");
            Favorite_functions.Add("LD");
            Favorite_functions.Add("OUT");
            Favorite_functions.Add("LDI");
            Favorite_functions.Add("AND");
            Favorite_functions.Add("ANI");
            Favorite_functions.Add("OR");
            Favorite_functions.Add("ORI");
            Favorite_functions.Add("MOV");
            Favorite_functions.Add("TMR");
            Favorite_functions.Add("CNT");

        }




        /// <summary>
        /// The instance constructor sets nothing. The first use of the type, whether through new or
        /// through any static member, runs the static initialization below exactly once.
        /// </summary>
        public program_setting()
        {

        }

        /// <summary>
        /// Runs once, before the first instance is created or any static member is used. By then
        /// the static field initializers, including program_lang, have already run in textual
        /// order. It sets the same values as program_default, except that start_program_to_default
        /// is false here and Favorite_functions stays empty.
        /// </summary>
        static program_setting()
        {
            // Both recent lists start empty, and nothing in this class adds to them.
            recent_file_name = new List<byte[]>();
            recent_directory = new List<byte[]>();


            // Only created here. program_default fills it, so until program_default runs the
            // favorite list has no entries.
            Favorite_functions = new List<string>();

            start_program_to_default = false;



            view_Register_Content = true;
            view_Register_Value = true;
            view_tag_Value = true;
            Basice_tool_bar = true;
            Project_tool_bar = true;
            Tools_tool_bar = true;
            Object_tool_bar = true;
            view_value_dec_hex_bin = 0;

            Duplicate_Output_tik = false;
            Duplicate_Timer_tik = false;
            Duplicate_Counter_tik = false;
            Duplicate_PLS0_tik = false;
            Duplicate_PWM_tik = false;
            Duplicate_Output_Confiq_tik = false;
            NO_contact = true;
            NC_contact = true;
            Rising_contact = true;
            Falling_contact = true;
            NO_Output = true;
            NC_Output = true;
            Function_name = true;
            Function_number = true;
            Function_number_memory = true;
            inside_tabel = true;
            Label = true;
            Description = true;
            All_pages = true;
            hardware_ = true;
            contain = false;
            Auto_save = 3;
            text_number_bk = 3;
            zoom = 100;
            auto_tag_add = true;

            selection_hmi_master = "VIDEOTON";
            select_method_connect=0;


            port_number = "COM1";
            baudrate = 3;
            databit = 1;
            stopbit = 0;
            parity = 0;


            adres_plc = "2";
            Hotspot_name = "Privitia";
            password_hotspot = "00000";

            Wifi_name = "Privitia";
            password_wifi = "00000";

            IP_ethernet = "192.168.2.20";
            port_select_ethernet = "17317";
            DNS = "192.168.2.20";


            name_project = "NEW";


        }

        // texts of the label window: used_unused_label_description reads program_lang.Rows[n]["fa"]
        public static System.Data.DataTable program_lang = creat_program_lang();

        /// <summary>
        /// Builds a table with one string column "fa" and exactly 690 rows, indexes 0 through 689.
        /// Every cell holds the empty string except the ten set below, and reading Rows[n] with n
        /// outside that range throws.
        /// </summary>
        static System.Data.DataTable creat_program_lang()
        {
            System.Data.DataTable table = new System.Data.DataTable();
            table.Columns.Add("fa", typeof(string));
            for (int i = 0; i < 690; i++)
            {
                // Rows.Add with one value fills the single column, so each row starts as an empty
                // string rather than DBNull, and rows not set below read back as empty text.
                table.Rows.Add("");
            }
            // Only these ten indexes hold text. The index numbers are the keys callers read by, so
            // moving a text to another row changes which prompt appears where.
            table.Rows[7]["fa"] = "X";
            table.Rows[21]["fa"] = "Clear all labels and descriptions?";
            table.Rows[35]["fa"] = "Labels and descriptions";
            table.Rows[49]["fa"] = "Excel files (*.xlsx)|*.xlsx";
            table.Rows[110]["fa"] = "The file could not be saved.";
            table.Rows[134]["fa"] = "Import labels and descriptions";
            table.Rows[172]["fa"] = "Import";
            table.Rows[176]["fa"] = "Clear the labels and descriptions before the import?";
            table.Rows[177]["fa"] = "The file could not be imported.";
            // Row 689 is the last one the loop creates. A text at index 690 or beyond would need
            // the loop bound raised first.
            table.Rows[689]["fa"] = "Export labels and descriptions";
            return table;
        }
    }

}
