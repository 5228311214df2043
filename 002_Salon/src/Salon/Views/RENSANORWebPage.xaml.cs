/*
 * Shows the page at a given link inside the app's themed background and header, with a loading
 * indicator shown while the page loads.
 */
using System;
using Salon.Controls;
using Salon.Services;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Page = Xamarin.Forms.Page;

namespace Salon.Views
{
    public partial class RENSANORWebPage : ContentPage
    {
        public RENSANORWebPage(string link)
        {
            try
            {
                InitializeComponent();
                MainBG.BackgroundColor = Color.FromHex(App.AppSettings.BackgroundColour);
                MainBG.Source = RENSANORFunctions.BackgroundImageSource();
                Header.LogoURL = App.AppSettings.LogoImage;

                NavigationPage.SetHasNavigationBar(this, false);
                this.On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);

                // The indicator stays up until webOnEndNavigating hides it. Any setup error is
                // shown as an alert instead of escaping the constructor.
                RENSANORDialogs.ShowLoading();
                LinkToOpen.Source = link;
            }
            catch(Exception ex)
            {
                RENSANORDialogs.ShowErrorAlert(ex.Message);
            }
        }

        /// <summary>
        /// Hides the loading indicator shown in the constructor once navigation completes.
        /// </summary>
        private void webOnEndNavigating(object sender, WebNavigatedEventArgs e)
        {
            RENSANORDialogs.HideLoading();
        }
    }
}
