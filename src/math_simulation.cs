/*
 * Stores a double into one of several register arrays chosen by a numeric type code, clamping it
 * to the target's range and reporting any clamp through the return value. Codes 6, 7, 9 and 10
 * write one element of Reg_W, Reg_D, Reg_T or Reg_C. Code 8 writes Reg_F with no range check.
 * Codes 11 to 14 spread a clamped 16-bit value over sixteen consecutive elements of MB_X, MB_Y,
 * MB_M or MB_S. Any other code writes nothing and returns 0.
 */
using System;
using System.IO.Ports;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Controls;
using Privitia;
using System.Net.Sockets;

namespace Privitia
{
    partial class simulation : vars_main
    {
        //-----------------------------------------------------------------
        int set_value_double(int type_reg, int index_reg, double value)
        {
            // Zero means the value fit; 1, 2, 4 or 5 tells which clamp applied, with 1 shared by
            // both 16-bit paths.
            int return_val = 0;
            int i;
            int bits;
            bool bit;

            switch (type_reg)
            {
                case 6: // 16 Bit
                    // In-range fractions are truncated toward zero by the cast, so 12.7 stores 12.
                    if (value <= 32767 && value >= (-32768))
                        Reg_W[index_reg] = (short)value;
                    else
                    {
                        // A NaN value fails every comparison here, so the element keeps its old
                        // value while the method still returns 1.
                        if (value > 32767)
                            Reg_W[index_reg] = 32767;
                        else if (value < (-32768))
                            Reg_W[index_reg] = -32768;
                        return_val = 1;
                    }
                    break;
                case 7: // 32 Bit
                    // 2147483647.5 exceeds the upper bound and is stored as int.MaxValue with
                    // return code 2.
                    if (value <= 2147483647 && value >= (-2147483648))
                        Reg_D[index_reg] = (int)value;
                    else
                    {
                        if (value > 2147483647)
                            Reg_D[index_reg] = int.MaxValue;
                        else if (value < (-2147483648))
                            Reg_D[index_reg] = int.MinValue;
                        return_val = 2;
                    }
                    break;
                case 8: // Float
                    // The narrowing cast rounds to the nearest float, and values beyond float
                    // range become infinity without any return code.
                    Reg_F[index_reg] = (Single)value;
                    break;
                case 9: // 32 Bit, not negative
                    // Negative input clamps to zero, so -3.5 stores 0 and returns 4.
                    if (value <= 2147483647 && value >= 0)
                        Reg_T[index_reg] = (int)value;
                    else
                    {
                        if (value > 2147483647)
                            Reg_T[index_reg] = int.MaxValue;
                        else if (value < 0)
                            Reg_T[index_reg] = 0;
                        return_val = 4;
                    }
                    break;
                case 10: // 32 Bit
                    if (value <= 2147483647 && value >= (-2147483648))
                        Reg_C[index_reg] = (int)value;
                    else
                    {
                        if (value > 2147483647)
                            Reg_C[index_reg] = int.MaxValue;
                        else if (value < (-2147483648))
                            Reg_C[index_reg] = int.MinValue;
                        return_val = 5;
                    }
                    break;
                // Value 5 is bits 101, so elements index_reg and index_reg+2 become 1 and the
                // other fourteen become 0; index_reg needs sixteen slots after it.
                case 11: // 16 bits
                case 12: // 16 bits
                case 13: // 16 bits
                case 14: // 16 bits
                    if (value <= 32767 && value >= (-32768))
                        bits = (int)value;
                    else
                    {
                        // The final else is reached only by NaN, which writes all sixteen bits as
                        // 0.
                        if (value > 32767)
                            bits = 32767;
                        else if (value < (-32768))
                            bits = -32768;
                        else
                            bits = 0;
                        return_val = 1;
                    }

                    for (i = 0; i < 16; i++)
                    {
                        // Shift binds tighter than &, so this tests bit i; -32768 sets only the
                        // sixteenth element.
                        bit = (bits >> i & 0x01) == 1;
                        switch (type_reg)
                        {
                            case 11:
                                if (bit)
                                    MB_X[index_reg + i] = 1;
                                else
                                    MB_X[index_reg + i] = 0;
                                break;
                            case 12:
                                if (bit)
                                    MB_Y[index_reg + i] = 1;
                                else
                                    MB_Y[index_reg + i] = 0;
                                break;
                            case 13:
                                if (bit)
                                    MB_M[index_reg + i] = 1;
                                else
                                    MB_M[index_reg + i] = 0;
                                break;
                            // Type code 14 lands here.
                            default:
                                if (bit)
                                    MB_S[index_reg + i] = 1;
                                else
                                    MB_S[index_reg + i] = 0;
                                break;
                        }
                    }
                    break;
            }

            return return_val;
        }
    }
}
