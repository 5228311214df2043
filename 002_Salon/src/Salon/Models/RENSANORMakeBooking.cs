/*
 * Builds the make-booking request body. SelectedOptions wraps the client ID and lists of booking
 * options, each naming a salon, service, team member, start time and room. The response carries a
 * Result string plus Status, Message and Type.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Salon.Models
{
    public class RENSANORMakeBookingOption
    {
        public string SalonID { get; set; }
        public string ServiceID { get; set; }
        public string TeamMemberID { get; set; }
        public string StartDateTime { get; set; }
        public object RoomID { get; set; }
    }

    public class  RENSANORMakeBookingSelectedOptions
    {
        /// <summary>
        /// Serialized as lower-case items, while Options keeps its own name, so both lists can
        /// appear in the body side by side.
        /// </summary>
        [JsonProperty("items")]
        public List<RENSANORMakeBookingOption> Items { get; set; }
        public List<RENSANORMakeBookingOption> Options { get; set; }
        public string ClientID { get; set; }
    }

    public class RENSANORMakeBookingRequest
    {
        public RENSANORMakeBookingSelectedOptions SelectedOptions { get; set; }
    }

    public class RENSANORMakeBookingResponse : SIQAPIModelBase
    {
        public RENSANORMakeBookingResponseData Data { get; set; }
        public string Status { get; set; }
        public string Message { get; set; }
        public int Type { get; set; }
    }

    public class RENSANORMakeBookingResponseData
    {
        public string Result { get; set; }
    }
}
