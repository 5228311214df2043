/*
 * Runs the checkout screen for paying an appointment amount through Stripe, with either a saved
 * card or a newly entered one. The constructor builds the view model and wires formatting handlers
 * for the card entries. Each time the page appears, saved cards are fetched and drawn in code, and
 * selection state is kept in each card's PreviousCardSelected flag plus CheckOut.NewCardSelected.
 * Submit either charges the flagged saved card, or creates a Stripe payment method on the salon's
 * connected account and passes its id to MakePaymentAsync. When the booking response asks for
 * action, ProcessStripeAction confirms the payment intent, shows the redirect in a modal web view
 * and retries payment when the return URL is reached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Salon.Controls;
using Salon.Interfaces;
using Salon.Models;
using Salon.Services;
using Salon.ViewModels;
using Stripe;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Application = Xamarin.Forms.Application;
namespace Salon.Views
{
	[XamlFilePath("Views/RENSANORCheckOutPage.xaml")]
	public partial class RENSANORCheckOutPage : ContentPage
	{
		/// <summary>
		/// Shared by every handler on the page; its CheckOut object holds the card list, the
		/// entered card fields and the new-card versus saved-card choice.
		/// </summary>
		RENSANORCheckOutPageViewModel viewModel;
		string methodID;

		/// <summary>
		/// Only PaymentCaption stays in the page; the other arguments go to the view model. Any
		/// exception during setup is shown as an alert, and the page may then be only partly set
		/// up.
		/// </summary>
		public RENSANORCheckOutPage(RENSANORDateBooking SelectedAppointment, Double Amount, string PaymentCaption, string PromoCode, string Message, string DateTimeFormat)
		{
			try {
				InitializeComponent();

				MainBG.BackgroundColor = Color.FromHex(App.AppSettings.BackgroundColour);
				MainBG.Source = RENSANORFunctions.BackgroundImageSource();
				Header.LogoURL = App.AppSettings.LogoImage;
				// The lambda awaits the Task returned by Handle_SubmitClicked, so that handler's
				// work runs inside this click event.
				SubmitText.Clicked += (async (sender, e) => await Handle_SubmitClicked(sender, e));
				// The same instance serves as the binding context and as the field, so XAML
				// bindings and this code-behind read and write the same CheckOut.
				BindingContext = viewModel = new RENSANORCheckOutPageViewModel(SelectedAppointment, Amount, PromoCode, Message, DateTimeFormat);

				#region Platform Specific IOS/Android
				NavigationPage.SetHasNavigationBar(this, false);
				Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SetUseSafeArea(this.On<Xamarin.Forms.PlatformConfiguration.iOS>(), true);
				// Resize mode makes the Android window shrink when the soft keyboard opens, so the
				// entries stay reachable.
				Xamarin.Forms.PlatformConfiguration.AndroidSpecific.Application.UseWindowSoftInputModeAdjust(Application.Current.On<Xamarin.Forms.PlatformConfiguration.Android>(), Xamarin.Forms.PlatformConfiguration.AndroidSpecific.WindowSoftInputModeAdjust.Resize);
				switch (Device.RuntimePlatform) {
					case Device.Android:
						// On Android only, the footer is hidden while the keyboard is shown and
						// restored when it hides; on other platforms the footer stays visible.
						IKeyboardService keyboardService = DependencyService.Get<IKeyboardService>(DependencyFetchTarget.GlobalInstance);
						keyboardService.KeyboardIsShown += KeyboardService_KeyboardIsShown;
						keyboardService.KeyboardIsHidden += KeyboardService_KeyboardIsHidden;
						break;
				}
				#endregion

				// These handlers reformat text as it is typed and move focus from card number to
				// expiry to CVC.
				CardNumber.TextChanged += OnTextChanged;
				MMYY.TextChanged += OnTextChangedMMYY;
				CVC.TextChanged += OnTextChangedCVC;

				viewModel.CheckOut.fullPayementText = PaymentCaption;
				// The "F" format uses the current culture's default number of decimals; where that
				// is two, 25 becomes "25.00". The same string feeds the amount label and the
				// submit button caption.
				viewModel.CheckOut.YouArePayingAmount = Amount.ToString("F");
				AmountLabel.Text = App.AppSettings.Currency + viewModel.CheckOut.YouArePayingAmount;
				SubmitText.Text = "Submit Payment " + App.AppSettings.Currency + viewModel.CheckOut.YouArePayingAmount;
				FullPaymentTextLabel.Text = viewModel.CheckOut.fullPayementText;

			}
			catch (Exception ex) {
				RENSANORDialogs.ShowErrorAlert(ex.Message);
			}
		}
		private void KeyboardService_KeyboardIsShown(object sender, EventArgs e)
		{
			Footer.IsVisible = false;
		}

		private void KeyboardService_KeyboardIsHidden(object sender, EventArgs e)
		{
			Footer.IsVisible = true;
		}
		protected override void OnAppearing()
		{
			base.OnAppearing();
			// GetStripeCardsAsync is async void, so OnAppearing returns before the cards arrive.
			// Because it runs on every appearance, the selection is reset to the first card each
			// time.
			GetStripeCardsAsync();
		}

		/// <summary>
		/// Clears the drawn list, fetches cards through the view model and then takes one of three
		/// paths. With no connection it shows an alert. If cards come back, the first one is
		/// selected and the list is drawn. Otherwise it switches to new-card mode and hides both
		/// saved-card sections.
		/// </summary>
		public async void GetStripeCardsAsync()
		{
			SavedCardsStack.Children.Clear();
			RENSANORDialogs.ShowLoading();
			var response = await viewModel.GetStripeCardsAsync();
			RENSANORStripeCardList StripeCardsArray = response;

			RENSANORDialogs.HideLoading();
			if (StripeCardsArray.NoInternet == true) {
				RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
			}
			else {
				if (StripeCardsArray.IsSuccess) {
					if (StripeCardsArray.Data != null && StripeCardsArray.Data.Cards != null && StripeCardsArray.Data.Cards.Count > 0) {
						viewModel.CheckOut.StripeCards = StripeCardsArray.Data.Cards;
						viewModel.CheckOut.NewCardSelected = false;
						NewCardEntry.Source = "radio";
						// A saved card is the default whenever any exist: the first card is
						// flagged and the new-card radio is shown as unselected.
						viewModel.CheckOut.StripeCards.ElementAt(0).PreviousCardSelected = true;
						// The whole list is added as one child, built by SetBottomListItem from
						// the current flags.
						SavedCardsStack.Children.Add(SetBottomListItem());
					}
					else {
						viewModel.CheckOut.NewCardSelected = true;
						NewCardEntry.Source = "radio_select";
						SavedCardsStack.Children.Clear();
						SavedCardsStack.IsVisible = false;
						SavedCardsCaptionStack.IsVisible = false;
					}
				}
				else {
					RENSANORDialogs.ShowErrorAlert(StripeCardsArray.Message);
				}
			}
		}

		/// <summary>
		/// Clears both the visible entries and the view model's copies, so typed card details are
		/// not kept once the page is hidden, including when another page is pushed over it.
		/// </summary>
		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			if (viewModel != null && viewModel.CheckOut != null) {
				// The chained assignment sets the view model's text first and then the entry's
				// text to the same empty string.
				CardNumber.Text = viewModel.CheckOut.CardNumber.Text = "";
				MMYY.Text = viewModel.CheckOut.MMYY.Text = "";
				CVC.Text = viewModel.CheckOut.CVC.Text = "";
			}
		}

		/// <summary>
		/// Builds one bordered item per saved card. Each item is a grid with three rows of 35 units
		/// and a star row. The column weights are 0.5, 0.5 and 0.2, so the icon column gets
		/// 0.2/1.2, about a sixth of the width. Callers rebuild the whole list whenever the
		/// selection changes.
		/// </summary>
		public StackLayout SetBottomListItem()
		{

			Color BlackColor = (Color)Application.Current.Resources["BlackColor"];
			Color LineColor = (Color)Application.Current.Resources["LineColor"];
			var GridStackLayout = new StackLayout
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.StartAndExpand,
				Margin = new Thickness(0),
				Spacing = 0
			};

			for (int j = 0; j < viewModel.CheckOut.StripeCards.Count; j++) {
				// Stripcard is declared inside the loop body, so each tap lambda below captures
				// its own card rather than the shared loop counter j.
				var Stripcard = viewModel.CheckOut.StripeCards.ElementAt(j);

				var ItemContainerStackLayout = new StackLayout
				{
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					BackgroundColor = (Color)Application.Current.Resources["BackgroundColor"],
					Margin = new Thickness(15, 0),
					Padding = new Thickness(5, 5, 5, 0),
					Spacing = 0
				};
				var mainGrid = new Grid
				{
					Margin = new Thickness(0),
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					RowSpacing = 0
				};
				mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(35) });
				mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(35) });
				mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(35) });
				mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
				mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.5, GridUnitType.Star) });
				mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.5, GridUnitType.Star) });
				mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.2, GridUnitType.Star) });

				// Column 0 holds caption texts from CheckOut, which are the same for every card;
				// column 1 holds this card's brand, masked number and expiry.
				var firstRow = new Label
				{
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.StartAndExpand,
					Text = viewModel.CheckOut.CardTypeHolder,
					Margin = new Thickness(0),
					TextColor = BlackColor,
					FontSize = 20
				};
				var secondRow = new Label
				{
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.StartAndExpand,
					Text = viewModel.CheckOut.StripeCards.ElementAt(j).Brand,
					Margin = new Thickness(0),
					TextColor = BlackColor,
					FontSize = 20
				};
				var thirdRow = new Label
				{
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.StartAndExpand,
					Text = viewModel.CheckOut.CardNumberHolder,
					TextColor = BlackColor,
					Margin = new Thickness(0),
					FontSize = 20
				};

				// Only the last four digits are known here; the rest are shown as fixed asterisk
				// groups.
				var fourthRow = new Label
				{
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.StartAndExpand,
					Text = "**** **** **** " + viewModel.CheckOut.StripeCards.ElementAt(j).Last4,
					Margin = new Thickness(0),
					TextColor = BlackColor,
					FontSize = 20
				};
				var fifthRow = new Label
				{
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.StartAndExpand,
					Text = viewModel.CheckOut.ExpiryDateHolder,
					TextColor = BlackColor,
					Margin = new Thickness(0),
					FontSize = 20
				};
				// The month is padded to two digits and the year is shown as stored, so month 3
				// and year 2027 give "03/2027".
				var sixthRow = new Label
				{
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.StartAndExpand,
					Text = viewModel.CheckOut.StripeCards.ElementAt(j).ExpirationMonth.ToString("00") + "/" + viewModel.CheckOut.StripeCards.ElementAt(j).ExpirationYear.ToString(),
					Margin = new Thickness(0),
					TextColor = BlackColor,
					FontSize = 20
				};
				var SelectImage = new RENSANORTintedImage
				{
					HorizontalOptions = LayoutOptions.CenterAndExpand,
					VerticalOptions = LayoutOptions.Start,
					HeightRequest = 30,
					WidthRequest = 30,
					TintColor = (Color)Application.Current.Resources["RadioBoxTintColor"],
					Margin = new Thickness(0, 0, 5, 0)
				};

				var DeleteImage = new RENSANORTintedImage
				{
					HorizontalOptions = LayoutOptions.CenterAndExpand,
					VerticalOptions = LayoutOptions.Start,
					HeightRequest = 30,
					WidthRequest = 30,
					Margin = new Thickness(0, 0, 5, 1),
					TintColor = (Color)Application.Current.Resources["GrayColor"],
					Source = "remove"
				};

				var separatorLine = (Color)Application.Current.Resources["LineColor"];

				// The radio icon mirrors the card's PreviousCardSelected flag, which CardTapped
				// and the new-card tap set before rebuilding.
				if (viewModel.CheckOut.StripeCards.ElementAt(j).PreviousCardSelected) {
					SelectImage.Source = "radio_select";
				}
				else {
					SelectImage.Source = "radio";
				}

				mainGrid.Children.Add(firstRow);
				mainGrid.Children.Add(secondRow);
				mainGrid.Children.Add(SelectImage);
				mainGrid.Children.Add(thirdRow);
				mainGrid.Children.Add(fourthRow);
				mainGrid.Children.Add(fifthRow);
				mainGrid.Children.Add(sixthRow);
				mainGrid.Children.Add(DeleteImage);
				// Row 0 has the caption, brand and select radio. Row 1 has the number caption and
				// masked number, which spans columns 1 and 2. Row 2 has the expiry caption, the
				// expiry and the delete icon. The span does not collide with the icons, because
				// row 1 has no icon.
				Grid.SetRow(firstRow, 0);
				Grid.SetRow(secondRow, 0);
				Grid.SetRow(SelectImage, 0);
				Grid.SetRow(thirdRow, 1);
				Grid.SetRow(DeleteImage, 2);
				Grid.SetRow(fourthRow, 1);
				Grid.SetRow(fifthRow, 2);
				Grid.SetRow(sixthRow, 2);
				Grid.SetColumn(firstRow, 0);
				Grid.SetColumn(secondRow, 1);
				Grid.SetColumn(SelectImage, 2);
				Grid.SetColumn(thirdRow, 0);
				Grid.SetColumn(DeleteImage, 2);
				Grid.SetColumn(fourthRow, 1);
				Grid.SetColumn(fifthRow, 0);
				Grid.SetColumn(sixthRow, 1);
				Grid.SetColumnSpan(fourthRow, 2);

				var BoxView = new BoxView
				{
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.End,
					HeightRequest = 1,
					BackgroundColor = separatorLine,
				};

				ItemContainerStackLayout.Children.Add(mainGrid);
				ItemContainerStackLayout.Children.Add(BoxView);
				GridStackLayout.Children.Add(ItemContainerStackLayout);
				// Tapping the radio selects this card, and tapping the remove icon asks to delete
				// it; both handlers use the card captured for this item.
				var tapGestureRecognizer = new TapGestureRecognizer();
				tapGestureRecognizer.Tapped += (s, e) => {
					CardTapped(Stripcard);
				};
				SelectImage.GestureRecognizers.Add(tapGestureRecognizer);

				var DeletetapGestureRecognizer = new TapGestureRecognizer();
				DeletetapGestureRecognizer.Tapped += (s, e) => {
					DeleteStripeCard(Stripcard);
				};
				DeleteImage.GestureRecognizers.Add(DeletetapGestureRecognizer);

			}
			return GridStackLayout;
		}
		/// <summary>
		/// Asks for confirmation, then deletes the card by CardID. On success it switches to
		/// new-card mode and reloads the list; if cards remain, the reload selects the first one
		/// again.
		/// </summary>
		public async void DeleteStripeCard(RENSANORStripeCard StripeCardInfo)
		{

			var answer = await DisplayAlert("Remove", "Are you sure you want to delete this card?", "Yes", "No");
			if (answer) {
				RENSANORDialogs.ShowLoading();
				var response = await viewModel.DeleteStripeCardAsync(StripeCardInfo.CardID);
				RENSANORDeleteStripeCardResponse StripeCardResult = response;

				RENSANORDialogs.HideLoading();
				if (StripeCardResult.NoInternet == true) {
					RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
				}
				else {
					if (StripeCardResult.IsSuccess) {
						viewModel.CheckOut.NewCardSelected = true;
						NewCardEntry.Source = "radio_select";
						SavedCardsStack.Children.Clear();
						// The reload is async void and is not awaited, so this method finishes
						// before the list is redrawn.
						GetStripeCardsAsync();
					}
					else
						RENSANORDialogs.ShowErrorAlert(StripeCardResult.Message);
				}
			}
		}
		/// <summary>
		/// Marks exactly the tapped card as selected and clears the flag on every other card, then
		/// rebuilds the list. IndexOf matches by equality, so if the card is not found (-1), no
		/// card ends up flagged.
		/// </summary>
		void CardTapped(RENSANORStripeCard StripeCardInfo)
		{
			viewModel.CheckOut.NewCardSelected = false;
			int privateVariable = viewModel.CheckOut.StripeCards.IndexOf(StripeCardInfo);
			NewCardEntry.Source = "radio";
			List<RENSANORStripeCard> list = viewModel.CheckOut.StripeCards;
			Console.Write("The Value of Private Variable=" + privateVariable);
			for (int i = 0; i < list.Count; ++i) {
				if (i == privateVariable) {
					list.ElementAt(i).PreviousCardSelected = true;
				}
				else {
					list.ElementAt(i).PreviousCardSelected = false;
				}
			}
			// Assigns the same list instance back after its flags were changed in place.
			viewModel.CheckOut.StripeCards = list;
			SavedCardsStack.Children.Clear();

			SavedCardsStack.Children.Add(SetBottomListItem());
		}
		/// <summary>
		/// Switches to paying with a new card by clearing every saved card's flag and redrawing, so
		/// all saved radios show as unselected. The sender is cast to the tapped CachedImage to
		/// mark it selected. When no card list has been loaded, the tap does nothing.
		/// </summary>
		void OnTapGestureRecognizerTappedNewCardEntry(object sender, EventArgs args)
		{
			if (viewModel.CheckOut.StripeCards != null) {
				viewModel.CheckOut.NewCardSelected = true;
				var imgSender = (FFImageLoading.Forms.CachedImage)sender;
				imgSender.Source = "radio_select";
				List<RENSANORStripeCard> list = viewModel.CheckOut.StripeCards;
				for (int i = 0; i < list.Count; ++i) {
					list.ElementAt(i).PreviousCardSelected = false;
				}
				viewModel.CheckOut.StripeCards = list;
				SavedCardsStack.Children.Clear();

				SavedCardsStack.Children.Add(SetBottomListItem());
			}
		}
		// format entry for credit card [nnnn nnnn nnnn nnnn].
		void OnTextChanged(object sender, EventArgs e)
		{
			// Formatting runs only when the text grew and a previous value exists; deletions and
			// the first change from null are left alone. The brand icon comes from the first
			// matching pattern among the six, tested on the text without spaces, and stays
			// unchanged if none match.
			Entry entry = sender as Entry;
			int maxLength = 19;
			string val = entry.Text;

			var textChangedEventArgs = e as TextChangedEventArgs;
			{
				if (textChangedEventArgs.OldTextValue != null) {
					if (textChangedEventArgs.NewTextValue.Length > textChangedEventArgs.OldTextValue.Length) {
						if (Regex.Match(entry.Text.Replace(" ", ""), RENSANORConstants.Visa).Success) {
							CardImage.Source = "visa";
						}
						else if (Regex.Match(entry.Text.Replace(" ", ""), RENSANORConstants.MasterCard).Success) {
							CardImage.Source = "mc";
						}
						else if (Regex.Match(entry.Text.Replace(" ", ""), RENSANORConstants.American_Express).Success) {
							CardImage.Source = "amex";
						}
						else if (Regex.Match(entry.Text.Replace(" ", ""), RENSANORConstants.Diners_Club).Success) {
							CardImage.Source = "dc";
						}
						else if (Regex.Match(entry.Text.Replace(" ", ""), RENSANORConstants.Discover).Success) {
							CardImage.Source = "discover";
						}
						else if (Regex.Match(entry.Text.Replace(" ", ""), RENSANORConstants.JCB).Success) {
							CardImage.Source = "jcb";
						}

						// Spaces follow the 4th, 8th and 12th digits. Typing "1234" gives "1234 ".
						// Setting Text raises TextChanged again, so a pasted "1234567812345678"
						// receives a space at index 4, then 9, then 14 over three nested passes
						// and ends as 19 characters.
						if (val.Length == 4) {
							entry.Text = val + " ";
						}
						else if (val.Length == 9) {
							entry.Text = val + " ";
						}
						else if (val.Length == 14) {
							entry.Text = val + " ";
						}
						else if (val.Length > 4 && val[4] != ' ') {
							entry.Text = val.Insert(4, " ");
						}
						else if (val.Length > 9 && val[9] != ' ') {
							entry.Text = val.Insert(9, " ");
						}
						else if (val.Length > 14 && val[14] != ' ') {
							entry.Text = val.Insert(14, " ");
						}

						// 19 is 16 digits plus three spaces. Reaching it moves focus to the expiry
						// entry, and longer input is replaced by the previous text.
						if (entry.Text.Length == maxLength) {
							MMYY.Focus();
						}
						else if (entry.Text.Length > maxLength) {
							entry.Text = ((e as TextChangedEventArgs).OldTextValue);
							MMYY.Focus();
						}

					}
				}
			}
		}

		// format entry for card expiration MM/YY
		void OnTextChangedMMYY(object sender, EventArgs e)
		{
			// Like the card number handler, this acts only on growing text. "12" becomes "12/",
			// and a pasted "1225" gets a slash at index 2 to read "12/25". Five characters move
			// focus to the CVC entry, and longer input reverts to the previous text.
			var textChangedEventArgs = e as TextChangedEventArgs;
			{
				if (textChangedEventArgs.OldTextValue != null) {
					if (textChangedEventArgs.NewTextValue.Length > textChangedEventArgs.OldTextValue.Length) {
						Entry entry = sender as Entry;
						int maxLength = 5;
						string val = entry.Text;

						if (val.Length == 2) {
							entry.Text = val + "/";
						}
						else if (val.Length > 2 && val[2] != '/') {
							entry.Text = val.Insert(2, "/");
						}

						if (entry.Text.Length == maxLength) {
							CVC.Focus();
						}
						else if (entry.Text.Length > maxLength) {
							entry.Text = ((e as TextChangedEventArgs).OldTextValue);
							CVC.Focus();
						}
					}
				}
			}
		}

		// limit length of card CVC entry
		void OnTextChangedCVC(object sender, EventArgs e)
		{
			// When the text reaches five characters, the last one is dropped, so at most four
			// remain: typing a fifth digit after "1234" leaves "1234". A longer paste reverts to
			// the previous text. Each reassignment raises this handler again at a shorter length,
			// where nothing changes.
			Entry entry = sender as Entry;
			int maxLength = 5;
			if (entry.Text.Length == maxLength) {
				entry.Text = entry.Text.Remove(entry.Text.Length - 1);
			}
			else if (entry.Text.Length > maxLength) {
				entry.Text = ((e as TextChangedEventArgs).OldTextValue);
			}
		}

		async Task Handle_SubmitClicked(object sender, EventArgs e)
		{
			// check for empty entry

			RENSANORDialogs.ShowLoading();
			// In new-card mode the three view model fields are checked in order, and the first
			// empty one shows its alert. The loading indicator is hidden again before
			// PaymentWithStripe, which shows its own.
			if (viewModel.CheckOut.NewCardSelected) {
				if (string.IsNullOrEmpty(viewModel.CheckOut.CardNumber.Text)) {
					RENSANORDialogs.HideLoading();
					RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgEmptyCradNumber);
					return;
				}
				else if (string.IsNullOrEmpty(viewModel.CheckOut.MMYY.Text)) {
					RENSANORDialogs.HideLoading();
					RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgEmptyCradMMYY);
					return;
				}
				else if (string.IsNullOrEmpty(viewModel.CheckOut.CVC.Text)) {
					RENSANORDialogs.HideLoading();
					RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgEmptyCradCVC);
					return;
				}
				RENSANORDialogs.HideLoading();
				await PaymentWithStripe();
			}
			else {
				// Saved-card payment is started without awaiting, so this handler returns before
				// the payment finishes.
				PaymentWithSavedCard();
			}
		}
		async void PaymentWithSavedCard()
		{

			// Uses the first card with its selection flag set. GetStripeCardsAsync and CardTapped
			// keep exactly one flag set while this path is active.
			RENSANORStripeCard SelectedCard = viewModel.CheckOut.StripeCards.FirstOrDefault(c => c.PreviousCardSelected == true);
			RENSANORDialogs.ShowLoading();

			// Saved-card calls pass false, the card id and an empty token, unlike the new-card
			// path.
			var response = await viewModel.MakePaymentAsync(false, SelectedCard.CardID, "");
			RENSANORMakeBookingResponse GCBuy = response;

			RENSANORDialogs.HideLoading();
			if (GCBuy.NoInternet == true) {
				RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
			}
			else {
				if (GCBuy.IsSuccess) {
					await Navigation.PushAsync(new RENSANORThankYouPage(viewModel.CheckOut.SelectedAppointment, viewModel.CheckOut.DateTimeFormat, viewModel.CheckOut.Amount, false));
				}
				else if (GCBuy.Status.Contains("Action")) {
					await ProcessStripeAction(GCBuy.Message);
				}
				else {
					// Each RemovePage call reads the current top of NavigationStack, so the loop
					// removes two different pages and PopAsync then removes one more before the
					// error alert is shown.
					for (int i = 0; i < 2; i++) {
						Navigation.RemovePage(Navigation.NavigationStack[Navigation.NavigationStack.Count - 1]);
					}
					await Navigation.PopAsync();
					RENSANORDialogs.ShowErrorAlert(GCBuy.Message);
				}
			}
		}

		async Task PaymentWithStripe()
		{

			// Spaces added by the formatter are removed before the number goes to Stripe.
			var cardNumber = viewModel.CheckOut.CardNumber.Text.Replace(" ", "");
			var cardCVC = viewModel.CheckOut.CVC.Text;
			// The expiry must split on '/' into exactly two parts that both parse as Int16.
			// "04/27" gives month 4 and year 27, and the year is passed on as typed.
			var cardExpiry = viewModel.CheckOut.MMYY.Text.Split('/');
			if (cardExpiry.Length != 2 || !Int16.TryParse(cardExpiry[0], out short expMonth) || !Int16.TryParse(cardExpiry[1], out short expYear)) {
				RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgEmptyCradMMYY);
				return;
			}
			RENSANORDialogs.ShowLoading();

			var response = await CreateStripeToken(cardNumber, expMonth, expYear, cardCVC);
			string Result = response;

			RENSANORDialogs.HideLoading();

			// CreateStripeToken reports errors as a string starting with "fail " and success as
			// the payment method id. On success the entries and the brand icon are reset before
			// payment continues.
			if (!Result.Contains("fail")) {
				CardNumber.Text = viewModel.CheckOut.CardNumber.Text = "";
				MMYY.Text = viewModel.CheckOut.MMYY.Text = "";
				CVC.Text = viewModel.CheckOut.CVC.Text = "";
				CardImage.Source = "default_image";
				PaymentWithNewCard(Result);
			}
			else {
				RENSANORDialogs.ShowErrorAlert(Result.Replace("fail ", ""));
			}
		}

		/// <summary>
		/// create a payment method for the new card
		/// </summary>
		/// <returns>The stripe token.</returns>
		/// <param name="cardNumber">Card number.</param>
		/// <param name="cardExpMonth">Card exp month.</param>
		/// <param name="cardExpYear">Card exp year.</param>
		/// <param name="cardCVC">Card CV.</param>
		public async Task<string> CreateStripeToken(string cardNumber, int cardExpMonth, int cardExpYear, string cardCVC)
		{
			// Finds the current salon's Stripe account id in the locally stored salon list,
			// matched on the basket's SalonID. If the salon is absent or has no id, it falls back
			// to the team API. It then creates a card payment method on that connected account.
			// Every exception, including the thrown messages below, is returned as "fail " plus
			// the message instead of propagating.
			try {
				StripeConfiguration.ApiKey = App.AppSettings.StripePublishableKey;

				// If no salon matches, salon stays a new empty object, and its missing StripeID
				// leads to the team API lookup.
				var salonList = Newtonsoft.Json.JsonConvert.DeserializeObject<List<RENSANORSalon>>(DependencyService.Get<IUserInfo>().GetSalonList());
				var salon = new RENSANORSalon();
				foreach (var item in salonList) {
					if (item.SalonID == App.GlobalBasket.SalonID) {
						salon = item;
						break;
					}
				}

				//if the salon does not have a stripe id, then get it from team api
				string finalSalonStripeId = string.Empty;
				if (string.IsNullOrEmpty(salon.StripeID)) {
					RENSANORCloudDataStore SQDataStore = new RENSANORCloudDataStore();
					RENSANORDialogs.ShowLoading();
					var response = await SQDataStore.GetSalonTeamAsync();
					RENSANORSalonContactList SalonContactList = response;
					RENSANORDialogs.HideLoading();

					if (SalonContactList.IsSuccess && SalonContactList.Data != null && SalonContactList.Data.Salons.Count > 0) {
						var salonTeam = new RENSANORSalon();
						foreach (var item in SalonContactList.Data.Salons) {
							if (item.SalonID == App.GlobalBasket.SalonID) {
								salonTeam = item;
								break;
							}
						}

						if (string.IsNullOrEmpty(salonTeam.StripeID)) {
							// The message text is shown to the user through PaymentWithStripe's
							// error alert once the catch prefixes it with "fail ".
							throw new Exception("Your payment cannot be processed. Please call your salon to book your appointment. Error code: 1234");
						}

						finalSalonStripeId = salonTeam.StripeID;

					}
					else {
						throw new Exception("Your payment can't be processed this time. Please try again later.");
					}
				}
				else {
					finalSalonStripeId = salon.StripeID;
				}

				// StripeAccount makes the request act on the salon's connected account rather than
				// the platform account.
				var requestOptions = new RequestOptions
				{
					ApiKey = App.AppSettings.StripePublishableKey,
					StripeAccount = finalSalonStripeId,
				};

				var token = new PaymentMethodCreateOptions
				{
					Type = "card",
					Card = new PaymentMethodCardOptions
					{
						Number = cardNumber,
						ExpMonth = cardExpMonth,
						ExpYear = cardExpYear,
						Cvc = cardCVC,
					}
				};
				var paymentmethodService = new PaymentMethodService(App.StripeClient);
				// This Create call is synchronous; the only awaited work in this method is the
				// team API fallback.
				var paymentmethod = paymentmethodService.Create(token, requestOptions);
				// Only the id is returned; PaymentWithNewCard passes it to MakePaymentAsync as the
				// token.
				return paymentmethod.Id;
			}
			catch (Exception ex) {
				return "fail " + ex.Message;
			}
		}
		/// <summary>
		/// Mirrors PaymentWithSavedCard, but it passes true, an empty card id and the new payment
		/// method id, and it handles success, action-required and failure the same way.
		/// </summary>
		async void PaymentWithNewCard(string StripeToken)
		{

			RENSANORDialogs.ShowLoading();

			var response = await viewModel.MakePaymentAsync(true, "", StripeToken);
			RENSANORMakeBookingResponse GCBuy = response;

			RENSANORDialogs.HideLoading();
			if (GCBuy.NoInternet == true) {
				RENSANORDialogs.ShowValidationAlert(RENSANORConstants.kMsgNoInternet);
			}
			else {
				if (GCBuy.IsSuccess) {
					await Navigation.PushAsync(new RENSANORThankYouPage(viewModel.CheckOut.SelectedAppointment, viewModel.CheckOut.DateTimeFormat, viewModel.CheckOut.Amount, false));
				}
				else if (GCBuy.Status.Contains("Action")) {
					await ProcessStripeAction(GCBuy.Message);
				}
				else {
					for (int i = 0; i < 2; i++) {
						Navigation.RemovePage(Navigation.NavigationStack[Navigation.NavigationStack.Count - 1]);
					}
					await Navigation.PopAsync();
					RENSANORDialogs.ShowErrorAlert(GCBuy.Message);
				}
			}
		}
		/// <summary>
		/// Handles redirects whenever strip requests 3D secure authentication.
		/// </summary>
		public async Task ProcessStripeAction(string stripeResponse)
		{
			try {
				// Submit is hidden while authentication runs, so it cannot be pressed again during
				// this flow.
				SubmitText.IsVisible = false;
				StripeConfiguration.ApiKey = App.AppSettings.StripePublishableKey;
				int indexOffset = 0;
				int us_index = 0;
				// The payment intent id is taken as the text before the second underscore of the
				// client secret, so "pi_ABC_secret_XYZ" yields "pi_ABC". With fewer than two
				// underscores indexOffset stays 0 and the id is empty.
				for (int i = 0; i < stripeResponse.Length; i++) {
					if (stripeResponse[i] == '_') {
						us_index++;
					}

					if (us_index == 2) {
						indexOffset = i;
						break;
					}
				}
				string pi_id = stripeResponse.Substring(0, indexOffset);
				string newPI_ID = "";
				// This salon and account lookup repeats the one in CreateStripeToken, so both
				// calls use the same connected account.
				var salonList = Newtonsoft.Json.JsonConvert.DeserializeObject<List<RENSANORSalon>>(DependencyService.Get<IUserInfo>().GetSalonList());
				var salon = new RENSANORSalon();
				foreach (var item in salonList) {
					if (item.SalonID == App.GlobalBasket.SalonID) {
						salon = item;
						break;
					}
				}

				//if the salon does not have a stripe id, then get it from team api
				string finalSalonStripeId = string.Empty;
				if (string.IsNullOrEmpty(salon.StripeID)) {
					RENSANORCloudDataStore SQDataStore = new RENSANORCloudDataStore();
					RENSANORDialogs.ShowLoading();
					var teamResponse = await SQDataStore.GetSalonTeamAsync();
					RENSANORSalonContactList SalonContactList = teamResponse;
					RENSANORDialogs.HideLoading();

					if (SalonContactList.IsSuccess && SalonContactList.Data != null && SalonContactList.Data.Salons.Count > 0) {
						var salonTeam = new RENSANORSalon();
						foreach (var item in SalonContactList.Data.Salons) {
							if (item.SalonID == App.GlobalBasket.SalonID) {
								salonTeam = item;
								break;
							}
						}

						if (string.IsNullOrEmpty(salonTeam.StripeID)) {
							throw new Exception("Your payment cannot be processed. Please call your salon to book your appointment. Error code: 1234");
						}

						finalSalonStripeId = salonTeam.StripeID;

					}
					else {
						throw new Exception("Your payment can't be processed this time. Please try again later.");
					}
				}
				else {
					finalSalonStripeId = salon.StripeID;
				}

				var stripeRequestOptions = new RequestOptions
				{
					ApiKey = StripeConfiguration.ApiKey,
					StripeAccount = finalSalonStripeId,
				};

				// A separate client built from the configured key; the intent is retrieved and
				// confirmed on the salon's account using its client secret.
				var client = new StripeClient(StripeConfiguration.ApiKey);

				var paymentIntentService = new PaymentIntentService(client);
				var paymentIntent_get = new PaymentIntentGetOptions
				{
					ClientSecret = stripeResponse
				};
				PaymentIntent paymentIntent = paymentIntentService.Get(pi_id, paymentIntent_get, stripeRequestOptions);
				// The return URL is the marker that the web view handler below watches for; the
				// client secret is sent as an extra confirm parameter.
				var confirmOptions = new PaymentIntentConfirmOptions
				{
					ReturnUrl = "payments-example://stripe-redirect"
				};
				confirmOptions.AddExtraParam("client_secret", stripeResponse);
				var response = paymentIntentService.Confirm(pi_id, confirmOptions, stripeRequestOptions);
				// Only next actions whose type contains "url" are handled; any other type is
				// thrown and ends in the catch block's failure navigation.
				if (response.NextAction.Type.Contains("url")) {
					WebView webview = new WebView
					{
						HorizontalOptions = LayoutOptions.FillAndExpand,
						VerticalOptions = LayoutOptions.FillAndExpand,
						BackgroundColor = Color.IndianRed,
						Source = new UrlWebViewSource { Url = response.NextAction.RedirectToUrl.Url }

					};
					// Once the bank page redirects to the return URL, the navigation is cancelled
					// and the intent id is cut from after the first '=' up to the first '&'. For
					// example "…?payment_intent=pi_1&payment_intent_client_secret=…" gives "pi_1".
					webview.Navigating += async (s, e) =>
					{

						if (e.Url.StartsWith("payments-example://stripe-redirect")) {
							e.Cancel = true;
							int index_offset = 0;
							int last_index = 0;
							for (int i = 0; i < e.Url.Length; i++) {
								char c = e.Url[i];
								if (c == '=' && index_offset == 0) {
									index_offset = i + 1;
								}
								if (c == '&') {
									last_index = i;
									break;
								}
							}

							newPI_ID = e.Url.Substring(index_offset, last_index - index_offset);

							// The modal is closed before booking is retried with the authenticated
							// intent id as the token, through the same MakePaymentAsync used for
							// new cards.
							await Xamarin.Forms.Application.Current.MainPage.Navigation.PopModalAsync();
							RENSANORDialogs.ShowLoading();
							var mResponse = await viewModel.MakePaymentAsync(true, "", newPI_ID);
							RENSANORMakeBookingResponse GCBuy = mResponse;
							RENSANORDialogs.HideLoading();
							if (GCBuy.IsSuccess) {
								await Navigation.PushAsync(new RENSANORThankYouPage(viewModel.CheckOut.SelectedAppointment, viewModel.CheckOut.DateTimeFormat, viewModel.CheckOut.Amount, false));

							}
							else {
								// On failure after authentication, the stack is trimmed the same
								// way as for failed payments, and a fixed message is shown.
								for (int i = 0; i < 2; i++) {
									Navigation.RemovePage(Navigation.NavigationStack[Navigation.NavigationStack.Count - 1]);
								}
								await Navigation.PopAsync();
								RENSANORDialogs.ShowErrorAlert("Authentication failed");
							}
						}
					};

					// The web view is pushed modally on the application's main page, and the
					// PopModalAsync above closes it again.
					await Xamarin.Forms.Application.Current.MainPage.Navigation.PushModalAsync(new NavigationPage(new ContentPage
					{
						Title = "Secure Checkout",
						Content = webview
					}));
				}
				else {
					throw new Exception(response.NextAction.Type);
				}
			}
			catch (Exception ex) {
				// Any failure in the lookup, retrieval, confirmation or unsupported next action
				// removes two pages, pops one more and shows the exception message.
				for (int i = 0; i < 2; i++) {
					Navigation.RemovePage(Navigation.NavigationStack[Navigation.NavigationStack.Count - 1]);
				}
				await Navigation.PopAsync();
				RENSANORDialogs.ShowErrorAlert(ex.Message);
			}
		}
	}
}
