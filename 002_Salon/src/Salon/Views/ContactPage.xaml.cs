/*
 * Builds a contact screen that shows every stored salon as a card with its address, opening hours,
 * team members and action buttons, under a row of website and social-media icons. Each time the
 * page appears, GetLastUpdatedDate compares the server's refresh stamp with the one saved through
 * the IUserInfo dependency service. When the two differ, it downloads salons, per-salon service
 * lists and app settings, saves them as JSON and replaces App.AppSettings. DrawContactCard then
 * rebuilds the Contact_Base grid on the main thread from the saved salon list. The _notRegistered
 * flag, fixed at construction, chooses between a register button and the bottom tab bar, and it
 * also changes where each card's booking button leads.
 */
using System;
using System.Linq;
using Xamarin.Forms;

namespace Salon.Views {
    
    
    /// <summary>
    /// ContactPage
    /// </summary>
    [global::Xamarin.Forms.Xaml.XamlFilePathAttribute("/Users/devuser/Desktop/Projects/[BAv1] Old Booking App/Salon/Salon/Vie" +
        "ws/ContactPage.xaml")]
    public class ContactPage : global::Xamarin.Forms.ContentPage {
        
        /// <summary>
        /// View model created once in the constructor and also used as the BindingContext.
        /// GetLastUpdatedDate makes all four of its server calls through this same instance:
        /// refresh date, salon list, per-salon services and settings.
        /// </summary>
        private global::Salon.ViewModels.RENSANORContactPageViewModel _viewModel;
        
        /// <summary>
        /// Set once from the constructor argument. When true, the page shows RegisterFrame instead
        /// of BottomBar and skips the first card draw. Each card's booking button is then labelled
        /// "services" and opens ServicesListPage instead of SelectServicePage.
        /// </summary>
        private bool _notRegistered;
        
        /// <summary>
        /// This field and the other named elements below stay unset until InitializeComponent looks
        /// them up by name. No code may touch them before that call.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::FFImageLoading.Forms.CachedImage MainBG;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Salon.Controls.RENSANORHeaderStackLayout Header;
        
        /// <summary>
        /// Grid that DrawContactCard clears and refills. Row 0 holds the social icons, and each
        /// salon card goes into the row given by the current child count.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Xamarin.Forms.Grid Contact_Base;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Salon.Controls.RENSANORBottomTabsStackLayout BottomBar;
        
        /// <summary>
        /// RegisterFrame and RegisterButton are visible only in not-registered mode. Even so, every
        /// sync recolours them from the current settings.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Xamarin.Forms.Frame RegisterFrame;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Xamarin.Forms.Button RegisterButton;
        
        /// <summary>
        /// InitializeComponent has to run first, because every later line writes to fields it
        /// fills. The page then styles itself from whatever App.AppSettings holds at this moment.
        /// The sync started in OnAppearing may replace those settings and restyle the same
        /// elements.
        /// </summary>
        public ContactPage(bool notRegistered = false) {
            this.InitializeComponent();
            this.MainBG.BackgroundColor = global::Xamarin.Forms.Color.FromHex(Salon.App.AppSettings.BackgroundColour);
            this.MainBG.Source = Salon.Services.RENSANORFunctions.BackgroundImageSource();
            this.Header.LogoURL = Salon.App.AppSettings.LogoImage;
            this._notRegistered = notRegistered;
            // The chained assignment stores the view model in the field and binds it, so the
            // bindings and the sync code share one instance.
            this.BindingContext = this._viewModel = new Salon.ViewModels.RENSANORContactPageViewModel();
            // Hides the navigation bar for this page. On iOS it also keeps the content inside the
            // safe area.
            global::Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, false);
            global::Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SetUseSafeArea(this.On<global::Xamarin.Forms.PlatformConfiguration.iOS>(), true);
            // DisplayAlert is not awaited, so the constructor keeps building the page while the
            // alert is up.
            if (Salon.Services.RENSANORFunctions.CheckAppVersion()) {
                this.DisplayAlert("Alert", Salon.Services.RENSANORConstants.kMsgUpdatedVersion, "OK");
            }
            // The two bars are mutually exclusive: RegisterFrame shows only when not registered,
            // and BottomBar only otherwise.
            this.RegisterFrame.IsVisible = this._notRegistered;
            this.BottomBar.IsVisible = !this._notRegistered;
            if (this._notRegistered) {
                // Both register colours fall back to white when App.AppSettings is null. Otherwise
                // they are parsed from hex strings in the settings.
                this.RegisterButton.TextColor = App.AppSettings != null ? global::Xamarin.Forms.Color.FromHex(Salon.App.AppSettings.HighlightTextColorReverse) : global::Xamarin.Forms.Color.White;
                this.RegisterFrame.BackgroundColor = App.AppSettings != null ? global::Xamarin.Forms.Color.FromHex(Salon.App.AppSettings.ButtonColor) : global::Xamarin.Forms.Color.White;
                this.RegisterButton.FontSize = 15D;
                // Tapping register pushes RENSANORLoginPage with true. The handler does not await
                // the navigation.
                this.RegisterButton.Clicked += (object s, global::System.EventArgs e) => {
                    
                        this.Navigation.PushAsync(new RENSANORLoginPage(true));
                }
                ;
                
            }
            else {
                // For registered users, cards are drawn at once from stored data, before
                // OnAppearing runs the sync. That sync queues a second draw when it finishes.
                this.DrawContactCard();
            }
        }
        
        /// <summary>
        /// Runs on every appearance, including returns from pages pushed from here, so each return
        /// checks the server stamp again. Because the method is async void, nothing awaits it;
        /// errors are caught inside GetLastUpdatedDate.
        /// </summary>
        protected override async void OnAppearing() {
            base.OnAppearing();
            await this.GetLastUpdatedDate();
        }
        
        /// <summary>
        /// Chooses between a full download and reusing saved data. It compares the server's
        /// RefreshedOn stamp with the stamp saved after the last complete sync, then queues a
        /// redraw. Every failure becomes an exception whose message ShowErrorAlert shows in the
        /// catch below, so callers never see it. With forceSync true, the saved stamp is swapped
        /// for a fixed early date; the two stamps then differ and the download runs.
        /// DrawContactCard passes true when no salon list is saved.
        /// </summary>
        private async global::System.Threading.Tasks.Task GetLastUpdatedDate(bool forceSync = false) {
            try {
                Salon.Services.RENSANORDialogs.ShowLoading();
                Salon.Models.RENSANORLastUpdateDateResponse apiDate = await this._viewModel.GetLastUpdatedDate();
                // The connection check comes before the success check, so an offline user gets the
                // network message rather than the generic one.
                if (apiDate.NoInternet) {
                    throw new System.Exception("Internet isn\'t available. Please check your network connections and try again.");
                }
                if (!apiDate.IsSuccess || apiDate.Data == null) {
                    throw new System.Exception("Error retrieving data. Please try again later.");
                }
                string dbLastUpdatedDate = Xamarin.Forms.DependencyService.Get<Salon.Interfaces.IUserInfo>().GetSalonLastUpdatedDate();
                // The single | evaluates both operands. Either an empty saved stamp or forceSync
                // selects the fallback date.
                if (string.IsNullOrEmpty(dbLastUpdatedDate) | forceSync) {
                    dbLastUpdatedDate = "1900/01/01 00:00:00";
                }
                System.DateTime lastUpdatedOn;
                // Both stamps are parsed with the same invariant-culture pattern. The bool that
                // TryParseExact returns is not used, so a stamp that does not match leaves
                // DateTime.MinValue in the out variable, and that value takes part in the
                // comparison.
                System.DateTime.TryParseExact(dbLastUpdatedDate, "yyyy/MM/dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out lastUpdatedOn);
                System.DateTime refreshedOn;
                System.DateTime.TryParseExact(apiDate.Data.RefreshedOn, "yyyy/MM/dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out refreshedOn);
                // Only inequality matters. A server stamp older than the saved one triggers a
                // download just as a newer one does. A saved stamp that differs by a single second
                // is enough.
                bool isDateChanged = lastUpdatedOn != refreshedOn;
                if (isDateChanged) {
                    // The salon list must be present and non-empty. An empty list counts as an
                    // error and stops the sync before any stored data is overwritten.
                    Salon.Models.RENSANORSalonContactList salonListResponse = await this._viewModel.GetSalonListAsync();
                    if (salonListResponse.NoInternet) {
                        throw new System.Exception("Internet isn\'t available. Please check your network connections and try again.");
                    }
                    if (!salonListResponse.IsSuccess || salonListResponse.Data == null || salonListResponse.Data.Salons == null || salonListResponse.Data.Salons.Count < 1) {
                        throw new System.Exception("Error retrieving salons data. Please try again later.");
                    }
                    // The salon list is saved as JSON. DrawContactCard reads this stored string,
                    // so cards are always drawn from storage rather than from this response
                    // object.
                    Xamarin.Forms.DependencyService.Get<Salon.Interfaces.IUserInfo>().SaveSalonList(Newtonsoft.Json.JsonConvert.SerializeObject(salonListResponse.Data.Salons));
                    // The stored service list is emptied before the loop. The entries added below
                    // then rebuild it from nothing instead of appending to entries from an earlier
                    // sync.
                    Xamarin.Forms.DependencyService.Get<Salon.Interfaces.IUserInfo>().SaveServiceList("");
                    
                    // Salons are handled one after another, each request awaited in turn. With
                    // three salons, this loop makes three requests, rewrites the stored list three
                    // times and ends with three entries.
                    foreach (Salon.Models.RENSANORSalon salon in salonListResponse.Data.Salons) {
                        Salon.Models.RENSANORServiceList serviceList = await this._viewModel.GetSalonServiceListAsync(salon.SalonID);
                        if (serviceList.NoInternet) {
                            throw new System.Exception("Internet isn\'t available. Please check your network connections and try again.");
                        }
                        // Each pass reads back what earlier passes stored, appends this salon's
                        // data and saves the whole list again. The first pass finds the empty
                        // string saved above and starts a one-item list instead.
                        string savedServiceList = Xamarin.Forms.DependencyService.Get<Salon.Interfaces.IUserInfo>().GetServiceList();
                        // The returned data is tagged with the salon it was requested for, so
                        // entries in the combined list can be matched to salons later.
                        serviceList.Data.SalonID = salon.SalonID;
                        if (!string.IsNullOrEmpty(savedServiceList)) {
                            System.Collections.Generic.List<Salon.Models.RENSANORServiceListData> serviceListData = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<Salon.Models.RENSANORServiceListData>>(savedServiceList);
                            serviceListData.Add(serviceList.Data);
                            Xamarin.Forms.DependencyService.Get<Salon.Interfaces.IUserInfo>().SaveServiceList(Newtonsoft.Json.JsonConvert.SerializeObject(serviceListData));
                        }
                        else {
                            System.Collections.Generic.List<Salon.Models.RENSANORServiceListData> serviceListData = new System.Collections.Generic.List<Salon.Models.RENSANORServiceListData> {
                                        serviceList.Data
                                };
                            Xamarin.Forms.DependencyService.Get<Salon.Interfaces.IUserInfo>().SaveServiceList(Newtonsoft.Json.JsonConvert.SerializeObject(serviceListData));
                        }
                    }
                    // Settings are fetched last. If this fails, the new salon and service lists
                    // stay saved but the old stamp remains, so the next appearance downloads
                    // everything again.
                    Salon.Models.RENSANORBaseAppSettings settingsResponse = await this._viewModel.GetSettingsAsync();
                    if (settingsResponse.NoInternet) {
                        throw new System.Exception("Internet isn\'t available. Please check your network connections and try again.");
                    }
                    if (!settingsResponse.IsSuccess || settingsResponse.AppSettings == null) {
                        throw new System.Exception("Error retrieving app data. Please try again later.");
                    }
                    // The new settings replace the shared App.AppSettings for the whole app. They
                    // are also persisted, so the no-change branch can restore them on a later run.
                    Salon.App.AppSettings = settingsResponse.AppSettings;
                    Xamarin.Forms.DependencyService.Get<Salon.Interfaces.IUserInfo>().SaveSettingsData(Newtonsoft.Json.JsonConvert.SerializeObject(settingsResponse.AppSettings));
                    // The server stamp is saved only after every download and save above has
                    // succeeded. Saving it earlier would let a half-finished sync count as current
                    // the next time the stamps are compared.
                    Xamarin.Forms.DependencyService.Get<Salon.Interfaces.IUserInfo>().SaveSalonLastUpdatedDate(apiDate.Data.RefreshedOn);
                    // Shared resource colours are reset from the new settings. The elements styled
                    // in the constructor are then restyled, because they were given values from
                    // the previous settings.
                    Salon.Services.RENSANORFunctions.SetResourceColor();
                    this.Header.BackgroundColor = global::Xamarin.Forms.Color.FromHex(Salon.App.AppSettings.HeaderColor);
                    this.Header.LogoURL = Salon.App.AppSettings.LogoImage;
                    this.MainBG.Source = Salon.Services.RENSANORFunctions.BackgroundImageSource();
                    this.RegisterFrame.BackgroundColor = global::Xamarin.Forms.Color.FromHex(Salon.App.AppSettings.ButtonColor);
                    this.RegisterButton.TextColor = global::Xamarin.Forms.Color.FromHex(Salon.App.AppSettings.HighlightTextColorReverse);
                }
                else {
                    // When nothing changed, the settings saved by the last complete sync are
                    // deserialised into App.AppSettings. The same restyling is then applied, so
                    // the page matches the stored settings even if the constructor saw other
                    // values.
                    Salon.App.AppSettings = Newtonsoft.Json.JsonConvert.DeserializeObject<Salon.Models.RENSANORAppSettings>(Xamarin.Forms.DependencyService.Get<Salon.Interfaces.IUserInfo>().GetSettingsData());
                    Salon.Services.RENSANORFunctions.SetResourceColor();
                    this.Header.BackgroundColor = global::Xamarin.Forms.Color.FromHex(Salon.App.AppSettings.HeaderColor);
                    this.Header.LogoURL = Salon.App.AppSettings.LogoImage;
                    this.MainBG.Source = Salon.Services.RENSANORFunctions.BackgroundImageSource();
                    this.RegisterFrame.BackgroundColor = global::Xamarin.Forms.Color.FromHex(Salon.App.AppSettings.ButtonColor);
                    this.RegisterButton.TextColor = global::Xamarin.Forms.Color.FromHex(Salon.App.AppSettings.HighlightTextColorReverse);
                }
                // The card rebuild is queued onto the main thread because it clears and adds
                // views. It runs when the dispatcher gets to it, not inline here.
                global::Xamarin.Forms.Device.BeginInvokeOnMainThread(() => {
                    this.DrawContactCard();
                }
                );
                // The loading indicator is hidden once the redraw is queued, which may be before
                // the redraw itself has run.
                Salon.Services.RENSANORDialogs.HideLoading();
            }
            catch (System.Exception ex) {
                // Every message thrown above ends here as an error alert, as does any exception
                // from the view model, storage or JSON calls.
                Salon.Services.RENSANORDialogs.ShowErrorAlert(ex.Message);
            }
        }
        
        /// <summary>
        /// Rebuilds Contact_Base from scratch: first a row of link icons, then one card per salon
        /// in the saved list. It reads colours and links from App.AppSettings immediately, so the
        /// settings must already be set. Because it is async void, callers cannot wait for it; it
        /// awaits GetLastUpdatedDate only when no salon list is saved. Each salon is built inside
        /// its own try block, so one malformed salon does not stop the others.
        /// </summary>
        private async void DrawContactCard() {
            try {
                // Clearing first means repeated calls, from the constructor and from each sync,
                // replace the cards instead of stacking duplicates.
                this.Contact_Base.Children.Clear();
                // The three colours are parsed once here and reused by every card and control
                // below.
                global::Xamarin.Forms.Color TextColor = global::Xamarin.Forms.Color.FromHex(Salon.App.AppSettings.TextColor);
                global::Xamarin.Forms.Color ButtonColor = global::Xamarin.Forms.Color.FromHex(Salon.App.AppSettings.ButtonColor);
                global::Xamarin.Forms.Color ButtonTextColor = global::Xamarin.Forms.Color.FromHex(Salon.App.AppSettings.HighlightTextColorReverse);
                // The website entry is always first in the icon list; the social links follow in
                // the order of the checks below.
                Salon.SocialMedia rensanorWebsite = new Salon.SocialMedia {
                    Icon = "leo_icon_web",
                    Target = Salon.App.AppSettings.WebsiteLink,
                };
                // Icon grid with no column spacing and a 20-unit side margin. Star-sized columns
                // are added to it further down, so the defined columns share the width evenly.
                global::Xamarin.Forms.Grid social_list = new global::Xamarin.Forms.Grid {
                    ColumnSpacing = 0,
                    HorizontalOptions = global::Xamarin.Forms.LayoutOptions.FillAndExpand,
                    ColumnDefinitions = new global::Xamarin.Forms.ColumnDefinitionCollection(),
                    Margin = new global::Xamarin.Forms.Thickness(20D, 10D, 20D, 0D),
                };
                System.Collections.Generic.List<Salon.SocialMedia> socialList = new System.Collections.Generic.List<Salon.SocialMedia> {
                    rensanorWebsite,
                };
                // A social link is added only if it is non-empty and, once lower-cased, does not
                // end in ".com". For example, a bare site address ending in .com is skipped, while
                // the same address followed by a page path is kept. The same test is repeated for
                // each network below.
                if(!string.IsNullOrEmpty(Salon.App.AppSettings.FacebookLink) && !Salon.App.AppSettings.FacebookLink.ToLower().EndsWith(".com", System.StringComparison.CurrentCulture)) {
                    socialList.Add(new Salon.SocialMedia {
                        Icon = "leo_facebook.png",
                        Target = Salon.App.AppSettings.FacebookLink,
                    });
                }
                if(!string.IsNullOrEmpty(Salon.App.AppSettings.InstaLink) && !Salon.App.AppSettings.InstaLink.ToLower().EndsWith(".com", System.StringComparison.CurrentCulture)) {
                    socialList.Add(new Salon.SocialMedia {
                        Icon = "leo_instagram.png",
                        Target = Salon.App.AppSettings.InstaLink,
                    });
                }
                if(!string.IsNullOrEmpty(Salon.App.AppSettings.TwitterLink) && !Salon.App.AppSettings.TwitterLink.ToLower().EndsWith(".com", System.StringComparison.CurrentCulture)) {
                    socialList.Add(new Salon.SocialMedia {
                        Icon = "leo_twitter.png",
                        Target = Salon.App.AppSettings.TwitterLink,
                    });
                }
                if(!string.IsNullOrEmpty(Salon.App.AppSettings.PrintestLink) && !Salon.App.AppSettings.PrintestLink.ToLower().EndsWith(".com", System.StringComparison.CurrentCulture)) {
                    socialList.Add(new Salon.SocialMedia {
                        Icon = "leo_pinterest.png",
                        Target = Salon.App.AppSettings.PrintestLink,
                    });
                }
                for (int col = 0; (col < (socialList.Count - 1)); col++) {
                    social_list.ColumnDefinitions.Add(new Xamarin.Forms.ColumnDefinition {
                        Width = global::Xamarin.Forms.GridLength.Star,
                    });
                }
                // Each icon captures its own link variable from the loop, so a tap opens that
                // entry's Target through Device.OpenUri. The Uri constructor runs at tap time, so
                // Target must then be an absolute URI.
                for (int contactIndex = 0; (contactIndex < socialList.Count); contactIndex++) {
                    Salon.SocialMedia link = socialList[contactIndex];
                    FFImageLoading.Forms.CachedImage image = new FFImageLoading.Forms.CachedImage {
                        HorizontalOptions = Xamarin.Forms.LayoutOptions.CenterAndExpand,
                        VerticalOptions = Xamarin.Forms.LayoutOptions.Start,
                        Margin = 0,
                        Aspect = Xamarin.Forms.Aspect.AspectFit,
                        HeightRequest = 40,
                        WidthRequest = 40,
                        Source = link.Icon,
                    };
                    image.GestureRecognizers.Add(new Xamarin.Forms.TapGestureRecognizer {
                        Command = new Xamarin.Forms.Command((object sender) => {
                            Xamarin.Forms.Device.OpenUri(new System.Uri(link.Target));
                        }
                        ),
                    });
                    // Icons fill row 0 from left to right, and each icon's column index equals its
                    // position in the list.
                    social_list.Children.Add(image, contactIndex, 0);
                }
                // The icon grid always occupies row 0, so the first salon card lands in row 1.
                this.Contact_Base.Children.Add(social_list, 0, 0);
                // With no saved salons, the method forces a full sync and waits for it. That sync
                // saves a list and also queues another DrawContactCard once it finishes.
                string savedSalonList = Xamarin.Forms.DependencyService.Get<Salon.Interfaces.IUserInfo>().GetSalonList();
                if (string.IsNullOrEmpty(savedSalonList)) {
                    await this.GetLastUpdatedDate(true);
                }
                // The list is read from storage again rather than from the variable above, so data
                // saved by a forced sync is used. An empty or missing list after that leaves
                // nothing to deserialise.
                System.Collections.Generic.List<Salon.Models.RENSANORSalon> rensanorSalonList = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<Salon.Models.RENSANORSalon>>(Xamarin.Forms.DependencyService.Get<Salon.Interfaces.IUserInfo>().GetSalonList());
                // With more than one salon, each card starts collapsed and gets an Open details
                // bar. A single salon shows its details at once.
                bool isMultilist = (rensanorSalonList.Count > 1);
                for (int index = 0; (index < rensanorSalonList.Count); index++) {
                    // salon_Info is created outside the inner try, so the catch can still add
                    // whatever part of this card was built before a failure.
                    global::Xamarin.Forms.StackLayout salon_Info = new global::Xamarin.Forms.StackLayout {
                        HorizontalOptions = Xamarin.Forms.LayoutOptions.FillAndExpand,
                        VerticalOptions = Xamarin.Forms.LayoutOptions.StartAndExpand,
                        Padding = 0,
                        Orientation = Xamarin.Forms.StackOrientation.Vertical,
                        Spacing = 20,
                    };
                    try {
                        // An Auto-height row is added for each salon. Because cards are placed by
                        // child count, two salons put their cards into rows 1 and 2.
                        Salon.Models.RENSANORSalon salon = rensanorSalonList[index];
                        (this.Contact_Base.RowDefinitions).Add(new RowDefinition {
                            Height = GridLength.Auto,
                        });
                        // Wrapper around the header grid. It stacks vertically with 20 spacing,
                        // like salon_Info.
                        global::Xamarin.Forms.StackLayout salon_AddressInfo = new global::Xamarin.Forms.StackLayout {
                            HorizontalOptions = Xamarin.Forms.LayoutOptions.FillAndExpand,
                            VerticalOptions = Xamarin.Forms.LayoutOptions.StartAndExpand,
                            Padding = 0,
                            Orientation = Xamarin.Forms.StackOrientation.Vertical,
                            Spacing = 20,
                        };
                        // Header grid with an 80-wide column for the image, which spans all three
                        // rows. Beside it is a text column with the name in the star row and one
                        // or two address lines in the auto rows, inside a fixed height of 60.
                        global::Xamarin.Forms.Grid salon_Address = new global::Xamarin.Forms.Grid {
                            VerticalOptions = Xamarin.Forms.LayoutOptions.Start,
                            Margin = new Xamarin.Forms.Thickness(0D),
                            ColumnSpacing = 15,
                            RowSpacing = 2,
                            HeightRequest = 60,
                            Padding = 0,
                            RowDefinitions = new global::Xamarin.Forms.RowDefinitionCollection {
                                        new Xamarin.Forms.RowDefinition {
                                                Height = global::Xamarin.Forms.GridLength.Star,
                                        },
                                        new Xamarin.Forms.RowDefinition {
                                                Height = global::Xamarin.Forms.GridLength.Auto,
                                        },
                                        new Xamarin.Forms.RowDefinition {
                                                Height = global::Xamarin.Forms.GridLength.Auto,
                                        },
                                },
                            ColumnDefinitions = new global::Xamarin.Forms.ColumnDefinitionCollection {
                                        new Xamarin.Forms.ColumnDefinition {
                                                Width = new GridLength(80),
                                        },
                                        new Xamarin.Forms.ColumnDefinition {
                                                Width = global::Xamarin.Forms.GridLength.Star,
                                        },
                                },
                        };
                        // ImageLink is used only when present and not containing "noimage" in any
                        // letter case; otherwise the bundled "icon" file is shown. Remote images
                        // are cached on disk.
                        FFImageLoading.Forms.CachedImage salon_Image = new FFImageLoading.Forms.CachedImage {
                            Margin = 0,
                            Source = (!string.IsNullOrEmpty(salon.ImageLink) && !salon.ImageLink.ToLower().Contains("noimage")) ? global::Xamarin.Forms.ImageSource.FromUri(new global::System.Uri(salon.ImageLink)) : global::Xamarin.Forms.ImageSource.FromFile("icon"),
                            CacheType = FFImageLoading.Cache.CacheType.Disk,
                            Aspect = global::Xamarin.Forms.Aspect.AspectFill,
                            HeightRequest = 60,
                            WidthRequest = 100,
                            HorizontalOptions = global::Xamarin.Forms.LayoutOptions.Start,
                            VerticalOptions = global::Xamarin.Forms.LayoutOptions.Start,
                        };
                        // The salon name wraps by word within the star row. Its 10-unit right
                        // margin matches the address labels.
                        global::Xamarin.Forms.Label lbl_salonName = new global::Xamarin.Forms.Label {
                            HorizontalTextAlignment = global::Xamarin.Forms.TextAlignment.Start,
                            VerticalTextAlignment = global::Xamarin.Forms.TextAlignment.Start,
                            Text = salon.Name,
                            Margin = new Xamarin.Forms.Thickness(0D, 0D, 10D, 0D),
                            TextColor = TextColor,
                            FontSize = 16,
                            LineBreakMode = Xamarin.Forms.LineBreakMode.WordWrap,
                        };
                        // address1 joins Address1 and Address2 with a comma. address2 starts from
                        // Address3; Address4 is added only if Address3 was present, and PostCode
                        // is added last. Example: with Address3 empty and both Address4 and
                        // PostCode set, address2 is the post code alone and Address4 is dropped.
                        string address1 = salon.Address1;
                        if (!string.IsNullOrEmpty(salon.Address2)) {
                            address1 += ", " + salon.Address2;
                        }
                        string address2 = "";
                        if (!string.IsNullOrEmpty(salon.Address3)) {
                            address2 = salon.Address3;
                        }
                        if (!string.IsNullOrEmpty(address2) && !string.IsNullOrEmpty(salon.Address4)) {
                            address2 += ", " + salon.Address4;
                        }
                        if (!string.IsNullOrEmpty(address2) && !string.IsNullOrEmpty(salon.PostCode)) {
                            address2 += ", " + salon.PostCode;
                        }
                        if (string.IsNullOrEmpty(address2) && !string.IsNullOrEmpty(salon.PostCode)) {
                            address2 = salon.PostCode;
                        }
                        // Each address line is limited to one line. Text longer than 35 characters
                        // gets the smaller font: a 40-character line is drawn at 12, a
                        // 20-character line at 14.
                        global::Xamarin.Forms.Label label_Address = new global::Xamarin.Forms.Label {
                            HorizontalTextAlignment = global::Xamarin.Forms.TextAlignment.Start,
                            VerticalTextAlignment = global::Xamarin.Forms.TextAlignment.End,
                            FontSize = (address1.Length > 35) ? 12 : 14,
                            Text = address1,
                            Margin = new Xamarin.Forms.Thickness(0D, 0D, 10D, 0D),
                            TextColor = TextColor,
                            MaxLines = 1,
                        };
                        global::Xamarin.Forms.Label label_AddressTwo = new global::Xamarin.Forms.Label {
                            HorizontalTextAlignment = global::Xamarin.Forms.TextAlignment.Start,
                            VerticalTextAlignment = global::Xamarin.Forms.TextAlignment.End,
                            FontSize = (address2.Length > 35) ? 12 : 14,
                            Text = address2,
                            Margin = new Xamarin.Forms.Thickness(0D, 0D, 10D, 0D),
                            TextColor = TextColor,
                            MaxLines = 1,
                        };
                        salon_Address.Children.Add(salon_Image, 0, 0);
                        // The image spans all three rows, so the name and address lines stack
                        // beside it in column 1.
                        global::Xamarin.Forms.Grid.SetRowSpan(salon_Image, 3);
                        salon_Address.Children.Add(lbl_salonName, 1, 0);
                        // When there is no second line, the first one spans both auto rows and
                        // takes the space the second line would have used.
                        if (string.IsNullOrEmpty(label_AddressTwo.Text)) {
                            salon_Address.Children.Add(label_Address, 1, 1);
                            global::Xamarin.Forms.Grid.SetRowSpan(label_Address, 2);
                        }
                        else {
                            salon_Address.Children.Add(label_Address, 1, 1);
                            salon_Address.Children.Add(label_AddressTwo, 1, 2);
                        }
                        salon_AddressInfo.Children.Add(salon_Address);
                        salon_Info.Children.Add(salon_AddressInfo);
                        // stk_details holds the hours, the team and the buttons. It starts hidden
                        // only when several salons are listed, and the expand bar toggles it.
                        global::Xamarin.Forms.StackLayout stk_details = new global::Xamarin.Forms.StackLayout {
                            HorizontalOptions = Xamarin.Forms.LayoutOptions.Fill,
                            VerticalOptions = Xamarin.Forms.LayoutOptions.StartAndExpand,
                            Padding = 0,
                            Orientation = Xamarin.Forms.StackOrientation.Vertical,
                            Spacing = 0,
                            IsVisible = !isMultilist,
                        };
                        // SalonOpeningTime is split on commas into day entries. Each entry becomes
                        // a RENSANORSalonWeek, and the list is stored back on the salon object.
                        string[] week = salon.SalonOpeningTime.Split(',');
                        System.Collections.Generic.List<Salon.Models.RENSANORSalonWeek> weekOptions = new System.Collections.Generic.List<Salon.Models.RENSANORSalonWeek>();
                        foreach (string o in week) {
                            weekOptions.Add(new Salon.Models.RENSANORSalonWeek {
                                Day = o,
                            });
                        }
                        salon.WeekOptions = weekOptions;
                        global::Xamarin.Forms.StackLayout time_container = new global::Xamarin.Forms.StackLayout {
                            HorizontalOptions = Xamarin.Forms.LayoutOptions.FillAndExpand,
                            VerticalOptions = Xamarin.Forms.LayoutOptions.StartAndExpand,
                            Spacing = 0,
                            Margin = new Xamarin.Forms.Thickness(0D, 5D, 0D, 20D),
                            Orientation = Xamarin.Forms.StackOrientation.Vertical,
                        };
                        // Seven fixed 22-unit rows, one per day. The day name goes in the star
                        // column and the hours in the auto column.
                        global::Xamarin.Forms.Grid grd = new global::Xamarin.Forms.Grid {
                            RowSpacing = 0,
                            ColumnDefinitions = new global::Xamarin.Forms.ColumnDefinitionCollection {
                                        new Xamarin.Forms.ColumnDefinition {
                                                Width = global::Xamarin.Forms.GridLength.Star,
                                        },
                                        new Xamarin.Forms.ColumnDefinition {
                                                Width = global::Xamarin.Forms.GridLength.Auto,
                                        },
                                    },
                            RowDefinitions = new global::Xamarin.Forms.RowDefinitionCollection {
                                        new Xamarin.Forms.RowDefinition {
                                                Height = new GridLength(22),
                                        },
                                        new Xamarin.Forms.RowDefinition {
                                                Height = new GridLength(22),
                                        },
                                        new Xamarin.Forms.RowDefinition {
                                                Height = new GridLength(22),
                                        },
                                        new Xamarin.Forms.RowDefinition {
                                                Height = new GridLength(22),
                                        },
                                        new Xamarin.Forms.RowDefinition {
                                                Height = new GridLength(22),
                                        },
                                        new Xamarin.Forms.RowDefinition {
                                                Height = new GridLength(22),
                                        },
                                        new Xamarin.Forms.RowDefinition {
                                                Height = new GridLength(22),
                                        },
                                },
                        };
                        System.Collections.Generic.List<string> dayList = new System.Collections.Generic.List<string>();
                        System.Collections.Generic.List<string> timeList = new System.Collections.Generic.List<string>();
                        // Each entry is split on ':' into day, opening hour, the text between the
                        // two time colons, and closing minutes. Example: "Mon: 09:00 AM - 05:30
                        // PM" gives "Mon", " 09", "00 AM - 05" and "30 PM". The hour is trimmed to
                        // "9", and the middle part splits on '-' into "00 AM " and "5". The pieces
                        // rebuild "9:00 AM - 5:30 PM" before AM and PM are stripped.
                        foreach (Salon.Models.RENSANORSalonWeek weekOption in salon.WeekOptions) {
                            string[] data = weekOption.Day.Split(':');
                            dayList.Add(data[0]);
                            // Only one leading zero is removed, so "09" becomes "9" while "00"
                            // becomes "0".
                            if (!string.IsNullOrEmpty(data[1])) {
                                data[1] = data[1].Trim();
                            }
                            if (data[1].StartsWith("0")) {
                                data[1] = data[1].Substring(1);
                            }
                            string time;
                            // An entry whose hour part contains "close" in any letter case becomes
                            // CLOSED and skips the time parsing.
                            if (!data[1].ToLower().Contains("close")) {
                                // Entries that are not closed need at least four colon-separated
                                // parts and a '-' in the third part. Otherwise indexing throws and
                                // the per-salon catch takes over.
                                string[] openTime = data[2].Split('-');
                                if (!string.IsNullOrEmpty(openTime[1])) {
                                    openTime[1] = openTime[1].Trim();
                                }
                                if (openTime[1].StartsWith("0")) {
                                    openTime[1] = openTime[1].Substring(1);
                                }
                                time = data[1] + ":" + openTime[0] + "- " + openTime[1] + ":" + data[3];
                                string[] formatText = new string[] {
                                        "AM",
                                        "PM",
                                    };
                                // Removing the markers leaves the surrounding spaces in place, so
                                // the traced example ends as "9:00  - 5:30 " with extra
                                // whitespace.
                                foreach (string amPm in formatText) {
                                    time = time.Replace(amPm, string.Empty);
                                }
                            }
                            else {
                                time = "CLOSED";
                            }
                            timeList.Add(time);
                        }
                        // Rows show entries 1 to 6 first and entry 0 last: row 0 uses j = 1, row 5
                        // uses j = 6 and row 6 uses j = 0. Fewer than seven entries makes one of
                        // these lookups throw.
                        for (int row = 0; (row < 7); row++) {
                            int j = ((row != 6)
                                        ? (row + 1)
                                        : 0);
                            global::Xamarin.Forms.Label label_dayOfWeek = new global::Xamarin.Forms.Label {
                                TextColor = TextColor,
                                Text = dayList[j],
                                HorizontalTextAlignment = global::Xamarin.Forms.TextAlignment.Start,
                                VerticalTextAlignment = global::Xamarin.Forms.TextAlignment.Center,
                                FontSize = 12,
                                Margin = new Xamarin.Forms.Thickness(5D, 0D, 0D, 0D),
                            };
                            global::Xamarin.Forms.Label label_weekDay = new global::Xamarin.Forms.Label {
                                TextColor = TextColor,
                                Text = timeList[j],
                            };
                            // CLOSED is centred in its column, while times are right-aligned with
                            // a 5-unit margin.
                            label_weekDay.HorizontalTextAlignment = ((timeList[j].Contains("CLOSED")) ? global::Xamarin.Forms.TextAlignment.Center : global::Xamarin.Forms.TextAlignment.End);
                            label_weekDay.VerticalTextAlignment = global::Xamarin.Forms.TextAlignment.Center;
                            label_weekDay.FontSize = 12;
                            label_weekDay.Margin = new Xamarin.Forms.Thickness(0D, 0D, 5D, 0D);
                            // Even rows (0, 2, 4 and 6) get a band of the button colour at 40%
                            // alpha across both columns. The band is added before that row's
                            // labels, so the labels draw on top.
                            if ((row % 2) == 0) {
                                global::Xamarin.Forms.BoxView bgBox = new global::Xamarin.Forms.BoxView {
                                    HorizontalOptions = Xamarin.Forms.LayoutOptions.Fill,
                                    VerticalOptions = Xamarin.Forms.LayoutOptions.Start,
                                    BackgroundColor = ButtonColor.MultiplyAlpha(0.4),
                                };
                                grd.Children.Add(bgBox, 0, row);
                                global::Xamarin.Forms.Grid.SetColumnSpan(bgBox, 2);
                            }
                            grd.Children.Add(label_dayOfWeek, 0, row);
                            grd.Children.Add(label_weekDay, 1, row);
                        }
                        time_container.Children.Add(grd);
                        stk_details.Children.Add(time_container);
                        // The team strip is built only when the salon is not in anonymous mode.
                        if (!salon.AnonymousMode) {
                            global::Xamarin.Forms.StackLayout stk_social = new global::Xamarin.Forms.StackLayout {
                                HorizontalOptions = Xamarin.Forms.LayoutOptions.Fill,
                                Orientation = Xamarin.Forms.StackOrientation.Vertical,
                                Spacing = 0,
                                VerticalOptions = Xamarin.Forms.LayoutOptions.Start,
                            };
                            // frm_teamInfo is the single detail panel for this salon's team. It
                            // starts hidden, and member taps fill it and toggle it.
                            global::Xamarin.Forms.Frame frm_teamInfo = new global::Xamarin.Forms.Frame {
                                BackgroundColor = global::Xamarin.Forms.Color.Transparent,
                                HorizontalOptions = Xamarin.Forms.LayoutOptions.Fill,
                                VerticalOptions = Xamarin.Forms.LayoutOptions.Start,
                                IsClippedToBounds = true,
                                HasShadow = false,
                                Padding = 2,
                                Margin = new Xamarin.Forms.Thickness(20D, 5D, 20D, 5D),
                                IsVisible = false,
                            };
                            global::Xamarin.Forms.StackLayout teamInfoContent_Stk = new global::Xamarin.Forms.StackLayout {
                                HorizontalOptions = Xamarin.Forms.LayoutOptions.FillAndExpand,
                                Orientation = Xamarin.Forms.StackOrientation.Vertical,
                                Spacing = 0,
                                VerticalOptions = Xamarin.Forms.LayoutOptions.StartAndExpand,
                            };
                            global::Xamarin.Forms.Label lbl_teamName = new global::Xamarin.Forms.Label {
                                FontSize = 15,
                                TextColor = TextColor,
                                HorizontalTextAlignment = global::Xamarin.Forms.TextAlignment.Center,
                                VerticalTextAlignment = global::Xamarin.Forms.TextAlignment.Center,
                                LineBreakMode = Xamarin.Forms.LineBreakMode.WordWrap,
                                Margin = new Xamarin.Forms.Thickness(10D, 5D),
                            };
                            global::Xamarin.Forms.Label lbl_teamInfo = new global::Xamarin.Forms.Label {
                                TextColor = TextColor,
                                FontSize = 13,
                                VerticalTextAlignment = global::Xamarin.Forms.TextAlignment.Center,
                                LineBreakMode = Xamarin.Forms.LineBreakMode.WordWrap,
                                Margin = new Xamarin.Forms.Thickness(10D, 0D, 10D, 10D),
                            };
                            teamInfoContent_Stk.Children.Add(lbl_teamName);
                            teamInfoContent_Stk.Children.Add(lbl_teamInfo);
                            frm_teamInfo.Content = teamInfoContent_Stk;
                            // Horizontal row of member chips inside the scroll view. Its width is
                            // the ContentSize that the arrow handlers compare against.
                            global::Xamarin.Forms.StackLayout chip_container = new global::Xamarin.Forms.StackLayout {
                                HorizontalOptions = Xamarin.Forms.LayoutOptions.Fill,
                                Orientation = Xamarin.Forms.StackOrientation.Horizontal,
                                Spacing = 0,
                            };
                            // gestureGrid puts the scroll view and both arrow frames in the same
                            // cell, so the arrows overlay the ends of the strip. Adding the arrows
                            // after the scroll view keeps them drawn above it.
                            global::Xamarin.Forms.Grid gestureGrid = new global::Xamarin.Forms.Grid {
                                HorizontalOptions = Xamarin.Forms.LayoutOptions.Fill,
                                VerticalOptions = Xamarin.Forms.LayoutOptions.Start,
                                Margin = new Xamarin.Forms.Thickness(5D, 0D),
                            };
                            FFImageLoading.Forms.CachedImage leftArrow = new FFImageLoading.Forms.CachedImage {
                                HorizontalOptions = Xamarin.Forms.LayoutOptions.Center,
                                VerticalOptions = Xamarin.Forms.LayoutOptions.Center,
                                HeightRequest = 20,
                                WidthRequest = 20,
                                Source = "icon_left_arrow_green",
                                Aspect = global::Xamarin.Forms.Aspect.AspectFit,
                                Transformations = new System.Collections.Generic.List<FFImageLoading.Work.ITransformation> {
                                            new FFImageLoading.Transformations.TintTransformation {
                                                    EnableSolidColor = true,
                                                    HexColor = Salon.App.AppSettings.HighlightTextColorReverse,
                                            },
                                    },
                            };
                            // Arrow icons sit in 36-unit frames with an 18 corner radius, which
                            // makes the frames round; the icons are tinted with the reverse
                            // highlight colour on the button colour.
                            global::Xamarin.Forms.Frame frm_leftArrow = new global::Xamarin.Forms.Frame {
                                IsVisible = false,
                                HorizontalOptions = Xamarin.Forms.LayoutOptions.Start,
                                VerticalOptions = Xamarin.Forms.LayoutOptions.Center,
                                Margin = 2,
                                Padding = 0,
                                BackgroundColor = ButtonColor,
                                HeightRequest = 36,
                                WidthRequest = 36,
                                CornerRadius = 18,
                                HasShadow = false,
                                Content = leftArrow,
                            };
                            FFImageLoading.Forms.CachedImage rightArrow = new FFImageLoading.Forms.CachedImage {
                                HorizontalOptions = Xamarin.Forms.LayoutOptions.Center,
                                VerticalOptions = Xamarin.Forms.LayoutOptions.Center,
                                HeightRequest = 20,
                                WidthRequest = 20,
                                Source = "icon_right_arrow_green",
                                Aspect = global::Xamarin.Forms.Aspect.AspectFit,
                                Transformations = new System.Collections.Generic.List<FFImageLoading.Work.ITransformation> {
                                            new FFImageLoading.Transformations.TintTransformation {
                                                    EnableSolidColor = true,
                                                    HexColor = Salon.App.AppSettings.HighlightTextColorReverse,
                                            },
                                    },
                            };
                            global::Xamarin.Forms.Frame frm_rightArrow = new global::Xamarin.Forms.Frame {
                                IsVisible = false,
                                HorizontalOptions = Xamarin.Forms.LayoutOptions.End,
                                VerticalOptions = Xamarin.Forms.LayoutOptions.Center,
                                Margin = 2,
                                Padding = 0,
                                BackgroundColor = ButtonColor,
                                HeightRequest = 36,
                                WidthRequest = 36,
                                CornerRadius = 18,
                                HasShadow = false,
                                Content = rightArrow,
                            };
                            global::Xamarin.Forms.ScrollView scr_teamImgs = new global::Xamarin.Forms.ScrollView {
                                Orientation = Xamarin.Forms.ScrollOrientation.Horizontal,
                                Padding = 0,
                                Margin = new Xamarin.Forms.Thickness(20D, 0D),
                                HorizontalOptions = Xamarin.Forms.LayoutOptions.CenterAndExpand,
                                Content = chip_container,
                            };
                            frm_leftArrow.GestureRecognizers.Add(new Xamarin.Forms.TapGestureRecognizer {
                                Command = new Xamarin.Forms.Command((object sender) => {
                                    // The left arrow scrolls back by the visible width minus 100,
                                    // never below 0. Example: with width 300 and ScrollX 250, the
                                    // step is 200 and the target is 50. From ScrollX 150 the
                                    // target clamps to 0.
                                    double safeRange = (scr_teamImgs.Width - 100);
                                    double scrollTo = (((scr_teamImgs.ScrollX - safeRange) < 0)
                                                    ? 0
                                                    : (scr_teamImgs.ScrollX - safeRange));
                                    scr_teamImgs.ScrollToAsync(scrollTo, 0D, true);
                                }
                                ),
                            });
                            frm_rightArrow.GestureRecognizers.Add(new Xamarin.Forms.TapGestureRecognizer {
                                Command = new Xamarin.Forms.Command((object sender) => {
                                    // The right arrow scrolls forward by the same step, capped at
                                    // the last scrollable offset. Example: content 900 and width
                                    // 300 give a cap of 600. From ScrollX 500 the step of 200
                                    // would reach 700, so it stops at 600.
                                    double safeRange = (scr_teamImgs.Width - 100);
                                    double maxRange = (scr_teamImgs.ContentSize.Width - scr_teamImgs.Width);
                                    double scrollTo = (((scr_teamImgs.ScrollX + safeRange) > maxRange)
                                                    ? maxRange
                                                    : (scr_teamImgs.ScrollX + safeRange));
                                    scr_teamImgs.ScrollToAsync(scrollTo, 0D, true);
                                }
                                ),
                            });
                            gestureGrid.Children.Add(scr_teamImgs, 0, 0);
                            gestureGrid.Children.Add(frm_leftArrow, 0, 0);
                            gestureGrid.Children.Add(frm_rightArrow, 0, 0);
                            // Before any scrolling, only the right arrow can show, and only when
                            // there are more than three members. From the first scroll onward, the
                            // Scrolled handler controls both arrows.
                            frm_rightArrow.IsVisible = (salon.Team.Count > 3);
                            // At the left end only the right arrow shows, at or past the right end
                            // only the left one, and in between both.
                            scr_teamImgs.Scrolled += (object sender, Xamarin.Forms.ScrolledEventArgs e) => {
                                global::Xamarin.Forms.ScrollView scrl = ((global::Xamarin.Forms.ScrollView)(sender));
                                if ((e.ScrollX <= 0)) {
                                    frm_leftArrow.IsVisible = false;
                                    frm_rightArrow.IsVisible = true;
                                }
                                else {
                                    if ((e.ScrollX >= (scrl.ContentSize.Width - scrl.Width))) {
                                        frm_rightArrow.IsVisible = false;
                                        frm_leftArrow.IsVisible = true;
                                    }
                                    else {
                                        frm_leftArrow.IsVisible = true;
                                        frm_rightArrow.IsVisible = true;
                                    }
                                }
                            }
                            ;
                            // isCap is true only when App.API_KEY equals this fixed string. It
                            // enables the ordering below and the star badges on chips.
                            bool isCap = (App.API_KEY == "YOUR_FEATURED_CUSTOMER_API_KEY");
                            if (isCap) {
                                // OrderBy on the negated flag puts members with IsGGFavourite set
                                // first, because false sorts before true. Each group is then
                                // ordered by first name.
                                salon.Team = salon.Team.OrderBy(x => !x.IsGGFavourite).ThenBy(x => x.FirstName).ToList();
                            }
                            // Name colours cycle through the three ContactTeamMember colours by
                            // position, after any sorting: five members get colours 1, 2, 3, 1, 2.
                            // The hex string is kept too, because the image border transformation
                            // takes hex while the frame and panel take a Color.
                            for (int i = 0; (i < salon.Team.Count); i++) {
                                int mod = (i % 3);
                                if ((mod == 0)) {
                                    salon.Team[i].NameColorString = Salon.App.AppSettings.ContactTeamMember1Color;
                                    salon.Team[i].NameColor = global::Xamarin.Forms.Color.FromHex(salon.Team[i].NameColorString);
                                }
                                else {
                                    salon.Team[i].NameColorString = ((mod == 1)
                                                    ? Salon.App.AppSettings.ContactTeamMember2Color
                                                    : Salon.App.AppSettings.ContactTeamMember3Color);
                                    salon.Team[i].NameColor = global::Xamarin.Forms.Color.FromHex(salon.Team[i].NameColorString);
                                }
                            }
                            foreach (var member in salon.Team) {
                                // Each member chip is a 90-wide grid, with the photo in row 0 and
                                // the name in row 1.
                                global::Xamarin.Forms.Grid grd_member = new global::Xamarin.Forms.Grid {
                                    HorizontalOptions = Xamarin.Forms.LayoutOptions.Start,
                                    VerticalOptions = Xamarin.Forms.LayoutOptions.Start,
                                    Margin = 5,
                                    WidthRequest = 90,
                                    RowDefinitions = new global::Xamarin.Forms.RowDefinitionCollection {
                                                new Xamarin.Forms.RowDefinition {
                                                        Height = global::Xamarin.Forms.GridLength.Auto,
                                                },
                                                new Xamarin.Forms.RowDefinition {
                                                        Height = global::Xamarin.Forms.GridLength.Auto,
                                                },
                                        },
                                };
                                // A member image counts as missing when its URL contains
                                // "noimage.png" in any letter case; then the bundled icon_tm is
                                // used. The same icon is also shown while loading and on error.
                                bool isImageAvailable = !(member.Imageurl.ToLower().Contains("noimage.png"));
                                FFImageLoading.Forms.CachedImage memberImage = new FFImageLoading.Forms.CachedImage {
                                    Source = (isImageAvailable)
                                                    ? global::Xamarin.Forms.ImageSource.FromUri(new global::System.Uri(member.Imageurl))
                                                    : "icon_tm",
                                    DownsampleToViewSize = true,
                                    ErrorPlaceholder = "icon_tm",
                                    LoadingPlaceholder = "icon_tm",
                                    TransformPlaceholders = true,
                                    HorizontalOptions = Xamarin.Forms.LayoutOptions.Center,
                                    VerticalOptions = Xamarin.Forms.LayoutOptions.Center,
                                    Aspect = global::Xamarin.Forms.Aspect.AspectFit,
                                    HeightRequest = 74,
                                    WidthRequest = 74,
                                    Transformations = new System.Collections.Generic.List<FFImageLoading.Work.ITransformation> {
                                                new FFImageLoading.Transformations.RoundedTransformation {
                                                        // Border thickness is 50 on iOS and 30 on other
                                                        // platforms. The round frame behind the 74-unit
                                                        // image is 80 wide with radius 40, so its coloured
                                                        // border forms a ring around the photo.
                                                        BorderHexColor = member.NameColorString,
                                                        BorderSize = ((global::Xamarin.Forms.Device.RuntimePlatform == "iOS") ? 50 : 30),
                                                        Radius = 300,
                                                },
                                        },
                                };
                                global::Xamarin.Forms.Frame whiteShadow = new global::Xamarin.Forms.Frame {
                                    HorizontalOptions = Xamarin.Forms.LayoutOptions.Center,
                                    VerticalOptions = Xamarin.Forms.LayoutOptions.Center,
                                    HeightRequest = 80,
                                    WidthRequest = 80,
                                    CornerRadius = 40,
                                    HasShadow = false,
                                    Padding = 0,
                                    BorderColor = member.NameColor,
                                    BackgroundColor = global::Xamarin.Forms.Color.Transparent,
                                    IsClippedToBounds = true,
                                };
                                // The chip label adds the nickname in quotes, plus a trailing
                                // space, only when it is set and differs from the first name.
                                string name = member.FirstName;
                                if (!string.IsNullOrEmpty(member.NickName) && member.FirstName != member.NickName) {
                                    name += $" \"{member.NickName}\" ";
                                }
                                global::Xamarin.Forms.Label lbl_name = new global::Xamarin.Forms.Label {
                                    HorizontalTextAlignment = global::Xamarin.Forms.TextAlignment.Center,
                                    VerticalTextAlignment = global::Xamarin.Forms.TextAlignment.Start,
                                    TextColor = TextColor,
                                    Text = name,
                                    FontSize = 14,
                                };
                                // whiteShadow is added before the image, so the image draws above
                                // it in the same cell. The star badge, when present, is added last
                                // to that cell and sits at its top-right.
                                grd_member.Children.Add(whiteShadow, 0, 0);
                                grd_member.Children.Add(memberImage, 0, 0);
                                grd_member.Children.Add(lbl_name, 0, 1);
                                // The star badge appears only when isCap holds and the member has
                                // the favourite flag. It is a white-tinted star in a 28-unit round
                                // frame of the button colour.
                                if ((isCap && member.IsGGFavourite)) {
                                    global::Xamarin.Forms.Frame frm_star = new global::Xamarin.Forms.Frame {
                                        HeightRequest = 28,
                                        WidthRequest = 28,
                                        HasShadow = false,
                                        BackgroundColor = ButtonColor,
                                        CornerRadius = 14,
                                        IsClippedToBounds = true,
                                        HorizontalOptions = Xamarin.Forms.LayoutOptions.EndAndExpand,
                                        VerticalOptions = Xamarin.Forms.LayoutOptions.StartAndExpand,
                                        Padding = 0,
                                        Content = new FFImageLoading.Forms.CachedImage {
                                                HeightRequest = 16,
                                                WidthRequest = 16,
                                                Aspect = global::Xamarin.Forms.Aspect.AspectFit,
                                                Source = "starfull",
                                                HorizontalOptions = Xamarin.Forms.LayoutOptions.Center,
                                                VerticalOptions = Xamarin.Forms.LayoutOptions.Center,
                                                Transformations = new System.Collections.Generic.List<FFImageLoading.Work.ITransformation> {
                                                        new FFImageLoading.Transformations.TintTransformation {
                                                                EnableSolidColor = true,
                                                                HexColor = "ffffff",
                                                        },
                                                },
                                        },
                                    };
                                    grd_member.Children.Add(frm_star, 0, 0);
                                }
                                chip_container.Children.Add(grd_member);
                                global::Xamarin.Forms.TapGestureRecognizer gesture = new global::Xamarin.Forms.TapGestureRecognizer {
                                    Command = new Xamarin.Forms.Command((object sender) => {
                                        // Opening the panel from hidden: the border takes the
                                        // member's colour, and the name is rebuilt from first
                                        // name, quoted nickname and last name. The notes fill the
                                        // second label, or the label is hidden when the notes are
                                        // empty.
                                        if (!frm_teamInfo.IsVisible) {
                                            frm_teamInfo.BorderColor = member.NameColor;
                                            if (!string.IsNullOrEmpty(member.FirstName)) {
                                                lbl_teamName.Text = member.FirstName;
                                            }
                                            if (!string.IsNullOrEmpty(member.NickName) && member.FirstName != member.NickName) {
                                                lbl_teamName.Text += $" \"{member.NickName}\"";
                                            }
                                            if (!string.IsNullOrEmpty(member.LastName)) {
                                                lbl_teamName.Text += " " + member.LastName;
                                            }
                                            if (!string.IsNullOrEmpty(member.PublicNotes)) {
                                                // Notes longer than 35 characters are start-aligned,
                                                // and shorter ones are centred.
                                                lbl_teamInfo.HorizontalTextAlignment = ((member.PublicNotes.Length > 35)
                                                                ? global::Xamarin.Forms.TextAlignment.Start
                                                                : global::Xamarin.Forms.TextAlignment.Center);
                                                lbl_teamInfo.Text = member.PublicNotes;
                                            }
                                            else {
                                                lbl_teamInfo.IsVisible = false;
                                            }
                                            frm_teamInfo.IsVisible = true;
                                        }
                                        else {
                                            // While the panel is open, a tap on the member whose
                                            // first name appears in the shown name closes it. A
                                            // tap on any other member swaps in that member's
                                            // details and shows the notes label again if that
                                            // member has notes.
                                            if (lbl_teamName.Text.Contains(member.FirstName)) {
                                                frm_teamInfo.IsVisible = false;
                                            }
                                            else {
                                                frm_teamInfo.BorderColor = member.NameColor;
                                                if (!string.IsNullOrEmpty(member.FirstName)) {
                                                    lbl_teamName.Text = member.FirstName;
                                                }
                                                if (!string.IsNullOrEmpty(member.NickName) && member.FirstName != member.NickName) {
                                                    lbl_teamName.Text += $" \"{member.NickName}\"";
                                                }
                                                if (!string.IsNullOrEmpty(member.LastName)) {
                                                    lbl_teamName.Text += " " + member.LastName;
                                                }
                                                if (!string.IsNullOrEmpty(member.PublicNotes)) {
                                                    lbl_teamInfo.HorizontalTextAlignment = ((member.PublicNotes.Length > 35)
                                                                    ? global::Xamarin.Forms.TextAlignment.Start
                                                                    : global::Xamarin.Forms.TextAlignment.Center);
                                                    lbl_teamInfo.Text = member.PublicNotes;
                                                    lbl_teamInfo.IsVisible = true;
                                                }
                                                else {
                                                    lbl_teamInfo.IsVisible = false;
                                                }
                                            }
                                        }
                                    }),
                                };
                                grd_member.GestureRecognizers.Add(gesture);
                            }
                            stk_social.Children.Add(gestureGrid);
                            stk_social.Children.Add(frm_teamInfo);
                            stk_details.Children.Add(stk_social);
                        }
                        salon_Info.Children.Add(stk_details);
                        // Two-by-two button grid: book top-left, map top-right, call bottom-left
                        // and email bottom-right, each half the width.
                        global::Xamarin.Forms.Grid button_groups = new global::Xamarin.Forms.Grid {
                            VerticalOptions = Xamarin.Forms.LayoutOptions.StartAndExpand,
                            HorizontalOptions = Xamarin.Forms.LayoutOptions.FillAndExpand,
                            ColumnSpacing = 10,
                            Margin = new Xamarin.Forms.Thickness(0D, 20D, 0D, 10D),
                            ColumnDefinitions = new global::Xamarin.Forms.ColumnDefinitionCollection {
                                    new Xamarin.Forms.ColumnDefinition {
                                            Width = global::Xamarin.Forms.GridLength.Star,
                                    },
                                    new Xamarin.Forms.ColumnDefinition {
                                            Width = global::Xamarin.Forms.GridLength.Star,
                                    },
                            },
                            RowDefinitions = new global::Xamarin.Forms.RowDefinitionCollection {
                                    new Xamarin.Forms.RowDefinition {
                                            Height = global::Xamarin.Forms.GridLength.Auto,
                                    },
                                    new Xamarin.Forms.RowDefinition {
                                            Height = global::Xamarin.Forms.GridLength.Auto,
                                    },
                            },
                        };
                        Salon.Controls.XButton btn_map = new Salon.Controls.XButton {
                            IsMini = true,
                            Text = "Map",
                        };
                        Salon.Controls.XButton btn_book = new Salon.Controls.XButton {
                            Text = (this._notRegistered ? "services" : "book"),
                            IsMini = true,
                        };
                        // Booking starts a new global basket from this salon's data, replacing any
                        // previous basket, with the current time as the selected date. Registered
                        // users then go to SelectServicePage; others go to ServicesListPage for
                        // this salon.
                        btn_book.Clicked += (object sender, System.EventArgs eArgs) => {
                            Salon.App.GlobalBasket = new Salon.Models.RENSANORGlobalBasket {
                                SelectedDate = System.DateTime.Now,
                                BasketItems = new System.Collections.Generic.List<Salon.Models.RENSANORBasketItem>(),
                                SalonID = salon.SalonID,
                                SalonName = salon.Name,
                                AnonymousMode = salon.AnonymousMode,
                                PhoneNumber = salon.PhoneNumber,
                                ClosedDays = salon.ClosedDays,
                                SpecialDays = salon.SpecialDays,
                                SpecialDayMessage = salon.SpecialDayMessage,
                                BookingMessage = salon.OnlineBookingsBookingScreenMessage,
                            };
                            if (!this._notRegistered) {
                                this.Navigation.PushAsync(new SelectServicePage("SEE ALL"));
                            }
                            else {
                                this.Navigation.PushAsync(new ServicesListPage(salon.SalonID));
                            }
                        }
                        ;
                        Salon.Controls.XButton btn_call = new Salon.Controls.XButton {
                            Text = "call",
                            IsMini = true,
                        };
                        Salon.Controls.XButton btn_email = new Salon.Controls.XButton {
                            Text = "email",
                            IsMini = true,
                        };
                        // Email and call show an error alert instead of launching anything when
                        // the salon has no address or number.
                        btn_email.Clicked += (object sender, System.EventArgs eArgs) => {
                            if (string.IsNullOrEmpty(salon.EmailAddress)) {
                                Salon.Services.RENSANORDialogs.ShowErrorAlert("No valid email address is available.");
                                return;
                            }
                            Xamarin.Forms.Device.OpenUri(new System.Uri("mailto:" + salon.EmailAddress));
                        }
                        ;
                        btn_map.Clicked += (object s, System.EventArgs e) => {
                            // The map button opens a Google Maps driving-directions URL from the
                            // user's location. In the joined address, & becomes "and", commas
                            // become %2C and spaces become +, and empty parts still leave their
                            // commas. Example: "A & B, C" becomes "A+and+B%2C+C".
                            string address = (salon.Name + "," + salon.Address1 + "," + salon.Address2 + "," + salon.Address3 + "," + salon.Address4 + "," + salon.PostCode);
                            address = address.Replace("&", "and");
                            address = address.Replace(",", "%2C");
                            address = address.Replace(" ", "+");
                            string uri = "https://www.google.com/maps/dir/?api=1&origin=your+location&destination=" + address + "&travelmode=driving";
                            Xamarin.Forms.Device.OpenUri(new System.Uri(uri));
                        }
                        ;
                        btn_call.Clicked += (object sender, System.EventArgs eArgs) => {
                            if (string.IsNullOrEmpty(salon.PhoneNumber)) {
                                Salon.Services.RENSANORDialogs.ShowErrorAlert("No phone number is available.");
                                return;
                            }
                            // Spaces are removed from the number before it becomes a tel: URI;
                            // every other character passes through unchanged.
                            Xamarin.Forms.Device.OpenUri(new System.Uri(string.Format("tel:{0}", salon.PhoneNumber.Replace(" ", ""))));
                        }
                        ;
                        button_groups.Children.Add(btn_map, 1, 0);
                        button_groups.Children.Add(btn_book, 0, 0);
                        button_groups.Children.Add(btn_call, 0, 1);
                        button_groups.Children.Add(btn_email, 1, 1);
                        stk_details.Children.Add(button_groups);
                        // The expand bar appears only on multi-salon cards. Each tap flips
                        // stk_details and swaps the label text. It also pulls the bar up by 30
                        // while open and rotates the arrow to 180 degrees, or back to 0, over 250
                        // ms.
                        if (isMultilist) {
                            global::Xamarin.Forms.StackLayout stk_Expand = new global::Xamarin.Forms.StackLayout {
                                HorizontalOptions = Xamarin.Forms.LayoutOptions.Fill,
                                VerticalOptions = Xamarin.Forms.LayoutOptions.Start,
                                Orientation = Xamarin.Forms.StackOrientation.Horizontal,
                                BackgroundColor = ButtonColor,
                                Spacing = 20,
                                Margin = 0,
                                Padding = new Xamarin.Forms.Thickness(5D),
                            };
                            FFImageLoading.Forms.CachedImage img_Expand = new FFImageLoading.Forms.CachedImage {
                                HorizontalOptions = Xamarin.Forms.LayoutOptions.EndAndExpand,
                                VerticalOptions = Xamarin.Forms.LayoutOptions.Center,
                                Aspect = global::Xamarin.Forms.Aspect.AspectFit,
                                WidthRequest = 15,
                                HeightRequest = 15,
                                Source = "down_arrow_green",
                                Transformations = new System.Collections.Generic.List<FFImageLoading.Work.ITransformation> {
                                            new FFImageLoading.Transformations.TintTransformation {
                                                    EnableSolidColor = true,
                                                    HexColor = Salon.App.AppSettings.HighlightTextColorReverse,
                                            },
                                    },
                            };
                            global::Xamarin.Forms.Label lbl_Expand = new global::Xamarin.Forms.Label {
                                HorizontalOptions = Xamarin.Forms.LayoutOptions.StartAndExpand,
                                VerticalOptions = Xamarin.Forms.LayoutOptions.Center,
                                HorizontalTextAlignment = global::Xamarin.Forms.TextAlignment.Start,
                                VerticalTextAlignment = global::Xamarin.Forms.TextAlignment.Center,
                                Text = "Open details",
                                FontSize = 14,
                                TextColor = ButtonTextColor,
                            };
                            stk_Expand.Children.Add(img_Expand);
                            stk_Expand.Children.Add(lbl_Expand);
                            global::Xamarin.Forms.TapGestureRecognizer gestureRecognizer = new global::Xamarin.Forms.TapGestureRecognizer();
                            gestureRecognizer.Tapped += async (object sender, System.EventArgs eArgs) => {
                                stk_details.IsVisible = !stk_details.IsVisible;
                                lbl_Expand.Text = (stk_details.IsVisible ? "Close details" : "Open details");
                                stk_Expand.Margin = stk_details.IsVisible ? new Xamarin.Forms.Thickness(0D, -30D, 0D, 0D) : new global::Xamarin.Forms.Thickness(0D);
                                int rotation = (stk_details.IsVisible) ? 180 : 0;
                                await img_Expand.RotateTo(rotation, 250);
                            }
                            ;
                            stk_Expand.GestureRecognizers.Add(gestureRecognizer);
                            salon_Info.Children.Add(stk_Expand);
                        }
                        // A ContactCardBgColor containing '#' is read as hex; anything else is
                        // parsed as a functional colour by dropping its first five characters and
                        // the closing bracket. Example: "rgba(255,128,0,0.5)" leaves
                        // "255,128,0,0.5", giving red 1.0, green about 0.5, blue 0 and alpha 0.5.
                        // Only the first three values are divided by 255, and at least four values
                        // are needed.
                        bool isColor = !App.AppSettings.ContactCardBgColor.Contains("#");
                        System.Collections.Generic.List<double> colorGradient = new System.Collections.Generic.List<double>();
                        if (isColor) {
                            string cleanColorString = App.AppSettings.ContactCardBgColor.Substring(5);
                            cleanColorString = cleanColorString.Replace(")", string.Empty);
                            string[] rgba = cleanColorString.Split(',');
                            foreach (string rgbaValue in rgba) {
                                double val = Convert.ToDouble(rgbaValue, System.Globalization.CultureInfo.InvariantCulture);
                                colorGradient.Add(val);
                            }
                        }
                        // The card frame has a 20-unit side margin and small rounded corners, and
                        // it clips salon_Info to those corners.
                        global::Xamarin.Forms.Frame bg_box = new global::Xamarin.Forms.Frame {
                            Margin = new Xamarin.Forms.Thickness(20D, 0D, 20D, 0D),
                            HasShadow = false,
                            BackgroundColor = (isColor) ? global::Xamarin.Forms.Color.FromRgba(colorGradient[0] / 255, colorGradient[1] / 255, colorGradient[2] / 255, colorGradient[3]) : global::Xamarin.Forms.Color.FromHex(App.AppSettings.ContactCardBgColor),
                            HorizontalOptions = Xamarin.Forms.LayoutOptions.Fill,
                            VerticalOptions = Xamarin.Forms.LayoutOptions.Start,
                            CornerRadius = 3,
                            Padding = 0,
                            Content = salon_Info,
                            IsClippedToBounds = true,
                        };
                        // Each card goes into the row equal to the current child count. That is
                        // the next free row, because the icon grid and every earlier card each
                        // added one child.
                        this.Contact_Base.Children.Add(bg_box, 0, this.Contact_Base.Children.Count);
                    }
                    catch (System.Exception) {
                        // If a card fails part way, the partly built salon_Info is added without
                        // its frame in the next row. The salon then still shows whatever was built
                        // before the error.
                        if ((salon_Info != null)) {
                            this.Contact_Base.Children.Add(salon_Info, 0, this.Contact_Base.Children.Count);
                        }
                    }
                }
            }
            catch (Exception ex) {
                // Failures outside the per-salon blocks end as an error alert, for example a
                // missing setting or an unreadable saved list. The grid keeps whatever was added
                // before the failure.
                Salon.Services.RENSANORDialogs.ShowErrorAlert(ex.Message);
            }
        }
        
        /// <summary>
        /// Loads this page's XAML, then assigns the six named elements by name. Each name must
        /// match an x:Name in the XAML.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(ContactPage));
            this.MainBG = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::FFImageLoading.Forms.CachedImage>(this, "MainBG");
            this.Header = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Salon.Controls.RENSANORHeaderStackLayout>(this, "Header");
            this.Contact_Base = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Grid>(this, "Contact_Base");
            this.BottomBar = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Salon.Controls.RENSANORBottomTabsStackLayout>(this, "BottomBar");
            this.RegisterFrame = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Frame>(this, "RegisterFrame");
            this.RegisterButton = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Button>(this, "RegisterButton");
        }
    }
}
