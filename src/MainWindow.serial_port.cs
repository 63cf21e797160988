/*
 * Opens and closes either a serial port or a UDP socket to a controller, depending on the
 * communication type in start_communaction, and starts the dispatcher timers that drive the online
 * polling steps. On serial links, recive_port appends incoming bytes to buf_rx from index 1 across
 * events, checks a CRC-16 (initial 0xFFFF, reflected polynomial 0xA001) over the accumulated
 * frame, and calls recive_byte once the last two bytes match. data_coder and data_decoder apply a
 * position-dependent byte offset, each advancing its own static index, so bytes must be handled
 * one at a time and in order. byte_genrate maps an operand prefix to its position in a fixed
 * table.
 */
namespace Privitia
{
    using System;
    using System.IO.Ports;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Threading    ;
    using System.Net.Sockets;
    using System.Net.NetworkInformation;
    using Microsoft.Win32;
    using SimpleWifi;
    using OfficeOpenXml;
    using System.Windows.Forms;

    using MessageBox = System.Windows.MessageBox;
    using Color = System.Windows.Media.Color;


    public partial class MainWindow : Window
    {
        public void open_port()
        {
            // A new session starts with no pending sends or queued writes.
            send = false;
            write_list.Clear();
            write_list_force.Clear();

            // The comparison ignores case; if the type is neither serial nor ethernet, the method
            // returns without starting any timer.
            bool serial = string.Equals(start_communaction.type_communaction, start_communaction.serial, StringComparison.OrdinalIgnoreCase);

            if (serial)
            {
                // Settings are copied into the port only while it is closed; if it is already
                // open, a message is shown and the handler is re-bound but the new settings are
                // not applied.
                bool port_closed = !serialPort1.IsOpen;
                if (port_closed)
                {
                    plc_adres = start_communaction.plc_adres;
                    port_select = start_communaction.port_select;
                    buadrate = start_communaction.buadrate;
                    databit = start_communaction.databit;
                    stopbit = start_communaction.stopbit;
                    parity = start_communaction.parity;

                    serialPort1.PortName = port_select;
                    serialPort1.BaudRate = buadrate;
                    serialPort1.DataBits = databit;
                    serialPort1.StopBits = stopbit;
                    serialPort1.Parity = parity;

                    if (!serialPort1.IsOpen)
                    {
                        serialPort1.Open();
                        // Removing before adding leaves exactly one recive_port subscription, even
                        // when open_port is called repeatedly; the timer Tick handler below is
                        // bound the same way.
                        serialPort1.DataReceived -= new System.IO.Ports.SerialDataReceivedEventHandler(recive_port);
                        serialPort1.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(recive_port);
                    }
                }
                else
                {
                    MessageBox.Show(store.Port_is_not_open_is_busy);
                    serialPort1.DataReceived -= new System.IO.Ports.SerialDataReceivedEventHandler(recive_port);
                    serialPort1.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(recive_port);
                }

                dispatcherTimer_online.Tick  -= new System.EventHandler(dispatcherTimer_Tick_onlnie);
                dispatcherTimer_online.Tick  += new System.EventHandler(dispatcherTimer_Tick_onlnie);
                // Serial polling ticks every 20 ms, while the ethernet branch uses 10 ms.
                dispatcherTimer_online.Interval = TimeSpan.FromMilliseconds(20);
                dispatcherTimer_online.Start();
                dispatcherTimer_main.Start();

                // When modules are listed, polling starts at module 0 in the Actived step;
                // otherwise both step variables start at Action_1.
                if (hardware.list_maduls.Count > 0)
                {
                    read_serial_madul_index = 0;
                    step_online = store.Actived;
                    step_online_2 = store.Actived;
                }
                else
                {
                    step_online = store.Action_1;
                    step_online_2 = store.Action_1;
                }
            }
            else
            {
                bool ethernet = string.Equals(start_communaction.type_communaction, start_communaction.ethernet, StringComparison.OrdinalIgnoreCase);

                if (ethernet == false)
                {
                    return;
                }

                plc_adres = start_communaction.plc_adres;
                // A new UDP socket is created on each call, before ip_get_config runs.
                _socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

                ip_get_config();

                dispatcherTimer_online.Tick -= new System.EventHandler(dispatcherTimer_Tick_onlnie);
                dispatcherTimer_online.Tick += new System.EventHandler(dispatcherTimer_Tick_onlnie);
                dispatcherTimer_online.Interval = TimeSpan.FromMilliseconds(10);
                dispatcherTimer_online.Start();
                dispatcherTimer_main.Start();

                step_online = store.Action_1;
                step_online_2 = store.Action_1;
            }


        }
        public void close_port()
        {
            try
            {
                // Every close error is swallowed, so the online timer is still stopped afterwards.
                bool serial = string.Equals(start_communaction.type_communaction, start_communaction.serial, StringComparison.OrdinalIgnoreCase);

                if (serial)
                {
                    data_shared_program.online_run = false;
                    if (serialPort1.IsOpen)
                    {
                        serialPort1.Close();
                    }
                }
                else
                {
                    bool ethernet = string.Equals(start_communaction.type_communaction, start_communaction.ethernet, StringComparison.OrdinalIgnoreCase);

                    if (ethernet)
                    {
                        data_shared_program.online_run = false;
                        close_wifi = false;
                        _socket.Close();
                        client.Close();
                        u_client.Close();
                    }
                }
            }
            catch { }

            // Only the online timer is stopped here; dispatcherTimer_main is left running.
            dispatcherTimer_online.Stop();

        }
        /// <summary>
        /// Pre-increments the shared index_for_tx and writes the result to that slot of buf_tx.
        /// Each divisor is clamped to 1 when its quotient falls outside 1..255, which also avoids
        /// dividing by zero. The stored byte is byte_in plus random_tx plus the index plus index/7,
        /// truncated to 8 bits. For example, at index 14, Random_3 is 14/3 = 4, and 14 + 2 is added
        /// on top of random_tx.
        /// </summary>
        static void data_coder(byte[] buf_tx, byte byte_in)
        {

            index_for_tx++;
            int Random_7 = index_for_tx / upload_download_disp.Random_tx_0;
            int Random_3 = index_for_tx / 3;
            bool j = Random_7 < 1 | Random_7 > 255;
            bool J = Random_3 < 1 | Random_3 > 255;

            if (j)
            {
                Random_7 = 1;
            }
            if (J)
            {
                Random_3 = 1;
            }
           


            byte random_tx = (byte)(upload_download_disp.Random_tx_1 / Random_7 + upload_download_disp.Random_tx_2 - upload_download_disp.Random_tx_4 / Random_3);

            buf_tx[index_for_tx] = (byte)(byte_in + random_tx+ index_for_tx + index_for_tx / 7);
        }




        /// <summary>
        /// Reverses data_coder for the byte at the pre-incremented index_for_rx, using the rx
        /// constants in the same formula to compute random_rx. It then removes random_rx, the index
        /// and index/7 in turn.
        /// </summary>
        static byte data_decoder(byte[] buf_rx)
        {
            index_for_rx++;
            int Random_7 = index_for_rx / upload_download_disp.Random_rx_0;
            int Random_3 = index_for_rx / 3;
            bool j = Random_7 < 1 | Random_7 > 255;
            bool J = Random_3 < 1 | Random_3 > 255;

            if (j)
            {
                Random_7 = 1;
            }
            if (J)
            {
                Random_3 = 1;
            }
            


            byte random_rx = (byte)(upload_download_disp.Random_rx_1 / Random_7 + upload_download_disp.Random_rx_2 - upload_download_disp.Random_rx_4 / Random_3);
            byte data_out;
            data_out = buf_rx[index_for_rx];

            bool a = false, b = false, c = false;

            // Adding 256 when the value is smaller gives the same result as subtraction modulo
            // 256; for example, 5 minus 10 yields 251.
            b = data_out < random_rx;
            if (b)
            {
                
                data_out = (byte)(data_out + 256 - random_rx);


            }
            else
            {
                data_out -= random_rx;


            }


            c = data_out < index_for_rx;
            if (c)
            {
                
                data_out = (byte)(data_out + 256 - index_for_rx);


            }
            else
            {
                data_out = (byte)(data_out - index_for_rx);


            }


            a = buf_rx[index_for_rx] < index_for_rx / 7;
            if (a)
            {
               
                // Both branches give data_out minus index/7 modulo 256.
                data_out = (byte)(data_out + 256 - index_for_rx / 7);


            }
            else
            {
                data_out -= (byte)(index_for_rx / 7);


            }
            return data_out;


        }

        /// <summary>
        /// Matching is exact and case-sensitive. An unknown prefix returns 0, the same value as
        /// "%ix". "%iw" and "%qw" appear twice, and IndexOf returns their first positions, 4 and 5.
        /// </summary>
        public int byte_genrate(string input_reg_mb)
        {
            int index;

            int data_base_adress;

            string[] my_maduls = {"%ix","%qx","%i","%q",
            "%iw","%qw","%ir","%qr","%md","%iw","%qw","%mw",
            "%kr","%kw","%stw"};
            data_base_adress = Array.IndexOf(my_maduls, input_reg_mb);


            bool num_error = data_base_adress < 0;
            if (num_error)
            { data_base_adress = 0; }

            index = data_base_adress;

            return index;
        }
        /// <summary>
        /// Computes CRC-16 over bytes 0..len-1 with initial value 0xFFFF and no final XOR; on the
        /// wire the low byte comes first.
        /// </summary>
        private static int ModRTU_CRC0(byte[] bytcrc, int len)

        {
            int crc = 0xFFFF;

            int n;

            for (int s = 0; s < len; s++)
            {
                crc ^= bytcrc[s];
                for (n = 8; n != 0; n--)
                {
                    bool k = ((crc & 0x0001) != 0);
                    crc >>= 1;
                    if (k)
                    {
                        crc ^= 0xA001;
                    }

                    else
                    {
                        // This continue has no effect, because the shift has already happened.
                        continue;
                    }


                }
            }
            return crc;
        }

        /// <summary>
        /// Uses the same CRC as ModRTU_CRC0, but over bytes 1..len, which matches buffers filled
        /// from index 1.
        /// </summary>
        public int ModRTU_CRC(byte[] bytcrc, int len)
        {

            int crc = 0xFFFF;

            int n;
            for (int s = 1; s <= len; s++)
            {
                crc ^= bytcrc[s];
                for (n = 8; n != 0; n--)
                {
                    bool k = ((crc & 0x0001) != 0);
                    crc >>= 1;
                    if (k)
                    {
                        crc ^= 0xA001;
                    }

                    else
                    {
                        continue;
                    }


                }
            }
            return crc;
        }
        /// <summary>
        /// DataReceived can fire several times for one frame, so recive_total accumulates across
        /// calls and each chunk is appended after the bytes already stored. For an 8-byte frame,
        /// the CRC covers buf_rx[1..6], and the received value is buf_rx[7] as the low byte and
        /// buf_rx[8] as the high byte. SerialPort raises this event on a worker thread.
        /// </summary>
        public void recive_port(object sender, EventArgs e)
        {

            try
            {


                if (serialPort1.IsOpen)
                {
                    int start_index = recive_total;
                    int j = serialPort1.BytesToRead;
                    recive_total += j;

                    bool i = serialPort1.IsOpen;

                    if (i)
                    {
                        // Reading at start_index + 1 keeps the frame contiguous from index 1.
                        serialPort1.Read(buf_rx, start_index + 1, j);
                    }

                    int crc_val = ModRTU_CRC(buf_rx, recive_total - 2);
                    int buff_index_value = 0;

                    bool p = recive_total > 0;
                    if (p)
                    {
                        // buff_index_value stays 0 when nothing has been received.
                        buff_index_value = (buf_rx[recive_total - 1] & 0xFF) << 0 | (buf_rx[recive_total] & 0xFF) << 8;
                    }

                    bool ok = buff_index_value == crc_val;

                    // A partial frame fails this comparison, so the next event adds more bytes and
                    // checks the frame again.
                    if (ok && recive_total > 0)
                    {
                        recive_byte();
                    }

                }


            }
            catch (Exception)
            {
            }


        }

    }
}
