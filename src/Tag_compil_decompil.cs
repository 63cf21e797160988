/*
 * Converts a project's tag list to and from a compact byte form kept in one shared static buffer.
 * creat_byte writes each tag in proj_data.tags as a length-prefixed UTF-8 name, a one-byte type
 * code and a length-prefixed UTF-8 registry number, then stores the used length in total_bytes.
 * upside_down walks the same buffer from offset 0 up to total_bytes and adds one tags_reg per
 * record to proj_data.tags. It reads whatever the buffer and total_bytes hold, so creat_byte or
 * another writer must fill them first.
 */
using System.Text;

namespace Privitia
{
    public class tag_compil_decompil
    {
        /// <summary>
        /// The size is fixed at 50000 bytes, so encoded tags must fit or a write throws
        /// IndexOutOfRangeException. Bytes past total_bytes left by an earlier, longer run are not
        /// cleared.
        /// </summary>
        public static byte[] byte_tags = new byte[50000];
        /// <summary>
        /// Number of valid bytes from the last creat_byte run. upside_down stops reading at this
        /// offset.
        /// </summary>
        public static int total_bytes = 0;
        public static int index_byte_tags = 0;
        public static void creat_byte(project_data proj_data)
        {

            // Resetting the cursor makes each call overwrite the buffer from the start rather than
            // append to it.
            index_byte_tags = 0;
            for (int i = 0; i < proj_data.tags.Count; i++)
            {
                byte[] byte_tag_name = Encoding.UTF8.GetBytes(proj_data.tags[i].tag_name);

                // Lengths are stored as two bytes, high byte first, so only the low 16 bits of a
                // length survive.
                byte_tags[index_byte_tags] = (byte)((byte_tag_name.Length >> 8) & 0xFF);
                index_byte_tags++;
                byte_tags[index_byte_tags] = (byte)(byte_tag_name.Length & 0xFF);
                // The cursor still points at the low length byte, so it is advanced before each
                // write.
                for (int records = 0; records < byte_tag_name.Length; records++)
                {
                    index_byte_tags++;
                    byte_tags[index_byte_tags] = byte_tag_name[records];
                }
        
                // For name "AB", Variable "word" and registry "12", the record is 00 02, two name
                // bytes, 05, 00 02, two registry bytes: nine bytes, and the cursor ends at 9.
                index_byte_tags++;

                // These codes must stay in step with the reverse mapping in upside_down. A
                // Variable outside this list writes no code, so that slot keeps whatever the
                // buffer already held.
                if (proj_data.tags[i].Variable == "type_0")
                {
                    byte_tags[index_byte_tags] = 0;
                }
                else if (proj_data.tags[i].Variable == "bit")
                {
                    byte_tags[index_byte_tags] = 01;
                }
                else if (proj_data.tags[i].Variable == "R-Coil")
                {
                    byte_tags[index_byte_tags] = 02;
                }
                else if (proj_data.tags[i].Variable == "W-Coil")
                {
                    byte_tags[index_byte_tags] = 03;
                }
                else if (proj_data.tags[i].Variable == "Discrete input")
                {
                    byte_tags[index_byte_tags] = 04;
                }
                else if (proj_data.tags[i].Variable == "word")
                {
                    byte_tags[index_byte_tags] = 05;
                }
                else if (proj_data.tags[i].Variable == "float")
                {
                    byte_tags[index_byte_tags] = 06;
                }
                else if (proj_data.tags[i].Variable == "R-Long")
                {
                    byte_tags[index_byte_tags] = 07;
                }
                else if (proj_data.tags[i].Variable == "W-Long")
                {
                    byte_tags[index_byte_tags] = 8;
                }
                else if (proj_data.tags[i].Variable == "HEX")
                {
                    byte_tags[index_byte_tags] = 9;
                }
                else if (proj_data.tags[i].Variable == "type_10")
                {
                    byte_tags[index_byte_tags] = 10;
                }
                else if (proj_data.tags[i].Variable == "type_11")
                {
                    byte_tags[index_byte_tags] = 11;
                }
                else if (proj_data.tags[i].Variable == "type_12")
                {
                    byte_tags[index_byte_tags] = 12;
                }

                byte[] byte_tag_registry_number = Encoding.UTF8.GetBytes(proj_data.tags[i].Registry_number);

                // The registry number uses the same two-byte big-endian length prefix as the name.
                index_byte_tags++;
                byte_tags[index_byte_tags] = (byte)((byte_tag_registry_number.Length >> 8) & 0xFF);
                index_byte_tags++;
                byte_tags[index_byte_tags] = (byte)(byte_tag_registry_number.Length & 0xFF);

                for (int records = 0; records < byte_tag_registry_number.Length; records++)
                {
                    index_byte_tags++;
                    byte_tags[index_byte_tags] = byte_tag_registry_number[records];
                }

                // Moving past the last written byte leaves the cursor on the next free slot, which
                // is where the next record starts.
                index_byte_tags++;
            }
            // Because the cursor always rests on the next free slot, its final value equals the
            // byte count.
            total_bytes = index_byte_tags;



        }
        public static void upside_down(project_data proj_data)

        {

            var byte_tag = new tags_reg();

            // The loop advances i inside the body by each field's length. Parsed tags are added
            // after any entries already in proj_data.tags, not put in their place.
            for (int i = 0; i < total_bytes; )
            {
                // A fresh object per record keeps the list entries from all sharing one instance.
                byte_tag = new tags_reg();

                // Rebuilds the big-endian length written by creat_byte. For bytes 00 02 this gives
                // 2.
                int tag_name_length = (byte_tags[i] << 8) | byte_tags[i + 1];

                i += 2;

                byte_tag.tag_name = Encoding.UTF8.GetString(byte_tags, i, tag_name_length);

                i += tag_name_length;

                // Reverse of creat_byte's type table. A code outside 0 to 12 leaves Variable as
                // tags_reg initialises it.
                if (byte_tags[i] == 0)
                {
                    byte_tag.Variable = "type_0";
                }
                else if (byte_tags[i] == 01)
                {
                    byte_tag.Variable = "bit";
                }
                else if (byte_tags[i] == 02)
                {
                    byte_tag.Variable = "R-Coil";
                }
                else if (byte_tags[i] == 03)
                {
                    byte_tag.Variable = "W-Coil";
                }
                else if (byte_tags[i] == 04)
                {
                    byte_tag.Variable = "Discrete input";
                }
                else if (byte_tags[i] == 05)
                {
                    byte_tag.Variable = "word";
                }
                else if (byte_tags[i] == 06)
                {
                    byte_tag.Variable = "float";
                }
                else if (byte_tags[i] == 07)
                {
                    byte_tag.Variable = "R-Long";
                }
                else if (byte_tags[i] == 8)
                {
                    byte_tag.Variable = "W-Long";
                }
                else if (byte_tags[i] == 9)
                {
                    byte_tag.Variable = "HEX";
                }
                else if (byte_tags[i] == 10)
                {
                    byte_tag.Variable = "type_10";
                }
                else if (byte_tags[i] == 11)
                {
                    byte_tag.Variable = "type_11";
                }
                else if (byte_tags[i] == 12)
                {
                    byte_tag.Variable = "type_12";
                }
                // Steps past the single type byte to the registry length prefix.
                i++;

                int tag_registry_number_length = (byte_tags[i] << 8) | byte_tags[i + 1];
                i += 2;
                byte_tag.Registry_number = Encoding.UTF8.GetString(byte_tags, i, tag_registry_number_length);
                i += tag_registry_number_length;
     
                proj_data.tags.Add(byte_tag);
            }
        }
    }
}
