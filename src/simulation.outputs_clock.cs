/*
 * Handlers that each run one instruction of the byte program in buf. Index points at the
 * instruction byte, and stack_power holds 0/1 power values with index_stack_power as the top.
 * Operands follow the instruction as 3-byte groups: a db byte, then a big-endian 16-bit di. A
 * handler that uses operands adds 3 to Index for each one, so Index ends on the last operand byte.
 * Results are written through set_bit_state and set_value_double, and the edge-based handlers
 * store their previous-pass state in high bits of the program bytes, so buf changes as it runs.
 */
using System;

namespace Privitia
{
    partial class simulation:vars_main
    {
        /// <summary>
        /// Falling-edge detection: bit 4 of the instruction byte records that power was 1 on an
        /// earlier pass while ORG was 1. Example: on pass one the top is 1, so bit 4 is set and the
        /// top becomes 0. On pass two the top is 0 and bit 4 is set, so the result is 1 and the bit
        /// is cleared. Every other case gives 0.
        /// </summary>
        private void Fun_7_faling()///trigger falling
        {
            bool ispasue1;
            bool curr_state;
            curr_state = stack_power[index_stack_power] == 0 && ORG == 1;
            if (curr_state)
            {
                ispasue1 = (buf[Index] >> 4 & 1) == 1 ? true : false;
                stack_power[index_stack_power] = ispasue1 ? (byte)1 : (byte)0;
                buf[Index] &= 0xEF;
                return;
            }
            // When ORG is not 1, the stored bit is left as it is, but the result is still 0.
            curr_state = ORG == 1 && stack_power[index_stack_power] == 1;
            if (curr_state)
            {
                buf[Index] |= (1 << 4);
            }
            stack_power[index_stack_power] = 0;
        }
        private void Fun_8_not()///trigger not
        {
            // Inverts the top only while ORG is 1; with any other ORG the result is 0 whatever the
            // input.
            bool running = ORG == 1 && stack_power[index_stack_power] == 0;
            stack_power[index_stack_power] = running == true ? (byte)1 : (byte)0;
        }
        private void Fun_9_output()////output
        {
            // The top is ANDed with ORG, so an ORG of 0 forces the bit off. Afterwards Index sits
            // on the last operand byte and the top is popped.
            set_bit_state(buf[this.Index + 1], buf[this.Index + 2] << 8 | buf[this.Index + 3], (byte)(stack_power[this.index_stack_power] & ORG));
            Index = Index + 3;
            index_stack_power--;
        }
        private void Fun_10_outputnc()////OUTPUT NC
        {
            byte temp = 0;
            // Normally-closed output: the bit becomes 1 only when power is 0 and ORG is 1.
            bool running = (stack_power[index_stack_power] == 0 && ORG == 1);
            if (running == true)
            {
                temp = 1;
            }
            set_bit_state(buf[this.Index + 1], buf[this.Index + 2] << 8 | buf[this.Index + 3], (byte)(temp));
            Index = Index + 3;
            index_stack_power--;
        }
        private void Fun_20_set()///SET
        {
            int db, di;
            db = buf[Index + 1];
            di = (buf[Index + 2] << 8) | buf[Index + 3];
            Index = Index + 3;
            // SET does not pop the stack, and it writes only when power is 1, so a 0 keeps the
            // earlier value. When db is 6 or more, the target is a numeric value and is set to
            // 4294967295.
            if (stack_power[index_stack_power] == 1)
            {
                if (db < 6)
                {
                    set_bit_state(db, di, 1);
                }
                else
                {
                    set_value_double(db, di, (double)0xffFFffFF);
                }
            }
        }
        private void Fun_21_reset()///RESET
        {
            int db, di;
            db = buf[Index + 1];
            di = (buf[Index + 2] << 8) | buf[Index + 3];
            // Same checks as SET but writes 0 or 0.0. Index moves past the operand after the
            // write, which gives the same net position.
            if (stack_power[index_stack_power] == 1)
            {
                if (db < 6)
                {
                    set_bit_state(db, di, 0);
                }
                else
                {
                    set_value_double(db, di, (double)0x0);
                }
            }
            Index = Index + 3;
        }
        private void Fun_22_Toggle()/////TOGGLE
        {
            // Bit 7 of the db byte in buf records that the toggle has already fired during the
            // current powered period, so db is masked to 7 bits before use.
            int flag_index, db, di;
            flag_index = Index + 1;
            db = buf[Index + 1] & 0x7f;
            di = (buf[Index + 2] << 8) | buf[Index + 3];
            Index = Index + 3;
            if (stack_power[index_stack_power] == 1)
            {
                // Flips the bit once per 0-to-1 change of power. The first powered pass sets the
                // flag and flips the bit; later powered passes see the flag and do nothing.
                if ((buf[flag_index] & 0x80) == 0)
                {
                    buf[flag_index] |= 0x80;
                    if (get_bit_state(db, di) == 1)
                    {
                        set_bit_state(db, di, 0);
                    }
                    else
                    {
                        set_bit_state(db, di, 1);
                    }
                }
            }
            else
            {
                // Power at 0 clears the flag, so the next powered pass can flip again.
                buf[flag_index] &= 0x7f;
            }
        }
        private void Fun_23_Output_refresh()/////OUTPUT REFRESH
        {
        }
        private void Fun_24_input_refresh()////INPUT REFRESH
        {
        }
        private void Fun_25_read_time()///READ TIME
        {
            int db, di;
            // Tests the entry two below the top. Index ends 9 bytes on (three operands), whether
            // the loop runs or the skip is taken.
            if (stack_power[index_stack_power - 2] == 1)
            {
                for (int i = 0; i < 3; i++)
                {
                    db = buf[Index + 1];
                    di = (buf[Index + 2] << 8) | buf[Index + 3];
                    Index += 3;
                    // Each of the three targets is written with 0.
                    set_value_double(db, di, 0);
                }
                stack_power[index_stack_power] = 1;
            }
            else
            {
                stack_power[index_stack_power] = 0;
                Index += 9;
            }
        }
        private void Fun_26_write_time()
        {
            int db, di;
            double j, k, m;
            bool j_2;
            // All three operands are read before the power check, so Index advances 9 bytes on
            // both paths.
            db = buf[Index + 1];
            di = (buf[Index + 2] << 8) | buf[Index + 3];
            Index = Index + 3;
            j = get_value_double(db, di);
            db = buf[Index + 1];
            di = (buf[Index + 2] << 8) | buf[Index + 3];
            Index += 3;
            k = get_value_double(db, di);
            db = buf[Index + 1];
            di = (buf[Index + 2] << 8) | buf[Index + 3];
            Index += 3;
            m = get_value_double(db, di);
            if (stack_power[index_stack_power - 2] == 1)
            {
                stack_power[index_stack_power] = 1;
                // Marks an out-of-range time: hours must be 0..23 and minutes and seconds 0..59.
                // For example, 24, 0, 0 puts 1 in the entry below the top, while 23, 59, 59 puts
                // 0.
                j_2 = (j < 0 || j > 23) || (k < 0 || k > 59) || (m < 0 || m > 59) ? true : false;
                stack_power[index_stack_power - 1] = j_2 ? (byte)1 : (byte)0;
            }
            else
            {
                stack_power[index_stack_power] = 0;
            }
        }
        private void Fun_27_read_date()
        {
            int db, di;
            // Tests the entry one below the top. There are four operands, so 12 bytes are consumed
            // on both paths.
            if (stack_power[index_stack_power - 1] == 1)
            {
                for (int i = 0; i < 4; i++)
                {
                    db = buf[Index + 1];
                    di = (buf[Index + 2] << 8) | buf[Index + 3];
                    Index = Index + 3;
                    set_value_double(db, di, 0);
                }
                stack_power[index_stack_power] = 1;
            }
            else
            {
                stack_power[index_stack_power] = 0;
                Index += 12;
            }
        }
        private void Fun_28_write_date()
        {
            int db, di;
            double year, mounth, date;
            bool k_1;
            db = buf[Index + 1];
            di = (buf[Index + 2] << 8) | buf[Index + 3];
            Index = Index + 3;
            year = (get_value_double(db, di));
            db = buf[Index + 1];
            di = (buf[Index + 2] << 8) | buf[Index + 3];
            Index = Index + 3;
            mounth = (get_value_double(db, di));
            db = buf[Index + 1];
            di = (buf[Index + 2] << 8) | buf[Index + 3];
            Index = Index + 3;
            date = (get_value_double(db, di));
            if (stack_power[index_stack_power - 2] == 1)
            {
                stack_power[index_stack_power] = 1;
                // Year must be 1900..10000, month 1..12 and day 1..31. A year of 1899 or a month
                // of 13 gives 1, and the flag goes into the entry below the top.
                k_1 = (year < 1900 || year > 10000) || (mounth < 1 || mounth > 12) || (date < 1 || date > 31) ? true : false;
                stack_power[index_stack_power - 1] = k_1 ? (byte)1 : (byte)0;
            }
            else
            {
                stack_power[index_stack_power] = 0;
            }
        }
        private void Fun_29_read_system()//read system
        {
            int db, di;
            double temp;
            // Two operands are read, moving Index 6 bytes on; the top then copies the entry just
            // below it.
            db = buf[Index + 1];
            di = (buf[Index + 2] << 8) | buf[Index + 3];
            Index += 3;
            temp = get_value_double(db, di);
            db = buf[Index + 1];
            di = (buf[Index + 2] << 8) | buf[Index + 3];
            Index += 3;
            temp = get_value_double(db, di);
            stack_power[index_stack_power] = stack_power[index_stack_power - 1];
        }
        private void Fun_30_write_system()
        {
            int db, di;
            double temp;
            // Same steps as read_system: two operands move Index 6 bytes, and the top takes the
            // value of the entry below it.
            db = buf[Index + 1];
            di = (buf[Index + 2] << 8) | buf[Index + 3];
            Index = Index + 3;
            temp = get_value_double(db, di);
            db = buf[Index + 1];
            di = (buf[Index + 2] << 8) | buf[Index + 3];
            Index += 3;
            temp = get_value_double(db, di);
            stack_power[index_stack_power] = stack_power[index_stack_power - 1];
        }
    }
}
