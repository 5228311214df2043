/*
 * Implements IUserInfo over one private shared-preferences file, SalonUserInfo, opened through the
 * application context and registered with DependencyService. Every value is a string under a fixed
 * key, and a key never written reads back as an empty string, so callers test with
 * string.IsNullOrEmpty, as App does for the user ID and settings. Writes go through Apply, which
 * updates the in-memory values at once and saves to disk in the background.
 */
using Android.Content;
using Salon.Droid;
using Salon.Interfaces;
using Salon.Models;

[assembly: Xamarin.Forms.Dependency(typeof(RENSANORUserInfo))]
namespace Salon.Droid
{
    // What the app keeps on the device, in its shared preferences.
    public class RENSANORUserInfo : IUserInfo
    {
        static ISharedPreferences Preferences => Android.App.Application.Context.GetSharedPreferences("SalonUserInfo", FileCreationMode.Private);

        /// <summary>
        /// A missing key gives "", never null.
        /// </summary>
        static string Get(string key) => Preferences.GetString(key, "");

        static void Save(string key, string value) => Preferences.Edit().PutString(key, value).Apply();

        public string GetUserID() => Get("UserID");
        public void SaveUserID(string userId) => Save("UserID", userId);
        public string GetUserName() => Get("UserName");
        public void SaveUserName(string name) => Save("UserName", name);
        public string GetProfileImage() => Get("ProfileImage");
        public void SaveUserProfileImage(string url) => Save("ProfileImage", url);

        /// <summary>
        /// All three keys are written in one edit, so they land together; UserID is overwritten
        /// too, so after this GetUserID returns userId.
        /// </summary>
        public void SaveFacebookInfo(string userId, string accessToken, string facebookId) =>
            Preferences.Edit().PutString("UserID", userId).PutString("FacebookAccessToken", accessToken).PutString("FacebookID", facebookId).Apply();

        public RENSANORFacebookProfile GetFacebookUserInfo() =>
            new RENSANORFacebookProfile { AccessToken = Get("FacebookAccessToken"), Id = Get("FacebookID") };

        // the user's own data goes; the salon's settings and lists stay
        public void RemoveUserInfo()
        {
            ISharedPreferencesEditor editor = Preferences.Edit();
            // Removing a key that was never saved changes nothing, and all seven removals take
            // effect in the single Apply below.
            foreach (string key in new[] { "UserID", "UserName", "ProfileImage", "FacebookAccessToken", "FacebookID", "FutureBookingCount", "AppointmentDays" })
                editor.Remove(key);
            editor.Apply();
        }

        /// <summary>
        /// Backend data is kept as raw JSON text with its last-updated date beside it; nothing here
        /// parses either.
        /// </summary>
        public string GetSettingsData() => Get("SettingsData");
        public void SaveSettingsData(string json) => Save("SettingsData", json);
        public string GetSettingsLastUpdatedDate() => Get("SettingsLastUpdatedDate");
        public void SaveSettingsLastUpdatedDate(string date) => Save("SettingsLastUpdatedDate", date);
        public string GetSalonList() => Get("SalonList");
        public void SaveSalonList(string json) => Save("SalonList", json);
        public string GetSalonLastUpdatedDate() => Get("SalonLastUpdatedDate");
        public void SaveSalonLastUpdatedDate(string date) => Save("SalonLastUpdatedDate", date);
        public string GetServiceList() => Get("ServiceList");
        public void SaveServiceList(string json) => Save("ServiceList", json);
        public string GetDenominationsData() => Get("DenominationsData");
        public void SaveDenominationsData(string json) => Save("DenominationsData", json);
        public string GetDenominationsLastUpdatedDate() => Get("DenominationsLastUpdatedDate");
        public void SaveDenominationsLastUpdatedDate(string date) => Save("DenominationsLastUpdatedDate", date);

        /// <summary>
        /// The count is stored as text; callers convert it to a number themselves.
        /// </summary>
        public string GetFutureBookingCount() => Get("FutureBookingCount");
        public void SaveFutureBookingCount(string count) => Save("FutureBookingCount", count);
        /// <summary>
        /// Reads the same key that SaveAppointmentDays writes.
        /// </summary>
        public string GetAppointmnentDays() => Get("AppointmentDays");
        public void SaveAppointmentDays(string json) => Save("AppointmentDays", json);
    }
}
