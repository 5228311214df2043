/*
 * Holds the form for paying for one chosen gift-card denomination, together with the calls behind
 * it: listing saved Stripe cards, buying a card and deleting a saved card. Card and address inputs
 * live in BuyGiftCardItem. BuyAGiftCardAsync reads their Text values when it is called, so the
 * page must have written them before buying. Every call gets the client from the IUserInfo
 * dependency service and uses a new RENSANORCloudDataStore. Card listing and deletion are scoped
 * by App.AppSettings.GCSalonID rather than by the booking basket's salon.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Salon.Models;
using Salon.Interfaces;

namespace Salon.ViewModels
{
	public class RENSANORBuyGiftCardItemPageViewModel
	{
		public RENSANORBuyGiftCardItem BuyGiftCardItem { get; set; }

		public RENSANORBuyGiftCardItemPageViewModel(RENSANORDenomination Denomination)
		{
			// The chosen Denomination is kept so that BuyAGiftCardAsync can later send its
			// GCDenominationId. Address fields start with empty Text, so building the request does
			// not read null unless the page sets one.
			BuyGiftCardItem = new RENSANORBuyGiftCardItem
			{
				CardNumber = new RENSANORTextField { Placeholder = "Card Number" },
				CVC = new RENSANORTextField { Placeholder = "CVC" },
				MMYY = new RENSANORTextField { Placeholder = "MM/YY" },
				BuyGiftCard = "BUY A GIFT CARD",
				ChooseDifferentGiftCard = "Choose Different Gift Card",
				SavedCards = "Saved Cards",
				NewCard = "New Card",
				NewCardSelected = false,
				CardTypeHolder = "Type",
				CardNumberHolder = "Number",
				ExpiryDateHolder = "Expires",
				Denomination = Denomination,

                // Address details you need to get for the Gift card
                AddressInfo = "Address Details",
                GetAddress = "Get Address",
                ShowAddressInfo = true,
                FirstName = new RENSANORTextField { Text = "", Placeholder = "First Name" },
                LastName = new RENSANORTextField { Text = "", Placeholder = "Last Name" },
                Address1 = new RENSANORTextField { Text = "", Placeholder = "Address Line1" },
                Address2 = new RENSANORTextField { Text = "", Placeholder = "Address Line2" },
                Town = new RENSANORTextField { Text = "", Placeholder = "Town" },
                County = new RENSANORTextField { Text = "", Placeholder = "County" },
                PostCode = new RENSANORTextField { Text = "", Placeholder = "PostCode" }
			};
		}

		public async Task<RENSANORStripeCardList> GetStripeCardsAsync()
		{
			String ClientID = DependencyService.Get<IUserInfo>().GetUserID();

			RENSANORCloudDataStore _RENSANORCloudDataStore = new RENSANORCloudDataStore();
            RENSANORStripeCardList _RENSANORStripeCardList = await _RENSANORCloudDataStore.GetStripeCardsAsync(ClientID, App.AppSettings.GCSalonID);

			return _RENSANORStripeCardList;
		}

		/// <summary>
		/// NewCard, CardID and StripeTokenID are forwarded exactly as given. Nothing here checks
		/// that the identifier matching the NewCard flag is actually set.
		/// </summary>
		public async Task<RENSANORBuyGCResponse> BuyAGiftCardAsync(bool NewCard, String CardID, String StripeTokenID)
		{
			String ClientID = DependencyService.Get<IUserInfo>().GetUserID();

			// The address is taken from the form fields at this moment; later edits to the fields
			// do not reach a request that has already been built.
			RENSANORBuyGCAddress _RENSANORBuyGCAddress = new RENSANORBuyGCAddress
			{
				FirstName = BuyGiftCardItem.FirstName.Text,
				LastName = BuyGiftCardItem.LastName.Text,
				Address1 = BuyGiftCardItem.Address1.Text,
				Address2 = BuyGiftCardItem.Address2.Text,
				Town = BuyGiftCardItem.Town.Text,
				County = BuyGiftCardItem.County.Text,
                Postcode = BuyGiftCardItem.PostCode.Text
			};

			RENSANORBuyGCRequest _RENSANORBuyGCRequest = new RENSANORBuyGCRequest
			{
				DenominationID = BuyGiftCardItem.Denomination.GCDenominationId,
				StripeTokenID = StripeTokenID,
                NewCard = NewCard,
                CardID = CardID,
				ClientID = ClientID,
				Address = _RENSANORBuyGCAddress
			};

			RENSANORCloudDataStore _RENSANORCloudDataStore = new RENSANORCloudDataStore();

			RENSANORBuyGCResponse _RENSANORBuyGCResponse = await _RENSANORCloudDataStore.BuyAGiftCardAsync(_RENSANORBuyGCRequest);

			return _RENSANORBuyGCResponse;
		}

		/// <summary>
		/// Deletes the card for the current client under the same gift-card salon ID that
		/// GetStripeCardsAsync lists cards for, so a card shown in that list can be removed here.
		/// </summary>
		public async Task<RENSANORDeleteStripeCardResponse> DeleteStripeCardAsync(String CardID)
		{
			RENSANORCloudDataStore _RENSANORCloudDataStore = new RENSANORCloudDataStore();

			String ClientID = DependencyService.Get<IUserInfo>().GetUserID();

            RENSANORDeleteStripeCardResponse _RENSANORDeleteStripeCardResponse = await _RENSANORCloudDataStore.DeleteStripeCardAsync(ClientID, CardID, App.AppSettings.GCSalonID);


			return _RENSANORDeleteStripeCardResponse;
		}
	}
}
