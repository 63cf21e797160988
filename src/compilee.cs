/*
 * Fixes up address fields in the compiled byte image held in the static byte_compile buffer and
 * gathers compile errors. chek_error_total patches each jump, interrupt and call record with the
 * address of a same-named label or function, matching names without regard to case. It reports
 * names with no match, and a program too large for the buffer, by adding records to
 * publice_massage_variable.chap_fanction_postion. chek_error_page reports every entry still left
 * in three tracking lists and then empties its lists. Both methods read records whose
 * compile_byte_index values must already point into byte_compile.
 */
using Privitia;

using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using WinForms = System.Windows.Forms;

using Microsoft.Win32;
using System.Windows.Controls;
using System.Web;


namespace Privitia
{
    public partial class compilee
    {
        // متیر ها
        public project_data proj_data { get; set; }
        /// <summary>
        /// تمامی متیر ها
        /// </summary>
        string chap_str;

        /// <summary>
        /// حافظه ای که باید فلش شود
        /// </summary>
        public static byte[] byte_compile;

        /// <summary>
        /// اندیس حافظه ای که باید فلش شود
        /// </summary>
        public static int index_byte_compile;

        // جوردی جوردی کردن ارور ها
        bool[] MB_Y_output_used;
        bool[] MB_M_output_used;
        bool[] MB_S_output_used;

        bool[] timer_used;
        bool[] counter_used;

        List<row_column_number_compil> jump_used;
        List<row_column_number_compil> Label_used;


        List<row_column_number_compil> interrupt_used;
        List<row_column_number_compil> call_faunction;
        List<row_column_number_compil> function_used;
        List<row_column_number_compil> function_return_used;
        List<row_column_number_compil> return_used;

        List<row_column_number_compil> for_used;
        List<row_column_number_compil> next_used;

        List<row_column_number_compil> select_step_used;
        List<row_column_number_compil> step_number_used;
        List<row_column_number_compil> Previous_step_used;
        List<row_column_number_compil> end_step_used;

        internal static compilee Instance;

        #region pelmerix studio
        /// <summary>
        /// For every record, a 16-bit big-endian field at compile_byte_index+4 and +5 plus a fixed
        /// offset and the record's own start gives a position in byte_compile. The target address
        /// is then written into the two bytes just after that position.
        /// </summary>
        private void chek_error_total()
        {
            // آدرس دادن پرش ها به لیبل ها
            for (int i = 0; i < jump_used.Count; i++)
            {
                bool not_find = true;
                for (int j = 0; j < Label_used.Count; j++)
                {
                    // The inner loop has no break, so if several labels share a name, every match
                    // is written in turn and the last one in Label_used wins.
                    if (string.Equals((string)GetMessage(Label_used[j]), jump_used[i].message, System.StringComparison.OrdinalIgnoreCase))
                    {
                        not_find = false;
                        // Example: compile_byte_index 100 with bytes 0x00 and 0x0A at 104 and 105
                        // gives 10, and adding 5 and 100 gives 115.
                        int adrs_label = (((byte_compile[Label_used[j].compile_byte_index + 4]) << 8) + ((byte_compile[Label_used[j].compile_byte_index + 5]) << 0));
                        adrs_label += 5 + Label_used[j].compile_byte_index;

                        int adrs_jump = (((byte_compile[jump_used[i].compile_byte_index + 4]) << 8) + ((byte_compile[jump_used[i].compile_byte_index + 5]) << 0));
                        adrs_jump += 5 + jump_used[i].compile_byte_index;
                        // The address is stored high byte first, so 0x0173 becomes 0x01 and then
                        // 0x73; values above 0xFFFF lose their upper bits to the mask.
                        byte_compile[adrs_jump + 1] = (byte)((adrs_label >> 8) & 0xff);
                        byte_compile[adrs_jump + 2] = (byte)((adrs_label >> 0) & 0xff);
                    }
                }
                // The error text is built from resource strings around the unmatched name and the
                // name of the page the record came from, and the record itself goes into the error
                // list.
                if (not_find == true)
                {
                    row_column_number_compil no_label = jump_used[i];
                    SetMessage(no_label, string.Concat((string)GetItemByIndex(4516), (string)GetMessage(no_label), (string)GetItemByIndex(4548), (string)GetPageName(proj_data.pages_project[no_label.page_select])));
                    publice_massage_variable.chap_fanction_postion.Add(no_label);
                }
            }

            // آدرس دادن اینتراپت ها به فانکشن ها
            for (int i = 0; i < interrupt_used.Count; i++)
            {
                bool not_find = true;
                for (int j = 0; j < function_used.Count; j++)
                {
                    if (string.Equals((string)GetMessage(function_used[j]), interrupt_used[i].message, System.StringComparison.OrdinalIgnoreCase))
                    {
                        not_find = false;
                        // An interrupt points at the function record's own start, while calls
                        // point at the address derived from that record's length field.
                        int adrs_function = function_used[j].compile_byte_index;

                        int adrs_interrupt = (((byte_compile[interrupt_used[i].compile_byte_index + 4]) << 8) + ((byte_compile[interrupt_used[i].compile_byte_index + 5]) << 0));
                        // Interrupt records use an offset of 9 instead of 5 before the two patched
                        // bytes.
                        adrs_interrupt += 9 + interrupt_used[i].compile_byte_index;
                        byte_compile[adrs_interrupt + 1] = (byte)((adrs_function >> 8) & 0xff);
                        byte_compile[adrs_interrupt + 2] = (byte)((adrs_function >> 0) & 0xff);
                    }
                }

                if (not_find == true)
                {
                    row_column_number_compil con_inn = interrupt_used[i];
                    con_inn.message = string.Concat((string)GetItemByIndex(4610), con_inn.message, ResourceStrings.ResourceStrings.GetString(4652), (string)GetPageName(proj_data.pages_project[GetPageSelect(con_inn)]));
                    publice_massage_variable.chap_fanction_postion.Add(con_inn);
                }
            }

            // آدرس دادن فانکشن ها که cll خورده اند
            for (int i = 0; i < call_faunction.Count; i++)
            {
                bool not_find = true;
                for (int j = 0; j < function_used.Count; j++)
                {
                    if (string.Equals(function_used[j].message, (string)GetMessage(call_faunction[i]), System.StringComparison.OrdinalIgnoreCase))
                    {
                        not_find = false;
                        int adrs_of_banch = 0;
                        // Derived the same way as a label address, so a call lands at the same
                        // spot a jump to a label would.
                        adrs_of_banch = (((byte_compile[function_used[j].compile_byte_index + 4]) << 8) + ((byte_compile[function_used[j].compile_byte_index + 5]) << 0));
                        adrs_of_banch += 5 + function_used[j].compile_byte_index;

                        int adrs_call = 0;
                        adrs_call = (((byte_compile[call_faunction[i].compile_byte_index + 4]) << 8) + ((byte_compile[call_faunction[i].compile_byte_index + 5]) << 0));
                        adrs_call += 5 + call_faunction[i].compile_byte_index;
                        byte_compile[adrs_call + 1] = (byte)((adrs_of_banch >> 8) & 0xff);
                        byte_compile[adrs_call + 2] = (byte)((adrs_of_banch >> 0) & 0xff);
                    }
                }

                // The message is built on the call record itself and that record is added to the
                // error list.
                if (not_find == true)
                {
                    row_column_number_compil con_ca = call_faunction[i];
                    SetMessage(con_ca, string.Concat((string)GetItemByIndex(4720), (string)GetMessage(con_ca), (string)GetItemByIndex(4652), (string)GetPageName(proj_data.pages_project[GetPageSelect(con_ca)])));
                    publice_massage_variable.chap_fanction_postion.Add(con_ca);
                }
            }

            // بیشتر شدن حجم برنامه از حافظه
            if (vars_main.max_lader_buf <= index_byte_compile)
            {
                // Equality already counts as overflow. This record gets only a message and no page
                // position.
                row_column_number_compil con_size = new row_column_number_compil();
                con_size.message = (string)GetItemByIndex(4760);
                publice_massage_variable.chap_fanction_postion.Add(con_size);
            }
        }

        /// <summary>
        /// Entries that reach this point in function_return_used, for_used or select_step_used are
        /// each reported as errors. The other lists are emptied without any report.
        /// </summary>
        private void chek_error_page()
        {
            // کال یکی باید با رترن دونه
            // هر تعداد برای یک ریترن میتوان استفاده شود
            while (function_return_used.Count > 0)
            {
                // Always takes the head and removes it, so the loop ends once the list is empty.
                // Each record is reported once, in list order.
                row_column_number_compil c_rtr = function_return_used[0];
                SetMessage(c_rtr, string.Concat((string)GetItemByIndex(4904), c_rtr.message, (string)GetItemByIndex(4922), proj_data.pages_project[GetPageSelect(c_rtr)].name_page));
                publice_massage_variable.chap_fanction_postion.Add(c_rtr);
                RemoveListItemAt(function_return_used, 0);
            }

            // اف و نکست هر کدوم یکی باید با هم باشد
            while (for_used.Count > 0)
            {
                // Uses the same error prefix as the return check but a different resource string
                // for the middle of the message.
                row_column_number_compil c_rtr = for_used[0];
                SetMessage(c_rtr, string.Concat((string)GetItemByIndex(4904), (string)GetMessage(c_rtr), (string)GetItemByIndex(4998), proj_data.pages_project[GetPageSelect(c_rtr)].name_page));
                publice_massage_variable.chap_fanction_postion.Add(c_rtr);
                RemoveListItemAt(for_used, 0);
            }

            // استپ و سلکت استپ که هر دست و روانه بکسان هستند 
            // و به طور کلی برابری استپ با select_step
            while (select_step_used.Count > 0)
            {
                // استیتمنت استپ ایسلکت
                row_column_number_compil c_ssrtr = select_step_used[0];
                // The page name comes from GetPageName here, while the two loops above read
                // name_page directly.
                SetMessage(c_ssrtr, string.Concat((string)GetItemByIndex(4904), (string)GetMessage(c_ssrtr), (string)GetItemByIndex(5064), (string)GetPageName(proj_data.pages_project[GetPageSelect(c_ssrtr)])));
                publice_massage_variable.chap_fanction_postion.Add(c_ssrtr);
                RemoveListItemAt(select_step_used, 0);
            }

            // These lists are cleared without checks, so anything left in them causes no error.
            ClearList(Previous_step_used);
            ClearList(end_step_used);
            ClearList(step_number_used);
            ClearList(return_used);
            ClearList(next_used);
        }
        #endregion
    }
}
