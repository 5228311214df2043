/*
 * Shows a page where the user picks a gift card denomination to buy, checks a card's balance by
 * its reference, and manages cards already bought. On appearing, GetLastUpdateDate first draws
 * denominations from the local cache. It then asks the server for its refresh stamp and calls
 * GetDenominationListAsync, which either refetches and re-caches the denominations or reloads them
 * from the cache. GetDenominationListAsync then calls GetBoughtGiftCardListAsync. Denominations
 * become tappable circles in StackDenomanations through UpdateDenomination and
 * GetGiftCardTemplate; bought cards become expandable card views in ListContainer, built by
 * SetGiftCardListItem, each with email and barcode actions. Every step reads and writes the shared
 * viewModel.BuyGiftCard state.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using Newtonsoft.Json;
using Salon.Controls;
using Salon.Interfaces;
using Salon.Models;
using Salon.Services;
using Salon.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace Salon.Views
{
    public partial class RENSANORBuyGiftCardPage : ContentPage
    {
        /// <summary>
        /// Also the page's BindingContext. Its BuyGiftCard object carries the denomination list,
        /// the bought-card list and the reference number entered for a balance check, and every
        /// method here works through it.
        /// </summary>
        RENSANORBuyGiftCardPageViewModel viewModel;
        /// <summary>
        /// Points to the same list object as viewModel.BuyGiftCard.BoughtGiftCards once
        /// SetGiftCardListItem runs. It is not a separate copy.
        /// </summary>
        List<RENSANORGiftCardInfo> GiftCardInfo;

        /// <summary>
        /// Sets up theme images, event wiring and the view model. Any exception while doing so,
        /// including one from InitializeComponent, is shown as an error alert instead of crashing
        /// page creation.
        /// </summary>
        public RENSANORBuyGiftCardPage()
        {
            try
            {
                InitializeComponent();
                this.MainBG.BackgroundColor = Color.FromHex(App.AppSettings.BackgroundColour);
                this.MainBG.Source = RENSANORFunctions.BackgroundImageSource();
                this.Header.LogoURL = App.AppSettings.LogoImage;
                // The check button only toggles the balance-check frame; the submit button inside
                // that frame does the server lookup.
                this.btnCheckGiftCard.Clicked += BtnCheckGiftCard_Clicked;
                this.ButtonSubmitCode.Clicked += Handle_CheckBalanceClicked;
                // The view model is created after InitializeComponent, so XAML bindings resolve
                // against it once BindingContext is assigned here.
                this.BindingContext = viewModel = new RENSANORBuyGiftCardPageViewModel();
                // The page hides the navigation bar but is still expected to sit inside a
                // NavigationPage, because the denomination tap pushes a page with
                // Navigation.PushAsync.
                NavigationPage.SetHasNavigationBar(this, false);
                On<iOS>().SetUseSafeArea(true);
                // If CheckAppVersion reports true, an alert with the update message is shown. The
                // call is not awaited, so construction continues straight away.
                if (RENSANORFunctions.CheckAppVersion())
                {
                    DisplayAlert("Alert", RENSANORConstants.kMsgUpdatedVersion, "OK");
                }
            }
            catch (Exception e)
            { RENSANORDialogs.ShowErrorAlert(e.Message); }
        }

        /// <summary>
        /// Runs every time the page becomes visible, so the data load is repeated on each return to
        /// the page.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();           
            // GetBoughtGiftCardListAsync appends a new list to ListContainer each time it
            // succeeds. Clearing here keeps a second visit from showing the bought cards twice.
            ListContainer.Children.Clear();
            GetLastUpdateDate();
        }

        /// <summary>
        /// hasDataChanged chooses between a network refetch and the cache. RefreshedOn is the
        /// server stamp that gets stored alongside the fresh data, so the next GetLastUpdateDate
        /// can compare against it.
        /// </summary>
        public async void GetDenominationListAsync(bool hasDataChanged, string RefreshedOn)
        {
            if (hasDataChanged)
            {
                RENSANORDialogs.ShowLoading();
                var resp = await viewModel.GetDenominationListAsync();
                RENSANORDialogs.HideLoading();
                // With no connection nothing is redrawn here. The denominations already drawn from
                // the cache by GetLastUpdateDate stay on screen.
                if (resp.NoInternet)
                {
                    RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
                }
                else if (resp.IsSuccess && resp.Data != null && resp.Data.Denomination != null && resp.Data.Denomination.Count > 0)
                {
                    DependencyService.Get<IUserInfo>().SaveDenominationsData(JsonConvert.SerializeObject(resp.Data));
                    DependencyService.Get<IUserInfo>().SaveDenominationsLastUpdatedDate(RefreshedOn);
                    viewModel.BuyGiftCard.GiftCardDenominations = resp.Data.Denomination;
                    UpdateDenomination();
                }
                else
                {
                    // An empty list or a failed call replaces the whole app root with a new
                    // navigation stack around RENSANORMePage, instead of popping this page. The
                    // error alert is shown after the switch.
                    NavigationPage navigationPage = new NavigationPage(new RENSANORMePage(false));
                    Application.Current.MainPage = navigationPage;
                    RENSANORDialogs.ShowErrorAlert("There are no available gift cards at this moment, please check back later.");
                }                    
            }
            else
            {
                // The server stamp matched the saved one, so the cached denominations are redrawn.
                // UpdateDenomination clears the stack first, so this does not duplicate what
                // GetLastUpdateDate already drew.
                LoadDenominationsFromCache();
            }
            // Reached on every path above, including no connection and the empty-list redirect, so
            // the bought-card request always follows.
            GetBoughtGiftCardListAsync();
        }

        /// <summary>
        /// Restores denominations from the JSON saved by GetDenominationListAsync. A null or empty
        /// cache leaves the current list and the screen untouched.
        /// </summary>
        private void LoadDenominationsFromCache()
        {
            var strResponse = DependencyService.Get<IUserInfo>().GetDenominationsData();
            if (!string.IsNullOrEmpty(strResponse))
            {
                // The stored string is the serialized resp.Data, so it deserializes back into the
                // same RENSANORDenominationsData shape.
                var resp = JsonConvert.DeserializeObject <RENSANORDenominationsData> (strResponse);

                viewModel.BuyGiftCard.GiftCardDenominations = resp.Denomination;
                UpdateDenomination();
            }
        }

        /// <summary>
        /// Fetches the user's purchased cards, adds display strings to each one, and appends one
        /// rendered list to ListContainer. Errors hide the loading indicator and are shown as an
        /// alert.
        /// </summary>
        public async void GetBoughtGiftCardListAsync()
        {
            try
            {
                RENSANORDialogs.ShowLoading();
                // The list is replaced before the request, so a failed or empty response leaves
                // BoughtGiftCards empty rather than holding stale cards.
                viewModel.BuyGiftCard.BoughtGiftCards = new List<RENSANORGiftCardInfo>();
                var resp = await viewModel.GetBoughtGiftCardListAsync();
                RENSANORDialogs.HideLoading();
                if (resp.NoInternet)
                {
                    RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
                }
                else if (resp.IsSuccess && resp.Data != null && resp.Data.GiftCards != null && resp.Data.GiftCards.Count > 0)
                {
                    foreach (var giftCard in resp.Data.GiftCards)
                    {
                        // "F" uses the current culture's default of two decimals, with the
                        // currency prefix in front. For example, a value of 25 becomes the
                        // currency symbol followed by "25.00".
                        giftCard.FormattedValue = App.AppSettings.Currency + giftCard.Value.ToString("F");                        
                        giftCard.FromattedBalance = App.AppSettings.Currency + giftCard.Balance.ToString("F");
                        // The API dates are converted by DateTimeFromSeconds. The text is built as
                        // the weekday and two-digit day, then whatever DisplayWithSuffix returns
                        // for the day number, then the short month and year.
                        var Valid_From = RENSANORFunctions.DateTimeFromSeconds(giftCard.ValidFromDate);
                        giftCard.FormattedValidFromDate = Valid_From.ToString("dddd dd") + RENSANORFunctions.DisplayWithSuffix(Valid_From.Day.ToString()) + " " + Valid_From.ToString("MMM yyyy");
                        var expiryDate = RENSANORFunctions.DateTimeFromSeconds(giftCard.ExpiryDate);
                        giftCard.FormattedExpiryDate = expiryDate.ToString("dddd dd") + RENSANORFunctions.DisplayWithSuffix(expiryDate.Day.ToString()) + " " + expiryDate.ToString("MMM yyyy");
                        viewModel.BuyGiftCard.BoughtGiftCards.Add(giftCard);
                    }
                    // The whole list is built in one pass after every card is formatted, because
                    // SetGiftCardListItem reads the finished BoughtGiftCards list.
                    ListContainer.Children.Add(SetGiftCardListItem());
                }
            }
            catch (Exception ex)
            { RENSANORDialogs.HideLoading(); RENSANORDialogs.ShowErrorAlert(ex.Message); }
        }

        /// <summary>
        /// Builds one denomination tile. A tinted circle image and a text stack share the grid's
        /// single cell, so the text sits on top of the image. Tapping the text opens the purchase
        /// page for this model.
        /// </summary>
        public Grid GetGiftCardTemplate(RENSANORDenomination model)
        {
            Color White = (Color)Application.Current.Resources["WhiteColor"];
            Color Black = (Color)Application.Current.Resources["BlackColor"];

            // Only the weekday of this date goes into the "Valid From" line. The day, suffix,
            // month and year go into the separate date label below it.
            var validFrom = RENSANORFunctions.DateTimeFromSeconds(model.ValidFromDate);
            
            Grid mainGrid = new Grid()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(2.0)
            };

            // ImageBack and TintColorString must already be set by UpdateDenomination; the tint
            // transformation recolours the circle image to the configured denomination colour.
            CachedImage imageBack = new CachedImage()
            {
                Source = ImageSource.FromFile(model.ImageBack),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                WidthRequest = 120,
                HeightRequest = 120,
                Transformations = new List<FFImageLoading.Work.ITransformation>() { new TintTransformation() { EnableSolidColor = true, HexColor = model.TintColorString } }
            };

            Label lbl_Worth = new Label()
            {
                TextColor = White,
                FontSize = 12,
                Text = "Worth " + App.AppSettings.Currency + model.FaceValue,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };

            Label lbl_yourPrice = new Label()
            {
                TextColor = White,
                FontSize = 12,
                Text = "Yours For " + App.AppSettings.Currency + model.ActualValue,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };

            Label lbl_Valid = new Label()
            {
                TextColor = White,
                FontSize = 10,
                Text = "Valid From " + validFrom.ToString("dddd"),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(0, 3, 0, 0)
            };

            Label lbl_Date = new Label()
            {
                TextColor = White,
                FontSize = 10,
                Text = validFrom.ToString("dd") + RENSANORFunctions.DisplayWithSuffix(validFrom.Day.ToString()) + " " + validFrom.ToString("MMM yyyy"),
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };

            StackLayout stackLayout = new StackLayout()
            {
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Spacing = 0
            };

            stackLayout.Children.Add(lbl_Worth);
            // The "Yours For" price is shown only when the price charged differs from the face
            // value. A tile whose two values are equal shows "Worth" alone.
            if (model.FaceValue != model.ActualValue)
            {
                stackLayout.Children.Add(lbl_yourPrice);
            }
            stackLayout.Children.Add(lbl_Valid);
            stackLayout.Children.Add(lbl_Date);

            TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer();
            // The lambda captures this tile's model, so each tile opens the purchase page for its
            // own denomination.
            tapGestureRecognizer.Tapped += (s, e) => {
                RENSANORBuyGiftCardItemPage buyGiftCardItemPage = new RENSANORBuyGiftCardItemPage(model);
                Navigation.PushAsync(buyGiftCardItemPage);
            };

            // The tap is attached to the text stack, not the whole grid, so only taps on the text
            // area register.
            stackLayout.GestureRecognizers.Add(tapGestureRecognizer);
            
            mainGrid.Children.Add(imageBack);
            mainGrid.Children.Add(stackLayout);
            return mainGrid;
        }

        /// <summary>
        /// Toggles the balance-check frame only while the result frame is hidden. If the result
        /// frame is showing, the tap does nothing; Handle_CloseTapped hides it first.
        /// </summary>
        void BtnCheckGiftCard_Clicked(object sender, EventArgs e)
        {
            if (!FrameCheckGiftCard.IsVisible && !FrameGiftCardInfo.IsVisible)
            {
                FrameCheckGiftCard.IsVisible = true;
                FrameGiftCardInfo.IsVisible = false;
            }
            else if (FrameCheckGiftCard.IsVisible && !FrameGiftCardInfo.IsVisible)
            {
                FrameCheckGiftCard.IsVisible = false;
                FrameGiftCardInfo.IsVisible = false;
            }
        }

        /// <summary>
        /// Builds one Frame per bought card. Each frame holds a five-row, three-column grid. Rows 0
        /// and 1 show the value, balance, notes, dates and the settings icon. Row 2 holds the
        /// hidden action bar, row 3 the hidden email form and row 4 the hidden barcode image. Tap
        /// handlers toggle these rows.
        /// </summary>
        public StackLayout SetGiftCardListItem()
        {
            var listContainer = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Margin = new Thickness(0),
            };

            Color LineColor = (Color)Application.Current.Resources["LineColor"];
            Color PinkColor = (Color)Application.Current.Resources["PinkColor"];
            Color White = (Color)Application.Current.Resources["WhiteColor"];
            Color Black = (Color)Application.Current.Resources["BlackColor"];
            Color primaryColor = Color.FromHex(App.AppSettings.PrimaryAppColor);

            GiftCardInfo = viewModel.BuyGiftCard.BoughtGiftCards;
            // Each closure below uses the per-iteration local listItemGiftCard and never i. The
            // loop variable is shared across iterations and ends at Count, so handlers that used i
            // would read past the last card.
            for (int i = 0; i < GiftCardInfo.Count; i++)
            {
                var listItemGiftCard = GiftCardInfo.ElementAt(i);

                var cardView = new Frame()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    CornerRadius = 6,
                    HasShadow = false,
                    BackgroundColor = White,
                    Margin = new Thickness(15,5,15,5),
                    Padding = new Thickness(0),
                    IsClippedToBounds = true
                };

                Grid mainGrid = new Grid()
                {
                    Margin = new Thickness(0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.Transparent,
                    RowSpacing = 0
                };

                // All five rows are auto-sized, so the hidden rows 2 to 4 take no height until
                // their content is made visible.
                mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
                mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
                mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
                mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
                mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });

                // The star widths 2:5:1 split the card into eighths: the left column takes 2/8,
                // the middle 5/8 and the right 1/8. For example, a 320-wide card gives columns of
                // 80, 200 and 40.
                mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
                mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });
                mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

                RENSANORTintedImage LeftTopImage = new RENSANORTintedImage()
                {
                    Source = "img_gradient_blue",
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    TintColor = ((Color)Application.Current.Resources["GCListLeftTopBGColor"]),
                    Aspect = Aspect.Fill
                };

                Label AvailableValueLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Text = GiftCardInfo.ElementAt(i).FormattedValue,
                    TextColor = White,
                    FontSize = 14
                };

                RENSANORTintedImage LeftBottomImage = new RENSANORTintedImage()
                {
                    Source = "img_gradient_green",
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    TintColor = ((Color)Application.Current.Resources["GCListLeftBottomBGColor"]),
                    Aspect = Aspect.Fill
                };

                StackLayout AvailableBalanceStackLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Spacing = 0
                };


                Label AvailableLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Text = "Available",
                    TextColor = Black,
                    FontSize = 8
                };

                Label AvailableBalance = new Label
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Text = GiftCardInfo.ElementAt(i).FromattedBalance,
                    TextColor = Black,
                    FontSize = 14
                };

                AvailableBalanceStackLayout.Children.Add(AvailableLabel);
                AvailableBalanceStackLayout.Children.Add(AvailableBalance);

                Label DescriptionLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Text = GiftCardInfo.ElementAt(i).Notes,
                    TextColor = primaryColor,
                    FontSize = 12
                };

                StackLayout DateStackLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Spacing = 0
                };

                var DateChildStackLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Orientation = StackOrientation.Horizontal,
                };

                var ValidFromLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.Start,
                    Text = "Valid From:",
                    TextColor = primaryColor,
                    FontSize = 9
                };

                var ValidFromDate = new Label
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Text = GiftCardInfo.ElementAt(i).FormattedValidFromDate,
                    TextColor = primaryColor,
                    FontSize = 9
                };

                DateChildStackLayout.Children.Add(ValidFromLabel);
                DateChildStackLayout.Children.Add(ValidFromDate);

                var expireChildStackLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Orientation = StackOrientation.Horizontal,
                };

                var ValidTo = new Label
                {
                    HorizontalOptions = LayoutOptions.Start,
                    Text = "Valid To:",
                    TextColor = primaryColor,
                    FontSize = 9
                };

                var ValidToLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Text = GiftCardInfo.ElementAt(i).FormattedExpiryDate,
                    TextColor = primaryColor,
                    FontSize = 9
                };

                expireChildStackLayout.Children.Add(ValidTo);
                expireChildStackLayout.Children.Add(ValidToLabel);

                DateStackLayout.Children.Add(DateChildStackLayout);
                DateStackLayout.Children.Add(expireChildStackLayout);

                RENSANORTintedImage IconSetting = new RENSANORTintedImage
                {
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HeightRequest = 30,
                    WidthRequest = 30,
                    Margin = new Thickness(0,0,10,10),
                    TintColor = ((Color)Application.Current.Resources["GCSettingCloseTintColor"]),
                    Aspect = Aspect.AspectFill
                };
                
                // The icon starts as a cross if the card's SettingVisiblity flag is already true.
                // The action bar itself always starts hidden here.
                IconSetting.Source = GiftCardInfo.ElementAt(i).SettingVisiblity ? "icon_cross" : "icon_setting";


                //Settings Stack

                StackLayout InnerStackSettings = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(0),
                    BackgroundColor = LineColor,
                    IsVisible = false
                };

                //	Print Gift Card
                StackLayout PrintStack = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Padding = 10
                };

                //	Email Gift Card
                StackLayout EmailStack = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Padding = 10
                };

                //	Generate QR Code or BarCode
                StackLayout BarcodeStack = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Padding = 10
                };

                RENSANORTintedImage BarcodeImage = new RENSANORTintedImage
                {
                    Source = "view_barcode",
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    TintColor = ((Color)Application.Current.Resources["GCBarcodeTintColor"]),
                    Aspect = Aspect.AspectFill
                };

                RENSANORTintedImage EmailImage = new RENSANORTintedImage
                {
                    Source = "mail",
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    TintColor = ((Color)Application.Current.Resources["GCMailTintColor"]),
                    Aspect = Aspect.AspectFill
                };

                Image PrintImage = new Image
                {
                    Source = "print",
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    Aspect = Aspect.AspectFill
                };

                PrintStack.Children.Add(PrintImage);
                EmailStack.Children.Add(EmailImage);
                BarcodeStack.Children.Add(BarcodeImage);

                // The print action is hidden, so its tap handler below cannot fire unless this
                // flag is changed.
                PrintStack.IsVisible = false;

                InnerStackSettings.Children.Add(PrintStack);
                InnerStackSettings.Children.Add(EmailStack);
                InnerStackSettings.Children.Add(BarcodeStack);

                //	Email Form
                StackLayout InnerStackSendMail = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Vertical,
                    Padding = new Thickness(10),
                    Margin = new Thickness(0),
                    BackgroundColor = White,
                    IsVisible = false
                };

                Label EmailLabel = new Label()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions   = LayoutOptions.StartAndExpand,
                    Text = "Please enter the recipient's email address and tap SEND.",
                    TextColor = Black,
                    FontSize = 10,
                    LineBreakMode = LineBreakMode.WordWrap
                };

                Grid grid = new Grid
                {
                    Margin = new Thickness(0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.Transparent,
                    RowSpacing = 0
                };

                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3.5, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });

                Entry EntryEmail = new Entry()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Placeholder = "Email",
                    TextColor = Black,
                    BackgroundColor = Color.FromHex(App.AppSettings.BackgroundColour),
                    FontSize = 12,
                    Text = App.UserEmail,
                    PlaceholderColor = ((Color)Application.Current.Resources["PlaceholderColor"]),
                };

                // The button is disabled for the whole awaited send and re-enabled afterwards, so
                // repeated taps cannot start a second request for the same card.
                XButton buttonSend = new XButton
                {
                    Text = "SEND",
                    WidthRequest = 100,
                };

                buttonSend.Clicked += async (sender, ea) =>
                {
                    buttonSend.IsEnabled = false;
                    await OnButtonSendClicked(EntryEmail, EntryEmail.Text, listItemGiftCard);
                    buttonSend.IsEnabled = true;
                };

                // The barcode is a remote image requested with the card's Reference embedded in
                // the query string as a Code 128 barcode. It stays hidden until the barcode action
                // is tapped.
                Image ImgBarCodeRender = new Image
                {
                    Source = ImageSource.FromUri(new Uri("https://www.barcodesinc.com/generator_files/image.php?code=" + GiftCardInfo.ElementAt(i).Reference + "&style=197&type=C128B&width=200&height=100&xres=1&font=5")),
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    Aspect = Aspect.Fill,
                    IsVisible = false,
                    Margin = new Thickness(5),
                    WidthRequest = 200,
                    HeightRequest = 100
                };

                grid.Children.Add(EntryEmail);
                grid.Children.Add(buttonSend);

                Grid.SetColumn(EntryEmail, 0);
                Grid.SetColumn(buttonSend, 1);

                InnerStackSendMail.Children.Add(EmailLabel);

                // The email entry and SEND button are added only when App.API_KEY differs from
                // this literal. Otherwise the email form shows just the instruction label.
                if (App.API_KEY != "YOUR_EMAIL_RESTRICTED_API_KEY")
                {
                    InnerStackSendMail.Children.Add(grid);
                }

                mainGrid.Children.Add(LeftTopImage);
                mainGrid.Children.Add(AvailableValueLabel);
                mainGrid.Children.Add(LeftBottomImage);
                mainGrid.Children.Add(AvailableBalanceStackLayout);
                mainGrid.Children.Add(DescriptionLabel);
                mainGrid.Children.Add(DateStackLayout);
                mainGrid.Children.Add(IconSetting);
                mainGrid.Children.Add(ImgBarCodeRender);
                mainGrid.Children.Add(InnerStackSettings);
                mainGrid.Children.Add(InnerStackSendMail);

                // Row 0 and row 1 each pair a gradient image with a label or stack placed over it
                // in column 0. The description spans columns 1 and 2 in row 0. The settings icon
                // takes column 2 only in row 1.
                Grid.SetRow(LeftTopImage, 0);
                Grid.SetRow(AvailableValueLabel, 0);
                Grid.SetRow(LeftBottomImage, 1);
                Grid.SetRow(AvailableBalanceStackLayout, 1);
                Grid.SetRow(DescriptionLabel, 0);
                Grid.SetRow(DateStackLayout, 1);
                Grid.SetRow(IconSetting, 1);
                Grid.SetRow(InnerStackSettings, 2);
                Grid.SetRow(InnerStackSendMail, 3);
                Grid.SetRow(ImgBarCodeRender, 4);

                Grid.SetColumn(LeftTopImage, 0);
                Grid.SetColumn(AvailableValueLabel, 0);
                Grid.SetColumn(LeftBottomImage, 0);
                Grid.SetColumn(AvailableBalanceStackLayout, 0);
                Grid.SetColumn(DescriptionLabel, 1);
                Grid.SetColumn(DateStackLayout, 1);
                Grid.SetColumn(IconSetting, 2);
                Grid.SetColumn(InnerStackSettings, 0);
                Grid.SetColumn(InnerStackSendMail, 0);
                Grid.SetColumn(ImgBarCodeRender, 0);

                // The action bar, the email form and the barcode image each span all three
                // columns, so they stretch the full card width.
                Grid.SetColumnSpan(InnerStackSendMail, 3);
                Grid.SetColumnSpan(InnerStackSettings, 3);
                Grid.SetColumnSpan(DescriptionLabel, 2);
                Grid.SetColumnSpan(ImgBarCodeRender, 3);

                cardView.Content = mainGrid;

                listContainer.Children.Add(cardView);

                //================================================Setting Button Event
                var SettingVisiblity = new TapGestureRecognizer();
                // Flips the card's flag. Opening shows the action bar and resets print and email
                // to the neutral colour. Both opening and closing hide the email form and barcode
                // and reset the barcode highlight, so a reopened bar starts with nothing selected.
                SettingVisiblity.Tapped += (s, e) =>
                {
                    listItemGiftCard.SettingVisiblity = !listItemGiftCard.SettingVisiblity;

                    if (listItemGiftCard.SettingVisiblity)
                    {
                        IconSetting.Source = "icon_cross";
                        InnerStackSettings.IsVisible = true;
                        PrintStack.BackgroundColor = LineColor;
                        EmailStack.BackgroundColor = LineColor;
                    }
                    else
                    {
                        IconSetting.Source = "icon_setting";
                        InnerStackSettings.IsVisible = false;
                    }

                    // The chained assignment sets the model's EmailVisiblity and the form's
                    // visibility to false together.
                    InnerStackSendMail.IsVisible = listItemGiftCard.EmailVisiblity = false;
                    ImgBarCodeRender.IsVisible = false;
                    BarcodeStack.BackgroundColor = LineColor;
                };

                IconSetting.GestureRecognizers.Add(SettingVisiblity);


                //================================================Email Button Event
                var EmailVisiblity = new TapGestureRecognizer();
                // Highlights email in pink and shows the email form. It also hides the barcode, so
                // at most one of the two panels is open at a time.
                EmailVisiblity.Tapped += (s, e) =>
                {
                    PrintStack.BackgroundColor = LineColor;
                    EmailStack.BackgroundColor = PinkColor;
                    InnerStackSendMail.IsVisible = listItemGiftCard.EmailVisiblity = true;
                    ImgBarCodeRender.IsVisible = false;
                    BarcodeStack.BackgroundColor = LineColor;
                };

                EmailStack.GestureRecognizers.Add(EmailVisiblity);


                //================================================ Print Button Event
                var PrintVisiblity = new TapGestureRecognizer();
                // Clears the other panels and highlights print, but only shows an alert. It does
                // not call OnPrintMyGiftCardClicked.
                PrintVisiblity.Tapped += (s, e) =>
                {
                    listItemGiftCard.EmailVisiblity = false;
                    InnerStackSendMail.IsVisible = false;
                    ImgBarCodeRender.IsVisible = false;
                    PrintStack.BackgroundColor = PinkColor;
                    EmailStack.BackgroundColor = LineColor;
                    BarcodeStack.BackgroundColor = LineColor;
                    RENSANORDialogs.ShowValidationAlert("Waiting API from API end!");
                };

                PrintStack.GestureRecognizers.Add(PrintVisiblity);

                //================================================BarCode Button Event
                var BarCodeVisiblity = new TapGestureRecognizer();
                // Shows the barcode image and closes the email form. Together with the email
                // handler, this keeps at most one panel visible.
                BarCodeVisiblity.Tapped += (s, e) =>
                {
                    ImgBarCodeRender.IsVisible = true;
                    listItemGiftCard.EmailVisiblity = false;
                    InnerStackSendMail.IsVisible = false;
                    PrintStack.BackgroundColor = LineColor;
                    EmailStack.BackgroundColor = LineColor;
                    BarcodeStack.BackgroundColor = PinkColor;
                };

                BarcodeStack.GestureRecognizers.Add(BarCodeVisiblity);

            }
            return listContainer;
        }

        /// <summary>
        /// Looks up a card by the typed reference and shows its value, balance, dates and notes in
        /// FrameGiftCardInfo. An empty reference stops at a validation alert and makes no request.
        /// </summary>
        private async void Handle_CheckBalanceClicked(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(viewModel.BuyGiftCard.ReferenceNumber.Text))
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgEmptyRefernce);
            }
            else
            {
                RENSANORDialogs.ShowLoading();
                // BoughtGiftCards is replaced with an empty list, but the cards already drawn in
                // ListContainer keep their own captured objects and stay on screen.
                viewModel.BuyGiftCard.BoughtGiftCards = new List<RENSANORGiftCardInfo>();
                var resp = await viewModel.GetGiftCardBalanceAsync();
                RENSANORDialogs.HideLoading();
                if (resp.NoInternet)
                {
                    RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
                }
                else if (resp.IsSuccess && resp.Data != null)
                {
                    // Each chained assignment stores the formatted text on the response model and
                    // in the label together. The "F" format and the date layout match
                    // GetBoughtGiftCardListAsync.
                    GCValue.Text = resp.Data.FormattedValue = App.AppSettings.Currency + resp.Data.Value.ToString("F");
                    GCBalance.Text = resp.Data.FromattedBalance = App.AppSettings.Currency + resp.Data.Balance.ToString("F");
                    var Valid_from = RENSANORFunctions.DateTimeFromSeconds(resp.Data.ValidFromDate);
                    GCValidFrom.Text = resp.Data.FormattedValidFromDate = Valid_from.ToString("dddd dd") + RENSANORFunctions.DisplayWithSuffix(Valid_from.Day.ToString()) + " " + Valid_from.ToString("MMM yyyy");
                    var expiryDate = RENSANORFunctions.DateTimeFromSeconds(resp.Data.ExpiryDate);
                    GCValidTo.Text = resp.Data.FormattedExpiryDate = expiryDate.ToString("dddd dd") + RENSANORFunctions.DisplayWithSuffix(expiryDate.Day.ToString()) + " " + expiryDate.ToString("MMM yyyy");
                    GCNotes.Text = resp.Data.Notes;
                    // The reference label and the view model's reference text are both cleared, so
                    // the next check starts empty. The frames then swap from the input to the
                    // result.
                    LabelRefernce.Text = viewModel.BuyGiftCard.ReferenceNumber.Text = "";
                    FrameCheckGiftCard.IsVisible = false;
                    FrameGiftCardInfo.IsVisible = true;                    
                }
                else
                {
                    // The server's message is shown as the error text for any unsuccessful
                    // response, including one that reports success with null Data.
                    RENSANORDialogs.ShowErrorAlert(resp.Message);
                }
            }
        }

        /// <summary>
        /// Hides both frames, which returns BtnCheckGiftCard_Clicked to the state where its next
        /// tap opens the check frame.
        /// </summary>
        void Handle_CloseTapped(object sender, EventArgs e)
        {
            FrameCheckGiftCard.IsVisible = false;
            FrameGiftCardInfo.IsVisible = false;
        }

        /// <summary>
        /// Checks that the address is non-empty and matches kRegExEmailAddress after trimming and
        /// lower-casing. The untrimmed text as typed is what gets sent. The entry is cleared only
        /// after a successful send.
        /// </summary>
        async System.Threading.Tasks.Task OnButtonSendClicked(Entry entry, string email, RENSANORGiftCardInfo listItemGiftCard)
        {
            if (string.IsNullOrEmpty(email))
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgEmptyEmail);
            }
            else if (!Regex.Match(email.Trim().ToLower(), RENSANORConstants.kRegExEmailAddress).Success)
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgValidEmail);
            }
            else
            {
                var resp = await viewModel.SendMyGCAnEmailAsync(email, listItemGiftCard.Reference);

                RENSANORDialogs.HideLoading();
                if (resp.NoInternet)
                {
                    RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
                }
                else if (resp.IsSuccess)
                {
                    entry.Text = "";
                    RENSANORDialogs.ShowSuccessAlert(resp.Message);
                }
                else
                {
                    RENSANORDialogs.ShowErrorAlert(resp.Message);
                }
            }
        }
        
        /// <summary>
        /// Asks the server for printable HTML for the card, loads it into an off-screen WebView and
        /// hands that to the platform print service. An empty Print string does nothing, with no
        /// alert.
        /// </summary>
        async void OnPrintMyGiftCardClicked(RENSANORGiftCardInfo listItemGiftCard)
        {
            RENSANORDialogs.ShowLoading();

            var resp = await viewModel.PrintMyGiftcardAsync(listItemGiftCard.Reference);

            RENSANORDialogs.HideLoading();
            if (resp.NoInternet)
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
            }
            else if (resp.IsSuccess)
            {
                if (!string.IsNullOrEmpty(resp.Data.Print))
                {
                    HtmlWebViewSource htmlSource = new HtmlWebViewSource();
                    htmlSource.Html = resp.Data.Print;
                    WebView webView = new WebView();
                    webView.Source = htmlSource;
                    // The print implementation is resolved through DependencyService, so each
                    // platform supplies its own RENSANORGiftCardPrint.
                    var print = DependencyService.Get<RENSANORGiftCardPrint>();
                    print.Print(webView);
                }
            }
            else
            {
                RENSANORDialogs.ShowErrorAlert(resp.Message);
            }
        }

        /// <summary>
        /// Draws the cached denominations at once, then compares the saved refresh stamp with the
        /// server's to decide whether GetDenominationListAsync refetches. A failed stamp request
        /// only shows an alert, if anything, and the bought cards are not loaded.
        /// </summary>
        public async void GetLastUpdateDate()
        {
            try
            {
                // Runs before the network call, so the page has denominations to show even when
                // offline or while the stamp request is pending.
                LoadDenominationsFromCache();

                var resp = await viewModel.GetLastUpdatedDate();
                if (resp.NoInternet)
                {
                    RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
                }
                else if (resp.IsSuccess && resp.Data != null)
                {
                    var LastUpdatedDate = DependencyService.Get<IUserInfo>().GetDenominationsLastUpdatedDate();
                    if (!string.IsNullOrEmpty(LastUpdatedDate))
                    {
                        // Both stamps are parsed with the fixed "yyyy/MM/dd HH:mm:ss" pattern. A
                        // string that fails to parse leaves its out value at DateTime.MinValue, so
                        // two unparseable stamps compare equal and the cache path is taken.
                        DateTime.TryParseExact(LastUpdatedDate, "yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime savedDate);
                        DateTime.TryParseExact(resp.Data.RefreshedOn, "yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime networkDate);
                        if (savedDate == networkDate)
                        {
                            GetDenominationListAsync(false, resp.Data.RefreshedOn);
                        }
                        else
                        {
                            GetDenominationListAsync(true, resp.Data.RefreshedOn);
                        }
                    }
                    else
                    {
                        // No saved stamp means nothing has been cached yet, so a network fetch is
                        // forced.
                        GetDenominationListAsync(true, resp.Data.RefreshedOn);
                    }
                }
            }
            catch (Exception ex)
            { RENSANORDialogs.ShowErrorAlert(ex.Message); }
        }

        /// <summary>
        /// Rebuilds every denomination tile from scratch. Each denomination is given an image and
        /// tint colour by its position: i % 3 gives 0 for pink with colour 1, 1 for yellow with
        /// colour 2 and 2 for blue with colour 3.
        /// </summary>
        public void UpdateDenomination()
        {
            StackDenomanations.Children.Clear();
            for (int i = 0; i < viewModel.BuyGiftCard.GiftCardDenominations.Count; i++)
            {
                // For example, five denominations get pink, yellow, blue, pink, yellow; the sixth
                // would be blue again.
                var index = i % 3;
                if (index == 0)
                {
                    viewModel.BuyGiftCard.GiftCardDenominations[i].ImageBack = "circle_pink_fill";
                    viewModel.BuyGiftCard.GiftCardDenominations[i].TintColorString = App.AppSettings.GCDenomination1Color;
                }
                else 
                {
                    viewModel.BuyGiftCard.GiftCardDenominations[i].ImageBack = (index == 1) ? "circle_yellow_fill" : "circle_blue_fill";
                    viewModel.BuyGiftCard.GiftCardDenominations[i].TintColorString = (index == 1) ? App.AppSettings.GCDenomination2Color : App.AppSettings.GCDenomination3Color;
                }
                // The tile is built after ImageBack and TintColorString are assigned, because
                // GetGiftCardTemplate reads both.
                StackDenomanations.Children.Add(GetGiftCardTemplate(viewModel.BuyGiftCard.GiftCardDenominations[i]));
            }
        }
    }
}
