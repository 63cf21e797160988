/*
 * Sets up the firmware update window's shared static state and small helpers. The static
 * constructor gives the static fields their starting values before the class is first used,
 * file_fw carries firmware bytes with their header values, and the one-line helpers read counts,
 * CPU fields, resource strings and the saved PLC address.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Net;
using System.Net.Sockets;
using SimpleWifi;
using System.Runtime.CompilerServices;

namespace Privitia
{
    public partial class firamware_update : Window
    {
        /// <summary>
        /// Starts with no auto-download file, zero resets, the port flagged closed, nothing
        /// received and a 1024-byte Wi-Fi receive buffer.
        /// </summary>
        static firamware_update()
        {
            file_name_auto_download = "";
            number_reset = 0;
            port_open_close = false;
            recive_rx = false;
            reciv_wifi = new byte[1024];
        }

        public class file_fw
        {
            public List<byte> data;
            public int version_fw { get; set; }
            public int series_cpu { get; set; }
            public int cpu_model { get; set; }
            public int mcu_model { get; set; }
            public int sum_data { get; set; }
            public int crc_data { get; set; }
            public int data_checksum { get; set; }
            public file_fw()
            {
                data = new List<byte>();
            }
        }
        internal static object LoadResource(int id) => ResourceStrings.ResourceStrings.GetString(id);
        private static int GetByteListCount(List<byte> e) => e.Count;
        private static int GetSeriesCpu(file_fw e) => e.series_cpu;
        private static int GetCpuModel(file_fw e) => e.cpu_model;
        private static string plc_ip => Properties.Settings.Default.plc_ip;

        public class UdpState
        {
            public UdpClient u;
            public IPEndPoint e;
        }
    }
}
