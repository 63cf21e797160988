/*
 * Defines Page, a serializable container for one editor page. It holds a name and type, its rows
 * of cells, two lists of control_z_y entries, saved scrollbar offsets, and the current cell and
 * row selections. Read-only aliases expose the type and scroll values under other names, and
 * DeepCopy returns a copy made by helper.DeepClone.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;

namespace Privitia
{
    [Serializable()]
    public class Page
    {
        private string name_page_;
        public string name_page
        {
            get { return name_page_; }
            set { name_page_ = value; }
        }

        private string type_page_;
        public string type_page
        {
            get { return type_page_; }
            set { type_page_ = value; }
        }

        public List<Row> rows_page;

        public List<control_z_y> control_z;
        public List<control_z_y> control_y;

        private double scrolbar_state_v_;
        public double scrolbar_state_v
        {
            get { return scrolbar_state_v_; }
            set { scrolbar_state_v_ = value; }
        }

        private double scrolbar_state_h_;
        public double scrolbar_state_h
        {
            get { return scrolbar_state_h_; }
            set { scrolbar_state_h_ = value; }
        }

        // "Main" or "Sub"
        public string button_name => type_page;
        /// <summary>
        /// These aliases have no setter, so scroll state is written through scrolbar_state_v and
        /// scrolbar_state_h.
        /// </summary>
        public double row_vertical_scrolbar => scrolbar_state_v;
        public double column_horizontal_scrolbar => scrolbar_state_h;

        public List<row_column_number_vert_cell> cells_selected;

        public List<int> row_select;

        /// <summary>
        /// Every list starts empty so code can add to it without null checks; name_page and
        /// type_page stay null until they are set.
        /// </summary>
        public Page()
        {
            rows_page = new List<Row>();
            control_z = new List<control_z_y>();
            control_y = new List<control_z_y>();
            cells_selected = new List<row_column_number_vert_cell>();
            row_select = new List<int>();
        }

        /// <summary>
        /// A null from helper.DeepClone is passed back as null, so callers must check the result.
        /// </summary>
        public Page DeepCopy()
        {
            Page clon = null;
            clon = (Page)helper.DeepClone(this);
            if (clon == null)
            {
                return null;
            }
            return clon;
        }

    }
}
