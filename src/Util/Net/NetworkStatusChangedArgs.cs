using System;

namespace Util.Net
{
    /// <summary>
    /// Defintion for the network 
    /// </summary>
    public class NetworkStatusChangedArgs : EventArgs
    {
        /// <summary>
        /// Network availability
        /// </summary>
        private bool isAvailable;

        /// <summary>
        /// Constructor for the class
        /// </summary>
        /// <param name="isAvailable">If the network is available</param>
        public NetworkStatusChangedArgs(bool isAvailable)
        {
            // The value is fixed at construction and has no setter, so each instance reports one
            // state.
            this.isAvailable = isAvailable;
        }

        /// <summary>
        /// Gets a value indicating whether the network is available
        /// </summary>
        public bool IsAvailable
        {
            get { return this.isAvailable; }
        }
    }
}
