// Stand-in for the outside servers the app reaches besides its salon backend: Facebook (Facebook.cs) and Stripe's
// payment methods (Stripe.cs), served by one ASP.NET Core minimal API on 127.0.0.1 at the addresses the app's settings
// name (002_Salon/src/Salon/BackendSettings.json). Start it with
// `dotnet run --project stubs/SignInAndPayments -- --urls http://127.0.0.1:5090`, or in-process with Server.Start("http://127.0.0.1:0").
using System;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace SignInAndPayments
{
    static class Program
    {
        public static void Main(string[] args)
        {
            using var server = Server.Start(args);
            Console.WriteLine("SignInAndPayments listening on " + server.BaseUrl);
            server.WaitForShutdown();
        }
    }

    public sealed class Server : IDisposable
    {
        public const string DefaultUrl = "http://127.0.0.1:5090";

        readonly WebApplication app;
        public string BaseUrl { get; private set; }
        public Facebook Facebook { get; } = new Facebook();

        public static Server Start(string url = "http://127.0.0.1:0") => Start(new[] { "--urls", url });

        internal static Server Start(string[] args)
        {
            var builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions { Args = args });
            builder.Logging.ClearProviders();
            if (string.IsNullOrEmpty(builder.Configuration["urls"])) builder.WebHost.UseUrls(DefaultUrl);
            var server = new Server(builder.Build());
            server.app.StartAsync().GetAwaiter().GetResult();
            server.BaseUrl = server.app.Urls.First();
            return server;
        }

        Server(WebApplication app)
        {
            this.app = app;
            Facebook.Map(app);
            Stripe.Map(app);
        }

        public void WaitForShutdown() => app.WaitForShutdown();

        public void Dispose()
        {
            app.StopAsync().GetAwaiter().GetResult();
            app.DisposeAsync().AsTask().GetAwaiter().GetResult();
        }
    }
}
