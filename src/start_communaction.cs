/*
 * A dialog that edits communication settings held in static fields. The constructor builds the
 * controls in code, fills each list and selects the current static value. OK checks the input,
 * writes the choices back to the statics and sets is_open. Cancel leaves the statics unchanged and
 * clears is_open, so whoever shows the dialog reads is_open after it closes to decide whether to
 * go on.
 */
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Privitia
{
    /// <summary>
    /// Communication setting before online, download and upload: serial port or Wi-Fi (UDP)
    /// </summary>
    public partial class start_communaction : Window
    {
        public static string serial = ResourceStrings.ResourceStrings.GetString(540);   // "serial port"
        public static string ethernet = ResourceStrings.ResourceStrings.GetString(700); // "wifi"

        /// <summary>
        /// Shared by every instance and the rest of the program; a new window starts from these
        /// values, and only OK changes them.
        /// </summary>
        public static string type_communaction = serial;
        public static string port_select = "";
        public static int buadrate = 115200;
        public static int databit = 8;
        public static StopBits stopbit = StopBits.One;
        public static Parity parity = Parity.None;
        public static int plc_adres = 1;
        /// <summary>
        /// True only after OK is accepted; the constructor and Cancel both set it to false.
        /// </summary>
        public static bool is_open = false;

        ComboBox type_select = new ComboBox { Width = 180, Margin = new Thickness(5) };
        ComboBox port_number = new ComboBox { Width = 180, Margin = new Thickness(5) };
        ComboBox buadrate_select = new ComboBox { Width = 180, Margin = new Thickness(5) };
        ComboBox databit_select = new ComboBox { Width = 180, Margin = new Thickness(5) };
        ComboBox stopbit_select = new ComboBox { Width = 180, Margin = new Thickness(5) };
        ComboBox parity_select = new ComboBox { Width = 180, Margin = new Thickness(5) };
        TextBox plc_adres_text = new TextBox { Width = 180, Margin = new Thickness(5) };
        Button ok_button = new Button { Width = 85, Margin = new Thickness(5), Content = "OK" };
        Button cancel_button = new Button { Width = 85, Margin = new Thickness(5), Content = "Cancel" };

        public start_communaction()
        {
            Title = "Communication";
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            StackPanel stak_all = new StackPanel { Margin = new Thickness(10) };
            add_row(stak_all, "Type", type_select);
            add_row(stak_all, "Port", port_number);
            add_row(stak_all, "Baud rate", buadrate_select);
            add_row(stak_all, "Data bits", databit_select);
            add_row(stak_all, "Stop bits", stopbit_select);
            add_row(stak_all, "Parity", parity_select);
            add_row(stak_all, "PLC address", plc_adres_text);
            StackPanel stak_buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            stak_buttons.Children.Add(ok_button);
            stak_buttons.Children.Add(cancel_button);
            stak_all.Children.Add(stak_buttons);
            Content = stak_all;

            type_select.Items.Add(serial);
            type_select.Items.Add(ethernet);
            // Any stored type other than the Wi-Fi text is shown as serial.
            type_select.SelectedItem = type_communaction == ethernet ? ethernet : serial;
            foreach (string port in SerialPort.GetPortNames())
            {
                port_number.Items.Add(port);
            }
            // If the stored port is not among the ports found now, the first port found is
            // selected instead; with no ports, the list stays empty.
            port_number.SelectedItem = port_select;
            if (port_number.SelectedIndex < 0 && port_number.Items.Count > 0)
            {
                port_number.SelectedIndex = 0;
            }
            foreach (int rate in new int[] { 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200 })
            {
                buadrate_select.Items.Add(rate);
            }
            buadrate_select.SelectedItem = buadrate;
            databit_select.Items.Add(7);
            databit_select.Items.Add(8);
            databit_select.SelectedItem = databit;
            stopbit_select.Items.Add(StopBits.One);
            stopbit_select.Items.Add(StopBits.Two);
            stopbit_select.SelectedItem = stopbit;
            parity_select.Items.Add(Parity.None);
            parity_select.Items.Add(Parity.Odd);
            parity_select.Items.Add(Parity.Even);
            parity_select.SelectedItem = parity;
            plc_adres_text.Text = plc_adres.ToString();

            // Both buttons react to the tunneling mouse press that arrives before the Button sees
            // it, not to the Click event, so only a mouse press triggers OK or Cancel.
            ok_button.PreviewMouseLeftButtonDown += ok_button_PreviewMouseLeftButtonDown;
            cancel_button.PreviewMouseLeftButtonDown += cancel_button_PreviewMouseLeftButtonDown;
            // Reset each time the window is built, so an OK from an earlier dialog does not count
            // for this one.
            is_open = false;
        }

        private static void add_row(StackPanel stak_all, string name, Control value)
        {
            StackPanel row = new StackPanel { Orientation = Orientation.Horizontal };
            row.Children.Add(new Label { Width = 90, Content = name });
            row.Children.Add(value);
            stak_all.Children.Add(row);
        }

        private void ok_button_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            int adres;
            bool serial_select = (string)type_select.SelectedItem == serial;
            // && binds tighter than ||, so only a serial choice needs a selected port, while every
            // choice needs an address that parses as an int. Wi-Fi with address "x" is refused,
            // and so is serial with no port.
            if (serial_select && port_number.SelectedIndex < 0 || !int.TryParse(plc_adres_text.Text, out adres))
            {
                MessageBox.Show("Select a port and enter the PLC address.");
                return;
            }
            type_communaction = (string)type_select.SelectedItem;
            if (serial_select)
            {
                // With Wi-Fi selected, the previously stored port is kept.
                port_select = (string)port_number.SelectedItem;
            }
            // The items were added as boxed values, so each cast gives back the original type.
            buadrate = (int)buadrate_select.SelectedItem;
            databit = (int)databit_select.SelectedItem;
            stopbit = (StopBits)stopbit_select.SelectedItem;
            parity = (Parity)parity_select.SelectedItem;
            plc_adres = adres;
            // Set just before Close, so the caller sees it as soon as the dialog returns.
            is_open = true;
            Close();
        }

        private void cancel_button_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            is_open = false;
            Close();
        }
    }
}
