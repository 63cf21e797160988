/*
 * Repairs the serial settings of eight communication channels held in the shared vars_main arrays,
 * then shows them in the window. The validation loop runs first, so the controls only ever receive
 * values that their fixed option lists can represent. After that, channels 0 to 4 are copied into
 * their numbered combo boxes, text boxes and check boxes by the same repeated block. The last step
 * copies network and FTP strings from hardware.cpu_model into their text boxes unchanged. Repaired
 * values are written back into vars_main, so other code reading those arrays sees the defaults
 * too.
 */
using System.Windows;
using System.Windows.Controls;

namespace Privitia
{
    public partial class cpu_madul_confiq : Window
    {
        //Kiểm tra sự xuất hiện của các giao tiếp
        ////////////////////////////////////////////////////////////////////////////////////////////
        private void chek_and_disp_communcation()
        {
            // Every index from 0 to 7 is checked and repaired in place, although only channels 0
            // to 4 get controls below.
            for (int i = 0; i < 8; i++)
            {
                // The slave address is one shared value, not per channel, so repeating the check
                // on each pass changes nothing after the first pass; anything outside 0..254
                // becomes 1.
                if(vars_main.slave_adrres < 0 | vars_main.slave_adrres > 254)
                {
                    vars_main.slave_adrres = 1;
                }    
                // Any rate outside the eight listed ones falls back to 9600, for example 14400
                // becomes 9600; the non-short-circuit & still gives the ordinary boolean AND
                // result.
                if (vars_main.boadrate[i] != 9600 & vars_main.boadrate[i] != 19200 & vars_main.boadrate[i] != 38400 & vars_main.boadrate[i] != 57600 & vars_main.boadrate[i] != 115200
                    & vars_main.boadrate[i] != 4800 & vars_main.boadrate[i] != 2400 & vars_main.boadrate[i] != 1200)
                {
                    vars_main.boadrate[i] = 9600;
                }
                // Only 7 and 8 data bits are kept, and anything else becomes 8, so the display
                // below can treat every non-8 value as 7.
                if (vars_main.databit[i] != 8 & vars_main.databit[i] != 7)
                {
                    vars_main.databit[i] = 8;
                }
                // The low nibble of stopbit holds the stop bit count, and the bit 0x10 holds the
                // low-word-first flag, so the count is masked out before it is compared.
                int stopbit = (vars_main.stopbit[i] & 0xF);
                if (stopbit != 2 & stopbit != 1)
                {
                    // Clearing only the low nibble and then setting it to 1 keeps the flag bits;
                    // for example 0x13 becomes 0x11, so the low-word-first flag survives the
                    // repair.
                    vars_main.stopbit[i] &= 0xF0;
                    vars_main.stopbit[i] |= 0x01;
                }
                int parity = vars_main.parity[i];
                // Parity codes 0, 1 and 2 are kept, and any other value resets to 0, which the
                // display maps to the first parity entry.
                if (parity != 2 & parity != 1 & parity != 0)
                {
                    vars_main.parity[i] = 0;
                }
                int replaytime = vars_main.replay_time_set[i];
                // Reply time is kept only in the range 1..9999; for example 0 becomes 100, and
                // 10000 also becomes 100.
                if (replaytime < 1)
                {
                    vars_main.replay_time_set[i] = 100;
                }
                else if (replaytime >= 10000)
                {
                    vars_main.replay_time_set[i] = 100;
                }
                int timeout = vars_main.time_out_set[i];
                // Timeout is kept only in the range 10..9999; for example 5 becomes 5000, and
                // 12000 also becomes 5000.
                if (timeout < 10)
                {
                    vars_main.time_out_set[i] = 5000;
                }
                else if (timeout >= 10000)
                {
                    vars_main.time_out_set[i] = 5000;
                }
            }
            // Display starts only after the loop, so every value shown below is already inside its
            // allowed set.
            adres_slave.Text = vars_main.slave_adrres.ToString();
/***********************************************************************************************/
            int com = vars_main.boadrate[0];
            // The combo index comes from select_index_boudrate for the already repaired rate.
            buadrate0.SelectedIndex = select_index_boudrate(com);

            com = vars_main.databit[0];
            // Data bits map as 8 to index 1 and 7 to index 0, so the data bit list is expected to
            // order 7 before 8.
            if ( com == 8) 
            {
                databit0.SelectedIndex = 1;
            }
            else 
            {
                databit0.SelectedIndex = 0;
            }

            // Only the masked stop count is compared: 1 selects index 0 and 2 selects index 1; the
            // flag bit has no effect on this choice.
            com = vars_main.stopbit[0] & 0xF;
            if (com == 1)
            {
                stopbit0.SelectedIndex = 0;
            }
            else
            {
                stopbit0.SelectedIndex = 1;
            }

            com = vars_main.parity[0];
            // Parity codes 0, 1 and 2 map directly to indexes 0, 1 and 2; the final else only ever
            // sees 2 after the repair loop.
            if (com == 0)
            {
                parity0.SelectedIndex = 0;
            }
            else if (com == 1)
            {
                parity0.SelectedIndex = 1;
            }
            else
            {
                parity0.SelectedIndex = 2;
            }

            com = vars_main.time_out_set[0];
            // Timeout and reply time are shown as plain decimal text, for example 5000 and 100
            // after a reset.
            timeout0.Text = com.ToString();

            com = vars_main.replay_time_set[0];
            replaytime0.Text = com.ToString();

            // Bit 0x10 of the same stopbit byte drives the low-word-first check box, so 0x11 shows
            // it checked and 0x01 shows it unchecked.
            if ((vars_main.stopbit[0] & 0x10)>0)
            {
                firist_low_word_0.IsChecked = true;
            }    
            else
            {
                firist_low_word_0.IsChecked = false;
            }
/***********************************************************************************************/
            com = vars_main.boadrate[1];
            // Channel 1 repeats the channel 0 mapping with its own controls; any change to one
            // block has to be made in every block to keep the channels consistent.
            buadrate1.SelectedIndex = select_index_boudrate(com);

            com = vars_main.databit[1];
            if (com == 8)
            {
                databit1.SelectedIndex = 1;
            }
            else
            {
                databit1.SelectedIndex = 0;
            }

            com = vars_main.stopbit[1] & 0xF;
            if (com == 1)
            {
                stopbit1.SelectedIndex = 0;
            }
            else
            {
                stopbit1.SelectedIndex = 1;
            }

            com = vars_main.parity[1];
            if (com == 0)
            {
                parity1.SelectedIndex = 0;
            }
            else if (com == 1)
            {
                parity1.SelectedIndex = 1;
            }
            else
            {
                parity1.SelectedIndex = 2;
            }

            com = vars_main.time_out_set[1];
            timeout1.Text = com.ToString();

            com = vars_main.replay_time_set[1];
            replaytime1.Text = com.ToString();

            if ((vars_main.stopbit[1] & 0x10) > 0)
            {
                firist_low_word_1.IsChecked = true;
            }
            else
            {
                firist_low_word_1.IsChecked = false;
            }
/***********************************************************************************************/
            com = vars_main.boadrate[2];
            // Channel 2 uses the same mapping as the blocks above.
            buadrate2.SelectedIndex = select_index_boudrate(com);

            com = vars_main.databit[2];
            if (com == 8)
            {
                databit2.SelectedIndex = 1;
            }
            else
            {
                databit2.SelectedIndex = 0;
            }

            com = vars_main.stopbit[2] & 0xF;
            if (com == 1)
            {
                stopbit2.SelectedIndex = 0;
            }
            else
            {
                stopbit2.SelectedIndex = 1;
            }

            com = vars_main.parity[2];
            if (com == 0)
            {
                parity2.SelectedIndex = 0;
            }
            else if (com == 1)
            {
                parity2.SelectedIndex = 1;
            }
            else
            {
                parity2.SelectedIndex = 2;
            }

            com = vars_main.time_out_set[2];
            timeout2.Text = com.ToString();

            com = vars_main.replay_time_set[2];
            replaytime2.Text = com.ToString();

            if ((vars_main.stopbit[2] & 0x10) > 0)
            {
                firist_low_word_2.IsChecked = true;
            }
            else
            {
                firist_low_word_2.IsChecked = false;
            }
/***********************************************************************************************/
            com = vars_main.boadrate[3];
            // Channel 3 uses the same mapping as the blocks above.
            buadrate3.SelectedIndex = select_index_boudrate(com);

            com = vars_main.databit[3];
            if (com == 8)
            {
                databit3.SelectedIndex = 1;
            }
            else
            {
                databit3.SelectedIndex = 0;
            }

            com = vars_main.stopbit[3] & 0xF;
            if (com == 1)
            {
                stopbit3.SelectedIndex = 0;
            }
            else
            {
                stopbit3.SelectedIndex = 1;
            }

            com = vars_main.parity[3];
            if (com == 0)
            {
                parity3.SelectedIndex = 0;
            }
            else if (com == 1)
            {
                parity3.SelectedIndex = 1;
            }
            else
            {
                parity3.SelectedIndex = 2;
            }

            com = vars_main.time_out_set[3];
            timeout3.Text = com.ToString();

            com = vars_main.replay_time_set[3];
            replaytime3.Text = com.ToString();

            if ((vars_main.stopbit[3] & 0x10) > 0)
            {
                firist_low_word_3.IsChecked = true;
            }
            else
            {
                firist_low_word_3.IsChecked = false;
            }
/***********************************************************************************************/
            com = vars_main.boadrate[4];
            // Channel 4 is the last channel shown, so indexes 5 to 7 are validated but never reach
            // a control.
            buadrate4.SelectedIndex = select_index_boudrate(com);

            com = vars_main.databit[4];
            if (com == 8)
            {
                databit4.SelectedIndex = 1;
            }
            else
            {
                databit4.SelectedIndex = 0;
            }

            com = vars_main.stopbit[4] & 0xF;
            if (com == 1)
            {
                stopbit4.SelectedIndex = 0;
            }
            else
            {
                stopbit4.SelectedIndex = 1;
            }

            com = vars_main.parity[4];
            if (com == 0)
            {
                parity4.SelectedIndex = 0;
            }
            else if (com == 1)
            {
                parity4.SelectedIndex = 1;
            }
            else
            {
                parity4.SelectedIndex = 2;
            }

            com = vars_main.time_out_set[4];
            timeout4.Text = com.ToString();

            com = vars_main.replay_time_set[4];
            replaytime4.Text = com.ToString();

            if ((vars_main.stopbit[4] & 0x10) > 0)
            {
                firist_low_word_4.IsChecked = true;
            }
            else
            {
                firist_low_word_4.IsChecked = false;
            }
/***********************************************************************************************/
            Network_name.Text = hardware.cpu_model.wifi_celint_connect_name;
            // Wi-Fi, IP, subnet, gateway and FTP strings are assigned as they are, with no check
            // like the serial values get.
            password_Network.Text = hardware.cpu_model.wifi_celint_connect_password;
            Ethernet_ip.Text = hardware.cpu_model.cpu_ip;
            Ethernet_subnetmasck.Text = hardware.cpu_model.cpu_subnetmasck;
            Ethernet_gateway.Text = hardware.cpu_model.cpu_gateway;
            Ethernet_ftp_password.Text = hardware.cpu_model.cpu_ftp_password;
        }
    }
}
