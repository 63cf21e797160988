namespace Privitia
{
    // value display of registers: MainWindow sets 0 decimal, 1 hex, 2 binary
    public enum local_display_value { Display_Hex = 1 }

    // auto save period: MainWindow.auto_save_setting reads 0 off, 1..8 = 1, 3, 5, 10, 15, 20, 25, 30 minutes
    public enum Backup_save_time { min_30 = 8 }

    // number of backup files kept beside the project
    public enum number_of_file_save_backup { Is_3 = 3 }

    // port/ethernet/wifi
    public enum method_communicate_to_plc { port_ = 0 }

    // index in 4800, 9600, 19200, 38400, 57600, 115200
    public enum select_baude_rate { Speed_38400 = 3 }

    // index in 7, 8
    public enum select_data_bits { Bits_8 = 1 }

    public enum select_stop_bits { Bits_0 = 0 }

    public enum select_parity { parity_Non = 0 }

    // index into MasterHMI.Resources.word_db.dictionary
    public enum d { master_plc = 0 }
}

namespace MasterHMI.Resources
{
    public static class word_db
    {
        // HMI master names; program_setting.program_default selects "VIDEOTON"
        public static readonly string[] dictionary = { "VIDEOTON" };
    }
}
