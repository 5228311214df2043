/*
 * Holds booking-basket state. RENSANORBasketBase carries closed, special and appointment days as
 * string lists plus a message. RENSANORBasket adds the captions and selected service details,
 * while RENSANORGlobalBasket adds the salon, the chosen date and the list of basket items. None of
 * the constructors initialise any list, so each stays null until assigned.
 */
using System;
using System.Collections.Generic;

namespace Salon.Models
{
    public class RENSANORBasket : RENSANORBasketBase
    {
        public string Service { get; set; }
		public string TeamMember { get; set; }
		public string Price { get; set; }
		public bool HasServiceUpsell { get; set; }
		public string FindAppointments { get; set; }
		public string AddAnotherService { get; set; }
		public string SelectedDateCaption { get; set; }

		public RENSANORBasket()
		{
		}
	}

	public class RENSANORBasketItem
	{
		public string ServiceID { get; set; }
		public string ServiceName { get; set; }
		public string TeamMemberID { get; set; }
		public string TeamMemberName { get; set; }
		public string TeamMemberImage { get; set; }
		public string Price { get; set; }
		public string Category { get; set; }
		public string ServiceInfo { get; set; }
		public bool NotBookableByItself { get; set; }
		/// <summary>
		/// Holds a whole RENSANORService object rather than an ID, so an item carries its own
		/// upsell data.
		/// </summary>
		public RENSANORService Upsell { get; set; }
		public RENSANORBasketItem()
		{
		}
	}

	public class RENSANORBasketBase
	{
		public List<String> ClosedDays { get; set; }
		public List<String> SpecialDays { get; set; }
		public List<String> AppointmentDays { get; set; }
		public string SpecialDayMessage { get; set; }
		public RENSANORBasketBase()
		{
		}
	}

	public class RENSANORGlobalBasket : RENSANORBasketBase
	{
		public string SalonID { get; set; }
		public string SalonName { get; set; }
		public string PhoneNumber { get; set; }
		public bool AnonymousMode { get; set; }
		/// <summary>
		/// A DateTime struct, so it is never null; until set it holds DateTime.MinValue.
		/// </summary>
		public DateTime SelectedDate { get; set; }
		public List<RENSANORBasketItem> BasketItems { get; set; }
		public bool VisitedSkinTestPage { get; set; }
		public bool AnsweredQuestion { get; set; }
		public string BookingMessage { get; set; }
		public string SelectedCategory { get; set; }
		public RENSANORGlobalBasket()
		{
		}
	}
}
