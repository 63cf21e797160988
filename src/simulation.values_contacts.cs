/*
 * Evaluates contact-style instructions read from the byte buffer buf, with Index as the read
 * cursor. Each Fun_ handler reads its operands at Index and combines a bit state into the power
 * value at the top of stack_power. Most handlers then move Index past their operands. The edge
 * handlers keep their previous state inside the instruction bytes of buf itself. get_value_double
 * turns a register or an in-buffer constant into a double, chek_index bounds-checks a register
 * index, and linear maps a value from one range onto another.
 */
using System;
using System.Windows.Forms;
using System.Windows;

namespace Privitia
{
    partial class simulation : vars_main
    {
        /// <summary>
        /// Returns the operand as a double: types 6 to 10 read one register array element, 11 to 14
        /// pack sixteen consecutive bit cells into a word, and 16 to 28 decode a constant from buf
        /// at Index - 1; any other type returns 0.
        /// </summary>
        double get_value_double(int type_reg, int index_reg)
        {
            double local_value = 0;
            int region;
            int local_value_bits;               //Битовые регистры
            UInt16 local_value_UInt16;          //
            switch (type_reg)
            {
                case 6:                 // Reg_W
                    local_value = Reg_W[index_reg];
                    break;
                case 7:                 // Reg_D
                    local_value = Reg_D[index_reg];
                    break;
                case 8:                 // Reg_F
                    local_value = Reg_F[index_reg];
                    break;
                case 9:                 // Reg_T
                    local_value = Reg_T[index_reg];
                    break;
                case 10:                // Reg_C
                    local_value = Reg_C[index_reg];
                    break;
                case 11:                // MB_X
                    // Bit cell index_reg + i sets bit i, so cells 0 and 15 set give 1 + 32768 =
                    // 32769; these word types stay in the range 0 to 65535.
                    local_value_bits = 0;
                    for (region = 0; region < 16; region++)
                        if (MB_X[index_reg + region] == 1)
                            local_value_bits |= 1 << region;
                    local_value = local_value_bits;
                    break;
                case 12:                // MB_Y
                    local_value_bits = 0;
                    for (region = 0; region < 16; region++)
                        if (MB_Y[index_reg + region] == 1)
                            local_value_bits |= 1 << region;
                    local_value = local_value_bits;
                    break;
                case 13:                // MB_M
                    local_value_UInt16 = 0;
                    for (region = 0; region < 16; region++)
                        if (MB_M[index_reg + region] == 1)
                            local_value_UInt16 |= (UInt16)(1 << region);
                    // For MB_M the word is built as UInt16 and read back as short, so bit 15 makes
                    // it negative: cells 0 and 15 set give -32767 instead of 32769.
                    local_value = (short)local_value_UInt16;
                    break;
                case 14:                // MB_S
                    local_value_bits = 0;
                    for (region = 0; region < 16; region++)
                        if (MB_S[index_reg + region] == 1)
                            local_value_bits |= 1 << region;
                    local_value = local_value_bits;
                    break;
                case 16:
                case 19:
                case 20:
                    // Four-byte constants are read by BitConverter in the machine's byte order,
                    // and Index moves two further than in the two-byte cases, which leave it
                    // unchanged.
                    local_value = BitConverter.ToUInt32(buf, Index - 1);
                    Index += 2;
                    break;
                case 17:
                    local_value = BitConverter.ToInt32(buf, Index - 1);
                    Index += 2;
                    break;
                case 18:                // Real
                    local_value = BitConverter.ToSingle(buf, Index - 1);
                    Index += 2;
                    break;
                case 21:
                case 23:
                case 24:
                    local_value = BitConverter.ToUInt16(buf, Index - 1);
                    break;
                case 22:
                    local_value = BitConverter.ToInt16(buf, Index - 1);
                    break;
                case 25:
                case 27:
                case 28:                // Byte
                    // One-byte reads move Index back by one; the signed case decrements first and
                    // then reads buf[Index], which is the same byte as buf[old Index - 1].
                    local_value = buf[Index - 1];
                    Index--;
                    break;
                case 26:                // SByte
                    Index--;
                    local_value = (sbyte)buf[Index];
                    break;
            }
            return local_value;
        }

        /// <summary>
        /// Проверка регистров на выход за максимальное значени 
        /// </summary>
        byte chek_index(int type_reg, int index_reg)
        {
            byte local_index = 1;
            bool c_r = false;
            switch (type_reg)
            {
                case 0:                 //MB_X
                    c_r = index_reg >= max_MB_X;
                    break;
                case 1:                 //MB_Y
                    c_r = index_reg >= max_MB_Y;
                    break;
                case 2:                 //MB_M
                    c_r = index_reg >= max_MB_M;
                    break;
                case 3:                 //MB_S
                    c_r = index_reg >= max_MB_S;
                    break;
                case 4:                 //MB_T
                    c_r = index_reg >= max_MB_T;
                    break;
                case 5:                 //MB_C
                    c_r = index_reg >= max_MB_C;
                    break;
                case 6:                 //Reg_W
                    c_r = index_reg >= max_Reg_W;
                    break;
                case 7:                 //Reg_D
                    c_r = index_reg >= max_Reg_D;
                    break;
                case 8:                 //Reg_F
                    c_r = index_reg >= max_Reg_F;
                    break;
                case 9:                 //Reg_T
                    c_r = index_reg >= max_Reg_T;
                    break;
                case 10:                //Reg_C
                    c_r = index_reg >= max_Reg_C;
                    break;
                case 11:                //MB_X word
                    // Word types accept indices up to the bit-array maximum plus 15, one limit of
                    // max + 16.
                    c_r = index_reg >= max_MB_X + 16;
                    break;
                case 12:                //MB_Y word
                    c_r = index_reg >= max_MB_Y + 16;
                    break;
                case 13:                //MB_M word
                    c_r = index_reg >= max_MB_M + 16;
                    break;
                case 14:                //MB_S word
                    c_r = index_reg >= max_MB_S + 16;
                    break;
            }
            if (c_r)
                local_index = 0;
            if (index_reg < 0)
                local_index = 0;
            return local_index;
        }
        /// <summary>
        /// Maps input from the range that starts at x0 and ends at y0 onto the range x1 to y1,
        /// giving x1 + (input - x0) * (y1 - x1) / (y0 - x0); with x0 = 0, y0 = 10, x1 = 0, y1 = 100
        /// and input 5 the result is 50, and equal x0 and y0 divide by zero, giving infinity or NaN
        /// rather than an exception.
        /// </summary>
        double linear(double x0, double y0, double x1, double y1, double input)
        {
            double range_in, range_out, offset, slope, scaled, result;
            range_in = y0 - x0;
            range_out = y1 - x1;
            offset = input - x0;
            slope = range_out / range_in;
            scaled = slope * offset;
            result = scaled + x1;
            return result;
        }
        void Fun_0_open()
        {
            int local_index, local_index_2;
            bool local_status_1, local_open;
            local_index_2 = 0;
            // The big-endian count at buf[Index + 3] and buf[Index + 4] is read only when any of
            // the top three bits of the opcode byte are set; otherwise no slots are pushed.
            local_status_1 = (buf[Index] & 0xE0) != 0;
            if (local_status_1)
                local_index_2 = buf[Index + 3] << 8 |
                                buf[Index + 4];
            // The current slot is cleared first, then count more zeroed slots are pushed above it.
            stack_power[index_stack_power] = 0;
            for (local_index = 0; local_index < local_index_2; local_index++)
            {
                index_stack_power++;
                stack_power[index_stack_power] = 0;
                // buf[Index] does not change inside the loop, so index_stack_TR drops once per
                // pushed slot when the top bits equal 0x60, or not at all.
                local_open = ((buf[Index] & 0xE0) == 0x60);
                if (local_open)
                    index_stack_TR--;
            }
            Index += 4;
        }
        void Fun_1_line()
        {
            // A line instruction only steps Index by one and leaves power untouched.
            Index++;
            return;
        }
        void Fun_2_inputno()
        {
            // The operand is a type byte at Index + 1 and a big-endian 16-bit address at Index + 2
            // and Index + 3; the state is ANDed into the top power slot, so a clear bit removes
            // power.
            stack_power[index_stack_power] &= get_bit_state(buf[Index + 1], buf[Index + 2] << 8 |
                                                            buf[Index + 3]);
            Index += 3;
            return;
        }
        void Fun_3_inputnc()
        {
            bool state_bit;
            state_bit = get_bit_state(buf[Index + 1], buf[Index + 2] << 8 |
                                                                    buf[Index + 3]) == 0;
            // Normally closed contact: incoming power passes unchanged, since &= 1 keeps a 0 or 1,
            // only while the bit reads 0.
            if (state_bit)
                stack_power[index_stack_power] &= 1;
            else
                stack_power[index_stack_power] = 0;
            Index += 3;
            return;
        }
        void Fun_4_inputrising()
        {
            byte current_state_bit;
            bool current_status_power;
            // Bit 7 of the type byte holds the state seen on the previous call, so it is masked
            // off before the lookup.
            current_state_bit = get_bit_state(buf[Index + 1] & 0x7f, buf[Index + 2] << 8 |
                                                                    buf[Index + 3]);
            // Power passes only on a 0-to-1 transition: incoming power 1, ORG equal to 1, current
            // bit 1 and stored previous bit 0.
            current_status_power = stack_power[index_stack_power] == 1 && ORG == 1 &&
                                   current_state_bit == 1 && (buf[Index + 1] & 0x80) == 0;
            if (current_status_power)
                stack_power[index_stack_power] = 1;
            else
                stack_power[index_stack_power] = 0;
            // The current state is stored into bit 7 after the test, so the next call compares
            // against it; storing it before the test would make every edge look like no change.
            if (current_state_bit == 1)
                buf[Index + 1] |= 0x80;
            else
                buf[Index + 1] &= 0x7f;
            Index += 3;
            return;
        }
        void Fun_5_inputfaling()
        {
            bool current_status_power;
            byte current_state_bit;
            current_state_bit = get_bit_state(buf[Index + 1] & 0x7f, buf[Index + 2] << 8 |
                                                                    buf[Index + 3]);
            // Mirrors the rising case: it needs current bit 0 and stored previous bit 1.
            current_status_power = stack_power[index_stack_power] == 1 && ORG == 1 &&
                                   current_state_bit == 0 && (buf[Index + 1] & 0x80) == 0x80;
            if (current_status_power)
                stack_power[index_stack_power] = 1;
            else
                stack_power[index_stack_power] = 0;
            if (current_state_bit == 1)
                buf[Index + 1] |= 0x80;
            else
                buf[Index + 1] &= 0x7f;
            Index += 3;
        }
        /// <summary>
        /// Passes power for one call when incoming power with ORG equal to 1 first appears; bit
        /// 0x10 of the opcode byte records that power was already present. Three powered calls in a
        /// row give 1, 0, 0, and an unpowered call clears the flag so the next powered call gives 1
        /// again.
        /// </summary>
        void Fun_6_rising()
        {
            bool current_status_power, current_flag_impuls;
            current_status_power = stack_power[index_stack_power] == 1 && ORG == 1;
            if (current_status_power)
            {
                current_flag_impuls = (buf[Index] & 0x10) == 0;
                if (current_flag_impuls)
                    stack_power[index_stack_power] = 1;
                else
                    stack_power[index_stack_power] = 0;
                buf[Index] |= 0x10;
            }
            else
            {
                stack_power[index_stack_power] = 0;
                buf[Index] &= 0xef;
            }
            return;
        }
    }
}
