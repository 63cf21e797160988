/*
 * Turns a memory operand string into a numeric address and builds tooltip text from it. The
 * string, or the memory's tag when it has one, is split into a letter prefix and a decimal offset.
 * The prefix selects a base address and an upper limit from vars_main, and the address is base
 * plus offset plus a shift set by program_setting.selection_hmi_master. dis_step then chooses
 * between the bare decimal address and a text with decimal and hexadecimal forms. Empty,
 * unparsable, unknown or out-of-range input returns null.
 */
using System;
using System.Windows.Forms;
using System.Windows.Controls;
using System.Xaml;
using System.Windows;
using SimpleWifi;
using System.Drawing.Imaging;
using System.IO.Compression;
using System.Net.NetworkInformation;
using System.Text;
using OfficeOpenXml;

namespace Privitia
{
    public partial class fun_tools
    {
        public static string get_tooltip_address(Memory mem, string bit_or_reg, int dis_step)
        {
            string s = null;
            bool valid = true;
            int s_max = -1;
            string memory_uu = mem.memory_;
            // One is added to every address unless selection_hmi_master matches one of three
            // values, which makes it zero.
            int offset_plus = 1;
            string memory = null;
            int offset = 0;
            int address;

            string hmi_master = program_setting.selection_hmi_master;
            if (hmi_master != null)
            {
                if (hmi_master == (string)BoxInt(8594) || hmi_master == (string)BoxInt(8696) || hmi_master == (string)BoxInt(8710))
                {
                    offset_plus = 0;
                }
            }

            // When a tag exists, the tag is parsed in place of the memory string, and the memory
            // string is kept so that dis_step 2 can show both.
            if (GetMemoryTag(mem) != null)
            {
                memory = memory_uu;
                memory_uu = (string)GetMemoryTag(mem);
            }
            address = 0;

            // Checked after the tag swap, so an empty tag also returns null before Substring runs.
            if (memory_uu == null || memory_uu.Length < 1)
            {
                return null;
            }

            string number_s = memory_uu.Substring(1, memory_uu.Length - 1);
            string memory_upper = memory_uu.ToUpper();
            string bit_s = memory_upper.Substring(0, 1);
            // By default the prefix is one character. If the string is longer than two characters
            // and its second character is not a digit, the prefix is two characters; for example
            // "AB12" gives prefix "AB" and number "12".
            if (memory_uu.Length > 2 && !int.TryParse(memory_upper.Substring(1, 1), out offset))
            {
                number_s = memory_uu.Substring(2, memory_uu.Length - 2);
                bit_s = memory_upper.Substring(0, 2);
            }
            // A failed parse sets offset to 0, so valid must carry the failure.
            if (!int.TryParse(number_s, out offset))
            {
                valid = false;
            }

            // The branch tests below compare exact strings, so this lowering decides which branch
            // can match. Two prefixes keep their case unless bit_or_reg equals the first tested
            // value.
            if (bit_or_reg == (string)BoxInt(8564) || (bit_s != (string)BoxInt(736) && bit_s != (string)BoxInt(742)))
            {
                bit_s = bit_s.ToLower();
            }

            // Each branch sets an exclusive offset limit and an address of base plus offset plus
            // offset_plus; offset 10 with offset_plus 1 gives 523 here. Paired branches share a
            // base and differ only in a limit 16 lower.
            if (bit_s == (string)BoxInt(20278))
            {
                s_max = vars_main.max_MB_M;
                address = offset + 512 + offset_plus;
            }
            else if (bit_s == (string)BoxInt(20336))
            {
                s_max = vars_main.max_MB_M - 16;
                address = offset + 512 + offset_plus;
            }
            else if (bit_s == ResourceStrings.ResourceStrings.GetString(20272))
            {
                s_max = vars_main.max_MB_Y;
                address = offset + 256 + offset_plus;
            }
            else if (bit_s == (string)BoxInt(20328))
            {
                s_max = vars_main.max_MB_Y - 16;
                address = offset + 256 + offset_plus;
            }
            else if (bit_s == ResourceStrings.ResourceStrings.GetString(2352))
            {
                s_max = vars_main.max_MB_X;
                address = offset + offset_plus;
            }
            else if (bit_s == (string)BoxInt(20320))
            {
                s_max = vars_main.max_MB_X - 16;
                address = offset + offset_plus;
            }
            else if (bit_s == (string)BoxInt(20284))
            {
                s_max = vars_main.max_MB_S;
                address = offset + 4608 + offset_plus;
            }
            else if (bit_s == ResourceStrings.ResourceStrings.GetString(20344))
            {
                s_max = vars_main.max_MB_S - 16;
                address = offset + 4608 + offset_plus;
            }
            else if (bit_s == ResourceStrings.ResourceStrings.GetString(20290))
            {
                s_max = vars_main.max_MB_T;
                address = offset + 5120 + offset_plus;
            }
            else if (bit_s == (string)BoxInt(20296))
            {
                s_max = vars_main.max_MB_C;
                address = offset + 5632 + offset_plus;
            }
            else if (bit_s == (string)BoxInt(20314))
            {
                s_max = vars_main.max_Reg_W;
                address = offset + 8192 + offset_plus;
            }
            else if (bit_s == (string)BoxInt(20302))
            {
                s_max = vars_main.max_Reg_F;
                // Here and in the next three branches the offset is doubled, so offset 10 with
                // offset_plus 1 gives 21, or 4117 with the 4096 base.
                address = offset * 2 + offset_plus;
            }
            else if (bit_s == (string)BoxInt(20308))
            {
                s_max = vars_main.max_Reg_F;
                address = offset * 2 + 4096 + offset_plus;
            }
            else if (bit_s == (string)BoxInt(736))
            {
                s_max = vars_main.max_Reg_T;
                address = offset * 2 + 16384 + offset_plus;
            }
            else if (bit_s == (string)BoxInt(742))
            {
                s_max = vars_main.max_Reg_C;
                address = offset * 2 + 17408 + offset_plus;
            }

            // An unmatched prefix leaves s_max at -1, so every offset fails this test and the
            // method returns null.
            if (offset >= s_max || offset < 0)
            {
                valid = false;
            }

            if (valid == false)
            {
                return null;
            }

            // 0 returns only the decimal address, negative values return null, 2 prepends the
            // operand names, and any other positive value omits them.
            if (dis_step == 0)
            {
                s = address.ToString();
                return s;
            }
            if (dis_step < 0)
            {
                return null;
            }

            if (dis_step == 2)
            {
                s = memory_uu.ToUpper() + ResourceStrings.ResourceStrings.GetString(16692);
                if (memory != null)
                {
                    s = s + (string)BoxInt(20352) + memory + (string)BoxInt(16692);
                }
            }
            else
            {
                s = "";
            }

            s = s + ResourceStrings.ResourceStrings.GetString(20366) + address.ToString() + (string)BoxInt(16692);
            // Convert.ToString with base 16 gives, for example, "20B" for address 523.
            s = s + (string)BoxInt(20402) + Convert.ToString(address, 16).ToUpper() + (string)BoxInt(16692);

            // A trailing text is added only for two values of bit_or_reg; any other value adds
            // nothing.
            if (bit_or_reg == (string)BoxInt(8564))
            {
                s = s + (string)BoxInt(20434);
            }
            else if (bit_or_reg == (string)BoxInt(8570))
            {
                s = s + (string)BoxInt(20486);
            }
            return s;
        }
    }
}
