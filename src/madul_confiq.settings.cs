/*
 * Event handlers for a settings window that edits one module, the entry of hardware.list_maduls
 * picked by madul_number_selection. On load, and again when the default button is pressed, that
 * module entry is passed to loaded_confiq. On OK, the module's madul_model_number picks one canvas
 * to show and a fixed set of text boxes, whose texts are copied by position into the module's
 * Reg_setting entries before the window closes. Text edits trigger the validation chain only while
 * loded_data_complt is true. Every handler reads the same shared state, madul_number_selection and
 * hardware.list_maduls, so both must be set before the window loads.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Privitia
{
    /// <summary>
    /// Interaction logic for madul_confiq.xaml
    /// </summary>
    public partial class madul_confiq : Window
    {
        /// <summary>
        /// Runs once the window has loaded and hands the selected module entry to loaded_confiq.
        /// madul_number_selection must already name an existing entry of hardware.list_maduls,
        /// because an out-of-range index fails here before anything is shown.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            loaded_confiq(hardware.list_maduls[madul_number_selection]);
        }

        /// <summary>
        /// The body is empty and e.Cancel is never set, so closing always goes ahead. Edits reach
        /// the module's Reg_setting only through the OK handler below; closing the window any other
        /// way copies nothing from the boxes.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            
        }
        
        /// <summary>
        /// Copies the texts of the boxes for the current model straight into Reg_setting[i].memory_
        /// as strings, with no parsing or range check here. Box order decides the slot: for model
        /// 0, X0_input_filter_tim_16XY goes to slot 0 and X7_input_filter_tim_16XY to slot 7. Slots
        /// that a case does not name keep their earlier values. Reg_setting must have at least as
        /// many entries as the case writes, up to eight for models 0, 2 and 3, or the assignment
        /// fails before Close is reached.
        /// </summary>
        private void ok_setting_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The model number is read from the module entry on each click, not cached. Each
            // matched case first makes its own canvas visible, then copies the boxes. A model
            // number outside 0 to 19 matches no case, so nothing is copied, yet the window still
            // closes.
            switch (hardware.list_maduls[madul_number_selection].madul_model_number)
            {
                // Model 0 fills slots 0 to 7 from the eight 16XY filter boxes, in order.
                case 0:
                    Canvas_16XY.Visibility = Visibility.Visible;
                    hardware.list_maduls[madul_number_selection].Reg_setting[0].memory_ = X0_input_filter_tim_16XY.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[1].memory_ = X1_input_filter_tim_16XY.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[2].memory_ = X2_input_filter_tim_16XY.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[3].memory_ = X3_input_filter_tim_16XY.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[4].memory_ = X4_input_filter_tim_16XY.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[5].memory_ = X5_input_filter_tim_16XY.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[6].memory_ = X6_input_filter_tim_16XY.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[7].memory_ = X7_input_filter_tim_16XY.Text;
                    break;
                // Model 1 fills only slots 0 to 3 from its four boxes. Slots 4 and up are left as
                // they were.
                case 1:
                    Canvas_8XY.Visibility = Visibility.Visible;
                    hardware.list_maduls[madul_number_selection].Reg_setting[0].memory_ = X0_input_filter_tim_8XY.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[1].memory_ = X1_input_filter_tim_8XY.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[2].memory_ = X2_input_filter_tim_8XY.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[3].memory_ = X3_input_filter_tim_8XY.Text;
                    break;
                // Models 2 and 3 each fill all eight slots from their own box sets. The layout
                // matches model 0 but draws on different controls.
                case 2:
                    Canvas_16X.Visibility = Visibility.Visible;
                    hardware.list_maduls[madul_number_selection].Reg_setting[0].memory_ = X0_input_filter_tim_16X.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[1].memory_ = X1_input_filter_tim_16X.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[2].memory_ = X2_input_filter_tim_16X.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[3].memory_ = X3_input_filter_tim_16X.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[4].memory_ = X4_input_filter_tim_16X.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[5].memory_ = X5_input_filter_tim_16X.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[6].memory_ = X6_input_filter_tim_16X.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[7].memory_ = X7_input_filter_tim_16X.Text;
                    break;
                case 3:
                    Canvas_8X.Visibility = Visibility.Visible;
                    hardware.list_maduls[madul_number_selection].Reg_setting[0].memory_ = X0_input_filter_tim_8X.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[1].memory_ = X1_input_filter_tim_8X.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[2].memory_ = X2_input_filter_tim_8X.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[3].memory_ = X3_input_filter_tim_8X.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[4].memory_ = X4_input_filter_tim_8X.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[5].memory_ = X5_input_filter_tim_8X.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[6].memory_ = X6_input_filter_tim_8X.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[7].memory_ = X7_input_filter_tim_8X.Text;
                    break;
                // Models 4 and 5 only show their canvas. No Reg_setting entry is written for them.
                case 4:
                    Canvas_8Y.Visibility = Visibility.Visible;
                    break;
                case 5:
                    Canvas_16Y.Visibility = Visibility.Visible;
                    break;
                // Model 6 fills slots 0 to 5 from six ADC read boxes. Models 7 and 8 below fill
                // only slots 0 and 1.
                case 6:
                    Canvas_6AD.Visibility = Visibility.Visible;
                    hardware.list_maduls[madul_number_selection].Reg_setting[0].memory_ = ch0_ADC_Read_6AD.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[1].memory_ = ch1_ADC_Read_6AD.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[2].memory_ = ch2_ADC_Read_6AD.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[3].memory_ = ch3_ADC_Read_6AD.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[4].memory_ = ch4_ADC_Read_6AD.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[5].memory_ = ch5_ADC_Read_6AD.Text;
                    break;
                case 7:
                    Canvas_2AD.Visibility = Visibility.Visible;
                    hardware.list_maduls[madul_number_selection].Reg_setting[0].memory_ = ch0_ADC_Read_2AD.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[1].memory_ = ch1_ADC_Read_2AD.Text;
                    break;
                case 8:
                    Canvas_2ADH.Visibility = Visibility.Visible;
                    hardware.list_maduls[madul_number_selection].Reg_setting[0].memory_ = ch0_ADC_Read_2ADH.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[1].memory_ = ch1_ADC_Read_2ADH.Text;
                    break;
                // Model 9 mixes two kinds of box. Slots 0 and 1 take the two ADC read boxes, and
                // slots 2 and 3 take the two output boxes.
                case 9:
                    Canvas_2A2D.Visibility = Visibility.Visible;
                    hardware.list_maduls[madul_number_selection].Reg_setting[0].memory_ = ch0_ADC_Read_2A2D.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[1].memory_ = ch1_ADC_Read_2A2D.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[2].memory_ = ch0_output_2A2D.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[3].memory_ = ch1_output_2A2D.Text;
                    break;
                // Model 10 fills slots 0 to 3 from its four output boxes.
                case 10:
                    Canvas_4DAC.Visibility = Visibility.Visible;
                    hardware.list_maduls[madul_number_selection].Reg_setting[0].memory_ = ch0_output_4DAC.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[1].memory_ = ch1_output_4DAC.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[2].memory_ = ch2_output_4DAC.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[3].memory_ = ch3_output_4DAC.Text;
                    break;
                // From here through model 17, each case fills slot 0 upward from its ch0, ch1 and
                // further read-register boxes. The 2-channel models write two slots and the
                // 6-channel models write six.
                case 11:
                    Canvas_2TC.Visibility = Visibility.Visible;
                    hardware.list_maduls[madul_number_selection].Reg_setting[0].memory_ = ch0_read_register_2TC.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[1].memory_ = ch1_read_register_2TC.Text;
                    break;
                case 12:
                    Canvas_6TC.Visibility = Visibility.Visible;
                    hardware.list_maduls[madul_number_selection].Reg_setting[0].memory_ = ch0_read_register_6TC.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[1].memory_ = ch1_read_register_6TC.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[2].memory_ = ch2_read_register_6TC.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[3].memory_ = ch3_read_register_6TC.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[4].memory_ = ch4_read_register_6TC.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[5].memory_ = ch5_read_register_6TC.Text;
                    break;
                case 13:
                    Canvas_2RTD.Visibility = Visibility.Visible;
                    hardware.list_maduls[madul_number_selection].Reg_setting[0].memory_ = ch0_read_register_2RTD.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[1].memory_ = ch1_read_register_2RTD.Text;
                    break;
                case 14:
                    Canvas_6RTD.Visibility = Visibility.Visible;
                    hardware.list_maduls[madul_number_selection].Reg_setting[0].memory_ = ch0_read_register_6RTD.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[1].memory_ = ch1_read_register_6RTD.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[2].memory_ = ch2_read_register_6RTD.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[3].memory_ = ch3_read_register_6RTD.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[4].memory_ = ch4_read_register_6RTD.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[5].memory_ = ch5_read_register_6RTD.Text;
                    break;
                case 15:
                    Canvas_2PT.Visibility = Visibility.Visible;
                    hardware.list_maduls[madul_number_selection].Reg_setting[0].memory_ = ch0_read_register_2PT.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[1].memory_ = ch1_read_register_2PT.Text;
                    break;
                case 16:
                    Canvas_6PT.Visibility = Visibility.Visible;
                    hardware.list_maduls[madul_number_selection].Reg_setting[0].memory_ = ch0_read_register_6PT.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[1].memory_ = ch1_read_register_6PT.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[2].memory_ = ch2_read_register_6PT.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[3].memory_ = ch3_read_register_6PT.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[4].memory_ = ch4_read_register_6PT.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[5].memory_ = ch5_read_register_6PT.Text;
                    break;
                case 17:
                    Canvas_2NTC.Visibility = Visibility.Visible;
                    hardware.list_maduls[madul_number_selection].Reg_setting[0].memory_ = ch0_read_register_2NTC.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[1].memory_ = ch1_read_register_2NTC.Text;
                    break;
                // Model 18 writes slot 0 only.
                case 18:
                    Canvas_1LC.Visibility = Visibility.Visible;
                    hardware.list_maduls[madul_number_selection].Reg_setting[0].memory_ = ch0_read_register_1LC.Text;
                    break;
                // Model 19 puts its two read registers in slots 0 and 1. The per-channel scan
                // rates follow in slots 2 and 3, in channel order.
                case 19:
                    Canvas_2LC.Visibility = Visibility.Visible;
                    hardware.list_maduls[madul_number_selection].Reg_setting[0].memory_ = ch0_read_register_2LC.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[1].memory_ = ch1_read_register_2LC.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[2].memory_ = Scan_rate_ch0_2LC.Text;
                    hardware.list_maduls[madul_number_selection].Reg_setting[3].memory_ = Scan_rate_ch1_2LC.Text;
                    break;
            }
            // Close runs after the switch for every model number, including unmatched ones. The
            // Closing handler above then fires.
            this.Close();
        }
        /// <summary>
        /// Calls GetMemoryStartIndex with the selected module index and then
        /// UpdateHeadersInformation. Only after those two calls does it pass the same module entry
        /// to loaded_confiq, as Window_Loaded does. M8 is not read again in this method.
        /// </summary>
        private void defult_setting_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            int M8 = GetMemoryStartIndex(madul_number_selection);
            UpdateHeadersInformation();
            loaded_confiq(hardware.list_maduls[madul_number_selection]);
        }      
        #region Validate Value
        /// <summary>
        /// One handler shared by the settings boxes. It checks the loded_data_complt flag first, so
        /// no validation runs while that flag is false. The bool result of the check is dropped
        /// here.
        /// </summary>
        private void _box_text_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (loded_data_complt == true)
            {
                chek_valideate_maduls_setting();
            }
        }

        /// <summary>
        /// Returns the result of chek_valid_maduls unchanged. It adds no logic of its own, so the
        /// TextChanged handler reaches the validation through this one call.
        /// </summary>
        private bool chek_valideate_maduls_setting()
        {
            return chek_valid_maduls();
        }
        #endregion
    }
}
