/*
 * Builds a page that loads a salon's team members for one service and lets the user pick one,
 * which adds a basket item and opens the basket page. On each appearance the page clears its
 * member area, asks the view model for either the favourites-aware list (when IsGG) or the
 * service's list, and may reorder the results. It then puts an "Any Team Member" entry first and
 * lays the list out three to a row. GetRowTemplate assigns each member its column colour before
 * GetSingleImageTemplate builds the tile, because the tile reads that colour. Tapping a tile calls
 * HandleItem_EventHandler, which writes to the shared App.GlobalBasket.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using FFImageLoading.Transformations;
using FFImageLoading.Work;
using Newtonsoft.Json;
using Salon.Controls;
using Salon.Interfaces;
using Salon.Models;
using Salon.Services;
using Salon.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace Salon.Views
{
    public partial class RENSANORSelectTeamMemberPage : ContentPage
    {
        /// <summary>
        /// Holds the members currently on screen, including the inserted "Any Team Member" entry at
        /// index 0; GetRowTemplate indexes into it by position.
        /// </summary>
        List<RENSANORTeamMember> ListTeamMembers;
        RENSANORSelectTeamMemberPageViewModel viewModel;
        /// <summary>
        /// Kept so the basket page opened after a selection receives the same fromLogin flag this
        /// page was created with.
        /// </summary>
        bool _fromLogin;
        public RENSANORSelectTeamMemberPage(string SalonID, string ServiceInfo, string ServiceID, RENSANORService Upsell, string ServiceName, bool fromLogin = false)
        {
            try
            {
                InitializeComponent();
                MainBG.BackgroundColor = Color.FromHex(App.AppSettings.BackgroundColour);
                MainBG.Source = RENSANORFunctions.BackgroundImageSource();
                Header.LogoURL = App.AppSettings.LogoImage;
                // When opened from login the header is not treated as a child page.
                Header.IsChild = !fromLogin;
                _fromLogin = fromLogin;
                Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, false);
                On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);

                // The view model keeps the service details that HandleItem_EventHandler later
                // copies into the basket item through SelectTeamMember.
                viewModel = new RENSANORSelectTeamMemberPageViewModel(SalonID, ServiceInfo, ServiceID, Upsell, ServiceName);
                BindingContext = viewModel;
            }
            catch (Exception ex)
            {
                // Any failure while building the page or its view model is shown to the user as an
                // error alert rather than thrown.
                RENSANORDialogs.ShowErrorAlert(ex.Message);
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The list is fetched again every time the page appears, so the existing rows are
            // removed first; without this, returning to the page would duplicate every row.
            stkMembers.Children.Clear();
            GetServiceTeamMemberListAsync();
        }
        /// <summary>
        /// Runs as async void from OnAppearing, so the page does not wait for it. Depending on the
        /// result it shows the loading indicator, then a no-internet message, the member grid, an
        /// empty-list error, or the server message.
        /// </summary>
        public async void GetServiceTeamMemberListAsync()
        {
            RENSANORDialogs.ShowLoading();
            var objResult = viewModel.IsGG ? await viewModel.GetGGTeamMembers() : await viewModel.GetServiceTeamMemberListAsync();
            RENSANORDialogs.HideLoading();
            if (objResult.NoInternet)
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
            else if (objResult.IsSuccess && objResult.Data != null && objResult.Data.TeamMembers != null && objResult.Data.TeamMembers.Count > 0)
            {
                // This branch runs only when at least one member came back, so after the
                // placeholder is added the list always has two or more entries.
                ListTeamMembers = objResult.Data.TeamMembers;

                // Only when the API key equals this literal value are prices parsed and the list
                // sorted, most expensive first.
                if (App.API_KEY == "YOUR_API_KEY")
                {
                    foreach (var item in ListTeamMembers)
                    {
                        // Drops the first character of the price string before parsing it. For
                        // example, a one-character prefix followed by 25.50 gives 25.50. Prices
                        // that still fail to parse keep their existing PriceNo.
                        var priceStr = item.Price.Substring(1);

                        var isNum = Double.TryParse(priceStr, out Double retNum);

                        if (isNum)
                        {
                            item.PriceNo = retNum;
                        }
                    }

                    ListTeamMembers = ListTeamMembers.OrderByDescending(x => x.PriceNo).ToList();
                }

                if (viewModel.IsGG)
                {
                    // The stored salon list is read as JSON. A member is flagged as a favourite
                    // when any salon's team has an entry with the same ID marked IsGGFavourite.
                    List<RENSANORSalon> salons = JsonConvert.DeserializeObject<List<RENSANORSalon>>(DependencyService.Get<IUserInfo>().GetSalonList());

                    foreach (RENSANORSalon salon in salons)
                    {
                        foreach (RENSANORSalonTeamMember item in salon.Team)
                        {
                            foreach (RENSANORTeamMember teamMember in ListTeamMembers)
                            {
                                if (teamMember.TeamMemberId == item.TeamMemberID && item.IsGGFavourite)
                                {
                                    teamMember.IsGGFavourite = true;
                                }
                            }
                        }
                    }

                    // Sorting on !IsGGFavourite puts favourites (false) before the rest (true).
                    // OrderBy is stable, so the relative order from any earlier price sort is kept
                    // within each group.
                    ListTeamMembers = ListTeamMembers.OrderBy(x => !x.IsGGFavourite).ToList();
                }

                // Adds the "Any Team Member" placeholder at index 0, ahead of all sorting. Its
                // "NA" ID is what hides the price and time box in GetSingleImageTemplate.
                var anyMember = new RENSANORTeamMember();
                anyMember.TeamMember = "Any Team\n Member";
                anyMember.TeamMemberId = "NA";
                anyMember.Price = "NA";
                anyMember.ImageLink = "icon_tm.png";
                anyMember.Duration = "";
                ListTeamMembers.Insert(0, anyMember);

                // Splits the list into rows of three. For example, 7 entries give fullRows 2 and
                // leftOver 1, so rows start at 0 and 3, plus a final one-tile row at 6. With 6
                // entries there are two full rows and no extra one.
                int leftOver = ListTeamMembers.Count % 3;
                int fullRows = ListTeamMembers.Count / 3;

                for (int i = 0; i < fullRows; i++)
                {
                    stkMembers.Children.Add(GetRowTemplate(i * 3, 3));
                    // The partial row is added right after the last full row, so it always comes
                    // last.
                    if (i == (fullRows - 1) && leftOver > 0)
                    {
                        stkMembers.Children.Add(GetRowTemplate((i + 1) * 3, leftOver));
                    }
                }

                // With only 2 entries the loop never runs (fullRows 0, leftOver 2), so a single
                // two-tile row is built here.
                if (fullRows == 0)
                {
                    stkMembers.Children.Add(GetRowTemplate(0, leftOver));
                }
            }
            else if (objResult.Data != null && objResult.Data.TeamMembers != null && objResult.Data.TeamMembers.Count == 0)
            {
                RENSANORDialogs.ShowErrorAlert("No team member is available for the selected service!");
            }
            else
            {
                RENSANORDialogs.ShowErrorAlert(objResult.Message);
            }
        }
        /// <summary>
        /// Builds one tile in three equal rows: the circular image, the name, and the price and
        /// duration box. The tile's border and ring colours come from model.NameColor, which
        /// GetRowTemplate must set before calling this.
        /// </summary>
        public Grid GetSingleImageTemplate(RENSANORTeamMember model, double width)
        {
            // Day-off status is only inferred from the member's display text containing "day off",
            // in any case, and only when IsGG. Such tiles are drawn at half opacity.
            var hasDayoff = viewModel.IsGG && model.TeamMember.ToLower().Contains("day off");

            var gridTeamMembers = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(2),
                WidthRequest = width,
                Opacity = hasDayoff ? 0.5 : 1
            };

            try
            {
                var textColor = Color.FromHex(App.AppSettings.TextColor);
                gridTeamMembers.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
                gridTeamMembers.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
                gridTeamMembers.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
                // This 90-unit circular frame sits behind the 84-unit image, since both default to
                // row 0, so the frame shows as a coloured ring around the photo.
                var button = new Frame
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    HeightRequest = 90,
                    WidthRequest = 90,
                    HasShadow = false,
                    BorderColor = Color.FromHex(model.NameColor),
                    BackgroundColor = Color.Transparent,
                    CornerRadius = 45,
                    Padding = 0
                };
                // Replaces empty links, and links containing "noimage" or "placeholder", with the
                // bundled icon. The result is written back to the model, so the basket item later
                // gets the same image link.
                model.ImageLink = string.IsNullOrEmpty(model.ImageLink) || model.ImageLink.ToLower().Contains("noimage") || model.ImageLink.ToLower().Contains("placeholder") || model.ImageLink == $"icon_tm.png" ? $"icon_tm.png" : model.ImageLink;
                var memberImage = new FFImageLoading.Forms.CachedImage
                {
                    Source = model.ImageLink,

                    HeightRequest = 84,
                    WidthRequest = 84,
                    LoadingPlaceholder = $"icon_tm.png",
                    Aspect = Aspect.AspectFit,
                    TransformPlaceholders = true,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    DownsampleToViewSize = true,
                    Transformations = new List<ITransformation>() {
                        new FFImageLoading.Transformations.RoundedTransformation{
                            // The ring uses the column colour, with a thicker border size on iOS
                            // (50) than on other platforms (30).
                            BorderHexColor =model.NameColor,
                            BorderSize = Device.RuntimePlatform == Device.iOS ? 50 : 30,
                            Radius=300
                        } }
                };

				var title = new Label
                {
                    Text = model.TeamMember,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    Margin = new Thickness(2),
                    TextColor = textColor,
                    FontSize = 12
                };

                var priceIcon = new RENSANORTintedImage
                {
                    TintColor = textColor,
                    Source = ImageSource.FromFile("icon_price"),
                    HeightRequest = 12,
                    WidthRequest = 12,
                    VerticalOptions = LayoutOptions.Center,
                };
                var timeIcon = new RENSANORTintedImage
                {
                    TintColor = textColor,
                    Source = ImageSource.FromFile("icon_time"),
                    HeightRequest = 12,
                    WidthRequest = 12,
                    VerticalOptions = LayoutOptions.Center,
                };

                var priceContent = new Label
                {
                    Text = model.Price,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.Center,
                    TextColor = textColor,
                    FontSize = 8
                };

                var timeContent = new Label
                {
                    Text = model.Duration + " Mins",
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.Center,
                    TextColor = textColor,
                    FontSize = 8
                };

                 // These assignments replace the sizes set in the initializers above. The final
                 // sizes are 15 for the name, 12 for price and time text, and 13 for both icons.
                 title.FontSize = 15;

                 priceIcon.HeightRequest = 13;
                 priceIcon.WidthRequest = 13;
                 timeIcon.HeightRequest = 13;
                 timeIcon.WidthRequest = 13;

                 priceContent.FontSize = 12;
                 timeContent.FontSize = 12;

                var boxPrice = new Grid
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(2),
                    ColumnDefinitions =
                    {
                    new ColumnDefinition {Width =  GridLength.Auto},
                    new ColumnDefinition {Width = GridLength.Star}
                    },
                    RowDefinitions =
                    {
                    new RowDefinition{ Height = GridLength.Auto},
                    new RowDefinition{ Height = GridLength.Auto}
                    }
                };
                boxPrice.Children.Add(priceIcon, 0, 0);
                boxPrice.Children.Add(priceContent, 1, 0);
                boxPrice.Children.Add(timeIcon, 0, 1);
                boxPrice.Children.Add(timeContent, 1, 1);
                // The price and time box is hidden only for the "NA" placeholder, which has no
                // real price or duration.
                boxPrice.IsVisible = !model.TeamMemberId.Equals("NA");

                gridTeamMembers.Children.Add(button);
                gridTeamMembers.Children.Add(memberImage);
                gridTeamMembers.Children.Add(title);
                gridTeamMembers.Children.Add(boxPrice);

                Grid.SetRow(memberImage, 0);
                Grid.SetRow(title, 1);
                Grid.SetRow(boxPrice, 2);


                // Favourites get a small star badge in the colour of their column. It is placed in
                // row 0 and aligned to the end and start, so it overlays the top-right of the
                // image area.
                if (model.IsGGFavourite)
                {
                    var ggFav = new Frame
                    {
                        HeightRequest = 28,
                        WidthRequest = 28,
                        HasShadow = false,
                        BackgroundColor = Color.FromHex(model.NameColor),
                        CornerRadius = 14,
                        IsClippedToBounds = true,
                        HorizontalOptions = LayoutOptions.EndAndExpand,
                        VerticalOptions = LayoutOptions.StartAndExpand,
                        Padding = 0,
                        Content = new FFImageLoading.Forms.CachedImage
                        {
                            HeightRequest = 16,
                            WidthRequest = 16,
                            Aspect = Aspect.AspectFill,
                            Source = "starfull",
                            HorizontalOptions = LayoutOptions.Center,
                            VerticalOptions = LayoutOptions.Center,
                            Transformations = new List<ITransformation>() { new TintTransformation { EnableSolidColor = true, HexColor = "ffffff" } },
                        }
                    };

                    gridTeamMembers.Children.Add(ggFav, 0, 0);
                }

                var tap = new TapGestureRecognizer()
                {
                    NumberOfTapsRequired = 1,
                };

                // When the member is off, the user must confirm before the selection continues;
                // cancelling leaves the page unchanged. The name in the warning is the text before
                // the first '(', or the whole name if there is none.
                tap.Tapped += new EventHandler(async (s, e) =>
                {
                    if (!hasDayoff)
                        HandleItem_EventHandler(model);
                    else
                    {
                        string name = model.TeamMember.Split('(')[0];
                        var infoConfirmed = await RENSANORDialogs.ShowConfirmation($"{name} is off on the date you've selected. If you wish to continue you'll need to change the date of the appointment.", "Warning", "Continue", "Cancel");

                        if (infoConfirmed)
                        {
                            HandleItem_EventHandler(model);
                        }
                    }
                });

                gridTeamMembers.GestureRecognizers.Add(tap);
            }
            catch (Exception ex)
            {
                // If building the tile fails, the error is only logged, and the partly built grid
                // is still returned and shown.
                Debug.WriteLine("GetImageTemplateForString: " + ex.Message);
            }
            return gridTeamMembers;
        }

        /// <summary>
        /// Combines the service details held by the view model with the chosen member to make one
        /// basket item. It appends the item to the app-wide basket and pushes the basket page
        /// without animation.
        /// </summary>
        private void HandleItem_EventHandler(RENSANORTeamMember SelectedTeamMember)
        {
            var item = new RENSANORBasketItem
            {
                ServiceID = viewModel.SelectTeamMember.ServiceID,
                ServiceName = viewModel.SelectTeamMember.ServiceName,
                TeamMemberID = SelectedTeamMember.TeamMemberId,
                TeamMemberName = SelectedTeamMember.TeamMember.Replace($"\n", ""),
                Price = SelectedTeamMember.Price,
                TeamMemberImage = SelectedTeamMember.ImageLink,
                Upsell = viewModel.SelectTeamMember.Upsell,
                ServiceInfo = viewModel.SelectTeamMember.ServiceInfo
            };

            // The basket list is created on first use, so the first selection does not need an
            // existing list.
            if (App.GlobalBasket.BasketItems == null)
                App.GlobalBasket.BasketItems = new List<RENSANORBasketItem>();

            App.GlobalBasket.BasketItems.Add(item);
            RENSANORBasketPage nextPage = new RENSANORBasketPage(_fromLogin);

            Navigation.PushAsync(nextPage, false);
        }

        /// <summary>
        /// Builds one row of up to three tiles from ListTeamMembers, starting at startIndex. count
        /// must not go past the end of the list; the caller computes it from the list length.
        /// </summary>
        public Grid GetRowTemplate(int startIndex, int count = 3)
        {
            var gridRow = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(2, 2, 2, 2),
                HeightRequest = 185
            };

            gridRow.ColumnDefinitions.Add(new ColumnDefinition());
            gridRow.ColumnDefinitions.Add(new ColumnDefinition());
            gridRow.ColumnDefinitions.Add(new ColumnDefinition());

            // The colour and background image depend on the column, not on the member, so a
            // member's colour can change when the list order changes. These are set on the model
            // before the tile reads them.
            ListTeamMembers[startIndex].BackImage = $"circle_pink";
            ListTeamMembers[startIndex].NameColor = App.AppSettings.ContactTeamMember1Color;
            // Each tile gets a third of the screen width minus the row's 2-unit padding on each
            // side. For example, a screen width of 364 gives (364 - 4) / 3 = 120.
            var width = (App.ScreenWidth - 4) / 3;
            var single = GetSingleImageTemplate(ListTeamMembers[startIndex], width);
            gridRow.Children.Add(single);
            Grid.SetColumn(single, 0);
            if (count > 1)
            {
                ListTeamMembers[startIndex + 1].BackImage = $"circle_yellow";
                ListTeamMembers[startIndex + 1].NameColor = App.AppSettings.ContactTeamMember2Color;
                var RENSANORTeamMemberTemplate = GetSingleImageTemplate(ListTeamMembers[startIndex + 1], width);
                gridRow.Children.Add(RENSANORTeamMemberTemplate);
                Grid.SetColumn(RENSANORTeamMemberTemplate, 1);
            }
            if (count > 2)
            {
                ListTeamMembers[startIndex + 2].BackImage = $"circle_blue";
                ListTeamMembers[startIndex + 2].NameColor = App.AppSettings.ContactTeamMember3Color;
                var RENSANORTeamMemberTemplate = GetSingleImageTemplate(ListTeamMembers[startIndex + 2], width);
                gridRow.Children.Add(RENSANORTeamMemberTemplate);
                Grid.SetColumn(RENSANORTeamMemberTemplate, 2);
            }

            return gridRow;
        }
    }
}
