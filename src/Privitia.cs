using Strings = ResourceStrings.ResourceStrings;

namespace Privitia
{
	public partial class upload_download_disp : System.Windows.Window, System.Windows.Markup.IComponentConnector
	{
		private void dispatcherTimer_Tick(object sender, System.EventArgs e)
		{
			if (closing_win)
			{
				ControlHelper.b8(dispatcherTimer, ControlHelper.Instance2);
				close_port(true);
				ControlHelper.b8(this, ControlHelper.Instance1);
				return;
			}

			bool waiting_reply = send
				&& (StringComparer.AreEqual(start_communaction.type_communaction, Strings.qZdWvqGMnV(540), StringComparer.mD)
					|| (StringComparer.AreEqual(start_communaction.type_communaction, Strings.qZdWvqGMnV(540), StringComparer.IgnoreCase)
						&& ItemCounter.ReadSignal(serialPort1, ItemCounter.Instance6) == 0));

			if (waiting_reply)
			{
				System.DateTime now = SystemClock.GetNow(SystemClock.ClockSource);
				bool timed_out = UnixTimeConverter.ComputeTimeout(ref now, UnixTimeConverter.DefaultTimeout) > time_out_resend + 20000000L + sleep_for_wait_eras_flash_comment_sector * 200000;
				if (timed_out)
				{
					send = false;
					now = SystemClock.GetNow(SystemClock.ClockSource);
					time_out_resend = UnixTimeConverter.ComputeTimeout(ref now, UnixTimeConverter.DefaultTimeout);
					time_out_disp_error_++;
					if (time_out_disp_error_ > 3)
					{
						send = false;
						ControlHelper.b8(dispatcherTimer, ControlHelper.Instance2);
						time_out_disp_error_ = 0;
						System.Windows.Forms.DialogResult answer = SingletonHolder43.b8(Strings.qZdWvqGMnV(3316), Strings.qZdWvqGMnV(3394), System.Windows.Forms.MessageBoxButtons.YesNo, SingletonHolder43.Instance1);
						if (answer == System.Windows.Forms.DialogResult.Yes)
						{
							now = SystemClock.GetNow(SystemClock.ClockSource);
							time_out_resend = UnixTimeConverter.ComputeTimeout(ref now, UnixTimeConverter.DefaultTimeout);
							ControlHelper.b8(dispatcherTimer, ControlHelper.Instance3);
							send_creat_byte();
						}
						else if (answer == System.Windows.Forms.DialogResult.No)
						{
							if (StringComparer.AreEqual(start_communaction.type_communaction, Strings.qZdWvqGMnV(540), StringComparer.IgnoreCase)
								&& CheckedStateReader.IsReady(serialPort1, CheckedStateReader.ReadySignal))
							{
								ControlHelper.b8(serialPort1, ControlHelper.Instance4);
							}
							ControlHelper.b8(this, ControlHelper.Instance1);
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
			if (StringComparer.AreEqual(step_online, Strings.qZdWvqGMnV(12690), StringComparer.IgnoreCase))
			{
				parsent_ = 5;
				ListItemSetter.SetText(step_download_upload, Strings.qZdWvqGMnV(12832), ListItemSetter.NormalBrush);
			}
			else if (StringComparer.AreEqual(step_online, Strings.qZdWvqGMnV(12860), StringComparer.IgnoreCase))
			{
				ListItemSetter.SetText(step_download_upload, Strings.qZdWvqGMnV(12888), ListItemSetter.NormalBrush);
			}
			else if (StringComparer.AreEqual(step_online, Strings.qZdWvqGMnV(12916), StringComparer.IgnoreCase))
			{
				parsent_ = 10;
				ListItemSetter.SetText(step_download_upload, Strings.qZdWvqGMnV(12944), ListItemSetter.NormalBrush);
			}
			else if (StringComparer.AreEqual(step_online, Strings.qZdWvqGMnV(12972), StringComparer.IgnoreCase) & !clear | StringComparer.AreEqual(step_online, Strings.qZdWvqGMnV(13044), StringComparer.IgnoreCase))
			{
				parsent_ = 15;
				ListItemSetter.SetText(step_download_upload, Strings.qZdWvqGMnV(13112), ListItemSetter.NormalBrush);
			}
			else if (StringComparer.AreEqual(step_online, Strings.qZdWvqGMnV(13140), StringComparer.IgnoreCase) & !clear | StringComparer.AreEqual(step_online, Strings.qZdWvqGMnV(13208), StringComparer.IgnoreCase))
			{
				parsent_ = 20;
				ListItemSetter.SetText(step_download_upload, Strings.qZdWvqGMnV(13272), ListItemSetter.NormalBrush);
			}
			else if (StringComparer.AreEqual(step_online, Strings.qZdWvqGMnV(13300), StringComparer.IgnoreCase) & !clear | StringComparer.AreEqual(step_online, Strings.qZdWvqGMnV(13354), StringComparer.IgnoreCase))
			{
				parsent_ = 25;
				ListItemSetter.SetText(step_download_upload, Strings.qZdWvqGMnV(13404), ListItemSetter.NormalBrush);
			}
			else if (StringComparer.AreEqual(step_online, Strings.qZdWvqGMnV(13432), StringComparer.IgnoreCase) | StringComparer.AreEqual(step_online, Strings.qZdWvqGMnV(13484), StringComparer.IgnoreCase))
			{
				parsent_ = 30;
				ListItemSetter.SetText(step_download_upload, Strings.qZdWvqGMnV(13532), ListItemSetter.NormalBrush);
			}
			else if (StringComparer.AreEqual(step_online, Strings.qZdWvqGMnV(13560), StringComparer.IgnoreCase) | StringComparer.AreEqual(step_online, Strings.qZdWvqGMnV(13606), StringComparer.IgnoreCase))
			{
				parsent_ = 35;
				ListItemSetter.SetText(step_download_upload, Strings.qZdWvqGMnV(13648), ListItemSetter.NormalBrush);
			}
			else if (StringComparer.AreEqual(step_online, Strings.qZdWvqGMnV(13676), StringComparer.IgnoreCase) | StringComparer.AreEqual(step_online, Strings.qZdWvqGMnV(13718), StringComparer.IgnoreCase))
			{
				done = index_write_6;
				if (StringComparer.AreEqual(step_online, Strings.qZdWvqGMnV(13676), StringComparer.IgnoreCase))
				{
					done = download_cpu_confiq_byte_send_index;
				}
				total = vars_main.flash_read_write_lenght[vars_main.number_cpu_confiq] + 1;
				parsent_ = (int)(done / total * 100d);
				ListItemSetter.SetText(step_download_upload, Strings.qZdWvqGMnV(13756), ListItemSetter.NormalBrush);
			}
			else if (StringComparer.AreEqual(step_online, Strings.qZdWvqGMnV(13784), StringComparer.IgnoreCase) | StringComparer.AreEqual(step_online, Strings.qZdWvqGMnV(13830), StringComparer.IgnoreCase))
			{
				done = index_write_7;
				if (StringComparer.AreEqual(step_online, Strings.qZdWvqGMnV(13784), StringComparer.IgnoreCase))
				{
					done = download_madul_confiq_byte_send_index;
				}
				total = vars_main.flash_read_write_lenght[vars_main.number_madul_confiq] + 1;
				parsent_ = (int)(done / total * 100d);
				ListItemSetter.SetText(step_download_upload, Strings.qZdWvqGMnV(13872), ListItemSetter.NormalBrush);
			}
			else if (StringComparer.AreEqual(step_online, Strings.qZdWvqGMnV(13902), StringComparer.IgnoreCase) | StringComparer.AreEqual(step_online, Strings.qZdWvqGMnV(13940), StringComparer.IgnoreCase))
			{
				parsent_ = 40;
				ListItemSetter.SetText(step_download_upload, Strings.qZdWvqGMnV(13974), ListItemSetter.NormalBrush);
			}
			else if (StringComparer.AreEqual(step_online, Strings.qZdWvqGMnV(14004), StringComparer.IgnoreCase) | StringComparer.AreEqual(step_online, Strings.qZdWvqGMnV(14038), StringComparer.IgnoreCase))
			{
				done = index_write_9;
				if (StringComparer.AreEqual(step_online, Strings.qZdWvqGMnV(14004), StringComparer.IgnoreCase))
				{
					done = download_ladder_byte_send_index_h;
				}
				total = vars_main.flash_read_write_lenght[vars_main.number_lader_buf] + 1;
				parsent_ = (int)(done / total * 100d);
				ListItemSetter.SetText(step_download_upload, Strings.qZdWvqGMnV(14068), ListItemSetter.NormalBrush);
			}
			else if (StringComparer.AreEqual(step_online, Strings.qZdWvqGMnV(14098), StringComparer.IgnoreCase) | StringComparer.AreEqual(step_online, Strings.qZdWvqGMnV(14150), StringComparer.IgnoreCase))
			{
				done = index_write_10;
				if (StringComparer.AreEqual(step_online, Strings.qZdWvqGMnV(14098), StringComparer.IgnoreCase))
				{
					done = download_element_comment_byte_send_index;
				}
				total = vars_main.flash_read_write_lenght[vars_main.number_element_comment] + 1;
				parsent_ = (int)(done / total * 100d);
				ListItemSetter.SetText(step_download_upload, Strings.qZdWvqGMnV(14198), ListItemSetter.NormalBrush);
			}
			else if (StringComparer.AreEqual(step_online, Strings.qZdWvqGMnV(12972), StringComparer.IgnoreCase) & clear)
			{
				parsent_ = 85;
				ListItemSetter.SetText(step_download_upload, Strings.qZdWvqGMnV(14228), ListItemSetter.NormalBrush);
			}
			else if (StringComparer.AreEqual(step_online, Strings.qZdWvqGMnV(13140), StringComparer.IgnoreCase) & clear)
			{
				parsent_ = 90;
				ListItemSetter.SetText(step_download_upload, Strings.qZdWvqGMnV(14258), ListItemSetter.NormalBrush);
			}
			else if (StringComparer.AreEqual(step_online, Strings.qZdWvqGMnV(13300), StringComparer.IgnoreCase) & clear)
			{
				parsent_ = 95;
				ListItemSetter.SetText(step_download_upload, Strings.qZdWvqGMnV(14288), ListItemSetter.NormalBrush);
			}

			ListItemSetter.SetText(parsent, TagFormatter.b8(ValueFormatter.b8(ref parsent_, ValueFormatter.o8C), Strings.qZdWvqGMnV(2846), TagFormatter.Instance1), ListItemSetter.NormalBrush);
			ScrollBarBinder.b8(progras_bar, parsent_, ScrollBarBinder.dku);
		}

		private void recive_port(object sender, System.EventArgs e)
		{
			try
			{
				if (!CheckedStateReader.IsReady(serialPort1, CheckedStateReader.ReadySignal))
				{
					return;
				}
				int start = recive_total;
				int count = ItemCounter.ReadSignal(serialPort1, ItemCounter.Instance2);
				recive_total += count;
				if (CheckedStateReader.IsReady(serialPort1, CheckedStateReader.ReadySignal))
				{
					SerialBufferReader.b8(serialPort1, buf_rx, start + 1, count, SerialBufferReader.Q8U);
				}
				int crc = ModRTU_CRC(buf_rx, recive_total - 2);
				int received_crc = 0;
				if (recive_total > 0)
				{
					received_crc = buf_rx[recive_total - 1] & 255 | (buf_rx[recive_total] & 255) << 8;
				}
				if (crc == received_crc && recive_total > 0)
				{
					recive_byte();
					recive_total = 0;
				}
			}
			catch
			{
			}
		}

		private void data_coder(byte[] buf_tx, byte byte_in)
		{
			index_for_tx++;
			int divider_a = index_for_tx / Random_tx_0;
			int divider_b = index_for_tx / 3;
			if (divider_a < 1 | divider_a > 255)
			{
				divider_a = 1;
			}
			if (divider_b < 1 | divider_b > 255)
			{
				divider_b = 1;
			}
			byte key = (byte)(Random_tx_1 / divider_a + Random_tx_2 - Random_tx_4 / divider_b);
			buf_tx[index_for_tx] = (byte)(byte_in + key + index_for_tx + index_for_tx / 7);
		}

		private byte data_decoder(byte[] buf_rx)
		{
			index_for_rx++;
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
