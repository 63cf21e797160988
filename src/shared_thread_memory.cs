/*
 * Keeps program-wide state in static members of data_shared_program. This covers communication and
 * click strings, auto-save settings, simulation and online-run flags, a comparison cell, the
 * current project_data in proj_data, a shared Memory list, hardware and selection indexes,
 * auto-line data, find text, tag types, and the tag window's operation names and messages. The
 * class has no instance fields and an empty constructor, so an instance carries no data even
 * though the class is marked serializable; all access goes through the type. The property
 * accessors only read or write their backing fields, with no checks or locking.
 */
using System;
using System.Collections.Generic;

namespace Privitia
{
    [Serializable()]
    public class data_shared_program
    {

        public static string state_communacation = null;

        public static string double_clilik = null;

        public static bool f_remove = false;

        /// <summary>
        /// auto_save_time starts at 1800 and auto_save_time_clu at 0, while auto_save_en_dis starts
        /// true.
        /// </summary>
        public static int auto_save_time = 1800;

        public static int auto_save_time_clu = 0;

        public static bool auto_save_en_dis = true;

        private static bool disp_cpu_confiq_;
        public static bool disp_cpu_confiq
        {
            get { return data_shared_program.disp_cpu_confiq_; }
            set
            {
                data_shared_program.disp_cpu_confiq_ = value;
            }
        }

        private static bool close_ok_write_cpu_confiq_ = false;
        public static bool close_ok_write_cpu_confiq
        {
            get { return data_shared_program.close_ok_write_cpu_confiq_; }
            set
            {
                data_shared_program.close_ok_write_cpu_confiq_ = value;
            }
        }

        private static bool simolation_enabel_;
        public static bool simolation_enabel
        {
            get { return simolation_enabel_; }
            set
            {
                simolation_enabel_ = value;
            }
        }

        private static bool simolation_run_ = false;
        public static bool simolation_run
        {
            get { return simolation_run_; }
            set
            {
                simolation_run_ = value;
            }
        }

        /// <summary>
        /// Cell.IsOnlineRun reads this flag, and Cell.IsSimulationEnabled reads simolation_enabel
        /// above.
        /// </summary>
        private static bool online_run_ = false;
        public static bool online_run
        {
            get { return online_run_; }
            set
            {
                online_run_ = value;
                
            }
        }

        private static bool again_online_run_ = false;
        public static bool again_online_run
        {
            get { return again_online_run_; }
            set
            {
                again_online_run_ = value;
                
            }
        }
        
        /// <summary>
        /// Starts null and holds no cell until one is assigned.
        /// </summary>
        private static Cell cell_comper_ = null;

        public static Cell cell_comper
        {
            get { return cell_comper_; }
            set
            {
                cell_comper_ = value;
            }
        }

        private static row_column_number row_numbernumber__;

        public static row_column_number row_numbernumber_
        {
            get { return row_numbernumber__; }
            set
            {
                row_numbernumber__ = value;
            }
        }

        /// <summary>
        /// One list for the whole program, created empty when the type is initialized.
        /// </summary>
        public static List<Memory> memory_tabel = new List<Memory>();

        /// <summary>
        /// Starts null, so reading proj_data before a project is assigned gives null.
        /// </summary>
        private static project_data proj_data_;

        public static project_data proj_data
        {
            get { return proj_data_; }
            set
            {
                proj_data_ = value;
            }
        }

        private static int disp_find_replace_index_item_;
        public static int disp_find_replace_index_item
        {
            get { return disp_find_replace_index_item_; }
            set
            {
                disp_find_replace_index_item_ = value;
            }
        }

        private static int hardware_selection_;
        public static int hardware_selection
        {
            get { return hardware_selection_; }
            set
            {
                hardware_selection_ = value;
                
            }
        }

        public static bool save_allow = false;

        public data_shared_program()
        {
        }

        public static bool saved_have_directory = false;

        public static int select_page = 0;

        private static int row_select_auto_line_;
        public static int row_select_auto_line
        {
            get { return row_select_auto_line_; }
            set
            {
                row_select_auto_line_ = value;
            }
        }

        private static int column_select_auto_line_;
        public static int column_select_auto_line
        {
            get { return column_select_auto_line_; }
            set
            {
                column_select_auto_line_ = value;
            }
        }

        public static bool active_auto_line = false;

        /// <summary>
        /// list_auto_line and list_sort start empty, and active_auto_line starts false.
        /// </summary>
        public static List<row_column_number_vert_cell> list_auto_line = new List<row_column_number_vert_cell>();

        public static List<string> list_sort = new List<string>();

        public static bool add_fanction_canvase_visibale = false;

        public static bool erase_list_view = false;

        public static int scrol_change_update_view_online = 0;

        /// <summary>
        /// finde_text and the three tag type strings start as empty strings, not null.
        /// </summary>
        public static string finde_text = "";

        public static string tag_type_bit_or_word = "";

        public static string tag_type_word = "";

        public static string tag_type_bit = "";

        // tag window (tag_input): operation names and messages
        public static string add_opration = ResourceStrings.ResourceStrings.GetString(8008);
        /// <summary>
        /// add_opration above is read once from ResourceStrings when the type's static fields are
        /// initialized. This name and the messages below are fixed English strings, and all of them
        /// can be reassigned.
        /// </summary>
        public static string update_opration = "update";
        public static string wrong_tag_name = "A tag name can not be a register name.";
        public static string Redunt = "This tag name is already used.";
        public static string special_name_alraedy_redundant = "This register already has a tag.";
        public static string Wrong_opration_intag_table = "The register does not fit the tag type.";
    }
}
