/*
 * Holds the state and helpers of a WPF window that configures a CPU module. It has two instance
 * integer fields, one static hardware_inf_cpu object shared by every window, and a set of static
 * one-line accessors that each cast a plain object to a hardware, list or compiler type and read
 * or write one member. The constructor clears the instance fields, builds the XAML components and
 * then calls creat_page. There is also a Modbus RTU CRC routine and a baud-rate-to-index mapper,
 * and chek_and_disp_range clamps nine retentive flash ranges kept in vars_main before showing
 * their start and length in text boxes.
 */
using Microsoft.Win32;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;


namespace Privitia
{
    public partial class cpu_madul_confiq : Window, System.Windows.Markup.IComponentConnector
    {
       
        public int ok_cancel;
        public int select_model_cpu;
        /// <summary>
        /// Static, so every instance of the window reads and writes the same object; it is null
        /// until something assigns it.
        /// </summary>
        public static hardware_inf_cpu cpu_model_and_confiq = null;

        // accessors of the hardware objects and the string table
        internal static object GetLocalizedText(int id) => ResourceStrings.ResourceStrings.GetString(id);
        /// <summary>
        /// Each accessor casts its object argument directly, so passing the wrong type throws
        /// InvalidCastException rather than returning a default.
        /// </summary>
        internal static int GetMemoryCount(object e) => ((List<Memory_hardware_information>)e).Count;
        internal static object GetMemorySticker(object e) => ((Memory_hardware_information)e).Sticker_memory;
        internal static int GetMemoryMaximum(object e) => ((Memory_hardware_information)e).maximum;
        internal static bool GetMemoryComboboxFlag(object e) => ((Memory_hardware_information)e).combobox;
        internal static object GetMemoryValue(object e) => ((Memory_hardware_information)e).memory_;
        /// <summary>
        /// The (string)o cast in this and the other setters throws for a non-string value but lets
        /// null through and stores it.
        /// </summary>
        internal static void SetMemoryValue(object e, object o) => ((Memory_hardware_information)e).memory_ = (string)o;
        /// <summary>
        /// Passes the text to the memory object's own chek_valid_range and returns its verdict
        /// unchanged; no parsing happens here.
        /// </summary>
        internal static bool IsMemoryRangeValid(object e, object o) => ((Memory_hardware_information)e).chek_valid_range((string)o);
        internal static int GetTotalInputDigital(object e) => ((hardware_inf_cpu)e).total_input_digital;
        internal static int GetTotalSerialPorts(object e) => ((hardware_inf_cpu)e).totla_serial_port;
        internal static bool HasEthernet(object e) => ((hardware_inf_cpu)e).ethernet_have;
        internal static object GetCpuName(object e) => ((hardware_inf_cpu)e).name;
        internal static int GetCpuModelNumber(object e) => ((hardware_inf_cpu)e).cpu_model_number;
        internal static object GetWifiConnectName(object e) => ((hardware_inf_cpu)e).wifi_celint_connect_name;
        internal static object GetWifiPassword(object e) => ((hardware_inf_cpu)e).wifi_celint_connect_password;
        internal static void SetWifiConnectName(object e, object o) => ((hardware_inf_cpu)e).wifi_celint_connect_name = (string)o;
        internal static void SetWifiConnectPassword(object e, object o) => ((hardware_inf_cpu)e).wifi_celint_connect_password = (string)o;
        internal static void SetEthernetIp(object e, object o) => ((hardware_inf_cpu)e).ethernet_ip = (string)o;
        internal static void SetEthernetSubnetMask(object e, object o) => ((hardware_inf_cpu)e).ethernet_subnetmasck = (string)o;
        internal static void SetEthernetGateway(object e, object o) => ((hardware_inf_cpu)e).ethernet_gateway = (string)o;
        internal static void SetEthernetFtpPassword(object e, object o) => ((hardware_inf_cpu)e).ethernet_open_ftp_password = (string)o;
        internal static void CreateCpuList() => hardware.creat_list_cpu();
        internal static void CompileCpu(object e) => ((compil_and_decompile_hardware)e).compile_cpu();
        internal static bool IsOnlineRun() => data_shared_program.online_run;
        internal static int GetByteCount(object e) => ((List<byte>)e).Count;
        
        
        /// <summary>
        /// Computes the Modbus RTU CRC-16 over the first len bytes of bytcrc, so len must not
        /// exceed the array length or indexing throws. With len 0 the loop is skipped and the
        /// initial 0xFFFF is returned.
        /// </summary>
        int ModRTU_CRC0(byte[] bytcrc, int len)
        {
            // Modbus RTU CRC starts from all ones in the 16-bit register.
            int crc = 0xFFFF;
            for (int pos = 0; pos < len; pos++)
            {
                // Each byte is folded into the low 8 bits before its eight shift steps.
                crc ^= bytcrc[pos];
                for (int bit = 8; bit != 0; bit--)
                {
                    // When the bit shifted out is 1, the register is XORed with 0xA001, the
                    // bit-reversed form of the 0x8005 polynomial, which is why the shift goes
                    // right.
                    if ((crc & 1) != 0)
                    {
                        crc >>= 1;
                        crc ^= 0xA001;
                    }
                    else
                    {
                        crc >>= 1;
                    }
                }
            }
            return crc;
        }

        /// <summary>
        /// Starts with ok_cancel and select_model_cpu at 0, then builds the window.
        /// </summary>
        public cpu_madul_confiq()
        {
            this.ok_cancel = 0;
            this.select_model_cpu = 0;
            // Must run before creat_page so that the named controls from the XAML exist when page
            // setup touches them.
            this.InitializeComponent();
            this.creat_page();
        }
        
        /// <summary>
        /// Maps a baud rate to its position in the standard list 1200, 2400, 4800, 9600, 19200,
        /// 38400, 57600, 115200, giving indexes 0 to 7; for example 19200 gives 4.
        /// </summary>
        int select_index_boudrate(int boud)
        {
            // Any rate not in the list falls back to 3, the same index as 9600, so 300 also gives
            // 3.
            int index = 3;
            if (boud == 1200)
            {
                index = 0;
            }
            if (boud == 2400)
            {
                index = 1;
            }
            if (boud == 4800)
            {
                index = 2;
            }
            if (boud == 9600)
            {
                index = 3;
            }
            if (boud == 19200)
            {
                index = 4;
            }
            if (boud == 38400)
            {
                index = 5;
            }
            if (boud == 57600)
            {
                index = 6;
            }
            if (boud == 115200)
            {
                index = 7;
            }
            return index;
        }
        
        void Combobox__SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// For each of the nine retentive areas (MB_Y, MB_M, MB_T, MB_C and Reg W, D, F, T, C),
        /// resets its flash range in vars_main when the range runs to or past the area's maximum,
        /// then writes every start and length into its text box.
        /// </summary>
        private void chek_and_disp_range()
        {

            // The test is start plus length reaching the maximum: with start 10, length 20 and max
            // 30, the sum 30 is not below 30, so the range is reset; with length 19 it is kept.
            if(vars_main.flash_read_write_startreg[vars_main.number_MB_Y]+vars_main.flash_read_write_lenght[vars_main.number_MB_Y]>= vars_main.max_MB_Y)
            {
                vars_main.reset_range_retentive_MB_Y();
            }
      
            if(vars_main.flash_read_write_startreg[vars_main.number_MB_M] + vars_main.flash_read_write_lenght[vars_main.number_MB_M] >= vars_main.max_MB_M)
            {
                vars_main.reset_range_retentive_MB_M();
            }

            if (vars_main.flash_read_write_startreg[vars_main.number_MB_T] + vars_main.flash_read_write_lenght[vars_main.number_MB_T] >= vars_main.max_MB_T)
            {
                vars_main.reset_range_retentive_MB_T();
            }

            if (vars_main.flash_read_write_startreg[vars_main.number_MB_C] + vars_main.flash_read_write_lenght[vars_main.number_MB_C] >= vars_main.max_MB_C)
            {
                vars_main.reset_range_retentive_MB_C();
            }

            if (vars_main.flash_read_write_startreg[vars_main.number_Reg_W] + vars_main.flash_read_write_lenght[vars_main.number_Reg_W] >= vars_main.max_Reg_W)
            {
                vars_main.reset_range_retentive_Reg_W();
            }

            if (vars_main.flash_read_write_startreg[vars_main.number_Reg_D] + vars_main.flash_read_write_lenght[vars_main.number_Reg_D] >= vars_main.max_Reg_D)
            {
                vars_main.reset_range_retentive_Reg_D();
            }

            if (vars_main.flash_read_write_startreg[vars_main.number_Reg_F] + vars_main.flash_read_write_lenght[vars_main.number_Reg_F] >= vars_main.max_Reg_F)
            {
                vars_main.reset_range_retentive_Reg_F();
            }

            if (vars_main.flash_read_write_startreg[vars_main.number_Reg_T] + vars_main.flash_read_write_lenght[vars_main.number_Reg_T] >= vars_main.max_Reg_T)
            {
                vars_main.reset_range_retentive_Reg_T();
            }

            if (vars_main.flash_read_write_startreg[vars_main.number_Reg_C] + vars_main.flash_read_write_lenght[vars_main.number_Reg_C] >= vars_main.max_Reg_C)
            {
                vars_main.reset_range_retentive_Reg_C();
            }

            // Display runs only after all nine checks, so the boxes show the values left after any
            // reset.
            Start_index_MB_Y.Text = vars_main.flash_read_write_startreg[vars_main.number_MB_Y].ToString();
            Start_index_MB_M.Text = vars_main.flash_read_write_startreg[vars_main.number_MB_M].ToString();
            Start_index_MB_T.Text = vars_main.flash_read_write_startreg[vars_main.number_MB_T].ToString();
            Start_index_MB_C.Text = vars_main.flash_read_write_startreg[vars_main.number_MB_C].ToString();
            Start_index_Reg_W.Text = vars_main.flash_read_write_startreg[vars_main.number_Reg_W].ToString();
            Start_index_Reg_D.Text = vars_main.flash_read_write_startreg[vars_main.number_Reg_D].ToString();
            Start_index_Reg_F.Text = vars_main.flash_read_write_startreg[vars_main.number_Reg_F].ToString();
            Start_index_Reg_T.Text = vars_main.flash_read_write_startreg[vars_main.number_Reg_T].ToString();
            Start_index_Reg_C.Text = vars_main.flash_read_write_startreg[vars_main.number_Reg_C].ToString();

            // Lengths come from the same per-area index as the starts above, so each Count box
            // pairs with its Start box.
            Count_index_MB_Y.Text = vars_main.flash_read_write_lenght[vars_main.number_MB_Y].ToString();
            Count_index_MB_M.Text= vars_main.flash_read_write_lenght[vars_main.number_MB_M].ToString();
            Count_index_MB_T.Text = vars_main.flash_read_write_lenght[vars_main.number_MB_T].ToString();
            Count_index_MB_C.Text = vars_main.flash_read_write_lenght[vars_main.number_MB_C].ToString();
            Count_index_Reg_W.Text = vars_main.flash_read_write_lenght[vars_main.number_Reg_W].ToString();
            Count_index_Reg_D.Text = vars_main.flash_read_write_lenght[vars_main.number_Reg_D].ToString();
            Count_index_Reg_F.Text = vars_main.flash_read_write_lenght[vars_main.number_Reg_F].ToString();
            Count_index_Reg_T.Text = vars_main.flash_read_write_lenght[vars_main.number_Reg_T].ToString();
            Count_index_Reg_C.Text = vars_main.flash_read_write_lenght[vars_main.number_Reg_C].ToString();

        }



    }
}
