/*
 * Backs the login page. The constructor fills Login with placeholders and captions, and the
 * methods build requests and pass them to RENSANORCloudDataStore. Each method creates its own
 * store, so Login is the only state kept between calls. The three sign-in methods gather the same
 * device and locale details. Email login sends the typed credentials, while social login and
 * registration send the same profile-based request to different store methods.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Plugin.DeviceInfo;
using Salon.Interfaces;
using Salon.Views;
using Salon.Models;
using System.Globalization;

namespace Salon.ViewModels
{
	public class RENSANORLoginPageViewModel
	{
		/// <summary>
		/// Set once in the constructor; replacing it drops the placeholders and captions set there.
		/// </summary>
		public RENSANORLogin Login { get; set; }

		public RENSANORLoginPageViewModel()
		{
			this.Login = new RENSANORLogin()
			{
				Username =  new RENSANORTextField() { Placeholder = "Email address*" } ,
				Password = new RENSANORTextField() { Placeholder = "Password*" } ,
				Submit = "LOGIN",
				Signup = "Sign Up",
				ForgotPassword = "Forgot Password?",
				RegisterWith = "OR LOG IN WITH"
			};
		}

		/// <summary>
		/// Hands back the store's task without awaiting it, so the caller awaits the settings
		/// itself.
		/// </summary>
		public Task<RENSANORBaseAppSettings> GetSettingsAsync()
		{
			RENSANORCloudDataStore store = new RENSANORCloudDataStore();
			return store.GetSettingsAsync();
		}

		public async Task<RENSANORSalonContactList> GetSalonListAsync()
        {
			RENSANORCloudDataStore store = new RENSANORCloudDataStore();
			// Despite this method's name, the list comes from the store's GetSalonTeamAsync.
			RENSANORSalonContactList result = await store.GetSalonTeamAsync();
			return result;
		}

		public async Task<RENSANORLogmeInResponse> LoginUserAsync()
		{
			// DependencyService must have a platform IDeviceInfo registered; DeviceName supplies
			// the manufacturer and device name used below.
			RENSANORCurrentDevice device = DependencyService.Get<IDeviceInfo>().DeviceName();
			RENSANORCloudDataStore store = new RENSANORCloudDataStore();
			RENSANORLogmeInRequestPlatform platform = new RENSANORLogmeInRequestPlatform();
			// Enum values become their member names through ToString, and OSVersion and SDKVersion
			// both take the same Version string.
			platform.OS = CrossDeviceInfo.Current.Platform.ToString();
			platform.OSVersion = CrossDeviceInfo.Current.Version;
			platform.SDKVersion = CrossDeviceInfo.Current.Version;
			platform.UUID = CrossDeviceInfo.Current.Id;
			platform.Model = CrossDeviceInfo.Current.Model;
			platform.Manufacturer = device.Manufacturer;
			platform.DeviceName = device.Name;
			platform.DeviceType = CrossDeviceInfo.Current.Idiom.ToString();
			// Language comes from the current .NET culture name, such as "en-GB".
			platform.Language = CultureInfo.CurrentCulture.Name;
			platform.Region = RegionInfo.CurrentRegion.Name;

            RENSANORLogmeInRequestData data = new RENSANORLogmeInRequestData();
			// A null Username text makes Trim throw here, before any request is sent; the password
			// is sent exactly as typed, untrimmed.
			data.Email = Login.Username.Text.Trim();
			data.Password = Login.Password.Text;
			// The social-login fields are sent as empty strings, and the opt-out flags and Mobile
			// are left at their defaults.
			data.Fid = "";
			data.FBemail = "";
			data.Firstname = "";
			data.Faccesstoken = "";
			data.Lastname = "";
			data.PlatformDetails = platform;

			RENSANORLogmeInRequest request = new RENSANORLogmeInRequest();
			// The credentials travel under a property named Register even though this is a login
			// call.
			request.Register = data;
			RENSANORLogmeInResponse result = await store.LoginUserAsync(request);
			return result;
		}

		public async Task<RENSANORLogmeInResponse> LoginFacebookUserAsync(RENSANORFacebookProfile Profile)
        {
			RENSANORCurrentDevice device = DependencyService.Get<IDeviceInfo>().DeviceName();
			RENSANORCloudDataStore store = new RENSANORCloudDataStore();
			RENSANORLogmeInRequestPlatform platform = new RENSANORLogmeInRequestPlatform();
			platform.OS = CrossDeviceInfo.Current.Platform.ToString();
			platform.OSVersion = CrossDeviceInfo.Current.Version;
			platform.SDKVersion = CrossDeviceInfo.Current.Version;
			platform.UUID = CrossDeviceInfo.Current.Id;
			platform.Model = CrossDeviceInfo.Current.Model;
			platform.Manufacturer = device.Manufacturer;
			platform.DeviceName = device.Name;
			platform.DeviceType = CrossDeviceInfo.Current.Idiom.ToString();
			platform.Language = CultureInfo.CurrentCulture.Name;
			platform.Region = RegionInfo.CurrentRegion.Name;

			RENSANORLogmeInRequestData data = new RENSANORLogmeInRequestData();
			// The profile email fills both Email and FBemail, Password stays empty, and both
			// opt-out flags are set true; a null Profile throws here.
			data.Email = Profile.Email;
			data.Password = "";
			data.Fid = Profile.Id;
			data.FBemail = Profile.Email;
			data.Firstname = Profile.FirstName;
			data.Faccesstoken = Profile.AccessToken;
			data.Lastname = Profile.LastName;
			data.EmailOptout = true;
			data.SmsOptout = true;
			data.Mobile = "";
			data.PlatformDetails = platform;

			RENSANORLogmeInRequest request = new RENSANORLogmeInRequest();
			request.Register = data;
			RENSANORLogmeInResponse result = await store.LoginUserAsync(request);
			return result;
		}

		/// <summary>
		/// Builds the same request as LoginFacebookUserAsync but sends it to the store's
		/// RegisterUserAsync instead of LoginUserAsync.
		/// </summary>
		public async Task<RENSANORLogmeInResponse> RegisterFacebookUserAsync(RENSANORFacebookProfile Profile)
		{
			RENSANORCurrentDevice device = DependencyService.Get<IDeviceInfo>().DeviceName();
			RENSANORCloudDataStore store = new RENSANORCloudDataStore();
			RENSANORLogmeInRequestPlatform platform = new RENSANORLogmeInRequestPlatform();
			platform.OS = CrossDeviceInfo.Current.Platform.ToString();
			platform.OSVersion = CrossDeviceInfo.Current.Version;
			platform.SDKVersion = CrossDeviceInfo.Current.Version;
			platform.UUID = CrossDeviceInfo.Current.Id;
			platform.Model = CrossDeviceInfo.Current.Model;
			platform.Manufacturer = device.Manufacturer;
			platform.DeviceName = device.Name;
			platform.DeviceType = CrossDeviceInfo.Current.Idiom.ToString();
			platform.Language = CultureInfo.CurrentCulture.Name;
			platform.Region = RegionInfo.CurrentRegion.Name;

			RENSANORLogmeInRequestData data = new RENSANORLogmeInRequestData();
			data.Email = Profile.Email;
			data.Password = "";
			data.Fid = Profile.Id;
			data.FBemail = Profile.Email;
			data.Firstname = Profile.FirstName;
			data.Faccesstoken = Profile.AccessToken;
			data.Lastname = Profile.LastName;
			data.EmailOptout = true;
			data.SmsOptout = true;
			data.Mobile = "";
			data.PlatformDetails = platform;

			RENSANORLogmeInRequest request = new RENSANORLogmeInRequest();
			request.Register = data;
			RENSANORLogmeInResponse result = await store.RegisterUserAsync(request);
			return result;
		}

		public async Task<RENSANORLastUpdateDateResponse> GetLastUpdatedDate()
		{
			RENSANORCloudDataStore store = new RENSANORCloudDataStore();
			RENSANORLastUpdateDateResponse result = await store.GetLastUpdatedDate();
			return result;
		}

		/// <summary>
		/// Passes SalonID to the store unchanged, with no check for null or empty IDs.
		/// </summary>
		public async Task<RENSANORServiceList> GetSalonServiceListAsync(string SalonID)
		{
			RENSANORCloudDataStore store = new RENSANORCloudDataStore();
			RENSANORServiceList result = await store.GetSalonServiceListAsync(SalonID);
			return result;
		}
	}
}
