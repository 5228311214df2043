/*
 * drives what a client does after booking, each test launching the app and walking the pages
 * through the shared Screen helpers. The backend comes from the shared collection. Covered are My
 * bookings (email, cancel, rebook), gift cards (sale, balance, purchase, print), loyalty stamps by
 * QR scan, the contact pages and the bottom tabs. Tests that change Billing.Paid reset it in
 * finally. Others change settings or salon lists saved on the device, write them back through
 * IUserInfo, and open the page again so it reads the change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FFImageLoading.Forms;
using Newtonsoft.Json;
using Salon;
using Salon.Interfaces;
using Salon.Models;
using Salon.Controls;
using Salon.Views;
using Telerik.XamarinForms.Input;
using Xamarin.Forms;
using Xamarin.Forms.Headless;
using Xunit;
using ZXing.Net.Mobile.Forms;
using static FrontEnd.Tests.Screen;

namespace FrontEnd.Tests
{
    // the jobs a client does after booking, from the app's start: my bookings, gift cards, loyalty stamps, contact, the bottom tabs
    [Collection(BackendCollection.Name)]
    public class ManageTests
    {
        /// <summary>
        /// the collection's backend, used here for Billing.Paid and the salon's open days.
        /// </summary>
        readonly BackendFixture backend;

        public ManageTests(BackendFixture backend)
        {
            this.backend = backend;
        }

        /// <summary>
        /// the first image on the page whose file source matches; other kinds of source give null
        /// through as and never match.
        /// </summary>
        static CachedImage Icon(string file) => All(Host.CurrentPage).OfType<CachedImage>().First(i => (i.Source as FileImageSource)?.File == file);

        /// <summary>
        /// the tab bar must be the single visible one on the page; the named tab is looked up
        /// inside it and tapped.
        /// </summary>
        static void Tab(string name) => Tap((Element)All(Host.CurrentPage).OfType<RENSANORBottomTabsStackLayout>().Single(Shown).FindByName(name));

        // ---- my bookings

        // the Yes of the question shown on a booking card
        static void Yes() => Tap(ButtonWith("Yes"));

        [Fact]
        public async Task MyBookingsEmailsABookingCancelsOneOfItsServicesThenTheBooking()
        {
            // a fresh address per run, as Guid "N" gives 32 hex digits without hyphens, so the new
            // client starts with no bookings.
            var client = await NewClient(Guid.NewGuid().ToString("N") + "@example.com", "Kim"); // their bookings are the test's alone
            // books the next free times for services 101 and 105, which the page then shows as the
            // cut and the Conditioning Treatment.
            BookNext(client, "101", "105");
            AppStart.Launch(client);
            // the Me page shows the HasBooking frame once the client has a future booking.
            Assert.True(Named<Frame>("HasBooking").IsVisible);

            Tap("ButtonMyBookings");
            Assert.IsType<RENSANORMyBookingsPage>(Host.CurrentPage);
            Assert.Contains("Ladies Cut & Finish", Texts());
            Assert.Contains("FUTURE BOOKINGS", Texts());
            Assert.DoesNotContain("PAST BOOKINGS", Texts());

            Tap(Icon("icon_mail"));
            Yes();
            // the email confirmation names the client's address, so only the alert's start is
            // matched.
            Assert.Contains(Host.TakeLines(), l => l.StartsWith("alert: Success | The booking details have been emailed to ", StringComparison.Ordinal));

            // cancelling one service leaves the booking in place with its other service.
            Tap(Icon("icon_cancel_pink")); // the first service
            Yes();
            Assert.Contains("alert: Success | The service has been cancelled. -> OK", Host.TakeLines());
            Assert.DoesNotContain("Ladies Cut & Finish", Texts());
            Assert.Contains("Conditioning Treatment", Texts());

            // cancelling the whole booking empties the list, and the footer's count, a string,
            // drops to "0".
            Tap(Icon("icon_cancel"));
            Yes();
            Assert.Contains("alert: Success | Your booking has been cancelled. -> OK", Host.Lines);
            Assert.DoesNotContain("Conditioning Treatment", Texts());
            Assert.Equal("0", Named<RENSANORBottomTabsStackLayout>("Footer").FutureBookingsCount);
        }

        [Theory]
        [InlineData("icon_reschedule", new[] { "Ladies Cut & Finish", "Conditioning Treatment" })] // the booking
        [InlineData("icon_reschedule_red", new[] { "Conditioning Treatment" })] // its last service
        public void RebookingAPastBookingOrOneOfItsServicesGoesOnThroughTheCalendarToTheBasket(string icon, string[] services)
        {
            AppStart.Launch(); // signing in keeps the salons on the device, as rebooking needs
            LogIn("jane@example.com", "salon123");
            Tap("ButtonMyBookings");
            var page = Host.CurrentPage;
            Assert.Contains("PAST BOOKINGS", Texts());
            Assert.Contains("Rensanor Hair Soho - Friday 20th Nov 2026", Texts()); // the seeded past booking, shown last

            // Last picks the icon on the seeded past booking, which is shown last.
            Tap(All(page).OfType<CachedImage>().Last(i => (i.Source as FileImageSource)?.File == icon));
            Yes();
            var calendar = Host.CurrentPage;
            Assert.IsType<RENSANORRadCalendarPage>(calendar);
            // the first open day of salon 1 is tapped on the calendar that rebooking opens.
            Host.Run(() => calendar.FindByName<RadCalendar>("calendar").SendCellTapped(backend.OpenDays("1").First()));
            Assert.IsType<RENSANORBasketPage>(Host.CurrentPage);
            Assert.Equal("1", App.GlobalBasket.SalonID);
            // the basket holds salon 1 and the rebooked services in order: both of the booking's
            // services, or only its last one.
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
            Assert.Contains("Yours For £45.00", Texts());
            Assert.Contains("Birthday present", Texts());

            Tap("btnCheckGiftCard");
            // a lowercase reference still finds the card, showing its value £50.00 and balance
            // £32.50.
            page.FindByName<Entry>("LabelRefernce").Text = "gc100001";
            Tap("ButtonSubmitCode");
            Assert.True(page.FindByName<Frame>("FrameGiftCardInfo").IsVisible);
            Assert.Equal(("£50.00", "£32.50"), (page.FindByName<Label>("GCValue").Text, page.FindByName<Label>("GCBalance").Text));

            Tap(Icon("icon_setting"));
            // the settings icon reveals the mail icon, which opens the form for the friend's
            // address.
            Tap(Icon("mail"));
            Field("Email").Text = "friend@example.com";
            Tap(ButtonWith("SEND"));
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
            Tap("btnCheckGiftCard");
            page.FindByName<Entry>("LabelRefernce").Text = reference;
            Tap("ButtonSubmitCode");
            Assert.Contains(alert, Host.Lines);
            // neither a blank nor an unknown reference shows the card's info frame.
            Assert.False(page.FindByName<Frame>("FrameGiftCardInfo").IsVisible);
        }

        [Fact]
        public void BuyingAGiftCardFindsTheAddressByPostcodeAndIsDeclinedUntilBillingPays()
        {
            AppStart.Launch("1001");
            Tab("ImgGiftCard");
            Tap(Labelled("Worth £25.00"));
            var page = Host.CurrentPage;
            Assert.Contains("Visa **** **** **** 4242  12/2030", Texts()); // the saved card, chosen
            Field("First Name").Text = "Jane";
            Field("Last Name").Text = "Doe";
            // a lowercase postcode is accepted, and the chosen address line fills the first line
            // and the town.
            Field("PostCode").Text = "w1d 4ab";
            Tap("ButtonGetAddress");
            Assert.IsType<RENSANORGetAddressPage>(Host.CurrentPage);
            Tap(Labelled("Flat 2, 12 Frith Street, London, Middlesex"));
            Assert.Same(page, Host.CurrentPage);
            Assert.Equal(("Flat 2", "London"), (Field("Address Line1").Text, Field("Town").Text));

            Tap("ButtonBuy");
            // with Paid false the purchase is declined and the form stays open for another try.
            Assert.Contains("alert: Error | Your card was declined. -> OK", Host.TakeLines());
            Assert.Same(page, Host.CurrentPage);
            backend.Server.Billing.Paid = true;
            try
            {
                Tap("ButtonBuy");
            }
            finally
            {
                backend.Server.Billing.Paid = false;
            }
            Assert.IsType<RENSANORBuyGiftCardPage>(Host.CurrentPage);
            // once billing pays, the app returns to the gift card page, whose alert gives the new
            // card's reference starting with GC and whose list shows the card bought for £25.00.
            Assert.Contains(Host.Lines, l => l.StartsWith("alert: Success | Thank you. Your gift card GC", StringComparison.Ordinal));
            Assert.Contains("Bought online for £25.00", Texts());
        }

        [Fact]
        public void WithoutABackgroundImageAGiftCardOnSaleStillShowsTheSavedCard()
        {
            AppStart.Launch("1001");
            App.AppSettings.BackgroundImage = "";
            Tab("ImgGiftCard");
            Tap(Labelled("Worth £25.00"));
            // the saved card still shows with no background image set.
            Assert.Contains("Visa **** **** **** 4242  12/2030", Texts());
        }

        [Fact]
        public void TheOneTenantsGiftCardPageOpensItsVoucherShop()
        {
            AppStart.Launch("1001");
            Push(() => new GGGiftCardPage());
            Tap(ButtonWith("BUY A GIFT VOUCHER"));
            // the button opens the voucher shop, recorded by Host as an open line.
            Assert.Contains("open: https://vouchers.example/promotions/christmas-vouchers", Host.Lines);
        }

        [Fact]
        public void AGiftCardPrintsFromTheAppsActivity()
        {
            AppStart.Launch("1001");
            var card = new WebView { Source = new HtmlWebViewSource { Html = "<p>GC100001</p>" } };
            // the print service comes from DependencyService and is run inside Host.Run; Host
            // records the print job's title.
            Host.Run(() => DependencyService.Get<RENSANORGiftCardPrint>().Print(card));
            Assert.Contains("print: EvdaVel Gift Card Print", Host.Lines);
        }

        // ---- loyalty

        static int Stamps(Page page) => All(page).OfType<CachedImage>().Count(i => (i.Source as FileImageSource)?.File == "token_stamp.png");

        [Theory]
        [InlineData("RENSANOR-SOHO-CUT", "alert: Success | QR accepted -> OK", 1)]
        [InlineData("RENSANOR-NOWHERE", "alert: Error | Error: This QR code is not recognised. -> OK", 0)]
        public void AQRCodeScannedOnTheLoyaltyPageAddsTheStampTheBackendGives(string code, string alert, int added)
        {
            AppStart.Launch("1001");
            Tap("ButtonLoyalty");
            var page = Host.CurrentPage;
            // the loyalty page lists exactly the two cards, and the stamps are counted before the
            // scan.
            Assert.Equal(new[] { "Colour Club", "Cut Card" }, Texts());
            int before = Stamps(page);

            Tap("XButton_ScanQR");
            var scanner = (ZXingScannerPage)Host.CurrentPage;
            // the scan result is raised on the scanner page with no raw bytes or points, as a QR
            // code would be.
            Host.Run(() => scanner.RaiseScanResult(new ZXing.Result(code, null, null, ZXing.BarcodeFormat.QR_CODE)));
            Assert.Contains(alert, Host.Lines);
            Assert.Same(page, Host.CurrentPage);
            // an accepted code adds one stamp; an unknown one adds none, and the app returns to
            // the loyalty page in both cases.
            Assert.Equal(before + added, Stamps(page));
        }

        // ---- contact

        [Fact]
        public void TheContactTabShowsEachSalonWithItsPinHoursAndTeamAndCallsEmailsDirectsAndBooks()
        {
            AppStart.Launch("1001");
            Tab("ImgContact");
            var page = Host.CurrentPage;
            Assert.IsType<BAContactPage>(page);
            // each map holds one pin, labelled with its salon, in the order the salons are listed.
            Assert.Equal(new[] { "Rensanor Hair Soho", "Rensanor Hair Richmond" }, All(page).OfType<Xamarin.Forms.GoogleMaps.Map>().Select(m => m.Pins.Single().Label));
            // the team is hidden until a salon's details are opened.
            Assert.DoesNotContain("The team", Texts());
            Assert.Equal(2, All(page).OfType<Button>().Count(b => b.Text == "Make a booking")); // one summary a salon
            Tap(Labelled("Open details")); // the first salon's
            Assert.Contains("Opening hours", Texts());
            // opening the first salon's details shows its hours, Thursday's open times and Sunday
            // as CLOSED, and its team.
            Assert.Contains("9:00 - 20:00", Texts()); // Thursday
            Assert.Contains("CLOSED", Texts()); // Sunday
            Assert.Contains("Cara", Texts());

            Tap(Labelled("Call us"));
            Tap(Labelled("Email us"));
            Tap(((Grid)All(page).OfType<Xamarin.Forms.GoogleMaps.Map>().First().Parent).Children.OfType<BoxView>().First()); // the box over the map
            // call, email and directions must open in this order, each as an open line.
            Assert.Equal(new[] { "open: tel:02079460001", "open: mailto:soho@rensanor-hair.example",
                "open: https://www.google.com/maps/dir/?api=1&origin=your+location&destination=Rensanor+Hair+Soho%2C12+Frith+Street%2CSoho%2CLondon%2C%2CW1D+4AB&travelmode=driving" },
                Host.Lines.Where(l => l.StartsWith("open: ", StringComparison.Ordinal)));

            Tap(ButtonWith("Make a booking"));
            Assert.IsType<SelectServicePage>(Host.CurrentPage);
            // Make a booking on a summary goes to services with salon 1 in the global basket.
            Assert.Equal("1", App.GlobalBasket.SalonID);
        }

        [Fact]
        public void AGuestOnTheContactPageSeesTheServicesOfASalonOrGoesOnToRegister()
        {
            AppStart.Launch();
            Tap("ContactButton");
            var page = Host.CurrentPage;
            Assert.IsType<BAContactPage>(page);
            // a guest's contact page has no bottom bar.
            Assert.False(page.FindByName<RENSANORBottomTabsStackLayout>("BottomBar").IsVisible);

            Tap(ButtonWith("See our services"));
            Assert.IsType<ServicesListPage>(Host.CurrentPage);
            Assert.Equal("1", App.GlobalBasket.SalonID);
            // back to the contact page after seeing the services, where Register leads to login.
            Host.Run(() => page.Navigation.PopAsync());
            Tap("RegisterButton");
            Assert.IsType<RENSANORLoginPage>(Host.CurrentPage);
        }

        // the contact tab once the salon's settings on the device have changed (the first visit keeps the salons there)
        static void ToContactTabWith(Action<RENSANORAppSettings> change)
        {
            // the first contact visit stores the salons, and the return to Me leaves the contact
            // page before its settings change.
            AppStart.Launch("1001");
            Tab("ImgContact");
            Tab("ImgMe");
            var saved = DependencyService.Get<IUserInfo>();
            // the saved settings are read back, changed and saved again, so the second contact
            // visit is built from the change.
            App.AppSettings = JsonConvert.DeserializeObject<RENSANORAppSettings>(saved.GetSettingsData());
            change(App.AppSettings);
            saved.SaveSettingsData(JsonConvert.SerializeObject(App.AppSettings));
            Tab("ImgContact");
        }

        [Fact]
        public void TheContactTabShowsTheSalonsWhenTheSalonHasNoTwitterLink()
        {
            ToContactTabWith(settings => settings.TwitterLink = null);
            Assert.Equal(2, All(Host.CurrentPage).OfType<Button>().Count(b => b.Text == "Make a booking"));
            Assert.DoesNotContain(Host.Lines, l => l.StartsWith("alert:"));
        }

        [Fact]
        public void ACardColourInRgbaFormTintsTheSalonCardsOfBothContactPages()
        {
            ToContactTabWith(settings => settings.ContactCardBgColor = "rgba(255,204,102,0.5)");
            // rgba(255,204,102,0.5) becomes 1.0, 0.8, 0.4 with alpha 0.5 after each channel is
            // divided by 255.
            var card = Color.FromRgba(255 / 255.0, 204 / 255.0, 102 / 255.0, 0.5);
            // exactly two frames, one per salon card, must carry that colour on each contact page.
            Assert.Equal(2, All(Host.CurrentPage).OfType<Frame>().Count(f => f.BackgroundColor.Equals(card)));
            Push(() => new ContactPage(false));
            Assert.Equal(2, All(Host.CurrentPage).OfType<Frame>().Count(f => f.BackgroundColor.Equals(card)));
        }

        [Fact]
        public void TheOtherTenantsContactPageSaysWhenASalonHasNoPhoneOrEmail()
        {
            AppStart.Launch("1001");
            var saved = DependencyService.Get<IUserInfo>();
            // the first push stores the salon list, which is then edited so the first salon has an
            // empty phone and email.
            Push(() => new ContactPage(false)); // keeps the salons on the device
            var salons = JsonConvert.DeserializeObject<List<RENSANORSalon>>(saved.GetSalonList());
            salons[0].PhoneNumber = salons[0].EmailAddress = "";
            saved.SaveSalonList(JsonConvert.SerializeObject(salons));
            Push(() => new ContactPage(false));
            Tap(Labelled("Open details"));
            Tap(ButtonWith("call"));
            Tap(ButtonWith("email"));
            // call and email each raise their own error alert, in that order.
            Assert.Equal(new[] { "alert: Error | No phone number is available. -> OK", "alert: Error | No valid email address is available. -> OK" },
                Host.Lines.Where(l => l.StartsWith("alert:")));
        }

        [Fact]
        public void TheOtherTenantsContactPageCallsAndBooks()
        {
            AppStart.Launch("1001");
            Push(() => new ContactPage(false));
            Assert.Contains("Rensanor Hair Richmond", Texts());
            Tap(Labelled("Open details"));
            Tap(ButtonWith("call"));
            // call opens the salon's number, and book goes on to services.
            Assert.Contains("open: tel:02079460001", Host.Lines);
            Tap(ButtonWith("book"));
            Assert.IsType<SelectServicePage>(Host.CurrentPage);
        }

        [Fact]
        public void TheOldContactPageSharesASalonShowsItsHoursAndBooks()
        {
            AppStart.Launch("1001");
            Push(() => new RENSANORContactPage());
            Tap(Labelled("SHARE"));
            // Host records the text and link handed to sharing.
            Assert.Contains("share: I book my hair appointments with Rensanor Hair Soho\nhttps://facebook.example/rensanorhair", Host.Lines);
            Tap(Labelled("DETAILS"));
            Assert.Contains("Our Soho salon has been cutting and colouring since 2009.", Texts());
            Tap(Labelled("MAKE BOOKING"));
            Assert.IsType<RENSANORRadCalendarPage>(Host.CurrentPage);
            // MAKE BOOKING opens the calendar with salon 1 in the global basket.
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
            // tapping the tab that is already shown keeps the very same page, and Me then always
            // leads back to the Me page.
            Tab(tab);
            Assert.Same(page, Host.CurrentPage);
            Tab("ImgMe");
            Assert.IsType<RENSANORMePage>(Host.CurrentPage);
        }
    }
}
