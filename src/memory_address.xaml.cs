/*
 * A WPF window that turns what the user types in register_name into a formatted memory address
 * shown in Address_lable, and shows manufacturer and series text for the chosen HMI master. On
 * Enter, the text is either passed straight to update_adress as a register name, or read as a
 * decimal, "0B" binary or "0X" hex number that fun_tools.get_variabelOf_adres maps to a name.
 * update_adress checks that name against the project's tags, swaps in a matching tag's formatted
 * value, and validates the range before showing the result. The HMI choice lives in
 * program_setting.selection_hmi_master: it is read when the window opens, written when the
 * drop-down closes, and update_text maps it to label text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;

namespace Privitia
{
    /// <summary>
    /// Interaction logic for memory_address.xaml
    /// </summary>
    public partial class memory_address : Window
    {
        /// <summary>
        /// Matched case-insensitively against the first two characters of the input, so "0b101" and
        /// "0B101" are both read as binary.
        /// </summary>
        private const string binary_prefix = "0B";

        /// <summary>
        /// Matched the same way as the binary prefix, so "0x1F" and "0X1F" are both read as hex.
        /// </summary>
        private const string hex_prefix = "0X";

        /// <summary>
        /// Passed to get_variabelOf_adres to build one form of an address name; the handlers build
        /// the other form with "|".
        /// </summary>
        private const string tag_separator = "-";

        /// <summary>
        /// update_text writes named controls, so it has to run after InitializeComponent has
        /// created them.
        /// </summary>
        public memory_address()
        {

            InitializeComponent();

            register_name.Clear();

            // Setting the combo box text from the same stored value that update_text reads keeps
            // the drop-down and the labels in agreement when the window opens.
            this.hmi_selector.Text = program_setting.selection_hmi_master;

            update_text();
        }


        /// <summary>
        /// Handles the preview of the left-button press, so the window closes on mouse down rather
        /// than on release.
        /// </summary>
        private void Button_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

            Close();

        }

        /// <summary>
        /// Reads register_name.Text, not the sender, and ignores Option_select: it looks up both
        /// name forms for the number and shows whichever it finds.
        /// </summary>
        private void Address_textbox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            

            // The "&& true" does not change the result; only the Return key starts a lookup.
            bool enter_key = e.Key == Key.Return && true;


            if (enter_key)
            {

                string input_string = "";

                string input_magic = "";

                int input_number = 0;

                // The text is split into prefix and digits only when it is longer than two
                // characters. With "0X" or shorter, both strings stay empty, and since neither
                // prefix equals "", is_binary and is_hex are both false.
                if (register_name.Text.Length > 2)
                {
                    input_string = register_name.Text.Substring(2);
                    input_magic = register_name.Text.Substring(0, 2);
                }

                // Example: for "0b1010", input_magic is "0b" and input_string is "1010", so
                // is_binary is true as long as isbinary accepts "1010".
                bool is_binary = Memory_alluction.isbinary(input_string) && string.Equals(input_magic, binary_prefix, StringComparison.OrdinalIgnoreCase);
                bool is_hex = Memory_alluction.ishex(input_string) && string.Equals(input_magic, hex_prefix, StringComparison.OrdinalIgnoreCase);

                // Plain decimal is tried first, and a prefixed string always fails int.TryParse.
                // Binary goes through try_convert, so a binary string too long for an int makes
                // test false. Hex is accepted on is_hex alone and converted in the block below.
                bool test = int.TryParse(register_name.Text, out input_number) || (is_binary && try_convert(input_string, 2, out input_number)) || is_hex;

                if (test)
                {
                    if (is_hex)
                    {
                        // TryParse failed to reach this point, so input_number held 0 and is
                        // overwritten here; "0x1F" gives 31.
                        input_number = Convert.ToInt32(input_string, 16);
                    }

                    if (is_binary)
                    {
                        // Repeats the conversion try_convert already did, giving the same value;
                        // "0b1010" gives 10.
                        input_number = Convert.ToInt32(input_string, 2);
                    }

                    // Both name forms are looked up for the same number, and a null result is
                    // treated as "no name at this address".
                    string tag_name = fun_tools.get_variabelOf_adres(input_number, tag_separator);
                    string varname = fun_tools.get_variabelOf_adres(input_number, "|");

                    // If the "|" form exists it goes to slot 0 and the "-" form, if any, to slot
                    // 1. Otherwise the "-" form goes to slot 0, and if neither form exists the
                    // label and input are cleared.
                    if (varname != null)
                    {
                        register_name.Text = "";

                        update_adress((varname), 0);

                        if (tag_name != null)
                        {
                            update_adress((tag_name), 1);
                        }
                    }
                    else
                    {
                        if (tag_name != null)
                        {
                            register_name.Text = "";

                            update_adress((tag_name), 0);
                        }
                        else
                        {
                            Address_lable.Content = "";
                            register_name.Text = "";
                        }
                    }
                }
                else
                {
                    Address_lable.Content = "";
                    register_name.Text = "";
                }

                // Focus goes back to the input so the next value can be typed right away.
                register_name.Focus();

            }

        }

        /// <summary>
        /// Any code not listed below leaves both labels showing whatever they held before. Many
        /// codes share the same texts.
        /// </summary>
        public void update_text()
        {

            string  hmi_ = program_setting.selection_hmi_master;

            switch (hmi_)
            {


                case "ALTUSAA":
                    this.manufacturer_text.Content = "Altus";
                    this.series_text.Content = "";
                    break;

                case "ALTUSAD":
                    this.manufacturer_text.Content = "Altus";
                    this.series_text.Content = "";
                    break;

                case "EPROAE":
                    this.manufacturer_text.Content = "Eaton";
                    this.series_text.Content = "PicoS";
                    break;

                case "EROC":
                    this.manufacturer_text.Content = "Eaton";
                    this.series_text.Content = "ECO/Pico";
                    break;

                case "EROD":
                    this.manufacturer_text.Content = "Eaton";
                    this.series_text.Content = "ECO/Pico";
                    break;

                case "EROE":
                    this.manufacturer_text.Content = "Allen-bradley";
                    this.series_text.Content = "1747";
                    break;

                case "EROH":
                    this.manufacturer_text.Content = "Eaton";
                    this.series_text.Content = "ECO";
                    break;

                case "EROS":
                    this.manufacturer_text.Content = "Eaton";
                    this.series_text.Content = "Pico";
                    break;

                case "LS_I":
                    this.manufacturer_text.Content = "LS";
                    this.series_text.Content = "";
                    break;

                case "LS_XGB":
                    this.manufacturer_text.Content = "LS";
                    this.series_text.Content = "";
                    break;

                case "LS_XMD":
                    this.manufacturer_text.Content = "LS";
                    this.series_text.Content = "";
                    break;

                
                case "MODBUS_1":
                    this.manufacturer_text.Content = "Pelmerix";
                    this.series_text.Content = "";
                    break;

                case "MODBUS_2":
                    this.manufacturer_text.Content = "Pelmerix";
                    this.series_text.Content = "";
                    break;

                case "MODBUS_3":
                    this.manufacturer_text.Content = "Pelmerix";
                    this.series_text.Content = "";
                    break;

                case "MODBUS_4":
                    this.manufacturer_text.Content = "Pelmerix";
                    this.series_text.Content = "";
                    break;

                case "MIS_UNI1":
                    this.manufacturer_text.Content = "Misubishi";
                    this.series_text.Content = "FX Series";
                    break;
                case "MIS_UNI2":
                    this.manufacturer_text.Content = "Misubishi";
                    this.series_text.Content = "FX Series";
                    break;
                case "MIS_UNI3":
                    this.manufacturer_text.Content = "Misubishi";
                    this.series_text.Content = "FX Series";
                    break;
                case "MIS_UNI4":
                    this.manufacturer_text.Content = "Misubishi";
                    this.series_text.Content = "FX Series";
                    break;


                case "OMRO":
                    this.manufacturer_text.Content = "OMRON";
                    this.series_text.Content = "";
                    break;

                case "OMRONF":
                    this.manufacturer_text.Content = "OMRON";
                    this.series_text.Content = "";
                    break;

                case "OMRONP":
                    this.manufacturer_text.Content = "Omron";
                    this.series_text.Content = "";
                    break;

                case "PANA1":
                    this.manufacturer_text.Content = "Panansonic";
                    this.series_text.Content = "FP_Series 0";
                    break;

                case "PANA2":
                    this.manufacturer_text.Content = "Panasonic";
                    this.series_text.Content = "EF-S series";
                    break;

                case "PANA3":
                    this.manufacturer_text.Content = "Panansonic";
                    this.series_text.Content = "FP_Series";
                    break;

                case "PANA4":
                    this.manufacturer_text.Content = "Panansonic";
                    this.series_text.Content = "FP_Series";
                    break;


                case "SIE_UNI1":
                    this.manufacturer_text.Content = "Siemens";
                    this.series_text.Content = "ISO";
                    break;

                case "SIE_UNI2":
                    this.manufacturer_text.Content = "Siemens";
                    this.series_text.Content = "";
                    break;

                case "UNITE_UNI1":
                    this.manufacturer_text.Content = "unitelways";
                    this.series_text.Content =""; 
                    break;

                case "UNITE_UNI2":
                    this.manufacturer_text.Content = "unitelways";
                    this.series_text.Content = "";
                    break;

                case "UNITE_UNI3":
                    this.manufacturer_text.Content = "unitelways";
                    this.series_text.Content = "";
                    break;

                case "UNITE_UNI4":
                    this.manufacturer_text.Content = "unitelways";
                    this.series_text.Content = "";
                    break;


            

                // The series label gets the four-character text "null", which is displayed as is;
                // the label is not emptied.
                case "SCHN_I":
                    this.manufacturer_text.Content = "Schneider";
                    this.series_text.Content = "null";
                    break;

                case "SCHN_I1":
                    this.manufacturer_text.Content = "Schneider";
                    this.series_text.Content = "null";
                    break;

                case "SCHN_0":
                    this.manufacturer_text.Content = "Schneider";
                    this.series_text.Content = "null";
                    break;

                case "SCHN_0_1":
                    this.manufacturer_text.Content = "Schneider";
                    this.series_text.Content = "null";
                    break;

                case "SCHN_A":
                    this.manufacturer_text.Content = "Schneider";
                    this.series_text.Content = "null";
                    break;

                case "SCHN_A1":
                    this.manufacturer_text.Content = "Schneider";
                    this.series_text.Content = "null";
                    break;

                case "SCHN_P1":
                    this.manufacturer_text.Content = "Schneider";
                    this.series_text.Content = "null";
                    break;

                case "SCHN_P2":
                    this.manufacturer_text.Content = "Schneider";
                    this.series_text.Content = "null";
                    break;

                case "SCHN_P3":
                    this.manufacturer_text.Content = "Schneider";
                    this.series_text.Content = "null";
                    break;


                case "ALPH_NC":
                    this.manufacturer_text.Content = "DK power";
                    this.series_text.Content = "Downloader";
                    break;

            }


        }

        /// <summary>
        /// Builds a Memory with the allowed letters and looks the input up among the project's
        /// tags. If a tag matches, that tag's formatted value replaces the typed text before the
        /// range check. On success the label gets tooltip text from get_tooltip_address with "|"
        /// and 2; on failure both the label and the input are cleared.
        /// </summary>
        public void update_adress(string input_st, int select_label)
        {

            Memory mymemory = new Memory();


            // These letters are assigned to mymemory.valid before any check runs on the memory
            // string.
            string[] dict = { "X", "Y", "M", "S", "T", "C", "W", "D", "F" };


            mymemory.valid = dict;
            // memory_ starts as the raw input and keeps that value when no tag matches.
            mymemory.memory_ = input_st;


            // An explicit cast, so it throws InvalidCastException if proj_data holds an object of
            // another type.
            project_data joe = (project_data)data_shared_program.proj_data;

            // A negative result means no tag matched; zero or more is used directly as an index
            // into joe.tags.
            Int32 position_memory = mymemory.check_tag_exist(input_st, joe);//check if the tag is exist if the function is found the positon will be number

            bool change_ = false;

            if (position_memory >= 0)
            {
                change_ = true;

            }
            else
            {
                change_ = false;
            }




            if (change_)
            {
                // Example: if the input matches the tag at index 3, memory_ becomes
                // tags_value_format(joe.tags[3]), and the range check below runs on that value,
                // not on the typed name.
                mymemory.memory_ = (string)proje_proprties.tags_value_format(joe.tags[position_memory]);


            }




            // Checks memory_, which is either the typed text or the matched tag's formatted value.
            if (mymemory.chek_valid_range(mymemory.memory_))
            {

                Address_lable.Content = fun_tools.get_tooltip_address(mymemory, "|", 2);

            }

            else
            {
                Address_lable.Content = "";
                register_name.Text = "";
            }



        }

        /// <summary>
        /// The mode comes from Option_select. Index 0 treats the text as a register name and passes
        /// it straight through. Index 1 or 2 reads it as a number and keeps only the "-" form
        /// (index 1) or only the "|" form (index 2). Any other index returns without moving focus.
        /// </summary>
        private void Register_name_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            bool enter_key = e.Key == Key.Return && true;


            if (enter_key)
            {

                int num_value = 0;

                string tooltip_name_ = null;

                string real_tag=null;

                if (Option_select.SelectedIndex == 0)
                {

                    // Cleared first so that a failed lookup leaves the label empty; update_adress
                    // sets it again only when the range check passes.
                    Address_lable.Content = "";

                    update_adress(register_name.Text, 0);

                }
                else
                {

                    // Catches index -1 (nothing selected) and any index above 2. The method
                    // returns early, so the Focus call at the end is skipped.
                    if (Option_select.SelectedIndex != 1 && Option_select.SelectedIndex != 2)
                    {
                        return;
                    }


                    string input_string = "";

                    string input_string_magic = "";

                    if (register_name.Text.Length > 2)
                    {
                        input_string = register_name.Text.Substring(2);
                        input_string_magic = register_name.Text.Substring(0, 2);
                    }

                    bool is_binary = Memory_alluction.isbinary(input_string) && string.Equals(input_string_magic, binary_prefix, StringComparison.OrdinalIgnoreCase);
                    bool is_hex = Memory_alluction.ishex(input_string) && string.Equals(input_string_magic, hex_prefix, StringComparison.OrdinalIgnoreCase);

                    // Uses the same parse order and prefix rules as the address handler above.
                    bool test = int.TryParse(register_name.Text, out num_value) || (is_binary && try_convert(input_string, 2, out num_value)) || is_hex;

                    if (test)
                    {

                        if (is_hex)
                        {
                            num_value = Convert.ToInt32(input_string, 16);
                        }

                        if (is_binary)
                        {
                            num_value = Convert.ToInt32(input_string, 2);
                        }

                        real_tag = fun_tools.get_variabelOf_adres(num_value, tag_separator);
                        tooltip_name_ = fun_tools.get_variabelOf_adres(num_value, "|");

                        // Exactly one name form survives these two checks, and the branches below
                        // use it. Example: with index 1 and number 100, tooltip_name_ is dropped
                        // and the "-" form, if found, is passed to update_adress.
                        if (Option_select.SelectedIndex == 2)
                        {
                            real_tag = null;
                        }

                        if (Option_select.SelectedIndex == 1)
                        {
                            tooltip_name_ = null;
                        }

                        if (tooltip_name_ != null)
                        {
                            register_name.Text = "";

                            update_adress(tooltip_name_, 0);
                        }
                        else
                        {
                            if (real_tag != null)
                            {
                                register_name.Text = "";

                                update_adress(real_tag, 0);
                            }
                            else
                            {
                                Address_lable.Content = "";
                                register_name.Text = "";
                            }
                        }

                    }
                    else
                    {


                        Address_lable.Content = "";
                        register_name.Text = "";
                    }


                }

                // Runs for index 0 and for the numeric modes alike, so the input keeps focus after
                // each lookup.
                register_name.Focus();

            }


        }

        /// <summary>
        /// The setting is written before update_text because update_text reads the stored setting,
        /// not the combo box.
        /// </summary>
        private void Hmi_selector_DropDownClosed(object sender, EventArgs e)
        {
            

                 program_setting.selection_hmi_master = hmi_selector.Text;

            update_text();
        }

        /// <summary>
        /// Sets the prompt to "type register name" for index 0 and "type data name" for index 1 or
        /// 2; any other index leaves the prompt unchanged. The null checks cover the case where the
        /// label field is not yet set, such as when the event fires while the XAML is still
        /// loading.
        /// </summary>
        private void Option_select_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {



            bool test;
            if (Option_select.SelectedIndex == 0)
            {
                 test = ((register_or_address != null) ? true : false);
            }
            else
            {
                test = false;
            }




            if (test)
            {
                register_or_address.Content = "type register name";
            }
            else
            {
                if (Option_select.SelectedIndex == 1 || Option_select.SelectedIndex == 2)
                {

                   bool test1= ((register_or_address != null) ? true : false);


                    
                    if (test1)
                    {

                        register_or_address.Content = "type data name";
                    }

                   
                      
                }
            }


        }

        /// <summary>
        /// Returns false with value 0 only on OverflowException; any other exception from
        /// Convert.ToInt32 propagates. Both callers call it only after isbinary has accepted the
        /// digits. With base 2, 32 ones give -1 as a two's-complement value, while a 33-digit
        /// string overflows.
        /// </summary>
        private static bool try_convert(string digits, int radix, out int value)
        {
            try
            {
                value = Convert.ToInt32(digits, radix);
                return true;
            }
            catch (OverflowException)
            {
                value = 0;
                return false;
            }
        }

        private void Help_button_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

        }
    }
}
