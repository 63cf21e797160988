/*
 * Describes one operand slot and checks typed operand text against it. The slot holds the list of
 * accepted prefixes and formats, inclusive literal bounds and the current text. chek_valid_range
 * first runs chek_valid, which only asks whether the leading character, the two-character prefix
 * or a numeric form is allowed by the valid list. If that passes, chek_range tests the register
 * number against the per-prefix limits in vars_main, or the literal value against minimum and
 * maximum. The valid list must be assigned before either check, and the comparison strings come
 * from ResourceStrings by numeric id.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Web;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Automation;
using Privitia;

namespace Privitia
{
    [System.Serializable]
    public class Memory
    {

        private string sticker_memoryField;

        private string tagField;

        private string memory_Field;

        /// <summary>
        /// Entries searched by chek_valid and chek_range with Array.IndexOf; it stays null until
        /// Fil_Memory or the valid setter assigns it, and Array.IndexOf throws
        /// ArgumentNullException on a null array.
        /// </summary>
        private string[] validField;

        private int maximumField;

        private int minimumField;

        public Memory()
        {
            Initialize();
        }

        public string Sticker_memory
        {
            get
            {
                return this.sticker_memoryField;
            }
            set
            {
                this.sticker_memoryField = value;
            }
        }

        public string tag
        {
            get
            {
                return this.tagField;
            }
            set
            {
                this.tagField = value;
            }
        }

        /// <summary>
        /// Reads and writes the same tagField as the tag property, so the two always hold the same
        /// value.
        /// </summary>
        public string Tag { get => tag; set => tag = value; }

        public string memory_
        {
            get
            {
                return this.memory_Field;
            }
            set
            {
                this.memory_Field = value;
            }
        }

        public string[] valid
        {
            get
            {
                return this.validField;
            }
            set
            {
                this.validField = value;
            }
        }

        /// <summary>
        /// Returns true only when chek_valid and then chek_range both accept the text; chek_range
        /// is not reached when chek_valid fails, so null or empty input returns false at the first
        /// step.
        /// </summary>
        public bool chek_valid_range(string input_string)
        {
            bool flag = false;
            bool flag_err;

            if (!this.chek_valid(input_string))
            {
                flag_err = true;
            }
            else
            {
                flag_err = false;
            }


            if (!flag_err)
            {

                flag = true;

                if (!this.chek_range(input_string))
                {
                    flag = false;
                }

            }
            else
            {

                flag = false;

            }

            return flag;

        }

        public bool chek_valid(string input_string)
        {
            bool return_var = false;
            int int_value;
            float float_value;
            string value_part = "";
            string prefix = "";

            if ((input_string == null) || (input_string.Length < 1))
            {
                return return_var;
            }

            // Uppercased once, so each later match is case-insensitive for the input; entries in
            // valid must themselves be uppercase to match anything.
            input_string = input_string.ToUpper();

            // Inputs of two characters or fewer leave prefix and value_part empty, so the prefixed
            // hex and binary branches cannot match them; "A5" can only pass the single-character,
            // whole-string numeric or two-character tests.
            if (input_string.Length > 2)
            {
                value_part = input_string.Substring(2);
                prefix = input_string.Substring(0, 2);
            }

            // Branches are tried in order and the first that holds wins: listed leading character,
            // an entry that accepts any text, whole-string int, non-negative int, prefixed hex,
            // prefixed binary, float, then a listed two-character prefix.
            if (System.Array.IndexOf(this.valid, input_string.Substring(0, 1)) >= 0)
            {
                return_var = true;
            }
            else if (System.Array.IndexOf(this.valid, LookupString(4380)) >= 0)
            {
                return_var = true;
            }
            else if ((System.Array.IndexOf(this.valid, LookupString(4396)) >= 0) && int.TryParse(input_string, out int_value))
            {
                return_var = true;
            }
            else if ((System.Array.IndexOf(this.valid, LookupString(4388)) >= 0) && int.TryParse(input_string, out int_value) && (int_value >= 0))
            {
                return_var = true;
            }
            else if ((System.Array.IndexOf(this.valid, LookupString(4412)) >= 0) && (prefix.ToUpper() == LookupString(6380)) && int.TryParse(value_part, System.Globalization.NumberStyles.HexNumber, null, out int_value))
            {
                return_var = true;
            }
            else if ((System.Array.IndexOf(this.valid, LookupString(4420)) >= 0) && (prefix.ToUpper() == LookupString(6388)) && fun_tools.check_string_bin(value_part))
            {
                return_var = true;
            }
            else if ((System.Array.IndexOf(this.valid, LookupString(4404)) >= 0) && float.TryParse(input_string, out float_value))
            {
                return_var = true;
            }
            else if ((input_string.Length >= 2) && (System.Array.IndexOf(this.valid, input_string.Substring(0, 2)) >= 0))
            {
                return_var = true;
            }

            return return_var;

        }

        public bool chek_range(string input_string)
        {
            bool return_var = true;
            int max = -1;
            int reg_number;
            int decInt;
            float float_value;
            string number_part, upper_string, prefix;
            string bin = "";
            string var_d = "";

            if ((input_string == null) || (input_string.Length < 1))
            {
                return false;
            }

            // The prefix is the first character and the number the rest, unless the input is
            // longer than two characters and its second character is not a digit. In that case the
            // prefix takes two characters: "AB7" gives prefix "AB" and number "7", while "A17"
            // gives prefix "A" and number "17".
            number_part = input_string.Substring(1, input_string.Length - 1);
            upper_string = input_string.ToUpper();
            prefix = upper_string.Substring(0, 1);

            if ((input_string.Length > 2) && !int.TryParse(upper_string.Substring(1, 1), out reg_number))
            {
                number_part = input_string.Substring(2, input_string.Length - 2);
                prefix = upper_string.Substring(0, 2);
            }

            /* ---------maximum by register prefix-----------*/
            if (prefix == LookupString(712))
            {
                max = vars_main.max_MB_X;
            }
            else if (prefix == LookupString(718))
            {
                max = vars_main.max_MB_Y;
            }
            else if (prefix == LookupString(724))
            {
                max = vars_main.max_MB_M;
            }
            else if (prefix == LookupString(730))
            {
                max = vars_main.max_MB_S;
            }
            else if (prefix == LookupString(736))
            {
                max = vars_main.max_MB_T;
            }
            else if (prefix == LookupString(742))
            {
                max = vars_main.max_MB_C;
            }
            else if (prefix == LookupString(748))
            {
                max = vars_main.max_Reg_W;
            }
            else if (prefix == LookupString(754))
            {
                max = vars_main.max_Reg_F;
            }
            else if (prefix == LookupString(760))
            {
                max = vars_main.max_Reg_F;
            }
            else if (prefix == LookupString(766))
            {
                max = vars_main.max_MB_X - 16;
            }
            else if (prefix == LookupString(774))
            {
                max = vars_main.max_MB_Y - 16;
            }
            else if (prefix == LookupString(782))
            {
                max = vars_main.max_MB_M - 16;
            }
            else if (prefix == LookupString(790))
            {
                max = vars_main.max_MB_S - 16;
            }

            // A register reference passes only with 0 <= number < max; with max 16, 15 passes and
            // 16 fails. A failure here can still be overturned by the literal checks below, which
            // only ever set the result to true.
            if (!int.TryParse(number_part, out reg_number))
            {
                return_var = false;
            }
            else if ((reg_number >= max) | (reg_number < 0))
            {
                return_var = false;
            }

            if (input_string.Length > 2)
            {
                bin = input_string.Substring(2);
                var_d = input_string.Substring(0, 2);
            }

            // When valid holds this entry, any input under 200 characters returns true at once,
            // bypassing both the register result and the 17-character limit at the end.
            if ((System.Array.IndexOf(this.valid, LookupString(4380)) >= 0) && (input_string.Length < 200))
            {
                return true;
            }

            // Literal checks mirror chek_valid but also require minimum <= value <= maximum; with
            // 0 and 255, "255" passes and "256" does not. Only the first format whose condition
            // holds is tested, so an out-of-range decimal is not retried as another format.
            if ((System.Array.IndexOf(this.valid, LookupString(4396)) >= 0) && int.TryParse(input_string, out decInt))
            {
                if ((decInt <= this.maximum) && (decInt >= this.minimum))
                {
                    return_var = true;
                }
            }
            else if ((System.Array.IndexOf(this.valid, LookupString(4412)) >= 0) && (var_d.ToUpper() == LookupString(6380)) && int.TryParse(bin, System.Globalization.NumberStyles.HexNumber, null, out decInt))
            {
                /* by hex value */
                if ((decInt <= this.maximum) && (decInt >= this.minimum))
                {
                    return_var = true;
                }
            }
            else if ((System.Array.IndexOf(this.valid, LookupString(4420)) >= 0) && (var_d.ToUpper() == LookupString(6388)) && fun_tools.check_string_bin(bin))
            {
                /* by binary value */
                if (bin.Length > 0)
                {
                    // If check_string_bin lets bin through, Convert.ToInt32 with base 2 takes up
                    // to 32 digits; a longer string throws OverflowException here, before the
                    // 17-character cutoff is applied.
                    decInt = Convert.ToInt32(bin, 2);

                    if ((decInt <= this.maximum) && (decInt >= this.minimum))
                    {
                        return_var = true;
                    }
                }
            }
            else if ((System.Array.IndexOf(this.valid, LookupString(4388)) >= 0) && int.TryParse(input_string, out decInt) && (decInt >= 0))
            {
                if ((decInt <= this.maximum) && (decInt >= this.minimum))
                {
                    return_var = true;
                }
            }
            else if ((System.Array.IndexOf(this.valid, LookupString(4404)) >= 0) && float.TryParse(input_string, out float_value))
            {
                // The int bounds are converted to float for the comparison, so 2.5 passes for
                // minimum 0 and maximum 3.
                if ((float_value <= this.maximum) && (float_value >= this.minimum))
                {
                    return_var = true;
                }
            }

            // Applied last, so input longer than 17 characters fails whatever the earlier checks
            // found; only the early return above escapes it.
            if (input_string.Length > 17)
            {
                return_var = false;
            }

            return return_var;

        }

        /// <summary>
        /// Linear search of proj_data.tags by tag_name using an ordinal comparison that ignores
        /// case; returns the index of the first match or -1, so duplicate names resolve to the
        /// lowest index.
        /// </summary>
        public int check_tag_exist(string input_st, project_data proj_data)
        {
            int i, working_int = -1;
            bool check_name;
            int return_var_int;
            for (i = 0; i <= proj_data.tags.Count - 1; i++)
            {
                check_name = string.Equals(proj_data.tags[i].tag_name, input_st, StringComparison.OrdinalIgnoreCase);

                if (check_name)
                {
                    working_int = i;
                    break;
                }


            }
            return_var_int = working_int;
            return return_var_int;
        }


        /// <summary>
        /// Returns the index of the first tag whose register text equals input_st, or -1; the
        /// string comparison is ordinal and case-sensitive.
        /// </summary>
        public int check_name_in_tag_exist(string input_st, project_data proj_data)
        {
            int i, working_int = -1;
            bool check_name;
            int return_var_int;


            for (i = 0; i <= proj_data.tags.Count - 1; i++)
            {

                // For tags whose Variable equals this looked-up string, input_st must equal
                // Variable followed by Registry_number; for all other tags it must equal
                // Registry_number alone.
                if (proj_data.tags[i].Variable == LookupString(7796))
                {
                    check_name = (proj_data.tags[i].Variable + proj_data.tags[i].Registry_number) == input_st;
                }
                else
                {
                    check_name = proj_data.tags[i].Registry_number == input_st;
                }


                if (check_name)
                {
                    working_int = i;
                    break;
                }


            }
            return_var_int = working_int;

            return return_var_int;

        }

        /// <summary>
        /// Inclusive upper bound for literal values in chek_range. Like minimum, it defaults to 0,
        /// so until both are set only a literal 0 passes the bound checks.
        /// </summary>
        public int maximum
        {
            get
            {
                return this.maximumField;
            }
            set
            {
                this.maximumField = value;
            }
        }

        public int minimum
        {
            get
            {
                return this.minimumField;
            }
            set
            {
                this.minimumField = value;
            }
        }


        /// <summary>
        /// MemberwiseClone copies each field value, so the copy shares the valid, description and
        /// code arrays and the DataContext object with the original. Changing an element through
        /// one is seen by the other, while assigning a new array to one is not.
        /// </summary>
        public Memory DeepCopy()
        {
            Memory other = (Memory)this.MemberwiseClone();
            return other;
        }

        /// <summary>
        /// Returns the same copy as DeepCopy, typed as object.
        /// </summary>
        public object Clone() => DeepCopy();

        // the status pages: the registers a row may name, the row's register and its value read as reg_mb / mode_output
        public void Fil_Memory(string[] valid_list) => valid = valid_list;
        public void Set_value(string memory_name, int view_seting) => memory_ = memory_name;
        public string Get_value(string reg_mb, int mode_output) => Memory_alluction.Get_value(this, reg_mb, mode_output);
        // the tag that a node selection put on the operand (null: typed in)
        public object DataContext { get; set; }

        // read by fun_tools.get_Tooltip: notes and codes of the operand, its bit width and owner function number
        public string[] description = new string[0];
        /// <summary>
        /// Like description, this starts as an empty array rather than null, so readers can loop
        /// over it before anything is assigned.
        /// </summary>
        public string[] code = new string[0];
        public int bits;
        public int OBJ;

        /// <summary>
        /// Resolves the comparison strings used by the checks from ResourceStrings by numeric id.
        /// </summary>
        internal static string LookupString(int id)
        {
            return ResourceStrings.ResourceStrings.GetString(id);
        }

        /// <summary>
        /// Although static, this runs from every constructor, so ResourceStrings.Initialize is
        /// called once for each Memory created.
        /// </summary>
        internal static void Initialize()
        {
            ResourceStrings.ResourceStrings.Initialize();
        }

    }





}
