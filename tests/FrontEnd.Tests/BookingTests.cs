/*
 * runs the booking flows end to end against the backend shared by the whole test collection. Each
 * test launches the app, walks the pages through the helpers at the foot of the class, then checks
 * three things: the page shown, the texts on it, and the lines Host records, written as "alert:
 * Title | message -> Button". Tests that change shared state put it back in a finally block,
 * because every class in the collection talks to the same server. That state includes the
 * backend's Billing.Paid flag, the salon's closed and special days, the API key, the culture and
 * connectivity. Days come from the data store's "find next available" call rather than being
 * fixed, so the flows follow the backend's real availability.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Salon;
using Salon.Controls;
using Salon.Models;
using Salon.Services;
using Salon.ViewModels;
using Salon.Views;
using Telerik.XamarinForms.Input;
using Xamarin.Forms;
using Xamarin.Forms.Headless;
using Xamarin.Forms.Platform.Android;
using Xunit;
using static FrontEnd.Tests.Screen;

namespace FrontEnd.Tests
{
    // the booking jobs from the app's start, mostly from the Me page of the seeded client: salon, day, service (skin test),
    // team member, basket, time slot, final booking, payment, thank-you page; then the rules they rest on
    [Collection(BackendCollection.Name)]
    public class BookingTests : IClassFixture<SignInFixture>
    {
        /// <summary>
        /// the seeded client's ID: the default client each helper launches the app with, and the
        /// ClientID in every request the tests build for the data store themselves.
        /// </summary>
        const string Jane = "1001";
        /// <summary>
        /// the collection's backend, shared with other classes; tests flip its Billing.Paid, day
        /// lists and ApiKey and must set them back before returning.
        /// </summary>
        readonly BackendFixture backend;

        /// <summary>
        /// xUnit passes in the collection fixture here; the SignInFixture named by IClassFixture is
        /// still created by xUnit for the class without being taken in the constructor.
        /// </summary>
        public BookingTests(BackendFixture backend)
        {
            this.backend = backend;
        }

        [Fact]
        public void ABookingWithoutPaymentIsConfirmedRatedAndShownInMyBookings()
        {
            // service 101 with team member 13 is the cut booked below, so FreeDay yields a day on
            // which the basket finds free times for exactly this pair.
            ToBasket(FreeDay("101", "13"), "Ladies Cut & Finish", "Cara Diaz");
            Tap("ButtonFindAppointments");
            // the first Book now takes the earliest slot the time page offers; for this service
            // the final page goes straight to MakeBooking.
            Tap(ButtonWith("Book now"));
            Tap("ButtonMakeBooking");
            Assert.IsType<RENSANORThankYouPage>(Host.CurrentPage);
            Assert.Contains("Your booking was successful.", Texts());
            // Single fails unless the thank-you page shows exactly one text shaped like a time
            // range; that text is kept to find the same booking again in My bookings.
            string booked = Texts().Single(Times);

            // four stars and a note, then Submit, must end in the success alert before My bookings
            // is opened from the thank-you page.
            Tap(Named<View>("star4"));
            Named<Editor>("FeedbackText").Text = "Lovely cut";
            Tap("ButtonSubmit");
            Assert.Contains("alert: Success | Thank you for your feedback. -> OK", Host.Lines);
            Tap("ButtonMyBookings");
            Assert.IsType<RENSANORMyBookingsPage>(Host.CurrentPage);
            Assert.Contains(booked, Texts());
            Assert.Contains("Ladies Cut & Finish", Texts());
        }

        [Theory]
        [InlineData(true, typeof(RENSANORThankYouPage), "Your payment of £34.20 was successful.")] // £38.00 less SPRING10's 10%
        [InlineData(false, typeof(RENSANORBasketPage), "alert: Error | Your card was declined. -> OK")]
        public void PayingInFullWithAPromoCodeAndTheSavedCardBooksOnlyWhenTheCardPays(bool paid, Type shown, string seen)
        {
            // Paid decides whether the backend's billing accepts a card; it goes back to false in
            // finally, since other tests expect a decline by default.
            backend.Server.Billing.Paid = paid;
            try
            {
                ToBasket(FreeDay("101", "13"), "Ladies Cut & Finish", "Cara Diaz");
                Tap("ButtonFindAppointments");
                Tap(ButtonWith("Book now"));
                Named<Entry>("LabelPromoCode").Text = "SPRING10";
                Tap("ButtonPromo");
                Tap("ButtonPayInFull");
                // the saved card is offered masked, so paying in full needs no card entry.
                Assert.Contains("**** **** **** 4242", Texts());
                Tap("SubmitText");
            }
            finally
            {
                backend.Server.Billing.Paid = false;
            }
            // on a decline the app returns to the basket; the expected message may sit on the page
            // or in an alert line, so both sources are searched together.
            Assert.IsType(shown, Host.CurrentPage);
            Assert.Contains(seen, Texts().Concat(Host.Lines));
        }

        [Fact]
        public void TheCalendarTakesNeitherAClosedNorASpecialDayAndShowsTheSpecialDaysMessage()
        {
            // Days hands back the backend's live closed and special lists for salon 1, so entries
            // added here change what the app is told until removed.
            var (closed, special) = backend.Server.Days("1"); // Soho's
            // three open days: the first is made closed, the second special, and the third stays
            // open to show that the calendar still moves on.
            var days = backend.OpenDays("1").Take(3).ToList();
            closed.Add(BackendFixture.SalonDay(days[0]));
            special.Add(BackendFixture.SalonDay(days[1]));
            try
            {
                ToCalendar(Jane);
                var calendar = Host.CurrentPage;
                // a closed day is ignored outright: the calendar stays current and no alert of any
                // kind is raised.
                Host.Run(() => Named<RadCalendar>("calendar").SendCellTapped(days[0]));
                Assert.Same(calendar, Host.CurrentPage);
                Assert.DoesNotContain(Host.Lines, l => l.StartsWith("alert:"));
                // a special day also keeps the calendar, but explains itself with the phone-only
                // alert.
                Host.Run(() => Named<RadCalendar>("calendar").SendCellTapped(days[1]));
                Assert.Same(calendar, Host.CurrentPage);
                Assert.Contains("alert: Alert | On this day bookings are taken by phone only. -> OK", Host.Lines);
                Host.Run(() => Named<RadCalendar>("calendar").SendCellTapped(days[2]));
                Assert.IsType<SelectServicePage>(Host.CurrentPage);
            }
            finally
            {
                // removing the last entry of each list undoes the single Add made above.
                closed.RemoveAt(closed.Count - 1);
                special.RemoveAt(special.Count - 1);
            }
        }

        [Fact]
        public void AYesToASkinTestQuestionIsRecordedAndStopsTheBooking()
        {
            // the colour brings the skin test questions; submitting them untouched keeps their
            // starting answers, so the booking is refused and the app goes back to choosing a
            // salon.
            ToServices(Next(DayOfWeek.Monday));
            Book("Full Head Colour");
            Assert.IsType<RENSANORQuestionsPage>(Host.CurrentPage);
            Tap("ButtonSubmit");
            Assert.Contains("alert: Error | " + RENSANORConstants.kMsgMarkedQuestion + " -> OK", Host.Lines);
            Assert.IsType<RENSANORSelectSalonPage>(Host.CurrentPage);
        }

        [Fact]
        public void ADayWithoutFreeSlotsIsRefusedInTheBasket()
        {
            // the first Sunday from two days on; the expected alert writes that date with
            // invariant English names in the form dddd d MMMM yyyy.
            var sunday = Next(DayOfWeek.Sunday);
            ToBasket(sunday, "Ladies Cut & Finish", "Cara Diaz");
            Tap("ButtonFindAppointments");
            Assert.Contains("alert: Alert | The salon is closed on " + sunday.ToString("dddd d MMMM yyyy", CultureInfo.InvariantCulture) + ". -> OK", Host.Lines);
            Assert.IsType<RENSANORBasketPage>(Host.CurrentPage);
        }

        [Fact]
        public void AGuestBrowsesTheServicesLogsInToBookAndGoesOnThroughTheSkinTestToTheBasket()
        {
            // launching with no client starts as a guest; login is asked for only when Book is
            // tapped, and the flow then resumes at the skin test.
            AppStart.Launch();
            Tap("ContactButton");
            Tap(ButtonWith("See our services"));
            Assert.IsType<ServicesListPage>(Host.CurrentPage);
            Tap(BookButtonOf("Full Head Colour"));
            LogIn("jane@example.com", "salon123");
            SayNoToTheSkinTest();
            TapOn("Cara Diaz");
            Assert.IsType<RENSANORBasketPage>(Host.CurrentPage);
            Assert.Contains("Full Head Colour", Texts());
        }

        // ---- the rules the jobs rest on

        [Fact]
        public void ANoToEverySkinTestQuestionGoesOnToTheTeamAndTheServiceAsksForADeposit()
        {
            ToFinalBookingOfAColour();
            // Choices reads the stacks in a fixed order, so the colour must show full price £85.00
            // then a £20.00 deposit, with no plain booking button visible.
            Assert.Equal(new[] { "PAY IN FULL (£85.00)", "PAY DEPOSIT (£20.00)" }, Choices());
        }

        [Fact]
        public void AWrongPromoCodeIsRefusedAndAFreeOneBooksWithoutPaymentThenAnotherBookingStarts()
        {
            ToBasket(FreeDay("101", "13"), "Ladies Cut & Finish", "Cara Diaz");
            Tap("ButtonFindAppointments");
            Tap(ButtonWith("Book now"));
            // a code the backend does not know brings the invalid promo alert.
            Named<Entry>("LabelPromoCode").Text = "SUMMER99";
            Tap("ButtonPromo");
            Assert.Contains("alert: Alert | " + RENSANORConstants.kMsgInvalidPromo + " -> OK", Host.TakeLines());
            // FRIENDS100 takes the total to £0.00, which hides both payment stacks and leaves only
            // COMPLETE BOOKING.
            Named<Entry>("LabelPromoCode").Text = "FRIENDS100";
            Tap("ButtonPromo");
            Assert.Equal("£0.00", Named<Label>("LabelAmount").Text);
            Assert.Equal(new[] { "COMPLETE BOOKING" }, Choices());
            Tap("ButtonMakeBooking");
            Assert.Contains("Your booking was successful.", Texts());
            // after the booking, Make another booking starts again at salon choice.
            Tap("ButtonMakeAnotherBooking");
            Assert.IsType<RENSANORSelectSalonPage>(Host.CurrentPage);
        }

        [Fact]
        public async Task ATimeTakenMeanwhileSendsTheClientBackToTheBasketWithTheSalonsAnswer()
        {
            var day = FreeDay("101", "13");
            ToBasket(day, "Ladies Cut & Finish", "Cara Diaz");
            Tap("ButtonFindAppointments");
            Tap(ButtonWith("Book now"));
            // a second data store, outside the page, books the slot the page is about to book, so
            // the app's own MakeBooking finds it taken.
            var store = new RENSANORCloudDataStore();
            // this has to be the slot the first Book now chose, or the app's booking would not
            // clash with it.
            var first = (await store.FindAppointmentsAsync(Wanted("101", "13", day))).Data.Data[0].Bookingoptions[0];
            var taken = new RENSANORMakeBookingRequest { SelectedOptions = new RENSANORMakeBookingSelectedOptions { Options = new List<RENSANORMakeBookingOption>
                { new RENSANORMakeBookingOption { SalonID = "1", ServiceID = "101", TeamMemberID = "13", StartDateTime = first.StartDateString } } } };
            // booked as the seeded client with empty last arguments; IsSuccess must hold here, or
            // the clash below never happens.
            Assert.True((await store.MakeBookingAsync(taken, "1", Jane, "", "")).IsSuccess);
            Tap("ButtonMakeBooking");
            Assert.IsType<RENSANORBasketPage>(Host.CurrentPage);
            // the alert writes the start time with invariant names in the form dddd d MMMM HH:mm,
            // and the app goes back to the basket.
            Assert.Contains("alert: Error | Sorry, " + first.StartDate.ToString("dddd d MMMM HH:mm", CultureInfo.InvariantCulture) + " is no longer available: please choose another time. -> OK", Host.Lines);
        }

        [Fact]
        public void TheBasketTakesTheUpsellAndAnotherServiceAndLosesARemovedOne()
        {
            ToBasket(FreeDay("101", "13"), "Ladies Cut & Finish", "Cara Diaz");
            // the basket offers the cut's upsell, Conditioning Treatment at £15.00, and tapping
            // ADD puts it in the basket.
            Assert.Equal("ADD Conditioning Treatment - £15.00", Named<Button>("ButtonUpsell").Text);
            Tap("ButtonUpsell");
            // the row is the Grid around the cut's label; its tinted images hold the row's
            // buttons.
            var row = (Grid)Labelled("Ladies Cut & Finish").Parent;
            Tap(row.Children.OfType<RENSANORTintedImage>().First()); // its remove button, then the info button
            // the removal asks for confirmation and the recorded answer is Yes, so the cut leaves
            // the basket.
            Assert.Contains("alert: Remove | Are you sure you want to delete this from basket? -> Yes", Host.Lines);
            Tap("ButtonAnotherService");
            Book("Blow Dry");
            TapOn("Cara Diaz");
            // only the three names are kept, in page order: the cut must be gone and the upsell
            // listed before the Blow Dry added after it.
            Assert.Equal(new[] { "Conditioning Treatment", "Blow Dry" }, Texts().Where(t => t == "Conditioning Treatment" || t == "Blow Dry" || t == "Ladies Cut & Finish"));
            Tap("ButtonFindAppointments");
            Tap(ButtonWith("Book now"));
            // £43.00 is the upsell's £15.00 plus the Blow Dry, with the removed cut no longer
            // counted.
            Assert.Equal("£43.00", Named<Label>("LabelAmount").Text);
        }

        [Fact]
        public void SwipingToADayWithoutSlotsShowsTheNextAvailableDayAndTomorrowShowsItsSlots()
        {
            var saturday = Next(DayOfWeek.Saturday);
            // a Saturday fits when it is itself free and searching from its Sunday lands on
            // Monday, Saturday plus two, meaning Sunday has no slot; otherwise the search moves on
            // a week.
            while (FreeDay("101", "13", saturday) != saturday || FreeDay("101", "13", saturday.AddDays(1)) != saturday.AddDays(2))
                saturday = saturday.AddDays(7); // not the salon's closed or special days
            ToBasket(saturday, "Ladies Cut & Finish", "Cara Diaz");
            Tap("ButtonFindAppointments");
            var slots = Named<Grid>("ContentSView");
            // the slot grid's parent is the day view that carries the swipe recognizers.
            var day = (View)slots.Parent;
            // the left swipe is raised through the recognizer itself, moving the page from
            // Saturday to the Sunday with no slots.
            Host.Run(() => day.GestureRecognizers.OfType<SwipeGestureRecognizer>().First(g => g.Direction == SwipeDirection.Left).SendSwiped(day, SwipeDirection.Left));
            // with no slots the grid is hidden and the message names the empty day and the next
            // free one, both in LongDate form.
            Assert.False(slots.IsVisible);
            Assert.Equal("No availability on " + LongDate(saturday.AddDays(1)) + ".\nThe next available day is " + LongDate(saturday.AddDays(2)) + ".", Named<Label>("MessageLbl").Text);
            // the next-day button jumps to Monday, whose first slot is 09:00 - 09:45; Show later
            // moves the first shown slot on to 12:00 - 12:45, which is then booked.
            Tap("BtnTomorrow");
            Assert.Equal("09:00 - 09:45", Texts().First(Times));
            Tap(ButtonWith("Show later"));
            Assert.Equal("12:00 - 12:45", Texts().First(Times));
            Tap(ButtonWith("Book now"));
            // the final page repeats Monday in the current culture's long date form next to the
            // chosen time.
            Assert.Contains(saturday.AddDays(2).ToLongDateString(), Texts());
            Assert.Contains("12:00 - 12:45", Texts());
        }

        // the old time-slot page, which nothing opens any more: a swipe over its date tabs, through the gesture frame's renderer
        [Fact]
        public async Task TheOldTimeSlotPageSelectsTheNextDayOnASwipeOverItsDates()
        {
            var day = FreeDay("101", "13");
            ToBasket(day, "Ladies Cut & Finish", "Cara Diaz");
            App.GlobalBasket.SelectedDate = day;
            // the view model's own FindAppointmentsAsync, asked for the day just set on the global
            // basket, supplies the slots the page is built from.
            var slots = (await new RENSANORBasketPageViewModel().FindAppointmentsAsync()).Data.Data;
            Push(() => new RENSANORTimeSlotsPage(slots));
            // GetRenderer gives the Android renderer of the first date tab, and its View is the
            // native view the stroke is drawn on, as a real touch would reach the gesture frame.
            var touched = Platform.GetRenderer(All(Named<StackLayout>("StackDates")).OfType<RENSANORGestureFrame>().First()).View;
            Host.Run(() => Stroke(touched, 300, 100));
            var selected = All(Named<StackLayout>("StackDates")).OfType<RENSANORGestureFrame>().Single(tab => tab.HeightRequest == 44); // the selected tab stands out
            // the selected tab's first label is the two-digit day, so the swipe must have moved
            // selection one day on.
            Assert.Equal(day.AddDays(1).ToString("dd"), All(selected).OfType<Label>().First().Text);
        }

        [Theory]
        [InlineData("4000 0566 5566 5556", false, typeof(RENSANORBasketPage), "alert: Error | Your card was declined. -> OK")]
        [InlineData("4000 0566 5566 5556", true, typeof(RENSANORThankYouPage), "Your payment of £20.00 was successful.")]
        [InlineData("4000 0566 5566 5557", true, typeof(RENSANORCheckOutPage), "alert: Error | Your card number is incorrect. -> OK")]
        public void ADepositWithANewCardGoesThroughStripeAndIsTakenOnlyWhenTheCardPays(string number, bool paid, Type shown, string seen)
        {
            // Paid again decides the billing answer; the third case fails on the card number
            // itself and stays on the checkout page even with Paid true.
            backend.Server.Billing.Paid = paid;
            try
            {
                ToFinalBookingOfAColour();
                Tap("ButtonPayDeposit");
                // tapping NewCardEntry brings up the fields for a new card number, expiry and CVC.
                Tap(Named<View>("NewCardEntry"));
                Named<Entry>("CardNumber").Text = number;
                // expiry as MM/YY; a month alone is refused, as
                // ANewCardsExpiryWithoutItsYearIsAskedForAgain shows.
                Named<Entry>("MMYY").Text = "12/30";
                Named<Entry>("CVC").Text = "123";
                Tap("SubmitText");
            }
            finally
            {
                backend.Server.Billing.Paid = false;
            }
            Assert.IsType(shown, Host.CurrentPage);
            Assert.Contains(seen, Texts().Concat(Host.Lines));
        }

        [Fact]
        public async Task AClientWithoutAMobileNumberGivesOneWhichIsSavedBeforeTheBooking()
        {
            // NewClient makes a client with no mobile number, so the final page shows the phone
            // frame.
            string client = await NewClient("no.mobile@example.com", "Nia", mobile: null);
            ToBasket(FreeDay("101", "13"), "Ladies Cut & Finish", "Cara Diaz", client);
            Tap("ButtonFindAppointments");
            Tap(ButtonWith("Book now"));
            Assert.True(Named<Frame>("PhoneNoFrm").IsVisible);
            Tap("ButtonMakeBooking");
            // an empty phone entry stops the booking with an alert and keeps the page.
            Assert.Contains("alert: Alert | " + RENSANORConstants.kMsgEmptyMobileNumber + " -> OK", Host.Lines);
            Named<Entry>("PhoneNoEnt").Text = "07700 900456";
            Tap("ButtonMakeBooking");
            Assert.IsType<RENSANORThankYouPage>(Host.CurrentPage);
            // a fresh data store reads the client back, showing that the number reached the
            // backend and not only the page.
            Assert.Equal("07700 900456", (await new RENSANORCloudDataStore().GetUserDetailsAsync(client)).Data.Clients[0].Mobile);
        }

        [Fact]
        public void WithoutABackgroundImageEveryPageOfAPaidBookingStillWorks()
        {
            backend.Server.Billing.Paid = true;
            try
            {
                var day = FreeDay("103", "13");
                // the setting is cleared after Launch, so every page that follows is built with no
                // background image.
                AppStart.Launch(Jane);
                App.AppSettings.BackgroundImage = ""; // the salon has none
                ToSalonsCalendar();
                Host.Run(() => Named<RadCalendar>("calendar").SendCellTapped(day));
                Book("Full Head Colour");
                SayNoToTheSkinTest();
                TapOn("Cara Diaz");
                Tap("ButtonFindAppointments");
                Tap(ButtonWith("Book now"));
                Tap("ButtonPayDeposit");
                Tap("SubmitText");
            }
            finally
            {
                backend.Server.Billing.Paid = false;
            }
            Assert.Contains("Your payment of £20.00 was successful.", Texts());
            // My bookings is pushed directly to check the paid booking is listed there too.
            Push(() => new RENSANORMyBookingsPage());
            Assert.Contains("Full Head Colour", Texts());
            // no error alert may appear anywhere along the whole path.
            Assert.DoesNotContain(Host.Lines, l => l.StartsWith("alert: Error"));
        }

        [Fact]
        public void OnADeviceInGermanTheTotalAndTheTimesOfABookingAreRight()
        {
            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE"); // a decimal comma, and dates as 14.12.2026
            try
            {
                ToBasket(FreeDay("101", "13"), "Ladies Cut & Finish", "Cara Diaz");
                Tap("ButtonFindAppointments");
                // the time range is read before Book now, so the final page can be checked for the
                // same text under the German culture.
                string times = Texts().First(Times);
                Tap(ButtonWith("Book now"));
                // 38.0.ToString("F") under de-DE gives 38,00, so the label must follow the
                // device's decimal comma: £38,00.
                Assert.Equal("£" + 38.0.ToString("F"), Named<Label>("LabelAmount").Text);
                Assert.Contains(times, Texts());
                Tap("ButtonMakeBooking");
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
            Assert.IsType<RENSANORThankYouPage>(Host.CurrentPage);
        }

        [Theory]
        [InlineData("YOUR_GG_API_KEY")] // the team page asks for the team members of the day
        [InlineData("YOUR_GROUP_API_KEY")] // the calendar shows the stylists of the day
        public void OnADeviceInGermanTheGroupSalonsFindTheirStylistsOfTheDay(string apiKey)
        {
            // the key and culture are kept to be put back in finally; App.API_KEY and the server's
            // ApiKey are set in one statement so the app and the backend agree on the key.
            string key = App.API_KEY;
            var culture = CultureInfo.CurrentCulture;
            App.API_KEY = backend.Server.ApiKey = apiKey;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                if (apiKey == "YOUR_GG_API_KEY")
                    ToBasket(FreeDay("101", "13"), "Ladies Cut & Finish", "Cara Diaz");
                else
                    ToCalendar(Jane);
            }
            finally
            {
                App.API_KEY = backend.Server.ApiKey = key;
                CultureInfo.CurrentCulture = culture;
            }
            // the walk must raise no alert, and some text's first word must be Cara; t?. passes
            // null texts through as null instead of throwing.
            Assert.DoesNotContain(Host.Lines, l => l.StartsWith("alert:"));
            Assert.Contains("Cara", Texts().Select(t => t?.Split(' ')[0]));
        }

        [Fact]
        public void ASearchThatMatchesNoServiceShowsNone()
        {
            ToServices(FreeDay("101", "13"));
            // the search bar filters the service list as its text changes, and Ladies still
            // matches the cut.
            Host.Run(() => Named<SearchBar>("searchBar").Text = "Ladies");
            Assert.Contains("Ladies Cut & Finish", All(Named<StackLayout>("ServiceStk")).OfType<Label>().Select(l => l.Text));
            Host.Run(() => Named<SearchBar>("searchBar").Text = "Ladies Perm");
            // Ladies Perm matches no service, so ServiceStk ends up holding no labels at all.
            Assert.Empty(All(Named<StackLayout>("ServiceStk")).OfType<Label>());
        }

        [Fact]
        public void APromoCodeAppliedTwiceTakesItsDiscountOnceAndRemovingItRestoresTheTotal()
        {
            ToBasket(FreeDay("101", "13"), "Ladies Cut & Finish", "Cara Diaz");
            Tap("ButtonFindAppointments");
            Tap(ButtonWith("Book now"));
            // the same code applied twice must still give £34.20 each time, not £30.78, which
            // would be £34.20 less another 10%.
            for (int i = 0; i < 2; i++)
            {
                Named<Entry>("LabelPromoCode").Text = "SPRING10";
                Tap("ButtonPromo");
                Assert.Equal("£34.20", Named<Label>("LabelAmount").Text);
            }
            // Single also checks that only one applied promo is listed; tapping its image removes
            // it and brings back £38.00.
            Tap(All(Named<StackLayout>("StackAppliedPromo")).OfType<FFImageLoading.Forms.CachedImage>().Single());
            Assert.Equal("£38.00", Named<Label>("LabelAmount").Text);
        }

        [Fact]
        public void AfterAYesThatCouldNotBeSentAllNoGoesOnToTheTeam()
        {
            ToServices(Next(DayOfWeek.Monday));
            Book("Full Head Colour");
            // the test build's connectivity plugin lets IsConnected be set; it goes back to true
            // in finally so later tests have a network.
            var device = (Plugin.Connectivity.ConnectivityImplementation)Plugin.Connectivity.CrossConnectivity.Current;
            device.IsConnected = false;
            try
            {
                Tap("ButtonSubmit"); // Yes to each question
            }
            finally
            {
                device.IsConnected = true;
            }
            // with no network the answers are not sent and the questions page stays, so answering
            // No to all then goes on to the team.
            Assert.Contains("alert: Alert | " + RENSANORConstants.kMsgNoInternet + " -> OK", Host.Lines);
            SayNoToTheSkinTest();
            Assert.IsType<RENSANORSelectTeamMemberPage>(Host.CurrentPage);
        }

        [Fact]
        public void ServicesTheDeviceKeepsOnlyForAnotherSalonAreFetchedForThisOne()
        {
            var day = FreeDay("101", "13");
            ToCalendar(Jane);
            // the device's saved service list is overwritten with a single entry for salon 2 that
            // has no services.
            var saved = DependencyService.Get<Salon.Interfaces.IUserInfo>();
            saved.SaveServiceList(Newtonsoft.Json.JsonConvert.SerializeObject(new[] { new RENSANORServiceListData { SalonID = "2", Services = new List<RENSANORService>() } }));
            // salon 1 has no entry in that list, yet the cut is found and booked, so its services
            // were fetched.
            Host.Run(() => Named<RadCalendar>("calendar").SendCellTapped(day));
            Book("Ladies Cut & Finish");
            Assert.IsType<RENSANORSelectTeamMemberPage>(Host.CurrentPage);
        }

        [Fact]
        public void ANewCardsExpiryWithoutItsYearIsAskedForAgain()
        {
            ToFinalBookingOfAColour();
            Tap("ButtonPayDeposit");
            Tap(Named<View>("NewCardEntry"));
            Named<Entry>("CardNumber").Text = "4000 0566 5566 5556";
            Named<Entry>("MMYY").Text = "12";
            Named<Entry>("CVC").Text = "123";
            Tap("SubmitText");
            // a month without a year brings the expiry alert and leaves the checkout page in
            // place.
            Assert.Contains("alert: Alert | " + RENSANORConstants.kMsgEmptyCradMMYY + " -> OK", Host.Lines);
            Assert.IsType<RENSANORCheckOutPage>(Host.CurrentPage);
        }

        // ---- helpers: the user's way through the pages

        // the first day from two days on with a free time for the service with the team member, as "find next available" answers
        static DateTime FreeDay(string service, string teamMember, DateTime? after = null)
        {
            // from defaults to two days after today; after lets a caller search onward from a
            // chosen day.
            var from = after ?? DateTime.Today.AddDays(2);
            // the request date is sent as dd/MM/yyyy in the invariant culture; GetResult blocks
            // because the helpers are synchronous.
            var found = new RENSANORCloudDataStore().FindNextAppointmentsAsync(Wanted(service, teamMember, from), from.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture)).GetAwaiter().GetResult();
            // the first option's Optiondate is parsed as dd/MM/yyyy HH:mm and its time dropped; at
            // least one option must come back.
            return DateTime.ParseExact(found.Data.Data[0].Optiondate, "dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture).Date;
        }

        // a service with a team member at the Soho salon on a day, as the app asks for free times
        static RENSANORTimeSlotsRequest Wanted(string service, string teamMember, DateTime day) => new RENSANORTimeSlotsRequest
        {
            SelectedOptions = new RENSANORSelectedOptions
            {
                ClientID = Jane,
                items = new List<RENSANORSelectedOptionsItem> { new RENSANORSelectedOptionsItem { SalonID = "1", ServiceID = service, TeamMemberID = teamMember, SelectedDate = day.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) } }
            }
        };

        // a day as the time-slot page writes it: Sunday 13th December 2026
        static string LongDate(DateTime day) => day.ToString("dddd d") + RENSANORFunctions.DisplayWithSuffix(day.Day.ToString()) + day.ToString(" MMMM yyyy");

        /// <summary>
        /// if today is Saturday and Monday is wanted, the search starts on Monday and returns it;
        /// if today is Monday, it starts on Wednesday and returns the Monday seven days on.
        /// </summary>
        static DateTime Next(DayOfWeek weekday)
        {
            var day = DateTime.Today.AddDays(2);
            while (day.DayOfWeek != weekday) day = day.AddDays(1);
            return day;
        }

        // the Me page's Make booking, the Soho salon, the day in the calendar: the services page
        static void ToServices(DateTime day, string client = Jane)
        {
            // the calendar cell is tapped inside Host.Run, like the other view changes here.
            ToCalendar(client);
            Host.Run(() => Named<RadCalendar>("calendar").SendCellTapped(day));
        }

        /// <summary>
        /// launches signed in as the given client, then opens the Soho salon's calendar.
        /// </summary>
        static void ToCalendar(string client)
        {
            AppStart.Launch(client);
            ToSalonsCalendar();
        }

        // from the Me page: Make booking, the Soho salon
        static void ToSalonsCalendar()
        {
            Tap("ButtonMakeBooking");
            var salons = Named<ListView>("ListSalons");
            // the salon is picked by setting SelectedItem inside Host.Run, as a list tap would;
            // First throws if no salon has that name.
            Host.Run(() => salons.SelectedItem = ((IEnumerable<RENSANORSalon>)salons.ItemsSource).First(s => s.Name == "Rensanor Hair Soho"));
        }

        // the service found through the search bar, its category opened, its book button
        static void Book(string service)
        {
            Host.Run(() => Named<SearchBar>("searchBar").Text = service);
            // the first BoxView under ServiceStk opens the filtered category, so the book button
            // can be found.
            Tap(All(Named<StackLayout>("ServiceStk")).OfType<BoxView>().First());
            Tap(BookButtonOf(service));
        }

        // the book button beside the service's name
        static Button BookButtonOf(string service) =>
            ((Grid)Labelled(service).Parent).Children.OfType<Button>().Single();

        // the questions page: No to each question (they start at Yes), then NEXT
        static void SayNoToTheSkinTest()
        {
            Assert.IsType<RENSANORQuestionsPage>(Host.CurrentPage);
            // ToList takes all the switches before the first tap changes any of them.
            foreach (var answer in All(Host.CurrentPage).OfType<CustomSwitch>().ToList())
                Tap(answer.FindByName<View>("XChkBox_No"));
            Tap("ButtonSubmit");
        }

        // a colour (skin test, deposit) with Cara at her first free time: the final booking page
        static void ToFinalBookingOfAColour()
        {
            // service 103 is the colour; its free day with team member 13 keeps the whole path
            // bookable.
            ToServices(FreeDay("103", "13"));
            Book("Full Head Colour");
            SayNoToTheSkinTest();
            TapOn("Cara Diaz");
            Tap("ButtonFindAppointments");
            Tap(ButtonWith("Book now"));
        }

        static void ToBasket(DateTime day, string service, string teamMember, string client = Jane)
        {
            // ToServices takes the client through, so a new client such as the one without a
            // mobile can reach the basket too.
            ToServices(day, client);
            Book(service);
            TapOn(teamMember);
        }

        // the payment and booking buttons the final-booking page offers
        static List<string> Choices() => new[] { "StackPayInFull", "StackPayDeposit", "StackMakeBooking" }
            .Select(Named<StackLayout>).Where(s => s.IsVisible).Select(s => ((Button)s.Children[0]).Text).ToList();

        // a label of times: 09:00 - 09:45
        static bool Times(string text) => text != null && text.Length == 13 && text[2] == ':' && text[5] == ' ';

        // taps a text: the nearest view around it that takes taps
        static void TapOn(string text)
        {
            // the walk climbs from the label through its parents while they are views; at each
            // level the first view inside that has a tap recognizer is tapped.
            for (Element e = Labelled(text); e is View; e = e.Parent)
            {
                var view = All(e).OfType<View>().FirstOrDefault(v => v.GestureRecognizers.OfType<TapGestureRecognizer>().Any());
                // nothing at this level takes a tap, so the walk tries the parent.
                if (view == null) continue;
                Tap(view);
                return;
            }
            // the walk reached a non-view such as the page without finding a tap target.
            throw new InvalidOperationException("nothing takes a tap at " + text);
        }
    }
}
