/*
 * Serializable data classes for grid editing: a cell position with a vertical flag, a
 * row/column/page position, a page window of rows with its counters and scroll offsets, and a tag
 * record.
 */
using System;
using System.Collections.Generic;
namespace Privitia
{
    [Serializable]
    public class row_column_number_vert_cell
    {
        public int row_select { get; set; }
        public int column_select { get; set; }
        public Boolean Vertical { get; set; }
        // names that some editor pieces use for the same values
        public bool vert_select { get { return Vertical; } set { Vertical = value; } }
        public bool vert { get { return Vertical; } set { Vertical = value; } }
        public int row { get { return row_select; } set { row_select = value; } }
        public int column { get { return column_select; } set { column_select = value; } }
        /// <summary>
        /// Writing column, column_select or number_column changes the same value, and the same
        /// holds for the three vertical names.
        /// </summary>
        public int number_column { get { return column_select; } set { column_select = value; } }
        public row_column_number_vert_cell DeepCopy()
        {
            // A shallow clone is a full copy here because every field is an int or bool.
            row_column_number_vert_cell other = (row_column_number_vert_cell)this.MemberwiseClone();
            return other;
        }
    }
    [Serializable]
    public class row_column_number
    {
        public int row_select { get; set; }
        public int column_select { get; set; }
        public int page_select { get; set; }
        public row_column_number DeepCopy()
        {
            row_column_number other = (row_column_number)this.MemberwiseClone();
            return other;
        }
    }

    [Serializable]
    public class control_z_y
    {
        public int total_z { get; set; }
        public int start { get; set; }
        public int select_work { get; set; }
        /// <summary>
        /// Created empty in the constructor, so start_matches can read Count on a new instance.
        /// </summary>
        public List<Row> rows_page;
        public  int add_control_y_z { get; set; }
        public int remove_control_y_z { get; set; }
        public double vertical_scrolbar { get; set; }
        public double horsental_scrolbar { get; set; }

        public int row_index => start;
        /// <summary>
        /// True only when both agree: start 10 with 5 rows matches (10, 5) but not (10, 6).
        /// </summary>
        public bool start_matches(int row_project, int total) => start == row_project && rows_page.Count == total;



        public control_z_y()
        {
            rows_page = new List<Row>();
        }
    
    }

    [Serializable]
    public class tags_reg
    {
        public string Registry_number { get; set; }
        public string Variable { get; set; }
        public string tag_name { get; set; }
    
    }
}
