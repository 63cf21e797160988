// Stand-in for the SimpleWifi library: the Windows Wi-Fi scanner and connector that Privitia's firmware,
// programmer-config and download windows call. It is not the real library and has no Wi-Fi adapter behind it:
// it finds no access points, and the connection stays disconnected until an access point is connected.
using System.Collections.Generic;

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
            get { return connected == null ? WifiStatus.Disconnected : WifiStatus.Connected; }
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
        public AccessPoint AccessPoint { get; }
        public string Password { get; set; }

        public AuthRequest(AccessPoint accessPoint)
        {
            AccessPoint = accessPoint;
        }
    }
}
