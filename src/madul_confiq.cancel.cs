/*
 * Closes the madul_confiq window when the left mouse button goes down, handling the tunneling
 * preview event before child elements see it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using SimpleWifi;
using System.Net.NetworkInformation;
using System.Web;
using System.Windows.Media.Effects;
using Privitia;

namespace Privitia
{
    public partial class madul_confiq : Window
    {
        private void cancel_creat_project_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The event is not marked handled, so routing continues while the window closes.
            this.Close();
        }
    }
}
