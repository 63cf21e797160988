/*
 * Holds the PLC memory image and device settings as static fields that the whole program shares,
 * and provides ways to reset them. Bit areas (MB_M, MB_X, MB_Y, MB_S, MB_T, MB_C) are byte arrays,
 * and registers (Reg_W, Reg_D, Reg_F, Reg_T, Reg_C) are typed arrays; the static constructor sizes
 * all of them from the max_* limits. Thirty-two flash slots, addressed by the number_* indices,
 * each keep a start, a length and a CRC. For memory areas, the start and length mark the retentive
 * range: the reset_retentive_* methods clear it, and the reset_non_retentive_* methods clear the
 * rest. Ranges must be set before clearing, as reset_all_MB_Reg does, and reset_defualt maps a
 * numeric step to one of these resets.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace Privitia
{
	/// <summary>
	/// Every member is static, so all code works on one shared memory image. Serializing an
	/// instance captures none of these fields, because static fields are not serialized.
	/// </summary>
	[Serializable]
	public class vars_main : reg_mb_select
	{
		public static int framware_version_software;

		public static int framware_version_hardware;

		public static int total_input_digital;

		public static int total_output_digital;

		public static int total_input_analog;

		public static int total_output_analog;

		/// <summary>
		/// Network and Wi-Fi settings are kept as raw byte buffers of 12 or 32 bytes, allocated in
		/// the static constructor. Nothing in this class fills them.
		/// </summary>
		public static byte[] ethernet_ip;

		public static byte[] ethernet_subnetmasck;

		public static byte[] ethernet_gateway;

		public static byte[] ethernet_open_ftp_password;

		public static byte[] wifi_hotspot_name;

		public static byte[] wifi_hotspot_password;

		public static byte[] wifi_celint_connect_name;

		public static byte[] wifi_celint_connect_password;

		/// <summary>
		/// These backing fields are hidden from the debugger view. They are reached through the
		/// plain get/set properties further down, which add no checks.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private static List<int> _filter_time;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private static int _force_run;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private static bool _can_bus;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private static bool _wifi;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private static bool _ethernet;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private static int _totla_serial_port;

		public static int tim_clk_max;

		public static int rate_time_frimwer;

		/// <summary>
		/// These capacity limits size the arrays below and bound every reset loop, so the
		/// range-based resets never write an index at or past the max_* of its area.
		/// </summary>
		public static int max_lader_buf;

		public static int max_MB_M;

		public static int max_MB_X;

		public static int max_MB_Y;

		public static int max_MB_S;

		public static int max_MB_T;

		public static int max_MB_C;

		public static int max_Reg_W;

		public static int max_Reg_D;

		public static int max_Reg_F;

		public static int max_Reg_T;

		public static int max_Reg_C;

		/// <summary>
		/// The flash slot table has 32 entries in each of its start, length and CRC arrays, one per
		/// number_* index.
		/// </summary>
		public static int max_flash_read_write_startreg;

		public static int max_flash_read_write_lenght;

		public static int max_flash_sector_crc;

		public static int max_hs_timer;

		public static int max_cpu_model;

		public static int max_frimwer_version;

		public static int max_serial_number_hardwer;

		public static int max_pasword;

		public static int max_license;

		public static int max_power_down;

		public static int max_power_up;

		public static int max_comment_flash_address;

		public static int max_Hour_active_plc;

		public static int max_Minute_active_plc;

		public static int max_cpu_confiq;

		public static int max_madul_connect_name;

		public static int max_madul_confiq;

		public static int max_slave_adrres;

		public static int max_boadrate;

		public static int max_databit;

		public static int max_parity;

		public static int max_stopbit;

		public static int max_replay_time_set;

		public static int max_time_out_set;

		public static int max_port_confiq;

		public static int max_run_stop_confiq;

		public static int max_buf_rx;

		public static int max_buf_tx;

		public static int max_write_flash;

		/// <summary>
		/// These are slot indices into flash_read_write_startreg, flash_read_write_lenght and
		/// flash_sector_crc. Their values are assigned in the static constructor.
		/// </summary>
		public static int number_Reg_W;

		public static int number_Reg_D;

		public static int number_Reg_F;

		public static int number_Reg_T;

		public static int number_Reg_C;

		public static int number_MB_M;

		public static int number_MB_X;

		public static int number_MB_Y;

		public static int number_MB_T;

		public static int number_MB_C;

		public static int number_lader_buf;

		public static int number_cpu_confiq;

		public static int number_cpu_model;

		public static int number_frimwer_version;

		public static int number_serial_number_hardwer;

		public static int number_pasword;

		public static int number_license;

		public static int number_Hour_minut_active_plc;

		public static int number_hso;

		public static int number_madul_confiq;

		public static int number_run_stop_confiq;

		public static int number_ports_config;

		public static int number_cn_hsc;

		public static int number_power_up_down;

		public static int number_element_comment;

		public static int number_line_comment;

		public static int number_online_edit;

		public static int number_random_flash_sector;

		public static int number_flash_sector_crc;

		public static int number_flash_read_write_startreg;

		public static int number_flash_read_write_lenght;

		public static int number_tag_names_lenght;

		/// <summary>
		/// The start, length and CRC buffers are 64 bytes each, two bytes for each of the 32 slots.
		/// The rest are sized from the matching max_* limit, except element_comment_byte_send,
		/// which is 20480 bytes.
		/// </summary>
		public static byte[] flash_read_write_startreg_byte_send;

		public static byte[] flash_read_write_lenght_byte_send;

		public static byte[] flash_sector_crc_byte_send;

		public static byte[] run_stop_confiq_byte_send;

		public static byte[] port_confiq_byte_send;

		public static byte[] cpu_confiq_byte_send;

		public static byte[] madul_confiq_byte_send;

		public static byte[] pasword_byte_send;

		public static byte[] buf_byte_send;

		public static byte[] element_comment_byte_send;

		/// <summary>
		/// The ladder program buffer is 50000 bytes, but reset_ladder_program clears only the first
		/// max_lader_buf (30720) of them.
		/// </summary>
		public static byte[] buf;

		/// <summary>
		/// Each bit area uses one byte per element, and each array is exactly its max_* long.
		/// </summary>
		public static byte[] MB_M;

		public static byte[] MB_X;

		public static byte[] MB_Y;

		public static byte[] MB_S;

		public static byte[] MB_T;

		public static byte[] MB_C;

		/// <summary>
		/// Reg_W holds 16-bit values, D, T and C hold 32-bit integers, and F holds floats. These
		/// widths are why get_lenght_write_falsh counts 2 or 4 bytes per element.
		/// </summary>
		public static short[] Reg_W;

		public static int[] Reg_D;

		public static float[] Reg_F;

		public static int[] Reg_T;

		public static int[] Reg_C;

		public static byte[] buf_rx;

		public static byte[] buf_tx;

		public static byte[] online_edit_prog;

		/// <summary>
		/// Reg_T_h is sized like Reg_T. cn_hsc has max_MB_X / 4 entries, which is 64 with the
		/// default max_MB_X of 256.
		/// </summary>
		public static int[] Reg_T_h;

		public static int[] cn_hsc;

		public static int Second_of_calendar;

		public static int Minute_of_calendar;

		public static int Hour_of_calendar;

		public static int wheak_of_calendar;

		public static int Day_of_calendar;

		public static int Month_of_calendar;

		public static int Year_of_calendar;

		public static uint statuse_error_plc;

		public static int run_stop_statuse;

		public static int Current_scan_time;

		public static int Maximum_scan_time;

		public static int Minimum_scan_time;

		public static int pulse1_ms;

		public static int pulse2_ms;

		public static int pulse3_ms;

		public static int pulse5_ms;

		public static int pulse10_ms;

		public static int pulse20_ms;

		public static int pulse30_ms;

		public static int pulse50_ms;

		public static int pulse100_ms;

		public static int pulse200_ms;

		public static int pulse300_ms;

		public static int pulse500_ms;

		public static int pulse1_s;

		public static int pulse2_s;

		public static int pulse3_s;

		public static int pulse5_s;

		public static int pulse10_s;

		public static int pulse30_s;

		public static int pulse60_s;

		/// <summary>
		/// These per-slot tables are indexed by the number_* values. For memory areas, start and
		/// length count elements, not bytes, because the reset loops index the area arrays directly
		/// with start + i. Every reset in this class writes 65535 as the CRC.
		/// </summary>
		public static int[] flash_read_write_startreg;

		public static int[] flash_read_write_lenght;

		public static int[] flash_sector_crc;

		/// <summary>
		/// cpu_model is 4 bytes and frimwer_version is 16, but reset_frimwer_version zeroes only
		/// the first 4 bytes of frimwer_version.
		/// </summary>
		public static byte[] cpu_model;

		public static byte[] frimwer_version;

		public static byte[] pasword;

		public static byte[] old_password_changepas;

		public static byte[] new_password_changepas;

		/// <summary>
		/// reset_pasword sets download_protecton back to 0 together with the password bytes.
		/// </summary>
		public static byte download_protecton;

		public static byte download_protecton_password_changepas;

		public static byte[] serial_micro;

		public static int power_down;

		public static int power_up;

		public static int comment_flash_address;

		public static int Hour_active_plc;

		public static int Minute_active_plc;

		public static int mcu_model;

		/// <summary>
		/// These settings have variable length: their reset empties the list and sets the slot
		/// length to 0 rather than to a fixed size.
		/// </summary>
		public static List<byte> cpu_confiq;

		public static List<byte> madul_confiq;

		public static byte slave_adrres;

		/// <summary>
		/// Per-port serial settings, one entry for each of the 8 ports. reset_ports_config fills
		/// every entry with its default.
		/// </summary>
		public static int[] boadrate;

		public static byte[] databit;

		public static byte[] parity;

		public static byte[] stopbit;

		public static int[] replay_time_set;

		public static int[] time_out_set;

		public static byte[] run_stop_confiq;

		public static byte have_RTC;

		public static byte Cover_the_pins;

		public static byte have_wifi;

		public static byte have_ethernet;

		public static byte have_can;

		public static byte producted_year;

		public static byte producted_month;

		public static int board_build;

		/// <summary>
		/// Plain wrapper over _filter_time. The static constructor never creates this list, so it
		/// stays null until a caller assigns one.
		/// </summary>
		public static List<int> filter_time
		{
			get
			{
				return _filter_time;
			}
			set
			{
				_filter_time = value;
			}
		}

		public static int force_run
		{
			get
			{
				return _force_run;
			}
			set
			{
				_force_run = value;
			}
		}

		public static bool can_bus
		{
			get
			{
				return _can_bus;
			}
			set
			{
				_can_bus = value;
			}
		}

		public static bool wifi
		{
			get
			{
				return _wifi;
			}
			set
			{
				_wifi = value;
			}
		}

		public static bool ethernet
		{
			get
			{
				return _ethernet;
			}
			set
			{
				_ethernet = value;
			}
		}

		public static int totla_serial_port
		{
			get
			{
				return _totla_serial_port;
			}
			set
			{
				_totla_serial_port = value;
			}
		}

		/// <summary>
		/// Sets the cn_hsc slot to start at 0 and cover all max_MB_X / 4 counters, the same range
		/// that reset_range_retentive_cn_hsc writes. reset_retentive_all calls this last, so the
		/// range is in place after its clears.
		/// </summary>
		public static void reset_cn_hsc()
		{
			flash_read_write_lenght[number_cn_hsc] = max_MB_X / 4;
			flash_read_write_startreg[number_cn_hsc] = 0;
			int lenght = flash_read_write_lenght[number_cn_hsc];
			int start = flash_read_write_startreg[number_cn_hsc];
			for (int i = 0; i < start; i++)
			{
				if (i + lenght >= max_MB_X / 4)
				{
					break;
				}
				cn_hsc[i + lenght] = 0;
			}
		}

		/// <summary>
		/// Zeroes MB_M from start to start+lenght-1, the retentive range of its slot. The bound
		/// check stops at max_MB_M: with start 4000 and length 500, only indices 4000 to 4095 are
		/// cleared, and a length of 0 clears nothing. The other reset_retentive_* methods follow
		/// the same pattern for their own area.
		/// </summary>
		public static void reset_retentive_MB_M()
		{
			int start = flash_read_write_startreg[number_MB_M];
			int lenght = flash_read_write_lenght[number_MB_M];
			for (int i = 0; i < lenght; i++)
			{
				if (i + start >= max_MB_M)
				{
					break;
				}
				MB_M[i + start] = 0;
			}
		}

		public static void reset_retentive_MB_Y()
		{
			int start = flash_read_write_startreg[number_MB_Y];
			int lenght = flash_read_write_lenght[number_MB_Y];
			for (int i = 0; i < lenght; i++)
			{
				if (i + start >= max_MB_Y)
				{
					break;
				}
				MB_Y[i + start] = 0;
			}
		}

		public static void reset_retentive_MB_T()
		{
			int start = flash_read_write_startreg[number_MB_T];
			int lenght = flash_read_write_lenght[number_MB_T];
			for (int i = 0; i < lenght; i++)
			{
				if (i + start >= max_MB_T)
				{
					break;
				}
				MB_T[i + start] = 0;
			}
		}

		public static void reset_retentive_MB_C()
		{
			int start = flash_read_write_startreg[number_MB_C];
			int lenght = flash_read_write_lenght[number_MB_C];
			for (int i = 0; i < lenght; i++)
			{
				if (i + start >= max_MB_C)
				{
					break;
				}
				MB_C[i + start] = 0;
			}
		}

		/// <summary>
		/// Clears every cn_hsc entry (64 by default) without consulting its slot range, unlike the
		/// other retentive resets.
		/// </summary>
		public static void reset_retentive_cn_hsc()
		{
			int count = max_MB_X / 4;
			for (int i = 0; i < count; i++)
			{
				cn_hsc[i] = 0;
			}
		}

		public static void reset_retentive_Reg_W()
		{
			int start = flash_read_write_startreg[number_Reg_W];
			int lenght = flash_read_write_lenght[number_Reg_W];
			for (int i = 0; i < lenght; i++)
			{
				if (i + start >= max_Reg_W)
				{
					break;
				}
				Reg_W[i + start] = 0;
			}
		}

		public static void reset_retentive_Reg_D()
		{
			int start = flash_read_write_startreg[number_Reg_D];
			int lenght = flash_read_write_lenght[number_Reg_D];
			for (int i = 0; i < lenght; i++)
			{
				if (i + start >= max_Reg_D)
				{
					break;
				}
				Reg_D[i + start] = 0;
			}
		}

		public static void reset_retentive_Reg_F()
		{
			int start = flash_read_write_startreg[number_Reg_F];
			int lenght = flash_read_write_lenght[number_Reg_F];
			for (int i = 0; i < lenght; i++)
			{
				if (i + start >= max_Reg_F)
				{
					break;
				}
				Reg_F[i + start] = 0f;
			}
		}

		public static void reset_retentive_Reg_T()
		{
			int start = flash_read_write_startreg[number_Reg_T];
			int lenght = flash_read_write_lenght[number_Reg_T];
			for (int i = 0; i < lenght; i++)
			{
				if (i + start >= max_Reg_T)
				{
					break;
				}
				Reg_T[i + start] = 0;
			}
		}

		public static void reset_retentive_Reg_C()
		{
			int start = flash_read_write_startreg[number_Reg_C];
			int lenght = flash_read_write_lenght[number_Reg_C];
			for (int i = 0; i < lenght; i++)
			{
				if (i + start >= max_Reg_C)
				{
					break;
				}
				Reg_C[i + start] = 0;
			}
		}

		/// <summary>
		/// Clears everything outside the retentive range: indices 0 to start-1 (capped at
		/// max_MB_M), then start+lenght up to max_MB_M. With the default start 500 and length 500,
		/// it clears 0–499 and 1000–4095. Together with reset_retentive_MB_M, this covers the whole
		/// area. The other reset_non_retentive_* methods repeat this for their own area.
		/// </summary>
		public static void reset_non_retentive_MB_M()
		{
			int start = flash_read_write_startreg[number_MB_M];
			int lenght = flash_read_write_lenght[number_MB_M];
			int i;
			for (i = 0; i < start; i++)
			{
				if (i >= max_MB_M)
				{
					break;
				}
				MB_M[i] = 0;
			}
			// If start+lenght is at or beyond max_MB_M, this loop does not run and the upper part
			// stays untouched.
			for (i = start + lenght; i < max_MB_M; i++)
			{
				MB_M[i] = 0;
			}
		}

		// S has no retentive range: all of it is cleared
		public static void reset_non_retentive_MB_S()
		{
			for (int i = 0; i < max_MB_S; i++)
			{
				MB_S[i] = 0;
			}
		}

		/// <summary>
		/// With the default MB_Y range (start 0, length 0), the first loop does nothing and the
		/// second clears all 256 entries.
		/// </summary>
		public static void reset_non_retentive_MB_Y()
		{
			int start = flash_read_write_startreg[number_MB_Y];
			int lenght = flash_read_write_lenght[number_MB_Y];
			int i;
			for (i = 0; i < start; i++)
			{
				if (i >= max_MB_Y)
				{
					break;
				}
				MB_Y[i] = 0;
			}
			for (i = start + lenght; i < max_MB_Y; i++)
			{
				MB_Y[i] = 0;
			}
		}

		/// <summary>
		/// With the default range 450 to 499, this clears 0–449 and 500–511.
		/// </summary>
		public static void reset_non_retentive_MB_T()
		{
			int start = flash_read_write_startreg[number_MB_T];
			int lenght = flash_read_write_lenght[number_MB_T];
			int i;
			for (i = 0; i < start; i++)
			{
				if (i >= max_MB_T)
				{
					break;
				}
				MB_T[i] = 0;
			}
			for (i = start + lenght; i < max_MB_T; i++)
			{
				MB_T[i] = 0;
			}
		}

		public static void reset_non_retentive_MB_C()
		{
			int start = flash_read_write_startreg[number_MB_C];
			int lenght = flash_read_write_lenght[number_MB_C];
			int i;
			for (i = 0; i < start; i++)
			{
				if (i >= max_MB_C)
				{
					break;
				}
				MB_C[i] = 0;
			}
			for (i = start + lenght; i < max_MB_C; i++)
			{
				MB_C[i] = 0;
			}
		}

		/// <summary>
		/// With the default range starting at 0 with length 2000, the first loop does nothing and
		/// the second clears 2000–8191.
		/// </summary>
		public static void reset_non_retentive_Reg_W()
		{
			int start = flash_read_write_startreg[number_Reg_W];
			int lenght = flash_read_write_lenght[number_Reg_W];
			int i;
			for (i = 0; i < start; i++)
			{
				if (i >= max_Reg_W)
				{
					break;
				}
				Reg_W[i] = 0;
			}
			for (i = start + lenght; i < max_Reg_W; i++)
			{
				Reg_W[i] = 0;
			}
		}

		public static void reset_non_retentive_Reg_D()
		{
			int start = flash_read_write_startreg[number_Reg_D];
			int lenght = flash_read_write_lenght[number_Reg_D];
			int i;
			for (i = 0; i < start; i++)
			{
				if (i >= max_Reg_D)
				{
					break;
				}
				Reg_D[i] = 0;
			}
			for (i = start + lenght; i < max_Reg_D; i++)
			{
				Reg_D[i] = 0;
			}
		}

		public static void reset_non_retentive_Reg_F()
		{
			int start = flash_read_write_startreg[number_Reg_F];
			int lenght = flash_read_write_lenght[number_Reg_F];
			int i;
			for (i = 0; i < start; i++)
			{
				if (i >= max_Reg_F)
				{
					break;
				}
				Reg_F[i] = 0f;
			}
			for (i = start + lenght; i < max_Reg_F; i++)
			{
				Reg_F[i] = 0f;
			}
		}

		/// <summary>
		/// With the default range 450 to 499, this clears 0–449 and 500–511 of Reg_T.
		/// </summary>
		public static void reset_non_retentive_Reg_T()
		{
			int start = flash_read_write_startreg[number_Reg_T];
			int lenght = flash_read_write_lenght[number_Reg_T];
			int i;
			for (i = 0; i < start; i++)
			{
				if (i >= max_Reg_T)
				{
					break;
				}
				Reg_T[i] = 0;
			}
			for (i = start + lenght; i < max_Reg_T; i++)
			{
				Reg_T[i] = 0;
			}
		}

		/// <summary>
		/// With the default range 0 to 249, only 250–511 are cleared.
		/// </summary>
		public static void reset_non_retentive_Reg_C()
		{
			int start = flash_read_write_startreg[number_Reg_C];
			int lenght = flash_read_write_lenght[number_Reg_C];
			int i;
			for (i = 0; i < start; i++)
			{
				if (i >= max_Reg_C)
				{
					break;
				}
				Reg_C[i] = 0;
			}
			for (i = start + lenght; i < max_Reg_C; i++)
			{
				Reg_C[i] = 0;
			}
		}

		/// <summary>
		/// Clears the retentive part of each range-based area and all of cn_hsc, then restores the
		/// cn_hsc slot to its full range through reset_cn_hsc. MB_S is not included because it has
		/// no range.
		/// </summary>
		public static void reset_retentive_all()
		{
			reset_retentive_MB_M();
			reset_retentive_MB_Y();
			reset_retentive_MB_T();
			reset_retentive_MB_C();
			reset_retentive_cn_hsc();
			reset_retentive_Reg_W();
			reset_retentive_Reg_D();
			reset_retentive_Reg_F();
			reset_retentive_Reg_C();
			reset_retentive_Reg_T();
			reset_cn_hsc();
		}

		/// <summary>
		/// Clears the non-retentive part of each area plus all of MB_S. cn_hsc is not touched here.
		/// </summary>
		public static void reset_non_retentive_all()
		{
			reset_non_retentive_MB_M();
			reset_non_retentive_MB_Y();
			reset_non_retentive_MB_T();
			reset_non_retentive_MB_C();
			reset_non_retentive_MB_S();
			reset_non_retentive_Reg_W();
			reset_non_retentive_Reg_D();
			reset_non_retentive_Reg_F();
			reset_non_retentive_Reg_C();
			reset_non_retentive_Reg_T();
		}

		/// <summary>
		/// By default MB_Y has no retentive range (start 0, length 0), so all of it counts as
		/// non-retentive.
		/// </summary>
		public static void reset_range_retentive_MB_Y()
		{
			flash_read_write_startreg[number_MB_Y] = 0;
			flash_read_write_lenght[number_MB_Y] = 0;
		}

		/// <summary>
		/// MB_M keeps indices 500 to 999 through clears of the non-retentive part.
		/// </summary>
		public static void reset_range_retentive_MB_M()
		{
			flash_read_write_startreg[number_MB_M] = 500;
			flash_read_write_lenght[number_MB_M] = 500;
		}

		/// <summary>
		/// MB_T and Reg_T share the default range 450 to 499.
		/// </summary>
		public static void reset_range_retentive_MB_T()
		{
			flash_read_write_startreg[number_MB_T] = 450;
			flash_read_write_lenght[number_MB_T] = 50;
		}

		/// <summary>
		/// MB_C and Reg_C both default to the range 0 to 249.
		/// </summary>
		public static void reset_range_retentive_MB_C()
		{
			flash_read_write_startreg[number_MB_C] = 0;
			flash_read_write_lenght[number_MB_C] = 250;
		}

		public static void reset_range_retentive_cn_hsc()
		{
			flash_read_write_startreg[number_cn_hsc] = 0;
			flash_read_write_lenght[number_cn_hsc] = max_MB_X / 4;
		}

		/// <summary>
		/// Reg_W keeps 0 to 1999 by default. Reg_D and Reg_F each keep 500 to 999.
		/// </summary>
		public static void reset_range_retentive_Reg_W()
		{
			flash_read_write_startreg[number_Reg_W] = 0;
			flash_read_write_lenght[number_Reg_W] = 2000;
		}

		public static void reset_range_retentive_Reg_D()
		{
			flash_read_write_startreg[number_Reg_D] = 500;
			flash_read_write_lenght[number_Reg_D] = 500;
		}

		public static void reset_range_retentive_Reg_F()
		{
			flash_read_write_startreg[number_Reg_F] = 500;
			flash_read_write_lenght[number_Reg_F] = 500;
		}

		public static void reset_range_retentive_Reg_T()
		{
			flash_read_write_startreg[number_Reg_T] = 450;
			flash_read_write_lenght[number_Reg_T] = 50;
		}

		public static void reset_range_retentive_Reg_C()
		{
			flash_read_write_startreg[number_Reg_C] = 0;
			flash_read_write_lenght[number_Reg_C] = 250;
		}

		/// <summary>
		/// Writes the default start and length for all ten memory slots. It touches neither the
		/// CRCs nor the data itself.
		/// </summary>
		public static void reset_all_range_retentive()
		{
			reset_range_retentive_MB_Y();
			reset_range_retentive_MB_M();
			reset_range_retentive_MB_T();
			reset_range_retentive_MB_C();
			reset_range_retentive_cn_hsc();
			reset_range_retentive_Reg_W();
			reset_range_retentive_Reg_D();
			reset_range_retentive_Reg_F();
			reset_range_retentive_Reg_T();
			reset_range_retentive_Reg_C();
		}

		/// <summary>
		/// Counts the bytes the retentive ranges take: one per bit-area element, two per Reg_W
		/// entry, and four per D, F, T, C and cn_hsc entry. With the defaults: 0 + 500 + 50 + 250 +
		/// 2000*2 + 500*4 + 500*4 + 50*4 + 250*4 + 64*4 = 10256.
		/// </summary>
		public static int get_lenght_write_falsh()
		{
			int num = flash_read_write_lenght[number_MB_Y];
			num += flash_read_write_lenght[number_MB_M];
			num += flash_read_write_lenght[number_MB_T];
			num += flash_read_write_lenght[number_MB_C];
			num += flash_read_write_lenght[number_Reg_W] * 2;
			num += flash_read_write_lenght[number_Reg_D] * 4;
			num += flash_read_write_lenght[number_Reg_F] * 4;
			num += flash_read_write_lenght[number_Reg_T] * 4;
			num += flash_read_write_lenght[number_Reg_C] * 4;
			num += flash_read_write_lenght[number_cn_hsc] * 4;
			return num;
		}

		/// <summary>
		/// Order matters here. Ranges are set first because both clear passes read them. Together
		/// the two passes then clear every area, leaving only the default ranges recorded.
		/// </summary>
		public static void reset_all_MB_Reg()
		{
			reset_all_range_retentive();
			reset_retentive_all();
			reset_non_retentive_all();
		}

		/// <summary>
		/// Clears start and length for all 32 slots, including the memory-area ranges, and sets
		/// each CRC to 65535. Anything that needs the memory ranges afterwards must run
		/// reset_all_range_retentive, as reset_all_plc does through reset_all_MB_Reg.
		/// </summary>
		public static void reset_crc_lenghf_start()
		{
			for (uint num = 0u; num < 32u; num++)
			{
				flash_read_write_startreg[(int)num] = 0;
				flash_read_write_lenght[(int)num] = 0;
				flash_sector_crc[(int)num] = 65535;
			}
		}

		public static void reset_cpu_confiq()
		{
			cpu_confiq.Clear();
			flash_read_write_startreg[number_cpu_confiq] = 0;
			flash_read_write_lenght[number_cpu_confiq] = 0;
			flash_sector_crc[number_cpu_confiq] = 65535;
		}

		/// <summary>
		/// Zeroes the 4 model bytes and records a slot length of 4 to match them.
		/// </summary>
		public static void reset_cpu_model(project_data proj_data)
		{
			for (uint num = 0u; num < 4u; num++)
			{
				cpu_model[(int)num] = 0;
			}
			flash_read_write_startreg[number_cpu_model] = 0;
			flash_read_write_lenght[number_cpu_model] = 4;
			flash_sector_crc[number_cpu_model] = 65535;
		}

		/// <summary>
		/// Zeroes the first 4 firmware bytes, matching the slot length of 4. It also clears the
		/// static project_data.framware_version_hardware, not this class's field of the same name.
		/// </summary>
		public static void reset_frimwer_version()
		{
			for (uint num = 0u; num < 4u; num++)
			{
				frimwer_version[(int)num] = 0;
			}
			project_data.framware_version_hardware = 0;
			flash_read_write_startreg[number_frimwer_version] = 0;
			flash_read_write_lenght[number_frimwer_version] = 4;
			flash_sector_crc[number_frimwer_version] = 65535;
		}

		/// <summary>
		/// Fills all 16 password bytes with byte 32, turns download_protecton off, and records a
		/// slot length of 16.
		/// </summary>
		public static void reset_pasword()
		{
			for (uint num = 0u; num < 16u; num++)
			{
				pasword[(int)num] = 32;
			}
			download_protecton = 0;
			flash_read_write_startreg[number_pasword] = 0;
			flash_read_write_lenght[number_pasword] = 16;
			flash_sector_crc[number_pasword] = 65535;
		}

		/// <summary>
		/// Only empties hardware.list_maduls; no flash slot is changed.
		/// </summary>
		public static void reset_madul_connect_name(project_data proj_data)
		{
			hardware.list_maduls.Clear();
		}

		public static void reset_madul_confiq()
		{
			madul_confiq.Clear();
			flash_read_write_startreg[number_madul_confiq] = 0;
			flash_read_write_lenght[number_madul_confiq] = 0;
			flash_sector_crc[number_madul_confiq] = 65535;
		}

		/// <summary>
		/// Zeroes the 8 run/stop bytes and records a slot length of 8.
		/// </summary>
		public static void reset_run_stop_confiq()
		{
			for (uint num = 0u; num < 8u; num++)
			{
				run_stop_confiq[(int)num] = 0;
			}
			flash_read_write_startreg[number_run_stop_confiq] = 0;
			flash_read_write_lenght[number_run_stop_confiq] = 8;
			flash_sector_crc[number_run_stop_confiq] = 65535;
		}

		/// <summary>
		/// Restores the port defaults: slave address 1, and for each of the 8 ports 9600 baud, 8
		/// data bits, parity 0, 1 stop bit, 100 in replay_time_set and 5000 in time_out_set. The
		/// slot length of 89 equals max_port_confiq.
		/// </summary>
		public static void reset_ports_config()
		{
			int num;
			flash_read_write_startreg[number_ports_config] = 0;
			flash_read_write_lenght[number_ports_config] = 89;
			flash_sector_crc[number_ports_config] = 65535;
			slave_adrres = 1;
			for (num = 0; num < 8; num++)
			{
				boadrate[num] = 9600;
			}
			for (num = 0; num < 8; num++)
			{
				databit[num] = 8;
			}
			for (num = 0; num < 8; num++)
			{
				parity[num] = 0;
			}
			for (num = 0; num < 8; num++)
			{
				stopbit[num] = 1;
			}
			for (num = 0; num < 8; num++)
			{
				replay_time_set[num] = 100;
			}
			for (num = 0; num < 8; num++)
			{
				time_out_set[num] = 5000;
			}
			flash_read_write_lenght[number_ports_config] = 89;
			flash_sector_crc[number_ports_config] = 65535;
		}

		/// <summary>
		/// Zeroes the first max_lader_buf bytes of buf (30720 of its 50000) and empties the slot.
		/// </summary>
		public static void reset_ladder_program()
		{
			for (int num = 0; num < max_lader_buf; num++)
			{
				buf[num] = 0;
			}
			flash_read_write_startreg[number_lader_buf] = 0;
			flash_read_write_lenght[number_lader_buf] = 0;
			flash_sector_crc[number_lader_buf] = 65535;
		}

		/// <summary>
		/// Also sets comment_flash_address back to 0 along with the slot.
		/// </summary>
		public static void reset_element_comment()
		{
			comment_flash_address = 0;
			flash_read_write_startreg[number_element_comment] = 0;
			flash_read_write_lenght[number_element_comment] = 0;
			flash_sector_crc[number_element_comment] = 65535;
		}

		public static void reset_line_comment()
		{
			flash_read_write_startreg[number_line_comment] = 0;
			flash_read_write_lenght[number_line_comment] = 0;
			flash_sector_crc[number_line_comment] = 65535;
		}

		/// <summary>
		/// reset_crc_lenghf_start runs first and zeroes every slot. The resets after it put back
		/// their own fixed lengths (4, 4, 16, 8 and 89), while the memory-area ranges stay 0 after
		/// this method. Finally, the first 8 bytes of hardware.cpu_model.serial_number_hardwer are
		/// set to 255.
		/// </summary>
		public static void reset_all_program(project_data proj_data)
		{
			reset_crc_lenghf_start();
			reset_cpu_confiq();
			reset_cpu_model(proj_data);
			reset_madul_connect_name(proj_data);
			reset_frimwer_version();
			reset_pasword();
			reset_madul_confiq();
			reset_run_stop_confiq();
			reset_ports_config();
			reset_ladder_program();
			reset_element_comment();
			reset_line_comment();
			for (int num = 0; num < 8; num++)
			{
				hardware.cpu_model.serial_number_hardwer[num] = 255;
			}
		}

		/// <summary>
		/// reset_all_MB_Reg must follow reset_all_program: reset_all_program zeroes every slot
		/// range, and reset_all_MB_Reg restores the default ranges before it clears the data. With
		/// memory_reset true, this also rebuilds the Memory_alluction list and clears its label
		/// descriptions.
		/// </summary>
		public static void reset_all_plc(project_data proj_data, bool memory_reset)
		{
			reset_all_program(proj_data);
			reset_all_MB_Reg();
			if (memory_reset)
			{
				Memory_alluction.creat_memory_list();
				Memory_alluction.label_description_clear();
			}
		}

		/// <summary>
		/// Runs one reset chosen by reset_step. Steps 1–9 clear one area's retentive range, 10–18
		/// its non-retentive part, and 19–27 both, which is the whole area. Step 28 clears every
		/// area's retentive range, 29 every non-retentive part, and 30 sets default ranges and
		/// clears all. Steps 31–37 reset single settings, 38 the whole program, and 39 the whole
		/// PLC with memory_reset true. Any other value does nothing. Password, CPU model and
		/// firmware version are reset only through 38 or 39.
		/// </summary>
		public static void reset_defualt(int reset_step, project_data proj_data)
		{
			switch (reset_step)
			{
			case 1:
				reset_retentive_MB_M();
				break;
			case 2:
				reset_retentive_MB_Y();
				break;
			case 3:
				reset_retentive_MB_T();
				break;
			case 4:
				reset_retentive_MB_C();
				break;
			case 5:
				reset_retentive_Reg_W();
				break;
			case 6:
				reset_retentive_Reg_D();
				break;
			case 7:
				reset_retentive_Reg_F();
				break;
			case 8:
				reset_retentive_Reg_T();
				break;
			case 9:
				reset_retentive_Reg_C();
				break;
			case 10:
				reset_non_retentive_MB_M();
				break;
			case 11:
				reset_non_retentive_MB_Y();
				break;
			case 12:
				reset_non_retentive_MB_T();
				break;
			case 13:
				reset_non_retentive_MB_C();
				break;
			case 14:
				reset_non_retentive_Reg_W();
				break;
			case 15:
				reset_non_retentive_Reg_D();
				break;
			case 16:
				reset_non_retentive_Reg_F();
				break;
			case 17:
				reset_non_retentive_Reg_T();
				break;
			case 18:
				reset_non_retentive_Reg_C();
				break;
			case 19:
				reset_retentive_MB_M();
				reset_non_retentive_MB_M();
				break;
			case 20:
				reset_retentive_MB_Y();
				reset_non_retentive_MB_Y();
				break;
			case 21:
				reset_retentive_MB_T();
				reset_non_retentive_MB_T();
				break;
			case 22:
				reset_retentive_MB_C();
				reset_non_retentive_MB_C();
				break;
			case 23:
				reset_retentive_Reg_W();
				reset_non_retentive_Reg_W();
				break;
			case 24:
				reset_retentive_Reg_D();
				reset_non_retentive_Reg_D();
				break;
			case 25:
				reset_retentive_Reg_F();
				reset_non_retentive_Reg_F();
				break;
			case 26:
				reset_retentive_Reg_T();
				reset_non_retentive_Reg_T();
				break;
			case 27:
				reset_retentive_Reg_C();
				reset_non_retentive_Reg_C();
				break;
			case 28:
				reset_retentive_all();
				break;
			case 29:
				reset_non_retentive_all();
				break;
			case 30:
				reset_all_MB_Reg();
				break;
			case 31:
				reset_cpu_confiq();
				break;
			case 32:
				reset_madul_confiq();
				break;
			case 33:
				reset_run_stop_confiq();
				break;
			case 34:
				reset_ports_config();
				break;
			case 35:
				reset_ladder_program();
				break;
			case 36:
				reset_element_comment();
				break;
			case 37:
				reset_line_comment();
				break;
			case 38:
				reset_all_program(proj_data);
				break;
			case 39:
				reset_all_plc(proj_data, true);
				break;
			}
		}

		public vars_main()
		{
		}

		// password pad: vars_main.pasword is 16 bytes filled with spaces (reset_pasword)
		public const string PASSWORD_INSERT = " ";

		// texts of fun_tools.get_Tooltip (operand tooltip of the parameter table)
		public static string tooltip_prefix = "```st```";
		public static string tooltip_file = "Text accepted" + Environment.NewLine;
		public static string tooltip_strong = "Bold" + Environment.NewLine;
		public static string tooltip_italic = "Italic" + Environment.NewLine;
		public static string tooltip_rpn = "Expression (RPN)" + Environment.NewLine;
		public static string tooltip_decimal = "Decimal number" + Environment.NewLine;
		public static string tooltip_hex = "Hexadecimal number (0x...)" + Environment.NewLine;
		public static string tooltip_ip = "IP address" + Environment.NewLine;
		public static string tooltip_null = "May stay empty" + Environment.NewLine;
		public static string tooltip_const = "Constant" + Environment.NewLine;
		public static string tooltip_mnemonic = "Mnemonic" + Environment.NewLine;
		public static string tooltip_test = "Test value" + Environment.NewLine;
		public static string tooltip_special = "Special register" + Environment.NewLine;
		public static string tooltip_allname = "Accepted:" + Environment.NewLine;
		public static string added_menu_prefix = "+";
		public static string tooltip_range = "Range:" + Environment.NewLine;
		/// <summary>
		/// The range labels from tooltip_range_bit to tooltip_range_word have no line break, so a
		/// value can follow on the same line. Most other texts end with Environment.NewLine.
		/// </summary>
		public static string tooltip_range_bit = "Value ";
		public static string tooltip_end = Environment.NewLine;
		public static string tooltip_range_byte = "Byte: ";
		public static string tooltip_range_dec = "Decimal: ";
		public static string tooltip_range_word = "Word: ";
		public static string tooltip_range_null = "Zero allowed" + Environment.NewLine;
		public static string tooltip_range_const = "Constant allowed" + Environment.NewLine;
		public static string tooltip_range_overload = "Fits in 16 bits" + Environment.NewLine;
		public static string tooltip_range_underbit = "Needs 32 bits" + Environment.NewLine;
		public static string tooltip_range_star = "Table of 4-digit entries" + Environment.NewLine;
		public static string tooltip_range_star_2L = "Table of two-line entries" + Environment.NewLine;
		public static string tooltip_few = "Same type as the first operands" + Environment.NewLine;

		// "S" for a signed operand (minimum below 0), "U" for an unsigned one
		public static string get_fun_get_sign_mode(Memory mem) => mem.minimum < 0 ? "S" : "U";

		// offset that shows a signed range from zero (minimum - offset >= 0)
		public static int get_fun_get_sign_mode_S(Memory mem) => mem.minimum < 0 ? mem.minimum : 0;

		/// <summary>
		/// Limits are assigned before any array, so the allocations below read their final values.
		/// Moving an allocation above its limit would size it from the field's default of 0.
		/// </summary>
		static vars_main()
		{
			framware_version_software = 1;
			framware_version_hardware = 1;
			total_input_digital = 0;
			total_output_digital = 0;
			total_input_analog = 0;
			total_output_analog = 0;
			ethernet_ip = new byte[12];
			ethernet_subnetmasck = new byte[12];
			ethernet_gateway = new byte[12];
			ethernet_open_ftp_password = new byte[32];
			wifi_hotspot_name = new byte[32];
			wifi_hotspot_password = new byte[32];
			wifi_celint_connect_name = new byte[32];
			wifi_celint_connect_password = new byte[32];
			tim_clk_max = 60000;
			rate_time_frimwer = 1;
			max_lader_buf = 30720;
			max_MB_M = 4096;
			max_MB_X = 256;
			max_MB_Y = 256;
			max_MB_S = 512;
			max_MB_T = 512;
			max_MB_C = 512;
			max_Reg_W = 8192;
			max_Reg_D = 2048;
			max_Reg_F = 2048;
			max_Reg_T = 512;
			max_Reg_C = 512;
			max_flash_read_write_startreg = 32;
			max_flash_read_write_lenght = 32;
			max_flash_sector_crc = 32;
			max_hs_timer = 16;
			max_cpu_model = 4;
			max_frimwer_version = 16;
			max_serial_number_hardwer = 32;
			max_pasword = 16;
			max_license = 16;
			max_cpu_confiq = 256;
			max_madul_connect_name = 32;
			max_madul_confiq = 1024;
			max_slave_adrres = 1;
			max_boadrate = 8;
			max_databit = 8;
			max_parity = 8;
			max_stopbit = 8;
			max_replay_time_set = 8;
			max_time_out_set = 8;
			// One port block takes 1 + 8*4 + 8 + 8 + 8 + 8*2 + 8*2 = 89 bytes, the slot length
			// that reset_ports_config writes.
			max_port_confiq = max_slave_adrres + max_boadrate * 4 + max_databit + max_stopbit + max_parity + max_replay_time_set * 2 + max_time_out_set * 2;
			max_run_stop_confiq = 8;
			max_buf_rx = 300;
			max_buf_tx = 300;
			max_write_flash = 20000;
			// The indices run from 0 to 31 and are all distinct, so each fits the 32-entry slot
			// tables and resetting one slot touches no other.
			number_Reg_W = 0;
			number_Reg_D = 1;
			number_Reg_F = 2;
			number_Reg_T = 3;
			number_Reg_C = 4;
			number_MB_M = 5;
			number_MB_X = 6;
			number_MB_Y = 7;
			number_MB_T = 8;
			number_MB_C = 9;
			number_lader_buf = 10;
			number_cpu_confiq = 11;
			number_cpu_model = 12;
			number_frimwer_version = 13;
			number_serial_number_hardwer = 14;
			number_pasword = 15;
			number_license = 16;
			number_Hour_minut_active_plc = 17;
			number_hso = 18;
			number_madul_confiq = 19;
			number_run_stop_confiq = 20;
			number_ports_config = 21;
			number_cn_hsc = 22;
			number_power_up_down = 23;
			number_element_comment = 24;
			number_line_comment = 25;
			number_online_edit = 26;
			number_random_flash_sector = 27;
			number_flash_sector_crc = 28;
			number_flash_read_write_startreg = 29;
			number_flash_read_write_lenght = 30;
			number_tag_names_lenght = 31;
			flash_read_write_startreg_byte_send = new byte[max_flash_read_write_startreg * 2];
			flash_read_write_lenght_byte_send = new byte[max_flash_read_write_lenght * 2];
			flash_sector_crc_byte_send = new byte[max_flash_sector_crc * 2];
			run_stop_confiq_byte_send = new byte[max_run_stop_confiq];
			port_confiq_byte_send = new byte[max_port_confiq];
			cpu_confiq_byte_send = new byte[max_cpu_confiq];
			madul_confiq_byte_send = new byte[max_madul_confiq];
			pasword_byte_send = new byte[max_pasword];
			buf_byte_send = new byte[max_lader_buf];
			element_comment_byte_send = new byte[20480];
			buf = new byte[50000];
			MB_M = new byte[max_MB_M];
			MB_X = new byte[max_MB_X];
			MB_Y = new byte[max_MB_Y];
			MB_S = new byte[max_MB_S];
			MB_T = new byte[max_MB_T];
			MB_C = new byte[max_MB_C];
			Reg_W = new short[max_Reg_W];
			Reg_D = new int[max_Reg_D];
			Reg_F = new float[max_Reg_F];
			Reg_T = new int[max_Reg_T];
			Reg_C = new int[max_Reg_C];
			buf_rx = new byte[max_buf_rx];
			buf_tx = new byte[max_buf_tx];
			online_edit_prog = new byte[50000];
			Reg_T_h = new int[max_Reg_T];
			// Gives 64 entries with max_MB_X of 256, matching the max_MB_X / 4 used for the cn_hsc
			// slot range.
			cn_hsc = new int[max_MB_X / 4];
			pulse1_ms = 0;
			pulse2_ms = 0;
			pulse3_ms = 0;
			pulse5_ms = 0;
			pulse10_ms = 0;
			pulse20_ms = 0;
			pulse30_ms = 0;
			pulse50_ms = 0;
			pulse100_ms = 0;
			pulse200_ms = 0;
			pulse300_ms = 0;
			pulse500_ms = 0;
			pulse1_s = 0;
			pulse2_s = 0;
			pulse3_s = 0;
			pulse5_s = 0;
			pulse10_s = 0;
			pulse30_s = 0;
			pulse60_s = 0;
			// All 32 starts, lengths and CRCs begin at 0, not 65535, until a reset runs.
			flash_read_write_startreg = new int[max_flash_read_write_startreg];
			flash_read_write_lenght = new int[max_flash_read_write_lenght];
			flash_sector_crc = new int[max_flash_sector_crc];
			cpu_model = new byte[max_cpu_model];
			frimwer_version = new byte[max_frimwer_version];
			pasword = new byte[max_pasword];
			old_password_changepas = new byte[max_pasword];
			new_password_changepas = new byte[max_pasword];
			download_protecton = 0;
			download_protecton_password_changepas = 0;
			serial_micro = new byte[12];
			cpu_confiq = new List<byte>();
			madul_confiq = new List<byte>();
			boadrate = new int[max_boadrate];
			databit = new byte[max_databit];
			parity = new byte[max_parity];
			stopbit = new byte[max_stopbit];
			replay_time_set = new int[max_replay_time_set];
			time_out_set = new int[max_time_out_set];
			run_stop_confiq = new byte[max_run_stop_confiq];
			have_RTC = 0;
			Cover_the_pins = 0;
			have_wifi = 0;
			have_ethernet = 0;
			have_can = 0;
			producted_year = 21;
			producted_month = 0;
			board_build = 0;
		}
	}
}
