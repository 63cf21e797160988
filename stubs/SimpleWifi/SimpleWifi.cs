// Stand-in for the SimpleWifi library: the Windows Wi-Fi scanner and connector that Privitia's firmware,
// programmer-config and download windows call. It is not the real library: it cannot scan, so it finds no access
// points; the connection counts as connected while a wireless network interface of this machine is up, or after an
// access point was connected through it.
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

namespace SimpleWifi
{
    public enum WifiStatus
    {
        Disconnected,
        Connected
    }

    public class Wifi
    {
        internal static AccessPoint connected;

        public WifiStatus ConnectionStatus
        {
            get
            {
                bool up = NetworkInterface.GetAllNetworkInterfaces().Any(n => n.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 && n.OperationalStatus == OperationalStatus.Up);
                return connected == null && !up ? WifiStatus.Disconnected : WifiStatus.Connected;
            }
        }

        public List<AccessPoint> GetAccessPoints()
        {
            return new List<AccessPoint>();
        }

        public void Disconnect()
        {
            connected = null;
        }
    }

    public class AccessPoint
    {
        public string Name { get; set; }
        public uint SignalStrength { get; set; }
        public bool IsSecure { get; set; }
        public bool HasProfile { get; set; }

        public bool Connect(AuthRequest request, bool overwriteProfile)
        {
            if (IsSecure && string.IsNullOrEmpty(request.Password))
                return false;
            Wifi.connected = this;
            HasProfile = true;
            return true;
        }
    }

    public class AuthRequest
    {
        public string Password { get; set; }

        public AuthRequest(AccessPoint accessPoint)
        {
        }
    }
}
