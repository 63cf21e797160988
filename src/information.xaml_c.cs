/*
 * Fills the information window with values read from the shared hardware, project_data and
 * vars_main state once the window has loaded. Connect wires the Loaded handler, and nothing here
 * writes back to that state. Numeric flags become Yes or No, and each expansion module gets one
 * line in the module list.
 */
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace Privitia
{
    /// <summary>
    /// Interaction logic for information.xaml
    /// </summary>

    public partial class information : Window
    {
        public information()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

            string pass;
            bool special_pass = false;

            
            cpu_model.Content = hardware.cpu_model.name;
            // Decodes the serial bytes with Latin-1, one character per byte, and keeps the first
            // 12 characters.
            seriasl_number.Content = Encoding.Latin1.GetString(hardware.cpu_model.serial_number_hardwer).Substring(0, 12);

            bool have_madule = hardware.list_maduls.Count > 0;

            // Items are cleared before both branches, so no entries from an earlier fill remain,
            // and the list is hidden when there are no modules.
            if (have_madule)
            {
                list_view_serial_maduls.Visibility = Visibility.Visible;
                list_view_serial_maduls.Items.Clear();

                for (int i = 0; i < hardware.list_maduls.Count; i++)
                {
                    ListViewItem item = new ListViewItem();

                    // Each line reads name | fw_ver: version | s/n: serial, with the serial cut to
                    // 12 characters as for the CPU.
                    item.Content = hardware.list_maduls[i].name + " | fw_ver: " + hardware.list_maduls[i].fw_version.ToString() + "  |  s/n: " + Encoding.Latin1.GetString(hardware.list_maduls[i].serial_number_hardwer).Substring(0, 12);

                    list_view_serial_maduls.Items.Add(item);
                }
            }
            else
            {
                list_view_serial_maduls.Visibility = Visibility.Collapsed;
                list_view_serial_maduls.Items.Clear();
            }

            frimware_version.Content = project_data.framware_version_hardware.ToString();
            total_expantion.Content = hardware.list_maduls.Count;
            Used_program.Content = vars_main.flash_read_write_lenght[vars_main.number_lader_buf].ToString();

            // Only a flag value of exactly 1 shows Yes, and any other value shows No.
            Ethernet_connection.Content = (vars_main.have_ethernet == 1 ? "Yes" : "No");
            wifi_connection.Content = (vars_main.have_wifi == 1 ? "Yes" : "No");


            have_rtc.Content = (vars_main.have_RTC == 1 ? "Yes" : "No");
            Cover_the_pins.Content = (vars_main.Cover_the_pins == 1 ? "Yes" : "No");

            // The password label shows Yes only when a newline appears within the first
            // max_pasword characters of these 16 ASCII-decoded bytes.
            pass = Encoding.ASCII.GetString(vars_main.pasword, 0, 16);

            for (int i = 0; i < vars_main.max_pasword; i++)
            {
                if (pass.Substring(i, 1) == "\n")
                {
                    special_pass = true;
                }
            }
            if (special_pass)
            {
                program_password.Content = "Yes";
            }
            else
            {
                program_password.Content = "No";
            }

            Download_protection.Content = (vars_main.download_protecton == 1 ? "Yes" : "No");


            staion_number.Content = vars_main.slave_adrres.ToString();

            // Prefixes the year with 20, so year 24 and month 3 show as 2024/3.
            Date_of_manufacture.Content = "20" + vars_main.producted_year.ToString() + "/" + vars_main.producted_month.ToString();
            hardwar_build.Content = vars_main.board_build.ToString();

            Operation_per_minute.Content = (vars_main.Minute_active_plc).ToString() + "PLC/" + (vars_main.Minute_active_plc / 60).ToString() + "Hour";


        }
    }
}
