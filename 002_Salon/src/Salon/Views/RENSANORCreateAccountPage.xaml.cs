/*
 * Runs a registration screen. The constructor applies colours, background and logo from
 * App.AppSettings, binds a RENSANORCreateAccountPageViewModel and hooks the submit button.
 * Submitting checks the CreateAccount fields in a fixed order and stops at the first failure with
 * a validation alert. It then awaits RegisterUserAsync behind a loading indicator and reports the
 * outcome. Tap handlers flip the email and SMS opt-out flags and swap the tapped image.
 */
using FFImageLoading.Forms;
using Salon.Models;
using Salon.Services;
using Salon.ViewModels;
using Salon.Views;
using ImageSource = Xamarin.Forms.ImageSource;

using System;
using System.Text.RegularExpressions;

using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace Salon.Views
{
    public partial class RENSANORCreateAccountPage : ContentPage
    {
        /// <summary>
        /// Created once in the constructor and also set as BindingContext, so the bound controls
        /// and the handlers share the same CreateAccount state.
        /// </summary>
        RENSANORCreateAccountPageViewModel viewModel;

        public RENSANORCreateAccountPage()
        {
            // Any exception during setup is shown as an error alert instead of propagating, so the
            // page is still constructed with whichever steps ran before the failure.
            try
            {
                InitializeComponent();

                MainBG.BackgroundColor = Color.FromHex(App.AppSettings.BackgroundColour);

                MainBG.Source = RENSANORFunctions.BackgroundImageSource();

                Header.LogoURL = App.AppSettings.LogoImage;

                ButtonSubmit.Clicked += Handle_SubmitClicked;

                BindingContext = viewModel = new RENSANORCreateAccountPageViewModel();

                Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, false);

                On<iOS>().SetUseSafeArea(true); 

                // Sets the soft input mode on the whole application, not just this page, so on
                // Android the window resizes when the keyboard opens.
                Xamarin.Forms.Application.Current.On<Xamarin.Forms.PlatformConfiguration.Android>().UseWindowSoftInputModeAdjust(WindowSoftInputModeAdjust.Resize);

                ButtonTermAndCondition.TextColor = Color.FromHex(App.AppSettings.LinkColour);

                ButtonPrivacyAgreement.TextColor = Color.FromHex(App.AppSettings.LinkColour);
            }
            catch (Exception ex)
            {
                RENSANORDialogs.ShowErrorAlert(ex.Message);
            }
        }

        void Handle_TermAndCondtionClick(object sender, System.EventArgs e)
        {
            
            // Pushes without awaiting, so the handler returns before navigation completes.
            Navigation.PushAsync(new RENSANORWebPage(App.AppSettings.TermsLink));
        }

        void Handle_PrivacyAndPolicyClick(object sender, System.EventArgs e)
        {
            Navigation.PushAsync(new RENSANORWebPage(App.AppSettings.PrivacyLink));
        }

        async void Handle_SubmitClicked(object sender,System.EventArgs e)
        {

            if (string.IsNullOrEmpty(viewModel.CreateAccount.FirstName.Text))
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgEmptyFirstName);
                return;
            }

            if (string.IsNullOrEmpty(viewModel.CreateAccount.LastName.Text))
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgEmptyLastName);
                return;
            }

            if (string.IsNullOrEmpty(viewModel.CreateAccount.Email.Text))
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgEmptyEmail);
                return;
            }

            // The pattern is matched against a lowercased copy, so it only has to accept
            // lowercase; the stored email keeps its original casing.
            if (!Regex.Match(viewModel.CreateAccount.Email.Text.ToLower(),RENSANORConstants.kRegExEmailAddress).Success)
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgValidEmail);
                return;
            }

            if (string.IsNullOrEmpty(viewModel.CreateAccount.Password.Text))
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgEmptypassword);
                return;
            }

            // Counts characters only: "abc12" (5) is rejected and "abc123" (6) passes.
            if (viewModel.CreateAccount.Password.Text.Length < 6)
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgValidPassword);
                return;
            }

            RENSANORDialogs.ShowLoading();

            RENSANORLogmeInResponse User = await viewModel.RegisterUserAsync();

            // Hidden before branching so each outcome's alert appears without the loading
            // indicator.
            RENSANORDialogs.HideLoading();

            // NoInternet is checked first, so its message wins even if IsSuccess is also set.
            if (User.NoInternet)
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
            }
            else if (User.IsSuccess)
            {
                // The page is popped before the alert, so the success message appears over the
                // previous page.
                await Navigation.PopAsync();

                RENSANORDialogs.ShowSuccessAlert(User.Message);
            }
            else
            {
                RENSANORDialogs.ShowErrorAlert(User.Message);
            }
        }

        void OnTapGestureRecognizerTappedEmail(object sender, EventArgs args)
        {

            // The flag is flipped first and the image name comes from its new value, e.g. false
            // becomes true and shows "check".
            viewModel.CreateAccount.EmailOptout = !viewModel.CreateAccount.EmailOptout;

            // The recognizer's sender must be a CachedImage, or this cast throws.
            var image = (CachedImage)sender;

            if (viewModel.CreateAccount.EmailOptout)
            {
                viewModel.CreateAccount.EmailImgSource = "check";
            }
            else
            {
                viewModel.CreateAccount.EmailImgSource = "uncheck";
            }

            image.Source = ImageSource.FromFile(viewModel.CreateAccount.EmailImgSource);
        }

        void OnTapGestureRecognizerTappedSMS(object sender, EventArgs args)
        {
            // Same toggle as the email handler, applied to the SMS opt-out flag and its image.
            viewModel.CreateAccount.SmsOptout = !viewModel.CreateAccount.SmsOptout; 

            var image = (CachedImage)sender;

            if (viewModel.CreateAccount.SmsOptout)
            {
                viewModel.CreateAccount.SmsImgSource = "check";
            }
            else
            {
                viewModel.CreateAccount.SmsImgSource = "uncheck";
            }

            image.Source = ImageSource.FromFile(viewModel.CreateAccount.SmsImgSource);
        }

    }
}
