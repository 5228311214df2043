/*
 * Builds a login screen that themes itself from App.AppSettings, signs users in by email and
 * password or through a Facebook login page, and refreshes cached settings and salon data each
 * time it appears. OnAppearing calls GetLastUpdateDate, which fetches a server refresh stamp and
 * compares it with stamps stored through IUserInfo. A missing or different stamp makes
 * GetAppSettings download settings and GetSalonListAsync reload salons, which then starts a
 * GetServiceListAsync call for each salon. On some failures a stored stamp is reset to an empty
 * string so the next appearance fetches again. A successful sign-in saves the user ID and then
 * either replaces MainPage or runs a command passed in by the caller.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

using Newtonsoft.Json;

using Plugin.Connectivity;

using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.Xaml;
using static Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page;
using static Xamarin.Forms.PlatformConfiguration.AndroidSpecific.Application;

using Salon.Controls;
using Salon.Interfaces;
using Salon.Models;
using Salon.Services;
using Salon.ViewModels;

namespace Salon.Views
{
	public partial class RENSANORLoginPage : ContentPage
	{
		/// <summary>
		/// Set in the constructor after the controls are themed. Every handler and API method reads
		/// it, and the XAML entries bind to its Login fields.
		/// </summary>
		private RENSANORLoginPageViewModel viewModel;
		/// <summary>
		/// Optional action run after a password sign-in in place of opening the Me page. Only
		/// SendUserToMePage reads it; the Facebook path always replaces MainPage.
		/// </summary>
		private Command _command;
		/// <summary>
		/// fromContact marks the header as a child and makes the contact button pop this page
		/// first. Any exception during setup is shown in an error alert instead of escaping the
		/// constructor.
		/// </summary>
		public RENSANORLoginPage(bool fromContact = false, Command command = null)
		{
			#region I.U.D.
			try
			{
				InitializeComponent();
				MainBG.BackgroundColor = Color.FromHex(App.AppSettings.BackgroundColour);
				MainBG.Source = RENSANORFunctions.BackgroundImageSource();
				Header.LogoURL = App.AppSettings.LogoImage;
				Header.IsChild = fromContact;
				WelcomeText.TextColor = Color.FromHex(App.AppSettings.TextColor);
				_command = command;
				TextUsername.IsVisible = true;
				TextPassword.IsVisible = true;
				ContactFrame.BackgroundColor = Color.FromHex(App.AppSettings.ButtonColor);
				ContactButton.TextColor = Color.FromHex(App.AppSettings.HighlightTextColorReverse);
				// In both cases MainPage is then replaced with a new navigation stack. The contact
				// page type depends on whether App.API_KEY equals the literal compared here.
				ContactButton.Clicked += async (sender, e) => {
					if (fromContact)
					{
						await Navigation.PopAsync();
					}
					Application.Current.MainPage = App.API_KEY == "API_KEY_PLACEHOLDER" ? new NavigationPage(new ContactPage(true)) : new NavigationPage(new BAContactPage(true));
				};
				ButtonSignIn.Clicked += Handle_LoginClicked;
				ButtonForgot.Clicked += Handle_ForgotPasswordClicked;
				ButtonSignUp.Clicked += Handle_SignupClicked;
				this.BindingContext = viewModel = new RENSANORLoginPageViewModel();
				NavigationPage.SetHasNavigationBar(this, false);
				if (Device.RuntimePlatform == Device.iOS)
				{
					On<iOS>().SetUseSafeArea(true);
				}
				// For Android
				if (Device.RuntimePlatform == Device.Android)
				{
					// Resize lets the soft keyboard shrink the window instead of covering the
					// fields. It is set on the Application, so it applies beyond this page.
					Xamarin.Forms.Application.Current.On<Xamarin.Forms.PlatformConfiguration.Android>().UseWindowSoftInputModeAdjust(Xamarin.Forms.PlatformConfiguration.AndroidSpecific.WindowSoftInputModeAdjust.Resize);
				}
			}
			catch (Exception ex)
			{
				RENSANORDialogs.ShowErrorAlert(ex.Message);
			}
			#endregion
		}

		/// <summary>
		/// Runs on every appearance, including a return from a pushed page, so the stamps are
		/// checked again each time.
		/// </summary>
		protected override void OnAppearing()
		{
			base.OnAppearing();
			GetLastUpdateDate();
		}

		#region GetAppSettings

		/// <summary>
		/// With hasDataChanged true, settings are downloaded, stored and applied. With false, the
		/// stored JSON is loaded instead, and a RefreshedOn of "fail" first shows a token-expired
		/// alert. Callers do not await it, and its exceptions are swallowed.
		/// </summary>
		public async void GetAppSettings(bool hasDataChanged, string RefreshedOn)
		{
			try
			{
				if (hasDataChanged)
				{
					RENSANORDialogs.ShowLoading();
					RENSANORBaseAppSettings dataResponse = await viewModel.GetSettingsAsync();
					RENSANORDialogs.HideLoading();
					StackLayout.IsVisible = true;
					WelcomeText.TextColor = Color.FromHex(App.AppSettings.HighlightTextColor);
					if (dataResponse.NoInternet)
					{
						RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
						StackLayout.IsVisible = true;
						WelcomeText.TextColor = Color.FromHex(App.AppSettings.HighlightTextColor);
						return;
					}
					if (dataResponse.IsSuccess && dataResponse.AppSettings != null)
					{
						try
						{
							// The stamp is saved before the settings JSON. If any step in this
							// block throws, the catch clears the stamp so the next appearance
							// downloads again.
							DependencyService.Get<IUserInfo>().SaveSettingsLastUpdatedDate(RefreshedOn);
							DependencyService.Get<IUserInfo>().SaveSettingsData(JsonConvert.SerializeObject(dataResponse.AppSettings));
							App.AppSettings = dataResponse.AppSettings;
							RENSANORFunctions.SetResourceColor();
							StackLayout.IsVisible = true;
							WelcomeText.TextColor = Color.FromHex(App.AppSettings.HighlightTextColor);
							// Runs after App.AppSettings is replaced, because it reads its colours
							// and logo from there.
							RefreshColorInHeaderFooter();
							if(RENSANORFunctions.CheckAppVersion())
							{
								await DisplayAlert("Alert", RENSANORConstants.kMsgUpdatedVersion, "OK");
							}
						}
						catch (Exception)
						{
							DependencyService.Get<IUserInfo>().SaveSettingsLastUpdatedDate("");
						}
					}
					else
					{
						StackLayout.IsVisible = true;
						WelcomeText.TextColor = Color.FromHex(App.AppSettings.HighlightTextColor);
						RENSANORDialogs.ShowErrorAlert(dataResponse.Message);
					}
				}
				else
				{
					try
					{
						if (RefreshedOn == "fail")
						{
							await DisplayAlert("Token Expired", "Please contact the salon", "OK");
						}
						// Any failure to read or deserialize the stored settings is swallowed,
						// which leaves the current theme in place.
						App.AppSettings = JsonConvert.DeserializeObject<RENSANORAppSettings>(DependencyService.Get<IUserInfo>().GetSettingsData());
						RENSANORFunctions.SetResourceColor();
						StackLayout.IsVisible = true;
						WelcomeText.TextColor = Color.FromHex(App.AppSettings.HighlightTextColor);
						RefreshColorInHeaderFooter();
						if (RENSANORFunctions.CheckAppVersion())
						{
							await DisplayAlert("Alert", RENSANORConstants.kMsgUpdatedVersion, "OK");
						}
					}
					catch (Exception)
					{
					}
				}
			}
			catch (Exception)
			{
			}
		}

		#endregion

		#region Get Salon List

		/// <summary>
		/// Replaces the stored salon list, storing an empty list when no salons come back. It then
		/// clears the stored service list and starts one service fetch per salon. The stamp is
		/// saved without waiting for those fetches, since GetServiceListAsync is async void.
		/// </summary>
		public async void GetSalonListAsync(string RefreshedOn)
		{
			try
			{
				RENSANORDialogs.ShowLoading();
				RENSANORSalonContactList dataResponse = await viewModel.GetSalonListAsync();
				RENSANORDialogs.HideLoading();
				if (dataResponse.NoInternet)
				{
					RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
					return;
				}
				if (dataResponse.IsSuccess && dataResponse.Data != null && dataResponse.Data.Salons != null && dataResponse.Data.Salons.Count > 0)
				{
					DependencyService.Get<IUserInfo>().SaveSalonList(JsonConvert.SerializeObject(dataResponse.Data.Salons));
				}
				else
				{
					DependencyService.Get<IUserInfo>().SaveSalonList(JsonConvert.SerializeObject(new List<RENSANORSalon>()));
				}
				// Clearing the list first lets each GetServiceListAsync call append its salon to a
				// fresh list.
				DependencyService.Get<IUserInfo>().SaveServiceList("");
				foreach (RENSANORSalon _Salon in dataResponse.Data.Salons)
				{
					GetServiceListAsync(_Salon.SalonID);
				}
				DependencyService.Get<IUserInfo>().SaveSalonLastUpdatedDate(RefreshedOn);
			}
			catch (Exception)
			{
				// An empty stamp makes GetLastUpdateDate reload salons on the next appearance.
				DependencyService.Get<IUserInfo>().SaveSalonLastUpdatedDate("");
			}
		}

		#endregion

		private void KeyboardService_KeyboardIsShown(object sender, System.EventArgs e)
		{
		}

		private void KeyboardService_KeyboardIsHidden(object sender, System.EventArgs e)
		{
		}

		#region HANDLE_EVENTS

		/// <summary>
		/// Checks run in order: empty email, email pattern on the lower-cased trimmed text, then
		/// empty password. The first failure shows an alert and no request is sent.
		/// </summary>
		private async void Handle_LoginClicked(object sender, System.EventArgs e)
		{
			if (String.IsNullOrEmpty(viewModel.Login.Username.Text))
			{
				RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgEmptyEmail);
				return;
			}
			if (!Regex.Match(viewModel.Login.Username.Text.ToLower().Trim(), RENSANORConstants.kRegExEmailAddress).Success)
			{
				RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgValidEmail);
				return;
			}
			if (String.IsNullOrEmpty(viewModel.Login.Password.Text))
			{
				RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgEmptypassword);
				return;
			}
			RENSANORDialogs.ShowLoading();
			RENSANORLogmeInResponse dataResponse = await viewModel.LoginUserAsync();
			RENSANORDialogs.HideLoading();
			if (dataResponse.NoInternet)
			{
				RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
			}
			else if (dataResponse.IsSuccess)
			{
				SendUserToMePage(dataResponse);
			}
			else
			{
				string tokenExpired = "";
				string errStr = dataResponse.Message;
				// The server message is matched without regard to case. For example, "Token
				// Expired" is shown as "Token Expired! Please contact the salon.".
				if (errStr.Trim().ToLower().Contains("token expired"))
				{
					tokenExpired = "! Please contact the salon.";
				}
				RENSANORDialogs.ShowErrorAlert(dataResponse.Message + tokenExpired);
			}
		}

		private void Handle_SignupClicked(object sender, System.EventArgs e)
		{
			Navigation.PushAsync(new RENSANORCreateAccountPage());
		}

		private void Handle_ForgotPasswordClicked(object sender, System.EventArgs e)
		{
			Navigation.PushAsync(new RENSANORForgotPasswordPage());
		}

		//FACEBOOK

		private async void Handle_FBTapped(object sender, System.EventArgs args)
		{
			RENSANORDialogs.ShowLoading();
			try
			{
				// Probes a remote host on port 80 with a 5000 ms timeout before pushing the
				// Facebook page. The loading dialog is hidden before the branch.
				bool IsReachable = await CrossConnectivity.Current.IsRemoteReachable("https://google.com", 80, 5000);
				RENSANORDialogs.HideLoading();
				if (IsReachable)
				{
					RENSANORFacebookLoginPage FBLogin = new RENSANORFacebookLoginPage();
					FBLogin.LoginSucceeded += FbLogin_LoginSucceeded;
					FBLogin.LoginFailed += FbLogin_LoginFailed;
					await Navigation.PushAsync(FBLogin);
				}
				else
				{
					RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
				}
			}
			catch (Exception)
			{
			}
		}

		private async void FbLogin_LoginSucceeded(object sender, System.EventArgs e)
		{
			RENSANORDialogs.ShowLoading();
			try
			{
				RENSANORFacebookProfile FacebookProfile = ((FacebookEventArgs)e).Profile;
				// Keeps only the text before the first '&'. For example, "abc&x=1" gives index 3
				// and the token "abc". An index of -1 or 0 leaves the token unchanged. The trimmed
				// token is written back, so the login call and the saved info both use it.
				int Index = FacebookProfile.AccessToken.IndexOf("&", StringComparison.OrdinalIgnoreCase);
				string AcessToken = Index > 0 ? FacebookProfile.AccessToken.Substring(0, Index) : FacebookProfile.AccessToken;
				FacebookProfile.AccessToken = AcessToken;
				RENSANORLogmeInResponse dataResponse = await viewModel.LoginFacebookUserAsync(FacebookProfile);
				RENSANORDialogs.HideLoading();
				if (dataResponse.NoInternet)
				{
					RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
					return;
				}
				if (dataResponse.IsSuccess)
				{
					// MissingDetails sends the user to finish sign-up with the server's user ID.
					// Otherwise the Facebook info is saved and the Me page opens.
					if (dataResponse.Data.MissingDetails)
					{
						SendUserToFacebookSignupPage(FacebookProfile, dataResponse.Data.UserId);
					}
					else
					{
						SendFacebookUserToMePage(dataResponse, FacebookProfile);
					}
				}
				else
				{
					RENSANORDialogs.ShowErrorAlert(dataResponse.Message);
				}
			}
			catch (Exception)
			{
			}
		}

		private void FbLogin_LoginFailed(object sender, System.EventArgs e)
		{
		}

		#endregion
		#region UIMethods

		/// <summary>
		/// Saves the ID first. Then it either replaces MainPage with a fresh stack or runs the
		/// caller's command with a null argument.
		/// </summary>
		private void SendUserToMePage(RENSANORLogmeInResponse User)
		{
			SaveLoggedInUser(User.Data.UserId);

			if (_command == null)
			{
				Xamarin.Forms.Application.Current.MainPage = new NavigationPage(new RENSANORMePage(false));
			}
			else
			{
				_command.Execute(null);
			}
		}

		private void SendFacebookUserToMePage(RENSANORLogmeInResponse User, RENSANORFacebookProfile FacebookProfile)
		{
			SaveFacebookLoggedInUser(User.Data.UserId, FacebookProfile);
			Xamarin.Forms.Application.Current.MainPage = new NavigationPage(new RENSANORMePage(false));
		}

		private void SendUserToFacebookSignupPage(RENSANORFacebookProfile FacebookProfile, string UserID)
		{
			RENSANORFacebookSignupPage FacebookSignupPage = new RENSANORFacebookSignupPage(FacebookProfile, UserID);
			Navigation.PushAsync(FacebookSignupPage);
		}

		#endregion
		#region SaveleLoggedInUserData

		public void SaveLoggedInUser(string UserID)
		{
			DependencyService.Get<IUserInfo>().SaveUserID(UserID);
		}

		public void SaveFacebookLoggedInUser(string UserID, RENSANORFacebookProfile FacebookProfile)
		{
			// Persists the user ID, the trimmed access token and the Facebook profile Id together.
			DependencyService.Get<IUserInfo>().SaveFacebookInfo(UserID, FacebookProfile.AccessToken, FacebookProfile.Id);
		}

		#endregion

		#region API Calls

		/// <summary>
		/// Fetches the server refresh stamp and decides separately whether settings and salons need
		/// reloading. When the Blue flag is set, App.BackendUrl is switched before the settings and
		/// salon calls start.
		/// </summary>
		public async void GetLastUpdateDate()
		{
			try
			{
				RENSANORDialogs.ShowLoading();
				RENSANORLastUpdateDateResponse dataResponse = await viewModel.GetLastUpdatedDate();
				RENSANORDialogs.HideLoading();
				if (dataResponse.NoInternet)
				{
					RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
					return;
				}
				if (dataResponse.IsSuccess && dataResponse.Data != null)
				{
					if (dataResponse.Data.Blue == true)
					{
						App.BackendUrl = "https://bluehub.bookinghost.example/BookingApp";
					}

					string SettingsLastUpdated = DependencyService.Get<IUserInfo>().GetSettingsLastUpdatedDate();
					if (!String.IsNullOrEmpty(SettingsLastUpdated))
					{
						DateTime dt;
						// The TryParseExact results are not checked, so a stamp that fails to
						// parse becomes DateTime.MinValue, and two unparseable stamps compare
						// equal. Equal stamps load the cached settings; different stamps download
						// them.
						DateTime.TryParseExact(SettingsLastUpdated, "yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out dt);
						DateTime dtnew;
						DateTime.TryParseExact(dataResponse.Data.RefreshedOn, "yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out dtnew);
						if (dt == dtnew)
						{
							GetAppSettings(false, dataResponse.Data.RefreshedOn);
						}
						else
						{
							GetAppSettings(true, dataResponse.Data.RefreshedOn);
						}
					}
					else
					{
						GetAppSettings(true, dataResponse.Data.RefreshedOn);
					}

					string SalonLastUpdated = DependencyService.Get<IUserInfo>().GetSalonLastUpdatedDate();
					if (!String.IsNullOrEmpty(SalonLastUpdated))
					{
						DateTime dt;
						DateTime.TryParseExact(SalonLastUpdated, "yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out dt);
						DateTime dtnew;
						DateTime.TryParseExact(dataResponse.Data.RefreshedOn, "yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out dtnew);
						// Unlike the settings branch, equal stamps do nothing here. Salons are
						// reloaded only when the stamps differ or none is stored.
						if (dt != dtnew)
						{
							GetSalonListAsync(dataResponse.Data.RefreshedOn);
						}
					}
					else
					{
						GetSalonListAsync(dataResponse.Data.RefreshedOn);
					}
				}
				else
				{
					// A failed or empty response falls back to the cached settings. The "fail"
					// value triggers the token-expired alert there.
					GetAppSettings(false, "fail");
				}
			}
			catch (Exception)
			{
			}
		}

		#endregion

		#region Get Services List

		/// <summary>
		/// Tags the response with SalonId, appends it to the stored JSON list and saves the list
		/// back. Empty service lists are not stored. A server failure or an exception clears the
		/// salon stamp, so the whole salon sync runs again on the next appearance.
		/// </summary>
		public async void GetServiceListAsync(string SalonId)
		{
			try
			{
				RENSANORDialogs.ShowLoading();
				RENSANORServiceList dataResponse = await viewModel.GetSalonServiceListAsync(SalonId);
				RENSANORDialogs.HideLoading();
				if (dataResponse.NoInternet)
				{
					RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
					return;
				}
				if (dataResponse.IsSuccess)
				{
					if (dataResponse.Data != null && dataResponse.Data.Services != null && dataResponse.Data.Services.Count > 0)
					{
						string ServiceList = DependencyService.Get<IUserInfo>().GetServiceList();
						dataResponse.Data.SalonID = SalonId;
						if (!String.IsNullOrEmpty(ServiceList))
						{
							List<RENSANORServiceListData> Data = JsonConvert.DeserializeObject<List<RENSANORServiceListData>>(ServiceList);
							Data.Add(dataResponse.Data);
							DependencyService.Get<IUserInfo>().SaveServiceList(JsonConvert.SerializeObject(Data));
						}
						else
						{
							List<RENSANORServiceListData> Data = new List<RENSANORServiceListData>();
							Data.Add(dataResponse.Data);
							DependencyService.Get<IUserInfo>().SaveServiceList(JsonConvert.SerializeObject(Data));
						}
					}
				}
				else
				{
					DependencyService.Get<IUserInfo>().SaveSalonLastUpdatedDate("");
				}
			}
			catch (Exception)
			{
				DependencyService.Get<IUserInfo>().SaveSalonLastUpdatedDate("");
			}
		}

		#endregion

		/// <summary>
		/// Reapplies the logo and colours from the current App.AppSettings. Any exception stops the
		/// remaining assignments and is swallowed.
		/// </summary>
		private void RefreshColorInHeaderFooter()
		{
			try
			{
				Header.LogoURL = App.AppSettings.LogoImage;
				Header.BackgroundColor = Color.FromHex(App.AppSettings.HeaderColor);
				TextUsername.LineColor = Color.FromHex(App.AppSettings.TextColor);
				TextUsername.TextColor = Color.FromHex(App.AppSettings.TextColor);
				TextUsername.PlaceholderColor = Color.FromHex(App.AppSettings.PlaceholderColor);
				TextPassword.LineColor = Color.FromHex(App.AppSettings.TextColor);
				TextPassword.TextColor = Color.FromHex(App.AppSettings.TextColor);
				TextPassword.PlaceholderColor = Color.FromHex(App.AppSettings.PlaceholderColor);
				WelcomeText.TextColor = Color.FromHex(App.AppSettings.TextColor);
				MainBG.BackgroundColor = Color.FromHex(App.AppSettings.BackgroundColour);
				MainBG.Source = RENSANORFunctions.BackgroundImageSource();
			}
			catch (Exception)
			{
			}
		}
	}

	/// <summary>
	/// FbLogin_LoginSucceeded casts its event args to this type, so the raiser must pass a
	/// FacebookEventArgs carrying the profile.
	/// </summary>
	public class FacebookEventArgs : EventArgs
	{
		public RENSANORFacebookProfile Profile { get; set; }
	}
}
