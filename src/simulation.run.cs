/*
 * Interprets a byte-coded program in buf one opcode at a time, using a power stack and a TR stack
 * held in fields. run takes its stack depths and start position from its arguments. It dispatches
 * on the top three bits of each opcode byte and passes numbered work to function_number_select. On
 * exit it restores the depths and Index it found. A call counter stops the simulation through
 * SetSimulationRun once max_loop is passed.
 */
using System;
using System.Windows;

namespace Privitia
{
    partial class simulation : vars_main
    {
        public simulation()
        {
            // Both stacks hold 1000 entries, so the depths passed to run must stay inside that
            // range.
            stack_power = new byte[1000];
            stack_TR = new byte[1000];
        }

        public int run(byte[] buf, int start_index, int end_index, int index_stack_power_, int index_stack_TR_)
        {
            int result = 0;
            // Saved so that Index can be put back when run returns.
            int begin_index = Index;

            index_stack_power = index_stack_power_;
            index_stack_TR = index_stack_TR_;
            Index = start_index;

            total_loop++;

            // total_loop counts calls to run. Past max_loop, bit 0x40000000 is set and Index moves
            // to the stored length, so the loop runs only if that is still below end_index.
            if (total_loop > max_loop)
            {
                vars_main.statuse_error_plc |= 0x40000000u;
                SetSimulationRun(false);
                Index = vars_main.flash_read_write_lenght[vars_main.number_lader_buf];
            }

            while (Index < end_index)
            {
                // For example, 0x23 is operation 0x20 with function 3 in the low four bits.
                int operation = buf[Index] & 0xE0;

                switch (operation)
                {
                    case 0x00:
                        // Starts over: both stacks drop back to their entry depth before 1 & ORG
                        // is pushed.
                        index_stack_power = index_stack_power_;
                        index_stack_TR = index_stack_TR_;
                        index_stack_power++;
                        stack_power[index_stack_power] = (byte)(1 & ORG);
                        function_number_select(buf[Index] & 0x0f);
                        break;

                    case 0x20:
                        index_stack_TR = index_stack_TR_;
                        index_stack_power++;
                        stack_power[index_stack_power] = (byte)(1 & ORG);
                        function_number_select(buf[Index] & 0x0f);
                        break;

                    case 0x40:
                        function_number_select(buf[Index] & 0x0f);
                        break;

                    case 0x60:
                        index_stack_power++;
                        stack_power[index_stack_power] = stack_TR[index_stack_TR];
                        index_stack_TR--;
                        function_number_select(buf[Index] & 0x0f);
                        break;

                    case 0x80:
                        {
                            Index += 2;
                            // Big-endian count; both loops run count + 1 times. With count 1, two
                            // power entries are ORed and the result is pushed twice onto TR.
                            int count = buf[Index - 1] << 8 | buf[Index];

                            byte collected = 0;
                            for (int i = 0; i <= count; i++)
                            {
                                collected |= stack_power[index_stack_power];
                                index_stack_power--;
                            }

                            for (int i = 0; i <= count; i++)
                            {
                                index_stack_TR++;
                                stack_TR[index_stack_TR] = collected;
                            }
                            break;
                        }

                    case 0xA0:
                        {
                            Index += 2;
                            // A 15-bit number, so operand bytes 0x81 0x02 give 258.
                            int function_number = (buf[Index - 1] & 0x7F) << 8 | buf[Index];
                            function_number_select(function_number);
                            break;
                        }

                    case 0xC0:
                        {
                            Index++;
                            int jump_length = buf[Index];
                            int condition = buf[Index - 1] & 0x0f;

                            // Condition 0 with ORG equal to 1 ends this run. Otherwise, an opcode
                            // at 10 with operand 5 leaves Index at 16, and the step below makes 17
                            // the next opcode.
                            bool stop = condition == 0 && ORG == 1;

                            if (stop)
                            {
                                Index = end_index;
                            }
                            else
                            {
                                Index += jump_length;
                            }
                            break;
                        }

                    case 0xE0:
                        {
                            int function_number = buf[Index] & 0x0f;

                            if (function_number > 0)
                            {
                                function_number_select(function_number);
                            }
                            else
                            {
                                // With function 0, count + 1 power entries are dropped, and five
                                // bytes are consumed in all.
                                int pop_count = buf[Index + 3] << 8 | buf[Index + 4];

                                for (int i = 0; i <= pop_count; i++)
                                {
                                    index_stack_power--;
                                }

                                Index += 4;
                            }
                            break;
                        }
                }

                // Steps past the last byte the case consumed.
                Index++;
            }

            // Stack contents written here remain, but the caller's depths and position come back.
            index_stack_power = index_stack_power_;
            index_stack_TR = index_stack_TR_;
            Index = begin_index;

            return result;
        }

        internal static void SetDate(object e, int j_y, int j_m, int j_d)
        {
            // e must be an int[], or the cast throws.
            fun_tools.Sh2M((int[])e, j_y, j_m, j_d);
        }

        internal static void SetSimulationRun(bool value)
        {
            data_shared_program.simolation_run = value;
        }
    }
}
