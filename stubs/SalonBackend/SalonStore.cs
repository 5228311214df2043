// Stand-in for the salon company's booking backend: its in-memory store, seeded from SalonData.json, and its rules
// (accounts, salons and their team, services, free time slots, bookings, deposits and promo codes).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace SalonBackend
{
    class SalonData
    {
        public string ApiKey;
        public Dictionary<string, JsonElement> Settings;
        public List<Salon> Salons;
        public List<Treatment> Services;
        public List<SkinQuestion> Questions;
        public List<Denomination> Denominations;
        public int GiftCardValidityMonths;
        public List<LoyaltyCard> LoyaltyCards;
        public Dictionary<string, string> QRCodes;
        public List<Promo> PromoCodes;
        public List<PostcodeInfo> Postcodes;
        public List<Client> Clients;
        public List<GiftCard> GiftCards;
        public List<Booking> Bookings;
    }

    class Salon
    {
        public string SalonID, Name, Image, Address1, Address2, Address3, Address4, PostCode, PhoneNumber, EmailAddress;
        public string OnlineBookingsBookingScreenMessage, SpecialdayMessage, ShareMessage, FacebookPage, AboutUs, StripeID;
        public int SalonSequence, SlotSize, CancelOnlineBookingsNoticePeriod;
        public double GeocodeLatitude, GeocodeLongitude;
        public bool AnonymousMode;
        public string[] Hours; // index 0 = Sunday: "09:00 - 17:30" or "Closed"
        public List<string> ClosedDays, SpecialDays; // dd/MM/yy
        public List<Member> Team;
    }

    class Member
    {
        public string TeamMemberID, FirstName, LastName, NickName, PublicNotes, Image;
        public List<int> DaysOff; // days of the week, 0 = Sunday
        public string FullName => FirstName + " " + LastName;
    }

    class Treatment
    {
        public string ServiceId, Service, SubCategory, ServiceInfo, UpgradeServiceID, Image;
        public decimal DefaultPrice, Deposit;
        public int Duration; // minutes
        public bool SkinTestRequired;
        public Dictionary<string, decimal> Prices; // team member id -> price; who is not listed doesn't do it
    }

    class SkinQuestion { public string id, Question; public int Sequence; }
    class Denomination { public string GCDenominationId; public decimal FaceValue, ActualValue; public DateTime ValidFrom; }
    class Promo { public string Code; public decimal Percent; }
    class PostcodeInfo { public string Postcode, Town, TraditionalCounty; public List<string[]> Addresses; }
    class Card { public string CardID, Brand, Last4, Funding; public int ExpirationMonth, ExpirationYear; public bool Default; }
    class GiftCard { public string Reference, Cid, Notes; public decimal Value, Balance; public DateTime ValidFrom, Expiry; }

    class LoyaltyCard
    {
        public string LoyaltyCardID, LoyaltyCardName, PromotionText1, PromotionText2, PromotionText3, PromotionText4;
        public int TotalStampCount, ValidityinDays, PromotionStamp1, PromotionStamp2, PromotionStamp3, PromotionStamp4;
    }

    class Client
    {
        public string Cid, Email, Password, Fid, FirstName, LastName, Mobile;
        public string Home = "", Work = "", Address1 = "", Address2 = "", Town = "", County = "", Postcode = ""; // a new client's are empty
        public string AccountBalance = "0.00", PointsBalance = "0", Clientimage;
        public int Gender, BDay, BMonth, Byear;
        public bool Reminderoptout, EmailOptout, SmsOptout;
        public List<Card> Cards = new List<Card>();
        public Dictionary<string, int> Stamps = new Dictionary<string, int>(); // loyalty card id -> stamps collected
    }

    class Booking
    {
        public string BookingID, Cid, SalonID, Memo, PromoCode;
        public decimal Paid;
        public bool Cancelled;
        public List<Line> Lines;
        public IEnumerable<Line> Active => Lines.Where(l => !l.Cancelled);
    }

    class Line
    {
        public string BookingLineId, ServiceId, TeamMemberID;
        public DateTime Start, End; // the salon's wall-clock time
        public decimal Price;
        public bool Cancelled;
    }

    // one service asked for by the app (SelectedOptions items / Options)
    class Item { public string SalonID, ServiceID, TeamMemberID, SelectedDate, StartDateTime; }

    class SalonStore
    {
        public static readonly JsonSerializerOptions Json = new JsonSerializerOptions { IncludeFields = true, PropertyNameCaseInsensitive = true, ReadCommentHandling = JsonCommentHandling.Skip };
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        public readonly SalonData Data;
        public readonly List<Booking> Bookings;
        public readonly Dictionary<string, byte[]> Images = new Dictionary<string, byte[]>();
        public readonly DateTime RefreshedOn = DateTime.Now; // the catalogue is as loaded
        public string ApiKey;
        int lastId = 5000;

        public SalonStore(string dataFile)
        {
            Data = JsonSerializer.Deserialize<SalonData>(File.ReadAllText(dataFile), Json);
            ApiKey = Data.ApiKey;
            Bookings = Data.Bookings;
        }

        public string NextId() => (++lastId).ToString(Inv);
        public string Currency => Data.Settings["currency"].GetString();
        public Client ClientById(string cid) => Data.Clients.FirstOrDefault(c => c.Cid == cid);
        public Client ClientByEmail(string email) => string.IsNullOrWhiteSpace(email) ? null
            : Data.Clients.FirstOrDefault(c => string.Equals(c.Email, email.Trim(), StringComparison.OrdinalIgnoreCase));
        public Salon SalonById(string id) => Data.Salons.FirstOrDefault(s => s.SalonID == id);
        public Treatment Service(string id) => Data.Services.FirstOrDefault(t => t.ServiceId == id);
        public Member Member(string id) => Data.Salons.SelectMany(s => s.Team).FirstOrDefault(m => m.TeamMemberID == id);
        public bool Offers(Salon s, Treatment t) => s.Team.Any(m => t.Prices.ContainsKey(m.TeamMemberID));
        public static decimal PriceOf(Treatment t, string tm) => tm != null && t.Prices.TryGetValue(tm, out var p) ? p : t.DefaultPrice;
        public static bool AnyMember(string tm) => string.IsNullOrEmpty(tm) || tm == "NA" || tm == "0";
        public static bool MissingDetails(Client c) => string.IsNullOrEmpty(c.Password) || string.IsNullOrEmpty(c.Mobile);
        public static int Epoch(DateTime t) => (int)(t - new DateTime(1970, 1, 1)).TotalSeconds;
        public static bool TryDate(string s, out DateTime day) => DateTime.TryParseExact(s, "dd/MM/yyyy", Inv, DateTimeStyles.None, out day);
        public static bool TryStart(string s, out DateTime t) =>
            DateTime.TryParseExact(s, new[] { "dd/MM/yyyy HH:mm", "dd/MM/yy HH:mm" }, Inv, DateTimeStyles.None, out t);

        // the salon's opening hours on a day; null when it is closed (weekly, closed day, or a special day, which is booked by phone)
        public (TimeSpan From, TimeSpan To)? Opening(Salon s, DateTime day)
        {
            string date = day.ToString("dd/MM/yy", Inv), hours = s.Hours[(int)day.DayOfWeek];
            if (s.ClosedDays.Contains(date) || s.SpecialDays.Contains(date) || hours.Contains("Closed")) return null;
            var span = hours.Split('-');
            return (TimeSpan.Parse(span[0].Trim(), Inv), TimeSpan.Parse(span[1].Trim(), Inv));
        }

        // checks what the app asks for: one salon, services it offers, team members who do them
        public string Resolve(List<Item> items, out Salon salon, out List<(Treatment t, string tm)> wanted)
        {
            wanted = new List<(Treatment, string)>();
            salon = items == null || items.Count == 0 ? null : SalonById(items[0].SalonID);
            if (salon == null) return "Please choose a salon and a service.";
            foreach (var i in items)
            {
                var t = Service(i.ServiceID);
                if (i.SalonID != salon.SalonID || t == null || !Offers(salon, t)) return "This service is not available at " + salon.Name + ".";
                if (!AnyMember(i.TeamMemberID) && !(salon.Team.Any(m => m.TeamMemberID == i.TeamMemberID) && t.Prices.ContainsKey(i.TeamMemberID)))
                    return "This team member does not offer " + t.Service + ".";
                wanted.Add((t, i.TeamMemberID));
            }
            return null;
        }

        // a team member (the one asked for, or the first free one) for a service at a time, or null when none is free
        public Line Fit(Salon s, Treatment t, string tm, DateTime start, List<Line> placed)
        {
            var open = Opening(s, start.Date);
            var end = start.AddMinutes(t.Duration);
            if (open == null || start <= DateTime.Now || start < start.Date + open.Value.From || end > start.Date + open.Value.To) return null;
            var taken = Bookings.Where(b => !b.Cancelled).SelectMany(b => b.Active).Concat(placed).ToList();
            var m = s.Team.FirstOrDefault(x => (AnyMember(tm) || x.TeamMemberID == tm) && t.Prices.ContainsKey(x.TeamMemberID)
                && !x.DaysOff.Contains((int)start.DayOfWeek)
                && !taken.Any(l => l.TeamMemberID == x.TeamMemberID && l.Start < end && start < l.End));
            return m == null ? null : new Line { ServiceId = t.ServiceId, TeamMemberID = m.TeamMemberID, Start = start, End = end, Price = PriceOf(t, m.TeamMemberID) };
        }

        // the services one after another from a start time
        public List<Line> Chain(Salon s, List<(Treatment t, string tm)> wanted, DateTime start)
        {
            var lines = new List<Line>();
            foreach (var (t, tm) in wanted)
            {
                var line = Fit(s, t, tm, start, lines);
                if (line == null) return null;
                lines.Add(line);
                start = line.End;
            }
            return lines;
        }

        // every start time of the day, in steps of the salon's slot size, at which all the services fit
        public List<List<Line>> FreeSlots(Salon s, List<(Treatment t, string tm)> wanted, DateTime day)
        {
            var found = new List<List<Line>>();
            var open = Opening(s, day);
            if (open != null)
                for (var t = day + open.Value.From; t < day + open.Value.To; t = t.AddMinutes(s.SlotSize))
                {
                    var chain = Chain(s, wanted, t);
                    if (chain != null) found.Add(chain);
                }
            return found;
        }

        public string NoSlots(Salon s, DateTime day)
        {
            if (s.SpecialDays.Contains(day.ToString("dd/MM/yy", Inv))) return s.SpecialdayMessage;
            return (Opening(s, day) == null ? "The salon is closed on " : "There are no free appointments on ") + day.ToString("dddd d MMMM yyyy", Inv) + ".";
        }

        // the services at the times the app chose (MakeBooking, MakePayment), each checked again
        public string Place(List<Item> items, out Salon salon, out List<Line> lines)
        {
            lines = new List<Line>();
            var error = Resolve(items, out salon, out var wanted);
            if (error != null) return error;
            for (int k = 0; k < items.Count; k++)
            {
                if (!TryStart(items[k].StartDateTime, out var start)) return "The appointment time is not valid.";
                var line = Fit(salon, wanted[k].t, wanted[k].tm, start, lines);
                if (line == null) return "Sorry, " + start.ToString("dddd d MMMM HH:mm", Inv) + " is no longer available: please choose another time.";
                lines.Add(line);
            }
            return null;
        }

        // what is to pay: the net amount after the promo code, and the deposit the services ask for (never above the net amount)
        public (decimal Net, decimal Deposit, decimal Discount, Promo Promo) Amounts(IEnumerable<(Treatment t, string tm)> items, string promoCode)
        {
            decimal full = 0, deposit = 0;
            foreach (var (t, tm) in items) { full += PriceOf(t, tm); deposit += t.Deposit; }
            var promo = Data.PromoCodes.FirstOrDefault(p => string.Equals(p.Code, promoCode?.Trim(), StringComparison.OrdinalIgnoreCase));
            var discount = promo == null ? 0 : Math.Round(full * promo.Percent / 100, 2);
            return (full - discount, Math.Min(deposit, full - discount), discount, promo);
        }

        public (decimal Net, decimal Deposit, decimal Discount, Promo Promo) Amounts(List<Line> lines, string promoCode) =>
            Amounts(lines.Select(l => (Service(l.ServiceId), l.TeamMemberID)), promoCode);

        public Booking Book(Client c, Salon s, List<Line> lines, string memo, string promoCode, decimal paid)
        {
            var b = new Booking { BookingID = NextId(), Cid = c.Cid, SalonID = s.SalonID, Memo = memo, PromoCode = promoCode, Paid = paid, Lines = lines };
            foreach (var l in lines) l.BookingLineId = NextId();
            Bookings.Add(b);
            Server.Email(c.Email, "Booking " + b.BookingID + " confirmed at " + s.Name + " on " + lines[0].Start.ToString("dddd d MMMM yyyy HH:mm", Inv));
            return b;
        }

        public Booking ActiveBooking(string id) => Bookings.FirstOrDefault(b => b.BookingID == id && !b.Cancelled);

        // online cancelling stops at the salon's notice period
        public string CancelRefused(Booking b, IEnumerable<Line> lines)
        {
            var s = SalonById(b.SalonID);
            var start = lines.Min(l => l.Start);
            if (start <= DateTime.Now) return "This appointment has already taken place.";
            if (start < DateTime.Now.AddHours(s.CancelOnlineBookingsNoticePeriod))
                return "Appointments can't be cancelled online less than " + s.CancelOnlineBookingsNoticePeriod + " hours before they start. Please call the salon on " + s.PhoneNumber + ".";
            return null;
        }
    }
}
