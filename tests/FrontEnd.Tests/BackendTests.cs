/*
 * Calls RENSANORCloudDataStore directly against the Backend collection's shared server and checks
 * both the data returned and the failure results the app branches on. A time search is built from
 * a wanted day and pairs of service and team member. The first free time found is then turned into
 * the booking, payment or price request that follows it. Server state such as bookings, cards,
 * gift cards and stamps carries over between tests. Tests that set the server's ApiKey or
 * Billing.Paid put them back in finally, so later tests see the default key and declined payments.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Salon;
using Salon.Models;
using Xunit;

namespace FrontEnd.Tests
{
    // the app's data store against the started backend stand-in: one test per group of endpoints, then the error paths the app branches on
    [Collection(BackendCollection.Name)]
    public class BackendTests
    {
        /// <summary>
        /// Every request the helpers build is made on behalf of this client.
        /// </summary>
        const string Jane = "1001"; // the seeded client (jane@example.com / salon123), with a saved card, a gift card and loyalty stamps
        /// <summary>
        /// In a custom format the slash is the culture's date separator, so the invariant culture
        /// keeps dates as dd/MM/yyyy whatever the machine's culture.
        /// </summary>
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        readonly BackendFixture backend;

        public BackendTests(BackendFixture backend)
        {
            this.backend = backend;
        }

        /// <summary>
        /// Each access builds a new data store.
        /// </summary>
        static RENSANORCloudDataStore Store => new RENSANORCloudDataStore();

        /// <summary>
        /// The last name is always Test, and every other field is empty unless given.
        /// </summary>
        static RENSANORLogmeInRequest Account(string email, string password, string fid = "", string first = "", string mobile = "") =>
            new RENSANORLogmeInRequest { Register = new RENSANORLogmeInRequestData { Email = email, Password = password, Fid = fid, Faccesstoken = "", FBemail = "", Firstname = first, Lastname = "Test", Mobile = mobile } };

        /// <summary>
        /// Each pair becomes one item for the same salon and day, with the day written as
        /// dd/MM/yyyy.
        /// </summary>
        static RENSANORTimeSlotsRequest Wanted(string salon, DateTime day, params (string service, string tm)[] services) => new RENSANORTimeSlotsRequest
        {
            SelectedOptions = new RENSANORSelectedOptions
            {
                ClientID = Jane,
                items = services.Select(s => new RENSANORSelectedOptionsItem { SalonID = salon, ServiceID = s.service, TeamMemberID = s.tm, SelectedDate = day.ToString("dd/MM/yyyy", Inv) }).ToList()
            }
        };

        // the first free time from two days on, as "find next available" gives it
        static async Task<RENSANORTimeSlotsResponseDatum> FirstFree(string salon, params (string, string)[] services)
        {
            // The search starts on the day after tomorrow.
            var day = DateTime.Today.AddDays(2);
            // The day appears twice: in every request item and as the date the search starts from.
            var found = await Store.FindNextAppointmentsAsync(Wanted(salon, day, services), day.ToString("dd/MM/yyyy", Inv));
            // When no time is found, the backend's message becomes the failure text.
            Assert.True(found.IsSuccess, found.Message);
            // The earliest time found is the first entry.
            return found.Data.Data[0];
        }

        /// <summary>
        /// The start function chooses which form of the option's time is sent. Book uses the parsed
        /// StartDate; Pay and Chosen use StartDateString as the time-slot page had it.
        /// </summary>
        static List<RENSANORMakeBookingOption> Options(RENSANORTimeSlotsResponseDatum slot, string salon, Func<RENSANORTimeSlotsResponseBookingoption, string> start) =>
            slot.Bookingoptions.Select(o => new RENSANORMakeBookingOption { SalonID = salon, ServiceID = o.ServiceInfo.ServiceId, TeamMemberID = o.TeamMemberInfo.TeamMemberId, StartDateTime = start(o) }).ToList();

        // what the final-booking page sends to book without paying
        static RENSANORMakeBookingRequest Book(RENSANORTimeSlotsResponseDatum slot, string salon) => new RENSANORMakeBookingRequest
        {
            SelectedOptions = new RENSANORMakeBookingSelectedOptions { Options = Options(slot, salon, o => o.StartDate.ToString("dd/MM/yyyy HH:mm", Inv)) }
        };

        // what checkout sends to pay: the times as the time-slot page had them
        static RENSANORMakeBookingRequest Pay(RENSANORTimeSlotsResponseDatum slot, string salon) => new RENSANORMakeBookingRequest
        {
            SelectedOptions = new RENSANORMakeBookingSelectedOptions { ClientID = Jane, Items = Options(slot, salon, o => o.StartDateString) }
        };

        /// <summary>
        /// Reuses the booking options as a price request, so GetDepositAmountAsync prices exactly
        /// the time that was found.
        /// </summary>
        static RENSANORTimeSlotsRequest Chosen(RENSANORTimeSlotsResponseDatum slot, string salon) => new RENSANORTimeSlotsRequest
        {
            SelectedOptions = new RENSANORSelectedOptions
            {
                ClientID = Jane,
                items = Options(slot, salon, o => o.StartDateString).Select(o => new RENSANORSelectedOptionsItem { SalonID = o.SalonID, ServiceID = o.ServiceID, TeamMemberID = o.TeamMemberID, StartDateTime = o.StartDateTime }).ToList()
            }
        };

        /// <summary>
        /// The search starts tomorrow, so the result is always in the future. For example, asking
        /// for a Monday on a Monday gives the Monday a week later.
        /// </summary>
        static DateTime Next(DayOfWeek weekday)
        {
            var day = DateTime.Today.AddDays(1);
            while (day.DayOfWeek != weekday) day = day.AddDays(1);
            return day;
        }

        [Fact]
        public async Task ANewClientRegistersLogsInAndKeepsTheirDetailsAndPhoto()
        {
            var registered = await Store.RegisterUserAsync(Account("sam@example.com", "secret9", first: "Sam", mobile: "07700 900555"));
            Assert.True(registered.IsSuccess, registered.Message);
            // The same address in upper case counts as the same email, so the second registration
            // fails.
            Assert.False((await Store.RegisterUserAsync(Account("SAM@example.com", "secret9"))).IsSuccess); // one account per email

            var login = await Store.LoginUserAsync(Account("sam@example.com", "secret9"));
            Assert.True(login.IsSuccess, login.Message);
            var id = login.Data.UserId;
            var me = (await Store.GetUserDetailsAsync(id)).Data.Clients[0];
            // The details return the registered first name and mobile, with the client's ID as
            // Cid.
            Assert.Equal(("Sam", "07700 900555", id), (me.FirstName, me.Mobile, me.Cid));

            me.Town = "Richmond";
            // The town is saved, but the balance sent by the app is replaced by the one the salon
            // keeps.
            me.AccountBalance = "500.00";
            var saved = await Store.UpdateUserDetailAsync(new RENSANORUpdateUserDetails { ClientID = id, Clients = me });
            Assert.True(saved.IsSuccess, saved.Message);
            Assert.Equal(("Richmond", "0.00"), (saved.Data.Clients[0].Town, saved.Data.Clients[0].AccountBalance)); // balances are the salon's

            // These bytes are sent as base64 and must come back unchanged from the image URL.
            var photo = new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, 1, 2, 3 };
            Assert.True((await Store.UpdateUserImageAsync(id, Convert.ToBase64String(photo))).IsSuccess);
            Assert.Equal(photo, await new HttpClient().GetByteArrayAsync((await Store.GetUserDetailsAsync(id)).Data.Clients[0].Clientimage));

            // Forgot password succeeds for a known email, and its message names that email.
            var forgot = await Store.ForgotUserAsync("sam@example.com");
            Assert.True(forgot.IsSuccess);
            Assert.Contains("sam@example.com", forgot.Message);
        }

        [Fact]
        public async Task AWrongPasswordOrAnUnknownEmailIsRefusedWithAMessage()
        {
            var login = await Store.LoginUserAsync(Account("jane@example.com", "not-her-password"));
            Assert.False(login.IsSuccess);
            // A wrong password is refused with a message containing incorrect.
            Assert.Contains("incorrect", login.Message);
            // An unknown email is refused with a non-empty message.
            var forgot = await Store.ForgotUserAsync("nobody@example.com");
            Assert.False(forgot.IsSuccess);
            Assert.False(string.IsNullOrEmpty(forgot.Message));
        }

        [Fact]
        public async Task AFacebookSignInAsksForTheMissingDetailsOnce()
        {
            // A Facebook ID with no password signs in but flags that details are missing.
            var first = await Store.LoginUserAsync(Account("fay@example.com", "", fid: "fb-42", first: "Fay"));
            Assert.True(first.IsSuccess, first.Message);
            Assert.True(first.Data.MissingDetails);

            var missing = new RENSANORMissingDetails { Clientid = first.Data.UserId, Password = "fbpass1", Mobile = "07700 900777", EmailOptout = 1 };
            var set = await Store.SetMissingDetails(new RENSANORMissingDetailsRequest { MissingDetails = missing });
            Assert.True(set.IsSuccess, set.Message);
            // Signing in again by the Facebook ID alone finds the account with nothing missing.
            Assert.False((await Store.LoginUserAsync(Account("", "", fid: "fb-42"))).Data.MissingDetails);
            // The password set with the details now logs in by email to the same account.
            Assert.Equal(first.Data.UserId, (await Store.LoginUserAsync(Account("fay@example.com", "fbpass1"))).Data.UserId);
        }

        [Fact]
        public async Task AnotherTokenIsRefusedAsTokenExpired()
        {
            var key = backend.Server.ApiKey;
            // A key the app doesn't send makes each endpoint tried here answer Token Expired, the
            // message the app branches on.
            backend.Server.ApiKey = "ROTATED_KEY";
            try
            {
                var login = await Store.LoginUserAsync(Account("jane@example.com", "salon123"));
                Assert.Equal((false, "Token Expired"), (login.IsSuccess, login.Message));
                var services = await Store.GetSalonServiceListAsync("1");
                Assert.Equal((false, "Token Expired"), (services.IsSuccess, services.Message));
                var addresses = await Store.GetAddressesForPostcodeAsync("W1D 4AB", Jane);
                Assert.Equal((false, "Token Expired"), (addresses.IsSuccess, addresses.Message));
            }
            finally
            {
                // Restores the key, since every later test in the collection needs it to match.
                backend.Server.ApiKey = key;
            }
        }

        [Fact]
        public async Task TheCatalogueSyncsSettingsSalonsServicesAndTeams()
        {
            var updated = await Store.GetLastUpdatedDate();
            Assert.True(updated.IsSuccess);
            Assert.False(updated.Data.Blue);
            // ParseExact throws on any other format, so the parse itself is the assertion.
            DateTime.ParseExact(updated.Data.RefreshedOn, "yyyy/MM/dd HH:mm:ss", Inv);

            var settings = (await Store.GetSettingsAsync()).AppSettings;
            Assert.Equal("£", settings.Currency);
            // The version parses as 1.0.
            Assert.Equal(1.0f, float.Parse(settings.AndroidAppversion, Inv));
            // Colours are a hash followed by six upper-case hex digits.
            Assert.Matches("^#[0-9A-F]{6}$", settings.PrimaryAppColor);
            Assert.StartsWith(backend.Server.BaseUrl, settings.LogoImage);

            var salons = await Store.GetSalonTeamAsync();
            Assert.Contains("success", salons.Message);
            var soho = salons.Data.Salons[0];
            // Opening times hold one comma-separated entry per weekday, starting with Sunday.
            Assert.Equal(7, soho.SalonOpeningTime.Split(',').Length);
            Assert.StartsWith("Sunday: Closed,Monday: 09:00 - 17:30", soho.SalonOpeningTime);
            Assert.NotNull(soho.SpecialDays);
            Assert.Equal(3, soho.Team.Count);
            Assert.Equal(2, (await Store.GetSalonListAsync()).Data.Salons.Count);

            var services = await Store.GetSalonServiceListAsync("1");
            Assert.Equal("1", services.Data.SalonID);
            var colour = services.Data.Services.Single(s => s.ServiceId == "103");
            Assert.True(colour.SkinTestRequired);
            // The colour service's upgrade points at a service of the same salon.
            Assert.Contains(services.Data.Services, s => s.ServiceId == colour.UpgradeServiceID);
            // The date in this request is written with the month's full name, unlike the
            // dd/MM/yyyy used elsewhere.
            var answered = new SelectOptionMainObject { SelectedOptions = new SelectedOptions { ClientID = Jane, items = new List<RENSANORQuestionRequestOptionItem>
                { new RENSANORQuestionRequestOptionItem { SalonID = "1", ServiceID = "103", TeamMemberID = "0", SelectedDate = DateTime.Today.ToString("dd/MMMM/yyyy", Inv) } } } };
            Assert.True((await Store.RecordWrongQuestionMarkedAsync(services.Data.Questions[0].id, answered)).IsSuccess);

            var colourists = await Store.GetServiceTeamMemberListAsync("1", "103");
            // Each entry joins a colourist's name, price and duration in minutes.
            Assert.Equal(new[] { "Anna Berg £90.00 90", "Cara Diaz £85.00 90" }, colourists.Data.TeamMembers.Select(m => m.TeamMember + " " + m.Price + " " + m.Duration));
            var monday = await Store.GetGGTM(new API_GG_Request { SalonID = "1", SelectedDate = Next(DayOfWeek.Monday).ToString("dd/MM/yyyy", Inv) });
            Assert.Contains("success", monday.Status);
            // On a Monday the team member on a day off is still listed, with (Day off) after the
            // name.
            Assert.Contains(monday.Data.TeamMembers, m => m.TeamMember == "Anna Berg (Day off)");
        }

        [Fact]
        public async Task FreeTimesFollowOpeningHoursDurationsAndBookings()
        {
            var slot = await FirstFree("1", ("101", "12"));
            var option = slot.Bookingoptions.Single();
            // Service 101 with team member 12 takes 45 minutes and costs 40.
            Assert.Equal(("12", 45.0, 40.0), (option.TeamMemberInfo.TeamMemberId, (option.FinishDate - option.StartDate).TotalMinutes, option.Price));
            // Optiondate gives the same start as the first option, written as dd/MM/yyyy HH:mm.
            Assert.Equal(option.StartDate, DateTime.ParseExact(slot.Optiondate, "dd/MM/yyyy HH:mm", Inv));

            // Service 101 can be booked without paying, unlike service 103.
            var booked = await Store.MakeBookingAsync(Book(slot, "1"), "1", Jane, "", "");
            Assert.True(booked.IsSuccess, booked.Message);
            Assert.False((await Store.MakeBookingAsync(Book(slot, "1"), "1", Jane, "", "")).IsSuccess); // taken now
            var sameDay = await Store.FindAppointmentsAsync(Wanted("1", option.StartDate.Date, ("101", "12")));
            // Two spans overlap when each starts before the other finishes, so no time found that
            // day may overlap the booking.
            Assert.DoesNotContain(sameDay.Data.Data, d => d.Bookingoptions[0].StartDate < option.FinishDate && option.StartDate < d.Bookingoptions[0].FinishDate);

            var mine = (await Store.GetMyBookingListAsync(Jane)).Data.Bookings.Single(b => b.BookingID == booked.Data.Result);
            // The booking's date comes without a time zone, and its line's start is given in Unix
            // seconds; both must equal the booked start.
            Assert.Equal(option.StartDate, DateTime.ParseExact(mine.BookingDate, "yyyy-MM-ddTHH:mm:ss", Inv));
            Assert.Equal(option.StartDate, new DateTime(1970, 1, 1).AddSeconds(mine.BookingLines[0].StartTimeStamp));
        }

        [Fact]
        public async Task NoFreeTimesOnAClosedDayOrOnTheTeamMembersDayOff()
        {
            // The salon is closed on Sundays, so the search fails with a message containing closed
            // and no times.
            var closed = await Store.FindAppointmentsAsync(Wanted("1", Next(DayOfWeek.Sunday), ("101", "NA")));
            Assert.False(closed.IsSuccess);
            Assert.Contains("closed", closed.Message);
            Assert.Empty(closed.Data.Data);
            // Service 103 with team member 11 on a Monday falls on that member's day off.
            var annasDayOff = await Store.FindAppointmentsAsync(Wanted("1", Next(DayOfWeek.Monday), ("103", "11")));
            Assert.False(annasDayOff.IsSuccess);
            Assert.False(string.IsNullOrEmpty(annasDayOff.Message));
        }

        [Fact]
        public async Task APromoCodeLowersThePriceAndAnInvalidOneGivesNoDiscount()
        {
            var slot = await FirstFree("1", ("103", "11"));
            var plain = (await Store.GetDepositAmountAsync(Chosen(slot, "1"), "1", Jane, "")).Data;
            // Without a code, the 90 price needs a deposit of 20.
            Assert.Equal((0.0, 20.0, 90.0), (plain.AutoDiscount, plain.DepositAmount, plain.FullAmount));
            // The lower-case code spring10 takes 10 percent off: 9 off 90 leaves 81, and the
            // description comes back upper-cased.
            var spring = (await Store.GetDepositAmountAsync(Chosen(slot, "1"), "1", Jane, "spring10")).Data;
            Assert.Equal((9.0, 81.0, "SPRING10"), (spring.AutoDiscount, spring.FullAmount, spring.Discountdescription));
            var invalid = await Store.GetDepositAmountAsync(Chosen(slot, "1"), "1", Jane, "BOGUS");
            // An unknown code still succeeds, just with no discount.
            Assert.Equal((true, 0.0), (invalid.IsSuccess, invalid.Data.AutoDiscount));
        }

        [Fact]
        public async Task ADepositIsTakenFromASavedCardOnlyWhenBillingPays()
        {
            var slot = await FirstFree("1", ("103", "11"));
            // Service 103 needs a deposit, so booking without paying is refused with a message
            // about the deposit.
            var unpaid = await Store.MakeBookingAsync(Book(slot, "1"), "1", Jane, "", "");
            Assert.False(unpaid.IsSuccess);
            Assert.Contains("deposit", unpaid.Message);

            var card = (await Store.GetStripeCardsAsync(Jane, "1")).Data.Cards.Single();
            Assert.Equal(("Visa", "4242"), (card.Brand, card.Last4));
            // While Billing.Paid is false, the saved card is declined.
            var declined = await Store.MakePaymentAsync(Pay(slot, "1"), "1", Jane, "", "", false, card.CardID, "2000", "");
            Assert.False(declined.IsSuccess);
            Assert.Contains("declined", declined.Message);

            // Paid makes charges succeed; finally sets it back so other tests see declines again.
            backend.Server.Billing.Paid = true;
            try
            {
                var paid = await Store.MakePaymentAsync(Pay(slot, "1"), "1", Jane, "", "", false, card.CardID, "2000", "");
                Assert.True(paid.IsSuccess, paid.Message);
                Assert.Contains((await Store.GetMyBookingListAsync(Jane)).Data.Bookings, b => b.BookingID == paid.Data.Result);
            }
            finally
            {
                backend.Server.Billing.Paid = false;
            }
            // Deleting the only card leaves the list empty.
            Assert.True((await Store.DeleteStripeCardAsync(Jane, card.CardID, "1")).IsSuccess);
            Assert.Empty((await Store.GetStripeCardsAsync(Jane, "1")).Data.Cards);
        }

        [Fact]
        public async Task ABookingIsEmailedRebookedAndCancelledLineByLine()
        {
            // Two services in one search come back as options that run one after the other.
            var slot = await FirstFree("1", ("101", "NA"), ("105", "13"));
            Assert.Equal(slot.Bookingoptions[0].FinishDate, slot.Bookingoptions[1].StartDate); // one after the other
            var booked = await Store.MakeBookingAsync(Book(slot, "1"), "1", Jane, "Window seat please", "");
            Assert.True(booked.IsSuccess, booked.Message);
            var id = booked.Data.Result;

            Assert.True((await Store.SendMyBookingEmailAsync(id)).IsSuccess);
            var again = await Store.ReBookMyBookingAsync(id);
            // Rebooking returns each service of the booking with its salon.
            Assert.Equal(new[] { "101 1", "105 1" }, again.Data.Services.Select(s => s.Serviceid + " " + s.Salonid));
            var lines = (await Store.GetMyBookingListAsync(Jane)).Data.Bookings.Single(b => b.BookingID == id).BookingLines;
            // Rebooking a single line returns only that line's service.
            Assert.Equal("105", (await Store.ReBookMyBookingServiceAsync(id, lines[1].BookingLineId)).Data.Services.Single().Serviceid);

            // Cancelling one line leaves the booking with a single line; cancelling the booking
            // then removes it from the list.
            Assert.True((await Store.CancelMyBookingLineAsync(id, lines[1].BookingLineId)).IsSuccess);
            Assert.Single((await Store.GetMyBookingListAsync(Jane)).Data.Bookings.Single(b => b.BookingID == id).BookingLines);
            Assert.True((await Store.CancelMyBookingAsync(id)).IsSuccess);
            Assert.DoesNotContain((await Store.GetMyBookingListAsync(Jane)).Data.Bookings, b => b.BookingID == id);

            Assert.True((await Store.RateItAsync(new RENSANORRateItRequest { ClientID = Jane, Rating = "5", Feedback = "Lovely" })).IsSuccess);
        }

        [Fact]
        public async Task GiftCardsAreListedFoundByReferenceEmailedAndPrinted()
        {
            Assert.Equal(3, (await Store.GetDenominationListAsync()).Data.Denomination.Count);
            var mine = (await Store.GetBoughtGiftCardListAsync(Jane)).Data.GiftCards.Single(g => g.Reference == "GC100001");
            Assert.Equal(32.5, mine.Balance);
            Assert.True(mine.ExpiryDate > mine.ValidFromDate);

            // The reference is matched after trimming spaces and ignoring case.
            var balance = await Store.GetGiftCardBalanceAsync(" gc100001 ");
            Assert.Equal((true, 32.5), (balance.IsSuccess, balance.Data.Balance));
            var unknown = await Store.GetGiftCardBalanceAsync("GC999999");
            Assert.False(unknown.IsSuccess);
            Assert.False(string.IsNullOrEmpty(unknown.Message));

            var request = new RENSANORSendEmailRequest { ClientID = Jane, Reference = "GC100001", EmailAddress = "friend@example.com" };
            Assert.True((await Store.SendMyGCAnEmailAsync(request)).IsSuccess);
            Assert.Contains("GC100001", (await Store.PrintMyGiftCardAsync(request)).Data.Print);
        }

        [Fact]
        public async Task BuyingAGiftCardIsDeclinedUntilBillingPays()
        {
            // Denomination 2 buys a card worth 50, as the last check shows.
            var order = new RENSANORBuyGCRequest { DenominationID = "2", NewCard = true, StripeTokenID = "pm_card_test", ClientID = Jane, Address = new RENSANORBuyGCAddress() };
            var declined = await Store.BuyAGiftCardAsync(order);
            Assert.False(declined.IsSuccess);
            Assert.Contains("declined", declined.Message);

            backend.Server.Billing.Paid = true;
            try
            {
                Assert.True((await Store.BuyAGiftCardAsync(order)).IsSuccess);
            }
            finally
            {
                backend.Server.Billing.Paid = false;
            }
            // The new card must differ from the seeded one and have its full value of 50 as
            // balance.
            Assert.Contains((await Store.GetBoughtGiftCardListAsync(Jane)).Data.GiftCards, g => g.Reference != "GC100001" && g.Value == 50 && g.Balance == 50);
        }

        [Fact]
        public async Task AScannedQRCodeAddsALoyaltyStamp()
        {
            // Counts the stamps collected on loyalty card 1.
            int Stamps(RENSANORLoyaltyResponse r) => r.Data.LoyaltyCards.Single(c => c.LoyaltyCardID == "1").ClientStampsCollected;
            var before = await Store.GetLoyaltyCardsAsync(Jane);
            Assert.Contains("success", before.Status);

            Assert.Contains("success", (await Store.GetQRResponseAsync(Jane, "RENSANOR-SOHO-COLOUR")).Message.ToLower());
            // One scan of the known code adds exactly one stamp.
            Assert.Equal(Stamps(before) + 1, Stamps(await Store.GetLoyaltyCardsAsync(Jane)));
            // Any other code gets a message without success.
            Assert.DoesNotContain("success", (await Store.GetQRResponseAsync(Jane, "SOMETHING-ELSE")).Message.ToLower());
        }

        [Fact]
        public async Task APostcodeLooksUpItsAddresses()
        {
            // The postcode is found without its space and in lower case.
            var found = await Store.GetAddressesForPostcodeAsync("w1d4ab", Jane);
            Assert.True(found.IsSuccess);
            Assert.Equal(("London", 3), (found.Town, found.AddressInfoList.Count));
            // An unknown postcode still succeeds, with an empty address list rather than a
            // failure.
            var none = await Store.GetAddressesForPostcodeAsync("ZZ9 9ZZ", Jane);
            Assert.True(none.IsSuccess);
            Assert.Empty(none.AddressInfoList);
        }
    }
}
