// Stand-in for the Plugin.Connectivity package (not served here): what the OS says of the network,
// unless the launcher or a test takes the phone offline.
using System.Net.NetworkInformation;

namespace Plugin.Connectivity
{
    public class CrossConnectivity
    {
        public static CrossConnectivity Current { get; } = new CrossConnectivity();

        bool? connected;

        public bool IsConnected
        {
            get => connected ?? NetworkInterface.GetIsNetworkAvailable();
            set => connected = value;
        }
    }
}
