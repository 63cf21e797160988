/*
 * Maps register and memory-block type names to small numeric codes and back, and packs the labels
 * and descriptions of nine memory lists held in Memory_alluction into one byte buffer that can
 * later be unpacked into those lists. reg_mb_select holds the code constants and two lookups that
 * share the same 29-entry name table. The second class keeps its buffer and byte count in static
 * fields. creat_byte fills byte_label_description and total_bytes. upside_down reads the first
 * total_bytes bytes back, so it depends on those two fields matching, as creat_byte leaves them.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Text;

namespace Privitia
{
    [Serializable]
    public class reg_mb_select : fun_select
    {
        /// <summary>
        /// Codes 0 to 28 are the positions of the matching names in the tables of byte_genrate and
        /// get_string_reg. The loop type in creat_byte_label_description_and_upside_down uses the
        /// same numbering for 0 to 8.
        /// </summary>
        public const byte MB_X_select = 0;
        public const byte MB_Y_select = 1;
        public const byte MB_M_select = 2;
        public const byte MB_S_select = 3;
        public const byte MB_T_select = 4;
        public const byte MB_C_select = 5;
        public const byte Reg_W_select = 6;
        public const byte Reg_D_select = 7;
        public const byte Reg_F_select = 8;
        public const byte Reg_T_select = 9;
        public const byte Reg_C_select = 10;
        public const byte Reg_WX_select = 11;
        public const byte Reg_WY_select = 12;
        public const byte Reg_WM_select = 13;
        public const byte Reg_WS_select = 14;
        public const byte ST_select = 15;
        public const byte KU_select = 16;
        public const byte KI_select = 17;
        public const byte KF_select = 18;
        public const byte HX_select = 19;
        public const byte OB_select = 20;
        public const byte KU16_select = 21;
        public const byte KI16_select = 22;
        public const byte HX16_select = 23;
        public const byte OB16_select = 24;
        public const byte KU8_select = 25;
        public const byte KI8_select = 26;
        public const byte HX8_select = 27;
        public const byte OB8_select = 28;

        /// <summary>
        /// Returns the table position of a name, from 0 to 28, so the cast to byte below cannot
        /// overflow.
        /// </summary>
        public static int byte_genrate(string input_reg_mb)
        {
            byte print_value;
            int  index_reg_mb;
            // The same field appears at 4 and 9, and again at 5 and 10. Because of that,
            // Array.IndexOf returns 4 or 5 for those names and never 9 or 10.
            string[] phanloai_MB_Reg = {
                SingletonHolder58.TV     //0
            ,   qMT.LC                   //1
            ,   KIxLpU.OJ                //2
            ,   pg7hCvbt2VFTbbjNrYM08.DG //3
            ,   p5jclbKE4dXDq9XyhJ3.LC   //4
            ,   G20BlSCb9AS3SKavoG7d8.DG //5
            ,   SingletonHolder58.QG     //6
            ,   qMT.rO                   //7
            ,   KIxLpU.DZ                //8
            ,   p5jclbKE4dXDq9XyhJ3.LC   //9
            ,   G20BlSCb9AS3SKavoG7d8.DG //10
            ,   SingletonHolder58.Sb     //11
            ,   qMT.Cn                   //12
            ,   KIxLpU.ZB                //13
            ,   pg7hCvbt2VFTbbjNrYM08.Cn //14
            ,   "ST"                     //15
            ,   "KU"                      //16 
            ,   "KI"                      //17
            ,   "KF"                      //18
            ,   "HX"                     //19
            ,   "OB"                     //20
            ,   "KU16"                    //21 
            ,   "KI16"                    //22
            ,   "HX16"                    //23
            ,   "OB16"                   //24
            ,   "KU8"                    //25 
            ,   "KI8"                    //26
            ,   "HX8"                    //27
            ,   "OB8"                   //28
           };
            // Array.IndexOf matches with string equality, so the match is case-sensitive and must
            // be exact; a null input matches only a null entry.
            index_reg_mb = Array.IndexOf(phanloai_MB_Reg, input_reg_mb);
            // Any name not in the table, including an empty string, falls back to 0, the same code
            // as the first entry.
            if (index_reg_mb < 0) { index_reg_mb = 0; }
            print_value = (byte)index_reg_mb;
            return print_value;
        }
        /// <summary>
        /// Reverse lookup of byte_genrate: a number gives back the name at that position in an
        /// identical table.
        /// </summary>
        public static string get_string_reg(int input_reg_mb_number)
        {

            string[] phanloai_MB_Reg = {
                SingletonHolder58.TV     //0
            ,   qMT.LC                   //1
            ,   KIxLpU.OJ                //2
            ,   pg7hCvbt2VFTbbjNrYM08.DG //3
            ,   p5jclbKE4dXDq9XyhJ3.LC   //4
            ,   G20BlSCb9AS3SKavoG7d8.DG //5
            ,   SingletonHolder58.QG     //6
            ,   qMT.rO                   //7
            ,   KIxLpU.DZ                //8
            ,   p5jclbKE4dXDq9XyhJ3.LC   //9
            ,   G20BlSCb9AS3SKavoG7d8.DG //10
            ,   SingletonHolder58.Sb     //11
            ,   qMT.Cn                   //12
            ,   KIxLpU.ZB                //13
            ,   pg7hCvbt2VFTbbjNrYM08.Cn //14

            ,   "ST"                     //15
            ,   "KU"                      //16 
            ,   "KI"                      //17
            ,   "KF"                      //18
            ,   "HX"                     //19
            ,   "OB"                     //20
            ,   "KU16"                    //21 
            ,   "KI16"                    //22
            ,   "HX16"                    //23
            ,   "OB16"                    //24
            ,   "KU8"                    //25 
            ,   "KI8"                    //26
            ,   "HX8"                    //27
            ,   "OB8"                    //28
            };
            string Return;
            // 116 is checked before masking and gives an empty string. Any other value has bit 7
            // cleared first, so 129 (0x81) gives entry 1. After masking, the value must be 0 to
            // 28, otherwise the array index throws.
            if (input_reg_mb_number == 116) { Return = ""; }
            else                            { Return = phanloai_MB_Reg[input_reg_mb_number & 0x7F]; }
            return Return;
        }
    }

    public class creat_byte_label_description_and_upside_down
    {
        /// <summary>
        /// 50000-byte buffer that creat_byte writes and upside_down reads. Records are packed back
        /// to back with no header.
        /// </summary>
        public static byte[] byte_label_description_his_download = new byte[50000],
                             byte_label_description = new byte[50000];

        /// <summary>
        /// total_bytes is the count of valid bytes in byte_label_description, and upside_down stops
        /// there. index_byte_label_description is the write cursor that creat_byte uses.
        /// </summary>
        public static  int   total_bytes = 0,
                             total_bytes_his_download = 0,
                             index_byte_label_description = 0;



        public static int    flash_sector_crc_his_download = 0;

        /// <summary>
        /// Serialises the kept entries of the lists X, Y, M, S, T, C, W, D and F, in that order.
        /// Each record is the type byte, a 2-byte big-endian list index, a 2-byte big-endian UTF-8
        /// label length with the label bytes, and then the same length and bytes for the
        /// description. Example: entry 300 of list Y with label "AB" and no description gives 1,
        /// 0x01, 0x2C, 0, 2, 'A', 'B', 0, 0, which is nine bytes.
        /// </summary>
        public static void creat_byte()
        {
            int  i, type;
            bool check_total_Reg_MB;


            List<Memory_inf> creat_byte;
            // The cursor is reset, so each call rebuilds the buffer from offset 0 and does not
            // append.
            index_byte_label_description = 0;
            for (type = 0; type < 9; type++)
            {
                creat_byte = new List<Memory_inf>();
                if      (type == 0) { creat_byte = Memory_alluction.MemoryBlockX; }
                else if (type == 1) { creat_byte = Memory_alluction.MemoryBlockY; }
                else if (type == 2) { creat_byte = Memory_alluction.MemoryBlockM; }
                else if (type == 3) { creat_byte = Memory_alluction.MemoryBlockS; }
                else if (type == 4) { creat_byte = Memory_alluction.MemoryBlockT; }
                else if (type == 5) { creat_byte = Memory_alluction.MemoryBlockC; }
                else if (type == 6) { creat_byte = Memory_alluction.Reg_W; }
                else if (type == 7) { creat_byte = Memory_alluction.Reg_D; }
                else if (type == 8) { creat_byte = Memory_alluction.Reg_F; }

                for (i = 0; i < creat_byte.Count; i++)
                {
                    check_total_Reg_MB = false;
                    if (creat_byte[i].Lable != null)
                    {
                        // An entry is written only if its label is not null and either the label
                        // or the description sorts above SingletonHolder58.Instance1. A null
                        // Description sorts below any string, so in that case the label alone
                        // decides.
                        check_total_Reg_MB = System.String.Compare(creat_byte[i].Lable, SingletonHolder58.Instance1) > 0
                                           || System.String.Compare(creat_byte[i].Description, SingletonHolder58.Instance1) > 0;
                    }
                    if (!check_total_Reg_MB) { continue; }

                    byte_label_description[index_byte_label_description] = (byte)type;              index_byte_label_description++;
                    // The index is stored in 16 bits, so the list index has to stay below 65536
                    // for upside_down to put the record back at the same slot.
                    byte_label_description[index_byte_label_description] = (byte)((i >> 8) & 0xff); index_byte_label_description++;
                    byte_label_description[index_byte_label_description] = (byte)(i & 0xff);
                    byte[] byte_label_Reg_MB_reference = Encoding.UTF8.GetBytes(creat_byte[i].Lable);
                    index_byte_label_description++;
                    // The cursor always points at the last byte written and moves forward before
                    // each write. The length is therefore stored just after the index bytes, and
                    // the string bytes follow it.
                    byte_label_description[index_byte_label_description] = (byte)((byte_label_Reg_MB_reference.Length>>8)&0xff); index_byte_label_description++;
                    byte_label_description[index_byte_label_description] = (byte)( byte_label_Reg_MB_reference.Length       &0xff);
                    for (int j = 0; j < byte_label_Reg_MB_reference.Length; j++)
                    {
                        index_byte_label_description++; byte_label_description[index_byte_label_description] = byte_label_Reg_MB_reference[j];
                    }
                    if (creat_byte[i].Description != null)
                    {
                        byte[] byte_description_Reg_MB_reference = Encoding.UTF8.GetBytes(creat_byte[i].Description);
                        index_byte_label_description++;
                        byte_label_description[index_byte_label_description] = (byte)((byte_description_Reg_MB_reference.Length >> 8) & 0xff); index_byte_label_description++;
                        byte_label_description[index_byte_label_description] = (byte)(byte_description_Reg_MB_reference.Length & 0xff);
                        for (int j = 0; j < byte_description_Reg_MB_reference.Length; j++)
                        {
                            index_byte_label_description++; byte_label_description[index_byte_label_description] = byte_description_Reg_MB_reference[j];
                        }
                    }
                    else
                    {
                        // A null description is written as a zero length with no bytes, which
                        // upside_down reads as an empty Description.
                        index_byte_label_description++;
                        byte_label_description[index_byte_label_description] = 0; index_byte_label_description++;
                        byte_label_description[index_byte_label_description] = 0;
                    }
                    // Moves the cursor from the last byte of this record to the first free byte.
                    // After the loops, it equals the total number of bytes written.
                    index_byte_label_description++;
                }
            }

            total_bytes = index_byte_label_description;
        }
        /// <summary>
        /// Walks the records in byte_label_description up to total_bytes. For each one it builds a
        /// new Memory_inf and overwrites the entry at the stored index in the list named by the
        /// type byte. List entries with no record are left unchanged. The target list must already
        /// hold more than index entries, because assigning through the indexer does not grow a
        /// list.
        /// </summary>
        public static void upside_down()
        {
            int i,type,index,length,length_description;
            bool check_case,check_length;

            Memory_inf m;
           for(i = 0; i < total_bytes;)
           {
                // Label and Description start as empty strings, so a zero length leaves "" rather
                // than null.
                m = new Memory_inf { Lable = "", Description = "" };
                type  = byte_label_description[i];
                // Here i points at the type byte, and fields are read from i+1 onward. After each
                // field, i is moved onto that field's last byte.
                index = byte_label_description[(i + 1)] << 8 | byte_label_description[(i + 2)];
                i = i + 2;
                length = byte_label_description[(i + 1)] << 8 | byte_label_description[(i + 2)];
                i = i + 2;

                // The label occupies i+1 to i+length. If it would run past total_bytes, parsing
                // stops and the records already restored stay in place.
                check_length = (length + i + 1 > (total_bytes + 1));
                if (check_length) { return; }

                check_length = (length > 0);
                if (check_length)
                {
                    m.Lable = Encoding.UTF8.GetString(byte_label_description, (i + 1), length);
                }
                i = i + length;

                // i now sits on the last label byte, so the description length follows directly.
                // This matches the layout that creat_byte writes.
                length_description = byte_label_description[(i + 1)] << 8 | byte_label_description[(i + 2)];
                i = i + 2;
                check_length = (length_description > 0);
                if (check_length)
                {
                    m.Description = Encoding.UTF8.GetString(byte_label_description, (i + 1), length_description);
                }
                i = i + length_description;
                // Moves from the last description byte onto the next record's type byte. For the
                // nine-byte example record, i goes from 0 to 9.
                i++;

                // A type above 8 matches no branch below. Its record is consumed, but nothing is
                // stored for it.
                check_case = (type == 0);
                if (check_case)
                {
                    Memory_alluction.MemoryBlockX[index] = m;
                    continue;
                }
                check_case = (type == 1);
                if (check_case)
                {
                    Memory_alluction.MemoryBlockY[index] = m;
                    continue;
                }
                check_case = (type == 2);
                if (check_case)
                {
                    Memory_alluction.MemoryBlockM[index] = m;
                    continue;
                }
                check_case = (type == 3);
                if (check_case)
                {
                    Memory_alluction.MemoryBlockS[index] = m;
                    continue;
                }
                check_case = (type == 4);
                if (check_case)
                {
                    Memory_alluction.MemoryBlockT[index] = m;
                    continue;
                }
                check_case = (type == 5);
                if (check_case)
                {
                    Memory_alluction.MemoryBlockC[index] = m;
                    continue;
                }
                check_case = (type == 6);
                if (check_case)
                {
                    Memory_alluction.Reg_W[index] = m;
                    continue;
                }
                check_case = (type == 7);
                if (check_case)
                {
                    Memory_alluction.Reg_D[index] = m;
                    continue;
                }
                check_case = (type == 8);
                if (check_case)
                {
                    Memory_alluction.Reg_F[index] = m;
                }
           }
        }

    }

}
