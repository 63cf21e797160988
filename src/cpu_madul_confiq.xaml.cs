/*
 * Collects the controller settings typed into this window into the shared vars_main arrays and
 * hardware.cpu_model, then closes the window. Confirming first validates the inputs. It then
 * copies range starts and counts, five serial port setups, the run mode, the slave address, the
 * per-register settings and the network values, and calls CompileCpu. When IsOnlineRun reports
 * true, it also packs those values into big-endian byte buffers and stores one ModRTU_CRC0
 * checksum per sector in flash_sector_crc. ok_cancel records which button closed the window, and
 * the text-changed handler re-runs the same validation while the user types.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Privitia
{
    /// <summary>
    /// Interaction logic for cpu_madul_confiq.xaml
    /// </summary>
    public partial class cpu_madul_confiq : Window
    {
        /// <summary>
        /// Confirm handler: it writes every field into vars_main in a fixed order, and the later
        /// packing and CRC steps read the values written earlier in this same method.
        /// </summary>
        private void creat_project_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            //الكود يقوم بتجهيز البيانات التي سوف يدرجها المستخدم في الخيارات السابقة للمشروع واقرائها وينقلها لمصفوفة سوف يتم تصديرها الى وحدة التحكم
            ok_cancel = 1;
            // chek_inputs_box returns true when some input is rejected; the method then stops
            // before any shared state is touched, and the window stays open for correction.
            if (chek_inputs_box())
            {
                MessageBox.Show((string)GetLocalizedText(1746));
                return;
            }

            // Each entry lands in the array slot named by its number_ constant, not by its
            // position here. Convert.ToUInt16 throws on text that is not a number or is above
            // 65535, so this step depends on the validation above.
            vars_main.flash_read_write_startreg[vars_main.number_MB_Y] = Convert.ToUInt16(Start_index_MB_Y.Text);
            vars_main.flash_read_write_startreg[vars_main.number_MB_M] = Convert.ToUInt16(Start_index_MB_M.Text);
            vars_main.flash_read_write_startreg[vars_main.number_MB_T] = Convert.ToUInt16(Start_index_MB_T.Text);
            vars_main.flash_read_write_startreg[vars_main.number_MB_C] = Convert.ToUInt16(Start_index_MB_C.Text);
            vars_main.flash_read_write_startreg[vars_main.number_Reg_W] = Convert.ToUInt16(Start_index_Reg_W.Text);
            vars_main.flash_read_write_startreg[vars_main.number_Reg_D] = Convert.ToUInt16(Start_index_Reg_D.Text);
            vars_main.flash_read_write_startreg[vars_main.number_Reg_F] = Convert.ToUInt16(Start_index_Reg_F.Text);
            vars_main.flash_read_write_startreg[vars_main.number_Reg_T] = Convert.ToUInt16(Start_index_Reg_T.Text);
            vars_main.flash_read_write_startreg[vars_main.number_Reg_C] = Convert.ToUInt16(Start_index_Reg_C.Text);

            vars_main.flash_read_write_lenght[vars_main.number_MB_Y] = Convert.ToUInt16(Count_index_MB_Y.Text);
            vars_main.flash_read_write_lenght[vars_main.number_MB_M] = Convert.ToUInt16(Count_index_MB_M.Text);
            vars_main.flash_read_write_lenght[vars_main.number_MB_T] = Convert.ToUInt16(Count_index_MB_T.Text);
            vars_main.flash_read_write_lenght[vars_main.number_MB_C] = Convert.ToUInt16(Count_index_MB_C.Text);
            vars_main.flash_read_write_lenght[vars_main.number_Reg_W] = Convert.ToUInt16(Count_index_Reg_W.Text);
            vars_main.flash_read_write_lenght[vars_main.number_Reg_D] = Convert.ToUInt16(Count_index_Reg_D.Text);
            vars_main.flash_read_write_lenght[vars_main.number_Reg_F] = Convert.ToUInt16(Count_index_Reg_F.Text);
            vars_main.flash_read_write_lenght[vars_main.number_Reg_T] = Convert.ToUInt16(Count_index_Reg_T.Text);
            vars_main.flash_read_write_lenght[vars_main.number_Reg_C] = Convert.ToUInt16(Count_index_Reg_C.Text);

            vars_main.boadrate[0] = (int)Convert.ToUInt32(buadrate0.Text);
            vars_main.boadrate[1] = (int)Convert.ToUInt32(buadrate1.Text);
            vars_main.boadrate[2] = (int)Convert.ToUInt32(buadrate2.Text);
            vars_main.boadrate[3] = (int)Convert.ToUInt32(buadrate3.Text);
            vars_main.boadrate[4] = (int)Convert.ToUInt32(buadrate4.Text);

            // The combo index is offset by 7, so index 0 stores 7 and index 1 stores 8; with
            // nothing selected (index -1) it would store 6.
            vars_main.databit[0] = (byte)(databit0.SelectedIndex + 7);
            vars_main.databit[1] = (byte)(databit1.SelectedIndex + 7);
            vars_main.databit[2] = (byte)(databit2.SelectedIndex + 7);
            vars_main.databit[3] = (byte)(databit3.SelectedIndex + 7);
            vars_main.databit[4] = (byte)(databit4.SelectedIndex + 7);

            // The stop-bit index is offset by 1, so index 0 stores 1 and index 1 stores 2.
            vars_main.stopbit[0] = (byte)(stopbit0.SelectedIndex + 1);
            vars_main.stopbit[1] = (byte)(stopbit1.SelectedIndex + 1);
            vars_main.stopbit[2] = (byte)(stopbit2.SelectedIndex + 1);
            vars_main.stopbit[3] = (byte)(stopbit3.SelectedIndex + 1);
            vars_main.stopbit[4] = (byte)(stopbit4.SelectedIndex + 1);

            // The check box sets bit 0x10 on top of the stop-bit count kept in the low bits; for
            // example, index 1 with the box checked gives 2 | 0x10 = 0x12.
            if (firist_low_word_0.IsChecked == true)
                vars_main.stopbit[0] |= 0x10;
            if (firist_low_word_1.IsChecked == true)
                vars_main.stopbit[1] |= 0x10;
            if (firist_low_word_2.IsChecked == true)
                vars_main.stopbit[2] |= 0x10;
            if (firist_low_word_3.IsChecked == true)
                vars_main.stopbit[3] |= 0x10;
            if (firist_low_word_4.IsChecked == true)
                vars_main.stopbit[4] |= 0x10;

            vars_main.parity[0] = (byte)parity0.SelectedIndex;
            vars_main.parity[1] = (byte)parity1.SelectedIndex;
            vars_main.parity[2] = (byte)parity2.SelectedIndex;
            vars_main.parity[3] = (byte)parity3.SelectedIndex;
            vars_main.parity[4] = (byte)parity4.SelectedIndex;

            vars_main.time_out_set[0] = Convert.ToUInt16(timeout0.Text);
            vars_main.time_out_set[1] = Convert.ToUInt16(timeout1.Text);
            vars_main.time_out_set[2] = Convert.ToUInt16(timeout2.Text);
            vars_main.time_out_set[3] = Convert.ToUInt16(timeout3.Text);
            vars_main.time_out_set[4] = Convert.ToUInt16(timeout4.Text);

            vars_main.replay_time_set[0] = Convert.ToUInt16(replaytime0.Text);
            vars_main.replay_time_set[1] = Convert.ToUInt16(replaytime1.Text);
            vars_main.replay_time_set[2] = Convert.ToUInt16(replaytime2.Text);
            vars_main.replay_time_set[3] = Convert.ToUInt16(replaytime3.Text);
            vars_main.replay_time_set[4] = Convert.ToUInt16(replaytime4.Text);

            //تصدير الوضع التشغيلي
            if (Force.SelectedIndex == 16)
            {
                // Choice 16 of Force stores the pair 0,0; any other choice stores 1 followed by
                // the chosen index, so index 3 gives 1,3.
                vars_main.run_stop_confiq[0] = 0;
                vars_main.run_stop_confiq[1] = 0;
            }
            else
            {
                vars_main.run_stop_confiq[0] = 1;
                vars_main.run_stop_confiq[1] = (byte)Force.SelectedIndex;
            }
            vars_main.slave_adrres = Convert.ToByte(adres_slave.Text);

            int n;
            // Panel n of stak_all_inputs_filter_time is paired with Reg_setting[n], so the panels
            // must be in the same order as the settings and at least as many.
            for (n = 0; n < GetMemoryCount(hardware.cpu_model.Reg_setting); n++)
            {
                StackPanel panel = stak_all_inputs_filter_time.Children[n] as StackPanel;
                panel.Visibility = Visibility.Visible;
                // The second child of each panel is either a text box or a combo box; both casts
                // are tried, and only the one that matches is used.
                TextBox T_B = panel.Children[1] as TextBox;
                ComboBox C_o = panel.Children[1] as ComboBox;
                if (T_B != null)
                    SetMemoryValue(hardware.cpu_model.Reg_setting[n], T_B.Text);
                else if (C_o != null)
                    hardware.cpu_model.Reg_setting[n].memory_ = C_o.SelectedIndex.ToString();
            }

            // The Wi-Fi and Ethernet texts go straight into cpu_model; these calls do no checking
            // of their own.
            SetWifiConnectName(hardware.cpu_model, Network_name.Text);
            SetWifiConnectPassword(hardware.cpu_model, password_Network.Text);
            SetEthernetIp(hardware.cpu_model, Ethernet_ip.Text);
            SetEthernetGateway(hardware.cpu_model, Ethernet_gateway.Text);
            SetEthernetSubnetMask(hardware.cpu_model, Ethernet_subnetmasck.Text);
            SetEthernetFtpPassword(hardware.cpu_model, Ethernet_ftp_password.Text);

            compil_and_decompile_hardware compiler = new compil_and_decompile_hardware();
            // Compilation runs after cpu_model has all its new values, so the values it sees are
            // the ones just entered.
            CompileCpu(compiler);

            if (IsOnlineRun())
            {
                // The online path serializes the values into byte buffers and checksums them;
                // offline, the window simply closes.
                MainWindow.step_online_2 = (string)GetLocalizedText(1708);

                int k = 0;
                for (int i = 0; i < vars_main.max_flash_read_write_startreg; i++)
                {
                    // Each 16-bit start is split high byte first, so 0x1234 is sent as 0x12 then
                    // 0x34, and the buffer grows by two bytes per entry.
                    vars_main.flash_read_write_startreg_byte_send[k++] = (byte)(vars_main.flash_read_write_startreg[i] >> 8 & 0xff);
                    vars_main.flash_read_write_startreg_byte_send[k++] = (byte)(vars_main.flash_read_write_startreg[i] & 0xff);
                }

                k = 0;
                for (int i = 0; i < vars_main.max_flash_read_write_lenght; i++)
                {
                    vars_main.flash_read_write_lenght_byte_send[k++] = (byte)(vars_main.flash_read_write_lenght[i] >> 8 & 0xff);
                    vars_main.flash_read_write_lenght_byte_send[k++] = (byte)(vars_main.flash_read_write_lenght[i] & 0xff);
                }

                vars_main.run_stop_confiq_byte_send = vars_main.run_stop_confiq;

                int p = 0;
                // The port buffer opens with the slave address, followed by an 11-byte block per
                // port (4 baud bytes, databit, stopbit, parity, 2 timeout bytes, 2 replay bytes);
                // five ports give 1 + 55 = 56 bytes.
                vars_main.port_confiq_byte_send[p++] = vars_main.slave_adrres;
                for (int w = 0; w < vars_main.max_boadrate; w++)
                {
                    // The baud rate is written most significant byte first, so 9600 (0x00002580)
                    // becomes 00 00 25 80.
                    vars_main.port_confiq_byte_send[p++] = (byte)(vars_main.boadrate[w] >> 24 & 0xff);
                    vars_main.port_confiq_byte_send[p++] = (byte)(vars_main.boadrate[w] >> 16 & 0xff);
                    vars_main.port_confiq_byte_send[p++] = (byte)(vars_main.boadrate[w] >> 8 & 0xff);
                    vars_main.port_confiq_byte_send[p++] = (byte)(vars_main.boadrate[w] & 0xff);
                    vars_main.port_confiq_byte_send[p++] = vars_main.databit[w];
                    vars_main.port_confiq_byte_send[p++] = vars_main.stopbit[w];
                    vars_main.port_confiq_byte_send[p++] = vars_main.parity[w];
                    vars_main.port_confiq_byte_send[p++] = (byte)(vars_main.time_out_set[w] >> 8 & 0xff);
                    vars_main.port_confiq_byte_send[p++] = (byte)(vars_main.time_out_set[w] & 0xff);
                    vars_main.port_confiq_byte_send[p++] = (byte)(vars_main.replay_time_set[w] >> 8 & 0xff);
                    vars_main.port_confiq_byte_send[p++] = (byte)(vars_main.replay_time_set[w] & 0xff);
                }

                for (int i = 0; i < GetByteCount(vars_main.cpu_confiq); i++)
                    vars_main.cpu_confiq_byte_send[i] = vars_main.cpu_confiq[i];

                for (int i = 0; i < GetByteCount(vars_main.madul_confiq); i++)
                    vars_main.madul_confiq_byte_send[i] = vars_main.madul_confiq[i];

                // Each checksum covers the length of its own buffer: twice the entry count for the
                // word arrays, and 4 bytes for the run/stop sector.
                vars_main.flash_sector_crc[vars_main.number_flash_read_write_startreg] = ModRTU_CRC0(vars_main.flash_read_write_startreg_byte_send, vars_main.max_flash_read_write_startreg * 2);
                vars_main.flash_sector_crc[vars_main.number_flash_read_write_lenght] = ModRTU_CRC0(vars_main.flash_read_write_lenght_byte_send, vars_main.max_flash_read_write_lenght * 2);
                // The slot for the CRC sector itself is filled with 0xffff instead of a computed
                // value.
                vars_main.flash_sector_crc[vars_main.number_flash_sector_crc] = 0xffff;
                vars_main.flash_sector_crc[vars_main.number_run_stop_confiq] = ModRTU_CRC0(vars_main.run_stop_confiq_byte_send, 4);
                // The port, cpu and module lengths come from flash_read_write_lenght, which was
                // loaded above from the Count_index fields, so those entries set how many bytes
                // are checksummed.
                vars_main.flash_sector_crc[vars_main.number_ports_config] = ModRTU_CRC0(vars_main.port_confiq_byte_send, vars_main.flash_read_write_lenght[vars_main.number_ports_config]);
                vars_main.flash_sector_crc[vars_main.number_cpu_confiq] = ModRTU_CRC0(vars_main.cpu_confiq_byte_send, vars_main.flash_read_write_lenght[vars_main.number_cpu_confiq]);
                vars_main.flash_sector_crc[vars_main.number_madul_confiq] = ModRTU_CRC0(vars_main.madul_confiq_byte_send, vars_main.flash_read_write_lenght[vars_main.number_madul_confiq]);
            }
            // The window closes after a successful confirm whether or not the online path ran.
            Close();
        }

        private void cancel_creat_project_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Zero marks the cancel exit, against the 1 set by the confirm handler; no shared
            // values are changed.
            ok_cancel = 0;

            Close();
        }

        private void Start_index_MB_M_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The result is discarded here; the call only runs the same check as confirm on each
            // edit, so problems show up while typing.
            chek_inputs_box();
            return;
        }
    }
}
