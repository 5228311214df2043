/*
 * Backs the gift-card landing screen: fixed captions, a reference-number field, and thin async
 * wrappers over RENSANORCloudDataStore. These cover denominations, the client's bought cards,
 * balance lookup, emailing or printing a card, and the last-updated date. Calls about the user's
 * own cards read the client ID from IUserInfo when they are called. The denomination, balance and
 * last-updated calls send no client ID. Each method creates its own data store and returns the
 * result without inspecting it.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Salon.Models;
using Salon.Interfaces;

namespace Salon.ViewModels
{
	public class RENSANORBuyGiftCardPageViewModel
	{
		public RENSANORBuyGiftCard BuyGiftCard { get; set; }

		public RENSANORBuyGiftCardPageViewModel()
		{
			// ReferenceNumber starts with empty Text, so GetGiftCardBalanceAsync can trim it
			// before the user has typed anything.
			BuyGiftCard = new RENSANORBuyGiftCard
			{
				CheckBalance = "Check Gift Card Balance",
				ValidFrom = "Valid From:",
				ValidTo = "Valid To:",
				Available = "Available",
				Submit = "SUBMIT",
				MyGiftCards = "My Gift Cards",
                ReferenceNumber = new RENSANORTextField
                {
                    Text = "",
                    Placeholder = "Gift card reference number"
                }
			};

		}

		public async Task<RENSANORDenominationList> GetDenominationListAsync()
		{
			RENSANORCloudDataStore _RENSANORCloudDataStore = new RENSANORCloudDataStore();

			RENSANORDenominationList _RENSANORDenominationList = await _RENSANORCloudDataStore.GetDenominationListAsync();

			return _RENSANORDenominationList;
		}

		public async Task<RENSANORBoughtGiftCardList> GetBoughtGiftCardListAsync()
		{
			RENSANORCloudDataStore _RENSANORCloudDataStore = new RENSANORCloudDataStore();

			string _ClientId = DependencyService.Get<IUserInfo>().GetUserID();

			RENSANORBoughtGiftCardList _RENSANORBoBoughtGiftCardList = await _RENSANORCloudDataStore.GetBoughtGiftCardListAsync(_ClientId);

			return _RENSANORBoBoughtGiftCardList;
		}

		public async Task<RENSANORBoughtGiftCardBalance> GetGiftCardBalanceAsync()
		{
			RENSANORCloudDataStore _RENSANORCloudDataStore = new RENSANORCloudDataStore();

			// Surrounding whitespace is trimmed before the lookup, so " GC123 " is queried as
			// "GC123". The text in the field itself is left unchanged.
			RENSANORBoughtGiftCardBalance _RENSANORBoughtGiftCardBalance = await _RENSANORCloudDataStore.GetGiftCardBalanceAsync(BuyGiftCard.ReferenceNumber.Text.Trim());

			return _RENSANORBoughtGiftCardBalance;
		}

		public async Task<RENSANORSendEmailResponse> SendMyGCAnEmailAsync(String userEmail, String reference)
		{
			String _ClientId = DependencyService.Get<IUserInfo>().GetUserID();

            // The email address comes from the caller, not from stored client details.
            RENSANORSendEmailRequest _RENSANORSendEmailRequest = new RENSANORSendEmailRequest
            {
                Reference = reference,
                ClientID = _ClientId,
                EmailAddress = userEmail
            };

            RENSANORCloudDataStore _RENSANORCloudDataStore = new RENSANORCloudDataStore();

			RENSANORSendEmailResponse _RENSANORSendEmailResponse = await _RENSANORCloudDataStore.SendMyGCAnEmailAsync(_RENSANORSendEmailRequest);

			return _RENSANORSendEmailResponse;

		}

		public async Task<RENSANORPrintMyGiftCardResponse> PrintMyGiftcardAsync(String reference)
		{
			String _ClientId = DependencyService.Get<IUserInfo>().GetUserID();

			// Printing reuses the email request type with only Reference and ClientID filled;
			// EmailAddress stays at its default.
			RENSANORSendEmailRequest _RENSANORSendEmailRequest = new RENSANORSendEmailRequest
			{
				Reference = reference,
				ClientID = _ClientId

			};

			RENSANORCloudDataStore _RENSANORCloudDataStore = new RENSANORCloudDataStore();

			RENSANORPrintMyGiftCardResponse _RENSANORPrintMyGiftCardResponse = await _RENSANORCloudDataStore.PrintMyGiftCardAsync(_RENSANORSendEmailRequest);

			return _RENSANORPrintMyGiftCardResponse;

		}

        public async Task<RENSANORLastUpdateDateResponse> GetLastUpdatedDate()
        {
            RENSANORCloudDataStore _RENSANORCloudDataStore = new RENSANORCloudDataStore();

            RENSANORLastUpdateDateResponse _RENSANORLastUpdateDateResponse = await _RENSANORCloudDataStore.GetLastUpdatedDate();

            return _RENSANORLastUpdateDateResponse;

        }
	}
}
