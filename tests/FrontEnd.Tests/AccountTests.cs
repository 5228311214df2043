/*
 * Drives the Salon app's account pages headlessly. The app talks to the Backend collection's
 * shared server and to SignInFixture's local Facebook and Stripe server. Tests check the current
 * page, the named controls and the alert lines Host records. Each test starts with
 * AppStart.Launch, which empties the app's data folder and can save a user ID first, so each test
 * starts from a known device state. Tests that change static state, such as App.API_KEY, the
 * backend's ApiKey or the media plugin's photos, put it back in a finally block, because tests run
 * one at a time and share those statics.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using ImageCircle.Forms.Plugin.Abstractions;
using Newtonsoft.Json;
using Plugin.Media;
using Salon;
using Salon.Controls;
using Salon.Interfaces;
using Salon.Models;
using Salon.Services;
using Salon.Views;
using Xamarin.Forms;
using Xamarin.Forms.Headless;
using Xunit;
using static FrontEnd.Tests.Screen;

namespace FrontEnd.Tests
{
    // the Facebook and Stripe stand-in (stubs/SignInAndPayments), started once for the tests of a class; the app is pointed at it
    public sealed class SignInFixture : IDisposable
    {
        /// <summary>
        /// The initializer runs before the constructor body, so the server is started and BaseUrl
        /// is known when the app's URLs are set from it.
        /// </summary>
        public SignInAndPayments.Server Server { get; } = SignInAndPayments.Server.Start();

        public SignInFixture()
        {
            // Both Facebook endpoints go to the same server with a trailing slash appended, while
            // the Stripe URL takes the bare base.
            RENSANORFacebookServices.FacebookUrl = RENSANORFacebookServices.GraphUrl = Server.BaseUrl + "/";
            App.StripeUrl = Server.BaseUrl;
        }

        /// <summary>
        /// xUnit disposes a class fixture after the last test of the class, which stops the server.
        /// </summary>
        public void Dispose() => Server.Dispose();
    }

    // the account jobs from the app's start: log in, register, forgot password, Facebook, the Me page, my details, web page,
    // favourite stylists
    [Collection(BackendCollection.Name)]
    public class AccountTests : IClassFixture<SignInFixture>
    {
        /// <summary>
        /// Shared by every class in the Backend collection, so its server state carries over
        /// between tests.
        /// </summary>
        readonly BackendFixture backend;
        /// <summary>
        /// The Facebook side of the sign-in server: it signs a person in on a dialog URL and later
        /// reports whether a token is still valid.
        /// </summary>
        readonly SignInAndPayments.Facebook facebook;

        /// <summary>
        /// xUnit supplies the collection fixture and the class fixture; of the class fixture only
        /// its Facebook side is kept.
        /// </summary>
        public AccountTests(BackendFixture backend, SignInFixture signIn)
        {
            this.backend = backend;
            facebook = signIn.Server.Facebook;
        }

        /// <summary>
        /// Single throws when no grid, or more than one, holds a label with exactly this text, so a
        /// missing or duplicated row fails the test at this point.
        /// </summary>
        static Grid Row(string text) => All(Host.CurrentPage).OfType<Grid>().Single(g => g.Children.OfType<Label>().Any(l => l.Text == text));
        /// <summary>
        /// Last throws when no alert was recorded, so a test expecting an alert fails here instead
        /// of comparing against stale text.
        /// </summary>
        static string Alert => Host.Lines.Last(l => l.StartsWith("alert:"));

        // the person signs in on the Facebook dialog the app shows: answers the token the dialog hands to the app
        string SignInToFacebook(string email, string firstName, string lastName)
        {
            // The Facebook button is found by its image file name, not by a control name.
            Tap(All(Host.CurrentPage).OfType<Image>().Single(i => i.Source is FileImageSource file && file.File == "facebook"));
            var dialog = Named<WebView>("LoginWebView");
            // The check runs before the server signs anyone in, so a dialog URL without this
            // client_id fails early.
            Assert.Contains("client_id=000000000000000&", ((UrlWebViewSource)dialog.Source).Url); // the salon's BA_FacebookAppId
            // The server signs the person in on the dialog's URL and returns the redirect URL,
            // which carries the token.
            string redirect = facebook.SignIn(((UrlWebViewSource)dialog.Source).Url, email, firstName, lastName);
            // Raises the dialog's Navigating event on the UI thread, as the web view would when
            // sent to the redirect.
            Host.Run(() => dialog.SendNavigating(new WebNavigatingEventArgs(WebNavigationEvent.NewPage, null, redirect)));
            // Takes the text between access_token= and the next ampersand; for example, a redirect
            // ending in access_token=abc&expires_in=60 gives abc. A redirect without access_token=
            // makes the index throw.
            return redirect.Split("access_token=")[1].Split('&')[0];
        }

        [Fact]
        public void OnStartTheLoginPageSavesTheSettingsSalonsAndServicesOnTheDevice()
        {
            AppStart.Launch();

            // Reads back through the same IUserInfo service the app saves with, so these checks
            // see what the app wrote on start.
            var saved = DependencyService.Get<IUserInfo>();
            Assert.True(Named<StackLayout>("StackLayout").IsVisible);
            // The logo URL comes from the backend's settings, so it starts with the fixture
            // server's base URL.
            Assert.Equal(backend.Server.BaseUrl + "/images/logo.png", JsonConvert.DeserializeObject<RENSANORAppSettings>(saved.GetSettingsData()).LogoImage);
            Assert.Equal(2, JsonConvert.DeserializeObject<List<RENSANORSalon>>(saved.GetSalonList()).Count);
            // The salon IDs are sorted so the check does not depend on the order in which the app
            // saved the services.
            Assert.Equal(new[] { "1", "2" }, JsonConvert.DeserializeObject<List<RENSANORServiceListData>>(saved.GetServiceList()).Select(s => s.SalonID).OrderBy(s => s));
        }

        [Fact]
        public void AClientLogsInWithEmailAndPasswordAndSeesTheMePage()
        {
            AppStart.Launch();

            LogIn("jane@example.com", "salon123");

            Assert.IsType<RENSANORMePage>(Host.CurrentPage);
            Assert.Equal("Jane Doe", Named<Label>("LblUsername").Text);
        }

        [Theory]
        [InlineData("", "salon123", "Alert | " + RENSANORConstants.kMsgEmptyEmail)]
        [InlineData("jane@example", "salon123", "Alert | " + RENSANORConstants.kMsgValidEmail)]
        [InlineData("jane@example.com", "", "Alert | " + RENSANORConstants.kMsgEmptypassword)]
        [InlineData("jane@example.com", "salon12", "Error | The email address or password is incorrect.")]
        public void TheLoginPageRefusesAMissingOrInvalidEmailAMissingOrWrongPassword(string email, string password, string alert)
        {
            AppStart.Launch();

            LogIn(email, password);

            // Host writes an alert as title, message and the button that dismissed it, so the
            // button is part of the expected line.
            Assert.Equal("alert: " + alert + " -> OK", Alert);
            Assert.IsType<RENSANORLoginPage>(Host.CurrentPage);
        }

        [Fact]
        public void AGuestGoesFromTheLoginPageToTheContactPageWithARegisterButton()
        {
            AppStart.Launch();

            Tap("ContactButton");

            Assert.IsType<BAContactPage>(Host.CurrentPage);
            Assert.True(Named<Frame>("RegisterFrame").IsVisible);
        }

        [Fact]
        public void ANewClientRegistersAndThenLogsIn()
        {
            AppStart.Launch();
            Tap("ButtonSignUp");

            Field("First Name").Text = "Ann";
            Field("Last Name").Text = "Smith";
            Field("Email").Text = "ann.smith@example.com";
            Field("Password").Text = "annspass";
            Tap("ButtonSubmit");

            // Registering ends with a success alert only; logging in with the new details shows
            // the account exists.
            Assert.Equal("alert: Success | Thank you for registering. You can now log in. -> OK", Alert);
            LogIn("ann.smith@example.com", "annspass");
            Assert.Equal("Ann Smith", Named<Label>("LblUsername").Text);
        }

        [Theory]
        [InlineData("newcomer@example.com", "abc", "Alert | " + RENSANORConstants.kMsgValidPassword)]
        [InlineData("jane@example.com", "salon123", "Error | An account already exists for this email address.")]
        public void RegisteringNeedsAPasswordOfSixAndAnEmailWithNoAccount(string email, string password, string alert)
        {
            AppStart.Launch();
            Tap("ButtonSignUp");

            Field("First Name").Text = "New";
            Field("Last Name").Text = "Comer";
            Field("Email").Text = email;
            Field("Password").Text = password;
            Tap("ButtonSubmit");

            Assert.Equal("alert: " + alert + " -> OK", Alert);
            // Both kinds of refusal keep the create-account page open.
            Assert.IsType<RENSANORCreateAccountPage>(Host.CurrentPage);
        }

        [Fact]
        public void TheTermsOpenInTheWebPage()
        {
            AppStart.Launch();
            Tap("ButtonSignUp");

            Tap("ButtonTermAndCondition");

            Assert.IsType<RENSANORWebPage>(Host.CurrentPage);
            // Host's last two lines are the URL the web view loaded and then the hidden loading
            // indicator, in that order.
            Assert.Equal(new[] { "web: https://rensanor-hair.example/terms", "loading hidden" }, Host.Lines.TakeLast(2));
        }

        [Fact]
        public void AClientWhoForgotTheirPasswordIsEmailedALink()
        {
            AppStart.Launch();
            Tap("ButtonForgot");

            // On the forgot-password page the email entry is named LblUsername.
            Named<RENSANORLineEntry>("LblUsername").Text = "jane@example.com";
            Tap("ButtonSubmit");

            Assert.IsType<RENSANORLoginPage>(Host.CurrentPage);
            Assert.Equal("alert: Success | We have emailed jane@example.com a link to reset your password. -> OK", Alert);
        }

        [Fact]
        public void WithoutABackgroundImageAClientWhoForgotTheirPasswordIsEmailedALinkAndLogsIn()
        {
            AppStart.Launch();
            // The settings' BackgroundImage is cleared after launch, so the same flow runs with an
            // empty background image.
            App.AppSettings.BackgroundImage = "";
            Tap("ButtonForgot");
            Named<RENSANORLineEntry>("LblUsername").Text = "jane@example.com";
            Tap("ButtonSubmit");
            Assert.Equal("alert: Success | We have emailed jane@example.com a link to reset your password. -> OK", Alert);
            LogIn("jane@example.com", "salon123");
            Assert.IsType<RENSANORMePage>(Host.CurrentPage);
        }

        [Fact]
        public void ANewFacebookUserSignsInAndCompletesTheMissingDetails()
        {
            AppStart.Launch();

            // This email has no account yet, so the app asks for the missing details instead of
            // opening the Me page.
            SignInToFacebook("sam.green@example.com", "Sam", "Green");
            Assert.IsType<RENSANORFacebookSignupPage>(Host.CurrentPage);
            Field("Password").Text = "samspass";
            Field("Mobile").Text = "07700 900789";
            Tap(ButtonWith("SUBMIT"));

            Assert.IsType<RENSANORMePage>(Host.CurrentPage);
            Assert.Equal("Sam Green", Named<Label>("LblUsername").Text);
        }

        [Fact]
        public void AClientSigningInWithFacebookGoesStraightToTheMePageAndLoggingOutRevokesTheFacebookToken()
        {
            AppStart.Launch();

            // This email already has an account, so the sign-in goes straight to the Me page.
            string token = SignInToFacebook("jane@example.com", "Jane", "Doe");
            Assert.Equal("Jane Doe", Named<Label>("LblUsername").Text);
            Tap("ButtonLogout");

            Assert.IsType<RENSANORLoginPage>(Host.CurrentPage);
            // The revocation is not awaited here, so the UI thread runs until the Facebook server
            // stops accepting the token.
            Host.RunUntil(() => !facebook.IsValid(token));
        }

        [Fact]
        public async Task TheMePageShowsTheClientAndTheirBookingsCountAndLogsOut()
        {
            // A fresh client with exactly one booking, so the count shown must be 1.
            string client = await NewClient("mia.test@example.com", "Mia");
            BookNext(client, "101");

            AppStart.Launch(client);

            Assert.Equal("Mia Test", Named<Label>("LblUsername").Text);
            Assert.True(Named<Frame>("HasBooking").IsVisible);
            Assert.Equal("1", Named<Label>("BookingCount").Text);
            Tap("ButtonLogout");
            Assert.IsType<RENSANORLoginPage>(Host.CurrentPage);
            // Logging out leaves the saved user ID as an empty string, not null.
            Assert.Equal("", DependencyService.Get<IUserInfo>().GetUserID());
        }

        [Fact]
        public void ASavedClientTheBackendNoLongerKnowsIsLoggedOut()
        {
            // The backend has no client with this ID, so the app drops the saved ID and shows the
            // login page.
            AppStart.Launch("999999");

            Assert.IsType<RENSANORLoginPage>(Host.CurrentPage);
        }

        [Fact]
        public async Task AClientChangesTheirNameAndFindsTheirAddressByPostcode()
        {
            string client = await NewClient("ola.test@example.com", "Ola");
            AppStart.Launch(client);
            Tap("ButtonChangeDetails");

            Named<RENSANORLineEntry>("FirstName").Text = "Olivia";
            // The postcode is typed into the entry named PostCountry.
            Named<RENSANORLineEntry>("PostCountry").Text = "TW10 6UA";
            Tap("ButtonGetAddress");
            // Picking one address from the lookup list fills the address entries.
            Tap(All(Named<StackLayout>("ListAddresses")).OfType<Label>().Single(l => l.Text == "3 Hill Rise, Richmond, Surrey"));
            Tap("ButtonSubmitChanges");

            Assert.Equal("alert: Success | Your details have been saved. -> OK", Alert);
            // Launching again reloads the details from the backend, which shows they were saved
            // there and not only on the page.
            AppStart.Launch(client);
            Assert.Equal("Olivia Test", Named<Label>("LblUsername").Text);
            Tap("ButtonChangeDetails");
            Assert.Equal(new[] { "3 Hill Rise", "Richmond", "Surrey", "TW10 6UA" },
                new[] { "TextAdress1", "TextTown", "TextCounty", "PostCountry" }.Select(n => Named<RENSANORLineEntry>(n).Text));
        }

        [Theory]
        [InlineData("Camera")]
        [InlineData("Gallery")]
        public async Task AClientChangesTheirPhotoFromTheCameraOrTheGallery(string source)
        {
            string client = await NewClient("photo." + source + "@example.com", "Pat");
            // A small temporary file that the media plugin will hand back as the photo.
            string photo = Path.GetTempFileName();
            File.WriteAllBytes(photo, new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, 1, 2, 3 });
            // The media implementation used by these tests lets the test choose which file the
            // camera and the gallery return.
            var media = (MediaImplementation)CrossMedia.Current;
            try
            {
                if (source == "Camera") media.CameraPhoto = photo; else media.GalleryPhoto = photo;
                AppStart.Launch(client);
                Tap("ButtonChangeDetails");

                // The answer to the source choice is given before the tap that asks for it.
                Host.Answer(source);
                Tap(Named<CircleImage>("ProfileImage"));
                var preview = new MemoryStream();
                ((StreamImageSource)Named<CircleImage>("ProfileImage").Source).Stream().CopyTo(preview);
                Assert.Equal(File.ReadAllBytes(photo), preview.ToArray());
                Tap("ButtonSubmitChanges");

                Assert.Equal("alert: Success | Your photo has been updated. -> OK", Alert);
                AppStart.Launch(client);
                // After relaunch the profile image is a cached image loaded from a URL;
                // downloading it shows the backend kept the same bytes.
                var shown = (UriImageSource)Named<FFImageLoading.Forms.CachedImage>("ProfileImage").Source;
                Assert.Equal(File.ReadAllBytes(photo), await new HttpClient().GetByteArrayAsync(shown.Uri));
            }
            finally
            {
                // Clearing both photos keeps later tests from receiving this file.
                media.CameraPhoto = media.GalleryPhoto = null;
                File.Delete(photo);
            }
        }

        [Fact]
        public void ANewerVersionOfTheAppInThreePartsIsAnnounced()
        {
            AppStart.Launch("1001");
            // Resetting the flag lets the upgrade message show in this test even if an earlier
            // test already showed it.
            App.IsAppUpgradeMessageAppeared = false;
            App.AppSettings.AndroidAppversion = "1.0.1"; // the installed app is 1.0
            // The upgrade check runs when the client starts a booking.
            Tap("ButtonMakeBooking");
            Assert.Contains("alert: Alert | " + RENSANORConstants.kMsgUpdatedVersion + " -> OK", Host.Lines);
        }

        [Fact]
        public void ChangingThePasswordEmailsALinkAndLogsOut()
        {
            AppStart.Launch("1001");
            Tap("ButtonChangeDetails");

            // Changing the password sends a reset link to the signed-in client's email and logs
            // out.
            Tap("ButtonChangePassword");

            Assert.IsType<RENSANORLoginPage>(Host.CurrentPage);
            Assert.Equal("alert: Success | We have emailed jane@example.com a link to reset your password. -> OK", Alert);
            Assert.Equal("", DependencyService.Get<IUserInfo>().GetUserID());
        }

        [Fact]
        public void AGGClientPicksAFavouriteStylist()
        {
            // The app's key and the backend's key must match for requests to succeed, so both are
            // set together and both are restored in finally.
            string key = App.API_KEY;
            App.API_KEY = backend.Server.ApiKey = "YOUR_GG_API_KEY"; // the app as the GG salons ship it
            try
            {
                AppStart.Launch("1001");
                Tap("ButtonTM");

                // Tapping the salon's row lists its team, and each team member's row holds exactly
                // one Switch.
                Tap(Row("Rensanor Hair Richmond"));
                Row("Eve Fox").Children.OfType<Switch>().Single().IsToggled = true;
                Tap(ButtonWith("SAVE"));

                Assert.IsType<RENSANORMePage>(Host.CurrentPage);
                Tap("ButtonTM");
                // Reopening the page reads the saved favourite back, so the switch staying on
                // shows the choice was kept.
                Assert.True(Row("Eve Fox").Children.OfType<Switch>().Single().IsToggled);
            }
            finally
            {
                App.API_KEY = backend.Server.ApiKey = key;
            }
        }
    }
}
