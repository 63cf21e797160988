/*
 * Handles one reply frame from the controller during a firmware update and picks the next step
 * from the command text in bytes 2 to 8 of buf_rx. The first branch serves the hardware that
 * matches a resource string, and the else branch serves every other hardware; the two differ in
 * baud rate, in how they report, and in how they close. OKWRITE advances the send position,
 * CLEAROK reopens the port and restarts sending from zero, and FAULTCR or CPUMODL end the session.
 * Unless a branch clears continue_send, the method ends by calling send_creat_byte, so the send
 * and receive calls alternate and share the counters and flags on this window.
 */
using Microsoft.Win32;
using System;
using System.Data;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace Privitia
{
    /// <summary>
    /// Interaction logic for firamware_update.xaml
    /// </summary>
    public partial class firamware_update : Window
    {
        public void recive_byte()
        {
            // Case-insensitive match against a resource string chooses which of the two reply
            // handlers runs.
            bool hardware_selected = string.Equals(secection_hardware, (string)LoadResource(3302), StringComparison.OrdinalIgnoreCase);
            if (hardware_selected)
            {
                bool continue_send = true;
                // Only OKWRITE also checks byte 1 against plc_adres. The & operator evaluates
                // every comparison, so buf_rx must hold at least nine bytes, and twenty-one for
                // FRIREAD.
                if (buf_rx[1] == plc_adres & buf_rx[2] == 'O' & buf_rx[3] == 'K' & buf_rx[4] == 'W' & buf_rx[5] == 'R' & buf_rx[6] == 'I' & buf_rx[7] == 'T' & buf_rx[8] == 'E')
                {
                    send_have_fw = false;
                    // Moves the position forward by the size of the chunk just confirmed. For
                    // example, 768 plus 256 reaches a data count of 1024 and ends the transfer.
                    index_sended_history += totral_sended_history;
                    wait_to_clear_fw = 10;
                    if (index_sended_history >= GetByteListCount(new_vars.data))
                    {
                        serialPort1.Close();
                        send_data = false;
                        Console.WriteLine((string)LoadResource(3598));
                        finish = true;
                        continue_send = false;
                        closing_win = true;
                    }
                }
                else if (buf_rx[2] == 'C' & buf_rx[3] == 'L' & buf_rx[4] == 'E' & buf_rx[5] == 'A' & buf_rx[6] == 'R' & buf_rx[7] == 'O' & buf_rx[8] == 'K')
                {
                    clear_fw = false;
                    send_have_fw = false;
                    wait_to_clear_fw = 50;
                    // Three hundred sleeps of 10 ms block the calling thread for about three
                    // seconds before the port is reconfigured.
                    for (int i = 0; i < 300; i++)
                        Thread.Sleep(10);
                    if (serialPort1.IsOpen)
                        serialPort1.Close();
                    // The port is reopened at 38400 baud, 8N1, and both counters are reset, so
                    // sending starts again from byte 0.
                    serialPort1.BaudRate = 38400;
                    serialPort1.DataBits = 8;
                    serialPort1.StopBits = StopBits.One;
                    serialPort1.Parity = Parity.None;
                    if (!serialPort1.IsOpen)
                        serialPort1.Open();
                    index_sended_history = 0;
                    totral_sended_history = 0;
                }
                else if (buf_rx[2] == 'F' & buf_rx[3] == 'A' & buf_rx[4] == 'U' & buf_rx[5] == 'L' & buf_rx[6] == 'T' & buf_rx[7] == 'C' & buf_rx[8] == 'R')
                {
                    Console.WriteLine((string)LoadResource(3638));
                    continue_send = false;
                    closing_win = true;
                }
                else if (buf_rx[2] == 'C' & buf_rx[3] == 'P' & buf_rx[4] == 'U' & buf_rx[5] == 'M' & buf_rx[6] == 'O' & buf_rx[7] == 'D' & buf_rx[8] == 'L')
                {
                    if (serialPort1.IsOpen)
                        serialPort1.Close();
                    MessageBox.Show(ResourceStrings.ResourceStrings.GetString(3772));
                    continue_send = false;
                    closing_win = true;
                }
                else if (buf_rx[2] == 'F' & buf_rx[3] == 'R' & buf_rx[4] == 'I' & buf_rx[5] == 'R' & buf_rx[6] == 'E' & buf_rx[7] == 'A' & buf_rx[8] == 'D')
                {
                    // Each field is read big-endian from four bytes. For example, bytes 0,0,1,0
                    // give 256.
                    int fw_size = buf_rx[9] << 24 | buf_rx[10] << 16 | buf_rx[11] << 8 | buf_rx[12];
                    int cpu_series = buf_rx[13] << 24 | buf_rx[14] << 16 | buf_rx[15] << 8 | buf_rx[16];
                    int cpu_model = buf_rx[17] << 24 | buf_rx[18] << 16 | buf_rx[19] << 8 | buf_rx[20];
                    // The CPU counts as different if either the series or the model differs from
                    // the one stored in new_vars.
                    bool other_cpu = cpu_series != GetSeriesCpu(new_vars) | cpu_model != GetCpuModel(new_vars);
                    // A pending read request or a different CPU stops sending. The message appears
                    // only for a mismatch with no read request.
                    if (read_button | other_cpu)
                    {
                        if (serialPort1.IsOpen)
                            serialPort1.Close();
                        continue_send = false;
                        if (!read_button)
                            MessageBox.Show(ResourceStrings.ResourceStrings.GetString(3772));
                    }
                    // Only when there is no read request and the CPU matches is the read marked
                    // successful, and a clear is requested only when the reported size is
                    // positive.
                    if (!read_button & !other_cpu)
                    {
                        read_fw_ok = true;
                        if (fw_size > 0)
                            clear_fw = true;
                    }
                    // The read request is dropped after every FRIREAD reply, whatever the outcome.
                    read_button = false;
                }
                // Replies that match none of the commands also reach send_creat_byte.
                if (continue_send)
                    send_creat_byte();
            }
            else
            {
                bool continue_send = true;
                // This branch reports through message boxes and closes the window itself with
                // Close(). It also leaves clear_fw unchanged on CLEAROK.
                cahnge_setting_allow = false;
                if (buf_rx[1] == plc_adres & buf_rx[2] == 'O' & buf_rx[3] == 'K' & buf_rx[4] == 'W' & buf_rx[5] == 'R' & buf_rx[6] == 'I' & buf_rx[7] == 'T' & buf_rx[8] == 'E')
                {
                    send_have_fw = false;
                    index_sended_history += totral_sended_history;
                    wait_to_clear_fw = 10;
                    if (index_sended_history >= GetByteListCount(new_vars.data))
                    {
                        close_port();
                        send_data = false;
                        MessageBox.Show(ResourceStrings.ResourceStrings.GetString(3598));
                        finish = true;
                        continue_send = false;
                        Close();
                    }
                }
                else if (buf_rx[2] == 'C' & buf_rx[3] == 'L' & buf_rx[4] == 'E' & buf_rx[5] == 'A' & buf_rx[6] == 'R' & buf_rx[7] == 'O' & buf_rx[8] == 'K')
                {
                    send_have_fw = false;
                    wait_to_clear_fw = 50;
                    for (int i = 0; i < 300; i++)
                        Thread.Sleep(10);
                    // The port is switched to 115200 baud and the counters are reset only when
                    // type_communaction matches the resource string. Otherwise the settings and
                    // the position stay as they were.
                    if (string.Equals(type_communaction, (string)LoadResource(540), StringComparison.OrdinalIgnoreCase))
                    {
                        close_port();
                        serialPort1.BaudRate = 115200;
                        serialPort1.DataBits = 8;
                        serialPort1.StopBits = StopBits.One;
                        serialPort1.Parity = Parity.None;
                        if (!serialPort1.IsOpen)
                            serialPort1.Open();
                        index_sended_history = 0;
                        totral_sended_history = 0;
                    }
                }
                else if (buf_rx[2] == 'F' & buf_rx[3] == 'A' & buf_rx[4] == 'U' & buf_rx[5] == 'L' & buf_rx[6] == 'T' & buf_rx[7] == 'C' & buf_rx[8] == 'R')
                {
                    MessageBox.Show((string)LoadResource(3638));
                    continue_send = false;
                    closing_win = true;
                    Close();
                }
                else if (buf_rx[2] == 'C' & buf_rx[3] == 'P' & buf_rx[4] == 'U' & buf_rx[5] == 'M' & buf_rx[6] == 'O' & buf_rx[7] == 'D' & buf_rx[8] == 'L')
                {
                    close_port();
                    closing_win = true;
                    MessageBox.Show((string)LoadResource(3806));
                    continue_send = false;
                    Close();
                }
                // As in the first branch, any reply that did not stop the exchange leads to the
                // next send.
                if (continue_send)
                    send_creat_byte();
            }
        }
    }
}
