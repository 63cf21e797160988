/*
 * Builds one firmware-transfer request frame in the shared buffer buf_tx and sends it over the
 * serial port or Wi-Fi, as chosen by type_communaction. When secection_hardware matches resource
 * 3302, the frame is a read request, a clear request, or a write of a data slice of at most 192
 * bytes from new_vars.data; for any other hardware it is a write of up to 200 bytes. Every frame
 * starts at buf_tx[1] with plc_adres and an ASCII command. Write frames add a big-endian total
 * length and offset, and each frame ends with a ModRTU_CRC value, low byte first. The method reads
 * shared flags and index_sended_history set elsewhere, and reports through send, recive_total,
 * totral_sended_history and time_out_resend.
 */
using Microsoft.Win32;
using SimpleWifi;
using System;
using System.IO.Ports;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Privitia
{
    /// <summary>
    /// Firamware_update.xaml etkileşim mantığı
    /// </summary>
    public partial class firamware_update : Window
    {
        /// <summary>
        /// Each call sends at most one frame. If the selected link is not ready, the frame is built
        /// but not sent, and send and time_out_resend keep their previous values.
        /// </summary>
        public void send_creat_byte()
        {
            DateTime now;
            // A case-insensitive match against resource 3302 picks the branch with read, clear and
            // 192-byte writes; any other value falls through to the 200-byte write path at the
            // end.
            bool chip_hardware = string.Equals(secection_hardware, (string)LoadResource(3302), StringComparison.OrdinalIgnoreCase);
            if (chip_hardware)
            {
                // A pending clear overrides a read. A read is built when the read button flag is
                // set or the firmware has not yet been read successfully, but only while clear_fw
                // is false.
                bool need_read = (read_button || !read_fw_ok) && !clear_fw;
                if (need_read)
                {
                    send_data = true;
                    // recive_total is reset to zero before every frame built in this method.
                    recive_total = 0;
                    // "FIRMWAREREADF" request
                    index_for_tx = 1;
                    // Position 0 is left free for the Wi-Fi length prefix, so the frame proper
                    // begins at index 1 with the device address cast to one byte.
                    buf_tx[index_for_tx] = (byte)plc_adres;
                    index_for_tx++;
                    buf_tx[index_for_tx] = 70;
                    index_for_tx++;
                    buf_tx[index_for_tx] = 73;
                    index_for_tx++;
                    buf_tx[index_for_tx] = 82;
                    index_for_tx++;
                    buf_tx[index_for_tx] = 77;
                    index_for_tx++;
                    buf_tx[index_for_tx] = 87;
                    index_for_tx++;
                    buf_tx[index_for_tx] = 65;
                    index_for_tx++;
                    buf_tx[index_for_tx] = 82;
                    index_for_tx++;
                    buf_tx[index_for_tx] = 69;
                    index_for_tx++;
                    buf_tx[index_for_tx] = 82;
                    index_for_tx++;
                    buf_tx[index_for_tx] = 69;
                    index_for_tx++;
                    buf_tx[index_for_tx] = 65;
                    index_for_tx++;
                    buf_tx[index_for_tx] = 68;
                    index_for_tx++;
                    buf_tx[index_for_tx] = 70;
                    index_for_tx++;
                    int crc_read = ModRTU_CRC(buf_tx, index_for_tx);
                    index_for_tx++;
                    buf_tx[index_for_tx] = (byte)(crc_read & 255);
                    index_for_tx++;
                    buf_tx[index_for_tx] = (byte)(crc_read >> 8 & 255);

                    // Serial is used only when type_communaction matches resource 540, the port is
                    // open, the window is not closing and the port's output buffer is empty;
                    // otherwise the Wi-Fi test below runs.
                    bool serial_read = string.Equals(type_communaction, (string)LoadResource(540), StringComparison.OrdinalIgnoreCase)
                        && serialPort1.IsOpen
                        && !closing_win
                        && serialPort1.BytesToWrite == 0;
                    if (serial_read)
                    {
                        send = true;
                        // Writes index_for_tx bytes from offset 1, which is exactly positions 1
                        // through index_for_tx, so byte 0 never goes out on serial.
                        serialPort1.Write(buf_tx, 1, index_for_tx);
                        now = DateTime.Now;
                        // The tick stamp is taken only on a path that actually wrote a frame;
                        // unsent frames leave the earlier stamp in place.
                        time_out_resend = now.Ticks;
                        return;
                    }
                    bool wifi_read = string.Equals(type_communaction, (string)LoadResource(700), StringComparison.OrdinalIgnoreCase)
                        && wifi_conection.ConnectionStatus == WifiStatus.Connected;
                    if (wifi_read)
                    {
                        send = true;
                        // Over Wi-Fi, byte 0 carries the last used index, which equals the number
                        // of frame bytes after it, and the whole buffer is handed to Send.
                        buf_tx[0] = (byte)index_for_tx;
                        Send(buf_tx);
                        now = DateTime.Now;
                        time_out_resend = now.Ticks;
                    }
                    return;
                }

                // Reached only when no read was built; a set clear_fw has already excluded the
                // read branch above.
                if (clear_fw)
                {
                    recive_total = 0;
                    // "FIRMWARECLR" request
                    index_for_tx = 1;
                    buf_tx[index_for_tx] = (byte)plc_adres;
                    index_for_tx++;
                    buf_tx[index_for_tx] = 70;
                    index_for_tx++;
                    buf_tx[index_for_tx] = 73;
                    index_for_tx++;
                    buf_tx[index_for_tx] = 82;
                    index_for_tx++;
                    buf_tx[index_for_tx] = 77;
                    index_for_tx++;
                    buf_tx[index_for_tx] = 87;
                    index_for_tx++;
                    buf_tx[index_for_tx] = 65;
                    index_for_tx++;
                    buf_tx[index_for_tx] = 82;
                    index_for_tx++;
                    buf_tx[index_for_tx] = 69;
                    index_for_tx++;
                    buf_tx[index_for_tx] = 67;
                    index_for_tx++;
                    buf_tx[index_for_tx] = 76;
                    index_for_tx++;
                    buf_tx[index_for_tx] = 82;
                    // The CRC is computed with the current index and appended low byte then high
                    // byte, so a CRC of 0x1234 goes out as 0x34, 0x12.
                    int crc_clear = ModRTU_CRC(buf_tx, index_for_tx);
                    index_for_tx++;
                    buf_tx[index_for_tx] = (byte)(crc_clear & 255);
                    index_for_tx++;
                    buf_tx[index_for_tx] = (byte)(crc_clear >> 8 & 255);

                    bool serial_clear = string.Equals(type_communaction, (string)LoadResource(540), StringComparison.OrdinalIgnoreCase)
                        && serialPort1.IsOpen
                        && !closing_win
                        && serialPort1.BytesToWrite == 0;
                    if (serial_clear)
                    {
                        send = true;
                        serialPort1.Write(buf_tx, 1, index_for_tx);
                        now = DateTime.Now;
                        time_out_resend = now.Ticks;
                        return;
                    }
                    bool wifi_clear = string.Equals(type_communaction, (string)LoadResource(700), StringComparison.OrdinalIgnoreCase)
                        && wifi_conection.ConnectionStatus == WifiStatus.Connected;
                    if (wifi_clear)
                    {
                        send = true;
                        buf_tx[0] = (byte)index_for_tx;
                        Send(buf_tx);
                        now = DateTime.Now;
                        time_out_resend = now.Ticks;
                    }
                    return;
                }

                recive_total = 0;
                int total_count = GetByteListCount(new_vars.data);
                // Default slice of 192 data bytes per write frame for this hardware.
                int chunk_length = 192;
                // The last 6 bytes of new_vars.data are held back from normal slices. With 1000
                // bytes at offset 804, 192 + 804 >= 994, so the slice shrinks to 1000 - 804 - 6 =
                // 190 and ends just before those 6 bytes.
                if (chunk_length + index_sended_history >= GetByteListCount(new_vars.data) - 6)
                {
                    chunk_length = new_vars.data.Count - index_sended_history - 6;
                    // Once the offset reaches the held-back tail, for example offset 994 of 1000,
                    // the slice is set to exactly 6 bytes, sending bytes 994 to 999.
                    if (index_sended_history + 6 >= new_vars.data.Count)
                    {
                        chunk_length = 6;
                    }
                }
                // With send_have_fw set, the frame carries no data and the offset is reset to 0,
                // giving a header-only frame with the total length and a zero offset.
                if (send_have_fw)
                {
                    chunk_length = 0;
                    index_sended_history = 0;
                }

                // "FIRMWAREWRITE" block
                index_for_tx = 1;
                buf_tx[index_for_tx] = (byte)plc_adres;
                index_for_tx++;
                buf_tx[index_for_tx] = 70;
                index_for_tx++;
                buf_tx[index_for_tx] = 73;
                index_for_tx++;
                buf_tx[index_for_tx] = 82;
                index_for_tx++;
                buf_tx[index_for_tx] = 77;
                index_for_tx++;
                buf_tx[index_for_tx] = 87;
                index_for_tx++;
                buf_tx[index_for_tx] = 65;
                index_for_tx++;
                buf_tx[index_for_tx] = 82;
                index_for_tx++;
                buf_tx[index_for_tx] = 69;
                index_for_tx++;
                buf_tx[index_for_tx] = 87;
                index_for_tx++;
                buf_tx[index_for_tx] = 82;
                index_for_tx++;
                buf_tx[index_for_tx] = 73;
                index_for_tx++;
                buf_tx[index_for_tx] = 84;
                index_for_tx++;
                buf_tx[index_for_tx] = 69;
                index_for_tx++;
                // Total length goes out in four bytes, most significant first, so 1000
                // (0x000003E8) is sent as 0x00, 0x00, 0x03, 0xE8.
                buf_tx[index_for_tx] = (byte)(total_count >> 24 & 255);
                index_for_tx++;
                buf_tx[index_for_tx] = (byte)(total_count >> 16 & 255);
                index_for_tx++;
                buf_tx[index_for_tx] = (byte)(total_count >> 8 & 255);
                index_for_tx++;
                buf_tx[index_for_tx] = (byte)(total_count & 255);
                index_for_tx++;
                // The starting offset of this slice follows in the same big-endian layout.
                buf_tx[index_for_tx] = (byte)(index_sended_history >> 24 & 255);
                index_for_tx++;
                buf_tx[index_for_tx] = (byte)(index_sended_history >> 16 & 255);
                index_for_tx++;
                buf_tx[index_for_tx] = (byte)(index_sended_history >> 8 & 255);
                index_for_tx++;
                buf_tx[index_for_tx] = (byte)(index_sended_history & 255);
                // Each data byte is stored after a pre-increment. After the loop, index_for_tx
                // points at the last data byte, or still at the offset's low byte when the slice
                // is empty.
                for (int chunk_index = 0; chunk_index < chunk_length; chunk_index++)
                {
                    index_for_tx++;
                    buf_tx[index_for_tx] = new_vars.data[chunk_index + index_sended_history];
                }
                // Records the number of data bytes placed in this frame; index_sended_history
                // itself is not advanced here.
                totral_sended_history = chunk_length;
                int crc_write = ModRTU_CRC(buf_tx, index_for_tx);
                index_for_tx++;
                buf_tx[index_for_tx] = (byte)(crc_write & 255);
                index_for_tx++;
                buf_tx[index_for_tx] = (byte)(crc_write >> 8 & 255);

                // Same link selection and guards as for the read and clear frames.
                bool serial_write = string.Equals(type_communaction, (string)LoadResource(540), StringComparison.OrdinalIgnoreCase)
                    && serialPort1.IsOpen
                    && !closing_win
                    && serialPort1.BytesToWrite == 0;
                if (serial_write)
                {
                    send = true;
                    serialPort1.Write(buf_tx, 1, index_for_tx);
                    now = DateTime.Now;
                    time_out_resend = now.Ticks;
                    return;
                }
                bool wifi_write = string.Equals(type_communaction, (string)LoadResource(700), StringComparison.OrdinalIgnoreCase)
                    && wifi_conection.ConnectionStatus == WifiStatus.Connected;
                if (wifi_write)
                {
                    send = true;
                    buf_tx[0] = (byte)index_for_tx;
                    Send(buf_tx);
                    now = DateTime.Now;
                    time_out_resend = now.Ticks;
                }
                return;
            }

            // The write path for other hardware uses the same buffer and offset state as above,
            // but larger blocks and no read or clear requests.
            send_data = true;
            int data_count = GetByteListCount(new_vars.data);
            recive_total = 0;
            // Default of 200 data bytes per block; the trimming below mirrors the 192-byte path,
            // with the last 6 bytes sent in a block of their own.
            int block_length = 200;
            if (block_length + index_sended_history >= GetByteListCount(new_vars.data) - 6)
            {
                block_length = GetByteListCount(new_vars.data) - index_sended_history - 6;
                if (index_sended_history + 6 >= GetByteListCount(new_vars.data))
                {
                    block_length = 6;
                }
            }
            // Here send_have_fw sends the first 56 bytes from offset 0 rather than an empty frame.
            if (send_have_fw)
            {
                block_length = 56;
                index_sended_history = 0;
            }

            // "FIRMWAREWRIT" block, followed by 'E' or 'M'
            index_for_tx = 1;
            buf_tx[index_for_tx] = (byte)plc_adres;
            index_for_tx++;
            buf_tx[index_for_tx] = 70;
            index_for_tx++;
            buf_tx[index_for_tx] = 73;
            index_for_tx++;
            buf_tx[index_for_tx] = 82;
            index_for_tx++;
            buf_tx[index_for_tx] = 77;
            index_for_tx++;
            buf_tx[index_for_tx] = 87;
            index_for_tx++;
            buf_tx[index_for_tx] = 65;
            index_for_tx++;
            buf_tx[index_for_tx] = 82;
            index_for_tx++;
            buf_tx[index_for_tx] = 69;
            index_for_tx++;
            buf_tx[index_for_tx] = 87;
            index_for_tx++;
            buf_tx[index_for_tx] = 82;
            index_for_tx++;
            buf_tx[index_for_tx] = 73;
            index_for_tx++;
            buf_tx[index_for_tx] = 84;
            index_for_tx++;
            // The final command byte depends on whether secection_hardware matches resource 2836.
            bool end_marker = string.Equals(secection_hardware, (string)LoadResource(2836), StringComparison.OrdinalIgnoreCase);
            if (end_marker)
            {
                buf_tx[index_for_tx] = 69;
            }
            else
            {
                buf_tx[index_for_tx] = 77;
            }
            index_for_tx++;
            buf_tx[index_for_tx] = (byte)(data_count >> 24 & 255);
            index_for_tx++;
            buf_tx[index_for_tx] = (byte)(data_count >> 16 & 255);
            index_for_tx++;
            buf_tx[index_for_tx] = (byte)(data_count >> 8 & 255);
            index_for_tx++;
            buf_tx[index_for_tx] = (byte)(data_count & 255);
            index_for_tx++;
            buf_tx[index_for_tx] = (byte)(index_sended_history >> 24 & 255);
            index_for_tx++;
            buf_tx[index_for_tx] = (byte)(index_sended_history >> 16 & 255);
            index_for_tx++;
            buf_tx[index_for_tx] = (byte)(index_sended_history >> 8 & 255);
            index_for_tx++;
            buf_tx[index_for_tx] = (byte)(index_sended_history & 255);
            // Copies block_length bytes starting at index_sended_history; index_for_tx ends on the
            // last copied byte.
            for (int block_index = 0; block_index < block_length; block_index++)
            {
                index_for_tx++;
                buf_tx[index_for_tx] = new_vars.data[block_index + index_sended_history];
            }
            // A 56-byte block at offset 0 records zero sent bytes. This covers the send_have_fw
            // case, and also a normal first block when the data is exactly 62 bytes long, since
            // 200 + 0 >= 56 gives 62 - 0 - 6 = 56.
            if (index_sended_history == 0 && block_length == 56)
            {
                totral_sended_history = 0;
            }
            else
            {
                totral_sended_history = block_length;
            }
            // CRC over the block so far, appended low byte first as in the other frames.
            int crc_block = ModRTU_CRC(buf_tx, index_for_tx);
            index_for_tx++;
            buf_tx[index_for_tx] = (byte)(crc_block & 255);
            index_for_tx++;
            buf_tx[index_for_tx] = (byte)(crc_block >> 8 & 255);

            // If serial is selected but not ready, the Wi-Fi test below also fails, so nothing is
            // sent.
            bool serial_block = string.Equals(type_communaction, (string)LoadResource(540), StringComparison.OrdinalIgnoreCase)
                && serialPort1.IsOpen
                && !closing_win
                && serialPort1.BytesToWrite == 0;
            if (serial_block)
            {
                send = true;
                serialPort1.Write(buf_tx, 1, index_for_tx);
                now = DateTime.Now;
                time_out_resend = now.Ticks;
                return;
            }
            bool wifi_block = string.Equals(type_communaction, (string)LoadResource(700), StringComparison.OrdinalIgnoreCase)
                && wifi_conection.ConnectionStatus == WifiStatus.Connected;
            if (wifi_block)
            {
                send = true;
                // For a full 200-byte block, the index is 1 + 13 + 8 + 200 + 2 = 224, which still
                // fits in the length byte.
                buf_tx[0] = (byte)index_for_tx;
                Send(buf_tx);
                now = DateTime.Now;
                time_out_resend = now.Ticks;
            }
        }
    }
}
