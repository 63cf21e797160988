/*
 * Implements three interpreter instructions that copy one field from a source value into a chosen
 * position of a destination variable: a single bit, an 8-bit byte or a 4-bit group. Each reads
 * four operands after Index (source, source position, destination, destination position), each a
 * type byte plus a 16-bit index resolved through get_value_double, which advances Index by 12 in
 * total. Each then moves the flag at the top of stack_power up one slot and clears the slot below,
 * and the move runs only when that copied flag is 1. A position out of range skips the write and
 * sets the lower slot to 1. Results for 16-bit destination types are narrowed to a short before
 * set_value_double stores them.
 */
using System;
using System.Windows;

namespace Privitia
{
    partial class simulation : vars_main
    {
        /// <summary>
        /// Type codes 6, 11, 12, 13 and 14 count as 16-bit, which halves the allowed position range
        /// and narrows the stored result to a short.
        /// </summary>
        private static bool is_16bit_type(int type)
        {
            return type == 6 || type == 11 || type == 12 || type == 13 || type == 14;
        }

        private void Fun_155_bit_move()
        {
            int src_type = buf[Index + 1];
            // The operand index is big-endian, so bytes 0x01 and 0x2C give 300.
            int src_index = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            double value_stack = get_value_double(src_type, src_index);

            int src_pos_type = buf[Index + 1];
            int src_pos_index = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            double src_pos = get_value_double(src_pos_type, src_pos_index);

            int dest_type = buf[Index + 1];
            int dest_index = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            double dest_value = get_value_double(dest_type, dest_index);

            int dest_pos_type = buf[Index + 1];
            int dest_pos_index = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            double dest_pos = get_value_double(dest_pos_type, dest_pos_index);

            // The check below reads the copied flag, so the cleared lower slot stays 0 unless a
            // bad position sets it to 1.
            stack_power[index_stack_power] = stack_power[index_stack_power - 1];
            stack_power[index_stack_power - 1] = 0;
            if (stack_power[index_stack_power] != 1)
                return;

            // A source also counts as 16-bit when its type code is 16 or above and its value fits
            // a short; for example, type 16 holding 1000 allows only bit positions 0 to 15.
            bool src_16bit = (value_stack >= -32768 && value_stack <= 32767 && src_type >= 16) || is_16bit_type(src_type);
            bool dest_16bit = is_16bit_type(dest_type);

            bool src_ok = (src_16bit ? src_pos < 16 : src_pos < 32) && src_pos >= 0;
            bool dest_ok = (dest_16bit ? dest_pos < 16 : dest_pos < 32) && dest_pos >= 0;
            if (!src_ok || !dest_ok)
            {
                // The destination is left unchanged and the lower flag slot records the failure.
                stack_power[index_stack_power - 1] = 1;
                return;
            }

            // Positions are doubles truncated by the int casts; for example, value 6 at src_pos 1
            // gives (6 >> 1) & 1 = 1.
            bool is_bit = (((int)value_stack >> (int)src_pos) & 1) == 1;
            // Clears the target bit first, so a 0 source bit also takes effect; for example, dest
            // 0b1000, pos 1, bit 1 gives 0b1010.
            int Current_value = ~(1 << (int)dest_pos) & (int)dest_value;
            if (is_bit)
                Current_value |= 1 << (int)dest_pos;
            if (dest_16bit)
                Current_value = (short)Current_value;
            set_value_double(dest_type, dest_index, Current_value);
        }

        private void Fun_156_byte_move()
        {
            int src_type = buf[Index + 1];
            int src_index = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            double value_stack = get_value_double(src_type, src_index);

            int src_pos_type = buf[Index + 1];
            int src_pos_index = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            double src_pos = get_value_double(src_pos_type, src_pos_index);

            int dest_type = buf[Index + 1];
            int dest_index = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            double dest_value = get_value_double(dest_type, dest_index);

            int dest_pos_type = buf[Index + 1];
            int dest_pos_index = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            double dest_pos = get_value_double(dest_pos_type, dest_pos_index);

            stack_power[index_stack_power] = stack_power[index_stack_power - 1];
            stack_power[index_stack_power - 1] = 0;
            if (stack_power[index_stack_power] != 1)
                return;

            bool src_16bit = (value_stack >= -32768 && value_stack <= 32767 && src_type >= 16) || is_16bit_type(src_type);
            bool dest_16bit = is_16bit_type(dest_type);

            // Byte positions run from 0 to 1 for 16-bit values and from 0 to 3 otherwise.
            bool src_ok = (src_16bit ? src_pos < 2 : src_pos < 4) && src_pos >= 0;
            bool dest_ok = (dest_16bit ? dest_pos < 2 : dest_pos < 4) && dest_pos >= 0;
            if (!src_ok || !dest_ok)
            {
                stack_power[index_stack_power - 1] = 1;
                return;
            }

            // Casting through long to uint keeps the two's-complement bits of negative values; for
            // example, 0x1234 at src_pos 1 yields 0x12.
            uint byte_value = ((uint)(long)value_stack >> (int)(src_pos * 8)) & 255u;
            // For example, dest 0xABCD with dest_pos 1 and byte 0x12 gives 0x12CD.
            uint Current_value = (uint)(~(255 << (int)(dest_pos * 8)) & (uint)(long)dest_value);
            Current_value |= byte_value << (int)(dest_pos * 8);
            if (dest_16bit)
                Current_value &= 65535u;
            // After masking to 16 bits, the short cast makes 0xFF00 store as -256.
            set_value_double(dest_type, dest_index, dest_16bit ? (short)Current_value : (int)Current_value);
        }

        private void Fun_157_bibbel_move()
        {
            int src_type = buf[Index + 1];
            int src_index = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            double value_stack = get_value_double(src_type, src_index);

            int src_pos_type = buf[Index + 1];
            int src_pos_index = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            double src_pos = get_value_double(src_pos_type, src_pos_index);

            int dest_type = buf[Index + 1];
            int dest_index = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            double dest_value = get_value_double(dest_type, dest_index);

            int dest_pos_type = buf[Index + 1];
            int dest_pos_index = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            double dest_pos = get_value_double(dest_pos_type, dest_pos_index);

            stack_power[index_stack_power] = stack_power[index_stack_power - 1];
            stack_power[index_stack_power - 1] = 0;
            if (stack_power[index_stack_power] != 1)
                return;

            bool src_16bit = (value_stack >= -32768 && value_stack <= 32767 && src_type >= 16) || is_16bit_type(src_type);
            bool dest_16bit = is_16bit_type(dest_type);

            // Four-bit positions run from 0 to 3 for 16-bit values and from 0 to 7 otherwise.
            bool src_ok = (src_16bit ? src_pos < 4 : src_pos < 8) && src_pos >= 0;
            bool dest_ok = (dest_16bit ? dest_pos < 4 : dest_pos < 8) && dest_pos >= 0;
            if (!src_ok || !dest_ok)
            {
                stack_power[index_stack_power - 1] = 1;
                return;
            }

            // For example, 0xABCD at src_pos 2 yields 0xB, which is placed into the destination
            // with dest_pos 0 as its lowest 4 bits.
            uint nibble_value = ((uint)(long)value_stack >> (int)(src_pos * 4)) & 15u;
            uint Current_value = (uint)(~(15 << (int)(dest_pos * 4)) & (uint)(long)dest_value);
            Current_value |= nibble_value << (int)(dest_pos * 4);
            if (dest_16bit)
                Current_value &= 65535u;
            set_value_double(dest_type, dest_index, dest_16bit ? (short)Current_value : (int)Current_value);
        }
    }
}
