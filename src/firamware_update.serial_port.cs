/*
 * Opens and closes the window's link to a device, either over a serial port or over a UDP socket,
 * depending on which resource string type_communaction equals. Opening configures the port from
 * the form's fields, subscribes recive_port to incoming data, starts dispatcherTimer_online (20 ms
 * for serial, 10 ms for UDP), sets online_run and calls send_creat_byte. Serial bytes build up in
 * buf_rx from index 1, with recive_total as the running count. When the last two bytes match the
 * Modbus RTU CRC of the bytes before them, recive_byte is called. close_port clears online_run and
 * stops the timer.
 */
using System;
using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Privitia
{
    public partial class firamware_update : Window
    {
        public void open_port()
        {
            send = false;
            // The serial branch runs only while the port is closed; with the port already open,
            // control falls through to the UDP check instead.
            bool check1 = type_communaction == (string)LoadResource(540) && !serialPort1.IsOpen;
            if (check1)
            {
                try
                {
                    plc_adres = 1;
                    port_select = port_number.Text;
                    // A non-numeric baud rate or data bit field makes int.Parse throw. Control
                    // then jumps to the empty catch before online_run is set.
                    buadrate = int.Parse(baudrate1.Text);
                    databit = int.Parse(databit1.Text);
                    // A stop bit index other than 0 or 1 leaves stopbit at whatever value it held
                    // before; parity below works the same way for indexes outside 0 to 2.
                    bool check = stopbit1.SelectedIndex == 0;
                    if (check)
                    {
                        stopbit = StopBits.One;
                    }
                    else
                    {
                        check = stopbit1.SelectedIndex == 1;
                        if (check)
                        {
                            stopbit = StopBits.Two;
                        }
                    }
                    check = parity1.SelectedIndex == 0;
                    if (check)
                    {
                        parity = Parity.None;
                    }
                    else
                    {
                        check = parity1.SelectedIndex == 1;
                        if (check)
                        {
                            parity = Parity.Even;
                        }
                        else
                        {
                            check = parity1.SelectedIndex == 2;
                            if (check)
                            {
                                parity = Parity.Odd;
                            }
                        }
                    }
                    serialPort1.PortName = port_select;
                    serialPort1.BaudRate = buadrate;
                    serialPort1.DataBits = databit;
                    serialPort1.StopBits = stopbit;
                    serialPort1.Parity = parity;
                    bool closed = !serialPort1.IsOpen;
                    if (closed)
                    {
                        serialPort1.Open();
                        // Removing the handler before adding it keeps repeated opens from
                        // subscribing recive_port more than once, which would process each arrival
                        // twice.
                        serialPort1.DataReceived -= recive_port;
                        serialPort1.DataReceived += recive_port;
                    }
                    // The same remove-then-add pattern keeps a single timer tick handler across
                    // reconnects.
                    dispatcherTimer_online.Tick -= dispatcherTimer_Tick_onlnie;
                    dispatcherTimer_online.Tick += dispatcherTimer_Tick_onlnie;
                    dispatcherTimer_online.Interval = TimeSpan.FromMilliseconds(20.0);
                    dispatcherTimer_online.Start();
                    online_run = true;
                    send_creat_byte();
                }
                catch
                {
                }
                // The error message depends on online_run, so it shows whenever the try block
                // failed before reaching the assignment.
                bool notRunning = !online_run;
                if (notRunning)
                {
                    MessageBox.Show(ResourceStrings.ResourceStrings.GetString(3504));
                }
                return;
            }
            bool check2 = type_communaction == (string)LoadResource(700);
            if (check2)
            {
                Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                _socket = socket;
                ip_get_config();
                dispatcherTimer_online.Tick -= dispatcherTimer_Tick_onlnie;
                dispatcherTimer_online.Tick += dispatcherTimer_Tick_onlnie;
                dispatcherTimer_online.Interval = TimeSpan.FromMilliseconds(10.0);
                dispatcherTimer_online.Start();
                online_run = true;
                send_creat_byte();
            }
        }
        public void close_port()
        {
            try
            {
                // online_run is cleared in both branches, and the timer is stopped only if none of
                // the Close calls threw.
                bool check = type_communaction == (string)LoadResource(540);
                if (check)
                {
                    online_run = false;
                    bool isOpen = serialPort1.IsOpen;
                    if (isOpen)
                    {
                        serialPort1.Close();
                    }
                }
                else
                {
                    bool check2 = type_communaction == (string)LoadResource(700);
                    if (check2)
                    {
                        online_run = false;
                        close_wifi = false;
                        _socket.Close();
                        client.Close();
                        u_client.Close();
                    }
                }
                dispatcherTimer_online.Stop();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Returns the position of input_reg_mb in the fixed list. When an entry appears more than
        /// once, the first match wins, and a string not in the list maps to 0, the same as the
        /// first entry.
        /// </summary>
        public int byte_genrate(string input_reg_mb)
        {
            int index = Array.IndexOf<string>(new string[]
            {
                (string)LoadResource(712),
                (string)LoadResource(718),
                ResourceStrings.ResourceStrings.GetString(724),
                (string)LoadResource(730),
                ResourceStrings.ResourceStrings.GetString(736),
                (string)LoadResource(742),
                (string)LoadResource(748),
                ResourceStrings.ResourceStrings.GetString(754),
                ResourceStrings.ResourceStrings.GetString(760),
                (string)LoadResource(736),
                (string)LoadResource(742),
                (string)LoadResource(766),
                (string)LoadResource(774),
                (string)LoadResource(782),
                (string)LoadResource(790)
            }, input_reg_mb);
            bool flag = index < 0;
            int result;
            if (flag)
            {
                index = 0;
            }
            result = index;
            return result;
        }
        /// <summary>
        /// Modbus RTU CRC-16 over bytes 0 to len-1. It starts at 0xFFFF, and for each byte shifts
        /// right eight times, XORing 0xA001 whenever a 1 bit drops out.
        /// </summary>
        private int ModRTU_CRC0(byte[] bytcrc, int len)
        {
            int crc = 65535;
            for (int i = 0; i < len; i++)
            {
                crc ^= (int)bytcrc[i];
                int bits = 8;
                while (bits != 0)
                {
                    bool flag = (crc & 1) != 0;
                    if (flag)
                    {
                        crc >>= 1;
                        crc ^= 40961;
                    }
                    else
                    {
                        crc >>= 1;
                    }
                    bits--;
                }
            }
            return crc;
        }
        /// <summary>
        /// Same CRC as ModRTU_CRC0 but over bytes 1 to len, which matches buf_rx holding its frame
        /// from index 1. The array must therefore hold at least len+1 bytes.
        /// </summary>
        public int ModRTU_CRC(byte[] bytcrc, int len)
        {
            int crc = 65535;
            int result;
            for (int i = 1; i <= len; i++)
            {
                crc ^= (int)bytcrc[i];
                int bits = 8;
                while (bits-- != 0)
                {
                    bool flag = (crc & 1) != 0;
                    if (flag)
                    {
                        crc >>= 1;
                        crc ^= 40961;
                    }
                    else
                    {
                        crc >>= 1;
                    }
                }
            }
            result = crc;
            return result;
        }
        public void recive_port(object sender, EventArgs e)
        {
            try
            {
                bool open = serialPort1.IsOpen;
                if (open)
                {
                    // recive_total is never reset here, so partial frames from several
                    // DataReceived events accumulate until a CRC match.
                    int start = recive_total;
                    int count = serialPort1.BytesToRead;
                    recive_total += count;
                    bool stillOpen = serialPort1.IsOpen;
                    if (stillOpen)
                    {
                        // Writing at start+1 appends after the bytes already stored, keeping the
                        // frame in buf_rx[1..recive_total].
                        serialPort1.Read(buf_rx, start + 1, count);
                    }
                    // The CRC covers all but the final two bytes. For an 8-byte frame,
                    // recive_total is 8, the CRC runs over buf_rx[1..6], and the check value comes
                    // from buf_rx[7] (low) and buf_rx[8] (high).
                    int crc = ModRTU_CRC(buf_rx, recive_total - 2);
                    int received = 0;
                    bool hasData = recive_total > 0;
                    if (hasData)
                    {
                        // The transmitted CRC is little-endian, low byte first, as Modbus RTU
                        // sends it.
                        received = buf_rx[recive_total - 1] & 255 | (buf_rx[recive_total] & 255) << 8;
                    }
                    bool valid = crc == received && recive_total > 0;
                    if (valid)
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
