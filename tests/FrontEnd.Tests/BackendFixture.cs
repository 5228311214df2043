using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SalonBackend;
using Xunit;

// the app keeps its state in statics (App.BackendUrl, App.GlobalBasket ...): one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FrontEnd.Tests
{
    // one started backend stand-in for the tests of the "Backend" collection; the app is pointed at it
    public sealed class BackendFixture : IDisposable
    {
        public Server Server { get; } = Server.Start("http://127.0.0.1:0");

        public BackendFixture()
        {
            // BackendUrl is static, so it is set once for every test in the collection.
            Salon.App.BackendUrl = Server.BaseUrl;
        }

        // the days from the day after tomorrow on that the salon's calendar takes: neither its closed nor its special days
        public IEnumerable<DateTime> OpenDays(string salonId)
        {
            var (closed, special) = Server.Days(salonId);
            // Range(2, 30) gives today+2 through today+31. A day is dropped when its dd/MM/yy form
            // is in either list.
            return Enumerable.Range(2, 30).Select(n => DateTime.Today.AddDays(n)).Where(d => !closed.Concat(special).Contains(SalonDay(d)));
        }

        // a day as the salon's lists write it
        public static string SalonDay(DateTime day) => day.ToString("dd/MM/yy", CultureInfo.InvariantCulture);

        public void Dispose() => Server.Dispose();
    }

    [CollectionDefinition(Name)]
    public class BackendCollection : ICollectionFixture<BackendFixture>
    {
        public const string Name = "Backend";
    }
}
