/*
 * Edits the shared static program_setting values in a dialog: Window_Loaded copies the current
 * values into the controls, the OK handler writes the control values back and closes, and Cancel
 * closes without writing anything. Typed input for the numeric box is filtered through IsValid.
 */
using SimpleWifi;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Privitia
{
    /// <summary>
    /// Interaction logic for properties.xaml
    /// </summary>
    public partial class properties : Window
    {
        public properties()
        {
            InitializeComponent();
        }

        private void Ok_button_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The combo's selected value is a string, so it is converted to int here.
            program_setting.Auto_save = System.Convert.ToInt32((string)Auto_save.SelectedValue);
            // When parsing fails, TryParse still writes 0 into the setting.
            int.TryParse(text_number_bk.Text, out program_setting.text_number_bk);
            program_setting.auto_tag_add = chek_box_tag_auto_add.IsChecked.Value;
            
            this.Close();


        }

        private void Cancel_button_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The setting is turned into a string so that it matches the combo's string values.
            Auto_save.SelectedValue = program_setting.Auto_save.ToString();
            text_number_bk.Text = program_setting.text_number_bk.ToString();
            chek_box_tag_auto_add.IsChecked = program_setting.auto_tag_add;
        }
        
        private void Text_number_bk_TextInput(object sender, TextCompositionEventArgs e)
        {
            // Builds the text as it would read with the typed characters appended to the end.
            string str_in = ((TextBox)sender).Text + e.Text;
            e.Handled= !IsValid(str_in);
        }
        public static bool IsValid(string str)
        {
            int result;
            // Accepts only whole numbers from 0 to 100, so "10" followed by a typed "5" gives
            // "105", which is rejected and the keystroke is swallowed.
            return int.TryParse(str, out result) && result >= 0 && result <=100;
        }
    }
}
