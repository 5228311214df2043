/*
 * Carries a chosen appointment through card payment. The constructor stores the appointment,
 * amount, promo code, message and date format passed in by the previous screen, alongside fixed
 * captions. The promotion and paying captions are literal strings and are not computed from
 * Amount. GetStripeCardsAsync and DeleteStripeCardAsync work on the client's saved cards for
 * App.GlobalBasket.SalonID. MakePaymentAsync turns each booking option into a request line and
 * submits the lines together with the payment details.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Salon.Models;
using Salon.Interfaces;

namespace Salon.ViewModels
{
	public class RENSANORCheckOutPageViewModel
	{
		public RENSANORCheckOut CheckOut { get; set; }

		public RENSANORCheckOutPageViewModel(RENSANORDateBooking SelectedAppointment, Double Amount, String PromoCode, String Message, String DateTimeFormat)
		{
			CheckOut = new RENSANORCheckOut
			{
				CardNumber = new RENSANORTextField { Placeholder = "Card Number"},
                CVC = new RENSANORTextField { Placeholder = "CVC"},
				MMYY = new RENSANORTextField { Placeholder = "MM/YY" },
				CheckOut = "CheckOut",
				PromotionApplied = "Promotion Applied",
				PromotionAmount = "£-5:00",
				YouArePaying = "You are paying",
				YouArePayingAmount = "£144:00",
				NewCard = "New Card",
                fullPayementText = "As full payment for your appointment",
				SavedCard = "Saved Cards",
                SubmitPayment = "Submit payment (£144:00)",
                NewCardSelected = false,
                CardTypeHolder = "Type",
				CardNumberHolder = "Number",
				ExpiryDateHolder = "Expires",
                SelectedAppointment = SelectedAppointment,
                PromoCode = PromoCode,
                Message = Message,
                Amount = Amount,
                DateTimeFormat = DateTimeFormat
			};
		}

		public async Task<RENSANORStripeCardList> GetStripeCardsAsync()
		{
			String ClientID = DependencyService.Get<IUserInfo>().GetUserID();

			RENSANORCloudDataStore _RENSANORCloudDataStore = new RENSANORCloudDataStore();
			RENSANORStripeCardList _RENSANORStripeCardList = await _RENSANORCloudDataStore.GetStripeCardsAsync(ClientID, App.GlobalBasket.SalonID);

			return _RENSANORStripeCardList;
		}

        public async Task<RENSANORMakeBookingResponse> MakePaymentAsync(bool NewCard, String CardID, String StripeTokenID)
		{
			RENSANORCloudDataStore _RENSANORCloudDataStore = new RENSANORCloudDataStore();

			RENSANORMakeBookingRequest _RENSANORMakeBookingRequest = new RENSANORMakeBookingRequest();
			RENSANORMakeBookingSelectedOptions _RENSANORMakeBookingSelectedOptions = new RENSANORMakeBookingSelectedOptions();
			List<RENSANORMakeBookingOption> _RENSANORMakeBookingOptions = new List<RENSANORMakeBookingOption>();

			// Each option keeps its own room, service, team member and start time. StartDate is
			// sent as the string already held on the appointment; it is not reparsed through
			// DateTimeFormat.
			foreach (RENSANORDateBookingOption item in CheckOut.SelectedAppointment.BookingOptions)
			{
				_RENSANORMakeBookingOptions.Add(new RENSANORMakeBookingOption
				{
					SalonID = App.GlobalBasket.SalonID,
                    RoomID = item.RoomId,
					ServiceID = item.ServiceID,
					TeamMemberID = item.TeamMemberID,
                    StartDateTime = item.StartDate
                });

			}

			_RENSANORMakeBookingSelectedOptions.Items = _RENSANORMakeBookingOptions;
		
			String ClientID = DependencyService.Get<IUserInfo>().GetUserID();
			_RENSANORMakeBookingSelectedOptions.ClientID = ClientID;

			_RENSANORMakeBookingRequest.SelectedOptions = _RENSANORMakeBookingSelectedOptions;

            // The amount is converted to minor units, so 144.00 becomes 14400 and is sent as
            // "14400". Convert.ToInt32 rounds to the nearest integer, sending exact halves to the
            // even neighbour. It throws OverflowException if the product is outside the Int32
            // range.
            Int32 amount = Convert.ToInt32(CheckOut.Amount * 100);

            // Message and PromoCode are the values given to the constructor. ClientID is sent both
            // inside the options and as a separate argument.
            RENSANORMakeBookingResponse _RENSANORMakeBookingResponse = await _RENSANORCloudDataStore.MakePaymentAsync(_RENSANORMakeBookingRequest, App.GlobalBasket.SalonID, ClientID, CheckOut.Message, StripeTokenID, NewCard, CardID, amount.ToString(), CheckOut.PromoCode);

			return _RENSANORMakeBookingResponse;
		}

		public async Task<RENSANORDeleteStripeCardResponse> DeleteStripeCardAsync(String CardID)
		{
			RENSANORCloudDataStore _RENSANORCloudDataStore = new RENSANORCloudDataStore();

			String ClientID = DependencyService.Get<IUserInfo>().GetUserID();

			RENSANORDeleteStripeCardResponse _RENSANORDeleteStripeCardResponse = await _RENSANORCloudDataStore.DeleteStripeCardAsync(ClientID, CardID, App.GlobalBasket.SalonID);


			return _RENSANORDeleteStripeCardResponse;
		}
	}
}
