#pragma warning disable 1591

namespace Privitia {
    
    
    /// <summary>
    /// madul_confiq
    /// </summary>
    public partial class madul_confiq : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            ((Privitia.madul_confiq)(target)).Loaded += new System.Windows.RoutedEventHandler(this.Window_Loaded);
            ((Privitia.madul_confiq)(target)).Closing += new System.ComponentModel.CancelEventHandler(this.Window_Closing);
            return;
            case 2:
            this.Canvas_16XY = ((System.Windows.Controls.Canvas)(target));
            return;
            case 3:
            this.X0_input_filter_tim_16XY = ((System.Windows.Controls.TextBox)(target));
            this.X0_input_filter_tim_16XY.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 4:
            this.X1_input_filter_tim_16XY = ((System.Windows.Controls.TextBox)(target));
            this.X1_input_filter_tim_16XY.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 5:
            this.X2_input_filter_tim_16XY = ((System.Windows.Controls.TextBox)(target));
            this.X2_input_filter_tim_16XY.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 6:
            this.X3_input_filter_tim_16XY = ((System.Windows.Controls.TextBox)(target));
            this.X3_input_filter_tim_16XY.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 7:
            this.X4_input_filter_tim_16XY = ((System.Windows.Controls.TextBox)(target));
            this.X4_input_filter_tim_16XY.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 8:
            this.X5_input_filter_tim_16XY = ((System.Windows.Controls.TextBox)(target));
            this.X5_input_filter_tim_16XY.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 9:
            this.X6_input_filter_tim_16XY = ((System.Windows.Controls.TextBox)(target));
            this.X6_input_filter_tim_16XY.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 10:
            this.X7_input_filter_tim_16XY = ((System.Windows.Controls.TextBox)(target));
            this.X7_input_filter_tim_16XY.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 11:
            this.Canvas_8XY = ((System.Windows.Controls.Canvas)(target));
            return;
            case 12:
            this.X0_input_filter_tim_8XY = ((System.Windows.Controls.TextBox)(target));
            this.X0_input_filter_tim_8XY.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 13:
            this.X1_input_filter_tim_8XY = ((System.Windows.Controls.TextBox)(target));
            this.X1_input_filter_tim_8XY.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 14:
            this.X2_input_filter_tim_8XY = ((System.Windows.Controls.TextBox)(target));
            this.X2_input_filter_tim_8XY.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 15:
            this.X3_input_filter_tim_8XY = ((System.Windows.Controls.TextBox)(target));
            this.X3_input_filter_tim_8XY.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 16:
            this.Canvas_16X = ((System.Windows.Controls.Canvas)(target));
            return;
            case 17:
            this.X0_input_filter_tim_16X = ((System.Windows.Controls.TextBox)(target));
            this.X0_input_filter_tim_16X.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 18:
            this.X1_input_filter_tim_16X = ((System.Windows.Controls.TextBox)(target));
            this.X1_input_filter_tim_16X.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 19:
            this.X2_input_filter_tim_16X = ((System.Windows.Controls.TextBox)(target));
            this.X2_input_filter_tim_16X.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 20:
            this.X3_input_filter_tim_16X = ((System.Windows.Controls.TextBox)(target));
            this.X3_input_filter_tim_16X.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 21:
            this.X4_input_filter_tim_16X = ((System.Windows.Controls.TextBox)(target));
            this.X4_input_filter_tim_16X.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 22:
            this.X5_input_filter_tim_16X = ((System.Windows.Controls.TextBox)(target));
            this.X5_input_filter_tim_16X.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 23:
            this.X6_input_filter_tim_16X = ((System.Windows.Controls.TextBox)(target));
            this.X6_input_filter_tim_16X.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 24:
            this.X7_input_filter_tim_16X = ((System.Windows.Controls.TextBox)(target));
            this.X7_input_filter_tim_16X.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 25:
            this.X8_input_filter_tim_16X = ((System.Windows.Controls.TextBox)(target));
            this.X8_input_filter_tim_16X.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 26:
            this.X9_input_filter_tim_16X = ((System.Windows.Controls.TextBox)(target));
            this.X9_input_filter_tim_16X.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 27:
            this.X10_input_filter_tim_16X = ((System.Windows.Controls.TextBox)(target));
            this.X10_input_filter_tim_16X.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 28:
            this.X11_input_filter_tim_16X = ((System.Windows.Controls.TextBox)(target));
            this.X11_input_filter_tim_16X.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 29:
            this.X12_input_filter_tim_16X = ((System.Windows.Controls.TextBox)(target));
            this.X12_input_filter_tim_16X.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 30:
            this.X13_input_filter_tim_16X = ((System.Windows.Controls.TextBox)(target));
            this.X13_input_filter_tim_16X.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 31:
            this.X14_input_filter_tim_16X = ((System.Windows.Controls.TextBox)(target));
            this.X14_input_filter_tim_16X.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 32:
            this.X15_input_filter_tim_16X = ((System.Windows.Controls.TextBox)(target));
            this.X15_input_filter_tim_16X.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 33:
            this.Canvas_8X = ((System.Windows.Controls.Canvas)(target));
            return;
            case 34:
            this.X0_input_filter_tim_8X = ((System.Windows.Controls.TextBox)(target));
            this.X0_input_filter_tim_8X.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 35:
            this.X1_input_filter_tim_8X = ((System.Windows.Controls.TextBox)(target));
            this.X1_input_filter_tim_8X.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 36:
            this.X2_input_filter_tim_8X = ((System.Windows.Controls.TextBox)(target));
            this.X2_input_filter_tim_8X.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 37:
            this.X3_input_filter_tim_8X = ((System.Windows.Controls.TextBox)(target));
            this.X3_input_filter_tim_8X.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 38:
            this.X4_input_filter_tim_8X = ((System.Windows.Controls.TextBox)(target));
            this.X4_input_filter_tim_8X.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 39:
            this.X5_input_filter_tim_8X = ((System.Windows.Controls.TextBox)(target));
            this.X5_input_filter_tim_8X.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 40:
            this.X6_input_filter_tim_8X = ((System.Windows.Controls.TextBox)(target));
            this.X6_input_filter_tim_8X.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 41:
            this.X7_input_filter_tim_8X = ((System.Windows.Controls.TextBox)(target));
            this.X7_input_filter_tim_8X.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 42:
            this.Canvas_16Y = ((System.Windows.Controls.Canvas)(target));
            return;
            case 43:
            this.Canvas_8Y = ((System.Windows.Controls.Canvas)(target));
            return;
            case 44:
            this.Canvas_6AD = ((System.Windows.Controls.Canvas)(target));
            return;
            case 45:
            this.ch0_ADC_Read_6AD = ((System.Windows.Controls.TextBox)(target));
            this.ch0_ADC_Read_6AD.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 46:
            this.ch1_ADC_Read_6AD = ((System.Windows.Controls.TextBox)(target));
            this.ch1_ADC_Read_6AD.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 47:
            this.ch2_ADC_Read_6AD = ((System.Windows.Controls.TextBox)(target));
            this.ch2_ADC_Read_6AD.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 48:
            this.ch3_ADC_Read_6AD = ((System.Windows.Controls.TextBox)(target));
            this.ch3_ADC_Read_6AD.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 49:
            this.ch4_ADC_Read_6AD = ((System.Windows.Controls.TextBox)(target));
            this.ch4_ADC_Read_6AD.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 50:
            this.ch5_ADC_Read_6AD = ((System.Windows.Controls.TextBox)(target));
            this.ch5_ADC_Read_6AD.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 51:
            this.Canvas_2AD = ((System.Windows.Controls.Canvas)(target));
            return;
            case 52:
            this.ch0_ADC_Read_2AD = ((System.Windows.Controls.TextBox)(target));
            this.ch0_ADC_Read_2AD.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 53:
            this.ch1_ADC_Read_2AD = ((System.Windows.Controls.TextBox)(target));
            this.ch1_ADC_Read_2AD.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 54:
            this.Canvas_2ADH = ((System.Windows.Controls.Canvas)(target));
            return;
            case 55:
            this.ch0_ADC_Read_2ADH = ((System.Windows.Controls.TextBox)(target));
            this.ch0_ADC_Read_2ADH.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 56:
            this.ch1_ADC_Read_2ADH = ((System.Windows.Controls.TextBox)(target));
            this.ch1_ADC_Read_2ADH.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 57:
            this.Canvas_2A2D = ((System.Windows.Controls.Canvas)(target));
            return;
            case 58:
            this.ch0_ADC_Read_2A2D = ((System.Windows.Controls.TextBox)(target));
            this.ch0_ADC_Read_2A2D.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 59:
            this.ch1_ADC_Read_2A2D = ((System.Windows.Controls.TextBox)(target));
            this.ch1_ADC_Read_2A2D.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 60:
            this.ch0_output_2A2D = ((System.Windows.Controls.TextBox)(target));
            this.ch0_output_2A2D.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 61:
            this.ch1_output_2A2D = ((System.Windows.Controls.TextBox)(target));
            this.ch1_output_2A2D.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 62:
            this.Canvas_4DAC = ((System.Windows.Controls.Canvas)(target));
            return;
            case 63:
            this.ch0_output_4DAC = ((System.Windows.Controls.TextBox)(target));
            this.ch0_output_4DAC.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 64:
            this.ch1_output_4DAC = ((System.Windows.Controls.TextBox)(target));
            this.ch1_output_4DAC.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 65:
            this.ch2_output_4DAC = ((System.Windows.Controls.TextBox)(target));
            this.ch2_output_4DAC.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 66:
            this.ch3_output_4DAC = ((System.Windows.Controls.TextBox)(target));
            this.ch3_output_4DAC.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 67:
            this.Canvas_2TC = ((System.Windows.Controls.Canvas)(target));
            return;
            case 68:
            this.ch0_read_register_2TC = ((System.Windows.Controls.TextBox)(target));
            this.ch0_read_register_2TC.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 69:
            this.ch1_read_register_2TC = ((System.Windows.Controls.TextBox)(target));
            this.ch1_read_register_2TC.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 70:
            this.Canvas_6TC = ((System.Windows.Controls.Canvas)(target));
            return;
            case 71:
            this.ch0_read_register_6TC = ((System.Windows.Controls.TextBox)(target));
            this.ch0_read_register_6TC.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 72:
            this.ch1_read_register_6TC = ((System.Windows.Controls.TextBox)(target));
            this.ch1_read_register_6TC.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 73:
            this.ch2_read_register_6TC = ((System.Windows.Controls.TextBox)(target));
            this.ch2_read_register_6TC.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 74:
            this.ch3_read_register_6TC = ((System.Windows.Controls.TextBox)(target));
            this.ch3_read_register_6TC.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 75:
            this.ch4_read_register_6TC = ((System.Windows.Controls.TextBox)(target));
            this.ch4_read_register_6TC.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 76:
            this.ch5_read_register_6TC = ((System.Windows.Controls.TextBox)(target));
            this.ch5_read_register_6TC.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 77:
            this.Canvas_2RTD = ((System.Windows.Controls.Canvas)(target));
            return;
            case 78:
            this.ch0_read_register_2RTD = ((System.Windows.Controls.TextBox)(target));
            this.ch0_read_register_2RTD.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 79:
            this.ch1_read_register_2RTD = ((System.Windows.Controls.TextBox)(target));
            this.ch1_read_register_2RTD.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 80:
            this.Canvas_6RTD = ((System.Windows.Controls.Canvas)(target));
            return;
            case 81:
            this.ch0_read_register_6RTD = ((System.Windows.Controls.TextBox)(target));
            this.ch0_read_register_6RTD.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 82:
            this.ch1_read_register_6RTD = ((System.Windows.Controls.TextBox)(target));
            this.ch1_read_register_6RTD.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 83:
            this.ch2_read_register_6RTD = ((System.Windows.Controls.TextBox)(target));
            this.ch2_read_register_6RTD.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 84:
            this.ch3_read_register_6RTD = ((System.Windows.Controls.TextBox)(target));
            this.ch3_read_register_6RTD.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 85:
            this.ch4_read_register_6RTD = ((System.Windows.Controls.TextBox)(target));
            this.ch4_read_register_6RTD.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 86:
            this.ch5_read_register_6RTD = ((System.Windows.Controls.TextBox)(target));
            this.ch5_read_register_6RTD.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 87:
            this.Canvas_2PT = ((System.Windows.Controls.Canvas)(target));
            return;
            case 88:
            this.ch0_read_register_2PT = ((System.Windows.Controls.TextBox)(target));
            this.ch0_read_register_2PT.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 89:
            this.ch1_read_register_2PT = ((System.Windows.Controls.TextBox)(target));
            this.ch1_read_register_2PT.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 90:
            this.Canvas_6PT = ((System.Windows.Controls.Canvas)(target));
            return;
            case 91:
            this.ch0_read_register_6PT = ((System.Windows.Controls.TextBox)(target));
            this.ch0_read_register_6PT.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 92:
            this.ch1_read_register_6PT = ((System.Windows.Controls.TextBox)(target));
            this.ch1_read_register_6PT.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 93:
            this.ch2_read_register_6PT = ((System.Windows.Controls.TextBox)(target));
            this.ch2_read_register_6PT.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 94:
            this.ch3_read_register_6PT = ((System.Windows.Controls.TextBox)(target));
            this.ch3_read_register_6PT.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 95:
            this.ch4_read_register_6PT = ((System.Windows.Controls.TextBox)(target));
            this.ch4_read_register_6PT.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 96:
            this.ch5_read_register_6PT = ((System.Windows.Controls.TextBox)(target));
            this.ch5_read_register_6PT.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 97:
            this.Canvas_2NTC = ((System.Windows.Controls.Canvas)(target));
            return;
            case 98:
            this.ch0_read_register_2NTC = ((System.Windows.Controls.TextBox)(target));
            this.ch0_read_register_2NTC.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 99:
            this.ch1_read_register_2NTC = ((System.Windows.Controls.TextBox)(target));
            this.ch1_read_register_2NTC.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 100:
            this.Canvas_1LC = ((System.Windows.Controls.Canvas)(target));
            return;
            case 101:
            this.ch0_read_register_1LC = ((System.Windows.Controls.TextBox)(target));
            this.ch0_read_register_1LC.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 102:
            this.Scan_rate_ch0_1LC = ((System.Windows.Controls.TextBox)(target));
            this.Scan_rate_ch0_1LC.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 103:
            this.Canvas_2LC = ((System.Windows.Controls.Canvas)(target));
            return;
            case 104:
            this.ch0_read_register_2LC = ((System.Windows.Controls.TextBox)(target));
            this.ch0_read_register_2LC.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 105:
            this.ch1_read_register_2LC = ((System.Windows.Controls.TextBox)(target));
            this.ch1_read_register_2LC.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 106:
            this.Scan_rate_ch0_2LC = ((System.Windows.Controls.TextBox)(target));
            this.Scan_rate_ch0_2LC.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 107:
            this.Scan_rate_ch1_2LC = ((System.Windows.Controls.TextBox)(target));
            this.Scan_rate_ch1_2LC.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this._box_text_TextChanged);
            return;
            case 108:
            this.information = ((System.Windows.Controls.Label)(target));
            return;
            case 109:
            this.cancel_creat_project = ((System.Windows.Controls.Button)(target));
            this.cancel_creat_project.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.cancel_creat_project_PreviewMouseLeftButtonDown);
            return;
            case 110:
            this.ok_setting = ((System.Windows.Controls.Button)(target));
            this.ok_setting.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.ok_setting_PreviewMouseLeftButtonDown);
            return;
            case 111:
            this.defult_setting = ((System.Windows.Controls.Button)(target));
            this.defult_setting.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.defult_setting_PreviewMouseLeftButtonDown);
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
