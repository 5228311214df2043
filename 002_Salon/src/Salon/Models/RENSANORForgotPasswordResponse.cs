/*
 * Json.NET shape of the forgot-password reply: status, message and a numeric type at the top
 * level, with a nested Data object. Two Message fields exist, one on each level.
 */
using System;
using Newtonsoft.Json;

namespace Salon.Models
{
    public class RENSANORForgotPasswordResponse : SIQAPIModelBase
    {
        [JsonProperty("Data")]
        public RENSANORForgotPasswordResponseData Data { get; set; }

        [JsonProperty("Message")]
        public string Message { get; set; }

        [JsonProperty("Status")]
        public string Status { get; set; }

        [JsonProperty("Type")]
        public int Type { get; set; }
    }

    public class RENSANORForgotPasswordResponseData
    {
        [JsonProperty("Message")]
        public string Message { get; set; }
    }
}
