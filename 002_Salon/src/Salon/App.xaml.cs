using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Salon.Models;
using Xamarin.Forms;

namespace Salon
{
    public partial class App : Application
    {
        // the backend's address and this app's key ship in BackendSettings.json
        static readonly Dictionary<string, string> Settings = JsonConvert.DeserializeObject<Dictionary<string, string>>(
            new StreamReader(typeof(App).Assembly.GetManifestResourceStream("Salon.BackendSettings.json")).ReadToEnd());

        public static string BackendUrl { get; set; } = Settings["BackendUrl"];
        public static string API_KEY { get; } = Settings["API_KEY"];

        public static RENSANORAppSettings AppSettings { get; set; }
        public static RENSANORGlobalBasket GlobalBasket { get; set; }
        public static List<RENSANORLoyaltyCard> LoyaltyCards { get; set; }
        public static string UserEmail { get; set; }
        public static int NoOfFutureBookings { get; set; }
        public static double ScreenWidth { get; set; }
        public static bool IsAppUpgradeMessageAppeared { get; set; }
    }
}
