/*
 * Decides whether an input text can be stored at a memory location. The location text comes from
 * the tag when one exists, otherwise from memory_, and is range-checked through IsValidRange. It
 * is then split into a one- or two-letter area and an address. The input is read as prefixed
 * binary, prefixed hex or a decimal number; other text is judged only by its length under display
 * types 3 and 4. The area then decides whether the value must fit 16 bits or 32 bits or be
 * boolean-like.
 */
using System;
using System.Text;

namespace Privitia
{
    public partial class Memory_alluction
    {
        /// <summary>
        /// метод проверки памяти на корректность данных
        /// </summary>
        public static bool chek_value(Memory memory_input, string input_val, string reg_mb, int type_disp)
        {
            // A non-null tag overrides memory_ as the location text.
            string mem_val = memory_input.memory_;

            if (GetTag(memory_input) != null)
                mem_val = (string)GetTag(memory_input);

            // A location needs an area letter plus at least one more character, so empty or
            // single-letter text is rejected before any Substring call.
            if (mem_val.Length <= 1)
                return false;

            if (!IsValidRange(memory_input, GetMemoryText(memory_input)))
                return false;

            string lst_mb_val = mem_val.Substring(1, mem_val.Length - 1);
            string mem_upper = mem_val.ToUpper();
            string area = mem_upper.Substring(0, 1);

            //область памяти из двух букв
            int dlj_ch;
            // A non-digit second character makes the area two letters, so "AB12" gives area "AB"
            // and address "12", while "A12" gives area "A" and address "12".
            if (mem_val.Length > 2 && !int.TryParse(mem_upper.Substring(1, 1), out dlj_ch))
            {
                lst_mb_val = mem_val.Substring(2, mem_val.Length - 2);
                area = mem_upper.Substring(0, 2);
            }

            string digits = "";
            string prefix = "";

            // Inputs of two characters or fewer keep an empty prefix and digits, so they skip the
            // binary and hex branches.
            if (input_val.Length > 2)
            {
                digits = input_val.Substring(2);
                prefix = input_val.Substring(0, 2);
            }

            double value = 0d;
            string first_letter = area.Substring(0, 1);

            if (prefix.ToUpper() == (string)ResolveString(6388) && IsBinary(digits))
            {
                if (digits.Length > 32)
                    digits = digits.Substring(0, 32);

                // For this area letter the result is narrowed to short, so sixteen 1-bits give
                // 65535 and then -1.
                if (first_letter == (string)ResolveString(748))
                    value = (short)Convert.ToInt32(digits, 2);
                else
                    value = Convert.ToInt32(digits, 2);
            }
            else if (prefix.ToUpper() == (string)ResolveString(6380) && IsHex(digits))
            {
                if (digits.Length > 8)
                    digits = digits.Substring(0, 8);

                // Narrowing works as in the binary branch: "FFFF" gives 65535, stored as -1.
                if (first_letter == (string)ResolveString(748))
                    value = (short)Convert.ToInt32(digits, 16);
                else
                    value = Convert.ToInt32(digits, 16);
            }
            else if (double.TryParse(input_val, out value))
            {
                value = double.Parse(input_val);
            }
            else if (input_val.ToUpper() != (string)ResolveString(50642) && input_val.ToUpper() != (string)ResolveString(50650))
            {
                // Text matching neither boolean word is accepted or rejected by length alone.
                string mem_first = mem_val.Substring(0, 1).ToUpper();

                //строка в памяти
                if (type_disp == 3)
                {
                    // Type 3 counts characters: at most 2 for one area letter, at most 4 for three
                    // others; any other letter is rejected.
                    if (mem_first == (string)ResolveString(748))
                        return input_val.Length <= 2;

                    if (mem_first == (string)ResolveString(754) || mem_first == (string)ResolveString(736) || mem_first == (string)ResolveString(742))
                        return input_val.Length <= 4;

                    return false;
                }

                if (type_disp == 4)
                {
                    // Type 4 counts bytes from Encoding.Default, so a character that encodes to
                    // several bytes uses several units of the limit.
                    byte[] out_val = Encoding.Default.GetBytes(input_val);

                    if (mem_first == (string)ResolveString(748))
                        return out_val.Length <= 2;

                    if (mem_first == (string)ResolveString(754) || mem_first == (string)ResolveString(736) || mem_first == (string)ResolveString(742))
                        return out_val.Length <= 4;

                    return false;
                }

                return false;
            }

            // int.Parse throws FormatException if the address part is not numeric.
            int adr = int.Parse(lst_mb_val);

            string input_upper = input_val.ToUpper();
            // The two words leave value at 0 after the failed TryParse, so they also pass the
            // short and int range checks.
            bool is_bool = input_upper == (string)ResolveString(50642) | value == 1d | input_upper == (string)ResolveString(50650) | value == 0d;
            // For example, 70000 fails is_short but passes is_int.
            bool is_short = value >= -32768d && value <= 32767d;
            bool is_int = value >= -2147483648d && value <= 2147483647d;

            if (area == (string)ResolveString(790) || area == (string)ResolveString(766) || area == (string)ResolveString(774)
                || area == (string)ResolveString(782) || area == (string)ResolveString(748))
            {
                return is_short;
            }

            if (area == (string)ResolveString(754) || area == (string)ResolveString(760))
            {
                return is_int;
            }

            if (area == (string)ResolveString(724) || area == (string)ResolveString(730) || area == (string)ResolveString(718) || area == (string)ResolveString(712))
            {
                return is_bool;
            }

            if (area == (string)ResolveString(742) || area == (string)ResolveString(736))
            {
                // These two areas depend on reg_mb: one value requires a boolean, another a 32-bit
                // value, and anything else is rejected.
                if (reg_mb == (string)ResolveString(50610))
                    return is_bool;

                if (reg_mb == (string)ResolveString(9632))
                    return is_int;

                return false;
            }

            // Areas not listed above are rejected.
            return false;
        }
    }
}
