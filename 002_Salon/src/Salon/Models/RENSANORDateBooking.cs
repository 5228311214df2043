/*
 * Models a date-picker entry and appointment choices grouped by start time. RENSANORDateBooking
 * holds one start DateTime with preformatted date and time strings, plus a list of
 * RENSANORDateBookingOption entries. Each entry is a flat, mostly string-typed record of a
 * service, team member and price for that slot.
 */
using System;
using System.Collections.Generic;

namespace Salon.Models
{
    public class RENSANORTimeSlotDate
    {
        /// <summary>
        /// Starts false, so a new date is unselected until code sets it.
        /// </summary>
        public bool IsSelected { get; set; } = false;
        public DateTime SelectedDate { get; set; }

    }
    public class RENSANORDateBooking
    {
        public DateTime BookingStartDate { get; set; }
        public string BookingFormattedDate { get; set; }
        public string BookingStartToEndTime { get; set; }
        public List<RENSANORDateBookingOption> BookingOptions { get; set; }

        public int NoOfSameBookings { get; set; }
    }

    public class RENSANORDateBookingOption
    {
        public string BookingOptionID { get; set; }
        public string StartDate { get; set; }
        public string BookingFormattedDate { get; set; }
        public string BookingStartToEndTime { get; set; }
        public string EndDate { get; set; }
        public string Price { get; set; }
        public string ServiceID { get; set; }
        public string ServiceImage { get; set; }
        public string ServiceName { get; set; }
        public string TeamMemberID { get; set; }
        public string TeamMemberName { get; set; }
        public string TeamMemberImage { get; set; }
        public int Availablities { get; set; }
        /// <summary>
        /// Typed object, so it holds whatever value is assigned, null by default, and is serialized
        /// as that value.
        /// </summary>
        public object RoomId { get; set; }

    }
}
