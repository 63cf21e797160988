/*
 * Implements bitwise AND, OR, XOR, XNOR and NOT instructions for the simulator's bytecode. Each
 * method decodes operand triples from vars_main.buf: an opcode byte, then a big-endian 16-bit
 * address or value. Input values are read through get_value_double, and the result is written to
 * the last operand through set_value_double. An instruction runs only when the power value it
 * copies onto the top of stack_power is 1. The slot just below the top is cleared and then reused
 * as a flag for results that do not fit the destination. Opcodes 6, 11, 12, 13 and 14 are handled
 * as 16-bit destinations.
 */
using System;

namespace Privitia
{
    internal partial class simulation : vars_main
    {

        private void Fun_126_logic_AND()
        {
            int opcode = vars_main.buf[Index + 1];
            // The two address bytes combine big-endian, so bytes 0x01 and 0x2C give 1*256+44 =
            // 300.
            int opf1 = (vars_main.buf[Index + 2] * 256) + vars_main.buf[Index + 3];
            // Each operand takes 3 bytes, so advancing Index by 3 leaves the next operand starting
            // at Index+1; after three operands Index sits on the instruction's last byte.
            Index += 3;
            double F1 = get_value_double(opcode, opf1);

            opcode = vars_main.buf[Index + 1];
            int opf2 = (vars_main.buf[Index + 2] * 256) + vars_main.buf[Index + 3];
            Index += 3;
            double F2 = get_value_double(opcode, opf2);

            // The third operand is the destination: only its opcode and address are kept, and its
            // current value is never read.
            opcode = vars_main.buf[Index + 1];
            int OP3 = (vars_main.buf[Index + 2] * 256) + vars_main.buf[Index + 3];
            Index += 3;

            // Binary ops take their power value from two slots below the top. The slot directly
            // below is zeroed so it can serve as the overflow flag set later.
            stack_power[index_stack_power] = stack_power[index_stack_power - 2];
            stack_power[index_stack_power - 1] = 0;
            bool active = stack_power[index_stack_power] == 1;
            if (active)
            {
                byte check_mem = 0;
                int OP4 = 0;
                // These five opcodes mark a 16-bit destination; any other destination receives the
                // full int result.
                if ((opcode == 6) || (opcode == 12) || (opcode == 11) || (opcode == 14) || (opcode == 13))
                {
                    check_mem = 1;
                }

                // Both doubles are converted to UInt32 before masking, so fractions are dropped;
                // for example, 12 & 10 = 8.
                UInt32 value = (UInt32)F1 & (UInt32)F2;
                if (check_mem == 1)
                {
                    // A result wider than 16 bits still gets stored, but it raises the flag; for
                    // example, 0x12345 is flagged and written as 0x2345.
                    if (value > 0xffff)
                    {
                        stack_power[index_stack_power - 1] = 1;
                    }
                    OP4 = (UInt16)value;
                    // After truncation the value is reinterpreted as signed, so 0xFFFF reaches
                    // set_value_double as -1.
                    set_value_double(opcode, OP3, (Int16)OP4);
                }
                else
                {
                    OP4 = (int)value;
                    // For other destinations, any positive return from set_value_double is treated
                    // as a failed write and raises the flag.
                    bool F3 = set_value_double(opcode, OP3, OP4) > 0;
                    if (F3)
                    {
                        stack_power[index_stack_power - 1] = 1;
                    }
                }
            }
        }

        private void Fun_127_logic_OR()
        {
            int opcode = vars_main.buf[Index + 1];
            int opf1 = (vars_main.buf[Index + 2] * 256) + vars_main.buf[Index + 3];
            Index += 3;
            double F1 = get_value_double(opcode, opf1);

            opcode = vars_main.buf[Index + 1];
            int opf2 = (vars_main.buf[Index + 2] * 256) + vars_main.buf[Index + 3];
            Index += 3;
            double F2 = get_value_double(opcode, opf2);

            opcode = vars_main.buf[Index + 1];
            int OP3 = (vars_main.buf[Index + 2] * 256) + vars_main.buf[Index + 3];
            Index += 3;

            stack_power[index_stack_power] = stack_power[index_stack_power - 2];
            stack_power[index_stack_power - 1] = 0;
            bool active = stack_power[index_stack_power] == 1;
            if (active)
            {
                byte check_mem = 0;
                int OP4 = 0;
                if ((opcode == 6) || (opcode == 12) || (opcode == 11) || (opcode == 14) || (opcode == 13))
                {
                    check_mem = 1;
                }

                // With the same inputs as AND, 12 | 10 gives 14; the store and flag logic are
                // identical.
                UInt32 value = (UInt32)F1 | (UInt32)F2;
                if (check_mem == 1)
                {
                    if (value > 0xffff)
                    {
                        stack_power[index_stack_power - 1] = 1;
                    }
                    OP4 = (UInt16)value;
                    set_value_double(opcode, OP3, (Int16)OP4);
                }
                else
                {
                    OP4 = (int)value;
                    bool F3 = set_value_double(opcode, OP3, OP4) > 0;
                    if (F3)
                    {
                        stack_power[index_stack_power - 1] = 1;
                    }
                }
            }
        }

        private void Fun_128_logic_XOR()
        {
            int opcode = vars_main.buf[Index + 1];
            int opf1 = (vars_main.buf[Index + 2] * 256) + vars_main.buf[Index + 3];
            Index += 3;
            double F1 = get_value_double(opcode, opf1);

            opcode = vars_main.buf[Index + 1];
            int opf2 = (vars_main.buf[Index + 2] * 256) + vars_main.buf[Index + 3];
            Index += 3;
            double F2 = get_value_double(opcode, opf2);

            opcode = vars_main.buf[Index + 1];
            int OP3 = (vars_main.buf[Index + 2] * 256) + vars_main.buf[Index + 3];
            Index += 3;

            stack_power[index_stack_power] = stack_power[index_stack_power - 2];
            stack_power[index_stack_power - 1] = 0;
            bool active = stack_power[index_stack_power] == 1;
            if (active)
            {
                byte check_mem = 0;
                int OP4 = 0;
                if ((opcode == 6) || (opcode == 12) || (opcode == 11) || (opcode == 14) || (opcode == 13))
                {
                    check_mem = 1;
                }

                // 12 ^ 10 gives 6; the store and flag logic match AND and OR.
                UInt32 value = (UInt32)F1 ^ (UInt32)F2;
                if (check_mem == 1)
                {
                    if (value > 0xffff)
                    {
                        stack_power[index_stack_power - 1] = 1;
                    }
                    OP4 = (UInt16)value;
                    set_value_double(opcode, OP3, (Int16)OP4);
                }
                else
                {
                    OP4 = (int)value;
                    bool F3 = set_value_double(opcode, OP3, OP4) > 0;
                    if (F3)
                    {
                        stack_power[index_stack_power - 1] = 1;
                    }
                }
            }
        }

        private void Fun_129_logic_XNOR()
        {
            int opcode = vars_main.buf[Index + 1];
            int opf1 = (vars_main.buf[Index + 2] * 256) + vars_main.buf[Index + 3];
            Index += 3;
            double F1 = get_value_double(opcode, opf1);
            // An operand counts as narrow when its opcode is in the 16-bit group, or when its
            // value fits in 16 bits and its opcode is not 7 through 10.
            bool n1 = (opcode == 6) || (opcode == 12) || (opcode == 11) || (opcode == 14) || (opcode == 13) || (((UInt32)F1 <= 0xffff) && !((opcode == 7) || (opcode == 8) || (opcode == 9) || (opcode == 10)));

            opcode = vars_main.buf[Index + 1];
            int opf2 = (vars_main.buf[Index + 2] * 256) + vars_main.buf[Index + 3];
            Index += 3;
            double F2 = get_value_double(opcode, opf2);
            bool n2 = (opcode == 6) || (opcode == 12) || (opcode == 11) || (opcode == 14) || (opcode == 13) || (((UInt32)F2 <= 0xffff) && !((opcode == 7) || (opcode == 8) || (opcode == 9) || (opcode == 10)));

            opcode = vars_main.buf[Index + 1];
            int OP3 = (vars_main.buf[Index + 2] * 256) + vars_main.buf[Index + 3];
            Index += 3;

            stack_power[index_stack_power] = stack_power[index_stack_power - 2];
            stack_power[index_stack_power - 1] = 0;
            bool active = stack_power[index_stack_power] == 1;
            if (active)
            {
                byte check_mem = 0;
                int OP4 = 0;
                if ((opcode == 6) || (opcode == 12) || (opcode == 11) || (opcode == 14) || (opcode == 13))
                {
                    check_mem = 1;
                }

                // Complementing in 32 bits sets every high bit, so 12 XNOR 10 = ~6 = 0xFFFFFFF9.
                // Only when both inputs are narrow is the result cut to 0xFFF9.
                UInt32 value = ~((UInt32)F1 ^ (UInt32)F2);
                if (n1 && n2)
                {
                    value = (UInt16)value;
                }
                // A wide XNOR result such as 0xFFFFFFF9 sent to a 16-bit destination raises the
                // flag and is stored as 0xFFF9.
                if (check_mem == 1)
                {
                    if (value > 0xffff)
                    {
                        stack_power[index_stack_power - 1] = 1;
                    }
                    OP4 = (UInt16)value;
                    set_value_double(opcode, OP3, (Int16)OP4);
                }
                else
                {
                    OP4 = (int)value;
                    bool F3 = set_value_double(opcode, OP3, OP4) > 0;
                    if (F3)
                    {
                        stack_power[index_stack_power - 1] = 1;
                    }
                }
            }
        }

        private void Fun_130_logic_NOT()
        {
            int opcode = vars_main.buf[Index + 1];
            int opf1 = (vars_main.buf[Index + 2] * 256) + vars_main.buf[Index + 3];
            Index += 3;

            double u1 = get_value_double(opcode, opf1);

            int opcode2 = vars_main.buf[Index + 1];  //Set
            int OP3 = (vars_main.buf[Index + 2] * 256) + vars_main.buf[Index + 3];
            Index += 3;

            double Val = get_value_double(opcode2, OP3);

            // NOT has a single input, so its power value comes from the slot directly below the
            // top, and that slot then becomes the flag.
            stack_power[index_stack_power] = stack_power[index_stack_power - 1];
            stack_power[index_stack_power - 1] = 0;
            bool active = stack_power[index_stack_power] == 1;
            if (active)
            {
                // t marks a 16-bit source, t1 marks opcodes 7 through 10, which are never narrowed
                // by value alone, and t2 marks a 16-bit destination.
                bool t = (opcode == 6) || (opcode == 12) || (opcode == 11) || (opcode == 14) || (opcode == 13);
                bool t1 = (opcode == 7) || (opcode == 8) || (opcode == 9) || (opcode == 10);
                bool t2 = (opcode2 == 6) || (opcode2 == 12) || (opcode2 == 11) || (opcode2 == 14) || (opcode2 == 13);

                // The 32-bit complement of 5 is 0xFFFFFFFA. For a narrow input it is replaced by
                // the 16-bit complement, 0xFFFA.
                UInt32 value = ~(UInt32)u1;
                if (t || (((UInt32)u1 <= 0xffff) && !t1))
                {
                    value = (UInt16)~((UInt16)u1);
                }

                if (t2)
                {
                    if (value > 0xffff)
                    {
                        stack_power[index_stack_power - 1] = 1;
                    }
                    // The result is truncated to 16 bits and reinterpreted as signed, so 0xFFFA is
                    // passed as -6.
                    set_value_double(opcode2, OP3, (Int16)(UInt16)value);
                }
                else
                {
                    // For non-16-bit destinations the whole value is passed as int, and a positive
                    // return from set_value_double raises the flag.
                    if (set_value_double(opcode2, OP3, (int)value) > 0)
                    {
                        stack_power[index_stack_power - 1] = 1;
                    }
                }
            }
        }
    }
}
