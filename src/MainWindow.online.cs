/*
 * Runs the PLC link as a request/reply cycle: send_creat_byte builds one frame for the current
 * step_online into buf_tx and sends it over serial or Ethernet, and recive_byte decodes the reply,
 * stores what it carries, moves step_online on and calls send_creat_byte again. Multi-part jobs
 * (sector reads, config writes, online edit) advance per-step counters only after the PLC accepts
 * a part, and a refused reply sends both steps back to idle. When idle, the first write_list item
 * goes out, or else the registers of data_shared_program.list_sort are polled. The helpers at the
 * end map register names such as M10 or WX0 onto one flat address space across the vars_main
 * memory arrays.
 */
using System;
using System.Collections.Generic;
using Strings = ResourceStrings.ResourceStrings;

namespace Privitia
{
    // MainWindow's own online link. A frame is laid out as the download engine lays it out (download.cs):
    // [adres][255 x5][Random_tx_0 random bytes][code + Random_tx_1 + Random_tx_0], the data coded (data_coder),
    // [code][code - Random_tx_2 + Random_tx_0], CRC. Codes as there: 66 stop, 68 write, 70 read (+ command number).
    // step_online is the job on the wire, step_online_2 the job asked by the menus; both 568 = idle: the poll.
    public partial class MainWindow
    {
        /// <summary>
        /// Set by send_creat_byte when an idle frame carries a write-list value instead of a poll;
        /// recive_byte reads it to know whether the reply holds poll data or only an
        /// acknowledgement, so it must not change between a send and its reply.
        /// </summary>
        static bool online_write_register = false;

        /// <summary>
        /// Resolved from the resource table on each access; every idle test is a string comparison
        /// against this text.
        /// </summary>
        static string step_idle => Strings.GetString(568);

        /// <summary>
        /// Builds one request frame from index 1 of buf_tx, appends the CRC and sends it;
        /// recive_byte calls it again after each reply, so only one request is on the link at a
        /// time.
        /// </summary>
        public void send_creat_byte()
        {
            // a job asked by a menu starts when the link is idle
            if (step_online == step_idle && step_online_2 != step_idle)
            {
                // step_online_2 keeps the job's name; while the job runs step_online is not idle,
                // so this check cannot restart it, and recive_byte sets both to idle when the job
                // ends or is refused.
                step_online = step_online_2;
                // The read and write jobs are renamed to the first step of their chain, and the
                // counters their 200-byte parts advance are set to zero.
                if (step_online == Strings.GetString(64244))
                {
                    step_online = Strings.GetString(13044); // read as the upload reads: tables, ports, CPU and module config
                    // A zero index also makes online_read_part clear the config lists on the first
                    // part's reply.
                    index_write_6 = 0;
                    index_write_7 = 0;
                }
                else if (step_online == Strings.GetString(1708))
                {
                    step_online = Strings.GetString(13432); // write as the download writes: run/stop, ports, configs, tables
                    download_cpu_confiq_byte_send_index = 0;
                    download_madul_confiq_byte_send_index = 0;
                }
                else if (step_online == Strings.GetString(57930))
                {
                    index_write_online_edit = 0;
                    // The range is inclusive: start 100 and end 499 give 400 bytes, sent as two
                    // frames of 200.
                    total_index_online_edit = end_buf_online_edit - start_buf_online_edit + 1;
                }
            }

            // online_head's first increment moves past byte 0, which the Ethernet path later fills
            // with the frame length.
            index_for_tx = 0;
            string step = step_online;

            if (step == store.Actived)
            {
                // a serial module: firmware version and serial number
                online_head(70);
                data_coder(buf_tx, 16); // command number: a guess
                // The module index goes as one byte; recive_byte moves it on after each reply
                // until every module in hardware.list_maduls has answered.
                data_coder(buf_tx, (byte)read_serial_madul_index);
                online_end(70);
            }
            else if (step == store.Action_1)
            {
                // the PLC information
                online_head(70);
                data_coder(buf_tx, 15); // command number: a guess
                online_end(70);
            }
            else if (is_step(13044))
            {
                // The start-register, length and CRC sectors are sized in 16-bit words, hence the
                // doubling: 30 words ask for 60 bytes. The total is kept because recive_byte
                // decodes total / 2 words from the reply.
                total_byte_write_1 = vars_main.flash_read_write_lenght[vars_main.number_flash_read_write_startreg] * 2;
                online_read(1, 0, total_byte_write_1);
            }
            else if (is_step(13208))
            {
                total_byte_write_2 = vars_main.flash_read_write_lenght[vars_main.number_flash_read_write_lenght] * 2;
                online_read(2, 0, total_byte_write_2);
            }
            else if (is_step(13354))
            {
                total_byte_write_3 = vars_main.flash_read_write_lenght[vars_main.number_flash_sector_crc] * 2;
                online_read(3, 0, total_byte_write_3);
            }
            else if (is_step(13484))
            {
                // Run/stop and port lengths already count bytes, so they are not doubled.
                total_byte_write_4 = vars_main.flash_read_write_lenght[vars_main.number_run_stop_confiq];
                online_read(4, 0, total_byte_write_4);
            }
            else if (is_step(13606))
            {
                total_byte_write_5 = vars_main.flash_read_write_lenght[vars_main.number_ports_config];
                online_read(5, 0, total_byte_write_5);
            }
            else if (is_step(13718))
            {
                // The CPU config is read in parts of at most 200 bytes from index_write_6; a
                // 450-byte sector goes as 200, 200 and 50 at offsets 0, 200 and 400.
                total_byte_write_6 = Math.Min(200, vars_main.flash_read_write_lenght[vars_main.number_cpu_confiq] - index_write_6);
                online_read(6, index_write_6, total_byte_write_6);
            }
            else if (is_step(13830))
            {
                // Same slicing as the CPU config, with index_write_7 tracking the module config.
                total_byte_write_7 = Math.Min(200, vars_main.flash_read_write_lenght[vars_main.number_madul_confiq] - index_write_7);
                online_read(7, index_write_7, total_byte_write_7);
            }
            else if (is_step(13432))
            {
                // Writes follow the order run/stop, ports, CPU config, module config, start
                // registers, lengths, sector CRCs; recive_byte moves to the next only after an
                // accepted reply.
                online_write(4, 0, vars_main.flash_read_write_lenght[vars_main.number_run_stop_confiq], vars_main.number_run_stop_confiq, vars_main.run_stop_confiq_byte_send);
            }
            else if (is_step(13560))
            {
                online_write(5, 0, vars_main.flash_read_write_lenght[vars_main.number_ports_config], vars_main.number_ports_config, vars_main.port_confiq_byte_send);
            }
            else if (is_step(13676))
            {
                int total = Math.Min(200, vars_main.flash_read_write_lenght[vars_main.number_cpu_confiq] - download_cpu_confiq_byte_send_index);
                // The part's end is parked in the _h field and copied into the index only when the
                // PLC accepts the part, so a refused part does not move the index.
                download_cpu_confiq_byte_send_index_h = download_cpu_confiq_byte_send_index + total;
                online_write(6, download_cpu_confiq_byte_send_index, total, vars_main.number_cpu_confiq, vars_main.cpu_confiq_byte_send);
            }
            else if (is_step(13784))
            {
                int total = Math.Min(200, vars_main.flash_read_write_lenght[vars_main.number_madul_confiq] - download_madul_confiq_byte_send_index);
                download_madul_confiq_byte_send_index_h = download_madul_confiq_byte_send_index + total;
                online_write(7, download_madul_confiq_byte_send_index, total, vars_main.number_madul_confiq, vars_main.madul_confiq_byte_send);
            }
            else if (is_step(12972))
            {
                // Start-register and length tables are word-sized, so their byte counts are
                // doubled as in the reads.
                online_write(1, 0, vars_main.flash_read_write_lenght[vars_main.number_flash_read_write_startreg] * 2, vars_main.number_flash_read_write_startreg, vars_main.flash_read_write_startreg_byte_send);
            }
            else if (is_step(13140))
            {
                online_write(2, 0, vars_main.flash_read_write_lenght[vars_main.number_flash_read_write_lenght] * 2, vars_main.number_flash_read_write_lenght, vars_main.flash_read_write_lenght_byte_send);
            }
            else if (is_step(13300))
            {
                for (int i = 0; i < vars_main.max_flash_sector_crc; i++)
                {
                    // Each CRC is split high byte first, so 0x1A2B goes as 0x1A then 0x2B.
                    vars_main.flash_sector_crc_byte_send[i * 2] = (byte)(vars_main.flash_sector_crc[i] >> 8);
                    vars_main.flash_sector_crc_byte_send[i * 2 + 1] = (byte)vars_main.flash_sector_crc[i];
                }
                // crc_sector -1 keeps online_write from putting a CRC word in front of the CRC
                // table itself.
                online_write(3, 0, vars_main.flash_read_write_lenght[vars_main.number_flash_sector_crc] * 2, -1, vars_main.flash_sector_crc_byte_send);
            }
            else if (is_step(57930))
            {
                // online edit: the old bytes start_lader..end_lader of the PLC's ladder give way to the new ones, 200 a frame
                online_head(68);
                data_coder(buf_tx, 11); // command number: a guess
                // Fields, each a 16-bit word high byte first: first old ladder byte, number of old
                // bytes, new program length, offset of this part, bytes in this part.
                online_word(start_lader_clean_online_edit);
                online_word(end_lader_clean_online_edit - start_lader_clean_online_edit + 1);
                online_word(vars_main.flash_read_write_lenght[vars_main.number_online_edit]);
                online_word(index_write_online_edit);
                // Same 200-byte slicing as the config writes; recive_byte adds the same amount to
                // index_write_online_edit after acceptance.
                int total = Math.Min(200, total_index_online_edit - index_write_online_edit);
                online_word(total);
                for (int i = 0; i < total; i++)
                {
                    // The bytes are taken from online_edit_prog shifted by start_buf_online_edit,
                    // so the part at offset 200 begins at start_buf_online_edit + 200.
                    data_coder(buf_tx, vars_main.online_edit_prog[start_buf_online_edit + index_write_online_edit + i]);
                }
                online_end(68);
            }
            else if (is_step(65582))
            {
                online_head(67); // run: the code between 66 (stop) and 68 (write), a guess
                online_end(67);
            }
            else if (step == "Communication To PLC")
            {
                // These steps are matched as literal text, not resource ids, so the asking code
                // must set step_online_2 to exactly this string.
                online_head(66); // stop, as the download's "Stop PLC before download"
                online_end(66);
            }
            else if (step == "Step Reset")
            {
                online_head(68);
                data_coder(buf_tx, 13); // command number: a guess; the data is reset_page's number (vars_main.reset_defualt)
                data_coder(buf_tx, (byte)number_reset);
                online_end(68);
            }
            else if (step == "Step set RTC")
            {
                // The time is this PC's local clock; DayOfWeek goes as .NET numbers it, Sunday 0
                // to Saturday 6, and the year as its offset from 2000, so 2024 is sent as 24.
                DateTime now = DateTime.Now;
                online_head(68);
                data_coder(buf_tx, 14); // command number: a guess
                data_coder(buf_tx, (byte)now.Second);
                data_coder(buf_tx, (byte)now.Minute);
                data_coder(buf_tx, (byte)now.Hour);
                data_coder(buf_tx, (byte)now.DayOfWeek);
                data_coder(buf_tx, (byte)now.Day);
                data_coder(buf_tx, (byte)now.Month);
                data_coder(buf_tx, (byte)(now.Year - 2000));
                online_end(68);
            }
            else if (step == "Password_change")
            {
                online_head(68);
                data_coder(buf_tx, 17); // command number: a guess (8 is the download's password sector); old and new password
                // Old and new passwords are each max_pasword bytes, then the protection flag;
                // recive_byte copies the new values into vars_main.pasword only when the PLC
                // accepts.
                for (int i = 0; i < vars_main.max_pasword; i++)
                {
                    data_coder(buf_tx, vars_main.old_password_changepas[i]);
                }
                for (int i = 0; i < vars_main.max_pasword; i++)
                {
                    data_coder(buf_tx, vars_main.new_password_changepas[i]);
                }
                data_coder(buf_tx, vars_main.download_protecton_password_changepas);
                online_end(68);
            }
            else
            {
                // The write list has priority: while it holds items, each idle frame carries its
                // first item and no poll is made.
                online_write_register = write_list.Count > 0;
                if (online_write_register)
                {
                    // idle: a value of the write list (ladder context menu, status pages, set value) into the PLC
                    memory_and_value item = write_list[0];
                    Memory mem = item.MemoryBuffer;
                    // Tag wins over memory_ as the address, and when the item has no reg_mb its
                    // kind is derived from that address.
                    string adres = mem.Tag;
                    if (adres == null)
                        adres = mem.memory_;
                    string reg_mb = item.reg_mb;
                    if (reg_mb == null)
                        reg_mb = Memory_alluction.get_reg_mb(adres);
                    int number, index, count;
                    // A reg_mb equal to string 50610 asks online_register for the bit form of T
                    // and C names. The data sent is read back from the vars_main arrays by
                    // online_get, so it is whatever those arrays hold after Set_value.
                    if (!Memory_alluction.Set_value(mem, item.value, reg_mb, -1)
                        || !online_register(adres, reg_mb == Strings.GetString(50610), out number, out index, out count))
                    {
                        // An item that cannot be set or located is dropped and the method starts
                        // over; each pass removes one item, so the recursion stops once the list
                        // is empty and the poll goes out.
                        write_list.RemoveAt(0);
                        send_creat_byte();
                        return;
                    }
                    online_head(68);
                    data_coder(buf_tx, 12); // command number: a guess
                    // A 16-bit flat address, then the count as one byte; a WX name sends 16
                    // values.
                    online_word(online_adres(number, index));
                    data_coder(buf_tx, (byte)count);
                    for (int i = 0; i < count; i++)
                    {
                        int value = online_get(number, index + i);
                        // Each value goes high byte first in its memory's element size: a short
                        // 0x0102 as 01 02, a float as its four raw bits bytes.
                        for (int b = online_size(number) - 1; b >= 0; b--)
                        {
                            data_coder(buf_tx, (byte)(value >> (8 * b)));
                        }
                    }
                    online_end(68);
                }
                else
                {
                    // idle: poll the state of the PLC and the registers shown (ladder view, status page)
                    List<string> list_sort = data_shared_program.list_sort;
                    // Counts the reply bytes the poll asks for, so that the reply's register data
                    // stays within 200 bytes.
                    int reply = 0;
                    total_reg_send = 0;
                    for (int i = 0; i < list_sort.Count; i++)
                    {
                        // T and C: the bit and the value
                        int number_bit = -1;
                        // Each name is tried as bit, then as value; number_bit skips the second
                        // try when both land in the same memory, which happens for every prefix
                        // except T and C.
                        for (int bit = 1; bit >= 0; bit--)
                        {
                            int number, index, count;
                            if (!online_register(list_sort[i], bit == 1, out number, out index, out count) || number == number_bit)
                            {
                                continue;
                            }
                            number_bit = number;
                            // A group that does not fit is skipped rather than ending the loop, so
                            // later smaller ones can still join: with 196 bytes counted a 4-byte
                            // value fits (200), with 198 it does not (202).
                            if (total_reg_send >= reg_send_start_reg.Length || reply + count * online_size(number) > 200)
                            {
                                continue;
                            }
                            // The groups are stored in reg_send_* because recive_byte reads the
                            // values back in this same order.
                            reg_send_start_reg[total_reg_send] = online_adres(number, index);
                            reg_send_number_reg[total_reg_send] = count;
                            total_reg_send++;
                            reply += count * online_size(number);
                        }
                    }
                    online_head(70);
                    data_coder(buf_tx, 12); // command number: a guess
                    data_coder(buf_tx, (byte)total_reg_send);
                    for (int i = 0; i < total_reg_send; i++)
                    {
                        online_word(reg_send_start_reg[i]);
                        data_coder(buf_tx, (byte)reg_send_number_reg[i]);
                    }
                    online_end(70);
                }
            }

            // The CRC is computed over buf_tx up to the last data byte and appended low byte
            // first.
            int crc = ModRTU_CRC(buf_tx, index_for_tx);
            index_for_tx++;
            buf_tx[index_for_tx] = (byte)(crc & 255);
            index_for_tx++;
            buf_tx[index_for_tx] = (byte)((crc >> 8) & 255);

            // Serial sends bytes 1 to index_for_tx; if serial is chosen but the port is closed,
            // nothing is sent and send is left as it was.
            if (start_communaction.type_communaction == start_communaction.serial && serialPort1.IsOpen)
            {
                send = true;
                recive_total = 0;
                // recive_total is zeroed so the reply is gathered from its first byte;
                // time_out_resend stamps in ticks when the frame left.
                serialPort1.Write(buf_tx, 1, index_for_tx);
                time_out_resend = DateTime.Now.Ticks;
            }
            else if (start_communaction.type_communaction == start_communaction.ethernet)
            {
                send = true;
                // Over Ethernet the whole buffer is passed, with byte 0 carrying the frame length.
                buf_tx[0] = (byte)index_for_tx;
                Send(buf_tx);
                time_out_resend = DateTime.Now.Ticks;
            }
        }

        // a reply is read as the download engine reads it (Privitia.cs): after [code] the coded status (1 = done,
        // 0 = refused), then the bytes asked
        public void recive_byte()
        {
            // send is cleared before the address check, so a reply for another address ends the
            // wait but changes nothing and sends no next frame.
            send = false;
            if (buf_rx[1] != plc_adres)
            {
                return;
            }
            string step = step_online;
            // Decoding starts past a fixed 7-byte header and Random_rx_0 padding bytes, at the
            // status byte.
            index_for_rx = 7 + upload_download_disp.Random_rx_0;
            if (data_decoder(buf_rx) != 1)
            {
                // refused: the job ends, the poll goes on
                if (step == "Password_change")
                {
                    System.Windows.Forms.MessageBox.Show(Strings.GetString(226));
                }
                // A refused write-list item is removed so the same item is not sent again on the
                // next idle frame.
                if (step == step_idle && online_write_register && write_list.Count > 0)
                {
                    write_list.RemoveAt(0);
                }
                // Both steps go idle so a refused multi-part job does not resume, and the next
                // call sends the poll at once.
                step_online = step_idle;
                step_online_2 = step_idle;
                send_creat_byte();
                return;
            }

            if (step == store.Actived)
            {
                // The bound check lets a reply for an index past the list still move the counter
                // on.
                if (read_serial_madul_index < hardware.list_maduls.Count)
                {
                    hardware_inf_madul madul = hardware.list_maduls[read_serial_madul_index];
                    // The version is a 2-byte number, high byte first, then as many serial bytes
                    // as the module's array holds.
                    madul.fw_version = (uint)online_number(2);
                    for (int i = 0; i < madul.serial_number_hardwer.Length; i++)
                    {
                        madul.serial_number_hardwer[i] = data_decoder(buf_rx);
                    }
                }
                read_serial_madul_index++;
                if (read_serial_madul_index >= hardware.list_maduls.Count)
                {
                    // Both steps move so that the job stays on the CPU information until its reply
                    // sets both to idle.
                    step_online = store.Action_1;
                    step_online_2 = store.Action_1;
                }
            }
            else if (step == store.Action_1)
            {
                // what the PLC information window shows
                for (int i = 0; i < hardware.cpu_model.serial_number_hardwer.Length; i++)
                {
                    hardware.cpu_model.serial_number_hardwer[i] = data_decoder(buf_rx);
                }
                project_data.framware_version_hardware = data_decoder(buf_rx);
                vars_main.have_RTC = data_decoder(buf_rx);
                vars_main.Cover_the_pins = data_decoder(buf_rx);
                vars_main.have_wifi = data_decoder(buf_rx);
                vars_main.have_ethernet = data_decoder(buf_rx);
                vars_main.have_can = data_decoder(buf_rx);
                vars_main.producted_year = data_decoder(buf_rx);
                vars_main.producted_month = data_decoder(buf_rx);
                vars_main.board_build = data_decoder(buf_rx);
                // Active minutes arrive as a 4-byte number, high byte first.
                vars_main.Minute_active_plc = online_number(4);
                step_online = step_idle;
                step_online_2 = step_idle;
            }
            // Read CPU Setting: as the upload reads
            else if (is_step(13044))
            {
                // Words arrive high byte first; total_byte_write_1 / 2 of them are stored,
                // matching the byte count that was asked.
                for (int i = 0; i < total_byte_write_1 / 2; i++)
                {
                    vars_main.flash_read_write_startreg[i] = online_number(2);
                }
                // Each accepted sector names the next: start registers, lengths, CRCs, run/stop,
                // ports, CPU config, module config, then idle.
                step_online = Strings.GetString(13208);
            }
            else if (is_step(13208))
            {
                for (int i = 0; i < total_byte_write_2 / 2; i++)
                {
                    // This overwrites flash_read_write_lenght, the table the later read steps size
                    // their requests from, so those steps ask for the PLC's lengths.
                    vars_main.flash_read_write_lenght[i] = online_number(2);
                }
                step_online = Strings.GetString(13354);
            }
            else if (is_step(13354))
            {
                for (int i = 0; i < total_byte_write_3 / 2; i++)
                {
                    vars_main.flash_sector_crc[i] = online_number(2);
                }
                step_online = Strings.GetString(13484);
            }
            else if (is_step(13484))
            {
                for (int i = 0; i < total_byte_write_4; i++)
                {
                    vars_main.run_stop_confiq[i] = data_decoder(buf_rx);
                }
                step_online = Strings.GetString(13606);
            }
            else if (is_step(13606))
            {
                // Port sector: the slave address byte, then per port a 4-byte baud rate, data
                // bits, stop bits, parity, a 2-byte timeout and a 2-byte reply time.
                vars_main.slave_adrres = data_decoder(buf_rx);
                for (int i = 0; i < vars_main.max_boadrate; i++)
                {
                    vars_main.boadrate[i] = online_number(4);
                    vars_main.databit[i] = data_decoder(buf_rx);
                    vars_main.stopbit[i] = data_decoder(buf_rx);
                    vars_main.parity[i] = data_decoder(buf_rx);
                    vars_main.time_out_set[i] = online_number(2);
                    vars_main.replay_time_set[i] = online_number(2);
                }
                step_online = Strings.GetString(13718);
            }
            else if (is_step(13718))
            {
                // The step stays until online_read_part reports the sector complete, so
                // send_creat_byte asks the next part from the advanced index_write_6.
                if (online_read_part(vars_main.cpu_confiq, ref index_write_6, total_byte_write_6, vars_main.number_cpu_confiq))
                {
                    step_online = Strings.GetString(13830);
                }
            }
            else if (is_step(13830))
            {
                if (online_read_part(vars_main.madul_confiq, ref index_write_7, total_byte_write_7, vars_main.number_madul_confiq))
                {
                    // the main loop opens the CPU setting window
                    data_shared_program.disp_cpu_confiq = true;
                    step_online = step_idle;
                    step_online_2 = step_idle;
                }
            }
            // Write CPU Setting: as the download writes
            else if (is_step(13432))
            {
                // Write replies carry no data; each accepted one only moves to the next step,
                // ending after the CRC table.
                step_online = Strings.GetString(13560);
            }
            else if (is_step(13560))
            {
                step_online = Strings.GetString(13676);
            }
            else if (is_step(13676))
            {
                // Only now does the index take the part's end; the step moves on once the whole
                // sector has been sent.
                download_cpu_confiq_byte_send_index = download_cpu_confiq_byte_send_index_h;
                if (download_cpu_confiq_byte_send_index >= vars_main.flash_read_write_lenght[vars_main.number_cpu_confiq])
                {
                    step_online = Strings.GetString(13784);
                }
            }
            else if (is_step(13784))
            {
                download_madul_confiq_byte_send_index = download_madul_confiq_byte_send_index_h;
                if (download_madul_confiq_byte_send_index >= vars_main.flash_read_write_lenght[vars_main.number_madul_confiq])
                {
                    step_online = Strings.GetString(12972);
                }
            }
            else if (is_step(12972))
            {
                step_online = Strings.GetString(13140);
            }
            else if (is_step(13140))
            {
                step_online = Strings.GetString(13300);
            }
            else if (is_step(13300))
            {
                // Raised once every sector of the write has been accepted.
                data_shared_program.close_ok_write_cpu_confiq = true;
                step_online = step_idle;
                step_online_2 = step_idle;
            }
            else if (is_step(57930))
            {
                // Same Math.Min as the sending branch, so both agree on the part size: 450 bytes
                // go as 200, 200 and 50.
                index_write_online_edit += Math.Min(200, total_index_online_edit - index_write_online_edit);
                if (index_write_online_edit >= total_index_online_edit)
                {
                    // the PLC holds the new program: its length is the ladder's now
                    vars_main.flash_read_write_lenght[vars_main.number_lader_buf] = vars_main.flash_read_write_lenght[vars_main.number_online_edit];
                    step_online = step_idle;
                    step_online_2 = step_idle;
                }
            }
            else if (step == "Password_change")
            {
                for (int i = 0; i < vars_main.max_pasword; i++)
                {
                    // The new password becomes the local one only after acceptance; a refused
                    // change leaves vars_main.pasword as it was.
                    vars_main.pasword[i] = vars_main.new_password_changepas[i];
                }
                vars_main.download_protecton = vars_main.download_protecton_password_changepas;
                step_online = step_idle;
                step_online_2 = step_idle;
            }
            else if (step == step_idle)
            {
                // online_write_register still tells what the answered frame was, since
                // send_creat_byte set it when building that frame.
                if (online_write_register)
                {
                    if (write_list.Count > 0)
                    {
                        write_list.RemoveAt(0);
                    }
                }
                else
                {
                    // the state of the PLC, then the registers in the order asked
                    vars_main.run_stop_statuse = data_decoder(buf_rx);
                    // After the run/stop byte: a 4-byte error word and three 2-byte scan times,
                    // then the register values in the order asked.
                    vars_main.statuse_error_plc = (uint)online_number(4);
                    vars_main.Current_scan_time = online_number(2);
                    vars_main.Maximum_scan_time = online_number(2);
                    vars_main.Minimum_scan_time = online_number(2);
                    for (int i = 0; i < total_reg_send; i++)
                    {
                        int number = 0;
                        // The flat address is turned back into memory number and index by
                        // subtracting whole memory lengths, the reverse of online_adres.
                        int index = reg_send_start_reg[i];
                        while (index >= online_memory(number).Length)
                        {
                            index -= online_memory(number).Length;
                            number++;
                        }
                        for (int j = 0; j < reg_send_number_reg[i]; j++)
                        {
                            // Each value is read in its memory's size, so the reply must match the
                            // sizes counted when the poll was built.
                            online_set(number, index + j, online_number(online_size(number)));
                        }
                    }
                }
            }
            else
            {
                // run, stop, reset, RTC: done
                step_online = step_idle;
                step_online_2 = step_idle;
            }
            // Every reply that passes the address check ends by building the next frame, which
            // keeps the link cycling.
            send_creat_byte();
        }

        // the job on the wire is the step of that string id
        bool is_step(int id)
        {
            // A step is known only by its resource text; two ids with the same text would be taken
            // as the same step.
            return step_online == Strings.GetString(id);
        }

        /// <summary>
        /// Writes the address, five 255 bytes, the padding and the start code, leaving index_for_tx
        /// on the code byte; the next write must move past it first, as online_end does.
        /// </summary>
        void online_head(int code)
        {
            index_for_tx++;
            buf_tx[index_for_tx] = (byte)plc_adres;
            index_for_tx++;
            for (int i = 0; i < 5; i++)
            {
                buf_tx[index_for_tx] = 255;
                index_for_tx++;
            }
            // A new Random each frame; Next(255) yields 0 to 254, so padding never holds 255.
            Random random = new Random();
            for (int i = 0; i < upload_download_disp.Random_tx_0; i++)
            {
                buf_tx[index_for_tx] = (byte)random.Next(255);
                index_for_tx++;
            }
            // The code byte is offset: code 70 with Random_tx_1 = 3 and Random_tx_0 = 2 gives 75,
            // and the sum wraps in a byte.
            buf_tx[index_for_tx] = (byte)(code + upload_download_disp.Random_tx_1 + upload_download_disp.Random_tx_0);
        }

        void online_end(int code)
        {
            index_for_tx++;
            buf_tx[index_for_tx] = (byte)code;
            index_for_tx++;
            // Closing check byte: code 68 with Random_tx_2 = 5 and Random_tx_0 = 2 gives 65.
            buf_tx[index_for_tx] = (byte)(code - upload_download_disp.Random_tx_2 + upload_download_disp.Random_tx_0);
        }

        /// <summary>
        /// High byte first and only the low 16 bits: 0x1234 goes as 0x12, 0x34, and 70000 loses its
        /// top bits.
        /// </summary>
        static void online_word(int value)
        {
            data_coder(buf_tx, (byte)((value >> 8) & 255));
            data_coder(buf_tx, (byte)(value & 255));
        }

        /// <summary>
        /// Reads high byte first; with 4 bytes the top bit lands in the sign, so FF FF FF FF gives
        /// -1, which the uint casts in recive_byte read back as 0xFFFFFFFF.
        /// </summary>
        static int online_number(int bytes)
        {
            int value = 0;
            for (int i = 0; i < bytes; i++)
            {
                value = value << 8 | data_decoder(buf_rx);
            }
            return value;
        }

        // a read of a sector (code 70), as the upload asks it
        void online_read(byte command, int start_index, int total)
        {
            // A read asks with the sector number, the start offset and the byte count.
            online_head(70);
            data_coder(buf_tx, command);
            online_word(start_index);
            online_word(total);
            online_end(70);
        }

        // a part of a config sector read; true when the whole sector is in
        static bool online_read_part(List<byte> data, ref int index_write, int total, int sector)
        {
            // Index zero marks the first part, so the list is emptied before appending; later
            // parts add to it.
            if (index_write == 0)
            {
                data.Clear();
            }
            for (int i = 0; i < total; i++)
            {
                data.Add(data_decoder(buf_rx));
            }
            index_write += total;
            // The sector is whole once the index reaches its length in flash_read_write_lenght.
            return index_write >= vars_main.flash_read_write_lenght[sector];
        }

        // a write of a sector (code 68), as the download sends it; the sector crc leads the first part (crc_sector -1: none)
        void online_write(byte command, int start_index, int total, int crc_sector, byte[] data)
        {
            online_head(68);
            data_coder(buf_tx, command);
            online_word(start_index);
            online_word(total);
            // The CRC word goes only with the first part, so a 450-byte config sends it once, at
            // offset 0.
            if (start_index == 0 && crc_sector >= 0)
            {
                online_word(vars_main.flash_sector_crc[crc_sector]);
            }
            // Data is taken at the same offsets it has in the sector, start_index up to
            // start_index + total - 1.
            for (int i = start_index; i < start_index + total; i++)
            {
                data_coder(buf_tx, data[i]);
            }
            online_end(68);
        }

        // the registers in vars_main's numbering (number_Reg_W = 0 ... number_MB_C = 9); S, which has no number there, 10
        static Array online_memory(int number) => new Array[] { vars_main.Reg_W, vars_main.Reg_D, vars_main.Reg_F, vars_main.Reg_T, vars_main.Reg_C, vars_main.MB_M, vars_main.MB_X, vars_main.MB_Y, vars_main.MB_T, vars_main.MB_C, vars_main.MB_S }[number];

        // MB_S follows MB_C in online_memory; vars_main numbers no S memory
        const int online_number_MB_S = 10;

        /// <summary>
        /// Element size from the array type: byte 1, short 2, any other 4.
        /// </summary>
        static int online_size(int number) => online_memory(number) is byte[] ? 1 : online_memory(number) is short[] ? 2 : 4;

        // a register's address on the link: the memories one after another in that numbering (a guess)
        static int online_adres(int number, int index)
        {
            // Adds the lengths of every memory before this one: with W at 100 and D at 50 entries,
            // D index 20 is address 120.
            for (int i = 0; i < number; i++)
            {
                index += online_memory(i).Length;
            }
            return index;
        }

        static int online_get(int number, int index)
        {
            Array memory = online_memory(number);
            // Floats travel as their raw bits so online_set rebuilds the exact value.
            if (memory is float[]) return BitConverter.SingleToInt32Bits(((float[])memory)[index]);
            // A short is sign-extended, so -1 becomes int -1; only its low bytes are sent, FF FF.
            if (memory is short[]) return ((short[])memory)[index];
            if (memory is int[]) return ((int[])memory)[index];
            return ((byte[])memory)[index];
        }

        static void online_set(int number, int index, int value)
        {
            Array memory = online_memory(number);
            // Reverse of online_get; shorts and bytes keep only the low bits of the value.
            if (memory is float[]) ((float[])memory)[index] = BitConverter.Int32BitsToSingle(value);
            else if (memory is short[]) ((short[])memory)[index] = (short)value;
            else if (memory is int[]) ((int[])memory)[index] = value;
            else ((byte[])memory)[index] = (byte)value;
        }

        // "M10", "D5", "T3" (bit: the contact, else the value), "WX0" (16 bits of X) as number, index and count
        static bool online_register(string name, bool bit, out int number, out int index, out int count)
        {
            number = -1;
            index = 0;
            // Count 1 unless a W prefix widens it; these defaults also stand when the name is
            // rejected.
            count = 1;
            if (name == null || name.Length < 2)
            {
                return false;
            }
            name = name.ToUpper();
            // The prefix is one letter when the second character is a digit, else two: M10 gives
            // M, WX0 gives WX.
            string prefix = char.IsDigit(name[1]) ? name.Substring(0, 1) : name.Substring(0, 2);
            // The rest must parse as a non-negative integer, so M1A and M-1 fail.
            if (!int.TryParse(name.Substring(prefix.Length), out index) || index < 0)
            {
                return false;
            }
            // A two-letter W name means 16 entries of the second letter: WX0 covers X0 to X15.
            if (prefix.Length == 2 && prefix[0] == 'W')
            {
                count = 16;
                prefix = prefix.Substring(1);
            }
            // W alone names a single register; WW5 keeps count 16, matches no letter and fails.
            if (prefix == "W" && count == 1) number = vars_main.number_Reg_W;
            else if (prefix == "D") number = vars_main.number_Reg_D;
            else if (prefix == "F") number = vars_main.number_Reg_F;
            else if (prefix == "T") number = bit ? vars_main.number_MB_T : vars_main.number_Reg_T;
            else if (prefix == "C") number = bit ? vars_main.number_MB_C : vars_main.number_Reg_C;
            else if (prefix == "M") number = vars_main.number_MB_M;
            else if (prefix == "X") number = vars_main.number_MB_X;
            else if (prefix == "Y") number = vars_main.number_MB_Y;
            else if (prefix == "S") number = online_number_MB_S;
            // Unknown prefixes fail, and the whole run must fit: WX0 needs at least 16 entries in
            // the X memory.
            return number >= 0 && index + count <= online_memory(number).Length;
        }
    }
}
