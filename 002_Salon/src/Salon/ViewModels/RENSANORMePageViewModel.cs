/*
 * Backs the signed-in user's home page. The constructor sets starting captions and records whether
 * the user came from login. The async methods fetch settings, loyalty cards, user details,
 * bookings, the last update date and salon contacts, each through a new cloud data store, with
 * user-specific calls using the stored user ID. GetLoyaltyCards also writes to the shared
 * App.LoyaltyCards, and LogoutFacebookUserAsync clears the stored user info.
 */
using System;
using System.Threading.Tasks;
using Salon.Interfaces;
using Salon.Models;
using Salon.Services;
using Xamarin.Forms;

namespace Salon.ViewModels
{
    public class RENSANORMePageViewModel
    {
        public RENSANORMe Me { get; set; }
        /// <summary>
        /// Set once in the constructor by comparing App.API_KEY with the GG key literal. It is not
        /// recomputed afterwards.
        /// </summary>
        public bool IsGG;
        
        public RENSANORMePageViewModel(bool fromLogin)
        {
            Me = new RENSANORMe
            {
                LabelUserName = "Loading...",
                ButtonMyBookings = "My Bookings",
                ButtonMakeBooking = "Make Booking",
                ButtonChangeMyDetails = "My Details",
                ButtonLogout = "Logout",
                fromLogin = fromLogin
            };
            IsGG = App.API_KEY == "YOUR_GG_API_KEY";

        }

        /// <summary>
        /// Returns the data store's task directly without awaiting it, so any fault reaches the
        /// caller that awaits it.
        /// </summary>
        public Task<RENSANORBaseAppSettings> GetSettingsAsync()
        {
            var RENSANORCloudDataStore = new RENSANORCloudDataStore();
            return RENSANORCloudDataStore.GetSettingsAsync();
        }

        /// <summary>
        /// Returns true and replaces App.LoyaltyCards only when the response has data with at least
        /// one card. A null data block, an empty list or any exception, which the empty catch
        /// swallows, returns false and leaves App.LoyaltyCards as it was.
        /// </summary>
        public async Task<bool>GetLoyaltyCards()
        {
            try
            {
                var DataStore = new RENSANORCloudDataStore();
                var result = await DataStore.GetLoyaltyCardsAsync(DependencyService.Get<IUserInfo>().GetUserID());
              
                if (result.Data!=null&&result.Data.LoyaltyCards != null && result.Data.LoyaltyCards.Count > 0)
                {
                    App.LoyaltyCards = result.Data.LoyaltyCards;
                    return true;
                }
            }
            catch { }
            return false;
        }
        /// <summary>
        /// Calls Facebook logout only when both the stored token and the ID are non-empty. The
        /// local user info is removed either way.
        /// </summary>
        public void LogoutFacebookUserAsync()
        {
            var FacebookProfile = DependencyService.Get<IUserInfo>().GetFacebookUserInfo();
            if (FacebookProfile.AccessToken != null && FacebookProfile.Id != null && FacebookProfile.AccessToken != "" && FacebookProfile.Id != "")
            {
                RENSANORFacebookServices RENSANORFacebookServices = new RENSANORFacebookServices();
                RENSANORFacebookServices.LogoutFacebookUserAsync(FacebookProfile.AccessToken, FacebookProfile.Id);
            }
            DependencyService.Get<IUserInfo>().RemoveUserInfo();
        }

        public async Task<RENSANORUserDetailsResponseData> GetUserDetailsAsync()
        {

            string UserID = DependencyService.Get<IUserInfo>().GetUserID();
            RENSANORCloudDataStore RENSANORCloudDataStore = new RENSANORCloudDataStore();
            var response = await RENSANORCloudDataStore.GetUserDetailsAsync(UserID);

            return response;
        }

        /// <summary>
        /// Fetches bookings for the user ID read from IUserInfo at call time.
        /// </summary>
        public async Task<RENSANORMyBookingResponse> GetMyBookingListAsync()
        {
            string UserID = DependencyService.Get<IUserInfo>().GetUserID();
            RENSANORCloudDataStore RENSANORCloudDataStore = new RENSANORCloudDataStore();
            var response = await RENSANORCloudDataStore.GetMyBookingListAsync(UserID);

            return response;
        }


        public async Task<RENSANORLastUpdateDateResponse> GetLastUpdatedDate()
        {
            var RENSANORCloudDataStore = new RENSANORCloudDataStore();
            var response = await RENSANORCloudDataStore.GetLastUpdatedDate();
            return response;
        }

        /// <summary>
        /// Returns the salon contact list from GetSalonTeamAsync, not the salon list that the
        /// booking page model fetches.
        /// </summary>
        public async Task<RENSANORSalonContactList> GetSalonListAsync()
        {
            var RENSANORCloudDataStore = new RENSANORCloudDataStore();
            var response = await RENSANORCloudDataStore.GetSalonTeamAsync();
            return response;
        }

    }
}
