using System;
using SimpleWifi;

namespace Privitia
{
    // obfuscator proxy: Wifi.ConnectionStatus
    internal static class WifiHelper
    {
        internal static readonly Func<Wifi, WifiStatus> StatusKey = wifi => wifi.ConnectionStatus;

        internal static WifiStatus ReadWifiStatus(Wifi wifi, Func<Wifi, WifiStatus> selector) => selector(wifi);
    }
}
