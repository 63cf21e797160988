/*
 * Reads and writes the label and description text kept on single memory cells and registers, each
 * addressed by a string such as "M12". The first character selects one of nine arrays: the M, X,
 * Y, S, T and C memory blocks or the W, D and F registers. The rest of the string is the element
 * index. The two setters and the getter parse the address the same way: they reject null or
 * one-character input, split off the type letter, and stop quietly if the remainder is not an
 * integer. An unknown type letter changes nothing and reads as an empty string.
 */
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;



namespace Privitia
{
    public partial class Memory_alluction
    { 
        /// <summary>
        /// Sets lable_set as the Lable of the addressed element. For example, "Y3" gives data_type
        /// "Y" and data "3", so MemoryBlockY[3].Lable is replaced. Invalid or unmatched addresses
        /// return without changing anything.
        /// </summary>
        public static void set_variable_lable_(string lable_set, string input_string)
        {
            bool if_visial;
            // Requiring at least two characters means there is always a type letter and at least
            // one index character, so both Substring calls below have something to take.
            if (input_string != null && input_string.Length > 1)
                if_visial = true;
            else
                if_visial = false;

            if (!if_visial)
                return;

            // Takes everything after the first character, so "D100" yields "100" and the index can
            // have any number of digits.
            string data = input_string.Substring(1, input_string.Length - 1);
            string data_type = input_string.Substring(0, 1);

            int index;

            // Parsing here decides whether the address is usable. Text such as "MX1" fails, so the
            // method returns before any array is touched.
            if (!int.TryParse(data, out index))
                return;

            // The match is exact and case-sensitive. A lowercase letter such as "m5" falls through
            // to default and does nothing.
            switch (data_type)
            {
                case "M":

                    index = int.Parse(data);
                    MemoryBlockM[index].Lable = lable_set;
                    break;
                case "X":
                    index = int.Parse(data);
                    MemoryBlockX[index].Lable = lable_set;
                    break;

                case "Y":
                    index = int.Parse(data);
                    MemoryBlockY[index].Lable = lable_set;
                    break;
                case "S":
                    index = int.Parse(data);
                    MemoryBlockS[index].Lable = lable_set;
                    break;
                case "T":
                    index = int.Parse(data);
                    MemoryBlockT[index].Lable = lable_set;
                    break;
                case "C":
                    index = int.Parse(data);
                    MemoryBlockC[index].Lable = lable_set;
                    break;
                case "W":
                    index = int.Parse(data);
                    // W, D and F address the register arrays rather than the memory blocks, but
                    // they are handled the same way.
                    Reg_W[index].Lable = lable_set;

                    break;
                case "D":
                    index = int.Parse(data);
                    Reg_D[index].Lable = lable_set;

                    break;
                case "F":
                    index = int.Parse(data);
                    Reg_F[index].Lable = lable_set;
                    break;
                default:

                    break;
            }
        }
        /// <summary>
        /// Follows the same parsing and dispatch as set_variable_lable_ but writes the Description
        /// property. For example, "C0" sets MemoryBlockC[0].Description to description_set.
        /// </summary>
        public  static void set_variable_description_(string description_set, string input_string)
        {

            bool if_visial;
            if (input_string != null && input_string.Length > 1)
                if_visial = true;
            else
                if_visial = false;

            if (!if_visial)
                return;

            string data = input_string.Substring(1, input_string.Length - 1);
            string data_type = input_string.Substring(0, 1);

            int index;

            if (!int.TryParse(data, out index))
                return;

            switch (data_type)
            {
                case "M":

                    index = int.Parse(data);
                    MemoryBlockM[index].Description = description_set;
                    break;
                case "X":
                    index = int.Parse(data);
                    MemoryBlockX[index].Description = description_set;
                    break;

                case "Y":
                    index = int.Parse(data);
                    MemoryBlockY[index].Description = description_set;
                    break;
                case "S":
                    index = int.Parse(data);
                    MemoryBlockS[index].Description = description_set;
                    break;
                case "T":
                    index = int.Parse(data);
                    MemoryBlockT[index].Description = description_set;
                    break;
                case "C":
                    index = int.Parse(data);
                    MemoryBlockC[index].Description = description_set;
                    break;
                case "W":
                    index = int.Parse(data);
                    Reg_W[index].Description = description_set;
                    break;
                case "D":
                    index = int.Parse(data);
                    Reg_D[index].Description = description_set;
                    break;
                case "F":
                    index = int.Parse(data);
                    Reg_F[index].Description = description_set;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns the Lable of the addressed element. It returns an empty string for null, short
        /// or non-numeric input, for an unknown letter, or when the index is not below the matching
        /// vars_main maximum.
        /// </summary>
        public static string get_variable_lable_(string input_string)
        {

            // Empty-string default that every early return and unmatched case passes back to the
            // caller.
            string bit_outStr = "";
            bool if_visial;
            if (input_string != null && input_string.Length > 1)
                if_visial = true;
            else
                if_visial = false;

            if (!if_visial)
                return bit_outStr;

            string data = input_string.Substring(1, input_string.Length - 1);
            string data_type = input_string.Substring(0, 1);

            int index = 0;

            if (!int.TryParse(data, out index))
                return bit_outStr;

            switch (data_type)
            {
                case "M":

                    index = int.Parse(data);
                    // Reads only when the index is below vars_main.max_MB_M. If max_MB_M were 100,
                    // "M99" would return MemoryBlockM[99].Lable, while "M100" would leave the
                    // result empty.
                    if (index < vars_main.max_MB_M)
                        bit_outStr = MemoryBlockM[index].Lable;
                    break;
                case "X":
                    index = int.Parse(data);
                    if (index < vars_main.max_MB_X)
                        bit_outStr = MemoryBlockX[index].Lable;
                    break;

                case "Y":
                    index = int.Parse(data);
                    if (index < vars_main.max_MB_Y)
                        bit_outStr = MemoryBlockY[index].Lable;
                    break;
                case "S":
                    index = int.Parse(data);
                    if (index < vars_main.max_MB_S)
                        bit_outStr = MemoryBlockS[index].Lable;
                    break;
                case "T":
                    index = int.Parse(data);
                    if (index < vars_main.max_MB_T)
                        bit_outStr = MemoryBlockT[index].Lable;
                    break;
                case "C":
                    index = int.Parse(data);
                    if (index < vars_main.max_MB_C)
                        bit_outStr = MemoryBlockC[index].Lable;
                    break;
                case "W":
                    index = int.Parse(data);
                    // The register cases check against their own limits, max_Reg_W, max_Reg_D and
                    // max_Reg_F, not the memory-block maximums.
                    if (index < vars_main.max_Reg_W)
                        bit_outStr = Reg_W[index].Lable;
                    break;
                case "D":
                    index = int.Parse(data);
                    if (index < vars_main.max_Reg_D)
                        bit_outStr = Reg_D[index].Lable;
                    break;
                case "F":
                    index = int.Parse(data);
                    if (index < vars_main.max_Reg_F)
                        bit_outStr = Reg_F[index].Lable;
                    break;
                default:
                    break;
            }

            // Holds either the stored label or the empty default set at the top.
            return bit_outStr;


        }
    }
}
