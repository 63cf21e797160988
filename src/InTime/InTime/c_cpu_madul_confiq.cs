using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;


namespace Privitia
{
    public partial class cpu_madul_confiq : Window, System.Windows.Markup.IComponentConnector
    {
       
        public int ok_cancel;
        public int select_model_cpu;
        public static hardware_inf_cpu cpu_model_and_confiq = null;

        internal Grid RootGrid;
        internal TabControl tab_confiq;
        internal Border serial_port;
        internal StackPanel stak_all_serial_port;
        internal TextBox adres_slave;
        internal Border port_confiq_description;
        internal Border port0;
        internal ComboBox buadrate0;
        internal ComboBox databit0;
        internal ComboBox stopbit0;
        internal ComboBox parity0;
        internal TextBox timeout0;
        internal TextBox replaytime0;
        internal CheckBox firist_low_word_0;
        internal Border port1;
        internal ComboBox buadrate1;
        internal ComboBox databit1;
        internal ComboBox stopbit1;
        internal ComboBox parity1;
        internal TextBox timeout1;
        internal TextBox replaytime1;
        internal CheckBox firist_low_word_1;
        internal Border port2;
        internal ComboBox buadrate2;
        internal ComboBox databit2;
        internal ComboBox stopbit2;
        internal ComboBox parity2;
        internal TextBox timeout2;
        internal TextBox replaytime2;
        internal CheckBox firist_low_word_2;
        internal Border port3;
        internal ComboBox buadrate3;
        internal ComboBox databit3;
        internal ComboBox stopbit3;
        internal ComboBox parity3;
        internal TextBox timeout3;
        internal TextBox replaytime3;
        internal CheckBox firist_low_word_3;
        internal Border port4;
        internal ComboBox buadrate4;
        internal ComboBox databit4;
        internal ComboBox stopbit4;
        internal ComboBox parity4;
        internal TextBox timeout4;
        internal TextBox replaytime4;
        internal CheckBox firist_low_word_4;
        internal Border wifi_port_hotspot;
        internal TextBox Hotspot_name;
        internal TextBox password_hotspot;
        internal TextBox Network_name;
        internal TextBox password_Network;
        internal Border Ethernet_setting;
        internal TextBox Ethernet_ip;
        internal TextBox Ethernet_subnetmasck;
        internal TextBox Ethernet_gateway;
        internal TextBox Ethernet_ftp_password;
        internal Border force;
        internal ComboBox Force;
        internal StackPanel stak_all_inputs_filter_time;
        internal StackPanel memory_MB_Y;
        internal TextBox Start_index_MB_Y;
        internal TextBox Count_index_MB_Y;
        internal Label Count_index_MB_Y_range;
        internal StackPanel memory_MB_M;
        internal TextBox Start_index_MB_M;
        internal TextBox Count_index_MB_M;
        internal Label Count_index_MB_M_range;
        internal StackPanel memory_MB_T;
        internal TextBox Start_index_MB_T;
        internal TextBox Count_index_MB_T;
        internal Label Count_index_MB_T_range;
        internal StackPanel memory_MB_C;
        internal TextBox Start_index_MB_C;
        internal TextBox Count_index_MB_C;
        internal Label Count_index_MB_C_range;
        internal StackPanel memory_Reg_W;
        internal TextBox Start_index_Reg_W;
        internal TextBox Count_index_Reg_W;
        internal Label Count_index_Reg_W_range;
        internal StackPanel memory_Reg_D;
        internal TextBox Start_index_Reg_D;
        internal TextBox Count_index_Reg_D;
        internal Label Count_index_Reg_D_range;
        internal StackPanel memory_Reg_F;
        internal TextBox Start_index_Reg_F;
        internal TextBox Count_index_Reg_F;
        internal Label Count_index_Reg_F_range;
        internal StackPanel memory_Reg_T;
        internal TextBox Start_index_Reg_T;
        internal TextBox Count_index_Reg_T;
        internal Label Count_index_Reg_T_range;
        internal StackPanel memory_Reg_C;
        internal TextBox Start_index_Reg_C;
        internal TextBox Count_index_Reg_C;
        internal Label Count_index_Reg_C_range;
        internal Button defult_parametr;
        internal Button creat_project;
        internal Button cancel_creat_project;
        private bool _contentLoaded;
        
        
        int ModRTU_CRC0(byte[] bytcrc, int len)
        {
            int crc = 0xFFFF;
            for (int pos = 0; pos < len; pos++)
            {
                crc ^= bytcrc[pos];
                for (int bit = 8; bit != 0; bit--)
                {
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

        public cpu_madul_confiq()
        {
            this.ok_cancel = 0;
            this.select_model_cpu = 0;
            this.InitializeComponent();
            this.creat_page();
        }
        
        int select_index_boudrate(int boud)
        {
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

        private void chek_and_disp_range()
        {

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

            Start_index_MB_Y.Text = vars_main.flash_read_write_startreg[vars_main.number_MB_Y].ToString();
            Start_index_MB_M.Text = vars_main.flash_read_write_startreg[vars_main.number_MB_M].ToString();
            Start_index_MB_T.Text = vars_main.flash_read_write_startreg[vars_main.number_MB_T].ToString();
            Start_index_MB_C.Text = vars_main.flash_read_write_startreg[vars_main.number_MB_C].ToString();
            Start_index_Reg_W.Text = vars_main.flash_read_write_startreg[vars_main.number_Reg_W].ToString();
            Start_index_Reg_D.Text = vars_main.flash_read_write_startreg[vars_main.number_Reg_D].ToString();
            Start_index_Reg_F.Text = vars_main.flash_read_write_startreg[vars_main.number_Reg_F].ToString();
            Start_index_Reg_T.Text = vars_main.flash_read_write_startreg[vars_main.number_Reg_T].ToString();
            Start_index_Reg_C.Text = vars_main.flash_read_write_startreg[vars_main.number_Reg_C].ToString();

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
