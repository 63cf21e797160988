/*
 * Fills the configuration window for one hardware module from a hardware_inf_madul record.
 * GetModelNumber turns the record into a numeric code from 0 to 19. The code picks which canvas is
 * made visible and which text boxes receive the record's Reg_setting entries. Each box gets the
 * entry's memory_ text plus a tooltip built by fun_tools from that same entry. Once the boxes are
 * filled, loded_data_complt is set and chek_valideate_maduls_setting runs, so validation always
 * sees the freshly loaded values.
 */
namespace Privitia {
	using System.IO.Ports;
	using System.Timers;
	using System.Resources;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Controls.Primitives;
	using System.Windows.Forms;
	using System.Windows.Media.Animation;

	public partial class madul_confiq : Window {
		/// <summary>
		/// Sets the title and header, then fills the layout matching the module's code. Reg_setting
		/// is read by position from index 0 upward, so it needs at least as many entries as the
		/// chosen layout reads. Code 2 reads 16 entries, codes 0 and 3 read 8, and code 18 reads
		/// only one. An entry missing at one of those positions makes the indexer fail before the
		/// completion flag is set. Only the matching canvas is switched to Visible here; nothing in
		/// this method hides the others.
		/// </summary>
		private void loaded_confiq(hardware_inf_madul maduls_input) {
			// The branches below are separate if statements, not an else chain. Because each
			// compares against a different constant, at most one of them runs for a given code. A
			// code outside 0 to 19 matches none: no canvas is shown and no box is filled, yet the
			// flag and validation at the end still run.
			int select_firmware1 = GetModelNumber(maduls_input);
			// The title joins three parts: the module name, a resource string looked up by the
			// index 8438, and the current madul_number_selection. For a module named "A" with
			// selection 3, the title is "A", then the resource text, then "3".
			this.Title = maduls_input.name + (string)ResolveByIndex(8438) + madul_number_selection.ToString();
			// The module's headers value is shown as-is in the information control, whatever the
			// model code turns out to be.
			information.Content = maduls_input.headers;
			// Code 0 uses the 16XY layout. Its eight input filter boxes X0 to X7 take
			// Reg_setting[0] to Reg_setting[7] in order, so box Xn always shows entry n.
			if(select_firmware1 == 0) {
				Canvas_16XY.Visibility = System.Windows.Visibility.Visible;
				X0_input_filter_tim_16XY.Text = maduls_input.Reg_setting[0].memory_;
				// Every tooltip call gets a newly constructed Cell rather than a shared one. This
				// keeps the Cell argument of each box separate from every other box's call.
				X0_input_filter_tim_16XY.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[0], new Cell());
				X1_input_filter_tim_16XY.Text = maduls_input.Reg_setting[1].memory_;
				X1_input_filter_tim_16XY.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[1], new Cell());
				X2_input_filter_tim_16XY.Text = maduls_input.Reg_setting[2].memory_;
				X2_input_filter_tim_16XY.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[2], new Cell());
				X3_input_filter_tim_16XY.Text = maduls_input.Reg_setting[3].memory_;
				X3_input_filter_tim_16XY.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[3], new Cell());
				X4_input_filter_tim_16XY.Text = maduls_input.Reg_setting[4].memory_;
				X4_input_filter_tim_16XY.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[4], new Cell());
				X5_input_filter_tim_16XY.Text = maduls_input.Reg_setting[5].memory_;
				X5_input_filter_tim_16XY.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[5], new Cell());
				X6_input_filter_tim_16XY.Text = maduls_input.Reg_setting[6].memory_;
				X6_input_filter_tim_16XY.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[6], new Cell());
				X7_input_filter_tim_16XY.Text = maduls_input.Reg_setting[7].memory_;
				X7_input_filter_tim_16XY.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[7], new Cell());
			}
			// Code 1 uses the 8XY layout. Only four input filter boxes are filled here, X0 to X3,
			// from entries 0 to 3.
			if(select_firmware1 == 1) {
				Canvas_8XY.Visibility = System.Windows.Visibility.Visible;
				X0_input_filter_tim_8XY.Text = maduls_input.Reg_setting[0].memory_;
				X0_input_filter_tim_8XY.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[0], new Cell());
				X1_input_filter_tim_8XY.Text = maduls_input.Reg_setting[1].memory_;
				X1_input_filter_tim_8XY.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[1], new Cell());
				X2_input_filter_tim_8XY.Text = maduls_input.Reg_setting[2].memory_;
				X2_input_filter_tim_8XY.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[2], new Cell());
				X3_input_filter_tim_8XY.Text = maduls_input.Reg_setting[3].memory_;
				X3_input_filter_tim_8XY.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[3], new Cell());
			}
			// Code 2 uses the 16X layout and is the widest case. Its sixteen boxes X0 to X15 map
			// one-to-one onto Reg_setting[0] through Reg_setting[15], so this module's record must
			// carry at least sixteen entries.
			if(select_firmware1 == 2) {
				Canvas_16X.Visibility = System.Windows.Visibility.Visible;
				X0_input_filter_tim_16X.Text = maduls_input.Reg_setting[0].memory_;
				X0_input_filter_tim_16X.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[0], new Cell());
				X1_input_filter_tim_16X.Text = maduls_input.Reg_setting[1].memory_;
				X1_input_filter_tim_16X.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[1], new Cell());
				X2_input_filter_tim_16X.Text = maduls_input.Reg_setting[2].memory_;
				X2_input_filter_tim_16X.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[2], new Cell());
				X3_input_filter_tim_16X.Text = maduls_input.Reg_setting[3].memory_;
				X3_input_filter_tim_16X.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[3], new Cell());
				X4_input_filter_tim_16X.Text = maduls_input.Reg_setting[4].memory_;
				X4_input_filter_tim_16X.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[4], new Cell());
				X5_input_filter_tim_16X.Text = maduls_input.Reg_setting[5].memory_;
				X5_input_filter_tim_16X.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[5], new Cell());
				X6_input_filter_tim_16X.Text = maduls_input.Reg_setting[6].memory_;
				X6_input_filter_tim_16X.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[6], new Cell());
				X7_input_filter_tim_16X.Text = maduls_input.Reg_setting[7].memory_;
				X7_input_filter_tim_16X.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[7], new Cell());
				X8_input_filter_tim_16X.Text = maduls_input.Reg_setting[8].memory_;
				X8_input_filter_tim_16X.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[8], new Cell());
				X9_input_filter_tim_16X.Text = maduls_input.Reg_setting[9].memory_;
				X9_input_filter_tim_16X.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[9], new Cell());
				X10_input_filter_tim_16X.Text = maduls_input.Reg_setting[10].memory_;
				X10_input_filter_tim_16X.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[10], new Cell());
				X11_input_filter_tim_16X.Text = maduls_input.Reg_setting[11].memory_;
				X11_input_filter_tim_16X.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[11], new Cell());
				X12_input_filter_tim_16X.Text = maduls_input.Reg_setting[12].memory_;
				X12_input_filter_tim_16X.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[12], new Cell());
				X13_input_filter_tim_16X.Text = maduls_input.Reg_setting[13].memory_;
				X13_input_filter_tim_16X.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[13], new Cell());
				X14_input_filter_tim_16X.Text = maduls_input.Reg_setting[14].memory_;
				X14_input_filter_tim_16X.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[14], new Cell());
				X15_input_filter_tim_16X.Text = maduls_input.Reg_setting[15].memory_;
				X15_input_filter_tim_16X.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[15], new Cell());
			}
			// Code 3 uses the 8X layout. Its eight boxes X0 to X7 are filled from entries 0 to 7,
			// the same index range as code 0 but on different controls.
			if(select_firmware1 == 3) {
				Canvas_8X.Visibility = System.Windows.Visibility.Visible;
				X0_input_filter_tim_8X.Text = maduls_input.Reg_setting[0].memory_;
				X0_input_filter_tim_8X.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[0], new Cell());
				X1_input_filter_tim_8X.Text = maduls_input.Reg_setting[1].memory_;
				X1_input_filter_tim_8X.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[1], new Cell());
				X2_input_filter_tim_8X.Text = maduls_input.Reg_setting[2].memory_;
				X2_input_filter_tim_8X.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[2], new Cell());
				X3_input_filter_tim_8X.Text = maduls_input.Reg_setting[3].memory_;
				X3_input_filter_tim_8X.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[3], new Cell());
				X4_input_filter_tim_8X.Text = maduls_input.Reg_setting[4].memory_;
				X4_input_filter_tim_8X.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[4], new Cell());
				X5_input_filter_tim_8X.Text = maduls_input.Reg_setting[5].memory_;
				X5_input_filter_tim_8X.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[5], new Cell());
				X6_input_filter_tim_8X.Text = maduls_input.Reg_setting[6].memory_;
				X6_input_filter_tim_8X.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[6], new Cell());
				X7_input_filter_tim_8X.Text = maduls_input.Reg_setting[7].memory_;
				X7_input_filter_tim_8X.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[7], new Cell());
			}
			// Code 4 only makes the 16Y canvas visible. No text box is filled and Reg_setting is
			// not read at all, so a record with no entries still loads for this code.
			if(select_firmware1 == 4) {
				Canvas_16Y.Visibility = System.Windows.Visibility.Visible;
			}
			// Code 5, like code 4, only shows its canvas (8Y) and reads nothing from Reg_setting.
			if(select_firmware1 == 5) {
				Canvas_8Y.Visibility = System.Windows.Visibility.Visible;
			}
			// Code 6 fills six ADC read boxes, ch0 to ch5 of the 6AD layout, from entries 0 to 5
			// in channel order.
			if(select_firmware1 == 6) {
				Canvas_6AD.Visibility = System.Windows.Visibility.Visible;
				ch0_ADC_Read_6AD.Text = maduls_input.Reg_setting[0].memory_;
				ch0_ADC_Read_6AD.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[0], new Cell());
				ch1_ADC_Read_6AD.Text = maduls_input.Reg_setting[1].memory_;
				ch1_ADC_Read_6AD.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[1], new Cell());
				ch2_ADC_Read_6AD.Text = maduls_input.Reg_setting[2].memory_;
				ch2_ADC_Read_6AD.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[2], new Cell());
				ch3_ADC_Read_6AD.Text = maduls_input.Reg_setting[3].memory_;
				ch3_ADC_Read_6AD.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[3], new Cell());
				ch4_ADC_Read_6AD.Text = maduls_input.Reg_setting[4].memory_;
				ch4_ADC_Read_6AD.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[4], new Cell());
				ch5_ADC_Read_6AD.Text = maduls_input.Reg_setting[5].memory_;
				ch5_ADC_Read_6AD.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[5], new Cell());
			}
			// Code 7 fills the two ADC read boxes of the 2AD layout from entries 0 and 1.
			if(select_firmware1 == 7) {
				Canvas_2AD.Visibility = System.Windows.Visibility.Visible;
				ch0_ADC_Read_2AD.Text = maduls_input.Reg_setting[0].memory_;
				ch0_ADC_Read_2AD.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[0], new Cell());
				ch1_ADC_Read_2AD.Text = maduls_input.Reg_setting[1].memory_;
				ch1_ADC_Read_2AD.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[1], new Cell());
			}
			// Code 8 mirrors code 7 on the 2ADH controls: channel 0 reads entry 0 and channel 1
			// reads entry 1.
			if(select_firmware1 == 8) {
				Canvas_2ADH.Visibility = System.Windows.Visibility.Visible;
				ch0_ADC_Read_2ADH.Text = maduls_input.Reg_setting[0].memory_;
				ch0_ADC_Read_2ADH.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[0], new Cell());
				ch1_ADC_Read_2ADH.Text = maduls_input.Reg_setting[1].memory_;
				ch1_ADC_Read_2ADH.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[1], new Cell());
			}
			// Code 9 mixes two kinds of box. Entries 0 and 1 go to the ADC read boxes, while
			// entries 2 and 3 go to the output boxes for channels 0 and 1. Reordering the entries
			// would put output values into read boxes.
			if(select_firmware1 == 9) {
				Canvas_2A2D.Visibility = System.Windows.Visibility.Visible;
				ch0_ADC_Read_2A2D.Text = maduls_input.Reg_setting[0].memory_;
				ch0_ADC_Read_2A2D.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[0], new Cell());
				ch1_ADC_Read_2A2D.Text = maduls_input.Reg_setting[1].memory_;
				ch1_ADC_Read_2A2D.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[1], new Cell());
				ch0_output_2A2D.Text = maduls_input.Reg_setting[2].memory_;
				ch0_output_2A2D.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[2], new Cell());
				ch1_output_2A2D.Text = maduls_input.Reg_setting[3].memory_;
				ch1_output_2A2D.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[3], new Cell());
			}
			// Code 10 fills the four output boxes of the 4DAC layout from entries 0 to 3, where
			// channel n takes entry n.
			if(select_firmware1 == 10) {
				Canvas_4DAC.Visibility = System.Windows.Visibility.Visible;
				ch0_output_4DAC.Text = maduls_input.Reg_setting[0].memory_;
				ch0_output_4DAC.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[0], new Cell());
				ch1_output_4DAC.Text = maduls_input.Reg_setting[1].memory_;
				ch1_output_4DAC.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[1], new Cell());
				ch2_output_4DAC.Text = maduls_input.Reg_setting[2].memory_;
				ch2_output_4DAC.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[2], new Cell());
				ch3_output_4DAC.Text = maduls_input.Reg_setting[3].memory_;
				ch3_output_4DAC.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[3], new Cell());
			}
			// Code 11 fills the two read register boxes of the 2TC layout from entries 0 and 1.
			if(select_firmware1 == 11) {
				Canvas_2TC.Visibility = System.Windows.Visibility.Visible;
				ch0_read_register_2TC.Text = maduls_input.Reg_setting[0].memory_;
				ch0_read_register_2TC.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[0], new Cell());
				ch1_read_register_2TC.Text = maduls_input.Reg_setting[1].memory_;
				ch1_read_register_2TC.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[1], new Cell());
			}
			// Code 12 fills the six read register boxes of the 6TC layout from entries 0 to 5.
			if(select_firmware1 == 12) {
				Canvas_6TC.Visibility = System.Windows.Visibility.Visible;
				ch0_read_register_6TC.Text = maduls_input.Reg_setting[0].memory_;
				ch0_read_register_6TC.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[0], new Cell());
				ch1_read_register_6TC.Text = maduls_input.Reg_setting[1].memory_;
				ch1_read_register_6TC.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[1], new Cell());
				ch2_read_register_6TC.Text = maduls_input.Reg_setting[2].memory_;
				ch2_read_register_6TC.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[2], new Cell());
				ch3_read_register_6TC.Text = maduls_input.Reg_setting[3].memory_;
				ch3_read_register_6TC.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[3], new Cell());
				ch4_read_register_6TC.Text = maduls_input.Reg_setting[4].memory_;
				ch4_read_register_6TC.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[4], new Cell());
				ch5_read_register_6TC.Text = maduls_input.Reg_setting[5].memory_;
				ch5_read_register_6TC.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[5], new Cell());
			}
			// Code 13 fills the two read register boxes of the 2RTD layout from entries 0 and 1.
			if(select_firmware1 == 13) {
				Canvas_2RTD.Visibility = System.Windows.Visibility.Visible;
				ch0_read_register_2RTD.Text = maduls_input.Reg_setting[0].memory_;
				ch0_read_register_2RTD.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[0], new Cell());
				ch1_read_register_2RTD.Text = maduls_input.Reg_setting[1].memory_;
				ch1_read_register_2RTD.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[1], new Cell());
			}
			// Code 14 fills the six read register boxes of the 6RTD layout from entries 0 to 5,
			// one per channel in order.
			if(select_firmware1 == 14) {
				Canvas_6RTD.Visibility = System.Windows.Visibility.Visible;
				ch0_read_register_6RTD.Text = maduls_input.Reg_setting[0].memory_;
				ch0_read_register_6RTD.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[0], new Cell());
				ch1_read_register_6RTD.Text = maduls_input.Reg_setting[1].memory_;
				ch1_read_register_6RTD.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[1], new Cell());
				ch2_read_register_6RTD.Text = maduls_input.Reg_setting[2].memory_;
				ch2_read_register_6RTD.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[2], new Cell());
				ch3_read_register_6RTD.Text = maduls_input.Reg_setting[3].memory_;
				ch3_read_register_6RTD.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[3], new Cell());
				ch4_read_register_6RTD.Text = maduls_input.Reg_setting[4].memory_;
				ch4_read_register_6RTD.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[4], new Cell());
				ch5_read_register_6RTD.Text = maduls_input.Reg_setting[5].memory_;
				ch5_read_register_6RTD.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[5], new Cell());
			}
			// Code 15 fills the two read register boxes of the 2PT layout from entries 0 and 1.
			if(select_firmware1 == 15) {
				Canvas_2PT.Visibility = System.Windows.Visibility.Visible;
				ch0_read_register_2PT.Text = maduls_input.Reg_setting[0].memory_;
				ch0_read_register_2PT.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[0], new Cell());
				ch1_read_register_2PT.Text = maduls_input.Reg_setting[1].memory_;
				ch1_read_register_2PT.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[1], new Cell());
			}
			// Code 16 fills the six read register boxes of the 6PT layout from entries 0 to 5.
			if(select_firmware1 == 16) {
				Canvas_6PT.Visibility = System.Windows.Visibility.Visible;
				ch0_read_register_6PT.Text = maduls_input.Reg_setting[0].memory_;
				ch0_read_register_6PT.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[0], new Cell());
				ch1_read_register_6PT.Text = maduls_input.Reg_setting[1].memory_;
				ch1_read_register_6PT.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[1], new Cell());
				ch2_read_register_6PT.Text = maduls_input.Reg_setting[2].memory_;
				ch2_read_register_6PT.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[2], new Cell());
				ch3_read_register_6PT.Text = maduls_input.Reg_setting[3].memory_;
				ch3_read_register_6PT.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[3], new Cell());
				ch4_read_register_6PT.Text = maduls_input.Reg_setting[4].memory_;
				ch4_read_register_6PT.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[4], new Cell());
				ch5_read_register_6PT.Text = maduls_input.Reg_setting[5].memory_;
				ch5_read_register_6PT.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[5], new Cell());
			}
			// Code 17 fills the two read register boxes of the 2NTC layout from entries 0 and 1.
			if(select_firmware1 == 17) {
				Canvas_2NTC.Visibility = System.Windows.Visibility.Visible;
				ch0_read_register_2NTC.Text = maduls_input.Reg_setting[0].memory_;
				ch0_read_register_2NTC.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[0], new Cell());
				ch1_read_register_2NTC.Text = maduls_input.Reg_setting[1].memory_;
				ch1_read_register_2NTC.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[1], new Cell());
			}
			// Code 18 is the smallest filled layout. It reads only Reg_setting[0], into the single
			// 1LC read register box.
			if(select_firmware1 == 18) {
				Canvas_1LC.Visibility = System.Windows.Visibility.Visible;
				ch0_read_register_1LC.Text = maduls_input.Reg_setting[0].memory_;
				ch0_read_register_1LC.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[0], new Cell());
			}
			// Code 19 puts entries 0 and 1 into the two read register boxes of the 2LC layout.
			// Entries 2 and 3 go to the scan rate boxes for channels 0 and 1, so this record needs
			// four entries.
			if(select_firmware1 == 19) {
				Canvas_2LC.Visibility = System.Windows.Visibility.Visible;
				ch0_read_register_2LC.Text = maduls_input.Reg_setting[0].memory_;
				ch0_read_register_2LC.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[0], new Cell());
				ch1_read_register_2LC.Text = maduls_input.Reg_setting[1].memory_;
				ch1_read_register_2LC.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[1], new Cell());
				Scan_rate_ch0_2LC.Text = maduls_input.Reg_setting[2].memory_;
				Scan_rate_ch0_2LC.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[2], new Cell());
				Scan_rate_ch1_2LC.Text = maduls_input.Reg_setting[3].memory_;
				Scan_rate_ch1_2LC.ToolTip = fun_tools.get_Tooltip_hardware_box(maduls_input.Reg_setting[3], new Cell());
			}
			// The flag is raised only after every box for the chosen code has been written. Any
			// code that checks it therefore finds the fields already populated. It is also raised
			// when no branch matched and nothing was filled.
			loded_data_complt = true;
			// Validation is the last step so that it runs against the values just copied into the
			// boxes, not against whatever the controls held before loading.
			chek_valideate_maduls_setting();
		}
	}
}
