/*
 * Plain data classes for a salon booking app. Some are screen models that hold captions,
 * entry-field holders, chosen options and lists for a page. The others are request and response
 * payloads that Json.NET turns to and from JSON. No class has behaviour: callers fill the
 * properties and read them back. Most responses derive from SIQAPIModelBase and share a Message,
 * Status and Type trio, usually with a Data member beside it. JsonProperty attributes set the wire
 * name wherever it differs from the C# name, so the attribute string, not the property name,
 * decides which JSON key is read or written.
 */
using System;
using System.Collections.Generic;
using Salon.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Salon.Models
{
    /// <summary>
    /// Screen model for editing a client's details. RENSANORTextField members hold the editable
    /// entries, string members hold captions and display values, and the bool and int members hold
    /// the user's choices. No member has a JsonProperty attribute.
    /// </summary>
    public class RENSANORChangeDetails
    {
        public RENSANORTextField UserName { get; set; }
        public RENSANORTextField FirstName { get; set; }
        public RENSANORTextField LastName { get; set; }
        public RENSANORTextField Password { get; set; }
        public RENSANORTextField NewPassword { get; set; }
        public RENSANORTextField Mobile { get; set; }
        public RENSANORTextField HomePhone { get; set; }
        public RENSANORTextField WorkPhone { get; set; }
        public RENSANORTextField Address1 { get; set; }
        public RENSANORTextField Address2 { get; set; }
        public RENSANORTextField Town { get; set; }
        public RENSANORTextField County { get; set; }
        public RENSANORTextField PostCode { get; set; }
        /// <summary>
        /// DateOfBirth is an entry-field holder, while DOB below keeps the same date as a DateTime.
        /// Because DateTime is a value type, DOB reads DateTime.MinValue until it is set and is
        /// never null.
        /// </summary>
        public RENSANORTextField DateOfBirth { get; set; }
        public DateTime DOB { get; set; }
        public string PointsBalance { get; set; }
        public string Submit {get; set;}
        public string ChangePassword { get; set; }

        public string AccountBalance { get; set; }
        public string HomePhoneLabel { get; set; }
        public string WorkPhoneLabel { get; set; }
        public string Address1Label { get; set; }
        public string Address2Label { get; set; }
        public string TownLabel { get; set; }
        public string CountyLabel { get; set; }
        public string PostCodeLabel { get; set; }
        public string GetAddress { get; set; }

        public string DateOfBirthLabel { get; set; }

        /// <summary>
        /// Gender, Male and Female are captions only. The selection itself is kept as a number in
        /// GenderValue, which reads 0 until it is assigned.
        /// </summary>
        public string Gender { get; set; }
        public string Male { get; set; }
        public string Female { get; set; }
        public string DontText { get; set; }
        public string LabelEmail { get; set; }
        public string LabelSMS { get; set; }

        public string LabelByRegistering { get; set; }

        public string AccountBalanceValue { get; set; }

        public string SuccessLabel { get; set; }

        /// <summary>
        /// The bools here and below start as false. A freshly built model therefore reads as not
        /// opted out, with neither email nor SMS chosen.
        /// </summary>
        public bool Reminderoptout { get; set; }

        public int GenderValue { get; set; }
        public bool IsEmail { get; set; }
        public bool IsSMS { get; set; }

        public string ClientID { get; set; }
    }

    /// <summary>
    /// Settings payload for the whole app. Almost every member maps to a key with the "BA_" prefix,
    /// so renaming a C# property does not change what Json.NET reads, but editing an attribute
    /// string does. Colours, images and links stay as the raw strings received; this class converts
    /// nothing. A key absent from the JSON leaves its string null and its bool false.
    /// </summary>
    public class RENSANORAppSettings
    {

        [Newtonsoft.Json.JsonProperty("BA_FacebookLink")]
        public string FacebookLink { get; set; }
        [Newtonsoft.Json.JsonProperty("BA_TwitterLink")]
        public string TwitterLink { get; set; }
        /// <summary>
        /// PrintestLink is filled from the BA_PinterestLink key. The attribute string is the only
        /// thing that links the two.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("BA_PinterestLink")]
        public string PrintestLink { get; set; }
        [Newtonsoft.Json.JsonProperty("BA_InstagramLink")]
        public string InstaLink { get; set; }
        [Newtonsoft.Json.JsonProperty("BA_ShowCategory")]
        public bool ShowCategories { get; set; }
        [Newtonsoft.Json.JsonProperty("BA_AppName")]
        public string AppName { get; set; }
        [Newtonsoft.Json.JsonProperty("BA_Appversion")]
        public string Appversion { get; set; }
        [Newtonsoft.Json.JsonProperty("BA_HeaderLineColor")]
        public string HeaderLineColor { get; set; }
        [Newtonsoft.Json.JsonProperty("BA_PrimaryAppColor")]
        public string PrimaryAppColor { get; set; }
        [Newtonsoft.Json.JsonProperty("BA_HighlightTextColor")]
        public string HighlightTextColor { get; set; }
        [Newtonsoft.Json.JsonProperty("BA_HighlightTextColorReverse")]
        public string HighlightTextColorReverse { get; set; }
        [Newtonsoft.Json.JsonProperty("BA_SubmitButton")]
        public string SubmitButton { get; set; }

        [Newtonsoft.Json.JsonProperty("BA_LinkColour")]
        public string LinkColour { get; set; }

        [Newtonsoft.Json.JsonProperty("BA_SecondaryAppColor")]
        public string SecondaryAppColor { get; set; }
        [Newtonsoft.Json.JsonProperty("BA_ButtonNoColor")]
        public string ButtonNoColor { get; set; }
        [Newtonsoft.Json.JsonProperty("BA_TextColor")]
        public string TextColor { get; set; }
        [Newtonsoft.Json.JsonProperty("BA_LightTextColor")]
        public string LightTextColor { get; set; }
        [Newtonsoft.Json.JsonProperty("BA_BasketItemsTextColor")]
        public string BasketItemsTextColor { get; set; }
        [Newtonsoft.Json.JsonProperty("BA_ContactOpeningHoursColor")]
        public string ContactOpeningHoursColor { get; set; }
        [Newtonsoft.Json.JsonProperty("BA_ContactOpeningDirectionsColor")]
        public string ContactOpeningDirectionsColor { get; set; }
        [Newtonsoft.Json.JsonProperty("BA_ContactOpeningCallColor")]
        public string ContactOpeningCallColor { get; set; }
        [Newtonsoft.Json.JsonProperty("BA_ContactOpeningShareColor")]
        public string ContactOpeningShareColor { get; set; }
        [Newtonsoft.Json.JsonProperty("BA_BadgeBackgroundColor")]
        public string BadgeBackgroundColor { get; set; }
        [Newtonsoft.Json.JsonProperty("BA_ContactTeamMember1Color")]
        public string ContactTeamMember1Color { get; set; }
        [Newtonsoft.Json.JsonProperty("BA_ContactTeamMember2Color")]
        public string ContactTeamMember2Color { get; set; }
        [Newtonsoft.Json.JsonProperty("BA_ContactTeamMember3Color")]
        public string ContactTeamMember3Color { get; set; }
        [Newtonsoft.Json.JsonProperty("BA_BackgroundColour")]
        public string BackgroundColour { get; set; }
        [Newtonsoft.Json.JsonProperty("BA_LogoImage")]
        public string LogoImage { get; set; }
        [Newtonsoft.Json.JsonProperty("BA_BackgroundImage")]
        public string BackgroundImage { get; set; }
        [Newtonsoft.Json.JsonProperty("BA_FacebookAppId")]
        public string FacebookAppId { get; set; }
        [Newtonsoft.Json.JsonProperty("BA_FacebookAppSecret")]
        public string FacebookAppSecret { get; set; }
        [Newtonsoft.Json.JsonProperty("BA_GoogleMapsAPIKey")]
        public string GoogleMapsAPIKey { get; set; }
        /// <summary>
        /// Currency uses the unprefixed lowercase key "currency", unlike its neighbours.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("currency")]
        public string Currency { get; set; }

        /// <summary>
        /// The members from OnlineGCSaleType to IsPointsEnabled have no attribute. Json.NET matches
        /// them by property name, and when reading it falls back to a case-insensitive match.
        /// Renaming any of them changes its wire name.
        /// </summary>
        public string OnlineGCSaleType { get; set; }

        public string GCSalonID { get; set; }

        public bool EnablePostcodeLookup { get; set; }
        public string StripePublishableKey { get; set; }
        public string StripeAccount { get; set; }

        public string RefreshedOn { get; set; }
        public bool IsPointsEnabled { get; set; }


        /// <summary>
        /// These per-platform version keys sit beside the general BA_Appversion key above. All
        /// three are plain strings, with no version parsing in this class.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("BA_IOSAppversion")]
        public string IOSAppversion { get; set; }
        [Newtonsoft.Json.JsonProperty("BA_AndroidAppversion")]
        public string AndroidAppversion { get; set; }
        [Newtonsoft.Json.JsonProperty("BA_TermsLink")]
        public string TermsLink { get; set; }
        [Newtonsoft.Json.JsonProperty("BA_PrivacyLink")]
        public string PrivacyLink { get; set; }

        /// <summary>
        /// The key "BA_placeholderColor" has a lowercase letter after the prefix. Json.NET writes
        /// the attribute string exactly as given, so output keeps that casing.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("BA_placeholderColor")]
        public string PlaceholderColor { get; set; }

        [Newtonsoft.Json.JsonProperty("BA_HeaderColor")]
        public string HeaderColor { get; set; }

        [Newtonsoft.Json.JsonProperty("BA_FooterColor")]
        public string FooterColor { get; set; }

        [Newtonsoft.Json.JsonProperty("BA_BadgeTextColor")]
        public string BadgeTextColor { get; set; }


        [Newtonsoft.Json.JsonProperty("BA_BackInHeaderColor")]
        public string BackInHeaderColor { get; set; }
        [Newtonsoft.Json.JsonProperty("BA_TimeSlotsLeftRightArrowColor")]
        public string TimeSlotsLeftRightArrowColor { get; set; }
        [Newtonsoft.Json.JsonProperty("BA_MeInBottomMenuColor")]
        public string MeInBottomMenuColor { get; set; }

        [Newtonsoft.Json.JsonProperty("BA_BookInBottomMenuColor")]
        public string BookInBottomMenuColor { get; set; }

        [Newtonsoft.Json.JsonProperty("BA_GiftCardInBottomMenuColor")]
        public string GiftCardInBottomMenuColor { get; set; }

        [Newtonsoft.Json.JsonProperty("BA_ContactInBottomMenuColor")]
        public string ContactInBottomMenuColor { get; set; }

        [Newtonsoft.Json.JsonProperty("BA_ContactLeftRightArrowColor")]
        public string ContactLeftRightArrowColor { get; set; }

        [Newtonsoft.Json.JsonProperty("BA_ContactDetailsIconColor")]
        public string ContactDetailsIconColor { get; set; }

        [Newtonsoft.Json.JsonProperty("BA_ContactDirectionsIconColor")]
        public string ContactDirectionsIconColor { get; set; }

        [Newtonsoft.Json.JsonProperty("BA_ContactCallIconColor")]
        public string ContactCallIconColor { get; set; }

        [Newtonsoft.Json.JsonProperty("BA_ContactShareIconColor")]
        public string ContactShareIconColor { get; set; }

        [Newtonsoft.Json.JsonProperty("BA_StarColor")]
        public string StarColor { get; set; }

        [Newtonsoft.Json.JsonProperty("BA_SelectedInBottomTabColor")]
        public string SelectedInBottomTabColor { get; set; }

        [Newtonsoft.Json.JsonProperty("BA_WebsiteLink")]
        public string WebsiteLink { get; set; }

        [Newtonsoft.Json.JsonProperty("BA_ContactSendEmailTextColor")]
        public string ContactSendEmailTextColor { get; set; }

        [Newtonsoft.Json.JsonProperty("BA_ContactMakeBookingBackgroundColor")]
        public string ContactMakeBookingBackgroundColor { get; set; }

        [Newtonsoft.Json.JsonProperty("BA_ChangeDetailsProfileBGColor")]
        public string ChangeDetailsProfileBGColor { get; set; }

        /// <summary>
        /// ContactCardBgColor is filled from the BA_ContactCloseImageTintColor key. Code that reads
        /// this property gets whatever the server sends under that key.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("BA_ContactCloseImageTintColor")]
        public string ContactCardBgColor { get; set; }

        [Newtonsoft.Json.JsonProperty("BA_ContactWebsiteImageTintColor")]
        public string ContactWebsiteImageTintColor { get; set; }

        [Newtonsoft.Json.JsonProperty("BA_ContactMakeBookingTintColor")]
        public string ContactMakeBookingTintColor { get; set; }

        [Newtonsoft.Json.JsonProperty("BA_CheckBoxTintColor")]
        public string CheckBoxTintColor { get; set; }

        [Newtonsoft.Json.JsonProperty("BA_RadioBoxTintColor")]
        public string RadioBoxTintColor { get; set; }

        [Newtonsoft.Json.JsonProperty("BA_GCDenomination1Color")]
        public string GCDenomination1Color { get; set; }

        [Newtonsoft.Json.JsonProperty("BA_GCDenomination2Color")]
        public string GCDenomination2Color { get; set; }

        [Newtonsoft.Json.JsonProperty("BA_GCDenomination3Color")]
        public string GCDenomination3Color { get; set; }

        [Newtonsoft.Json.JsonProperty("BA_LoginScreenDividerLineTintColor")]
        public string LoginScreenDividerLineTintColor { get; set; }

        [Newtonsoft.Json.JsonProperty("BA_GCSettingCloseTintColor")]
        public string GCSettingCloseTintColor { get; set; }

        [Newtonsoft.Json.JsonProperty("BA_GCMailTintColor")]
        public string GCMailTintColor { get; set; }

        [Newtonsoft.Json.JsonProperty("BA_GCBarcodeTintColor")]
        public string GCBarcodeTintColor { get; set; }

        [Newtonsoft.Json.JsonProperty("BA_GCListLeftTopBGColor")]
        public string GCListLeftTopBGColor { get; set; }

        [Newtonsoft.Json.JsonProperty("BA_GCListLeftBottomBGColor")]
        public string GCListLeftBottomBGColor { get; set; }

        [Newtonsoft.Json.JsonProperty("BA_ButtonColor")]
        public string ButtonColor { get; set; }

        [Newtonsoft.Json.JsonProperty("BA_LoyaltyBottomMenuColor")]
        public string LoyaltyBottomMenuColor { get; set; }

        [Newtonsoft.Json.JsonProperty("BA_LoyaltyTitleTextColor")]
        public string LoyaltyTitleTextColor { get; set; }

        /// <summary>
        /// The two loyalty background properties read the shortened keys BA_LoyaltyBGColor and
        /// BA_LoyaltyTitleBGcolor. The property names are spelled out in full and do not match the
        /// keys.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("BA_LoyaltyBGColor")]
        public string LoyaltyBackgroundColor { get; set; }

        [Newtonsoft.Json.JsonProperty("BA_LoyaltyTitleBGcolor")]
        public string LoyaltyTitleBackgroundColor { get; set; }

        [Newtonsoft.Json.JsonProperty("BA_LoyaltyEmptyStampColor")]
        public string LoyaltyEmptyStampColor { get; set; }

        /// <summary>
        /// LoyaltyStampTintColor is matched through the key string exactly as written in the
        /// attribute. The property name plays no part in finding the value.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("BA_LoyaltyStampTineColor")]
        public string LoyaltyStampTintColor { get; set; }
    }

    /// <summary>
    /// Envelope for the settings call. The JSON object under "Data" becomes a RENSANORAppSettings,
    /// and Message, Status (a string) and Type (an int) sit beside it. If "Data" is absent,
    /// AppSettings stays null, so readers must check it before use.
    /// </summary>
    public class RENSANORBaseAppSettings : SIQAPIModelBase
    {
        [Newtonsoft.Json.JsonProperty("Data")]
        public RENSANORAppSettings AppSettings { get; set; }

        [Newtonsoft.Json.JsonProperty("Message")]
        public string Message { get; set; }
        [Newtonsoft.Json.JsonProperty("Status")]
        public string Status { get; set; }
        [Newtonsoft.Json.JsonProperty("Type")]
        public int Type { get; set; }
    }

    /// <summary>
    /// Request body for fetching settings, holding a single TokenID field under its own name.
    /// </summary>
    public class RENSANORAppSettingsRequest
    {
        public string TokenID { get; set; }
    }

    /// <summary>
    /// Wraps the login data under an outer key named "Register", taken from the member name. The
    /// JSON body therefore has one outer object with every login field nested inside it.
    /// </summary>
    public class RENSANORLogmeInRequest
    {
        public RENSANORLogmeInRequestData Register { get; set; }
    }
    /// <summary>
    /// Carries both the email and password pair and the Fid, Faccesstoken and FBemail fields in one
    /// shape. Whatever the caller leaves unset goes out as null, and the opt-out bools go out as
    /// false.
    /// </summary>
    public class RENSANORLogmeInRequestData
    {
        public string Email { get; set; }
        public string Password { get; set; }
        public string Fid { get; set; }
        public string Faccesstoken { get; set; }
        /// <summary>
        /// The attributes send Firstname and Lastname as "FirstName" and "LastName". Code and JSON
        /// differ in casing only.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("FirstName")]
        public string Firstname { get; set; }
        [Newtonsoft.Json.JsonProperty("LastName")]
        public string Lastname { get; set; }
        public string FBemail { get; set; }
        public bool EmailOptout { get; set; }
        public bool SmsOptout { get; set; }
        public string Mobile { get; set; }
        /// <summary>
        /// Device details are nested under the camel-case key "platformDetails". The class below
        /// maps each of its members to a camel-case key as well.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("platformDetails")]
        public RENSANORLogmeInRequestPlatform PlatformDetails { get; set; }

    }

    /// <summary>
    /// Device description sent with login. All ten members are strings with lowercase or camel-case
    /// wire names, so numeric details such as versions travel as text.
    /// </summary>
    public class RENSANORLogmeInRequestPlatform
    {
        [Newtonsoft.Json.JsonProperty("os")]
        public string OS { get; set; }
        [Newtonsoft.Json.JsonProperty("osVersion")]
        public string OSVersion { get; set; }
        [Newtonsoft.Json.JsonProperty("sdkVersion")]
        public string SDKVersion { get; set; }
        [Newtonsoft.Json.JsonProperty("uuid")]
        public string UUID { get; set; }
        [Newtonsoft.Json.JsonProperty("model")]
        public string Model { get; set; }
        [Newtonsoft.Json.JsonProperty("manufacturer")]
        public string Manufacturer { get; set; }
        [Newtonsoft.Json.JsonProperty("deviceType")]
        public string DeviceType { get; set; }
        [Newtonsoft.Json.JsonProperty("language")]
        public string Language { get; set; }
        [Newtonsoft.Json.JsonProperty("region")]
        public string Region { get; set; }
        [Newtonsoft.Json.JsonProperty("deviceName")]
        public string DeviceName { get; set; }

    }

    /// <summary>
    /// Envelope for the login reply. It has the same shape as the settings envelope, with the login
    /// result under "Data".
    /// </summary>
    public class RENSANORLogmeInResponse : SIQAPIModelBase
    {
        [Newtonsoft.Json.JsonProperty("Data")]
        public RENSANORLogmeInResponseData Data { get; set; }
        [Newtonsoft.Json.JsonProperty("Message")]
        public string Message { get; set; }
        [Newtonsoft.Json.JsonProperty("Status")]
        public string Status { get; set; }
        [Newtonsoft.Json.JsonProperty("Type")]
        public int Type { get; set; }
    }

    /// <summary>
    /// UserId is read from the key "userid", and MissingDetails from the boolean "Missingdetails".
    /// If the flag is absent it reads false. EmailAddress and MobilePhoneNumber have no attribute
    /// and match by name.
    /// </summary>
    public class RENSANORLogmeInResponseData
    {


        [Newtonsoft.Json.JsonProperty("Message")]
        public string Message { get; set; }
        [Newtonsoft.Json.JsonProperty("userid")]
        public string UserId { get; set; }

        public string EmailAddress { get; set; }

        public string MobilePhoneNumber { get; set; }
        [Newtonsoft.Json.JsonProperty("Missingdetails")]
        public bool MissingDetails { get; set; }
    }

    /// <summary>
    /// Model for the account page. It holds button and label captions together with booking
    /// collections. Every list stays null until assigned, so code that binds or loops over them
    /// must allow for null.
    /// </summary>
    public class RENSANORMe
    {
        public string LabelUserName { get; set; }
        public string ButtonMyBookings { get; set; }
        public string ButtonMakeBooking { get; set; }
        public string ButtonChangeMyDetails { get; set; }
        public string ButtonLogout { get; set; }
        /// <summary>
        /// The bookings are kept in several forms: a flat list of lines, a list of bookings, a
        /// combined list and a list of past bookings. All but the first use RENSANORMyBookingInfo.
        /// </summary>
        public List<RENSANORBookingLine> MyBookingLines { get; set; }
        public List<RENSANORMyBookingInfo> MyBookingInfo { get; set; }
        public List<RENSANORMyBookingInfo> MyBookingInfoCombined { get; set; }
        public List<RENSANORMyBookingInfo> MyBookingInfoPast { get; set; }
        /// <summary>
        /// fromLogin is a plain flag that reads false unless a caller sets it.
        /// </summary>
        public bool fromLogin { get; set; }
    }


    /// <summary>
    /// Password change screen: three entry-field holders plus captions for the title and the submit
    /// button.
    /// </summary>
    public class RENSANORChangePassword
    {
        public RENSANORTextField OldPassword { get; set; }
        public RENSANORTextField NewPassword { get; set; }
        public RENSANORTextField ConfirmPassword { get; set; }

        public string Submit { get; set; }

        public string LabelChangePassword { get; set; }
    }

    /// <summary>
    /// Description of the current device. Width and Height are ints that read 0 until they are
    /// filled.
    /// </summary>
    public class RENSANORCurrentDevice
    {
        public string Name { get; set; }
        public string Model { get; set; }
        public int Width { get; set;}
        public int Height { get; set; }
        public string Manufacturer { get; set; }
    }

    /// <summary>
    /// Facebook Signup Screen
    /// </summary>
    public class RENSANORFacebookSignup
    {
        /// <summary>
        /// The entry fields gathered on this screen are email, password and mobile. The Facebook
        /// profile data is held separately in FacebookProfile.
        /// </summary>
        public RENSANORTextField Email { get; set; }
        public RENSANORTextField Password { get; set; }
        public RENSANORTextField Mobile { get; set; }

        public string Submit { get; set; }
        public string LabelByRegistering { get; set; }

        public RENSANORFacebookProfile FacebookProfile{ get; set; }

        public string LabelSendOption { get; set; }
        public string LabelEmail { get; set; }
        public string LabelSMS { get; set; }

        public string LabelPrivacyAndPolicy { get; set; }
        public string LabelTermAndCondition { get; set; }
        public string PrivacyAgreement { get; set; }


        /// <summary>
        /// The opt-outs here are bools, while RENSANORMissingDetails holds the same choices as
        /// ints. Copying them across needs a conversion, for example true becoming 1.
        /// </summary>
        public bool EmailOptout { get; set; }
        public bool SmsOptout { get; set; }

        /// <summary>
        /// These strings name the images shown for the email and SMS options. The screen keeps them
        /// next to the bools they reflect.
        /// </summary>
        public string EmailImgSource { get; set; }
        public string SmsImgSource { get; set; }

        public string UserID { get; set; }

        public string SuccessLabel { get; set; }
    }

    /// <summary>
    /// Payload for supplying details left out at sign-up. EmailOptout and SmsOptout are ints rather
    /// than bools, so a false choice from the screen model is sent as 0.
    /// </summary>
    public class RENSANORMissingDetails
    {
        public string Password { get; set; }
        public string Mobile { get; set; }
        public int EmailOptout { get; set; }
        public int SmsOptout { get; set; }
        public string Clientid { get; set; }
    }

    /// <summary>
    /// Nests the payload under the key "Missingdetails". The casing is fixed by the attribute.
    /// </summary>
    public class RENSANORMissingDetailsRequest
    {
        [Newtonsoft.Json.JsonProperty("Missingdetails")]
        public RENSANORMissingDetails MissingDetails { get; set; }
    }

    /// <summary>
    /// Reply to the missing-details call. Unlike the other envelopes it has no Data member: UserId
    /// sits at the top level beside Message, Status and Type.
    /// </summary>
    public class RENSANORMissingDetailsResponse : SIQAPIModelBase
    {
        [Newtonsoft.Json.JsonProperty("Message")]
        public string Message { get; set; }
        [Newtonsoft.Json.JsonProperty("Status")]
        public string Status { get; set; }
        [Newtonsoft.Json.JsonProperty("Type")]
        public int Type { get; set; }
        public string UserId { get; set; }
    }

    /// <summary>
    /// State of a booking in progress, gathered across screens. It holds the chosen salon, service,
    /// team member and price as strings, plus the salon's closed and special days.
    /// SalonIDForRepeatBook is kept apart from SalonID. The lists are null until assigned, and the
    /// skin-test and question flags read false until set.
    /// </summary>
    public class RENSANORBook
    {
        public string SalonIDForRepeatBook { get; set; }
        public string SalonName  { get; set; }
        public string SalonID { get; set; }
        public List<string> ClosedDays { get; set; }
        public List<string> SpecialDays { get; set; }
        public string SpecialDayMessage { get; set; }
        public string SelectedDateCaption { get; set; }
        public string ServiceName { get; set; }
        public string ServiceID { get; set; }
        public string TeamMemberName { get; set; }
        public string TeamMemberID { get; set; }
        public string Price { get; set; }
        public string TeamMemberImage { get; set; }
        public bool AnonymousMode { get; set; }
        /// <summary>
        /// Upsell is null unless a caller attaches an offered extra service.
        /// </summary>
        public RENSANORUpsellService Upsell { get; set; }
        public bool SkinTestRequired { get; set; }
        public bool VisitedSkinTestPage { get; set; }
        public bool AnsweredQuestion { get; set; }

        public List<RENSANORQuestionsServiceList> Questions { get; set; }

        public List<RENSANORSalon> SalonList { get; set; }
    }


    /// <summary>
    /// A team member as listed for booking. Price is held twice: as display text and as the double
    /// PriceNo. NameColor is a string, while NameColour is a Xamarin.Forms Color, a struct that is
    /// never null.
    /// </summary>
    public class RENSANORTeamMember
    {
        public string TeamMemberId { get; set; }
        public string TeamMember { get; set; }
        public string ImageLink { get; set; }
        /// <summary>
        /// Order is an int that reads 0 when the JSON leaves it out.
        /// </summary>
        public int Order { get; set; }
        public string Duration { get; set; }
        public string Price { get; set; }
        public string BackImage { get; set; }
        public bool IsSelected { get; set; }
        public string NameColor { get; set; }
        public double PriceNo { get; set; }

        public bool IsGGHomeSalon { get; set; }
        public bool IsGGFavourite { get; set; }
        public Color NameColour { get; set; }
    }

    public class RENSANORTeamMemberData
    {
        public List<RENSANORTeamMember> TeamMembers { get; set; }
    }

    /// <summary>
    /// Envelope for the team member list, with the members under Data.TeamMembers. No member has an
    /// attribute, so Json.NET matches the keys by name.
    /// </summary>
    public class RENSANORTeamMemberList : SIQAPIModelBase
    {
        public RENSANORTeamMemberData Data { get; set; }
        public string Message { get; set; }
        public string Status { get; set; }
        public int Type { get; set; }
    }

    /// <summary>
    /// Extends RENSANORSubTitle with a salon id, the service list, the service questions and a
    /// service info string. The lists are null until filled.
    /// </summary>
    public class RENSANORSelectService : RENSANORSubTitle
    {
        public string SalonID { get; set; }
        public List<RENSANORService> Services { get; set; }
        public List<RENSANORQuestionsServiceList> Questions { get; set; }
        public string ServiceInfo { get; set; }
    }

    /// <summary>
    /// An offered extra service: an id, a name and a price, all held as strings.
    /// </summary>
    public class RENSANORUpsellService
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public string Price { get; set; }
    }

    /// <summary>
    /// My Booking Page
    /// </summary>
    public class RENSANORMyBooking
    {
        /// <summary>
        /// These three strings are captions for the booking page.
        /// </summary>
        public string FutureBookings { get; set; }
        public string PastBookings { get; set; }
        public string NewAppointment { get; set; }
       
        /// <summary>
        /// Upcoming and past bookings are kept in matching pairs: MyBoookingInfo goes with
        /// MyBookingLines, and MyBoookingInfoPast goes with MyBookingLinesPast. The property names
        /// are used exactly as spelled.
        /// </summary>
        public List<RENSANORMyBookingInfo> MyBoookingInfo { get; set; }

        public List<RENSANORBookingLine> MyBookingLines {get; set;}
        public List<RENSANORMyBookingInfo> MyBoookingInfoPast { get; set; }

        public List<RENSANORBookingLine> MyBookingLinesPast { get; set; }
    }

    /// <summary>
    /// One line within a booking. Its start and end are held twice: as int timestamps and as
    /// StartTime and EndTime text.
    /// </summary>
    public class RENSANORBookingLine
    {
        public string BookingLineId { get; set; }
        public int StartTimeStamp { get; set; }
        public int EndTimeStamp { get; set; }

        public string StartTime {get; set; }
        public string EndTime {get; set; }
        public string Description{get; set; }
        public string TeamMember{get; set; }
        public string TMImageURL{get; set; }
        public string TaskToBePerform { get; set; }
    }

    /// <summary>
    /// One booking, made of its lines in BookingLines. BookingDate is display text, and
    /// BookingDateTimeStamp is an int form of the same date. BookingDateToCompare holds a further
    /// string form of it.
    /// </summary>
    public class RENSANORMyBookingInfo
    {
        public string BookingID { get; set; }
        public string BookingDate { get; set; }
        public int BookingDateTimeStamp { get; set; }
        public string Salon { get; set; }
        public string TaskToBePerform { get; set; }
        public List<RENSANORBookingLine> BookingLines { get; set; }

        /// <summary>
        /// BookingListHeight is a double that reads 0 until a caller sets it.
        /// </summary>
        public double BookingListHeight { get; set; }
        public string BookingDateToCompare { get; set; }
       
    }

    public class RENSANORMyBookingData
    {
        public List<RENSANORMyBookingInfo> Bookings { get; set; }
    }
    /// <summary>
    /// Envelope for the booking list, with the bookings under Data.Bookings. If Data is absent,
    /// both Data and the list are null.
    /// </summary>
    public class RENSANORMyBookingResponse : SIQAPIModelBase
    {
        public RENSANORMyBookingData Data { get; set; }
        public string Message { get; set; }
        public string Status { get; set; }
        public int Type { get; set; }
    }
    /// <summary>
    /// Reply to the booking email request. Data is typed as object, so Json.NET fills it with
    /// whatever structure the JSON holds, and this class puts no shape on it.
    /// </summary>
    public class RENSANORMyBookingSendEmailResponse : SIQAPIModelBase
    {
        public string Status { get; set; }
        public object Data { get; set; }
        public string Message { get; set; }
        public int Type { get; set; }
    }
    public class RENSANORMyBookingCancelData
    {
        public string Message { get; set; }
    }
    /// <summary>
    /// Reply to cancelling a booking. The Data member holds only a message, beside the top-level
    /// Message.
    /// </summary>
    public class RENSANORMyBookingCancelResponse : SIQAPIModelBase
    {
        public string Status { get; set; }
        public RENSANORMyBookingCancelData Data { get; set; }
        public string Message { get; set; }
        public int Type { get; set; }
    }
    /// <summary>
    /// The service list used to rebook, with a flag for whether the salon may be changed. It has
    /// the same two members as RENSANORBookingServiceListData below.
    /// </summary>
    public class RENSANORBookingServiceList
    {
        public List<RENSANORServiceListBookingLine> Services { get; set; }
        public bool AllowSalonChange { get; set; }
    }
    /// <summary>
    /// The rebook envelope uses RENSANORBookingServiceList. The booking-line rebook envelope
    /// further down uses the matching Data class.
    /// </summary>
    public class RENSANORMyBookingReBookResponse : SIQAPIModelBase
    {
        public RENSANORBookingServiceList Data { get; set; }
        public string Message { get; set; }
        public string Status { get; set; }
        public int Type { get; set; }
    }
    /// <summary>
    /// One service line offered when rebooking. Every member is a string, including Price and
    /// Duration, so arithmetic needs parsing first.
    /// </summary>
    public class RENSANORServiceListBookingLine
    {
        public string Serviceid { get; set; }
        public string Service { get; set; }
        public string TeamMemberid { get; set; }
        public string TeamMember { get; set; }
        public string Price { get; set; }
        public string Duration { get; set; }
        public string Salonid { get; set; }
        public string TeamMemberimage { get; set; }
    }
    public class RENSANORBookingServiceListData
    {
        public List<RENSANORServiceListBookingLine> Services { get; set; }
        public bool AllowSalonChange { get; set; }
    }
    public class RENSANORMyBookingRebookBookingLineResponse : SIQAPIModelBase
    {
        public RENSANORBookingServiceListData Data { get; set; }
        public string Message { get; set; }
        public string Status { get; set; }
        public int Type { get; set; }
    }
    /// <summary>
    /// Reply to cancelling a single booking line. As with the email reply, Data is an untyped
    /// object.
    /// </summary>
    public class RENSANORMyBookingCancelBookingLine : SIQAPIModelBase
    {
        public string Status { get; set; }
        public object Data { get; set; }
        public string Message { get; set; }
        public int Type { get; set; }
    }
}
