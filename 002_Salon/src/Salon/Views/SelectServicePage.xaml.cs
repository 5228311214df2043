/*
 * Shows the bookable services of the salon held in App.GlobalBasket, grouped into collapsible
 * category sections, and routes a chosen service to the next booking step. On first appearance,
 * UpdateServicesList loads the list from the cached service JSON, or from the cloud store if the
 * cache has no entry for this salon. It then filters the list by the page's category and hands it
 * to SetContent, which rebuilds the UI. The search bar filters the same stored list and calls
 * SetContent again. Tapping a service's book button can open the skin-test questions, the team
 * member page or the basket, depending on basket state.
 */
using FFImageLoading.Transformations;
using Newtonsoft.Json;
using Salon.Controls;
using Salon.Models;
using Salon.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using FFImageLoading.Forms;
using Salon.Interfaces;

namespace Salon.Views
{
    public partial class SelectServicePage : ContentPage
    {
        /// <summary>
        /// Starts false, so the first OnAppearing flips it and loads the list; later appearances,
        /// such as returning from a pushed page, skip the reload.
        /// </summary>
        bool firstRun;
        /// <summary>
        /// Either a SubCategory value to filter on or the literal "SEE ALL", which shows every
        /// service.
        /// </summary>
        private string CategoryName;

        /// <summary>
        /// One header section of the page: a category name and the services shown under it, in list
        /// order.
        /// </summary>
        public class CategoryServices
        {
            public string CategoryName { get; set; }
            public string CategoryID { get; set; }
            public List<RENSANORService> Services { get; set; }
        }

        /// <summary>
        /// The full salon list before category filtering, used to look up upgrade services by ID
        /// even when they sit in another category.
        /// </summary>
        List<RENSANORService> allServices;
        /// <summary>
        /// The category-filtered list, stored so that search can refilter it without reloading.
        /// </summary>
        List<RENSANORService> listSource;
        List<RENSANORQuestionsServiceList> questions;
        /// <summary>
        /// These flags compare the app's API key with fixed values to switch per-app layout.
        /// isBrarevel hides search and shows service lists open with no toggle arrow; isValet
        /// changes header text colour, card background and info font size.
        /// </summary>
        readonly bool isBrarevel = App.API_KEY == "<api-key-1>";
        readonly bool isValet = App.API_KEY == "<api-key-2>";

        public SelectServicePage(string categoryName, bool fromBasket = false)
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);
            On<iOS>().SetUseSafeArea(true);

            this.CategoryName = categoryName;
            MainBG.BackgroundColor = Color.FromHex(App.AppSettings.BackgroundColour);
            MainBG.Source = RENSANORFunctions.BackgroundImageSource();

            // Opened from the basket, the header is not marked as a child page.
            Header.IsChild = !fromBasket;
            Header.LogoURL = App.AppSettings.LogoImage;
            searchBar.IsVisible = !isBrarevel;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (!firstRun)
            {
                firstRun = !firstRun;
                UpdateServicesList();
            }
        }

        /// <summary>
        /// Also called by each service's book button with a synthetic args object, so both paths
        /// share this routing. The questions page opens only when the service needs a skin test,
        /// the salon has questions and the basket has not yet visited that page; every other case
        /// goes on to ToTeamMemberPage.
        /// </summary>
        public void ListServices_ItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            if (args.SelectedItem != null)
            {
                var service = (RENSANORService)args.SelectedItem;

                if (service.SkinTestRequired)
                {
                    if (questions.Count > 0)
                    {
                        if (App.GlobalBasket.VisitedSkinTestPage == false)
                        {
                            string sDate = App.GlobalBasket.SelectedDate.ToString("dd/MMMM/yyyy");
                            var questionScreen = new RENSANORQuestionsPage(questions, App.GlobalBasket.SalonID, service.ServiceId, sDate);
                            // The lambda captures the chosen service so that QuestionEventHandler
                            // can keep booking that same service after the questions are answered.
                            questionScreen.QuestionServiceEvent += (s, e) => QuestionEventHandler(service, s, e);

                            Navigation.PushAsync(questionScreen);
                        }
                        else
                        {
                            ToTeamMemberPage(service);
                        }
                    }
                    else
                    {
                        ToTeamMemberPage(service);
                    }
                }
                else
                {
                    ToTeamMemberPage(service);
                }
            }
        }

        /// <summary>
        /// Anonymous mode skips team member choice and adds the service straight to the basket.
        /// Otherwise the team member page gets the service and its upgrade, which FirstOrDefault
        /// leaves null when no service in allServices has that UpgradeServiceID.
        /// </summary>
        private void ToTeamMemberPage(RENSANORService service)
        {
            if (App.GlobalBasket.AnonymousMode)
            {
                ToBasketPage(service);
            }
            else
            {
                var upgradeService = allServices.FirstOrDefault(x => x.ServiceId == service.UpgradeServiceID);

                var nextPage = new RENSANORSelectTeamMemberPage(App.GlobalBasket.SalonID, service.ServiceInfo, service.ServiceId, upgradeService, service.Service, false);
                Navigation.PushAsync(nextPage);
            }
        }

        /// <summary>
        /// Adds a basket item with team member ID "0" and the next-available placeholder name, so
        /// that no particular member is chosen, and then opens the basket.
        /// </summary>
        private void ToBasketPage(RENSANORService service)
        {
            var upgradeService = allServices.FirstOrDefault(x => x.ServiceId == service.UpgradeServiceID);

            var item = new RENSANORBasketItem()
            {
                ServiceID = service.ServiceId,
                ServiceName = service.Service,
                TeamMemberID = "0",
                TeamMemberName = RENSANORConstants.kMsgNextTeamMember,
                Price = service.DefaultPrice,
                ServiceInfo = service.ServiceInfo,
                TeamMemberImage = "",
                Upsell = upgradeService
            };
            App.GlobalBasket.BasketItems.Add(item);

            RENSANORBasketPage basketPage = new RENSANORBasketPage(false);
            Navigation.PushAsync(basketPage);
        }
        /// <summary>
        /// Copies both flags from the questions page into the global basket. If a question was
        /// answered, both flags are reset and the app's main page is replaced by a new navigation
        /// root on salon selection, which drops the whole current navigation stack. Otherwise
        /// booking goes on to the team member step with the captured service.
        /// </summary>
        private void QuestionEventHandler(RENSANORService service, object sender, EventArgs e)
        {
            var args = (QuestionServiceArgs)e;
            App.GlobalBasket.VisitedSkinTestPage = args.VisitedSkinTestPage;
            App.GlobalBasket.AnsweredQuestion = args.AnsweredQuestion;

            if (App.GlobalBasket.AnsweredQuestion == true)
            {
                App.GlobalBasket.VisitedSkinTestPage = false;
                App.GlobalBasket.AnsweredQuestion = false;
                var salonsPage = new RENSANORSelectSalonPage(false);
                var navPage = new NavigationPage(salonsPage);
                Application.Current.MainPage = navPage;
            }
            else
            {
                ToTeamMemberPage(service);
            }
        }

        /// <summary>
        /// Empty text restores the stored category list. Otherwise it keeps services whose name
        /// contains the trimmed text, ignoring case. Because filtering runs before grouping,
        /// categories with no match vanish. For example, "cut" keeps "Ladies Cut" and "Fringe CUT".
        /// </summary>
        public void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(e.NewTextValue) || listSource == null)
            {
                SetContent(listSource);
            }
            else
            {
                var filteredList = listSource.Where(x => x.Service.ToLower().Contains(e.NewTextValue.Trim().ToLower())).ToList();
                SetContent(filteredList);
            }
        }

        /// <summary>
        /// async void, so errors can't reach a caller; the catch below is the only handler and
        /// turns any failure into an alert plus a "No services found." label.
        /// </summary>
        private async void UpdateServicesList()
        {
            try
            {
                IUserInfo userInfo = DependencyService.Get<IUserInfo>();

                string serviceList = userInfo.GetServiceList();

                List<RENSANORService> lstParser = null;

                // The cached JSON is used only when it holds an entry for the current salon.
                // Otherwise the service list is fetched from the cloud store.
                if (!string.IsNullOrEmpty(serviceList) && JsonConvert.DeserializeObject<List<RENSANORServiceListData>>(serviceList).Any(x => x.SalonID == App.GlobalBasket.SalonID))
                {
                    var serviceListParsed = JsonConvert.DeserializeObject<List<RENSANORServiceListData>>(serviceList);

                    var service = serviceListParsed.FirstOrDefault(x => x.SalonID == App.GlobalBasket.SalonID);
                    questions = service.Questions;
                    lstParser = service.Services;
                }
                else
                {
                    // The loading overlay covers only the network fetch; the cached path shows
                    // none.
                    RENSANORDialogs.ShowLoading();

                    var store = new RENSANORCloudDataStore();
                    var result = await store.GetSalonServiceListAsync(App.GlobalBasket.SalonID);

                    RENSANORDialogs.HideLoading();

                    if (result.IsSuccess && result.Data != null)
                    {
                        questions = result.Data.Questions;
                        lstParser = result.Data.Services;
                    }
                    else
                    {
                        // A failed or empty fetch throws so that the catch block shows the error
                        // and the fallback label.
                        throw new Exception("no services found");
                    }
                }

                allServices = lstParser;
                // This local listSource hides the field of the same name until it is stored at the
                // end of the method. For any value other than "SEE ALL", SubCategory must match
                // CategoryName exactly.
                var listSource = CategoryName == "SEE ALL" ? lstParser : lstParser.Where(x => x.SubCategory == CategoryName).ToList();
                // ToList forces the Select, whose assignment sets the image of each service that
                // has the no-image placeholder URL to the bundled "icon.png".
                listSource.Where(s => s.ServiceImage == "https://media.example/useruploads/images/noimage.png").Select(s => s.ServiceImage = "icon.png").ToList();
                if (CategoryName == "SEE ALL")
                {
                    listSource.OrderBy(s => s.SubCategory.ToLower().Contains("favouri")).ToList();
                }
                // Stores the filtered list so that later searches start from it, then draws the
                // page.
                this.listSource = listSource;
                SetContent(this.listSource);
            }
            catch (Exception ex)
            {
                RENSANORDialogs.ShowErrorAlert(ex.Message);
                ListLbl.Text = "No services found.";
            }
        }

        /// <summary>
        /// A null list leaves the page unchanged. Grouping only merges neighbours: a new section
        /// starts each time SubCategory differs from the previous service's. For example,
        /// subcategories A, A, B, A give three sections: A with two services, B with one, A with
        /// one.
        /// </summary>
        private void SetContent(List<RENSANORService> listSource)
        {
            List<CategoryServices> categoryServicesList;

            if (listSource != null)
            {
                categoryServicesList = new List<CategoryServices>();
                for (int i = 0; i < listSource.Count; i++)
                {
                    var service = listSource[i];
                    if (i == 0)
                    {
                        categoryServicesList.Add(new CategoryServices()
                        {
                            CategoryName = service.SubCategory,
                            Services = new List<RENSANORService>() { service }
                        });
                    }
                    else
                    {
                        if (categoryServicesList[categoryServicesList.Count - 1].CategoryName == service.SubCategory)
                        {
                            categoryServicesList[categoryServicesList.Count - 1].Services.Add(service);
                        }
                        else
                        {
                            categoryServicesList.Add(new CategoryServices()
                            {
                                CategoryName = service.SubCategory,
                                Services = new List<RENSANORService>() { service }
                            });
                        }
                    }
                }

                // OrderBy on a bool puts false before true and keeps the existing order within
                // each group, so for this key, sections whose names start with "Colour" move to
                // the end.
                if (App.API_KEY == "<api-key-3>")
                    categoryServicesList = categoryServicesList.OrderBy(x => x.CategoryName.StartsWith("Colour")).ToList();

                // The views are built on the main thread because this runs after an await in
                // UpdateServicesList. Clearing first means that each call, such as each search
                // keystroke, replaces the sections instead of adding to them.
                Device.BeginInvokeOnMainThread(() =>
                {
                    ServiceStk.Children.Clear();

                    foreach (var category in categoryServicesList)
                    {
                        var categoryStk = new StackLayout
                        {
                            Orientation = StackOrientation.Vertical,
                            Spacing = 15,
                            VerticalOptions = LayoutOptions.StartAndExpand
                        };

                        Grid categoryNameGrid = new Grid { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.StartAndExpand };

                        Frame frame = new Frame
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            CornerRadius = 2,
                            BackgroundColor = Color.FromHex(App.AppSettings.ButtonColor).MultiplyAlpha(0.4),
                            HasShadow = false

                        };

                        // The right margin of 45 keeps the text clear of the 35-wide arrow and its
                        // 5-unit margin, which share this grid cell.
                        var categoryNameLbl = new Label
                        {
                            Margin = new Thickness(5, 0, 45, 0),
                            Text = category.CategoryName.Trim(),
                            LineBreakMode = LineBreakMode.WordWrap,
                            TextColor = isValet ? Color.FromHex(App.AppSettings.HighlightTextColor) : Color.FromHex(App.AppSettings.TextColor),
                            FontAttributes = FontAttributes.Bold,
                            HorizontalTextAlignment = TextAlignment.Start,
                            VerticalTextAlignment = TextAlignment.Center,
                        };

                        // Service rows start open only in the isBrarevel layout, which has no
                        // arrow to expand them.
                        StackLayout servicesStk = new StackLayout
                        {
                            Orientation = StackOrientation.Vertical,
                            IsVisible = isBrarevel,
                            Spacing = 15,
                            Margin = new Thickness(20, 0, 0, 10),
                        };

                        categoryNameGrid.Children.Add(frame, 0, 0);
                        categoryNameGrid.Children.Add(categoryNameLbl, 0, 0);

                        // Frame, label, arrow and BoxView are all placed in cell 0,0 and stack in
                        // order of adding. The transparent BoxView comes last, so it lies on top
                        // and catches taps across the whole header.
                        if (!isBrarevel)
                        {
                            RENSANORTintedImage openImage = new RENSANORTintedImage
                            {
                                Source = "right_arrow_green",
                                Rotation = 90,
                                HeightRequest = 35,
                                WidthRequest = 35,
                                HorizontalOptions = LayoutOptions.EndAndExpand,
                                VerticalOptions = LayoutOptions.Start,
                                TintColor = Color.FromHex(App.AppSettings.ButtonColor),
                                Margin = new Thickness(5)
                            };

                            var div = new BoxView
                            {
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.FillAndExpand,
                                BackgroundColor = Color.Transparent,
                            };

                            // The tap toggles the section's service rows and turns the arrow over
                            // 100 ms: 90 degrees when closed, 270 when open.
                            div.GestureRecognizers.Add(new TapGestureRecognizer
                            {
                                Command = new Command(async () =>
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
                                }),
                            });

                            categoryNameGrid.Children.Add(openImage, 0, 0);
                            categoryNameGrid.Children.Add(div, 0, 0);
                        }
                        categoryStk.Children.Add(categoryNameGrid);
                        categoryStk.Children.Add(servicesStk);

                        foreach (var services in category.Services)
                        {
                            Grid gridLayout = new Grid
                            {
                                VerticalOptions = LayoutOptions.StartAndExpand
                            };

                            // Each service row has a star-width column for its name and info and
                            // an 80-wide column for the book button.
                            gridLayout.ColumnDefinitions = new ColumnDefinitionCollection
                            {
                                new ColumnDefinition { Width = GridLength.Star },
                                new ColumnDefinition { Width = 80},
                            };
                            gridLayout.RowDefinitions = new RowDefinitionCollection
                            {
                                new RowDefinition{ Height = GridLength.Auto},
                            };

                            // The card colour may be a hex string or an rgba() form. For the
                            // latter, Substring(5) drops the five-character "rgba(" prefix.
                            // "rgba(255,128,0,0.5)" becomes 255, 128, 0 and 0.5, giving 1.0, about
                            // 0.502, 0 and alpha 0.5. The rgba form needs at least four parts for
                            // the indexing at the end.
                            if (isValet)
                            {
                                var bgColorCheck = !App.AppSettings.ContactCardBgColor.Contains("#", StringComparison.Ordinal);
                                List<double> BgRgba = new List<double>();
                                if (bgColorCheck == true)
                                {
                                    string bgColorparse = App.AppSettings.ContactCardBgColor.Substring(5);
                                    bgColorparse = bgColorparse.Replace(")", string.Empty);
                                    string[] BgColorRGBA = bgColorparse.Split(',');
                                    foreach (var bg in BgColorRGBA)
                                    {
                                        var bgCheck = double.Parse(bg, System.Globalization.CultureInfo.InvariantCulture);
                                        BgRgba.Add(bgCheck);
                                    }
                                }
                                gridLayout.BackgroundColor = bgColorCheck == true ? Color.FromRgba(BgRgba[0] / 255, BgRgba[1] / 255, BgRgba[2] / 255, BgRgba[3]) : Color.FromHex(App.AppSettings.ContactCardBgColor);
                                gridLayout.Padding = new Thickness(2);
                            }
                            var serviceNameLbl = new Label
                            {
                                Text = services.Service,
                                TextColor = Color.FromHex(App.AppSettings.TextColor),
                                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label))
                            };

                            gridLayout.Children.Add(serviceNameLbl, 0, 0);

                            // A second auto-height row is added only when there is info text, so
                            // services without it stay one row high.
                            if (!string.IsNullOrEmpty(services.ServiceInfo))
                            {
                                gridLayout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                                var serviceInfoLbl = new Label
                                {
                                    Text = services.ServiceInfo,
                                    TextColor = Color.FromHex(App.AppSettings.TextColor),
                                    FontAttributes = FontAttributes.Italic,
                                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)) - (isValet? 3 : 5),
                                    Margin = new Thickness(10, 0, 0, 0)
                                };

                                gridLayout.Children.Add(serviceInfoLbl, 0, 1);
                            }

                            var button = new XButton()
                            {
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.EndAndExpand,
                                Text = "book",
                                IsMini = true
                            };
                            // Each button captures its own service, so a tap routes exactly as if
                            // that service were selected in a list.
                            button.Clicked += (s, e) => ListServices_ItemSelected(s, new SelectedItemChangedEventArgs(services, 0));

                            gridLayout.Children.Add(button, 1, 0);
                            // With an info row present, the button spans both rows so that it
                            // lines up with the name and the info.
                            if (!string.IsNullOrEmpty(services.ServiceInfo))
                            {
                                Grid.SetRowSpan(button, 2);
                            }
                            servicesStk.Children.Add(gridLayout);
                        }
                        ServiceStk.Children.Add(categoryStk);
                    }
                });
            }
        }
    }
}
