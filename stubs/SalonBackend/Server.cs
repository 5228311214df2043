// Stand-in for the salon company's booking backend that RENSANORCloudDataStore posts to: an ASP.NET Core minimal API
// on 127.0.0.1, one POST /{endpoint} per call the app makes, form fields in, the JSON envelope
// {Status, Message, Type, Data} out. Billing (card payments, gift-card purchases) answers declined unless
// the host sets Billing.Paid. Start it with `dotnet run --project stubs/SalonBackend -- --urls http://127.0.0.1:5080`,
// or in-process with Server.Start("http://127.0.0.1:0").
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace SalonBackend
{
    static class Program
    {
        public static void Main(string[] args)
        {
            using var server = Server.Start(args);
            Console.WriteLine("SalonBackend listening on " + server.BaseUrl);
            server.WaitForShutdown();
        }
    }

    // the payment provider: it declines every charge unless the host says the card pays
    public sealed class Billing
    {
        public bool Paid { get; set; }
    }

    public sealed class Server : IDisposable
    {
        public const string DefaultUrl = "http://127.0.0.1:5080";
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        static readonly JsonSerializerOptions JsonOut = new JsonSerializerOptions { IncludeFields = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        readonly WebApplication app;
        readonly SalonStore store;
        public string BaseUrl { get; private set; }
        public Billing Billing { get; } = new Billing();
        // the key the backend accepts from the app (seeded from the data file); any other TokenID is refused
        public string ApiKey { get => store.ApiKey; set { lock (store) store.ApiKey = value; } }

        // a salon's own lists of its closed and special days (dd/MM/yy), which it changes as the year goes on
        public (List<string> Closed, List<string> Special) Days(string salonId)
        {
            Salon salon;
            lock (store) salon = store.SalonById(salonId);
            return (salon.ClosedDays, salon.SpecialDays);
        }

        public static Server Start(string url = "http://127.0.0.1:0") => Start(new[] { "--urls", url });

        internal static Server Start(string[] args)
        {
            var builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions { Args = args });
            builder.Logging.ClearProviders();
            builder.Services.Configure<FormOptions>(o => o.ValueLengthLimit = int.MaxValue); // photos come as base64 form values
            if (string.IsNullOrEmpty(builder.Configuration["urls"])) builder.WebHost.UseUrls(DefaultUrl);
            var server = new Server(builder.Build());
            server.app.StartAsync().GetAwaiter().GetResult();
            server.BaseUrl = server.app.Urls.First();
            return server;
        }

        Server(WebApplication app)
        {
            this.app = app;
            store = new SalonStore(Path.Combine(Path.GetDirectoryName(typeof(Server).Assembly.Location), "SalonData.json"));
            var endpoints = Endpoints();
            app.MapPost("/{name}", async ctx =>
            {
                var name = (string)ctx.Request.RouteValues["name"];
                if (!endpoints.TryGetValue(name, out var endpoint) || !ctx.Request.HasFormContentType)
                {
                    ctx.Response.StatusCode = 404;
                    return;
                }
                var call = new Call { Form = await ctx.Request.ReadFormAsync(), Base = ctx.Request.Scheme + "://" + ctx.Request.Host };
                object answer;
                lock (store)
                    answer = call["TokenID"] == store.ApiKey ? endpoint(call) : Fail("Token Expired", EmptyData.GetValueOrDefault(name));
                await ctx.Response.WriteAsJsonAsync(answer, answer.GetType(), JsonOut);
            });
            app.MapGet("/images/{name}", ctx =>
            {
                byte[] image;
                lock (store) store.Images.TryGetValue("/images/" + ctx.Request.RouteValues["name"], out image);
                if (image == null)
                {
                    ctx.Response.StatusCode = 404;
                    return Task.CompletedTask;
                }
                ctx.Response.ContentType = "image/jpeg";
                return ctx.Response.Body.WriteAsync(image, 0, image.Length);
            });
        }

        public void WaitForShutdown() => app.WaitForShutdown();

        public void Dispose()
        {
            app.StopAsync().GetAwaiter().GetResult();
            app.DisposeAsync().AsTask().GetAwaiter().GetResult();
        }

        internal static void Email(string to, string subject) => Console.WriteLine("[SalonBackend] email to " + to + ": " + subject);

        sealed class Call
        {
            public IFormCollection Form;
            public string Base;
            public string this[string key] => Form[key].ToString(); // form keys are case-insensitive (TokenID/Tokenid)
            public string Url(string path) => path != null && path.StartsWith("/") ? Base + path : path;
        }

        // the JSON the app puts in a form field: {"Register":…}, {"Clients":…}, {"Missingdetails":…}, {"SelectedOptions":…}
        sealed class Wrap { public Client Register, Clients; public Missing Missingdetails; public Selection SelectedOptions; }
        sealed class Missing { public string Password, Mobile, Clientid; public int EmailOptout, SmsOptout; }
        sealed class Selection { public List<Item> items, Options; public string ClientID; }

        static Wrap Parse(string json)
        {
            try { return JsonSerializer.Deserialize<Wrap>(json, SalonStore.Json) ?? new Wrap(); }
            catch (JsonException) { return new Wrap(); }
        }

        static object Ok(object data, string message = "success") => new { Status = "success", Message = message, Type = 0, Data = data };
        static object Fail(string message, object data = null) => new { Status = "error", Message = message, Type = 1, Data = data };
        static readonly object NoServices = new { Services = new object[0], Questions = new object[0] };
        static readonly object NoSlots = new { Data = new object[0] };
        // what the app reads even from a refusal (it sets ServiceList.Data.SalonID; the time-slot pages read Data.Data)
        static readonly Dictionary<string, object> EmptyData = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            ["GetServices"] = NoServices, ["FindAppointments"] = NoSlots, ["FindNextAppointment"] = NoSlots
        };
        static readonly object NoClient = Fail("Your account was not found: please log in again.");
        static string Money(decimal d) => d.ToString("0.00", Inv);
        static bool ValidEmail(string e) => e != null && System.Text.RegularExpressions.Regex.IsMatch(e.Trim(), @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        static string Date(DateTime d) => d.ToString("dddd d MMMM yyyy", Inv);

        object ClientJson(Client c, Call call) => new
        {
            c.Cid, c.Email, c.FirstName, c.LastName, c.Mobile, c.Home, c.Work, c.Address1, c.Address2, c.Town, c.County, c.Postcode,
            c.AccountBalance, c.PointsBalance, c.Gender, c.BDay, c.BMonth, c.Byear, c.Reminderoptout, c.EmailOptout, c.SmsOptout,
            Clientimage = call.Url(c.Clientimage) ?? "", c.Fid, IsStripeCustomer = c.Cards.Count > 0
        };

        object SalonJson(Salon s, Call call) => new
        {
            s.SalonID, s.Name, s.SalonSequence, ImageLink = call.Url(s.Image), s.Address1, s.Address2, s.Address3, s.Address4, s.PostCode,
            s.PhoneNumber, s.EmailAddress, s.SlotSize, BlockSize = s.SlotSize, s.CancelOnlineBookingsNoticePeriod, s.OnlineBookingsBookingScreenMessage,
            s.GeocodeLatitude, s.GeocodeLongitude, s.AnonymousMode, s.ShareMessage, s.FacebookPage, s.SpecialdayMessage, s.AboutUs, s.StripeID,
            SalonOpeningTime = string.Join(",", s.Hours.Select((h, day) => ((DayOfWeek)day) + ": " + h)),
            closeddays = s.ClosedDays, Specialdays = s.SpecialDays,
            Team = s.Team.Select(m => new { m.TeamMemberID, m.FirstName, m.LastName, m.NickName, m.PublicNotes, Imageurl = call.Url(m.Image), IsGGFavourite = false })
        };

        object TeamMemberJson(Member m, Treatment t, Call call, string suffix = "") => new
        {
            TeamMemberId = m.TeamMemberID, TeamMember = m.FullName + suffix, ImageLink = call.Url(m.Image),
            Price = t == null ? null : store.Currency + Money(SalonStore.PriceOf(t, m.TeamMemberID)), Duration = t?.Duration.ToString(Inv)
        };

        object SlotJson(List<Line> lines, int n, Call call) => new
        {
            OptionNumber = n + 1,
            Optiondate = lines[0].Start.ToString("dd/MM/yyyy HH:mm", Inv),
            OptionFinishdate = lines[lines.Count - 1].End.ToString("dd/MM/yyyy HH:mm", Inv),
            OptiondateLocal = lines[0].Start.ToString("dd/MM/yyyy HH:mm", Inv),
            ImageParentURL = "",
            Bookingoptions = lines.Select((l, k) =>
            {
                var t = store.Service(l.ServiceId);
                var m = store.Member(l.TeamMemberID);
                return new
                {
                    BookingOptionId = (n + 1) + "." + (k + 1),
                    ServiceInfo = new { t.ServiceId, Description = t.Service, t.DefaultPrice, DefaultDuration = t.Duration, t.SkinTestRequired, ServiceImage = call.Url(t.Image) },
                    TeamMemberInfo = new { TeamMemberId = m.TeamMemberID, m.FirstName, Surname = m.LastName, Fullname = m.FullName, Nickname = m.NickName, ImageURL = call.Url(m.Image) },
                    StartDate = l.Start.ToString("yyyy-MM-ddTHH:mm:ss", Inv), StartDateString = l.Start.ToString("dd/MM/yy HH:mm", Inv),
                    FinishDate = l.End.ToString("yyyy-MM-ddTHH:mm:ss", Inv), FinishDateString = l.End.ToString("dd/MM/yy HH:mm", Inv),
                    l.Price, SalonRoomId = (string)null, TeamMemberduration = t.Duration
                };
            })
        };

        // a booked service as the app puts it back in the basket to book again (at today's price)
        object RebookJson(Booking b, Line l, Call call)
        {
            var t = store.Service(l.ServiceId);
            var m = store.Member(l.TeamMemberID);
            return new
            {
                Serviceid = t.ServiceId, t.Service, TeamMemberid = m.TeamMemberID, TeamMember = m.FullName, Price = store.Currency + Money(SalonStore.PriceOf(t, m.TeamMemberID)),
                Duration = t.Duration.ToString(Inv), Salonid = b.SalonID, TeamMemberimage = call.Url(m.Image)
            };
        }

        static object GiftCardJson(GiftCard g) => new
        {
            g.Reference, g.Value, g.Balance, ValidFromDate = SalonStore.Epoch(g.ValidFrom), ExpiryDate = SalonStore.Epoch(g.Expiry), g.Notes, Redemptions = new object[0]
        };

        object LogmeInJson(Client c) => Ok(new { Message = "success", userid = c.Cid, EmailAddress = c.Email, MobilePhoneNumber = c.Mobile, Missingdetails = SalonStore.MissingDetails(c) });

        Client NewClient(Client r)
        {
            var c = new Client
            {
                Cid = (store.Data.Clients.Select(x => int.Parse(x.Cid, Inv)).DefaultIfEmpty(1000).Max() + 1).ToString(Inv),
                Email = r.Email?.Trim(), Password = r.Password, Fid = string.IsNullOrEmpty(r.Fid) ? null : r.Fid, FirstName = r.FirstName, LastName = r.LastName,
                Mobile = r.Mobile ?? "", EmailOptout = r.EmailOptout, SmsOptout = r.SmsOptout
            };
            store.Data.Clients.Add(c);
            return c;
        }

        Dictionary<string, Func<Call, object>> Endpoints() => new Dictionary<string, Func<Call, object>>(StringComparer.OrdinalIgnoreCase)
        {
            // ---- accounts
            ["Register"] = c =>
            {
                var r = Parse(c["data"]).Register;
                if (r == null) return Fail("The registration details are missing.");
                if (!string.IsNullOrEmpty(r.Fid))
                {
                    if (store.Data.Clients.Any(x => x.Fid == r.Fid) || store.ClientByEmail(r.Email) != null) return Fail("You already have an account: please log in.");
                    return Ok(new { Message = "success", userid = NewClient(r).Cid, Missingdetails = true }, "Your account has been created.");
                }
                if (!ValidEmail(r.Email)) return Fail("Please enter a valid email address.");
                if ((r.Password ?? "").Length < 6) return Fail("Your password must be at least 6 characters long.");
                if (store.ClientByEmail(r.Email) != null) return Fail("An account already exists for this email address.");
                var created = NewClient(r);
                return Ok(new { Message = "success", userid = created.Cid, Missingdetails = SalonStore.MissingDetails(created) }, "Thank you for registering. You can now log in.");
            },
            ["LogmeIn"] = c =>
            {
                var r = Parse(c["data"]).Register;
                if (r == null) return Fail("The login details are missing.");
                if (!string.IsNullOrEmpty(r.Fid)) // Facebook: the app has signed the user in; a new user gets an account with details missing
                {
                    var fb = store.Data.Clients.FirstOrDefault(x => x.Fid == r.Fid) ?? store.ClientByEmail(r.Email) ?? NewClient(r);
                    fb.Fid = r.Fid;
                    return LogmeInJson(fb);
                }
                var client = store.ClientByEmail(r.Email);
                if (client == null || string.IsNullOrEmpty(client.Password) || client.Password != r.Password) return Fail("The email address or password is incorrect.");
                return LogmeInJson(client);
            },
            ["ForgotPassword"] = c =>
            {
                var client = store.ClientByEmail(c["EmailAddress"]);
                if (client == null) return Fail("We could not find an account for this email address.");
                Email(client.Email, "Reset your password");
                var message = "We have emailed " + client.Email + " a link to reset your password.";
                return Ok(new { Message = message }, message);
            },
            ["SetMissingDetails"] = c =>
            {
                var md = Parse(c["data"]).Missingdetails;
                var client = store.ClientById(md?.Clientid);
                if (client == null) return NoClient;
                if ((md.Password ?? "").Length < 6) return Fail("Your password must be at least 6 characters long.");
                if (string.IsNullOrWhiteSpace(md.Mobile)) return Fail("Please enter your mobile number.");
                client.Password = md.Password;
                client.Mobile = md.Mobile.Trim();
                client.EmailOptout = md.EmailOptout != 0;
                client.SmsOptout = md.SmsOptout != 0;
                return Ok(null, "Thank you, your details have been saved.");
            },
            ["GetMyDetails"] = c =>
            {
                var client = store.ClientById(c["ClientID"]);
                return client == null ? Ok(new { Clients = new object[0] }, "You have been logged out: please log in again.")
                    : Ok(new { Clients = new[] { ClientJson(client, c) } });
            },
            ["SaveMyDetails"] = c =>
            {
                var client = store.ClientById(c["ClientID"]);
                var d = Parse(c["Data"]).Clients;
                if (client == null) return NoClient;
                if (d == null || !ValidEmail(d.Email)) return Fail("Please enter a valid email address.");
                var other = store.ClientByEmail(d.Email);
                if (other != null && other != client) return Fail("Another account already uses this email address.");
                // balances are the salon's to change, not the app's
                (client.Email, client.FirstName, client.LastName, client.Mobile, client.Home, client.Work) = (d.Email.Trim(), d.FirstName, d.LastName, d.Mobile, d.Home, d.Work);
                (client.Address1, client.Address2, client.Town, client.County, client.Postcode) = (d.Address1, d.Address2, d.Town, d.County, d.Postcode);
                (client.Gender, client.BDay, client.BMonth, client.Byear) = (d.Gender, d.BDay, d.BMonth, d.Byear);
                (client.Reminderoptout, client.EmailOptout, client.SmsOptout) = (d.Reminderoptout, d.EmailOptout, d.SmsOptout);
                return Ok(new { Clients = new[] { ClientJson(client, c) } }, "Your details have been saved.");
            },
            ["UploadClientimage"] = c =>
            {
                var client = store.ClientById(c["ClientID"]);
                if (client == null) return NoClient;
                byte[] image;
                try { image = Convert.FromBase64String(c["base64String"]); }
                catch (FormatException) { image = new byte[0]; }
                if (image.Length == 0) return Fail("The photo could not be read.");
                client.Clientimage = "/images/client-" + client.Cid + "-" + store.NextId() + ".jpg";
                store.Images[client.Clientimage] = image;
                return Ok(null, "Your photo has been updated.");
            },

            // ---- catalogue
            ["getLastUpdatedDate"] = c => Ok(new
            {
                RefreshedOn = store.RefreshedOn.ToString("yyyy/MM/dd HH:mm:ss", Inv), RefreshedOnString = store.RefreshedOn.ToString("d MMMM yyyy HH:mm", Inv), Blue = false
            }),
            ["GetSettings"] = c =>
            {
                var settings = store.Data.Settings.ToDictionary(kv => kv.Key,
                    kv => kv.Value.ValueKind == JsonValueKind.String ? (object)c.Url(kv.Value.GetString()) : kv.Value);
                settings["RefreshedOn"] = store.RefreshedOn.ToString("yyyy/MM/dd HH:mm:ss", Inv);
                return Ok(settings);
            },
            ["GetSalons"] = c => Ok(new { Salons = store.Data.Salons.OrderBy(s => s.SalonSequence).Select(s => SalonJson(s, c)) }),
            ["GetSalonTeam"] = c => Ok(new { Salons = store.Data.Salons.OrderBy(s => s.SalonSequence).Select(s => SalonJson(s, c)) }),
            ["GetServices"] = c =>
            {
                var salon = store.SalonById(c["Salonid"]);
                if (salon == null) return Fail("The salon was not found.", NoServices);
                return Ok(new
                {
                    Services = store.Data.Services.Where(t => store.Offers(salon, t)).Select(t => new
                    {
                        t.ServiceId, t.Service, t.SubCategory, Category = t.SubCategory, t.ServiceInfo, DefaultPrice = Money(t.DefaultPrice),
                        t.UpgradeServiceID, t.SkinTestRequired, ServiceImage = c.Url(t.Image)
                    }),
                    Questions = store.Data.Questions.OrderBy(q => q.Sequence).Select(q => new { q.id, q.Question, q.Sequence })
                });
            },
            ["GetTeamMembersForService"] = c =>
            {
                var salon = store.SalonById(c["SalonID"]);
                var t = store.Service(c["Serviceid"]);
                if (salon == null || t == null) return Fail("The salon or service was not found.");
                return Ok(new { TeamMembers = salon.Team.Where(m => t.Prices.ContainsKey(m.TeamMemberID)).Select(m => TeamMemberJson(m, t, c)) });
            },
            ["GetTMByDateService"] = c =>
            {
                var salon = store.SalonById(c["SalonID"]);
                var t = string.IsNullOrEmpty(c["ServiceID"]) ? null : store.Service(c["ServiceID"]);
                if (salon == null || (t == null && !string.IsNullOrEmpty(c["ServiceID"]))) return Fail("The salon or service was not found.");
                if (!SalonStore.TryDate(c["SelectedDate"], out var day)) return Fail("Please choose a date.");
                bool closed = store.Opening(salon, day) == null;
                return Ok(new
                {
                    TeamMembers = salon.Team.Where(m => t == null || t.Prices.ContainsKey(m.TeamMemberID))
                        .Select(m => TeamMemberJson(m, t, c, closed || m.DaysOff.Contains((int)day.DayOfWeek) ? " (Day off)" : ""))
                });
            },

            // ---- free time slots
            ["FindAppointments"] = c =>
            {
                var items = Parse(c["SelectedOptions"]).SelectedOptions?.items;
                var error = store.Resolve(items, out var salon, out var wanted);
                if (error != null) return Fail(error, NoSlots);
                if (!SalonStore.TryDate(items[0].SelectedDate, out var day)) return Fail("Please choose a date.", NoSlots);
                var slots = store.FreeSlots(salon, wanted, day);
                return slots.Count == 0 ? Fail(store.NoSlots(salon, day), NoSlots) : Ok(new { Data = slots.Select((l, n) => SlotJson(l, n, c)) });
            },
            ["FindNextAppointment"] = c =>
            {
                var items = Parse(c["SelectedOptions"]).SelectedOptions?.items;
                var error = store.Resolve(items, out var salon, out var wanted);
                if (error != null) return Fail(error, NoSlots);
                if (!SalonStore.TryDate(c["startdate"], out var day)) return Fail("Please choose a date.", NoSlots);
                for (var d = day < DateTime.Today ? DateTime.Today : day; d <= day.AddDays(90); d = d.AddDays(1))
                {
                    var slots = store.FreeSlots(salon, wanted, d);
                    if (slots.Count > 0) return Ok(new { Data = slots.Select((l, n) => SlotJson(l, n, c)) });
                }
                return Fail("There are no free appointments in the 90 days from " + Date(day) + ".", NoSlots);
            },

            // ---- booking
            ["RecordWrongQuestionMarked"] = c =>
            {
                var selection = Parse(c["SelectedOptions"]).SelectedOptions;
                var client = store.ClientById(selection?.ClientID);
                var ids = c["Questions"].Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
                if (client == null) return NoClient;
                if (ids.Length == 0 || ids.Any(id => store.Data.Questions.All(q => q.id != id))) return Fail("The skin-test answers were not recognised.");
                var salon = store.SalonById(selection.items?.FirstOrDefault()?.SalonID);
                var service = store.Service(selection.items?.FirstOrDefault()?.ServiceID);
                Email(salon?.EmailAddress, client.FirstName + " " + client.LastName + " answered yes to skin-test questions " + string.Join(",", ids) + " for " + service?.Service);
                return Ok(null, "Thank you. The salon will contact you about a skin test.");
            },
            ["GetDepositAmount"] = c =>
            {
                var error = store.Resolve(Parse(c["SelectedOptions"]).SelectedOptions?.items, out _, out var wanted);
                if (error != null) return Fail(error);
                var a = store.Amounts(wanted, c["PromoCode"]);
                return Ok(new { AutoDiscount = a.Discount, DepositAmount = a.Deposit, FullAmount = a.Net, Discountdescription = a.Promo?.Code ?? "" },
                    a.Promo == null && !string.IsNullOrWhiteSpace(c["PromoCode"]) ? "This promo code is not valid." : "success");
            },
            ["MakeBooking"] = c =>
            {
                var client = store.ClientById(c["ClientID"]);
                if (client == null) return NoClient;
                var error = store.Place(Parse(c["SelectedOptions"]).SelectedOptions?.Options, out var salon, out var lines);
                if (error != null) return Fail(error);
                var a = store.Amounts(lines, c["promocode"]);
                if (a.Deposit > 0 && a.Net > 0) return Fail("A deposit of " + store.Currency + Money(a.Deposit) + " is required to book this appointment.");
                return Ok(new { Result = store.Book(client, salon, lines, c["memo"], a.Promo?.Code, 0).BookingID }, "Your booking is confirmed.");
            },
            ["MakePayment"] = c =>
            {
                var client = store.ClientById(c["ClientID"]);
                if (client == null) return NoClient;
                var error = store.Place(Parse(c["SelectedOptions"]).SelectedOptions?.items, out var salon, out var lines);
                if (error != null) return Fail(error);
                var a = store.Amounts(lines, c["promocode"]);
                if (!int.TryParse(c["Amount"], NumberStyles.None, Inv, out var pence) || (pence != (int)(a.Deposit * 100) && pence != (int)(a.Net * 100)) || pence == 0)
                    return Fail("The amount to pay does not match the booking.");
                var cardError = CardRefused(client, c);
                if (cardError != null) return Fail(cardError);
                return Ok(new { Result = store.Book(client, salon, lines, c["memo"], a.Promo?.Code, pence / 100m).BookingID },
                    "Thank you, your payment of " + store.Currency + Money(pence / 100m) + " was taken and your booking is confirmed.");
            },
            ["GetMyBookings"] = c =>
            {
                var client = store.ClientById(c["ClientID"]);
                if (client == null) return NoClient;
                return Ok(new
                {
                    Bookings = store.Bookings.Where(b => b.Cid == client.Cid && !b.Cancelled).OrderBy(b => b.Active.Min(l => l.Start)).Select(b =>
                    {
                        var start = b.Active.Min(l => l.Start);
                        return new
                        {
                            b.BookingID, BookingDate = start.ToString("yyyy-MM-ddTHH:mm:ss", Inv), BookingDateTimeStamp = SalonStore.Epoch(start),
                            Salon = store.SalonById(b.SalonID).Name, b.SalonID,
                            BookingLines = b.Active.Select(l => new
                            {
                                l.BookingLineId, StartTimeStamp = SalonStore.Epoch(l.Start), EndTimeStamp = SalonStore.Epoch(l.End),
                                Description = store.Service(l.ServiceId).Service, TeamMember = store.Member(l.TeamMemberID).FullName, TMImageURL = c.Url(store.Member(l.TeamMemberID).Image)
                            })
                        };
                    })
                });
            },
            ["SendBookingEmail"] = c =>
            {
                var b = store.ActiveBooking(c["BookingID"]);
                if (b == null) return Fail("The booking was not found.");
                var client = store.ClientById(b.Cid);
                Email(client.Email, "Your booking " + b.BookingID + " at " + store.SalonById(b.SalonID).Name + " on " + Date(b.Active.Min(l => l.Start)));
                return Ok(null, "The booking details have been emailed to " + client.Email + ".");
            },
            ["CancelBooking"] = c =>
            {
                var b = store.ActiveBooking(c["BookingID"]);
                if (b == null) return Fail("The booking was not found.");
                var refused = store.CancelRefused(b, b.Active);
                if (refused != null) return Fail(refused);
                b.Cancelled = true;
                return Ok(new { Message = "Your booking has been cancelled." }, "Your booking has been cancelled.");
            },
            ["CancelBookingLine"] = c =>
            {
                var b = store.ActiveBooking(c["BookingID"]);
                var line = b?.Active.FirstOrDefault(l => l.BookingLineId == c["bookinglineid"]);
                if (line == null) return Fail("The service was not found in this booking.");
                var refused = store.CancelRefused(b, new[] { line });
                if (refused != null) return Fail(refused);
                line.Cancelled = true;
                b.Cancelled = !b.Active.Any();
                return Ok(null, "The service has been cancelled.");
            },
            ["RebookBooking"] = c =>
            {
                var b = store.ActiveBooking(c["BookingID"]);
                if (b == null) return Fail("The booking was not found.");
                return Ok(new { Services = b.Active.Select(l => RebookJson(b, l, c)), AllowSalonChange = false });
            },
            ["RebookBookingLine"] = c =>
            {
                var b = store.ActiveBooking(c["BookingID"]);
                var line = b?.Active.FirstOrDefault(l => l.BookingLineId == c["bookinglineid"]);
                if (line == null) return Fail("The service was not found in this booking.");
                return Ok(new { Services = new[] { RebookJson(b, line, c) }, AllowSalonChange = false });
            },
            ["RateIt"] = c =>
            {
                var client = store.ClientById(c["ClientID"]);
                if (client == null) return NoClient;
                if (!int.TryParse(c["Rating"], NumberStyles.None, Inv, out var stars) || stars < 1 || stars > 5) return Fail("Please choose a rating from 1 to 5 stars.");
                Email(store.SalonById(store.Bookings.LastOrDefault(b => b.Cid == client.Cid)?.SalonID ?? "1").EmailAddress,
                    client.FirstName + " " + client.LastName + " rated their visit " + stars + "/5: " + c["Feedback"]);
                return Ok(null, "Thank you for your feedback.");
            },

            // ---- saved cards (the payment provider's customer cards)
            ["GetStripeCards"] = c =>
            {
                var client = store.ClientById(c["Clientid"]);
                return client == null ? NoClient : Ok(new { Cards = client.Cards });
            },
            ["DeleteStripeCard"] = c => // the app posts both deleteStripeCard and DeleteStripeCard
            {
                var client = store.ClientById(c["Clientid"]);
                if (client == null) return NoClient;
                if (client.Cards.RemoveAll(card => card.CardID == c["cardID"]) == 0) return Fail("The card was not found.");
                return Ok(new { Message = "Your card has been removed." }, "Your card has been removed.");
            },

            // ---- gift cards
            ["GetMyDenominations"] = c => Ok(new
            {
                Denomination = store.Data.Denominations.Select(d => new
                {
                    d.GCDenominationId, FaceValue = Money(d.FaceValue), ActualValue = Money(d.ActualValue), ValidFromDate = SalonStore.Epoch(d.ValidFrom)
                })
            }),
            ["GetMyGiftCards"] = c =>
            {
                var client = store.ClientById(c["Clientid"]);
                return client == null ? NoClient : Ok(new { GiftCards = store.Data.GiftCards.Where(g => g.Cid == client.Cid).Select(GiftCardJson) });
            },
            ["GiftCardBalance"] = c =>
            {
                var g = store.Data.GiftCards.FirstOrDefault(x => string.Equals(x.Reference, c["reference"].Trim(), StringComparison.OrdinalIgnoreCase));
                return g == null ? Fail("No gift card was found with this reference.") : Ok(GiftCardJson(g));
            },
            ["SendMyGC"] = c =>
            {
                var g = store.Data.GiftCards.FirstOrDefault(x => x.Reference == c["reference"] && x.Cid == c["clientid"]);
                if (g == null) return Fail("No gift card was found with this reference.");
                if (!ValidEmail(c["EmailAddress"])) return Fail("Please enter a valid email address.");
                Email(c["EmailAddress"].Trim(), "A gift card worth " + store.Currency + Money(g.Value) + ", reference " + g.Reference);
                return Ok(null, "The gift card has been emailed to " + c["EmailAddress"].Trim() + ".");
            },
            ["PrintmyGC"] = c =>
            {
                var g = store.Data.GiftCards.FirstOrDefault(x => x.Reference == c["reference"] && x.Cid == c["clientid"]);
                if (g == null) return Fail("No gift card was found with this reference.");
                string H(string s) => WebUtility.HtmlEncode(s);
                return Ok(new
                {
                    Print = "<html><body><h1>" + H(store.Data.Settings["BA_AppName"].GetString()) + " gift card</h1><p>Reference: " + H(g.Reference) + "</p><p>Value: "
                        + H(store.Currency + Money(g.Value)) + "</p><p>Balance: " + H(store.Currency + Money(g.Balance)) + "</p><p>Valid from " + Date(g.ValidFrom) + " until "
                        + Date(g.Expiry) + "</p></body></html>"
                });
            },
            ["BuyAGiftCard"] = c =>
            {
                var client = store.ClientById(c["ClientID"]);
                var d = store.Data.Denominations.FirstOrDefault(x => x.GCDenominationId == c["DenominationID"]);
                if (client == null) return NoClient;
                if (d == null || d.ValidFrom > DateTime.Now) return Fail("This gift card is not on sale.");
                var cardError = CardRefused(client, c);
                if (cardError != null) return Fail(cardError);
                var n = store.Data.GiftCards.Count + 100001;
                while (store.Data.GiftCards.Any(x => x.Reference == "GC" + n)) n++;
                var g = new GiftCard { Reference = "GC" + n, Cid = client.Cid, Value = d.FaceValue, Balance = d.FaceValue, ValidFrom = DateTime.Today,
                    Expiry = DateTime.Today.AddMonths(store.Data.GiftCardValidityMonths), Notes = "Bought online for " + store.Currency + Money(d.ActualValue) };
                store.Data.GiftCards.Add(g);
                Email(client.Email, "Your gift card " + g.Reference + " worth " + store.Currency + Money(g.Value));
                return new { Status = "success", Message = "Thank you. Your gift card " + g.Reference + " has been emailed to " + client.Email + ".", Type = 0 };
            },

            // ---- loyalty
            ["GetMyLCards"] = c =>
            {
                var client = store.ClientById(c["ClientID"]);
                if (client == null) return NoClient;
                return Ok(new
                {
                    LoyaltyCards = store.Data.LoyaltyCards.Select(l => new
                    {
                        l.LoyaltyCardID, l.LoyaltyCardName, l.TotalStampCount, l.ValidityinDays, LoyaltyClientID = client.Cid,
                        ClientStampsCollected = client.Stamps.TryGetValue(l.LoyaltyCardID, out var stamps) ? stamps : 0,
                        l.PromotionStamp1, l.PromotionStamp2, l.PromotionStamp3, l.PromotionStamp4, l.PromotionText1, l.PromotionText2, l.PromotionText3, l.PromotionText4
                    })
                });
            },
            ["SendQRCode"] = c =>
            {
                var client = store.ClientById(c["ClientID"]);
                if (client == null) return NoClient;
                if (!store.Data.QRCodes.TryGetValue(c["QRCode"].Trim(), out var cardId)) return Fail("This QR code is not recognised.");
                var card = store.Data.LoyaltyCards.First(l => l.LoyaltyCardID == cardId);
                client.Stamps.TryGetValue(cardId, out var stamps);
                client.Stamps[cardId] = stamps = stamps >= card.TotalStampCount ? 1 : stamps + 1; // a full card starts again
                return new { Status = "success", Message = "Stamp added successfully: " + stamps + " of " + card.TotalStampCount + " on your " + card.LoyaltyCardName + " card.", Type = 0 };
            },

            // ---- postcode lookup: this answer has no Status
            ["GetAddressesForPostcode"] = c =>
            {
                string Key(string p) => (p ?? "").Replace(" ", "").ToUpperInvariant();
                var p = store.Data.Postcodes.FirstOrDefault(x => Key(x.Postcode) == Key(c["Postcode"]));
                return new
                {
                    Postcode = p?.Postcode ?? c["Postcode"].Trim().ToUpperInvariant(), p?.Town, p?.TraditionalCounty,
                    AddressInfoList = (p?.Addresses ?? new List<string[]>()).Select((a, i) => new
                    {
                        AddressId = Key(p.Postcode) + "-" + (i + 1), Address1 = a[0], Address2 = a[1], ShortAddress = a[1] == "" ? a[0] : a[0] + ", " + a[1]
                    })
                };
            },
        };

        // a charge: a new card needs the provider's token, a saved card must be the client's; then the provider decides
        string CardRefused(Client client, Call c)
        {
            if (c["NewCard"] == "True" ? string.IsNullOrEmpty(c["StripeTokenID"]) : client.Cards.All(card => card.CardID != c["CardID"]))
                return "The card was not found.";
            // No charge reaches the payment provider and neither the token nor the saved card ID
            // is checked with it. Every charge in this stub succeeds or is declined according to
            // Billing.Paid alone, whereas the provider accepts or declines each card on its own
            // merits.
            return Billing.Paid ? null : "Your card was declined.";
        }
    }
}
