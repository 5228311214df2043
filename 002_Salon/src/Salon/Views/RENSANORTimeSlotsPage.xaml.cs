/*
 * Shows a three-day strip of date tabs and, below it, the bookable time slots for the selected
 * day, all built in code from a list of slot entries that grows as more days are fetched. The page
 * keeps three pieces of position state: viewModel.TimeSlots.SelectedDate, PreviousDate (the first
 * day of the strip) and SelectedTab (the index of the selected tab, 0 to 2). The tap and swipe
 * handlers keep these three in step. Each move calls FindAppointmentsAsync for a day near the new
 * selection without awaiting it. When that fetch returns, its entries are merged into
 * TimeSlotList, deduplicated by start and finish text and trimmed to a window around the selected
 * date, and then SetAppointmentsInList rebuilds the strip and the list. Pressing Book Now hands
 * the chosen booking, with all its options, to RENSANORFinalBookingPage.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using Salon.Controls;
using Salon.Models;
using Salon.Services;
using Salon.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace Salon.Views
{
    public partial class RENSANORTimeSlotsPage : ContentPage
    {
        #region Members

        /// <summary>
        /// View model used as the binding context. Its TimeSlots.SelectedDate is the selected day
        /// that every handler reads and moves, and it performs the slot fetches.
        /// </summary>
        private RENSANORTimeSlotsPageViewModel viewModel;
        private int imgCounter;

        #endregion

        #region Properties

        /// <summary>
        /// Every fetched slot entry for the days loaded so far. Each fetch appends to it and then
        /// replaces it with a deduplicated, trimmed copy, and the booking list is always rendered
        /// from it.
        /// </summary>
        public List<RENSANORTimeSlotsResponseDatum> TimeSlotList { get; set; }
        /// <summary>
        /// The three tab entries built by the last SetAppointmentsInList call, one per day of the
        /// strip.
        /// </summary>
        private List<RENSANORTimeSlotDate> ListDates { get; set; }
        /// <summary>
        /// Index, 0 to 2, of the selected tab within the strip. Together with PreviousDate it
        /// places SelectedDate at PreviousDate plus SelectedTab days, and the step handlers wrap it
        /// when it leaves that range.
        /// </summary>
        private int SelectedTab { get; set; }
        /// <summary>
        /// First day shown in the three-day strip; the strip shows this day and the two after it.
        /// </summary>
        private DateTime PreviousDate { get; set; }
        /// <summary>
        /// Exact format of each entry's Optiondate and OptionFinishdate, with a four-digit year.
        /// Booking option dates are parsed with a two-digit-year format instead.
        /// </summary>
        private string DateTimeFormat { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Applies colours and images from App.AppSettings, creates the view model and starts the
        /// first fetches. Any exception raised while doing so is shown as an error alert and does
        /// not propagate.
        /// </summary>
        public RENSANORTimeSlotsPage(List<RENSANORTimeSlotsResponseDatum> TimeSlotListData)
        {
            try
            {
                InitializeComponent();

                MainBG.BackgroundColor = Color.FromHex(App.AppSettings.BackgroundColour);
                MainBG.Source = RENSANORFunctions.BackgroundImageSource();

                Header.LogoURL = App.AppSettings.LogoImage;
                ButtonNextAvailableAppointment.BackgroundColor = Color.FromHex(App.AppSettings.ButtonColor);
                ButtonTimeSlotsNextAvailableAppointment.BackgroundColor = Color.FromHex(App.AppSettings.ButtonColor);
                ButtonCallSalon.BackgroundColor = Color.FromHex(App.AppSettings.ButtonColor);
                ButtonCallSalon2.BackgroundColor = Color.FromHex(App.AppSettings.ButtonColor);

                // The same instance is the binding context and the source of SelectedDate for all
                // the handlers below.
                BindingContext = viewModel = new RENSANORTimeSlotsPageViewModel();

                NavigationPage.SetHasNavigationBar(this, false);
                On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);

                DateTimeFormat = "dd/MM/yyyy HH:mm";
                // The caller's list object is held as is. The first merge therefore appends to it
                // before the grouping in FindAppointmentsAsync replaces it with a new list.
                TimeSlotList = TimeSlotListData;
                // Tab 0 together with PreviousDate equal to SelectedDate puts the selected day
                // first in the strip.
                SelectedTab = 0;
                PreviousDate = viewModel.TimeSlots.SelectedDate;

                // Earlier days are fetched only when the selected date is later than now. Both
                // fetches run unawaited and nothing is rendered here, so the strip and list first
                // appear when one of the fetches completes.
                if (DateTime.Now < viewModel.TimeSlots.SelectedDate)
                    FindAppointmentsAsync(viewModel.TimeSlots.SelectedDate.AddDays(-3));

                FindAppointmentsAsync(viewModel.TimeSlots.SelectedDate.AddDays(3));
            }
            catch (Exception ex)
            {
                RENSANORDialogs.ShowErrorAlert(ex.Message);
            }
        }

        #endregion

        #region Custom Events

        /// <summary>
        /// Runs as async void, so callers continue at once and several calls may finish in any
        /// order. Each completion rebuilds the page from whatever TimeSlotList and the selection
        /// hold at that moment.
        /// </summary>
        public async void FindAppointmentsAsync(DateTime CurrentSelectedDate)
        {
            RENSANORTimeSlotsResponse response = await viewModel.FindAppointmentsAsync(CurrentSelectedDate);
            // With no connection only an alert is shown, and the page is not rebuilt.
            if (response.NoInternet)
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
            }
            else
            {
                if (response.IsSuccess)
                {
                    // New entries go after the existing ones, so when keys clash the entry already
                    // held survives the grouping below.
                    TimeSlotList.AddRange(response.Data.Data);

                    // Entries are keyed by their start text joined to their finish text, and the
                    // first of each key is kept in first-seen order. Two entries that both run
                    // 10:00 to 11:00 on the same day collapse to one, even if their booking
                    // options differ.
                    TimeSlotList = TimeSlotList.GroupBy(x => x.Optiondate + x.OptionFinishdate).Select(x => x.First()).ToList();
                    // Drops entries outside a window around the selected day, so the list does not
                    // keep growing as the user moves through days.
                    RemoveDuplicateAppointments(viewModel.TimeSlots.SelectedDate);
                }
                else
                {
                    // A failed fetch still falls through to the rebuild, so the page redraws from
                    // the entries it already had.
                    RENSANORDialogs.ShowErrorAlert(response.Message);
                }

                SetAppointmentsInList();
            }
        }

        /// <summary>
        /// Rebuilds both parts of the page: the three date tabs starting at PreviousDate with tab
        /// SelectedTab marked, and the booking list for SelectedDate. Both containers are cleared
        /// first, so it can be called after every move.
        /// </summary>
        private void SetAppointmentsInList()
        {
            ListDates = new List<RENSANORTimeSlotDate>();
            StackDates.Children.Clear();

            for (var i = 0; i < 3; i++)
            {
                // With PreviousDate on the 10th and SelectedTab 1, the tabs are the 10th, 11th and
                // 12th, and the 11th is marked as selected.
                DateTime TempDatetimeValue = PreviousDate.AddDays(i);
                RENSANORTimeSlotDate temp = new RENSANORTimeSlotDate
                {
                    SelectedDate = TempDatetimeValue,
                    IsSelected = i == SelectedTab
                };
                ListDates.Add(temp);
                StackDates.Children.Add(SetDatesAsScrollviewChild(temp));
            }

            ListViewItem.Children.Clear();
            // The list is drawn for SelectedDate, not from the tab flags. Tabs and list therefore
            // agree only while SelectedDate equals PreviousDate plus SelectedTab days.
            ListViewItem.Children.Add(SetFinalBookingListChild(viewModel.TimeSlots.SelectedDate));
        }

        /// <summary>
        /// Builds the booking cards for one day and makes exactly one of four frames visible:
        /// special day, bookings, no availability on that day, or no appointments at all. The
        /// returned layout holds the cards and is empty in every branch except the bookings one.
        /// </summary>
        public StackLayout SetFinalBookingListChild(DateTime DateSelected)
        {
            Color _whiteColour = (Color)Application.Current.Resources["WhiteColor"];
            Color _themeColour = Color.FromHex(App.AppSettings.PrimaryAppColor);

            var DateBookings = new List<RENSANORDateBooking>();
            StackLayout _layout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Spacing = 0
            };

            // Only the first entry with a non-null option list is checked. When that entry has no
            // options, the whole loaded range is treated as having no appointments, even if later
            // entries have some.
            var selectedDataTimeSlot = TimeSlotList.FirstOrDefault(s => s.Bookingoptions != null);

            if (selectedDataTimeSlot != null && selectedDataTimeSlot.Bookingoptions.Count > 0)
            {
                foreach (var Appointement in TimeSlotList)
                {
                    // An unparsable date leaves DateTime.MinValue, whose day cannot match a
                    // selected day in any realistic year, so that entry is skipped.
                    DateTime.TryParseExact(Appointement.Optiondate, DateTimeFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var startdt);
                    DateTime.TryParseExact(Appointement.OptionFinishdate, DateTimeFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var enddate);
                    // Only the calendar day is compared, so the time of day on either side has no
                    // effect.
                    if (DateSelected.Day == startdt.Day && DateSelected.Month == startdt.Month && DateSelected.Year == startdt.Year && Appointement.Bookingoptions != null)
                    {
                        if (Appointement.Bookingoptions != null && Appointement.Bookingoptions.Count > 0)
                        {
                            // One RENSANORDateBooking per matching entry. Its header text is the
                            // salon name, then the day name and number, the DisplayWithSuffix
                            // value for that day, the short month name and the year.
                            RENSANORDateBooking Booking = new RENSANORDateBooking()
                            {
                                BookingStartDate = startdt,
                                BookingFormattedDate = App.GlobalBasket.SalonName + " - " + startdt.ToString("dddd dd") + RENSANORFunctions.DisplayWithSuffix(startdt.Day.ToString()) + " " + startdt.ToString("MMM yyyy"),
                                BookingStartToEndTime = startdt.ToString("HH:mm") + " - " + enddate.ToString("HH:mm"),
                                BookingOptions = new List<RENSANORDateBookingOption>()
                            };
                            // Each booking option becomes one row of the card, in the order the
                            // entry lists them.
                            foreach (var bookingoption in Appointement.Bookingoptions)
                            {
                                RENSANORDateBookingOption option = new RENSANORDateBookingOption()
                                {
                                    BookingOptionID = bookingoption.BookingOptionId,
                                    Availablities = 0,
                                    StartDate = bookingoption.StartDateString,
                                    EndDate = bookingoption.FinishDateString,
                                    Price = App.AppSettings.Currency + bookingoption.Price.ToString("F"),
                                    ServiceID = bookingoption.ServiceInfo.ServiceId,
                                    ServiceName = bookingoption.ServiceInfo.Description,
                                    ServiceImage = bookingoption.ServiceInfo.ServiceImage,
                                    TeamMemberID = bookingoption.TeamMemberInfo.TeamMemberId,
                                    TeamMemberName = bookingoption.TeamMemberInfo.Fullname,
                                    TeamMemberImage = "no_img_square",
                                    RoomId = bookingoption.SalonRoomId
                                };

                                // The member image defaults to the no_img_square resource. It is
                                // replaced only when the member has an image path, which is
                                // appended to the entry's ImageParentURL.
                                if (!string.IsNullOrEmpty(bookingoption.TeamMemberInfo.ImageURL))
                                    option.TeamMemberImage = Appointement.ImageParentURL + bookingoption.TeamMemberInfo.ImageURL;
                                // Anonymous mode replaces the member's image and name whatever the
                                // member data held.
                                if (App.GlobalBasket.AnonymousMode)
                                {
                                    option.TeamMemberImage = "icon_tm";
                                    option.TeamMemberName = "Next Available Team Member";
                                }
                                Booking.BookingOptions.Add(option);
                            }
                            DateBookings.Add(Booking);
                        }
                    }
                }

                // Special days are matched as two-digit day, month and year joined by slashes.
                // This check comes first, so a special day hides its bookings even when some
                // exist.
                if (App.GlobalBasket.SpecialDays.Contains(DateSelected.ToString("dd") + "/" + DateSelected.ToString("MM") + "/" + DateSelected.ToString("yy")))
                {
                    FrameSpecialDay.IsVisible = true;
                    FrameNoBookings.IsVisible = false;
                    FrameNoAppointments.IsVisible = false;
                    FrameBookings.IsVisible = false;
                    LabelNoBookings.Text = App.GlobalBasket.SpecialDayMessage;

                }
                else if (DateBookings.Count > 0)
                {
                    FrameBookings.IsVisible = true;
                    FrameNoBookings.IsVisible = false;
                    FrameNoAppointments.IsVisible = false;
                    FrameSpecialDay.IsVisible = false;

                    // Each booking becomes a coloured header frame holding its date and time span,
                    // followed by one white card per booking option.
                    for (int j = 0; j < DateBookings.Count; j++)
                    {
                        var Appointment = DateBookings[j];

                        Color appointmentHeader = Color.FromHex(App.AppSettings.PrimaryAppColor);

                        StackLayout DateHeaderBar = new StackLayout
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.Start,
                            BackgroundColor = Color.Transparent,
                            HeightRequest = 40,
                            Orientation = StackOrientation.Horizontal,
                            Padding = new Thickness(10, 0, 10, 0)
                        };

                        Label DateText = new Label
                        {
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            VerticalOptions = LayoutOptions.Center,
                            Text = Appointment.BookingFormattedDate,
                            TextColor = _whiteColour,
                            FontSize = 12
                        };

                        Label TimeText = new Label
                        {
                            HorizontalOptions = LayoutOptions.Start,
                            VerticalOptions = LayoutOptions.Center,
                            BackgroundColor = _whiteColour,
                            WidthRequest = 80,
                            HeightRequest = 20,
                            Text = Appointment.BookingStartToEndTime,
                            VerticalTextAlignment = TextAlignment.Center,
                            HorizontalTextAlignment = TextAlignment.Center,
                            TextColor = _themeColour,
                            FontSize = 9
                        };

                        Frame DateHeaderFrame = new Frame
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.StartAndExpand,
                            BackgroundColor = appointmentHeader,
                            Margin = new Thickness(15, 0),
                            Padding = new Thickness(5, 0, 5, 10),
                            CornerRadius = 10,
                            HasShadow = false,
                            IsClippedToBounds = true
                        };

                        StackLayout DateHeaderStackFrame = new StackLayout
                        {
                            Spacing = 0
                        };

                        DateHeaderBar.Children.Add(DateText);
                        DateHeaderBar.Children.Add(TimeText);
                        DateHeaderFrame.Content = DateHeaderBar;
                        _layout.Children.Add(DateHeaderFrame);

                        for (int k = 0; k < Appointment.BookingOptions.Count; k++)
                        {
                            // Option dates use a two-digit year, unlike the entry dates parsed
                            // with DateTimeFormat. A text that does not match leaves
                            // DateTime.MinValue, and its label then shows 00:00.
                            DateTime.TryParseExact(Appointment.BookingOptions[k].StartDate, "dd/MM/yy HH:mm", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var bstartdate);
                            DateTime.TryParseExact(Appointment.BookingOptions[k].EndDate, "dd/MM/yy HH:mm", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var benddate);
                            DateTime.TryParseExact(Appointment.BookingOptions[0].StartDate, "dd/MM/yy HH:mm", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var fstartdate);
                            DateTime.TryParseExact(Appointment.BookingOptions[Appointment.BookingOptions.Count - 1].EndDate, "dd/MM/yy HH:mm", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var fenddate);

                            // On each pass the header span is rewritten from the first option's
                            // start to the last option's end. For options running 10:00-10:30 and
                            // 10:30-11:15 it shows 10:00 - 11:15, replacing the entry-level span
                            // stored in the booking.
                            TimeText.Text = fstartdate.ToString("HH:mm") + " - " + fenddate.ToString("HH:mm");

                            StackLayout AppointmentLayout = new StackLayout
                            {
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                BackgroundColor = Color.Transparent,
                                Padding = 0
                            };

                            Grid AppointmentContainer = new Grid
                            {
                                Margin = new Thickness(0, 5),
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.StartAndExpand,
                                RowSpacing = 0
                            };
                            // Three columns: an auto-sized image, the labels taking the remaining
                            // width, and an auto-sized column shared by the price at the top and
                            // the Book Now button at the bottom.
                            AppointmentContainer.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) });
                            AppointmentContainer.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
                            AppointmentContainer.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) });

                            CachedImage ServiceImageView = new CachedImage
                            {
                                Source = "icon",
                                DownsampleToViewSize = true,
                                Aspect = Aspect.AspectFill,
                                WidthRequest = 60,
                                HeightRequest = 60,
                                Margin = new Thickness(10, 5, 5, 5)
                            };

                            imgCounter++;

                            StackLayout AppontimentLabelContainer = new StackLayout
                            {
                                BackgroundColor = Color.Transparent,
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.FillAndExpand,
                                Padding = new Thickness(2, 5)
                            };

                            Label ApppointmentTimeText = new Label
                            {
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.StartAndExpand,
                                Text = bstartdate.ToString("HH:mm") + " - " + benddate.ToString("HH:mm"),
                                TextColor = _themeColour,
                                FontSize = 10,
                            };
                            Label AppointmentServiceNameText = new Label
                            {
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.CenterAndExpand,
                                Text = Appointment.BookingOptions.ElementAt(k).ServiceName,
                                FontAttributes = FontAttributes.Bold,
                                TextColor = _themeColour,
                                FontSize = 10
                            };
                            Label AppointmentMemberText = new Label
                            {
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.EndAndExpand,
                                Text = Appointment.BookingOptions.ElementAt(k).TeamMemberName,
                                TextColor = _themeColour,
                                FontSize = 10
                            };

                            AppontimentLabelContainer.Children.Add(ApppointmentTimeText);
                            AppontimentLabelContainer.Children.Add(AppointmentServiceNameText);
                            AppontimentLabelContainer.Children.Add(AppointmentMemberText);

                            Frame AppointmentButton = new Frame
                            {
                                HasShadow = false,
                                CornerRadius = 20,
                                HeightRequest = 40,
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.End,
                                BackgroundColor = Color.FromHex(App.AppSettings.ButtonColor),
                                Margin = new Thickness(2),
                                Padding = 2
                            };
                            Button BookNow = new Button
                            {
                                BackgroundColor = Color.Transparent,
                                HorizontalOptions = LayoutOptions.CenterAndExpand,
                                Text = "Book Now",
                                FontSize = 12,
                                VerticalOptions = LayoutOptions.CenterAndExpand,
                                TextColor = _whiteColour
                            };
                            // The handler captures this booking, so the button passes the whole
                            // multi-option booking, not only the option on its row.
                            BookNow.Clicked += (object sender, EventArgs e) =>
                            {
                                Handle_BookNowEventHandler(Appointment);
                            };
                            AppointmentButton.Content = BookNow;
                            // Only the last option row of a booking shows the button, so a booking
                            // with several options is booked as one unit.
                            if (k == Appointment.BookingOptions.Count - 1)
                                AppointmentButton.IsVisible = true;
                            else
                                AppointmentButton.IsVisible = false;

                            Label AppointmentPriceText = new Label
                            {
                                HorizontalOptions = LayoutOptions.End,
                                VerticalOptions = LayoutOptions.Start,
                                Text = Appointment.BookingOptions.ElementAt(k).Price,
                                TextColor = _themeColour,
                                Margin = new Thickness(0, 5, 5, 0),
                                FontSize = 10,
                            };


                            AppointmentContainer.Children.Add(ServiceImageView);
                            AppointmentContainer.Children.Add(AppontimentLabelContainer);
                            AppointmentContainer.Children.Add(AppointmentButton);
                            AppointmentContainer.Children.Add(AppointmentPriceText);

                            Grid.SetRow(ServiceImageView, 0);
                            Grid.SetRow(AppontimentLabelContainer, 0);
                            Grid.SetRow(AppointmentButton, 0);
                            Grid.SetRow(AppointmentPriceText, 0);


                            Grid.SetColumn(ServiceImageView, 0);
                            Grid.SetColumn(AppontimentLabelContainer, 1);
                            Grid.SetColumn(AppointmentButton, 2);
                            Grid.SetColumn(AppointmentPriceText, 2);

                            AppointmentLayout.Children.Add(AppointmentContainer);

                            // The negative top margin pulls this white strip 10 units up under the
                            // header frame, and the next frame overlaps it the same way. This
                            // stacks the rounded header and the white cards into one block.
                            Frame AppointmentRoundedContainer = new Frame
                            {
                                HasShadow = false,
                                HeightRequest = 15,
                                CornerRadius = 0,
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.FillAndExpand,
                                BackgroundColor = _whiteColour,
                                Margin = new Thickness(15, -10, 15, 0),
                                Padding = 0
                            };
                            Frame AppointmentBottomFrame = new Frame
                            {
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.StartAndExpand,
                                BackgroundColor = _whiteColour,
                                Margin = new Thickness(15, -10, 15, 10),
                                Padding = 0,
                                CornerRadius = 10,
                                HasShadow = false,
                                IsClippedToBounds = true
                            };

                            // Every option row of this booking is added to the single stack
                            // created for the booking.
                            DateHeaderStackFrame.Children.Add(AppointmentLayout);
                            AppointmentBottomFrame.Content = DateHeaderStackFrame;


                            _layout.Children.Add(AppointmentRoundedContainer);
                            _layout.Children.Add(AppointmentBottomFrame);
                        }
                    }
                }
                else
                {
                    // At least one loaded entry has options, but none fall on this day. The
                    // message shows the day name, a line break, then the day number with its
                    // suffix, month and year.
                    FrameBookings.IsVisible = false;
                    FrameNoBookings.IsVisible = true;
                    FrameSpecialDay.IsVisible = false;
                    LabelNoBookings.Text = "No Availability on " + DateSelected.ToString("dddd\ndd") + RENSANORFunctions.DisplayWithSuffix(DateSelected.Day.ToString()) + " " + DateSelected.ToString("MMMM yyyy");
                    FrameNoAppointments.IsVisible = false;
                }
            }
            else
            {
                // Reached when the first entry with an option list has none. The message names the
                // selected day and the next two days by their day numbers.
                FrameBookings.IsVisible = false;
                FrameNoBookings.IsVisible = false;
                FrameNoAppointments.IsVisible = true;
                FrameSpecialDay.IsVisible = false;
                DateTime currentdate = viewModel.TimeSlots.SelectedDate;

                DateTime secondDate = viewModel.TimeSlots.SelectedDate.AddDays(1);
                DateTime thirdDate = viewModel.TimeSlots.SelectedDate.AddDays(2);

                LabelNoAppointmentsDate.Text = "No appointments were found for \n" + currentdate.Day.ToString() + RENSANORFunctions.DisplayWithSuffix(currentdate.Day.ToString()) + ", "
                                                                                   + secondDate.Day.ToString() + RENSANORFunctions.DisplayWithSuffix(secondDate.Day.ToString()) + ", and "
                                                                                   + thirdDate.Day.ToString() + RENSANORFunctions.DisplayWithSuffix(thirdDate.Day.ToString());
            }

            return _layout;
        }


        /// <summary>
        /// Keeps only the entries whose start day lies from three days before to five days after
        /// DateSelected. It iterates over a copy because TimeSlotList is changed inside the loop,
        /// and changing a list while enumerating it throws.
        /// </summary>
        private void RemoveDuplicateAppointments(DateTime DateSelected)
        {
            var TempTimesSlotList = new List<RENSANORTimeSlotsResponseDatum>(TimeSlotList);
            foreach (var each in TempTimesSlotList)
            {
                DateTime.TryParseExact(each.Optiondate, DateTimeFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var startdt);
                // The comparison uses the start day at midnight. When DateSelected carries a time
                // of day, say the 10th at 14:30, the lower bound is the 7th at 14:30, so entries
                // on the 7th are removed while entries on the 15th are kept. An unparsable date
                // gives DateTime.MinValue and is removed.
                var startdate = new DateTime(startdt.Year, startdt.Month, startdt.Day);
                if (!(startdate <= DateSelected.AddDays(5) && startdate >= DateSelected.AddDays(-3)))
                    TimeSlotList.Remove(each);


            }
            TempTimesSlotList.Clear();
        }


        /// <summary>
        /// Records the selected day in the global basket, then opens the final booking page with
        /// the two-digit-year format the option dates were written in.
        /// </summary>
        private void Handle_BookNowEventHandler(RENSANORDateBooking SelectedAppointment)
        {
            App.GlobalBasket.SelectedDate = viewModel.TimeSlots.SelectedDate;
            Navigation.PushAsync(new RENSANORFinalBookingPage(SelectedAppointment, "dd/MM/yy HH:mm"));
        }

        #region Dates scrollview

        /// <summary>
        /// Builds one date tab: a coloured frame holding the day number, month and day name, above
        /// a thin strip of the same colour. Tabs for days before today are hidden but still occupy
        /// their slot in ListDates.
        /// </summary>
        public StackLayout SetDatesAsScrollviewChild(RENSANORTimeSlotDate item)
        {
            Color _whiteColour = (Color)Application.Current.Resources["WhiteColor"];
            Color _themeColour = Color.FromHex(App.AppSettings.PrimaryAppColor);

            // Today at midnight, so a tab for today stays visible whatever its time of day.
            DateTime timeValue = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);

            StackLayout MainStack = new StackLayout
            {
                Spacing = 0,
                Margin = new Thickness(5, 0),
                IsVisible = item.SelectedDate >= timeValue

            };

            RENSANORGestureFrame DateTopFrame = new RENSANORGestureFrame
            {
                Padding = new Thickness(0),
                CornerRadius = 6,
                HeightRequest = item.IsSelected ? 44 : 40,
                WidthRequest = 80,
                Margin = new Thickness(0),
                HasShadow = false,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = item.IsSelected ? _themeColour : (Color)Application.Current.Resources["PinkColor"],
                IsClippedToBounds = true
            };

            // A square-cornered strip that overlaps the bottom of the rounded tab by 6 units.
            RENSANORGestureFrame RoundedFrame = new RENSANORGestureFrame
            {
                Margin = new Thickness(0, -6, 0, 0),
                Padding = new Thickness(0),
                CornerRadius = 0,
                HeightRequest = 10,
                WidthRequest = 80,
                HasShadow = false,
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = item.IsSelected ? _themeColour : (Color)Application.Current.Resources["PinkColor"]
            };

            Grid DateTopGrid = new Grid
            {
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0,
                Margin = new Thickness(0)
            };

            DateTopGrid.RowDefinitions.Add(new RowDefinition());
            DateTopGrid.RowDefinitions.Add(new RowDefinition());
            DateTopGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.5, GridUnitType.Star) });
            DateTopGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) });
            Label DayNumber = new Label
            {
                Text = item.SelectedDate.ToString("dd"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(2, 0, 0, 0),
                FontSize = 18,
                TextColor = _whiteColour,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Label MonthText = new Label
            {
                Text = item.SelectedDate.ToString("MMMM"),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.End,
                FontSize = 10,
                TextColor = _whiteColour
            };
            Label DayText = new Label
            {
                Text = item.SelectedDate.ToString("dddd"),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.Start,
                FontSize = 8,
                TextColor = _whiteColour
            };

            // On iOS the day number is one size smaller and the tab is a quarter of the screen
            // width wide.
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    DayNumber.FontSize = 17; DateTopFrame.WidthRequest = (App.ScreenWidth / 4);
                    break;
            }

            DateTopGrid.Children.Add(DayNumber);
            DateTopGrid.Children.Add(MonthText);
            DateTopGrid.Children.Add(DayText);
            Grid.SetRow(DayNumber, 0); Grid.SetRowSpan(DayNumber, 2);
            Grid.SetRow(MonthText, 0);
            Grid.SetRow(DayText, 1);
            Grid.SetColumn(MonthText, 1);
            Grid.SetColumn(DayText, 1);

            DateTopFrame.Content = DateTopGrid;
            // Swiping left moves forward a day, swiping right moves back a day, and a tap selects
            // the tab's own day.
            DateTopFrame.SwipeLeft += Handle_SwipeLeft;
            DateTopFrame.SwipeRight += Handle_SwipeRight;
            DateTopFrame.SingleTap += (s, e) => { DateTapped(item); };

            MainStack.Children.Add(DateTopFrame);
            MainStack.Children.Add(RoundedFrame);

            return MainStack;
        }

        /// <summary>
        /// Selects the tapped tab's day. The tab index shifts by the whole-day difference, one
        /// neighbouring day is fetched and the page is rebuilt. Tapping the already selected day
        /// does nothing.
        /// </summary>
        public void DateTapped(RENSANORTimeSlotDate DateItem)
        {
            if (viewModel.TimeSlots.SelectedDate.Day == DateItem.SelectedDate.Day && viewModel.TimeSlots.SelectedDate.Month == DateItem.SelectedDate.Month && viewModel.TimeSlots.SelectedDate.Year == DateItem.SelectedDate.Year)
            {
                return;
            }
            else
            {
                if (viewModel.TimeSlots.SelectedDate > DateItem.SelectedDate)
                {

                    // The difference is truncated to whole days. With SelectedTab 2 on the 12th, a
                    // tap on the 10th sets it to 0. A gap of 2.25 days, from 15:00 back to 09:00
                    // two days earlier, still counts as 2.
                    SelectedTab = SelectedTab - (int)(viewModel.TimeSlots.SelectedDate - DateItem.SelectedDate).TotalDays;

                    // Only the day next to the old selection is fetched, in the direction of the
                    // move, however far the tap jumped.
                    FindAppointmentsAsync(viewModel.TimeSlots.SelectedDate.AddDays(-1));
                }
                else if (viewModel.TimeSlots.SelectedDate < DateItem.SelectedDate)
                {

                    SelectedTab = SelectedTab + (int)(DateItem.SelectedDate - viewModel.TimeSlots.SelectedDate).TotalDays;
                    FindAppointmentsAsync(viewModel.TimeSlots.SelectedDate.AddDays(1));
                }
                viewModel.TimeSlots.SelectedDate = DateItem.SelectedDate;
                // This runs before the unawaited fetch returns, so the page is drawn with the
                // entries already held and drawn again when the fetch completes.
                SetAppointmentsInList();
            }
        }

        private void Handle_SwipeLeft(object sender, EventArgs e)
        {
            // A left swipe steps one day forward.
            GoToNextOneDate(null, null);
        }

        private void Handle_SwipeRight(object sender, EventArgs e)
        {
            // A right swipe steps one day back.
            GoToPreviousOneDate(null, null);
        }


        /// <summary>
        /// Steps back one day, but only while the selected date is later than the current moment.
        /// </summary>
        private void GoToPreviousOneDate(object sender, EventArgs args)
        {
            if (viewModel.TimeSlots.SelectedDate > DateTime.Now)
            {
                SelectedTab -= 1;
                if (SelectedTab < 0)
                {
                    // Leaving the first tab shifts the strip back. With the strip on the 10th to
                    // 12th and the 10th selected, the selection becomes the 9th, PreviousDate the
                    // 7th, and the strip shows the 7th to 9th with the last tab selected.
                    SelectedTab = 2;
                    viewModel.TimeSlots.SelectedDate = viewModel.TimeSlots.SelectedDate.AddDays(-1);
                    PreviousDate = viewModel.TimeSlots.SelectedDate.AddDays(-2);

                    SetAppointmentsInList();
                    // Fetches the new first day of the strip.
                    FindAppointmentsAsync(PreviousDate);
                }
                else
                {
                    viewModel.TimeSlots.SelectedDate = viewModel.TimeSlots.SelectedDate.AddDays(-1);
                    SetAppointmentsInList();
                    // Inside the strip, only the day two before the new selection is fetched.
                    FindAppointmentsAsync(viewModel.TimeSlots.SelectedDate.AddDays(-2));

                }
            }

        }

        /// <summary>
        /// Steps forward one day with no upper limit. When the selection passes the last tab, the
        /// strip restarts at the new day: from the 10th to 12th with the 12th selected, it moves to
        /// the 13th to 15th with tab 0.
        /// </summary>
        private void GoToNextOneDate(object sender, EventArgs args)
        {
            viewModel.TimeSlots.SelectedDate = viewModel.TimeSlots.SelectedDate.AddDays(1);
            SelectedTab += 1;
            if (SelectedTab > 2)
            {
                SelectedTab = 0;
                PreviousDate = viewModel.TimeSlots.SelectedDate;
            }
            SetAppointmentsInList();
            // Fetches the day two after the new selection.
            FindAppointmentsAsync(viewModel.TimeSlots.SelectedDate.AddDays(2));
        }

        /// <summary>
        /// Asks the view model for the next available slots, with the loading indicator shown only
        /// around the call. The results are merged as in FindAppointmentsAsync, and the view moves
        /// to the day of the first returned entry that has an option list.
        /// </summary>
        private async void Handle_NextAvailabileAppointmentClicked(object sender, EventArgs e)
        {

            RENSANORDialogs.ShowLoading();

            RENSANORTimeSlotsResponse response = await viewModel.FindNextAppointmentsAsync();

            RENSANORDialogs.HideLoading();
            if (response.NoInternet)
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
            }
            else
            {
                if (response.IsSuccess)
                {
                    TimeSlotList.AddRange(response.Data.Data);

                    TimeSlotList = TimeSlotList.GroupBy(x => x.Optiondate + x.OptionFinishdate).Select(x => x.First()).ToList();
                    RemoveDuplicateAppointments(viewModel.TimeSlots.SelectedDate);
                }
                else
                {
                    RENSANORDialogs.ShowErrorAlert(response.Message);
                }

                // Uses the response's own entries, not the merged list, to choose the day to jump
                // to.
                var selectedDataTimeSlot = response.Data.Data.FirstOrDefault(s => s.Bookingoptions != null);
                if (selectedDataTimeSlot != null)
                {
                    DateTime.TryParseExact(selectedDataTimeSlot.Optiondate, DateTimeFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var startdt);
                    SelectedTab = 0;
                    // The found day becomes tab 0 and the first day of the strip. Its time of day
                    // comes from the current clock, which feeds the later-than-now check in
                    // GoToPreviousOneDate and the window bounds in RemoveDuplicateAppointments.
                    viewModel.TimeSlots.SelectedDate = PreviousDate = new DateTime(startdt.Year, startdt.Month, startdt.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
                    SetAppointmentsInList();
                }
            }


        }

        /// <summary>
        /// Handle the phone call
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        public void Handle_CallTheSalon(object sender, EventArgs e)
        {
            try
            {
                
                // An empty number shows a prompt, and no call is placed.
                if (string.IsNullOrEmpty(App.GlobalBasket.PhoneNumber))
                {
                    RENSANORDialogs.ShowValidationAlert("Specify the number to start the call.");
                    return;
                }
                // Spaces are removed from the number before it is placed in the tel: URI, which is
                // handed to the platform to open.
                Device.OpenUri(new Uri(string.Format("tel:{0}", App.GlobalBasket.PhoneNumber.Replace(" ", ""))));
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }


        /// <summary>
        /// Intercepts web view navigation whose last path segment equals the salon number with
        /// spaces removed. Such navigation is cancelled and the tel: URI is opened instead; other
        /// links load normally.
        /// </summary>
        private void Handle_WebViewNavigating(object sender, WebNavigatingEventArgs e)
        {
            try
            {
                // A URL ending in a slash gives an empty segment and is left alone.
                int index = e.Url.LastIndexOf('/');
                string number = e.Url.Substring(index + 1);
                if (!string.IsNullOrEmpty(number))
                {
                    if (number.Equals(App.GlobalBasket.PhoneNumber.Replace(" ", "")))
                    {
                        e.Cancel = true;
                        Device.OpenUri(new Uri(string.Format("tel:{0}", number)));
                    }
                }
            }
            catch (Exception)
            {
            }


        }
        #endregion
        #endregion
    }
}
