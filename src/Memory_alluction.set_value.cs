/*
 * Parses a text value and writes it into one of the shared `vars_main` memory arrays, picked by an
 * address string such as a letter prefix plus an index. The address comes from the `Memory`
 * object's `memory_` field or from its tag when one is set, and `chek_valid_range` must accept it
 * first. The value text is then converted by trying, in order, a two-character prefixed binary or
 * hex form, a decimal number, two boolean words, and, for types 3 and 4, ASCII packing. Finally
 * the prefix chooses which array gets the value, and `reg_mb` decides between the bit and register
 * arrays for two of the prefixes.
 */
using System;
using System.Text;
using System.Windows;

namespace Privitia
{
    public partial class Memory_alluction
    {
        public static bool Set_value(Memory memory_input, string input_val, string reg_mb, int type_value)
        {
            string memory;
            string memory_upper;
            string reg_1;
            string number_text;
            int number;
            int check;
            double value;
            bool check_memory;

            // A non-null tag overrides the address held in `memory_`.
            memory = Convert.ToString(memory_input.memory_);
            if (GetTag(memory_input) != null)
            {
                memory = (string)GetTag(memory_input);
            }

            // At least a prefix character and one index character are needed, so "D" alone is
            // rejected here.
            if (memory.Length <= 1)
            {
                return false;
            }

            if (memory_input.chek_valid_range(memory) == false)
            {
                return false;
            }

            /* memory type and index */
            number_text = memory.Substring(1, memory.Length - 1);
            memory_upper = memory.ToUpper();
            reg_1 = memory_upper.Substring(0, 1);
            // A non-digit second character makes a two-letter prefix: "TN5" gives prefix "TN" and
            // index text "5", while "D100" gives "D" and "100". The prefix is upper-cased, but the
            // index text is cut from the original string.
            if (memory.Length > 2 && int.TryParse(memory_upper.Substring(1, 1), out check) == false)
            {
                number_text = memory.Substring(2, memory.Length - 2);
                reg_1 = memory_upper.Substring(0, 2);
            }

            bool type_uint16 = type_value == 3;
            bool type_uint32 = type_value == 4;

            byte[] inbyte;
            int y = 0;
            int nubm_i = 0;

            string input_head = "";
            string input_data = "";

            /* converting */
            check_memory = true;
            value = 0;
            // Only strings longer than two characters are split into a two-character head and the
            // data after it; shorter ones go straight to the decimal and later checks.
            if (input_val.Length > 2)
            {
                input_data = input_val.Substring(2);
                input_head = input_val.Substring(0, 2);
            }

            // A prefixed string whose data fails the digit check is not rejected here; it falls
            // through to the decimal parse and the later branches.
            if (input_head.ToUpper() == (string)ResolveString(6388) && IsBinary(input_data))
            {
                // Only the first 32 binary digits are kept so the text fits `Convert.ToInt32`; for
                // example, data "101" gives 5.
                if (input_data.Length > 32)
                {
                    input_data = input_data.Substring(0, 32);
                }
                value = Convert.ToInt32(input_data, 2);
            }
            else if (input_head.ToUpper() == (string)ResolveString(6380) && IsHex(input_data))
            {
                // Eight hex digits are 32 bits, the most `Convert.ToInt32` takes in base 16.
                if (input_data.Length > 8)
                {
                    input_data = input_data.Substring(0, 8);
                }
                value = Convert.ToInt32(input_data, 16);
            }
            else if (double.TryParse(input_val, out value))
            {
                /* decimal value */
            }
            else if (input_val.ToUpper() == (string)ResolveString(50642) | input_val.ToUpper() == (string)ResolveString(50650))
            {
                // The first word stores 1, and the other word stores 0.
                if (input_val.ToUpper() == (string)ResolveString(50642))
                {
                    value = 1;
                }
                else
                {
                    value = 0;
                }
            }
            else if (type_uint16 == true | type_uint32 == true)
            {
                // Each ASCII byte i is ORed in at bit 8*i, so "AB" gives 0x41 | 0x42 << 8 = 0x4241
                // = 16961.
                inbyte = Encoding.ASCII.GetBytes(input_val);
                int i_w;

                i_w = 0;
                while (i_w < inbyte.Length)
                {
                    y |= inbyte[nubm_i] << 8 * i_w;
                    nubm_i++;
                    i_w++;
                }
                value = y;
            }
            else
            {
                // Text that matches no form makes the call return false before any memory is
                // written.
                check_memory = false;
            }

            if (check_memory == false)
            {
                return false;
            }

            // `Convert.ToInt32` throws on an index that isn't numeric, such as "X1A", rather than
            // returning false.
            number = Convert.ToInt32(number_text);

            /* adreess and index rege */
            if (reg_1 == (string)ResolveString(712))
            {
                // Each store narrows the double by a cast to the element type of the target array
                // (byte, short, int or float).
                vars_main.MB_X[number] = (byte)value;
            }
            else if (reg_1 == (string)ResolveString(718))
            {
                vars_main.MB_Y[number] = (byte)value;
            }
            else if (reg_1 == (string)ResolveString(724))
            {
                vars_main.MB_M[number] = (byte)value;
            }
            else if (reg_1 == (string)ResolveString(730))
            {
                vars_main.MB_S[number] = (byte)value;
            }
            else if (reg_1 == (string)ResolveString(736))
            {
                // If `reg_mb` matches neither string, nothing is stored, yet the method still
                // returns true.
                if (reg_mb == (string)ResolveString(50610))
                {
                    vars_main.MB_T[number] = (byte)value;
                }
                else if (reg_mb == (string)ResolveString(9632))
                {
                    vars_main.Reg_T[number] = (int)value;
                }
            }
            else if (reg_1 == (string)ResolveString(742))
            {
                if (reg_mb == (string)ResolveString(50610))
                {
                    vars_main.MB_C[number] = (byte)value;
                }
                else if (reg_mb == (string)ResolveString(9632))
                {
                    vars_main.Reg_C[number] = (int)value;
                }
            }
            else if (reg_1 == (string)ResolveString(748))
            {
                vars_main.Reg_W[number] = (short)value;
            }
            else if (reg_1 == (string)ResolveString(754))
            {
                vars_main.Reg_D[number] = (int)value;
            }
            else if (reg_1 == (string)ResolveString(760))
            {
                vars_main.Reg_F[number] = (float)value;
            }
            else if (reg_1 == (string)ResolveString(766))
            {
                /* word over 16 bit of X */
                int word_value = (int)value;
                int i = 0;
                // Each of the 16 bits of the value goes to one element from `number` to `number +
                // 15`, least significant first; value 5 sets elements `number` and `number + 2` to
                // 1 and the other 14 to 0, so the array must reach `number + 15`.
                while (i < 16)
                {
                    if ((word_value >> i & 1) == 1)
                    {
                        vars_main.MB_X[number + i] = 1;
                    }
                    else
                    {
                        vars_main.MB_X[number + i] = 0;
                    }
                    i++;
                }
            }
            else if (reg_1 == (string)ResolveString(774))
            {
                /* word over 16 bit of Y */
                int word_value = (int)value;
                int i = 0;
                while (i < 16)
                {
                    if ((word_value >> i & 1) == 1)
                    {
                        vars_main.MB_Y[number + i] = 1;
                    }
                    else
                    {
                        vars_main.MB_Y[number + i] = 0;
                    }
                    i++;
                }
            }
            else if (reg_1 == (string)ResolveString(782))
            {
                /* word over 16 bit of M */
                int word_value = (int)value;
                int i = 0;
                while (i < 16)
                {
                    if ((word_value >> i & 1) == 1)
                    {
                        vars_main.MB_M[number + i] = 1;
                    }
                    else
                    {
                        vars_main.MB_M[number + i] = 0;
                    }
                    i++;
                }
            }
            else if (reg_1 == (string)ResolveString(790))
            {
                /* word over 16 bit of S */
                int word_value = (int)value;
                int i = 0;
                while (i < 16)
                {
                    if ((word_value >> i & 1) == 1)
                    {
                        vars_main.MB_S[number + i] = 1;
                    }
                    else
                    {
                        vars_main.MB_S[number + i] = 0;
                    }
                    i++;
                }
            }
            // True is returned even when the prefix matched no branch and nothing was written.
            return true;
        }
    }
}
