using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using FFImageLoading.Forms;
using Salon;
using Salon.Controls;
using Salon.Models;
using Salon.Views;
using Telerik.XamarinForms.Input;
using Xamarin.Forms;
using Xamarin.Forms.Headless;
using Xunit;
using ZXing.Net.Mobile.Forms;

namespace FrontEnd.Tests
{
    // the jobs a client does after booking, from the app's start: my bookings, gift cards, loyalty stamps, contact, the bottom tabs
    [Collection(BackendCollection.Name)]
    public class ManageTests
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        readonly BackendFixture backend;

        public ManageTests(BackendFixture backend)
        {
            this.backend = backend;
        }

        static IEnumerable<Element> All(Element element) =>
            new[] { element }.Concat(((IElementController)element).LogicalChildren.SelectMany(All));

        static bool Shown(Element element) =>
            element == null || (!(element is VisualElement v) || v.IsVisible) && Shown(element.Parent);

        static IEnumerable<string> Texts(Element page) => All(page).OfType<Label>().Where(Shown).Select(l => l.Text);

        static Label Labelled(Element page, string text) => All(page).OfType<Label>().First(l => l.Text == text);

        static CachedImage Icon(Element page, string file) => All(page).OfType<CachedImage>().First(i => (i.Source as FileImageSource)?.File == file);

        static Button Button(Element page, string text) => All(page).OfType<Button>().First(b => b.Text == text && Shown(b));

        static Entry Field(Element page, string placeholder) => All(page).OfType<Entry>().First(e => e.Placeholder == placeholder);

        // a touch on a view goes to the nearest view that has a tap recognizer: the view or one of its parents
        static void Tap(Element element)
        {
            var view = (View)element;
            while (!view.GestureRecognizers.OfType<TapGestureRecognizer>().Any())
                view = (View)view.Parent;
            Host.Run(() => view.GestureRecognizers.OfType<TapGestureRecognizer>().First().SendTapped(view));
        }

        static void Click(Button button) => Host.Run(() => button.SendClicked());

        static void Click(string name) => Click(Host.CurrentPage.FindByName<Button>(name));

        static void Tab(string name) => Tap((Element)All(Host.CurrentPage).OfType<RENSANORBottomTabsStackLayout>().Single(Shown).FindByName(name));

        // a page made and pushed on the UI thread, as the app makes its pages
        static void Push(Func<Page> page) => Host.Run(() => Host.CurrentPage.Navigation.PushAsync(page()));

        // ---- my bookings

        // a client of their own, so that their bookings are the test's alone
        static string NewClient()
        {
            var data = new RENSANORLogmeInRequestData { Email = Guid.NewGuid().ToString("N") + "@example.com", Password = "secret9", Firstname = "Kim", Lastname = "Lee", Mobile = "07700 900777" };
            var registered = new RENSANORCloudDataStore().RegisterUserAsync(new RENSANORLogmeInRequest { Register = data }).Result;
            Assert.True(registered.IsSuccess, registered.Message);
            return registered.Data.UserId;
        }

        // the next free time at the Soho salon from two days on, booked as the final-booking page books it
        static void Book(string client, params string[] services)
        {
            var store = new RENSANORCloudDataStore();
            var day = DateTime.Today.AddDays(2).ToString("dd/MM/yyyy", Inv);
            var wanted = new RENSANORTimeSlotsRequest { SelectedOptions = new RENSANORSelectedOptions { ClientID = client,
                items = services.Select(s => new RENSANORSelectedOptionsItem { SalonID = "1", ServiceID = s, TeamMemberID = "NA", SelectedDate = day }).ToList() } };
            var slot = store.FindNextAppointmentsAsync(wanted, day).Result.Data.Data[0];
            var options = slot.Bookingoptions.Select(o => new RENSANORMakeBookingOption { SalonID = "1", ServiceID = o.ServiceInfo.ServiceId, TeamMemberID = o.TeamMemberInfo.TeamMemberId, StartDateTime = o.StartDate.ToString("dd/MM/yyyy HH:mm", Inv) });
            var booked = store.MakeBookingAsync(new RENSANORMakeBookingRequest { SelectedOptions = new RENSANORMakeBookingSelectedOptions { Options = options.ToList() } }, "1", client, "", "").Result;
            Assert.True(booked.IsSuccess, booked.Message);
        }

        // the Yes of the question shown on a booking card
        static void Yes() => Click(Button(Host.CurrentPage, "Yes"));

        [Fact]
        public void MyBookingsEmailsABookingCancelsOneOfItsServicesThenTheBooking()
        {
            var client = NewClient();
            Book(client, "101", "105");
            AppStart.Launch(client);
            Assert.True(Host.CurrentPage.FindByName<Frame>("HasBooking").IsVisible);

            Click("ButtonMyBookings");
            var page = Host.CurrentPage;
            Assert.IsType<RENSANORMyBookingsPage>(page);
            Assert.Contains("Ladies Cut & Finish", Texts(page));
            Assert.Contains("FUTURE BOOKINGS", Texts(page));
            Assert.DoesNotContain("PAST BOOKINGS", Texts(page));

            Tap(Icon(page, "icon_mail"));
            Yes();
            Assert.Contains(Host.TakeLines(), l => l.StartsWith("alert: Success | The booking details have been emailed to ", StringComparison.Ordinal));

            Tap(Icon(page, "icon_cancel_pink")); // the first service
            Yes();
            Assert.Contains("alert: Success | The service has been cancelled. -> OK", Host.TakeLines());
            Assert.DoesNotContain("Ladies Cut & Finish", Texts(page));
            Assert.Contains("Conditioning Treatment", Texts(page));

            Tap(Icon(page, "icon_cancel"));
            Yes();
            Assert.Contains("alert: Success | Your booking has been cancelled. -> OK", Host.Lines);
            Assert.DoesNotContain("Conditioning Treatment", Texts(page));
            Assert.Equal("0", Host.CurrentPage.FindByName<RENSANORBottomTabsStackLayout>("Footer").FutureBookingsCount);
        }

        [Theory]
        [InlineData("icon_reschedule", new[] { "Ladies Cut & Finish", "Conditioning Treatment" })] // the booking
        [InlineData("icon_reschedule_red", new[] { "Conditioning Treatment" })] // its last service
        public void RebookingAPastBookingOrOneOfItsServicesGoesOnThroughTheCalendarToTheBasket(string icon, string[] services)
        {
            AppStart.Launch(); // signing in keeps the salons on the device, as rebooking needs
            var login = Host.CurrentPage;
            login.FindByName<Entry>("TextUsername").Text = "jane@example.com";
            login.FindByName<Entry>("TextPassword").Text = "salon123";
            Click("ButtonSignIn");
            Click("ButtonMyBookings");
            var page = Host.CurrentPage;
            Assert.Contains("PAST BOOKINGS", Texts(page));
            Assert.Contains("Rensanor Hair Soho - Friday 20th Nov 2026", Texts(page)); // the seeded past booking, shown last

            Tap(All(page).OfType<CachedImage>().Last(i => (i.Source as FileImageSource)?.File == icon));
            Yes();
            var calendar = Host.CurrentPage;
            Assert.IsType<RENSANORRadCalendarPage>(calendar);
            Host.Run(() => calendar.FindByName<RadCalendar>("calendar").SendCellTapped(DateTime.Today.AddDays(2)));
            Assert.IsType<RENSANORBasketPage>(Host.CurrentPage);
            Assert.Equal("1", App.GlobalBasket.SalonID);
            Assert.Equal(services, App.GlobalBasket.BasketItems.Select(i => i.ServiceName));
        }

        // ---- gift cards

        [Fact]
        public void TheGiftCardTabShowsTheCardsOnSaleAndMineChecksABalanceAndEmailsACard()
        {
            AppStart.Launch("1001");
            Tab("ImgGiftCard");
            var page = Host.CurrentPage;
            Assert.IsType<RENSANORBuyGiftCardPage>(page);
            Assert.Contains("Yours For £45.00", Texts(page));
            Assert.Contains("Birthday present", Texts(page));

            Click("btnCheckGiftCard");
            page.FindByName<Entry>("LabelRefernce").Text = "gc100001";
            Click("ButtonSubmitCode");
            Assert.True(page.FindByName<Frame>("FrameGiftCardInfo").IsVisible);
            Assert.Equal(("£50.00", "£32.50"), (page.FindByName<Label>("GCValue").Text, page.FindByName<Label>("GCBalance").Text));

            Tap(Icon(page, "icon_setting"));
            Tap(Icon(page, "mail"));
            Field(page, "Email").Text = "friend@example.com";
            Click(Button(page, "SEND"));
            Assert.Contains("alert: Success | The gift card has been emailed to friend@example.com. -> OK", Host.Lines);
        }

        [Theory]
        [InlineData("", "alert: Alert | Please enter your gift card reference. -> OK")]
        [InlineData("GC999999", "alert: Error | No gift card was found with this reference. -> OK")]
        public void ABalanceCheckNeedsTheReferenceOfAGiftCard(string reference, string alert)
        {
            AppStart.Launch("1001");
            Tab("ImgGiftCard");
            var page = Host.CurrentPage;
            Click("btnCheckGiftCard");
            page.FindByName<Entry>("LabelRefernce").Text = reference;
            Click("ButtonSubmitCode");
            Assert.Contains(alert, Host.Lines);
            Assert.False(page.FindByName<Frame>("FrameGiftCardInfo").IsVisible);
        }

        [Fact]
        public void BuyingAGiftCardFindsTheAddressByPostcodeAndIsDeclinedUntilBillingPays()
        {
            AppStart.Launch("1001");
            Tab("ImgGiftCard");
            Tap(Labelled(Host.CurrentPage, "Worth £25.00"));
            var page = Host.CurrentPage;
            Assert.Contains("Visa **** **** **** 4242  12/2030", Texts(page)); // the saved card, chosen
            Field(page, "First Name").Text = "Jane";
            Field(page, "Last Name").Text = "Doe";
            Field(page, "PostCode").Text = "w1d 4ab";
            Click("ButtonGetAddress");
            Assert.IsType<RENSANORGetAddressPage>(Host.CurrentPage);
            Tap(Labelled(Host.CurrentPage, "Flat 2, 12 Frith Street, London, Middlesex"));
            Assert.Same(page, Host.CurrentPage);
            Assert.Equal(("Flat 2", "London"), (Field(page, "Address Line1").Text, Field(page, "Town").Text));

            Click("ButtonBuy");
            Assert.Contains("alert: Error | Your card was declined. -> OK", Host.TakeLines());
            Assert.Same(page, Host.CurrentPage);
            backend.Server.Billing.Paid = true;
            try
            {
                Click("ButtonBuy");
            }
            finally
            {
                backend.Server.Billing.Paid = false;
            }
            Assert.IsType<RENSANORBuyGiftCardPage>(Host.CurrentPage);
            Assert.Contains(Host.Lines, l => l.StartsWith("alert: Success | Thank you. Your gift card GC", StringComparison.Ordinal));
            Assert.Contains("Bought online for £25.00", Texts(Host.CurrentPage));
        }

        [Fact]
        public void TheOneTenantsGiftCardPageOpensItsVoucherShop()
        {
            AppStart.Launch("1001");
            Push(() => new GGGiftCardPage());
            Click(Button(Host.CurrentPage, "BUY A GIFT VOUCHER"));
            Assert.Contains("open: https://vouchers.example/promotions/christmas-vouchers", Host.Lines);
        }

        // ---- loyalty

        static int Stamps(Page page) => All(page).OfType<CachedImage>().Count(i => (i.Source as FileImageSource)?.File == "token_stamp.png");

        [Theory]
        [InlineData("RENSANOR-SOHO-CUT", "alert: Success | QR accepted -> OK", 1)]
        [InlineData("RENSANOR-NOWHERE", "alert: Error | Error: This QR code is not recognised. -> OK", 0)]
        public void AQRCodeScannedOnTheLoyaltyPageAddsTheStampTheBackendGives(string code, string alert, int added)
        {
            AppStart.Launch("1001");
            Click("ButtonLoyalty");
            var page = Host.CurrentPage;
            Assert.Equal(new[] { "Colour Club", "Cut Card" }, Texts(page));
            int before = Stamps(page);

            Click("XButton_ScanQR");
            var scanner = (ZXingScannerPage)Host.CurrentPage;
            Host.Run(() => scanner.RaiseScanResult(new ZXing.Result(code, null, null, ZXing.BarcodeFormat.QR_CODE)));
            Assert.Contains(alert, Host.Lines);
            Assert.IsType<RENSANORLoyaltyPage>(Host.CurrentPage);
            Assert.Equal(before + added, Stamps(Host.CurrentPage));
        }

        // ---- contact

        [Fact]
        public void TheContactTabShowsEachSalonWithItsPinHoursAndTeamAndCallsEmailsDirectsAndBooks()
        {
            AppStart.Launch("1001");
            Tab("ImgContact");
            var page = Host.CurrentPage;
            Assert.IsType<BAContactPage>(page);
            Assert.Equal(new[] { "Rensanor Hair Soho", "Rensanor Hair Richmond" }, All(page).OfType<Xamarin.Forms.GoogleMaps.Map>().Select(m => m.Pins.Single().Label));
            Assert.DoesNotContain("The team", Texts(page));
            Tap(Labelled(page, "Open details")); // the first salon's
            Assert.Contains("Opening hours", Texts(page));
            Assert.Contains("9:00 - 20:00", Texts(page)); // Thursday
            Assert.Contains("CLOSED", Texts(page)); // Sunday
            Assert.Contains("Cara", Texts(page));

            Tap(Labelled(page, "Call us"));
            Tap(Labelled(page, "Email us"));
            Tap(((Grid)All(page).OfType<Xamarin.Forms.GoogleMaps.Map>().First().Parent).Children.OfType<BoxView>().First()); // the box over the map
            Assert.Equal(new[] { "open: tel:02079460001", "open: mailto:soho@rensanor-hair.example",
                "open: https://www.google.com/maps/dir/?api=1&origin=your+location&destination=Rensanor+Hair+Soho%2C12+Frith+Street%2CSoho%2CLondon%2C%2CW1D+4AB&travelmode=driving" },
                Host.Lines.Where(l => l.StartsWith("open: ", StringComparison.Ordinal)));

            Click(Button(page, "Make a booking"));
            Assert.IsType<SelectServicePage>(Host.CurrentPage);
            Assert.Equal("1", App.GlobalBasket.SalonID);
        }

        [Fact]
        public void AGuestOnTheContactPageSeesTheServicesOfASalonOrGoesOnToRegister()
        {
            AppStart.Launch();
            Click("ContactButton");
            var page = Host.CurrentPage;
            Assert.IsType<BAContactPage>(page);
            Assert.False(page.FindByName<RENSANORBottomTabsStackLayout>("BottomBar").IsVisible);

            Click(Button(page, "See our services"));
            Assert.IsType<ServicesListPage>(Host.CurrentPage);
            Assert.Equal("1", App.GlobalBasket.SalonID);
            Host.Run(() => page.Navigation.PopAsync());
            Click("RegisterButton");
            Assert.IsType<RENSANORLoginPage>(Host.CurrentPage);
        }

        [Fact]
        public void TheOtherTenantsContactPageCallsAndBooks()
        {
            AppStart.Launch("1001");
            Push(() => new ContactPage(false));
            var page = Host.CurrentPage;
            Assert.Contains("Rensanor Hair Richmond", Texts(page));
            Tap(Labelled(page, "Open details"));
            Click(Button(page, "call"));
            Assert.Contains("open: tel:02079460001", Host.Lines);
            Click(Button(page, "book"));
            Assert.IsType<SelectServicePage>(Host.CurrentPage);
        }

        [Fact]
        public void TheOldContactPageSharesASalonShowsItsHoursAndBooks()
        {
            AppStart.Launch("1001");
            Push(() => new RENSANORContactPage());
            var page = Host.CurrentPage;
            Tap(Labelled(page, "SHARE"));
            Assert.Contains("share: I book my hair appointments with Rensanor Hair Soho\nhttps://facebook.example/rensanorhair", Host.Lines);
            Tap(Labelled(page, "DETAILS"));
            Assert.Contains("Our Soho salon has been cutting and colouring since 2009.", Texts(page));
            Tap(Labelled(page, "MAKE BOOKING"));
            Assert.IsType<RENSANORRadCalendarPage>(Host.CurrentPage);
            Assert.Equal("1", App.GlobalBasket.SalonID);
        }

        // ---- the bottom tabs

        [Theory]
        [InlineData("ImgMe", typeof(RENSANORMePage))]
        [InlineData("ImgBook", typeof(RENSANORSelectSalonPage))]
        [InlineData("ImgGiftCard", typeof(RENSANORBuyGiftCardPage))]
        [InlineData("ImgContact", typeof(BAContactPage))]
        public void EachBottomTabShowsItsPageWhereItsOwnTabDoesNothing(string tab, Type shown)
        {
            AppStart.Launch("1001");
            Tab(tab);
            var page = Host.CurrentPage;
            Assert.IsType(shown, page);
            Tab(tab);
            Assert.Same(page, Host.CurrentPage);
            Tab("ImgMe");
            Assert.IsType<RENSANORMePage>(Host.CurrentPage);
        }
    }
}
