/*
 * Buys one gift-card denomination with either a saved Stripe card or a newly entered one. Each
 * time the page appears it reloads the saved cards, preselects the first one and rebuilds the card
 * rows through `SelectCard`. `SelectCard` keeps the invariant that at most one card has
 * `PreviousCardSelected` set, and that `NewCardSelected` is true exactly when none does. Buying
 * with a new card first validates the fields, then creates a Stripe payment method and sends its
 * id. Buying with a saved card sends the selected card's ID instead. A successful purchase closes
 * the page and shows the backend's message. An address looked up by postcode on a separate page is
 * copied back into the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FFImageLoading.Forms;
using Newtonsoft.Json;
using Salon.Interfaces;
using Salon.Models;
using Salon.Services;
using Salon.ViewModels;
using Stripe;
using Xamarin.Forms;

namespace Salon.Views
{
    public partial class RENSANORBuyGiftCardItemPage : ContentPage
    {
        /// <summary>
        /// Holds `BuyGiftCardItem`, the form state that every handler below reads and writes.
        /// </summary>
        RENSANORBuyGiftCardItemPageViewModel viewModel;

        public RENSANORBuyGiftCardItemPage(RENSANORDenomination Denomination)
        {
            // Any failure during setup is shown as an error alert instead of propagating to the
            // caller.
            try
            {
                InitializeComponent();
                MainBG.BackgroundColor = Color.FromHex(App.AppSettings.BackgroundColour);
                MainBG.Source = RENSANORFunctions.BackgroundImageSource();
                Header.LogoURL = App.AppSettings.LogoImage;
                BindingContext = viewModel = new RENSANORBuyGiftCardItemPageViewModel(Denomination);
                // For example, with a Currency of "£", FaceValue 50 and ActualValue 40, the label
                // reads "Worth £50, yours for £40".
                LabelDenomination.Text = "Worth " + App.AppSettings.Currency + Denomination.FaceValue + ", yours for " + App.AppSettings.Currency + Denomination.ActualValue;
                ButtonGetAddress.Clicked += HandleGetAddress_Clicked;
                ButtonBuy.Clicked += Handle_BuyClicked;
                NavigationPage.SetHasNavigationBar(this, false);
            }
            catch (Exception ex)
            {
                RENSANORDialogs.ShowErrorAlert(ex.Message);
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, including the return from the address page, so the card
            // list and selection are rebuilt each time. It is not awaited.
            GetStripeCardsAsync();
        }

        public async void GetStripeCardsAsync()
        {
            RENSANORDialogs.ShowLoading();
            RENSANORStripeCardList response = await viewModel.GetStripeCardsAsync();
            RENSANORDialogs.HideLoading();
            if (response.NoInternet)
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
            }
            else if (response.IsSuccess)
            {
                // A missing card list becomes an empty one, so the `Count` and `FirstOrDefault`
                // calls below work.
                viewModel.BuyGiftCardItem.StripeCards = response.Data?.Cards ?? new List<RENSANORStripeCard>();
                SavedCardsCaptionStack.IsVisible = viewModel.BuyGiftCardItem.StripeCards.Count > 0;
                // The first saved card is preselected; with no saved cards this passes null, which
                // selects the new-card option.
                SelectCard(viewModel.BuyGiftCardItem.StripeCards.FirstOrDefault());
            }
            else
            {
                RENSANORDialogs.ShowErrorAlert(response.Message);
            }
        }

        // selected == null: the new card
        void SelectCard(RENSANORStripeCard selected)
        {
            // All rows are removed and rebuilt on every call, so the radio images always match the
            // flags set here.
            viewModel.BuyGiftCardItem.NewCardSelected = selected == null;
            NewCardEntry.Source = selected == null ? "radio_select" : "radio";
            SavedCardsStack.Children.Clear();
            foreach (RENSANORStripeCard card in viewModel.BuyGiftCardItem.StripeCards)
            {
                card.PreviousCardSelected = card == selected;
                var selectImage = new CachedImage { HeightRequest = 30, WidthRequest = 30, Source = card.PreviousCardSelected ? "radio_select" : "radio" };
                var selectTapped = new TapGestureRecognizer();
                // `card` is a fresh variable on each `foreach` iteration, so each row's taps act
                // on that row's own card.
                selectTapped.Tapped += (s, e) => SelectCard(card);
                selectImage.GestureRecognizers.Add(selectTapped);
                var deleteImage = new CachedImage { HeightRequest = 30, WidthRequest = 30, Source = "remove" };
                var deleteTapped = new TapGestureRecognizer();
                deleteTapped.Tapped += (s, e) => DeleteStripeCard(card);
                deleteImage.GestureRecognizers.Add(deleteTapped);
                var row = new StackLayout { Orientation = StackOrientation.Horizontal };
                row.Children.Add(selectImage);
                // For example, Brand "visa", Last4 "1234" and month 3 show as "visa **** **** ****
                // 1234  03/" followed by the year as stored; `"00"` pads the month to two digits.
                row.Children.Add(new Label { Text = card.Brand + " **** **** **** " + card.Last4 + "  " + card.ExpirationMonth.ToString("00") + "/" + card.ExpirationYear, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.Center });
                row.Children.Add(deleteImage);
                SavedCardsStack.Children.Add(row);
            }
        }

        void OnTapGestureRecognizerTappedNewCardEntry(object sender, EventArgs args)
        {
            // `StripeCards` is null until the first successful load, so tapping the new-card entry
            // before then does nothing.
            if (viewModel.BuyGiftCardItem.StripeCards != null)
            {
                SelectCard(null);
            }
        }

        async void DeleteStripeCard(RENSANORStripeCard card)
        {
            // Answering "No" leaves the card and the list untouched.
            if (!await DisplayAlert("Remove", "Are you sure you want to delete this card?", "Yes", "No"))
            {
                return;
            }
            RENSANORDialogs.ShowLoading();
            RENSANORDeleteStripeCardResponse response = await viewModel.DeleteStripeCardAsync(card.CardID);
            RENSANORDialogs.HideLoading();
            if (response.NoInternet)
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
            }
            else if (response.IsSuccess)
            {
                // Reloading also resets the selection to the first remaining card.
                GetStripeCardsAsync();
            }
            else
            {
                RENSANORDialogs.ShowErrorAlert(response.Message);
            }
        }

        void HandleGetAddress_Clicked(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(viewModel.BuyGiftCardItem.PostCode.Text))
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgEmptyPostCode);
                return;
            }
            RENSANORGetAddressPage getAddressPage = new RENSANORGetAddressPage(viewModel.BuyGiftCardItem.PostCode.Text.Trim(), true);
            // A new address page is created on each click, and each gets its own subscription.
            getAddressPage.SelectAddress += GetAddressPage_SelectAddress;
            Navigation.PushAsync(getAddressPage);
        }

        void GetAddressPage_SelectAddress(object sender, EventArgs e)
        {
            // Each address field is written to both the visible entry and the view model, the
            // state the purchase reads.
            RENSANORAddressInfo address = ((SelectAddressEventArgs)e).AddressInfo;
            TextAddress1.Text = viewModel.BuyGiftCardItem.Address1.Text = address.Address1;
            TextAddress2.Text = viewModel.BuyGiftCardItem.Address2.Text = address.Address2;
            TextTown.Text = viewModel.BuyGiftCardItem.Town.Text = address.Town;
            TextCounty.Text = viewModel.BuyGiftCardItem.County.Text = address.TraditionalCounty;
        }

        async void Handle_BuyClicked(object sender, EventArgs e)
        {
            RENSANORBuyGiftCardItem item = viewModel.BuyGiftCardItem;
            RENSANORBuyGCResponse response;
            // `NewCardSelected` is set only by `SelectCard`, which guarantees that in the else
            // branch exactly one saved card is selected for `First` to find.
            if (item.NewCardSelected)
            {
                if (string.IsNullOrEmpty(item.CardNumber.Text))
                {
                    RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgEmptyCradNumber);
                    return;
                }
                if (string.IsNullOrEmpty(item.MMYY.Text))
                {
                    RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgEmptyCradMMYY);
                    return;
                }
                if (string.IsNullOrEmpty(item.CVC.Text))
                {
                    RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgEmptyCradCVC);
                    return;
                }
                RENSANORDialogs.ShowLoading();
                // Spaces are removed from the card number before it is sent to Stripe.
                string token = CreateStripeToken(item.CardNumber.Text.Replace(" ", ""), item.MMYY.Text, item.CVC.Text);
                // `CreateStripeToken` signals failure in its return value as "fail " followed by
                // the exception message, so that prefix is stripped before the message is shown.
                if (token.StartsWith("fail", StringComparison.Ordinal))
                {
                    RENSANORDialogs.HideLoading();
                    RENSANORDialogs.ShowErrorAlert(token.Replace("fail ", ""));
                    return;
                }
                // The first argument tells the backend which of the two following values to use:
                // the saved card's ID or the new payment method's id.
                response = await viewModel.BuyAGiftCardAsync(true, "", token);
            }
            else
            {
                RENSANORDialogs.ShowLoading();
                response = await viewModel.BuyAGiftCardAsync(false, item.StripeCards.First(c => c.PreviousCardSelected).CardID, "");
            }
            // Both paths meet here, with the loading indicator still showing from before the call.
            RENSANORDialogs.HideLoading();
            if (response.NoInternet)
            {
                RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
            }
            else if (response.IsSuccess)
            {
                // The page is popped before the success alert is shown.
                await Navigation.PopAsync();
                RENSANORDialogs.ShowSuccessAlert(response.Message);
            }
            else
            {
                RENSANORDialogs.ShowErrorAlert(response.Message);
            }
        }

        // a payment method for the new card on the gift-card salon's Stripe account
        string CreateStripeToken(string cardNumber, string mmyy, string cardCVC)
        {
            try
            {
                // "MM/YY" splits into month and year; for example "03/27" gives ExpMonth 3 and
                // ExpYear 27. Input without a slash or with non-numbers throws, and the exception
                // comes back as a "fail" string.
                string[] expiry = mmyy.Split('/');
                // The gift-card salon is looked up in the saved salon list; if it is not found,
                // `StripeAccount` is null and no connected account is named in the request.
                List<RENSANORSalon> salons = JsonConvert.DeserializeObject<List<RENSANORSalon>>(DependencyService.Get<IUserInfo>().GetSalonList());
                RENSANORSalon salon = salons?.FirstOrDefault(s => s.SalonID == App.AppSettings.GCSalonID);
                // Must come before `App.StripeClient` is read, because that property builds a new
                // client from `StripeConfiguration.ApiKey` on each access.
                StripeConfiguration.ApiKey = App.AppSettings.StripePublishableKey;
                PaymentMethod paymentMethod = new PaymentMethodService(App.StripeClient).Create(new PaymentMethodCreateOptions
                {
                    Type = "card",
                    Card = new PaymentMethodCardOptions
                    {
                        Number = cardNumber,
                        ExpMonth = Convert.ToInt16(expiry[0]),
                        ExpYear = Convert.ToInt16(expiry[1]),
                        Cvc = cardCVC,
                    }
                }, new RequestOptions { ApiKey = App.AppSettings.StripePublishableKey, StripeAccount = salon?.StripeID });
                // The payment method's id is what the caller passes on as the token.
                return paymentMethod.Id;
            }
            catch (Exception ex)
            {
                return "fail " + ex.Message;
            }
        }
    }
}
