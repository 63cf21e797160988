// Stand-in for the SimpleWifi library: the Windows Wi-Fi scanner and connector that Privitia's firmware,
// programmer-config and download windows call. It is not the real library: it cannot scan, so it finds no access
// points and cannot connect to one (Connect returns false); the connection counts as connected while a wireless
// network interface of this machine is up.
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
        public WifiStatus ConnectionStatus
        {
            get
            {
                bool up = NetworkInterface.GetAllNetworkInterfaces().Any(n => n.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 && n.OperationalStatus == OperationalStatus.Up);
                return up ? WifiStatus.Connected : WifiStatus.Disconnected;
            }
        }

        public List<AccessPoint> GetAccessPoints()
        {
            return new List<AccessPoint>();
        }

        public void Disconnect()
        {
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
            return false;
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
