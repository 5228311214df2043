/*
 * Describes the client-profile JSON exchanged with the salon API. A fetch response wraps a list of
 * clients under Data.Clients. An update request carries one client object plus a ClientID, and the
 * update response reuses the same Data.Clients shape. The image-update response leaves Data
 * untyped. All three response types inherit IsSuccess and NoInternet from SIQAPIModelBase, so
 * those flags sit beside the server's own Status and Message strings.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Salon.Models
{
    public class RENSANORUserDetailsData
    {
        /// <summary>
        /// Even a single client arrives as a list, so readers must index or iterate it; the list
        /// stays null when the key is absent from the JSON.
        /// </summary>
        [JsonProperty("Clients")]
        public List<RENSANORUserDetailsClient> Clients { get; set; }
    }

    /// <summary>
    /// Keys in the JsonProperty attributes are fixed, so renaming a C# property keeps the wire
    /// name; balances and the skin-test date come as strings and must be parsed by whoever reads
    /// them.
    /// </summary>
    public class RENSANORUserDetailsClient
    {
        [JsonProperty("FirstName")]
        public string FirstName { get; set; }
        [JsonProperty("Clientimage")]
        public string Clientimage { get; set; }
        [JsonProperty("LastName")]
        public string LastName { get; set; }
        [JsonProperty("Mobile")]
        public string Mobile { get; set; }
        [JsonProperty("Home")]
        public string Home { get; set; }
        [JsonProperty("Work")]
        public string Work { get; set; }
        [JsonProperty("Email")]
        public string Email { get; set; }
        [JsonProperty("Fid")]
        public string Fid { get; set; }
        [JsonProperty("Cid")]
        public string Cid { get; set; }
        [JsonProperty("PointsBalance")]
        public string PointsBalance { get; set; }
        [JsonProperty("AccountBalance")]
        public string AccountBalance { get; set; }
        [JsonProperty("LastSkinTestDate")]
        public string LastSkinTestDate { get; set; }
        /// <summary>
        /// Gender and the three birthday parts are ints, so an absent key leaves 0,
        /// indistinguishable from a sent 0; for example, a reply without BMonth gives BMonth == 0.
        /// </summary>
        [JsonProperty("Gender")]
        public int Gender { get; set; }
        [JsonProperty("BDay")]
        public int BDay { get; set; }
        [JsonProperty("BMonth")]
        public int BMonth { get; set; }
        /// <summary>
        /// Serialized under the key Byear, with a lower-case y, not under the property name BYear.
        /// </summary>
        [JsonProperty("Byear")]
        public int BYear { get; set; }
        [JsonProperty("Address1")]
        public string Address1 { get; set; }
        [JsonProperty("Address2")]
        public string Address2 { get; set; }
        [JsonProperty("Town")]
        public string Town { get; set; }
        [JsonProperty("HomeSalonId")]
        public string HomeSalonId { get; set; }
        /// <summary>
        /// The bool flags in this class default to false when their keys are missing from the JSON.
        /// </summary>
        [JsonProperty("IsDepositRequired")]
        public bool IsDepositRequired { get; set; }
        [JsonProperty("Missingdetails")]
        public string Missingdetails { get; set; }
        [JsonProperty("IsStripeCustomer")]
        public bool IsStripeCustomer { get; set; }
        [JsonProperty("County")]
        public string County { get; set; }
        [JsonProperty("Postcode")]
        public string Postcode { get; set; }
        [JsonProperty("Reminderoptout")]
        public bool Reminderoptout { get; set; }
        [JsonProperty("SmsOptout")]
        public bool SmsOptout { get; set; }
        [JsonProperty("EmailOptout")]
        public bool EmailOptout { get; set; }
        [JsonProperty("Isnew")]
        public bool Isnew { get; set; }
        [JsonProperty("FutureBookings")]
        public int FutureBookings { get; set; }
        [JsonProperty("HasBookings")]
        public bool HasBookings { get; set; }
    }
    public class RENSANORUserDetailsResponseData : SIQAPIModelBase
    {
        [JsonProperty("Data")]
        public RENSANORUserDetailsData Data { get; set; }
        [JsonProperty("Message")]
        public string Message { get; set; }
        [JsonProperty("Status")]
        public string Status { get; set; }
    }
    public class RENSANORUpdateUserDetails
    {
        /// <summary>
        /// A single client object despite the plural name; with no JsonProperty attributes here,
        /// the JSON keys are the property names Clients and ClientID.
        /// </summary>
        public RENSANORUserDetailsClient Clients { get; set; }
        public string ClientID { get; set; }
    }
    public class RENSANORUpdateUserDetailsResponse: SIQAPIModelBase
    {
        [JsonProperty("Data")]
        public RENSANORUserDetailsData Data { get; set; }
        [JsonProperty("Message")]
        public string Message { get; set; }
        [JsonProperty("Status")]
        public string Status { get; set; }
    }

    public class RENSANORUpdateImageResponse: SIQAPIModelBase
    {
        /// <summary>
        /// Typed object, so Json.NET fills it with whatever the JSON holds: a JObject for an
        /// object, a JArray for an array, or a primitive such as a string.
        /// </summary>
        [JsonProperty("Data")]
        public object Data { get; set; }
        [JsonProperty("Message")]
        public string Message { get; set; }
        [JsonProperty("Status")]
        public string Status { get; set; }
    }
}
