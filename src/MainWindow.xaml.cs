/*
 * Compares the existing byte buffer in vars_main.buf with freshly compiled bytes and finds the
 * span where the two differ. chek_online_edit_bytes first copies the compiled bytes into
 * vars_main.online_edit_prog and records their length. It then scans forward for the first
 * differing byte and backward from both ends for the last one. The result is left in the four
 * start/end online-edit fields.
 */
using Microsoft.Win32;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using SimpleWifi;
using System.Security.Cryptography;
using System.Windows;



namespace Privitia
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>

    public partial class MainWindow : Window
    {
        /// <summary>
        /// Returns true when the lengths differ or any byte differs. Example: old length 10 (end
        /// 9), new length 12 (end 11), first mismatch at 4, last three bytes equal: starts become
        /// 4, ends become 6 and 8.
        /// </summary>
        public bool chek_online_edit_bytes()
        {
            // Check lenght buffer
            bool chek = false;
            int min_lenght, j, last, back_index;
            bool test_lenght_loop, test_lenght_loop_1, test_lenght_loop_2;
            int nnn;

            // Ends are inclusive last indices, so each length has one subtracted; both starts
            // begin at the ends too and keep those values if no forward mismatch is found.
            min_lenght = compilee.index_byte_compile - 1;
            start_lader_clean_online_edit = vars_main.flash_read_write_lenght[vars_main.number_lader_buf] - 1;
            start_buf_online_edit = compilee.index_byte_compile - 1;
            end_lader_clean_online_edit = vars_main.flash_read_write_lenght[vars_main.number_lader_buf] - 1;
            end_buf_online_edit = compilee.index_byte_compile - 1;

            // With unequal lengths the forward scan is capped at the shorter end, and the buffers
            // count as changed regardless of their bytes.
            test_lenght_loop_1 = end_lader_clean_online_edit == end_buf_online_edit;
            if (test_lenght_loop_1 == false)
            {
                test_lenght_loop = end_lader_clean_online_edit < end_buf_online_edit;
                if (test_lenght_loop == true)
                {
                    min_lenght = end_lader_clean_online_edit;
                    chek = true;
                }
                else
                {
                    test_lenght_loop_2 = end_lader_clean_online_edit > end_buf_online_edit;
                    if (test_lenght_loop_2 == true)
                    {
                        min_lenght = end_buf_online_edit;
                        chek = true;
                    }
                }
            }

            for (nnn = 0; nnn <= compilee.index_byte_compile - 1; nnn++)
            {
                vars_main.online_edit_prog[nnn] = compilee.byte_compile[nnn];
            }
            vars_main.flash_read_write_lenght[vars_main.number_online_edit] = compilee.index_byte_compile;

            // first difference from the start
            for (j = 0; j <= min_lenght; j++)
            {
                if (vars_main.buf[j] != vars_main.online_edit_prog[j])
                {
                    start_lader_clean_online_edit = j;
                    start_buf_online_edit = j;
                    chek = true;
                    break;
                }
            }

            // first difference from the end
            last = end_lader_clean_online_edit;
            if (last > end_buf_online_edit)
                last = end_buf_online_edit;

            if (chek == true)
            {
                for (back_index = 0; back_index <= last; back_index++)
                {
                    // The backward scan also stops once either index drops below its start, so
                    // each end can settle at start minus one.
                    if (vars_main.buf[end_lader_clean_online_edit - back_index] != vars_main.online_edit_prog[end_buf_online_edit - back_index]
                        || end_lader_clean_online_edit - back_index < start_lader_clean_online_edit
                        || end_buf_online_edit - back_index < start_buf_online_edit)
                    {
                        end_lader_clean_online_edit -= back_index;
                        end_buf_online_edit -= back_index;
                        chek = true;
                        break;
                    }
                }
            }
            // When this is false, the buffers are identical and the backward scan was skipped.
            return chek;
        }


    }
}
