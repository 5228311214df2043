/*
 * Backs the page shown after a Facebook login when the app still needs registration details. The
 * constructor prefills the email from the Facebook profile and keeps the profile and the given
 * user ID in CreateAccount. LoginFacebookUserAsync registers through the data store's
 * RegisterUserAsync, sending the Facebook ID, access token and device details. SetMissingDetails
 * sends the password, mobile number and opt-out choices for the stored user ID.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using Plugin.DeviceInfo;
using Salon.Interfaces;
using Salon.Models;
using Salon.Services;
using Xamarin.Forms;

namespace Salon.ViewModels
{
    public class RENSANORFacebookSignupPageViewModel
    {
        public RENSANORFacebookSignup CreateAccount { get; set; }
        public RENSANORFacebookSignupPageViewModel(RENSANORFacebookProfile FacebookProfile, string UserID)
        {
            // The email field starts with the profile's email. UserID is the value
            // SetMissingDetails later sends as Clientid.
            CreateAccount = new RENSANORFacebookSignup
            {
                 Email = new RENSANORTextField { Placeholder = "Email" ,Text= FacebookProfile.Email },
                 Password = new RENSANORTextField { Placeholder = "Password" },
                 Mobile = new RENSANORTextField { Placeholder = "Mobile" },
                 SuccessLabel = "Facebook Login Successfull ",
                 LabelByRegistering = "Please set up a password for the app and complete the missing details for registration.",
                 Submit = "SUBMIT",
                 FacebookProfile = FacebookProfile,
                 LabelSendOption = "We would love to send you occasional salon news and promotions. To join our mailing list, simply tick the relevant boxes below. You can unsubscribe at any time from your profile settings.",
                 LabelEmail = "Email",
                 LabelSMS = "SMS",
                 LabelTermAndCondition = "Terms And Conditions",
                 PrivacyAgreement = "Privacy Policy Agreement",
                 LabelPrivacyAndPolicy = "By registering you accept the",
                 EmailOptout = false,
                 SmsOptout = false,
                 EmailImgSource = "uncheck",
                 SmsImgSource = "uncheck",
                 UserID = UserID
            };
        }

        /// <summary>
        /// The first name, last name, ID and token come from the Profile parameter, not from
        /// CreateAccount.FacebookProfile. Email, password and mobile come from the form fields.
        /// </summary>
        public async Task<RENSANORLogmeInResponse> LoginFacebookUserAsync(RENSANORFacebookProfile Profile)
        {

            var currentdevice = DependencyService.Get<IDeviceInfo>().DeviceName();
            RENSANORCloudDataStore RENSANORCloudDataStore = new RENSANORCloudDataStore();


            RENSANORLogmeInRequestPlatform Request;
            // Register starts as an empty request. If building the real one throws, the catch
            // swallows the exception and this empty request is the one sent.
            var Register = new RENSANORLogmeInRequest();
            try
            {
                Request = new RENSANORLogmeInRequestPlatform
                {
                    OS = Plugin.DeviceInfo.CrossDeviceInfo.Current.Platform.ToString(),
                    OSVersion = Plugin.DeviceInfo.CrossDeviceInfo.Current.Version,
                    SDKVersion = Plugin.DeviceInfo.CrossDeviceInfo.Current.Version,
                    UUID = Plugin.DeviceInfo.CrossDeviceInfo.Current.Id,
                    Model = Plugin.DeviceInfo.CrossDeviceInfo.Current.Model,
                    Manufacturer = currentdevice.Manufacturer,
                    DeviceName = currentdevice.Name,
                    DeviceType = Plugin.DeviceInfo.CrossDeviceInfo.Current.Idiom.ToString(),
                    Language = CultureInfo.CurrentCulture.Name,
                    Region = RegionInfo.CurrentRegion.Name
                };

                // Both opt-outs are sent as true here, whatever the form's tick state, and FBemail
                // is an empty string.
                var regs = new RENSANORLogmeInRequestData
                {
                    Email = CreateAccount.Email.Text,
                    Password = CreateAccount.Password.Text,
                    Fid = Profile.Id,
                    FBemail = "",
                    Firstname = Profile.FirstName,
                    Faccesstoken = Profile.AccessToken,
                    Lastname = Profile.LastName,
                    EmailOptout = true,
                    SmsOptout = true,
                    Mobile = CreateAccount.Mobile.Text,
                    PlatformDetails = Request
                };
                Register = new RENSANORLogmeInRequest
                {
                    Register = regs
                };
            }catch(Exception)
            {

            }
            var response = await RENSANORCloudDataStore.RegisterUserAsync(Register);

            return response;
        }

        /// <summary>
        /// Completes the account for CreateAccount.UserID using the password, mobile number and
        /// opt-out flags from the form.
        /// </summary>
        public async Task<RENSANORMissingDetailsResponse> SetMissingDetails()
        {
            var RENSANORCloudDataStore = new RENSANORCloudDataStore();

            // The opt-out flags go over as numbers, since Convert.ToInt16 turns true into 1 and
            // false into 0.
            var Req = new RENSANORMissingDetails()
            {
                Clientid = CreateAccount.UserID,
                Password = CreateAccount.Password.Text,
                Mobile = CreateAccount.Mobile.Text,
                EmailOptout = Convert.ToInt16(CreateAccount.EmailOptout),
                SmsOptout = Convert.ToInt16(CreateAccount.SmsOptout),
            };
            var request = new RENSANORMissingDetailsRequest
            {
                MissingDetails = Req
            };

            var response = await RENSANORCloudDataStore.SetMissingDetails(request);
            return response;
        }
    }
}
