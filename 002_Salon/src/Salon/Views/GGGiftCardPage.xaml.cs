/*
 * Builds a full-screen page styled from the app settings, with the navigation bar hidden, whose
 * click handler opens a fixed web address outside the app.
 */
using System;

using Xamarin.Forms;

namespace Salon.Views
{
    public partial class GGGiftCardPage : ContentPage
    {
        public GGGiftCardPage()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            MainBG.BackgroundColor = Color.FromHex(App.AppSettings.BackgroundColour);
            MainBG.Source = Services.RENSANORFunctions.BackgroundImageSource();
            Header.LogoURL = App.AppSettings.LogoImage;
            // With no navigation bar above it, the safe area keeps the content clear of the iOS
            // status bar and screen edges.
            Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SetUseSafeArea(On<Xamarin.Forms.PlatformConfiguration.iOS>(), true);
        }

        void Handle_Clicked(object sender, System.EventArgs eArgs)
        {
            Xamarin.Forms.Device.OpenUri(new System.Uri("https://vouchers.example/promotions/christmas-vouchers"));
        }
    }
}
