/*
 * The contract pages use through DependencyService to keep data on the device between runs, with
 * RENSANORUserInfo as the Android implementation. Every value is a string: JSON text for settings
 * and lists, plus last-updated dates for settings, salons and denominations, though not for the
 * service list.
 */
using Salon.Models;

namespace Salon.Interfaces
{
    // What the app keeps on the device: the user, Facebook sign-in and the cached backend data.
    public interface IUserInfo
    {
        /// <summary>
        /// In the Android implementation this is empty when nobody has signed in, and App then
        /// opens the login page.
        /// </summary>
        string GetUserID();
        void SaveUserID(string userId);
        string GetUserName();
        void SaveUserName(string name);
        string GetProfileImage();
        void SaveUserProfileImage(string url);
        void SaveFacebookInfo(string userId, string accessToken, string facebookId);
        RENSANORFacebookProfile GetFacebookUserInfo();
        /// <summary>
        /// In RENSANORUserInfo this clears the user's and Facebook entries and the booking data,
        /// but keeps the cached backend data.
        /// </summary>
        void RemoveUserInfo();

        string GetSettingsData();
        void SaveSettingsData(string json);
        string GetSettingsLastUpdatedDate();
        void SaveSettingsLastUpdatedDate(string date);
        string GetSalonList();
        void SaveSalonList(string json);
        string GetSalonLastUpdatedDate();
        void SaveSalonLastUpdatedDate(string date);
        string GetServiceList();
        void SaveServiceList(string json);
        string GetDenominationsData();
        void SaveDenominationsData(string json);
        string GetDenominationsLastUpdatedDate();
        void SaveDenominationsLastUpdatedDate(string date);

        string GetFutureBookingCount();
        void SaveFutureBookingCount(string count);
        string GetAppointmnentDays();
        void SaveAppointmentDays(string json);
    }
}
