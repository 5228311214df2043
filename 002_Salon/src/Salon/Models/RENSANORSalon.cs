/*
 * Models salons as the API returns them. Both list responses wrap RENSANORSalons, whose Salons
 * list holds full salon records with address, contact, booking settings, coordinates, team members
 * and day lists. The salon and team-member types also carry Xamarin.Forms.Color values, and the
 * salon holds option and week lists alongside its wire fields.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;

namespace Salon.Models
{
    public class RENSANORSalon
    {
        public string SalonID { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// SalonSequence, SlotSize, BlockSize and the notice period are ints, so absent keys leave
        /// 0.
        /// </summary>
        public int SalonSequence { get; set; }
        public string ImageLink { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string Address4 { get; set; }
        public string PostCode { get; set; }
        public string PhoneNumber { get; set; }
        public string EmailAddress { get; set; }
        public int SlotSize { get; set; }
        public int BlockSize { get; set; }
        public string OnlineBookingTermsLink { get; set; }
        public int CancelOnlineBookingsNoticePeriod { get; set; }
        public string OnlineBookingsBookingScreenMessage { get; set; }
        /// <summary>
        /// Coordinates are doubles, so a salon without them reads as 0,0 rather than null.
        /// </summary>
        public double GeocodeLatitude { get; set; }
        public double GeocodeLongitude { get; set; }
        public bool AnonymousMode { get; set; }
        public int OnlineGCSaleType { get; set; }
        public string SalonOpeningTime { get; set; }
        public int SkinTestDays { get; set; }
        public string ShareMessage { get; set; }
        public string FacebookPage { get; set; }
        public string BookingButtonText { get; set; }
        /// <summary>
        /// The attribute pins the JSON key SpecialdayMessage, with a lower-case d, to this
        /// property.
        /// </summary>
        [JsonProperty("SpecialdayMessage")]
        public string SpecialDayMessage { get; set; }
        public string AboutUs { get; set; }
        public string StripeID { get; set; }
        public List<RENSANORSalonTeamMember> Team { get; set; }
        /// <summary>
        /// ClosedDays and SpecialDays are read from the keys closeddays and Specialdays as plain
        /// strings; any date format inside them is left to the reader to parse.
        /// </summary>
        [JsonProperty("closeddays")]
        public List<string> ClosedDays { get; set; }
        [JsonProperty("Specialdays")]
        public List<string> SpecialDays { get; set; }
        public List<RENSANORSalonOption> Options { get; set; }
        public List<RENSANORSalonWeek> WeekOptions { get; set; }
    }

    /// <summary>
    /// Same members as RENSANORSalonList, down to the RENSANORSalons payload, so both deserialize
    /// the same JSON alike.
    /// </summary>
    public class RENSANORSalonContactList : SIQAPIModelBase
    {
        public RENSANORSalons Data { get; set; }
        public string Message { get; set; }
        public string Status { get; set; }
        public int Type { get; set; }
    }

    public class RENSANORSalonOption
    {
        public string Icon { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Xamarin.Forms.Color is a struct from the UI toolkit, which ties this option type to
        /// Xamarin.Forms.
        /// </summary>
        public Xamarin.Forms.Color Color { get; set; }
        public Xamarin.Forms.Color TintColor { get; set; }
    }

    public class RENSANORSalonWeek
    {
        public string Day { get; set; }
        public string TimeSlot { get; set; }

    }
    public class RENSANORSalons
    {
        public List<RENSANORSalon> Salons { get; set; }
    }

    public class RENSANORSalonList : SIQAPIModelBase
    {
        public RENSANORSalons Data { get; set; }
        public string Message { get; set; }
        public string Status { get; set; }
        public int Type { get; set; }
    }

    public class RENSANORSalonTeamMember
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string NickName { get; set; }
        public string PublicNotes { get; set; }
        public string Imageurl { get; set; }
        public string Duration { get; set; }
        public string Price { get; set; }
        public string BackImage { get; set; }
        /// <summary>
        /// NameColor and NameColorString are independent properties; setting one does not change
        /// the other.
        /// </summary>
        public Xamarin.Forms.Color NameColor { get; set; }
        public string NameColorString { get; set; }
        public string TeamMemberID { get; set; }
        public bool IsGGFavourite { get; set; }
        public bool IsGGAvailable { get; set; }
        public bool IsGGDayOff { get; set; }
        

    }
}
