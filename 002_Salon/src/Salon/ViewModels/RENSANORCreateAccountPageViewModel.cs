/*
 * Backs the create-account page. The constructor sets up the registration form with both opt-out
 * flags false. RegisterUserAsync combines the form with a snapshot of the device into a register
 * request and sends it through a new cloud data store. The field texts and opt-out flags are read
 * at call time, so they must be set before RegisterUserAsync runs.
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
    public class RENSANORCreateAccountPageViewModel
    {
        public RENSANORCreateAccount CreateAccount { get; set; }
        public RENSANORCreateAccountPageViewModel()
        {
            // LabelSendOption uses the members-club wording only when App.API_KEY equals that
            // literal. EmailImgSource and SmsImgSource start as the uncheck image, matching the
            // false opt-out flags.
            CreateAccount = new RENSANORCreateAccount
            {
                FirstName = new RENSANORTextField { Placeholder = "First Name" },
                LastName = new RENSANORTextField { Placeholder = "Last Name" },
                Email = new RENSANORTextField { Placeholder = "Email" },
                Password = new RENSANORTextField { Placeholder = "Password" },
                Mobile = new RENSANORTextField { Placeholder = "Mobile (optional)" },
                LabelSendOption = App.API_KEY == "YOUR_MEMBERS_CLUB_API_KEY" ? "To join our Members Club please simply tick these boxes so we can inform you about important salon news and information regarding your appointments." : "We would love to send you occasional salon news and promotions. To join our mailing list, simply tick the relevant boxes or untick if you would like to unsubscribe.",
                LabelEmail = "Email",
                LabelSMS = "SMS",
                LabelByRegistering = "By registering you accept the",
                LabelTermAndCondition = "Terms And Conditions",
                PrivacyAgreement = "Privacy Policy Agreement",
                Submit = "SUBMIT",
                EmailOptout = false,
                SmsOptout = false,
                EmailImgSource = "uncheck",
                SmsImgSource = "uncheck"
            };
        }

        public async Task<RENSANORLogmeInResponse> RegisterUserAsync()
        {

            // The IDeviceInfo dependency service supplies the manufacturer and device name. The
            // other device fields come from the DeviceInfo plugin.
            var currentdevice = DependencyService.Get<IDeviceInfo>().DeviceName();
            RENSANORCloudDataStore RENSANORCloudDataStore = new RENSANORCloudDataStore();


            // OSVersion and SDKVersion both carry the same plugin Version string. Language and
            // Region come from the current culture and region names, e.g. en-GB and GB.
            var Request = new RENSANORLogmeInRequestPlatform
            {
                OS = Plugin.DeviceInfo.CrossDeviceInfo.Current.Platform.ToString(),
                OSVersion = Plugin.DeviceInfo.CrossDeviceInfo.Current.Version,
                SDKVersion =Plugin.DeviceInfo.CrossDeviceInfo.Current.Version,
                UUID = Plugin.DeviceInfo.CrossDeviceInfo.Current.Id,
                Model = Plugin.DeviceInfo.CrossDeviceInfo.Current.Model,
                Manufacturer = currentdevice.Manufacturer,
                DeviceName = currentdevice.Name,
                DeviceType =Plugin.DeviceInfo.CrossDeviceInfo.Current.Idiom.ToString(),
                Language = CultureInfo.CurrentCulture.Name,
                Region =RegionInfo.CurrentRegion.Name
            };

            // Fid, FBemail and Faccesstoken are sent as empty strings. The Facebook signup page
            // uses the same request type but fills Fid and Faccesstoken from the profile.
            var Register = new RENSANORLogmeInRequestData
            {
                Email = CreateAccount.Email.Text,
                Password = CreateAccount.Password.Text,
                Fid = "",
                FBemail = "",
                Firstname = CreateAccount.FirstName.Text,
                Faccesstoken = "",
                Lastname = CreateAccount.LastName.Text,
                EmailOptout = CreateAccount.EmailOptout,
                SmsOptout = CreateAccount.SmsOptout,
                Mobile = CreateAccount.Mobile.Text,
                PlatformDetails = Request
            };
            // The register data sits under the Register property of the outer request that the
            // data store's RegisterUserAsync takes.
            var logmeinRequest = new RENSANORLogmeInRequest
            {
                Register = Register
            };

            var response = await RENSANORCloudDataStore.RegisterUserAsync(logmeinRequest);

            return response;
        }
    }
}
