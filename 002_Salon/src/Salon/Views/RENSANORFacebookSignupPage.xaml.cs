/*
 * Finishes account setup for a user who signed in with Facebook by collecting email, password,
 * mobile number and opt-out choices. After local validation it sends the details through the view
 * model. On success it saves the user ID with the Facebook token and profile ID, then replaces the
 * app's root page with the Me page. The two checkbox taps flip opt-out flags on the same
 * CreateAccount model that is submitted.
 */
using Salon.Controls;
using Salon.Interfaces;
using Salon.Models;
using Salon.Services;
using Salon.ViewModels;
using System;
using System.Text.RegularExpressions;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using static Salon.Services.RENSANORConstants;

namespace Salon.Views
{
    public partial class RENSANORFacebookSignupPage : ContentPage
	{
        /// <summary>
        /// Created in the constructor with the Facebook profile and user ID, which later steps read
        /// back from CreateAccount.
        /// </summary>
        RENSANORFacebookSignupPageViewModel viewModel;

        public RENSANORFacebookSignupPage(RENSANORFacebookProfile FacebookProfile,string UserID)
		{
            try
            {
                InitializeComponent();

                MainBG.BackgroundColor = Color.FromHex(App.AppSettings.BackgroundColour);
                MainBG.Source = RENSANORFunctions.BackgroundImageSource();

                BindingContext = viewModel = new RENSANORFacebookSignupPageViewModel(FacebookProfile,UserID);
                NavigationPage.SetHasNavigationBar(this, false);
                this.On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);
                // Application-wide Android setting that resizes the window when the soft keyboard
                // opens, so lower fields stay reachable.
                Xamarin.Forms.Application.Current.On<Xamarin.Forms.PlatformConfiguration.Android>().UseWindowSoftInputModeAdjust(WindowSoftInputModeAdjust.Resize);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Stops at the first failing check: email present, email matching kRegExEmailAddress after
        /// lowercasing, password present and at least 6 characters, mobile present and at least 9
        /// characters (an 8-digit number is rejected).
        /// </summary>
        async void Handle_SubmitClicked(object sender, EventArgs e)
        {

            if (string.IsNullOrEmpty(viewModel.CreateAccount.Email.Text))
            {
                RENSANORDialogs.ShowValidationAlert(kMsgEmptyEmail);
                return;
            }

            if (!Regex.Match(viewModel.CreateAccount.Email.Text.ToLower(), kRegExEmailAddress).Success)
            {
                RENSANORDialogs.ShowValidationAlert(kMsgValidEmail);
                return;
            }

            if (string.IsNullOrEmpty(viewModel.CreateAccount.Password.Text))
            {
                RENSANORDialogs.ShowValidationAlert(kMsgEmptypassword);
                return;
            }

            if (viewModel.CreateAccount.Password.Text.Length < 6)
            {
                RENSANORDialogs.ShowValidationAlert(kMsgValidPassword);
                return;
            }

            if (string.IsNullOrEmpty(viewModel.CreateAccount.Mobile.Text))
            {
                RENSANORDialogs.ShowValidationAlert(kMsgEmptyMobileNumber);
                return;
            }
            if(viewModel.CreateAccount.Mobile.Text.Length<9)
            {
                RENSANORDialogs.ShowValidationAlert(kMsgValidMobileNumber);
                return;
            }
            // The loading dialog appears only once every check has passed, and it is hidden before
            // the response is examined.
            RENSANORDialogs.ShowLoading();
           
            var response = await viewModel.SetMissingDetails();
            RENSANORDialogs.HideLoading();
            if (response.NoInternet)
            {
                RENSANORDialogs.ShowValidationAlert(kMsgNoInternet);
            }
            else if(response.IsSuccess)
            {
                // The user ID comes from the server response.
                SendUserToMePage(response.UserId);
            }
            else
            {
                RENSANORDialogs.ShowErrorAlert(response.Message);
            }
        }
        /// <summary>
        /// Setting MainPage swaps the whole navigation stack, so Back cannot return to this sign-up
        /// page.
        /// </summary>
        void SendUserToMePage(string UserID)
        {
            SaveLoggedInUser(UserID);
            Xamarin.Forms.Application.Current.MainPage = new NavigationPage(new RENSANORMePage(false));
        }
        /// <summary>
        /// Resolves the platform IUserInfo implementation through DependencyService and stores the
        /// user ID together with the profile's access token and Facebook ID.
        /// </summary>
        public void SaveLoggedInUser(string UserID)
        {
            DependencyService.Get<IUserInfo>().SaveFacebookInfo(UserID, viewModel.CreateAccount.FacebookProfile.AccessToken,viewModel.CreateAccount.FacebookProfile.Id);
        }
        void Handle_TermAndCondtionClick(object sender, EventArgs e)
        {
            Navigation.PushAsync(new RENSANORWebPage(App.AppSettings.TermsLink));
        }

        void Handle_PrivacyAndPolicyClick(object sender, EventArgs e)
        {
            Navigation.PushAsync(new RENSANORWebPage(App.AppSettings.PrivacyLink));
        }

        /// <summary>
        /// Flips the email opt-out flag and shows the "check" or "uncheck" image file to match.
        /// sender must be a CachedImage, because the image is set on the tapped control directly as
        /// well as on the model.
        /// </summary>
        private void OnTapGestureRecognizerTappedEmail(object sender, EventArgs args)
        {
            viewModel.CreateAccount.EmailOptout = !viewModel.CreateAccount.EmailOptout;
            var source = (FFImageLoading.Forms.CachedImage)sender;

            if (viewModel.CreateAccount.EmailOptout)
            {
                viewModel.CreateAccount.EmailImgSource = "check";
            }
            else
            {
                viewModel.CreateAccount.EmailImgSource = "uncheck";
            }
            source.Source = ImageSource.FromFile(viewModel.CreateAccount.EmailImgSource);
        }

        /// <summary>
        /// Same toggle as the email checkbox, applied to the SMS opt-out flag and its image.
        /// </summary>
        private void OnTapGestureRecognizerTappedSMS(object sender, EventArgs args)
        {
            viewModel.CreateAccount.SmsOptout = !viewModel.CreateAccount.SmsOptout;
            var source = (FFImageLoading.Forms.CachedImage)sender;

            if (viewModel.CreateAccount.SmsOptout)
            {
                viewModel.CreateAccount.SmsImgSource = "check";
            }
            else
            {
                viewModel.CreateAccount.SmsImgSource = "uncheck";
            }
            source.Source = ImageSource.FromFile(viewModel.CreateAccount.SmsImgSource);
        }
    }
}
