/*
 * Prepares the final booking step for a chosen appointment. It totals the option prices, builds
 * the full-payment caption, loads and updates the client's details, asks the server for a deposit
 * and finally places the booking. Some state is shared between calls. GetClientDetails caches the
 * first client in user, and SaveClient edits and sends that object. GetDepositAmountAsync records
 * its promo code in _PromoCode, which MakeBookingAsync later sends. SaveClient therefore needs a
 * successful GetClientDetails first, and a booking carries the promo code from the most recent
 * deposit query, or "" if there was none.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Globalization;
using Xamarin.Forms;
using Salon.Models;
using Salon.Interfaces;

namespace Salon.ViewModels
{
	public class RENSANORFinalBookingPageViewModel
	{
		public RENSANORUserDetailsClient user;

		public RENSANORFinalBooking FinalBooking { get; set; }
		public string _PromoCode;
		public double SubTotal;

		public RENSANORFinalBookingPageViewModel(RENSANORDateBooking SelectedAppointment, string DateTimeFormat)
		{
			FinalBooking = new RENSANORFinalBooking
			{
				PromoCode = "Promo Code",
				SendMessageToSalon = "Send a message to the salon",
				Apply = "APPLY",
				FinalBooking = "Final Booking",
                DepositRequired = "Deposit Required:",
                SelectedAppointment = SelectedAppointment,
                DateTimeFormat = DateTimeFormat,
                PayInFullCaption = "PAY IN FULL",
                PayDeposit = "PAY DEPOSIT",
                MakeBooking = "COMPLETE BOOKING",

                BookingMessage = App.GlobalBasket.BookingMessage,
                HasBookingMessage = !String.IsNullOrEmpty(App.GlobalBasket.BookingMessage)
			};

            _PromoCode = "";

			// For each option, the currency symbol is removed from the price and the rest is
			// parsed with the device culture; a price that does not parse counts as 0. With
			// Currency "£", the prices "£25.00" and "£15.00" give a total of 40.
			double TotalAmount = 0.00d;
			foreach(RENSANORDateBookingOption DateBookingOption in SelectedAppointment.BookingOptions)
			{
				double _val = 0.00d;
                Double.TryParse(DateBookingOption.Price.Replace(App.AppSettings.Currency, ""), out _val);
				TotalAmount += _val;
			}
			FinalBooking.Total = SubTotal = TotalAmount;

			// "F" formats with two decimals in the current culture, so 40 becomes "£40.00" and
			// PayInFull reads "PAY IN FULL (£40.00)".
			FinalBooking.Amount = App.AppSettings.Currency + FinalBooking.Total.ToString("F");
            FinalBooking.PayInFull = FinalBooking.PayInFullCaption + " (" + FinalBooking.Amount + ")";
		}

		public async Task<bool> GetClientDetails()
		{
			RENSANORCloudDataStore _RENSANORCloudDataStore = new RENSANORCloudDataStore();

			RENSANORUserDetailsResponseData _RENSANORUserDetailsResponseData = await _RENSANORCloudDataStore.GetUserDetailsAsync(DependencyService.Get<IUserInfo>().GetUserID());
			// Success needs the success flag, non-null data and at least one client; only the
			// first client is kept.
			if (_RENSANORUserDetailsResponseData.IsSuccess && _RENSANORUserDetailsResponseData.Data != null && _RENSANORUserDetailsResponseData.Data.Clients.Count > 0)
			{
				user = _RENSANORUserDetailsResponseData.Data.Clients[0];
				return true;
			}
			return false;
		}

		public async Task<bool> SaveClient(string PhoneNo)
		{
			RENSANORCloudDataStore _RENSANORCloudDataStore = new RENSANORCloudDataStore();

			RENSANORUpdateUserDetails _RENSANORUpdateUserDetails = new RENSANORUpdateUserDetails
			{
				ClientID = DependencyService.Get<IUserInfo>().GetUserID(),
				Clients = user
			};
			// Mobile is set on the cached user object itself, so the new number stays in user even
			// if the update fails. If GetClientDetails has not succeeded, user is null and this
			// line throws NullReferenceException.
			_RENSANORUpdateUserDetails.Clients.Mobile = PhoneNo;


			RENSANORUpdateUserDetailsResponse _RENSANORUpdateUserDetailsResponse = await _RENSANORCloudDataStore.UpdateUserDetailAsync(_RENSANORUpdateUserDetails);

			if (_RENSANORUpdateUserDetailsResponse.IsSuccess && _RENSANORUpdateUserDetailsResponse.Data != null && _RENSANORUpdateUserDetailsResponse.Data.Clients.Count > 0)
			{
				return true;
			}

			return false;
		}

		public async Task<RENSANORDepositResponse> GetDepositAmountAsync(String PromoCode)
		{
			// The code is stored before the request is made so that MakeBookingAsync later books
			// with the same code.
			_PromoCode = PromoCode;
			RENSANORCloudDataStore _RENSANORCloudDataStore = new RENSANORCloudDataStore();

			RENSANORTimeSlotsRequest _RENSANORTimeSlotsRequest = new RENSANORTimeSlotsRequest();
			RENSANORSelectedOptions _RENSANORSelectedOptions = new RENSANORSelectedOptions();
			List<RENSANORSelectedOptionsItem> _RENSANORSelectedOptionsItems = new List<RENSANORSelectedOptionsItem>();

			foreach (RENSANORDateBookingOption item in FinalBooking.SelectedAppointment.BookingOptions)
			{
				_RENSANORSelectedOptionsItems.Add(new RENSANORSelectedOptionsItem
				{
					SalonID = App.GlobalBasket.SalonID,
                    RoomID = item.RoomId,
					ServiceID = item.ServiceID,
					TeamMemberID = item.TeamMemberID,
					StartDateTime = item.StartDate
				});
			}

			_RENSANORSelectedOptions.items = _RENSANORSelectedOptionsItems;
			_RENSANORSelectedOptions.ClientID = DependencyService.Get<IUserInfo>().GetUserID();
			_RENSANORTimeSlotsRequest.SelectedOptions = _RENSANORSelectedOptions;

            // StartDate is forwarded as it is held on the appointment. The client ID is sent
            // inside the options and again as a separate argument.
            RENSANORDepositResponse _RENSANORDepositResponse = await _RENSANORCloudDataStore.GetDepositAmountAsync(_RENSANORTimeSlotsRequest, App.GlobalBasket.SalonID, _RENSANORSelectedOptions.ClientID, PromoCode);

			return _RENSANORDepositResponse;
		}

		public async Task<RENSANORMakeBookingResponse> MakeBookingAsync(String Message)
		{
			RENSANORCloudDataStore _RENSANORCloudDataStore = new RENSANORCloudDataStore();

			RENSANORMakeBookingRequest _RENSANORMakeBookingRequest = new RENSANORMakeBookingRequest();
			RENSANORMakeBookingSelectedOptions _RENSANORMakeBookingSelectedOptions = new RENSANORMakeBookingSelectedOptions();
			List<RENSANORMakeBookingOption> _RENSANORMakeBookingOptions = new List<RENSANORMakeBookingOption>();

			foreach (RENSANORDateBookingOption item in FinalBooking.SelectedAppointment.BookingOptions)
			{
				DateTime startTime;
				// The start time is parsed with the appointment's DateTimeFormat and rewritten as
				// invariant "dd/MM/yyyy HH:mm", so 14:30 on 5 March 2024 becomes "05/03/2024
				// 14:30". If parsing fails, startTime is DateTime.MinValue and is sent as
				// "01/01/0001 00:00".
				DateTime.TryParseExact(item.StartDate, FinalBooking.DateTimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out startTime);

				_RENSANORMakeBookingOptions.Add(new RENSANORMakeBookingOption
				{
                    SalonID = App.GlobalBasket.SalonID,
					ServiceID = item.ServiceID,
					TeamMemberID = item.TeamMemberID,
					RoomID = item.RoomId,
                    StartDateTime = startTime.ToString("dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture)
				});
			}

			_RENSANORMakeBookingSelectedOptions.Options = _RENSANORMakeBookingOptions;

			String ClientID = DependencyService.Get<IUserInfo>().GetUserID();

			_RENSANORMakeBookingRequest.SelectedOptions = _RENSANORMakeBookingSelectedOptions;

            RENSANORMakeBookingResponse _RENSANORMakeBookingResponse = await _RENSANORCloudDataStore.MakeBookingAsync(_RENSANORMakeBookingRequest, App.GlobalBasket.SalonID, ClientID, Message, _PromoCode);

			return _RENSANORMakeBookingResponse;
		}
	}
}
