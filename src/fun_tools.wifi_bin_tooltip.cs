/*
 * Reports whether a Wi-Fi adapter is active, checks that a string is upper-case hexadecimal, and
 * builds a tooltip for a memory entry. The tooltip builder reads a Memory's valid, description and
 * code arrays and its minimum, maximum, bits and OBJ values, and compares it with the cell's first
 * two memory entries. The text pieces it joins all come from static vars_main fields and helpers,
 * so their order of appending sets the order of the lines.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Media.Animation;

using System.Net.NetworkInformation;

using System.Security.Cryptography;

namespace Privitia
{
    public partial class fun_tools
    {

        #region cek_my_have_state

        /// <summary>
        /// Returns true at the first interface that is both Up and Wireless80211; the break stops
        /// the scan there. With no interfaces, or none that match, it returns false.
        /// </summary>
        public static bool have_wifi_hardware()
        {
            bool ret = false;
            NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();

            for (int i = 0; i < interfaces.Length; i++)
            {
                var isUp = interfaces[i].OperationalStatus == OperationalStatus.Up;
                var isWifi = interfaces[i].NetworkInterfaceType == NetworkInterfaceType.Wireless80211;

                if (isUp && isWifi)
                {
                    ret = true;
                    break;
                }
            }

            return ret;
        }


#pragma warning disable 0219
        /// <summary>
        /// True when every character is 0-9 or A-F, so "1F" passes and "1f" fails because lower
        /// case is not accepted. An empty string returns true. A miss sets the result to false but
        /// the loop keeps scanning the rest.
        /// </summary>
        public static bool check_string_bin(string input_string)
        {
            bool ret=true;

            for (int i = 0; i < input_string.Length; i++)
            {
                string symbol =input_string.Substring(i, 1);

                if (!(symbol.Equals("0") || symbol.Equals("1") || symbol.Equals("2") || symbol.Equals("3") ||
                      symbol.Equals("4") || symbol.Equals("5") || symbol.Equals("6") || symbol.Equals("7") ||
                      symbol.Equals("8") || symbol.Equals("9") || symbol.Equals("A") || symbol.Equals("B") ||
                      symbol.Equals("C") || symbol.Equals("D") || symbol.Equals("E") || symbol.Equals("F")))
                      
                      {
                          ret=false;
                      }
            }

            return ret;
        }

#pragma warning restore 0219
        #endregion cek_my_have_state

#pragma warning disable 0219
        public static string get_Tooltip(Memory mem,Cell cell_comper)
        {
			string tooltip_string = "";

			// Both flags are checked together at the end; when both are true the tooltip_few text
			// is appended.
			bool tooltip_string_flag_eq=mem.valid==cell_comper.memory[0].valid;
			bool tooltip_string_flag_eq1=mem.valid==cell_comper.memory[1].valid;

			// Element number 240 later adds the star note, and 220 or 221 adds the two-line star
			// note.
			int flag_type = (cell_comper.element_number == 240) ? 1 : 0;
			int flag_type_2L = ((cell_comper.element_number == 220) || (cell_comper.element_number == 221)) ? 1 : 0;

			for (int i = 0; i < mem.valid.Length; i++)
			{
				// Each element is lower-cased before the check, and the triple backticks are
				// removed from the prefix before it is searched for.
				if (mem.valid[i].ToLower().Contains(vars_main.tooltip_prefix.Replace("```", "")))
				{
                    tooltip_string = tooltip_string + vars_main.tooltip_file;
					break;
                }
            }

			for (int i = 0; i < mem.description.Length; i++)
			{
				if (mem.description[i].ToLower().Contains(vars_main.tooltip_prefix.Replace("```", "")))
				{
                    tooltip_string = tooltip_string + vars_main.tooltip_file;
					break;
                }
			}

			for (int i = 0; i < mem.valid.Length; i++)
			{
				if (mem.valid[i].ToLower().Contains(vars_main.tooltip_prefix.Replace("```", "")))
				{
					tooltip_string = tooltip_string + vars_main.tooltip_file;
					break;
				}
			}

			for (int i = 0; i < mem.description.Length; i++)
			{
				if (mem.description[i].ToLower().Contains(vars_main.tooltip_prefix.Replace("```", "")))
				{
					tooltip_string = tooltip_string + vars_main.tooltip_file;
					break;
				}
			}

			// Each marker loop appends its text at most once, because break stops it after the
			// first element with the tag. Tags are matched in any case, so "[B]" counts as "[b]".
			for (int i = 0; i < mem.valid.Length; i++)
			{
                if (mem.valid[i].ToLower().Contains("[b]"))
                {
                    tooltip_string = tooltip_string + vars_main.tooltip_strong;
                    break;
                }
			}

			for (int i = 0; i < mem.valid.Length; i++)
			{
				if (mem.valid[i].ToLower().Contains("[i]"))
				{
					tooltip_string = tooltip_string + vars_main.tooltip_italic;
					break;
				}
			}

			for (int i = 0; i < mem.valid.Length; i++)
			{
				if (mem.valid[i].ToLower().Contains("[r]"))
				{
					tooltip_string = tooltip_string + vars_main.tooltip_rpn;
					break;
				}
			}

			for (int i = 0; i < mem.valid.Length; i++)
			{
				if (mem.valid[i].ToLower().Contains("[d]"))
				{
					tooltip_string = tooltip_string + vars_main.tooltip_decimal;
					break;
				}
			}

			for (int i = 0; i < mem.valid.Length; i++)
			{
				if (mem.valid[i].ToLower().Contains("[x]"))
				{
					tooltip_string = tooltip_string + vars_main.tooltip_hex;
					break;
				}
			}

			for (int i = 0; i < mem.valid.Length; i++)
			{
				if (mem.valid[i].ToLower().Contains("[p]"))
				{
					tooltip_string = tooltip_string + vars_main.tooltip_ip;
					break;
				}
			}

			for (int i = 0; i < mem.valid.Length; i++)
			{
				if (mem.valid[i].ToLower().Contains("[n]"))
				{
					tooltip_string = tooltip_string + vars_main.tooltip_null;
					break;
				}
			}

			for (int i = 0; i < mem.valid.Length; i++)
			{
				if (mem.valid[i].ToLower().Contains("[c]"))
				{
					tooltip_string = tooltip_string + vars_main.tooltip_const;
						break;
				}
			}

			for (int i = 0; i < mem.valid.Length; i++)
			{
				if (mem.valid[i].ToLower().Contains("[m]"))
				{
					tooltip_string = tooltip_string + vars_main.tooltip_mnemonic;
					break;
				}
			}

			for (int i = 0; i < mem.valid.Length; i++)
			{
                if (mem.valid[i].ToLower().Contains("[t]"))
                {
                    tooltip_string = tooltip_string + vars_main.tooltip_test;
                    break;
                }
			}

			for (int i = 0; i < mem.valid.Length; i++)
			{
				if (mem.valid[i].ToLower().Contains("[l]"))
				{
					tooltip_string = tooltip_string + vars_main.tooltip_special;
					break;
				}
			}

			// The header and the code lines are added only when at least one marker text was
			// appended above. Each code line that holds added_menu_prefix is appended whole,
			// followed by a newline.
			if (tooltip_string != "")
			{
				tooltip_string = tooltip_string + vars_main.tooltip_allname;

				for (int i = 0; i < mem.code.Length; i++)
				{
					if (mem.code[i].Contains(vars_main.added_menu_prefix))
						tooltip_string = tooltip_string + mem.code[i] + Environment.NewLine;
				}
			}

			tooltip_string = tooltip_string + vars_main.tooltip_range;

			// With bits at 0 only the maximum is shown. Otherwise both bounds are shown in hex
			// with at least two digits, for example minimum 0 and maximum 255 give "00 - FF".
			if (mem.bits == 0)
				tooltip_string = tooltip_string + vars_main.tooltip_range_bit + mem.maximum + "]" + vars_main.tooltip_end;
			else
				tooltip_string = tooltip_string + vars_main.tooltip_range_bit + mem.minimum.ToString("X2") + " - " + mem.maximum.ToString("X2") + "]" + vars_main.tooltip_end;

			// The byte section is shown only when the minimum is 0 or more. OBJ 240 or 221 pads
			// the bounds to four digits and any other value pads them to two, so a minimum of 5
			// shows as "0005" or "05".
			if ((mem.minimum < 0)==false)
			{
				tooltip_string = tooltip_string + vars_main.tooltip_range_byte;
				tooltip_string = tooltip_string + "[" + vars_main.tooltip_range_bit + vars_main.get_fun_get_sign_mode(mem)+"] " + ((mem.OBJ == 240) || (mem.OBJ == 221) ? Convert.ToInt32(mem.minimum).ToString("D4") : Convert.ToInt32(mem.minimum).ToString("D2")) + " - [" + vars_main.tooltip_range_bit + vars_main.get_fun_get_sign_mode(mem) + "] " + ((mem.OBJ == 240) || (mem.OBJ == 221) ? Convert.ToInt32(mem.maximum).ToString("D4") : Convert.ToInt32(mem.maximum).ToString("D2")) + vars_main.tooltip_end;
			}

			// The decimal section is shown when the minimum is -128 or more. The sign-mode offset
			// is subtracted from each bound before padding to five or three digits, so with an
			// offset of 0 and a minimum of 7 the short form is "007".
			if ((mem.minimum < -128)==false)
			{
				tooltip_string = tooltip_string + vars_main.tooltip_range_dec;
                tooltip_string = tooltip_string + "[" + vars_main.tooltip_range_bit + vars_main.get_fun_get_sign_mode(mem) + "] " + ((mem.OBJ == 240) || (mem.OBJ == 221) ? (Convert.ToInt32(mem.minimum - vars_main.get_fun_get_sign_mode_S(mem))).ToString("D5") : (Convert.ToInt32(mem.minimum - vars_main.get_fun_get_sign_mode_S(mem))).ToString("D3")) + " - [" + vars_main.tooltip_range_bit + vars_main.get_fun_get_sign_mode(mem) + "] " + ((mem.OBJ == 240) || (mem.OBJ == 221) ? (Convert.ToInt32(mem.maximum - vars_main.get_fun_get_sign_mode_S(mem))).ToString("D5") : (Convert.ToInt32(mem.maximum - vars_main.get_fun_get_sign_mode_S(mem))).ToString("D3")) + vars_main.tooltip_end;
			}

			// The word section is shown when the minimum is -32768 or more. The minimum uses four
			// hex digits and the maximum at least two, so 1 and 300 give "0x0001" and "0x12C".
			if ((mem.minimum < -32768)==false)
			{
				tooltip_string = tooltip_string + vars_main.tooltip_range_word;
				tooltip_string = tooltip_string + vars_main.tooltip_range_bit + "[0x" + Convert.ToInt32(mem.minimum).ToString("X4") + "] - [0x" + Convert.ToInt32(mem.maximum).ToString("X2") + "]" + vars_main.tooltip_end;
			}

			// Appended when the minimum is 0 or below.
			if ((mem.minimum > 0)==false)
				tooltip_string=tooltip_string+vars_main.tooltip_range_null;
			
			// Appended when the maximum is at least the minimum, which includes equal bounds.
			if ((mem.maximum < mem.minimum)==false)
                tooltip_string=tooltip_string+vars_main.tooltip_range_const;
    
            // The overload note needs a minimum of 32767 or less, and the underbit note below
            // needs a maximum above 32767, so both can appear together.
            if ((mem.minimum > 32767)==false)
                tooltip_string=tooltip_string+vars_main.tooltip_range_overload;

			if (mem.maximum > 32767)
                tooltip_string=tooltip_string+vars_main.tooltip_range_underbit;

            if ((flag_type == 1))
            {
                tooltip_string = tooltip_string + vars_main.tooltip_range_star;
            }

            if ((flag_type_2L == 1))
            {
                tooltip_string = tooltip_string + vars_main.tooltip_range_star_2L;
            }

			if ((tooltip_string_flag_eq) && (tooltip_string_flag_eq1))
                tooltip_string=tooltip_string+vars_main.tooltip_few;

            return tooltip_string;
        }
#pragma warning restore 0219
    }
}
