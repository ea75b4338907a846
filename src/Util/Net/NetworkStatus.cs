using System.Linq;
using System.Net.NetworkInformation;

namespace Util.Net
{
    /// <summary>
    /// Tells whether a network is available, and raises AvailabilityChanged when that changes.
    /// </summary>
    public static class NetworkStatus
    {
        public static event NetworkStatusChangedHandler AvailabilityChanged;

        /// <summary>
        /// The availability last seen, so that only a change is raised.
        /// </summary>
        private static bool lastAvailable = IsAvailable;

        static NetworkStatus()
        {
            NetworkChange.NetworkAvailabilityChanged += (sender, e) => CheckChange();
            NetworkChange.NetworkAddressChanged += (sender, e) => CheckChange();
        }

        /// <summary>
        /// Gets a value indicating whether an interface other than loopback or a tunnel is up
        /// </summary>
        public static bool IsAvailable
        {
            get
            {
                return NetworkInterface.GetAllNetworkInterfaces().Any(n => n.OperationalStatus == OperationalStatus.Up
                    && n.NetworkInterfaceType != NetworkInterfaceType.Loopback
                    && n.NetworkInterfaceType != NetworkInterfaceType.Tunnel);
            }
        }

        private static void CheckChange()
        {
            bool available = IsAvailable;
            if (available == lastAvailable) return;
            lastAvailable = available;
            if (AvailabilityChanged != null)
                AvailabilityChanged(null, new NetworkStatusChangedArgs(available));
        }
    }
}
