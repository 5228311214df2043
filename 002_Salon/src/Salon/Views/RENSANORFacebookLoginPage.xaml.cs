/*
 * Shows the Facebook login dialog in a web view and waits for it to reach the redirect URL, then
 * closes the page and reports the outcome through one of two events. A token in the redirect is
 * used to fetch the profile. A missing token or a failed fetch raises LoginFailed; otherwise
 * LoginSucceeded carries the profile with the token attached.
 */
using System;
using Salon.Models;
using Salon.Services;
using Xamarin.Forms;

namespace Salon.Views
{
    public partial class RENSANORFacebookLoginPage : ContentPage
    {
        public event EventHandler LoginSucceeded;
        public event EventHandler LoginFailed;

        public RENSANORFacebookLoginPage()
        {
            InitializeComponent();
            LoginWebView.Source = RENSANORFacebookServices.LoginUrl;
        }

        // the dialog ends on the redirect URL: ...#access_token=...&data_access_expiration_time=...&expires_in=... or ...?error=...
        async void Handle_WebViewNavigating(object sender, WebNavigatingEventArgs e)
        {
            if (!e.Url.StartsWith(RENSANORFacebookServices.RedirectUrl, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            // Cancelling stops the web view from loading the redirect page itself, since only its
            // URL is needed.
            e.Cancel = true;
            // The page is popped before either event fires, so handlers run after the login page
            // has already left the navigation stack.
            await Navigation.PopAsync();
            int index = e.Url.IndexOf("access_token=", StringComparison.Ordinal);
            if (index < 0)
            {
                LoginFailed?.Invoke(this, EventArgs.Empty);
                return;
            }
            // The token is the text after "access_token=" up to the next '&': for
            // ...#access_token=abc&expires_in=60 this gives "abc".
            string accessToken = e.Url.Substring(index + "access_token=".Length).Split('&')[0];
            RENSANORFacebookProfile profile;
            try
            {
                profile = await new RENSANORFacebookServices().GetFacebookProfileAsync(accessToken);
                profile.AccessToken = accessToken;
            }
            catch (Exception)
            {
                LoginFailed?.Invoke(this, EventArgs.Empty);
                return;
            }
            LoginSucceeded?.Invoke(this, new FacebookEventArgs { Profile = profile });
        }
    }
}
