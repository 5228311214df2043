/*
 * Backs the account details page. The constructor builds every text field and caption into
 * ChangeDetails. Each async method reads the current values from that object, builds a request and
 * sends it through a new cloud data store, geocode service or Facebook service. The page must fill
 * ChangeDetails, including ClientID, DOB, GenderValue and the opt-out flags, before calling
 * UpdateUserDetailAsync or UpdateUserImageAsync. LogoutFacebookUserAsync ends a stored Facebook
 * session if there is one and then clears the locally stored user info.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using Salon.Interfaces;
using Salon.Models;
using Salon.Services;
using Xamarin.Forms;

namespace Salon.ViewModels
{
    public class RENSANORChangeDetailsPageViewModel
    {
        public RENSANORChangeDetails ChangeDetails { get; set; }
        
        public RENSANORChangeDetailsPageViewModel()
        {
            // Placeholders label the editable fields and the plain strings are captions, while
            // AccountBalanceValue starts as just the currency symbol from the app settings.
            // LabelByRegistering uses the members-club wording only when App.API_KEY equals that
            // literal key string, and the mailing-list wording otherwise.
            ChangeDetails = new RENSANORChangeDetails
            {
                UserName = new RENSANORTextField { Placeholder = "Your Email" },
                FirstName = new RENSANORTextField { Placeholder = "First Name" },
                LastName = new RENSANORTextField { Placeholder = "Last Name" },
                Password = new RENSANORTextField { Placeholder = "Password" },
                NewPassword = new RENSANORTextField { Placeholder = "New Password" },
                Mobile = new RENSANORTextField { Placeholder = "Mobile" },
                HomePhone = new RENSANORTextField { Placeholder = "Home Phone" },
                WorkPhone = new RENSANORTextField { Placeholder = "Work Phone" },
                Address1 = new RENSANORTextField { Placeholder = "Address Line 1" },
                Address2 = new RENSANORTextField { Placeholder = "Address Line 2" },
                Town = new RENSANORTextField { Placeholder = "Town" },
                County = new RENSANORTextField { Placeholder = "County" },
                PostCode = new RENSANORTextField { Placeholder = "PostCode" },
                DateOfBirth = new RENSANORTextField { Placeholder = "Date of Birth" },
                Submit = "SUBMIT",
                ChangePassword = "Change password",
                AccountBalance = "Account balance",
                PointsBalance = "Points balance",
                AccountBalanceValue = App.AppSettings.Currency,
                HomePhoneLabel = "Home Phone",
                WorkPhoneLabel = "Work Phone",
                Address1Label = "Address1",
                Address2Label = "Address2",
                TownLabel = "Town",
                CountyLabel = "County",
                PostCodeLabel = "PostCode",
                GetAddress = "Get Address",
                DateOfBirthLabel = "DOB:",
                Gender = "Gender:",
                Male = "Male",
                Female = "Female",
                DontText = "I don't want to receive reminders for my appointments",
                LabelEmail = "Email",
                LabelSMS = "SMS",
                LabelByRegistering = App.API_KEY == "YOUR_MEMBERS_CLUB_API_KEY" ? "To join our Members Club please simply tick these boxes so we can inform you about important salon news and information regarding your appointments." : "We would love to send you occasional salon news and promotions. To join our mailing list, simply tick the relevant boxes or untick if you would like to unsubscribe."
            };
            // DOB is seeded from whatever text the date-of-birth field holds at construction. When
            // that text does not parse exactly as dd/MM/yyyy, for example when it is empty,
            // TryParseExact leaves dt at DateTime.MinValue, so DOB starts at 01/01/0001.
            DateTime dt;
            DateTime.TryParseExact(ChangeDetails.DateOfBirth.Text, "dd/MM/yyyy",
                              System.Globalization.CultureInfo.InvariantCulture,
                              DateTimeStyles.None, out dt);
            ChangeDetails.DOB = dt;
        }

        /// <summary>
        /// Reads the stored user ID through the IUserInfo platform service and fetches that user's
        /// details. Nothing here copies the result into ChangeDetails.
        /// </summary>
        public async Task<RENSANORUserDetailsResponseData> GetUserDetailsAsync()
        {

            string UserID = DependencyService.Get<IUserInfo>().GetUserID();
            RENSANORCloudDataStore RENSANORCloudDataStore = new RENSANORCloudDataStore();
            var response = await RENSANORCloudDataStore.GetUserDetailsAsync(UserID);

            return response;
        }

        /// <summary>
        /// Sends the postcode field's text to the geocode service with surrounding spaces trimmed.
        /// A null Text throws at Trim before any request is made.
        /// </summary>
        public async Task<RENSANORAddress> GetAddressFromPostCodeAsync()
        {
            RENSANORGeocodeService RENSANORGeocodeService = new RENSANORGeocodeService();
            var response = await RENSANORGeocodeService.GetAddressFromPostCodeAsync(ChangeDetails.PostCode.Text.Trim());
            return response;
        }

        /// <summary>
        /// Flattens ChangeDetails into the client record the update call takes. Text fields go over
        /// as typed, and the birth date is split into day, month and year, so a DOB still at
        /// DateTime.MinValue sends 1, 1 and 1.
        /// </summary>
        public async Task<RENSANORUpdateUserDetailsResponse> UpdateUserDetailAsync()
        {
            RENSANORCloudDataStore RENSANORCloudDataStore = new RENSANORCloudDataStore();
            var Request = new RENSANORUserDetailsClient
            {
                AccountBalance = ChangeDetails.AccountBalanceValue,
                PointsBalance = ChangeDetails.PointsBalance,
                FirstName = ChangeDetails.FirstName.Text,
                LastName = ChangeDetails.LastName.Text,
                Mobile = ChangeDetails.Mobile.Text,
                Email = ChangeDetails.UserName.Text,
                Home = ChangeDetails.HomePhone.Text,
                Work = ChangeDetails.WorkPhone.Text,
                Address1 = ChangeDetails.Address1.Text,
                Address2 = ChangeDetails.Address2.Text,
                Town = ChangeDetails.Town.Text,
                County = ChangeDetails.County.Text,
                Postcode = ChangeDetails.PostCode.Text,
                BDay = ChangeDetails.DOB.Day,
                BMonth = ChangeDetails.DOB.Month,
                BYear = ChangeDetails.DOB.Year,
				Gender = ChangeDetails.GenderValue,
				Reminderoptout = ChangeDetails.Reminderoptout,
                EmailOptout = ChangeDetails.IsEmail,
                SmsOptout = ChangeDetails.IsSMS
            };

            // The client record travels together with ChangeDetails.ClientID in one update
            // request.
            var UpdateUserDetails = new RENSANORUpdateUserDetails
            {
                ClientID = ChangeDetails.ClientID,
                Clients = Request
            };

            var response = await RENSANORCloudDataStore.UpdateUserDetailAsync(UpdateUserDetails);

            return response;
        }

        /// <summary>
        /// Requests a password reset for the email in the UserName field, sent without trimming.
        /// </summary>
        public async Task<RENSANORForgotPasswordResponse> ForgotUserAsync()
        {
            RENSANORCloudDataStore RENSANORCloudDataStore = new RENSANORCloudDataStore();
            var response = await RENSANORCloudDataStore.ForgotUserAsync(ChangeDetails.UserName.Text);
            return response;
        }
        /// <summary>
        /// Asks the Facebook service to log out only when both the stored access token and the user
        /// ID are non-null and non-empty. The locally stored user info is removed in either case.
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


        /// <summary>
        /// Uploads an image already encoded as a Base64 string for ChangeDetails.ClientID and
        /// returns the service response unchanged.
        /// </summary>
        public async Task<RENSANORUpdateImageResponse> UpdateUserImageAsync(string Base64Image)
        {
            RENSANORCloudDataStore RENSANORCloudDataStore = new RENSANORCloudDataStore();
            var UpdateImageResponse = await RENSANORCloudDataStore.UpdateUserImageAsync(ChangeDetails.ClientID, Base64Image);
            return UpdateImageResponse;
        }
    }
}
