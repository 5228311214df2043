// Stand-in for Plugin.Connectivity (Xam.Plugin.Connectivity): a device's network state.
// The device has a network unless a host or test switches it off (IsConnected = false);
// a host is "reachable" exactly when the device has a network: nothing is pinged.
using System.Threading.Tasks;
using Plugin.Connectivity.Abstractions;

namespace Plugin.Connectivity.Abstractions
{
    public interface IConnectivity
    {
        bool IsConnected { get; }
        Task<bool> IsRemoteReachable(string host, int port = 80, int msTimeout = 5000);
    }
}

namespace Plugin.Connectivity
{
    public class ConnectivityImplementation : IConnectivity
    {
        public bool IsConnected { get; set; } = true;

        public Task<bool> IsRemoteReachable(string host, int port = 80, int msTimeout = 5000)
        {
            return Task.FromResult(IsConnected);
        }
    }

    public static class CrossConnectivity
    {
        public static IConnectivity Current { get; } = new ConnectivityImplementation();
    }
}
