/*
 * A WPF dialog for entering or editing one tag: a name, plus an address made of a letter picked in
 * the variable combo box and a number typed in Registry_number. Each change to the combo selection
 * or the number reruns chek_input_, which paints the number box red when the address is rejected.
 * Pressing OK, or Return in the number box or on OK, runs ok_button_. That method shows a message
 * for each failed rule; otherwise it writes "Ok" to button_cilik, stores the letter in
 * data_shared_program and closes. opration, select_index and proj_data are read but never set
 * here, so they must hold values before the window loads or a check runs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;


namespace Privitia
{
    /// <summary>
    /// Interaction logic for tags_input.xaml
    /// </summary>
    public partial class tag_input : Window
    {
        /// <summary>
        /// Set to "Cancel" by the Cancel button and to "Ok" only when ok_button_ accepts the input;
        /// closing with Escape leaves it as it was.
        /// </summary>
        public string button_cilik;
        /// <summary>
        /// Compared with data_shared_program.update_opration and add_opration to choose the focus,
        /// whether the name box is enabled, and whether Return in the name box runs the add-mode
        /// checks.
        /// </summary>
        public string opration;
        /// <summary>
        /// Position in proj_data.tags of the tag being edited; the duplicate-name and
        /// duplicate-address loops in ok_button_ skip this index so a tag does not clash with
        /// itself. An index outside the list, such as -1, makes every existing tag count.
        /// </summary>
        public int select_index;

        public tag_input()
        {
            InitializeComponent();
        }

        private project_data _proj_data;
        /// <summary>
        /// Supplies the tag list searched for duplicates; it must be assigned before ok_button_ or
        /// the name box's Return handler runs, since both read proj_data.tags directly.
        /// </summary>
        public project_data proj_data
        {
            get
            {
                return _proj_data;
            }
            set
            {
                _proj_data = value;
            }
        }

        /// <summary>
        /// Marks the dialog as cancelled and closes it without any validation.
        /// </summary>
        private void Cancel_button_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            button_cilik = "Cancel";
            this.Close();
        }


        /// <summary>
        /// Returns false if the address is rejected, the name is empty, or Memory accepts the name
        /// itself as an address. Its only visible side effect is the red or white background of
        /// Registry_number, so the UI events call it just to refresh that colour.
        /// </summary>
        public bool chek_input_()
        {

            bool return_value = true;
            Memory memory = new Memory();

            // Both branches below assign the same letter list, so choosing R does not change what
            // Memory accepts.
            bool is_register_variable = string.Equals(variable.Text, "R", StringComparison.OrdinalIgnoreCase);
            if (is_register_variable)
            {
                string[] valid_variable_null = { "X", "Y", "M", "S", "T", "C", "W", "D", "F" };
                memory.valid = valid_variable_null;
            }
            else
            {
                string[] valid_chek_variable_first = { "X", "Y", "M", "S", "T", "C", "W", "D", "F" };
                memory.valid = valid_chek_variable_first;
            }

            bool is_ok_variable;
            // The address is the combo text followed by the typed number, e.g. D and 100 give
            // "D100"; the letter R is accepted whatever the number, even when Memory rejects it.
            if (memory.chek_valid_range(variable.Text + Registry_number.Text))
            {
                is_ok_variable = true;
            }
            else
                is_ok_variable = string.Equals(variable.Text, "R", StringComparison.OrdinalIgnoreCase);

            if (is_ok_variable)
            {
                Registry_number.Background = Brushes.White;
            }
            else
            {
                Registry_number.Background = Brushes.Red;
                return_value = false;
            }

            // An empty name fails the check but changes no colour.
            string value_v = tag_name.Text;
            bool chek_variable_is_null;
            if (value_v != null && value_v.Length != 0)
            {
                chek_variable_is_null = false;
            }
            else
                chek_variable_is_null = true;

            if (chek_variable_is_null)
            {
                return_value = false;
            }

            string[] memory_only = { "X", "Y", "M", "S", "T", "C", "W", "D", "F" };
            memory.valid = memory_only;

            // A name that Memory accepts as an address is refused, so a tag cannot be named like
            // an address.
            bool is_chek_memory = memory.chek_valid_range(value_v);
            if (is_chek_memory)
            {
                return_value = false;
            }

            return return_value;
        }

        /// <summary>
        /// Runs each rule in turn, with is_ok collecting failures. The empty-name and
        /// address-like-name checks both run, so two messages can appear, while the duplicate
        /// checks run only if the earlier ones passed.
        /// </summary>
        private void ok_button_()
        {
            // The trimmed name is used for the empty and address-like checks, but the
            // duplicate-name loop compares the untrimmed tag_name.Text.
            string mah_tag_name = tag_name.Text.Trim();
            bool is_ok = true;

            Memory memory = new Memory();
            string[] valid = { "X", "Y", "M", "S", "T", "C", "W", "D", "F" };
            memory.valid = valid;

            if (mah_tag_name == null || mah_tag_name.Length == 0)
            {
                MessageBox.Show("Please enter a tag name.");
                tag_name.Focus();
                tag_name.SelectAll();
                is_ok = false;
            }

            if (memory.chek_valid_range(mah_tag_name))
            {
                MessageBox.Show(data_shared_program.wrong_tag_name);
                tag_name.Focus();
                tag_name.SelectAll();
                is_ok = false;
            }

            if (is_ok)
            {
                for (int i = 0; i < proj_data.tags.Count; i++)
                {
                    if (string.Equals(proj_data.tags[i].tag_name, tag_name.Text, StringComparison.OrdinalIgnoreCase) && i != select_index)
                    {
                        MessageBox.Show(data_shared_program.Redunt);
                        tag_name.Focus();
                        tag_name.SelectAll();
                        is_ok = false;
                        break;
                    }
                }
            }

            if (is_ok)
            {
                // Compares each tag's formatted address from proje_proprties.tags_value_format
                // with the combined letter and number, ignoring case and the tag at select_index.
                for (int i = 0; i < proj_data.tags.Count; i++)
                {
                    //its mean redundat modify
                    if (string.Equals((string)proje_proprties.tags_value_format(proj_data.tags[i]), variable.Text + Registry_number.Text, StringComparison.OrdinalIgnoreCase) && i != select_index)
                    {
                        MessageBox.Show(data_shared_program.special_name_alraedy_redundant);
                        Registry_number.Focus();
                        Registry_number.SelectAll();
                        is_ok = false;
                        break;
                    }
                }
            }

            if (is_ok)
            {
                // The address message is shown only when the name checks passed.
                if (!chek_input_())
                {
                    MessageBox.Show(data_shared_program.Wrong_opration_intag_table);
                    Registry_number.Focus();
                    Registry_number.SelectAll();
                }
            }

            // The single & evaluates chek_input_ even when is_ok is false, so the number box
            // colour is refreshed on every attempt.
            if (chek_input_() & is_ok)
            {
                button_cilik = "Ok";
                // The accepted letter becomes the default for the next add, stored in tag_type_bit
                // or tag_type_word depending on data_shared_program.tag_type_bit_or_word.
                bool is_bit = string.Equals(data_shared_program.tag_type_bit_or_word, "bit", StringComparison.OrdinalIgnoreCase);
                if (is_bit)
                {
                    data_shared_program.tag_type_bit = variable.Text;
                }
                else
                {
                    data_shared_program.tag_type_word = variable.Text;
                }
                this.Close();
            }

        }





        /// <summary>
        /// Clicking OK runs the same validation as pressing Return in the number box or on the OK
        /// button.
        /// </summary>
        private void Ok_button_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ok_button_();
        }

        private void Variable_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The named controls can still be null while the XAML is loading and raising this
            // event, hence the check.
            if (Registry_number != null && variable != null)
            {
                chek_input_();
            }

        }


        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (variable != null && Registry_number != null)
            {
                chek_input_();
            }

            // Only update mode keeps the name editable, focused and selected; in any other mode
            // the name box is disabled.
            if (opration == data_shared_program.update_opration)
            {
                tag_name.Focus();
            }
            else
                tag_name.IsEnabled = false;

            if (opration == data_shared_program.update_opration)
            {
                tag_name.SelectAll();
            }

            // In add mode the combo preselects the item whose text matches the remembered bit or
            // word letter. If several items match, the last one wins; if none match, the selection
            // stays as the XAML set it.
            if (opration == data_shared_program.add_opration)
            {
                bool is_bit_or_word = string.Equals(data_shared_program.tag_type_bit_or_word, "bit", StringComparison.OrdinalIgnoreCase);
                if (is_bit_or_word)
                {
                    for (int i = 0; i < variable.Items.Count; i++)
                    {
                        ComboBoxItem con = variable.Items[i] as ComboBoxItem;

                        bool is_equal_bit = string.Equals(data_shared_program.tag_type_bit, con.Content.ToString(), StringComparison.OrdinalIgnoreCase);

                        if (is_equal_bit)
                        {
                            variable.SelectedIndex = i;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < variable.Items.Count; i++)
                    {
                        ComboBoxItem con = variable.Items[i] as ComboBoxItem;

                        bool is_equal_word = string.Equals(data_shared_program.tag_type_word, con.Content.ToString(), StringComparison.OrdinalIgnoreCase);

                        if (is_equal_word)
                        {
                            variable.SelectedIndex = i;
                        }
                    }
                }

                if (string.Equals(opration, data_shared_program.update_opration, StringComparison.OrdinalIgnoreCase))
                {
                    variable.Focus();
                }
            }

        }

        /// <summary>
        /// Every keystroke in the number box recolours it through chek_input_.
        /// </summary>
        private void Registry_number_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (Registry_number != null && variable != null)
            {
                chek_input_();

            }
        }


        /// <summary>
        /// On Return in add mode, checks the name against every tag without skipping select_index,
        /// then moves focus to the combo box. If the name is empty or address-like, the message and
        /// focus go back to the name box.
        /// </summary>
        private void Tag_name_PreviewKeyDown(object sender, KeyEventArgs e)
        {
                bool is_return_key_pressed = e.Key == Key.Return;


                if (is_return_key_pressed)
                {
                    bool is_ok = true;

                    if (opration == data_shared_program.add_opration)
                    {
                        //check for rendondancy
                        for (int i = 0; i < proj_data.tags.Count; i++)
                        {
                            bool check_for_redundency_bit = string.Equals(proj_data.tags[i].tag_name, tag_name.Text, StringComparison.OrdinalIgnoreCase);
                            if (check_for_redundency_bit)
                            {
                                MessageBox.Show(data_shared_program.Redunt);
                                tag_name.Focus();
                                tag_name.SelectAll();
                                is_ok = false;
                                break;
                            }
                        }

                        if (is_ok)
                        {
                            variable.Focus();
                        }

                        if (is_ok)
                        {
                            Memory memory = new Memory();
                            string[] valid = { "X", "Y", "M", "S", "T", "C", "W", "D", "F" };

                            memory.valid = valid;
                            if (memory.chek_valid_range(tag_name.Text) || tag_name.Text.Length == 0)
                            {
                                MessageBox.Show(data_shared_program.wrong_tag_name);
                                tag_name.Focus();
                                tag_name.SelectAll();
                            }
                        }
                    }
                }
            
        }

        /// <summary>
        /// Return in the number box submits, just like the OK button.
        /// </summary>
        private void Registry_number_KeyDown(object sender, KeyEventArgs e)
        {
            bool is_return_key_pressed = e.Key == Key.Return;
            if (is_return_key_pressed)
            {
                ok_button_();
            }
        }

        private void Ok_button_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            bool is_return_key_pressed = e.Key == Key.Return;
            if (is_return_key_pressed)
            {
                ok_button_();
            }


        }

        /// <summary>
        /// Return in the combo box moves on to the number field, with its text selected for
        /// overwriting.
        /// </summary>
        private void Variable_PreviewKeyDown(object sender, KeyEventArgs e)
        {

            bool is_return_key_pressed = e.Key == Key.Return;
            if (is_return_key_pressed)
            {
                Registry_number.Focus();
                Registry_number.SelectAll();
            }
        }

        /// <summary>
        /// Escape closes the window without setting button_cilik.
        /// </summary>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            bool is_escape_key_pressed = e.Key == Key.Escape;
            if (is_escape_key_pressed)
            {
                this.Close();
            }
        }
    }
}
