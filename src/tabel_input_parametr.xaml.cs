/*
 * Edits the table of parameter values held by one cell of the project, shown as a list box whose
 * rows are canvases built at run time. On load, open_tabel_windows takes the last selected cell on
 * the current page, stores a deep copy of it in data_shared_program.cell_comper and a
 * page/row/column record in row_numbernumber_, and copies the cell's tabel entries into the shared
 * data_shared_program.memory_tabel, which every later edit works on. Element numbers 220 and 221
 * lay out five values per row and 241 six, so row r, column c lives at memory_tabel index r*5+c or
 * r*6+c. Text box and combo box handlers write each edit straight into memory_tabel and recolour
 * the field by its range check. Button handlers append, delete and move whole rows, rebuilding the
 * list box each time, and copy memory_tabel back into a cell's tabel only on a save.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Privitia
{
    public partial class tabel_input_parametr : Window
    {
        public int window_x;
        public int window_y;
        /// <summary>
        /// Backing field of proj_data, the project whose pages, rows and cells this window reads
        /// and writes. It has to be set before the window loads, because Window_Loaded calls
        /// open_tabel_windows, which reads proj_data straight away.
        /// </summary>
        private project_data bg;

        public project_data proj_data
        {
            get
            {
                return bg;
            }
            set
            {
                bg = value;
            }
        }

        /// <summary>
        /// Sets up the shared edit state for the last entry in the selected page's cells_selected
        /// and fills the list box for it. proj_data must be set and the selection must hold at
        /// least one entry; with an empty selection hfg is -1, which is not a valid index. The
        /// layout is picked from the cell's element_number, and any number other than 220, 221 or
        /// 241 returns with the list box left empty.
        /// </summary>
        public void open_tabel_windows()
        {
            // hfg is the index of the most recently added selection entry, so with several cells
            // selected only the last one is edited.
            int hfg = proj_data.pages_project[proj_data.page_selected].cells_selected.Count - 1;
            int column_select = proj_data.pages_project[proj_data.page_selected].cells_selected[hfg].column_select;
            int row_select = proj_data.pages_project[proj_data.page_selected].cells_selected[hfg].row_select;

            // The cell at the selected position. Its cell_parent_row and cell_parent_column are
            // offsets to a parent cell; for a selection at row 5, column 3 with offsets 1 and 2
            // the location stored below becomes row 4, column 1. The copy in cell_comper and the
            // tabel entries below are still read from this selected cell, while row_numbernumber_
            // gets the shifted location.
            Cell cell_selec_ = proj_data.pages_project[proj_data.page_selected].rows_page[row_select].elements_row[column_select];
            row_select = row_select - cell_selec_.cell_parent_row;
            column_select = column_select - cell_selec_.cell_parent_column;

            // cell_comper is what canvase_tabel_firist_row, canvase_tabel_genrate and the button
            // handler read element_number from to choose between the five- and six-value layouts,
            // so it must be set before any row is built.
            data_shared_program.cell_comper = (Cell)cell_selec_.DeepCopy();

            // This page/row/column record is what the save branches of
            // add_button_tabel_PreviewMouseLeftButtonDown use to find the cell whose tabel gets
            // overwritten.
            row_column_number tempun = new row_column_number();
            tempun.page_select = proj_data.page_selected;
            tempun.row_select = row_select;
            tempun.column_select = column_select;
            data_shared_program.row_numbernumber_ = tempun;

            // memory_tabel is shared program state, so it is cleared first to drop entries of any
            // table opened earlier. The loop then appends one copy per tabel entry in the same
            // order, keeping the r*N+c index mapping of the cell.
            data_shared_program.memory_tabel.Clear();
            int number_of_parameter = 0;
            while (number_of_parameter < cell_selec_.tabel.Count)
            {
                Memory temp_memory = new Memory();
                // The Memory created on the line above is replaced at once by the DeepCopy result.
                temp_memory = cell_selec_.tabel[number_of_parameter].DeepCopy();
                data_shared_program.memory_tabel.Add(temp_memory);
                number_of_parameter++;
            }

            // Clearing first lets this method run again without stacking a second set of rows
            // under the first.
            listbox_tabel.Items.Clear();

            // this will open the tabel for the buttons only
            if (cell_selec_.element_number == 220 | cell_selec_.element_number == 221)
            {
                // Five-value layout. List item 0 is always the header canvas, so data row i is
                // list item i+1; every handler that turns a list index into a memory_tabel index
                // subtracts this one.
                windo.Height = 250d;
                listbox_tabel.Items.Add(canvase_tabel_firist_row());
                int number_row_button = 0;
                // Integer division decides the row count: with 12 entries 12 / 5 gives 2 rows, and
                // the last 2 entries get no row on screen.
                while (number_row_button < data_shared_program.memory_tabel.Count / 5)
                {
                    listbox_tabel.Items.Add(canvase_tabel_genrate(number_row_button));
                    number_row_button++;
                }
                canvase_tabel.Visibility = System.Windows.Visibility.Visible;
                return;
            }

            // Only element number 241 goes on to the six-value layout below.
            if (cell_selec_.element_number != 241)
            {
                return;
            }

            // The six-value layout uses a taller window and also shows pls_canvase, which the
            // five-value branch leaves as it is.
            windo.Height = 500d;
            pls_canvase.Visibility = System.Windows.Visibility.Visible;
            listbox_tabel.Items.Add(canvase_tabel_firist_row());

            int number_row = 0;
            // With 18 entries 18 / 6 gives 3 rows, list items 1 to 3.
            while (number_row < data_shared_program.memory_tabel.Count / 6)
            {
                listbox_tabel.Items.Add(canvase_tabel_genrate(number_row));
                number_row++;
            }
            // canvase_tabel is shown only after all rows are in the list box.
            canvase_tabel.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// ResourceStrings.Initialize loads the strings that GetString reads; every header text,
        /// control Uid, canvas Name and button Name compared in this class comes from there.
        /// </summary>
        public tabel_input_parametr()
        {
            ResourceStrings.ResourceStrings.Initialize();
            InitializeComponent();
        }

        /// <summary>
        /// Looks a string up by numeric id and casts it. Because builders and handlers match
        /// controls by comparing these strings, an id used to tag a control in
        /// canvase_tabel_genrate must be the same id its handler compares against.
        /// </summary>
        private static string GetString(int id)
        {
            return (string)ResourceStrings.ResourceStrings.GetString(id);
        }

        /// <summary>
        /// Builds the header canvas that always sits at list item 0. It holds a single label whose
        /// text is several resource strings joined end to end, in 10 point for element numbers 220
        /// and 221 and 12 point for 241; any other element number yields a label with no text.
        /// </summary>
        private Canvas canvase_tabel_firist_row()
        {
            System.Windows.Controls.Label cte2 = new System.Windows.Controls.Label();

            // header for the button states
            if (data_shared_program.cell_comper.element_number == 220 | data_shared_program.cell_comper.element_number == 221)
            {
                // Content is an object, so each + joins the previous content and the next string
                // into a new string, giving six strings in a row.
                cte2.Content = GetString(10288);
                cte2.Content = cte2.Content + GetString(10338);
                cte2.Content = cte2.Content + GetString(10388);
                cte2.Content = cte2.Content + GetString(10438);
                cte2.Content = cte2.Content + GetString(10488);
                cte2.Content = cte2.Content + GetString(10538);
                cte2.Foreground = Brushes.DarkBlue;
                cte2.FontSize = 10d;
                cte2.FontFamily = SystemFonts.MessageFontFamily;
                Canvas.SetLeft(cte2, 0d);
            }

            // header for the frequency parameters
            if (data_shared_program.cell_comper.element_number == 241)
            {
                // Seven strings are joined here, one more than in the five-value header.
                cte2.Content = GetString(10288);
                cte2.Content = cte2.Content + GetString(10588);
                cte2.Content = cte2.Content + GetString(10638);
                cte2.Content = cte2.Content + GetString(10688);
                cte2.Content = cte2.Content + GetString(10744);
                cte2.Content = cte2.Content + GetString(10800);
                cte2.Content = cte2.Content + GetString(10850);
                cte2.Foreground = Brushes.DarkBlue;
                cte2.FontSize = 12d;
                cte2.FontFamily = SystemFonts.MessageFontFamily;
                Canvas.SetLeft(cte2, 0d);
            }

            // The header is 30 high and 550 wide in both layouts, while six-value data rows are
            // 700 wide.
            Canvas newcanvase = new Canvas();
            newcanvase.Children.Add(cte2);
            newcanvase.Height = 30d;
            newcanvase.Width = 550d;
            return newcanvase;
        }

        /// <summary>
        /// Builds the canvas for data row row_number: a label with the row number, then one field
        /// per value, each filled from memory_tabel[row_number*N + c]. The canvas Name tells the
        /// handlers which layout a row uses and its Uid gives the row number, while each field's
        /// Uid tells which column it edits. cell_comper.element_number selects the branch.
        /// </summary>
        private Canvas canvase_tabel_genrate(int row_number)
        {
            Canvas newcanvase = new Canvas();

            System.Windows.Controls.Label cte2 = new System.Windows.Controls.Label();
            // The label shows the zero-based row number, so the first data row reads 0 although it
            // is list item 1.
            cte2.Content = row_number.ToString();
            cte2.FontFamily = SystemFonts.MessageFontFamily;
            cte2.Foreground = Brushes.DarkBlue;
            cte2.FontSize = 10d;
            cte2.Width = 50d;
            cte2.Height = 25d;
            Canvas.SetLeft(cte2, 0d);
            // The label is 50 wide at x 0, so fields start at x 80.
            Canvas.SetTop(cte2, 0d);

            // five values for every row of a button cell
            if (data_shared_program.cell_comper.element_number == 220 | data_shared_program.cell_comper.element_number == 221)
            {
                // collown_width grows by 100 after each field, so the five fields sit at x 80,
                // 180, 280, 380 and 480.
                int collown_width = 80;

                System.Windows.Controls.TextBox string1 = new System.Windows.Controls.TextBox();
                string1.Background = Brushes.White;
                string1.Foreground = Brushes.Black;
                string1.FontFamily = SystemFonts.MessageFontFamily;
                string1.Width = 70d;
                string1.Height = 20d;
                Canvas.SetLeft(string1, collown_width);
                collown_width += 100;
                Canvas.SetTop(string1, 2.5);
                // Column 0 of the row; for row 2 this reads index 10. Text is set before
                // TextChanged is attached below, so filling the box does not write back into
                // memory_tabel.
                string1.Text = data_shared_program.memory_tabel[row_number * 5].memory_;
                string1.ToolTip = fun_tools.get_Tooltip(data_shared_program.memory_tabel[row_number * 5], data_shared_program.cell_comper);
                // chek_valid_range decides the colour: black when the text passes, red otherwise.
                // table_TextChanged applies the same check on each change.
                if (data_shared_program.memory_tabel[row_number * 5].chek_valid_range(string1.Text))
                    string1.Foreground = Brushes.Black;
                else
                    string1.Foreground = Brushes.Red;
                // Column 0 takes at most 3 characters, typed as upper case. Its Uid, string 1662,
                // is the key table_TextChanged uses to map the box back to offset 0.
                string1.MaxLength = 3;
                string1.Uid = GetString(1662);
                string1.CharacterCasing = CharacterCasing.Upper;
                // TextChanged stores every edit in memory_tabel; GotFocus selects this row's list
                // item.
                string1.TextChanged += table_TextChanged;
                string1.GotFocus += TextBox_GotFocus;

                // Column 1 is a combo box rather than a text box; its three label items are picked
                // by index, and the index is what gets stored.
                System.Windows.Controls.ComboBox string12 = new System.Windows.Controls.ComboBox();
                string12.Background = Brushes.White;
                string12.FontFamily = SystemFonts.MessageFontFamily;
                string12.FontSize = 10d;
                System.Windows.Controls.Label genral_label_name = new System.Windows.Controls.Label();
                genral_label_name.Content = GetString(10900);
                System.Windows.Controls.Label gev_label_name = new System.Windows.Controls.Label();
                gev_label_name.Content = GetString(10912);
                System.Windows.Controls.Label third_label_name = new System.Windows.Controls.Label();
                third_label_name.Content = GetString(10940);
                string12.Items.Add(genral_label_name);
                string12.Items.Add(gev_label_name);
                string12.Items.Add(third_label_name);
                string12.Width = 80d;
                string12.Height = 20d;
                Canvas.SetLeft(string12, collown_width);
                collown_width += 100;
                Canvas.SetTop(string12, 2.5);
                int selected_state = 0;
                // TryParse leaves selected_state at 0 when the stored text is empty or not a
                // number, so the first item is shown; the range check is then run on that parsed
                // number, not on the raw text. Stored text "x" is checked as "0".
                int.TryParse(data_shared_program.memory_tabel[1 + row_number * 5].memory_, out selected_state);
                if (data_shared_program.memory_tabel[1 + row_number * 5].chek_valid_range(selected_state.ToString()))
                    string12.Foreground = Brushes.Black;
                else
                    string12.Foreground = Brushes.Red;
                // SelectedIndex is set before SelectionChanged is attached on the line after next,
                // so building the row does not write the index back.
                string12.SelectedIndex = selected_state;
                // String 1506 tags the combo; tebel_combobox_selection_change looks for this Uid.
                // In six-value rows the same Uid marks the text box of column 1.
                string12.Uid = GetString(1506);
                string12.SelectionChanged += tebel_combobox_selection_change;

                System.Windows.Controls.TextBox string2 = new System.Windows.Controls.TextBox();
                string2.Background = Brushes.White;
                string2.Foreground = Brushes.Black;
                string2.FontFamily = SystemFonts.MessageFontFamily;
                string2.Width = 70d;
                string2.Height = 20d;
                Canvas.SetLeft(string2, collown_width);
                collown_width += 100;
                Canvas.SetTop(string2, 2.5);
                // Column 2, index 2 + row_number*5; for row 1 that is index 7. This box and the
                // next two take up to 6 characters.
                string2.Text = data_shared_program.memory_tabel[2 + row_number * 5].memory_;
                string2.ToolTip = fun_tools.get_Tooltip(data_shared_program.memory_tabel[2 + row_number * 5], data_shared_program.cell_comper);
                if (data_shared_program.memory_tabel[2 + row_number * 5].chek_valid_range(string2.Text))
                    string2.Foreground = Brushes.Black;
                else
                    string2.Foreground = Brushes.Red;
                string2.MaxLength = 6;
                // String 7828 maps to offset 2 in table_TextChanged for both layouts.
                string2.Uid = GetString(7828);
                string2.CharacterCasing = CharacterCasing.Upper;
                string2.TextChanged += table_TextChanged;
                string2.GotFocus += TextBox_GotFocus;

                System.Windows.Controls.TextBox string3 = new System.Windows.Controls.TextBox();
                string3.Background = Brushes.White;
                string3.Foreground = Brushes.Black;
                string3.FontFamily = SystemFonts.MessageFontFamily;
                string3.Width = 70d;
                string3.Height = 20d;
                Canvas.SetLeft(string3, collown_width);
                collown_width += 100;
                Canvas.SetTop(string3, 2.5);
                // Column 3, index 3 + row_number*5.
                string3.Text = data_shared_program.memory_tabel[3 + row_number * 5].memory_;
                string3.ToolTip = fun_tools.get_Tooltip(data_shared_program.memory_tabel[3 + row_number * 5], data_shared_program.cell_comper);
                if (data_shared_program.memory_tabel[3 + row_number * 5].chek_valid_range(string3.Text))
                    string3.Foreground = Brushes.Black;
                else
                    string3.Foreground = Brushes.Red;
                string3.MaxLength = 6;
                // String 7834 maps to offset 3.
                string3.Uid = GetString(7834);
                string3.CharacterCasing = CharacterCasing.Upper;
                string3.TextChanged += table_TextChanged;
                string3.GotFocus += TextBox_GotFocus;

                System.Windows.Controls.TextBox string4 = new System.Windows.Controls.TextBox();
                string4.Background = Brushes.White;
                string4.Foreground = Brushes.Black;
                string4.FontFamily = SystemFonts.MessageFontFamily;
                string4.Width = 70d;
                string4.Height = 20d;
                Canvas.SetLeft(string4, collown_width);
                collown_width += 100;
                Canvas.SetTop(string4, 2.5);
                // Column 4, the last value of a five-value row, index 4 + row_number*5.
                string4.Text = data_shared_program.memory_tabel[4 + row_number * 5].memory_;
                string4.ToolTip = fun_tools.get_Tooltip(data_shared_program.memory_tabel[4 + row_number * 5], data_shared_program.cell_comper);
                if (data_shared_program.memory_tabel[4 + row_number * 5].chek_valid_range(string4.Text))
                    string4.Foreground = Brushes.Black;
                else
                    string4.Foreground = Brushes.Red;
                string4.MaxLength = 6;
                // String 10966 maps to offset 4.
                string4.Uid = GetString(10966);
                string4.CharacterCasing = CharacterCasing.Upper;
                string4.TextChanged += table_TextChanged;
                string4.GotFocus += TextBox_GotFocus;

                // Children are added label first and then fields in column order, so Children[1]
                // onward are the fields from left to right; Listbox_tabel_SelectionChanged reads
                // them by that position.
                newcanvase.Children.Add(cte2);
                newcanvase.Children.Add(string1);
                newcanvase.Children.Add(string12);
                newcanvase.Children.Add(string2);
                newcanvase.Children.Add(string3);
                newcanvase.Children.Add(string4);
                newcanvase.Height = 25d;
                newcanvase.Width = 550d;
                newcanvase.Background = Brushes.WhiteSmoke;
                // Canvas Name from string 10972 marks a five-value row; table_TextChanged and
                // tebel_combobox_selection_change test it before choosing the *5 mapping.
                newcanvase.Name = GetString(10972);
                // The row number is kept as text in Uid and parsed back by every handler that
                // starts from a field.
                newcanvase.Uid = row_number.ToString();
            }

            // six values for every row of a frequency cell
            if (data_shared_program.cell_comper.element_number == 241)
            {
                // Six-value branch: fields at x 80, 180, 280, 380, 480 and 580, all text boxes
                // taking up to 17 characters.
                int collown_width = 80;

                System.Windows.Controls.TextBox string1 = new System.Windows.Controls.TextBox();
                string1.Background = Brushes.White;
                string1.Foreground = Brushes.Black;
                string1.FontFamily = SystemFonts.MessageFontFamily;
                string1.Width = 70d;
                string1.Height = 20d;
                Canvas.SetLeft(string1, collown_width);
                collown_width += 100;
                Canvas.SetTop(string1, 2.5);
                // Column 0, index row_number*6; row 1 covers indices 6 to 11.
                string1.Text = data_shared_program.memory_tabel[row_number * 6].memory_;
                string1.ToolTip = fun_tools.get_Tooltip(data_shared_program.memory_tabel[row_number * 6], data_shared_program.cell_comper);
                if (data_shared_program.memory_tabel[row_number * 6].chek_valid_range(string1.Text))
                    string1.Foreground = Brushes.Black;
                else
                    string1.Foreground = Brushes.Red;
                string1.MaxLength = 17;
                // Uids by column here are strings 1662, 1506, 7828, 7834, 10966 and 11002 for
                // offsets 0 to 5, which table_TextChanged matches under the six-value Name.
                string1.Uid = GetString(1662);
                string1.CharacterCasing = CharacterCasing.Upper;
                string1.TextChanged += table_TextChanged;
                string1.GotFocus += TextBox_GotFocus;

                System.Windows.Controls.TextBox string2 = new System.Windows.Controls.TextBox();
                string2.Background = Brushes.White;
                string2.FontFamily = SystemFonts.MessageFontFamily;
                string2.Width = 70d;
                string2.Height = 20d;
                Canvas.SetLeft(string2, collown_width);
                collown_width += 100;
                Canvas.SetTop(string2, 2.5);
                // Column 1 is a text box in this layout, index 1 + row_number*6.
                string2.Text = data_shared_program.memory_tabel[1 + row_number * 6].memory_;
                string2.ToolTip = fun_tools.get_Tooltip(data_shared_program.memory_tabel[1 + row_number * 6], data_shared_program.cell_comper);
                if (data_shared_program.memory_tabel[1 + row_number * 6].chek_valid_range(string2.Text))
                    string2.Foreground = Brushes.Black;
                else
                    string2.Foreground = Brushes.Red;
                string2.MaxLength = 17;
                string2.Uid = GetString(1506);
                string2.CharacterCasing = CharacterCasing.Upper;
                string2.TextChanged += table_TextChanged;
                string2.GotFocus += TextBox_GotFocus;

                System.Windows.Controls.TextBox string3 = new System.Windows.Controls.TextBox();
                string3.Background = Brushes.White;
                string3.FontFamily = SystemFonts.MessageFontFamily;
                string3.Width = 70d;
                string3.Height = 20d;
                Canvas.SetLeft(string3, collown_width);
                collown_width += 100;
                Canvas.SetTop(string3, 2.5);
                // Column 2, index 2 + row_number*6.
                string3.Text = data_shared_program.memory_tabel[2 + row_number * 6].memory_;
                string3.ToolTip = fun_tools.get_Tooltip(data_shared_program.memory_tabel[2 + row_number * 6], data_shared_program.cell_comper);
                if (data_shared_program.memory_tabel[2 + row_number * 6].chek_valid_range(string3.Text))
                    string3.Foreground = Brushes.Black;
                else
                    string3.Foreground = Brushes.Red;
                string3.MaxLength = 17;
                string3.Uid = GetString(7828);
                string3.CharacterCasing = CharacterCasing.Upper;
                string3.TextChanged += table_TextChanged;
                string3.GotFocus += TextBox_GotFocus;

                System.Windows.Controls.TextBox string4 = new System.Windows.Controls.TextBox();
                string4.Background = Brushes.White;
                string4.FontFamily = SystemFonts.MessageFontFamily;
                string4.Width = 70d;
                string4.Height = 20d;
                Canvas.SetLeft(string4, collown_width);
                collown_width += 100;
                Canvas.SetTop(string4, 2.5);
                // Column 3, index 3 + row_number*6.
                string4.Text = data_shared_program.memory_tabel[3 + row_number * 6].memory_;
                string4.ToolTip = fun_tools.get_Tooltip(data_shared_program.memory_tabel[3 + row_number * 6], data_shared_program.cell_comper);
                if (data_shared_program.memory_tabel[3 + row_number * 6].chek_valid_range(string4.Text))
                    string4.Foreground = Brushes.Black;
                else
                    string4.Foreground = Brushes.Red;
                string4.MaxLength = 17;
                string4.Uid = GetString(7834);
                string4.CharacterCasing = CharacterCasing.Upper;
                string4.TextChanged += table_TextChanged;
                string4.GotFocus += TextBox_GotFocus;

                System.Windows.Controls.TextBox string5 = new System.Windows.Controls.TextBox();
                string5.Background = Brushes.White;
                string5.FontFamily = SystemFonts.MessageFontFamily;
                string5.Width = 70d;
                string5.Height = 20d;
                Canvas.SetLeft(string5, collown_width);
                collown_width += 100;
                Canvas.SetTop(string5, 2.5);
                // Column 4, index 4 + row_number*6.
                string5.Text = data_shared_program.memory_tabel[4 + row_number * 6].memory_;
                string5.ToolTip = fun_tools.get_Tooltip(data_shared_program.memory_tabel[4 + row_number * 6], data_shared_program.cell_comper);
                if (data_shared_program.memory_tabel[4 + row_number * 6].chek_valid_range(string5.Text))
                    string5.Foreground = Brushes.Black;
                else
                    string5.Foreground = Brushes.Red;
                string5.MaxLength = 17;
                string5.Uid = GetString(10966);
                string5.CharacterCasing = CharacterCasing.Upper;
                string5.TextChanged += table_TextChanged;
                string5.GotFocus += TextBox_GotFocus;

                System.Windows.Controls.TextBox string6 = new System.Windows.Controls.TextBox();
                string6.Background = Brushes.White;
                string6.FontFamily = SystemFonts.MessageFontFamily;
                string6.Width = 70d;
                string6.Height = 20d;
                Canvas.SetLeft(string6, collown_width);
                collown_width += 100;
                Canvas.SetTop(string6, 2.5);
                // Column 5, the last value of a six-value row, index 5 + row_number*6.
                string6.Text = data_shared_program.memory_tabel[5 + row_number * 6].memory_;
                string6.ToolTip = fun_tools.get_Tooltip(data_shared_program.memory_tabel[5 + row_number * 6], data_shared_program.cell_comper);
                if (data_shared_program.memory_tabel[5 + row_number * 6].chek_valid_range(string6.Text))
                    string6.Foreground = Brushes.Black;
                else
                    string6.Foreground = Brushes.Red;
                string6.MaxLength = 17;
                // String 11002 is used only in this layout, for offset 5.
                string6.Uid = GetString(11002);
                string6.CharacterCasing = CharacterCasing.Upper;
                string6.TextChanged += table_TextChanged;
                string6.GotFocus += TextBox_GotFocus;

                // Same order rule as the five-value row: Children[1] to Children[6] are columns 0
                // to 5, which Listbox_tabel_SelectionChanged depends on.
                newcanvase.Children.Add(cte2);
                newcanvase.Children.Add(string1);
                newcanvase.Children.Add(string2);
                newcanvase.Children.Add(string3);
                newcanvase.Children.Add(string4);
                newcanvase.Children.Add(string5);
                newcanvase.Children.Add(string6);
                newcanvase.Height = 25d;
                // Six fields ending at x 650 need the wider 700 canvas.
                newcanvase.Width = 700d;
                newcanvase.Background = Brushes.WhiteSmoke;
                // Canvas Name from string 11008 marks a six-value row for table_TextChanged and
                // Listbox_tabel_SelectionChanged.
                newcanvase.Name = GetString(11008);
                newcanvase.Uid = row_number.ToString();

                // the first row is shown in the labels under the table
                if (row_number == 0)
                {
                    // For row 0 only, each field's text is written back to its entry (the same
                    // text it was just read from) and shown in the matching label under the table,
                    // or the label is blanked when the check fails. So whenever the table is built
                    // or rebuilt, the labels show the first row until another row is selected or
                    // edited.
                    data_shared_program.memory_tabel[row_number * 6].memory_ = string1.Text;
                    if (data_shared_program.memory_tabel[row_number * 6].chek_valid_range(string1.Text))
                        Speed_frq.Content = string1.Text;
                    else
                        Speed_frq.Content = "";

                    data_shared_program.memory_tabel[row_number * 6 + 1].memory_ = string2.Text;
                    if (data_shared_program.memory_tabel[row_number * 6 + 1].chek_valid_range(string2.Text))
                        total_pulse.Content = string2.Text;
                    else
                        total_pulse.Content = "";

                    data_shared_program.memory_tabel[row_number * 6 + 2].memory_ = string3.Text;
                    if (data_shared_program.memory_tabel[row_number * 6 + 2].chek_valid_range(string3.Text))
                        acclration.Content = string3.Text;
                    else
                        acclration.Content = "";

                    data_shared_program.memory_tabel[row_number * 6 + 3].memory_ = string4.Text;
                    if (data_shared_program.memory_tabel[row_number * 6 + 3].chek_valid_range(string4.Text))
                        declration.Content = string4.Text;
                    else
                        declration.Content = "";

                    data_shared_program.memory_tabel[row_number * 6 + 4].memory_ = string5.Text;
                    if (data_shared_program.memory_tabel[row_number * 6 + 4].chek_valid_range(string5.Text))
                        start_frq.Content = string5.Text;
                    else
                        start_frq.Content = "";

                    data_shared_program.memory_tabel[row_number * 6 + 5].memory_ = string6.Text;
                    if (data_shared_program.memory_tabel[row_number * 6 + 5].chek_valid_range(string6.Text))
                        stop_frq.Content = string6.Text;
                    else
                        stop_frq.Content = "";
                }
            }

            // For an element number outside 220, 221 and 241 the canvas comes back holding nothing
            // and without a Name or Uid.
            return newcanvase;
        }

        /// <summary>
        /// Runs on every change to a field's text. It finds the row from the parent canvas Uid, the
        /// layout from the parent canvas Name and the column from the text box Uid, then stores the
        /// text in memory_tabel and recolours the box. It relies on the source being a TextBox
        /// whose Parent is a Canvas, as canvase_tabel_genrate builds it.
        /// </summary>
        private void table_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            int row_number = 0;
            System.Windows.Controls.TextBox tx = e.OriginalSource as System.Windows.Controls.TextBox;
            System.Windows.Controls.Canvas uu = tx.Parent as System.Windows.Controls.Canvas;
            // If the Uid does not parse, row_number stays 0 and the edit lands in row 0.
            int.TryParse(uu.Uid, out row_number);

            // rows of a button cell
            if (uu.Name == GetString(10972) | uu.Name == GetString(11056))
            {
                if (tx.Uid == GetString(1662))
                {
                    // Offset 0; an edit in row 3 writes index 15.
                    data_shared_program.memory_tabel[row_number * 5].memory_ = tx.Text;
                    if (data_shared_program.memory_tabel[row_number * 5].chek_valid_range(tx.Text))
                        tx.Foreground = Brushes.Black;
                    else
                        tx.Foreground = Brushes.Red;
                }
                else if (tx.Uid == GetString(7828))
                {
                    // Offset 2; an edit in row 3 writes index 17.
                    data_shared_program.memory_tabel[row_number * 5 + 2].memory_ = tx.Text;
                    if (data_shared_program.memory_tabel[row_number * 5 + 2].chek_valid_range(tx.Text))
                        tx.Foreground = Brushes.Black;
                    else
                        tx.Foreground = Brushes.Red;
                }
                else if (tx.Uid == GetString(7834))
                {
                    // Offset 3; an edit in row 3 writes index 18.
                    data_shared_program.memory_tabel[row_number * 5 + 3].memory_ = tx.Text;
                    if (data_shared_program.memory_tabel[row_number * 5 + 3].chek_valid_range(tx.Text))
                        tx.Foreground = Brushes.Black;
                    else
                        tx.Foreground = Brushes.Red;
                }
                else if (tx.Uid == GetString(10966))
                {
                    // Offset 4; an edit in row 3 writes index 19.
                    data_shared_program.memory_tabel[row_number * 5 + 4].memory_ = tx.Text;
                    if (data_shared_program.memory_tabel[row_number * 5 + 4].chek_valid_range(tx.Text))
                        tx.Foreground = Brushes.Black;
                    else
                        tx.Foreground = Brushes.Red;
                }
            }

            // rows of a frequency cell
            if (uu.Name == GetString(11008))
            {
                if (tx.Uid == GetString(1662))
                {
                    // Offset 0; in row 2 this is index 12, mirrored in Speed_frq.
                    data_shared_program.memory_tabel[row_number * 6].memory_ = tx.Text;
                    if (data_shared_program.memory_tabel[row_number * 6].chek_valid_range(tx.Text))
                    {
                        tx.Foreground = Brushes.Black;
                        Speed_frq.Content = tx.Text;
                    }
                    else
                    {
                        tx.Foreground = Brushes.Red;
                        Speed_frq.Content = "";
                    }
                }
                else if (tx.Uid == GetString(1506))
                {
                    // Offset 1, mirrored in total_pulse.
                    data_shared_program.memory_tabel[row_number * 6 + 1].memory_ = tx.Text;
                    if (data_shared_program.memory_tabel[row_number * 6 + 1].chek_valid_range(tx.Text))
                    {
                        tx.Foreground = Brushes.Black;
                        total_pulse.Content = tx.Text;
                    }
                    else
                    {
                        tx.Foreground = Brushes.Red;
                        total_pulse.Content = "";
                    }
                }
                else if (tx.Uid == GetString(7828))
                {
                    // Offset 2, mirrored in acclration.
                    data_shared_program.memory_tabel[row_number * 6 + 2].memory_ = tx.Text;
                    if (data_shared_program.memory_tabel[row_number * 6 + 2].chek_valid_range(tx.Text))
                    {
                        tx.Foreground = Brushes.Black;
                        acclration.Content = tx.Text;
                    }
                    else
                    {
                        tx.Foreground = Brushes.Red;
                        acclration.Content = "";
                    }
                }
                else if (tx.Uid == GetString(7834))
                {
                    // Offset 3, mirrored in declration.
                    data_shared_program.memory_tabel[row_number * 6 + 3].memory_ = tx.Text;
                    if (data_shared_program.memory_tabel[row_number * 6 + 3].chek_valid_range(tx.Text))
                    {
                        tx.Foreground = Brushes.Black;
                        declration.Content = tx.Text;
                    }
                    else
                    {
                        tx.Foreground = Brushes.Red;
                        declration.Content = "";
                    }
                }
                else if (tx.Uid == GetString(10966))
                {
                    // Offset 4; an edit in row 2 writes index 16 and shows in start_frq.
                    data_shared_program.memory_tabel[row_number * 6 + 4].memory_ = tx.Text;
                    if (data_shared_program.memory_tabel[row_number * 6 + 4].chek_valid_range(tx.Text))
                    {
                        tx.Foreground = Brushes.Black;
                        start_frq.Content = tx.Text;
                    }
                    else
                    {
                        tx.Foreground = Brushes.Red;
                        start_frq.Content = "";
                    }
                }
                else if (tx.Uid == GetString(11002))
                {
                    // Offset 5, mirrored in stop_frq.
                    data_shared_program.memory_tabel[row_number * 6 + 5].memory_ = tx.Text;
                    if (data_shared_program.memory_tabel[row_number * 6 + 5].chek_valid_range(tx.Text))
                    {
                        tx.Foreground = Brushes.Black;
                        stop_frq.Content = tx.Text;
                    }
                    else
                    {
                        tx.Foreground = Brushes.Red;
                        stop_frq.Content = "";
                    }
                }
            }
        }

        /// <summary>
        /// Stores the combo box's SelectedIndex, as text, into offset 1 of a five-value row and
        /// recolours the box by the range check. It only acts when the parent canvas has one of the
        /// five-value names and the combo carries Uid string 1506. A selection change in row 2 to
        /// the third item stores "2" at index 11.
        /// </summary>
        private void tebel_combobox_selection_change(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            System.Windows.Controls.ComboBox combo_cell = e.OriginalSource as System.Windows.Controls.ComboBox;

            int row_number = 0;
            System.Windows.Controls.Canvas uu = combo_cell.Parent as System.Windows.Controls.Canvas;
            // Same row lookup as table_TextChanged: the Uid of the parent canvas, 0 if it does not
            // parse.
            int.TryParse(uu.Uid, out row_number);

            if (uu.Name == GetString(10972) | uu.Name == GetString(11056))
            {
                if (combo_cell.Uid == GetString(1506))
                {
                    // When no item is selected SelectedIndex is -1 and "-1" is stored and checked.
                    data_shared_program.memory_tabel[row_number * 5 + 1].memory_ = combo_cell.SelectedIndex.ToString();
                    if (data_shared_program.memory_tabel[row_number * 5 + 1].chek_valid_range(combo_cell.SelectedIndex.ToString()))
                        combo_cell.Foreground = Brushes.Black;
                    else
                        combo_cell.Foreground = Brushes.Red;
                }
            }
        }

        /// <summary>
        /// Handles every row-editing and closing button. It first picks the five- or six-value
        /// branch from cell_comper.element_number, then matches the clicked button's Name against
        /// resource strings: 11076 appends a row, 11132 deletes the selected row, 11240 and 11274
        /// move it up or down, 11312 saves and closes, 11346 asks before closing. Each change moves
        /// whole rows of 5 or 6 entries so the r*N+c mapping holds, and rebuilds the list box from
        /// scratch so row Uids match the new positions.
        /// </summary>
        private void add_button_tabel_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // sender is taken to be a Button; its Name decides the action.
            System.Windows.Controls.Button opd = sender as System.Windows.Controls.Button;

            // tabel of a button cell, five values every row
            if (data_shared_program.cell_comper.element_number == 220 | data_shared_program.cell_comper.element_number == 221)
            {
                // Appends one row: five fresh Memory entries go to the end of memory_tabel and
                // then get their allowed strings, default text and ranges.
                if (opd.Name == GetString(11076))
                {
                    int int_ass = 0;
                    while (int_ass < 5)
                    {
                        Memory the_new_memory = new Memory();
                        data_shared_program.memory_tabel.Add(the_new_memory);
                        int_ass++;
                    }

                    // Item count minus the header times five gives the first new entry: with the
                    // header and 2 rows shown this is 10, which matches the first appended entry
                    // as long as memory_tabel held exactly 10 entries before the append.
                    int row_start = (listbox_tabel.Items.Count - 1) * 5;

                    // Column 0 gets a list of three allowed strings and the range 1 to 255. The
                    // next columns get 0 to 2 for the combo, whose three items give indices 0 to
                    // 2, and 1 to 48 for column 2.
                    string[] impotant_choes = new string[] { GetString(4388), GetString(4412), GetString(4420) };
                    data_shared_program.memory_tabel[row_start].valid = impotant_choes;
                    data_shared_program.memory_tabel[row_start].memory_ = GetString(1506);
                    data_shared_program.memory_tabel[row_start].minimum = 1;
                    data_shared_program.memory_tabel[row_start].maximum = 255;

                    string[] defults = new string[] { GetString(4388) };
                    data_shared_program.memory_tabel[1 + row_start].valid = defults;
                    data_shared_program.memory_tabel[1 + row_start].memory_ = GetString(1662);
                    data_shared_program.memory_tabel[1 + row_start].minimum = 0;
                    data_shared_program.memory_tabel[1 + row_start].maximum = 2;

                    string[] valid_frquncy_check = new string[] { GetString(4388), GetString(4412), GetString(4420) };
                    data_shared_program.memory_tabel[2 + row_start].valid = valid_frquncy_check;
                    data_shared_program.memory_tabel[2 + row_start].memory_ = GetString(1506);
                    data_shared_program.memory_tabel[2 + row_start].minimum = 1;
                    data_shared_program.memory_tabel[2 + row_start].maximum = 48;

                    // Column 3 gets only a list of allowed strings and a default text; its minimum
                    // and maximum stay as a new Memory holds them.
                    string[] stop_defult = new string[] { GetString(748), GetString(754), GetString(760), GetString(736), GetString(742), GetString(724), GetString(730), GetString(718), GetString(736), GetString(742) };
                    data_shared_program.memory_tabel[3 + row_start].memory_ = GetString(11112);
                    data_shared_program.memory_tabel[3 + row_start].valid = stop_defult;

                    // Column 4 depends on the element number: 220 gets a numeric range of 0 to
                    // 65535, 221 a list of allowed strings and a different default text.
                    if (data_shared_program.cell_comper.element_number == 220)
                    {
                        string[] state_defult = new string[] { GetString(4388), GetString(4412), GetString(4420) };
                        data_shared_program.memory_tabel[4 + row_start].valid = state_defult;
                        data_shared_program.memory_tabel[4 + row_start].memory_ = GetString(1506);
                        data_shared_program.memory_tabel[4 + row_start].minimum = 0;
                        data_shared_program.memory_tabel[4 + row_start].maximum = 65535;
                    }

                    if (data_shared_program.cell_comper.element_number == 221)
                    {
                        string[] Frequency_types = new string[] { GetString(748), GetString(754), GetString(760), GetString(736), GetString(742), GetString(724), GetString(730), GetString(718), GetString(736), GetString(742) };
                        data_shared_program.memory_tabel[4 + row_start].memory_ = GetString(11120);
                        data_shared_program.memory_tabel[4 + row_start].valid = Frequency_types;
                    }

                    // The rebuild reads the new entries, and selecting the last item selects the
                    // new row.
                    listbox_tabel.Items.Clear();
                    listbox_tabel.Items.Add(canvase_tabel_firist_row());
                    for (int i = 0; i < data_shared_program.memory_tabel.Count / 5; i++)
                    {
                        listbox_tabel.Items.Add(canvase_tabel_genrate(i));
                    }
                    listbox_tabel.SelectedIndex = listbox_tabel.Items.Count - 1;
                }

                // Deletes the selected data row after a Yes in the confirmation box; SelectedIndex
                // > 0 keeps the header from being taken as a row.
                if (opd.Name == GetString(11132) && listbox_tabel.SelectedIndex > 0)
                {
                    if (System.Windows.Forms.MessageBox.Show(GetString(11172), GetString(7402), System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        for (int i = 0; i < 5; i++)
                        {
                            // Each RemoveAt shifts later entries down one place, so removing at
                            // the same index five times drops the whole row: with list item 2
                            // selected, indices 5 to 9 go and the next row moves up to 5 to 9.
                            data_shared_program.memory_tabel.RemoveAt((listbox_tabel.SelectedIndex - 1) * 5);
                        }

                        // The list is rebuilt only after a Yes; on No nothing changes.
                        listbox_tabel.Items.Clear();
                        listbox_tabel.Items.Add(canvase_tabel_firist_row());
                        for (int i = 0; i < data_shared_program.memory_tabel.Count / 5; i++)
                        {
                            listbox_tabel.Items.Add(canvase_tabel_genrate(i));
                        }
                    }
                }

                // Moves the selected row up one place. SelectedIndex > 1 requires a data row above
                // it, so row 0 cannot move up.
                if (opd.Name == GetString(11240) && listbox_tabel.SelectedIndex > 1)
                {
                    List<Memory> temp_rows = new List<Memory>();
                    for (int i = 0; i < 5; i++)
                    {
                        Memory temp_memory_0 = new Memory();
                        // SelectedIndex does not change inside the loop, so all five reads and
                        // removals use the same index and take the row's entries in order.
                        temp_memory_0 = data_shared_program.memory_tabel[(listbox_tabel.SelectedIndex - 1) * 5].DeepCopy();
                        temp_rows.Add(temp_memory_0);
                        data_shared_program.memory_tabel.RemoveAt((listbox_tabel.SelectedIndex - 1) * 5);
                    }
                    for (int i = 0; i < 5; i++)
                    {
                        // Putting the five entries back one row higher: with list item 3 selected
                        // (row 2), indices 10 to 14 are removed and inserted at 5 to 9, and row 1
                        // moves down to 10 to 14.
                        data_shared_program.memory_tabel.Insert((listbox_tabel.SelectedIndex - 2) * 5 + i, temp_rows[i]);
                    }

                    // The list box is cleared and refilled, so the selection does not follow the
                    // moved row.
                    listbox_tabel.Items.Clear();
                    listbox_tabel.Items.Add(canvase_tabel_firist_row());
                    for (int i = 0; i < data_shared_program.memory_tabel.Count / 5; i++)
                    {
                        listbox_tabel.Items.Add(canvase_tabel_genrate(i));
                    }
                }

                // Moves the selected row down one place; the upper bound requires a data row below
                // it, so the last row cannot move down.
                if (opd.Name == GetString(11274) && listbox_tabel.SelectedIndex > 0 && listbox_tabel.SelectedIndex < listbox_tabel.Items.Count - 1)
                {
                    List<Memory> temp_rows = new List<Memory>();
                    for (int i = 0; i < 5; i++)
                    {
                        Memory temp_memory_1 = new Memory();
                        temp_memory_1 = data_shared_program.memory_tabel[(listbox_tabel.SelectedIndex - 1) * 5].DeepCopy();
                        temp_rows.Add(temp_memory_1);
                        data_shared_program.memory_tabel.RemoveAt((listbox_tabel.SelectedIndex - 1) * 5);
                    }
                    for (int i = 0; i < 5; i++)
                    {
                        // After the removal the row below has slid into the freed slot, so
                        // inserting at SelectedIndex*5 puts the row just after it: with list item
                        // 1 selected, row 0 leaves 0 to 4, row 1 becomes 0 to 4 and the moved row
                        // is inserted at 5 to 9.
                        data_shared_program.memory_tabel.Insert(listbox_tabel.SelectedIndex * 5 + i, temp_rows[i]);
                    }

                    listbox_tabel.Items.Clear();
                    listbox_tabel.Items.Add(canvase_tabel_firist_row());
                    for (int i = 0; i < data_shared_program.memory_tabel.Count / 5; i++)
                    {
                        listbox_tabel.Items.Add(canvase_tabel_genrate(i));
                    }
                }

                // Save and close. The cell is looked up at the location stored in
                // row_numbernumber_, and that cell's parent offsets are subtracted to find the
                // cell that gets written.
                if (opd.Name == GetString(11312))
                {
                    int page_number = data_shared_program.row_numbernumber_.page_select;
                    int row_select = data_shared_program.row_numbernumber_.row_select;
                    int column_select = data_shared_program.row_numbernumber_.column_select;
                    Cell saving_cell = proj_data.pages_project[page_number].rows_page[row_select].elements_row[column_select];
                    row_select -= saving_cell.cell_parent_row;
                    column_select -= saving_cell.cell_parent_column;

                    if (page_number <= proj_data.pages_project.Count
                        && row_select <= proj_data.pages_project[page_number].rows_page.Count
                        && (proj_data.pages_project[page_number].rows_page[row_select].elements_row[column_select].element_number == 220 | proj_data.pages_project[page_number].rows_page[row_select].elements_row[column_select].element_number == 221))
                    {
                        // The target's tabel is emptied and refilled with one copy per
                        // memory_tabel entry, in the same order, so the cell ends up with exactly
                        // the rows shown in the table.
                        Cell target_cell = proj_data.pages_project[page_number].rows_page[row_select].elements_row[column_select];
                        target_cell.tabel.Clear();
                        for (int i = 0; i < data_shared_program.memory_tabel.Count; i++)
                        {
                            Memory saved_memory = new Memory();
                            saved_memory = data_shared_program.memory_tabel[i].DeepCopy();
                            // Each stored value is passed through fun_tools.delete_number_zeros
                            // before saving; the six-value save and the Yes branch of the close
                            // prompt store the text unchanged.
                            saved_memory.memory_ = (string)fun_tools.delete_number_zeros(saved_memory.memory_);
                            target_cell.tabel.Add(saved_memory);
                        }
                    }

                    // The window is closed after saving, or without saving when the cell found
                    // does not have element number 220 or 221.
                    canvase_tabel.Visibility = System.Windows.Visibility.Hidden;
                    this.Close();
                }

                // Close with a prompt: Yes saves and closes, No closes without saving, Cancel
                // leaves the window open with memory_tabel as it is.
                if (opd.Name == GetString(11346))
                {
                    System.Windows.Forms.DialogResult save_answer = System.Windows.Forms.MessageBox.Show(GetString(11386), GetString(11470), System.Windows.Forms.MessageBoxButtons.YesNoCancel);
                    if (save_answer == System.Windows.Forms.DialogResult.Yes)
                    {
                        int page_close = data_shared_program.row_numbernumber_.page_select;
                        int row_close = data_shared_program.row_numbernumber_.row_select;
                        int column_close = data_shared_program.row_numbernumber_.column_select;

                        // This branch writes to the stored location as it is, without the
                        // parent-offset step of the save button, and keeps each text unchanged.
                        if (page_close <= proj_data.pages_project.Count
                            && row_close <= proj_data.pages_project[page_close].rows_page.Count
                            && (proj_data.pages_project[page_close].rows_page[row_close].elements_row[column_close].element_number == 220 | proj_data.pages_project[page_close].rows_page[row_close].elements_row[column_close].element_number == 221))
                        {
                            Cell close_cell = proj_data.pages_project[page_close].rows_page[row_close].elements_row[column_close];
                            close_cell.tabel.Clear();
                            for (int i = 0; i < data_shared_program.memory_tabel.Count; i++)
                            {
                                Memory saved_memory = new Memory();
                                saved_memory = data_shared_program.memory_tabel[i].DeepCopy();
                                close_cell.tabel.Add(saved_memory);
                            }
                        }

                        canvase_tabel.Visibility = System.Windows.Visibility.Hidden;
                    }
                    // On No the edits stay only in memory_tabel; the cell's tabel is left as it
                    // was.
                    if (save_answer == System.Windows.Forms.DialogResult.No)
                    {
                        canvase_tabel.Visibility = System.Windows.Visibility.Hidden;
                    }
                    // Every answer except Cancel closes the window.
                    if (save_answer != System.Windows.Forms.DialogResult.Cancel)
                        this.Close();
                }
            }

            // tabel of a frequency cell, six values every row
            if (data_shared_program.cell_comper.element_number == 241)
            {
                // Appends one six-value row: six fresh entries at the end of memory_tabel, each
                // given the same eleven allowed strings, a default text and a range.
                if (opd.Name == GetString(11076))
                {
                    int int_ass9 = 0;
                    while (int_ass9 < 6)
                    {
                        Memory the_new_memory = new Memory();
                        data_shared_program.memory_tabel.Add(the_new_memory);
                        int_ass9++;
                    }

                    // With the header and 2 rows shown this is 12, the first appended entry when
                    // memory_tabel held exactly 12 entries before.
                    int row_start = (listbox_tabel.Items.Count - 1) * 6;

                    string[] Frequency_types = new string[] { GetString(748), GetString(754), GetString(766), GetString(774), GetString(782), GetString(790), GetString(4412), GetString(4420), GetString(4388), GetString(4396), GetString(4404) };
                    data_shared_program.memory_tabel[row_start].valid = Frequency_types;
                    data_shared_program.memory_tabel[row_start].memory_ = GetString(1524);
                    // Columns 0 and 1 span -2147483647 to int.MaxValue, that is int.MinValue + 1
                    // up to int.MaxValue.
                    data_shared_program.memory_tabel[row_start].minimum = -2147483647;
                    data_shared_program.memory_tabel[row_start].maximum = int.MaxValue;

                    string[] impotant_choes = new string[] { GetString(748), GetString(754), GetString(766), GetString(774), GetString(782), GetString(790), GetString(4412), GetString(4420), GetString(4388), GetString(4396), GetString(4404) };
                    data_shared_program.memory_tabel[1 + row_start].valid = impotant_choes;
                    data_shared_program.memory_tabel[1 + row_start].memory_ = GetString(1686);
                    data_shared_program.memory_tabel[1 + row_start].minimum = -2147483647;
                    data_shared_program.memory_tabel[1 + row_start].maximum = int.MaxValue;

                    string[] valid_frquncy_check = new string[] { GetString(748), GetString(754), GetString(766), GetString(774), GetString(782), GetString(790), GetString(4412), GetString(4420), GetString(4388), GetString(4396), GetString(4404) };
                    data_shared_program.memory_tabel[2 + row_start].valid = valid_frquncy_check;
                    data_shared_program.memory_tabel[2 + row_start].memory_ = GetString(1524);
                    // Columns 2 to 5 share the range 0 to 32000.
                    data_shared_program.memory_tabel[2 + row_start].minimum = 0;
                    data_shared_program.memory_tabel[2 + row_start].maximum = 32000;

                    string[] valid_frquncy_check_2 = new string[] { GetString(748), GetString(754), GetString(766), GetString(774), GetString(782), GetString(790), GetString(4412), GetString(4420), GetString(4388), GetString(4396), GetString(4404) };
                    data_shared_program.memory_tabel[3 + row_start].valid = valid_frquncy_check_2;
                    data_shared_program.memory_tabel[3 + row_start].memory_ = GetString(1524);
                    data_shared_program.memory_tabel[3 + row_start].minimum = 0;
                    data_shared_program.memory_tabel[3 + row_start].maximum = 32000;

                    string[] valid_frquncy_check_3 = new string[] { GetString(748), GetString(754), GetString(766), GetString(774), GetString(782), GetString(790), GetString(4412), GetString(4420), GetString(4388), GetString(4396), GetString(4404) };
                    data_shared_program.memory_tabel[4 + row_start].valid = valid_frquncy_check_3;
                    // Columns 4 and 5 take their default text from string 1662, unlike columns 0,
                    // 2 and 3 (string 1524) and column 1 (string 1686).
                    data_shared_program.memory_tabel[4 + row_start].memory_ = GetString(1662);
                    data_shared_program.memory_tabel[4 + row_start].minimum = 0;
                    data_shared_program.memory_tabel[4 + row_start].maximum = 32000;

                    string[] valid_frquncy_check_4 = new string[] { GetString(748), GetString(754), GetString(766), GetString(774), GetString(782), GetString(790), GetString(4412), GetString(4420), GetString(4388), GetString(4396), GetString(4404) };
                    data_shared_program.memory_tabel[5 + row_start].valid = valid_frquncy_check_4;
                    data_shared_program.memory_tabel[5 + row_start].memory_ = GetString(1662);
                    data_shared_program.memory_tabel[5 + row_start].minimum = 0;
                    data_shared_program.memory_tabel[5 + row_start].maximum = 32000;

                    listbox_tabel.Items.Clear();
                    listbox_tabel.Items.Add(canvase_tabel_firist_row());
                    for (int i = 0; i < data_shared_program.memory_tabel.Count / 6; i++)
                    {
                        listbox_tabel.Items.Add(canvase_tabel_genrate(i));
                    }
                    // The new row becomes the selected item.
                    listbox_tabel.SelectedIndex = listbox_tabel.Items.Count - 1;
                }

                // Deletes the selected six-value row after a Yes; SelectedIndex > 0 keeps the
                // header out.
                if (opd.Name == GetString(11132) && listbox_tabel.SelectedIndex > 0)
                {
                    if (System.Windows.Forms.MessageBox.Show(GetString(11172), GetString(7402), System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        for (int i = 0; i < 6; i++)
                        {
                            // Six removals at one index drop a whole row: with list item 2
                            // selected, indices 6 to 11 go.
                            data_shared_program.memory_tabel.RemoveAt((listbox_tabel.SelectedIndex - 1) * 6);
                        }

                        listbox_tabel.Items.Clear();
                        listbox_tabel.Items.Add(canvase_tabel_firist_row());
                        for (int i = 0; i < data_shared_program.memory_tabel.Count / 6; i++)
                        {
                            listbox_tabel.Items.Add(canvase_tabel_genrate(i));
                        }
                    }
                }

                // Moves the selected row up; a data row must lie above it.
                if (opd.Name == GetString(11240) && listbox_tabel.SelectedIndex > 1)
                {
                    List<Memory> temp_rows = new List<Memory>();
                    for (int i = 0; i < 6; i++)
                    {
                        Memory temp_memory_0 = new Memory();
                        temp_memory_0 = data_shared_program.memory_tabel[(listbox_tabel.SelectedIndex - 1) * 6].DeepCopy();
                        temp_rows.Add(temp_memory_0);
                        data_shared_program.memory_tabel.RemoveAt((listbox_tabel.SelectedIndex - 1) * 6);
                    }
                    for (int i = 0; i < 6; i++)
                    {
                        // With list item 2 selected (row 1), indices 6 to 11 are removed and
                        // inserted at 0 to 5, so row 0 moves down to 6 to 11.
                        data_shared_program.memory_tabel.Insert((listbox_tabel.SelectedIndex - 2) * 6 + i, temp_rows[i]);
                    }

                    listbox_tabel.Items.Clear();
                    listbox_tabel.Items.Add(canvase_tabel_firist_row());
                    for (int i = 0; i < data_shared_program.memory_tabel.Count / 6; i++)
                    {
                        listbox_tabel.Items.Add(canvase_tabel_genrate(i));
                    }
                }

                // Moves the selected row down; a data row must lie below it.
                if (opd.Name == GetString(11274) && listbox_tabel.SelectedIndex > 0 && listbox_tabel.SelectedIndex < listbox_tabel.Items.Count - 1)
                {
                    List<Memory> temp_rows = new List<Memory>();
                    for (int i = 0; i < 6; i++)
                    {
                        Memory temp_memory_1 = new Memory();
                        temp_memory_1 = data_shared_program.memory_tabel[(listbox_tabel.SelectedIndex - 1) * 6].DeepCopy();
                        temp_rows.Add(temp_memory_1);
                        data_shared_program.memory_tabel.RemoveAt((listbox_tabel.SelectedIndex - 1) * 6);
                    }
                    for (int i = 0; i < 6; i++)
                    {
                        // With list item 1 selected, row 0 leaves 0 to 5, row 1 slides up into 0
                        // to 5 and the moved row is inserted at 6 to 11.
                        data_shared_program.memory_tabel.Insert(listbox_tabel.SelectedIndex * 6 + i, temp_rows[i]);
                    }

                    listbox_tabel.Items.Clear();
                    listbox_tabel.Items.Add(canvase_tabel_firist_row());
                    for (int i = 0; i < data_shared_program.memory_tabel.Count / 6; i++)
                    {
                        listbox_tabel.Items.Add(canvase_tabel_genrate(i));
                    }
                }

                // Save and close for a six-value cell: the same parent-offset lookup as the
                // five-value save, but the element number must be 241 and values are copied
                // without delete_number_zeros.
                if (opd.Name == GetString(11312))
                {
                    int page_number = data_shared_program.row_numbernumber_.page_select;
                    int row_select = data_shared_program.row_numbernumber_.row_select;
                    int column_select = data_shared_program.row_numbernumber_.column_select;
                    Cell cell_commper = proj_data.pages_project[page_number].rows_page[row_select].elements_row[column_select];
                    row_select -= cell_commper.cell_parent_row;
                    column_select -= cell_commper.cell_parent_column;

                    if (page_number <= proj_data.pages_project.Count
                        && row_select <= proj_data.pages_project[page_number].rows_page.Count
                        && proj_data.pages_project[page_number].rows_page[row_select].elements_row[column_select].element_number == 241)
                    {
                        // The target's tabel is rebuilt from memory_tabel in order.
                        Cell target_cell = proj_data.pages_project[page_number].rows_page[row_select].elements_row[column_select];
                        target_cell.tabel.Clear();
                        for (int i = 0; i < data_shared_program.memory_tabel.Count; i++)
                        {
                            Memory saved_memory = new Memory();
                            saved_memory = data_shared_program.memory_tabel[i].DeepCopy();
                            target_cell.tabel.Add(saved_memory);
                        }
                    }

                    // The window closes after the save, or without saving when the cell found does
                    // not have element number 241.
                    canvase_tabel.Visibility = System.Windows.Visibility.Hidden;
                    this.Close();
                }

                // Same Yes, No and Cancel handling as the five-value close prompt, checking for
                // element number 241 instead.
                if (opd.Name == GetString(11346))
                {
                    System.Windows.Forms.DialogResult save_answer = System.Windows.Forms.MessageBox.Show(GetString(11386), GetString(11470), System.Windows.Forms.MessageBoxButtons.YesNoCancel);
                    if (save_answer == System.Windows.Forms.DialogResult.Yes)
                    {
                        int page_close = data_shared_program.row_numbernumber_.page_select;
                        int row_close = data_shared_program.row_numbernumber_.row_select;
                        int column_close = data_shared_program.row_numbernumber_.column_select;

                        // Yes writes to the stored location without the parent-offset step.
                        if (page_close <= proj_data.pages_project.Count
                            && row_close <= proj_data.pages_project[page_close].rows_page.Count
                            && proj_data.pages_project[page_close].rows_page[row_close].elements_row[column_close].element_number == 241)
                        {
                            Cell close_cell = proj_data.pages_project[page_close].rows_page[row_close].elements_row[column_close];
                            close_cell.tabel.Clear();
                            for (int i = 0; i < data_shared_program.memory_tabel.Count; i++)
                            {
                                Memory saved_memory = new Memory();
                                saved_memory = data_shared_program.memory_tabel[i].DeepCopy();
                                close_cell.tabel.Add(saved_memory);
                            }
                        }

                        canvase_tabel.Visibility = System.Windows.Visibility.Hidden;
                    }
                    if (save_answer == System.Windows.Forms.DialogResult.No)
                    {
                        canvase_tabel.Visibility = System.Windows.Visibility.Hidden;
                    }
                    // Every answer except Cancel closes the window.
                    if (save_answer != System.Windows.Forms.DialogResult.Cancel)
                        this.Close();
                }
            }
        }

        /// <summary>
        /// Selects the list item of the row that holds the focused text box, so clicking into a
        /// field also selects its row. The row canvas Uid gives row r and its list item is r+1
        /// because of the header; focus in row 0 selects item 1. Only the text box cast is checked;
        /// its parent is taken to be a Canvas.
        /// </summary>
        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.TextBox tempp = e.OriginalSource as System.Windows.Controls.TextBox;
            if (tempp != null)
            {
                System.Windows.Controls.Canvas row_canvas = tempp.Parent as System.Windows.Controls.Canvas;
                int row_number = 0;
                int.TryParse(row_canvas.Uid, out row_number);
                listbox_tabel.SelectedIndex = row_number + 1;
            }
        }

        /// <summary>
        /// When a data row is selected, reads the six text boxes of a six-value row, writes their
        /// text back to memory_tabel, recolours each box and shows the values in the labels under
        /// the table. Selecting the header gives row_number -1, and a cleared selection gives -2,
        /// so both are skipped.
        /// </summary>
        private void Listbox_tabel_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            System.Windows.Controls.ListBox temp_listbox = sender as System.Windows.Controls.ListBox;
            int row_number = temp_listbox.SelectedIndex - 1;
            if (row_number >= 0)
            {
                // d11haek is true when memory_tabel holds an entry at row_number*6; the count is
                // taken with six entries per row whatever the layout, and five-value rows are
                // stopped by the Name check below.
                bool d11haek = data_shared_program.memory_tabel.Count > row_number * 6;

                if (d11haek)
                {
                    // Item row_number+1 is the selected row's own canvas.
                    System.Windows.Controls.Canvas row_canvas = temp_listbox.Items[row_number + 1] as System.Windows.Controls.Canvas;
                    // Children[1] is the first field because the row label was added first. The
                    // null check covers a canvas with no TextBox there, and the Name check limits
                    // the rest to six-value rows.
                    System.Windows.Controls.TextBox tempp = row_canvas.Children[1] as System.Windows.Controls.TextBox;

                    // only the rows of a frequency cell are shown in the labels
                    if (tempp == null || row_canvas.Name != GetString(11008))
                    {
                        return;
                    }

                    // Children[k] holds column k-1, so row 2 writes indices 12 to 17. The text
                    // usually matches what table_TextChanged already stored; the point here is
                    // refreshing colours and labels to this row.
                    data_shared_program.memory_tabel[row_number * 6].memory_ = tempp.Text;
                    if (data_shared_program.memory_tabel[row_number * 6].chek_valid_range(tempp.Text))
                    {
                        tempp.Foreground = Brushes.Black;
                        Speed_frq.Content = tempp.Text;
                    }
                    else
                    {
                        tempp.Foreground = Brushes.Red;
                        Speed_frq.Content = "";
                    }

                    tempp = row_canvas.Children[2] as System.Windows.Controls.TextBox;
                    data_shared_program.memory_tabel[row_number * 6 + 1].memory_ = tempp.Text;
                    if (data_shared_program.memory_tabel[row_number * 6 + 1].chek_valid_range(tempp.Text))
                    {
                        tempp.Foreground = Brushes.Black;
                        total_pulse.Content = tempp.Text;
                    }
                    else
                    {
                        tempp.Foreground = Brushes.Red;
                        total_pulse.Content = "";
                    }

                    tempp = row_canvas.Children[3] as System.Windows.Controls.TextBox;
                    data_shared_program.memory_tabel[row_number * 6 + 2].memory_ = tempp.Text;
                    if (data_shared_program.memory_tabel[row_number * 6 + 2].chek_valid_range(tempp.Text))
                    {
                        tempp.Foreground = Brushes.Black;
                        acclration.Content = tempp.Text;
                    }
                    else
                    {
                        tempp.Foreground = Brushes.Red;
                        acclration.Content = "";
                    }

                    tempp = row_canvas.Children[4] as System.Windows.Controls.TextBox;
                    data_shared_program.memory_tabel[row_number * 6 + 3].memory_ = tempp.Text;
                    if (data_shared_program.memory_tabel[row_number * 6 + 3].chek_valid_range(tempp.Text))
                    {
                        tempp.Foreground = Brushes.Black;
                        declration.Content = tempp.Text;
                    }
                    else
                    {
                        tempp.Foreground = Brushes.Red;
                        declration.Content = "";
                    }

                    tempp = row_canvas.Children[5] as System.Windows.Controls.TextBox;
                    data_shared_program.memory_tabel[row_number * 6 + 4].memory_ = tempp.Text;
                    if (data_shared_program.memory_tabel[row_number * 6 + 4].chek_valid_range(tempp.Text))
                    {
                        tempp.Foreground = Brushes.Black;
                        start_frq.Content = tempp.Text;
                    }
                    else
                    {
                        tempp.Foreground = Brushes.Red;
                        start_frq.Content = "";
                    }

                    tempp = row_canvas.Children[6] as System.Windows.Controls.TextBox;
                    data_shared_program.memory_tabel[row_number * 6 + 5].memory_ = tempp.Text;
                    if (data_shared_program.memory_tabel[row_number * 6 + 5].chek_valid_range(tempp.Text))
                    {
                        tempp.Foreground = Brushes.Black;
                        stop_frq.Content = tempp.Text;
                    }
                    else
                    {
                        tempp.Foreground = Brushes.Red;
                        stop_frq.Content = "";
                    }
                }
            }
        }

        /// <summary>
        /// Reloads the table for the last selected cell on the current page. Unlike
        /// open_tabel_windows it applies no parent offsets, so both the copy and the stored
        /// location refer to the selected cell itself, and it changes neither the window height nor
        /// pls_canvase. Element numbers other than 220, 221 and 241 leave the list box empty.
        /// </summary>
        private void open_windows_table(object sender, System.Windows.Input.MouseEventArgs e)
        {
            int cell_location_cn = proj_data.pages_project[proj_data.page_selected].cells_selected.Count - 1;
            int column_select = proj_data.pages_project[proj_data.page_selected].cells_selected[cell_location_cn].column_select;
            int row_select = proj_data.pages_project[proj_data.page_selected].cells_selected[cell_location_cn].row_select;

            Cell temp_cell1 = proj_data.pages_project[proj_data.page_selected].rows_page[row_select].elements_row[column_select];
            // cell_comper must be replaced before any row is built, since the row builders take
            // the layout from it.
            data_shared_program.cell_comper = (Cell)temp_cell1.DeepCopy();

            row_column_number ptable = new row_column_number();
            ptable.page_select = proj_data.page_selected;
            ptable.row_select = row_select;
            ptable.column_select = column_select;
            data_shared_program.row_numbernumber_ = ptable;

            // memory_tabel is refilled from the selected cell's tabel, dropping any unsaved edits
            // of the table shown before.
            data_shared_program.memory_tabel.Clear();
            int number_of_row = 0;
            while (number_of_row < temp_cell1.tabel.Count)
            {
                Memory temp_memory = new Memory();
                temp_memory = temp_cell1.tabel[number_of_row].DeepCopy();
                data_shared_program.memory_tabel.Add(temp_memory);
                number_of_row++;
            }

            listbox_tabel.Items.Clear();

            // Five-value rows, with the header as item 0 and Count / 5 data rows after it.
            if (temp_cell1.element_number == 220 | temp_cell1.element_number == 221)
            {
                listbox_tabel.Items.Add(canvase_tabel_firist_row());
                int number_row_tabel = 0;
                while (number_row_tabel < data_shared_program.memory_tabel.Count / 5)
                {
                    listbox_tabel.Items.Add(canvase_tabel_genrate(number_row_tabel));
                    number_row_tabel++;
                }
                canvase_tabel.Visibility = System.Windows.Visibility.Visible;
                return;
            }

            // Six-value rows, Count / 6 of them after the header.
            if (temp_cell1.element_number == 241)
            {
                listbox_tabel.Items.Add(canvase_tabel_firist_row());
                int hg = 0;
                while (hg < data_shared_program.memory_tabel.Count / 6)
                {
                    listbox_tabel.Items.Add(canvase_tabel_genrate(hg));
                    hg++;
                }
                canvase_tabel.Visibility = System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// The table is built only once the window's controls exist; proj_data has to be set by
        /// this point.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            open_tabel_windows();
        }

        /// <summary>
        /// Closing does nothing more. memory_tabel is not cleared, and a cell's tabel is written
        /// only by the save branches of the button handler.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
        }
    }
}
