using System.Net.NetworkInformation;

namespace Util.Net
{
    /// <summary>
    /// Tells whether a network is available, and raises AvailabilityChanged when that changes.
    /// </summary>
    public static class NetworkStatus
    {
        public static event NetworkStatusChangedHandler AvailabilityChanged;

        static NetworkStatus()
        {
            NetworkChange.NetworkAvailabilityChanged += (sender, e) =>
            {
                if (AvailabilityChanged != null)
                    AvailabilityChanged(null, new NetworkStatusChangedArgs(e.IsAvailable));
            };
        }

        /// <summary>
        /// Gets a value indicating whether the network is available
        /// </summary>
        public static bool IsAvailable
        {
            get { return NetworkInterface.GetIsNetworkAvailable(); }
        }
    }
}
