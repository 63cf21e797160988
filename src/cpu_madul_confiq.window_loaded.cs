/*
 * When the window loads, it sets the title from the CPU model's name and reveals the Wi-Fi hotspot
 * and Ethernet settings controls only if that model has those ports. Otherwise they keep their
 * initial visibility.
 */
namespace Privitia
{
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Forms;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;

    public partial class cpu_madul_confiq : Window
    {
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The localized text is joined straight onto the name with no separator.
            base.Title = string.Concat(GetCpuName(hardware.cpu_model), GetLocalizedText(1938));
            bool wifi_port = hardware.cpu_model.wifi_have;
            if (wifi_port)
            {
                this.wifi_port_hotspot.Visibility = Visibility.Visible;
            }
            bool ethernet_port = HasEthernet(hardware.cpu_model);
            if (ethernet_port)
            {
                this.Ethernet_setting.Visibility = Visibility.Visible;
            }
        }
    }
}
