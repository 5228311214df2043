/*
 * Lets the user choose a salon, fills the shared App.GlobalBasket with the chosen salon's details,
 * and keeps a cached salon list and service list in step with the server. The constructor builds a
 * fresh basket from stored appointment days and the cached salon list, and opens the booking flow
 * straight away when only one salon is cached. Each time the page appears, GetLastUpdateDate
 * compares the stored refresh stamp with the server's. It then calls GetSalonListAsync, which
 * either refetches salons and starts GetServiceListAsync for each one, or reloads the list from
 * cache. Fetch failures clear the stored stamp so that the next appearance refetches everything.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Salon.Interfaces;
using Salon.Models;
using Salon.Services;
using Salon.ViewModels;
using Salon.Views;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace Salon.Views
{
    public partial class RENSANORSelectSalonPage : ContentPage
    {
        /// <summary>
        /// Set in the constructor and used by all three fetch methods for their server calls.
        /// </summary>
        RENSANORSelectSalonPageViewModel viewModel;
        public RENSANORSelectSalonPage(bool FromContact = false)
        {
            try
            {
                InitializeComponent();

                MainBG.BackgroundColor = Color.FromHex(App.AppSettings.BackgroundColour);
                MainBG.Source = RENSANORFunctions.BackgroundImageSource();
                Header.LogoURL = App.AppSettings.LogoImage;
                BindingContext = viewModel = new RENSANORSelectSalonPageViewModel();
                Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, false);
                On<iOS>().SetUseSafeArea(true);
                if (RENSANORFunctions.CheckAppVersion())
                {
                    DisplayAlert("Alert", RENSANORConstants.kMsgUpdatedVersion, "OK");
                }
                // Coming from the contact screen keeps the existing basket and opens the calendar
                // at once, skipping the basket reset and the salon list.
                if (FromContact)
                {
                    Navigation.PushAsync(new RENSANORRadCalendarPage(false, false, false));
                }
                else
                {
                    // A new basket replaces any earlier one, so items and choices from a previous
                    // visit are discarded.
                    App.GlobalBasket = new RENSANORGlobalBasket()
                    {
                        SelectedDate = DateTime.Now,
                        BasketItems = new List<RENSANORBasketItem>(),
                        AppointmentDays = new List<string>()
                    };
                    // Appointment days are stored as a JSON array of strings; if nothing is
                    // stored, the list stays empty.
                    var AppDays = DependencyService.Get<IUserInfo>().GetAppointmnentDays();
                    if (!string.IsNullOrEmpty(AppDays))
                    {
                        App.GlobalBasket.AppointmentDays = Newtonsoft.Json.JsonConvert.DeserializeObject<List<string>>(AppDays);
                    }
                    var salonList = DependencyService.Get<IUserInfo>().GetSalonList();
                    List<RENSANORSalon> _SalonData = Newtonsoft.Json.JsonConvert.DeserializeObject<List<RENSANORSalon>>(salonList);
                    ListSalons.ItemsSource = _SalonData;
                    // With exactly one salon its details go straight into the basket and the list
                    // is bypassed; with zero or several (or a null result), the list is left for
                    // the user.
                    if (_SalonData?.Count == 1)
                    {
                        App.GlobalBasket.SalonID = _SalonData[0].SalonID;
                        App.GlobalBasket.SalonName = _SalonData[0].Name;
                        App.GlobalBasket.AnonymousMode = _SalonData[0].AnonymousMode;
                        App.GlobalBasket.PhoneNumber = _SalonData[0].PhoneNumber;
                            App.GlobalBasket.ClosedDays = _SalonData[0].ClosedDays;
                        App.GlobalBasket.SpecialDays = _SalonData[0].SpecialDays;
                        App.GlobalBasket.SpecialDayMessage = _SalonData[0].SpecialDayMessage;
                        App.GlobalBasket.BookingMessage = _SalonData[0].OnlineBookingsBookingScreenMessage;
                        // For either of these two key values the flow goes to the service page
                        // with today's date at midnight, rather than to the calendar.
                        if (App.API_KEY== "YOUR_API_KEY_1" || App.API_KEY== "YOUR_API_KEY_2")
                        {
                            App.GlobalBasket.SelectedDate = DateTime.Today;
                            Navigation.PushAsync(new SelectServicePage("SEE ALL", false));
                        }
                        else
                        {
                            Navigation.PushAsync(new RENSANORRadCalendarPage(false, false, true));
                        }

                    }
                }

            }
            catch (Exception ex)
            {
				RENSANORDialogs.ShowErrorAlert(ex.Message);
			}
		}

        /// <summary>
        /// Runs on every appearance, including returns from later pages, so the staleness check
        /// repeats each time.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();           
            GetLastUpdateDate();
        }

        private void ListSalons_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var _data = (RENSANORSalon)e.SelectedItem;
            if (App.GlobalBasket != null)
            {
                // Picking a different salon than the basket holds starts a new basket and drops
                // its items; picking the same salon keeps them. For example, a basket for salon A
                // is kept when A is tapped and replaced when B is tapped.
                if (App.GlobalBasket.SalonID != null && App.GlobalBasket.SalonID != _data.SalonID)
                {
                    App.GlobalBasket = new RENSANORGlobalBasket { SelectedDate = DateTime.Now, BasketItems = new List<RENSANORBasketItem>() };
                }
            }
            else
            {
                App.GlobalBasket = new RENSANORGlobalBasket();
            }
            App.GlobalBasket.SalonID = _data.SalonID;
            App.GlobalBasket.SalonName = _data.Name;
            App.GlobalBasket.AnonymousMode = _data.AnonymousMode;
            App.GlobalBasket.PhoneNumber = _data.PhoneNumber;
            App.GlobalBasket.ClosedDays = _data.ClosedDays;
            App.GlobalBasket.SpecialDays = _data.SpecialDays;
            App.GlobalBasket.SpecialDayMessage = _data.SpecialDayMessage;
            App.GlobalBasket.BookingMessage = _data.OnlineBookingsBookingScreenMessage;
            // The date is reset to now on every selection, even when the basket is kept.
            App.GlobalBasket.SelectedDate = DateTime.Now;
            Navigation.PushAsync(new RENSANORRadCalendarPage(false, false, false));
        }

        /// <summary>
        /// Declared async void and not awaited by OnAppearing, so the page shows before this check
        /// finishes.
        /// </summary>
        public async void GetLastUpdateDate()
        {
			try
			{
                
				RENSANORLastUpdateDateResponse apiResult = await viewModel.GetLastUpdatedDate();
				// With no internet the user is warned and the cached list from the constructor
				// stays in place.
				if (apiResult.NoInternet)
				{
					RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
					return;
				}
				if (apiResult.IsSuccess)
				{
					if (apiResult.Data != null)
					{
						var SavedRefreshDate = DependencyService.Get<IUserInfo>().GetSalonLastUpdatedDate();
						if (!String.IsNullOrEmpty(SavedRefreshDate))
						{
							DateTime _SavedRefreshedOn;
							// If either stamp fails to parse it becomes DateTime.MinValue; if both
							// fail they compare equal and the cache path is taken.
							DateTime.TryParseExact(SavedRefreshDate, "yyyy/MM/dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out _SavedRefreshedOn);

							DateTime _RefreshedOn;
							DateTime.TryParseExact(apiResult.Data.RefreshedOn, "yyyy/MM/dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out _RefreshedOn);

							if (_SavedRefreshedOn == _RefreshedOn)
							{
								GetSalonListAsync(false, apiResult.Data.RefreshedOn);
							}
							else
							{
								GetSalonListAsync(true, apiResult.Data.RefreshedOn);
							}
						}
						else
						{
							// With no stored stamp, on first run or after a failure cleared it, a
							// full fetch is forced.
							GetSalonListAsync(true, apiResult.Data.RefreshedOn);
						}
					}
				}

			}
			catch (Exception ex)
			{
				RENSANORDialogs.ShowErrorAlert(ex.Message);
			}
      
        }
        /// <summary>
        /// When hasDataChanged is true, salons are fetched and cached along with their services and
        /// the new stamp; when false, the list is rebuilt from the cached JSON.
        /// </summary>
        public async void GetSalonListAsync(bool hasDataChanged, string RefreshedOn)
        {
			try
			{
				if (hasDataChanged)
                {
                    RENSANORDialogs.ShowLoading();
                    RENSANORSalonContactList apiResult = await viewModel.GetSalonListAsync();
                    RENSANORDialogs.HideLoading();
                    if (apiResult.NoInternet)
                    {
                        RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
                        return;
                    }
                    if (apiResult.IsSuccess)
                    {
                        // An empty or missing salon list changes neither the cache nor the stamp,
                        // so the next appearance fetches again.
                        if (apiResult.Data != null && apiResult.Data.Salons != null && apiResult.Data.Salons.Count > 0)
                        {
                            DependencyService.Get<IUserInfo>().SaveSalonList(JsonConvert.SerializeObject(apiResult.Data.Salons));
                            ListSalons.ItemsSource = apiResult.Data.Salons;
                            // Cached services are cleared first because each GetServiceListAsync
                            // call appends to the stored list.
                            DependencyService.Get<IUserInfo>().SaveServiceList("");
                            foreach (var SalonDta in apiResult.Data.Salons)
                            {
                                // These calls are not awaited, so all salons' service fetches run
                                // at the same time, and the loop moves on before any of them
                                // completes.
                                GetServiceListAsync(SalonDta.SalonID);
                            }
                            // The stamp is saved once the salon list is stored, while the service
                            // fetches may still be running; a later failure in one of them clears
                            // it again.
                            DependencyService.Get<IUserInfo>().SaveSalonLastUpdatedDate(RefreshedOn);
                        }
                    }
				    }
                else
                {
                    List<RENSANORSalon> _SalonData = Newtonsoft.Json.JsonConvert.DeserializeObject<List<RENSANORSalon>>(DependencyService.Get<IUserInfo>().GetSalonList());
                    foreach (var item in _SalonData)
                    {
                        // Only this cache path swaps an empty image link, or one containing
                        // "noimage" in any letter case, for the "icon" image.
                        if (String.IsNullOrEmpty(item.ImageLink) || item.ImageLink.ToLower().Contains("noimage"))
                        {
                            item.ImageLink = "icon";
                        }
                    }
                    ListSalons.ItemsSource = _SalonData;
                }
			}
			catch (Exception)
			{
                // Clearing the stamp makes the next GetLastUpdateDate find no saved date and do a
                // full fetch.
                DependencyService.Get<IUserInfo>().SaveSalonLastUpdatedDate("");
			}
        }
        /// <summary>
        /// Fetches one salon's services, tags the result with SalonId, and appends it to the cached
        /// JSON list, starting a new list if the cache is empty.
        /// </summary>
        public async void GetServiceListAsync(string SalonId)
        {
			try
			{
				RENSANORDialogs.ShowLoading();
				RENSANORServiceList apiResult = await viewModel.GetSalonServiceListAsync(SalonId);
				RENSANORDialogs.HideLoading();
				if (apiResult.NoInternet)
				{
					RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
					return;
				}
				if (apiResult.IsSuccess)
				{
					if (apiResult.Data != null && apiResult.Data.Services != null && apiResult.Data.Services.Count > 0)
					{
						var ServiceList = DependencyService.Get<IUserInfo>().GetServiceList();
						// The tag lets the cached entries, stored as one combined list, be told
						// apart by salon.
						apiResult.Data.SalonID = SalonId;
						if (!String.IsNullOrEmpty(ServiceList))
						{
							var _OldData = Newtonsoft.Json.JsonConvert.DeserializeObject <List<RENSANORServiceListData>>(ServiceList);
							_OldData.Add(apiResult.Data);
							DependencyService.Get<IUserInfo>().SaveServiceList(JsonConvert.SerializeObject(_OldData));
						}
						else
						{
							List<RENSANORServiceListData> serviceListData = new List<RENSANORServiceListData>();
							serviceListData.Add(apiResult.Data);
							DependencyService.Get<IUserInfo>().SaveServiceList(JsonConvert.SerializeObject(serviceListData));
						}
					}
				}
				else
				{
					// An unsuccessful response clears the stamp so that the whole list is rebuilt
					// on the next appearance.
					DependencyService.Get<IUserInfo>().SaveSalonLastUpdatedDate("");
				}
			}
			catch (Exception)
			{
                DependencyService.Get<IUserInfo>().SaveSalonLastUpdatedDate("");
			}
        }
    }
}
