using System;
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
            Salon.App.BackendUrl = Server.BaseUrl;
        }

        public void Dispose() => Server.Dispose();
    }

    [CollectionDefinition(Name)]
    public class BackendCollection : ICollectionFixture<BackendFixture>
    {
        public const string Name = "Backend";
    }
}
