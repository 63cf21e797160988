/*
 * Part of the Cell class that keeps per-cell state in private fields exposed through plain get/set
 * properties: selection flags, parent row and column, input and output counts, spans, element
 * type, sticker, name and header. Two reset methods return a cell's visuals to a blank look by
 * hiding child elements of a WPF canvas. They pick those children purely by position, so they
 * depend on the order in which the canvas's children were added.
 */
using System;
using System.Collections.Generic;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Automation;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Privitia
{
    [Serializable]
    public partial class Cell
    {
        private bool vertSelected;
        private bool cellSelected;
        private bool parentFlag;
        private int parentColumnIndex;
        private int parentRowIndex;
        private int totalInputCount;
        private int totalOutputCount;
        private int rowSpanValue;
        private int columnSpanValue;
        private int typeElement;
        private string stickerElement;
        /// <summary>
        /// This is a public list field with no initializer in this declaration, so code reading it
        /// should not assume it is non-null.
        /// </summary>
        public List<Memory> memory;
        private int freeMemoryValue;
        private bool vertFlag;
        private int elementNumber;
        private string elementName;
        private string headerText;
        /// <summary>
        /// Like memory, this is a raw public field with no initializer here, and nothing in this
        /// file ties tabel_column to the contents of tabel.
        /// </summary>
        public List<Memory> tabel;
        public int tabel_column;
        private bool vertAddCell;

        /// <summary>
        /// Every property in this file only stores and returns its backing field, with no
        /// validation, range check or change notification. For example, setting rowspan or
        /// columnspan to zero or a negative value is accepted as is.
        /// </summary>
        public bool vert_select
        {
            get
            {
                return vertSelected;
            }
            set
            {
                vertSelected = value;
            }
        }

        public bool cell_select
        {
            get{
                return cellSelected;
            }
            set{
                cellSelected = value;
            }
        }

        public bool parent
        {
            get
            {
                return parentFlag;
            }
            set
            {
                parentFlag = value;
            }
        }
        public int cell_parent_column
        {
            get
            {
                return parentColumnIndex;
            }
            set
            {
                parentColumnIndex = value;
            }
        }
        public int cell_parent_row
        {
            get
            {
                return parentRowIndex;
            }
            set
            {
                parentRowIndex = value;
            }
        }
        public int total_input
        {
            get
            {
                return totalInputCount;
            }
            set
            {
                totalInputCount = value;
            }
        }
        public int total_output
        {
            get
            {
                return totalOutputCount;
            }
            set
            {
                totalOutputCount = value;
            }
        }
        public int rowspan
        {
            get
            {
                return rowSpanValue;
            }
            set
            {
                rowSpanValue = value;
            }
        }
        public int columnspan
        {
            get
            {
                return columnSpanValue;
            }
            set
            {
                columnSpanValue = value;
            }
        }

        public int Type_element
        {
            get
            {
                return typeElement;
            }
            set
            {
                typeElement = value;
            }
        }

        public string Sticker_element
        {
            get
            {
                return stickerElement;
            }
            set{
                stickerElement = value;
            }
        }
        public int free_memory
        {
            get
            {
            	return freeMemoryValue;
            }
            set{
            	freeMemoryValue = value;
            }
        }
        public bool vert
        {
            get{
            	return vertFlag;
            }
            set{
            	vertFlag = value;
            }
        }
        public int element_number
        {
            get{
            	return elementNumber;
            }
            set{
            	elementNumber = value;
            }
        }
        public string element_name
        {
            get{
                return elementName;
            }
            set{
                elementName = value ;
            }
        }
        public string header_string
        {
            get{
                return headerText;
            }
            set{
                headerText = value;
            }
        }

        public bool decompiler_vert_add_cell
        {
            get {
            	return vertAddCell;
            }
            set {
            	vertAddCell = value;
            }
        }

        /// <summary>
        /// Resets a cell canvas, which must hold at least six children in the fixed order Label,
        /// Label, Label, Canvas, Canvas, Canvas. With fewer children the Children indexer throws
        /// ArgumentOutOfRangeException. A child of another type becomes null through as, and
        /// setting its Visibility then throws NullReferenceException.
        /// </summary>
        public void defult_(Canvas canvase_elemnt)
        {
            // A transparent brush, unlike a null background, keeps the empty canvas hit-testable
            // so it still receives mouse input.
            canvase_elemnt.Background = Brushes.Transparent;

            Label header__ = canvase_elemnt.Children[0] as Label;

            Label label__ = canvase_elemnt.Children[1] as Label;

            Label cell__ = canvase_elemnt.Children[2] as Label;

            Canvas output_cell = canvase_elemnt.Children[3] as Canvas;

            Canvas canvas_rez = canvase_elemnt.Children[4] as Canvas;

            Canvas canvase_entrances_or_exits = canvase_elemnt.Children[5] as Canvas;

            // Hidden rather than Collapsed keeps each child's layout space, so the cell keeps its
            // size. Nothing is removed, so the children can be shown again later.
            header__.Visibility = Visibility.Hidden;

            label__.Visibility = Visibility.Hidden;

            cell__.Visibility = Visibility.Hidden ;

            output_cell.Visibility = Visibility.Hidden;

            canvas_rez.Visibility = Visibility.Hidden;

            canvase_entrances_or_exits.Visibility = Visibility.Hidden;
       	}


        /// <summary>
        /// Resets a display canvas by position in the same way: children 0 to 3 must be Image,
        /// Image, Canvas, Canvas, with the same exceptions on a short or mismatched list. Unlike
        /// defult_, this leaves the background unchanged, and children past index 3 keep their
        /// visibility.
        /// </summary>
        public void defult_disp(Canvas canvase_elemnt)
        {
            Image disp_param_1 = canvase_elemnt.Children[0] as Image;

            Image disp_param_2_thd = canvase_elemnt.Children[1] as Image;

            Canvas disp_param_3_2dd = canvase_elemnt.Children[2] as Canvas;

            Canvas disp_param_3_1zx = canvase_elemnt.Children[3] as Canvas;

            disp_param_1.Visibility = Visibility.Hidden;

            disp_param_2_thd.Visibility = Visibility.Hidden;

            disp_param_3_2dd.Visibility = Visibility.Hidden;

            disp_param_3_1zx.Visibility = Visibility.Hidden;
       	}
    }
}
