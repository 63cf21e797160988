/*
 * Implements five instructions that each decode their operands from vars_main.buf, gate on an
 * input slot of stack_power, check the target ranges with chek_index and then work on blocks of
 * registers or bits. The instructions convert between words and dwords, fill a bit range, search a
 * block for a value, and shift a block by one place. Each operand is three bytes after the current
 * Index: an area byte, then a big-endian 16-bit number. Reading an operand advances Index by 3, so
 * a method always consumes its full operand list, even when it returns early.
 */
using System;

namespace Privitia
{
    partial class simulation : vars_main
    {
        /// <summary>
        /// Words to Dwords: two words form one dword
        /// </summary>
        private void Fun_162_Words_to_Dwords()
        {
            // The operand is an area byte followed by a number built big-endian from two bytes;
            // for example, bytes 0x01 0x2C give 300.
            int reg_num_words = vars_main.buf[this.Index + 1];
            int num_words = vars_main.buf[this.Index + 2] << 8 | vars_main.buf[this.Index + 3];
            this.Index += 3;
            double init = get_value_double(reg_num_words, num_words);

            int reg_num_dwords = vars_main.buf[this.Index + 1];
            int num_dwords = vars_main.buf[this.Index + 2] << 8 | vars_main.buf[this.Index + 3];
            this.Index += 3;
            double dwords_value = get_value_double(reg_num_dwords, num_dwords);

            int reg_count = vars_main.buf[this.Index + 1];
            int num_count = vars_main.buf[this.Index + 2] << 8 | vars_main.buf[this.Index + 3];
            this.Index += 3;
            double count = get_value_double(reg_count, num_count);

            // The input slot two below the top is copied to the top, and the slot just below the
            // top is cleared; that cleared slot is the one set to 1 when a range check fails.
            this.stack_power[this.index_stack_power] = this.stack_power[this.index_stack_power - 2];
            this.stack_power[this.index_stack_power - 1] = 0;

            // Only an input of exactly 1 runs the conversion; any other value leaves the registers
            // untouched.
            if (this.stack_power[this.index_stack_power] != 1)
            {
                return;
            }

            // The dword range is checked with count halved and truncated, so a count of 5 checks
            // only 2 dwords past num_dwords.
            int num_check = (int)(count / 2d);
            if (!(chek_index(reg_num_words, (int)(num_words + count)) == 1 && chek_index(reg_num_dwords, num_dwords + num_check) == 1))
            {
                this.stack_power[this.index_stack_power - 1] = 1;
                return;
            }

            ushort[] data = new ushort[2];
            int half = -1;
            int num_words_to_Dword = -1;

            // Words are packed in pairs with the first word as the high half; with an odd count
            // the last word takes the high half and the low half stays 0. For example, words A, B,
            // C give A<<16|B and then C<<16.
            for (int i = 0; i < (int)count; i++)
            {
                if (half == -1)
                {
                    data[0] = 0;
                    data[1] = 0;
                }

                half++;
                // The value is truncated through long and then kept to its low 16 bits by the
                // ushort cast.
                data[half] = (ushort)(long)get_value_double(reg_num_words, num_words + i);

                // A dword is written once both halves are filled, or on the last word, so an odd
                // trailing word is not lost.
                if (half == 1 | i >= count - 1d)
                {
                    num_words_to_Dword++;
                    half = -1;
                    // The dword is built as an int, so a high word of 0x8000 or more gives a
                    // negative value.
                    set_value_double(reg_num_dwords, num_dwords + num_words_to_Dword, data[0] << 16 | data[1]);
                }
            }
        }

        /// <summary>
        /// Dwords to Words: one dword gives two words
        /// </summary>
        private void Fun_163_Dwords_to_Words_move()
        {
            int reg_num_dwords = vars_main.buf[this.Index + 1];
            int num_dwords = vars_main.buf[this.Index + 2] << 8 | vars_main.buf[this.Index + 3];
            this.Index += 3;
            double init = get_value_double(reg_num_dwords, num_dwords);

            int reg = vars_main.buf[this.Index + 1];
            int num = vars_main.buf[this.Index + 2] << 8 | vars_main.buf[this.Index + 3];
            this.Index += 3;
            double words_value = get_value_double(reg, num);

            int reg_count = vars_main.buf[this.Index + 1];
            int num_count = vars_main.buf[this.Index + 2] << 8 | vars_main.buf[this.Index + 3];
            this.Index += 3;
            int count = (int)get_value_double(reg_count, num_count);

            this.stack_power[this.index_stack_power] = this.stack_power[this.index_stack_power - 2];
            this.stack_power[this.index_stack_power - 1] = 0;

            if (this.stack_power[this.index_stack_power] != 1)
            {
                return;
            }

            // The check covers count dwords at the source and count*2 words at the destination.
            if (!(chek_index(reg_num_dwords, num_dwords + count) == 1 && chek_index(reg, num + count * 2) == 1))
            {
                this.stack_power[this.index_stack_power - 1] = 1;
                return;
            }

            for (int num_dword = 0; num_dword < count; num_dword++)
            {
                // Each dword is truncated through long and taken as unsigned 32 bits before it is
                // split.
                uint value_reg = (uint)(long)get_value_double(reg_num_dwords, num_dwords + num_dword);

                for (int k = 0; k < 2; k++)
                {
                    // k=0 shifts by 16 to take the high word and k=1 takes the low word, each cast
                    // to a signed short. For example, 0x1234ABCD writes 4660 and then -21555.
                    set_value_double(reg, num + num_dword * 2 + k, (short)(value_reg >> 16 * (2 - k - 1)));
                }
            }
        }

        /// <summary>
        /// Zone write bit: writes the input state to a range of bits
        /// </summary>
        private void Fun_164_ZOne_write_bit()
        {
            int reg_init = vars_main.buf[this.Index + 1];
            int num_init = vars_main.buf[this.Index + 2] << 8 | vars_main.buf[this.Index + 3];
            this.Index += 3;
            double init = get_value_double(reg_init, num_init);

            // Areas numbered 5 or below are read as bits; a set bit forces init to 1. Otherwise
            // the numeric value is kept.
            if (reg_init <= 5)
            {
                if (get_bit_state(reg_init, num_init) == 1)
                {
                    init = 1;
                }
            }

            int reg_bit = vars_main.buf[this.Index + 1];
            int num_bit = vars_main.buf[this.Index + 2] << 8 | vars_main.buf[this.Index + 3];
            this.Index += 3;
            double bit_value = get_value_double(reg_bit, num_bit);

            int reg_count = vars_main.buf[this.Index + 1];
            int num_count = vars_main.buf[this.Index + 2] << 8 | vars_main.buf[this.Index + 3];
            this.Index += 3;
            int num_loop = (int)get_value_double(reg_count, num_count);

            this.stack_power[this.index_stack_power] = this.stack_power[this.index_stack_power - 2];
            this.stack_power[this.index_stack_power - 1] = 0;
            // Unlike the conversions, this instruction also clears its input slot after copying it
            // to the top.
            this.stack_power[this.index_stack_power - 2] = 0;

            if (this.stack_power[this.index_stack_power] != 1)
            {
                return;
            }

            if (chek_index(reg_bit, num_bit + num_loop) != 1)
            {
                this.stack_power[this.index_stack_power - 1] = 1;
                return;
            }

            byte input;

            // Only a value of exactly 1 writes set bits; 0, 2 or any other value clears the range.
            if (init == 1)
            {
                input = 1;
            }
            else
            {
                input = 0;
            }

            // A count of 0 or below writes nothing.
            for (int i = 0; i < num_loop; i++)
            {
                set_bit_state(reg_bit, num_bit + i, input);
            }
        }

        /// <summary>
        /// Search value of registers: writes the position of the found value
        /// </summary>
        private void Fun_165_Search_value_of_registers()
        {
            int reg_init = vars_main.buf[this.Index + 1];
            int num_init = vars_main.buf[this.Index + 2] << 8 | vars_main.buf[this.Index + 3];
            this.Index += 3;
            double init = get_value_double(reg_init, num_init);

            int num_reg_search = vars_main.buf[this.Index + 1];
            int num_search = vars_main.buf[this.Index + 2] << 8 | vars_main.buf[this.Index + 3];
            this.Index += 3;
            double vlue_search = get_value_double(num_reg_search, num_search);

            int reg_write_value = vars_main.buf[this.Index + 1];
            int num_write_value = vars_main.buf[this.Index + 2] << 8 | vars_main.buf[this.Index + 3];
            this.Index += 3;
            int write_value = (int)get_value_double(reg_write_value, num_write_value);

            int num_reg_num_search = vars_main.buf[this.Index + 1];
            int num_num_search = vars_main.buf[this.Index + 2] << 8 | vars_main.buf[this.Index + 3];
            this.Index += 3;
            int num_loop = (int)get_value_double(num_reg_num_search, num_num_search);

            // The input sits three slots below the top. All three lower slots are cleared, and
            // they are later reused as result flags.
            this.stack_power[this.index_stack_power] = this.stack_power[this.index_stack_power - 3];
            this.stack_power[this.index_stack_power - 3] = 0;
            this.stack_power[this.index_stack_power - 2] = 0;
            this.stack_power[this.index_stack_power - 1] = 0;

            if (this.stack_power[this.index_stack_power] != 1)
            {
                return;
            }

            // An empty or negative count fails like an out-of-range block, setting the slot just
            // below the top.
            if (!(chek_index(num_reg_search, num_search + num_loop) == 1 && num_loop > 0))
            {
                this.stack_power[this.index_stack_power - 1] = 1;
                return;
            }

            // The slot three below the top starts as "not found" and is cleared only on a match.
            this.stack_power[this.index_stack_power - 3] = 1;

            for (int m = 0; m < num_loop; m++)
            {
                vlue_search = get_value_double(num_reg_search, num_search + m);

                // The search uses exact double equality and stops at the first match. It writes
                // the zero-based offset and sets the slot two below the top.
                if (init == vlue_search)
                {
                    set_value_double(reg_write_value, num_write_value, m);
                    this.stack_power[this.index_stack_power - 3] = 0;
                    this.stack_power[this.index_stack_power - 2] = 1;
                    return;
                }

                // Each mismatch writes -1 to the result register, so a failed search leaves -1
                // there. For example, searching 4 in 7, 9, 4 writes -1, -1 and then 2.
                set_value_double(reg_write_value, num_write_value, -1d);
            }
        }

        /// <summary>
        /// Zone Shift: shifts a zone by one register and puts the new value at the free end
        /// </summary>
        private void Fun_166_Zone_Shift()
        {
            int reg_init = vars_main.buf[this.Index + 1];
            int num_init = vars_main.buf[this.Index + 2] << 8 | vars_main.buf[this.Index + 3];
            this.Index += 3;
            double init = get_value_double(reg_init, num_init);

            int num_reg_num_v1 = vars_main.buf[this.Index + 1];
            int num_v1 = vars_main.buf[this.Index + 2] << 8 | vars_main.buf[this.Index + 3];
            this.Index += 3;
            double v1 = get_value_double(num_reg_num_v1, num_v1);

            int reg_target = vars_main.buf[this.Index + 1];
            int num_target = vars_main.buf[this.Index + 2] << 8 | vars_main.buf[this.Index + 3];
            this.Index += 3;
            double target_value = (int)get_value_double(reg_target, num_target);

            int reg_n = vars_main.buf[this.Index + 1];
            int num_n = vars_main.buf[this.Index + 2] << 8 | vars_main.buf[this.Index + 3];
            this.Index += 3;
            int n = (int)get_value_double(reg_n, num_n);

            // The direction flag is captured before the slots are cleared.
            byte reset = this.stack_power[this.index_stack_power - 2];

            this.stack_power[this.index_stack_power] = this.stack_power[this.index_stack_power - 3];
            this.stack_power[this.index_stack_power - 3] = 0;
            this.stack_power[this.index_stack_power - 2] = 0;
            this.stack_power[this.index_stack_power - 1] = 0;

            if (this.stack_power[this.index_stack_power] != 1)
            {
                return;
            }

            if (!(chek_index(num_reg_num_v1, num_v1 + n) == 1 && chek_index(reg_target, num_target + n) == 1 && n > 0))
            {
                this.stack_power[this.index_stack_power - 1] = 1;
                return;
            }

            double v;

            // A flag of 0 shifts the data towards higher addresses. It runs from the top end down,
            // so a source that is the same block as the target is read before it is overwritten.
            // For example, source a, b, c with n=3 gives init, a, b.
            if (reset == 0)
            {
                for (int i = n - 1; i > 0; i--)
                {
                    v = get_value_double(num_reg_num_v1, num_v1 + i - 1);
                    set_value_double(reg_target, num_target + i, v);
                }

                set_value_double(reg_target, num_target, init);
            }
            else
            {
                // Any nonzero flag shifts the data towards lower addresses, running upwards, and
                // places the new value at the last position. For example, a, b, c gives b, c,
                // init.
                for (int i = 1; i < n; i++)
                {
                    v = get_value_double(num_reg_num_v1, num_v1 + i);
                    set_value_double(reg_target, num_target + i - 1, v);
                }

                set_value_double(reg_target, num_target + n - 1, init);
            }
        }
    }// class end
}
