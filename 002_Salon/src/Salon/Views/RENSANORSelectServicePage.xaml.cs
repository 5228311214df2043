/*
 * Lists the services of the current salon, lets the user filter them by search text or, for some
 * API keys, by a subcategory picker, and routes the chosen service to the next booking step. Each
 * time the page appears, GetServiceListAsync first tries the service list cached through
 * IUserInfo. It calls the server only when no cached entry for App.GlobalBasket.SalonID has
 * services, and it caches a successful server result again. Selecting a service may first push the
 * question page when a skin test is required, and that page's QuestionServiceEvent comes back to
 * QuestionMarkEventHandler. The last step pushes the team member page or, in anonymous mode, adds
 * a basket item and opens the basket page, with App.GlobalBasket carrying state shared across
 * these pages.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Salon.Controls;
using Salon.Interfaces;
using Salon.Models;
using Salon.Services;
using Salon.ViewModels;
using Xamarin.Forms;

namespace Salon.Views
{
    public partial class RENSANORSelectServicePage : ContentPage
    {
        /// <summary>
        /// Holds the loaded services and questions plus the last tapped service, which the
        /// navigation helpers read.
        /// </summary>
        RENSANORSelectServicePageViewModel viewModel;
        /// <summary>
        /// Set once in the constructor; when true the subcategory picker is shown and filled, and
        /// the chosen category is remembered in the basket.
        /// </summary>
        public bool SalonFlawless { get; private set; }
        string _salonID;

        public RENSANORSelectServicePage(string SalonID)
        {
            try
            {
                InitializeComponent();

                this.MainBG.BackgroundColor = Color.FromHex(App.AppSettings.BackgroundColour);
                MainBG.Source = RENSANORFunctions.BackgroundImageSource();

                Header.LogoURL = App.AppSettings.LogoImage;

                _salonID = SalonID;
                BindingContext = viewModel = new RENSANORSelectServicePageViewModel(SalonID);

                NavigationPage.SetHasNavigationBar(this, false);
                Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SetUseSafeArea(On<Xamarin.Forms.PlatformConfiguration.iOS>(), true);

                // The picker is enabled only when App.API_KEY equals one of the three listed
                // values; any other key hides it.
                if (App.API_KEY == "API-KEY-PLACEHOLDER-1" || App.API_KEY == "API-KEY-PLACEHOLDER-2" || App.API_KEY == "API-KEY-PLACEHOLDER-3")
                {
                    SalonFlawless = true;
                    PickerStack.IsVisible = true;
                }
                else
                {
                    SalonFlawless = false;
                    PickerStack.IsVisible = false;
                }
            }
            catch (Exception ex)
            {
                RENSANORDialogs.ShowErrorAlert(ex.Message);
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Called without awaiting, so loading runs every time the page comes into view again,
            // for example after returning from the team member page.
            GetServiceListAsync();
        }

        public async void GetServiceListAsync()
        {
            bool fetchFromServer = true;
            string categoryItem = "";
            if (SalonFlawless)
            {
                // The picker is rebuilt on every load, so clearing it first avoids duplicate
                // categories and a second SEE ALL entry.
                picker.Items.Clear();
            }
            string servicesData = DependencyService.Get<IUserInfo>().GetServiceList();
            if (!string.IsNullOrEmpty(servicesData))
            {
                List<RENSANORServiceListData> serviceList = JsonConvert.DeserializeObject<List<RENSANORServiceListData>>(servicesData);
                RENSANORServiceListData mySalon = new RENSANORServiceListData();

                // Scans the whole list without breaking, so if several entries share the basket's
                // SalonID the last one wins; with no match mySalon stays a newly constructed
                // object.
                foreach (RENSANORServiceListData item in serviceList)
                {
                    if (item.SalonID == App.GlobalBasket.SalonID)
                        mySalon = item;
                }

                if (mySalon.Services != null)
                {
                    // ToList forces the lazy Select to run, so the trim is actually applied to
                    // each service in place.
                    mySalon.Services.Select(s => s.SubCategory = s.SubCategory.Trim()).ToList();
                    viewModel.SelectService.Services = mySalon.Services;
                    viewModel.SelectService.Questions = mySalon.Questions;
                    // Services whose image equals the fixed no-image URL get the local icon.png
                    // instead; ToList again forces the assignments to run.
                    viewModel.SelectService.Services.Where(s => s.ServiceImage == "https://media-storage.example/useruploads/images/noimage.png").Select(s => s.ServiceImage = "icon.png").ToList();
                    ListServices.ItemsSource = viewModel.SelectService.Services;
                    fetchFromServer = false;
                    if (SalonFlawless)
                    {
                        // A category is added only when it differs from the previous service's, so
                        // categories must arrive grouped; for subcategories A, A, B, A the picker
                        // gets A, B, A.
                        for (int i = 0; i < viewModel.SelectService.Services.Count; i++)
                        {
                            if (categoryItem != viewModel.SelectService.Services[i].SubCategory)
                            {
                                categoryItem = viewModel.SelectService.Services[i].SubCategory;
                                picker.Items.Add(categoryItem);
                            }
                        }
                    }
                }
            }

            // Reached when nothing was cached, the cache had no matching salon, or the match had
            // null Services.
            if (fetchFromServer)
            {
                RENSANORDialogs.ShowLoading();
                RENSANORServiceList response = await viewModel.GetSalonServiceListAsync();
                RENSANORDialogs.HideLoading();

                if (response.NoInternet)
                {
                    RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
                }
                else if (response.IsSuccess)
                {
                    if (response.Data != null && response.Data.Services != null && response.Data.Services.Count > 0)
                    {
                        response.Data.Services.Select(s => s.SubCategory = s.SubCategory.Trim()).ToList();
                        viewModel.SelectService.Services = response.Data.Services;
                        viewModel.SelectService.Questions = response.Data.Questions;
                        viewModel.SelectService.Services.Where(s => s.ServiceImage == "https://media-storage.example/useruploads/images/noimage.png").Select(s => s.ServiceImage = "icon.png").ToList();
                        ListServices.ItemsSource = viewModel.SelectService.Services;

                        if (SalonFlawless)
                        {
                            for (int i = 0; i < viewModel.SelectService.Services.Count; i++)
                            {
                                if (categoryItem != viewModel.SelectService.Services[i].SubCategory)
                                {
                                    categoryItem = viewModel.SelectService.Services[i].SubCategory;
                                    picker.Items.Add(categoryItem);
                                }
                            }
                        }

                        // Only the current salon's data is saved, wrapped in a one-element list so
                        // it has the same shape as the cached data read above.
                        List<RENSANORServiceListData> listServices = new List<RENSANORServiceListData>();
                        listServices.Add(response.Data);
                        DependencyService.Get<IUserInfo>().SaveServiceList(JsonConvert.SerializeObject(listServices));
                    }
                    else
                    {
                        // A successful response with null data or zero services shows this message
                        // and leaves the list unchanged.
                        RENSANORDialogs.ShowValidationAlert("No Services found!");
                    }
                }
                else
                {
                    RENSANORDialogs.ShowErrorAlert(response.Message);
                }
            }

            // The category chosen on an earlier visit is reselected before SEE ALL is appended, so
            // SEE ALL is the last picker item, which SendUserToTeamMembersPage relies on.
            if (SalonFlawless)
            {
                if (!string.IsNullOrEmpty(App.GlobalBasket.SelectedCategory))
                {
                    for (int i = 0; i < picker.Items.Count; i++)
                    {
                        // There is no break, so if the same name appears twice the later index is
                        // selected.
                        if (picker.Items[i] == App.GlobalBasket.SelectedCategory)
                        {
                            picker.SelectedIndex = i;
                        }
                    }
                }
                picker.Items.Add("SEE ALL");
            }
        }

        void Handle_SelectedIndexChanged(object sender, EventArgs e)
        {
            Picker picker = (Picker)sender;
            int selectedIndex = picker.SelectedIndex;
            // Hides the prompt label once the picker fires, whatever was chosen.
            pickerLabel.IsVisible = false;
            if (selectedIndex != -1)
            {
                // SEE ALL restores the full list; any other entry shows only services whose
                // SubCategory matches it exactly.
                if (picker.Items[selectedIndex] == "SEE ALL")
                {
                    ListServices.ItemsSource = viewModel.SelectService.Services;
                }
                else
                {
                    ListServices.ItemsSource = viewModel.SelectService.Services.Where(x => x.SubCategory == picker.Items[selectedIndex]);
                }
            }
        }

        private void ListServices_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // A null selection arrives when the selection is cleared; returning here avoids
            // casting null.
            if (e.SelectedItem == null)
                return;
            viewModel.SelctedService = (RENSANORService)e.SelectedItem;

            // The question page is shown only when the service needs a skin test, the salon has
            // questions, and they have not been shown yet for this basket; otherwise booking
            // continues directly.
            if (viewModel.SelctedService.SkinTestRequired && viewModel.SelectService.Questions.Count > 0)
            {
                if (!App.GlobalBasket.VisitedSkinTestPage)
                {
                    // The date is passed as text with a two-digit day, the full month name and a
                    // four-digit year, separated by slashes.
                    string dateRequested = App.GlobalBasket.SelectedDate.ToString("dd/MMMM/yyyy");
                    RENSANORQuestionsPage QuestionsPage = new RENSANORQuestionsPage(viewModel.SelectService.Questions, viewModel.SelectService.SalonID, viewModel.SelctedService.ServiceId, dateRequested);
                    // Subscribing before the push lets the outcome raised by the question page
                    // reach this page.
                    QuestionsPage.QuestionServiceEvent += QuestionMarkEventHandler;
                    Navigation.PushAsync(QuestionsPage);
                    return;
                }
                SendUserToTeamMembersPage();
                return;
            }

            SendUserToTeamMembersPage();
        }

        /// <summary>
        /// Copies the question outcome into the basket. A yes answer resets both flags and replaces
        /// the whole navigation stack with a new salon selection page, while all no continues to
        /// team member selection.
        /// </summary>
        public void QuestionMarkEventHandler(object sender, EventArgs e)
        {
            var args = (QuestionServiceArgs)e;

            App.GlobalBasket.VisitedSkinTestPage = args.VisitedSkinTestPage;
            App.GlobalBasket.AnsweredQuestion = args.AnsweredQuestion;

            if (App.GlobalBasket.AnsweredQuestion)
            {
                App.GlobalBasket.VisitedSkinTestPage = false;
                App.GlobalBasket.AnsweredQuestion = false;
                Application.Current.MainPage = new NavigationPage(new RENSANORSelectSalonPage(false));
                return;
            }

            SendUserToTeamMembersPage();
        }

        void SearchBar_TextChanged(System.Object sender, Xamarin.Forms.TextChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(e.NewTextValue))
            {
                ListServices.ItemsSource = viewModel.SelectService.Services;
            }
            else
            {
                // Case-insensitive substring match on the trimmed service name or subcategory; an
                // empty query restores the full list.
                ListServices.ItemsSource = viewModel.SelectService.Services.Where(x => x.Service.Trim().ToLower().Contains(e.NewTextValue.ToLower()) || x.SubCategory.Trim().ToLower().Contains(e.NewTextValue.ToLower()));
            }
        }

        void SendUserToTeamMembersPage()
        {
            // Anonymous bookings skip the team member choice and go straight to the basket.
            if (App.GlobalBasket.AnonymousMode)
            {
                SendUserToBasketPage();
                return;
            }

            if (SalonFlawless)
            {
                // A category is remembered only when an entry other than the final SEE ALL is
                // selected; no selection or SEE ALL stores an empty string.
                if (picker.SelectedIndex != -1 && picker.SelectedIndex != picker.Items.Count - 1)
                {
                    int selectedIndex = picker.SelectedIndex;
                    App.GlobalBasket.SelectedCategory = picker.Items[selectedIndex];
                }
                else
                {
                    App.GlobalBasket.SelectedCategory = "";
                }
            }

            // The upsell is the first service whose ServiceId equals the selected service's
            // UpgradeServiceID, or null if none matches.
            RENSANORService upsellService = viewModel.SelectService.Services.FirstOrDefault(s => s.ServiceId == viewModel.SelctedService.UpgradeServiceID);

            RENSANORSelectTeamMemberPage SelectTeamPage = new RENSANORSelectTeamMemberPage(App.GlobalBasket.SalonID, viewModel.SelctedService.ServiceInfo,
                                                                                 viewModel.SelctedService.ServiceId, upsellService, viewModel.SelctedService.Service, false);

            Navigation.PushAsync(SelectTeamPage);
        }

        void SendUserToBasketPage()
        {
            RENSANORService upsellService = viewModel.SelectService.Services.FirstOrDefault(s => s.ServiceId == viewModel.SelctedService.UpgradeServiceID);

            // Team member "0" with the next-team-member text stands for no specific team member,
            // and the price is the service's DefaultPrice.
            RENSANORBasketItem basketItem = new RENSANORBasketItem()
            {
                ServiceID = viewModel.SelctedService.ServiceId,
                ServiceName = viewModel.SelctedService.Service,
                TeamMemberID = "0",
                TeamMemberName = RENSANORConstants.kMsgNextTeamMember,
                Price = viewModel.SelctedService.DefaultPrice,
                ServiceInfo = viewModel.SelctedService.ServiceInfo,
                TeamMemberImage = "",
                Upsell = upsellService
            };

            // The item is added to the shared basket before the basket page is created, so that
            // page sees it.
            App.GlobalBasket.BasketItems.Add(basketItem);

            RENSANORBasketPage BasketPage = new RENSANORBasketPage(false);
            Navigation.PushAsync(BasketPage);
        }
    }
}
