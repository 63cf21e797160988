using System;
using System.Windows;

namespace Privitia
{
    /// <summary>
    /// MainWindow members called from the main loop, compile, simulation and PLC link pieces
    /// (most point at their twins among the wrappers in MainWindow.accessors.cs)
    /// </summary>
    public partial class MainWindow : Window
    {
        // string forwarders
        internal static object LoadString(int id) => ResourceStrings.ResourceStrings.GetString(id);
        /// <summary>
        /// This forwards to ResourceStrings.GetString with the same id, as LoadString and
        /// get_resource_string do, so callers may use any of the three.
        /// </summary>
        internal static object GetStringResource(int id) => ResourceStrings.ResourceStrings.GetString(id);
        internal static object get_resource_string(int id) => ResourceStrings.ResourceStrings.GetString(id);

        // upload, close, PLC tools

        // link: send_creat_byte / recive_byte stand in MainWindow.online.cs
        private static string plc_ip => Properties.Settings.Default.plc_ip;
    }
}
