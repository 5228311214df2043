/*
 * Shows the bookable appointment options for one selected day and lets the user move between days
 * and book one option. The page builds its content in code: when the view model raises DateChanged
 * with an AppointmentDayData, the page clears its scroll content and builds one card for each
 * appointment in the day piece that pieceCounter selects. The arrows, swipes and the tomorrow
 * button only shift the view model's SelectedDate by a day, and the page redraws only when
 * DateChanged fires again. Book now turns the card's items into a booking object and pushes the
 * final booking page.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PlatformConfiguration;
using static Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page;
using FFImageLoading.Work;
using FFImageLoading.Transformations;
using Salon.Services;
using Salon.Models;
using Salon.Controls;
using Salon.ViewModels;
using FFImageLoading.Forms;
using XFShapeView;


namespace Salon.Views
{
    public partial class TimeSlotsView : ContentPage
    {
        /// <summary>
        /// Set once in the constructor by comparing App.API_KEY to a fixed value; when true, the
        /// cards use transparent fills, a two-pixel border in the primary colour and small corner
        /// radii.
        /// </summary>
        readonly bool isBrarevel;
        /// <summary>
        /// Also set from App.API_KEY; when true, each card's title shows a fixed name instead of
        /// the basket's salon name, and the font never shrinks for long names.
        /// </summary>
        readonly bool isValet;
        TimeSlotsViewModel viewModel;
        /// <summary>
        /// Index into DayPieces of the piece on screen; reset to 0 for each new date and moved down
        /// or up by the Show earlier and Show later buttons.
        /// </summary>
        int pieceCounter;
        public TimeSlotsView()
        {
            isBrarevel = App.API_KEY == "API_KEY_PLACEHOLDER_1";
            isValet = App.API_KEY == "API_KEY_PLACEHOLDER_2";
            InitializeComponent();

            MainBG.BackgroundColor = Color.FromHex(App.AppSettings.BackgroundColour);
            MainBG.Source = RENSANORFunctions.BackgroundImageSource();
            Header.LogoURL = App.AppSettings.LogoImage;
            // The same instance is kept in viewModel so the handlers below can change SelectedDate
            // and read ArrowColorString.
            BindingContext = viewModel = new TimeSlotsViewModel();
            NavigationPage.SetHasNavigationBar(this, false);
            BtnTomorrow.Clicked += SeeTomorrowClicked;
            BtnCall.Clicked += CallSalonClicked;
            viewModel.LoadingStateChanged += LoadingChanged;
            // Resets to the first piece before redrawing, so a counter left over from the previous
            // day does not select a piece of the new day. The redraw is posted to the main thread
            // because it creates and adds views.
            viewModel.DateChanged += (s, e) =>
            {
                pieceCounter = 0;
                Device.BeginInvokeOnMainThread(() =>
                {
                    DateChanged(e);
                });
            };
            // Has effect on iOS only; keeps the page content inside the safe area.
            On<iOS>().SetUseSafeArea(true);
            // Both arrow images get a solid tint in the view model's arrow colour, which is read
            // once here at construction.
            RightArrow.Transformations = new List<ITransformation>
            {
                new TintTransformation
                {
                    EnableSolidColor = true,
                    HexColor = viewModel.ArrowColorString
                }
            };
            LeftArrow.Transformations = new List<ITransformation>
            {
                new TintTransformation
                {
                    EnableSolidColor = true,
                    HexColor = viewModel.ArrowColorString
                }
            };
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Lets the view model react each time the page is shown.
            viewModel.OnAppearing();
        }

        /// <summary>
        /// Rebuilds the whole day view on every call, including calls from its own paging buttons,
        /// so the only state between redraws is pieceCounter and e. A non-empty Message replaces
        /// the list with the placeholder. Otherwise one card for each appointment in
        /// DayPieces[pieceCounter] goes into a vertical stack, with paging buttons around it, and
        /// the stack is placed in ContentSView.
        /// </summary>
        public void DateChanged(AppointmentDayData e)
        {
            // Jumps back to the top without animation so a new day or piece starts at its first
            // card; the returned task is not awaited.
            SView.ScrollToAsync(0, 0, false);
            ContentSView.Children.Clear();
            // Font sizes for the cards: 14 for most text and 13 for long salon names.
            double smaller = 14;
            double smallest = 13;

            // A message takes priority over DayPieces: the content is hidden and the method
            // returns before reading any piece.
            if (!string.IsNullOrEmpty(e.Message))
            {
                ContentSView.IsVisible = false;
                Placeholder.IsVisible = true;
                MessageLbl.Text = e.Message;
                return;
            }
            Placeholder.IsVisible = false;
             
            ContentSView.IsVisible = true;

            var main = new StackLayout
            {
                Padding = new Thickness(20, 0, 20, 20),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Orientation = StackOrientation.Vertical,
                Spacing = 15,

            };

            // Built only when PieceCounter is above 1 and visible only when the first piece is not
            // the one shown. For example, with pieceCounter at 2 the button shows, and its command
            // lowers the counter to 1 and redraws with the same e. The command's parameter is not
            // used.
            if (e.PieceCounter > 1)
            {
                var load = new XButton { Text = "Show earlier", IsVisible = pieceCounter!=0 };
                load.Command = new Command<AppointmentDayData>((data) => {

                    pieceCounter--;
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        DateChanged(e);
                    });
                    
                });
                main.Children.Add(load);
            }
            // Indexes DayPieces with pieceCounter, which only the paging buttons and a date change
            // move.
            foreach (var option in e.DayPieces[pieceCounter].Appointments)
            {
                // Parsed again for each card and used for its text, badge and borders.
                Color mainColor = Color.FromHex(App.AppSettings.PrimaryAppColor);
                var titleRow = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.FillAndExpand };
                // Font drops from 14 to 13 when the salon name is longer than 30 characters,
                // except when isValet is set.
                titleRow.Children.Add(new Label
                {
                    Text = isValet ? "Harbour Studio" : App.GlobalBasket.SalonName,
                    TextColor = isBrarevel ? Color.FromHex(App.AppSettings.TextColor) : Color.FromHex(App.AppSettings.HighlightTextColorReverse),
                    HorizontalTextAlignment = TextAlignment.Start,
                    VerticalTextAlignment = TextAlignment.Center,
                    FontSize = App.GlobalBasket.SalonName.Length > 30 && !isValet ? smallest : smaller,
                    LineBreakMode = LineBreakMode.WordWrap,
                    HorizontalOptions = LayoutOptions.Start,
                    Margin = new Thickness(10, 0, 0, 0)
                });

                // Badge on the right showing the option's overall start and end; an outlined box
                // in the primary colour when isBrarevel is set, otherwise a filled rounded shape.
                titleRow.Children.Add(new ShapeView
                {
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    Color = isBrarevel ? Color.Transparent : Color.FromHex(App.AppSettings.HighlightTextColorReverse),
                    BorderColor = isBrarevel ? mainColor : Color.Transparent,
                    BorderWidth = isBrarevel ? 2 : 0,
                    Padding = new Thickness(0),
                    CornerRadius = isBrarevel ? 2 : 15,
                    HeightRequest = 30,
                    Content = new Label
                    {
                        Text = option.StartTime + " - " + option.EndTime,
                        FontSize = smaller,
                        Margin = new Thickness(5, 5),
                        TextColor = mainColor,
                        HorizontalTextAlignment = TextAlignment.Center,
                        VerticalTextAlignment = TextAlignment.Center
                    }
                });

                // Starts with no rows; one row is added for each item and one for each divider.
                var contentGrid = new Grid
                {
                    RowSpacing = 0,
                    RowDefinitions = new RowDefinitionCollection() { }
                };

                // Next free row in contentGrid. It advances by two for each item but the last, so
                // three items fill rows 0 to 4.
                var rowCount = 0; 
                for (int i = 0; i < option.Items.Count; i++)
                {
                    AppointmentItemData item = option.Items[i];
                    // Rewrites the URL on the model itself: an empty URL, or one containing
                    // noimage or placeholder in any case, becomes the local icon_tm resource, so
                    // the card and the later booking both show the default icon.
                    item.TeamMemberImageURL = (!string.IsNullOrEmpty(item.TeamMemberImageURL) && !item.TeamMemberImageURL.ToLower().Contains("noimage") && !item.TeamMemberImageURL.ToLower().Contains("placeholder")) ? item.TeamMemberImageURL : "icon_tm";


                    // The 80 by 80 frame clips the 90 by 90 image with rounded corners; AspectFill
                    // crops rather than letterboxes the photo.
                    var pieceFrame = new Frame
                    {
                        HasShadow = false,
                        Padding = 0,
                        Margin = new Thickness(0, 0, 10, 0),
                        BackgroundColor = Color.Transparent,
                        HeightRequest = 80,
                        WidthRequest = 80,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        HorizontalOptions = LayoutOptions.StartAndExpand,
                        IsClippedToBounds = true,
                        CornerRadius = isBrarevel ? 2 : 10,
                        Content = new CachedImage
                        {
                            Source = item.TeamMemberImageURL,
                            LoadingPlaceholder = "icon_tm",
                            ErrorPlaceholder = "icon_tm",
                            HeightRequest = 90,
                            WidthRequest = 90,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            Aspect = Aspect.AspectFill,
                            DownsampleToViewSize = true
                        }

                    };
                    var service = new Label { Text = item.ServiceName, FontSize = smaller, VerticalTextAlignment = TextAlignment.Start, FontAttributes = FontAttributes.Bold, TextColor = mainColor };
                    var time = new Label { Text = item.StartTime + " - " + item.EndTime, FontSize = smaller, FontAttributes = FontAttributes.Bold, HorizontalTextAlignment = TextAlignment.End, TextColor = mainColor };
                    var teamMem = new Label { Text = item.TeamMemberName, FontSize = smaller, VerticalTextAlignment = TextAlignment.End, TextColor = mainColor };
                    var pricing = new Label { Text = item.Price, FontSize = smaller, FontAttributes = FontAttributes.Bold, HorizontalTextAlignment = TextAlignment.End, VerticalTextAlignment = TextAlignment.End, TextColor = mainColor };

                    // Per-item layout: the photo spans both rows of column 0, the service and team
                    // member labels share column 1 of row 0 (aligned top and bottom), and the
                    // price fills row 1 across columns 1 and 2.
                    var grid = new Grid
                    {
                        Padding = 0,
                        Margin = new Thickness(5),
                        RowSpacing = 0,
                        ColumnSpacing = 0,
                        RowDefinitions = new RowDefinitionCollection
                        {
                            new RowDefinition{ Height = GridLength.Star },
                            new RowDefinition{ Height = GridLength.Auto }
                        },
                        ColumnDefinitions = new ColumnDefinitionCollection
                        {
                            new ColumnDefinition{ Width = GridLength.Auto },
                            new ColumnDefinition{ Width = GridLength.Star },
                            new ColumnDefinition{ Width = GridLength.Auto}
                        }
                    };

                    grid.Children.Add(pieceFrame, 0, 0);
                    Grid.SetRowSpan(pieceFrame, 2);

                    grid.Children.Add(service, 1, 0);
                    if (option.Items.Count < 1)
                    {
                        grid.Children.Add(time, 2, 0);
                    }
                    grid.Children.Add(teamMem, 1, 0);
                    grid.Children.Add(pricing, 1, 1);

                    Grid.SetColumnSpan(pricing, 2);

                    contentGrid.RowDefinitions.Add(new RowDefinition{ Height = GridLength.Auto});
                    contentGrid.Children.Add(grid, 0, rowCount);
                    rowCount += 1;
                    // Adds a divider row between items only, never after the last one.
                    if (option.Items.Count > 1 && i < option.Items.Count - 1)
                    {

                        contentGrid.RowDefinitions.Add(new RowDefinition{ Height = GridLength.Auto});
                        var divider = new BoxView
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            HeightRequest = 2,
                            BackgroundColor = Color.FromHex(App.AppSettings.PrimaryAppColor)
                        };
                        contentGrid.Children.Add(divider,0, rowCount);
                        rowCount += 1;
                    }

                }

                var bookNow = new XButton { Text = "Book now" };
                // Captures this option and e, so each card's button books only its own items.
                bookNow.Clicked += (s, ea) =>
                {
                    // Stores the view model's current date in the shared basket before the booking
                    // page is opened.
                    App.GlobalBasket.SelectedDate = viewModel.SelectedDate;
                    var book = new RENSANORDateBooking();
                    // Long date string in the current culture, for display.
                    book.BookingFormattedDate = e.Date.ToLongDateString();
                    book.BookingOptions = new List<RENSANORDateBookingOption>();
                    foreach (AppointmentItemData item in option.Items)
                    {
                        // Each item becomes one booking option. Its image is normalised again in
                        // the same way and written back to the item. Start and end are the day in
                        // dd/MM/yyyy with invariant culture, a space and the item's time string,
                        // matching the format passed to the booking page in Next.
                        book.BookingOptions.Add(new RENSANORDateBookingOption
                        {
                            RoomId = item.RoomID,
                            ServiceID = item.ServiceID,
                            TeamMemberID = item.TeamMemberID,
                            TeamMemberImage = (item.TeamMemberImageURL = (!string.IsNullOrEmpty(item.TeamMemberImageURL) && !item.TeamMemberImageURL.ToLower().Contains("noimage") && !item.TeamMemberImageURL.ToLower().Contains("placeholder")) ? item.TeamMemberImageURL : "icon_tm"),
                            ServiceName = item.ServiceName,
                            TeamMemberName = item.TeamMemberName,
                            Price = item.Price,
                            EndDate = e.Date.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + " " + item.EndTime,
                            StartDate = e.Date.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + " " + item.StartTime
                        });
                    }
                    Next(book);
                };

                // Holds the item rows; it has a filled background unless isBrarevel is set.
                var innerFrame = new Frame
                {
                    HasShadow = false,
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = isBrarevel ? Color.Transparent : Color.FromHex(App.AppSettings.HighlightTextColorReverse),
                    CornerRadius = isBrarevel ? 2 : 10,
                    Padding = new Thickness(5),
                    Content = contentGrid
                };

                // Three auto-height rows, top to bottom: the title and time badge, the items
                // frame, and the Book now button.
                var innerGrid = new Grid { RowSpacing = 10, Margin = new Thickness(10) };
                innerGrid.RowDefinitions = new RowDefinitionCollection{ 
                    new RowDefinition{ Height = GridLength.Auto },
                    new RowDefinition{ Height = GridLength.Auto },
                    new RowDefinition{ Height = GridLength.Auto }
                };
                innerGrid.Children.Add(titleRow, 0, 0);
                innerGrid.Children.Add(innerFrame, 0, 1);
                innerGrid.Children.Add(bookNow, 0, 2);
                // Outer card shape. When isBrarevel is set it is transparent with a primary-colour
                // border. Otherwise it is filled with the secondary colour for one particular API
                // key and with the primary colour for every other key.
                var shape = new ShapeView
                {
                    BorderColor = isBrarevel ? Color.FromHex(App.AppSettings.PrimaryAppColor) : Color.Transparent,
                    Color = isBrarevel ? Color.Transparent : ((App.API_KEY == "API_KEY_PLACEHOLDER_3") ? Color.FromHex(App.AppSettings.SecondaryAppColor) : Color.FromHex(App.AppSettings.PrimaryAppColor)),
                    BorderWidth = isBrarevel ? 2 : 0,
                    Content = innerGrid,
                    CornerRadius = isBrarevel ? 2 : 15,
                    IsClippedToBounds = true
                };

                main.Children.Add(shape);
            }

            // Built when there is more than one piece and visible while pieceCounter is below
            // PieceCounter; its command raises the counter by one and redraws with the same e.
            if (e.DayPieces.Count > 1)
            {
                var load = new XButton { Text = "Show later", IsVisible = pieceCounter < e.PieceCounter};
                load.Command = new Command<AppointmentDayData>((data) => {

                    pieceCounter++;
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        DateChanged(e);
                    });
                });
                main.Children.Add(load);
            }

            // ContentSView was cleared at the top of this method, so this stack is its only child.
            this.ContentSView.Children.Add(main, 0, 0);

        }

        /// <summary>
        /// An async void method so the click handler can call it; it passes the date-time format
        /// that matches how StartDate and EndDate were built.
        /// </summary>
        async void Next(RENSANORDateBooking appointment)
        {
            await Navigation.PushAsync(new RENSANORFinalBookingPage(appointment, "dd/MM/yyyy HH:mm"));
        }


        /// <summary>
        /// Shows the global loading dialog while the view model reports loading and hides it when
        /// loading ends.
        /// </summary>
        void LoadingChanged(object sender, bool e)
        {
            if (e)
            {

                RENSANORDialogs.ShowLoading();
            }
            else
            {

                RENSANORDialogs.HideLoading();
            }
        }

        /// <summary>
        /// A left swipe moves forward one day and a right swipe moves back one day; up and down
        /// swipes are ignored. Only SelectedDate changes here, and the redraw comes from the view
        /// model.
        /// </summary>
        void DateSwiped(object sender, SwipedEventArgs e)
        {
            if (e.Direction == SwipeDirection.Left)
            {
                viewModel.SelectedDate = viewModel.SelectedDate.AddDays(1);
            }
            else if (e.Direction == SwipeDirection.Right)
            {
                viewModel.SelectedDate = viewModel.SelectedDate.AddDays(-1);
            }
        }

        void PreviousArrowClicked(object sender, EventArgs e)
        {
            // Moves back one day; the redraw follows from the view model as with swipes.
            viewModel.SelectedDate = viewModel.SelectedDate.AddDays(-1);
        }

        void NextArrowClicked(object seder, EventArgs e)
        {
            // Moves forward one day, the same step as a left swipe.
            viewModel.SelectedDate = viewModel.SelectedDate.AddDays(1);
        }

        void SeeTomorrowClicked(object sender, EventArgs e)
        {
            // Moves forward one day from the date shown, which need not be today.
            viewModel.SelectedDate = viewModel.SelectedDate.AddDays(1);
        }
        void CallSalonClicked(object sener, EventArgs e)
        {
            // Without a phone number in the basket the user gets a validation alert and no call is
            // attempted.
            if (String.IsNullOrEmpty(App.GlobalBasket.PhoneNumber))
            {
                RENSANORDialogs.ShowValidationAlert("Specify the number to start the call.");
                return;
            }

            // Strips spaces from the number before building the tel: URI, which is handed to the
            // device so it can start the call.
            Device.OpenUri(new Uri(string.Format("tel:{0}", App.GlobalBasket.PhoneNumber.Replace(" ", ""))));
        }

    }
}
