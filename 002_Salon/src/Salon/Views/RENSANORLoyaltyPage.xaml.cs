/*
 * Builds the loyalty screen in code. For each card in App.LoyaltyCards, Draw_LoyaltyCards asks
 * GetAssets for one stamp cell per stamp, then OrderImages and GetGridRow lay those cells out four
 * to a row under a title strip. Collected stamps get a second tinted image on top of the empty
 * token, offset and rotated by StampEffect, and reward positions get a tappable overlay that shows
 * the promotion text. A scanned QR code is sent through GetQRResponse; on success App.LoyaltyCards
 * is refreshed and the cards are redrawn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Salon.Controls;
using Salon.Interfaces;
using Salon.Models;
using Salon.Services;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace Salon.Views
{
    public partial class RENSANORLoyaltyPage : ContentPage
    {
        public RENSANORLoyaltyPage()
        {
            InitializeComponent();
            MainBG.BackgroundColor = Color.FromHex(App.AppSettings.BackgroundColour);
            MainBG.Source = RENSANORFunctions.BackgroundImageSource();
            Header.LogoURL = App.AppSettings.LogoImage;

            NavigationPage.SetHasNavigationBar(this, false);
            this.On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);

            XButton_ScanQR.Clicked += XClicked_ScanQR;

            // Stamp size comes from the screen width, e.g. a 360-wide screen gives 60 per token;
            // it must be set here because GetAssets reads it on every redraw.
            imageSize = App.ScreenWidth / 6;
        }

        double imageSize;


        protected override void OnAppearing()
        {
            base.OnAppearing();

            // The cards are rebuilt each time the page appears, so changes to App.LoyaltyCards
            // show up on return to this page.
            Draw_LoyaltyCards();
        }

        public void Draw_LoyaltyCards()
        {
            // Clearing first means repeated calls, on appearing and after a scan, replace the
            // cards rather than stacking new copies below the old ones.
            XGrid_Content.Children.Clear();

            var holder = new Grid();

            // Each card gets its own auto-height row in holder, addressed by rowIndex.
            int rowIndex = 0;
            var cardColor = Color.FromHex(App.AppSettings.LoyaltyBackgroundColor);

            foreach (var card in App.LoyaltyCards)
            {
                int range = 4; //const
                holder.RowDefinitions.Add(
                   new RowDefinition()
                   {
                       Height = GridLength.Auto
                   });

                // For example, 10 stamps with a range of 4 give fullRows 2 and leftOvers 2: two
                // full rows and a third row holding two stamps.
                int fullRows = card.TotalStampCount / range;
                int leftOvers = card.TotalStampCount % range;

                // The four thresholds and four texts are paired by position, and GetAssets walks
                // both lists together.
                List<int> ints = new List<int>()
                { card.PromotionStamp1, card.PromotionStamp2, card.PromotionStamp3,card.PromotionStamp4};

                List<string> strings = new List<string>()
                { card.PromotionText1, card.PromotionText2, card.PromotionText3,card.PromotionText4};

                var assets = GetAssets(card.TotalStampCount,card.ClientStampsCollected,ints,strings);

                Grid grid = new Grid()
                {
                    Margin = new Thickness(0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Start,
                    Padding = new Thickness(0),
                    RowDefinitions =
                    {
                        new RowDefinition()
                        {
                            Height = GridLength.Auto
                        },
                        new RowDefinition()
                        {
                            Height = GridLength.Auto
                        }
                    }
                };
                {
                    // The title frame and a card-coloured BoxView share cell 0,0. The box is drawn
                    // over the bottom 10 units of the frame, hiding its lower rounded corners so
                    // the title blends into the card body. The frame's bottom padding of 10 keeps
                    // the label clear of the box.
                    var titleHolder = new Grid()
                    {
                        IsClippedToBounds = true,
                        Padding = new Thickness(0),
                        Children =
                        {
                            {
                                new Frame()
                                {
                                   HorizontalOptions = LayoutOptions.FillAndExpand,
                                    VerticalOptions = LayoutOptions.StartAndExpand,
                                    Padding = new Thickness(0,5,0,10),
                                    BackgroundColor = Color.FromHex(App.AppSettings.LoyaltyTitleBackgroundColor),
                                    HasShadow = false,
                                    CornerRadius = 10,
                                    Margin =new Thickness(0),
                                    HeightRequest = 30,
                                    Content = new Label()
                                    {
                                        HorizontalTextAlignment = TextAlignment.Center,
                                        TextColor = Color.FromHex(App.AppSettings.LoyaltyTitleTextColor),
                                        Text = card.LoyaltyCardName,
                                         VerticalOptions = LayoutOptions.StartAndExpand
                                    }
                                } , 0,0
                            },
                            {
                                new BoxView()
                                {
                                    VerticalOptions = LayoutOptions.End,
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    BackgroundColor = cardColor,
                                    HeightRequest = 10
                                }, 0, 0
                            }
                        }
                    };

                    grid.Children.Add(titleHolder, 0, 0);
                    grid.Children.Add(OrderImages(assets, fullRows, leftOvers, range), 0, 1);
                }
                // The outer frame gives the whole card its rounded, card-coloured background and
                // its spacing from neighbouring cards.
                Grid cardView = new Grid()
                {
                    Children =
                    {
                        {
                            new Frame()
                            {
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.StartAndExpand,
                                Padding = new Thickness(0,0,0,10),
                                BackgroundColor = cardColor,
                                HasShadow = false,
                                CornerRadius = 10,
                                Margin =new Thickness(5,10,5,5),
                                Content = grid
                            },0,0
                        }
                    }
                };
                holder.Children.Add(cardView, 0, rowIndex);
                rowIndex++;
            }

            XGrid_Content.Children.Add(holder);
        }

        /// <summary>
        /// Returns one Grid per stamp position, 0 to total-1, in order. Each cell holds an empty
        /// token, plus a stamp image when the position is below collected, plus a tap overlay when
        /// the position is a reward threshold. ix counts the collected stamps placed so far and
        /// picks the StampEffect offset and angle; lastRow points at the next promotion threshold
        /// still to be placed.
        /// </summary>
        public List<Grid> GetAssets(int total, int collected,List<int> ints, List<string> strings)
        {
            // This comparison selects which image collected positions use.
            bool isSelvara = Salon.App.API_KEY == "YOUR_API_KEY";
            List<Grid> asetList = new List<Grid>(); int ix = 0; int lastRow = 0;

            StampEffect se = new StampEffect();

            for (int i = 0; i < total; i++)
            {
                var image = new RENSANORTintedImage()
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Aspect = Aspect.Fill,
                    Source = ImageSource.FromFile("token_empty.png"),
                    HeightRequest = imageSize,
                    WidthRequest = imageSize,
                    TintColor = Color.FromHex(App.AppSettings.LoyaltyEmptyStampColor)
                };

                var mirrorFrame = new Frame()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Start,
                    Padding = new Thickness(0),
                    IsClippedToBounds = true,
                    HasShadow = false,
                    BackgroundColor = Color.Transparent,
                    CornerRadius = 0,
                    Content = image
                };


                var absolute = new Grid()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Start,
                    Padding = new Thickness(0),
                    Children =
                    {
                        {
                           mirrorFrame,0,0
                        }
                    }
                };

                if (i < collected)
                {
                    // Keeps ix within 0..10 for StampEffect. When ix reaches 11 it drops back to
                    // 1, so after the first eleven stamps the offsets repeat in a cycle of ten.
                    if (ix > 10)
                    {
                        ix = ix - 10;
                    }

                    // This image is added to the same cell on top of the empty token, so a
                    // collected position shows the stamp over it.
                    var image2 = new RENSANORTintedImage()
                    {
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        HorizontalOptions = LayoutOptions.CenterAndExpand,
                        Aspect = Aspect.Fill,
                        Source = isSelvara ? ImageSource.FromFile("token_selvara.png") : ImageSource.FromFile("token_stamp.png"),
                        Scale = 1,
                        Margin = se.Get_Thickness(ix),
                        Rotation = se.Get_Degree(ix),
                        HeightRequest = imageSize,
                        WidthRequest = imageSize,
                        TintColor = Color.FromHex(App.AppSettings.LoyaltyStampTintColor)
                    };

                    var mirrorFrame2 = new Frame()
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.Start,
                        Padding = new Thickness(0),
                        IsClippedToBounds = true,
                        HasShadow = false,
                        BackgroundColor = Color.Transparent,
                        CornerRadius = 0,
                        Content = image2
                    };
                    absolute.Children.Add(mirrorFrame2);
                    ix++;
                }
  



                // Thresholds are 1-based stamp counts, so a PromotionStamp of 5 marks position i =
                // 4. They are matched in list order: lastRow advances only when its threshold is
                // reached, so each threshold is looked for only after the previous one is placed.
                // The bound check stops matching once all four have been used.
                if (lastRow < ints.Count && ints[lastRow] - 1 == i)
                {
                    // This swaps the empty token's image for the reward token; a collected stamp,
                    // if present, still sits above it.
                    image.Source = ImageSource.FromFile("token_reward.png");

                    // The transparent box is added last, so it covers the whole cell and receives
                    // the taps.
                    var tapV = new BoxView()
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        BackgroundColor = Color.Transparent
                    };

                    // The values are copied into locals so the handler captures this reward's text
                    // and count, not lastRow, which changes later.
                    var txt = strings[lastRow];
                    var index = ints[lastRow];
                    var tapGestureRecognizer1 = new TapGestureRecognizer();

                    tapGestureRecognizer1.Tapped += (sender, e) =>
                    {
                        RENSANORDialogs.ShowAlertWithButton(txt, "Reward for "+index.ToString() +" stamps", "OK");
                    };

                    tapV.GestureRecognizers.Add(tapGestureRecognizer1);
                    absolute.Children.Add(tapV);

                    lastRow++;
                }

                asetList.Add(absolute);
            }


            return asetList;
        }


        /// <summary>
        /// Stacks the assets into rows of orderBy cells: fullRows complete rows, then one row
        /// holding leftOvers cells. With 10 assets, 2 full rows, 2 leftovers and orderBy 4, rows 0
        /// and 1 take assets 0 to 7 and row 2 takes assets 8 and 9. Assets are indexed by position,
        /// so the counts must match the list.
        /// </summary>
        public Grid OrderImages(List<Grid> assets, int fullRows, int leftOvers, int orderBy)
        {
            Grid grid = new Grid()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                IsClippedToBounds = true,
                Padding = new Thickness(20,0,20,0),
                RowSpacing = 0,
                ColumnSpacing = 0,
                BackgroundColor = Color.Transparent
            };

            int indexOnCard = 0;
            int indexRow = 0;
            for (int i = 0; i < fullRows; i++)
            {
                List<Grid> gridList = new List<Grid>();
                for (int j = 0; j < orderBy; j++)
                {
                    gridList.Add(assets[indexOnCard]);
                    indexOnCard++;
                }

                // indexRow counts the full rows so the partial row goes directly below them.
                grid.Children.Add(GetGridRow(gridList, orderBy), 0, i);
                indexRow++;
            }

            if (leftOvers != 0)
            {
                List<Grid> gridList = new List<Grid>();

                for (int i = 0; i < leftOvers; i++)
                {
                    gridList.Add(assets[indexOnCard + i]);
                }
                // The short row still gets orderBy columns, so its cells keep the same widths,
                // line up under the full rows and fill from the left.
                grid.Children.Add(GetGridRow(gridList, orderBy), 0, indexRow);
            }

            return grid;
        }

        /// <summary>
        /// Builds a single row of orderBy equal star columns and places the assets left to right;
        /// with fewer assets, the right-hand columns stay empty.
        /// </summary>
        public Grid GetGridRow(List<Grid> assets, int orderBy)
        {
            Grid retGrid = new Grid()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                IsClippedToBounds = true,
                Padding = new Thickness(0),
                RowSpacing = 0,
                ColumnSpacing = 0,
            };

            for (int i = 0; i < orderBy; i++)
            {
                retGrid.ColumnDefinitions.Add(
                    new ColumnDefinition()
                    {
                        Width = GridLength.Star
                    });
            }

            for (int i = 0; i < assets.Count; i++)
            {
                retGrid.Children.Add(assets[i], i, 0);
            }


            return retGrid;
        }


        /// <summary>
        /// Opens a scanner page limited to QR codes. On the first result it pops the scanner and
        /// submits the code. If the reply message contains "success" in any case, it reloads the
        /// loyalty cards and redraws; otherwise it shows the message as an error.
        /// </summary>
        private async void XClicked_ScanQR(object sender, EventArgs eventArgs)
        {
            ZXing.Mobile.MobileBarcodeScanningOptions opts = new ZXing.Mobile.MobileBarcodeScanningOptions()
            {
                TryHarder = false
            };

            opts.PossibleFormats = new List<ZXing.BarcodeFormat>()
            {
                ZXing.BarcodeFormat.QR_CODE
            };

            ZXing.Net.Mobile.Forms.ZXingScannerPage scanPage = new ZXing.Net.Mobile.Forms.ZXingScannerPage(opts, overlay: null)
            {
                DefaultOverlayShowFlashButton = true
            };

            // The scanner can raise OnScanResult more than once before it stops, so this flag lets
            // only the first result navigate back and submit.
            bool scanFinished = false;

            //Now navigate to it.
            await Navigation.PushAsync(scanPage);

            scanPage.OnScanResult += (result) =>
            {
                // Stop analysis until we navigate away so we don't keep reading barcodes
                scanPage.IsScanning = false;

                // Marshal onto UI thread
                Device.BeginInvokeOnMainThread(async () =>
                {
                    if (!scanFinished)
                    {
                        scanFinished = true;
                        await Navigation.PopAsync(true);

                        // A loading indicator covers the network call and is hidden before either
                        // alert is shown.
                        RENSANORDialogs.ShowLoading();
                        SIQQRResponse resp = await GetQRResponse(result.Text);
                        RENSANORDialogs.HideLoading();


                        if (resp.Message.ToLower().Contains("success"))
                        {
                            RENSANORDialogs.ShowSuccessAlert("QR accepted");
                            RENSANORCloudDataStore service = new RENSANORCloudDataStore();
                            // The cards are fetched again so the new stamp appears.
                            // App.LoyaltyCards is replaced only when the reply is successful and
                            // has at least one card; otherwise the previous list is redrawn.
                            RENSANORLoyaltyResponse result2 = await service.GetLoyaltyCardsAsync(DependencyService.Get<IUserInfo>().GetUserID());

                            if (result2.Status.ToLower().Contains("success") && result2.Data != null && result2.Data.LoyaltyCards.Count > 0)
                            {
                                App.LoyaltyCards = result2.Data.LoyaltyCards;
                            }
                            Draw_LoyaltyCards();
                        }
                        else
                        {
                            RENSANORDialogs.ShowErrorAlert("Error: " + resp.Message);
                        }
                    }
                });
            };
        }


        /// <summary>
        /// Submits the scanned code together with the current user's ID, and also requests the
        /// loyalty cards. When no user ID is available, nothing is sent and a new, empty
        /// SIQQRResponse is returned.
        /// </summary>
        public async System.Threading.Tasks.Task<SIQQRResponse> GetQRResponse(string QRCode)
        {
            SIQQRResponse result = new SIQQRResponse();
            RENSANORLoyaltyResponse cardResult;
            var service = new RENSANORCloudDataStore();

            var UserID = DependencyService.Get<IUserInfo>().GetUserID();
            if (string.IsNullOrEmpty(UserID) == false)
            {
                result = await service.GetQRResponseAsync(UserID, QRCode);
                cardResult = await service.GetLoyaltyCardsAsync(UserID);
            }

            return result;
        }


    }

    /// <summary>
    /// Holds fixed tables of margins and rotation angles, indexed by a stamp's order among the
    /// collected stamps, so neighbouring stamps sit at slightly different positions and angles.
    /// Both getters index the lists directly, so callers must keep the index in range; GetAssets
    /// keeps it at 10 or below.
    /// </summary>
    public class StampEffect
    {
        public List<Thickness> Thicknesses { get; set; }
        public List<int> Degrees { get; set; }
        public StampEffect()
        {
            Thicknesses = new List<Thickness>()
            {
                new Thickness(5, 0,0,0), new Thickness(-5,2,0,0), new Thickness(-5,0,0,0),
                new Thickness(0,7,0,0), new Thickness(-7,0,0,0), new Thickness(0,-3,0,0),
                new Thickness(7,0,0,0),new Thickness(0,0,0,0), new Thickness(-7,0,0,0),
                 new Thickness(0,-3,0,0),new Thickness(9,0,0,0), new Thickness(5,-3,0,0)
            };

            Degrees = new List<int>()
            {
                7, 10, 3,
                -5, 8, 4,
                -7,-2, 5,
                7, -4, 7, -4
            };
        }

        public Thickness Get_Thickness(int index)
        {
            return Thicknesses[index];
        }

        public int Get_Degree(int index)
        {
            return Degrees[index];
        }
    }

}
