/*
 * Describes one module model as a mutable record: identification, firmware version, I/O point
 * counts, a range given by range_start and range_end, a display image and a list of
 * Memory_hardware_information entries.
 */
using System.Collections.Generic;
using System.Windows.Media;

namespace Privitia
{
    public class hardware_inf_madul
    {
        public byte[] serial_number_hardwer;

        public uint fw_version;

        public List<Memory_hardware_information> Reg_setting;

        public string headers { get; set; }

        public string name { get; set; }

        public string information { get; set; }

        public int madul_model_number { get; set; }

        public int total_input_digital { get; set; }

        public int total_output_digital { get; set; }

        public int total_input_analog { get; set; }

        public int total_output_analog { get; set; }

        public int range_start { get; set; }

        public int range_end { get; set; }

        public ImageSource img_source { get; set; }

        public string describ_model => information;

        /// <summary>
        /// Allocates a 12-byte serial buffer and an empty register list, the same as
        /// hardware_inf_cpu does. fw_version keeps its default of 0.
        /// </summary>
        public hardware_inf_madul()
        {
            serial_number_hardwer = new byte[12];
            Reg_setting = new List<Memory_hardware_information>();
        }
    }
}
