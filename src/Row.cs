/*
 * Defines Row, a serializable line of cells on a page. It carries selection and online-edit flags
 * and three network numbers, each a plain field behind a property with no checks. Alias properties
 * read the row's first cell, and DeepCopy copies the row through helper.DeepClone.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;

namespace Privitia
{
    [Serializable()]
    public class Row
    {
        public List<Cell> elements_row;

        private bool select_network_;
        public bool select_network
        {
            get { return select_network_; }
            set
            {
                select_network_ = value;
            }
        }

        private bool online_edite_;
        public bool online_edite
        {
            get { return online_edite_; }
            set
            {
                online_edite_ = value;
            }
        }

        private int networknumber_;
        public int networknumber
        {
            get { return networknumber_; }
            set
            {
                networknumber_ = value;
            }
        }

        private int row_networknumber_;
        public int row_networknumber
        {
            get { return row_networknumber_; }
            set
            {
                row_networknumber_ = value;
            }
        }

        private int total_row_networknumber_;
        public int total_row_networknumber
        {
            get { return total_row_networknumber_; }
            set
            {
                total_row_networknumber_ = value;
            }
        }

        // the row taken whole into a selection (as select_network)
        public bool row_comment => select_network;

        // placing a carried element: the row's place in it (its cells' parent row) and the carried cell
        public int row_number => elements_row.Count > 0 ? elements_row[0].cell_parent_row : 0;
        /// <summary>
        /// Unlike row_number, which gives 0 for an empty row, Type_Tool indexes the first cell
        /// directly and throws ArgumentOutOfRangeException when elements_row is empty.
        /// </summary>
        public Cell Type_Tool => elements_row[0];

        /// <summary>
        /// elements_row starts empty, so row_number is 0 until a cell is added.
        /// </summary>
        public Row()
        {
            elements_row = new List<Cell>();
        }

        /// <summary>
        /// Returns null when helper.DeepClone does; otherwise it returns the cast result.
        /// </summary>
        public Row DeepCopy()
        {
            Row clon = null;
            clon = (Row)helper.DeepClone(this);
            if (clon == null)
            {
                return null;
            }
            return clon;
        }
    }
}
