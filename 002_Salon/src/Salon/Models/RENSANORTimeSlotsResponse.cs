/*
 * Holds two separate wire formats. The first group, RENSANORAddressComponent through
 * RENSANORAddress, models an address lookup reply with snake_case keys: a results list, each
 * result with address parts, a formatted address and geometry. The second group models the
 * time-slot search. RENSANORTimeSlotsRequest wraps SelectedOptions.items and a client ID.
 * RENSANORTimeSlotsResponse nests Data.Data, a list of option groups whose booking options embed
 * full service and team-member records.
 */
using System;
using System.Collections.Generic;

namespace Salon.Models
{
    public class RENSANORAddressComponent
    {
        /// <summary>
        /// Property names are snake_case so they match the JSON keys directly, since no attributes
        /// rename them.
        /// </summary>
        public string long_name { get; set; }
        public string short_name { get; set; }
        public List<string> types { get; set; }
    }

    public class RENSANORLocation
    {
        public double lat { get; set; }
        public double lng { get; set; }
    }

    /// <summary>
    /// RENSANORNortheast and RENSANORSouthwest have the same fields but are separate types, so a
    /// value of one cannot be assigned to the other.
    /// </summary>
    public class RENSANORNortheast
    {
        public double lat { get; set; }
        public double lng { get; set; }
    }

    public class RENSANORSouthwest
    {
        public double lat { get; set; }
        public double lng { get; set; }
    }

    /// <summary>
    /// A box given by its two corners, each a lat/lng pair.
    /// </summary>
    public class Viewport
    {
        public RENSANORNortheast northeast { get; set; }
        public RENSANORSouthwest southwest { get; set; }
    }

    public class RENSANORGeometry
    {
        public RENSANORLocation location { get; set; }
        public string location_type { get; set; }
        public Viewport viewport { get; set; }
    }

    public class RENSANORResult
    {
        public List<RENSANORAddressComponent> address_components { get; set; }
        public string formatted_address { get; set; }
        public RENSANORGeometry geometry { get; set; }
        public string place_id { get; set; }
        public List<string> types { get; set; }
    }

    /// <summary>
    /// Mixes the lookup's own keys with Town, County and Message. Those three have no attribute and
    /// bind to keys of their own names. A missing results key leaves the list null.
    /// </summary>
    public class RENSANORAddress : SIQAPIModelBase
    {
        public List<RENSANORResult> results { get; set; }
        /// <summary>
        /// Pins the lower-case JSON key status to Status; error_message is pinned to ErrorMessage
        /// the same way below.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("status")]
        public string Status { get; set; }
        [Newtonsoft.Json.JsonProperty("error_message")]
        public string ErrorMessage { get; set; }
        public string Town { get; set; }
        public string County { get; set; }
        public string Message { get; set; }
    }

    /// <summary>
    /// One search item. SelectedDate and StartDateTime are both strings, so their format is
    /// whatever the caller writes. RoomID is object and is serialized as whatever value is
    /// assigned, null by default.
    /// </summary>
    public class RENSANORSelectedOptionsItem
    {
        public string SalonID { get; set; }
        public string ServiceID { get; set; }
        public string TeamMemberID { get; set; }
        public string SelectedDate { get; set; }
        public string StartDateTime { get; set; }
        public object RoomID { get; set; }
    }

    /// <summary>
    /// The lower-case items becomes the JSON key items, so serializing a RENSANORTimeSlotsRequest
    /// gives {"SelectedOptions":{"items":[...],"ClientID":...}}.
    /// </summary>
    public class RENSANORSelectedOptions
    {
        public List<RENSANORSelectedOptionsItem> items { get; set; }
        public string ClientID { get; set; }
    }

    public class RENSANORTimeSlotsRequest
    {
        public RENSANORSelectedOptions SelectedOptions { get; set; }
    }

    /// <summary>
    /// A full service record nested in each booking option. Numeric and bool fields default to 0 or
    /// false when the key is absent, and the object-typed lists hold whatever Json.NET builds for
    /// them.
    /// </summary>
    public class RENSANORTimeSlotsResponseServiceInfo
    {
        public string ServiceId { get; set; }
        public string ServiceCategoryId { get; set; }
        public string ServiceSubCategoryId { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Prices are doubles while DefaultDeposit and DefaultDeduction are ints, so the two kinds
        /// of amount are not stored the same way.
        /// </summary>
        public double DefaultPrice { get; set; }
        public int DefaultDeposit { get; set; }
        public bool IsExcludedFromPoints { get; set; }
        public int PointsPerItem { get; set; }
        public double SessionPrice { get; set; }
        public int DefaultDuration { get; set; }
        public int ProcessingTime { get; set; }
        public bool BookOnline { get; set; }
        public bool Favourite { get; set; }
        public string UpgradeServiceId { get; set; }
        public int CommissionBonusAmount { get; set; }
        public int OnlineDepositType { get; set; }
        public double OnlineDepositValue { get; set; }
        public bool IsNotBookableOnlineByItself { get; set; }
        public string OnlineAlert { get; set; }
        public bool Active { get; set; }
        public string ActiveDescription { get; set; }
        public bool SkinTestRequired { get; set; }
        public string CategoryDescription { get; set; }
        public string AppointmentColour { get; set; }
        public string SubCategoryDescription { get; set; }
        public int TaxCodeId { get; set; }
        public double TaxCodeRate { get; set; }
        public string CreatedDate { get; set; }
        public string LastUpdatedDate { get; set; }
        public string PublicProfile { get; set; }
        public string PrivateProfile { get; set; }
        public bool GotPrivateProfile { get; set; }
        public bool GotPublicProfile { get; set; }
        public bool GotAnyProfile { get; set; }
        public string TenantId { get; set; }
        public int DefaultDeduction { get; set; }
        public int CommissionTypeCodeId { get; set; }
        public object SalonServiceList { get; set; }
        public object ServiceSalonRoomList { get; set; }
        public string ServiceImage { get; set; }
        public string ServiceDescription { get; set; }
        public bool IsBusy { get; set; }
        public bool IsSelfBusy { get; set; }
    }

    /// <summary>
    /// A full team-member record nested in each booking option; several fields are typed object or
    /// List&lt;object&gt;, so their contents stay untyped.
    /// </summary>
    public class RENSANORTimeSlotsResponseTeamMemberInfo
    {
        public string TeamMemberId { get; set; }
        public string TenantId { get; set; }
        public string HomeSalon { get; set; }
        public string HomeSalonId { get; set; }
        public string FirstName { get; set; }
        public string Surname { get; set; }
        public string Fullname { get; set; }
        public string Nickname { get; set; }
        public double HolidayEntitlement { get; set; }
        public int Status { get; set; }
        public string StatusText { get; set; }
        public string PublicProfile { get; set; }
        public string PrivateProfile { get; set; }
        public int AppointmentBookOrder { get; set; }
        public bool BookOnline { get; set; }
        public bool PaidHourly { get; set; }
        public string ImageFilename { get; set; }
        public string PhoneNumber { get; set; }
        public string ImageURL { get; set; }
        public bool GotPrivateProfile { get; set; }
        public bool GotPublicProfile { get; set; }
        public bool GotAnyProfile { get; set; }
        public bool IsPushSMS { get; set; }
        public bool IsPushEmail { get; set; }
        public bool IsNoBookingReminders { get; set; }
        public bool IsGasOptOut { get; set; }
        public int SlotSize { get; set; }
        public int BlockSize { get; set; }
        public bool IsSelfEmployed { get; set; }
        public int WahandaId { get; set; }
        public string EmailAddress { get; set; }
        public bool IsValidEmailAddress { get; set; }
        public object UserId { get; set; }
        public int Gender { get; set; }
        public object EmploymentStartDate { get; set; }
        public object EmploymentEndDate { get; set; }
        public object AppointmentBookId { get; set; }
        public string DefaultSalonId { get; set; }
        public object TeamMemberCategoryId { get; set; }
        public List<object> TeamMemberPrices { get; set; }
        public object TeamMemberCommissionList { get; set; }
        public bool ExcludeFromUtilisation { get; set; }
        public bool IsBusy { get; set; }
        public bool IsSelfBusy { get; set; }
    }

    /// <summary>
    /// One bookable slot. StartDate and FinishDate arrive both as DateTime and as separate strings.
    /// Price is a double here, unlike the string prices in RENSANORDateBookingOption.
    /// </summary>
    public class RENSANORTimeSlotsResponseBookingoption
    {
        public string BookingOptionId { get; set; }
        public RENSANORTimeSlotsResponseServiceInfo ServiceInfo { get; set; }
        public RENSANORTimeSlotsResponseTeamMemberInfo TeamMemberInfo { get; set; }
        public DateTime StartDate { get; set; }
        public string StartDateString { get; set; }
        public DateTime FinishDate { get; set; }
        public string FinishDateString { get; set; }
        public int ProcessingTime { get; set; }
        public double Price { get; set; }
        public bool IsRequest { get; set; }
        public object SalonRoomId { get; set; }
        public object ParentBookingOptionId { get; set; }
        public int TeamMemberduration { get; set; }
    }
    /// <summary>
    /// One option group: Optiondate and OptionFinishdate are strings, and Bookingoptions lists the
    /// slots that make up option OptionNumber.
    /// </summary>
    public class RENSANORTimeSlotsResponseDatum
    {
        public int OptionNumber { get; set; }
        public string Optiondate { get; set; }
        public string OptionFinishdate { get; set; }
        public List<RENSANORTimeSlotsResponseBookingoption> Bookingoptions { get; set; }
        public string OptiondateLocal { get; set; }
        public string ImageParentURL { get; set; }
    }
    /// <summary>
    /// The inner envelope: only Data holds option groups, and the other members are typed object or
    /// int and carry no slot data.
    /// </summary>
    public class RENSANORTimeSlotsResponseData
    {
        public object ContentEncoding { get; set; }
        public object ContentType { get; set; }
        public List<RENSANORTimeSlotsResponseDatum> Data { get; set; }
        public int JsonRequestBehavior { get; set; }
        public object MaxJsonLength { get; set; }
        public object RecursionLimit { get; set; }
    }

    /// <summary>
    /// The outer envelope repeats the inner one's metadata members. To reach a slot, walk
    /// Data.Data[i].Bookingoptions[j]; for example, the team member of the second group's first
    /// slot is response.Data.Data[1].Bookingoptions[0].TeamMemberInfo. Any null level along that
    /// path, such as a missing Data key, stops the walk.
    /// </summary>
    public class RENSANORTimeSlotsResponse : SIQAPIModelBase
    {
        public object ContentEncoding { get; set; }
        public object ContentType { get; set; }
        public RENSANORTimeSlotsResponseData Data { get; set; }
        public int JsonRequestBehavior { get; set; }
        public object MaxJsonLength { get; set; }
        public object RecursionLimit { get; set; }
        public string Message { get; set; }
        public string Status { get; set; }

    }
}
