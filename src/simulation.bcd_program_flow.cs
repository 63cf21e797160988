/*
 * Interprets opcodes held in the byte array buf at the cursor Index: conversion between binary
 * values and packed decimal nibbles, plus skipping bodies, jumps, counted loops, calls, returns
 * and program end. Operands are a type byte followed by a big-endian 16-bit address, and each
 * handler advances Index past what it consumes. Power flags live in stack_power at
 * index_stack_power and the one or two slots below it, which handlers copy upward and then reuse
 * as status results. ForLoop and Fun_210_Start_Steps write into buf itself, so the program bytes
 * also hold runtime counters.
 */
using System;

namespace Privitia
{
    partial class simulation : vars_main
    {
        /// <summary>
        /// Packs the integer part of the source value into 4-bit decimal digits, lowest digit in
        /// the lowest nibble, and writes the result to the destination operand; for example 1234
        /// becomes 0x1234.
        /// </summary>
        private void BinToBcd()
        {
            int atype = buf[Index + 1];
            int addr = ((buf[Index + 2] << 8) | (buf[Index + 3]));
            Index = Index + 3;
            double value = get_value_double(atype, addr);

            int atype1 = buf[Index + 1];
            int addr1 = ((buf[Index + 2] << 8) | (buf[Index + 3]));
            Index = Index + 3;

            // The incoming flag comes from two slots below; both lower slots are then cleared so
            // they can report too many digits (index - 2) and a successful write (index - 1).
            stack_power[index_stack_power] = stack_power[index_stack_power - 2];
            stack_power[index_stack_power - 1] = 0;
            stack_power[index_stack_power - 2] = 0;
            bool power = stack_power[index_stack_power] == 1;
            if (power)
            {
                int data1 = 0;
                int b = 4;
                byte b16 = 0;
                // Four digits are used when the value fits a signed 16-bit range and atype is 16
                // or more, or for the listed types; otherwise eight.
                bool is16 = (value >= -32768 && value <= 32767 && atype >= 16) || atype == 6 || atype == 12 || atype == 11 || atype == 14 || atype == 13;
                if (is16)
                    b16 = 1;
                if (b16 == 0)
                    b = 8;
                // For example, 12345 with four digits sets the slot two below the top to 1, while
                // the loop below still packs all eight digits.
                if ((b == 4 && value > 9999) || (b == 8 && value > 99999999))
                    stack_power[index_stack_power - 2] = 1;

                int data = (int)value;
                for (int i = 0; i < 8; i++)
                {
                    data1 |= (data % 10) << (i * 4);
                    data /= 10;
                }
                // Keeps only the low 16 bits, sign-extended, so 12345 packs to 0x12345 and 0x2345
                // is stored.
                if (b16 == 1)
                    data1 = (short)data1;
                if (set_value_double(atype1, addr1, data1) > 0)
                {
                    stack_power[index_stack_power - 1] = 1;
                }
            }
        }

        /// <summary>
        /// Reverses BinToBcd by summing each nibble times a power of ten; for example 0x1234 (4660)
        /// gives 4 + 30 + 200 + 1000 = 1234. Nibbles above 9 are not rejected, so 0xA adds ten at
        /// its place.
        /// </summary>
        private void BcdToBin()
        {
            int atype = buf[Index + 1];
            int addr = ((buf[Index + 2] << 8) | (buf[Index + 3]));
            Index = Index + 3;
            double value = get_value_double(atype, addr);

            int atype1 = buf[Index + 1];
            int addr1 = ((buf[Index + 2] << 8) | (buf[Index + 3]));
            Index = Index + 3;

            int i;
            int data = 0;
            bool power;

            // Only one slot below is used here, unlike BinToBcd, and it is cleared to report the
            // write result.
            stack_power[index_stack_power] = stack_power[index_stack_power - 1];
            stack_power[index_stack_power - 1] = 0;
            power = stack_power[index_stack_power] == 1;
            if (power)
            {
                bool power16 = (value >= -32768 && value <= 32767 && atype >= 16) || atype == 6 || atype == 12 || atype == 11 || atype == 14 || atype == 13;
                int tevery = power16 ? 4 : 8;

                for (i = 0; i < tevery; i++)
                {
                    data += (((int)value) & 0xf) * (int)(Math.Pow(10, i));
                    value = ((int)value) >> 4;
                }
                if (set_value_double(atype1, addr1, data) > 0)
                {
                    stack_power[index_stack_power - 1] = 1;
                }
            }
        }

        /// <summary>
        /// The word at Index+2..3 is a body length; Index steps over the header and that many bytes
        /// without running them.
        /// </summary>
        private void Fun_200_Label()
        {
            int lel = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3 + lel;
        }

        /// <summary>
        /// After skipping the body, a set flag sends Index straight to the 16-bit target in the
        /// next two bytes; otherwise those two bytes are stepped over.
        /// </summary>
        private void Fun_201_Jump()
        {
            int lel = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3 + lel;
            bool power = stack_power[index_stack_power] == 1;
            if (power)
            {
                int symbolno = buf[Index + 1] << 8 | buf[Index + 2];
                Index = symbolno;
            }
            else
                Index += 2;
        }

        /// <summary>
        /// The 16-bit counter stored in buf after the operand is compared with the limit value.
        /// Below the limit it is incremented in place and Index moves on by four; at or above it,
        /// it is reset to 0 and Index jumps to the stored exit word plus 4. With a limit of 3,
        /// counts 0, 1 and 2 continue and 3 exits.
        /// </summary>
        private void ForLoop()
        {
            int atype = buf[Index + 1];
            int addr = ((buf[Index + 2] << 8) | (buf[Index + 3]));
            Index = Index + 3;
            double value = get_value_double(atype, addr);

            int initialValue = 0;
            initialValue = buf[Index + 1] << 8 | buf[Index + 2];

            bool power = initialValue >= (int)value;
            if (!power)
            {
                initialValue++;
                buf[Index + 1] = (byte)((initialValue >> 8) & 0xff);
                buf[Index + 2] = (byte)(((initialValue)) & 0xff);
                Index = Index + 4;
            }
            else
            {
                initialValue = 0;
                buf[Index + 1] = (byte)((initialValue >> 8) & 0xff);
                buf[Index + 2] = (byte)(((initialValue)) & 0xff);
                Index = ((buf[Index + 3] << 8 | buf[Index + 4])) + 4;
            }
        }

        /// <summary>
        /// Index becomes one less than the 16-bit address that follows the opcode.
        /// </summary>
        private void NextLoop()
        {
            int initialValue = buf[Index + 1] << 8 | buf[Index + 2];
            Index = initialValue-1;
        }

        /// <summary>
        /// res is the position after the skipped body. With the flag set and total_loop below
        /// max_loop, the target is read from the two bytes ending at Index, run executes from
        /// target + 1, and Index is restored to res; otherwise ORG is set to 0.
        /// </summary>
        private void Fun_204_Call()
        {
            int label = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 5 + label;
            int res = Index;

            bool power = stack_power[index_stack_power] == 1;
            if (power)
            {
                int h = max_loop;
                bool zero = total_loop < h;
                if (zero)
                {
                    int symbol = buf[Index - 1] << 8 | buf[Index];
                    Index = symbol + 1;
                    run(buf,Index, flash_read_write_lenght[number_lader_buf],index_stack_power,index_stack_TR);
                    Index = res;
                }
                else
                {
                    ORG = 0;
                }
            }
        }

        private void Fun_205_Function()
        {
            int lel = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3 + lel;
        }

        /// <summary>
        /// Only when ORG is 1 does Index move to the program length entry, the same end point
        /// Fun_209_End_program uses.
        /// </summary>
        private void Fun_206_Return()
        {
            bool stackPwr = ORG == 1;
            if (stackPwr)
                Index = flash_read_write_lenght[number_lader_buf];
        }

        /// <summary>
        /// Skips the body, reads two operands and two further bytes, then copies the flag from two
        /// slots below.
        /// </summary>
        private void Fun_207_Enable_interrupt()
        {
            int size = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3 + size;

            int atype = buf[Index + 1];
            int addr = ((buf[Index + 2] << 8) | (buf[Index + 3]));
            Index += 3;
            double value = get_value_double(atype, addr);

            int atype1 = buf[Index + 1];
            int addr1 = ((buf[Index + 2] << 8) | (buf[Index + 3]));
            Index += 3;
            double value1 = get_value_double(atype1, addr1);

            Index += 2;

            stack_power[index_stack_power] = stack_power[index_stack_power - 2];
        }

        /// <summary>
        /// Reads two operands and copies the flag from one slot below.
        /// </summary>
        private void Fun_208_Disabel_interrupt()
        {
            int atype = buf[Index + 1];
            int addr = ((buf[Index + 2] << 8) | (buf[Index + 3]));
            Index += 3;
            double value = get_value_double(atype, addr);

            int atype1 = buf[Index + 1];
            int addr1 = ((buf[Index + 2] << 8) | (buf[Index + 3]));
            Index += 3;
            double value1 = get_value_double(atype1, addr1);

            stack_power[index_stack_power] = stack_power[index_stack_power - 1];
        }

        private void Fun_209_End_program()
        {
            Index = flash_read_write_lenght[number_lader_buf];
        }

        /// <summary>
        /// Reads one operand; when ORG is 0 the four bytes after it in buf are zeroed before Index
        /// steps over them.
        /// </summary>
        private void Fun_210_Start_Steps()
        {
            int lel = buf[Index + 1];
            int lel8 = (buf[Index + 2] << 8 | buf[Index + 3]);
            Index += 3;
            double value = get_value_double(lel, lel8);
            bool secondcondition = ORG == 0;
            if (secondcondition)
            {
                buf[Index + 1] = 0;
                buf[Index + 2] = 0;
                buf[Index + 3] = 0;
                buf[Index + 4] = 0;
            }
            Index += 4;
        }
    }
}
