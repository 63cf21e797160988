/*
 * Writes the values entered in this dialog back into the selected cell of the current project
 * page, then closes the window. It finds the merged block that owns the most recently selected
 * cell and visits every cell that block spans. For each memory slot of each visited cell, it reads
 * the text box in the matching position of input_windows_function_stak_reg and resolves that text
 * against the project's tags when it matches one. A switch on the owning cell's element_number
 * then copies combo-box choices into fixed memory slots, turning the displayed item into its
 * stored stic value through fun_tools.list_st_memory_fun_combobox. The panel must line up with
 * memory indices: child i is a Canvas whose second child is the text box or combo box for slot i.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Web;
using System.Runtime;
using System.Windows.Threading;
namespace Privitia
{
    /// <summary>
    /// Логика взаимодействия для input_value_element.xaml
    /// </summary>
    public partial class input_value_element : Window
    {
        /// <summary>
        /// Commits the dialog. It needs at least one entry in the current page's cells_selected,
        /// because the last entry is read by index; an empty list gives row_position -1.
        /// </summary>
        public void ok_input_windows_function_fun()
        {
            Cell row = new Cell();
            // Only the most recent selection is used; earlier entries in cells_selected are
            // ignored.
            int row_position = proj_data.pages_project[proj_data.page_selected].cells_selected.Count() - 1;
            int column_start = proj_data.pages_project[proj_data.page_selected].cells_selected[row_position].column_select;
            int row_start = proj_data.pages_project[proj_data.page_selected].cells_selected[row_position].row_select;
            row = proj_data.pages_project[proj_data.page_selected].rows_page[row_start].elements_row[column_start];
            // cell_parent_column and cell_parent_row are offsets from the selected cell back to
            // the top-left cell of its merged block. For example, a selection at column 5, row 3
            // with offsets 2 and 1 leads to the owner at column 3, row 2. When both offsets are 0,
            // the selected cell is its own owner.
            column_start -= row.cell_parent_column;
            row_start -= row.cell_parent_row;
            // From here on, row is the owning cell: its rowspan, columnspan and element_number
            // drive everything below, and the switch writes only to its memory.
            row = proj_data.pages_project[proj_data.page_selected].rows_page[row_start].elements_row[column_start];
            int column_cell_width = 0;
            int row_cell_height = 0;
            Cell element_creat;
            int i_length;
            // A tag whose Variable equals this resource string is stored as Variable followed by
            // Registry_number; other tags store Registry_number alone.
            string registry_key = (string)GetResource(7796);
            // Despite the counter names, the outer loop steps through rows up to rowspan and the
            // inner loop through columns up to columnspan. With rowspan 2 and columnspan 3, it
            // visits six cells: rows row_start to row_start+1 and columns column_start to
            // column_start+2.
            for (column_cell_width = 0; column_cell_width < row.rowspan; column_cell_width++)
            {
                for (row_cell_height = 0; row_cell_height < row.columnspan; row_cell_height++)
                {
                    // The panel child is chosen by memory slot alone, not by cell, so every cell
                    // in the block receives the same entered values.
                    element_creat = proj_data.pages_project[proj_data.page_selected].rows_page[row_start + column_cell_width].elements_row[column_start + row_cell_height];
                    // The bound is this cell's own memory count, so the panel must hold at least
                    // that many children, each a Canvas.
                    for (i_length = 0; i_length < element_creat.memory.Count(); i_length++)
                    {
                        Canvas PLC_Registry_value = input_windows_function_stak_reg.Children[i_length] as Canvas;
                        TextBox PLC_Registry_text = PLC_Registry_value.Children[1] as TextBox;
                        // A slot whose editor is a combo box gives null here and is skipped. Its
                        // value is written by the switch after this loop.
                        bool PLC_Registry_stat = PLC_Registry_text == null;
                        if (PLC_Registry_stat)
                        {
                            continue;
                        }

                        // The clone carries the typed text and serves only as the receiver for the
                        // two lookups. The cell's own memory entry is written separately below.
                        Memory PLC_Registry_Value_Number = new Memory();
                        PLC_Registry_Value_Number = (Memory)element_creat.memory[i_length].Clone();
                        PLC_Registry_Value_Number.memory_ = PLC_Registry_text.Text;

                        // Both lookups return an index into proj_data.tags, and a negative result
                        // means no match. The first receives the text as typed; the second
                        // receives the trimmed text.
                        int number_PLC_Registry = PLC_Registry_Value_Number.check_tag_exist(PLC_Registry_text.Text, proj_data);
                        int number_PLC = PLC_Registry_Value_Number.check_name_in_tag_exist(PLC_Registry_text.Text.Trim(), proj_data);
                        // Tag is cleared before any branch runs. Plain values, and tags shown
                        // without view_tag_Value, therefore end with a null Tag instead of one
                        // left over from an earlier edit.
                        element_creat.memory[i_length].Tag = null;

                        // When neither lookup matches, the entry is treated as a literal, and
                        // fun_tools.delete_number_zeros is applied to the raw text.
                        if (number_PLC_Registry < 0 && number_PLC < 0)
                        {
                            element_creat.memory[i_length].memory_ = fun_tools.delete_number_zeros(PLC_Registry_text.Text);
                        }
                        else if (number_PLC_Registry >= 0)
                        {
                            // This branch runs whenever the first lookup matched, so it takes
                            // precedence when both match. With view_tag_Value set, memory_ shows
                            // the tag_name and Tag keeps the register text; without it, memory_
                            // holds the register text and Tag stays null.
                            if (program_setting.view_tag_Value)
                            {
                                // For example, with Registry_number "12", a tag whose Variable
                                // equals registry_key yields that Variable followed by "12", while
                                // any other tag yields just "12".
                                if (proj_data.tags[number_PLC_Registry].Variable == registry_key)
                                {
                                    element_creat.memory[i_length].Tag = proj_data.tags[number_PLC_Registry].Variable + proj_data.tags[number_PLC_Registry].Registry_number;
                                }
                                else
                                {
                                    element_creat.memory[i_length].Tag = proj_data.tags[number_PLC_Registry].Registry_number;
                                }
                                element_creat.memory[i_length].memory_ = proj_data.tags[number_PLC_Registry].tag_name;
                            }
                            else
                            {
                                // Same register text as built above, but stored directly in
                                // memory_ because the tag name is not being displayed.
                                if (proj_data.tags[number_PLC_Registry].Variable == registry_key)
                                {
                                    element_creat.memory[i_length].memory_ = proj_data.tags[number_PLC_Registry].Variable + proj_data.tags[number_PLC_Registry].Registry_number;
                                }
                                else
                                {
                                    element_creat.memory[i_length].memory_ = proj_data.tags[number_PLC_Registry].Registry_number;
                                }
                            }
                        }
                        else
                        {
                            // This branch is reached only when the first lookup failed and the
                            // second succeeded. It builds the same memory_ and Tag pair as above,
                            // using number_PLC.
                            if (program_setting.view_tag_Value)
                            {
                                if (proj_data.tags[number_PLC].Variable == registry_key)
                                {
                                    element_creat.memory[i_length].Tag = proj_data.tags[number_PLC].Variable + proj_data.tags[number_PLC].Registry_number;
                                }
                                else
                                {
                                    element_creat.memory[i_length].Tag = proj_data.tags[number_PLC].Registry_number;
                                }
                                element_creat.memory[i_length].memory_ = proj_data.tags[number_PLC].tag_name;
                            }
                            else
                            {
                                if (proj_data.tags[number_PLC].Variable == registry_key)
                                {
                                    element_creat.memory[i_length].memory_ = proj_data.tags[number_PLC].Variable + proj_data.tags[number_PLC].Registry_number;
                                }
                                else
                                {
                                    element_creat.memory[i_length].memory_ = proj_data.tags[number_PLC].Registry_number;
                                }
                            }
                        }
                    }

                    // The switch sits inside the cell loop, so it runs once for every spanned
                    // cell, writing identical values into the owner's memory each time. Cases read
                    // the combo box at the panel position equal to the slot they fill.
                    switch (row.element_number)
                    {
                        case 29:
                        case 30:
                            // Elements 29 and 30 store the selected index itself as text: choosing
                            // the third item stores "2", and having nothing selected stores "-1".
                            Canvas jump_value = input_windows_function_stak_reg.Children[0] as Canvas;
                            ComboBox jump_combo = jump_value.Children[1] as ComboBox;
                            row.memory[0].memory_ = jump_combo.SelectedIndex.ToString();
                            break;

                        case 40:
                        case 41:
                            // The last argument is the memory slot whose choice list is wanted.
                            // Each list entry pairs a displayed Text with the stic value that is
                            // actually stored.
                            List<string_lenght_2> jump_list_stak = fun_tools.list_st_memory_fun_combobox(row.memory, row.element_number, 2);
                            Canvas jump_value_stak = input_windows_function_stak_reg.Children[2] as Canvas;
                            ComboBox jump_combo_stak = jump_value_stak.Children[1] as ComboBox;
                            // With an item selected, the entry whose Text equals the combo's Text
                            // supplies stic. If no entry matches, slot 2 keeps its previous value.
                            if (jump_combo_stak.SelectedIndex >= 0)
                            {
                                for (int i = 0; i < jump_list_stak.Count; i++)
                                {
                                    if (jump_list_stak[i].Text == jump_combo_stak.Text)
                                    {
                                        row.memory[2].memory_ = jump_list_stak[i].stic;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // With no item selected, whatever was typed into the combo is
                                // stored verbatim, without translation to a stic value.
                                row.memory[2].memory_ = jump_combo_stak.Text;
                            }
                            break;

                        case 42:
                        case 43:
                            // Same selected-or-typed handling as elements 40 and 41, applied to
                            // slot 3 from panel child 3.
                            List<string_lenght_2> Duty_list = fun_tools.list_st_memory_fun_combobox(row.memory, row.element_number, 2);
                            Canvas Duty_value = input_windows_function_stak_reg.Children[3] as Canvas;
                            ComboBox Duty_combo = Duty_value.Children[1] as ComboBox;
                            if (Duty_combo.SelectedIndex >= 0)
                            {
                                for (int i = 0; i < Duty_list.Count; i++)
                                {
                                    if (Duty_list[i].Text == Duty_combo.Text)
                                    {
                                        row.memory[3].memory_ = Duty_list[i].stic;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                row.memory[3].memory_ = Duty_combo.Text;
                            }
                            break;

                        case 44:
                        case 45:
                        case 46:
                            // Same selected-or-typed handling, applied to slot 0 from panel child
                            // 0.
                            List<string_lenght_2> PLC_Transfer_list = fun_tools.list_st_memory_fun_combobox(row.memory, row.element_number, 0);
                            Canvas PLC_Transfer_value = input_windows_function_stak_reg.Children[0] as Canvas;
                            ComboBox PLC_Transfer_combo = PLC_Transfer_value.Children[1] as ComboBox;
                            if (PLC_Transfer_combo.SelectedIndex >= 0)
                            {
                                for (int i = 0; i < PLC_Transfer_list.Count; i++)
                                {
                                    if (PLC_Transfer_list[i].Text == PLC_Transfer_combo.Text)
                                    {
                                        row.memory[0].memory_ = PLC_Transfer_list[i].stic;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                row.memory[0].memory_ = PLC_Transfer_combo.Text;
                            }
                            break;

                        case 207:
                            Canvas choose_value = input_windows_function_stak_reg.Children[1] as Canvas;
                            ComboBox choose_combo = choose_value.Children[1] as ComboBox;
                            List<string_lenght_2> choose_list = fun_tools.list_st_memory_fun_combobox(row.memory, row.element_number, 1);
                            // This case and the ones after it index the list directly by
                            // SelectedIndex. They require that an item is selected and that the
                            // combo's items appear in the same order as the list entries.
                            row.memory[1].memory_ = choose_list[choose_combo.SelectedIndex].stic;

                            Canvas choose_second_value = input_windows_function_stak_reg.Children[2] as Canvas;
                            ComboBox choose_second_combo = choose_second_value.Children[1] as ComboBox;
                            List<string_lenght_2> choose_second_list = fun_tools.list_st_memory_fun_combobox(row.memory, row.element_number, 2);
                            row.memory[2].memory_ = choose_second_list[choose_second_combo.SelectedIndex].stic;
                            break;

                        case 208:
                            // Element 208 fills slots 0 and 1 from panel children 0 and 1, each
                            // through its own per-slot list.
                            Canvas comparing_value = input_windows_function_stak_reg.Children[0] as Canvas;
                            ComboBox comparing_combo = comparing_value.Children[1] as ComboBox;
                            List<string_lenght_2> comparing_list = fun_tools.list_st_memory_fun_combobox(row.memory, row.element_number, 0);
                            row.memory[0].memory_ = comparing_list[comparing_combo.SelectedIndex].stic;

                            Canvas comparing_symbol = input_windows_function_stak_reg.Children[1] as Canvas;
                            ComboBox comparing_combobox = comparing_symbol.Children[1] as ComboBox;
                            List<string_lenght_2> comparing_symbol_list = fun_tools.list_st_memory_fun_combobox(row.memory, row.element_number, 1);
                            row.memory[1].memory_ = comparing_symbol_list[comparing_combobox.SelectedIndex].stic;
                            break;

                        case 220:
                        case 221:
                        case 222:
                        case 223:
                        case 224:
                        case 225:
                            // Elements 220 to 225 share one layout: a single choice in slot 0,
                            // read from panel child 0.
                            Canvas PLC_value = input_windows_function_stak_reg.Children[0] as Canvas;
                            ComboBox PLC_combo = PLC_value.Children[1] as ComboBox;
                            List<string_lenght_2> PLC_list = fun_tools.list_st_memory_fun_combobox(row.memory, row.element_number, 0);
                            row.memory[0].memory_ = PLC_list[PLC_combo.SelectedIndex].stic;
                            break;

                        case 241:
                        case 242:
                        case 243:
                            // Elements 241 to 243 fill slots 0 and 1. Each slot fetches its own
                            // list, so the two combos can offer different choices.
                            Canvas PLC_Boit_value = input_windows_function_stak_reg.Children[0] as Canvas;
                            ComboBox PLC_Bit_combo = PLC_Boit_value.Children[1] as ComboBox;
                            List<string_lenght_2> PLC_Bit_list = fun_tools.list_st_memory_fun_combobox(row.memory, row.element_number, 0);
                            row.memory[0].memory_ = PLC_Bit_list[PLC_Bit_combo.SelectedIndex].stic;

                            Canvas PLC_value_Boit = input_windows_function_stak_reg.Children[1] as Canvas;
                            ComboBox PLC_Boit_combo = PLC_value_Boit.Children[1] as ComboBox;
                            List<string_lenght_2> PLC_Boit_list = fun_tools.list_st_memory_fun_combobox(row.memory, row.element_number, 1);
                            row.memory[1].memory_ = PLC_Boit_list[PLC_Boit_combo.SelectedIndex].stic;
                            break;

                        case 244:
                            // Element 244 fills slot 0 only.
                            Canvas PLC_Variable_value = input_windows_function_stak_reg.Children[0] as Canvas;
                            ComboBox PLC_Variable_combo = PLC_Variable_value.Children[1] as ComboBox;
                            List<string_lenght_2> PLC_Variable_list = fun_tools.list_st_memory_fun_combobox(row.memory, row.element_number, 0);
                            row.memory[0].memory_ = PLC_Variable_list[PLC_Variable_combo.SelectedIndex].stic;
                            break;

                        case 245:
                            // Element 245 fills slots 0 and 1 from the first two panel children.
                            Canvas message_close_showturn_value = input_windows_function_stak_reg.Children[0] as Canvas;
                            ComboBox message_close_showturn_combo = message_close_showturn_value.Children[1] as ComboBox;
                            List<string_lenght_2> message_close_showturn_list = fun_tools.list_st_memory_fun_combobox(row.memory, row.element_number, 0);
                            row.memory[0].memory_ = message_close_showturn_list[message_close_showturn_combo.SelectedIndex].stic;

                            Canvas message_close_closelist_value = input_windows_function_stak_reg.Children[1] as Canvas;
                            ComboBox message_close_closelist_combo = message_close_closelist_value.Children[1] as ComboBox;
                            List<string_lenght_2> message_close_closelist_list = fun_tools.list_st_memory_fun_combobox(row.memory, row.element_number, 1);
                            row.memory[1].memory_ = message_close_closelist_list[message_close_closelist_combo.SelectedIndex].stic;
                            break;

                        case 51:
                            // Element 51 fills four slots, 0 through 3, each from the panel child
                            // with the same index and its own list.
                            Canvas dispaly_memory_tag_value = input_windows_function_stak_reg.Children[0] as Canvas;
                            ComboBox dispaly_memory_tag_value_combo = dispaly_memory_tag_value.Children[1] as ComboBox;
                            List<string_lenght_2> dispaly_memory_tag_list = fun_tools.list_st_memory_fun_combobox(row.memory, row.element_number, 0);
                            row.memory[0].memory_ = dispaly_memory_tag_list[dispaly_memory_tag_value_combo.SelectedIndex].stic;

                            Canvas dispaly_memory_start_value = input_windows_function_stak_reg.Children[1] as Canvas;
                            ComboBox dispaly_memory_start_combo = dispaly_memory_start_value.Children[1] as ComboBox;
                            List<string_lenght_2> dispaly_memory_start_list = fun_tools.list_st_memory_fun_combobox(row.memory, row.element_number, 1);
                            row.memory[1].memory_ = dispaly_memory_start_list[dispaly_memory_start_combo.SelectedIndex].stic;

                            Canvas dispaly_memory_lenght_value = input_windows_function_stak_reg.Children[2] as Canvas;
                            ComboBox dispaly_memory_lenght_combo = dispaly_memory_lenght_value.Children[1] as ComboBox;
                            List<string_lenght_2> dispaly_memory_lenght_list = fun_tools.list_st_memory_fun_combobox(row.memory, row.element_number, 2);
                            row.memory[2].memory_ = dispaly_memory_lenght_list[dispaly_memory_lenght_combo.SelectedIndex].stic;

                            Canvas dispaly_memory_widh_value = input_windows_function_stak_reg.Children[3] as Canvas;
                            ComboBox dispaly_memory_widh_combo = dispaly_memory_widh_value.Children[1] as ComboBox;
                            List<string_lenght_2> dispaly_memory_widh_list = fun_tools.list_st_memory_fun_combobox(row.memory, row.element_number, 3);
                            row.memory[3].memory_ = dispaly_memory_widh_list[dispaly_memory_widh_combo.SelectedIndex].stic;
                            break;

                        case 52:
                        case 53:
                            // Elements 52 and 53 fill slot 0 from panel child 0.
                            Canvas text_value = input_windows_function_stak_reg.Children[0] as Canvas;
                            ComboBox text_combo = text_value.Children[1] as ComboBox;
                            List<string_lenght_2> text_list = fun_tools.list_st_memory_fun_combobox(row.memory, row.element_number, 0);
                            row.memory[0].memory_ = text_list[text_combo.SelectedIndex].stic;
                            break;
                    }
                }
            }
            // The window closes only after every spanned cell has been written. An exception in
            // any step above propagates before this call, leaving the window open.
            Close();
        }
    }
}
