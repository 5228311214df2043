/*
 * Runs a password reset screen. The constructor applies settings-driven colours, background and
 * logo, binds a RENSANORForgotPasswordPageViewModel and hooks the submit button. Submitting checks
 * that the username is present and matches the email pattern. It then awaits ForgotUserAsync
 * behind a loading indicator and alerts on no connection, success or error.
 */
using Salon.Services;
using Salon.ViewModels;

using System;
using System.Text.RegularExpressions;

using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace Salon.Views
{
    public partial class RENSANORForgotPasswordPage : ContentPage
    {
        RENSANORForgotPasswordPageViewModel viewModel;

        public RENSANORForgotPasswordPage()
        {
            // Setup failures are shown as an error alert rather than thrown out of the
            // constructor.
            try
            {
                InitializeComponent();

                MainBG.BackgroundColor = Color.FromHex(App.AppSettings.BackgroundColour);

                MainBG.Source = RENSANORFunctions.BackgroundImageSource();

                Header.LogoURL = App.AppSettings.LogoImage;

                ButtonSubmit.Clicked += Handle_ForgotPasswordClicked;

                BindingContext = viewModel = new RENSANORForgotPasswordPageViewModel();

                Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, false);

                On<iOS>().SetUseSafeArea(true); 

                Xamarin.Forms.Application.Current.On<Xamarin.Forms.PlatformConfiguration.Android>().UseWindowSoftInputModeAdjust(WindowSoftInputModeAdjust.Resize);
            }
            catch (Exception ex)
            {
                RENSANORDialogs.ShowErrorAlert(ex.Message);
            }
        }

        async void Handle_ForgotPasswordClicked(object sender, System.EventArgs e)
        {

            if (string.IsNullOrEmpty(viewModel.ForgotPassword.Username.Text))
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgEmptyEmail);
                return;
            }

            // The username must be an email address, and the match runs on a lowercased copy, so
            // the pattern only needs to accept lowercase.
            if (!Regex.Match(viewModel.ForgotPassword.Username.Text.ToLower(),RENSANORConstants.kRegExEmailAddress).Success)
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgValidEmail);
                return;
            }

            RENSANORDialogs.ShowLoading();

            Models.RENSANORForgotPasswordResponse User = await viewModel.ForgotUserAsync();

            RENSANORDialogs.HideLoading();



            // NoInternet takes precedence over IsSuccess, and loading is already hidden for all
            // three outcomes.
            if (User.NoInternet)
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
            }
            else if (User.IsSuccess)
            {
                // The chained assignment clears both the view model's username text and
                // LblUsername before the page is popped and the success alert shown.
                LblUsername.Text = viewModel.ForgotPassword.Username.Text = "";
                await Navigation.PopAsync();
                RENSANORDialogs.ShowSuccessAlert(User.Message);
            }
            else
            {
                RENSANORDialogs.ShowErrorAlert(User.Message);
            }
        }
    }
}
