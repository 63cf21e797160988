/*
 * Checks the text typed into the module configuration window's setting boxes against range rules
 * held in hardware.madul_list_disp. The checks are for the module currently picked by
 * madul_number_selection. GetModelNumber turns the selected hardware.list_maduls entry into a
 * model number. That number chooses both the rule set (the index into madul_list_disp) and the
 * group of text boxes to read. Within each model, Reg_setting[i] is paired with the i-th box of
 * that group, so the two orders must stay aligned. Each model's per-field results are joined with
 * the non-short-circuit &, so every box's check runs even after one has already failed.
 */
using System.Windows;

namespace Privitia
{
    /// <summary>
    /// Interaction logic for madul_confiq.xaml
    /// </summary>
    public partial class madul_confiq : Window
    {
        /// <summary>
        /// Returns true only when every setting box for the selected model passes chek_valid_range,
        /// and false if any single one fails. Models with no branch, such as 4, 5 or any number
        /// above 19, skip every check and return true. For example, with model 10 the four DAC
        /// output boxes are checked against madul_list_disp[10].Reg_setting[0] to [3], and one bad
        /// box makes the whole result false.
        /// </summary>
        private bool chek_valid_maduls()
        {
            // Starts true so that a model without a matching branch is reported as valid rather
            // than invalid.
            bool returned_value_h = true;
            // This one number serves as both the rule-set index and the text-box selector. For
            // example, model 7 reads madul_list_disp[7] against the two 2AD channel boxes, so the
            // branch number and the index used inside it must agree.
            int madul_model = GetModelNumber(hardware.list_maduls[madul_number_selection]);
            if (madul_model == 0)
            {
                // Model 0 checks boxes X0 to X7 of the 16XY group against rule entries 0 to 7.
                // Because & evaluates both operands, all eight checks always run. Switching to &&
                // would stop at the first failing box and skip the checks on the rest.
                returned_value_h = hardware.madul_list_disp[0].Reg_setting[0].chek_valid_range(X0_input_filter_tim_16XY.Text) &
                    hardware.madul_list_disp[0].Reg_setting[1].chek_valid_range(X1_input_filter_tim_16XY.Text) &
                    hardware.madul_list_disp[0].Reg_setting[2].chek_valid_range(X2_input_filter_tim_16XY.Text) &
                    hardware.madul_list_disp[0].Reg_setting[3].chek_valid_range(X3_input_filter_tim_16XY.Text) &
                    hardware.madul_list_disp[0].Reg_setting[4].chek_valid_range(X4_input_filter_tim_16XY.Text) &
                    hardware.madul_list_disp[0].Reg_setting[5].chek_valid_range(X5_input_filter_tim_16XY.Text) &
                    hardware.madul_list_disp[0].Reg_setting[6].chek_valid_range(X6_input_filter_tim_16XY.Text) &
                    hardware.madul_list_disp[0].Reg_setting[7].chek_valid_range(X7_input_filter_tim_16XY.Text);
            }
            else if (madul_model == 1)
            {
                // Model 1 checks only boxes X0 to X3 of the 8XY group, paired with rule entries 0
                // to 3.
                returned_value_h = hardware.madul_list_disp[1].Reg_setting[0].chek_valid_range(X0_input_filter_tim_8XY.Text) &
                    hardware.madul_list_disp[1].Reg_setting[1].chek_valid_range(X1_input_filter_tim_8XY.Text) &
                    hardware.madul_list_disp[1].Reg_setting[2].chek_valid_range(X2_input_filter_tim_8XY.Text) &
                    hardware.madul_list_disp[1].Reg_setting[3].chek_valid_range(X3_input_filter_tim_8XY.Text);
            }
            else if (madul_model == 2)
            {
                // Model 2 checks sixteen boxes, X0 to X15 of the 16X group, each against the rule
                // entry with the same number. Adding or reordering a box here means keeping Xi
                // paired with Reg_setting[i].
                returned_value_h = hardware.madul_list_disp[2].Reg_setting[0].chek_valid_range(X0_input_filter_tim_16X.Text) &
                    hardware.madul_list_disp[2].Reg_setting[1].chek_valid_range(X1_input_filter_tim_16X.Text) &
                    hardware.madul_list_disp[2].Reg_setting[2].chek_valid_range(X2_input_filter_tim_16X.Text) &
                    hardware.madul_list_disp[2].Reg_setting[3].chek_valid_range(X3_input_filter_tim_16X.Text) &
                    hardware.madul_list_disp[2].Reg_setting[4].chek_valid_range(X4_input_filter_tim_16X.Text) &
                    hardware.madul_list_disp[2].Reg_setting[5].chek_valid_range(X5_input_filter_tim_16X.Text) &
                    hardware.madul_list_disp[2].Reg_setting[6].chek_valid_range(X6_input_filter_tim_16X.Text) &
                    hardware.madul_list_disp[2].Reg_setting[7].chek_valid_range(X7_input_filter_tim_16X.Text) &
                    hardware.madul_list_disp[2].Reg_setting[8].chek_valid_range(X8_input_filter_tim_16X.Text) &
                    hardware.madul_list_disp[2].Reg_setting[9].chek_valid_range(X9_input_filter_tim_16X.Text) &
                    hardware.madul_list_disp[2].Reg_setting[10].chek_valid_range(X10_input_filter_tim_16X.Text) &
                    hardware.madul_list_disp[2].Reg_setting[11].chek_valid_range(X11_input_filter_tim_16X.Text) &
                    hardware.madul_list_disp[2].Reg_setting[12].chek_valid_range(X12_input_filter_tim_16X.Text) &
                    hardware.madul_list_disp[2].Reg_setting[13].chek_valid_range(X13_input_filter_tim_16X.Text) &
                    hardware.madul_list_disp[2].Reg_setting[14].chek_valid_range(X14_input_filter_tim_16X.Text) &
                    hardware.madul_list_disp[2].Reg_setting[15].chek_valid_range(X15_input_filter_tim_16X.Text);
            }
            else if (madul_model == 3)
            {
                // Model 3 reads the same 16XY boxes as model 0 but checks them against
                // madul_list_disp[3]. The same typed text can therefore pass for one of these
                // models and fail for the other if their rule entries differ.
                returned_value_h = hardware.madul_list_disp[3].Reg_setting[0].chek_valid_range(X0_input_filter_tim_16XY.Text) &
                    hardware.madul_list_disp[3].Reg_setting[1].chek_valid_range(X1_input_filter_tim_16XY.Text) &
                    hardware.madul_list_disp[3].Reg_setting[2].chek_valid_range(X2_input_filter_tim_16XY.Text) &
                    hardware.madul_list_disp[3].Reg_setting[3].chek_valid_range(X3_input_filter_tim_16XY.Text) &
                    hardware.madul_list_disp[3].Reg_setting[4].chek_valid_range(X4_input_filter_tim_16XY.Text) &
                    hardware.madul_list_disp[3].Reg_setting[5].chek_valid_range(X5_input_filter_tim_16XY.Text) &
                    hardware.madul_list_disp[3].Reg_setting[6].chek_valid_range(X6_input_filter_tim_16XY.Text) &
                    hardware.madul_list_disp[3].Reg_setting[7].chek_valid_range(X7_input_filter_tim_16XY.Text);
            }
            else if (madul_model == 6)
            {
                // Model 6 checks six ADC read boxes of the 6AD group against entries 0 to 5.
                // Models 4 and 5 have no branch above, so they fall through with the initial true.
                returned_value_h = hardware.madul_list_disp[6].Reg_setting[0].chek_valid_range(ch0_ADC_Read_6AD.Text) &
                    hardware.madul_list_disp[6].Reg_setting[1].chek_valid_range(ch1_ADC_Read_6AD.Text) &
                    hardware.madul_list_disp[6].Reg_setting[2].chek_valid_range(ch2_ADC_Read_6AD.Text) &
                    hardware.madul_list_disp[6].Reg_setting[3].chek_valid_range(ch3_ADC_Read_6AD.Text) &
                    hardware.madul_list_disp[6].Reg_setting[4].chek_valid_range(ch4_ADC_Read_6AD.Text) &
                    hardware.madul_list_disp[6].Reg_setting[5].chek_valid_range(ch5_ADC_Read_6AD.Text);
            }
            else if (madul_model == 7)
            {
                // Model 7 checks two ADC read boxes of the 2AD group, each against the entry with
                // the same channel number.
                returned_value_h = hardware.madul_list_disp[7].Reg_setting[0].chek_valid_range(ch0_ADC_Read_2AD.Text) &
                    hardware.madul_list_disp[7].Reg_setting[1].chek_valid_range(ch1_ADC_Read_2AD.Text);
            }
            else if (madul_model == 8)
            {
                // Model 8 uses its own 2ADH box group and rule set, separate from the 2AD group of
                // model 7, even though both have two channels.
                returned_value_h = hardware.madul_list_disp[8].Reg_setting[0].chek_valid_range(ch0_ADC_Read_2ADH.Text) &
                    hardware.madul_list_disp[8].Reg_setting[1].chek_valid_range(ch1_ADC_Read_2ADH.Text);
            }
            else if (madul_model == 9)
            {
                // Model 9 mixes box kinds in one rule set: entries 0 and 1 are the two ADC read
                // boxes, and entries 2 and 3 are the two output boxes. Channel 0's output
                // therefore maps to rule index 2, not 0.
                returned_value_h = hardware.madul_list_disp[9].Reg_setting[0].chek_valid_range(ch0_ADC_Read_2A2D.Text) &
                    hardware.madul_list_disp[9].Reg_setting[1].chek_valid_range(ch1_ADC_Read_2A2D.Text) &
                    hardware.madul_list_disp[9].Reg_setting[2].chek_valid_range(ch0_output_2A2D.Text) &
                    hardware.madul_list_disp[9].Reg_setting[3].chek_valid_range(ch1_output_2A2D.Text);
            }
            else if (madul_model == 10)
            {
                // Model 10 checks four output boxes of the 4DAC group against entries 0 to 3.
                returned_value_h = hardware.madul_list_disp[10].Reg_setting[0].chek_valid_range(ch0_output_4DAC.Text) &
                    hardware.madul_list_disp[10].Reg_setting[1].chek_valid_range(ch1_output_4DAC.Text) &
                    hardware.madul_list_disp[10].Reg_setting[2].chek_valid_range(ch2_output_4DAC.Text) &
                    hardware.madul_list_disp[10].Reg_setting[3].chek_valid_range(ch3_output_4DAC.Text);
            }
            else if (madul_model == 11)
            {
                // Model 11 checks two read-register boxes of the 2TC group.
                returned_value_h = hardware.madul_list_disp[11].Reg_setting[0].chek_valid_range(ch0_read_register_2TC.Text) &
                    hardware.madul_list_disp[11].Reg_setting[1].chek_valid_range(ch1_read_register_2TC.Text);
            }
            else if (madul_model == 12)
            {
                // Model 12 checks six read-register boxes of the 6TC group, with channel n paired
                // to entry n.
                returned_value_h = hardware.madul_list_disp[12].Reg_setting[0].chek_valid_range(ch0_read_register_6TC.Text) &
                    hardware.madul_list_disp[12].Reg_setting[1].chek_valid_range(ch1_read_register_6TC.Text) &
                    hardware.madul_list_disp[12].Reg_setting[2].chek_valid_range(ch2_read_register_6TC.Text) &
                    hardware.madul_list_disp[12].Reg_setting[3].chek_valid_range(ch3_read_register_6TC.Text) &
                    hardware.madul_list_disp[12].Reg_setting[4].chek_valid_range(ch4_read_register_6TC.Text) &
                    hardware.madul_list_disp[12].Reg_setting[5].chek_valid_range(ch5_read_register_6TC.Text);
            }
            else if (madul_model == 13)
            {
                // Model 13 checks two read-register boxes of the 2RTD group.
                returned_value_h = hardware.madul_list_disp[13].Reg_setting[0].chek_valid_range(ch0_read_register_2RTD.Text) &
                    hardware.madul_list_disp[13].Reg_setting[1].chek_valid_range(ch1_read_register_2RTD.Text);
            }
            else if (madul_model == 14)
            {
                // Model 14 checks six read-register boxes of the 6RTD group against entries 0 to
                // 5.
                returned_value_h = hardware.madul_list_disp[14].Reg_setting[0].chek_valid_range(ch0_read_register_6RTD.Text) &
                    hardware.madul_list_disp[14].Reg_setting[1].chek_valid_range(ch1_read_register_6RTD.Text) &
                    hardware.madul_list_disp[14].Reg_setting[2].chek_valid_range(ch2_read_register_6RTD.Text) &
                    hardware.madul_list_disp[14].Reg_setting[3].chek_valid_range(ch3_read_register_6RTD.Text) &
                    hardware.madul_list_disp[14].Reg_setting[4].chek_valid_range(ch4_read_register_6RTD.Text) &
                    hardware.madul_list_disp[14].Reg_setting[5].chek_valid_range(ch5_read_register_6RTD.Text);
            }
            else if (madul_model == 15)
            {
                // Model 15 checks two read-register boxes of the 2PT group.
                returned_value_h = hardware.madul_list_disp[15].Reg_setting[0].chek_valid_range(ch0_read_register_2PT.Text) &
                    hardware.madul_list_disp[15].Reg_setting[1].chek_valid_range(ch1_read_register_2PT.Text);
            }
            else if (madul_model == 16)
            {
                // Model 16 checks six read-register boxes of the 6PT group against entries 0 to 5.
                returned_value_h = hardware.madul_list_disp[16].Reg_setting[0].chek_valid_range(ch0_read_register_6PT.Text) &
                    hardware.madul_list_disp[16].Reg_setting[1].chek_valid_range(ch1_read_register_6PT.Text) &
                    hardware.madul_list_disp[16].Reg_setting[2].chek_valid_range(ch2_read_register_6PT.Text) &
                    hardware.madul_list_disp[16].Reg_setting[3].chek_valid_range(ch3_read_register_6PT.Text) &
                    hardware.madul_list_disp[16].Reg_setting[4].chek_valid_range(ch4_read_register_6PT.Text) &
                    hardware.madul_list_disp[16].Reg_setting[5].chek_valid_range(ch5_read_register_6PT.Text);
            }
            else if (madul_model == 17)
            {
                // Model 17 checks two read-register boxes of the 2NTC group.
                returned_value_h = hardware.madul_list_disp[17].Reg_setting[0].chek_valid_range(ch0_read_register_2NTC.Text) &
                    hardware.madul_list_disp[17].Reg_setting[1].chek_valid_range(ch1_read_register_2NTC.Text);
            }
            else if (madul_model == 18)
            {
                // Model 18 has a single field, so the result is just that one check, with nothing
                // to combine.
                returned_value_h = hardware.madul_list_disp[18].Reg_setting[0].chek_valid_range(ch0_read_register_1LC.Text);
            }
            else if (madul_model == 19)
            {
                // Model 19 checks the two read-register boxes as entries 0 and 1, then the two
                // scan-rate boxes as entries 2 and 3.
                returned_value_h = hardware.madul_list_disp[19].Reg_setting[0].chek_valid_range(ch0_read_register_2LC.Text) &
                    hardware.madul_list_disp[19].Reg_setting[1].chek_valid_range(ch1_read_register_2LC.Text) &
                    hardware.madul_list_disp[19].Reg_setting[2].chek_valid_range(Scan_rate_ch0_2LC.Text) &
                    hardware.madul_list_disp[19].Reg_setting[3].chek_valid_range(Scan_rate_ch1_2LC.Text);
            }

            // Returns false only if a branch ran and at least one of its checks failed. A model
            // with no branch returns true.
            return returned_value_h;
        }
    }
}
