/*
 * Looks up free time slots for every item in App.GlobalBasket, either on a given date or from the
 * stored date onward. The constructor copies the basket's selected date into
 * TimeSlots.SelectedDate, along with the special-day message. FindNextAppointmentsAsync reads that
 * property, so a page that moves to another day must update it before the next-available search.
 * Both searches build one option per basket item, all with the basket's salon, and differ in the
 * date used and in which data store method they call.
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
	public class RENSANORTimeSlotsPageViewModel
	{
		public RENSANORTimeSlots TimeSlots { get; set; }

		public RENSANORTimeSlotsPageViewModel()
		{
			TimeSlots = new RENSANORTimeSlots
			{
				NoAvailability = "No Availability",
				Alternatively = "Or",
                SelectedDate = App.GlobalBasket.SelectedDate,
				NextAvailabileAppointment = "FIND NEXT AVAILABLE APPOINTMENT",
				CallTheSalon = "CALL THE SALON",
                SpecialDayeAppointment = App.GlobalBasket.SpecialDayMessage
			};

		}

		/// <summary>
		/// The date comes from the argument, not from TimeSlots.SelectedDate, and this method does
		/// not change the stored date. The date is sent as invariant "dd/MM/yyyy", so 5 March 2024
		/// becomes "05/03/2024".
		/// </summary>
		public async Task<RENSANORTimeSlotsResponse> FindAppointmentsAsync(DateTime CurrentSelectedDate)
		{
			RENSANORCloudDataStore _RENSANORCloudDataStore = new RENSANORCloudDataStore();

			RENSANORTimeSlotsRequest _RENSANORTimeSlotsRequest = new RENSANORTimeSlotsRequest();
			RENSANORSelectedOptions _RENSANORSelectedOptions = new RENSANORSelectedOptions();
			List<RENSANORSelectedOptionsItem> _RENSANORSelectedOptionsItems = new List<RENSANORSelectedOptionsItem>();

			// An empty basket still sends a request, with an empty items list.
			foreach (RENSANORBasketItem item in App.GlobalBasket.BasketItems)
			{
				_RENSANORSelectedOptionsItems.Add(new RENSANORSelectedOptionsItem
				{
					SalonID = App.GlobalBasket.SalonID,
					ServiceID = item.ServiceID,
					TeamMemberID = item.TeamMemberID,
					SelectedDate = CurrentSelectedDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture)
				});
			}

			_RENSANORSelectedOptions.items = _RENSANORSelectedOptionsItems;
			_RENSANORSelectedOptions.ClientID = DependencyService.Get<IUserInfo>().GetUserID();
			_RENSANORTimeSlotsRequest.SelectedOptions = _RENSANORSelectedOptions;

			RENSANORTimeSlotsResponse _RENSANORTimeSlotsResponse = await _RENSANORCloudDataStore.FindAppointmentsAsync(_RENSANORTimeSlotsRequest);

			return _RENSANORTimeSlotsResponse;
		}

		public async Task<RENSANORTimeSlotsResponse> FindNextAppointmentsAsync()
		{
			RENSANORCloudDataStore _RENSANORCloudDataStore = new RENSANORCloudDataStore();

			RENSANORTimeSlotsRequest _RENSANORTimeSlotsRequest = new RENSANORTimeSlotsRequest();
			RENSANORSelectedOptions _RENSANORSelectedOptions = new RENSANORSelectedOptions();
			List<RENSANORSelectedOptionsItem> _RENSANORSelectedOptionsItems = new List<RENSANORSelectedOptionsItem>();

			// Each item carries the stored TimeSlots.SelectedDate rather than a date passed in by
			// the caller.
			foreach (RENSANORBasketItem item in App.GlobalBasket.BasketItems)
			{
				_RENSANORSelectedOptionsItems.Add(new RENSANORSelectedOptionsItem
				{
					SalonID = App.GlobalBasket.SalonID,
					ServiceID = item.ServiceID,
					TeamMemberID = item.TeamMemberID,
                    SelectedDate = TimeSlots.SelectedDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture)
				});
			}

			_RENSANORSelectedOptions.items = _RENSANORSelectedOptionsItems;
			_RENSANORSelectedOptions.ClientID = DependencyService.Get<IUserInfo>().GetUserID();
			_RENSANORTimeSlotsRequest.SelectedOptions = _RENSANORSelectedOptions;

            // The start date is sent twice, inside each item and as a separate argument, and both
            // copies come from TimeSlots.SelectedDate.
            RENSANORTimeSlotsResponse _RENSANORTimeSlotsResponse = await _RENSANORCloudDataStore.FindNextAppointmentsAsync(_RENSANORTimeSlotsRequest, TimeSlots.SelectedDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));

			return _RENSANORTimeSlotsResponse;
		}
	}
}
