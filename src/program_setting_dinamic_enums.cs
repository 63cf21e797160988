namespace Privitia
{
    // value display of registers: MainWindow sets 0 decimal, 1 hex, 2 binary
    public enum local_display_value { Display_Dec = 0, Display_Hex = 1, Display_Bin = 2 }

    // auto save period: MainWindow.auto_save_setting reads 0 off, 1..8 = 1, 3, 5, 10, 15, 20, 25, 30 minutes
    public enum Backup_save_time { off = 0, min_1 = 1, min_3 = 2, min_5 = 3, min_10 = 4, min_15 = 5, min_20 = 6, min_25 = 7, min_30 = 8 }

    // number of backup files kept beside the project
    public enum number_of_file_save_backup { Is_0 = 0, Is_1 = 1, Is_2 = 2, Is_3 = 3, Is_4 = 4, Is_5 = 5, Is_6 = 6, Is_7 = 7, Is_8 = 8, Is_9 = 9, Is_10 = 10 }

    // port/ethernet/wifi
    public enum method_communicate_to_plc { port_ = 0, ethernet_ = 1, wifi_ = 2 }

    public enum select_baude_rate { Speed_4800 = 0, Speed_9600 = 1, Speed_19200 = 2, Speed_38400 = 3, Speed_57600 = 4, Speed_115200 = 5 }

    public enum select_data_bits { Bits_7 = 0, Bits_8 = 1 }

    public enum select_stop_bits { Bits_0 = 0, Bits_1 = 1, Bits_2 = 2, Bits_1_5 = 3 }

    public enum select_parity { parity_Non = 0, parity_Odd = 1, parity_Even = 2, parity_Mark = 3, parity_Space = 4 }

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
