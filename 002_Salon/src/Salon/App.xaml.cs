using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Salon.Interfaces;
using Salon.Models;
using Salon.Views;
using Xamarin.Forms;

namespace Salon
{
    public partial class App : Application
    {
        // the backend's address and this app's key ship in BackendSettings.json, with the addresses of Facebook's and
        // Stripe's servers (RENSANORFacebookServices, StripeClient)
        internal static readonly Dictionary<string, string> Settings = JsonConvert.DeserializeObject<Dictionary<string, string>>(
            new StreamReader(typeof(App).Assembly.GetManifestResourceStream("Salon.BackendSettings.json")).ReadToEnd());

        public static string BackendUrl { get; set; } = Settings["BackendUrl"];
        public static string API_KEY { get; set; } = Settings["API_KEY"];
        public static string StripeUrl { get; set; } = Settings["StripeUrl"];

        // Stripe's API at StripeUrl for the services the pages create; the key of each call comes from its RequestOptions
        public static Stripe.IStripeClient StripeClient => new Stripe.StripeClient(Stripe.StripeConfiguration.ApiKey, apiBase: StripeUrl);

        public static RENSANORAppSettings AppSettings { get; set; }
        public static RENSANORGlobalBasket GlobalBasket { get; set; }
        public static List<RENSANORLoyaltyCard> LoyaltyCards { get; set; }
        public static string UserEmail { get; set; }
        public static int NoOfFutureBookings { get; set; }
        public static double ScreenWidth { get; set; }
        public static bool IsAppUpgradeMessageAppeared { get; set; }

        public App()
        {
            InitializeComponent();
            // the settings saved from the backend, else the plain ones that ship in DefaultAppSettings.json until the
            // backend's arrive: every page reads its colours and images from them
            string settings = DependencyService.Get<IUserInfo>().GetSettingsData();
            if (string.IsNullOrEmpty(settings))
                settings = new StreamReader(typeof(App).Assembly.GetManifestResourceStream("Salon.DefaultAppSettings.json")).ReadToEnd();
            AppSettings = JsonConvert.DeserializeObject<RENSANORAppSettings>(settings);
            // the Me page lists the days of the user's bookings in it
            GlobalBasket = new RENSANORGlobalBasket { AppointmentDays = new List<string>() };
            MainPage = string.IsNullOrEmpty(DependencyService.Get<IUserInfo>().GetUserID())
                ? new NavigationPage(new RENSANORLoginPage())
                : new NavigationPage(new RENSANORMePage());
        }
    }
}
