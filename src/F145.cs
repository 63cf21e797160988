/*
 * Reads or writes one bit, one 4-bit nibble or one 8-bit byte inside a stored value. Each method
 * decodes its operands from buf as groups of three bytes after Index: a type byte, then a
 * big-endian 16-bit address. It reads values through get_value_double, writes them through
 * set_value_double, and leaves Index on the last operand byte consumed. All six share stack_power:
 * each takes an enabling flag from a lower slot into the top, clears slots below it, and sets a
 * slot to 1 to report a result or an out-of-range position. A value counts as 16-bit when its type
 * is 6 or 11–14, or, in the reads, when its type is 16 or more and it fits in a short; 16-bit
 * values allow half as many positions.
 */
namespace Privitia
{
    partial class simulation : vars_main
    {
        /// <summary>
        /// Tests one bit of the first operand, at the position given by the second operand, and
        /// reports it in stack_power[index_stack_power - 1].
        /// </summary>
        private void Fun_145_Read_bit()
        {
            int UA, A;
            double B;
            int C, D;
            bool E, F, G;
            byte H;
            bool I;
            double J;
            // Operand bytes 0x0B, 0x01, 0x02 decode as type 11, address 258.
            UA = buf[Index + 1];
            A = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            B = get_value_double(UA, A);
            C = buf[Index + 1];
            D = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            J = get_value_double(C, D);

            // The flag two slots down becomes the top, and both slots below are cleared so each
            // ends as 0 unless set further down.
            stack_power[index_stack_power] = stack_power[index_stack_power - 2];
            stack_power[index_stack_power - 1] = 0;
            stack_power[index_stack_power - 2] = 0;

            E = (stack_power[index_stack_power] == 1);
            if (E)
            {
                H = 0;

                // A value is 16-bit either by its type alone (6, 11–14) or when a type of 16 or
                // more holds a number that fits in a short.
                if ((B >= -32768 && B <= 32767 && UA >= 16) ||
                    UA == 11 || UA == 12 || UA == 13 || UA == 14 || UA == 6)
                {
                    F = true;
                }
                else { F = false; }

                if (F)
                {
                    H = 1;
                }

                // Valid bit positions are 0–15 for 16-bit values and 0–31 otherwise. A fractional
                // position such as 3.7 passes and the cast below truncates it to 3, while anything
                // below 0 fails.
                if ((H == 1 && J < 16) || (H == 0 && J < 32))
                {
                    if (J >= 0)
                    {
                        I = true;
                    }
                    else
                    {
                        I = false;
                    }
                }
                else
                {
                    I = false;
                }

                if (I == true)
                {
                    // Shift binds tighter than &, so this is ((int)B >> J) & 1; for B = 10 (binary
                    // 1010) and J = 1 it gives 5 & 1 = 1.
                    G = (((int)B >> (int)J & 1) == 1);
                    if (G)
                    {
                        stack_power[index_stack_power - 1] = 1;
                    }
                }
                else
                {
                    // An out-of-range position sets the slot two below the top, not the result
                    // slot.
                    stack_power[index_stack_power - 2] = 1;
                }
            }
        }

        /// <summary>
        /// Sets or clears one bit of the first operand in place, using the top of stack_power as
        /// the new bit value and the slot below it as the enabling flag.
        /// </summary>
        private void Fun_146_Write_bit()
        {
            int UA, A;
            double B;
            int C, D;
            double J;
            byte E;
            bool F;
            byte G;
            bool H, I;
            int RESULT;
            UA = buf[Index + 1];
            A = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            B = get_value_double(UA, A);

            C = buf[Index + 1];
            D = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            J = get_value_double(C, D);
            // The bit to write must be saved before the top is overwritten with the enabling flag.
            E = stack_power[index_stack_power];
            stack_power[index_stack_power] = stack_power[index_stack_power - 1];
            stack_power[index_stack_power - 1] = 0;
            F = (stack_power[index_stack_power] == 1);
            if (F == true)
            {
                G = 0;
                // Unlike the reads, this 16-bit test looks at the type alone, not at the current
                // value.
                if ((UA == 11 || UA == 12 || UA == 13 || UA == 14 || UA == 6))
                {
                    H = true;
                }
                else
                {
                    H = false;
                }
                if (H == true)
                {
                    G = 1;
                }

                if ((G == 1 && J < 16) || (G == 0 && J < 32))
                {
                    if (J >= 0)
                    {
                        I = true;
                    }
                    else
                    {
                        I = false;
                    }
                }
                else
                {
                    I = false;
                }

                if (I == true)
                {
                    // Clears bit J, then ORs it back in if E is 1. For B = 5 (binary 101), J = 1
                    // and E = 1, the result is (~2 & 5) | 2 = 7.
                    RESULT = ~(1 << (int)J);
                    RESULT = RESULT & (int)B;
                    if (E == 1)
                    {
                        RESULT = RESULT | 1 << (int)J;
                    }
                    if (G == 1)
                    {
                        // Narrowing to short sign-extends bit 15, so writing 1 to bit 15 of 0
                        // stores -32768 rather than 32768.
                        RESULT = (short)RESULT;
                    }
                    set_value_double(UA, A, RESULT);
                }
                else
                {
                    // An out-of-range position sets the slot below the top.
                    stack_power[index_stack_power - 1] = 1;
                }
            }
        }

        /// <summary>
        /// Copies nibble ST_BEMEN of the first operand into the location named by the third
        /// operand; that location's current value is not read.
        /// </summary>
        private void Fun_147_Nibble_read()
        {
            int UA, A;
            double B;
            int C;
            double ST_BEMEN;
            int CA, CS;
            byte D;
            bool E, F, I;
            int G;

            UA = buf[Index + 1];
            A = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            B = get_value_double(UA, A);

            C = buf[Index + 1];
            G = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            ST_BEMEN = get_value_double(C, G);

            // The third operand is used only as a destination, so its value is not fetched.
            CA = buf[Index + 1];
            CS = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;

            // Only the slot just below the top is cleared here; the slot two below keeps its old
            // value.
            stack_power[index_stack_power] = stack_power[index_stack_power - 2];
            stack_power[index_stack_power - 1] = 0;

            E = (stack_power[index_stack_power] == 1);
            if (E == true)
            {
                D = 0;
                if ((B >= -32768 && B <= 32767 && UA >= 16) ||
                    UA == 11 || UA == 12 || UA == 13 || UA == 14 || UA == 6)
                {
                    F = true;
                }
                else
                {
                    F = false;
                }

                if (F == true)
                {
                    D = 1;
                }

                // Nibble positions are 0–3 for 16-bit values and 0–7 otherwise.
                if ((D == 1 && ST_BEMEN < 4) || (D == 0 && ST_BEMEN < 8))
                {
                    if (ST_BEMEN >= 0)
                    {
                        I = true;
                    }
                    else
                    {
                        I = false;
                    }
                }
                else
                {
                    I = false;
                }

                if (I == true)
                {
                    // Multiplication binds before shift, and shift before &, so this is (B >>
                    // 4·ST_BEMEN) & 0xF; B = 0x1234 with ST_BEMEN = 1 gives 3.
                    int x = (((int)B >> (int)ST_BEMEN * 4 & 0x0f));
                    set_value_double(CA, CS, x);
                }
                else
                {
                    stack_power[index_stack_power - 1] = 1;
                }
            }
        }

        /// <summary>
        /// Replaces nibble ST_BEMEN of the third operand's current value with the low 4 bits of the
        /// first operand, then stores the result back to the third operand.
        /// </summary>
        private void Fun_148_Nibble_write()
        {
            int UA, A;
            int C;
            int ST_BEMEN;
            int CA, CS;
            byte D;
            bool E, F, I;
            int MANAGE_RESULT;
            int TARGET;

            UA = buf[Index + 1];
            A = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            // Operands are truncated to int as they are fetched, so the range checks below see
            // whole numbers only.
            MANAGE_RESULT = (int)get_value_double(UA, A);
            C = buf[Index + 1];
            int c2 = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            ST_BEMEN = (int)get_value_double(C, c2);

            CA = buf[Index + 1];
            CS = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            TARGET = (int)get_value_double(CA, CS);

            stack_power[index_stack_power] = stack_power[index_stack_power - 2];
            stack_power[index_stack_power - 1] = 0;
            stack_power[index_stack_power - 2] = 0;

            E = (stack_power[index_stack_power] == 1);

            if (E == true)
            {
                D = 0;

                // The 16-bit test uses the destination type, because the merged result is written
                // there.
                if (CA == 11 || CA == 12 || CA == 13 || CA == 14 || CA == 6)
                {
                    F = true;
                }
                else
                {
                    F = false;
                }

                if (F == true)
                {
                    D = 1;
                }

                if ((D == 1 && ST_BEMEN < 4) || (D == 0 && ST_BEMEN < 8))
                {
                    if (ST_BEMEN >= 0)
                    {
                        I = true;
                    }
                    else
                    {
                        I = false;
                    }
                }
                else
                {
                    I = false;
                }

                if (I == true)
                {
                    // For source 0xA, ST_BEMEN = 2 and target 0x1234: 0xA << 8 = 0xA00, the target
                    // with bits 8–11 cleared is 0x1034, and the merge is 0x1A34.
                    MANAGE_RESULT = (MANAGE_RESULT & 0xf) << (ST_BEMEN * 4);
                    TARGET &= ~(0xf << (ST_BEMEN * 4));
                    MANAGE_RESULT |= TARGET;
                    if (D == 1)
                    {
                        // If the inserted nibble sets bit 15, narrowing makes the stored value
                        // negative.
                        MANAGE_RESULT = (short)MANAGE_RESULT;
                    }
                    set_value_double(CA, CS, MANAGE_RESULT);
                }
                else
                {
                    stack_power[index_stack_power - 1] = 1;
                }
            }
        }

        /// <summary>
        /// Copies byte C of the first operand into the location named by the third operand, without
        /// reading that location.
        /// </summary>
        private void Fun_149_Byte_read()
        {
            int UA, A;
            double B;
            int UAS, AS;
            double C;
            int CA, CS;
            byte D;
            bool E, F, G;


            UA = buf[Index + 1];
            A = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            B = get_value_double(UA, A);

            UAS = buf[Index + 1];
            AS = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            C = get_value_double(UAS, AS);

            CA = buf[Index + 1];
            CS = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;

            stack_power[index_stack_power] = stack_power[index_stack_power - 2];
            stack_power[index_stack_power - 1] = 0;

            E = (stack_power[index_stack_power] == 1);
            if (E == true)
            {
                D = 0;
                if ((B >= -32768 && B <= 32767 && UA >= 16) ||
                    UA == 11 || UA == 12 ||
                    UA == 13 || UA == 14 || UA == 6)
                {
                    F = true;
                }
                else
                {
                    F = false;
                }

                if (F == true)
                {
                    D = 1;
                }

                // Byte positions are 0–1 for 16-bit values and 0–3 otherwise.
                if ((D == 1 && C < 2) || (D == 0 && C < 4))
                {
                    if (C >= 0)
                    {
                        G = true;
                    }
                    else
                    {
                        G = false;
                    }
                }
                else
                {
                    G = false;
                }

                if (G == true)
                {
                    // Computes (B >> 8·C) & 0xFF; B = 0x1234 with C = 1 gives 0x12.
                    int x = (((int)B >> (int)C * 8 & 0xff));
                    set_value_double(CA, CS, x);
                }
                else
                {
                    stack_power[index_stack_power - 1] = 1;
                }
            }
        }

        /// <summary>
        /// Replaces byte C of the third operand's current value with the low 8 bits of the first
        /// operand, then writes the result back.
        /// </summary>
        private void Fun_150_Byte_write()
        {
            int UA, A;
            int UAS, AS;
            int C;
            int CA, CS;
            byte D;
            bool E, F, I;
            int MANAGE_RESULT;
            int TARGET;

            UA = buf[Index + 1];
            A = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            MANAGE_RESULT = (int)get_value_double(UA, A);
            UAS = buf[Index + 1];
            AS = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            C = (int)get_value_double(UAS, AS);

            CA = buf[Index + 1];
            CS = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            TARGET = (int)get_value_double(CA, CS);

            // As in the byte and nibble reads, the slot two below keeps its value here, whereas
            // Fun_148 clears it.
            stack_power[index_stack_power] = stack_power[index_stack_power - 2];
            stack_power[index_stack_power - 1] = 0;

            E = (stack_power[index_stack_power] == 1);
            if (E == true)
            {
                D = 0;
                if (CA == 11 || CA == 12 ||
                    CA == 13 || CA == 14 || CA == 6)
                {
                    F = true;
                }
                else
                {
                    F = false;
                }

                if (F == true)
                {
                    D = 1;
                }

                if ((D == 1 && C < 2) || (D == 0 && C < 4))
                {
                    if (C >= 0)
                    {
                        I = true;
                    }
                    else
                    {
                        I = false;
                    }
                }
                else
                {
                    I = false;
                }

                if (I == true)
                {
                    // For source 0xAB, C = 1 and target 0x1234, the merge gives 0xAB34 (43828),
                    // which a 16-bit destination narrows to -21708.
                    MANAGE_RESULT = (MANAGE_RESULT & 0xff) << (C * 8);
                    TARGET &= ~(0xff << (C * 8));
                    MANAGE_RESULT |= TARGET;
                    if (D == 1)
                    {
                        MANAGE_RESULT = (short)MANAGE_RESULT;
                    }
                    set_value_double(CA, CS, MANAGE_RESULT);
                }
                else
                {
                    stack_power[index_stack_power - 1] = 1;
                }
            }
        }
    }
}
