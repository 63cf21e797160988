/*
 * Looks up the description stored for an addressed memory variable, and checks whether a string
 * consists only of two allowed characters or parses as a hexadecimal int. The lookup splits an
 * address into a one-character area prefix and a numeric index. It matches the prefix against
 * resource strings and reads the description from the matching memory block or register array, but
 * only when the index is below that area's maximum in vars_main. The two checks are independent
 * static helpers.
 */
using Microsoft.Win32;
using System;
using System.Windows;
using SimpleWifi;
using System.Windows.Threading;
using System.Globalization;
using System.Windows.Controls;
using System.Net.Sockets;
using System.Security.Permissions;


namespace Privitia
    {
    public partial class Memory_alluction
    {



        // Получение описания для определённой переменной.
        // _______________________________________________

        public static string get_variable_description_(string input_string)
        {
            string output_string = "";
            // Strings of zero or one character return the empty string, because an address needs a
            // prefix and at least one index character.
            if (input_string == null || input_string.Length <= 1) return output_string;

            // Everything after the first character becomes the index: for "x12" this gives "12",
            // while the uppercased copy supplies the prefix "X".
            string number_format = input_string.Substring(1, input_string.Length - 1);
            string memory_value = input_string.ToUpper();
            string memory_numone = memory_value.Substring(0, 1);
            int index = 0;
            int parsed = 0;
            // A non-numeric index, such as the "Ab" in "XAb", ends the lookup with an empty
            // result.
            if (!int.TryParse(number_format, out parsed)) return output_string;
            index = Convert.ToInt32(number_format);
            if (memory_numone == null) return output_string;

            // Prefixes are compared case-insensitively against resource strings in this order, and
            // the first match picks the area. An unmatched prefix, or an index at or above that
            // area's maximum, leaves the result empty.
            if (string.Equals(memory_numone, ResourceStrings.ResourceStrings.GetString(724), StringComparison.OrdinalIgnoreCase))
            {
                if (index < vars_main.max_MB_M) output_string = (string)GetDescription(MemoryBlockM[index]);
            }
            else if (string.Equals(memory_numone, (string)ResolveString(712), StringComparison.OrdinalIgnoreCase))
            {
                if (index < vars_main.max_MB_X) output_string = (string)GetDescription(MemoryBlockX[index]);
            }
            else if (string.Equals(memory_numone, (string)ResolveString(718), StringComparison.OrdinalIgnoreCase))
            {
                if (index < vars_main.max_MB_Y) output_string = (string)GetDescription(MemoryBlockY[index]);
            }
            else if (string.Equals(memory_numone, (string)ResolveString(730), StringComparison.OrdinalIgnoreCase))
            {
                if (index < vars_main.max_MB_S) output_string = (string)GetDescription(MemoryBlockS[index]);
            }
            else if (string.Equals(memory_numone, (string)ResolveString(736), StringComparison.OrdinalIgnoreCase))
            {
                if (index < vars_main.max_Reg_T) output_string = (string)GetDescription(MemoryBlockT[index]);
            }
            else if (string.Equals(memory_numone, (string)ResolveString(742), StringComparison.OrdinalIgnoreCase))
            {
                if (index < vars_main.max_Reg_C) output_string = (string)GetDescription(MemoryBlockC[index]);
            }
            else if (string.Equals(memory_numone, (string)ResolveString(748), StringComparison.OrdinalIgnoreCase))
            {
                if (index < vars_main.max_Reg_W) output_string = (string)GetDescription(Reg_W[index]);
            }
            else if (string.Equals(memory_numone, (string)ResolveString(754), StringComparison.OrdinalIgnoreCase))
            {
                // Reg_D and Reg_F entries expose Description as a property instead of going
                // through GetDescription.
                if (index < vars_main.max_Reg_D) output_string = Reg_D[index].Description;
            }
            else if (string.Equals(memory_numone, (string)ResolveString(760), StringComparison.OrdinalIgnoreCase))
            {
                if (index < vars_main.max_Reg_F) output_string = Reg_F[index].Description;
            }

            return output_string;
    }



        /// <summary>
        /// Проверить, соответствует ли символ двоичному и является битом
        /// </summary>
        /// <param name="input_string">Такой ввод</param>
        /// <returns>Возвращает true, если двоично</returns>
        public static bool isbinary(string input_string)
        {
            
            int counter = 0;
            string check = "";
            // Each character is compared with two resource strings, and the first character
            // matching neither returns false; an empty input never enters the loop and returns
            // true.
            while(counter < input_string.Length)
            {
                check = input_string.Substring(counter, 1);
                if ( check != (string)ResolveString(1662) && check != ResourceStrings.ResourceStrings.GetString(1506))
                {
                    return false;
                }
                counter++;
            }
            return true;
        }

        /// <summary>
        /// Проверить, является ли символ шестнадцатеричным
        /// </summary>
        /// <param name="input_string">Такой ввод</param>
        /// <returns>Возвращает true, если это шестнадцатеричное число</returns>
        public static bool ishex(string input_string)
        {
            int index = 0;
            // HexNumber accepts hex digits with optional surrounding white space; "FFFFFFFF"
            // succeeds as -1, while nine digits overflow and fail, as does an empty string.
            bool is_hex_ = int.TryParse(input_string, System.Globalization.NumberStyles.HexNumber, CultureInfo.CurrentCulture, out index);

            return is_hex_;
        }



    }






}
