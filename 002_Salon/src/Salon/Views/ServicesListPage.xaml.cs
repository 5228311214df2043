/*
 * Shows a salon's bookable services grouped under category headers and sends a chosen service into
 * the booking flow. GetServiceListAsync runs on every appearance. It first looks for the salon in
 * a service list cached as JSON through IUserInfo and builds the layout from it if found;
 * otherwise it fetches through the view model, builds a collapsible layout and caches the
 * response. Each book button calls Handle_ServiceBooked, which hands a command to a login page;
 * that command opens a questions page, adds a basket item or opens team member selection,
 * depending on App.GlobalBasket. QuestionMarkEventHandler resumes the same flow when the questions
 * page raises its event, reading the cached list again.
 */
using System;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using Salon.Helpers;
using Salon.Interfaces;
using Salon.Models;
using Salon.Services;
using Salon.ViewModels;
using Xamarin.Forms;
using Page = Xamarin.Forms.Page;
using SelectServicePage = Salon.Views.SelectServicePage;
using System.Threading.Tasks;
using Salon.Controls;

namespace Salon.Views
{
    public partial class ServicesListPage : ContentPage
    {
        /// <summary>
        /// View model built from the salon ID. It is the binding context, performs the server
        /// fetch, and on the server path holds the fetched services and questions that book buttons
        /// read.
        /// </summary>
        RENSANORSelectServicePageViewModel viewModel;
        /// <summary>
        /// Salon ID kept so GetServiceListAsync can pick this salon's entry from the cached list.
        /// </summary>
        string _salonID;

        public bool SalonFlawless { get; private set; }

        /// <summary>
        /// Any exception during setup is caught and shown as an error alert, so the constructor
        /// returns with only the steps that ran before the failure applied.
        /// </summary>
        public ServicesListPage(string SalonID)
        {
            try
            {
                // Must run first: it creates MainBG, Header and Base from the XAML, which the
                // following lines and GetServiceListAsync use.
                InitializeComponent();
                MainBG.BackgroundColor = Color.FromHex(App.AppSettings.BackgroundColour);
                MainBG.Source = RENSANORFunctions.BackgroundImageSource();
                Header.LogoURL = App.AppSettings.LogoImage;
                // Assigned to both the field and BindingContext, so XAML bindings and this code
                // share one view model instance.
                BindingContext = viewModel = new RENSANORSelectServicePageViewModel(SalonID);
                _salonID = SalonID;
                // Hides the navigation bar and, on iOS, keeps the content inside the safe area.
                NavigationPage.SetHasNavigationBar(this, false);
                Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SetUseSafeArea(this.On<Xamarin.Forms.PlatformConfiguration.iOS>(), true);
            }
            catch (Exception ex)
            {
                RENSANORDialogs.ShowErrorAlert(ex.Message);
            }
        }

        /// <summary>
        /// The base call runs first, then the list loads. Because this runs on each appearance,
        /// returning to the page rebuilds Base.Content from the cache or the server.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await GetServiceListAsync();
        }

        /// <summary>
        /// Fills Base.Content with the service list. fetchFromServer stays true unless cached data
        /// for _salonID is found and rendered; only then is the server call skipped.
        /// </summary>
        public async Task GetServiceListAsync()
        {
            bool fetchFromServer = true;

            // Cached JSON holding a list of per-salon data. Null or empty means nothing is cached
            // and the server path runs.
            var jsonString = DependencyService.Get<IUserInfo>().GetServiceList();
            if (!String.IsNullOrEmpty(jsonString))
            {
                var json = JsonConvert.DeserializeObject<List<RENSANORServiceListData>>(jsonString);
                // Picks the cached entry whose SalonID equals this page's ID. If none matches,
                // control falls through to the server fetch.
                RENSANORServiceListData servicesData = json.FirstOrDefault(s => s.SalonID == _salonID);
                if (servicesData != null)
                {
                    // The Select lambda writes the trimmed name back to each service, and ToList
                    // forces the enumeration so that assignment actually runs. Trimming matters
                    // for the grouping loop, which compares SubCategory by exact string equality;
                    // "Hair " and "Hair" would otherwise form separate groups.
                    var trimmedSubCategories = servicesData.Services.Select(s => s.SubCategory = s.SubCategory.Trim()).ToList();
                    var serviceItems = servicesData.Services;
                    // Questions are captured here for the book button closures, because this path
                    // does not store them in the view model.
                    var Qestions = servicesData.Questions;
                    // Same side-effect pattern: services carrying the fixed placeholder image URL
                    // get ServiceImage set to the local "icon.png", and ToList forces the lambda
                    // to run.
                    serviceItems.Where(s => s.ServiceImage == "https://images.example/useruploads/images/noimage.png").Select(s => s.ServiceImage = "icon.png").ToList();

                    // Groups runs of consecutive services that share a SubCategory, keeping the
                    // received order. For subcategories A, A, B, A: i=0 starts group A, i=1 joins
                    // it, i=2 starts B and i=3 starts a second A group, giving [A(2), B(1), A(1)].
                    // An empty service list yields no groups.
                    List<SelectServicePage.CategoryServices> categoryServicesList = new List<SelectServicePage.CategoryServices>();
                    for (int i = 0; i < serviceItems.Count; i++)
                    {
                        RENSANORService service = serviceItems[i];
                        // The first item always opens a group, because the last-group comparison
                        // below needs at least one group to exist.
                        if (i == 0)
                        {
                            categoryServicesList.Add(new SelectServicePage.CategoryServices() { CategoryName = service.SubCategory, Services = new List<RENSANORService>() { service } });
                        }
                        else if (categoryServicesList[categoryServicesList.Count - 1].CategoryName == service.SubCategory)
                        {
                            categoryServicesList[categoryServicesList.Count - 1].Services.Add(service);
                        }
                        else
                        {
                            categoryServicesList.Add(new SelectServicePage.CategoryServices() { CategoryName = service.SubCategory, Services = new List<RENSANORService>() { service } });
                        }
                    }

                    // Outer container for all category blocks. It is created outside the callback
                    // so it can be assigned to Base.Content both inside and after it.
                    StackLayout MainStk = new StackLayout
                    {
                        Orientation = StackOrientation.Vertical,
                        Spacing = 20,
                        Margin = new Thickness(20, 10)
                    };
                    // View construction is queued to the main thread, where the callback adds one
                    // block per category to MainStk.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        foreach (var c in categoryServicesList)
                        {
                            // Each category block is a header grid followed by a stack of service
                            // rows.
                            StackLayout categoryStack = new StackLayout
                            {
                                Orientation = StackOrientation.Vertical,
                                Spacing = 15,
                                VerticalOptions = LayoutOptions.StartAndExpand
                            };
                            // The header grid has a single cell. The frame and label both go at
                            // (0,0), so the label is drawn over the tinted frame, which serves as
                            // its background.
                            Grid catergoryGrid = new Grid
                            {
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.StartAndExpand
                            };
                            // On this path the header background is ButtonColor at 40% opacity.
                            Frame catergoryFrame = new Frame
                            {
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.FillAndExpand,
                                CornerRadius = 2,
                                BackgroundColor = Color.FromHex(App.AppSettings.ButtonColor).MultiplyAlpha(0.4),
                                HasShadow = false,
                            };
                            Label label = new Label
                            {
                                Margin = new Thickness(5, 0, 0, 0),
                                Text = c.CategoryName.Trim(),
                                TextColor = Color.FromHex(App.AppSettings.TextColor),
                                FontAttributes = FontAttributes.Bold,
                                HorizontalTextAlignment = TextAlignment.Start,
                                VerticalTextAlignment = TextAlignment.Center
                            };

                            catergoryGrid.Children.Add(catergoryFrame, 0, 0);
                            catergoryGrid.Children.Add(label, 0, 0);
                            categoryStack.Children.Add(catergoryGrid);
                            StackLayout serviceStack = new StackLayout
                            {
                                Orientation = StackOrientation.Vertical,
                                Spacing = 15,
                                Margin = new Thickness(20, 0, 0, 10),
                            };
                            // On the cached path the service stack is always visible and has no
                            // expand control.
                            categoryStack.Children.Add(serviceStack);
                            foreach (var services in c.Services)
                            {
                                // Two columns: the service name takes the remaining width (star)
                                // and the book button gets a fixed 80 units. The grid starts with
                                // one auto row; a second is added below only when ServiceInfo is
                                // present.
                                Grid serviceGrid = new Grid
                                {
                                    VerticalOptions = LayoutOptions.StartAndExpand,
                                    ColumnDefinitions = new ColumnDefinitionCollection
                                    {
                                        new ColumnDefinition { Width = GridLength.Star },
                                        new ColumnDefinition { Width = 80 }
                                    },
                                    RowDefinitions = new RowDefinitionCollection
                                    {
                                        new RowDefinition { Height = GridLength.Auto },
                                    }
                                };
                                var serviceName = new Xamarin.Forms.Label
                                {
                                    Text = services.Service,
                                    TextColor = Color.FromHex(App.AppSettings.TextColor),
                                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label))
                                };
                                serviceGrid.Children.Add(serviceName, 0, 0);

                                // With ServiceInfo, a second auto row holds an italic description
                                // at the medium font size minus 5, indented 10 units, in column 0
                                // row 1. The serviceName variable is reused for this label after
                                // the first label is already in the grid.
                                if (!String.IsNullOrEmpty(services.ServiceInfo))
                                {
                                    serviceGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                                    serviceName = new Xamarin.Forms.Label
                                    {
                                        Text = services.ServiceInfo,
                                        TextColor = Color.FromHex(App.AppSettings.TextColor),
                                        FontAttributes = FontAttributes.Italic,
                                        FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)) - 5,
                                        Margin = new Thickness(10, 0, 0, 0)
                                    };
                                    serviceGrid.Children.Add(serviceName, 0, 1);

                                }

                                // The button sits in column 1 row 0. When ServiceInfo exists its
                                // row span becomes 2 so it covers both text rows, and EndAndExpand
                                // places it at the bottom of that space.
                                XButton bookBtn = new XButton
                                {
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    VerticalOptions = LayoutOptions.EndAndExpand,
                                    Text = "book",
                                    IsMini = true
                                };
                                // The closure captures this iteration's service and the cached
                                // questions list, so each button books its own service.
                                bookBtn.Clicked += (s, e) => { Handle_ServiceBooked(services, Qestions); };
                                serviceGrid.Children.Add(bookBtn, 1, 0);
                                if (!String.IsNullOrEmpty(services.ServiceInfo))
                                {
                                    Grid.SetRowSpan(bookBtn, 2);
                                }
                                serviceStack.Children.Add(serviceGrid);
                            }
                            MainStk.Children.Add(categoryStack);
                        }
                        // Set again inside the callback once all category blocks have been added.
                        Base.Content = MainStk;
                    });

                    // MainStk is the same instance the callback fills, so content set here gains
                    // its category blocks when the queued callback runs.
                    Base.Content = MainStk;
                    // Marks the cache hit so the server fetch below is skipped.
                    fetchFromServer = false;
                }
            }
            if (fetchFromServer)
            {
                // The loading indicator covers only the network call and is hidden before any
                // result branch runs.
                RENSANORDialogs.ShowLoading();
                RENSANORServiceList serviceList = await viewModel.GetSalonServiceListAsync();
                RENSANORDialogs.HideLoading();

                // Outcomes are checked in order: no connection first, then success, then any other
                // failure, whose Message is shown.
                if (serviceList.NoInternet)
                {
                    RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
                }
                else if (serviceList.IsSuccess)
                {
                    // A success with null Data, null Services or zero services is reported as "No
                    // Services found!", and nothing is cached.
                    if (serviceList.Data != null && serviceList.Data.Services != null && serviceList.Data.Services.Count > 0)
                    {
                        var trimmedSubCategories = serviceList.Data.Services.Select(s => s.SubCategory = s.SubCategory.Trim()).ToList();
                        // Services and questions are stored on the view model. Book buttons on
                        // this path read Questions from it when clicked instead of capturing the
                        // list.
                        viewModel.SelectService.Services = serviceList.Data.Services;
                        viewModel.SelectService.Questions = serviceList.Data.Questions;
                        var serviceItems = viewModel.SelectService.Services;
                        // Same placeholder image swap as the cached path, with ToList forcing the
                        // assignments.
                        serviceItems.Where(s => s.ServiceImage == "https://images.example/useruploads/images/noimage.png").Select(s => s.ServiceImage = "icon.png").ToList();

                        // Same consecutive-run grouping as the cached path, so repeated but
                        // non-adjacent subcategories produce separate headers.
                        List<SelectServicePage.CategoryServices> categoryServicesList = new List<SelectServicePage.CategoryServices>();
                        for (int i = 0; i < serviceItems.Count; i++)
                        {
                            RENSANORService service = serviceItems[i];
                            if (i == 0)
                            {
                                categoryServicesList.Add(new SelectServicePage.CategoryServices() { CategoryName = service.SubCategory, Services = new List<RENSANORService>() { service } });
                            }
                            else if (categoryServicesList[categoryServicesList.Count - 1].CategoryName == service.SubCategory)
                            {
                                categoryServicesList[categoryServicesList.Count - 1].Services.Add(service);
                            }
                            else
                            {
                                categoryServicesList.Add(new SelectServicePage.CategoryServices() { CategoryName = service.SubCategory, Services = new List<RENSANORService>() { service } });
                            }
                        }

                        StackLayout MainStk = new StackLayout
                        {
                            Orientation = StackOrientation.Vertical,
                            Spacing = 20,
                            Margin = new Thickness(20, 10)
                        };
                        // This path builds collapsible categories: each header toggles its service
                        // list, which starts hidden.
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            foreach (var c in categoryServicesList)
                            {
                                StackLayout categoryStack = new StackLayout
                                {
                                    Orientation = StackOrientation.Vertical,
                                    Spacing = 15,
                                    VerticalOptions = LayoutOptions.StartAndExpand
                                };
                                Grid catergoryGrid = new Grid
                                {
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    VerticalOptions = LayoutOptions.StartAndExpand
                                };
                                // Here the header background is LightTextColor at full opacity,
                                // unlike the cached path.
                                Frame catergoryFrame = new Frame
                                {
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    VerticalOptions = LayoutOptions.FillAndExpand,
                                    CornerRadius = 2,
                                    BackgroundColor = Color.FromHex(App.AppSettings.LightTextColor),
                                    HasShadow = false,
                                };
                                Label label = new Label
                                {
                                    Margin = new Thickness(5, 0, 0, 0),
                                    Text = c.CategoryName.Trim(),
                                    TextColor = Color.FromHex(App.AppSettings.TextColor),
                                    FontAttributes = FontAttributes.Bold,
                                    HorizontalTextAlignment = TextAlignment.Start,
                                    VerticalTextAlignment = TextAlignment.Center
                                };
                                // Arrow at the header's right, tinted with ButtonColor. Rotation
                                // 90 marks collapsed and 270 marks expanded.
                                var openImage = new RENSANORTintedImage
                                {
                                    Source = "right_arrow_green",
                                    Margin = new Thickness(5),
                                    Rotation = 90,
                                    HeightRequest = 35,
                                    WidthRequest = 35,
                                    HorizontalOptions = LayoutOptions.EndAndExpand,
                                    VerticalOptions = LayoutOptions.Start,
                                    TintColor = Color.FromHex(App.AppSettings.ButtonColor),
                                };
                                // Transparent box filling the header cell; it carries the tap
                                // gesture.
                                var tapBox = new BoxView
                                {
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    VerticalOptions = LayoutOptions.FillAndExpand,
                                    BackgroundColor = Color.Transparent,
                                };
                                var showServiceTap = new TapGestureRecognizer();
                                tapBox.GestureRecognizers.Add(showServiceTap);

                                catergoryGrid.Children.Add(catergoryFrame, 0, 0);
                                catergoryGrid.Children.Add(label, 0, 0);
                                catergoryGrid.Children.Add(openImage, 0, 0);
                                // Added last, so it lies on top of the frame, label and arrow in
                                // the shared cell and receives taps anywhere on the header.
                                catergoryGrid.Children.Add(tapBox, 0, 0);
                                categoryStack.Children.Add(catergoryGrid);
                                // Starts hidden; only the tap handler below changes its
                                // visibility.
                                StackLayout servicesStk = new StackLayout
                                {
                                    Orientation = StackOrientation.Vertical,
                                    IsVisible = false,
                                    Spacing = 15,
                                    Margin = new Thickness(20, 0, 0, 10)
                                };
                                categoryStack.Children.Add(servicesStk);
                                // Toggles visibility first, then animates the arrow over 100 ms:
                                // hidden to visible rotates it to 270, visible to hidden rotates
                                // it back to 90. IsVisible is read as the current state, so
                                // repeated taps alternate.
                                showServiceTap.Tapped += async (s, e) =>
                                {
                                    if (servicesStk.IsVisible)
                                    {
                                        servicesStk.IsVisible = false;
                                        await openImage.RotateTo(90, 100);
                                    }
                                    else
                                    {
                                        servicesStk.IsVisible = true;
                                        await openImage.RotateTo(270, 100);
                                    }

                                };
                                foreach (var services in c.Services)
                                {
                                    Grid serviceGrid = new Grid
                                    {
                                        VerticalOptions = LayoutOptions.StartAndExpand,
                                        ColumnDefinitions = new ColumnDefinitionCollection
                                    {
                                        new ColumnDefinition { Width = GridLength.Star },
                                        new ColumnDefinition { Width = 80 }
                                    },
                                        RowDefinitions = new RowDefinitionCollection
                                    {
                                        new RowDefinition { Height = GridLength.Auto },
                                    }
                                    };
                                    var serviceName = new Xamarin.Forms.Label
                                    {
                                        Text = services.Service,
                                        TextColor = Color.FromHex(App.AppSettings.TextColor),
                                        FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label))
                                    };
                                    serviceGrid.Children.Add(serviceName, 0, 0);

                                    if (!String.IsNullOrEmpty(services.ServiceInfo))
                                    {
                                        serviceGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                                        serviceName = new Xamarin.Forms.Label
                                        {
                                            Text = services.ServiceInfo,
                                            TextColor = Color.FromHex(App.AppSettings.TextColor),
                                            FontAttributes = FontAttributes.Italic,
                                            FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)) - 5,
                                            Margin = new Thickness(10, 0, 0, 0)
                                        };
                                        serviceGrid.Children.Add(serviceName, 0, 1);

                                    }

                                    XButton bookBtn = new XButton
                                    {
                                        HorizontalOptions = LayoutOptions.FillAndExpand,
                                        VerticalOptions = LayoutOptions.EndAndExpand,
                                        Text = "book",
                                        IsMini = true
                                    };
                                    // Reads viewModel.SelectService.Questions at click time, so it
                                    // uses whatever list the view model holds then.
                                    bookBtn.Clicked += (s, e) => { Handle_ServiceBooked(services, viewModel.SelectService.Questions); };
                                    serviceGrid.Children.Add(bookBtn, 1, 0);
                                    if (!String.IsNullOrEmpty(services.ServiceInfo))
                                    {
                                        Grid.SetRowSpan(bookBtn, 2);
                                    }
                                    servicesStk.Children.Add(serviceGrid);
                                }
                                MainStk.Children.Add(categoryStack);
                            }
                            Base.Content = MainStk;
                        });
                        // Wraps the response in a one-element list, the same shape the cached path
                        // deserializes, and passes its JSON to SaveServiceList.
                        // Handle_ServiceBooked and QuestionMarkEventHandler later read the first
                        // entry of that cached list.
                        List<RENSANORServiceListData> list = new List<RENSANORServiceListData>();
                        list.Add(serviceList.Data);
                        DependencyService.Get<IUserInfo>().SaveServiceList(JsonConvert.SerializeObject(list));
                    }
                    else
                    {
                        RENSANORDialogs.ShowValidationAlert("No Services found!");
                    }

                }
                else
                {
                    RENSANORDialogs.ShowErrorAlert(serviceList.Message);
                }
            }
        }

        /// <summary>
        /// Wraps the booking decision in a Command and pushes RENSANORLoginPage with it, so the
        /// decision runs when that command executes rather than at the click. Every branch replaces
        /// Application.Current.MainPage with a new NavigationPage instead of pushing a page.
        /// </summary>
        private void Handle_ServiceBooked(RENSANORService service, List<RENSANORQuestionsServiceList> questions)
        {
            // Branch order: no basket leads to the profile page; a skin test with questions not
            // yet visited leads to the questions page; anything else leads to a basket item or
            // team member selection.
            var command = new Command(() =>
            {
                if (App.GlobalBasket != null)
                {
                    // Both conditions are required; a skin-test service with an empty questions
                    // list goes straight to the shared booking path below.
                    if (service.SkinTestRequired && questions.Count > 0)
                    {
                        if (!App.GlobalBasket.VisitedSkinTestPage)
                        {
                            // Formatted as two-digit day, full month name and four-digit year,
                            // separated by slashes, for the questions page.
                            var date = App.GlobalBasket.SelectedDate.ToString("dd/MMMM/yyyy");
                            var facemarking = new RENSANORQuestionsPage(questions, App.GlobalBasket.SalonID, service.ServiceId, date);
                            // The subscription lets QuestionMarkEventHandler continue the booking
                            // after the questions page reports back.
                            facemarking.QuestionServiceEvent += QuestionMarkEventHandler;
                            Application.Current.MainPage = new NavigationPage(facemarking);
                            return;
                        }
                        else
                        {

                            var json = DependencyService.Get<IUserInfo>().GetServiceList();
                            var servicesList = JsonConvert.DeserializeObject<List<RENSANORServiceListData>>(json);
                            // Takes the first cached entry, which after a server fetch is the
                            // single salon saved there.
                            var servicesData = servicesList.FirstOrDefault();
                            // Anonymous mode adds the item directly with the next-team-member
                            // placeholder (ID "0", empty image) and opens the basket. Otherwise
                            // the user picks a team member first.
                            if (App.GlobalBasket.AnonymousMode)
                            {
                                var date = App.GlobalBasket.SelectedDate.ToString("dd/MM/yyyy");
                                // Upsell is the cached service whose ServiceId equals this
                                // service's UpgradeServiceID, or null when none matches.
                                var ser = servicesData.Services.FirstOrDefault(s => s.ServiceId == service.UpgradeServiceID);
                                var item = new RENSANORBasketItem
                                {
                                    ServiceID = service.ServiceId,
                                    ServiceName = service.Service,
                                    TeamMemberID = "0",
                                    TeamMemberName = RENSANORConstants.kMsgNextTeamMember,
                                    Price = service.DefaultPrice,
                                    ServiceInfo = service.ServiceInfo,
                                    TeamMemberImage = "",
                                    Upsell = ser,
                                };
                                App.GlobalBasket.BasketItems.Add(item);
                                Application.Current.MainPage = new NavigationPage(new RENSANORBasketPage(true));
                            }
                            else
                            {
                                var ser = servicesData.Services.FirstOrDefault(s => s.ServiceId == service.UpgradeServiceID);
                                var selectTeamMemberPage = new RENSANORSelectTeamMemberPage(App.GlobalBasket.SalonID, service.ServiceInfo, service.ServiceId, ser, service.Service, true);
                                Application.Current.MainPage = new NavigationPage(selectTeamMemberPage);
                            }
                        }
                        // Ends the skin-test branch so the shared booking code below does not also
                        // run.
                        return;
                    }
                    // Shared path for services without a skin test or without questions. It uses
                    // the same cache lookup and the same anonymous or team member split as the
                    // branch above.
                    var serJSON = DependencyService.Get<IUserInfo>().GetServiceList();
                    var serList = JsonConvert.DeserializeObject<List<RENSANORServiceListData>>(serJSON);
                    var serData = serList.FirstOrDefault();
                    if (App.GlobalBasket.AnonymousMode)
                    {
                        var date = App.GlobalBasket.SelectedDate.ToString("dd/MM/yyyy");
                        var ser = serData.Services.FirstOrDefault(s => s.ServiceId == service.UpgradeServiceID);
                        var item = new RENSANORBasketItem
                        {
                            ServiceID = service.ServiceId,
                            ServiceName = service.Service,
                            TeamMemberID = "0",
                            TeamMemberName = RENSANORConstants.kMsgNextTeamMember,
                            Price = service.DefaultPrice,
                            ServiceInfo = service.ServiceInfo,
                            TeamMemberImage = "",
                            Upsell = ser,
                        };
                        App.GlobalBasket.BasketItems.Add(item);
                        Application.Current.MainPage = new NavigationPage(new RENSANORBasketPage(true));
                    }
                    else
                    {
                        var ser = serData.Services.FirstOrDefault(s => s.ServiceId == service.UpgradeServiceID);
                        var selectTeamMemberPage = new RENSANORSelectTeamMemberPage(App.GlobalBasket.SalonID, service.ServiceInfo, service.ServiceId, ser, service.Service, true);
                        Application.Current.MainPage = new NavigationPage(selectTeamMemberPage);
                    }
                    return;
                }
                // Reached only when App.GlobalBasket is null; shows the profile page instead of
                // booking.
                Application.Current.MainPage = new NavigationPage(new RENSANORMePage(false));
            });
            // Pushed onto this page's own Navigation stack.
            Navigation.PushAsync(new RENSANORLoginPage(true, command));
        }

        /// <summary>
        /// Handles QuestionServiceEvent from the questions page. The cast requires the args to be
        /// QuestionServiceArgs; any other EventArgs type throws InvalidCastException.
        /// </summary>
        public void QuestionMarkEventHandler(object sender, EventArgs e)
        {
            QuestionServiceArgs Service = (QuestionServiceArgs)e;
            // The questions page's flags are copied into the shared basket first, so the answered
            // check below reads the new value.
            App.GlobalBasket.VisitedSkinTestPage = Service.VisitedSkinTestPage;
            App.GlobalBasket.AnsweredQuestion = Service.AnsweredQuestion;
            // An answered result returns to salon selection. Otherwise booking of the service
            // named by ServiceID continues from the cache.
            if (App.GlobalBasket.AnsweredQuestion)
            {
                // Both flags are reset, so a later skin-test booking sees VisitedSkinTestPage
                // false and opens the questions page again.
                App.GlobalBasket.VisitedSkinTestPage = false;
                App.GlobalBasket.AnsweredQuestion = false;
                Application.Current.MainPage = new NavigationPage(new RENSANORSelectSalonPage(false));
            }
            else
            {
                var json = DependencyService.Get<IUserInfo>().GetServiceList();
                var servicesList = JsonConvert.DeserializeObject<List<RENSANORServiceListData>>(json);
                var servicesData = servicesList.FirstOrDefault();
                // Looks up the service by the ID the questions page reported, in the first cached
                // entry.
                var service = servicesData.Services.FirstOrDefault(s => s.ServiceId == Service.ServiceID);
                if (App.GlobalBasket.AnonymousMode)
                {
                    var date = App.GlobalBasket.SelectedDate.ToString("dd/MM/yyyy");
                    // Same upsell lookup and anonymous or team member split as in
                    // Handle_ServiceBooked, applied to the service found above.
                    var ser = servicesData.Services.FirstOrDefault(s => s.ServiceId == service.UpgradeServiceID);
                    var item = new RENSANORBasketItem
                    {
                        ServiceID = service.ServiceId,
                        ServiceName = service.Service,
                        TeamMemberID = "0",
                        TeamMemberName = RENSANORConstants.kMsgNextTeamMember,
                        Price = service.DefaultPrice,
                        ServiceInfo = service.ServiceInfo,
                        TeamMemberImage = "",
                        Upsell = ser,
                    };
                    App.GlobalBasket.BasketItems.Add(item);
                    Application.Current.MainPage = new NavigationPage(new RENSANORBasketPage(true));
                }
                else
                {
                    var ser = servicesData.Services.FirstOrDefault(s => s.ServiceId == service.UpgradeServiceID);
                    var selectTeamMemberPage = new RENSANORSelectTeamMemberPage(App.GlobalBasket.SalonID, service.ServiceInfo, service.ServiceId, ser, service.Service, true);
                    Application.Current.MainPage = new NavigationPage(selectTeamMemberPage);
                }
            }
        }
    }
}
