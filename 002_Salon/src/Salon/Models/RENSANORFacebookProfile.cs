/*
 * Json.NET deserialises this profile shape. First_name, last_name and email map by explicit JSON
 * names. The other properties match on their own names, which Json.NET compares without regard to
 * case.
 */
using Newtonsoft.Json;

namespace Salon.Models
{
    public class RENSANORFacebookProfile : SIQAPIModelBase
    {
        public string Name { get; set; }
        [JsonProperty("first_name")]
        public string FirstName { get; set; }
        [JsonProperty("last_name")]
        public string LastName { get; set; }

        public string Gender { get; set; }
        public bool IsVerified { get; set; }
        public string Id { get; set; }
        public string AccessToken { get; set; }
        public string data_access_expiration_time { get; set; }

        public string Message { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }
    }
}
