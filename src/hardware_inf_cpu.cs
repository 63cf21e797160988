/*
 * Holds the description of one CPU model as a mutable record: identification, I/O point counts,
 * Ethernet and Wi-Fi settings, capability flags, a display image and a list of
 * Memory_hardware_information entries. The cpu_* properties keep no state of their own, so they
 * and the ethernet_* properties read and write the same four values.
 */
using System.Collections.Generic;
using System.Windows.Media;

namespace Privitia
{
    public class hardware_inf_cpu
    {
        public byte[] serial_number_hardwer;

        public List<Memory_hardware_information> Reg_setting;

        public int plc_series { get; set; }

        public string name { get; set; }

        public string information { get; set; }

        public int cpu_model_number { get; set; }

        public int total_input_digital { get; set; }

        public int total_output_digital { get; set; }

        public int total_input_analog { get; set; }

        public int total_output_analog { get; set; }

        public string ethernet_ip { get; set; }

        public string ethernet_subnetmasck { get; set; }

        public string ethernet_gateway { get; set; }

        public string ethernet_open_ftp_password { get; set; }

        /// <summary>
        /// These four properties are aliases. Setting cpu_ip to a value sets ethernet_ip to that
        /// value, and the reverse also holds, so the two names always agree.
        /// </summary>
        public string cpu_ip { get => ethernet_ip; set => ethernet_ip = value; }
        public string cpu_subnetmasck { get => ethernet_subnetmasck; set => ethernet_subnetmasck = value; }
        public string cpu_gateway { get => ethernet_gateway; set => ethernet_gateway = value; }
        public string cpu_ftp_password { get => ethernet_open_ftp_password; set => ethernet_open_ftp_password = value; }

        public string wifi_celint_connect_name { get; set; }

        public string wifi_celint_connect_password { get; set; }

        /// <summary>
        /// The constructor does not set this list, so it stays null until it is assigned.
        /// </summary>
        public List<int> filter_time { get; set; }

        public int fw_valid { get; set; }

        public int force_run { get; set; }

        public bool can_bus_have { get; set; }

        public bool wifi_have { get; set; }

        public bool ethernet_have { get; set; }

        public int level_fun { get; set; }

        public int level_memory { get; set; }

        public int level_hardware { get; set; }

        public int totla_serial_port { get; set; }

        public ImageSource img_source { get; set; }

        // the model's picture file under Image/cpu and its description
        public string image_name => name + ".png";
        /// <summary>
        /// This read-only view of information follows any later change to that property.
        /// </summary>
        public string describ_model => information;

        /// <summary>
        /// Allocates a 12-byte serial buffer and an empty register list, so a new instance does not
        /// start with null in either field.
        /// </summary>
        public hardware_inf_cpu()
        {
            serial_number_hardwer = new byte[12];
            Reg_setting = new List<Memory_hardware_information>();
        }
    }
}
