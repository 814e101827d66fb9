using System.Net.NetworkInformation;

namespace Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.Utility
{
    /// <summary>
    /// Tells the activation whether to go online or to the offline dialog.
    /// </summary>
    static class CheckConnectivity
    {
        /// <summary>
        /// True when a network interface other than loopback is up; no address is contacted.
        /// </summary>
        internal static bool IsConnectedToInternet()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }
    }
}
