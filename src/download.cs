using Strings = ResourceStrings.ResourceStrings;
using System;
using System.Text;
using System.Windows;

namespace Privitia
{
    public partial class upload_download_disp : Window
    {
        #region code
        /// <summary>
        /// Builds one frame in buf_tx for the current step_online, appends a 16-bit CRC, and sends
        /// it over the serial port or WiFi. Most frames are: address, five 255 bytes, Random_tx_0
        /// filler bytes, a marker byte, a payload through data_coder, two trailer bytes, then the
        /// CRC low byte and high byte.
        /// </summary>
        public void send_creat_byte()
        {
            enter_password enter_pass;
            byte[] temp_key;

            // index_for_tx always points at the last byte written, so each write is preceded by an
            // increment. Byte 0 never holds frame data: the serial write starts at offset 1, and
            // WiFi overwrites byte 0 with the length.
            index_for_tx = 0;
            if (type_communaction == Strings.GetString(12704))
            {
                if (step_online == Strings.GetString(12690))
                {
                    // The data is built before the frame is laid out.
                    creat_and_lenght();
                    index_for_tx++;
                    // The address is always at index 1, and the five 255 bytes are at 2..6.
                    buf_tx[index_for_tx] = (byte)plc_adres;// adres modul
                    index_for_tx++;
                    for (int i = 0; i < 5; i++)
                    {
                        buf_tx[index_for_tx] = 255;
                        index_for_tx++;
                    }
                    for (int i = 0; i < 10; i++)
                    {
                        buf_tx[index_for_tx] = 36;
                        index_for_tx++;
                    }
                    Random random = new Random();
                    // Next(255) returns 0..254, so these bytes never equal the 255 bytes before
                    // them.
                    for (int i = 0; i < 18; i++)
                    {
                        buf_tx[index_for_tx] = (byte)random.Next(255);
                        index_for_tx++;
                    }
                    // The five Random_tx values are sent as they are. Later frames take their
                    // filler length and marker and trailer bytes from them.
                    buf_tx[index_for_tx] = (byte)Random_tx_0;
                    index_for_tx++;
                    buf_tx[index_for_tx] = (byte)Random_tx_1;
                    index_for_tx++;
                    buf_tx[index_for_tx] = (byte)Random_tx_2;
                    index_for_tx++;
                    buf_tx[index_for_tx] = (byte)Random_tx_3;
                    index_for_tx++;
                    buf_tx[index_for_tx] = (byte)Random_tx_4;
                    // The increment comes before each write because Random_tx_4 was written
                    // without advancing. Final layout: address 1, 255 at 2..6, 36 at 7..16, random
                    // 17..34, Random_tx values 35..39, random 40..69. index_for_tx ends at 69.
                    for (int i = 0; i < 30; i++)
                    {
                        index_for_tx++;
                        buf_tx[index_for_tx] = (byte)random.Next(255);
                    }
                }
                else if (step_online == Strings.GetString(12860))
                {
                    // Two passes. The first pass only stops the main timer and starts the dialog
                    // timer. The send conditions at the end require that timer to be off, so this
                    // pass sends nothing.
                    if (!dispatcherTimer_show_dialog.IsEnabled)
                    {
                        dispatcherTimer.Stop();
                        dispatcherTimer_show_dialog.Tick += dispatcherTimer_Tick_showdialog;
                        dispatcherTimer_show_dialog.Interval = TimeSpan.FromMilliseconds(100);
                        dispatcherTimer_show_dialog.Start();
                    }
                    else
                    {
                        // Second pass, with the dialog timer running: timers are swapped back and
                        // the password dialog is shown modally before the frame is built.
                        dispatcherTimer.Start();
                        dispatcherTimer_show_dialog.Stop();
                        enter_pass = new enter_password();
                        enter_pass.enter_password_box.Password = "";
                        enter_pass.Owner = this;
                        enter_pass.online_pass = true;
                        enter_pass.ShowDialog();
                        // Encoding.ASCII turns every non-ASCII character into '?', so such
                        // passwords arrive changed.
                        temp_key = Encoding.ASCII.GetBytes(enter_pass.enter_password_box.Password);

                        index_for_tx++;
                        buf_tx[index_for_tx] = (byte)plc_adres;// adres modul
                        index_for_tx++;
                        for (int i = 0; i < 5; i++)
                        {
                            buf_tx[index_for_tx] = 255;
                            index_for_tx++;
                        }
                        Random random = new Random();
                        // The filler length equals Random_tx_0, so the marker position moves with
                        // it. Random_tx_0 of 3 puts filler at 7..9 and the marker at 10.
                        for (int i = 0; i < Random_tx_0; i++)
                        {
                            buf_tx[index_for_tx] = (byte)random.Next(255);
                            index_for_tx++;
                        }
                        // Marker = base + Random_tx_1 + Random_tx_0, kept to its low 8 bits by the
                        // cast. With base 65, 10 and 3 it is 78. 65 + 200 + 100 = 365 gives 109.
                        buf_tx[index_for_tx] = (byte)(65 + Random_tx_1 + Random_tx_0);
                        // Exactly max_pasword bytes are sent: a shorter password is padded with
                        // 32, and a longer one is cut off.
                        for (int i = 0; i < vars_main.max_pasword; i++)
                        {
                            if (i < temp_key.Length)
                            {
                                data_coder(buf_tx, temp_key[i]);
                                // The same padded bytes are kept in vars_main.pasword.
                                vars_main.pasword[i] = temp_key[i];
                            }
                            else
                            {
                                data_coder(buf_tx, 32);
                                vars_main.pasword[i] = 32;
                            }
                        }
                        index_for_tx++;
                        // The first trailer byte always equals the base (65 here), because
                        // Random_tx_3 cancels out. The second is base - Random_tx_2 + Random_tx_0
                        // modulo 256: with Random_tx_2 = 5 and Random_tx_0 = 3 it is 63.
                        buf_tx[index_for_tx] = (byte)(65 - Random_tx_3 + Random_tx_3);
                        index_for_tx++;
                        buf_tx[index_for_tx] = (byte)(65 - Random_tx_2 + Random_tx_0);
                    }
                }
                else if (step_online == Strings.GetString(13044))
                {
                    index_for_tx++;
                    buf_tx[index_for_tx] = (byte)plc_adres;
                    index_for_tx++;
                    for (int i = 0; i < 5; i++)
                    {
                        buf_tx[index_for_tx] = 255;
                        index_for_tx++;
                    }
                    Random random = new Random();
                    for (int i = 0; i < Random_tx_0; i++)
                    {
                        buf_tx[index_for_tx] = (byte)random.Next(255);
                        index_for_tx++;
                    }
                    buf_tx[index_for_tx] = (byte)(70 + Random_tx_1 + Random_tx_0);
                    // Request frames under type 12704 use base 70 and send a command number, a
                    // start index and a byte count, each count as two bytes with the high byte
                    // first.
                    data_coder(buf_tx, 1);//команда
                    index_write_1 = 0;
                    // Commands 1..3 double the length, since their entries take two bytes each. A
                    // length of 20 asks for 40 bytes.
                    total_byte_write_1 = vars_main.flash_read_write_lenght[vars_main.number_flash_read_write_startreg] * 2;
                    // Example: 450 goes out as 0x01 then 0xC2. Any bits above 16 are dropped.
                    data_coder(buf_tx, (byte)((index_write_1 >> 8) & 255));
                    data_coder(buf_tx, (byte)(index_write_1 & 255));
                    data_coder(buf_tx, (byte)((total_byte_write_1 >> 8) & 255));
                    data_coder(buf_tx, (byte)(total_byte_write_1 & 255));
                    index_for_tx++;
                    buf_tx[index_for_tx] = (byte)(70 - Random_tx_3 + Random_tx_3);
                    index_for_tx++;
                    buf_tx[index_for_tx] = (byte)(70 - Random_tx_2 + Random_tx_0);
                }
                else if (step_online == Strings.GetString(13208))
                {
                    index_for_tx++;
                    buf_tx[index_for_tx] = (byte)plc_adres;
                    index_for_tx++;
                    for (int i = 0; i < 5; i++)
                    {
                        buf_tx[index_for_tx] = 255;
                        index_for_tx++;
                    }
                    Random random = new Random();
                    for (int i = 0; i < Random_tx_0; i++)
                    {
                        buf_tx[index_for_tx] = (byte)random.Next(255);
                        index_for_tx++;
                    }
                    buf_tx[index_for_tx] = (byte)(70 + Random_tx_1 + Random_tx_0);
                    data_coder(buf_tx, 2);//команда
                    index_write_2 = 0;
                    total_byte_write_2 = vars_main.flash_read_write_lenght[vars_main.number_flash_read_write_lenght] * 2;
                    data_coder(buf_tx, (byte)((index_write_2 >> 8) & 255));
                    data_coder(buf_tx, (byte)(index_write_2 & 255));
                    data_coder(buf_tx, (byte)((total_byte_write_2 >> 8) & 255));
                    data_coder(buf_tx, (byte)(total_byte_write_2 & 255));
                    index_for_tx++;
                    buf_tx[index_for_tx] = (byte)(70 - Random_tx_3 + Random_tx_3);
                    index_for_tx++;
                    buf_tx[index_for_tx] = (byte)(70 - Random_tx_2 + Random_tx_0);
                }
                else if (step_online == Strings.GetString(13354))
                {
                    index_for_tx++;
                    buf_tx[index_for_tx] = (byte)plc_adres;
                    index_for_tx++;
                    for (int i = 0; i < 5; i++)
                    {
                        buf_tx[index_for_tx] = 255;
                        index_for_tx++;
                    }
                    Random random = new Random();
                    for (int i = 0; i < Random_tx_0; i++)
                    {
                        buf_tx[index_for_tx] = (byte)random.Next(255);
                        index_for_tx++;
                    }
                    buf_tx[index_for_tx] = (byte)(70 + Random_tx_1 + Random_tx_0);
                    data_coder(buf_tx, 3);//команда
                    index_write_3 = 0;
                    total_byte_write_3 = vars_main.flash_read_write_lenght[vars_main.number_flash_sector_crc] * 2;
                    data_coder(buf_tx, (byte)((index_write_3 >> 8) & 255));
                    data_coder(buf_tx, (byte)(index_write_3 & 255));
                    data_coder(buf_tx, (byte)((total_byte_write_3 >> 8) & 255));
                    data_coder(buf_tx, (byte)(total_byte_write_3 & 255));
                    index_for_tx++;
                    buf_tx[index_for_tx] = (byte)(70 - Random_tx_3 + Random_tx_3);
                    index_for_tx++;
                    buf_tx[index_for_tx] = (byte)(70 - Random_tx_2 + Random_tx_0);
                }
                else if (step_online == Strings.GetString(13484))
                {
                    index_for_tx++;
                    buf_tx[index_for_tx] = (byte)plc_adres;
                    index_for_tx++;
                    for (int i = 0; i < 5; i++)
                    {
                        buf_tx[index_for_tx] = 255;
                        index_for_tx++;
                    }
                    Random random = new Random();
                    for (int i = 0; i < Random_tx_0; i++)
                    {
                        buf_tx[index_for_tx] = (byte)random.Next(255);
                        index_for_tx++;
                    }
                    buf_tx[index_for_tx] = (byte)(70 + Random_tx_1 + Random_tx_0);
                    data_coder(buf_tx, 4);//команда
                    index_write_4 = 0;
                    // Commands 4 and 5 ask for the length as a byte count, without doubling.
                    total_byte_write_4 = vars_main.flash_read_write_lenght[vars_main.number_run_stop_confiq];
                    data_coder(buf_tx, (byte)((index_write_4 >> 8) & 255));
                    data_coder(buf_tx, (byte)(index_write_4 & 255));
                    data_coder(buf_tx, (byte)((total_byte_write_4 >> 8) & 255));
                    data_coder(buf_tx, (byte)(total_byte_write_4 & 255));
                    index_for_tx++;
                    buf_tx[index_for_tx] = (byte)(70 - Random_tx_3 + Random_tx_3);
                    index_for_tx++;
                    buf_tx[index_for_tx] = (byte)(70 - Random_tx_2 + Random_tx_0);
                }
                else if (step_online == Strings.GetString(13606))
                {
                    index_for_tx++;
                    buf_tx[index_for_tx] = (byte)plc_adres;
                    index_for_tx++;
                    for (int i = 0; i < 5; i++)
                    {
                        buf_tx[index_for_tx] = 255;
                        index_for_tx++;
                    }
                    Random random = new Random();
                    for (int i = 0; i < Random_tx_0; i++)
                    {
                        buf_tx[index_for_tx] = (byte)random.Next(255);
                        index_for_tx++;
                    }
                    buf_tx[index_for_tx] = (byte)(70 + Random_tx_1 + Random_tx_0);
                    data_coder(buf_tx, 5);//команда
                    index_write_5 = 0;
                    total_byte_write_5 = vars_main.flash_read_write_lenght[vars_main.number_ports_config];
                    data_coder(buf_tx, (byte)((index_write_5 >> 8) & 255));
                    data_coder(buf_tx, (byte)(index_write_5 & 255));
                    data_coder(buf_tx, (byte)((total_byte_write_5 >> 8) & 255));
                    data_coder(buf_tx, (byte)(total_byte_write_5 & 255));
                    index_for_tx++;
                    buf_tx[index_for_tx] = (byte)(70 - Random_tx_3 + Random_tx_3);
                    index_for_tx++;
                    buf_tx[index_for_tx] = (byte)(70 - Random_tx_2 + Random_tx_0);
                }
                else if (step_online == Strings.GetString(13718))
                {
                    index_for_tx++;
                    buf_tx[index_for_tx] = (byte)plc_adres;
                    index_for_tx++;
                    for (int i = 0; i < 5; i++)
                    {
                        buf_tx[index_for_tx] = 255;
                        index_for_tx++;
                    }
                    Random random = new Random();
                    for (int i = 0; i < Random_tx_0; i++)
                    {
                        buf_tx[index_for_tx] = (byte)random.Next(255);
                        index_for_tx++;
                    }
                    buf_tx[index_for_tx] = (byte)(70 + Random_tx_1 + Random_tx_0);
                    data_coder(buf_tx, 6);//команда
                    // Chunked request: at most 200 bytes from index_write_6. With length 450,
                    // start 0 asks for 200 and start 400 asks for 50. The index is not advanced
                    // here.
                    int start_index = index_write_6;
                    int end_index = vars_main.flash_read_write_lenght[vars_main.number_cpu_confiq];
                    // If the start is already past the length, the difference is negative and is
                    // sent as is.
                    if (end_index - start_index > 200)
                        end_index = start_index + 200;
                    index_write_6 = start_index;
                    total_byte_write_6 = end_index - start_index;
                    data_coder(buf_tx, (byte)((index_write_6 >> 8) & 255));
                    data_coder(buf_tx, (byte)(index_write_6 & 255));
                    data_coder(buf_tx, (byte)((total_byte_write_6 >> 8) & 255));
                    data_coder(buf_tx, (byte)(total_byte_write_6 & 255));
                    index_for_tx++;
                    buf_tx[index_for_tx] = (byte)(70 - Random_tx_3 + Random_tx_3);
                    index_for_tx++;
                    buf_tx[index_for_tx] = (byte)(70 - Random_tx_2 + Random_tx_0);
                }
                else if (step_online == Strings.GetString(13830))
                {
                    index_for_tx++;
                    buf_tx[index_for_tx] = (byte)plc_adres;
                    index_for_tx++;
                    for (int i = 0; i < 5; i++)
                    {
                        buf_tx[index_for_tx] = 255;
                        index_for_tx++;
                    }
                    Random random = new Random();
                    for (int i = 0; i < Random_tx_0; i++)
                    {
                        buf_tx[index_for_tx] = (byte)random.Next(255);
                        index_for_tx++;
                    }
                    buf_tx[index_for_tx] = (byte)(70 + Random_tx_1 + Random_tx_0);
                    data_coder(buf_tx, 7);//команда
                    int start_index = index_write_7;
                    int end_index = vars_main.flash_read_write_lenght[vars_main.number_madul_confiq];
                    if (end_index - start_index > 200)
                        end_index = start_index + 200;
                    index_write_7 = start_index;
                    total_byte_write_7 = end_index - start_index;
                    data_coder(buf_tx, (byte)((index_write_7 >> 8) & 255));
                    data_coder(buf_tx, (byte)(index_write_7 & 255));
                    data_coder(buf_tx, (byte)((total_byte_write_7 >> 8) & 255));
                    data_coder(buf_tx, (byte)(total_byte_write_7 & 255));
                    index_for_tx++;
                    buf_tx[index_for_tx] = (byte)(70 - Random_tx_3 + Random_tx_3);
                    index_for_tx++;
                    buf_tx[index_for_tx] = (byte)(70 - Random_tx_2 + Random_tx_0);
                }
                else if (step_online == Strings.GetString(14038))
                {
                    index_for_tx++;
                    buf_tx[index_for_tx] = (byte)plc_adres;
                    index_for_tx++;
                    for (int i = 0; i < 5; i++)
                    {
                        buf_tx[index_for_tx] = 255;
                        index_for_tx++;
                    }
                    Random random = new Random();
                    for (int i = 0; i < Random_tx_0; i++)
                    {
                        buf_tx[index_for_tx] = (byte)random.Next(255);
                        index_for_tx++;
                    }
                    buf_tx[index_for_tx] = (byte)(70 + Random_tx_1 + Random_tx_0);
                    data_coder(buf_tx, 9);//команда
                    int start_index = index_write_9;
                    int end_index = vars_main.flash_read_write_lenght[vars_main.number_lader_buf];
                    if (end_index - start_index > 200)
                        end_index = start_index + 200;
                    index_write_9 = start_index;
                    total_byte_write_9 = end_index - start_index;
                    data_coder(buf_tx, (byte)((index_write_9 >> 8) & 255));
                    data_coder(buf_tx, (byte)(index_write_9 & 255));
                    data_coder(buf_tx, (byte)((total_byte_write_9 >> 8) & 255));
                    data_coder(buf_tx, (byte)(total_byte_write_9 & 255));
                    index_for_tx++;
                    buf_tx[index_for_tx] = (byte)(70 - Random_tx_3 + Random_tx_3);
                    index_for_tx++;
                    buf_tx[index_for_tx] = (byte)(70 - Random_tx_2 + Random_tx_0);
                }
                else if (step_online == Strings.GetString(14150))
                {
                    index_for_tx++;
                    buf_tx[index_for_tx] = (byte)plc_adres;
                    index_for_tx++;
                    for (int i = 0; i < 5; i++)
                    {
                        buf_tx[index_for_tx] = 255;
                        index_for_tx++;
                    }
                    Random random = new Random();
                    for (int i = 0; i < Random_tx_0; i++)
                    {
                        buf_tx[index_for_tx] = (byte)random.Next(255);
                        index_for_tx++;
                    }
                    buf_tx[index_for_tx] = (byte)(70 + Random_tx_1 + Random_tx_0);
                    data_coder(buf_tx, 10);//команда
                    int start_index = index_write_10;
                    int end_index = vars_main.flash_read_write_lenght[vars_main.number_element_comment];
                    if (end_index - start_index > 200)
                        end_index = start_index + 200;
                    index_write_10 = start_index;
                    total_byte_write_10 = end_index - start_index;
                    data_coder(buf_tx, (byte)((index_write_10 >> 8) & 255));
                    data_coder(buf_tx, (byte)(index_write_10 & 255));
                    data_coder(buf_tx, (byte)((total_byte_write_10 >> 8) & 255));
                    data_coder(buf_tx, (byte)(total_byte_write_10 & 255));
                    index_for_tx++;
                    buf_tx[index_for_tx] = (byte)(70 - Random_tx_3 + Random_tx_3);
                    index_for_tx++;
                    buf_tx[index_for_tx] = (byte)(70 - Random_tx_2 + Random_tx_0);
                }
            }
            else if (type_communaction == Strings.GetString(9950))
            {
                // The first chain handles only the handshake and password steps. Anything it does
                // not build, including a step redirected by the password dialog, falls through to
                // the second chain.
                bool step_done = true;
                if (step_online == Strings.GetString(12690))
                {
                    // History data is prepared and measured first, then its label description
                    // bytes are copied as they stand at this moment.
                    prepare_history_download();
                    creat_and_lenght();
                    creat_byte_label_description_and_upside_down.total_bytes_his_download = creat_byte_label_description_and_upside_down.total_bytes;
                    // byte_label_description_his_download must hold at least total_bytes entries,
                    // or the copy throws.
                    for (int i = 0; i < creat_byte_label_description_and_upside_down.total_bytes; i++)
                    {
                        creat_byte_label_description_and_upside_down.byte_label_description_his_download[i] = creat_byte_label_description_and_upside_down.byte_label_description[i];
                    }
                    index_for_tx++;
                    buf_tx[index_for_tx] = (byte)plc_adres;// adres modul
                    index_for_tx++;
                    for (int i = 0; i < 5; i++)
                    {
                        buf_tx[index_for_tx] = 255;
                        index_for_tx++;
                    }
                    for (int i = 0; i < 10; i++)
                    {
                        buf_tx[index_for_tx] = 36;
                        index_for_tx++;
                    }
                    Random random = new Random();
                    for (int i = 0; i < 18; i++)
                    {
                        buf_tx[index_for_tx] = (byte)random.Next(255);
                        index_for_tx++;
                    }
                    buf_tx[index_for_tx] = (byte)Random_tx_0;
                    index_for_tx++;
                    buf_tx[index_for_tx] = (byte)Random_tx_1;
                    index_for_tx++;
                    buf_tx[index_for_tx] = (byte)Random_tx_2;
                    index_for_tx++;
                    buf_tx[index_for_tx] = (byte)Random_tx_3;
                    index_for_tx++;
                    buf_tx[index_for_tx] = (byte)Random_tx_4;
                    for (int i = 0; i < 30; i++)
                    {
                        index_for_tx++;
                        buf_tx[index_for_tx] = (byte)random.Next(255);
                    }
                }
                else if (step_online == Strings.GetString(12860))
                {
                    if (!dispatcherTimer_show_dialog.IsEnabled)
                    {
                        dispatcherTimer.Stop();
                        dispatcherTimer_show_dialog.Tick += dispatcherTimer_Tick_showdialog;
                        dispatcherTimer_show_dialog.Interval = TimeSpan.FromMilliseconds(100);
                        dispatcherTimer_show_dialog.Start();
                    }
                    else
                    {
                        dispatcherTimer_show_dialog.Stop();
                        dispatcherTimer.Start();
                        enter_pass = new enter_password();
                        enter_pass.online_pass = true;
                        enter_pass.disp_button_stop_and_download = true;
                        enter_pass.Owner = this;
                        enter_pass.ShowDialog();
                        // Result 2 switches step_online and clears step_done, so the frame for the
                        // new step is built in this same call. Result 0 sets closing_win: the
                        // password frame is still built, but the send conditions skip it.
                        if (enter_pass.stop_and_enterpass_download == 2)
                        {
                            step_online = Strings.GetString(16064);
                            step_done = false;
                        }
                        else
                        {
                            if (enter_pass.stop_and_enterpass_download == 0)
                                closing_win = true;
                            temp_key = Encoding.ASCII.GetBytes(enter_pass.enter_password_box.Password);

                            index_for_tx++;
                            buf_tx[index_for_tx] = (byte)plc_adres;// adres modul
                            index_for_tx++;
                            for (int i = 0; i < 5; i++)
                            {
                                buf_tx[index_for_tx] = 255;
                                index_for_tx++;
                            }
                            Random random = new Random();
                            for (int i = 0; i < Random_tx_0; i++)
                            {
                                buf_tx[index_for_tx] = (byte)random.Next(255);
                                index_for_tx++;
                            }
                            buf_tx[index_for_tx] = (byte)(65 + Random_tx_1 + Random_tx_0);
                            // Unlike the step under type 12704, the password is not copied into
                            // vars_main.pasword here. Padding and truncation to max_pasword are
                            // the same.
                            for (int i = 0; i < vars_main.max_pasword; i++)
                            {
                                if (i < temp_key.Length)
                                    data_coder(buf_tx, temp_key[i]);
                                else
                                    data_coder(buf_tx, 32);
                            }
                            index_for_tx++;
                            buf_tx[index_for_tx] = (byte)(65 - Random_tx_3 + Random_tx_3);
                            index_for_tx++;
                            buf_tx[index_for_tx] = (byte)(65 - Random_tx_2 + Random_tx_0);
                        }
                    }
                }
                else
                {
                    step_done = false;
                }

                if (!step_done)
                {
                    if (step_online == Strings.GetString(12916))
                    {
                        index_for_tx++;
                        buf_tx[index_for_tx] = (byte)plc_adres;
                        index_for_tx++;
                        for (int i = 0; i < 5; i++)
                        {
                            buf_tx[index_for_tx] = 255;
                            index_for_tx++;
                        }
                        Random random = new Random();
                        for (int i = 0; i < Random_tx_0; i++)
                        {
                            buf_tx[index_for_tx] = (byte)random.Next(255);
                            index_for_tx++;
                        }
                        // The area table frame uses base 69.
                        buf_tx[index_for_tx] = (byte)(69 + Random_tx_1 + Random_tx_0);

                        // Fixed order and width. Ten areas send start and length (4 bytes each, 40
                        // total). Seven areas then also send their sector CRC (6 bytes each, 42
                        // total), for 82 values through data_coder. Inserting or reordering an
                        // area shifts every later field.
                        data_coder(buf_tx, (byte)((vars_main.flash_read_write_startreg[vars_main.number_MB_X] >> 8) & 255));
                        data_coder(buf_tx, (byte)(vars_main.flash_read_write_startreg[vars_main.number_MB_X] & 255));
                        data_coder(buf_tx, (byte)((vars_main.flash_read_write_lenght[vars_main.number_MB_X] >> 8) & 255));
                        data_coder(buf_tx, (byte)(vars_main.flash_read_write_lenght[vars_main.number_MB_X] & 255));

                        data_coder(buf_tx, (byte)((vars_main.flash_read_write_startreg[vars_main.number_MB_Y] >> 8) & 255));
                        data_coder(buf_tx, (byte)(vars_main.flash_read_write_startreg[vars_main.number_MB_Y] & 255));
                        data_coder(buf_tx, (byte)((vars_main.flash_read_write_lenght[vars_main.number_MB_Y] >> 8) & 255));
                        data_coder(buf_tx, (byte)(vars_main.flash_read_write_lenght[vars_main.number_MB_Y] & 255));

                        data_coder(buf_tx, (byte)((vars_main.flash_read_write_startreg[vars_main.number_MB_M] >> 8) & 255));
                        data_coder(buf_tx, (byte)(vars_main.flash_read_write_startreg[vars_main.number_MB_M] & 255));
                        data_coder(buf_tx, (byte)((vars_main.flash_read_write_lenght[vars_main.number_MB_M] >> 8) & 255));
                        data_coder(buf_tx, (byte)(vars_main.flash_read_write_lenght[vars_main.number_MB_M] & 255));

                        data_coder(buf_tx, (byte)((vars_main.flash_read_write_startreg[vars_main.number_MB_T] >> 8) & 255));
                        data_coder(buf_tx, (byte)(vars_main.flash_read_write_startreg[vars_main.number_MB_T] & 255));
                        data_coder(buf_tx, (byte)((vars_main.flash_read_write_lenght[vars_main.number_MB_T] >> 8) & 255));
                        data_coder(buf_tx, (byte)(vars_main.flash_read_write_lenght[vars_main.number_MB_T] & 255));

                        data_coder(buf_tx, (byte)((vars_main.flash_read_write_startreg[vars_main.number_MB_C] >> 8) & 255));
                        data_coder(buf_tx, (byte)(vars_main.flash_read_write_startreg[vars_main.number_MB_C] & 255));
                        data_coder(buf_tx, (byte)((vars_main.flash_read_write_lenght[vars_main.number_MB_C] >> 8) & 255));
                        data_coder(buf_tx, (byte)(vars_main.flash_read_write_lenght[vars_main.number_MB_C] & 255));

                        data_coder(buf_tx, (byte)((vars_main.flash_read_write_startreg[vars_main.number_Reg_W] >> 8) & 255));
                        data_coder(buf_tx, (byte)(vars_main.flash_read_write_startreg[vars_main.number_Reg_W] & 255));
                        data_coder(buf_tx, (byte)((vars_main.flash_read_write_lenght[vars_main.number_Reg_W] >> 8) & 255));
                        data_coder(buf_tx, (byte)(vars_main.flash_read_write_lenght[vars_main.number_Reg_W] & 255));

                        data_coder(buf_tx, (byte)((vars_main.flash_read_write_startreg[vars_main.number_Reg_D] >> 8) & 255));
                        data_coder(buf_tx, (byte)(vars_main.flash_read_write_startreg[vars_main.number_Reg_D] & 255));
                        data_coder(buf_tx, (byte)((vars_main.flash_read_write_lenght[vars_main.number_Reg_D] >> 8) & 255));
                        data_coder(buf_tx, (byte)(vars_main.flash_read_write_lenght[vars_main.number_Reg_D] & 255));

                        data_coder(buf_tx, (byte)((vars_main.flash_read_write_startreg[vars_main.number_Reg_F] >> 8) & 255));
                        data_coder(buf_tx, (byte)(vars_main.flash_read_write_startreg[vars_main.number_Reg_F] & 255));
                        data_coder(buf_tx, (byte)((vars_main.flash_read_write_lenght[vars_main.number_Reg_F] >> 8) & 255));
                        data_coder(buf_tx, (byte)(vars_main.flash_read_write_lenght[vars_main.number_Reg_F] & 255));

                        data_coder(buf_tx, (byte)((vars_main.flash_read_write_startreg[vars_main.number_Reg_T] >> 8) & 255));
                        data_coder(buf_tx, (byte)(vars_main.flash_read_write_startreg[vars_main.number_Reg_T] & 255));
                        data_coder(buf_tx, (byte)((vars_main.flash_read_write_lenght[vars_main.number_Reg_T] >> 8) & 255));
                        data_coder(buf_tx, (byte)(vars_main.flash_read_write_lenght[vars_main.number_Reg_T] & 255));

                        data_coder(buf_tx, (byte)((vars_main.flash_read_write_startreg[vars_main.number_Reg_C] >> 8) & 255));
                        data_coder(buf_tx, (byte)(vars_main.flash_read_write_startreg[vars_main.number_Reg_C] & 255));
                        data_coder(buf_tx, (byte)((vars_main.flash_read_write_lenght[vars_main.number_Reg_C] >> 8) & 255));
                        data_coder(buf_tx, (byte)(vars_main.flash_read_write_lenght[vars_main.number_Reg_C] & 255));

                        data_coder(buf_tx, (byte)((vars_main.flash_read_write_startreg[vars_main.number_run_stop_confiq] >> 8) & 255));
                        data_coder(buf_tx, (byte)(vars_main.flash_read_write_startreg[vars_main.number_run_stop_confiq] & 255));
                        data_coder(buf_tx, (byte)((vars_main.flash_read_write_lenght[vars_main.number_run_stop_confiq] >> 8) & 255));
                        data_coder(buf_tx, (byte)(vars_main.flash_read_write_lenght[vars_main.number_run_stop_confiq] & 255));
                        data_coder(buf_tx, (byte)((vars_main.flash_sector_crc[vars_main.number_run_stop_confiq] >> 8) & 255));
                        data_coder(buf_tx, (byte)(vars_main.flash_sector_crc[vars_main.number_run_stop_confiq] & 255));

                        data_coder(buf_tx, (byte)((vars_main.flash_read_write_startreg[vars_main.number_ports_config] >> 8) & 255));
                        data_coder(buf_tx, (byte)(vars_main.flash_read_write_startreg[vars_main.number_ports_config] & 255));
                        data_coder(buf_tx, (byte)((vars_main.flash_read_write_lenght[vars_main.number_ports_config] >> 8) & 255));
                        data_coder(buf_tx, (byte)(vars_main.flash_read_write_lenght[vars_main.number_ports_config] & 255));
                        data_coder(buf_tx, (byte)((vars_main.flash_sector_crc[vars_main.number_ports_config] >> 8) & 255));
                        data_coder(buf_tx, (byte)(vars_main.flash_sector_crc[vars_main.number_ports_config] & 255));

                        data_coder(buf_tx, (byte)((vars_main.flash_read_write_startreg[vars_main.number_cpu_confiq] >> 8) & 255));
                        data_coder(buf_tx, (byte)(vars_main.flash_read_write_startreg[vars_main.number_cpu_confiq] & 255));
                        data_coder(buf_tx, (byte)((vars_main.flash_read_write_lenght[vars_main.number_cpu_confiq] >> 8) & 255));
                        data_coder(buf_tx, (byte)(vars_main.flash_read_write_lenght[vars_main.number_cpu_confiq] & 255));
                        data_coder(buf_tx, (byte)((vars_main.flash_sector_crc[vars_main.number_cpu_confiq] >> 8) & 255));
                        data_coder(buf_tx, (byte)(vars_main.flash_sector_crc[vars_main.number_cpu_confiq] & 255));

                        data_coder(buf_tx, (byte)((vars_main.flash_read_write_startreg[vars_main.number_madul_confiq] >> 8) & 255));
                        data_coder(buf_tx, (byte)(vars_main.flash_read_write_startreg[vars_main.number_madul_confiq] & 255));
                        data_coder(buf_tx, (byte)((vars_main.flash_read_write_lenght[vars_main.number_madul_confiq] >> 8) & 255));
                        data_coder(buf_tx, (byte)(vars_main.flash_read_write_lenght[vars_main.number_madul_confiq] & 255));
                        data_coder(buf_tx, (byte)((vars_main.flash_sector_crc[vars_main.number_madul_confiq] >> 8) & 255));
                        data_coder(buf_tx, (byte)(vars_main.flash_sector_crc[vars_main.number_madul_confiq] & 255));

                        data_coder(buf_tx, (byte)((vars_main.flash_read_write_startreg[vars_main.number_pasword] >> 8) & 255));
                        data_coder(buf_tx, (byte)(vars_main.flash_read_write_startreg[vars_main.number_pasword] & 255));
                        data_coder(buf_tx, (byte)((vars_main.flash_read_write_lenght[vars_main.number_pasword] >> 8) & 255));
                        data_coder(buf_tx, (byte)(vars_main.flash_read_write_lenght[vars_main.number_pasword] & 255));
                        data_coder(buf_tx, (byte)((vars_main.flash_sector_crc[vars_main.number_pasword] >> 8) & 255));
                        data_coder(buf_tx, (byte)(vars_main.flash_sector_crc[vars_main.number_pasword] & 255));

                        data_coder(buf_tx, (byte)((vars_main.flash_read_write_startreg[vars_main.number_lader_buf] >> 8) & 255));
                        data_coder(buf_tx, (byte)(vars_main.flash_read_write_startreg[vars_main.number_lader_buf] & 255));
                        data_coder(buf_tx, (byte)((vars_main.flash_read_write_lenght[vars_main.number_lader_buf] >> 8) & 255));
                        data_coder(buf_tx, (byte)(vars_main.flash_read_write_lenght[vars_main.number_lader_buf] & 255));
                        data_coder(buf_tx, (byte)((vars_main.flash_sector_crc[vars_main.number_lader_buf] >> 8) & 255));
                        data_coder(buf_tx, (byte)(vars_main.flash_sector_crc[vars_main.number_lader_buf] & 255));

                        data_coder(buf_tx, (byte)((vars_main.flash_read_write_startreg[vars_main.number_element_comment] >> 8) & 255));
                        data_coder(buf_tx, (byte)(vars_main.flash_read_write_startreg[vars_main.number_element_comment] & 255));
                        data_coder(buf_tx, (byte)((vars_main.flash_read_write_lenght[vars_main.number_element_comment] >> 8) & 255));
                        data_coder(buf_tx, (byte)(vars_main.flash_read_write_lenght[vars_main.number_element_comment] & 255));
                        data_coder(buf_tx, (byte)((vars_main.flash_sector_crc[vars_main.number_element_comment] >> 8) & 255));
                        data_coder(buf_tx, (byte)(vars_main.flash_sector_crc[vars_main.number_element_comment] & 255));

                        index_for_tx++;
                        buf_tx[index_for_tx] = (byte)(69 - Random_tx_3 + Random_tx_3);
                        index_for_tx++;
                        buf_tx[index_for_tx] = (byte)(69 - Random_tx_2 + Random_tx_0);
                    }
                    else if (step_online == Strings.GetString(16064))
                    {
                        index_for_tx++;
                        buf_tx[index_for_tx] = (byte)plc_adres;
                        index_for_tx++;
                        for (int i = 0; i < 5; i++)
                        {
                            buf_tx[index_for_tx] = 255;
                            index_for_tx++;
                        }
                        Random random = new Random();
                        for (int i = 0; i < Random_tx_0; i++)
                        {
                            buf_tx[index_for_tx] = (byte)random.Next(255);
                            index_for_tx++;
                        }
                        // Base 66, with no payload between the marker and the trailer.
                        buf_tx[index_for_tx] = (byte)(66 + Random_tx_1 + Random_tx_0);
                        index_for_tx++;
                        buf_tx[index_for_tx] = (byte)(66 - Random_tx_3 + Random_tx_3);
                        index_for_tx++;
                        buf_tx[index_for_tx] = (byte)(66 - Random_tx_2 + Random_tx_0);
                    }
                    else if (step_online == Strings.GetString(13432))
                    {
                        index_for_tx++;
                        buf_tx[index_for_tx] = (byte)plc_adres;
                        index_for_tx++;
                        for (int i = 0; i < 5; i++)
                        {
                            buf_tx[index_for_tx] = 255;
                            index_for_tx++;
                        }
                        Random random = new Random();
                        for (int i = 0; i < Random_tx_0; i++)
                        {
                            buf_tx[index_for_tx] = (byte)random.Next(255);
                            index_for_tx++;
                        }
                        // Write frames that carry data use base 68.
                        buf_tx[index_for_tx] = (byte)(68 + Random_tx_1 + Random_tx_0);
                        data_coder(buf_tx, 4);//команда
                        // start_adres is fixed at 0, so the sector CRC is always sent before the
                        // data in this frame.
                        int start_adres = 0;
                        int total_byte_write = vars_main.flash_read_write_lenght[vars_main.number_run_stop_confiq];
                        data_coder(buf_tx, (byte)((start_adres >> 8) & 255));
                        data_coder(buf_tx, (byte)(start_adres & 255));
                        data_coder(buf_tx, (byte)((total_byte_write >> 8) & 255));
                        data_coder(buf_tx, (byte)(total_byte_write & 255));
                        if (start_adres == 0)
                        {
                            data_coder(buf_tx, (byte)((vars_main.flash_sector_crc[vars_main.number_run_stop_confiq] >> 8) & 255));
                            data_coder(buf_tx, (byte)(vars_main.flash_sector_crc[vars_main.number_run_stop_confiq] & 255));
                        }
                        // The count of bytes sent equals the area length, so
                        // run_stop_confiq_byte_send must hold at least that many.
                        for (int i = 0; i < vars_main.flash_read_write_lenght[vars_main.number_run_stop_confiq]; i++)
                        {
                            data_coder(buf_tx, vars_main.run_stop_confiq_byte_send[i]);
                        }
                        index_for_tx++;
                        buf_tx[index_for_tx] = (byte)(68 - Random_tx_3 + Random_tx_3);
                        index_for_tx++;
                        buf_tx[index_for_tx] = (byte)(68 - Random_tx_2 + Random_tx_0);
                    }
                    else if (step_online == Strings.GetString(13560))
                    {
                        index_for_tx++;
                        buf_tx[index_for_tx] = (byte)plc_adres;
                        index_for_tx++;
                        for (int i = 0; i < 5; i++)
                        {
                            buf_tx[index_for_tx] = 255;
                            index_for_tx++;
                        }
                        Random random = new Random();
                        for (int i = 0; i < Random_tx_0; i++)
                        {
                            buf_tx[index_for_tx] = (byte)random.Next(255);
                            index_for_tx++;
                        }
                        buf_tx[index_for_tx] = (byte)(68 + Random_tx_1 + Random_tx_0);
                        data_coder(buf_tx, 5);//команда
                        int start_adres = 0;
                        int total_byte_write = vars_main.flash_read_write_lenght[vars_main.number_ports_config];
                        data_coder(buf_tx, (byte)((start_adres >> 8) & 255));
                        data_coder(buf_tx, (byte)(start_adres & 255));
                        data_coder(buf_tx, (byte)((total_byte_write >> 8) & 255));
                        data_coder(buf_tx, (byte)(total_byte_write & 255));
                        if (start_adres == 0)
                        {
                            data_coder(buf_tx, (byte)((vars_main.flash_sector_crc[vars_main.number_ports_config] >> 8) & 255));
                            data_coder(buf_tx, (byte)(vars_main.flash_sector_crc[vars_main.number_ports_config] & 255));
                        }
                        for (int i = 0; i < vars_main.flash_read_write_lenght[vars_main.number_ports_config]; i++)
                        {
                            data_coder(buf_tx, vars_main.port_confiq_byte_send[i]);
                        }
                        index_for_tx++;
                        buf_tx[index_for_tx] = (byte)(68 - Random_tx_3 + Random_tx_3);
                        index_for_tx++;
                        buf_tx[index_for_tx] = (byte)(68 - Random_tx_2 + Random_tx_0);
                    }
                    else if (step_online == Strings.GetString(13676))
                    {
                        index_for_tx++;
                        buf_tx[index_for_tx] = (byte)plc_adres;
                        index_for_tx++;
                        for (int i = 0; i < 5; i++)
                        {
                            buf_tx[index_for_tx] = 255;
                            index_for_tx++;
                        }
                        Random random = new Random();
                        for (int i = 0; i < Random_tx_0; i++)
                        {
                            buf_tx[index_for_tx] = (byte)random.Next(255);
                            index_for_tx++;
                        }
                        buf_tx[index_for_tx] = (byte)(68 + Random_tx_1 + Random_tx_0);
                        data_coder(buf_tx, 6);//команда
                        // The chunk starts at download_cpu_confiq_byte_send_index and holds at
                        // most 200 bytes. The _h field records where it ends and the index itself
                        // is not moved here. Length 450 and start 200 send 200 bytes and set _h to
                        // 400.
                        int start_index = download_cpu_confiq_byte_send_index;
                        int end_index = vars_main.flash_read_write_lenght[vars_main.number_cpu_confiq];
                        if (end_index - start_index > 200)
                            end_index = start_index + 200;
                        int total_byte_write = end_index - start_index;
                        download_cpu_confiq_byte_send_index_h = total_byte_write + start_index;
                        data_coder(buf_tx, (byte)((start_index >> 8) & 255));
                        data_coder(buf_tx, (byte)(start_index & 255));
                        data_coder(buf_tx, (byte)((total_byte_write >> 8) & 255));
                        data_coder(buf_tx, (byte)(total_byte_write & 255));
                        // Only the first chunk carries the sector CRC. Later chunks go straight to
                        // data.
                        if (start_index == 0)
                        {
                            data_coder(buf_tx, (byte)((vars_main.flash_sector_crc[vars_main.number_cpu_confiq] >> 8) & 255));
                            data_coder(buf_tx, (byte)(vars_main.flash_sector_crc[vars_main.number_cpu_confiq] & 255));
                        }
                        for (int i = start_index; i < end_index; i++)
                        {
                            data_coder(buf_tx, vars_main.cpu_confiq_byte_send[i]);
                        }
                        index_for_tx++;
                        buf_tx[index_for_tx] = (byte)(68 - Random_tx_3 + Random_tx_3);
                        index_for_tx++;
                        buf_tx[index_for_tx] = (byte)(68 - Random_tx_2 + Random_tx_0);
                    }
                    else if (step_online == Strings.GetString(13784))
                    {
                        index_for_tx++;
                        buf_tx[index_for_tx] = (byte)plc_adres;
                        index_for_tx++;
                        for (int i = 0; i < 5; i++)
                        {
                            buf_tx[index_for_tx] = 255;
                            index_for_tx++;
                        }
                        Random random = new Random();
                        for (int i = 0; i < Random_tx_0; i++)
                        {
                            buf_tx[index_for_tx] = (byte)random.Next(255);
                            index_for_tx++;
                        }
                        buf_tx[index_for_tx] = (byte)(68 + Random_tx_1 + Random_tx_0);
                        data_coder(buf_tx, 7);//команда
                        int start_index = download_madul_confiq_byte_send_index;
                        int end_index = vars_main.flash_read_write_lenght[vars_main.number_madul_confiq];
                        if (end_index - start_index > 200)
                            end_index = start_index + 200;
                        int total_byte_write = end_index - start_index;
                        download_madul_confiq_byte_send_index_h = total_byte_write + start_index;
                        data_coder(buf_tx, (byte)((start_index >> 8) & 255));
                        data_coder(buf_tx, (byte)(start_index & 255));
                        data_coder(buf_tx, (byte)((total_byte_write >> 8) & 255));
                        data_coder(buf_tx, (byte)(total_byte_write & 255));
                        if (start_index == 0)
                        {
                            data_coder(buf_tx, (byte)((vars_main.flash_sector_crc[vars_main.number_madul_confiq] >> 8) & 255));
                            data_coder(buf_tx, (byte)(vars_main.flash_sector_crc[vars_main.number_madul_confiq] & 255));
                        }
                        for (int i = start_index; i < end_index; i++)
                        {
                            data_coder(buf_tx, vars_main.madul_confiq_byte_send[i]);
                        }
                        index_for_tx++;
                        buf_tx[index_for_tx] = (byte)(68 - Random_tx_3 + Random_tx_3);
                        index_for_tx++;
                        buf_tx[index_for_tx] = (byte)(68 - Random_tx_2 + Random_tx_0);
                    }
                    else if (step_online == Strings.GetString(14004))
                    {
                        index_for_tx++;
                        buf_tx[index_for_tx] = (byte)plc_adres;
                        index_for_tx++;
                        for (int i = 0; i < 5; i++)
                        {
                            buf_tx[index_for_tx] = 255;
                            index_for_tx++;
                        }
                        Random random = new Random();
                        for (int i = 0; i < Random_tx_0; i++)
                        {
                            buf_tx[index_for_tx] = (byte)random.Next(255);
                            index_for_tx++;
                        }
                        buf_tx[index_for_tx] = (byte)(68 + Random_tx_1 + Random_tx_0);
                        data_coder(buf_tx, 9);//команда
                        int start_index = download_ladder_byte_send_index;
                        int end_index = vars_main.flash_read_write_lenght[vars_main.number_lader_buf];
                        if (end_index - start_index > 200)
                            end_index = start_index + 200;
                        int total_byte_write = end_index - start_index;
                        download_ladder_byte_send_index_h = start_index + total_byte_write;
                        data_coder(buf_tx, (byte)((start_index >> 8) & 255));
                        data_coder(buf_tx, (byte)(start_index & 255));
                        data_coder(buf_tx, (byte)((total_byte_write >> 8) & 255));
                        data_coder(buf_tx, (byte)(total_byte_write & 255));
                        if (start_index == 0)
                        {
                            data_coder(buf_tx, (byte)((vars_main.flash_sector_crc[vars_main.number_lader_buf] >> 8) & 255));
                            data_coder(buf_tx, (byte)(vars_main.flash_sector_crc[vars_main.number_lader_buf] & 255));
                        }
                        for (int i = start_index; i < end_index; i++)
                        {
                            data_coder(buf_tx, vars_main.buf_byte_send[i]);
                        }
                        index_for_tx++;
                        buf_tx[index_for_tx] = (byte)(68 - Random_tx_3 + Random_tx_3);
                        index_for_tx++;
                        buf_tx[index_for_tx] = (byte)(68 - Random_tx_2 + Random_tx_0);
                    }
                    else if (step_online == Strings.GetString(14098))
                    {
                        index_for_tx++;
                        buf_tx[index_for_tx] = (byte)plc_adres;
                        index_for_tx++;
                        for (int i = 0; i < 5; i++)
                        {
                            buf_tx[index_for_tx] = 255;
                            index_for_tx++;
                        }
                        Random random = new Random();
                        for (int i = 0; i < Random_tx_0; i++)
                        {
                            buf_tx[index_for_tx] = (byte)random.Next(255);
                            index_for_tx++;
                        }
                        buf_tx[index_for_tx] = (byte)(68 + Random_tx_1 + Random_tx_0);
                        data_coder(buf_tx, 10);//команда
                        int start_index = download_element_comment_byte_send_index;
                        int end_index = vars_main.flash_read_write_lenght[vars_main.number_element_comment];
                        if (end_index - start_index > 200)
                            end_index = start_index + 200;
                        int total_byte_write = end_index - start_index;
                        download_element_comment_byte_send_index_h = start_index + total_byte_write;
                        data_coder(buf_tx, (byte)((start_index >> 8) & 255));
                        data_coder(buf_tx, (byte)(start_index & 255));
                        data_coder(buf_tx, (byte)((total_byte_write >> 8) & 255));
                        data_coder(buf_tx, (byte)(total_byte_write & 255));
                        if (start_index == 0)
                        {
                            data_coder(buf_tx, (byte)((vars_main.flash_sector_crc[vars_main.number_element_comment] >> 8) & 255));
                            data_coder(buf_tx, (byte)(vars_main.flash_sector_crc[vars_main.number_element_comment] & 255));
                            // The first comment chunk sets the wait value to 500. Later chunks
                            // leave it as it is.
                            sleep_for_wait_eras_flash_comment_sector = 500;
                        }
                        for (int i = start_index; i < end_index; i++)
                        {
                            data_coder(buf_tx, vars_main.element_comment_byte_send[i]);
                        }
                        index_for_tx++;
                        buf_tx[index_for_tx] = (byte)(68 - Random_tx_3 + Random_tx_3);
                        index_for_tx++;
                        buf_tx[index_for_tx] = (byte)(68 - Random_tx_2 + Random_tx_0);
                    }
                    else if (step_online == Strings.GetString(13902))
                    {
                        index_for_tx++;
                        buf_tx[index_for_tx] = (byte)plc_adres;
                        index_for_tx++;
                        for (int i = 0; i < 5; i++)
                        {
                            buf_tx[index_for_tx] = 255;
                            index_for_tx++;
                        }
                        Random random = new Random();
                        for (int i = 0; i < Random_tx_0; i++)
                        {
                            buf_tx[index_for_tx] = (byte)random.Next(255);
                            index_for_tx++;
                        }
                        buf_tx[index_for_tx] = (byte)(68 + Random_tx_1 + Random_tx_0);
                        data_coder(buf_tx, 8);//команда
                        int start_adres = 0;
                        int total_byte_write = vars_main.flash_read_write_lenght[vars_main.number_pasword];
                        data_coder(buf_tx, (byte)((start_adres >> 8) & 255));
                        data_coder(buf_tx, (byte)(start_adres & 255));
                        data_coder(buf_tx, (byte)((total_byte_write >> 8) & 255));
                        data_coder(buf_tx, (byte)(total_byte_write & 255));
                        if (start_adres == 0)
                        {
                            data_coder(buf_tx, (byte)((vars_main.flash_sector_crc[vars_main.number_pasword] >> 8) & 255));
                            data_coder(buf_tx, (byte)(vars_main.flash_sector_crc[vars_main.number_pasword] & 255));
                        }
                        for (int i = 0; i < vars_main.flash_read_write_lenght[vars_main.number_pasword]; i++)
                        {
                            data_coder(buf_tx, vars_main.pasword_byte_send[i]);
                        }
                        // One protection byte follows the password bytes, after the length that
                        // was announced.
                        data_coder(buf_tx, vars_main.download_protecton);
                        index_for_tx++;
                        buf_tx[index_for_tx] = (byte)(68 - Random_tx_3 + Random_tx_3);
                        index_for_tx++;
                        buf_tx[index_for_tx] = (byte)(68 - Random_tx_2 + Random_tx_0);
                    }
                    else if (step_online == Strings.GetString(12972))
                    {
                        index_for_tx++;
                        buf_tx[index_for_tx] = (byte)plc_adres;
                        index_for_tx++;
                        for (int i = 0; i < 5; i++)
                        {
                            buf_tx[index_for_tx] = 255;
                            index_for_tx++;
                        }
                        Random random = new Random();
                        for (int i = 0; i < Random_tx_0; i++)
                        {
                            buf_tx[index_for_tx] = (byte)random.Next(255);
                            index_for_tx++;
                        }
                        buf_tx[index_for_tx] = (byte)(68 + Random_tx_1 + Random_tx_0);
                        data_coder(buf_tx, 1);//команда
                        int start_adres = 0;
                        // The count is doubled like the request for command 1. A length of 20
                        // sends 40 bytes of flash_read_write_startreg_byte_send.
                        int total_byte_write = vars_main.flash_read_write_lenght[vars_main.number_flash_read_write_startreg] * 2;
                        data_coder(buf_tx, (byte)((start_adres >> 8) & 255));
                        data_coder(buf_tx, (byte)(start_adres & 255));
                        data_coder(buf_tx, (byte)((total_byte_write >> 8) & 255));
                        data_coder(buf_tx, (byte)(total_byte_write & 255));
                        if (start_adres == 0)
                        {
                            data_coder(buf_tx, (byte)((vars_main.flash_sector_crc[vars_main.number_flash_read_write_startreg] >> 8) & 255));
                            data_coder(buf_tx, (byte)(vars_main.flash_sector_crc[vars_main.number_flash_read_write_startreg] & 255));
                        }
                        for (int i = 0; i < vars_main.flash_read_write_lenght[vars_main.number_flash_read_write_startreg] * 2; i++)
                        {
                            data_coder(buf_tx, vars_main.flash_read_write_startreg_byte_send[i]);
                        }
                        index_for_tx++;
                        buf_tx[index_for_tx] = (byte)(68 - Random_tx_3 + Random_tx_3);
                        index_for_tx++;
                        buf_tx[index_for_tx] = (byte)(68 - Random_tx_2 + Random_tx_0);
                    }
                    else if (step_online == Strings.GetString(13140))
                    {
                        index_for_tx++;
                        buf_tx[index_for_tx] = (byte)plc_adres;
                        index_for_tx++;
                        for (int i = 0; i < 5; i++)
                        {
                            buf_tx[index_for_tx] = 255;
                            index_for_tx++;
                        }
                        Random random = new Random();
                        for (int i = 0; i < Random_tx_0; i++)
                        {
                            buf_tx[index_for_tx] = (byte)random.Next(255);
                            index_for_tx++;
                        }
                        buf_tx[index_for_tx] = (byte)(68 + Random_tx_1 + Random_tx_0);
                        data_coder(buf_tx, 2);//команда
                        int start_adres = 0;
                        int total_byte_write = vars_main.flash_read_write_lenght[vars_main.number_flash_read_write_lenght] * 2;
                        data_coder(buf_tx, (byte)((start_adres >> 8) & 255));
                        data_coder(buf_tx, (byte)(start_adres & 255));
                        data_coder(buf_tx, (byte)((total_byte_write >> 8) & 255));
                        data_coder(buf_tx, (byte)(total_byte_write & 255));
                        if (start_adres == 0)
                        {
                            data_coder(buf_tx, (byte)((vars_main.flash_sector_crc[vars_main.number_flash_read_write_lenght] >> 8) & 255));
                            data_coder(buf_tx, (byte)(vars_main.flash_sector_crc[vars_main.number_flash_read_write_lenght] & 255));
                        }
                        for (int i = 0; i < vars_main.flash_read_write_lenght[vars_main.number_flash_read_write_lenght] * 2; i++)
                        {
                            data_coder(buf_tx, vars_main.flash_read_write_lenght_byte_send[i]);
                        }
                        index_for_tx++;
                        buf_tx[index_for_tx] = (byte)(68 - Random_tx_3 + Random_tx_3);
                        index_for_tx++;
                        buf_tx[index_for_tx] = (byte)(68 - Random_tx_2 + Random_tx_0);
                    }
                    else if (step_online == Strings.GetString(13300))
                    {
                        index_for_tx++;
                        buf_tx[index_for_tx] = (byte)plc_adres;
                        index_for_tx++;
                        for (int i = 0; i < 5; i++)
                        {
                            buf_tx[index_for_tx] = 255;
                            index_for_tx++;
                        }
                        Random random = new Random();
                        for (int i = 0; i < Random_tx_0; i++)
                        {
                            buf_tx[index_for_tx] = (byte)random.Next(255);
                            index_for_tx++;
                        }
                        buf_tx[index_for_tx] = (byte)(68 + Random_tx_1 + Random_tx_0);
                        data_coder(buf_tx, 3);//команда
                        int start_adres = 0;
                        int total_byte_write = vars_main.flash_read_write_lenght[vars_main.number_flash_sector_crc] * 2;
                        data_coder(buf_tx, (byte)((start_adres >> 8) & 255));
                        data_coder(buf_tx, (byte)(start_adres & 255));
                        data_coder(buf_tx, (byte)((total_byte_write >> 8) & 255));
                        data_coder(buf_tx, (byte)(total_byte_write & 255));
                        // Unlike the other writes that start at 0, no sector CRC comes before this
                        // data.
                        for (int i = 0; i < vars_main.flash_read_write_lenght[vars_main.number_flash_sector_crc] * 2; i++)
                        {
                            data_coder(buf_tx, vars_main.flash_sector_crc_byte_send[i]);
                        }
                        // This write sets the wait value to 40.
                        sleep_for_wait_eras_flash_comment_sector = 40;
                        index_for_tx++;
                        buf_tx[index_for_tx] = (byte)(68 - Random_tx_3 + Random_tx_3);
                        index_for_tx++;
                        buf_tx[index_for_tx] = (byte)(68 - Random_tx_2 + Random_tx_0);
                    }
                }
            }

            // This step value closes the window, and no frame is sent.
            if (step_online == Strings.GetString(9950))
            {
                closing_win = true;
                return;
            }

            // The CRC is computed before its own two bytes are added. They are stored low byte
            // first at index_for_tx + 1, then high byte at + 2.
            int crc = ModRTU_CRC(buf_tx, index_for_tx);
            index_for_tx++;
            buf_tx[index_for_tx] = (byte)(crc & 255);
            index_for_tx++;
            buf_tx[index_for_tx] = (byte)((crc >> 8) & 255);

            // Sends only when the dialog timer is off, serial is the selected type, the port is
            // open and the window is not closing.
            if (!dispatcherTimer_show_dialog.IsEnabled
                && start_communaction.type_communaction == Strings.GetString(540)
                && serialPort1.IsOpen
                && !closing_win)
            {
                send = true;
                // The receive counter is cleared before writing, so counting the reply starts at
                // zero.
                recive_total = 0;
                // Offset 1 and count index_for_tx send bytes 1..index_for_tx, which is the whole
                // frame with its CRC but without byte 0. The 69-byte handshake plus CRC goes out
                // as 71 bytes.
                serialPort1.Write(buf_tx, 1, index_for_tx);
                // Stored in DateTime ticks of 100 ns, measured from just after the write.
                time_out_resend = DateTime.Now.Ticks;
                // Returning here keeps the serial and WiFi paths from both sending the same frame.
                return;
            }

            if (!dispatcherTimer_show_dialog.IsEnabled
                && start_communaction.type_communaction == Strings.GetString(700)
                && wifi_conection.ConnectionStatus == SimpleWifi.WifiStatus.Connected
                && !closing_win)
            {
                send = true;
                // Byte 0 carries the count of bytes after it. The cast keeps only the low 8 bits,
                // so a 300-byte frame would give 44.
                buf_tx[0] = (byte)index_for_tx;
                Send(buf_tx);
                time_out_resend = DateTime.Now.Ticks;
            }
        }
        #endregion
    }
}
