/*
 * Holds the payment checkout screen and the booking summary. RENSANORCheckOut collects card entry
 * fields, saved cards, the selected appointment, promotion texts and the amount.
 * RENSANORBookingCheckOut lists one RENSANORBookingCheckOutItem per booked service, and
 * RENSANORBookingCardEntry pairs each card caption with its value.
 */
using System.Collections.Generic;

namespace Salon.Models
{
    public class RENSANORCheckOut
    {
		public RENSANORTextField CardNumber { get; set; }
		public RENSANORTextField MMYY { get; set; }
		public RENSANORTextField CVC { get; set; }
		public string CheckOut { get; set; }
		public string PromotionApplied { get; set; }
		public string PromotionAmount { get; set; }
		public string YouArePaying { get; set; }
		public string YouArePayingAmount { get; set; }
		public string NewCard { get; set; }
		public string fullPayementText { get; set; }
		public string SavedCard { get; set; }
		public string SubmitPayment { get; set; }
		public bool NewCardSelected { get; set; }
		public string CardTypeHolder;
		public string CardNumberHolder;
		public string ExpiryDateHolder;
		public List<RENSANORStripeCard> StripeCards { get; set; }
		public RENSANORDateBooking SelectedAppointment { get; set; }
		public string PromoCode { get; set; }
		public string Message { get; set; }
		/// <summary>
		/// Amount is a double, while the displayed YouArePayingAmount is a separate string; nothing
		/// here keeps the two in step.
		/// </summary>
		public double Amount { get; set; }
		/// <summary>
		/// A format string held as data; this class does not apply it.
		/// </summary>
		public string DateTimeFormat { get; set; }
		public RENSANORCheckOut()
		{
		}
	}

	public class RENSANORBookingCheckOut
	{
		public string BookingId { get; set; }
		public string SalonNameNDate { get; set; }
		public List<RENSANORBookingCheckOutItem> BookingsItems { get; set; }
		/// <summary>
		/// A stored value only; this class does not compute it from BookingsItems.
		/// </summary>
		public double BookingListHeight { get; set; }
		public RENSANORBookingCheckOut()
		{
		}
	}
	public class RENSANORBookingCardEntry
	{
		public string CardType { get; set; }
		public string CardTypeValue { get; set; }
		public string CardNumber { get; set; }
		public string CardNumberValue { get; set; }
		public string ExpiryDate { get; set; }
		public string ExpiryDateValue { get; set; }
		public string CardHolderName { get; set; }
		public string CardHolderNameValue { get; set; }
		/// <summary>
		/// Defaults to false, so a new entry starts with no previous card chosen.
		/// </summary>
		public bool PreviousCardSelected { get; set; } = false;
		public RENSANORBookingCardEntry()
		{
		}
	}
	public class RENSANORBookingCheckOutItem
	{
		public string BookingServiceId { get; set; }
		public string ServiceName { get; set; }
		public string TimeSlotNMember { get; set; }
		public string Price { get; set; }
		public string Location { get; set; }
		public RENSANORBookingCheckOutItem()
		{ 
		}
	}
}
