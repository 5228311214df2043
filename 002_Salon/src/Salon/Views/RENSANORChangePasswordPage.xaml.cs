/*
 * Validates the change-password form in a fixed order and closes the page when every check passes.
 */
using Salon.Controls;
using Salon.Services;
using Salon.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace Salon.Views
{
	public partial class RENSANORChangePasswordPage : ContentPage
	{
        RENSANORChangePasswordPageViewModel viewModel;

        public RENSANORChangePasswordPage()
		{
            try
            {
                InitializeComponent();

                MainBG.BackgroundColor = Color.FromHex(App.AppSettings.BackgroundColour);
                MainBG.Source = RENSANORFunctions.BackgroundImageSource();

                Header.LogoURL = App.AppSettings.LogoImage;

                // Wired in code rather than in XAML, so the handler runs once per tap.
                ButtonSubmit.Clicked += Handle_ChangePasswordClicked;

                BindingContext = viewModel = new RENSANORChangePasswordPageViewModel();
                NavigationPage.SetHasNavigationBar(this, false);
                this.On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Each failed check shows its own alert and returns. Checked in order: old password, new
        /// password, confirmation, then whether new and confirm match. On success the handler only
        /// pops this page.
        /// </summary>
        void Handle_ChangePasswordClicked(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(viewModel.RENSANORChangePassword.OldPassword.Text))
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgOldpassword);
                return;
            }

            if (string.IsNullOrEmpty(viewModel.RENSANORChangePassword.NewPassword.Text))
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNewPassword);
                return;
            }

            if (string.IsNullOrEmpty(viewModel.RENSANORChangePassword.ConfirmPassword.Text))
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgConfirmPassword);
                return;
            }

            // string.Equals is an ordinal, case-sensitive comparison, so "Secret" and "secret"
            // count as a mismatch.
            if (!viewModel.RENSANORChangePassword.NewPassword.Text.Equals(viewModel.RENSANORChangePassword.ConfirmPassword.Text))
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgPasswordDoNotMatch);
                return;
            }

            Navigation.PopAsync();
        }
    }
}
