/*
 * Implements four instruction handlers for the simulation's interpreter: packing bytes into 16- or
 * 32-bit registers, unpacking registers back into bytes, writing a one-hot bit pattern, and
 * finding the first set bit in a run of bits. Each handler decodes three operands from buf at
 * Index. Each operand is a type code followed by a big-endian 16-bit address, and Index advances
 * by 3 per operand. Every handler then copies the value two slots below the top of stack_power
 * into the top, clears the slot just below it, and does nothing more unless the copied value is 1.
 * A range failure reported by chek_index sets that cleared slot to 1 and stops the handler before
 * any write.
 */
using System;

namespace Privitia
{
    partial class simulation : vars_main
    {
        #region перевод содержимого регистров из одной ячейки памяти в другую p ->
        /// <summary>
        /// Copies count bytes from the source address into consecutive registers, high byte first.
        /// Type codes 6, 11, 12, 13 and 14 take two bytes per register; any other type takes four.
        /// </summary>
        void Fun_158_bytes_to_reg_move()
        {
            int reg_tip, reg_address;
            int variable_tip, variable_address;
            int count_tip, count_address;
            double count;
            bool is_active, is_register;
            int reg_count;
            int tip_1_count, byte_index, reg_index;
            byte[] byte_mass;

            // источник - байты
            variable_tip = buf[Index + 1];
            // The address is the next two bytes, high byte first, so bytes 0x01, 0x2C give 300.
            // Index then moves past the type and address, so the next operand is read at Index +
            // 1.
            variable_address = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            double variable_value = get_value_double(variable_tip, variable_address);

            // приемник - регистры
            reg_tip = buf[Index + 1];
            reg_address = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            double reg_value = get_value_double(reg_tip, reg_address);

            // количество байт
            count_tip = buf[Index + 1];
            count_address = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            count = get_value_double(count_tip, count_address);

            // The enable value sits two slots below the top. The slot just below the top is reset
            // to 0 and serves as this instruction's out-of-range flag.
            stack_power[index_stack_power] = stack_power[index_stack_power - 2];
            stack_power[index_stack_power - 1] = 0;

            // Only exactly 1 runs the move. The operands have already been consumed, so Index
            // stays aligned when the instruction is disabled.
            is_active = stack_power[index_stack_power] == 1;
            if (!is_active) return;

            //тип регистра: byte, int, word (short), double, float
            is_register = 6 == reg_tip || 12 == reg_tip || 11 == reg_tip || 14 == reg_tip || 13 == reg_tip;

            if (is_register)
            {
                // This is the number of whole registers covered, truncated, so 5 bytes give 2 in
                // the two-byte case.
                reg_count = (int)(count / 2);
            }
            else
            {
                reg_count = (int)(count / 4);
            }

            //проверяем допустилмый ли это участок памяти
            if (chek_index(variable_tip, (int)(variable_address + count)) != 1 || chek_index(reg_tip, reg_address + reg_count) != 1)
            {
                stack_power[index_stack_power - 1] = 1;// выход за пределы допустимого диапазона;
                return;
            }

            // byte_mass collects up to four bytes of the register being built. byte_index is the
            // last filled slot, with -1 meaning empty, and reg_index is the last register written.
            byte_mass = new byte[4];
            byte_index = -1;
            reg_index = -1;

            for (tip_1_count = 0; tip_1_count < (int)count; tip_1_count++)
            {
                // The buffer is cleared at the start of each group, so a short final group leaves
                // its unused low bytes as zero.
                if (byte_index == -1)
                {
                    byte_mass[0] = 0;
                    byte_mass[1] = 0;
                    byte_mass[2] = 0;
                    byte_mass[3] = 0;
                }

                byte_index++;
                byte_mass[byte_index] = (byte)get_value_double(variable_tip, variable_address + tip_1_count);

                if (is_register)
                {
                    // A register is written after every second byte or at the final byte. With
                    // count 3, bytes A, B, C give registers A<<8|B and C<<8, so the leftover byte
                    // lands in the high half.
                    if (byte_index == 1 | tip_1_count >= count - 1)
                    {
                        reg_index++;
                        byte_index = -1;
                        // The short cast makes a high byte of 0x80 or more yield a negative value;
                        // for example 0xFF, 0xFE gives -2.
                        set_value_double(reg_tip, reg_address + reg_index, (short)(byte_mass[0] << 8 | byte_mass[1]));
                    }
                }
                else
                {
                    if (byte_index == 3 | tip_1_count >= count - 1)
                    {
                        reg_index++;
                        byte_index = -1;
                        // Four bytes combine into a signed int with the first byte most
                        // significant, so 0x00, 0x00, 0x01, 0x00 gives 256.
                        set_value_double(reg_tip, reg_address + reg_index, (int)(byte_mass[0] << 24 | byte_mass[1] << 16 | byte_mass[2] << 8 | byte_mass[3]));
                    }
                }
            }
        }
        #endregion


        #region перевод содержимого ячейки памяти в <- p регистров 
        /// <summary>
        /// Reverses the byte-to-register move. Here count is a number of registers, and each
        /// register is split into 2 or 4 bytes by the same type-code rule, written high byte first.
        /// </summary>
        void Fun_159_reg_to_byte_move()
        {
            int reg_tip, reg_address;
            int variable_tip, variable_address;
            int count_tip, count_address, count;
            bool is_active, is_register;
            int byte_count, bytes_per_reg;
            int k, m;
            uint zn;

            // источник - регистры
            reg_tip = buf[Index + 1];
            reg_address = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            double reg_value = get_value_double(reg_tip, reg_address);

            // приемник - байты
            variable_tip = buf[Index + 1];
            variable_address = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            double variable_value = get_value_double(variable_tip, variable_address);

            // количество регистров
            count_tip = buf[Index + 1];
            count_address = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            count = (int)get_value_double(count_tip, count_address);

            stack_power[index_stack_power] = stack_power[index_stack_power - 2];
            stack_power[index_stack_power - 1] = 0;

            is_active = stack_power[index_stack_power] == 1;
            if (!is_active) return;

            //тип регистра: byte, int, word (short), double, float
            is_register = 6 == reg_tip || 12 == reg_tip || 11 == reg_tip || 14 == reg_tip || 13 == reg_tip;

            if (is_register)
            {
                // This is the number of destination bytes, used only for the range check; 3
                // two-byte registers need 6 bytes.
                byte_count = count * 2;
            }
            else
            {
                byte_count = count * 4;
            }

            //проверяем допустилмый ли это участок памяти
            if (chek_index(reg_tip, reg_address + count) != 1 || chek_index(variable_tip, variable_address + byte_count) != 1)
            {
                stack_power[index_stack_power - 1] = 1;// выход за пределы допустимого диапазона;
                return;
            }

            if (is_register)
            {
                bytes_per_reg = 2;
            }
            else
            {
                bytes_per_reg = 4;
            }

            for (k = 0; k < count; k++)
            {
                // Converting through long to uint keeps negatives as two's-complement bits and
                // drops any fraction. For example, -2 becomes 0xFFFFFFFE, so a two-byte register
                // yields 0xFF, 0xFE.
                zn = (uint)(long)get_value_double(reg_tip, reg_address + k);
                for (m = 0; m < bytes_per_reg; m++)
                {
                    // The shift is 8 times the number of bytes remaining after this one, so m = 0
                    // takes the most significant byte. Register k fills destination bytes from
                    // k*bytes_per_reg onward.
                    set_value_double(variable_tip, variable_address + k * bytes_per_reg + m, (byte)(zn >> 8 * (bytes_per_reg - m - 1)));
                }
            }
        }
        #endregion


        #region Хаки которые возвращают значение к примеру битов переполнения регистров
        /// <summary>
        /// Writes a one-hot pattern over mask consecutive bits starting at the second operand. The
        /// bit whose offset equals value is set, and all the others are cleared.
        /// </summary>
        void Fun_160_Bits_status_reg()
        {
            int value_tip, value_address, value;
            int reg_tip_1, reg_address_1, index;
            int reg_tip_mask, reg_address_mask, mask;
            bool is_active;
            byte val_1;

            // значение
            value_tip = buf[Index + 1];
            value_address = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            value = (int)get_value_double(value_tip, value_address);

            // биты для записи
            reg_tip_1 = buf[Index + 1];
            reg_address_1 = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            double variable = get_value_double(reg_tip_1, reg_address_1);

            // количество бит
            reg_tip_mask = buf[Index + 1];
            reg_address_mask = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            mask = (int)get_value_double(reg_tip_mask, reg_address_mask);

            stack_power[index_stack_power] = stack_power[index_stack_power - 2];
            stack_power[index_stack_power - 1] = 0;

            is_active = stack_power[index_stack_power] == 1;
            if (!is_active) return;

            // Rejects a zero or negative bit count as well as a run that chek_index reports as out
            // of range.
            if (!(chek_index(reg_tip_1, reg_address_1 + mask) == 1 && mask > 0))
            {
                stack_power[index_stack_power - 1] = 1;// выход за пределы допустимого диапазона;
                return;
            }

            // For example, value 2 and mask 4 give bits 0, 0, 1, 0. A value outside 0..mask-1
            // clears every bit in the run.
            for (index = 0; index < mask; index++)
            {
                val_1 = 0;
                if (value == index)
                {
                    val_1 = 1;
                }
                set_bit_state(reg_tip_1, reg_address_1 + index, val_1);
            }
        }
        #endregion


        #region Reg_value_bits выделение значения бит в регистрах

        /// <summary>
        /// Scans mask bits starting at the first operand. It stores the offset of the first set bit
        /// in the result location, or -1 if none is set.
        /// </summary>
        void Fun_161_reg_value_bits()
        {
            int reg_tipe_1, reg_address_1, index;
            int result_tip, result_address;
            int reg_tip_mask, reg_address_mask;
            double mask;
            bool is_active;
            byte F_read_reg;
            byte not_found;

            // биты для чтения
            reg_tipe_1 = buf[Index + 1];
            reg_address_1 = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            double reg_value = get_value_double(reg_tipe_1, reg_address_1);

            // куда записать номер бита
            result_tip = buf[Index + 1];
            result_address = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            double result_value = get_value_double(result_tip, result_address);

            // количество бит
            reg_tip_mask = buf[Index + 1];
            reg_address_mask = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            mask = get_value_double(reg_tip_mask, reg_address_mask);

            stack_power[index_stack_power] = stack_power[index_stack_power - 2];
            stack_power[index_stack_power - 1] = 0;

            is_active = stack_power[index_stack_power] == 1;
            if (!is_active) return;

            // The check covers the result address and requires a positive count.
            if (!(chek_index(result_tip, result_address) == 1 && mask > 0))
            {
                stack_power[index_stack_power - 1] = 1;// выход за пределы допустимого диапазона;
                return;
            }

            not_found = 1;
            // mask is a double, so a fractional count is in effect rounded up: 2.5 scans offsets
            // 0, 1 and 2.
            for (index = 0; index < mask; index++)
            {
                F_read_reg = get_bit_state(reg_tipe_1, reg_address_1 + index);
                if (F_read_reg == 1)
                {
                    not_found = 0;
                    set_value_double(result_tip, result_address, index);
                    // Stopping at the first hit means the lowest set offset wins, so bits 0, 1, 1
                    // give 1.
                    break;
                }
            }

            if (not_found == 1)
            {
                set_value_double(result_tip, result_address, -1);
            }
        }
        #endregion


    }
}
