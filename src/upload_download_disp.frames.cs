/*
 * Runs the progress window for a step-by-step serial exchange with a PLC, which moves a program
 * between the PC and the PLC. A dispatcher timer watches for a missing reply, resends or asks the
 * user what to do, and maps the current step_online string to a percentage and a label.
 * recive_port collects incoming bytes until a CRC-valid frame is complete and then hands it to
 * recive_byte. recive_byte decodes the reply with data_decoder, stores uploaded data into
 * vars_main, moves step_online to the next step and sends the next request through
 * send_creat_byte. data_coder and data_decoder keep running indexes into the frame, so fields must
 * be handled in exactly the order of the layout.
 */
using Strings = ResourceStrings.ResourceStrings;

namespace Privitia
{
	public partial class upload_download_disp : System.Windows.Window
	{
		private void dispatcherTimer_Tick(object sender, System.EventArgs e)
		{
			// A close requested elsewhere is handled here, on the UI thread: the timer is stopped
			// before the port is closed, so no further tick runs.
			if (closing_win)
			{
				dispatcherTimer.Stop();
				close_port(true);
				this.Close();
				return;
			}

			// A reply is awaited while send is set. With the communication type of string 540, a
			// reply is awaited only while no bytes are waiting in the port.
			bool waiting_reply = send
				&& (start_communaction.type_communaction != Strings.GetString(540)
					|| (string.Equals(start_communaction.type_communaction, Strings.GetString(540), System.StringComparison.OrdinalIgnoreCase)
						&& serialPort1.BytesToRead == 0));

			if (waiting_reply)
			{
				System.DateTime now = System.DateTime.Now;
				// Ticks are 100 ns. 20000000 is 2 s, and each unit of
				// sleep_for_wait_eras_flash_comment_sector adds 20 ms. With a value of 50 the wait
				// is 2 s + 1 s = 3 s after time_out_resend.
				bool timed_out = now.Ticks > time_out_resend + 20000000L + sleep_for_wait_eras_flash_comment_sector * 200000;
				if (timed_out)
				{
					send = false;
					now = System.DateTime.Now;
					time_out_resend = now.Ticks;
					time_out_disp_error_++;
					// The first three timeouts resend silently. The fourth stops the timer and
					// asks the user; the counter is reset so a retry gets three more silent
					// resends.
					if (time_out_disp_error_ > 3)
					{
						send = false;
						dispatcherTimer.Stop();
						time_out_disp_error_ = 0;
						System.Windows.Forms.DialogResult answer = System.Windows.Forms.MessageBox.Show(Strings.GetString(3316), Strings.GetString(3394), System.Windows.Forms.MessageBoxButtons.YesNo);
						if (answer == System.Windows.Forms.DialogResult.Yes)
						{
							// Yes restarts the timeout window from now, so the resend gets a full
							// wait before it can time out again.
							now = System.DateTime.Now;
							time_out_resend = now.Ticks;
							dispatcherTimer.Start();
							send_creat_byte();
						}
						else if (answer == System.Windows.Forms.DialogResult.No)
						{
							if (string.Equals(start_communaction.type_communaction, Strings.GetString(540), System.StringComparison.OrdinalIgnoreCase)
								&& serialPort1.IsOpen)
							{
								serialPort1.Close();
							}
							this.Close();
							closing_win = true;
						}
					}
					else
					{
						send_creat_byte();
					}
				}
			}

			double done;
			double total;
			// Steps that match no branch, such as string 9950, leave both parsent_ and the label
			// as they were on the last tick.
			if (string.Equals(step_online, Strings.GetString(12690), System.StringComparison.OrdinalIgnoreCase))
			{
				parsent_ = 5;
				step_download_upload.Content = Strings.GetString(12832);
			}
			else if (string.Equals(step_online, Strings.GetString(12860), System.StringComparison.OrdinalIgnoreCase))
			{
				step_download_upload.Content = Strings.GetString(12888);
			}
			else if (string.Equals(step_online, Strings.GetString(12916), System.StringComparison.OrdinalIgnoreCase))
			{
				parsent_ = 10;
				step_download_upload.Content = Strings.GetString(12944);
			}
			else if (string.Equals(step_online, Strings.GetString(12972), System.StringComparison.OrdinalIgnoreCase) & !clear | string.Equals(step_online, Strings.GetString(13044), System.StringComparison.OrdinalIgnoreCase))
			{
				parsent_ = 15;
				step_download_upload.Content = Strings.GetString(13112);
			}
			else if (string.Equals(step_online, Strings.GetString(13140), System.StringComparison.OrdinalIgnoreCase) & !clear | string.Equals(step_online, Strings.GetString(13208), System.StringComparison.OrdinalIgnoreCase))
			{
				parsent_ = 20;
				step_download_upload.Content = Strings.GetString(13272);
			}
			else if (string.Equals(step_online, Strings.GetString(13300), System.StringComparison.OrdinalIgnoreCase) & !clear | string.Equals(step_online, Strings.GetString(13354), System.StringComparison.OrdinalIgnoreCase))
			{
				parsent_ = 25;
				step_download_upload.Content = Strings.GetString(13404);
			}
			else if (string.Equals(step_online, Strings.GetString(13432), System.StringComparison.OrdinalIgnoreCase) | string.Equals(step_online, Strings.GetString(13484), System.StringComparison.OrdinalIgnoreCase))
			{
				parsent_ = 30;
				step_download_upload.Content = Strings.GetString(13532);
			}
			else if (string.Equals(step_online, Strings.GetString(13560), System.StringComparison.OrdinalIgnoreCase) | string.Equals(step_online, Strings.GetString(13606), System.StringComparison.OrdinalIgnoreCase))
			{
				parsent_ = 35;
				step_download_upload.Content = Strings.GetString(13648);
			}
			else if (string.Equals(step_online, Strings.GetString(13676), System.StringComparison.OrdinalIgnoreCase) | string.Equals(step_online, Strings.GetString(13718), System.StringComparison.OrdinalIgnoreCase))
			{
				done = index_write_6;
				if (string.Equals(step_online, Strings.GetString(13676), System.StringComparison.OrdinalIgnoreCase))
				{
					done = download_cpu_confiq_byte_send_index;
				}
				// The +1 keeps the divisor nonzero when the length is 0 and keeps the result below
				// 100 until the last chunk. With 512 bytes done of a length of 1023, the result is
				// 512 / 1024 * 100 = 50.
				total = vars_main.flash_read_write_lenght[vars_main.number_cpu_confiq] + 1;
				// During download the confirmed send index is shown; during upload it is the count
				// of bytes stored so far.
				parsent_ = (int)(done / total * 100d);
				step_download_upload.Content = Strings.GetString(13756);
			}
			else if (string.Equals(step_online, Strings.GetString(13784), System.StringComparison.OrdinalIgnoreCase) | string.Equals(step_online, Strings.GetString(13830), System.StringComparison.OrdinalIgnoreCase))
			{
				done = index_write_7;
				if (string.Equals(step_online, Strings.GetString(13784), System.StringComparison.OrdinalIgnoreCase))
				{
					done = download_madul_confiq_byte_send_index;
				}
				total = vars_main.flash_read_write_lenght[vars_main.number_madul_confiq] + 1;
				parsent_ = (int)(done / total * 100d);
				step_download_upload.Content = Strings.GetString(13872);
			}
			else if (string.Equals(step_online, Strings.GetString(13902), System.StringComparison.OrdinalIgnoreCase) | string.Equals(step_online, Strings.GetString(13940), System.StringComparison.OrdinalIgnoreCase))
			{
				parsent_ = 40;
				step_download_upload.Content = Strings.GetString(13974);
			}
			else if (string.Equals(step_online, Strings.GetString(14004), System.StringComparison.OrdinalIgnoreCase) | string.Equals(step_online, Strings.GetString(14038), System.StringComparison.OrdinalIgnoreCase))
			{
				done = index_write_9;
				if (string.Equals(step_online, Strings.GetString(14004), System.StringComparison.OrdinalIgnoreCase))
				{
					done = download_ladder_byte_send_index_h;
				}
				total = vars_main.flash_read_write_lenght[vars_main.number_lader_buf] + 1;
				parsent_ = (int)(done / total * 100d);
				step_download_upload.Content = Strings.GetString(14068);
			}
			else if (string.Equals(step_online, Strings.GetString(14098), System.StringComparison.OrdinalIgnoreCase) | string.Equals(step_online, Strings.GetString(14150), System.StringComparison.OrdinalIgnoreCase))
			{
				done = index_write_10;
				if (string.Equals(step_online, Strings.GetString(14098), System.StringComparison.OrdinalIgnoreCase))
				{
					done = download_element_comment_byte_send_index;
				}
				total = vars_main.flash_read_write_lenght[vars_main.number_element_comment] + 1;
				parsent_ = (int)(done / total * 100d);
				step_download_upload.Content = Strings.GetString(14198);
			}
			else if (string.Equals(step_online, Strings.GetString(12972), System.StringComparison.OrdinalIgnoreCase) & clear)
			{
				parsent_ = 85;
				step_download_upload.Content = Strings.GetString(14228);
			}
			else if (string.Equals(step_online, Strings.GetString(13140), System.StringComparison.OrdinalIgnoreCase) & clear)
			{
				parsent_ = 90;
				step_download_upload.Content = Strings.GetString(14258);
			}
			else if (string.Equals(step_online, Strings.GetString(13300), System.StringComparison.OrdinalIgnoreCase) & clear)
			{
				parsent_ = 95;
				step_download_upload.Content = Strings.GetString(14288);
			}

			// Progress text and bar are refreshed on every tick, even when neither parsent_ nor
			// the step changed.
			parsent.Content = parsent_.ToString() + Strings.GetString(2846);
			progras_bar.Value = parsent_;
		}

		private void recive_port(object sender, System.EventArgs e)
		{
			try
			{
				if (!serialPort1.IsOpen)
				{
					return;
				}
				// buf_rx is filled from index 1, so after N bytes the last one sits at index N,
				// and a frame can arrive over several events.
				int start = recive_total;
				int count = serialPort1.BytesToRead;
				recive_total += count;
				if (serialPort1.IsOpen)
				{
					serialPort1.Read(buf_rx, start + 1, count);
				}
				// The CRC is computed over the bytes before the last two, which carry the received
				// CRC, low byte first. With 10 bytes, the CRC bytes are at 9 and 10 and the count
				// passed is 8.
				int crc = ModRTU_CRC(buf_rx, recive_total - 2);
				int received_crc = 0;
				if (recive_total > 0)
				{
					received_crc = buf_rx[recive_total - 1] & 255 | (buf_rx[recive_total] & 255) << 8;
				}
				// Until the CRC matches, recive_total is kept, so the next event appends to the
				// partial frame.
				if (crc == received_crc && recive_total > 0)
				{
					recive_byte();
					recive_total = 0;
				}
			}
			catch
			{
				// Any failure drops the partial frame and sets send, so the timer's timeout path
				// will resend the request.
				recive_total = 0;
				send = true;
			}
		}

		// a reply of the PLC is laid out like the request: [adres][255 x5][Random_rx_0 bytes][code + Random_rx_1 + Random_rx_0],
		// then coded (data_decoder): status (1 = done, 0 = refused) and the bytes read; the reply to the start carries Random_rx_0..4 at 35..39
		public void recive_byte()
		{
			// Clearing send stops the timeout for this request, even when the address check below
			// rejects the frame.
			send = false;
			if (buf_rx[1] != plc_adres)
			{
				return;
			}
			bool upload = type_communaction == Strings.GetString(12704);
			if (is_step(12690))
			{
				// The receive keys come from the PLC's first reply and are used by every later
				// data_decoder call.
				Random_rx_0 = buf_rx[35];
				Random_rx_1 = buf_rx[36];
				Random_rx_2 = buf_rx[37];
				Random_rx_3 = buf_rx[38];
				Random_rx_4 = buf_rx[39];
				step_online = Strings.GetString(12860);
				send_creat_byte();
				return;
			}
			// data_decoder pre-increments, so the first byte decoded is at 8 + Random_rx_0; with
			// Random_rx_0 = 4 that is index 12. That first byte is the status.
			index_for_rx = 7 + Random_rx_0;
			if (data_decoder(buf_rx) != 1)
			{
				// the PLC refused: a wrong password (or a failed step) stops the download/upload
				closing_win = true;
				if (is_step(12860))
				{
					System.Windows.Forms.MessageBox.Show("The password is not correct.");
				}
				return;
			}
			if (is_step(12860) || is_step(16064))
			{
				step_online = Strings.GetString(upload ? 13044 : 12916);
			}
			// upload: the tables, the configurations, the ladder and the labels
			else if (is_step(13044))
			{
				// Each word() call reads two coded bytes, so a reply of total_byte_write_1 bytes
				// fills total_byte_write_1 / 2 table entries.
				for (int i = 0; i < total_byte_write_1 / 2; i++)
				{
					vars_main.flash_read_write_startreg[i] = word();
				}
				step_online = Strings.GetString(13208);
			}
			else if (is_step(13208))
			{
				for (int i = 0; i < total_byte_write_2 / 2; i++)
				{
					vars_main.flash_read_write_lenght[i] = word();
				}
				step_online = Strings.GetString(13354);
			}
			else if (is_step(13354))
			{
				for (int i = 0; i < total_byte_write_3 / 2; i++)
				{
					vars_main.flash_sector_crc[i] = word();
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
				vars_main.slave_adrres = data_decoder(buf_rx);
				for (int i = 0; i < vars_main.max_boadrate; i++)
				{
					// The baud rate is two words, high first. For example, 0x0001 and 0xC200 give
					// 0x1C200 = 115200.
					int high = word();
					vars_main.boadrate[i] = high << 16 | word();
					vars_main.databit[i] = data_decoder(buf_rx);
					vars_main.stopbit[i] = data_decoder(buf_rx);
					vars_main.parity[i] = data_decoder(buf_rx);
					vars_main.time_out_set[i] = word();
					vars_main.replay_time_set[i] = word();
				}
				step_online = Strings.GetString(13718);
			}
			else if (is_step(13718))
			{
				// An index of zero marks the first chunk, so only then is the list emptied before
				// chunks are appended.
				if (index_write_6 == 0)
				{
					vars_main.cpu_confiq.Clear();
				}
				for (int i = 0; i < total_byte_write_6; i++)
				{
					vars_main.cpu_confiq.Add(data_decoder(buf_rx));
				}
				index_write_6 += total_byte_write_6;
				// The next step starts once the bytes received reach the length taken from the
				// flash_read_write_lenght table uploaded earlier.
				if (index_write_6 >= vars_main.flash_read_write_lenght[vars_main.number_cpu_confiq])
				{
					step_online = Strings.GetString(13830);
				}
			}
			else if (is_step(13830))
			{
				if (index_write_7 == 0)
				{
					vars_main.madul_confiq.Clear();
				}
				for (int i = 0; i < total_byte_write_7; i++)
				{
					vars_main.madul_confiq.Add(data_decoder(buf_rx));
				}
				index_write_7 += total_byte_write_7;
				if (index_write_7 >= vars_main.flash_read_write_lenght[vars_main.number_madul_confiq])
				{
					step_online = Strings.GetString(14038);
				}
			}
			else if (is_step(14038))
			{
				for (int i = 0; i < total_byte_write_9; i++)
				{
					// Each chunk lands at offset index_write_9 in vars_main.buf, so the chunks
					// must arrive in order.
					vars_main.buf[index_write_9 + i] = data_decoder(buf_rx);
				}
				index_write_9 += total_byte_write_9;
				if (index_write_9 >= vars_main.flash_read_write_lenght[vars_main.number_lader_buf])
				{
					step_online = Strings.GetString(14150);
				}
			}
			else if (is_step(14150))
			{
				for (int i = 0; i < total_byte_write_10; i++)
				{
					creat_byte_label_description_and_upside_down.byte_label_description[index_write_10 + i] = data_decoder(buf_rx);
				}
				index_write_10 += total_byte_write_10;
				if (index_write_10 >= vars_main.flash_read_write_lenght[vars_main.number_element_comment])
				{
					step_online = Strings.GetString(9950);
				}
			}
			// download: each written step answered, the sectors in chunks, the tables last
			else if (is_step(12916))
			{
				step_online = Strings.GetString(13432);
			}
			else if (is_step(13432))
			{
				step_online = Strings.GetString(13560);
			}
			else if (is_step(13560))
			{
				step_online = Strings.GetString(13676);
			}
			else if (is_step(13676))
			{
				// The _h value becomes the confirmed send index only once the PLC has acknowledged
				// the chunk; without an ack, a resend goes out from the old index.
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
					step_online = Strings.GetString(13902);
				}
			}
			else if (is_step(13902))
			{
				step_online = Strings.GetString(14004);
			}
			else if (is_step(14004))
			{
				download_ladder_byte_send_index = download_ladder_byte_send_index_h;
				if (download_ladder_byte_send_index >= vars_main.flash_read_write_lenght[vars_main.number_lader_buf])
				{
					step_online = Strings.GetString(14098);
				}
			}
			else if (is_step(14098))
			{
				download_element_comment_byte_send_index = download_element_comment_byte_send_index_h;
				if (download_element_comment_byte_send_index >= vars_main.flash_read_write_lenght[vars_main.number_element_comment])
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
				step_online = Strings.GetString(9950);
				data_shared_program.online_run = true; // the program is in the PLC: cilick_Online goes on to the online poll
			}
			// Every accepted reply that does not return early ends by sending the request for the
			// new step, including the final step 9950.
			send_creat_byte();
		}

		// the download/upload job on the wire is the step of that string id
		private bool is_step(int id)
		{
			// The comparison is ordinal and case-sensitive, unlike the OrdinalIgnoreCase tests in
			// the timer.
			return step_online == Strings.GetString(id);
		}

		// two coded bytes of a reply, the high one first
		private int word()
		{
			int high = data_decoder(buf_rx);
			return high << 8 | data_decoder(buf_rx);
		}

		private void data_coder(byte[] buf_tx, byte byte_in)
		{
			// The index is pre-incremented, so each coded byte is written one past the previous
			// one, and the key depends on its position.
			index_for_tx++;
			int divider_a = index_for_tx / Random_tx_0;
			int divider_b = index_for_tx / 3;
			// Quotients outside 1..255 are set to 1. With index 10 and Random_tx_0 = 4, divider_a
			// is 2 and divider_b is 3; with index 2, both become 1.
			if (divider_a < 1 | divider_a > 255)
			{
				divider_a = 1;
			}
			if (divider_b < 1 | divider_b > 255)
			{
				divider_b = 1;
			}
			byte key = (byte)(Random_tx_1 / divider_a + Random_tx_2 - Random_tx_4 / divider_b);
			// The sum is truncated to a byte. With byte_in 5, key 50 and index 10, the result is 5
			// + 50 + 10 + 10 / 7 = 66.
			buf_tx[index_for_tx] = (byte)(byte_in + key + index_for_tx + index_for_tx / 7);
		}

		private byte data_decoder(byte[] buf_rx)
		{
			index_for_rx++;
			// The key is derived the same way as in data_coder, but from the Random_rx values the
			// PLC sent.
			int divider_a = index_for_rx / Random_rx_0;
			int divider_b = index_for_rx / 3;
			if (divider_a < 1 | divider_a > 255)
			{
				divider_a = 1;
			}
			if (divider_b < 1 | divider_b > 255)
			{
				divider_b = 1;
			}
			byte key = (byte)(Random_rx_1 / divider_a + Random_rx_2 - Random_rx_4 / divider_b);
			byte value = buf_rx[index_for_rx];
			// In each test, both branches give the same result modulo 256, so the three steps undo
			// the coder's three additions. With 66, key 50 and index 10: 66 - 50 = 16, 16 - 10 =
			// 6, 6 - 1 = 5.
			if (value < key)
			{
				value = (byte)(value + 256 - key);
			}
			else
			{
				value -= key;
			}
			if (value < index_for_rx)
			{
				value = (byte)(value + 256 - index_for_rx);
			}
			else
			{
				value = (byte)(value - index_for_rx);
			}
			if (buf_rx[index_for_rx] < index_for_rx / 7)
			{
				value = (byte)(value + 256 - index_for_rx / 7);
			}
			else
			{
				value = (byte)(value - index_for_rx / 7);
			}
			return value;
		}
	}
}
