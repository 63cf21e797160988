/*
 * Holds the project being edited. Each instance has its own pages, selected page number, two
 * scratch pages for moving and copying elements, status pages, tags and three online-edit flags.
 * Many static fields hold cell size, scroll origin and drag-and-select state, and these belong to
 * the type rather than to any project. DeepCopy returns a copy through helper.DeepClone, but
 * static members are not part of an instance, so a copy and its original share them. Cell reads
 * width_cell and height_cell, so the sizes set here apply to every cell.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using SimpleWifi;

namespace Privitia
{
    [Serializable()]
    public class project_data
    {
        //--select page---------------------------
        private int page_selected_ = 0;

        /// <summary>
        /// Starts at 0 and is set with no range check against pages_project.
        /// </summary>
        public int page_selected
        {
            get { return page_selected_; }
            set { page_selected_ = value; }
        }

        public List<Page> pages_project;


        /// <summary>
        /// page_move_element and page_copy_element are separate Page objects created in the
        /// constructor, so their lists exist before first use.
        /// </summary>
        public Page page_move_element;


        public Page page_copy_element;

        /// <summary>
        /// Static with an initial value of 2, shared by all projects.
        /// </summary>
        public static int framware_version_hardware = 2;

        /// <summary>
        /// These zero_moving and first_add_element flags, like the min and max x values below, are
        /// static properties whose getters and setters only store the value, with no checks or side
        /// effects.
        /// </summary>
        private static bool end_1_type1_zero_moving_;
        public static bool end_1_type1_zero_moving
        {
            get { return end_1_type1_zero_moving_; }
            set
            {
                end_1_type1_zero_moving_ = value;
            }
        }

        private static bool end_type3_zero_moving_;
        public static bool end_type3_zero_moving
        {
            get { return end_type3_zero_moving_; }
            set
            {
                end_type3_zero_moving_ = value;
            }
        }

        private static bool first_type4_zero_moving_;
        public static bool first_type4_zero_moving
        {
            get { return first_type4_zero_moving_; }
            set
            {
                first_type4_zero_moving_ = value;
            }
        }

        private static bool first_add_element_;
        public static bool first_add_element
        {
            get { return first_add_element_; }
            set
            {
                first_add_element_ = value;
            }
        }

        private static int min_x_cell_moving_;
        public static int min_x_cell_moving
        {
            get { return min_x_cell_moving_; }
            set
            {
                min_x_cell_moving_ = value;
            }
        }


        private static int max_x_cell_moving_;
        public static int max_x_cell_moving
        {
            get { return max_x_cell_moving_; }
            set
            {
                max_x_cell_moving_ = value;
            }
        }


        //--cell size----------------------------

        public static int height_cell = 30;

        /// <summary>
        /// Cell.element_width reads this as a double, so with the default of 115 every cell reports
        /// a width of 115.0.
        /// </summary>
        public static int width_cell = 115;

        /// <summary>
        /// Starts at 0, so Width_border below is 0 until this value is changed.
        /// </summary>
        public static int width_vert = 0;

        // the page type of main pages (Page.type_page)
        public static string name_main_button => ResourceStrings.ResourceStrings.GetString(6584);

        // gaps between the cells of a grid: the vertical line's width across, none down
        public static int Width_border => width_vert;
        /// <summary>
        /// Always returns 0. name_main_button above calls ResourceStrings on every read rather than
        /// storing the string.
        /// </summary>
        public static int Height_border => 0;

        //--pos 0 page----------------------------

        public static int row_firist = 0;

        /// <summary>
        /// row_firist, column_firist, row_disp and column_disp all start at 0.
        /// </summary>
        public static int column_firist = 0;

        public static int row_disp = 0;

        public static int column_disp = 0;

        /// <summary>
        /// status_pages and tags are instance lists, so unlike the statics around them they belong
        /// to this project object.
        /// </summary>
        public List<status_page> status_pages;

        public List<tags_reg> tags;

        /// <summary>
        /// offset_scrol_cell (90), end_ofFset_pos_element (230), row_disp_moving_start_index (0)
        /// and total_row_status_page (3) are all static and writable.
        /// </summary>
        public static int offset_scrol_cell = 90;

        public static int end_ofFset_pos_element = 230;

        public static int row_disp_moving_start_index = 0;

        public static int total_row_status_page = 3;

        /// <summary>
        /// The click-position history, drag flags, move-selection history and selection-border
        /// start below are static fields behind pass-through properties. Each holds one value for
        /// the whole program, not one per project.
        /// </summary>
        private static double x_history_movepage_cilik_;
        public static double x_history_movepage_cilik
        {
            get { return x_history_movepage_cilik_; }
            set
            {
                x_history_movepage_cilik_ = value;
            }
        }

        private static double y_history_movepage_cilik_;
        public static double y_history_movepage_cilik
        {
            get { return y_history_movepage_cilik_; }
            set
            {
                y_history_movepage_cilik_ = value;
            }
        }

        private static bool drag_visible_;
        public static bool drag_visible
        {
            get { return project_data.drag_visible_; }
            set
            {
                project_data.drag_visible_ = value;
            }
        }

        private static bool drag_lader_;
        public static bool drag_lader
        {
            get { return drag_lader_; }
            set
            {
                drag_lader_ = value;
            }
        }

        private static int column_select_move_history_;
        public static int column_select_move_history
        {
            get { return column_select_move_history_; }
            set
            {
                column_select_move_history_ = value;
            }
        }

        private static int row_select_move_history_;
        public static int row_select_move_history
        {
            get { return row_select_move_history_; }
            set
            {
                row_select_move_history_ = value;
            }
        }

        private static double firist_position_selctborder_x_;
        public static double firist_position_selctborder_x
        {
            get { return firist_position_selctborder_x_; }
            set
            {
                firist_position_selctborder_x_ = value;
            }
        }

        private static double firist_position_selctborder_y_;
        public static double firist_position_selctborder_y
        {
            get { return firist_position_selctborder_y_; }
            set
            {
                firist_position_selctborder_y_ = value;
            }
        }

        /// <summary>
        /// A null from helper.DeepClone comes back as null.
        /// </summary>
        public project_data DeepCopy()
        {
            project_data clon = null;
            clon = (project_data)helper.DeepClone(this);
            if (clon == null)
            {
                return null;
            }
            return clon;
        }

        /// <summary>
        /// Creates every list and both scratch pages, and sets the three online-edit flags to
        /// false, which is also their default.
        /// </summary>
        public project_data()
        {
            pages_project = new List<Page>();
            page_move_element = new Page();
            page_copy_element = new Page();
            status_pages = new List<status_page>();
            tags = new List<tags_reg>();
            have_line_online_edite = false;
            write_line_online_edite = false;
            write_line_online_edite_ok = false;
        }
        
        public bool have_line_online_edite;

        public bool write_line_online_edite;

        public bool write_line_online_edite_ok;
    }
}
