/*
 * Checks each compiled cell for duplicate or unmatched use and back-patches jump addresses into
 * the shared byte_compile buffer. Output, timer and counter numbers are tracked in usage flag
 * arrays. Jump, call, interrupt, label and function names go into lists. For, select and function
 * blocks are kept as stacks (for_used, select_step_used, step_number_used, function_return_used),
 * so cells must be passed in program order: a next, step, end or return only finds the opener
 * pushed before it. Each problem is added to publice_massage_variable.chap_fanction_postion as an
 * entry that carries the cell's page, row and column.
 */
using System;
using System.Text;

namespace Privitia
{
    public partial class compilee
    {
        /// <summary>
        /// Handles one cell whose encoded bytes start at compil_byte_index in byte_compile,
        /// choosing a branch by GetCellType (1, 3, 4 or 2). Any other type does nothing, and each
        /// branch returns once its checks are done.
        /// </summary>
        void used_function_creat_and_error(Cell cell_comper, int page, int row, int column, int compil_byte_index)
        {
            // rc records where the cell is, for error entries and for the stacks and lists below;
            // compile_byte_index is later read back as the base for address patches.
            row_column_number_compil rc = new row_column_number_compil();
            rc.page_select = page;
            rc.row_select = row;
            rc.column_select = column;
            rc.compile_byte_index = compil_byte_index;

            // ____________________  OUTPUT USED CHECK ____________________ //
            if (GetCellType(cell_comper) == 1)
            {
                bool output_used = false;
                // The byte after the start selects the output bank: 1 is Y, 2 is M, 3 is S. Any
                // other value skips the duplicate check, and output_used stays false.
                if ((byte_compile[compil_byte_index + 1] == 1) | (byte_compile[compil_byte_index + 1] == 2) | (byte_compile[compil_byte_index + 1] == 3))
                {
                    // The output number is stored big-endian in bytes +2 and +3; for example 0x01
                    // and 0x2C give 256 + 44 = 300, which indexes the chosen bank's flag array.
                    int output_number = byte_compile[compil_byte_index + 2] << 8 | byte_compile[compil_byte_index + 3];
                    if (byte_compile[compil_byte_index + 1] == 1)
                    {
                        // The first time a number is seen it is only marked; a later cell using
                        // the same number in the same bank is flagged as a duplicate.
                        if (MB_Y_output_used[output_number])
                        {
                            output_used = true;
                        }
                        else
                        {
                            MB_Y_output_used[output_number] = true;
                        }
                    }
                    else if (byte_compile[compil_byte_index + 1] == 2)
                    {
                        if (MB_M_output_used[output_number])
                        {
                            output_used = true;
                        }
                        else
                        {
                            MB_M_output_used[output_number] = true;
                        }
                    }
                    else if (byte_compile[compil_byte_index + 1] == 3)
                    {
                        if (MB_S_output_used[output_number])
                        {
                            output_used = true;
                        }
                        else
                        {
                            MB_S_output_used[output_number] = true;
                        }
                    }
                }

                // Marking happens whatever the setting is, but a duplicate is only reported when
                // Duplicate_Output_tik is off.
                if (output_used && !program_setting.Duplicate_Output_tik)
                {
                    // The message joins text items with the element name, the first memory operand
                    // and the page name.
                    rc.message = string.Concat(new string[] { (string)GetItemByIndex(5158), (string)GetElementName(cell_comper), (string)GetItemByIndex(5210), cell_comper.memory[0].memory_, (string)GetItemByIndex(5220), proj_data.pages_project[page].name_page });
                    publice_massage_variable.chap_fanction_postion.Add(rc);
                }
                return;
            }

            // ____________________  TIMER / COUNTER / JUMP / CALL / INTERRUPT ____________________ //
            if (GetCellType(cell_comper) == 3)
            {
                bool number_used = false;
                // Element numbers 40 to 43 count as timers and 50 as a counter, and both keep
                // their number big-endian at bytes +4 and +5. Tracking is skipped entirely while
                // duplicates of that kind are allowed, so nothing is marked in that case.
                if (!program_setting.Duplicate_Timer_tik && cell_comper.element_number >= 40 && cell_comper.element_number <= 43)
                {
                    int timer_number = byte_compile[compil_byte_index + 4] << 8 | byte_compile[compil_byte_index + 5];
                    if (timer_used[timer_number])
                    {
                        number_used = true;
                    }
                    else
                    {
                        timer_used[timer_number] = true;
                    }
                }
                else if (!program_setting.Duplicate_Counter_tik && cell_comper.element_number == 50)
                {
                    int counter_number = byte_compile[compil_byte_index + 4] << 8 | byte_compile[compil_byte_index + 5];
                    if (counter_used[counter_number])
                    {
                        number_used = true;
                    }
                    else
                    {
                        counter_used[counter_number] = true;
                    }
                }
                else if (cell_comper.element_number == 201)
                {
                    // A name is stored as a one-byte length at +5 followed by that many UTF-8
                    // bytes from +6; a length of 4 reads bytes +6 to +9. The name becomes
                    // rc.message before rc is added to the jump list.
                    rc.message = Encoding.UTF8.GetString(byte_compile, compil_byte_index + 6, byte_compile[compil_byte_index + 5]);
                    jump_used.Add(rc);
                }
                else if (cell_comper.element_number == 204)
                {
                    // Same name layout as the jump; the call is recorded in call_faunction with
                    // its position.
                    rc.message = Encoding.UTF8.GetString(byte_compile, compil_byte_index + 6, byte_compile[compil_byte_index + 5]);
                    call_faunction.Add(rc);
                }
                else if (cell_comper.element_number == 207)
                {
                    // Same name layout again; the interrupt name and position go to
                    // interrupt_used.
                    rc.message = Encoding.UTF8.GetString(byte_compile, compil_byte_index + 6, byte_compile[compil_byte_index + 5]);
                    interrupt_used.Add(rc);
                }

                if (number_used)
                {
                    // A duplicate timer or counter is reported one column to the right of the cell
                    // itself.
                    rc.column_select = rc.column_select + 1;
                    rc.message = string.Concat((string)GetItemByIndex(5228), (string)GetElementName(cell_comper), (string)GetMemoryValue(cell_comper.memory[0]));
                    publice_massage_variable.chap_fanction_postion.Add(rc);
                }

                // Element 214 stores, in its own bytes +3 and +4, the address of byte +3 of the
                // innermost open for; a for starting at 120 gives 123, written as 0x00 and 0x7B.
                // With no open for, an error naming the page is added instead.
                if (cell_comper.element_number == 214)
                {
                    if (for_used.Count > 0)
                    {
                        int for_address = for_used[for_used.Count - 1].compile_byte_index + 3;
                        byte_compile[compil_byte_index + 3] = (byte)(for_address >> 8 & 255);
                        byte_compile[compil_byte_index + 4] = (byte)(for_address & 255);
                    }
                    else
                    {
                        rc.message = string.Concat((string)GetItemByIndex(5276), proj_data.pages_project[page].name_page);
                        publice_massage_variable.chap_fanction_postion.Add(rc);
                    }
                }
                return;
            }

            if (GetCellType(cell_comper) == 4)
            {
                // ____________________  LABEL CHECK ____________________ //
                if (cell_comper.element_number == 200)
                {
                    bool label_found = false;
                    // The label name uses the same length-prefixed layout as the jump, call and
                    // interrupt names.
                    rc.message = Encoding.UTF8.GetString(byte_compile, compil_byte_index + 6, byte_compile[compil_byte_index + 5]);
                    // The search compares names case-insensitively against every earlier label and
                    // does not stop at the first match.
                    for (int i = 0; i < Label_used.Count; i++)
                    {
                        if (string.Equals(Label_used[i].message, rc.message, StringComparison.OrdinalIgnoreCase))
                        {
                            label_found = true;
                        }
                    }
                    // The label is added even when it is a duplicate, so a third copy is still
                    // found by the search.
                    Label_used.Add(rc);

                    // A label placed while a for is still open is reported as an error at the
                    // label's position.
                    if (for_used.Count > 0)
                    {
                        row_column_number_compil rc_for = new row_column_number_compil();
                        rc_for = rc.DeepCopy();
                        rc_for.message = string.Concat((string)GetItemByIndex(4904), rc.message, (string)GetItemByIndex(5390), (string)GetPageName(proj_data.pages_project[page]));
                        publice_massage_variable.chap_fanction_postion.Add(rc_for);
                    }

                    // A label placed while a function is still waiting for its return is reported
                    // the same way.
                    if (function_return_used.Count > 0)
                    {
                        row_column_number_compil rc_function = new row_column_number_compil();
                        rc_function = rc.DeepCopy();
                        rc_function.message = string.Concat((string)GetItemByIndex(4904), rc.message, (string)GetItemByIndex(5390), (string)GetPageName(proj_data.pages_project[page]));
                        publice_massage_variable.chap_fanction_postion.Add(rc_function);
                    }

                    // The duplicate-label error is raised after the label has been added to
                    // Label_used.
                    if (label_found)
                    {
                        rc.message = string.Concat((string)GetItemByIndex(4904), rc.message, (string)GetItemByIndex(5470), (string)GetPageName(proj_data.pages_project[page]));
                        publice_massage_variable.chap_fanction_postion.Add(rc);
                    }
                    return;
                }

                // ____________________  FUNCTION CHECK ____________________ //
                if (cell_comper.element_number == 205)
                {
                    bool function_found = false;
                    // The function name is read from the same length-prefixed bytes; function_name
                    // keeps it because rc.message is overwritten further down.
                    rc.message = Encoding.UTF8.GetString(byte_compile, compil_byte_index + 6, byte_compile[compil_byte_index + 5]);
                    string function_name = rc.message;
                    // The duplicate search over earlier functions is case-insensitive, as the
                    // label search is.
                    for (int i = 0; i < function_used.Count; i++)
                    {
                        if (string.Equals(function_used[i].message, rc.message, StringComparison.OrdinalIgnoreCase))
                        {
                            function_found = true;
                        }
                    }

                    if (function_found)
                    {
                        row_column_number_compil rc_same = new row_column_number_compil();
                        rc_same = rc.DeepCopy();
                        rc_same.message = string.Concat((string)GetItemByIndex(4904), function_name, (string)GetItemByIndex(5548), proj_data.pages_project[page].name_page);
                        publice_massage_variable.chap_fanction_postion.Add(rc_same);
                    }

                    // A new function while an earlier one still has no return is reported at the
                    // earlier function's position, using a copy of the top of
                    // function_return_used.
                    if (function_return_used.Count > 0)
                    {
                        row_column_number_compil rc_return = new row_column_number_compil();
                        rc_return = function_return_used[function_return_used.Count - 1].DeepCopy();
                        rc_return.message = string.Concat((string)GetItemByIndex(5632), function_return_used[function_return_used.Count - 1].message, (string)GetItemByIndex(5668));
                        publice_massage_variable.chap_fanction_postion.Add(rc_return);
                    }

                    // A function opened inside an unclosed for is also an error.
                    if (for_used.Count > 0)
                    {
                        row_column_number_compil rc_for = new row_column_number_compil();
                        rc_for = rc.DeepCopy();
                        rc_for.message = string.Concat((string)GetItemByIndex(4904), rc.message, (string)GetItemByIndex(5710), (string)GetPageName(proj_data.pages_project[page]));
                        publice_massage_variable.chap_fanction_postion.Add(rc_for);
                    }

                    // Only on a page whose type equals text item 5796, compared
                    // case-insensitively, is the function registered and pushed as awaiting its
                    // return. On any other page, only an error is added.
                    if (string.Equals((string)GetPageType(proj_data.pages_project[page]), (string)GetItemByIndex(5796), StringComparison.OrdinalIgnoreCase))
                    {
                        rc.message = function_name;
                        function_used.Add(rc);
                        function_return_used.Add(rc);
                    }
                    else
                    {
                        rc.message = string.Concat((string)GetItemByIndex(5632), function_name, (string)GetItemByIndex(5806));
                        publice_massage_variable.chap_fanction_postion.Add(rc);
                    }
                }
                // ____________________  RETURN CHECK ____________________ //
                else if (cell_comper.element_number == 206)
                {
                    // A return closes the innermost pending function by popping it.
                    if (function_return_used.Count > 0)
                    {
                        function_return_used.RemoveAt(function_return_used.Count - 1);
                        // If a for is still open when the function returns, the error is placed at
                        // that for's page, row and column, not at the return.
                        if (for_used.Count > 0)
                        {
                            rc.page_select = for_used[for_used.Count - 1].page_select;
                            rc.row_select = for_used[for_used.Count - 1].row_select;
                            rc.column_select = for_used[for_used.Count - 1].column_select;
                            rc.message = string.Concat((string)GetItemByIndex(5852), (string)GetPageName(proj_data.pages_project[page]));
                            publice_massage_variable.chap_fanction_postion.Add(rc);
                        }
                    }
                    else
                    {
                        // A return with no pending function is kept as unmatched.
                        return_used.Add(rc);
                    }

                    // A stored unmatched return is reported at the last entry's position and then
                    // removed from the front of the list.
                    if (return_used.Count > 0)
                    {
                        rc.page_select = return_used[return_used.Count - 1].page_select;
                        rc.row_select = return_used[return_used.Count - 1].row_select;
                        rc.column_select = return_used[return_used.Count - 1].column_select;
                        rc.message = string.Concat((string)GetItemByIndex(5964), (string)GetPageName(proj_data.pages_project[page]));
                        publice_massage_variable.chap_fanction_postion.Add(rc);
                        return_used.RemoveAt(0);
                    }
                }
                // ____________________  FOR / NEXT CHECK ____________________ //
                else if (cell_comper.element_number == 202)
                {
                    // A for is pushed, and the next that follows pops it.
                    for_used.Add(rc);
                }
                else if (cell_comper.element_number == 203)
                {
                    if (for_used.Count > 0)
                    {
                        // The next pairs with the most recent open for, so nested loops close
                        // innermost first.
                        int for_index = for_used.Count - 1;
                        int for_offset = 0;
                        // The byte at +3 of the for cell selects a shift for the address slot: 16
                        // to 20 give +2, 21 to 24 give 0, 25 to 28 give -1, and 14 or below or any
                        // other value leaves 0. The same rule is used for the step, select and
                        // jump cells below.
                        byte for_kind = byte_compile[for_used[for_index].compile_byte_index + 3];
                        if (for_kind > 14)
                        {
                            if (for_kind >= 21 && for_kind <= 24)
                                for_offset = 0;
                            else if (for_kind >= 16 && for_kind <= 20)
                                for_offset = 2;
                            else if (for_kind >= 25 && for_kind <= 28)
                                for_offset = -1;
                        }
                        // The next's start address is written into the for's bytes +8 and +9, plus
                        // the shift. For a for at 200 with kind 17 these are bytes 210 and 211; a
                        // next at 260 writes 0x01 and 0x04 there.
                        byte_compile[for_used[for_index].compile_byte_index + for_offset + 8] = (byte)(compil_byte_index >> 8 & 255);
                        byte_compile[for_used[for_index].compile_byte_index + for_offset + 9] = (byte)(compil_byte_index & 255);
                        // In return, the next's bytes +3 and +4 get the for's start address; the
                        // cast to byte keeps only the low eight bits.
                        byte_compile[compil_byte_index + 3] = (byte)(for_used[for_index].compile_byte_index >> 8 & 255);
                        byte_compile[compil_byte_index + 4] = (byte)for_used[for_index].compile_byte_index;
                        // The for is popped only after both directions are patched, because those
                        // writes read its index from the top of the stack.
                        for_used.RemoveAt(for_used.Count - 1);
                    }
                    else
                    {
                        // A next with no open for is kept as unmatched.
                        next_used.Add(rc);
                    }

                    if (next_used.Count > 0)
                    {
                        // The unmatched next is reported at once and removed from the front of
                        // next_used.
                        rc.message = string.Concat((string)GetItemByIndex(6060), (string)GetPageName(proj_data.pages_project[page]));
                        publice_massage_variable.chap_fanction_postion.Add(rc);
                        next_used.RemoveAt(0);
                    }
                }
                // ____________________  SELECT STEP CHECK ____________________ //
                else if (cell_comper.element_number == 210)
                {
                    // A select is pushed; its steps record its depth, and its end pops it.
                    select_step_used.Add(rc);
                }
                else if (cell_comper.element_number == 211)
                {
                    if (select_step_used.Count > 0)
                    {
                        // A step is new unless an earlier entry in step_number_used has the same
                        // value. That list can still hold steps of enclosing selects that are not
                        // yet closed.
                        bool step_is_new = true;
                        for (int i = 0; i < step_number_used.Count; i++)
                        {
                            bool same_step;
                            // The step's memory value is compared first, case-insensitively. When
                            // a memory value is present but does not match, the memory tag is
                            // compared. An entry with no stored value never matches.
                            if (GetMemory(step_number_used[i]) == null)
                            {
                                same_step = false;
                            }
                            else if (cell_comper.memory[0].memory_ != null && string.Equals((string)GetMemoryValue(cell_comper.memory[0]), (string)GetMemory(step_number_used[i]), StringComparison.OrdinalIgnoreCase))
                            {
                                same_step = true;
                            }
                            else if (GetMemoryTag(cell_comper.memory[0]) == null)
                            {
                                same_step = false;
                            }
                            else
                            {
                                same_step = string.Equals((string)GetMemoryTag(cell_comper.memory[0]), (string)GetMemory(step_number_used[i]), StringComparison.OrdinalIgnoreCase);
                            }

                            if (same_step)
                            {
                                step_is_new = false;
                            }
                        }

                        // The step stores its value and, in master_number, the index of the
                        // innermost open select, which is later used to drop it when that select
                        // ends.
                        SetMemory(rc, GetMemoryValue(cell_comper.memory[0]));
                        rc.master_number = select_step_used.Count - 1;
                        step_number_used.Add(rc);

                        // This check always passes because the step was just added.
                        if (step_number_used.Count > 0)
                        {
                            if (step_is_new)
                            {
                                // If there is an earlier step entry, its "next step" slot at +6,
                                // plus its shift, gets this step's address minus one. A step at
                                // 500 writes 499 as 0x01 and 0xF3.
                                if (step_number_used.Count > 1)
                                {
                                    byte previous_kind = byte_compile[step_number_used[step_number_used.Count - 2].compile_byte_index + 3];
                                    int previous_offset = 0;
                                    if (previous_kind > 14)
                                    {
                                        if (previous_kind >= 21 && previous_kind <= 24)
                                            previous_offset = 0;
                                        else if (previous_kind >= 16 && previous_kind <= 20)
                                            previous_offset = 2;
                                        else if (previous_kind >= 25 && previous_kind <= 28)
                                            previous_offset = -1;
                                    }
                                    int previous_address = step_number_used[step_number_used.Count - 2].compile_byte_index + previous_offset + 6;
                                    byte_compile[previous_address] = (byte)(compil_byte_index - 1 >> 8 & 255);
                                    byte_compile[previous_address + 1] = (byte)(compil_byte_index - 1 & 255);
                                }

                                // This step's own kind byte sets the shift for its slot at +8.
                                byte step_kind = byte_compile[step_number_used[step_number_used.Count - 1].compile_byte_index + 3];
                                int step_offset = 0;
                                if (step_kind > 14)
                                {
                                    if (step_kind >= 21 && step_kind <= 24)
                                        step_offset = 0;
                                    else if (step_kind >= 16 && step_kind <= 20)
                                        step_offset = 2;
                                    else if (step_kind >= 25 && step_kind <= 28)
                                        step_offset = -1;
                                }
                                // The step's bytes at +8 and +9, plus its shift, will hold the
                                // address of the innermost select's byte +2, plus that select's
                                // shift.
                                int step_address = step_number_used[step_number_used.Count - 1].compile_byte_index + step_offset + 8;

                                // The select's kind byte gives its own shift, following the same
                                // rule as the for cell.
                                byte select_kind = byte_compile[select_step_used[select_step_used.Count - 1].compile_byte_index + 3];
                                int select_offset = 0;
                                if (select_kind > 14)
                                {
                                    if (select_kind >= 21 && select_kind <= 24)
                                        select_offset = 0;
                                    else if (select_kind >= 16 && select_kind <= 20)
                                        select_offset = 2;
                                    else if (select_kind >= 25 && select_kind <= 28)
                                        select_offset = -1;
                                }
                                int select_address = select_step_used[select_step_used.Count - 1].compile_byte_index + select_offset + 2;

                                // The select address is written high byte first, then low byte,
                                // like every other patch here.
                                byte_compile[step_address] = (byte)(select_address >> 8 & 255);
                                byte_compile[step_address + 1] = (byte)(select_address & 255);
                            }
                            else
                            {
                                // A repeated step value gets no address patches; only an error
                                // naming the page is added.
                                rc.message = string.Concat((string)GetItemByIndex(4904), rc.message, (string)GetItemByIndex(6148), proj_data.pages_project[page].name_page);
                                publice_massage_variable.chap_fanction_postion.Add(rc);
                            }
                        }
                    }
                    else
                    {
                        // A step with no open select is an error at the step's position.
                        rc.message = string.Concat((string)GetItemByIndex(6238), (string)GetPageName(proj_data.pages_project[page]));
                        publice_massage_variable.chap_fanction_postion.Add(rc);
                    }
                }
                else if (cell_comper.element_number == 213)
                {
                    if (select_step_used.Count > 0)
                    {
                        // Ending a select points the last step's "next step" slot at +6, plus its
                        // shift, to the end cell's address minus one, as a following step would.
                        if (step_number_used.Count > 0)
                        {
                            byte step_kind = byte_compile[step_number_used[step_number_used.Count - 1].compile_byte_index + 3];
                            int step_offset = 0;
                            if (step_kind > 14)
                            {
                                if (step_kind >= 21 && step_kind <= 24)
                                    step_offset = 0;
                                else if (step_kind >= 16 && step_kind <= 20)
                                    step_offset = 2;
                                else if (step_kind >= 25 && step_kind <= 28)
                                    step_offset = -1;
                            }
                            int step_address = step_number_used[step_number_used.Count - 1].compile_byte_index + step_offset + 6;
                            byte_compile[step_address] = (byte)(compil_byte_index - 1 >> 8 & 255);
                            byte_compile[step_address + 1] = (byte)(compil_byte_index - 1 & 255);
                        }

                        // The innermost select is popped, and every step with master_number at or
                        // above its index is removed; steps of enclosing selects have lower
                        // indexes and stay.
                        int select_index = select_step_used.Count - 1;
                        select_step_used.RemoveAt(select_index);
                        for (int i = 0; i < step_number_used.Count; i++)
                        {
                            if (step_number_used[i].master_number >= select_index)
                            {
                                step_number_used.RemoveAt(i);
                                // Stepping back after RemoveAt keeps the loop from skipping the
                                // element that moved into position i.
                                i--;
                            }
                        }
                    }
                    else
                    {
                        // An end with no open select gets the same error text as a step with no
                        // select.
                        rc.message = string.Concat((string)GetItemByIndex(6238), (string)GetPageName(proj_data.pages_project[page]));
                        publice_massage_variable.chap_fanction_postion.Add(rc);
                    }
                }
                return;
            }

            // ____________________  SELECT STEP JUMP CHECK ____________________ //
            if (GetCellType(cell_comper) == 2)
            {
                // Element 212 takes the address of the innermost select's byte +6, plus that
                // select's shift, to use as its jump target.
                if (cell_comper.element_number == 212)
                {
                    if (select_step_used.Count > 0)
                    {
                        byte select_kind = byte_compile[select_step_used[select_step_used.Count - 1].compile_byte_index + 3];
                        int select_offset = 0;
                        if (select_kind > 14)
                        {
                            if (select_kind >= 21 && select_kind <= 24)
                                select_offset = 0;
                            else if (select_kind >= 16 && select_kind <= 20)
                                select_offset = 2;
                            else if (select_kind >= 25 && select_kind <= 28)
                                select_offset = -1;
                        }

                        // This cell's shift comes from its own byte +6 instead of +3, so its
                        // target slot sits at +9 and +10, plus that shift.
                        byte cell_kind = byte_compile[compil_byte_index + 6];
                        int cell_offset = 0;
                        if (cell_kind > 14)
                        {
                            if (cell_kind >= 21 && cell_kind <= 24)
                                cell_offset = 0;
                            else if (cell_kind >= 16 && cell_kind <= 20)
                                cell_offset = 2;
                            else if (cell_kind >= 25 && cell_kind <= 28)
                                cell_offset = -1;
                        }

                        // The address is written high byte first into the cell's bytes; for a
                        // select at 300 with kind 22 the target is 306, written as 0x01 and 0x32.
                        int select_address = select_step_used[select_step_used.Count - 1].compile_byte_index + select_offset + 6;
                        byte_compile[compil_byte_index + 9 + cell_offset] = (byte)(select_address >> 8 & 255);
                        byte_compile[compil_byte_index + 10 + cell_offset] = (byte)(select_address & 255);
                    }
                    else
                    {
                        // With no open select, the jump is reported at its own position, with the
                        // same text as the other select errors.
                        rc.message = string.Concat((string)GetItemByIndex(6238), (string)GetPageName(proj_data.pages_project[page]));
                        publice_massage_variable.chap_fanction_postion.Add(rc);
                    }
                }
            }
        }
    }
}
