/*
 * Builds the basket screen's captions from the shared App.GlobalBasket and turns that basket into
 * an availability search. The constructor formats the date caption once, using the device
 * culture's month name, and assigns the closed days, special days and special-day message as they
 * are at that moment. FindAppointmentsAsync reads the global basket again when it is called,
 * builds one option per basket item and returns the data store's response unchanged.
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
	public class RENSANORBasketPageViewModel
	{
		public RENSANORBasket Basket { get; set; }

		public RENSANORBasketPageViewModel()
		{
			Basket = new RENSANORBasket
			{
				Service = "Service",
				TeamMember = "Team Member & Service",
				Price = "Price",
				FindAppointments = "Find Appointments",
				AddAnotherService = "Add Another Service",
                HasServiceUpsell = false,
				SelectedDateCaption = App.GlobalBasket.SelectedDate.ToString("dd/MMMM/yyy"),
                ClosedDays = App.GlobalBasket.ClosedDays,
                SpecialDays = App.GlobalBasket.SpecialDays,
                SpecialDayMessage = App.GlobalBasket.SpecialDayMessage
			};

		}

		public async Task<RENSANORTimeSlotsResponse> FindAppointmentsAsync()
		{
			RENSANORCloudDataStore _RENSANORCloudDataStore = new RENSANORCloudDataStore();

			RENSANORTimeSlotsRequest _RENSANORTimeSlotsRequest = new RENSANORTimeSlotsRequest();
			RENSANORSelectedOptions _RENSANORSelectedOptions = new RENSANORSelectedOptions();
			List<RENSANORSelectedOptionsItem> _RENSANORSelectedOptionsItems = new List<RENSANORSelectedOptionsItem>();

			// Every item shares the basket's salon and date; only the service and team member
			// vary. The date is sent as invariant "dd/MM/yyyy", so 5 March 2024 becomes
			// "05/03/2024". An empty basket still sends a request, with an empty items list.
			foreach (RENSANORBasketItem item in App.GlobalBasket.BasketItems)
			{
				_RENSANORSelectedOptionsItems.Add(new RENSANORSelectedOptionsItem
				{
					SalonID = App.GlobalBasket.SalonID,
					ServiceID = item.ServiceID,
					TeamMemberID = item.TeamMemberID,
					SelectedDate = App.GlobalBasket.SelectedDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture)
				});
			}

			_RENSANORSelectedOptions.items = _RENSANORSelectedOptionsItems;
			_RENSANORSelectedOptions.ClientID = DependencyService.Get<IUserInfo>().GetUserID();
			_RENSANORTimeSlotsRequest.SelectedOptions = _RENSANORSelectedOptions;

            RENSANORTimeSlotsResponse _RENSANORTimeSlotsResponse = await _RENSANORCloudDataStore.FindAppointmentsAsync(_RENSANORTimeSlotsRequest);

			return _RENSANORTimeSlotsResponse;
		}
	}
}
