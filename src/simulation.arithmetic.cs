/*
 * Arithmetic instructions for the simulation's instruction stream held in buf. Each method decodes
 * its operands as three-byte references starting just after Index, reads source values through
 * get_value_double, and then gates the work on a power flag kept in stack_power around
 * index_stack_power. When powered, it writes the result with set_value_double and raises an output
 * slot only if that call returns a positive value. Operands are always decoded before the power
 * check, so Index moves past the whole instruction whether or not the operation runs.
 */
using System;

namespace Privitia
{
    partial class simulation : vars_main
    {

        #region MID


        /// <summary>
        /// Multiplies the first two operands and stores the product in the third. Power is taken
        /// from slot index_stack_power - 2; slot - 1 is cleared and set to 1 only after a
        /// successful write, and slot - 2 is not touched again.
        /// </summary>
        private void Fun_62_mult()
        {
            // An operand is one variable-kind byte plus a big-endian two-byte place, e.g. bytes 1
            // and 2 give place 1 * 256 + 2 = 258; after the three reads Index sits on the
            // operand's last byte.
            int index_var = buf[Index + 1];
            int index_place = buf[Index + 2] * 256 + buf[Index + 3];
            Index += 3;
            double val_1 = get_value_double(index_var, index_place);

            index_var = buf[Index + 1];
            index_place = buf[Index + 2] * 256 + buf[Index + 3];
            Index += 3;
            double val_2 = get_value_double(index_var, index_place);

            // The third operand is only a destination, so its value is never read.
            index_var = buf[Index + 1];
            index_place = buf[Index + 2] * 256 + buf[Index + 3];
            Index += 3;

            // The incoming power is copied into the current slot before slot - 1 is reset, so the
            // gate below still sees it.
            stack_power[index_stack_power] = stack_power[index_stack_power - 2];
            stack_power[index_stack_power - 1] = 0;

            if (stack_power[index_stack_power] == 1)
            {
                if (set_value_double(index_var, index_place, val_1 * val_2) > 0)
                    stack_power[index_stack_power - 1] = 1;
            }
        }


        /// <summary>
        /// Divides the first operand by the second into the third, with two outputs: slot - 1 for a
        /// successful write and slot - 2 for a rejected zero divisor.
        /// </summary>
        private void Fun_63_Div()
        {
            int index_var = buf[Index + 1];
            int index_place = buf[Index + 2] * 256 + buf[Index + 3];
            Index += 3;
            double val_1 = get_value_double(index_var, index_place);

            index_var = buf[Index + 1];
            index_place = buf[Index + 2] * 256 + buf[Index + 3];
            Index += 3;
            double val_2 = get_value_double(index_var, index_place);

            index_var = buf[Index + 1];
            index_place = buf[Index + 2] * 256 + buf[Index + 3];
            Index += 3;

            stack_power[index_stack_power] = stack_power[index_stack_power - 2];
            stack_power[index_stack_power - 1] = 0;
            // Slot - 2 is cleared only after its value has been copied up as the power input, so
            // clearing it earlier would disable the operation.
            stack_power[index_stack_power - 2] = 0;

            if (stack_power[index_stack_power] == 1)
            {
                // A zero divisor writes nothing and raises only slot - 2, e.g. 6 / 0 leaves the
                // destination unchanged.
                if (val_2 == 0)
                    stack_power[index_stack_power - 2] = 1;
                else if (set_value_double(index_var, index_place, val_1 / val_2) > 0)
                    stack_power[index_stack_power - 1] = 1;
            }
        }


        /// <summary>
        /// Same operands and outputs as division, but stores the remainder.
        /// </summary>
        private void Fun_64_Mod()
        {
            int index_var = buf[Index + 1];
            int index_place = buf[Index + 2] * 256 + buf[Index + 3];
            Index += 3;
            double val_1 = get_value_double(index_var, index_place);

            index_var = buf[Index + 1];
            index_place = buf[Index + 2] * 256 + buf[Index + 3];
            Index += 3;
            double val_2 = get_value_double(index_var, index_place);

            index_var = buf[Index + 1];
            index_place = buf[Index + 2] * 256 + buf[Index + 3];
            Index += 3;

            stack_power[index_stack_power] = stack_power[index_stack_power - 2];
            stack_power[index_stack_power - 1] = 0;
            stack_power[index_stack_power - 2] = 0;

            if (stack_power[index_stack_power] == 1)
            {
                // Double % keeps the sign of the dividend, e.g. 7.5 % 2 gives 1.5 and -7 % 3 gives
                // -1.
                if (val_2 == 0)
                    stack_power[index_stack_power - 2] = 1;
                else if (set_value_double(index_var, index_place, val_1 % val_2) > 0)
                    stack_power[index_stack_power - 1] = 1;
            }
        }


        /// <summary>
        /// Adds one to a single operand and writes it back to the same place. Power is read from
        /// slot - 1, which is then reused as the success output.
        /// </summary>
        private void Fun_65_Incr()
        {
            int index_var = buf[Index + 1];
            int index_place = buf[Index + 2] * 256 + buf[Index + 3];
            Index += 3;
            double val1 = get_value_double(index_var, index_place);

            stack_power[index_stack_power] = stack_power[index_stack_power - 1];
            stack_power[index_stack_power - 1] = 0;

            if (stack_power[index_stack_power] == 1)
            {
                val1++;
                if (set_value_double(index_var, index_place, val1) > 0)
                    stack_power[index_stack_power - 1] = 1;
            }
        }


        /// <summary>
        /// Mirror of increment, subtracting one in place, e.g. 0 becomes -1.
        /// </summary>
        private void Fun_66_Decr()
        {
            int index_var = buf[Index + 1];
            int index_place = buf[Index + 2] * 256 + buf[Index + 3];
            Index += 3;
            double val1 = get_value_double(index_var, index_place);

            stack_power[index_stack_power] = stack_power[index_stack_power - 1];
            stack_power[index_stack_power - 1] = 0;

            if (stack_power[index_stack_power] == 1)
            {
                val1--;
                if (set_value_double(index_var, index_place, val1) > 0)
                    stack_power[index_stack_power - 1] = 1;
            }
        }


        /// <summary>
        /// Adds count consecutive values starting at the first operand's place and stores the total
        /// in the third operand. The count comes from the second operand's value, not from a
        /// literal.
        /// </summary>
        private void Fun_67_Sum()
        {
            int index_var_from = buf[Index + 1];
            int index_place_from = buf[Index + 2] * 256 + buf[Index + 3];
            Index += 3;

            int index_var_count = buf[Index + 1];
            int index_place_count = buf[Index + 2] * 256 + buf[Index + 3];
            Index += 3;
            double count = get_value_double(index_var_count, index_place_count);

            int index_var_to = buf[Index + 1];
            int index_place_to = buf[Index + 2] * 256 + buf[Index + 3];
            Index += 3;

            stack_power[index_stack_power] = stack_power[index_stack_power - 2];
            stack_power[index_stack_power - 1] = 0;
            stack_power[index_stack_power - 2] = 0;

            if (stack_power[index_stack_power] == 1)
            {
                // The check covers place_from + count with the sum truncated to int, e.g. from 10
                // with count 3 it checks 13 while the loop reads 10 to 12. A count of zero or less
                // also raises slot - 2.
                bool flag1 = chek_index(index_var_from, (int)(index_place_from + count)) == 1 && count > 0;
                if (!flag1)
                {
                    stack_power[index_stack_power - 2] = 1;
                    return;
                }

                double val_temp = 0;
                // A fractional count rounds up in the loop, e.g. count 2.5 reads offsets 0, 1 and
                // 2.
                for (int iterator = 0; iterator < count; iterator++)
                    val_temp += get_value_double(index_var_from, index_place_from + iterator);

                if (set_value_double(index_var_to, index_place_to, val_temp) > 0)
                    stack_power[index_stack_power - 1] = 1;
            }
        }


        /// <summary>
        /// Same range handling as the sum, but stores the total divided by count. The count &gt; 0
        /// check above ensures the division is never by zero, e.g. values 2, 4 and 9 with count 3
        /// give 15 / 3 = 5.
        /// </summary>
        private void Fun_68_Avrg()
        {
            int index_var_from = buf[Index + 1];
            int index_place_from = buf[Index + 2] * 256 + buf[Index + 3];
            Index += 3;

            int index_var_count = buf[Index + 1];
            int index_place_count = buf[Index + 2] * 256 + buf[Index + 3];
            Index += 3;
            double count = get_value_double(index_var_count, index_place_count);

            int index_var_to = buf[Index + 1];
            int index_place_to = buf[Index + 2] * 256 + buf[Index + 3];
            Index += 3;

            stack_power[index_stack_power] = stack_power[index_stack_power - 2];
            stack_power[index_stack_power - 1] = 0;
            stack_power[index_stack_power - 2] = 0;

            if (stack_power[index_stack_power] == 1)
            {
                bool flag1 = chek_index(index_var_from, (int)(index_place_from + count)) == 1 && count > 0;
                if (!flag1)
                {
                    stack_power[index_stack_power - 2] = 1;
                    return;
                }

                double val_temp = 0;
                for (int iterator = 0; iterator < count; iterator++)
                    val_temp += get_value_double(index_var_from, index_place_from + iterator);

                if (set_value_double(index_var_to, index_place_to, val_temp / count) > 0)
                    stack_power[index_stack_power - 1] = 1;
            }
        }


        /// <summary>
        /// Stores the square root of the first operand in the second. A negative input raises slot
        /// - 2 and writes nothing, so NaN never reaches the destination.
        /// </summary>
        private void Fun_69_Squr()
        {
            int index_var = buf[Index + 1];
            int index_place = buf[Index + 2] * 256 + buf[Index + 3];
            Index += 3;
            double val1 = get_value_double(index_var, index_place);

            int index_var_to = buf[Index + 1];
            int index_place_to = buf[Index + 2] * 256 + buf[Index + 3];
            Index += 3;

            stack_power[index_stack_power] = stack_power[index_stack_power - 2];
            stack_power[index_stack_power - 1] = 0;
            stack_power[index_stack_power - 2] = 0;

            if (stack_power[index_stack_power] == 1)
            {
                if (val1 < 0)
                {
                    stack_power[index_stack_power - 2] = 1;
                    return;
                }

                if (set_value_double(index_var_to, index_place_to, System.Math.Sqrt(val1)) > 0)
                    stack_power[index_stack_power - 1] = 1;
            }
        }


        /// <summary>
        /// Copies the first operand into the second with any positive value made negative. Zero and
        /// negative inputs pass through unchanged, so the stored value is never positive, e.g. 3
        /// gives -3 and -2 stays -2. Power and success both use slot - 1.
        /// </summary>
        private void Negate()
        {
            int index_var = buf[Index + 1];
            int index_place = buf[Index + 2] * 256 + buf[Index + 3];
            Index += 3;
            double val1 = get_value_double(index_var, index_place);

            int index_var_to = buf[Index + 1];
            int index_place_to = buf[Index + 2] * 256 + buf[Index + 3];
            Index += 3;

            stack_power[index_stack_power] = stack_power[index_stack_power - 1];
            stack_power[index_stack_power - 1] = 0;

            if (stack_power[index_stack_power] == 1)
            {
                // Only values above zero are flipped, which is why negative inputs keep their
                // sign.
                if (val1 > 0)
                    val1 *= -1;

                if (set_value_double(index_var_to, index_place_to, val1) > 0)
                    stack_power[index_stack_power - 1] = 1;
            }
        }


        /// <summary>
        /// Copies the absolute value of the first operand into the second, e.g. -4.5 gives 4.5.
        /// Power and success share slot - 1, as in negate.
        /// </summary>
        private void Fun_71_ABS()
        {
            int index_var = buf[Index + 1];
            int index_place = buf[Index + 2] * 256 + buf[Index + 3];
            Index += 3;
            double val1 = get_value_double(index_var, index_place);

            int index_var_to = buf[Index + 1];
            int index_place_to = buf[Index + 2] * 256 + buf[Index + 3];
            Index += 3;

            stack_power[index_stack_power] = stack_power[index_stack_power - 1];
            stack_power[index_stack_power - 1] = 0;

            if (stack_power[index_stack_power] == 1)
            {
                if (val1 < 0)
                    val1 *= -1;

                if (set_value_double(index_var_to, index_place_to, val1) > 0)
                    stack_power[index_stack_power - 1] = 1;
            }
        }

        #endregion

    }

}
