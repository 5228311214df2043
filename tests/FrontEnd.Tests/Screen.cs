using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Android.Views;
using Salon;
using Salon.Models;
using Xamarin.Forms;
using Xamarin.Forms.Headless;
using Xunit;
using View = Xamarin.Forms.View;

namespace FrontEnd.Tests
{
    // The user's way through the app's pages, for the tests of its jobs (`using static FrontEnd.Tests.Screen;`): what
    // the page shown has, taps and clicks on what the user can see; and clients and bookings made as the app makes them.
    public static class Screen
    {
        /// <summary>
        /// the root first, then each logical child's whole subtree in turn, depth first
        /// </summary>
        public static IEnumerable<Element> All(Element root) =>
            new[] { root }.Concat(((IElementController)root).LogicalChildren.SelectMany(All));

        // what the user can see (and so tap): the element and all around it are visible
        public static bool Shown(Element element) =>
            element == null || (!(element is VisualElement v) || v.IsVisible) && Shown(element.Parent);

        public static T Named<T>(string name) => Host.CurrentPage.FindByName<T>(name);

        // the texts the user can see
        public static List<string> Texts() => All(Host.CurrentPage).OfType<Label>().Where(Shown).Select(l => l.Text).ToList();

        /// <summary>
        /// unlike Texts, this also finds hidden labels; First throws when no label has that text
        /// </summary>
        public static Label Labelled(string text) => All(Host.CurrentPage).OfType<Label>().First(l => l.Text == text);

        public static Button ButtonWith(string text) => All(Host.CurrentPage).OfType<Button>().First(b => b.Text == text && Shown(b));

        /// <summary>
        /// finds the field whether or not it is shown
        /// </summary>
        public static Entry Field(string placeholder) => All(Host.CurrentPage).OfType<Entry>().First(e => e.Placeholder == placeholder);

        public static void Tap(string button) => Tap(Named<Button>(button));

        public static void Tap(Button button)
        {
            Assert.True(Shown(button), button.Text + " is not shown");
            Host.Run(() => button.SendClicked());
        }

        // a touch on an element goes to the nearest view that has a tap recognizer: the element or one of its parents
        public static void Tap(Element element)
        {
            Assert.True(Shown(element), element + " is not shown");
            var view = (View)element;
            // the element must lie under a view with a tap recognizer, or the walk up leaves the
            // views
            while (!view.GestureRecognizers.OfType<TapGestureRecognizer>().Any())
                view = (View)view.Parent;
            Host.Run(() => view.GestureRecognizers.OfType<TapGestureRecognizer>().First().SendTapped(view));
        }

        // a finger down at x = from and up at x = to, a fifth of a second later
        public static void Stroke(Android.Views.View view, float from, float to)
        {
            // y stays at 200 and only x moves; the move sits halfway, so 300 to 100 passes 200 at
            // 100 ms
            view.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, from, 200, 0));
            view.DispatchTouchEvent(MotionEvent.Obtain(0, 100, MotionEventActions.Move, (from + to) / 2, 200, 0));
            view.DispatchTouchEvent(MotionEvent.Obtain(0, 200, MotionEventActions.Up, to, 200, 0));
        }

        // a page made and pushed on the UI thread, as the app makes its pages
        public static void Push(Func<Page> page) => Host.Run(() => Host.CurrentPage.Navigation.PushAsync(page()));

        // the login page's sign-in
        public static void LogIn(string email, string password)
        {
            Named<Entry>("TextUsername").Text = email;
            Named<Entry>("TextPassword").Text = password;
            Tap("ButtonSignIn");
        }

        // a new client, registered as the sign-up page registers one; answers their id
        public static async Task<string> NewClient(string email, string firstName, string mobile = "07700 900456")
        {
            // every client gets the same password, so a test can log any of them in
            var registered = await new RENSANORCloudDataStore().RegisterUserAsync(new RENSANORLogmeInRequest
            {
                Register = new RENSANORLogmeInRequestData { Email = email, Password = "secret1", Firstname = firstName, Lastname = "Test", Mobile = mobile, Fid = "", FBemail = "", Faccesstoken = "" }
            });
            Assert.True(registered.IsSuccess, registered.Message);
            return registered.Data.UserId;
        }

        // the next free time at the Soho salon from two days on, booked as the final-booking page books it
        public static void BookNext(string client, params string[] services)
        {
            var store = new RENSANORCloudDataStore();
            // the invariant culture keeps the separator a slash whatever the device's culture
            var day = DateTime.Today.AddDays(2).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
            var wanted = new RENSANORTimeSlotsRequest { SelectedOptions = new RENSANORSelectedOptions { ClientID = client,
                items = services.Select(s => new RENSANORSelectedOptionsItem { SalonID = "1", ServiceID = s, TeamMemberID = "NA", SelectedDate = day }).ToList() } };
            // the first slot found; this blocks on the store and throws when no slot comes back
            var slot = store.FindNextAppointmentsAsync(wanted, day).Result.Data.Data[0];
            // the times go back in 24-hour form, as the store takes them
            var options = slot.Bookingoptions.Select(o => new RENSANORMakeBookingOption { SalonID = "1", ServiceID = o.ServiceInfo.ServiceId, TeamMemberID = o.TeamMemberInfo.TeamMemberId, StartDateTime = o.StartDate.ToString("dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture) });
            var booked = store.MakeBookingAsync(new RENSANORMakeBookingRequest { SelectedOptions = new RENSANORMakeBookingSelectedOptions { Options = options.ToList() } }, "1", client, "", "").Result;
            Assert.True(booked.IsSuccess, booked.Message);
        }
    }
}
