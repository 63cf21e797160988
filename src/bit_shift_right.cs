/*
 * Implements a shift-right instruction: it decodes three type-plus-address operands from
 * vars_main.buf, shifts the source value right by the count, and stores it through
 * set_value_double. It runs only when the stack_power slot two below the top is 1. The slot one
 * below the top, read before it is cleared, selects filling the vacated high bits with ones
 * instead of zeros. The width is 16 or 32 bits, chosen from the value's range and the destination
 * type.
 */
using System;
using StringBuilder = System.Text.StringBuilder;

namespace Privitia
{
    partial class simulation : vars_main
    {
        private void Fun_151_bit_shift_right()
        {
            int counter;
            double buffer_1;
            double buffer_2;
            int type;
            int type_source;
            int address_source;
            int address_destination;
            byte value_16_bit;
            int type_destination;
            byte mode_16_bit;
            UInt16 bit_16;
            UInt32 bit_32;

            type_source = vars_main.buf[Index + 1];
            address_source = (vars_main.buf[Index + 2] << 8) | vars_main.buf[Index + 3];
            Index += 3;
            buffer_1 = get_value_double(type_source, address_source);

            type = vars_main.buf[Index + 1];
            counter = (vars_main.buf[Index + 2] << 8) | vars_main.buf[Index + 3];
            Index += 3;
            buffer_2 = get_value_double(type, counter);

            type_destination = vars_main.buf[Index + 1];
            address_destination = (vars_main.buf[Index + 2] << 8) | vars_main.buf[Index + 3];
            Index += 3;

            // This flag must be taken before the slot is cleared two lines below.
            mode_16_bit = stack_power[index_stack_power - 1];

            // This is the same enable handoff as in the other bit instructions: the top gets the
            // slot two below, and both lower slots become 0.
            stack_power[index_stack_power] = stack_power[index_stack_power - 2];
            stack_power[index_stack_power - 1] = 0;
            stack_power[index_stack_power - 2] = 0;

            if (stack_power[index_stack_power] != 1)
            {
                return;
            }

            value_16_bit = 0;
            if (((buffer_1 >= -32768) && (buffer_1 <= 32767)) == true)
            {
                if ((type_destination >= 16) || (type_destination == 6) || (type_destination == 11) || (type_destination == 12) || (type_destination == 13) || (type_destination == 14))
                {
                    value_16_bit = 1;
                }
            }

            // An invalid count writes nothing and sets the slot two below the top to 1.
            if (!((((value_16_bit == 1) && (buffer_2 < 16)) || ((value_16_bit == 0) && (buffer_2 < 32))) && (buffer_2 >= 0)))
            {
                stack_power[index_stack_power - 2] = 1;
                return;
            }

            if (value_16_bit == 1)
            {
                bit_16 = (UInt16)buffer_1;
                // The UInt16 value is zero-extended, so ones are never shifted in unless the fill
                // below applies.
                bit_16 = (UInt16)(bit_16 >> ((UInt16)buffer_2));
                if (mode_16_bit == 1)
                {
                    // `0xFFFF << (16 - n)` is cast to UInt16, keeping the n top ones. For n=4 it
                    // is 0xF000, so 0x8000 becomes 0x0800 | 0xF000 = 0xF800; for n=0 the shift by
                    // 16 truncates to 0.
                    bit_16 |= (UInt16)(0xFFFF << 16 - ((UInt16)buffer_2));
                }
                set_value_double(type_destination, address_destination, (Int16)bit_16);
            }
            else
            {
                bit_32 = (UInt32)(buffer_1);

                bit_32 = (UInt32)bit_32 >> (int)buffer_2;
                // For n=0 the uint shift by 32 would be masked to 0 and set every bit, so the `n >
                // 0` guard skips the fill.
                if ((mode_16_bit == 1) && ((int)buffer_2 > 0))
                {
                    // For n=4 the mask is 0xF0000000, so 0x00000080 becomes 0x00000008 |
                    // 0xF0000000.
                    bit_32 |= (UInt32)(0xFFFFFFFF << 32 - (int)buffer_2);
                }
                var status = set_value_double(type_destination, address_destination, (int)bit_32);

                // Only the 32-bit store reports here, setting 1 when set_value_double returns a
                // positive status.
                stack_power[index_stack_power - 1] = (status > 0) ? (byte)1 : (byte)0;
            }
        }
    }
}
