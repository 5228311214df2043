/*
 * Shows a date-picking calendar for the booking flow and moves the user on once a usable date is
 * tapped. The constructor styles the page from App.AppSettings, seeds the calendar from
 * App.GlobalBasket.SelectedDate and wires the cell-tap and Next handlers. When App.API_KEY equals
 * the group key literal, IsGG is set, GGTMGrid is shown and FetchTMs builds a horizontally
 * scrolling strip of team members for the chosen day. In that mode a date tap rebuilds the strip
 * instead of navigating. Each accepted tap writes the date into App.GlobalBasket, which later
 * pages read. FromMyBookings decides which page Next opens.
 */
using FFImageLoading.Forms;
using Newtonsoft.Json;
using Salon.Controls;
using Salon.Models;
using Salon.Services;
using Telerik.XamarinForms.Input;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace Salon.Views {
    public partial class RENSANORRadCalendarPage : ContentPage {
        /// <summary>
        /// Set once from the constructor; HandleNext_Clicked uses it to choose between the basket
        /// page and the service page.
        /// </summary>
        private bool FromMyBookings { get; set; }
        /// <summary>
        /// Header.IsChild is derived from this as its negation, so arriving from login gives a
        /// non-child header.
        /// </summary>
        private bool FromLogin;
        /// <summary>
        /// True only when the constructor matched the group key; it switches Calendar_CellTapped
        /// from navigating to refreshing the team strip.
        /// </summary>
        private bool IsGG;

        private System.DateTime SelectedDate;

        public RENSANORRadCalendarPage(bool FromBookings = false, bool fromLogIn = false, bool singlesite = false) {
            try {
                InitializeComponent();
                MainBG.BackgroundColor = Color.FromHex(App.AppSettings.BackgroundColour);
                MainBG.Source = RENSANORFunctions.BackgroundImageSource();
                Header.LogoURL = App.AppSettings.LogoImage;
                ButtonNext.Clicked += HandleNext_Clicked;
                FromLogin = fromLogIn;
                // This is set before the singlesite check on purpose: a single-site page always
                // ends with IsChild false, whatever fromLogIn was.
                Header.IsChild = !FromLogin;
                NavigationPage.SetHasNavigationBar(this, false);
                On<iOS>().SetUseSafeArea(true);
                if (singlesite) {
                    Header.IsChild = false;
                }

                // Limits the calendar to today onward; cells outside this range are the ones
                // Calendar_CellTapped sees as not enabled.
                calendar.MinDate = System.DateTime.Now;
                calendar.CellTapped += Calendar_CellTapped;
                // Restores the date previously stored in the shared basket, so returning to this
                // page keeps the earlier choice.
                calendar.SelectedDate = App.GlobalBasket.SelectedDate;
                calendar.BackgroundColor = Color.Transparent;

                FromMyBookings = FromBookings;

                // Only this exact key turns on the team strip; every other key leaves GGTMGrid in
                // its XAML state and IsGG false.
                if (App.API_KEY == "YOUR_GROUP_API_KEY") {
                    IsGG = true;
                    GGTMGrid.IsVisible = true;
                    // FetchTMs is async void, so the constructor returns before the data arrives;
                    // its failures are reported by its own catch, not the one below.
                    FetchTMs(System.DateTime.Now);
                }
            }
            catch(System.Exception ex) {
                RENSANORDialogs.ShowErrorAlert(ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds GGTMGrid for one date: fetch members for the day, merge them with the stored
        /// salon teams, sort, then lay out one card per member. Every call starts from an empty
        /// grid, so repeated date taps replace the strip rather than stacking it.
        /// </summary>
        private async void FetchTMs(System.DateTime date) {
            GGTMGrid.Children.Clear();
            // Two auto rows: row 0 holds the heading label, row 1 the scroll strip with its
            // overlaid arrows.
            GGTMGrid.RowDefinitions = new RowDefinitionCollection {
                    new RowDefinition{ Height = GridLength.Auto },
                    new RowDefinition{ Height = GridLength.Auto },
                };
            try {
                Services.RENSANORDialogs.ShowLoading();
                var serv = new RENSANORCloudDataStore();
                // The date is sent as dd/MM/yyyy with the invariant culture, so the fifth of March
                // goes out as 05/03 followed by the four-digit year on any device locale.
                API_GG_Request data = new API_GG_Request { TokenID = App.API_KEY, SalonID = App.GlobalBasket.SalonID, SelectedDate = date.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture) };

                var response = await serv.GetGGTM(data);

                // Hidden before the checks; the catch hides it again for failures thrown earlier,
                // such as from the request itself.
                Services.RENSANORDialogs.HideLoading();
                // The status test is a case-insensitive substring match on "success"; a null Data
                // or any other status throws, and the catch shows the server message or the
                // fallback text.
                if (response.Data == null || !response.Status.ToLower().Contains("success")) {
                    throw new System.Exception(string.IsNullOrEmpty(response.Message) ? "Error retrieving data. Please try again later." : response.Message);
                }

                // The salon list comes as JSON from the platform IUserInfo service, not from this
                // response; it supplies home-salon teams and favourite flags.
                var salonList = Newtonsoft.Json.JsonConvert.DeserializeObject<List<RENSANORSalon>>(DependencyService.Get<Interfaces.IUserInfo>().GetSalonList());

                List<RENSANORSalonTeamMember> NewlyList = new List<RENSANORSalonTeamMember>();

                // Home-salon members all start unavailable and become available only if the
                // response lists their ID.
                foreach(var salon in salonList) {
                    if(salon.SalonID == App.GlobalBasket.SalonID) {
                        foreach (var member in salon.Team) {
                            member.IsGGAvailable = false;
                            NewlyList.Add(member);
                        }
                    }
                }

                var GGList = response.Data.TeamMembers;

                // Matching by ID marks the response entry as IsGGHomeSalon so the next loop skips
                // it; the |= keeps a day-off flag once set, even if a later duplicate entry lacks
                // the text.
                foreach (var item in NewlyList) {
                    foreach (var GGitem in GGList) {
                        if (GGitem.TeamMemberId == item.TeamMemberID) {
                            GGitem.IsGGHomeSalon = true;
                            item.IsGGAvailable = true;
                            item.IsGGDayOff |= GGitem.TeamMember.ToLower().Contains("day off");
                        }
                    }
                }

                // Response entries with no home-salon match are added as available visitors; one
                // counts as a favourite if any salon's team has the same ID marked favourite.
                foreach (var GGitem in GGList) {
                    if (!GGitem.IsGGHomeSalon) {
                        bool isDayOff = GGitem.TeamMember.ToLower().Contains("day off");
                        bool isFav = false;
                        foreach (var salon in salonList) {
                            foreach (var item in salon.Team) {
                                if (GGitem.TeamMemberId == item.TeamMemberID && item.IsGGFavourite) {
                                    isFav = true;
                                }
                            }
                        }

                        string firstName;
                        // Day-off entries carry extra text in brackets, so only the part before
                        // the first '(' is kept, e.g. "Name (day off)" becomes "Name " with the
                        // trailing space.
                        if (isDayOff) {

                            string[] name = GGitem.TeamMember.Split('(');
                            firstName = name[0];
                        }
                        else {
                            firstName = GGitem.TeamMember;
                        }
                        NewlyList.Add(new RENSANORSalonTeamMember {
                            IsGGDayOff = isDayOff,
                            IsGGAvailable = true,
                            IsGGFavourite = isFav,
                            FirstName = firstName,
                            Imageurl = GGitem.ImageLink,
                            TeamMemberID = GGitem.TeamMemberId,
                        });
                    }
                }


                // False sorts before true, so the negations put favourites first, then available
                // members, then those not on a day off, then by first name.
                var realList = NewlyList.OrderBy(x => !x.IsGGFavourite).ThenBy(x => !x.IsGGAvailable).ThenBy(x => x.IsGGDayOff).ThenBy(x => x.FirstName).ToList();

                Color mainColor = Color.FromHex(App.AppSettings.ButtonColor);
                Color textColor = Color.FromHex(App.AppSettings.TextColor);

                StackLayout teamSL = new StackLayout {
                    HorizontalOptions = LayoutOptions.Fill,
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0,

                };

                CachedImage leftArrowImg = new CachedImage {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    HeightRequest = 20,
                    WidthRequest = 20,
                    Source = "icon_left_arrow_green",
                    Aspect = Aspect.AspectFit,
                    Transformations = new List<FFImageLoading.Work.ITransformation> { new FFImageLoading.Transformations.TintTransformation { EnableSolidColor = true, HexColor = App.AppSettings.HighlightTextColorReverse } }
                };

                // Starts hidden because the strip starts scrolled to the left edge; the Scrolled
                // handler manages it afterwards.
                Frame frm_leftArrow = new Frame {
                    IsVisible = false,
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Center,
                    Margin = 2,
                    Padding = 0,
                    BackgroundColor = mainColor,
                    HeightRequest = 36,
                    WidthRequest = 36,
                    CornerRadius = 18,
                    HasShadow = false,
                    Content = leftArrowImg,
                };

                CachedImage rightArrowImg = new CachedImage {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    HeightRequest = 20,
                    WidthRequest = 20,
                    Source = "icon_right_arrow_green",
                    Aspect = Aspect.AspectFit,
                    Transformations = new List<FFImageLoading.Work.ITransformation> { new FFImageLoading.Transformations.TintTransformation { EnableSolidColor = true, HexColor = App.AppSettings.HighlightTextColorReverse } }
                };

                Frame frm_rightArrow = new Frame {
                    IsVisible = false,
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Center,
                    Margin = 2,
                    Padding = 0,
                    BackgroundColor = mainColor,
                    HeightRequest = 36,
                    WidthRequest = 36,
                    CornerRadius = 18,
                    HasShadow = false,
                    Content = rightArrowImg,
                };

                ScrollView scr_teamImgs = new ScrollView {
                    Orientation = ScrollOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Padding = 0,
                    Margin = new Thickness(20, 0),
                    Content = teamSL
                };

                // Scrolls back by the visible width minus 100, clamped at 0; with width 400,
                // ScrollX 250 goes to 0 and ScrollX 500 goes to 200.
                var tapped2 = new TapGestureRecognizer();
                tapped2.Tapped += (object sender, System.EventArgs eArgs) => {

                    double pageDif = scr_teamImgs.Width - 100;

                    double position = scr_teamImgs.ScrollX < pageDif ? 0 : scr_teamImgs.ScrollX - pageDif;

                    scr_teamImgs.ScrollToAsync(position, 0, true);
                };
                frm_leftArrow.GestureRecognizers.Add(tapped2);

                var tapped = new TapGestureRecognizer();
                // Scrolls forward by the same step, clamped to the last scrollable offset; with
                // width 400 and content 1000 the limit is 600, so ScrollX 400 goes to 600, not
                // 700.
                tapped.Tapped += (object sender, System.EventArgs eArgs) => {

                    double pageDif = scr_teamImgs.Width - 100;
                    double scrollableWidth = scr_teamImgs.ContentSize.Width - scr_teamImgs.Width;

                    double position = scr_teamImgs.ScrollX + pageDif > scrollableWidth ? scrollableWidth : scr_teamImgs.ScrollX + pageDif;

                    scr_teamImgs.ScrollToAsync(position, 0, true);
                };
                frm_rightArrow.GestureRecognizers.Add(tapped);

                Label availableStylists = new Label {
                    HorizontalTextAlignment = TextAlignment.Center,
                    Text = "Available stylists on " + date.ToString("dd MMMM yyyy"),
                    TextColor = textColor,
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 13,
                };

                // Both arrows share the strip's cell and are added after it so they draw on top,
                // pinned left and right by their Start and End options.
                GGTMGrid.Children.Add(availableStylists, 0, 0);
                GGTMGrid.Children.Add(scr_teamImgs, 0, 1);

                GGTMGrid.Children.Add(frm_leftArrow, 0, 1);
                GGTMGrid.Children.Add(frm_rightArrow, 0, 1);

                // The first layout shows the right arrow only when more than three members exist.
                frm_rightArrow.IsVisible = realList.Count > 3;

                // After any scroll the arrows track the position: at the start only the right
                // arrow, at the end only the left, in between both.
                scr_teamImgs.Scrolled += (object sender, ScrolledEventArgs e) => {
                    ScrollView child = (ScrollView)sender;
                    if (e.ScrollX <= 0) {
                        frm_leftArrow.IsVisible = false;
                        frm_rightArrow.IsVisible = true;
                    }
                    else if (e.ScrollX >= child.ContentSize.Width - child.Width) {
                        frm_rightArrow.IsVisible = false;
                        frm_leftArrow.IsVisible = true;
                    }
                    else {
                        frm_leftArrow.IsVisible = true;
                        frm_rightArrow.IsVisible = true;
                    }

                };

                // Name colours cycle in threes by sorted position: indices 0, 3, 6 get colour 1,
                // indices 1, 4 colour 2, indices 2, 5 colour 3.
                for (int i = 0; i < realList.Count; i++) {
                    int x = i % 3;
                    if (x == 0) {
                        realList[i].NameColorString = App.AppSettings.ContactTeamMember1Color;
                        realList[i].NameColor = Color.FromHex(realList[i].NameColorString);
                    }
                    else {
                        realList[i].NameColorString = x == 1 ? App.AppSettings.ContactTeamMember2Color : App.AppSettings.ContactTeamMember3Color;
                        realList[i].NameColor = Color.FromHex(realList[i].NameColorString);
                    }
                }

                foreach (var item in realList) {
                    // One card per member: row 0 stacks the ring frame, photo and optional star
                    // badge; row 1 the name; row 2 is added only for status text.
                    Grid grid = new Grid {
                        HorizontalOptions = LayoutOptions.Start,
                        VerticalOptions = LayoutOptions.Start,
                        Margin = 5,
                        WidthRequest = 90,
                        RowSpacing = 3,
                        RowDefinitions = new RowDefinitionCollection {
                                new RowDefinition { Height = GridLength.Auto },
                                new RowDefinition { Height = GridLength.Auto },
                            }
                    };

                    // URLs containing "noimage.png" in any case use the local icon_tm; any other
                    // value is parsed as a Uri, and one that fails to parse throws into the catch,
                    // leaving the strip unfinished.
                    bool hasImage = !item.Imageurl.ToLower().Contains("noimage.png");
                    CachedImage img = new CachedImage {
                        Source = hasImage ? ImageSource.FromUri(new System.Uri(item.Imageurl)) : "icon_tm",
                        DownsampleToViewSize = true,
                        ErrorPlaceholder = "icon_tm",
                        LoadingPlaceholder = "icon_tm",
                        TransformPlaceholders = true,
                        HorizontalOptions = LayoutOptions.Center,
                        VerticalOptions = LayoutOptions.Center,
                        HeightRequest = 74,
                        WidthRequest = 74,
                        Aspect = Aspect.AspectFit,
                        Transformations = new List<FFImageLoading.Work.ITransformation> {
                                new FFImageLoading.Transformations.RoundedTransformation {
                                    // The photo border uses the same hex colour as the member's
                                    // name, with a thicker border on iOS than elsewhere.
                                    BorderHexColor = item.NameColorString,
                                    BorderSize = Device.RuntimePlatform == "iOS" ? 50 : 30,
                                    Radius = 300
                                }
                            },
                    };

                    // An 80-unit circle (radius 40) drawn behind the 74-unit photo in the same
                    // cell, giving a coloured ring around it.
                    Frame outterFrame = new Frame {

                        HorizontalOptions = LayoutOptions.Center,
                        VerticalOptions = LayoutOptions.Center,
                        HeightRequest = 80,
                        WidthRequest = 80,
                        CornerRadius = 40,
                        Padding = 0,
                        BorderColor = item.NameColor,
                        BackgroundColor = Color.Transparent,
                        HasShadow = false,
                        IsClippedToBounds = true
                    };

                    // A nickname is added in quotes only when present and different from the first
                    // name, e.g. first name Jo with nickname JJ shows Jo "JJ".
                    string wholeName = item.FirstName;
                    if (!string.IsNullOrEmpty(item.NickName)) {
                        if (item.FirstName != item.NickName) {
                            wholeName += " \"" + item.NickName + "\"";
                        }
                    }

                    Label lbl_firstname = new Label {
                        HorizontalTextAlignment = TextAlignment.Center,
                        VerticalTextAlignment = TextAlignment.Start,
                        TextColor = item.NameColor,
                        Text = wholeName,
                        FontSize = 14
                    };
                    grid.Children.Add(outterFrame, 0, 0);
                    grid.Children.Add(img, 0, 0);

                    grid.Children.Add(lbl_firstname, 0, 1);
                    // Favourites get a filled star badge overlaid at the top right of the photo
                    // cell.
                    if (item.IsGGFavourite) {

                        Frame favCircle = new Frame {
                            HeightRequest = 28,
                            WidthRequest = 28,
                            HasShadow = false,
                            BackgroundColor = mainColor,
                            CornerRadius = 14,
                            IsClippedToBounds = true,
                            HorizontalOptions = LayoutOptions.EndAndExpand,
                            VerticalOptions = LayoutOptions.StartAndExpand,
                            Padding = 0,
                            Content = new CachedImage {
                                HeightRequest = 16,
                                WidthRequest = 16,
                                Aspect = Aspect.AspectFit,
                                Source = "starfull",
                                HorizontalOptions = LayoutOptions.Center,
                                VerticalOptions = LayoutOptions.Center,
                                Transformations = new List<FFImageLoading.Work.ITransformation> { new FFImageLoading.Transformations.TintTransformation { EnableSolidColor = true, HexColor = "ffffff" } }
                            },
                        };
                        grid.Children.Add(favCircle, 0, 0);

                    }
                    // Unavailable or day-off members get a third row of status text and half
                    // opacity; when both flags hold, the text says DAY OFF.
                    if (!item.IsGGAvailable || item.IsGGDayOff) {
                        Label lb_notAvail = new Label {
                            HorizontalTextAlignment = TextAlignment.Center,
                            VerticalTextAlignment = TextAlignment.Start,
                            TextColor = item.NameColor,
                            Text = item.IsGGDayOff ? "DAY OFF" : "NOT AVAILABLE",
                            FontSize = 11,
                            FontAttributes = FontAttributes.Bold
                        };
                        grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                        grid.Children.Add(lb_notAvail, 0, 2);

                        grid.Opacity = 0.5;
                    }

                    teamSL.Children.Add(grid);
                }

                Label lbl_team = new Label {
                    HorizontalTextAlignment = TextAlignment.Center,
                    Text = "The team",
                    TextColor = textColor,
                };
            }
            catch (System.Exception ex) {
                // Hiding again covers failures thrown before the earlier HideLoading, such as a
                // failed request.
                Services.RENSANORDialogs.HideLoading();
                Services.RENSANORDialogs.ShowErrorAlert(ex.Message);
            }
        }

        /// <summary>
        /// Only date cells are handled; taps on other cell types are ignored.
        /// </summary>
        private void Calendar_CellTapped(object sender, CalendarCell e) {
            if (e.Type == CalendarCellType.Date) {
                var theCell = e as CalendarDateCell;
                if (theCell.IsEnabled) {
                    // The basket date is updated before branching, so both the refresh path and
                    // the next page see the new choice.
                    App.GlobalBasket.SelectedDate = theCell.Date;
                    // In group mode the page stays put and rebuilds the strip for the tapped day;
                    // otherwise it moves straight on as if Next were pressed.
                    if (IsGG) {
                        if (theCell.IsEnabled) {
                            FetchTMs(theCell.Date);
                        }
                        else {
                            Services.RENSANORDialogs.ShowErrorAlert("The selected date is in the past.");
                            return;
                        }
                    }
                    else {
                        // The handler ignores its arguments, so nulls are passed.
                        HandleNext_Clicked(null, null);
                    }

                }
                else if (App.GlobalBasket.SpecialDays.Contains(theCell.Date.ToString("dd") + "/" + theCell.Date.ToString("MM") + "/" + theCell.Date.ToString("yy"))) {
                    // Disabled days listed in SpecialDays, matched as dd/MM/yy text such as 05/03
                    // plus a two-digit year, show the basket's special-day message; other disabled
                    // taps do nothing.
                    Services.RENSANORDialogs.ShowValidationAlert(App.GlobalBasket.SpecialDayMessage);
                    return;
                }
            }
        }

        /// <summary>
        /// Shared by the Next button and non-group date taps; the target depends only on
        /// FromMyBookings, and the chosen date travels through App.GlobalBasket.
        /// </summary>
        private void HandleNext_Clicked(object sender, System.EventArgs e) {
            if (FromMyBookings) {
                this.Navigation.PushAsync(new RENSANORBasketPage(false));
            }
            else {
                this.Navigation.PushAsync(new SelectServicePage("SEE ALL", false));
            }
        }
    }
}
