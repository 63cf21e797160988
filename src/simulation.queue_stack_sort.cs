/*
 * Implements bytecode instructions that work on runs of doubles: rotating a range, pushing to and
 * popping from a queue or stack, and insertion-sorting one range into another. Each operand in buf
 * after Index is a memory-area byte followed by a big-endian 16-bit element index, so index values
 * run from 0 to 65535. Values are read and written through get_value_double and set_value_double.
 * Control bits come from the top of the stack_power byte stack: the enable input is copied up into
 * the top slot as the output, the input slots are zeroed, and freed slots then carry error, full
 * or empty flags. Each method ends by moving Index past its operand bytes.
 */
using System;

namespace Privitia
{
    partial class simulation : vars_main
    {

        #region ЦИКЛЫ

        /// <summary>
        /// Rotates count elements from area mem1 into area mem2 by one place; count is read from
        /// the third operand.
        /// </summary>
        private void Fun_167_Zone_Rotate() //поворот
        {
            int mem1 = buf[Index + 1];
            int index1 = (buf[Index + 2 ] << 8) | buf[Index + 3 ];
            int mem2 = buf[Index + 4 ];
            int index2 = (buf[Index + 5 ] << 8) | buf[Index + 6 ];
            int mem3 = buf[Index + 7 ];
            int index3 = (buf[Index + 8 ] << 8) | buf[Index + 9 ];
            int count = (int)get_value_double(mem3, index3);
            // The direction input sits at top-1 and the enable input at top-2; both are cleared
            // once read, so a flag raised below is the only thing left in them.
            byte direction = stack_power[index_stack_power - 1];
            stack_power[index_stack_power] = stack_power[index_stack_power - 2];
            stack_power[index_stack_power - 2] = 0;
            stack_power[index_stack_power - 1] = 0;

            if (stack_power[index_stack_power] == 1)
            {
                // The range check is applied to the element just past the end of each range, and a
                // count of zero or less skips the move and raises the error flag.
                if (chek_index(mem1, index1 + count) == 1 && chek_index(mem2, index2 + count) == 1 && count > 0)
                {
                    if (direction == 0)
                    {
                        // The last element is saved first because the loop writes from the high
                        // end down, overwriting it when source and destination coincide; for
                        // example [a,b,c] becomes [c,a,b].
                        double last = get_value_double(mem1, index1 + count - 1);
                        for (int i = count - 1; i > 0; i--)
                        {
                            double val = get_value_double(mem1, index1 + i - 1);
                            set_value_double(mem2, index2 + i, val);
                        }
                        set_value_double(mem2, index2, last);
                    }
                    else
                    {
                        // Rotation the other way saves the first element and shifts from the low
                        // end up, so [a,b,c] becomes [b,c,a].
                        double first = get_value_double(mem1, index1);
                        for (int i = 1; i < count; i++)
                        {
                            double val = get_value_double(mem1, index1 + i);
                            set_value_double(mem2, index2 + i - 1, val);
                        }
                        set_value_double(mem2, index2 + count - 1, first);
                    }
                }
                else
                {
                    // The direction slot is reused as the error output.
                    stack_power[index_stack_power - 1] = 1;
                }
            }
            // Skips the three three-byte operands read above.
            Index += 9;
        }

        /// <summary>
        /// Operands are the value to push, the buffer start, the stored count, the capacity, and
        /// where a popped value goes.
        /// </summary>
        private void Fun_168_QUENE_the_push_and_pop()// очередь: добавление (0) и извлечение (1)
        {
            int mem1 = buf[Index + 1];
            int index1 = (buf[Index + 2 ] << 8) | buf[Index + 3 ];
            int mem2 = buf[Index + 4 ];
            int index2 = (buf[Index + 5 ] << 8) | buf[Index + 6 ];
            int mem3 = buf[Index + 7 ];
            int index3 = (buf[Index + 8 ] << 8) | buf[Index + 9 ];
            int mem4 = buf[Index + 10 ];
            int index4 = (buf[Index + 11 ] << 8) | buf[Index + 12 ];
            int mem5 = buf[Index + 13 ];
            int index5 = (buf[Index + 14 ] << 8) | buf[Index + 15 ];
            double val = get_value_double(mem1, index1);
            // The front element is read before any shifting, so a pop delivers the value that was
            // at the head.
            double first = get_value_double(mem2, index2);
            int count = (int)get_value_double(mem3, index3);
            int max = (int)get_value_double(mem4, index4);
            // Enable is at top-4 and mode at top-3; after they are cleared, top-1 reports full,
            // top-2 empty and top-3 an index error.
            byte mode = stack_power[index_stack_power - 3];

            stack_power[index_stack_power] = stack_power[index_stack_power - 4];
            stack_power[index_stack_power - 4] = 0;
            stack_power[index_stack_power - 3] = 0;
            stack_power[index_stack_power - 2] = 0;
            stack_power[index_stack_power - 1] = 0;

            if (stack_power[index_stack_power] == 1)
            {
                if (chek_index(mem2, index2 + count) == 1)
                {
                    if (mode == 0)
                    {
                        // A push stores the value at the new last slot; with count 2 and max 3 it
                        // writes slot 2 and count becomes 3.
                        count++;
                        if (count <= max)
                        {
                            set_value_double(mem2, index2 + count - 1, val);
                        }
                    }
                    else
                    {
                        if (count <= max)
                        {
                            // A pop moves every remaining element down one slot, so the head is
                            // always at index2.
                            for (int i = 1; i < count; i++)
                            {
                                double next = get_value_double(mem2, index2 + i);
                                set_value_double(mem2, index2 + i - 1, next);
                            }
                            set_value_double(mem5, index5, first);
                        }
                        count--;
                    }

                    // Reaching max raises the full flag and clamps the count, so a push onto a
                    // full queue of 3 stores nothing and leaves the count at 3.
                    if (count >= max)
                    {
                        count = max;
                        stack_power[index_stack_power - 1] = 1;
                    }
                    // A count that falls to zero or below is reset to 0 and raises the empty flag.
                    if (count <= 0)
                    {
                        stack_power[index_stack_power - 2] = 1;
                        count = 0;
                    }
                }
                else
                {
                    stack_power[index_stack_power - 3] = 1;
                }
            }
            // The count is written back on every call, including when enable is 0.
            set_value_double(mem3, index3, count);
            Index += 15;
        }

        /// <summary>
        /// Same operand layout and flag slots as the queue, but values leave from the end that was
        /// filled last.
        /// </summary>
        private void Fun_169_Stack_the_push_and_pop()// стек: добавление (0) и извлечение (1)
        {
            int mem1 = buf[Index + 1];
            int index1 = (buf[Index + 2] << 8) | buf[Index + 3];
            int mem2 = buf[Index + 4 ];
            int index2 = (buf[Index + 5] << 8) | buf[Index + 6];
            int mem3 = buf[Index + 7 ];
            int index3 = (buf[Index + 8 ] << 8) | buf[Index + 9 ];
            int mem4 = buf[Index + 10 ];
            int index4 = (buf[Index + 11 ] << 8) | buf[Index + 12 ];
            int mem5 = buf[Index + 13 ];
            int index5 = (buf[Index + 14 ] << 8) | buf[Index + 15 ];
            double val = get_value_double(mem1, index1);
            int count = (int)get_value_double(mem3, index3);
            int max = (int)get_value_double(mem4, index4);
            byte mode = stack_power[index_stack_power - 3];

            stack_power[index_stack_power] = stack_power[index_stack_power - 4];
            stack_power[index_stack_power - 4] = 0;
            stack_power[index_stack_power - 3] = 0;
            stack_power[index_stack_power - 2] = 0;
            stack_power[index_stack_power - 1] = 0;

            if (stack_power[index_stack_power] == 1)
            {
                if (chek_index(mem2, index2 + count) == 1)
                {
                    if (mode == 0)
                    {
                        count++;
                        if (count <= max)
                        {
                            set_value_double(mem2, index2 + count - 1, val);
                        }
                    }
                    else
                    {
                        // Popping reads the element at count - 1 only when the stack holds between
                        // 1 and max items, and nothing needs to shift.
                        if (count > 0 && count <= max)
                        {
                            double top = get_value_double(mem2, index2 + count - 1);
                            set_value_double(mem5, index5, top);
                        }
                        // An empty pop drives count to -1, which the check below turns back into 0
                        // with the empty flag set.
                        count--;
                    }

                    if (count >= max)
                    {
                        count = max;
                        stack_power[index_stack_power - 1] = 1;
                    }
                    if (count <= 0)
                    {
                        stack_power[index_stack_power - 2] = 1;
                        count = 0;
                    }
                }
                else
                {
                    stack_power[index_stack_power - 3] = 1;
                }
            }
            set_value_double(mem3, index3, count);
            Index += 15;
        }

        #endregion

        #region Сортировки


        /// <summary>
        /// Insertion-sorts m_count values from area mem1 into area mem2, reading each source value
        /// once in order.
        /// </summary>
        private void Fun_170_data_sorting() //Сортировка
        {
            int mem1 = buf[Index + 1];
            int index1 = (buf[Index + 2 ] << 8) | buf[Index + 3 ];
            int mem2 = buf[Index + 4 ];
            int index2 = (buf[Index + 5 ] << 8) | buf[Index + 6 ];
            int mem3 = buf[Index + 7 ];
            int index3 = (buf[Index + 8 ] << 8) | buf[Index + 9 ];
            int m_count = (int)get_value_double(mem3, index3);
            // Sort order comes from top-1 (0 ascending, 1 descending) and enable from top-2.
            byte m_sort = stack_power[index_stack_power - 1];
            stack_power[index_stack_power] = stack_power[index_stack_power - 2];
            stack_power[index_stack_power - 2] = 0;
            stack_power[index_stack_power - 1] = 0;

            if (stack_power[index_stack_power] == 1)
            {
                if (chek_index(mem1, index1 + m_count) == 1 && chek_index(mem2, index2 + m_count) == 1)
                {
                    for (int j = 0; j < m_count; j++)
                    {
                        double val = get_value_double(mem1, index1 + j);
                        bool inserted = false;
                        // The first j destination slots are already sorted, and the scan finds the
                        // first one that the new value should come before.
                        for (int k = 0; k < j; k++)
                        {
                            double cur = get_value_double(mem2, index2 + k);
                            // The strict comparison places equal values after the existing ones,
                            // keeping input order; any other order code never matches, so values
                            // are copied unchanged.
                            if ((m_sort == 0 && val < cur) || (m_sort == 1 && val > cur))
                            {
                                // Shifts slots k through j-1 up one to open slot k; for source
                                // [3,1,2] ascending, the destination goes [3], then [1,3], then
                                // [1,2,3].
                                for (int n = j; n > k; n--)
                                {
                                    double temp = get_value_double(mem2, index2 + n - 1);
                                    set_value_double(mem2, index2 + n, temp);
                                }
                                set_value_double(mem2, index2 + k, val);
                                inserted = true;
                                break;
                            }
                        }
                        // A value not smaller (or larger) than anything placed so far goes to the
                        // end of the sorted part.
                        if (!inserted)
                        {
                            set_value_double(mem2, index2 + j, val);
                        }
                    }
                }
                else
                {
                    // The order slot is reused as the range-error output.
                    stack_power[index_stack_power - 1] = 1;
                }
            }
            // Skips the three three-byte operands read above.
            Index += 9;
        }





        #endregion




    }
}
