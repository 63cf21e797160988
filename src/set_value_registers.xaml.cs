/*
 * Lets the user type a new value for one of the memory registers tied to a cell on the selected
 * project page, and sends it to the device or the simulation. Window_Loaded resolves the clicked
 * cell to its parent cell and fills the register combo box from the parent's memory list.
 * Selected_element then loads the chosen register's current value and its min/max. set_value
 * validates the text and either queues a write when online or writes it directly when simulation
 * is enabled. proj_data, row_selected_page and column_selected_page must be set before the window
 * loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace Privitia
{
    /// <summary>
    /// Interaction logic for set_value_registers.xaml
    /// </summary>
    public partial class set_value_registers : Window
    {
        /// <summary>
        /// One entry per memory of the parent cell, in the same order, mapping that memory to a
        /// combo box row.
        /// </summary>
        public List<memory_combobox> memory_combobox_;
        public project_data proj_data;
        /// <summary>
        /// Set by the caller to the clicked cell's position; Window_Loaded overwrites it with the
        /// parent cell's position.
        /// </summary>
        public int row_selected_page;
        public int column_selected_page;
        Cell cell_comper;
        /// <summary>
        /// Parent cell whose memory list feeds the combo box and receives writes.
        /// </summary>
        Cell cell_comper_selected;
        /// <summary>
        /// Lets Registers_combobox_SelectionChanged reload the value; Selected_element clears it
        /// and Window_Loaded sets it before choosing the initial row.
        /// </summary>
        bool select_combo;
        bool all_select_text;
        public set_value_registers()
        {
            memory_combobox_ = new List<memory_combobox>();
            InitializeComponent();
        }
        public void Selected_element(int select_memory )
        {
            // Register prefix used for limits: one letter, or two when the second character is not
            // a digit, so "WX10" gives "WX" and "D5" gives "D".
            String memory_black = "";

            bool index_selection = select_memory >= 0 && Registers_combobox.Items.Count > 0;

            if (index_selection)
            {
                // Reads Content, the displayed name, rather than the Tag used by set_value.
                ComboBoxItem combo_item_ =  Registers_combobox.Items.GetItemAt(select_memory) as ComboBoxItem;

                String memory_ = combo_item_.Content.ToString();

                memory_black = memory_.Substring(0, 1);

                if (memory_.Length > 2 && !char.IsDigit(memory_[1]))
                {
                    memory_black = memory_.Substring(0, 2);
                }

                Memory mem_ =new Memory();
                mem_.memory_=memory_;
                String[] Valid = { "X", "Y", "M", "S", "T", "C", "W", "D", "F", "WX", "WY", "WM", "WS" };
                mem_.valid=Valid;

                // Reads the register's current value at offset 0 and selects the text so typing
                // replaces it.
                value_textbox.Text = (string)Memory_alluction.Get_value(mem_, Memory_alluction.get_reg_mb(mem_.memory_), 0);
                minimum.Content = "  :min" + Memory_alluction.get_minimum(memory_black);
                maximum.Content = "  :Max" + Memory_alluction.get_maximum(memory_black);

                value_textbox.Focus();
                value_textbox.SelectAll();
                select_combo = false;
            }
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            cell_comper = proj_data.pages_project[proj_data.page_selected].rows_page[row_selected_page].elements_row[column_selected_page];
            // The cell's parent offsets move the position back to the cell that owns the memory
            // list.
            row_selected_page -= cell_comper.cell_parent_row;
            column_selected_page -= cell_comper.cell_parent_column;

            cell_comper_selected = proj_data.pages_project[proj_data.page_selected].rows_page[row_selected_page].elements_row[column_selected_page];

            Registers_combobox.Items.Clear();
            memory_combobox_.Clear();

            int combo_box_index = -1;
            for (int i= 0;i < cell_comper_selected.memory.Count;i++)
            {
                memory_combobox memory_com_ = new memory_combobox();
                memory_com_.memory_index = i;

                String cell_comper_selected_memory_ = cell_comper_selected.memory[i].memory_;
                // A non-null Tag replaces the memory name as both the match key and the stored
                // item Tag.
                if (cell_comper_selected.memory[i].Tag != null)
                {
                    cell_comper_selected_memory_ = cell_comper_selected.memory[i].Tag.ToString();
                }

                // Duplicate keys get no second row, so several memories can share one combo box
                // row.
                bool exists = false;
                for (int i1 = 0; i1 < Registers_combobox.Items.Count; i1++)
                {
                    ComboBoxItem item_ = Registers_combobox.Items.GetItemAt(i1) as ComboBoxItem;
                    if (item_.Tag.ToString() == cell_comper_selected_memory_)
                    {
                        exists = true;
                    }
                }

                bool add_item = false;
                if (!exists && cell_comper_selected_memory_.Length > 0)
                {
                    String first_letter = cell_comper_selected_memory_.Substring(0, 1);
                    // Only keys whose first letter is a known register type get a row; others map
                    // to the last row added before them.
                    add_item = first_letter == "X" || first_letter == "Y" || first_letter == "M" || first_letter == "S" || first_letter == "T" || first_letter == "C" || first_letter == "W" || first_letter == "D" || first_letter == "F";
                }

                if (add_item)
                {
                    ComboBoxItem item = new ComboBoxItem();
                    item.Tag = cell_comper_selected_memory_;
                    item.Content = cell_comper_selected.memory[i].memory_;
                    Registers_combobox.Items.Add(item);
                    combo_box_index++;
                }

                // Example: memories X0, X0, Y1 give rows X0 and Y1 and a mapping of 0, 0, 1; a
                // leading unsupported memory maps to -1.
                memory_com_.combo_box_index = combo_box_index;

                memory_combobox_.Add(memory_com_);
            }

            // The parent offset (row, or column when Type_element is 2) picks which memory to show
            // first, then the mapping turns it into a combo box row.
            int selected_index = cell_comper.cell_parent_row;
            if (cell_comper.Type_element == 2)
            {
                selected_index = cell_comper.cell_parent_column;
            }

            selected_index = memory_combobox_[selected_index].combo_box_index;
            // -1 means no row was added before that memory, so the first row is used.
            if (selected_index < 0)
            {
                selected_index = 0;
            }

            Selected_element(selected_index);
            // Set after Selected_element, which clears the flag, so the SelectionChanged raised by
            // the next line reloads the value.
            select_combo = true;
            Registers_combobox.SelectedIndex = selected_index;
        }
        public void set_value() {

            bool index_selection = Registers_combobox.SelectedIndex >= 0;

            if (index_selection)
            {
                ComboBoxItem combo_item_ = Registers_combobox.Items.GetItemAt(Registers_combobox.SelectedIndex) as ComboBoxItem;

                String memory_ = combo_item_.Tag.ToString();

                int memory_index = 0;
                // The loop does not stop at a match, so the last memory with the same key wins;
                // memory 0 is used when none match.
                for ( int i =0;i<cell_comper_selected.memory.Count;i++)
                {
                    bool Is_equal = memory_ == (cell_comper_selected.memory[i].Tag != null ? cell_comper_selected.memory[i].Tag.ToString() : cell_comper_selected.memory[i].memory_);

                    if (Is_equal)
                    {
                        memory_index = i;
                    }
                }

                // Works on a clone so replacing memory_ with the Tag leaves the cell's stored
                // memory unchanged.
                Memory mem = (Memory)fun_tools.memory_clon(cell_comper_selected.memory[memory_index]);
                if (mem.Tag != null)
                {
                    mem.memory_ = mem.Tag.ToString();
                }

                // The -1 argument is passed as in Set_value below; an empty memory name is
                // rejected before validation.
                bool sat_value = mem.memory_ != null && Memory_alluction.chek_value(mem, value_textbox.Text, Memory_alluction.get_reg_mb(mem.memory_), -1);

                if (!sat_value)
                {
                    MessageBox.Show("Invalid value");
                    return;
                }

                // Online writes are only queued on MainWindow.write_list; when neither online nor
                // simulating, nothing is written.
                if (data_shared_program.online_run)
                {
                    memory_and_value mem_and_value = new memory_and_value();
                    mem_and_value.MemoryBuffer = mem;
                    mem_and_value.value = value_textbox.Text;
                    mem_and_value.reg_mb = Memory_alluction.get_reg_mb(mem.memory_);
                    MainWindow.write_list.Add(mem_and_value);
                }
                else if (data_shared_program.simolation_enabel)
                {
                    Memory_alluction.Set_value(mem, value_textbox.Text, Memory_alluction.get_reg_mb(mem.memory_), -1);
                }
            }
        }

        
        private void Rename_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
           
            set_value();
        }

        private void Cancel_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.Hide();
        }

        private void Registers_combobox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The text is cleared on every selection change, even when the value is not reloaded.
            value_textbox.Text = "";

            bool index_selection = Registers_combobox.IsLoaded && select_combo && Registers_combobox.SelectedIndex >= 0;

            if (index_selection)
            {
                Selected_element(Registers_combobox.SelectedIndex);
            }

            select_combo = true;

        }

        private void Value_textbox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            bool enter = e.Key == Key.Enter;

            if (enter)
            {
                set_value();
            }
        }

        private void Value_textbox_TextChanged(object sender, TextChangedEventArgs e)
        {


            // Colours the text red while it fails validation for the selected register, without
            // blocking typing.
            bool index_selection = Registers_combobox.SelectedIndex >= 0;

            if (index_selection)
            {
                ComboBoxItem combo_item_ = Registers_combobox.Items.GetItemAt(Registers_combobox.SelectedIndex) as ComboBoxItem;


                String memory_ = combo_item_.Content.ToString();
                Memory mem = new Memory();
                mem.memory_ = memory_;
                String[] Valid = { "X", "Y", "M", "S", "T", "C", "W", "D", "F", "WX", "WY", "WM", "WS" };
                mem.valid = Valid;
                bool sat_value = Memory_alluction.chek_value(mem, value_textbox.Text, Memory_alluction.get_reg_mb(mem.memory_), -1);

                if(!sat_value)
                {
                    value_textbox.Foreground = Brushes.Red;
                }
                else
                {
                    value_textbox.Foreground = Brushes.Black;
                }


            }


        }

        private void Cancel_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            bool keenter = e.Key == Key.Return;

            if (keenter) {

                this.Hide();
            }
        }

        private void Rename_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            bool keenter = e.Key == Key.Return;

            if (keenter)
            {
                set_value();
            }

        }
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            bool keyshow = e.Key == Key.Escape;


            // Escape only hides the window, so the same instance keeps its fields and can be shown
            // again.
            if (keyshow)
            {
                this.Hide();
            }

            // Up and Down step through the register rows and move focus to the combo box; any
            // other key writes back the current index.
            int index_selection = Registers_combobox.SelectedIndex;

            bool keydown = e.Key == Key.Down;
            bool keyup = e.Key == Key.Up;
            if (keydown)
            {
                Registers_combobox.Focus();
                all_select_text = true;
                index_selection++;
            }

            if (keyup)
            {
                Registers_combobox.Focus();
                all_select_text = true;
                index_selection--;
            }

            // Clamps the step so Up on the first row and Down on the last row stay in place.
            if (index_selection < 0)
            {
                index_selection = 0;
            }
            else if (index_selection >= Registers_combobox.Items.Count)
            {
                index_selection = Registers_combobox.Items.Count - 1;
            }

            Registers_combobox.SelectedIndex = index_selection;
        }

        /// <summary>
        /// Links a memory's position in the parent cell's list to its combo box row.
        /// </summary>
        public class memory_combobox
        {
            public int memory_index;
            public int combo_box_index;
        }
    }
}
