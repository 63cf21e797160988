/*
 * A partial WPF window that edits the operand of the most recently selected cell on the current
 * page. set_value stores the project data and scroll viewer and calls
 * Memory_alluction.used_element_creat. It then picks one of three panels by type_input, fills it
 * and sizes the window to match. For the input panel, the text comes from the cell's first memory
 * entry, and the window is placed just under the cell while staying on the primary screen. Each
 * text change reruns chek_input_box_input, which shows matching labels and tags in a popup and
 * colours the text by range validity and memory use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace Privitia
{
    public partial class input_value_element : System.Windows.Window
    {
        
        /// <summary>
        /// Backing field for proj_data. set_value must assign it before any method that reads
        /// pages_project or tags runs.
        /// </summary>
        private project_data projectData;
        public project_data proj_data 
        {
            get { return projectData; }
            set { projectData = value; }
        }
        /// <summary>
        /// Scroll viewer of the main grid. set_posation subtracts its offsets to turn grid cell
        /// coordinates into positions relative to the visible area.
        /// </summary>
        private ScrollViewer mainScrollViewer;
        private ScrollViewer scrol_mainlader 
        {
            get { return mainScrollViewer; }
            set { mainScrollViewer = value; }
        }
        /// <summary>
        /// Label matches from the last text change, rebuilt on every keystroke.
        /// </summary>
        private List<mamory_name_label_tag> labelSearchResults;
        private List<mamory_name_label_tag> label_search 
        {
            get { return labelSearchResults; }
            set { labelSearchResults = value; }
        }
        /// <summary>
        /// Tag matches from the last text change, rebuilt alongside the label matches.
        /// </summary>
        private List<mamory_name_label_tag> tagSearchResults;
        private List<mamory_name_label_tag> tag_search 
        {
            get { return tagSearchResults; }
            set { tagSearchResults = value; }
        }
        private Cell selectedCell;
        private Cell cell_selected 
        {
            get { return selectedCell; }
            set { selectedCell = value; }
        }
        /// <summary>
        /// Offsets passed to set_value and added to the cell position so the window lands in screen
        /// coordinates.
        /// </summary>
        private int window_x;
        private int window_y;
        /// <summary>
        /// Panel selector: 0 is input, 1 is output, 2 is function. Any other value leaves every
        /// panel hidden and the window size unchanged.
        /// </summary>
        private int type_input;
        private string reg_label;
        public static int select_input_fun_history;
        private string text_uid_box_open_search;
        public input_value_element()
        {
            ResourceStrings.ResourceStrings.Initialize();
            type_input = 0;
            reg_label = "";
            text_uid_box_open_search = null;
            InitializeComponent();
        }
        public static string input_kebord;
        /// <summary>
        /// Entry point after construction. It stores the context, then opens and sizes exactly one
        /// panel according to type_input_.
        /// </summary>
        public void set_value(project_data proj_data_
                            , int type_input_
                            , ScrollViewer scrol_mainlader_
                            , int window_x_
                            , int window_y_)
        {
            proj_data = proj_data_;
            Memory_alluction.used_element_creat(proj_data);
            scrol_mainlader = scrol_mainlader_;

            window_x = window_x_;
            window_y = window_y_;
            type_input = type_input_;                           

            bool half_input = (type_input == 0);
            if (half_input)
            {
                open_window_input_parametr();
                input_windows_element.Visibility = System.Windows.Visibility.Visible;
                // The window takes the size declared on the visible panel.
                windows.Height = input_windows_element.Height;
                windows.Width = input_windows_element.Width;
            }
            else
            {
                bool Ouput = type_input == 1  ;
                if (Ouput)
                {
                    open_window_output_parametr();
                    output_windows_element.Visibility = System.Windows.Visibility.Visible;
                    windows.Height = output_windows_element.Height;
                    windows.Width = output_windows_element.Width;
                }
                else
                {
                    bool fun_window = type_input == 2;
                    if (fun_window)
                    {
                        open_window_function_parametr();
                        input_windows_function.Visibility = System.Windows.Visibility.Visible;
                        windows.Height = input_windows_function.Height;
                        windows.Width = input_windows_function.Width;
                    }
                }
            }
        }
        /// <summary>
        /// Places the window under the given cell. For example, with height_cell 20, row 3 and
        /// VerticalOffset 10, y_under = 60 - 10 + 20 = 70, which is the bottom edge of the cell.
        /// window_y is then added to that.
        /// </summary>
        public void set_posation(int rowadd
        , int columnadd)
        {
            double y_under = (rowadd * project_data.height_cell) - scrol_mainlader.VerticalOffset + project_data.height_cell;
            double x = (columnadd * project_data.width_cell) - scrol_mainlader.HorizontalOffset;

            int host_width = (int)System.Windows.SystemParameters.PrimaryScreenWidth;
            int host_y = (int)System.Windows.SystemParameters.PrimaryScreenHeight;

            windows.Left = x + window_x;
            windows.Top = y_under + window_y;

            // If the right edge would pass the primary screen width, the window is shifted left so
            // it ends at the screen edge.
            if ((windows.Left + windows.Width) >= host_width)
            {
                windows.Left = host_width - windows.Width;
            }

            // If the bottom would pass the screen height, the window is moved above that limit by
            // a further cell height.
            bool condition_1 = (windows.Top + windows.Height) >= host_y;
            if (condition_1)
                windows.Top = host_y - windows.Height - project_data.height_cell;

            // These zero clamps run last, so a window larger than the screen ends up pinned at the
            // top-left rather than off-screen.
            bool condition_2 = windows.Top < 0;
            if (condition_2)
                windows.Top = 0;

            if (windows.Left < 0)
                windows.Left = 0;
        }
        /// <summary>
        /// Reads the last entry of cells_selected, so at least one cell must be selected. Only
        /// cells with Type_element 0 and element_number 2 to 5 are positioned and filled; any other
        /// cell returns with the panel left as it was.
        /// </summary>
        public void open_window_input_parametr()
        {            
            Cell cell_selected = new Cell();

            int last = proj_data.pages_project[proj_data.page_selected].cells_selected.Count - 1;
            int column = proj_data.pages_project[proj_data.page_selected].cells_selected[last].column_select;
            int row = proj_data.pages_project[proj_data.page_selected].cells_selected[last].row_select;
            cell_selected = proj_data.pages_project[proj_data.page_selected].rows_page[row].elements_row[column];

            bool condition_1 = cell_selected.element_number > 1
                && cell_selected.Type_element == 0
                && ((cell_selected.element_number == 2) | (cell_selected.element_number == 3) | cell_selected.element_number == 4 | cell_selected.element_number == 5);
            if (!condition_1)
                return;

            set_posation(row, column);

            // Setting Text here raises TextChanged when the value differs, which runs
            // chek_input_box_input on the loaded value.
            this.input_text_element.Text = cell_selected.memory[0].memory_;
            this.input_text_element.ToolTip = fun_tools.get_Tooltip(cell_selected.memory[0], cell_selected);

            // The combobox index is element_number minus 2, so element 2 selects index 0 and
            // element 5 selects index 3.
            bool condition_2 = cell_selected.element_number == 2;
            if (condition_2)
            {
                combobox_select_input.SelectedIndex = 0; return;
            }

            bool condition_3 = cell_selected.element_number == 3;
            if (condition_3)
            {
                combobox_select_input.SelectedIndex = 1; return;
            }

            bool condition_4 = cell_selected.element_number == 4;
            if (condition_4)
            {
                combobox_select_input.SelectedIndex = 2; return;
            }

            bool condition_5 = cell_selected.element_number == 5;
            if (condition_5)
            {
                combobox_select_input.SelectedIndex = 3;
                return;
            }
        }
        
        /// <summary>
        /// Validates the typed text against the same last-selected cell that
        /// open_window_input_parametr used. The text is set on the object returned by Clone of the
        /// cell's first memory entry, and that object's valid list filters the searches.
        /// </summary>
        private void chek_input_box_input()
        {
            int column;
            Cell cell = new Cell();

            int y = proj_data.pages_project[proj_data.page_selected].cells_selected.Count - 1;
            column = proj_data.pages_project[proj_data.page_selected].cells_selected[y].column_select;
            int row = proj_data.pages_project[proj_data.page_selected].cells_selected[y].row_select;

            cell = proj_data.pages_project[proj_data.page_selected].rows_page[row].elements_row[column];

            Memory element_id = new Memory();
            element_id = (Memory)cell.memory[0].Clone();
            element_id.memory_ = this.input_text_element.Text;

            // Both searches use the raw typed text before any tag is resolved to a register.
            label_search = fun_tools.get_search_label(this.input_text_element.Text, proj_data, element_id.valid);
            tag_search = fun_tools.get_search_tag(this.input_text_element.Text, proj_data, element_id.valid);

            this.listbox_search.Items.Clear();

            // The break comes after the add, so up to seven labels are listed. With ten matches, i
            // = 0 to 6 are added and the loop stops at 6.
            for (int i = 0; i < label_search.Count; i++)
            {
                ListBoxItem item1 = new ListBoxItem();
                item1.Content = label_search[i].Name + " " + label_search[i].Label;
                // Uid keeps the bare name, while Content shows the name together with its label.
                item1.Uid = label_search[i].Name;
                item1.Foreground = System.Windows.Media.Brushes.White;
                item1.FontWeight = System.Windows.FontWeights.Bold;
                this.listbox_search.Items.Add(item1);
                if (i > 5)
                    break;
            }

            // Tags follow the same limit of seven, in yellow, so the popup holds at most fourteen
            // items.
            for (int i = 0; i < tag_search.Count; i++)
            {
                var item = new ListBoxItem();
                item.Content = tag_search[i].Name + " " + tag_search[i].Tag;
                item.Uid = tag_search[i].Name;
                item.Foreground = System.Windows.Media.Brushes.Yellow;
                item.FontWeight = System.Windows.FontWeights.Bold;
                this.listbox_search.Items.Add(item);
                if (i > 5)
                    break;
            }

            // The popup is only opened here and never closed, so an empty result leaves its
            // earlier state in place.
            bool someBool2 = (this.listbox_search.Items.Count) > 0;
            if (someBool2)
            {
                listbox_search.Visibility = System.Windows.Visibility.Visible;
                this.input_popup.IsOpen = true;
            }

            // A non-negative result indexes proj_data.tags, and the typed tag name is replaced by
            // its register before range checking.
            int order_function_cell = element_id.check_tag_exist(this.input_text_element.Text, proj_data);

            bool someBool = order_function_cell >= 0;
            if (someBool)
            {
                // When the tag's Variable equals resource string 7796, that prefix is kept in
                // front of the register number; otherwise only the register number is used.
                bool is_variable = proj_data.tags[order_function_cell].Variable == (string)GetResource(7796);
                if (is_variable)
                    element_id.memory_ = proj_data.tags[order_function_cell].Variable + proj_data.tags[order_function_cell].Registry_number;
                else
                    element_id.memory_ = proj_data.tags[order_function_cell].Registry_number;
            }

            // An out-of-range value hides the description, turns the text red and returns before
            // the usage colouring below.
            bool chek_add_reg = element_id.chek_valid_range(element_id.memory_);
            if (!chek_add_reg)
            {
                input_lable_disription_input_windows_element.Visibility = System.Windows.Visibility.Hidden;
                this.input_text_element.Foreground = System.Windows.Media.Brushes.Red;
                return;
            }

            double chek;
            // The description is shown only when the element accepts one of these listed kinds and
            // the resolved value does not parse as a number.
            bool show_description = (System.Array.IndexOf(element_id.valid, "DO")
                >= 0 | System.Array.IndexOf(element_id.valid, "DI") >= 0 |
                System.Array.IndexOf(element_id.valid, "DC") >= 0 | System.Array.IndexOf(element_id.valid, "HT_VAR") >= 0
                | System.Array.IndexOf(element_id.valid, "STATE_IO_WK_BIT") >= 0 |
                System.Array.IndexOf(element_id.valid, "AO") >= 0 | System.Array.IndexOf(element_id.valid, "AI") >= 0
                | System.Array.IndexOf(element_id.valid, "AC") >= 0
                | System.Array.IndexOf(element_id.valid, "STATE_IO_WK_BYTE") >= 0)
                && !double.TryParse(element_id.memory_, out chek);

            if (show_description)
                input_lable_disription_input_windows_element.Visibility = System.Windows.Visibility.Visible;
            else
                input_lable_disription_input_windows_element.Visibility = System.Windows.Visibility.Hidden;

            // Text that is in range turns light green when get_total_used_memory reports a use
            // above zero, and white otherwise.
            bool someBool3 = Memory_alluction.get_total_used_memory(element_id) > 0;
            if (someBool3)
                this.input_text_element.Foreground = System.Windows.Media.Brushes.LightGreen;
            else
                this.input_text_element.Foreground = System.Windows.Media.Brushes.White;
        }
        /// <summary>
        /// Every edit reruns the full search and validation, including changes made in code.
        /// </summary>
        private void input_text_element_TextChanged(object sender, TextChangedEventArgs e)
        {
            chek_input_box_input();
        }      
    }

}
