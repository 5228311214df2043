/*
 * Shows the signed-in client's profile page: name, picture, optional points, an upcoming-booking
 * badge, and buttons for bookings, new booking, loyalty, details, logout and a stylist list. On
 * each appearance, OnAppearing reads cached values through the IUserInfo dependency service. It
 * calls GetUserDetails or GetMyBookingListAsync when those values are missing or the count isn't
 * positive. GetLastUpdateDate then compares the server's settings timestamp with the stored one
 * and has GetAppSettings either fetch fresh settings or reload the cached JSON. Every color comes
 * from App.AppSettings and is reapplied by RefreshColorInHeaderFooter after settings load. The
 * async void methods are not awaited by their callers, so they run side by side and update
 * controls as each response returns.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms.Xaml;
using System.Net.Http;
using System.Net.Http.Headers;
using Salon.Controls;
using Xamarin.Forms;
using System.Linq;
using Salon.Models;
using Salon.Services;
using System.Globalization;
using Newtonsoft.Json;
using Acr.UserDialogs;

namespace Salon.Views
{
    [XamlFilePath("Views\\RENSANORMePage.xaml")]
    public partial class RENSANORMePage : ContentPage
	{
		/// <summary>
		/// Set once in the constructor; decides whether RefreshColorInHeaderFooter colors button
		/// borders or button fill.
		/// </summary>
		readonly bool IsBrarevel;
		Salon.ViewModels.RENSANORMePageViewModel viewModel;
		/// <summary>
		/// Last user-details response; only GetUserDetails writes it.
		/// </summary>
		RENSANORUserDetailsResponseData UserDetails;
		public RENSANORMePage (bool fromLogin = false)
		{
			// Must be set before RefreshColorInHeaderFooter runs two lines below, because that
			// method branches on it.
			IsBrarevel = App.API_KEY == "BRAREVEL_API_KEY_PLACEHOLDER";
            try
            {
                InitializeComponent();
				// Runs before the view model exists and reads only App.AppSettings and the
				// controls; any exception inside it is swallowed there.
				RefreshColorInHeaderFooter();
				MainBG.BackgroundColor = Color.FromHex(App.AppSettings.BackgroundColour);
				MainBG.Source = RENSANORFunctions.BackgroundImageSource();
				Header.LogoURL = App.AppSettings.LogoImage;
				ButtonMyBookings.Clicked += Handle_MyBookingsClicked;
				ButtonMakeBooking.Clicked += Handle_MakeBookingClicked;
				ButtonLoyalty.Clicked += Handle_LoyaltyClicked;
				ButtonChangeDetails.Clicked += Handle_ChangeMyDetailsClicked;
				ButtonLogout.Clicked += Handle_LogoutClicked;
				// The viewModel field is used by every later web call in this page, so handlers
				// and OnAppearing depend on this assignment.
				BindingContext = viewModel = new Salon.ViewModels.RENSANORMePageViewModel(fromLogin);
                NavigationPage.SetHasNavigationBar(this, false);
                Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SetUseSafeArea(On<Xamarin.Forms.PlatformConfiguration.iOS>(), true);
                // ButtonTM gets visibility and a handler only when IsGG is true; otherwise it
                // keeps its XAML state and has no click handler.
                if(viewModel.IsGG) {
					ButtonTM.IsVisible = true;
					ButtonTM.Clicked += Handle_TMClicked;
				}
				// Border is 50 on iOS and 30 elsewhere with radius 300; RefreshColorInHeaderFooter
				// rebuilds the same transformation so the border color follows updated settings.
				ProfileImage.Transformations = new List<FFImageLoading.Work.ITransformation>
                {
                    new FFImageLoading.Transformations.RoundedTransformation
                    {
                        BorderHexColor = App.AppSettings.ContactTeamMember1Color,
                        BorderSize = Device.RuntimePlatform == Device.iOS ? 50 : 30,
                        Radius = 300
                    }
                };
            }
            catch (Exception ex)
            {
                // Any failure during setup is shown as an alert instead of escaping the
                // constructor.
                RENSANORDialogs.ShowErrorAlert(ex.Message);
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                string userImage = DependencyService.Get<Salon.Interfaces.IUserInfo>().GetProfileImage();
                string userName = DependencyService.Get<Salon.Interfaces.IUserInfo>().GetUserName();
                // A server fetch happens when either cached value is empty, or always for the one
                // key that also shows a points balance in GetUserDetails. The fetch isn't awaited,
                // so cached values below appear first and are replaced when the response arrives.
                if (String.IsNullOrEmpty(userImage) || String.IsNullOrEmpty(userName) || App.API_KEY == "KEVINS_API_KEY_PLACEHOLDER")
                {
                    GetUserDetails();
                }
                if (!string.IsNullOrEmpty(userImage))
                {
                    // Caching is turned off so the picture is fetched fresh rather than served
                    // from the image cache.
                    ProfileImage.Source = new UriImageSource { CachingEnabled = false, Uri = new Uri(userImage) };
                }
                if (!string.IsNullOrEmpty(userName))
                {
                    LblUsername.Text = userName;
                }
                // The cached count is used only if it parses to a positive number: "2" shows a
                // badge of 2, while "0" or a non-numeric string leaves count at 0 and falls to
                // GetMyBookingListAsync, which recounts from the server.
                if (!String.IsNullOrEmpty(DependencyService.Get<Salon.Interfaces.IUserInfo>().GetFutureBookingCount()))
                {
                    int count = 0;
                    int.TryParse(DependencyService.Get<Salon.Interfaces.IUserInfo>().GetFutureBookingCount(), out count);
                    if (count > 0)
                    {
                        HasBooking.IsVisible = true;
                        BookingCount.Text = DependencyService.Get<Salon.Interfaces.IUserInfo>().GetFutureBookingCount() ?? "";
                        App.NoOfFutureBookings = count;
						// The footer receives the raw cached string, while its flag uses the
						// parsed number stored in App.NoOfFutureBookings.
						Footer.FutureBookingsCount = DependencyService.Get<Salon.Interfaces.IUserInfo>().GetFutureBookingCount();
						Footer.HasFutureBookings = App.NoOfFutureBookings > 0;
					}
					else
                    {
                        GetMyBookingListAsync(); // to show the booking count, in case they have made a booking from previous page with some issue for count.
                    }
                }
                else
                {
                    GetMyBookingListAsync(); // to show the booking count, in case they have made a booking from previous page with some issue for count.
                }
                // Runs on every appearance, so the settings timestamp is rechecked each time the
                // page is shown; it is not awaited.
                GetLastUpdateDate();
				// Applies colors from the settings currently loaded; GetAppSettings applies them
				// again if newer settings are loaded.
				RefreshColorInHeaderFooter();
			}
			catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Callers can't await this, so all errors are caught here and shown. No internet gives a
        /// validation alert. Success with at least one client uses the first client. Success whose
        /// message contains "logged out" in any case logs out. Anything else shows the server
        /// message.
        /// </summary>
        public async void GetUserDetails()
        {
            try
            {
                UserDetails = await viewModel.GetUserDetailsAsync();

                if (UserDetails.NoInternet)
                {
                    RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
                    return;
                }

                if (UserDetails.IsSuccess && UserDetails.Data != null && UserDetails.Data.Clients != null && UserDetails.Data.Clients.Count > 0)
                {
                    // Only the first client in the list is ever used.
                    App.UserEmail = UserDetails.Data.Clients[0].Email;
                    viewModel.Me.LabelUserName = UserDetails.Data.Clients[0].FirstName + " " + UserDetails.Data.Clients[0].LastName;
                    LblUsername.Text = viewModel.Me.LabelUserName;
                    // The points label is shown only for this key; other keys keep the XAML
                    // default.
                    if(App.API_KEY == "KEVINS_API_KEY_PLACEHOLDER")
                    {
                        lblPointsLabel.IsVisible = true;
                        lblPointsLabel.Text = "Angel Points: " + UserDetails.Data.Clients[0].PointsBalance;
                    }
                    if (!string.IsNullOrEmpty(UserDetails.Data.Clients[0].Clientimage))
                    {
                        ProfileImage.Source = new UriImageSource { CachingEnabled = false, Uri = new Uri(UserDetails.Data.Clients[0].Clientimage) };
                    }
                    // The URL is saved even when empty, so the cache mirrors the server and the
                    // next OnAppearing fetches again.
                    DependencyService.Get<Salon.Interfaces.IUserInfo>().SaveUserProfileImage(UserDetails.Data.Clients[0].Clientimage);
                    DependencyService.Get<Salon.Interfaces.IUserInfo>().SaveUserName(UserDetails.Data.Clients[0].FirstName + " " + UserDetails.Data.Clients[0].LastName);
                }
                else if (UserDetails.IsSuccess && UserDetails.Message.ToLower().Contains("logged out"))
                {
                    LogoutTheUser();
                }
                else
                {
                    RENSANORDialogs.ShowErrorAlert(UserDetails.Message);
                }
            }
            catch (Exception ex)
            {
                RENSANORDialogs.ShowErrorAlert(ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds the booking lists from the server and derives the upcoming count for the badge
        /// and footer. No internet shows an alert and leaves the badge as it was; other exceptions
        /// are swallowed silently.
        /// </summary>
        public async void GetMyBookingListAsync()
        {
            //WebService Call
            try
            {
                RENSANORMyBookingResponse productResponse = await viewModel.GetMyBookingListAsync();
                if (productResponse.NoInternet)
                {
                    RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
                    return;
                }

                if (productResponse.IsSuccess)
                {
                    // Stored appointment days are cleared first, so a success with no bookings
                    // leaves the store empty; with bookings it is overwritten after the loop.
                    DependencyService.Get<Salon.Interfaces.IUserInfo>().SaveAppointmentDays("");
                    if (productResponse.Data != null && productResponse.Data.Bookings != null && productResponse.Data.Bookings.Count > 0)
                    {
                        viewModel.Me.MyBookingInfo = new List<RENSANORMyBookingInfo>();
                        viewModel.Me.MyBookingInfoCombined = new List<RENSANORMyBookingInfo>();
						viewModel.Me.MyBookingInfoPast = new List<RENSANORMyBookingInfo>();
                        List<string> AppointmentDays = new List<string>();

                        foreach (var bookingInfo in productResponse.Data.Bookings)
                        {
                            DateTime parsedDate;
                            // parsedDate drives the day strings and the upcoming/past split. A
                            // string not matching this format makes ParseExact on the next line
                            // throw, which ends the method in the silent catch before any counts
                            // are published.
                            DateTime.TryParseExact(bookingInfo.BookingDate, "yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out parsedDate);

                            // The day is rendered with the full month name, separated by dashes;
                            // month names come from the current culture.
                            bookingInfo.BookingDateToCompare = DateTime.ParseExact(bookingInfo.BookingDate, "yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture).ToString("dd-MMMM-yyyy");

                            bookingInfo.BookingLines = bookingInfo.BookingLines;
							// Each line gets 40 units plus a fixed 70; a booking with 3 lines
							// gives 3*40+30+40 = 190.
							bookingInfo.BookingListHeight = (bookingInfo.BookingLines.Count * 40) + 30 + 40;
                            // Each booking's day in MM/dd/yyyy form is appended to the global
                            // basket's list and to the local list that gets persisted.
                            App.GlobalBasket.AppointmentDays.Add(parsedDate.ToString("MM/dd/yyyy"));
                            AppointmentDays.Add(parsedDate.ToString("MM/dd/yyyy"));

                            // A fresh list is made per booking and assigned back to that booking
                            // below, so after the loop MyBookingLines holds only the last
                            // booking's lines.
                            viewModel.Me.MyBookingLines = new List<RENSANORBookingLine>();
                            foreach (var lines in bookingInfo.BookingLines)
                            {
                                // Start and end timestamps become 24-hour "HH:mm" strings, such as
                                // 14:05.
                                DateTime StartDateTime = RENSANORFunctions.DateTimeFromSecondsGlobal(lines.StartTimeStamp);
                                lines.StartTime = StartDateTime.ToString("HH:mm");
                                DateTime EndDateTime = RENSANORFunctions.DateTimeFromSecondsGlobal(lines.EndTimeStamp);
                                lines.EndTime = EndDateTime.ToString("HH:mm");
                                viewModel.Me.MyBookingLines.Add(lines);
                            }
                            bookingInfo.BookingLines = viewModel.Me.MyBookingLines;

							// Combined receives every booking; each booking then goes into exactly
							// one of the upcoming or past lists.
							viewModel.Me.MyBookingInfoCombined.Add(bookingInfo);
							// Only year, month and day are compared, so a booking earlier today
							// still counts as upcoming. For example, if today is the 15th, a
							// booking on the 15th or later this month is upcoming and one on the
							// 14th is past. A booking in an earlier month of this year is past,
							// and one in any later year is upcoming.
							if (DateTime.Now.Year == parsedDate.Year)
                            {
                                if (DateTime.Now.Month == parsedDate.Month)
                                {
									if (DateTime.Now.Day <= parsedDate.Day)
									{
										viewModel.Me.MyBookingInfo.Add(bookingInfo);
									}
									else
									{
										viewModel.Me.MyBookingInfoPast.Add(bookingInfo);
									}
								}
								else if (DateTime.Now.Month < parsedDate.Month)
								{
									viewModel.Me.MyBookingInfo.Add(bookingInfo);
								}
                                else
                                {
									viewModel.Me.MyBookingInfoPast.Add(bookingInfo);
								}
							}
							else if (DateTime.Now.Year < parsedDate.Year)
							{
								viewModel.Me.MyBookingInfo.Add(bookingInfo);
							}
                            else
							{
								viewModel.Me.MyBookingInfoPast.Add(bookingInfo);
							}

						}

                        DependencyService.Get<Salon.Interfaces.IUserInfo>().SaveAppointmentDays(JsonConvert.SerializeObject(AppointmentDays));
						// The badge and footer count only upcoming bookings, not past ones.
						HasBooking.IsVisible = viewModel.Me.MyBookingInfo.Count > 0;
                        BookingCount.Text = viewModel.Me.MyBookingInfo.Count.ToString() ?? "";
                        App.NoOfFutureBookings = viewModel.Me.MyBookingInfo.Count;
                        Footer.FutureBookingsCount = App.NoOfFutureBookings.ToString();
                        Footer.HasFutureBookings = App.NoOfFutureBookings > 0;
                    }
                    else
                    {
                        // With no bookings, the badge is hidden and the shared count is reset to
                        // zero.
                        HasBooking.IsVisible = false;
                        App.NoOfFutureBookings = 0;
                        Footer.FutureBookingsCount = App.NoOfFutureBookings.ToString();
                        Footer.HasFutureBookings = false;
                    }
                }
                else
                {
                    // A non-success response resets the badge the same way as an empty list.
                    HasBooking.IsVisible = false;
                    App.NoOfFutureBookings = 0;
                    Footer.FutureBookingsCount = App.NoOfFutureBookings.ToString();
                    Footer.HasFutureBookings = false;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// When hasDataChanged is true, settings are fetched with a loading indicator, stored as
        /// JSON with their timestamp, and applied. Otherwise they are reloaded from stored JSON. A
        /// RefreshedOn of "fail", sent by GetLastUpdateDate when the timestamp check fails, first
        /// shows an alert and logs out, then still loads the cached settings.
        /// </summary>
        public async void GetAppSettings(bool hasDataChanged, string RefreshedOn)
        {
            if (hasDataChanged)
            {
                RENSANORDialogs.ShowLoading();
                //WebService Call
                var resonse = await viewModel.GetSettingsAsync();
				RENSANORDialogs.HideLoading();
				// The grid is shown once the fetch returns, whatever its outcome.
				GridLayout.IsVisible = true;
				if (resonse.NoInternet)
                {
                    RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
                }
                else if (resonse.IsSuccess && resonse.AppSettings != null)
                {
                    try
                    {
                        // App.AppSettings must be assigned before SetResourceColor and
                        // RefreshColorInHeaderFooter, which read it.
                        App.AppSettings = resonse.AppSettings;
                        DependencyService.Get<Salon.Interfaces.IUserInfo>().SaveSettingsData(JsonConvert.SerializeObject(resonse.AppSettings));
                        // The stored timestamp is what GetLastUpdateDate compares against next
                        // time, so it is saved only after the settings data.
                        DependencyService.Get<Salon.Interfaces.IUserInfo>().SaveSettingsLastUpdatedDate(RefreshedOn);
                        App.AppSettings = resonse.AppSettings;
                        RENSANORFunctions.SetResourceColor();
						RefreshColorInHeaderFooter();
						if (RENSANORFunctions.CheckAppVersion())
                            await DisplayAlert("Alert", RENSANORConstants.kMsgUpdatedVersion, "OK");
                    }
                    catch (Exception ex)
                    {
                        // Clearing the timestamp after a failure makes the next check see it as
                        // empty and take the fetch path again.
                        DependencyService.Get<Salon.Interfaces.IUserInfo>().SaveSettingsLastUpdatedDate("");
                    }

                }
                else
                {
                    RENSANORDialogs.ShowErrorAlert(resonse.Message);
                }
            }
            else
            {
                if (RefreshedOn == "fail")
                {
                    await DisplayAlert("Token Expired", "Please contact the salon", "OK");
                    LogoutTheUser();
                }
                // Reads the JSON stored by SaveSettingsData on an earlier fetch.
                App.AppSettings = JsonConvert.DeserializeObject<Salon.Models.RENSANORAppSettings>(DependencyService.Get<Salon.Interfaces.IUserInfo>().GetSettingsData());
                RENSANORFunctions.SetResourceColor();
                GridLayout.IsVisible = true;
				RefreshColorInHeaderFooter();
				if (RENSANORFunctions.CheckAppVersion())
                    await DisplayAlert("Alert", RENSANORConstants.kMsgUpdatedVersion, "OK");
            }
        }

		/// <summary>
		/// The cached salon list is used when present. Otherwise the list is fetched and cached
		/// only if the message contains "success" and data is present. Any other response is thrown
		/// with the server message, or a default text when the message is empty, and the catch
		/// shows it.
		/// </summary>
		private async void Handle_TMClicked(object s, EventArgs e)
		{
			try
			{
				string localSalonsList = DependencyService.Get<Salon.Interfaces.IUserInfo>().GetSalonList();
				List<RENSANORSalon> salons = new List<RENSANORSalon>();
				if (!String.IsNullOrEmpty(localSalonsList))
                {
					salons = JsonConvert.DeserializeObject<List<RENSANORSalon>>(localSalonsList);
				}
				else
				{
					RENSANORDialogs.ShowLoading();
					//WebService Call
					var response = await viewModel.GetSalonListAsync();
					RENSANORDialogs.HideLoading();
					if (response.Message.ToLower().Contains("success") && response.Data != null)
					{
						salons = response.Data.Salons;
						DependencyService.Get<Salon.Interfaces.IUserInfo>().SaveSalonList(JsonConvert.SerializeObject(salons));
					}
					else
					{
						throw new Exception(!string.IsNullOrEmpty(response.Message) ? response.Message : "Couldn't connect to server please try again later.");
					}
				}

				await Navigation.PushAsync(new GGStylistsPage(salons));
			}
			catch (Exception ex)
			{
				RENSANORDialogs.ShowErrorAlert(ex.Message);
			}
		}

		/// <summary>
		/// Navigates only when Status contains "success" in any case and at least one card is
		/// returned. The cards are handed to the loyalty page through App.LoyaltyCards.
		/// </summary>
		async void Handle_LoyaltyClicked(object s, EventArgs e)
		{
            RENSANORDialogs.ShowLoading();
            RENSANORCloudDataStore store = new RENSANORCloudDataStore();
            var loyaltyCards = await store.GetLoyaltyCardsAsync(DependencyService.Get<Salon.Interfaces.IUserInfo>().GetUserID());
            RENSANORDialogs.HideLoading();
            if (loyaltyCards.Status.ToLower().Contains("success"))
            {
                if (loyaltyCards.Data != null && loyaltyCards.Data.LoyaltyCards.Count > 0)
                {
                    App.LoyaltyCards = loyaltyCards.Data.LoyaltyCards;
                    await Navigation.PushAsync(new RENSANORLoyaltyPage());
                }
                else
                {
                    RENSANORDialogs.ShowErrorAlert("No active loyalty cards are available at the moment.");
                }
            }
            else
            {
                RENSANORDialogs.ShowErrorAlert("Error retrieving data, please try again later.");
            }
        }

        void Handle_MyBookingsClicked(object sender, EventArgs e)
        {
            Navigation.PushAsync(new RENSANORMyBookingsPage());
        }

        void Handle_MakeBookingClicked(object sender, EventArgs e)
        {
            // Replaces the whole main page with a new navigation root, discarding this stack,
            // unlike the other buttons, which push.
            Application.Current.MainPage = new NavigationPage(new RENSANORSelectSalonPage());
        }

        void Handle_ChangeMyDetailsClicked(object sender, EventArgs e)
        {
            Navigation.PushAsync(new RENSANORChangeDetailsPage());
        }

        async void Handle_LogoutClicked(object sender, EventArgs e)
        {
            // Only a "Yes" answer logs out.
            bool answer = await UserDialogs.Instance.ConfirmAsync(new Acr.UserDialogs.ConfirmConfig
            {
                Title = "Logout",
                Message = "Are you sure you want to logout?",
                OkText = "Yes",
                CancelText = "No"
            });
            if (answer)
            {
                LogoutTheUser();
            }
        }

        /// <summary>
        /// The view model's Facebook logout is started but not awaited. The booking count is then
        /// reset and the login page becomes the new root.
        /// </summary>
        public void LogoutTheUser()
        {
            viewModel.LogoutFacebookUserAsync();
            App.NoOfFutureBookings = 0;
            Application.Current.MainPage = new NavigationPage(new RENSANORLoginPage());
        }

        /// <summary>
        /// Loyalty button visibility is set first, then timestamps decide the settings path. Equal
        /// stored and server timestamps reload the cache. Different ones, or an empty stored value,
        /// fetch fresh settings. A failed response passes "fail".
        /// </summary>
        public async void GetLastUpdateDate()
        {
            var hasLoyaltyCards = await viewModel.GetLoyaltyCards();
            ButtonLoyalty.IsVisible = hasLoyaltyCards;
            var response = await viewModel.GetLastUpdatedDate();
            if (response.NoInternet)
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
            }
            else if (response.IsSuccess && response.Data != null)
            {
                // The Blue flag switches App.BackendUrl to a fixed alternate address before
                // settings are loaded.
                if (response.Data.Blue)
                {
                    App.BackendUrl = "https://bluehub.example/BookingApp";
                }
                string existingDate = DependencyService.Get<Salon.Interfaces.IUserInfo>().GetSettingsLastUpdatedDate();
                if (!string.IsNullOrEmpty(existingDate))
                {
                    DateTime existingDateTime;
                    // Both strings use "yyyy/MM/dd HH:mm:ss". A value that fails to parse becomes
                    // DateTime.MinValue, so if both fail they compare equal and the cached
                    // settings are reused.
                    DateTime.TryParseExact(existingDate, "yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out existingDateTime);
                    DateTime responseDateTime;
                    DateTime.TryParseExact(response.Data.RefreshedOn, "yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out responseDateTime);

                    if (existingDateTime == responseDateTime)
                    {
                        GetAppSettings(false, response.Data.RefreshedOn);
                    }
                    else
                    {
                        GetAppSettings(true, response.Data.RefreshedOn);
                    }
                }
                else
                {
                    GetAppSettings(true, response.Data.RefreshedOn);
                }
            }
            else
            {
                GetAppSettings(false, "fail");
            }

        }

		// Generic
		void RefreshColorInHeaderFooter()
		{
			try
			{
				// For this key only button borders are colored and ButtonTM is left alone; for
				// other keys all six buttons, including ButtonTM, get a fill color.
				if (IsBrarevel)
				{
					ButtonMyBookings.BorderColor = Color.FromHex(App.AppSettings.ButtonColor);
					ButtonMakeBooking.BorderColor = Color.FromHex(App.AppSettings.ButtonColor);
					ButtonChangeDetails.BorderColor = Color.FromHex(App.AppSettings.ButtonColor);
					ButtonLogout.BorderColor = Color.FromHex(App.AppSettings.ButtonColor);
					ButtonLoyalty.BorderColor = Color.FromHex(App.AppSettings.ButtonColor);
				}
				else
				{
					ButtonTM.Color = Color.FromHex(App.AppSettings.ButtonColor);
					ButtonMyBookings.Color = Color.FromHex(App.AppSettings.ButtonColor);
					ButtonMakeBooking.Color = Color.FromHex(App.AppSettings.ButtonColor);
					ButtonChangeDetails.Color = Color.FromHex(App.AppSettings.ButtonColor);
					ButtonLogout.Color = Color.FromHex(App.AppSettings.ButtonColor);
					ButtonLoyalty.Color = Color.FromHex(App.AppSettings.ButtonColor);
				}

				// These apply for every key. An exception partway through, such as App.AppSettings
				// being null, is swallowed, and the remaining properties keep their previous
				// values.
				Header.LogoURL = App.AppSettings.LogoImage;
				Header.BackgroundColor = Color.FromHex(App.AppSettings.HeaderColor);
				Footer.BackgroundColor = Color.FromHex(App.AppSettings.FooterColor);
				Footer.SourceBook = Color.FromHex(App.AppSettings.BookInBottomMenuColor);
				Footer.SourceGiftCard = Color.FromHex(App.AppSettings.GiftCardInBottomMenuColor);
				Footer.SourceContact = Color.FromHex(App.AppSettings.ContactInBottomMenuColor);
				LblUsername.TextColor = Color.FromHex(App.AppSettings.TextColor);
				HasBooking.BackgroundColor = Color.FromHex(App.AppSettings.BadgeBackgroundColor);
				BookingCount.TextColor = Color.FromHex(App.AppSettings.BadgeTextColor);
				MainBG.BackgroundColor = Color.FromHex(App.AppSettings.BackgroundColour);
				MainBG.Source = RENSANORFunctions.BackgroundImageSource();
				ProfileBG.BorderColor = Color.FromHex(App.AppSettings.ContactTeamMember1Color);
				Footer.SourceMe = Color.FromHex(App.AppSettings.SelectedInBottomTabColor);
				lblPointsLabel.TextColor = Color.FromHex(App.AppSettings.TextColor);
				ProfileImage.Transformations = new List<FFImageLoading.Work.ITransformation>
				{
					new FFImageLoading.Transformations.RoundedTransformation
					{
						BorderHexColor = App.AppSettings.ContactTeamMember1Color,
						BorderSize = Device.RuntimePlatform == Device.iOS ? 50 : 30,
						Radius = 300
					}
				};
			}
			catch (Exception ex)
			{
			}
		}
	}
}
