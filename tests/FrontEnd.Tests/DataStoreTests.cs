/*
 * switches connectivity off, checks that a settings call to the data store comes back with
 * NoInternet set and IsSuccess false, and restores the connection in finally.
 */
using System.Threading.Tasks;
using Plugin.Connectivity;
using Salon;
using Xunit;

namespace FrontEnd.Tests
{
    public class DataStoreTests
    {
        [Fact]
        public async Task WithTheNetworkOffACallIsNotSentAndSaysNoInternet()
        {
            var device = (ConnectivityImplementation)CrossConnectivity.Current;
            device.IsConnected = false;
            try
            {
                var response = await new RENSANORCloudDataStore().GetSettingsAsync();
                Assert.True(response.NoInternet);
                Assert.False(response.IsSuccess);
            }
            finally
            {
                device.IsConnected = true;
            }
        }
    }
}
