/*
 * Builds the parameter-editing window for the element whose cell was selected last on the current
 * page. The code resolves that cell to the element's main cell, shows the element name and stores
 * the element in the shared cell_selected field. It goes further only when element_number is above
 * 1 and Type_element is 2, 3 or 4. In that case it clones the template register row once for each
 * memory entry after the first, fills each row's text box from memory, and for certain element
 * numbers swaps text boxes for combo boxes filled by fun_tools.list_st_memory_fun_combobox. Some
 * elements also get a row with a table button, and the window height is summed from the rows
 * before set_posation places the window next to the cell.
 */
using System.Collections.Generic;


using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;




namespace Privitia
{
    /// <summary>
    /// Логика взаимодействия для input_value_element.xaml
    /// </summary>
    public partial class input_value_element : Window
    {
        #region Open_window_function_parametr

        /// <summary>
        /// Rows of input_windows_function_stak_reg are Canvases whose children are the label at 0,
        /// the text box at 1 and the description button at 2. Every later step finds controls by
        /// these positions. The code treats child 0 as the template row that holds
        /// input_windows_function_label and input_register_textbox. Rows are only appended here and
        /// never removed, so the indexes below hold only if the stack starts with that single
        /// template row.
        /// </summary>
        public void open_window_function_parametr()
        {

            // Index of the most recently added entry in cells_selected. With an empty list it
            // becomes -1 and the lookup below throws, so at least one cell must be selected before
            // this method is called.
            int index3_proj_cell;

            // Example: with three selected cells, Count is 3 and the index is 2, so the cell
            // picked last decides which element is edited.
            index3_proj_cell = proj_data.pages_project[proj_data.page_selected].cells_selected.Count - 1;

            // выбранная ячейка
            int cell_column = proj_data.pages_project[proj_data.page_selected].cells_selected[index3_proj_cell].column_select;
            // Column and row are the picked cell's position in the page grid, used as indexes into
            // rows_page and elements_row.
            int cell_row = proj_data.pages_project[proj_data.page_selected].cells_selected[index3_proj_cell].row_select;

            // An element can cover several grid cells, and the cell found here may be any of them.
            // Its cell_parent_column and cell_parent_row hold its offset from the element's main
            // cell.
            Cell Element_select = proj_data.pages_project[proj_data.page_selected].rows_page[cell_row].elements_row[cell_column];

            // переход к главной ячейке элемента
            cell_column -= Element_select.cell_parent_column;
            // Subtracting the offsets moves to the main cell. For example, a cell at column 5, row
            // 3 with offsets 2 and 1 resolves to column 3, row 2. These corrected coordinates are
            // also what set_posation receives at the end.
            cell_row -= Element_select.cell_parent_row;

            // The element is reloaded from the main cell, so its name, memory, type and element
            // number come from the cell that owns the element rather than from a part cell.
            Element_select = proj_data.pages_project[proj_data.page_selected].rows_page[cell_row].elements_row[cell_column];

            // назвние элемента
            input_windows_function_element_name.Content = Element_select.element_name;

            // задание текущий элемент -  выбранным ячейкам
            cell_selected = Element_select;

            // Running window height, starting at 70. Each cloned row and the table row add their
            // canvas height, and 60 is added when the height is set. Example: four memory entries
            // with 30-unit rows give 70 + 3 × 30 = 160, and the window becomes 220 high.
            int open_windows = 70;

            // The name label and cell_selected are set before this check, so an element that
            // cannot be edited still becomes the current one. Editing continues only when
            // element_number is above 1 and Type_element is 2, 3 or 4. Element number 0 or 1, or
            // any other type, leaves here.
            if (Element_select.element_number <= 1 ||
                !(Element_select.Type_element == 3 || Element_select.Type_element == 2 || Element_select.Type_element == 4))
            {
                // Returning here also skips the height and position updates at the end, so the
                // window keeps its previous size and place.
                return;
            }

            // Number of memory entries. Each entry gets one row: entry 0 reuses the template row
            // and the others are cloned below. With zero entries, no row is filled and the
            // template row shows whatever it already held.
            int memory_lenght = Element_select.memory.Count;

            // значение памяти 0
            if (memory_lenght > 0)
            {
                // Entry 0 only needs its caption put on the existing template label. Its text box
                // is filled by the loop further down, together with the cloned rows.
                input_windows_function_label.Content = Element_select.memory[0].Sticker_memory;
            }

            // строки для остальных значений памяти
            for (int for_int = 1; for_int < memory_lenght; for_int++)
            {
                // One canvas is built per memory entry from index 1 upward. With zero or one entry
                // the loop body never runs and the stack keeps only the template row.
                Canvas Canvase = new Canvas();

                // Each row is made from copies of the three template controls produced by
                // fun_tools.copy_control. The as-casts expect a Label, a TextBox and a Button back
                // in that order.
                Label function_Content = fun_tools.copy_control(input_windows_function_label) as Label;
                TextBox function_Content1 = fun_tools.copy_control(input_register_textbox) as TextBox;
                Button function_Content2 = fun_tools.copy_control(input_register_open_lebel_description_button) as Button;

                // The cloned text box is wired to the same PreviewKeyDown handler as the template
                // field, so keys behave alike in every row.
                function_Content1.PreviewKeyDown += new KeyEventHandler(Input_register_textbox_PreviewKeyDown);
                // Tooltip built by fun_tools.get_Tooltip from this memory entry and the element.
                // The fill loop below sets it again for every row, including row 0.
                function_Content1.ToolTip = fun_tools.get_Tooltip(Element_select.memory[for_int], Element_select);

                // Each row's caption is the Sticker_memory of its own memory entry, in the same
                // way the template label received entry 0's caption.
                function_Content.Content = Element_select.memory[for_int].Sticker_memory;

                // The order of these adds fixes the child positions: label at 0, text box at 1,
                // button at 2. The fill loop and every combo box branch below depend on this
                // order.
                Canvase.Children.Add(function_Content);
                Canvase.Children.Add(function_Content1);
                Canvase.Children.Add(function_Content2);

                // The row canvas's Uid holds its memory index as text, so "1", "2" and so on tie
                // each cloned row to memory[1], memory[2] and so on. The template row is not given
                // a Uid here.
                Canvase.Uid = for_int.ToString();
                // Row height copies the template row's rendered ActualHeight. WPF reports 0 for an
                // element that has not been laid out yet, so the window must already be measured
                // and arranged. Otherwise the clones get zero height and add nothing to
                // open_windows.
                Canvase.Height = canvase_input_register.ActualHeight;

                // Rows are appended after the template row, so a row's position in the stack
                // equals its memory index. For example, stack child 2 is the row for memory[2].
                input_windows_function_stak_reg.Children.Add(Canvase);

                // Each extra row adds its height to the window height. The int cast drops any
                // fraction, so a 28.6 high row adds 28.
                open_windows += (int)Canvase.Height;
            }

            // заполнение полей значениями памяти
            for (int for_int = 0; for_int < memory_lenght; for_int++)
            {
                // Child for_int of the stack is the row for memory[for_int]: index 0 is the
                // template row and higher indexes are the clones just added. The as-casts rely on
                // the label, text box and button order built above.
                Canvas Canvase = input_windows_function_stak_reg.Children[for_int] as Canvas;
                TextBox function_Content1 = Canvase.Children[1] as TextBox;

                // memory_ is shown as raw text. For element numbers that get a combo box, the text
                // box filled here is swapped out afterwards, and the box's selected entry comes
                // from the same memory_ value.
                function_Content1.Text = Element_select.memory[for_int].memory_;
                // Setting the tooltip here covers entry 0, which the cloning loop did not reach.
                function_Content1.ToolTip = fun_tools.get_Tooltip(Element_select.memory[for_int], Element_select);
            }

            // комбинированные списки вместо полей ввода
            int element_number = Element_select.element_number;

            // The branches below replace the text box of chosen rows with a combo box for certain
            // element numbers. Each branch fixes which memory entries, and so which stack rows,
            // get one. Rows and memory are indexed directly, so the element must have at least
            // that many memory entries; a branch that touches index 3 needs four.
            if (element_number == 29 || element_number == 30)
            {
                // Branch for 29 and 30: memory entry 0 in row 0 becomes a combo box.
                ComboBox function_Content2 = new ComboBox();
                // The name is a resource string followed by the element number; for element 29 it
                // is that prefix plus "29". A second box in the same branch appends another
                // resource string after the number.
                function_Content2.Name = (string)GetResource(7816) + element_number.ToString();

                // The last argument is the memory index whose choices are listed. Each
                // string_lenght_2 carries a display Text and a stic value that is compared with
                // memory_ further down.
                List<string_lenght_2> list = fun_tools.list_st_memory_fun_combobox(Element_select.memory, element_number, 0);

                // One ComboBoxItem is added per list entry in list order, so item i and list[i]
                // describe the same choice.
                for (int for_int = 0; for_int < list.Count; for_int++)
                {
                    ComboBoxItem new_item = new ComboBoxItem();
                    new_item.Content = list[for_int].Text;
                    function_Content2.Items.Add(new_item);
                }

                // Row 0 of the stack, the template row, because this branch edits memory entry 0.
                Canvas Canvase = input_windows_function_stak_reg.Children[0] as Canvas;
                TextBox function_Content1 = Canvase.Children[1] as TextBox;

                // The combo box takes the text box's Canvas.Left and Canvas.Top, so it sits
                // exactly where the text box was.
                Canvas.SetLeft(function_Content2, Canvas.GetLeft(function_Content1));
                Canvas.SetTop(function_Content2, Canvas.GetTop(function_Content1));

                // The row's button is read before the removals below, so its width is still
                // available for sizing the box.
                Button function_Content3 = Canvase.Children[2] as Button;

                // The width spans the text box plus the button plus 5. For example, 120 + 25 + 5
                // gives 150, so the box covers the strip where both controls were. Both
                // ActualWidth values are 0 if the row has not been laid out.
                function_Content2.Width = function_Content1.ActualWidth + function_Content3.ActualWidth + 5;
                // The height matches the text box it replaces, so the row canvas height used in
                // open_windows still fits.
                function_Content2.Height = function_Content1.ActualHeight;

                // поле ввода и кнопка заменяются списком
                Canvase.Children.RemoveAt(1);
                // Removing index 1 twice deletes the text box first and then the button, which
                // moved down to index 1 after the first removal. The label at index 0 stays.
                Canvase.Children.RemoveAt(1);

                // Starts at the first item, so the box shows a choice even when no stic equals the
                // stored value.
                function_Content2.SelectedIndex = 0;
                // Same PreviewKeyDown handler as the text boxes, so keys act on the combo box as
                // they did on the field it replaces.
                function_Content2.PreviewKeyDown += new KeyEventHandler(Input_register_textbox_PreviewKeyDown);

                // выбор значения из памяти 0
                for (int for_int = 0; for_int < function_Content2.Items.Count; for_int++)
                {
                    // Picks the first list entry whose stic equals memory[0].memory_ by string
                    // equality. If two entries match, the earlier one wins; if none matches, index
                    // 0 stays. The loop is bounded by Items.Count but indexes list, which works
                    // because both hold one entry per choice.
                    if (list[for_int].stic == Element_select.memory[0].memory_)
                    {
                        function_Content2.SelectedIndex = for_int;
                        break;
                    }
                }

                // The tooltip repeats the selected item's text. The Items lookup needs
                // SelectedIndex to point at a real item, so the choice list must not be empty.
                function_Content2.ToolTip = (function_Content2.Items[function_Content2.SelectedIndex] as ComboBoxItem).Content;
                // The handler is attached only after the initial selection is made, so setting the
                // stored value does not raise combobox_function_SelectionChanged.
                function_Content2.SelectionChanged += new SelectionChangedEventHandler(combobox_function_SelectionChanged);

                // Inserted at index 1, where the text box was. Code that later reads Children[1]
                // of this row gets a ComboBox, and an as TextBox cast there gives null.
                Canvase.Children.Insert(1, function_Content2);

                // Keyboard focus moves to this box. Only some branches call Focus; the others
                // leave focus where it was.
                function_Content2.Focus();
            }
            else if (element_number == 40 || element_number == 41)
            {
                // Branch for 40 and 41: memory entry 2 in the third row becomes a combo box.
                ComboBox function_Content2 = new ComboBox();
                function_Content2.Name = (string)GetResource(7816) + element_number.ToString();

                List<string_lenght_2> list = fun_tools.list_st_memory_fun_combobox(Element_select.memory, element_number, 0);

                for (int for_int = 0; for_int < list.Count; for_int++)
                {
                    ComboBoxItem new_item = new ComboBoxItem();
                    new_item.Content = list[for_int].Text;
                    function_Content2.Items.Add(new_item);
                }

                // Row 2 of the stack matches memory[2], which is used for the selection below, so
                // the element needs at least three memory entries.
                Canvas Canvase = input_windows_function_stak_reg.Children[2] as Canvas;
                TextBox function_Content1 = Canvase.Children[1] as TextBox;

                Canvas.SetLeft(function_Content2, Canvas.GetLeft(function_Content1));
                Canvas.SetTop(function_Content2, Canvas.GetTop(function_Content1));

                // The width is the text box alone, without the button. Both controls are still
                // removed, so the strip where the button was stays empty.
                function_Content2.Width = function_Content1.ActualWidth;
                function_Content2.Height = function_Content1.ActualHeight;

                Canvase.Children.RemoveAt(1);
                Canvase.Children.RemoveAt(1);

                function_Content2.SelectedIndex = 0;
                function_Content2.PreviewKeyDown += new KeyEventHandler(Input_register_textbox_PreviewKeyDown);

                // выбор значения из памяти 2
                for (int for_int = 0; for_int < function_Content2.Items.Count; for_int++)
                {
                    // The stored value is read from memory[2], the entry this row shows.
                    if (list[for_int].stic == Element_select.memory[2].memory_)
                    {
                        function_Content2.SelectedIndex = for_int;
                        break;
                    }
                }

                function_Content2.ToolTip = (function_Content2.Items[function_Content2.SelectedIndex] as ComboBoxItem).Content;
                function_Content2.SelectionChanged += new SelectionChangedEventHandler(combobox_function_SelectionChanged);

                // This branch has no Focus call.
                Canvase.Children.Insert(1, function_Content2);
            }
            else if (element_number == 42 || element_number == 43)
            {
                // Branch for 42 and 43: memory entry 3 in the fourth row, laid out like the 40 and
                // 41 branch.
                ComboBox function_Content2 = new ComboBox();
                function_Content2.Name = (string)GetResource(7816) + element_number.ToString();

                List<string_lenght_2> list = fun_tools.list_st_memory_fun_combobox(Element_select.memory, element_number, 0);

                for (int for_int = 0; for_int < list.Count; for_int++)
                {
                    ComboBoxItem new_item = new ComboBoxItem();
                    new_item.Content = list[for_int].Text;
                    function_Content2.Items.Add(new_item);
                }

                // Row 3 requires at least four memory entries, since memory[3] is read below.
                Canvas Canvase = input_windows_function_stak_reg.Children[3] as Canvas;
                TextBox function_Content1 = Canvase.Children[1] as TextBox;

                Canvas.SetLeft(function_Content2, Canvas.GetLeft(function_Content1));
                Canvas.SetTop(function_Content2, Canvas.GetTop(function_Content1));

                // Width without the button, as in the 40 and 41 branch.
                function_Content2.Width = function_Content1.ActualWidth;
                function_Content2.Height = function_Content1.ActualHeight;

                Canvase.Children.RemoveAt(1);
                Canvase.Children.RemoveAt(1);

                function_Content2.SelectedIndex = 0;
                function_Content2.PreviewKeyDown += new KeyEventHandler(Input_register_textbox_PreviewKeyDown);

                // выбор значения из памяти 3
                for (int for_int = 0; for_int < function_Content2.Items.Count; for_int++)
                {
                    // Compared with memory[3], the value shown in this row.
                    if (list[for_int].stic == Element_select.memory[3].memory_)
                    {
                        function_Content2.SelectedIndex = for_int;
                        break;
                    }
                }

                function_Content2.ToolTip = (function_Content2.Items[function_Content2.SelectedIndex] as ComboBoxItem).Content;
                function_Content2.SelectionChanged += new SelectionChangedEventHandler(combobox_function_SelectionChanged);

                Canvase.Children.Insert(1, function_Content2);
            }
            else if (element_number == 44 || element_number == 45 || element_number == 46)
            {
                // Branch for 44, 45 and 46: the same steps as the 29 and 30 branch, on row 0 with
                // the width that includes the button, and with focus.
                ComboBox function_Content2 = new ComboBox();
                function_Content2.Name = (string)GetResource(7816) + element_number.ToString();

                List<string_lenght_2> list = fun_tools.list_st_memory_fun_combobox(Element_select.memory, element_number, 0);

                for (int for_int = 0; for_int < list.Count; for_int++)
                {
                    ComboBoxItem new_item = new ComboBoxItem();
                    new_item.Content = list[for_int].Text;
                    function_Content2.Items.Add(new_item);
                }

                Canvas Canvase = input_windows_function_stak_reg.Children[0] as Canvas;
                TextBox function_Content1 = Canvase.Children[1] as TextBox;

                Canvas.SetLeft(function_Content2, Canvas.GetLeft(function_Content1));
                Canvas.SetTop(function_Content2, Canvas.GetTop(function_Content1));

                Button function_Content3 = Canvase.Children[2] as Button;

                function_Content2.Width = function_Content1.ActualWidth + function_Content3.ActualWidth + 5;
                function_Content2.Height = function_Content1.ActualHeight;

                Canvase.Children.RemoveAt(1);
                Canvase.Children.RemoveAt(1);

                function_Content2.SelectedIndex = 0;
                function_Content2.PreviewKeyDown += new KeyEventHandler(Input_register_textbox_PreviewKeyDown);

                for (int for_int = 0; for_int < function_Content2.Items.Count; for_int++)
                {
                    // As in the other row-0 branches, the stored value comes from memory[0].
                    if (list[for_int].stic == Element_select.memory[0].memory_)
                    {
                        function_Content2.SelectedIndex = for_int;
                        break;
                    }
                }

                function_Content2.ToolTip = (function_Content2.Items[function_Content2.SelectedIndex] as ComboBoxItem).Content;
                function_Content2.SelectionChanged += new SelectionChangedEventHandler(combobox_function_SelectionChanged);

                Canvase.Children.Insert(1, function_Content2);

                function_Content2.Focus();
            }
            else if (element_number >= 220 && element_number <= 225)
            {
                // Branch for element numbers 220 to 225 inclusive: row 0 gets a focused box with
                // the width that includes the button. 220 and 221 also receive the table row that
                // is added after all branches.
                ComboBox function_Content2 = new ComboBox();
                function_Content2.Name = (string)GetResource(7816) + element_number.ToString();

                List<string_lenght_2> list = fun_tools.list_st_memory_fun_combobox(Element_select.memory, element_number, 0);

                for (int for_int = 0; for_int < list.Count; for_int++)
                {
                    ComboBoxItem new_item = new ComboBoxItem();
                    new_item.Content = list[for_int].Text;
                    function_Content2.Items.Add(new_item);
                }

                Canvas Canvase = input_windows_function_stak_reg.Children[0] as Canvas;
                TextBox function_Content1 = Canvase.Children[1] as TextBox;

                Canvas.SetLeft(function_Content2, Canvas.GetLeft(function_Content1));
                Canvas.SetTop(function_Content2, Canvas.GetTop(function_Content1));

                Button function_Content3 = Canvase.Children[2] as Button;

                // The width example from the 29 and 30 branch holds here too: text box plus button
                // plus 5.
                function_Content2.Width = function_Content1.ActualWidth + function_Content3.ActualWidth + 5;
                function_Content2.Height = function_Content1.ActualHeight;

                Canvase.Children.RemoveAt(1);
                Canvase.Children.RemoveAt(1);

                function_Content2.SelectedIndex = 0;
                function_Content2.PreviewKeyDown += new KeyEventHandler(Input_register_textbox_PreviewKeyDown);

                for (int for_int = 0; for_int < function_Content2.Items.Count; for_int++)
                {
                    if (list[for_int].stic == Element_select.memory[0].memory_)
                    {
                        function_Content2.SelectedIndex = for_int;
                        break;
                    }
                }

                function_Content2.ToolTip = (function_Content2.Items[function_Content2.SelectedIndex] as ComboBoxItem).Content;
                function_Content2.SelectionChanged += new SelectionChangedEventHandler(combobox_function_SelectionChanged);

                Canvase.Children.Insert(1, function_Content2);

                // Focus goes to the row-0 box, as in the 29 and 30 and the 44 to 46 branches.
                function_Content2.Focus();
            }
            else if (element_number == 207)
            {
                // Branch for 207: rows 1 and 2 get boxes while row 0 keeps its text box.
                // width_button is read from row 1 and reused for row 2's width, because row 2's
                // own button is not measured.
                Button width_button;

                // значение памяти 1
                {
                    ComboBox function_Content2 = new ComboBox();
                    function_Content2.Name = (string)GetResource(7816) + element_number.ToString();

                    // Choices for memory index 1, matching row 1.
                    List<string_lenght_2> list = fun_tools.list_st_memory_fun_combobox(Element_select.memory, element_number, 1);

                    for (int for_int = 0; for_int < list.Count; for_int++)
                    {
                        ComboBoxItem new_item = new ComboBoxItem();
                        new_item.Content = list[for_int].Text;
                        function_Content2.Items.Add(new_item);
                    }

                    Canvas Canvase = input_windows_function_stak_reg.Children[1] as Canvas;
                    TextBox function_Content1 = Canvase.Children[1] as TextBox;

                    Canvas.SetLeft(function_Content2, Canvas.GetLeft(function_Content1));
                    Canvas.SetTop(function_Content2, Canvas.GetTop(function_Content1));

                    // Row 1's button, kept in width_button for sizing both boxes of this branch.
                    width_button = Canvase.Children[2] as Button;

                    function_Content2.Width = function_Content1.ActualWidth + width_button.ActualWidth + 5;
                    function_Content2.Height = function_Content1.ActualHeight;

                    Canvase.Children.RemoveAt(1);
                    Canvase.Children.RemoveAt(1);

                    function_Content2.SelectedIndex = 0;
                    function_Content2.PreviewKeyDown += new KeyEventHandler(Input_register_textbox_PreviewKeyDown);

                    for (int for_int = 0; for_int < function_Content2.Items.Count; for_int++)
                    {
                        if (list[for_int].stic == Element_select.memory[1].memory_)
                        {
                            function_Content2.SelectedIndex = for_int;
                            break;
                        }
                    }

                    function_Content2.ToolTip = (function_Content2.Items[function_Content2.SelectedIndex] as ComboBoxItem).Content;
                    function_Content2.SelectionChanged += new SelectionChangedEventHandler(combobox_function_SelectionChanged);

                    Canvase.Children.Insert(1, function_Content2);
                }

                // значение памяти 2
                {
                    ComboBox function_Content2 = new ComboBox();
                    // The second box's name has an extra resource string after the element number,
                    // so it differs from the first box's name.
                    function_Content2.Name = (string)GetResource(7816) + element_number.ToString() + (string)GetResource(7828);

                    // Choices for memory index 2, matching row 2.
                    List<string_lenght_2> list = fun_tools.list_st_memory_fun_combobox(Element_select.memory, element_number, 2);

                    for (int for_int = 0; for_int < list.Count; for_int++)
                    {
                        ComboBoxItem new_item = new ComboBoxItem();
                        new_item.Content = list[for_int].Text;
                        function_Content2.Items.Add(new_item);
                    }

                    Canvas Canvase = input_windows_function_stak_reg.Children[2] as Canvas;
                    TextBox function_Content1 = Canvase.Children[1] as TextBox;

                    Canvas.SetLeft(function_Content2, Canvas.GetLeft(function_Content1));
                    Canvas.SetTop(function_Content2, Canvas.GetTop(function_Content1));

                    // Uses row 1's button width. Row 2's button is removed below without being
                    // read.
                    function_Content2.Width = function_Content1.ActualWidth + width_button.ActualWidth + 5;
                    function_Content2.Height = function_Content1.ActualHeight;

                    Canvase.Children.RemoveAt(1);
                    Canvase.Children.RemoveAt(1);

                    function_Content2.SelectedIndex = 0;
                    function_Content2.PreviewKeyDown += new KeyEventHandler(Input_register_textbox_PreviewKeyDown);

                    for (int for_int = 0; for_int < function_Content2.Items.Count; for_int++)
                    {
                        // Selection is matched against memory[2], the entry of row 2.
                        if (list[for_int].stic == Element_select.memory[2].memory_)
                        {
                            function_Content2.SelectedIndex = for_int;
                            break;
                        }
                    }

                    function_Content2.ToolTip = (function_Content2.Items[function_Content2.SelectedIndex] as ComboBoxItem).Content;
                    function_Content2.SelectionChanged += new SelectionChangedEventHandler(combobox_function_SelectionChanged);

                    Canvase.Children.Insert(1, function_Content2);
                }
            }
            else if (element_number == 208)
            {
                // Branch for 208: rows 0 and 1 become boxes, both sized with row 0's button width.
                // No box here calls Focus.
                Button width_button;

                // значение памяти 0
                {
                    ComboBox function_Content2 = new ComboBox();
                    function_Content2.Name = (string)GetResource(7816) + element_number.ToString();

                    List<string_lenght_2> list = fun_tools.list_st_memory_fun_combobox(Element_select.memory, element_number, 0);

                    for (int for_int = 0; for_int < list.Count; for_int++)
                    {
                        ComboBoxItem new_item = new ComboBoxItem();
                        new_item.Content = list[for_int].Text;
                        function_Content2.Items.Add(new_item);
                    }

                    Canvas Canvase = input_windows_function_stak_reg.Children[0] as Canvas;
                    TextBox function_Content1 = Canvase.Children[1] as TextBox;

                    Canvas.SetLeft(function_Content2, Canvas.GetLeft(function_Content1));
                    Canvas.SetTop(function_Content2, Canvas.GetTop(function_Content1));

                    // Row 0's button width, reused for the row-1 box below.
                    width_button = Canvase.Children[2] as Button;

                    function_Content2.Width = function_Content1.ActualWidth + width_button.ActualWidth + 5;
                    function_Content2.Height = function_Content1.ActualHeight;

                    Canvase.Children.RemoveAt(1);
                    Canvase.Children.RemoveAt(1);

                    function_Content2.SelectedIndex = 0;
                    function_Content2.PreviewKeyDown += new KeyEventHandler(Input_register_textbox_PreviewKeyDown);

                    for (int for_int = 0; for_int < function_Content2.Items.Count; for_int++)
                    {
                        if (list[for_int].stic == Element_select.memory[0].memory_)
                        {
                            function_Content2.SelectedIndex = for_int;
                            break;
                        }
                    }

                    function_Content2.ToolTip = (function_Content2.Items[function_Content2.SelectedIndex] as ComboBoxItem).Content;
                    function_Content2.SelectionChanged += new SelectionChangedEventHandler(combobox_function_SelectionChanged);

                    Canvase.Children.Insert(1, function_Content2);
                }

                // значение памяти 1
                {
                    ComboBox function_Content2 = new ComboBox();
                    function_Content2.Name = (string)GetResource(7816) + element_number.ToString() + (string)GetResource(7828);

                    List<string_lenght_2> list = fun_tools.list_st_memory_fun_combobox(Element_select.memory, element_number, 1);

                    for (int for_int = 0; for_int < list.Count; for_int++)
                    {
                        ComboBoxItem new_item = new ComboBoxItem();
                        new_item.Content = list[for_int].Text;
                        function_Content2.Items.Add(new_item);
                    }

                    Canvas Canvase = input_windows_function_stak_reg.Children[1] as Canvas;
                    TextBox function_Content1 = Canvase.Children[1] as TextBox;

                    Canvas.SetLeft(function_Content2, Canvas.GetLeft(function_Content1));
                    Canvas.SetTop(function_Content2, Canvas.GetTop(function_Content1));

                    // Row 1 takes row 0's button width rather than its own.
                    function_Content2.Width = function_Content1.ActualWidth + width_button.ActualWidth + 5;
                    function_Content2.Height = function_Content1.ActualHeight;

                    Canvase.Children.RemoveAt(1);
                    Canvase.Children.RemoveAt(1);

                    function_Content2.SelectedIndex = 0;
                    function_Content2.PreviewKeyDown += new KeyEventHandler(Input_register_textbox_PreviewKeyDown);

                    for (int for_int = 0; for_int < function_Content2.Items.Count; for_int++)
                    {
                        // The stored value for this row is memory[1].
                        if (list[for_int].stic == Element_select.memory[1].memory_)
                        {
                            function_Content2.SelectedIndex = for_int;
                            break;
                        }
                    }

                    function_Content2.ToolTip = (function_Content2.Items[function_Content2.SelectedIndex] as ComboBoxItem).Content;
                    function_Content2.SelectionChanged += new SelectionChangedEventHandler(combobox_function_SelectionChanged);

                    Canvase.Children.Insert(1, function_Content2);
                }
            }
            else if (element_number == 241 || element_number == 242 || element_number == 243)
            {
                // Branch for 241, 242 and 243: the same steps as the 208 branch, on rows 0 and 1.
                // 241 also receives the table row afterwards.
                Button width_button;

                // значение памяти 0
                {
                    ComboBox function_Content2 = new ComboBox();
                    function_Content2.Name = (string)GetResource(7816) + element_number.ToString();

                    List<string_lenght_2> list = fun_tools.list_st_memory_fun_combobox(Element_select.memory, element_number, 0);

                    for (int for_int = 0; for_int < list.Count; for_int++)
                    {
                        ComboBoxItem new_item = new ComboBoxItem();
                        new_item.Content = list[for_int].Text;
                        function_Content2.Items.Add(new_item);
                    }

                    Canvas Canvase = input_windows_function_stak_reg.Children[0] as Canvas;
                    TextBox function_Content1 = Canvase.Children[1] as TextBox;

                    Canvas.SetLeft(function_Content2, Canvas.GetLeft(function_Content1));
                    Canvas.SetTop(function_Content2, Canvas.GetTop(function_Content1));

                    width_button = Canvase.Children[2] as Button;

                    function_Content2.Width = function_Content1.ActualWidth + width_button.ActualWidth + 5;
                    function_Content2.Height = function_Content1.ActualHeight;

                    Canvase.Children.RemoveAt(1);
                    Canvase.Children.RemoveAt(1);

                    function_Content2.SelectedIndex = 0;
                    function_Content2.PreviewKeyDown += new KeyEventHandler(Input_register_textbox_PreviewKeyDown);

                    for (int for_int = 0; for_int < function_Content2.Items.Count; for_int++)
                    {
                        if (list[for_int].stic == Element_select.memory[0].memory_)
                        {
                            function_Content2.SelectedIndex = for_int;
                            break;
                        }
                    }

                    function_Content2.ToolTip = (function_Content2.Items[function_Content2.SelectedIndex] as ComboBoxItem).Content;
                    function_Content2.SelectionChanged += new SelectionChangedEventHandler(combobox_function_SelectionChanged);

                    Canvase.Children.Insert(1, function_Content2);
                }

                // значение памяти 1
                {
                    ComboBox function_Content2 = new ComboBox();
                    function_Content2.Name = (string)GetResource(7816) + element_number.ToString() + (string)GetResource(7828);

                    List<string_lenght_2> list = fun_tools.list_st_memory_fun_combobox(Element_select.memory, element_number, 1);

                    for (int for_int = 0; for_int < list.Count; for_int++)
                    {
                        ComboBoxItem new_item = new ComboBoxItem();
                        new_item.Content = list[for_int].Text;
                        function_Content2.Items.Add(new_item);
                    }

                    Canvas Canvase = input_windows_function_stak_reg.Children[1] as Canvas;
                    TextBox function_Content1 = Canvase.Children[1] as TextBox;

                    Canvas.SetLeft(function_Content2, Canvas.GetLeft(function_Content1));
                    Canvas.SetTop(function_Content2, Canvas.GetTop(function_Content1));

                    // Row 1 reuses the button width measured on row 0.
                    function_Content2.Width = function_Content1.ActualWidth + width_button.ActualWidth + 5;
                    function_Content2.Height = function_Content1.ActualHeight;

                    Canvase.Children.RemoveAt(1);
                    Canvase.Children.RemoveAt(1);

                    function_Content2.SelectedIndex = 0;
                    function_Content2.PreviewKeyDown += new KeyEventHandler(Input_register_textbox_PreviewKeyDown);

                    for (int for_int = 0; for_int < function_Content2.Items.Count; for_int++)
                    {
                        if (list[for_int].stic == Element_select.memory[1].memory_)
                        {
                            function_Content2.SelectedIndex = for_int;
                            break;
                        }
                    }

                    function_Content2.ToolTip = (function_Content2.Items[function_Content2.SelectedIndex] as ComboBoxItem).Content;
                    function_Content2.SelectionChanged += new SelectionChangedEventHandler(combobox_function_SelectionChanged);

                    Canvase.Children.Insert(1, function_Content2);
                }
            }
            else if (element_number == 244)
            {
                // Branch for 244: row 0 only, with the width taken from the text box alone and no
                // Focus call.
                ComboBox function_Content2 = new ComboBox();
                function_Content2.Name = (string)GetResource(7816) + element_number.ToString();

                List<string_lenght_2> list = fun_tools.list_st_memory_fun_combobox(Element_select.memory, element_number, 0);

                for (int for_int = 0; for_int < list.Count; for_int++)
                {
                    ComboBoxItem new_item = new ComboBoxItem();
                    new_item.Content = list[for_int].Text;
                    function_Content2.Items.Add(new_item);
                }

                Canvas Canvase = input_windows_function_stak_reg.Children[0] as Canvas;
                TextBox function_Content1 = Canvase.Children[1] as TextBox;

                Canvas.SetLeft(function_Content2, Canvas.GetLeft(function_Content1));
                Canvas.SetTop(function_Content2, Canvas.GetTop(function_Content1));

                // Without the button width, so the box is narrower than in the other row-0
                // branches.
                function_Content2.Width = function_Content1.ActualWidth;
                function_Content2.Height = function_Content1.ActualHeight;

                Canvase.Children.RemoveAt(1);
                Canvase.Children.RemoveAt(1);

                function_Content2.SelectedIndex = 0;
                function_Content2.PreviewKeyDown += new KeyEventHandler(Input_register_textbox_PreviewKeyDown);

                for (int for_int = 0; for_int < function_Content2.Items.Count; for_int++)
                {
                    if (list[for_int].stic == Element_select.memory[0].memory_)
                    {
                        function_Content2.SelectedIndex = for_int;
                        break;
                    }
                }

                function_Content2.ToolTip = (function_Content2.Items[function_Content2.SelectedIndex] as ComboBoxItem).Content;
                function_Content2.SelectionChanged += new SelectionChangedEventHandler(combobox_function_SelectionChanged);

                Canvase.Children.Insert(1, function_Content2);
            }
            else if (element_number == 245)
            {
                // Branch for 245: rows 0 and 1, handled the same way as the 208 branch.
                Button width_button;

                // значение памяти 0
                {
                    ComboBox function_Content2 = new ComboBox();
                    function_Content2.Name = (string)GetResource(7816) + element_number.ToString();

                    List<string_lenght_2> list = fun_tools.list_st_memory_fun_combobox(Element_select.memory, element_number, 0);

                    for (int for_int = 0; for_int < list.Count; for_int++)
                    {
                        ComboBoxItem new_item = new ComboBoxItem();
                        new_item.Content = list[for_int].Text;
                        function_Content2.Items.Add(new_item);
                    }

                    Canvas Canvase = input_windows_function_stak_reg.Children[0] as Canvas;
                    TextBox function_Content1 = Canvase.Children[1] as TextBox;

                    Canvas.SetLeft(function_Content2, Canvas.GetLeft(function_Content1));
                    Canvas.SetTop(function_Content2, Canvas.GetTop(function_Content1));

                    width_button = Canvase.Children[2] as Button;

                    function_Content2.Width = function_Content1.ActualWidth + width_button.ActualWidth + 5;
                    function_Content2.Height = function_Content1.ActualHeight;

                    Canvase.Children.RemoveAt(1);
                    Canvase.Children.RemoveAt(1);

                    function_Content2.SelectedIndex = 0;
                    function_Content2.PreviewKeyDown += new KeyEventHandler(Input_register_textbox_PreviewKeyDown);

                    for (int for_int = 0; for_int < function_Content2.Items.Count; for_int++)
                    {
                        if (list[for_int].stic == Element_select.memory[0].memory_)
                        {
                            function_Content2.SelectedIndex = for_int;
                            break;
                        }
                    }

                    function_Content2.ToolTip = (function_Content2.Items[function_Content2.SelectedIndex] as ComboBoxItem).Content;
                    function_Content2.SelectionChanged += new SelectionChangedEventHandler(combobox_function_SelectionChanged);

                    Canvase.Children.Insert(1, function_Content2);
                }

                // значение памяти 1
                {
                    ComboBox function_Content2 = new ComboBox();
                    function_Content2.Name = (string)GetResource(7816) + element_number.ToString() + (string)GetResource(7828);

                    List<string_lenght_2> list = fun_tools.list_st_memory_fun_combobox(Element_select.memory, element_number, 1);

                    for (int for_int = 0; for_int < list.Count; for_int++)
                    {
                        ComboBoxItem new_item = new ComboBoxItem();
                        new_item.Content = list[for_int].Text;
                        function_Content2.Items.Add(new_item);
                    }

                    Canvas Canvase = input_windows_function_stak_reg.Children[1] as Canvas;
                    TextBox function_Content1 = Canvase.Children[1] as TextBox;

                    Canvas.SetLeft(function_Content2, Canvas.GetLeft(function_Content1));
                    Canvas.SetTop(function_Content2, Canvas.GetTop(function_Content1));

                    // Row 1 is again sized with row 0's button width.
                    function_Content2.Width = function_Content1.ActualWidth + width_button.ActualWidth + 5;
                    function_Content2.Height = function_Content1.ActualHeight;

                    Canvase.Children.RemoveAt(1);
                    Canvase.Children.RemoveAt(1);

                    function_Content2.SelectedIndex = 0;
                    function_Content2.PreviewKeyDown += new KeyEventHandler(Input_register_textbox_PreviewKeyDown);

                    for (int for_int = 0; for_int < function_Content2.Items.Count; for_int++)
                    {
                        if (list[for_int].stic == Element_select.memory[1].memory_)
                        {
                            function_Content2.SelectedIndex = for_int;
                            break;
                        }
                    }

                    function_Content2.ToolTip = (function_Content2.Items[function_Content2.SelectedIndex] as ComboBoxItem).Content;
                    function_Content2.SelectionChanged += new SelectionChangedEventHandler(combobox_function_SelectionChanged);

                    Canvase.Children.Insert(1, function_Content2);
                }
            }
            // PWM 51
            else if (element_number == 51)
            {
                // Four boxes fill rows 0 to 3 from memory entries 0 to 3, so the element must have
                // at least four memory entries. Rows 1 and 2 measure their own buttons, and row 3
                // reuses width_button from row 0.
                Button width_button;

                // значение памяти 0
                {
                    ComboBox function_Content2 = new ComboBox();
                    function_Content2.Name = (string)GetResource(7816) + element_number.ToString();

                    List<string_lenght_2> list = fun_tools.list_st_memory_fun_combobox(Element_select.memory, element_number, 0);

                    for (int for_int = 0; for_int < list.Count; for_int++)
                    {
                        ComboBoxItem new_item = new ComboBoxItem();
                        new_item.Content = list[for_int].Text;
                        function_Content2.Items.Add(new_item);
                    }

                    Canvas Canvase = input_windows_function_stak_reg.Children[0] as Canvas;
                    TextBox function_Content1 = Canvase.Children[1] as TextBox;

                    Canvas.SetLeft(function_Content2, Canvas.GetLeft(function_Content1));
                    Canvas.SetTop(function_Content2, Canvas.GetTop(function_Content1));

                    // Row 0's button width, kept for the row-3 box at the end of this branch.
                    width_button = Canvase.Children[2] as Button;

                    function_Content2.Width = function_Content1.ActualWidth + width_button.ActualWidth + 5;
                    function_Content2.Height = function_Content1.ActualHeight;

                    Canvase.Children.RemoveAt(1);
                    Canvase.Children.RemoveAt(1);

                    function_Content2.SelectedIndex = 0;
                    function_Content2.PreviewKeyDown += new KeyEventHandler(Input_register_textbox_PreviewKeyDown);

                    for (int for_int = 0; for_int < function_Content2.Items.Count; for_int++)
                    {
                        if (list[for_int].stic == Element_select.memory[0].memory_)
                        {
                            function_Content2.SelectedIndex = for_int;
                            break;
                        }
                    }

                    function_Content2.ToolTip = (function_Content2.Items[function_Content2.SelectedIndex] as ComboBoxItem).Content;
                    function_Content2.SelectionChanged += new SelectionChangedEventHandler(combobox_function_SelectionChanged);

                    Canvase.Children.Insert(1, function_Content2);
                }

                // значение памяти 1
                {
                    ComboBox function_Content2 = new ComboBox();
                    function_Content2.Name = (string)GetResource(7816) + element_number.ToString() + (string)GetResource(7828);

                    // Choices for memory index 1, matching row 1.
                    List<string_lenght_2> list = fun_tools.list_st_memory_fun_combobox(Element_select.memory, element_number, 1);

                    for (int for_int = 0; for_int < list.Count; for_int++)
                    {
                        ComboBoxItem new_item = new ComboBoxItem();
                        new_item.Content = list[for_int].Text;
                        function_Content2.Items.Add(new_item);
                    }

                    Canvas Canvase = input_windows_function_stak_reg.Children[1] as Canvas;
                    TextBox function_Content1 = Canvase.Children[1] as TextBox;

                    Canvas.SetLeft(function_Content2, Canvas.GetLeft(function_Content1));
                    Canvas.SetTop(function_Content2, Canvas.GetTop(function_Content1));

                    // Row 1 measures its own button instead of using width_button.
                    Button function_Content3 = Canvase.Children[2] as Button;

                    function_Content2.Width = function_Content1.ActualWidth + function_Content3.ActualWidth + 5;
                    function_Content2.Height = function_Content1.ActualHeight;

                    Canvase.Children.RemoveAt(1);
                    Canvase.Children.RemoveAt(1);

                    function_Content2.SelectedIndex = 0;
                    function_Content2.PreviewKeyDown += new KeyEventHandler(Input_register_textbox_PreviewKeyDown);

                    for (int for_int = 0; for_int < function_Content2.Items.Count; for_int++)
                    {
                        if (list[for_int].stic == Element_select.memory[1].memory_)
                        {
                            function_Content2.SelectedIndex = for_int;
                            break;
                        }
                    }

                    function_Content2.ToolTip = (function_Content2.Items[function_Content2.SelectedIndex] as ComboBoxItem).Content;
                    function_Content2.SelectionChanged += new SelectionChangedEventHandler(combobox_function_SelectionChanged);

                    Canvase.Children.Insert(1, function_Content2);
                }

                // значение памяти 2
                {
                    ComboBox function_Content2 = new ComboBox();
                    function_Content2.Name = (string)GetResource(7816) + element_number.ToString() + (string)GetResource(7834);

                    // Choices for memory index 2, matching row 2.
                    List<string_lenght_2> list = fun_tools.list_st_memory_fun_combobox(Element_select.memory, element_number, 2);

                    for (int for_int = 0; for_int < list.Count; for_int++)
                    {
                        ComboBoxItem new_item = new ComboBoxItem();
                        new_item.Content = list[for_int].Text;
                        function_Content2.Items.Add(new_item);
                    }

                    Canvas Canvase = input_windows_function_stak_reg.Children[2] as Canvas;
                    TextBox function_Content1 = Canvase.Children[1] as TextBox;

                    Canvas.SetLeft(function_Content2, Canvas.GetLeft(function_Content1));
                    Canvas.SetTop(function_Content2, Canvas.GetTop(function_Content1));

                    // Row 2 also measures its own button.
                    Button function_Content3 = Canvase.Children[2] as Button;

                    function_Content2.Width = function_Content1.ActualWidth + function_Content3.ActualWidth + 5;
                    function_Content2.Height = function_Content1.ActualHeight;

                    Canvase.Children.RemoveAt(1);
                    Canvase.Children.RemoveAt(1);

                    function_Content2.SelectedIndex = 0;
                    function_Content2.PreviewKeyDown += new KeyEventHandler(Input_register_textbox_PreviewKeyDown);

                    for (int for_int = 0; for_int < function_Content2.Items.Count; for_int++)
                    {
                        if (list[for_int].stic == Element_select.memory[2].memory_)
                        {
                            function_Content2.SelectedIndex = for_int;
                            break;
                        }
                    }

                    function_Content2.ToolTip = (function_Content2.Items[function_Content2.SelectedIndex] as ComboBoxItem).Content;
                    function_Content2.SelectionChanged += new SelectionChangedEventHandler(combobox_function_SelectionChanged);

                    Canvase.Children.Insert(1, function_Content2);
                }

                // значение памяти 3
                {
                    ComboBox function_Content2 = new ComboBox();
                    function_Content2.Name = (string)GetResource(7816) + element_number.ToString() + (string)GetResource(7828);

                    // Choices for memory index 3, matching row 3.
                    List<string_lenght_2> list = fun_tools.list_st_memory_fun_combobox(Element_select.memory, element_number, 3);

                    for (int for_int = 0; for_int < list.Count; for_int++)
                    {
                        ComboBoxItem new_item = new ComboBoxItem();
                        new_item.Content = list[for_int].Text;
                        function_Content2.Items.Add(new_item);
                    }

                    Canvas Canvase = input_windows_function_stak_reg.Children[3] as Canvas;
                    TextBox function_Content1 = Canvase.Children[1] as TextBox;

                    Canvas.SetLeft(function_Content2, Canvas.GetLeft(function_Content1));
                    Canvas.SetTop(function_Content2, Canvas.GetTop(function_Content1));

                    // Row 3 reuses row 0's button width, measured at the start of this branch.
                    function_Content2.Width = function_Content1.ActualWidth + width_button.ActualWidth + 5;
                    function_Content2.Height = function_Content1.ActualHeight;

                    Canvase.Children.RemoveAt(1);
                    Canvase.Children.RemoveAt(1);

                    function_Content2.SelectedIndex = 0;
                    function_Content2.PreviewKeyDown += new KeyEventHandler(Input_register_textbox_PreviewKeyDown);

                    for (int for_int = 0; for_int < function_Content2.Items.Count; for_int++)
                    {
                        // Selection is matched against memory[3], the entry of row 3.
                        if (list[for_int].stic == Element_select.memory[3].memory_)
                        {
                            function_Content2.SelectedIndex = for_int;
                            break;
                        }
                    }

                    function_Content2.ToolTip = (function_Content2.Items[function_Content2.SelectedIndex] as ComboBoxItem).Content;
                    function_Content2.SelectionChanged += new SelectionChangedEventHandler(combobox_function_SelectionChanged);

                    Canvase.Children.Insert(1, function_Content2);
                }
            }
            else if (element_number == 52 || element_number == 53)
            {
                // Branch for 52 and 53: row 0 with the width that includes the button, and no
                // Focus call.
                ComboBox function_Content2 = new ComboBox();
                function_Content2.Name = (string)GetResource(7816) + element_number.ToString();

                List<string_lenght_2> list = fun_tools.list_st_memory_fun_combobox(Element_select.memory, element_number, 0);

                for (int for_int = 0; for_int < list.Count; for_int++)
                {
                    ComboBoxItem new_item = new ComboBoxItem();
                    new_item.Content = list[for_int].Text;
                    function_Content2.Items.Add(new_item);
                }

                Canvas Canvase = input_windows_function_stak_reg.Children[0] as Canvas;
                TextBox function_Content1 = Canvase.Children[1] as TextBox;

                Canvas.SetLeft(function_Content2, Canvas.GetLeft(function_Content1));
                Canvas.SetTop(function_Content2, Canvas.GetTop(function_Content1));

                Button function_Content3 = Canvase.Children[2] as Button;

                function_Content2.Width = function_Content1.ActualWidth + function_Content3.ActualWidth + 5;
                function_Content2.Height = function_Content1.ActualHeight;

                Canvase.Children.RemoveAt(1);
                Canvase.Children.RemoveAt(1);

                function_Content2.SelectedIndex = 0;
                function_Content2.PreviewKeyDown += new KeyEventHandler(Input_register_textbox_PreviewKeyDown);

                for (int for_int = 0; for_int < function_Content2.Items.Count; for_int++)
                {
                    if (list[for_int].stic == Element_select.memory[0].memory_)
                    {
                        function_Content2.SelectedIndex = for_int;
                        break;
                    }
                }

                function_Content2.ToolTip = (function_Content2.Items[function_Content2.SelectedIndex] as ComboBoxItem).Content;
                function_Content2.SelectionChanged += new SelectionChangedEventHandler(combobox_function_SelectionChanged);

                // Every swap keeps the row in its place in the stack, so the row count and
                // open_windows are not changed by the combo box branches.
                Canvase.Children.Insert(1, function_Content2);
            }

            // кнопка открытия таблицы 220 221 241
            if (element_number == 220 || element_number == 221 || element_number == 241)
            {
                // The table row is a separate canvas, 40 high, appended after all memory rows and
                // holding one button. This runs after the combo box branch, so 220 and 221 have
                // gone through the 220 to 225 branch and 241 through the 241 to 243 branch.
                Canvas Canvase = new Canvas();
                Canvase.Height = 40;

                Button table_button = new Button();
                // A fixed 105 by 30 button placed at 60, 5 inside the 40-high canvas, which leaves
                // 5 above and 5 below it.
                table_button.Width = 105;
                table_button.Height = 30;
                table_button.Content = GetResource(7840);
                table_button.ToolTip = GetResource(7854);
                // Transparent background, so the button shows no fill of its own.
                table_button.Background = Brushes.Transparent;
                table_button.Style = new Style(typeof(Button)); // not the register rows' implicit style (reads the row canvas Uid)

                Canvas.SetLeft(table_button, 60);
                Canvas.SetTop(table_button, 5);

                Canvase.Children.Add(table_button);

                if (element_number == 220)
                {
                    // The canvas Name comes from resources and depends on the element number. The
                    // outer condition admits only 220, 221 and 241, so one of these three names is
                    // always set.
                    Canvase.Name = (string)GetResource(7894);
                }
                else if (element_number == 221)
                {
                    Canvase.Name = (string)GetResource(7932);
                }
                else if (element_number == 241)
                {
                    Canvase.Name = (string)GetResource(7970);
                }

                // Tag holds the element's memory count as text, so six entries give "6", stored on
                // the canvas with its Name.
                Canvase.Tag = Element_select.memory.Count.ToString();

                // Uses PreviewMouseLeftButtonDown rather than Click, so open_windows_table runs
                // when the mouse button is pressed, before the Button's own click handling, which
                // by default fires on release.
                table_button.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(open_windows_table);

                // Appended last, after the memory rows, so the row indexes used by the branches
                // above are not affected.
                input_windows_function_stak_reg.Children.Add(Canvase);

                // Adds the table row's 40 to the height. Example: three memory entries with
                // 30-unit rows and a table row give 70 + 60 + 40 = 170, and the window becomes 230
                // high once 60 is added.
                open_windows += (int)Canvase.Height;
            }

            // добавчние длины окна
            input_windows_function.Height = open_windows + 60;

            // задание координат окна
            if (Element_select.Type_element == 3)
            {
                // For Type_element 3, window_x moves left by the window's own rendered width and
                // window_y moves up by 70. These changes to the stored coordinates happen before
                // set_posation runs. Other types keep window_x and window_y unchanged.
                window_x -= (int)input_windows_function.ActualWidth;
                window_y -= 70;
            }

            // Places the window using the main cell's row and column from the start of the method,
            // not the part cell that was picked.
            set_posation(cell_row, cell_column);
        }
        #endregion
    }
}
