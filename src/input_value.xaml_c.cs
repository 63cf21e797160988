/*
 * A small text-entry dialog. The caller sets value_s[0] and massage_disp before showing it, and
 * Window_Loaded copies them into the textbox and the label. When the dialog closes, number_button
 * tells which button was pressed.
 */
using System.Windows;
using System.Windows.Input;

namespace Privitia
{
    /// <summary>
    /// Interaction logic for input_value.xaml
    /// </summary>

    public partial class input_value : Window
    {
        public string[] value_s;
        public int[] value_int;
        public double[] value_double;

        public string massage_disp { get; set; }

        public int number_button { get; set; }

        public input_value()
        {
            value_s = new string[20];
            value_int = new int[20];
            value_double = new double[20];

            InitializeComponent();
        }

        /// <summary>
        /// Rename sets number_button to 1 and returns the edited text in value_s[0]. Cancel sets it
        /// to 0 and leaves value_s unchanged.
        /// </summary>
        private void Rename_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            number_button = 1;

            value_s[0] = this.texbox.Text;

            Close();
        }

        private void Cancel_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            number_button = 0;
            Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

            this.texbox.Text = value_s[0];

            this.message.Content = massage_disp;
        }
    }
}
