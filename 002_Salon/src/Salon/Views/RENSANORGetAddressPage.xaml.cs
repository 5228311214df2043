/*
 * Shows the addresses found for one postcode and lets the user pick one. The constructor styles
 * the page and stores the postcode. Each time the page appears, OnAppearing asks the view model
 * for addresses, copies the town and county onto every entry and rebuilds the list. Tapping an
 * entry pops the page and raises SelectAddress with that entry, so the opening page must subscribe
 * before the user taps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Salon.Controls;
using Salon.Models;
using Salon.Services;
using Salon.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace Salon.Views
{
    /// <summary>
    /// Carries the tapped address to SelectAddress subscribers.
    /// </summary>
    public class SelectAddressEventArgs : EventArgs
    {
        public RENSANORAddressInfo AddressInfo { get; set; }
    }

    public partial class RENSANORGetAddressPage : ContentPage
    {
        RENSANORGetAddressPageViewModel viewModel;
        /// <summary>
        /// Kept from the constructor and sent to the view model on every appearance.
        /// </summary>
        string Postcode;

        public RENSANORGetAddressPage(string postcode, bool fromBuyGC = false)
        {
            try
            {
                InitializeComponent();
                MainBG.BackgroundColor = Color.FromHex(App.AppSettings.BackgroundColour);
                MainBG.Source = RENSANORFunctions.BackgroundImageSource();
                Header.LogoURL = App.AppSettings.LogoImage;

                // The same view model instance serves as the binding context and as the source of
                // the address lookup.
                BindingContext = viewModel = new RENSANORGetAddressPageViewModel();
                NavigationPage.SetHasNavigationBar(this, false);
                On<iOS>().SetUseSafeArea(true);
                Postcode = postcode;

                // When fromBuyGC is true, the bottom tab colours for SourceMe and SourceGiftCard
                // are set from app resources; otherwise the tab keeps its defaults.
                if (fromBuyGC)
                {
                    BottomTab.SourceMe = (Color)Xamarin.Forms.Application.Current.Resources["MeInBottomMenuColor"];
                    BottomTab.SourceGiftCard = (Color)Xamarin.Forms.Application.Current.Resources["SelectedInBottomTabColor"];
                }
            }
            catch (Exception)
            {
            }
        }
        
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Not awaited, so OnAppearing returns at once. Coming back to this page repeats the
            // lookup.
            GetAddressesForPostcodeAsync();
        }

        public async void GetAddressesForPostcodeAsync()
        {
            RENSANORDialogs.ShowLoading();
            var addresses = await viewModel.GetAddressesForPostcodeAsync(Postcode);
            RENSANORDialogs.HideLoading();
            // NoInternet is checked before IsSuccess, so a lost connection shows the connectivity
            // alert rather than the response message.
            if (addresses.NoInternet)
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
            }
            else if (addresses.IsSuccess)
            {
                // A successful response with a null or empty list shows an alert instead of an
                // empty page.
                if (addresses.AddressInfoList != null && addresses.AddressInfoList.Count > 0)
                {
                    for (int i = 0; i < addresses.AddressInfoList.Count; i++)
                    {
                        // The response holds the town and county once, so they are copied onto
                        // each entry. For example, ShortAddress "1 High St" with Town "X" and
                        // county "Y" gives FullAddress "1 High St, X, Y".
                        addresses.AddressInfoList[i].Town = addresses.Town;
                        addresses.AddressInfoList[i].TraditionalCounty = addresses.TraditionalCounty;
                        addresses.AddressInfoList[i].FullAddress = addresses.AddressInfoList[i].ShortAddress + ", " + addresses.Town + ", " + addresses.TraditionalCounty;
                    }
                    // Clearing first stops repeated appearances from stacking duplicate lists.
                    ListAddresses.Children.Clear();
                    ListAddresses.Children.Add(SetAddressListItem(addresses.AddressInfoList));
                }
                else
                {
                    RENSANORDialogs.ShowErrorAlert("No address found!");
                }
            }
            else
            {
                RENSANORDialogs.ShowErrorAlert(addresses.Message);
            }
        }

        void PopPage()
        {
            Navigation.PopAsync();
        }

        /// <summary>
        /// Subscribers receive a SelectAddressEventArgs passed as the EventArgs.
        /// </summary>
        public event EventHandler SelectAddress;

        /// <summary>
        /// Returns one vertical layout with a framed label for each address and a one-unit line
        /// under each label. The two colours are read once from application resources.
        /// </summary>
        public View SetAddressListItem(List<RENSANORAddressInfo> ListAddressItem)
        {
            StackLayout stackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Margin = new Thickness(0),
            };
            var LineColor = (Color)Xamarin.Forms.Application.Current.Resources["LineColor"];
            var TextColor = (Color)Xamarin.Forms.Application.Current.Resources["GrayColor"];
            for (int i = 0; i < ListAddressItem.Count; i++)
            {
                // Each loop pass declares a fresh variable, so every tap handler captures its own
                // address and not the last one.
                var listItemAddressInfo = ListAddressItem.ElementAt(i);
                Frame frame = new Frame
                {
                    CornerRadius = 6,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(15, 5, 15, 5),
                    Padding = 0,
                    HasShadow = false,
                    BackgroundColor = Color.Transparent,
                };
                StackLayout innerLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                Label lbl = new Label
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Center,
                    TextColor = TextColor,
                    FontSize = 20,
                    Text = listItemAddressInfo.FullAddress
                };
                BoxView lineBoxView = new BoxView
                {
                    HeightRequest = 1,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.End,
                    BackgroundColor = LineColor
                };

                var lblTapGestureRecognizer = new TapGestureRecognizer();
                lblTapGestureRecognizer.Tapped += (s, e) =>
                {
                    // PopAsync is not awaited, so the event is raised while the page is still
                    // being removed.
                    Navigation.PopAsync();
                    var args = new SelectAddressEventArgs { AddressInfo = listItemAddressInfo };
                    SelectAddress(this, args);
                };
                lbl.GestureRecognizers.Add(lblTapGestureRecognizer);

                innerLayout.Children.Add(lbl);
                innerLayout.Children.Add(lineBoxView);

                frame.Content = innerLayout;
                stackLayout.Children.Add(frame);
            }
            return stackLayout;
        }


    }
}
