/*
 * A dialog for compile options that shows six duplicate-check flags from the shared
 * program_setting as checkboxes. The flags are read in when the window loads and written back only
 * by the OK handler. Cancel closes the window without saving.
 */
namespace Privitia {
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Interop;

    /// <summary>
    /// Compile_Option.xaml 的互動邏輯
    /// </summary>
    public partial class Compile_Option : Window {
        public Compile_Option() {
            InitializeComponent();
        }

        /// <summary>
        /// The checkboxes are filled from the stored flags, so they show the saved state each time
        /// the dialog opens.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e) {
            Duplicate_Output.IsChecked = program_setting.Duplicate_Output_tik;
            Duplicate_Timer.IsChecked = program_setting.Duplicate_Timer_tik;
            Duplicate_Counter.IsChecked = program_setting.Duplicate_Counter_tik;
            Duplicate_PLS0.IsChecked = program_setting.Duplicate_PLS0_tik;
            Duplicate_PWM.IsChecked = program_setting.Duplicate_PWM_tik;
            Duplicate_Output_Confiq.IsChecked = program_setting.Duplicate_Output_Confiq_tik;
        }

        /// <summary>
        /// This handles the preview mouse-down, so the flags are saved as soon as the left button
        /// is pressed.
        /// </summary>
        private void ok_button_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            // Every checkbox must hold true or false, because D.Value throws if IsChecked is null.
            bool? D;

            D = Duplicate_Output.IsChecked;
            program_setting.Duplicate_Output_tik = D.Value;

            D = Duplicate_Timer.IsChecked;
            program_setting.Duplicate_Timer_tik = D.Value;

            D = Duplicate_Counter.IsChecked;
            program_setting.Duplicate_Counter_tik = D.Value;

            D = Duplicate_PLS0.IsChecked;
            program_setting.Duplicate_PLS0_tik = D.Value;

            D = Duplicate_PWM.IsChecked;
            program_setting.Duplicate_PWM_tik = D.Value;

            D = Duplicate_Output_Confiq.IsChecked;
            program_setting.Duplicate_Output_Confiq_tik = D.Value;

            this.Close();
        }

        /// <summary>
        /// The window closes without writing program_setting, so any checkbox changes are lost.
        /// </summary>
        private void cancel_button_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            this.Close();
        }
    }
}
