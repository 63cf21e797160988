/*
 * Builds tooltip text that describes which values a hardware memory box accepts, and turns a
 * numeric address into a variable name made of a prefix string and an index. Both methods read the
 * per-type size limits in vars_main and use the same set of BoxInt prefix strings.
 * get_variabelOf_adres returns one of those prefixes followed by an index, and
 * get_Tooltip_hardware_box looks for the same prefixes in mem.valid and appends a range
 * description for each one.
 */
using System;
using System.Windows.Forms;
using System.Windows;
using System.Windows.Controls;

namespace Privitia
{
    public partial class fun_tools
    {

        /// <summary>
        /// Walks mem.valid in order and appends one fragment for each entry, so the tooltip follows
        /// the order of the array. An empty array gives "". cell_comper is not read here.
        /// </summary>
        public static string get_Tooltip_hardware_box(Memory_hardware_information mem , Cell cell_comper)
        {
            string msg = "";
            for (int i = 0; i < mem.valid.Length; i++)
            {
                if (mem.valid[i] == (string)BoxInt(712))
                {
                    // Prints the highest valid index, not the count. For example, a max_MB_X of 16
                    // shows "15".
                    msg += (string)BoxInt(19608) + (vars_main.max_MB_X - 1).ToString();
                }
                else if (mem.valid[i] == (string)BoxInt(718))
                {
                    msg += (string)BoxInt(19622) + (vars_main.max_MB_Y - 1).ToString();
                }
                else if (mem.valid[i] == (string)BoxInt(724))
                {
                    msg += (string)BoxInt(19636) + (vars_main.max_MB_M - 1).ToString();
                }
                else if (mem.valid[i] == (string)BoxInt(730))
                {
                    msg += (string)BoxInt(19650) + (vars_main.max_MB_S - 1).ToString();
                }
                else if (mem.valid[i] == (string)BoxInt(736))
                {
                    msg += (string)BoxInt(19664) + (vars_main.max_MB_T - 1).ToString();
                }
                else if (mem.valid[i] == (string)BoxInt(742))
                {
                    msg += (string)BoxInt(19678) + (vars_main.max_MB_C - 1).ToString();
                }
                else if (mem.valid[i] == (string)BoxInt(748))
                {
                    msg += (string)BoxInt(19692) + (vars_main.max_Reg_W - 1).ToString();
                }
                else if (mem.valid[i] == (string)BoxInt(754))
                {
                    msg += (string)BoxInt(19706) + (vars_main.max_Reg_D - 1).ToString();
                }
                else if (mem.valid[i] == (string)BoxInt(760))
                {
                    msg += (string)BoxInt(19720) + (vars_main.max_Reg_F - 1).ToString();
                }
                else if (mem.valid[i] == (string)BoxInt(766))
                {
                    // These four prefixes show the limit minus 17 rather than minus 1. For
                    // example, a max_MB_X of 32 shows "15".
                    msg += (string)BoxInt(19734) + (vars_main.max_MB_X - 17).ToString();
                }
                else if (mem.valid[i] == (string)BoxInt(774))
                {
                    msg += (string)BoxInt(19752) + (vars_main.max_MB_Y - 17).ToString();
                }
                else if (mem.valid[i] == (string)BoxInt(782))
                {
                    msg += (string)BoxInt(19770) + (vars_main.max_MB_M - 17).ToString();
                }
                else if (mem.valid[i] == (string)BoxInt(790))
                {
                    msg += (string)BoxInt(19788) + (vars_main.max_MB_S - 17).ToString();
                }
                else if (mem.valid[i] == (string)BoxInt(4412))
                {
                    // The minimum and maximum are written in base 16. For example, 255 becomes
                    // "ff".
                    msg += (string)BoxInt(19806) + Convert.ToString(mem.minimum, 16) + (string)BoxInt(20170) + Convert.ToString(mem.maximum, 16) + (string)BoxInt(7164);
                }
                else if (mem.valid[i] == (string)BoxInt(4420))
                {
                    msg += (string)BoxInt(19852);
                    // A minimum below the 16-bit signed range is replaced by fixed text. Otherwise
                    // the minimum is written in base 2, so 5 becomes "101".
                    if (mem.minimum < -32768)
                    {
                        msg += (string)BoxInt(20180);
                    }
                    else
                    {
                        msg += Convert.ToString(mem.minimum, 2) + (string)BoxInt(20224);
                    }
                    if (mem.minimum > 32767)
                    {
                        msg += (string)BoxInt(20236);
                    }
                    else
                    {
                        msg += Convert.ToString(mem.maximum, 2);
                    }
                }
                else if (mem.valid[i] == (string)BoxInt(4388))
                {
                    msg += (string)BoxInt(19980);
                    // A negative minimum is replaced by fixed text, and the maximum is always
                    // printed in decimal.
                    if (mem.minimum < 0)
                    {
                        msg += (string)BoxInt(20024);
                    }
                    else
                    {
                        msg += mem.minimum.ToString() + (string)BoxInt(20034);
                    }
                    msg += mem.maximum.ToString() + (string)BoxInt(7164);
                }
                else if (mem.valid[i] == (string)BoxInt(4396))
                {
                    msg += (string)BoxInt(20042) + Convert.ToString(mem.minimum) + (string)BoxInt(20034) + Convert.ToString(mem.maximum) + (string)BoxInt(7164);
                }
                else if (mem.valid[i] == (string)BoxInt(4404))
                {
                    msg += (string)BoxInt(20082) + Convert.ToString(mem.minimum) + (string)BoxInt(20110) + Convert.ToString(mem.maximum) + (string)BoxInt(7164);
                }
                else if (mem.valid[i] == (string)BoxInt(4380))
                {
                    msg += (string)BoxInt(20122);
                }

                // The separator goes only between fragments, never after the last one. An entry
                // that matches no prefix adds no text but still gets a separator.
                if (i < mem.valid.Length - 1)
                {
                    msg += (string)BoxInt(16692);
                }
            }
            return msg;
        }

        /// <summary>
        /// bit_or_reg picks between two address maps, one with a single address per item and one
        /// for registers. Each range is a fixed base plus the configured count. Ranges are tested
        /// in order and the first match wins. A mode string that matches neither map, or an address
        /// outside every range, falls through to null.
        /// </summary>
        public static string get_variabelOf_adres(int address, string bit_or_reg)
        {
            if (bit_or_reg == (string)BoxInt(8564))
            {
                // Addresses in this map are 1-based, so address 1 gives index 0. For example,
                // address 300 lies past the base of 256, and if max_MB_Y is at least 44 it returns
                // the 718 prefix with index 300 - 257 = 43.
                if (address > 0 && address <= vars_main.max_MB_X)
                {
                    return (string)BoxInt(712) + (address - 1).ToString();
                }
                else if (address > 256 && address <= vars_main.max_MB_Y + 256)
                {
                    return (string)BoxInt(718) + (address - 257).ToString();
                }
                else if (address > 512 && address <= vars_main.max_MB_M + 512)
                {
                    return (string)BoxInt(724) + (address - 513).ToString();
                }
                else if (address > 4608 && address <= 4608 + vars_main.max_MB_S)
                {
                    return (string)BoxInt(730) + (address - 4609).ToString();
                }
                else if (address > 5120 && address <= 5120 + vars_main.max_MB_T)
                {
                    return (string)BoxInt(736) + (address - 5121).ToString();
                }
                else if (address > 5632 && address <= 5632 + vars_main.max_MB_C)
                {
                    return (string)BoxInt(742) + (address - 5633).ToString();
                }
            }
            else if (bit_or_reg == (string)BoxInt(8570))
            {
                // Each item in this range takes two addresses, which is why the span is doubled
                // and the offset is halved. Addresses 5 and 6 both give index (5 - 1) / 2 = 2 and
                // (6 - 1) / 2 = 2.
                if (address > 0 && address <= vars_main.max_Reg_D * 2)
                {
                    return (string)BoxInt(754) + ((address - 1) / 2).ToString();
                }
                else if (address > 4096 && address <= 4096 + vars_main.max_Reg_F * 2)
                {
                    return (string)BoxInt(760) + ((address - 4097) / 2).ToString();
                }
                else if (address > 8192 && address <= 8192 + vars_main.max_Reg_W)
                {
                    // This range uses one address per item, so neither the span nor the offset is
                    // scaled.
                    return (string)BoxInt(748) + (address - 8193).ToString();
                }
                else if (address > 16384 && address <= 16384 + vars_main.max_Reg_T * 2)
                {
                    // This range returns the same prefixes as the timer and counter ranges in the
                    // other map, but here each item spans two addresses.
                    return (string)BoxInt(736) + ((address - 16385) / 2).ToString();
                }
                else if (address > 17408 && address <= 17408 + vars_main.max_Reg_C * 2)
                {
                    return (string)BoxInt(742) + ((address - 17409) / 2).ToString();
                }
            }
            // Callers must handle null, which means the address has no variable name.
            return null;
        }
    }
}
