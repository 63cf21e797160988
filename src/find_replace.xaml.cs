/*
 * Implements the find and replace dialog for the ladder project in data_shared_program.proj_data.
 * Searching walks every eligible cell on the chosen pages and, optionally, the hardware register
 * settings. Each hit goes into publice_massage_variable.chap_fanction_postion, and number_button
 * is set so the caller can tell a search from a cancel. Replacing rewrites runs of consecutive
 * numbered addresses in cell memories and tables, and it can carry their labels and descriptions
 * across to the new addresses. The checkbox states are loaded from program_setting when the window
 * loads and written back when it closes, so choices persist between openings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using MenuItem = System.Windows.Controls.MenuItem;
using MessageBox = System.Windows.MessageBox;

namespace Privitia
{
    /// <summary>
    /// Interaction logic for find_replace.xaml
    /// </summary>
   
    public partial class find_replace : Window
    {
        
        /// <summary>
        /// Holds one pending label and description move collected by replace. The old address's
        /// texts are captured before any address is rewritten, and they are applied only after
        /// every replacement has finished.
        /// </summary>
        class label_discription_write
        {
            public string write_label;
            public string write_discription;
            public string memory_finde;
            public string memory_replace;
            /// <summary>
            /// Starts every field as an empty string, so a record that is never fully filled in
            /// still gives empty text rather than null to the label and description setters.
            /// </summary>
            public label_discription_write()
            {
                write_label = "";
                write_discription = "";
                memory_finde = "";
                memory_replace = "";

            }
        }
        //*********************************
        public static project_data proj_data = new project_data();
        /// <summary>
        /// Plain wrapper over disp_massage, with no validation or side effects.
        /// </summary>
        public  string massage_disp
        {
            get { return disp_massage; }
            set 
            {
                disp_massage = value;
            }
        }
        string disp_massage;
        public string[] value_s;
        public int[] value_int;
        public double[] value_double;
        public find_replace()
        {
            InitializeComponent();
        }
       
        /// <summary>
        /// Dialog result code: search_ sets it to 1 and the cancel button sets it to 0. The replace
        /// paths and Cancel_replace leave it at whatever it already held.
        /// </summary>
        int button_number = 0;
        public int number_button
        {
            get { return button_number; }
            set 
            { button_number = value; }
        }
        // ok=1 (a search ran), cancel=0; read by MainWindow.show_search
        public int ok_cancel => button_number;

        /// <summary>
        /// Returns the resource string with this numeric id. The search messages, prefix
        /// comparisons and dialog texts are all built from these strings rather than from literals.
        /// </summary>
        internal static string GetLocalizedText(int id)
        {
            return global::ResourceStrings.ResourceStrings.GetString(id);
        }

        /// <summary>
        /// Runs the search, fills chap_fanction_postion with one entry per hit, sets number_button
        /// to 1 and closes the window. Closing fires Window_Closing, which saves the checkbox
        /// states. Both result lists are cleared first, so old hits never mix with new ones.
        /// </summary>
        public  void search_()
        {
            int first_page = 0;
            int last_page = data_shared_program.proj_data.pages_project.Count - 1;
            publice_massage_variable.chap_fanction_postion.Clear();
            publice_massage_variable.chap_function.Clear();
            // With All_pages unchecked the range shrinks to the selected page only; otherwise it
            // runs from page 0 to the last index. An empty project gives last_page = -1, so the
            // loop body never runs.
            if (All_pages.IsChecked == false)
            {
                first_page = data_shared_program.proj_data.page_selected;
                last_page = data_shared_program.proj_data.page_selected;
            }
            // Each row is scanned only up to project_data.column_disp columns, whatever length
            // elements_row has.
            for (int page_select = first_page; page_select <= last_page; page_select++)
            {
                int row_count = data_shared_program.proj_data.pages_project[page_select].rows_page.Count;
                for (int row_select = 0; row_select < row_count; row_select++)
                    for (int cell_select = 0; cell_select < project_data.column_disp; cell_select++)
                    {
                        Cell ce = data_shared_program.proj_data.pages_project[page_select].rows_page[row_select].elements_row[cell_select];
                        // Skips empty cells (element_number 0 or below) and cells whose parent row
                        // or column is non-zero, so a cell spanning several grid positions is
                        // visited once, at its owning position. An empty search text also makes
                        // every cell skip, but the hardware scan below still runs.
                        if (ce.element_number <= 0 || ce.cell_parent_row != 0 || ce.cell_parent_column != 0 || Text_find.Text.Length <= 0)
                            continue;
                        // One cell can hold several memory entries, and each matching entry adds
                        // its own position. A cell can therefore appear more than once in the
                        // result list.
                        for (int i = 0; i < ce.memory.Count; i++)
                        {
                            if (search_memory(ce, i))
                            {
                                row_column_number_compil position = new row_column_number_compil();
                                position.page_select = page_select;
                                position.row_select = row_select;
                                position.column_select = cell_select;
                                // The message joins the search text, page name, network number,
                                // element number and trimmed element name, separated by localized
                                // fragments.
                                position.message = Text_find.Text + GetLocalizedText(2358)
                                    + data_shared_program.proj_data.pages_project[page_select].name_page + GetLocalizedText(2390)
                                    + data_shared_program.proj_data.pages_project[page_select].rows_page[row_select].networknumber.ToString() + GetLocalizedText(2426)
                                    + ce.element_number.ToString() + GetLocalizedText(2460)
                                    + ce.element_name.Trim();
                                publice_massage_variable.chap_fanction_postion.Add(position);
                            }
                            // The text is stored for the next Window_Loaded to prefill. It is only
                            // stored when at least one eligible cell with a memory entry is
                            // visited, so a search that scans no cell leaves the previous text in
                            // place.
                            data_shared_program.finde_text = Text_find.Text.TrimEnd();
                        }
                    }
            }
            // Hardware matches are added without page, row or column, so those fields keep their
            // default values. Only the message tells the user where the hit lies.
            if (hardware_.IsChecked == true)
            {
                for (int reg = 0; reg < hardware.cpu_model.Reg_setting.Count; reg++)
                {
                    string finde = Text_find.Text.TrimEnd();
                    string reg_memory = hardware.cpu_model.Reg_setting[reg].memory_.TrimEnd();
                    // Contains is always required. With contain unchecked the trimmed strings must
                    // also be equal. For example, searching "D1" matches the register "D10" only
                    // when contain is checked.
                    if (reg_memory.Contains(finde) && (contain.IsChecked == true || finde == reg_memory))
                    {
                        row_column_number_compil position = new row_column_number_compil();
                        position.message = Text_find.Text + GetLocalizedText(2466);
                        publice_massage_variable.chap_fanction_postion.Add(position);
                    }
                }
                // Same test as the CPU registers above, repeated for each module's register list.
                // The module index and name go into the message.
                for (int madul = 0; madul < hardware.list_maduls.Count; madul++)
                    for (int reg = 0; reg < hardware.list_maduls[madul].Reg_setting.Count; reg++)
                    {
                        string finde = Text_find.Text.TrimEnd();
                        string reg_memory = hardware.list_maduls[madul].Reg_setting[reg].memory_.TrimEnd();
                        if (reg_memory.Contains(finde) && (contain.IsChecked == true || finde == reg_memory))
                        {
                            row_column_number_compil position = new row_column_number_compil();
                            position.message = Text_find.Text + GetLocalizedText(2510) + madul + GetLocalizedText(2592)
                                + hardware.list_maduls[madul].name + GetLocalizedText(2624);
                            publice_massage_variable.chap_fanction_postion.Add(position);
                        }
                    }
            }
            // Set after the scan so the caller reading ok_cancel sees 1 even when nothing was
            // found. The count of hits is the length of chap_fanction_postion.
            number_button = 1;
            this.Close();
        }

        /// <summary>
        /// Decides whether memory entry i of the cell matches the search under the current
        /// checkboxes. Usually one pass is made. When the address is a two-character prefix that
        /// equals one of four localized prefixes, followed by a number, 16 passes are made instead.
        /// Each pass covers one consecutive address, and its label and description are looked up
        /// separately.
        /// </summary>
        bool search_memory(Cell ce, int i)
        {
            bool found = false;
            string finde = "";
            string memory_text = "";
            string label_text = "";
            string description_text = "";
            string tag_text = "";
            int number = 0;
            string number_text = "";
            string prefix = "";
            int count = 1;
            // All comparisons use right-trimmed text, so trailing spaces in the search box or in
            // stored addresses never block an exact match.
            if (Text_find.Text != null)
                finde = Text_find.Text.TrimEnd();
            string memory = ce.memory[i].memory_;
            if (memory != null && memory.Length > 0)
                memory_text = memory.TrimEnd();
            if (ce.memory[i].Tag != null && ce.memory[i].Tag.Length > 0)
                tag_text = ce.memory[i].Tag.TrimEnd();
            // This branch is taken only when the address has a label entry (a non-null lookup), is
            // longer than two characters, and has a non-digit second character. Here the first two
            // characters form the prefix and the rest the number. For example, with a prefix P and
            // "P12", number = 12, and the passes then cover 12 through 27.
            if (memory != null && Memory_alluction.get_variable_lable_(memory) != null && memory.Length > 2
                && !int.TryParse(memory.Substring(1, 1), out number))
            {
                number_text = memory.Substring(2).TrimEnd();
                prefix = memory.Substring(0, 2).TrimEnd();
                // If the remainder does not parse as an integer, or the prefix matches none of the
                // four, count stays 1. The address is then treated as a single value.
                if (int.TryParse(number_text, out number)
                    && (prefix == GetLocalizedText(766) || prefix == GetLocalizedText(774) || prefix == GetLocalizedText(782) || prefix == GetLocalizedText(790)))
                    count = 16;
            }
            // In the 16-pass case, label_text, description_text and memory_text are rebuilt for
            // each bit. All the tests below are therefore rerun against each consecutive address.
            for (int bit = 0; bit < count; bit++)
            {
                if (count == 16)
                {
                    // Each of the four prefixes maps to its own localized base. That base plus
                    // (number + bit) is the key for the label and description lookups. memory_text
                    // becomes a numbered address so that the contact and output tests and the
                    // final count == 16 test see the current bit.
                    if (prefix == GetLocalizedText(766))
                    {
                        label_text = Memory_alluction.get_variable_lable_(GetLocalizedText(712) + (number + bit)).TrimEnd();
                        description_text = Memory_alluction.get_variable_description_(GetLocalizedText(712) + (number + bit)).TrimEnd();
                        memory_text = GetLocalizedText(2352) + (number + bit);
                    }
                    else if (prefix == GetLocalizedText(774))
                    {
                        label_text = Memory_alluction.get_variable_lable_(GetLocalizedText(718) + (number + bit)).TrimEnd();
                        description_text = Memory_alluction.get_variable_description_(GetLocalizedText(718) + (number + bit)).TrimEnd();
                        memory_text = GetLocalizedText(718) + (number + bit);
                    }
                    else if (prefix == GetLocalizedText(782))
                    {
                        label_text = Memory_alluction.get_variable_lable_(GetLocalizedText(724) + (number + bit)).TrimEnd();
                        description_text = Memory_alluction.get_variable_description_(GetLocalizedText(724) + (number + bit)).TrimEnd();
                        memory_text = GetLocalizedText(724) + (number + bit);
                    }
                    else if (prefix == GetLocalizedText(790))
                    {
                        label_text = Memory_alluction.get_variable_lable_(GetLocalizedText(730) + (number + bit)).TrimEnd();
                        description_text = Memory_alluction.get_variable_description_(GetLocalizedText(730) + (number + bit)).TrimEnd();
                        memory_text = GetLocalizedText(730) + (number + bit);
                    }
                }
                else
                {
                    // In the single-pass case, the label and description come straight from the
                    // stored address. Each one is assigned only when its lookup is non-null, so
                    // otherwise it stays an empty string and the Label and Description tests fail.
                    if (memory != null && Memory_alluction.get_variable_lable_(memory) != null && memory.Length > 0)
                        label_text = Memory_alluction.get_variable_lable_(memory).TrimEnd();
                    if (memory != null && Memory_alluction.get_variable_description_(memory) != null && memory.Length > 0)
                        description_text = Memory_alluction.get_variable_description_(memory).TrimEnd();
                }

                // Element numbers 2 to 5 are contact kinds and 9 and 10 are output kinds, each
                // gated by its own checkbox and tested through compare_text. Numbers above 10 are
                // function cells, matched on their memory or tag. Name and number tests run only
                // for i == 0, so a multi-memory cell matches its name once. Every exact test has a
                // contain twin that also requires the contain checkbox. The last clause matches
                // any of the 16 expanded addresses exactly.
                if ((NO_contact.IsChecked == true && ce.element_number == 2 && compare_text(memory_text, tag_text, finde))
                    || (NC_contact.IsChecked == true && ce.element_number == 3 && compare_text(memory_text, tag_text, finde))
                    || (Rising_contact.IsChecked == true && ce.element_number == 4 && compare_text(memory_text, tag_text, finde))
                    || (Falling_contact.IsChecked == true && ce.element_number == 5 && compare_text(memory_text, tag_text, finde))
                    || (NO_Output.IsChecked == true && ce.element_number == 9 && compare_text(memory_text, tag_text, finde))
                    || (NC_Output.IsChecked == true && ce.element_number == 10 && compare_text(memory_text, tag_text, finde))
                    || (Function_number_memory.IsChecked == true && ce.element_number > 10 && finde.Length > 0
                        && ((memory != null && memory.TrimEnd() == finde) || (ce.memory[i].Tag != null && ce.memory[i].Tag.TrimEnd() == finde)))
                    || (Function_number_memory.IsChecked == true && contain.IsChecked == true && ce.element_number > 10 && finde.Length > 0
                        && ((memory != null && memory.TrimEnd().Contains(finde)) || (ce.memory[i].Tag != null && ce.memory[i].Tag.Length > 0 && ce.memory[i].Tag.TrimEnd().Contains(finde))))
                    || (Function_name.IsChecked == true && i == 0 && finde.Length > 0 && ce.element_name.TrimEnd() == finde)
                    || (Function_name.IsChecked == true && contain.IsChecked == true && i == 0 && finde.Length > 0 && ce.element_name.TrimEnd().Contains(finde))
                    || (Function_number.IsChecked == true && i == 0 && finde.Length > 0 && ce.element_number.ToString().TrimEnd() == finde)
                    || (Function_number.IsChecked == true && contain.IsChecked == true && i == 0 && finde.Length > 0 && ce.element_number.ToString().TrimEnd().Contains(finde))
                    || (Label.IsChecked == true && label_text.Length > 0 && finde.Length > 0 && finde == label_text)
                    || (Label.IsChecked == true && contain.IsChecked == true && label_text.Length > 0 && finde.Length > 0 && label_text.TrimEnd().Contains(finde))
                    || (Description.IsChecked == true && description_text.Length > 0 && finde.Length > 0 && finde == description_text)
                    || (Description.IsChecked == true && contain.IsChecked == true && description_text.Length > 0 && finde.Length > 0 && description_text.TrimEnd().Contains(finde))
                    || (count == 16 && prefix.Length == 2 && memory_text.TrimEnd() == finde))
                    found = true;

                // Table entries are checked once per cell (i == 0), on every bit pass. Contains
                // covers equality here, so table matches are substring matches whether or not
                // contain is checked.
                if (inside_tabel.IsChecked == true && i == 0)
                    for (int t = 0; t < ce.tabel.Count; t++)
                    {
                        string tabel_memory = ce.tabel[t].memory_;
                        if (tabel_memory != null && tabel_memory.Length > 0
                            && (tabel_memory.TrimEnd() == finde || tabel_memory.TrimEnd().Contains(finde)))
                            found = true;
                    }
            }
            // A match on any bit, or on any table entry, makes the result true. Once set, found is
            // never reset.
            return found;
        }

        /// <summary>
        /// Compares a contact or output address and its tag against the search text. An empty
        /// memory_text rejects the cell before the tag is looked at. For example, memory "" with
        /// tag "Start" and search "Start" gives false.
        /// </summary>
        bool compare_text(string memory_text, string tag_text, string finde)
        {
            if (memory_text.Length <= 0 || finde.Length <= 0)
                return false;
            // Exact equality is accepted regardless of the contain checkbox. The substring test on
            // the next line needs contain to be checked.
            if (finde == memory_text || tag_text == finde)
                return true;
            return contain.IsChecked == true && (memory_text.Contains(finde) || tag_text.Contains(finde));
        }

        /// <summary>
        /// The OK button runs the whole search, which also closes the window.
        /// </summary>
        void Button_OK_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            
            search_();
           
        }
        /// <summary>
        /// Clears both result lists so the caller sees no hits, then marks the dialog as cancelled
        /// (0) before closing.
        /// </summary>
        void Button_Cancel_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            
            publice_massage_variable.chap_fanction_postion.Clear();
            publice_massage_variable.chap_function.Clear();
            
            number_button = 0;
            
            this.Close();
        }
         /// <summary>
         /// Replaces on every page, then closes. replace shows its own message boxes, both for
         /// invalid input and for the final count.
         /// </summary>
         void all_Replace_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {

            replace(true);
            this.Close();

        }
         /// <summary>
         /// Colours the raising TextBox's border black when its text is a valid range for one of
         /// the nine listed prefixes, and red otherwise. It only gives feedback; replace validates
         /// again on its own.
         /// </summary>
         void Replace_find_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            TextBox t = e.Source as TextBox;
            Memory mem = new Memory();
            mem.memory_ = t.Text;
            string[] valuse = new string[]{ "X", "Y", "M", "S", "T", "C", "W", "D", "F" };
            mem.valid = valuse;
            if (mem.chek_valid_range(t.Text))
            {
                t.BorderBrush = Brushes.Black;
                return;
            }
            t.BorderBrush = Brushes.Red;
        }
         /// <summary>
         /// Keeps Replace_length numeric: an empty or non-unsigned-integer text is replaced by a
         /// localized default. Setting Text raises TextChanged again, which then checks the new
         /// value.
         /// </summary>
         void Replace_length_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            uint number;
            if (Replace_length.Text.Length <= 0)
            {
                Replace_length.Text = GetLocalizedText(1506);
            }
            if (!uint.TryParse(Replace_length.Text, out number))
            {
                Replace_length.Text = GetLocalizedText(1506);
            }
        }
        /// <summary>
        /// Renames a run of consecutive addresses. The search address is find = prefix + n, and the
        /// replacement is prefix' + m. For each offset k below Replace_length, find(n + k) becomes
        /// m + k. For example, D100 to D200 with length 3 maps D100→D200, D101→D201 and D102→D202.
        /// all_page picks every page or only the selected one.
        /// </summary>
        void replace(bool all_page)
        {
            System.Collections.Generic.List<label_discription_write> list_res = new List<label_discription_write>();
            int replace_count = 0;
            Memory mem = new Memory();
            mem.memory_ = Replace_find.Text;
            string[] valuse = new string[]{ "X", "Y", "M", "S", "T", "C", "W", "D", "F" };
            mem.valid = valuse;
            uint length = 0;
            // Both addresses must pass the range check and be at least two characters long, and
            // the length must be a non-zero unsigned integer. Otherwise a message box is shown and
            // nothing changes. The length check also protects the Substring(1, …) calls below.
            if (!(mem.chek_valid_range(Replace_find.Text) && mem.chek_valid_range(Replace_wiht.Text)
                && Replace_find.Text.Length > 1 && Replace_wiht.Text.Length > 1
                && uint.TryParse(Replace_length.Text, out length) && length != 0))
            {
                MessageBox.Show(GetLocalizedText(2682), GetLocalizedText(134));
                return;
            }
            int first_page = 0;
            int last_page = 0;
            if (!all_page)
            {
                first_page = data_shared_program.proj_data.page_selected;
                last_page = data_shared_program.proj_data.page_selected;
            }
            else
            {
                first_page = 0;
                last_page = data_shared_program.proj_data.pages_project.Count - 1;
            }
            // The search result lists are cleared because the cell contents are about to change,
            // which would make earlier positions stale.
            publice_massage_variable.chap_fanction_postion.Clear();
            publice_massage_variable.chap_function.Clear();
            for (int page_select = first_page; page_select <= last_page; page_select++)
            {
                int row_count = data_shared_program.proj_data.pages_project[page_select].rows_page.Count;
                for (int rowm_selecte = 0; rowm_selecte < row_count; rowm_selecte++)
                    for (int cell_select = 0; cell_select < project_data.column_disp; cell_select++)
                    {
                        // Reads come from this class's static proj_data, while writes go to
                        // data_shared_program.proj_data at the same indexes. The page, row and
                        // column counts also come from data_shared_program. Both models must
                        // therefore have the same layout for these indexes to stay in range.
                        Cell ce = proj_data.pages_project[page_select].rows_page[rowm_selecte].elements_row[cell_select];
                        Cell ce_write = data_shared_program.proj_data.pages_project[page_select].rows_page[rowm_selecte].elements_row[cell_select];
                        if (ce.element_number <= 0 || ce.cell_parent_row != 0 || ce.cell_parent_column != 0)
                            continue;
                        // Table entries always use a one-character prefix. The number is the rest
                        // of the untrimmed text; int.TryParse accepts trailing spaces by default.
                        // When the number does not parse, the value stays 0 and the offset is not
                        // added, so only prefix + "0" is built.
                        if (Replace_Tabel_reg_reg.IsChecked == true && ce.tabel.Count > 0)
                        {
                            for (int i = 0; i < ce.tabel.Count; i++)
                            {
                                string find_number = Replace_find.Text.Substring(1, Replace_find.Text.Length - 1);
                                string find_text = Replace_find.Text.TrimEnd();
                                string find_prefix = find_text.Substring(0, 1);
                                string with_number = Replace_wiht.Text.Substring(1, Replace_wiht.Text.Length - 1);
                                string with_text = Replace_wiht.Text.TrimEnd();
                                string with_prefix = with_text.Substring(0, 1);
                                // Leading zeros are lost when the name is rebuilt from an int. For
                                // example, "D007" produces "D7", which does not equal a stored
                                // "D007".
                                for (int offset = 0; offset < length; offset++)
                                {
                                    int find_value;
                                    int with_value;
                                    if (int.TryParse(find_number, out find_value))
                                        find_value += offset;
                                    if (int.TryParse(with_number, out with_value))
                                        with_value += offset;
                                    string find_name = find_prefix + find_value;
                                    string with_name = with_prefix + with_value;
                                    // The stored address must equal the built name exactly, so
                                    // trailing spaces in the stored value prevent a match.
                                    if (ce.tabel[i].memory_ == find_name)
                                    {
                                        // The old address's label and description are read now,
                                        // before any write-back. Every record therefore keeps the
                                        // texts that existed before the replace started.
                                        if (Replace_label_description_reg.IsChecked == true)
                                        {
                                            label_discription_write ldw = new label_discription_write();
                                            ldw.memory_finde = ce.tabel[i].memory_;
                                            ldw.memory_replace = with_name;
                                            ldw.write_label = Memory_alluction.get_variable_lable_(ce.tabel[i].memory_);
                                            ldw.write_discription = Memory_alluction.get_variable_description_(ce.tabel[i].memory_);
                                            list_res.Add(ldw);
                                        }
                                        replace_count++;
                                        // Every rewritten entry is counted, including several
                                        // entries in one cell and the same address in many cells.
                                        ce_write.tabel[i].memory_ = with_name;
                                    }
                                }
                            }
                        }
                        // Memory entries allow a two-character prefix: when the third character
                        // onward is the number and the second character is not a digit, both
                        // characters form the prefix. Otherwise one character is used, as for
                        // tables. The find and with sides are split separately, so their prefixes
                        // may differ in length.
                        for (int i = 0; i < ce.memory.Count; i++)
                        {
                            int digit;
                            string find_number = Replace_find.Text.Substring(1, Replace_find.Text.Length - 1);
                            string find_text = Replace_find.Text.TrimEnd();
                            string find_prefix = find_text.Substring(0, 1);
                            if (find_text.Length > 2 && !int.TryParse(find_text.Substring(1, 1), out digit))
                            {
                                find_number = find_text.Substring(2, find_text.Length - 2);
                                find_prefix = find_text.Substring(0, 2);
                            }
                            string with_number = Replace_wiht.Text.Substring(1, Replace_wiht.Text.Length - 1);
                            string with_text = Replace_wiht.Text.TrimEnd();
                            string with_prefix = with_text.Substring(0, 1);
                            if (with_text.Length > 2 && !int.TryParse(with_text.Substring(1, 1), out digit))
                            {
                                with_number = with_text.Substring(2, with_text.Length - 2);
                                with_prefix = with_text.Substring(0, 2);
                            }
                            // Same offset loop as for tables. With Replace_length 1 only the exact
                            // find address is replaced.
                            for (int offset = 0; offset < length; offset++)
                            {
                                int find_value;
                                int with_value;
                                if (int.TryParse(find_number, out find_value))
                                    find_value += offset;
                                if (int.TryParse(with_number, out with_value))
                                    with_value += offset;
                                string find_name = find_prefix + find_value;
                                string with_name = with_prefix + with_value;
                                if (ce.memory[i].memory_ == find_name)
                                {
                                    if (Replace_label_description_reg.IsChecked == true)
                                    {
                                        label_discription_write ldw = new label_discription_write();
                                        ldw.memory_finde = ce.memory[i].memory_;
                                        ldw.memory_replace = with_name;
                                        ldw.write_label = Memory_alluction.get_variable_lable_(ce.memory[i].memory_);
                                        ldw.write_discription = Memory_alluction.get_variable_description_(ce.memory[i].memory_);
                                        list_res.Add(ldw);
                                    }
                                    replace_count++;
                                    ce_write.memory[i].memory_ = with_name;
                                }
                            }
                        }
                    }
            }
            // All old addresses are cleared before any new label is written. If a new target is
            // also a replaced source, for example D100→D101 and D101→D102, this order means
            // clearing D101 cannot erase the label just moved onto it.
            for (int X = 0; X < list_res.Count; X++)
            {
                Memory_alluction.set_variable_lable_("", list_res[X].memory_finde);
                Memory_alluction.set_variable_description_("", list_res[X].memory_finde);
            }
            // The texts captured before the rewrite are written to the new addresses. Duplicate
            // records write the same texts again.
            for (int X = 0; X < list_res.Count; X++)
            {
                Memory_alluction.set_variable_lable_(list_res[X].write_label, list_res[X].memory_replace);
                Memory_alluction.set_variable_description_(list_res[X].write_discription, list_res[X].memory_replace);
            }
            // Reports how many entries were rewritten, including 0 when nothing matched.
            MessageBox.Show(replace_count.ToString() + GetLocalizedText(2632), GetLocalizedText(2664));
        }
      
        /// <summary>
        /// Replaces on the selected page only, then closes.
        /// </summary>
        void current_Replace_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            
            replace(false);
            this.Close();

        }
        /// <summary>
        /// Closes without touching the result lists or number_button. Window_Closing still saves
        /// the checkbox states.
        /// </summary>
        void Cancel_replace_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            
            this.Close();
        }

        /// <summary>
        /// Pressing Enter in the search box runs the same search as the OK button.
        /// </summary>
        private void Text_find_KeyDown(object sender, KeyEventArgs e)
        {
            bool write = (e.Key == Key.Return);
            if (write)
            {
                search_();
                
            }

        }

        /// <summary>
        /// Index 0 opens the find tab and any other value opens the replace tab. Checkbox states
        /// are then restored in both cases, before the user can start a search.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            int enterr = data_shared_program.disp_find_replace_index_item;
            // The box is first filled with the last search text. It is then overwritten with the
            // first memory address of the first selected cell, when that address is non-empty. The
            // page index comes from this class's static proj_data but indexes
            // data_shared_program's pages.
            if (enterr == 0)
            {
                Text_find.Text = data_shared_program.finde_text;
                Text_find.SelectAll();
                int page_select = proj_data.page_selected;
                
                if (data_shared_program.proj_data.pages_project[page_select].cells_selected.Count > 0)
                {
                    int row_select = data_shared_program.proj_data.pages_project[page_select].cells_selected[0].row_select;
                    int column_select = data_shared_program.proj_data.pages_project[page_select].cells_selected[0].column_select;
                    Cell ce = data_shared_program.proj_data.pages_project[page_select].rows_page[row_select].elements_row[column_select];
                    
                    if (ce.memory.Count > 0 && ce.memory[0].memory_ != null && ce.memory[0].memory_.Length > 0)
                    {
                        Text_find.Text = ce.memory[0].memory_;
                    }
                    Text_find.Focus();
                }
            }
            else
            {
                // Only the replace fields are prepared here; Replace_find keeps whatever text the
                // XAML gives it.
                tab_fin_rep.SelectedIndex = 1;
                Replace_find.SelectAll();
            }

            // This reverses Window_Closing, so each checkbox shows the value it had when the
            // dialog was last closed.
            Function_name.IsChecked = program_setting.Function_name;
            Function_number.IsChecked = program_setting.Function_number;
            Rising_contact.IsChecked = program_setting.Rising_contact;
            Falling_contact.IsChecked = program_setting.Falling_contact;
            hardware_.IsChecked = program_setting.hardware_;
            inside_tabel.IsChecked = program_setting.inside_tabel;
            Function_number_memory.IsChecked = program_setting.Function_number_memory;
            NO_contact.IsChecked = program_setting.NO_contact;
            NC_contact.IsChecked = program_setting.NC_contact;
            NO_Output.IsChecked = program_setting.NO_Output;
            NC_Output.IsChecked = program_setting.NC_Output;
            contain.IsChecked = program_setting.contain;
            All_pages.IsChecked = program_setting.All_pages;
            Label.IsChecked = program_setting.Label;
            Description.IsChecked = program_setting.Description;
        }

        /// <summary>
        /// Enter moves focus from the find address to the replacement address, then to the length
        /// box (next handler). Enter in the length box replaces on all pages.
        /// </summary>
        private void Replace_find_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            
            bool write = (e.Key == Key.Return);
            if (write)
            {
                Replace_wiht.SelectAll();
                Replace_wiht.Focus();
            }
        }

        private void Replace_wiht_KeyDown(object sender, KeyEventArgs e)
        {
            bool write = (e.Key == Key.Return);
            if (write)
            {
                Replace_length.SelectAll();
                Replace_length.Focus();
            }
        }

        /// <summary>
        /// Enter here does the same as the all-pages replace button, not the current-page one.
        /// </summary>
        private void Replace_length_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            bool write = (e.Key == Key.Return);
            if (write)
            {
                replace(true);
                this.Close();

            }
        }
       
       /// <summary>
       /// Runs on every Close() call and on closing from the title bar, so the settings are saved
       /// after a search, a replace or a cancel.
       /// </summary>
       void  Window_Closing(object sender,System.ComponentModel.CancelEventArgs e)
        {
            // IsChecked == true maps an indeterminate (null) state to false, so program_setting
            // only ever receives true or false.
            program_setting.Function_number_memory = Function_number_memory.IsChecked == true;
            program_setting.hardware_ = hardware_.IsChecked == true;
            program_setting.All_pages = All_pages.IsChecked == true;
            program_setting.NC_contact = NC_contact.IsChecked == true;
            program_setting.NO_Output = NO_Output.IsChecked == true;
            program_setting.Falling_contact = Falling_contact.IsChecked == true;
            program_setting.Rising_contact = Rising_contact.IsChecked == true;
            program_setting.NO_contact = NO_contact.IsChecked == true;
            program_setting.NC_Output = NC_Output.IsChecked == true;
            program_setting.contain = contain.IsChecked == true;
            program_setting.Function_name = Function_name.IsChecked == true;
            program_setting.Function_number = Function_number.IsChecked == true;
            program_setting.inside_tabel = inside_tabel.IsChecked == true;
            program_setting.Label = Label.IsChecked == true;
            program_setting.Description = Description.IsChecked == true;
        }
    }
}
