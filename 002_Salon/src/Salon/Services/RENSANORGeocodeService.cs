/*
 * Looks up a UK postcode with the Google Geocoding web service and returns a RENSANORAddress
 * holding the decoded response plus the town and county taken from it. The method first probes
 * connectivity, then downloads and deserializes the JSON. It reports the outcome through the
 * NoInternet, IsSuccess and ErrorMessage members of the returned object.
 */
using System.Threading.Tasks;
using Salon.Models;
using System;



using System.Net.Http;
using Newtonsoft.Json;

namespace Salon.Services {
    public class RENSANORGeocodeService {
        public async Task<RENSANORAddress> GetAddressFromPostCodeAsync(string PostCode) {
            RENSANORAddress Address = new RENSANORAddress();
           
            try {
                // When the reachability probe fails, no request is made and only NoInternet is
                // set.
                if (await Plugin.Connectivity.CrossConnectivity.Current.IsRemoteReachable("https://google.com",80, 5000)) {
                    var url = "https://maps.googleapis.com/maps/api/geocode/json?region=UK&address=" + PostCode + "&sensor=false&API_KEY=" + App.AppSettings.GoogleMapsAPIKey;
                    var httpClient = new HttpClient();
                    var addressJson = await httpClient.GetStringAsync(url);

                    // Deserialization runs on a thread-pool thread via Task.Run.
                    Address = await Task.Run(() => JsonConvert.DeserializeObject<RENSANORAddress>(addressJson)); ;

                    // Town and county are read by position, from components 1 and 2 of the first
                    // result, so at least three components are required. The status test ignores
                    // case. Any other response sets IsSuccess to false while keeping the decoded
                    // data on the result.
                    if (Address.Status.ToUpper() == "OK" && Address.results.Count > 0 && Address.results[0].address_components.Count > 2) {
                        Address.Town = Address.results[0].address_components[1].long_name;
                        Address.County = Address.results[0].address_components[2].long_name;

                        Address.IsSuccess = true;
                    }
                    else
                    {
                        Address.IsSuccess = false;
                    }
                }
                else
                    Address.NoInternet = true;
                return Address;
            } catch (Exception ex) {
                // Network, HTTP and parsing failures end here, with the exception text stored on
                // the returned address.
                Address.ErrorMessage = ex.Message;
                Address.IsSuccess = false;
                return Address;
            }
        }
    }
}
