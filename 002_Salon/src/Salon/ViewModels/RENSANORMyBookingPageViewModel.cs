/*
 * Backs the bookings screen: lists of future and past bookings, plus actions on a whole booking or
 * on a single line within it. Only GetMyBookingListAsync uses the client ID. The email, cancel and
 * rebook calls identify the booking by BookingID alone, and BookingLineId narrows the line-level
 * calls to one service. Each method uses a new RENSANORCloudDataStore and returns its response
 * untouched.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Salon.Models;
using Salon.Interfaces;

namespace Salon.ViewModels
{
	public class RENSANORMyBookingPageViewModel
	{
		public RENSANORMyBooking MyBooking { get; set; }

		public RENSANORMyBookingPageViewModel()
		{
			// Both booking lists start empty so the page can bind to them before any data arrives.
			// Nothing in this class fills them from GetMyBookingListAsync.
			MyBooking = new RENSANORMyBooking
			{
				FutureBookings = "FUTURE BOOKINGS",
				NewAppointment = "Make New Booking",
				PastBookings = "PAST BOOKINGS",
				MyBoookingInfo = new List<RENSANORMyBookingInfo>(),
				MyBoookingInfoPast = new List<RENSANORMyBookingInfo>()
			};
			

		}

		public async Task<RENSANORMyBookingResponse> GetMyBookingListAsync()
		{
			RENSANORCloudDataStore _RENSANORCloudDataStore = new RENSANORCloudDataStore();

			String _ClientId = DependencyService.Get<IUserInfo>().GetUserID();

			RENSANORMyBookingResponse _RENSANORMyBookingResponse = await _RENSANORCloudDataStore.GetMyBookingListAsync(_ClientId);

			return _RENSANORMyBookingResponse;
		}

		public async Task<RENSANORMyBookingSendEmailResponse> SendMyBookingEmailAsync(String BookingID)
		{
			RENSANORCloudDataStore _RENSANORCloudDataStore = new RENSANORCloudDataStore();

			RENSANORMyBookingSendEmailResponse _RENSANORMyBookingSendEmailResponse = await _RENSANORCloudDataStore.SendMyBookingEmailAsync(BookingID);

			return _RENSANORMyBookingSendEmailResponse;
		}

		public async Task<RENSANORMyBookingCancelResponse> CancelMyBookingAsync(String BookingID)
		{
			RENSANORCloudDataStore _RENSANORCloudDataStore = new RENSANORCloudDataStore();

			RENSANORMyBookingCancelResponse _RENSANORMyBookingCancelResponse = await _RENSANORCloudDataStore.CancelMyBookingAsync(BookingID);

			return _RENSANORMyBookingCancelResponse;
		}

		public async Task<RENSANORMyBookingReBookResponse> RebookMyBookingAsync(String BookingID)
		{
			RENSANORCloudDataStore _RENSANORCloudDataStore = new RENSANORCloudDataStore();

			RENSANORMyBookingReBookResponse _RENSANORMyBookingReBookResponse = await _RENSANORCloudDataStore.ReBookMyBookingAsync(BookingID);

			return _RENSANORMyBookingReBookResponse;
		}

		/// <summary>
		/// Cancelling a line sends the booking ID and line ID in that order and returns the
		/// line-level response type.
		/// </summary>
		public async Task<RENSANORMyBookingCancelBookingLine> CancelMyBookingLineAsync(String BookingID, String BookingLineId)
		{
			RENSANORCloudDataStore _RENSANORCloudDataStore = new RENSANORCloudDataStore();

			RENSANORMyBookingCancelBookingLine _RENSANORMyBookingCancelBookingLine = await _RENSANORCloudDataStore.CancelMyBookingLineAsync(BookingID, BookingLineId);

			return _RENSANORMyBookingCancelBookingLine;
		}

		/// <summary>
		/// Line rebooking calls the data store's ReBookMyBookingServiceAsync, passing the booking
		/// ID and then the line ID.
		/// </summary>
		public async Task<RENSANORMyBookingRebookBookingLineResponse> RebookMyBookingLineAsync(String BookingID, String BookingLineId)
		{
			RENSANORCloudDataStore _RENSANORCloudDataStore = new RENSANORCloudDataStore();

			RENSANORMyBookingRebookBookingLineResponse _RENSANORMyBookingRebookBookingLineResponse = await _RENSANORCloudDataStore.ReBookMyBookingServiceAsync(BookingID, BookingLineId);

			return _RENSANORMyBookingRebookBookingLineResponse;
		}

	}
}
