/*
 * Shows the signed-in user's salon bookings in two groups, upcoming and past, and lets the user
 * email, cancel, rebook or reschedule a whole booking or a single line of it. Each time the page
 * appears it fetches the list through the view model. SetupFutureAndPastBookingsList then rewrites
 * dates and times on each booking and sorts the bookings into the view model's two lists.
 * SetMyBookingList builds every card in code from those lists. Each card carries hidden Yes/No
 * panels: tapping an icon stores a task string on the booking or line and shows a panel, and Yes
 * dispatches on that string to an async handler. Rebook and reschedule handlers fill
 * App.GlobalBasket and push the calendar page, while cancel handlers reload the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FFImageLoading.Forms.Args;

using Salon.Models;
using Salon.ViewModels;
using Salon.Services;
using Salon.Controls;
using Salon.Interfaces;

using FFImageLoading.Forms;
using FFImageLoading;
using FFImageLoading.Transformations;

using Plugin.Connectivity;

using Newtonsoft.Json;
using System.Globalization;
using FFImageLoading.Work;

namespace Salon.Views
{
    public partial class RENSANORMyBookingsPage : ContentPage
    {
        /// <summary>
        /// Serves both as the BindingContext and as the store for the sorted booking lists;
        /// SetupFutureAndPastBookingsList must fill MyBooking before SetMyBookingList reads it.
        /// </summary>
        RENSANORMyBookingPageViewModel viewModel;

        /// <summary>
        /// Applies the configured background colour, background image and logo, hooks up the
        /// new-appointment button and creates the view model.
        /// </summary>
        public RENSANORMyBookingsPage()
        {
            try
            {
                InitializeComponent();

                MainBG.BackgroundColor = Xamarin.Forms.Color.FromHex(App.AppSettings.BackgroundColour);
                MainBG.Source = RENSANORFunctions.BackgroundImageSource();

                Header.LogoURL = App.AppSettings.LogoImage;

                // The button named ButtonMyBookings starts the salon-selection flow through
                // HandleNewAppointment_Clicked.
                ButtonMyBookings.Clicked += HandleNewAppointment_Clicked;

                // Assigned in one statement so the bound context and the field refer to the same
                // view model instance.
                BindingContext = viewModel = new RENSANORMyBookingPageViewModel();

                // The page draws its own Header and Footer controls, so the platform navigation
                // bar is hidden; on iOS the content is kept inside the safe area.
                NavigationPage.SetHasNavigationBar(this, false);

                Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SetUseSafeArea(On<Xamarin.Forms.PlatformConfiguration.iOS>(), true);
            }
            catch (Exception ex)
            {
                // Any exception from InitializeComponent or the settings lookups lands here;
                // construction still completes and only the error alert is shown.
                RENSANORDialogs.ShowErrorAlert(ex.Message);
            }
        }


        /// <summary>
        /// Rebuilds both booking lists from server data. For each booking it parses the ISO
        /// BookingDate, rewrites the display strings in place, and files the booking as future or
        /// past by comparing calendar days with today. Afterwards it stores the booking days and
        /// the future count through IUserInfo and refreshes the footer and the on-screen list. Both
        /// lists are created anew on each call, so a reload replaces earlier entries instead of
        /// adding to them.
        /// </summary>
        void SetupFutureAndPastBookingsList(List<RENSANORMyBookingInfo> MyBookingInfoList)
        {
            viewModel.MyBooking.MyBoookingInfo = new List<RENSANORMyBookingInfo>();
            viewModel.MyBooking.MyBoookingInfoPast = new List<RENSANORMyBookingInfo>();
            // Gets one MM/dd/yyyy string per booking, past bookings included, and is saved as a
            // JSON array after the loop.
            List<string> appDates = new List<string>();

            foreach (RENSANORMyBookingInfo booking in MyBookingInfoList)
            {
                // Must run before BookingDate is replaced with display text further down;
                // ParseExact throws if the string is not in the yyyy-MM-ddTHH:mm:ss form.
                // InitializeGlobalbasket parses the dd-MMMM-yyyy result back with the same pattern
                // and the invariant culture, so the two patterns have to stay in step.
                booking.BookingDateToCompare = (DateTime.ParseExact(booking.BookingDate, "yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture)).ToString("dd-MMMM-yyyy");

                // Parses the same ISO string again into result, which drives both the saved day
                // string and the future/past split; on a failed parse result would hold
                // DateTime.MinValue.
                var dateValue1 = DateTime.TryParseExact(booking.BookingDate, "yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None,
                    out DateTime result);
                // No culture is passed here, so the slash becomes the current culture's date
                // separator.
                var dateValue = result.ToString("MM/dd/yyyy");
                appDates.Add(dateValue);

                // Date format
                DateTime result1 = RENSANORFunctions.DateTimeFromSeconds(booking.BookingDateTimeStamp);
                // The display text is the weekday name and two-digit day, then whatever
                // DisplayWithSuffix returns for the day number, then the abbreviated month and the
                // year. It comes from BookingDateTimeStamp through DateTimeFromSeconds, not from
                // the ISO string parsed above.
                booking.BookingDate = result1.ToString("dddd dd") + RENSANORFunctions.DisplayWithSuffix(result1.Day.ToString()) + " " + result1.ToString("MMM yyyy");

                //Booking Lines
                booking.BookingLines = booking.BookingLines;

                // Reserves 40 per line plus 70 of fixed space; a booking with 3 lines gets 3 × 40
                // + 30 + 40 = 190.
                booking.BookingListHeight = booking.BookingLines.Count * 40 + 30 + 40;

                //Booking Lines DateTime Format

                viewModel.MyBooking.MyBookingLines = new List<RENSANORBookingLine>();
                // Line times go through DateTimeFromSecondsGlobal, a different helper from the one
                // used for the booking date, and are formatted as 24-hour HH:mm. MyBookingLines is
                // recreated for each booking, so after the loop it holds only the last booking's
                // lines; the same line objects are assigned back to their booking.
                foreach (RENSANORBookingLine item in booking.BookingLines)
                {
                    DateTime resultBooking = RENSANORFunctions.DateTimeFromSecondsGlobal(item.StartTimeStamp);
                    item.StartTime = resultBooking.ToString("HH:mm");

                    DateTime resultBooking2 = RENSANORFunctions.DateTimeFromSecondsGlobal(item.EndTimeStamp);
                    item.EndTime = resultBooking2.ToString("HH:mm");

                    viewModel.MyBooking.MyBookingLines.Add(item);
                }

                //Assigned updated Lines to current object
                booking.BookingLines = viewModel.MyBooking.MyBookingLines;

                //Sort Bookings 
                if (DateTime.Now.Year == result.Year)
                {
                    // Only year, month and day are compared, never the time, so a booking earlier
                    // today still counts as future. Within the same year and month, Now.Day <=
                    // result.Day means future: if today is day 20, bookings on day 20 or day 25
                    // are future and one on day 12 is past.
                    if (DateTime.Now.Month == result.Month)
                    {
                        if (DateTime.Now.Day <= result.Day)
                        {
                            viewModel.MyBooking.MyBoookingInfo.Add(booking);
                        }
                        else
                        {
                            viewModel.MyBooking.MyBoookingInfoPast.Add(booking);
                        }
                    }
                    else
                    {
                        // Same year but a different month: a later month is future and an earlier
                        // month is past, whatever the day numbers.
                        if (DateTime.Now.Month < result.Month)
                        {
                            viewModel.MyBooking.MyBoookingInfo.Add(booking);
                        }
                        else
                        {
                            viewModel.MyBooking.MyBoookingInfoPast.Add(booking);
                        }
                    }
                }
                else
                {
                    // Different year: a later year is future and an earlier year is past,
                    // regardless of month and day.
                    if (DateTime.Now.Year < result.Year)
                    {
                        viewModel.MyBooking.MyBoookingInfo.Add(booking);
                    }
                    else
                    {
                        viewModel.MyBooking.MyBoookingInfoPast.Add(booking);
                    }
                }

            }

            // Overwrites the stored appointment days with this refresh's list;
            // InitializeGlobalbasket reads them back into GlobalBasket.AppointmentDays.
            DependencyService.Get<IUserInfo>().SaveAppointmentDays(JsonConvert.SerializeObject(appDates));

            // The future count is kept on App, shown as the footer badge only when it is above
            // zero, and persisted as a string through IUserInfo.
            App.NoOfFutureBookings = viewModel.MyBooking.MyBoookingInfo.Count;
            Footer.FutureBookingsCount = App.NoOfFutureBookings.ToString();
            Footer.HasFutureBookings = App.NoOfFutureBookings > 0;
            DependencyService.Get<IUserInfo>().SaveFutureBookingCount(App.NoOfFutureBookings.ToString());

            // The container holds a single generated StackLayout; clearing it first keeps each
            // reload from stacking a second copy under the old one.
            StackMyBookingList.Children.Clear();
            StackMyBookingList.Children.Add(SetMyBookingList());
        }

        /// <summary>
        /// Fetches on every appearance, so coming back from the calendar or another page shows the
        /// current server state; the call is fire-and-forget because GetMyBookingListAsync is async
        /// void.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            GetMyBookingListAsync();
        }

        /// <summary>
        /// Is async void so it can be fired from OnAppearing and from the cancel handlers without
        /// being awaited. The loading dialog covers only the request. The outcome is checked for
        /// NoInternet first, then IsSuccess; otherwise the server's message is shown as an error.
        /// </summary>
        public async void GetMyBookingListAsync()
        {
            RENSANORDialogs.ShowLoading();
            RENSANORMyBookingResponse response = await viewModel.GetMyBookingListAsync();
            RENSANORDialogs.HideLoading();
            if (response.NoInternet)
            {
                // With no connection, the list and footer already on screen stay as they were.
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
            }
            else if (response.IsSuccess)
            {
                // Clears the stored appointment days on every successful fetch, so with no
                // bookings the stored value stays empty and InitializeGlobalbasket keeps
                // AppointmentDays as an empty list.
                DependencyService.Get<IUserInfo>().SaveAppointmentDays("");
                // Null data, null bookings and an empty list all lead to the same result: zero
                // future bookings, a hidden footer badge and an empty container.
                if (response.Data != null && response.Data.Bookings != null && response.Data.Bookings.Count > 0)
                {
                    SetupFutureAndPastBookingsList(response.Data.Bookings);
                }
                else
                {
                    App.NoOfFutureBookings = 0;
                    Footer.FutureBookingsCount = App.NoOfFutureBookings.ToString();
                    Footer.HasFutureBookings = false;
                    DependencyService.Get<IUserInfo>().SaveFutureBookingCount(App.NoOfFutureBookings.ToString());

                    // Nothing is added after clearing, so neither section heading appears when
                    // there are no bookings.
                    StackMyBookingList.Children.Clear();
                }

            }
            else
            {
                // A server failure also leaves the previous list and footer unchanged.
                RENSANORDialogs.ShowErrorAlert(response.Message);
            }
        }


        /// <summary>
        /// Builds the whole list as one new StackLayout, with the future section first and the past
        /// section second, each under its heading label. Yes and No buttons both take ButtonColor,
        /// and card headers use PrimaryAppColor. WhiteColor and BlackColor are read from the
        /// application resources and must be defined there.
        /// </summary>
        public StackLayout SetMyBookingList()
        {
            Color BackgroundPink = Color.FromHex(App.AppSettings.PrimaryAppColor);
            Color LineColor = Color.FromHex(App.AppSettings.ButtonColor);
            Color ButtonNoColor = Color.FromHex(App.AppSettings.ButtonColor);

            Color WhiteColor = (Color)Application.Current.Resources["WhiteColor"];
            Color BlackColor = (Color)Application.Current.Resources["BlackColor"];

            StackLayout MainStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Margin = new Thickness(0)
            };

            // The order of these two calls sets the on-screen order of the sections.
            SetFutureBookingList(BackgroundPink, LineColor, ButtonNoColor, MainStack, WhiteColor, BlackColor);
            SetPastBookingList(BackgroundPink, LineColor, ButtonNoColor, MainStack, WhiteColor);

            return MainStack;
        }

        /// <summary>
        /// Adds the future heading and one card per future booking to MainStack. A card has a
        /// header row with salon, date and the mail, rebook and cancel icons. Each line then gets a
        /// row with image, service, time span and optional team member, followed by its own hidden
        /// confirmation panel, and a hidden booking-level panel closes the card. Handlers capture
        /// variables declared inside the loops, which C# creates fresh on each iteration, so every
        /// handler acts on its own booking and line.
        /// </summary>
        private void SetFutureBookingList(Color BackgroundPink, Color LineColor, Color ButtonNoColor, StackLayout MainStack, Color WhiteColor, Color BlackColor)
        {
            //SetFutureBookingList
            Label textFutureBookings = new Label { Text = viewModel.MyBooking.FutureBookings, FontSize = 15, HorizontalOptions = LayoutOptions.Center, Margin = new Thickness(0, 10, 0, 0), FontAttributes = FontAttributes.Bold, TextColor = Xamarin.Forms.Color.FromHex(App.AppSettings.TextColor) };

            // The heading is always added but is hidden while the future list is empty.
            textFutureBookings.IsVisible = viewModel.MyBooking.MyBoookingInfo.Count > 0;

            MainStack.Children.Add(textFutureBookings);

            for (int i = 0; i < viewModel.MyBooking.MyBoookingInfo.Count; i++)
            {
                var MyBookingInfoObject = viewModel.MyBooking.MyBoookingInfo.ElementAt(i);

                // IsClippedToBounds with the 6-unit corner radius keeps the coloured header inside
                // the rounded card.
                Frame FrameStackMyBookingList = new Frame { HasShadow = false, CornerRadius = 6, HorizontalOptions = LayoutOptions.FillAndExpand, BackgroundColor = WhiteColor, Margin = new Thickness(15, 5), Padding = 0, IsClippedToBounds = true };

                StackLayout StackContainerList = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, Spacing = 0 };

                //HeaderBookingListContainerStack
                StackLayout HeaderBookingListContainerStack = new StackLayout
                {
                    BackgroundColor = BackgroundPink,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    VerticalOptions = LayoutOptions.Center,
                    Padding = new Thickness(10, 5)
                };

                // BookingDate already holds the display text built in
                // SetupFutureAndPastBookingsList.
                Label BookingListInfo = new Label { Text = MyBookingInfoObject.Salon + " - " + MyBookingInfoObject.BookingDate, TextColor = WhiteColor, FontSize = 12, VerticalOptions = LayoutOptions.Center };

                StackLayout EmailCancelReBookstack = new StackLayout
                {
                    BackgroundColor = Color.Transparent,
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    VerticalOptions = LayoutOptions.Center,
                    Padding = new Thickness(0, 0, 0, 3)
                };

                //Email
                RENSANORTintedImage icon_mail = new RENSANORTintedImage
                {
                    Source = "icon_mail",
                    HeightRequest = 24,
                    WidthRequest = 24,
                    VerticalOptions = LayoutOptions.Center,
                    TintColor = (Color)Application.Current.Resources["WhiteColor"],
                };

                //Rebook
                RENSANORTintedImage icon_reschedule = new RENSANORTintedImage
                {
                    Source = "icon_reschedule",
                    HeightRequest = 24,
                    WidthRequest = 24,
                    VerticalOptions = LayoutOptions.Center,
                    TintColor = (Color)Application.Current.Resources["WhiteColor"],
                };

                //Cancel
                RENSANORTintedImage icon_cancel = new RENSANORTintedImage
                {
                    Source = "icon_cancel",
                    HeightRequest = 24,
                    WidthRequest = 24,
                    VerticalOptions = LayoutOptions.Center,
                    TintColor = (Color)Application.Current.Resources["WhiteColor"],
                };

                // Header icons are shown in the order mail, rebook, cancel; each receives its tap
                // recognizer once the booking panel below has been built.
                EmailCancelReBookstack.Children.Add(icon_mail);
                EmailCancelReBookstack.Children.Add(icon_reschedule);
                EmailCancelReBookstack.Children.Add(icon_cancel);

                HeaderBookingListContainerStack.Children.Add(BookingListInfo);
                HeaderBookingListContainerStack.Children.Add(EmailCancelReBookstack);

                StackContainerList.Children.Add(HeaderBookingListContainerStack);

                // Lines are drawn in the order the server returned them.
                for (int j = 0; j < MyBookingInfoObject.BookingLines.Count; j++)
                {
                    var BookLineObject = MyBookingInfoObject.BookingLines.ElementAt(j);

                    Frame FrameContainerBookingLine = new Frame { HasShadow = false, CornerRadius = 6, HorizontalOptions = LayoutOptions.FillAndExpand, BackgroundColor = WhiteColor, VerticalOptions = LayoutOptions.FillAndExpand, Padding = 10, IsClippedToBounds = true };

                    StackLayout StackContainerBookingLine = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand };

                    Image BookingLineImage = new Image { HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.Center, HeightRequest = 60, WidthRequest = 60 };
                    // A null or empty TMImageURL falls back to the bundled no_img_square image.
                    BookingLineImage.Source = string.IsNullOrEmpty(BookLineObject.TMImageURL) ? "no_img_square" : BookLineObject.TMImageURL;
                    BookingLineImage.Aspect = Aspect.AspectFill;
                    StackContainerBookingLine.Children.Add(BookingLineImage);

                    StackLayout TextContainer = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.StartAndExpand };

                    StackLayout DescriptionEndtimeContainer = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.Start };

                    //Service Selected
                    Label TextDescription = new Label { TextColor = BlackColor, FontAttributes = FontAttributes.Bold, FontSize = 12, VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.StartAndExpand, Text = BookLineObject.Description };

                    StackLayout StackReBookLine = new StackLayout
                    {
                        BackgroundColor = Color.Transparent,
                        HorizontalOptions = LayoutOptions.EndAndExpand,
                        Orientation = StackOrientation.Horizontal,
                        VerticalOptions = LayoutOptions.Center
                    };

                    // Line-level icons are FFImageLoading cached images with a solid tint in the
                    // app text colour, unlike the header icons, which are tinted white.
                    var icon_reschedule_red = new FFImageLoading.Forms.CachedImage
                    {
                        Source = "icon_reschedule_red",
                        HeightRequest = 24,
                        WidthRequest = 24,
                        VerticalOptions = LayoutOptions.Center,
                        Transformations = new List<ITransformation>() { new TintTransformation { EnableSolidColor = true, HexColor = App.AppSettings.TextColor } }
                    };

                    var icon_cancel_pink = new FFImageLoading.Forms.CachedImage
                    {
                        Source = "icon_cancel_pink",
                        HeightRequest = 24,
                        WidthRequest = 24,
                        VerticalOptions = LayoutOptions.Center,
                        Transformations = new List<ITransformation>() { new TintTransformation { EnableSolidColor = true, HexColor = App.AppSettings.TextColor } }
                    };

                    // Line-level rebook and cancel icons appear only when the booking has two or
                    // more lines; a one-line booking is handled only through the header icons.
                    StackReBookLine.IsVisible = MyBookingInfoObject.BookingLines.Count > 1;
                    StackReBookLine.Children.Add(icon_reschedule_red);
                    StackReBookLine.Children.Add(icon_cancel_pink);

                    DescriptionEndtimeContainer.Children.Add(TextDescription);
                    DescriptionEndtimeContainer.Children.Add(StackReBookLine);

                    //StartTime - EndTime
                    Label TextPriceDuration = new Label { Text = BookLineObject.StartTime + " - " + BookLineObject.EndTime, TextColor = BlackColor, FontAttributes = FontAttributes.Bold, FontSize = 10, VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.StartAndExpand };

                    TextContainer.Children.Add(DescriptionEndtimeContainer);
                    TextContainer.Children.Add(TextPriceDuration);


                    //Team Member
                    if (!string.IsNullOrEmpty(BookLineObject.TeamMember))
                    {
                        // The team-member label is added only when TeamMember is non-empty, so row
                        // heights vary.
                        Label TextTeamMember = new Label { Text = BookLineObject.TeamMember, TextColor = BlackColor, FontAttributes = FontAttributes.Bold, FontSize = 10, VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.StartAndExpand };
                        TextContainer.Children.Add(TextTeamMember);
                    }

                    StackContainerBookingLine.Children.Add(TextContainer);
                    FrameContainerBookingLine.Content = StackContainerBookingLine;

                    StackContainerList.Children.Add(FrameContainerBookingLine);

                    StackReBookLine.IsVisible = MyBookingInfoObject.BookingLines.Count > 1;

                    //Booking Lines Email Cancel Rebook

                    //FrameYesNoContainerBookingLine
                    Frame FrameYesNoContainerBookingLine = new Frame { HasShadow = false, CornerRadius = 6, HorizontalOptions = LayoutOptions.FillAndExpand, BackgroundColor = BackgroundPink, Margin = new Thickness(-1, -3, -1, 0), VerticalOptions = LayoutOptions.FillAndExpand, Padding = 5 };
                    // Each line has its own panel, hidden until one of its icons is tapped; the
                    // negative margins pull it 3 units up under the row and 1 unit past each side.
                    FrameYesNoContainerBookingLine.IsVisible = false;

                    //StackFrameYesNoButtons
                    StackLayout StackFrameYesNoButtonsBookingLine = new StackLayout { VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand, Orientation = StackOrientation.Vertical };

                    //ConfirmMessage
                    Label ConfirmMessageBookingLine = new Label { TextColor = WhiteColor, FontAttributes = FontAttributes.Bold, FontSize = 10, VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.StartAndExpand, Text = RENSANORConstants.kMsgEmailSend };

                    // Starts with the email text, which the tap handlers replace before the panel
                    // is first shown.
                    StackFrameYesNoButtonsBookingLine.Children.Add(ConfirmMessageBookingLine);

                    //StackFrameYesNoButtonsBookingLine
                    StackLayout StackFrameYesNoButtondsBookingLine = new StackLayout { VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.Start, Orientation = StackOrientation.Horizontal };

                    //Yes Button
                    Button YesButtonBookingLine = new Button { Text = "Yes", BackgroundColor = LineColor, TextColor = WhiteColor, HeightRequest = 35, WidthRequest = 60, FontSize = 10, HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand };

                    //No Button
                    Button NoButtonBookingLine = new Button { Text = "No", BackgroundColor = ButtonNoColor, TextColor = WhiteColor, FontSize = 10, HeightRequest = 35, WidthRequest = 60, HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand };

                    StackFrameYesNoButtondsBookingLine.Children.Add(YesButtonBookingLine);
                    StackFrameYesNoButtondsBookingLine.Children.Add(NoButtonBookingLine);
                    StackFrameYesNoButtonsBookingLine.Children.Add(StackFrameYesNoButtondsBookingLine);

                    FrameYesNoContainerBookingLine.Content = StackFrameYesNoButtonsBookingLine;

                    // Is added right after its line, so the panel opens directly beneath the line
                    // it belongs to.
                    StackContainerList.Children.Add(FrameYesNoContainerBookingLine);

                    //Event to Show Population
                    TapGestureRecognizer TapReBook = new TapGestureRecognizer();
                    // The task string is stored on the line object, not on the booking, so line
                    // panels and the booking panel each keep their own pending action.
                    TapReBook.Tapped += (s, e) =>
                    {
                        BookLineObject.TaskToBePerform = "ReBookLine";
                        FrameYesNoContainerBookingLine.IsVisible = true;
                        ConfirmMessageBookingLine.Text = RENSANORConstants.kMsgRepeatService;
                    };
                    // Tapping the red rebook icon only opens the confirmation; nothing is sent
                    // until Yes.
                    icon_reschedule_red.GestureRecognizers.Add(TapReBook);

                    //Event to Show Population
                    TapGestureRecognizer TapCancel = new TapGestureRecognizer();
                    TapCancel.Tapped += (s, e) =>
                    {
                        BookLineObject.TaskToBePerform = "CancelBookLine";
                        FrameYesNoContainerBookingLine.IsVisible = true;
                        ConfirmMessageBookingLine.Text = RENSANORConstants.kMsgCancelService;
                    };
                    icon_cancel_pink.GestureRecognizers.Add(TapCancel);

                    // No only hides the panel; the stored task string stays until the next tap
                    // overwrites it.
                    NoButtonBookingLine.Clicked += (sender, ea) =>
                    {
                        FrameYesNoContainerBookingLine.IsVisible = false;
                    };

                    // Yes can be reached only after a tap has shown the panel, and every tap sets
                    // TaskToBePerform first. A matching task starts its async handler without
                    // waiting and hides the panel straight away; a string that matches no branch
                    // leaves the panel visible.
                    YesButtonBookingLine.Clicked += (sender, ea) =>
                    {
                        FrameYesNoContainerBookingLine.IsVisible = true;
                        if (BookLineObject.TaskToBePerform.Equals("ReBookLine"))
                        {
                            // BookingDateToCompare, in dd-MMMM-yyyy form, is the date
                            // InitializeGlobalbasket opens the calendar at.
                            OnMyBookingReBookBookingLineClicked(MyBookingInfoObject.BookingID, BookLineObject.BookingLineId, MyBookingInfoObject.BookingDateToCompare);
                            FrameYesNoContainerBookingLine.IsVisible = false;
                        }
                        else if (BookLineObject.TaskToBePerform.Equals("CancelBookLine"))
                        {
                            OnMyBookingCancelBookingLineClicked(MyBookingInfoObject.BookingID, BookLineObject.BookingLineId);
                            FrameYesNoContainerBookingLine.IsVisible = false;
                        }
                        else if (BookLineObject.TaskToBePerform.Equals("ReseduleBookLine"))
                        {
                            OnMyBookingRescheduleBookingLineClicked(MyBookingInfoObject.BookingID, BookLineObject.BookingLineId, MyBookingInfoObject.BookingDateToCompare);
                            FrameYesNoContainerBookingLine.IsVisible = false;
                        }
                    };
                }

                //Booking Lines Email Cancel Rebook

                //FrameYesNoContainer
                Frame FrameYesNoContainer = new Frame { HasShadow = false, CornerRadius = 6, HorizontalOptions = LayoutOptions.FillAndExpand, BackgroundColor = BackgroundPink, Margin = new Thickness(-1, -3, -1, 0), VerticalOptions = LayoutOptions.FillAndExpand, Padding = 5 };
                // Booking-level panel, shared by this card's mail, cancel and rebook icons; only
                // its message and the stored task change between them.
                FrameYesNoContainer.IsVisible = false;

                //StackFrameYesNoButtons
                StackLayout StackFrameYesNoButtons = new StackLayout { VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand, Orientation = StackOrientation.Vertical };

                //ConfirmMessage
                Label ConfirmMessage = new Label { TextColor = WhiteColor, FontAttributes = FontAttributes.Bold, FontSize = 10, VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.StartAndExpand, Text = RENSANORConstants.kMsgEmailSend };

                StackFrameYesNoButtons.Children.Add(ConfirmMessage);

                //StackFrameYesNoButtonsEmailCancelReBook
                StackLayout StackFrameYesNoButtonds = new StackLayout { VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.Start, Orientation = StackOrientation.Horizontal };

                //Yes Button
                Button YesButton = new Button { Text = "Yes", BackgroundColor = LineColor, TextColor = WhiteColor, HeightRequest = 35, WidthRequest = 60, FontSize = 10, HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand };

                //No Button
                Button NoButton = new Button { Text = "No", BackgroundColor = ButtonNoColor, TextColor = WhiteColor, FontSize = 10, HeightRequest = 35, WidthRequest = 60, HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand };

                StackFrameYesNoButtonds.Children.Add(YesButton);
                StackFrameYesNoButtonds.Children.Add(NoButton);
                StackFrameYesNoButtons.Children.Add(StackFrameYesNoButtonds);

                FrameYesNoContainer.Content = StackFrameYesNoButtons;

                // Is added after all lines, so it opens at the bottom of the card.
                StackContainerList.Children.Add(FrameYesNoContainer);

                //Event to Show Email
                TapGestureRecognizer TapEmail = new TapGestureRecognizer();
                // Task strings set by these taps have to match the ones the Yes handler below
                // tests for.
                TapEmail.Tapped += (s, e) =>
                {
                    MyBookingInfoObject.TaskToBePerform = "Email";
                    FrameYesNoContainer.IsVisible = true;
                    ConfirmMessage.Text = RENSANORConstants.kMsgEmailSend;
                };

                icon_mail.GestureRecognizers.Add(TapEmail);

                //Event to Show Cancel
                TapGestureRecognizer TapCancelBooking = new TapGestureRecognizer();
                TapCancelBooking.Tapped += (s, e) =>
                {
                    MyBookingInfoObject.TaskToBePerform = "Cancel";
                    FrameYesNoContainer.IsVisible = true;
                    ConfirmMessage.Text = RENSANORConstants.kMsgCancel;
                };

                icon_cancel.GestureRecognizers.Add(TapCancelBooking);

                //Event to Show ReBOOk
                TapGestureRecognizer TapReBookBooking = new TapGestureRecognizer();
                TapReBookBooking.Tapped += (s, e) =>
                {
                    MyBookingInfoObject.TaskToBePerform = "ReBook";
                    FrameYesNoContainer.IsVisible = true;
                    ConfirmMessage.Text = RENSANORConstants.kMsgRepeat;
                };

                icon_reschedule.GestureRecognizers.Add(TapReBookBooking);

                NoButton.Clicked += (sender, ea) =>
                {
                    FrameYesNoContainer.IsVisible = false;
                };

                // Same dispatch as for lines, but on the booking's TaskToBePerform; email and
                // cancel need only BookingID, while rebook also passes the compare date.
                YesButton.Clicked += (sender, ea) =>
                {
                    FrameYesNoContainer.IsVisible = true;
                    if (MyBookingInfoObject.TaskToBePerform.Equals("Email"))
                    {
                        OnMyBookingSendEmailClicked(MyBookingInfoObject.BookingID);
                        FrameYesNoContainer.IsVisible = false;
                    }
                    else if (MyBookingInfoObject.TaskToBePerform.Equals("Cancel"))
                    {
                        OnMyBookingCancelClicked(MyBookingInfoObject.BookingID);
                        FrameYesNoContainer.IsVisible = false;
                    }
                    else if (MyBookingInfoObject.TaskToBePerform.Equals("ReBook"))
                    {
                        OnMyBookingReBookClicked(MyBookingInfoObject.BookingID, MyBookingInfoObject.BookingDateToCompare);
                        FrameYesNoContainer.IsVisible = false;
                    }
                    else if (MyBookingInfoObject.TaskToBePerform.Equals("ReSchedule"))
                    {
                        OnMyBookingReScheduleClicked(MyBookingInfoObject.BookingID, MyBookingInfoObject.BookingDateToCompare);
                        FrameYesNoContainer.IsVisible = false;
                    }
                };

                // Each card is attached only after all its children are in place, so MainStack
                // receives the cards in list order.
                FrameStackMyBookingList.Content = StackContainerList;
                MainStack.Children.Add(FrameStackMyBookingList);

            }
        }

        /// <summary>
        /// Builds the past section the same way as the future one, with fewer actions. The header
        /// offers mail and rebook only, and each line of a multi-line booking offers only a
        /// grey-tinted rebook icon. BlackColor is looked up here because the caller does not pass
        /// it.
        /// </summary>
        private void SetPastBookingList(Color BackgroundPink, Color LineColor, Color ButtonNoColor, StackLayout MainStack, Color WhiteColor)
        {
            //SetPastBookingList
            Color BlackColor = (Color)Application.Current.Resources["BlackColor"];
            Label textPastBookings = new Label { Text = viewModel.MyBooking.PastBookings, FontSize = 15, HorizontalOptions = LayoutOptions.Center, Margin = new Thickness(0, 10, 0, 0), FontAttributes = FontAttributes.Bold, TextColor = Xamarin.Forms.Color.FromHex(App.AppSettings.TextColor) };

            // The heading is added in every case but is hidden while the past list is empty.
            textPastBookings.IsVisible = viewModel.MyBooking.MyBoookingInfoPast.Count > 0;

            MainStack.Children.Add(textPastBookings);

            for (int i = 0; i < viewModel.MyBooking.MyBoookingInfoPast.Count; i++)
            {
                var MyBookingInfoObjectPast = viewModel.MyBooking.MyBoookingInfoPast.ElementAt(i);

                Frame FrameStackMyBookingList = new Frame { HasShadow = false, CornerRadius = 6, HorizontalOptions = LayoutOptions.FillAndExpand, BackgroundColor = WhiteColor, Margin = new Thickness(15, 5), Padding = 0, IsClippedToBounds = true };

                StackLayout StackContainerList = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, Spacing = 0 };

                //HeaderBookingListContainerStack
                StackLayout HeaderBookingListContainerStack = new StackLayout
                {
                    BackgroundColor = BackgroundPink,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    VerticalOptions = LayoutOptions.Start,
                    Padding = new Thickness(10, 5)
                };

                // Unlike the future header, this label wraps at word boundaries, and its header
                // row is aligned to the top.
                Label BookingListInfo = new Label { Text = MyBookingInfoObjectPast.Salon + " - " + MyBookingInfoObjectPast.BookingDate, LineBreakMode = LineBreakMode.WordWrap, TextColor = WhiteColor, FontSize = 12, VerticalOptions = LayoutOptions.Center };

                StackLayout EmailCancelReBookstack = new StackLayout
                {
                    BackgroundColor = Color.Transparent,
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    VerticalOptions = LayoutOptions.Center,
                    Padding = new Thickness(0, 0)
                };

                //Email
                RENSANORTintedImage icon_mail = new RENSANORTintedImage
                {
                    Source = "icon_mail",
                    HeightRequest = 24,
                    WidthRequest = 24,
                    VerticalOptions = LayoutOptions.Center,
                    TintColor = (Color)Application.Current.Resources["WhiteColor"],
                };

                //Rebook
                RENSANORTintedImage icon_reschedule = new RENSANORTintedImage
                {
                    Source = "icon_reschedule",
                    HeightRequest = 24,
                    WidthRequest = 24,
                    VerticalOptions = LayoutOptions.Center,
                    TintColor = (Color)Application.Current.Resources["WhiteColor"],
                };

                EmailCancelReBookstack.Children.Add(icon_mail);
                EmailCancelReBookstack.Children.Add(icon_reschedule);

                HeaderBookingListContainerStack.Children.Add(BookingListInfo);
                HeaderBookingListContainerStack.Children.Add(EmailCancelReBookstack);

                StackContainerList.Children.Add(HeaderBookingListContainerStack);

                for (int j = 0; j < MyBookingInfoObjectPast.BookingLines.Count; j++)
                {
                    var BookLineObjectPast = MyBookingInfoObjectPast.BookingLines.ElementAt(j);

                    Frame FrameContainerBookingLine = new Frame { HasShadow = false, CornerRadius = 6, HorizontalOptions = LayoutOptions.FillAndExpand, BackgroundColor = WhiteColor, VerticalOptions = LayoutOptions.FillAndExpand, Padding = 10 };

                    StackLayout StackContainerBookingLine = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand };

                    Image BookingLineImage = new Image { HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.Center, HeightRequest = 60, WidthRequest = 60};
                    // Uses the same no_img_square fallback for a missing line image as the future
                    // list.
                    BookingLineImage.Source = string.IsNullOrEmpty(BookLineObjectPast.TMImageURL) ? "no_img_square" : BookLineObjectPast.TMImageURL;
                    BookingLineImage.Aspect = Aspect.AspectFill;
                    StackContainerBookingLine.Children.Add(BookingLineImage);



                    StackLayout TextContainer = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, Margin = new Thickness(0, 5), VerticalOptions = LayoutOptions.StartAndExpand };

                    StackLayout DescriptionEndtimeContainer = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.Start };

                    //Service Selected for Past Bookings
                    Label TextDescription = new Label { TextColor = BlackColor, FontAttributes = FontAttributes.Bold, FontSize = 12, VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.StartAndExpand, Text = BookLineObjectPast.Description };

                    StackLayout StackReBookLine = new StackLayout
                    {
                        BackgroundColor = Color.Transparent,
                        HorizontalOptions = LayoutOptions.EndAndExpand,
                        Orientation = StackOrientation.Horizontal,
                        VerticalOptions = LayoutOptions.Center
                    };

                    //Rebook
                    RENSANORTintedImage icon_reschedule_red = new RENSANORTintedImage
                    {
                        Source = "icon_reschedule_red",
                        HeightRequest = 24,
                        WidthRequest = 24,
                        VerticalOptions = LayoutOptions.Center,
                        TintColor = (Color)Application.Current.Resources["GrayColor"],
                    };

                    // Per-line rebook is offered only when the booking has more than one line.
                    StackReBookLine.IsVisible = MyBookingInfoObjectPast.BookingLines.Count > 1;
                    StackReBookLine.Children.Add(icon_reschedule_red);


                    DescriptionEndtimeContainer.Children.Add(TextDescription);
                    DescriptionEndtimeContainer.Children.Add(StackReBookLine);

                    //StartTime - EndTime
                    Label TextPriceDuration = new Label { TextColor = BlackColor, FontAttributes = FontAttributes.Bold, FontSize = 10, VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.StartAndExpand, Text = BookLineObjectPast.StartTime + " - " + BookLineObjectPast.EndTime };

                    TextContainer.Children.Add(DescriptionEndtimeContainer);
                    TextContainer.Children.Add(TextPriceDuration);


                    //Team Member
                    if (!string.IsNullOrEmpty(BookLineObjectPast.TeamMember))
                    {
                        Label TextTeamMember = new Label { Text = BookLineObjectPast.TeamMember, TextColor = BlackColor, FontAttributes = FontAttributes.Bold, FontSize = 10, VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.StartAndExpand };
                        TextContainer.Children.Add(TextTeamMember);
                    }

                    StackContainerBookingLine.Children.Add(TextContainer);
                    FrameContainerBookingLine.Content = StackContainerBookingLine;

                    StackContainerList.Children.Add(FrameContainerBookingLine);

                    StackReBookLine.IsVisible = MyBookingInfoObjectPast.BookingLines.Count > 1;

                    //Booking Lines Email Rebook

                    //FrameYesNoContainerBookingLine
                    Frame FrameYesNoContainerBookingLine = new Frame { HasShadow = false, CornerRadius = 6, HorizontalOptions = LayoutOptions.FillAndExpand, BackgroundColor = BackgroundPink, Margin = new Thickness(-1, -3, -1, 0), VerticalOptions = LayoutOptions.FillAndExpand, Padding = 5 };
                    FrameYesNoContainerBookingLine.IsVisible = false;

                    //StackFrameYesNoButtons
                    StackLayout StackFrameYesNoButtonsBookingLine = new StackLayout { VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand, Orientation = StackOrientation.Vertical };

                    //ConfirmMessage
                    Label ConfirmMessageBookingLine = new Label { TextColor = WhiteColor, FontAttributes = FontAttributes.Bold, FontSize = 10, VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.StartAndExpand, Text = RENSANORConstants.kMsgEmailSend };

                    StackFrameYesNoButtonsBookingLine.Children.Add(ConfirmMessageBookingLine);

                    //StackFrameYesNoButtonsBookingLine
                    StackLayout StackFrameYesNoButtondsBookingLine = new StackLayout { VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.Start, Orientation = StackOrientation.Horizontal };

                    //Yes Button
                    Button YesButtonBookingLine = new Button { Text = "Yes", TextColor = WhiteColor, BackgroundColor = LineColor, FontSize = 10, HeightRequest = 35, WidthRequest = 60, HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand };

                    //No Button
                    Button NoButtonBookingLine = new Button { Text = "No", TextColor = WhiteColor, BackgroundColor = ButtonNoColor, FontSize = 10, HeightRequest = 35, WidthRequest = 60, HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand };

                    StackFrameYesNoButtondsBookingLine.Children.Add(YesButtonBookingLine);
                    StackFrameYesNoButtondsBookingLine.Children.Add(NoButtonBookingLine);
                    StackFrameYesNoButtonsBookingLine.Children.Add(StackFrameYesNoButtondsBookingLine);

                    FrameYesNoContainerBookingLine.Content = StackFrameYesNoButtonsBookingLine;

                    // The line panel follows its line, as in the future list.
                    StackContainerList.Children.Add(FrameYesNoContainerBookingLine);

                    //Event to Show Population
                    TapGestureRecognizer TapReBook = new TapGestureRecognizer();
                    // ReBookLine is the only line-level task in the past list, stored on the line
                    // object.
                    TapReBook.Tapped += (s, e) =>
                    {
                        BookLineObjectPast.TaskToBePerform = "ReBookLine";
                        FrameYesNoContainerBookingLine.IsVisible = true;
                        ConfirmMessageBookingLine.Text = RENSANORConstants.kMsgRepeatService;
                    };
                    icon_reschedule_red.GestureRecognizers.Add(TapReBook);

                    NoButtonBookingLine.Clicked += (sender, ea) =>
                    {
                        FrameYesNoContainerBookingLine.IsVisible = false;
                    };

                    // Acts only on ReBookLine; the panel hides once that handler has been started.
                    YesButtonBookingLine.Clicked += (sender, ea) =>
                    {
                        FrameYesNoContainerBookingLine.IsVisible = true;
                        if (BookLineObjectPast.TaskToBePerform.Equals("ReBookLine"))
                        {
                            OnMyBookingReBookBookingLineClicked(MyBookingInfoObjectPast.BookingID, BookLineObjectPast.BookingLineId, MyBookingInfoObjectPast.BookingDateToCompare);
                            FrameYesNoContainerBookingLine.IsVisible = false;
                        }
                    };
                }

                //Booking Lines Email Cancel Rebook

                //FrameYesNoContainer
                Frame FrameYesNoContainer = new Frame { HasShadow = false, CornerRadius = 6, HorizontalOptions = LayoutOptions.FillAndExpand, BackgroundColor = BackgroundPink, Margin = new Thickness(-1, -3, -1, 0), VerticalOptions = LayoutOptions.FillAndExpand, Padding = 5 };
                // Booking-level panel for the past card, opened by the mail and rebook icons.
                FrameYesNoContainer.IsVisible = false;

                //StackFrameYesNoButtons
                StackLayout StackFrameYesNoButtons = new StackLayout { VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand, Orientation = StackOrientation.Vertical };

                //ConfirmMessage
                Label ConfirmMessage = new Label { TextColor = WhiteColor, FontAttributes = FontAttributes.Bold, FontSize = 10, VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.StartAndExpand, Text = RENSANORConstants.kMsgEmailSend };

                StackFrameYesNoButtons.Children.Add(ConfirmMessage);

                //StackFrameYesNoButtonsEmailCancelReBook
                StackLayout StackFrameYesNoButtonds = new StackLayout { VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.Start, Orientation = StackOrientation.Horizontal };

                //Yes Button
                Button YesButton = new Button { Text = "Yes", BackgroundColor = LineColor, TextColor = WhiteColor, HeightRequest = 35, WidthRequest = 60, FontSize = 10, HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand };

                //No Button
                Button NoButton = new Button { Text = "No", BackgroundColor = ButtonNoColor, TextColor = WhiteColor, FontSize = 10, HeightRequest = 35, WidthRequest = 60, HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand };

                StackFrameYesNoButtonds.Children.Add(YesButton);
                StackFrameYesNoButtonds.Children.Add(NoButton);
                StackFrameYesNoButtons.Children.Add(StackFrameYesNoButtonds);

                FrameYesNoContainer.Content = StackFrameYesNoButtons;

                StackContainerList.Children.Add(FrameYesNoContainer);

                //Event to Show Email
                TapGestureRecognizer TapEmail = new TapGestureRecognizer();
                // Switches the shared panel to the email confirmation.
                TapEmail.Tapped += (s, e) =>
                {
                    MyBookingInfoObjectPast.TaskToBePerform = "Email";
                    FrameYesNoContainer.IsVisible = true;
                    ConfirmMessage.Text = RENSANORConstants.kMsgEmailSend;
                };

                icon_mail.GestureRecognizers.Add(TapEmail);

                //Event to Show ReBOOk
                TapGestureRecognizer TapReBookBooking = new TapGestureRecognizer();
                // Switches the shared panel to the repeat confirmation; Yes then seeds a new
                // basket from this past booking.
                TapReBookBooking.Tapped += (s, e) =>
                {
                    MyBookingInfoObjectPast.TaskToBePerform = "ReBook";
                    FrameYesNoContainer.IsVisible = true;
                    ConfirmMessage.Text = RENSANORConstants.kMsgRepeat;
                };

                icon_reschedule.GestureRecognizers.Add(TapReBookBooking);

                //Event to Cancel
                NoButton.Clicked += (sender, ea) =>
                {
                    FrameYesNoContainer.IsVisible = false;
                };

                // Dispatches on the booking's task string set by the mail or rebook tap, then
                // hides the panel.
                YesButton.Clicked += (sender, ea) =>
                {
                    FrameYesNoContainer.IsVisible = true;
                    if (MyBookingInfoObjectPast.TaskToBePerform.Equals("Email"))
                    {
                        OnMyBookingSendEmailClicked(MyBookingInfoObjectPast.BookingID);
                        FrameYesNoContainer.IsVisible = false;
                    }
                    else if (MyBookingInfoObjectPast.TaskToBePerform.Equals("Cancel"))
                    {
                        OnMyBookingCancelClicked(MyBookingInfoObjectPast.BookingID);
                        FrameYesNoContainer.IsVisible = false;
                    }
                    else if (MyBookingInfoObjectPast.TaskToBePerform.Equals("ReBook"))
                    {
                        OnMyBookingReBookClicked(MyBookingInfoObjectPast.BookingID, MyBookingInfoObjectPast.BookingDateToCompare);
                        FrameYesNoContainer.IsVisible = false;
                    }
                };

                FrameStackMyBookingList.Content = StackContainerList;
                MainStack.Children.Add(FrameStackMyBookingList);

            }
        }

        /// <summary>
        /// Asks the view model to email the booking identified by BookingID and reports the
        /// server's message as success or error; the list is not reloaded.
        /// </summary>
        async void OnMyBookingSendEmailClicked(string BookingID)
        {
            RENSANORDialogs.ShowLoading();
            RENSANORMyBookingSendEmailResponse response = await viewModel.SendMyBookingEmailAsync(BookingID);
            RENSANORDialogs.HideLoading();
            if (response.NoInternet)
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
            }
            else if (response.IsSuccess)
            {
                RENSANORDialogs.ShowSuccessAlert(response.Message);
            }
            else
            {
                RENSANORDialogs.ShowErrorAlert(response.Message);
            }
        }

        /// <summary>
        /// Cancels the whole booking; on success it shows the server message and then reloads the
        /// list from the server.
        /// </summary>
        async void OnMyBookingCancelClicked(string BookingID)
        {
            RENSANORDialogs.ShowLoading();
            RENSANORMyBookingCancelResponse response = await viewModel.CancelMyBookingAsync(BookingID);
            RENSANORDialogs.HideLoading();
            if (response.NoInternet)
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
            }
            else if (response.IsSuccess)
            {
                RENSANORDialogs.ShowSuccessAlert(response.Message);
                GetMyBookingListAsync();
            }
            else
            {
                RENSANORDialogs.ShowErrorAlert(response.Message);
            }
        }

        /// <summary>
        /// Rescheduling is a rebook followed by a cancel. The rebook call fetches the booking's
        /// services first, and only when it succeeds is the original cancelled, with those services
        /// passed along. If the fetch fails or there is no connection, nothing is cancelled.
        /// </summary>
        async void OnMyBookingReScheduleClicked(string BookingID, string date)
        {
            RENSANORDialogs.ShowLoading();
            RENSANORMyBookingReBookResponse response = await viewModel.RebookMyBookingAsync(BookingID);
            RENSANORDialogs.HideLoading();
            if (response.NoInternet)
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
            }
            else if (response.IsSuccess)
            {
                //Cancel Booking
                OnMyBookingReScheduleBookingCancelClicked(BookingID, date, response);
            }
            else
            {
                RENSANORDialogs.ShowErrorAlert(response.Message);
            }
        }

        /// <summary>
        /// Second step of rescheduling a booking. After a successful cancel it starts a list reload
        /// without waiting, then builds the basket from the services fetched in the first step and
        /// pushes the calendar. If the cancel fails, the fetched services are discarded and no
        /// basket is built.
        /// </summary>
        async void OnMyBookingReScheduleBookingCancelClicked(string BookingID, string date, RENSANORMyBookingReBookResponse RebookMyBooking)
        {
            RENSANORDialogs.ShowLoading();
            RENSANORMyBookingCancelResponse response = await viewModel.CancelMyBookingAsync(BookingID);
            RENSANORDialogs.HideLoading();
            if (response.NoInternet)
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
            }
            else if (response.IsSuccess)
            {
                GetMyBookingListAsync();

                // Services come from the first step's rebook response, not from the cancel
                // response.
                List<RENSANORServiceListBookingLine> Services = RebookMyBooking.Data.Services;
                InitializeGlobalbasket(date, Services);
            }
            else
            {
                RENSANORDialogs.ShowErrorAlert(response.Message);
            }
        }

        /// <summary>
        /// Line-level counterpart of the step above: it cancels only BookingLineId, then reloads
        /// the list and seeds the basket from the line rebook response.
        /// </summary>
        async void OnMyBookingReScheduleBookingLineCancelClicked(string BookingID, string BookingLineId, string date, RENSANORMyBookingRebookBookingLineResponse RebookMyBookingLine)
        {
            RENSANORDialogs.ShowLoading();
            RENSANORMyBookingCancelBookingLine response = await viewModel.CancelMyBookingLineAsync(BookingID, BookingLineId);
            RENSANORDialogs.HideLoading();
            if (response.NoInternet)
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
            }
            else if (response.IsSuccess)
            {
                GetMyBookingListAsync();

                List<RENSANORServiceListBookingLine> Services = RebookMyBookingLine.Data.Services;
                InitializeGlobalbasket(date, Services);
            }
            else
            {
                RENSANORDialogs.ShowErrorAlert(response.Message);
            }
        }

        /// <summary>
        /// Replaces App.GlobalBasket with a new basket for the first service's salon and pushes the
        /// calendar page. The salon is looked up by SalonID in the JSON salon list stored through
        /// IUserInfo. If no salon matches, the method returns without any message. Services must
        /// hold at least one item, because Services[0] is read unconditionally.
        /// </summary>
        private void InitializeGlobalbasket(string date, List<RENSANORServiceListBookingLine> Services)
        {
            List<RENSANORSalon> SalonList = Newtonsoft.Json.JsonConvert.DeserializeObject<List<RENSANORSalon>>(DependencyService.Get<IUserInfo>().GetSalonList());
            // The first service's Salonid alone picks the salon for the whole basket.
            RENSANORSalon SelectedSalon = SalonList.FirstOrDefault(s => s.SalonID == Services[0].Salonid);

            if (SelectedSalon != null)
            {
                // SelectedDate parses the dd-MMMM-yyyy string from BookingDateToCompare with the
                // invariant culture, the same pattern it was written with, so the parsed time is
                // midnight.
                App.GlobalBasket = new RENSANORGlobalBasket
                {
                    SelectedDate = DateTime.ParseExact(date, "dd-MMMM-yyyy", CultureInfo.InvariantCulture),
                    BasketItems = new List<RENSANORBasketItem>(),
                    AppointmentDays = new List<string>()
                };

                // Reads back the MM/dd/yyyy JSON list saved by SetupFutureAndPastBookingsList; an
                // empty stored value keeps the empty list set above.
                var CheckoutAppointmentDays = DependencyService.Get<IUserInfo>().GetAppointmnentDays();

                if (!string.IsNullOrEmpty(CheckoutAppointmentDays))
                {
                    App.GlobalBasket.AppointmentDays = JsonConvert.DeserializeObject<List<string>>(CheckoutAppointmentDays);
                }

                // A date before the current moment is moved to now, so rebooking a past booking
                // opens the calendar at today. Because the parsed date is at midnight, a booking
                // dated today is also moved to the current time, while a later booking keeps its
                // own day.
                if (App.GlobalBasket.SelectedDate < DateTime.Now)
                {
                    App.GlobalBasket.SelectedDate = DateTime.Now;
                }

                // Copies the salon's identity, contact details, closed and special days, and
                // messages into the basket for the booking pages that follow.
                App.GlobalBasket.SalonID = SelectedSalon.SalonID;
                App.GlobalBasket.SalonName = SelectedSalon.Name;
                App.GlobalBasket.AnonymousMode = SelectedSalon.AnonymousMode;
                App.GlobalBasket.PhoneNumber = SelectedSalon.PhoneNumber;
                App.GlobalBasket.ClosedDays = SelectedSalon.ClosedDays;
                App.GlobalBasket.SpecialDays = SelectedSalon.SpecialDays;
                App.GlobalBasket.SpecialDayMessage = SelectedSalon.SpecialDayMessage;
                App.GlobalBasket.BookingMessage = SelectedSalon.OnlineBookingsBookingScreenMessage;
                //Add basket items already selected
                foreach (RENSANORServiceListBookingLine services in Services)
                {
                    // Each returned service becomes a basket item with its team member and price
                    // as returned; a missing team member image falls back to no_img_square, and no
                    // upsell is attached.
                    RENSANORBasketItem BasketItem = new RENSANORBasketItem
                    {

                        ServiceID = services.Serviceid,
                        ServiceName = services.Service,
                        TeamMemberID = services.TeamMemberid,
                        TeamMemberName = services.TeamMember,
                        Price = services.Price,
                        TeamMemberImage = string.IsNullOrEmpty(services.TeamMemberimage) ? "no_img_square" : services.TeamMemberimage,
                        Upsell = null
                    };

                    App.GlobalBasket.BasketItems.Add(BasketItem);
                }
                // Not awaited; the meaning of the three flags is defined by
                // RENSANORRadCalendarPage.
                Navigation.PushAsync(new RENSANORRadCalendarPage(true, false, false));
            }
        }

        /// <summary>
        /// Rebooks without cancelling: fetches the booking's services and seeds a new basket at its
        /// date, leaving the original booking untouched.
        /// </summary>
        async void OnMyBookingReBookClicked(string BookingID, string date)
        {
            RENSANORDialogs.ShowLoading();
            RENSANORMyBookingReBookResponse response = await viewModel.RebookMyBookingAsync(BookingID);
            RENSANORDialogs.HideLoading();
            if (response.NoInternet)
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
            }
            else if (response.IsSuccess)
            {
                List<RENSANORServiceListBookingLine> Services = response.Data.Services;
                InitializeGlobalbasket(date, Services);
            }
            else
            {
                RENSANORDialogs.ShowErrorAlert(response.Message);
            }
        }

        /// <summary>
        /// Same as a booking rebook, but fetches the services for one line only, so the basket
        /// holds just that line's service.
        /// </summary>
        async void OnMyBookingReBookBookingLineClicked(string BookingID, string BookingLineId, string date)
        {
            RENSANORDialogs.ShowLoading();
            RENSANORMyBookingRebookBookingLineResponse response = await viewModel.RebookMyBookingLineAsync(BookingID, BookingLineId);
            RENSANORDialogs.HideLoading();
            if (response.NoInternet)
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
            }
            else if (response.IsSuccess)
            {
                List<RENSANORServiceListBookingLine> Services = response.Data.Services;
                InitializeGlobalbasket(date, Services);
            }
            else
            {
                RENSANORDialogs.ShowErrorAlert(response.Message);
            }
        }

        /// <summary>
        /// Cancels one line of a booking; on success it shows the server message and reloads the
        /// list so the card is rebuilt.
        /// </summary>
        async void OnMyBookingCancelBookingLineClicked(string BookingID, string BookingLineId)
        {
            RENSANORDialogs.ShowLoading();
            RENSANORMyBookingCancelBookingLine response = await viewModel.CancelMyBookingLineAsync(BookingID, BookingLineId);
            RENSANORDialogs.HideLoading();
            if (response.NoInternet)
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
            }
            else if (response.IsSuccess)
            {
                RENSANORDialogs.ShowSuccessAlert(response.Message);
                GetMyBookingListAsync();
            }
            else
            {
                RENSANORDialogs.ShowErrorAlert(response.Message);
            }
        }

        /// <summary>
        /// Reschedules a single line: it fetches that line's rebook services and, only if that
        /// succeeds, cancels the line through OnMyBookingReScheduleBookingLineCancelClicked.
        /// </summary>
        async void OnMyBookingRescheduleBookingLineClicked(string BookingID, string BookingLineId, string date)
        {
            RENSANORDialogs.ShowLoading();
            RENSANORMyBookingRebookBookingLineResponse response = await viewModel.RebookMyBookingLineAsync(BookingID, BookingLineId);
            RENSANORDialogs.HideLoading();
            if (response.NoInternet)
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
            }
            else if (response.IsSuccess)
            {
                OnMyBookingReScheduleBookingLineCancelClicked(BookingID, BookingLineId, date, response);
            }
            else
            {
                RENSANORDialogs.ShowErrorAlert(response.Message);
            }
        }

        /// <summary>
        /// Replaces the app's MainPage with a new navigation stack rooted at
        /// RENSANORSelectSalonPage, so this page and its history are discarded rather than kept
        /// underneath; the false argument is interpreted by that page.
        /// </summary>
        void HandleNewAppointment_Clicked(object sender, System.EventArgs e)
        {
            Application.Current.MainPage = new NavigationPage(new RENSANORSelectSalonPage(false));
        }
    }
}
