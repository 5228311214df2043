/*
 * Nests appointment data for one day in three levels: a day holds a list of pieces, each piece
 * holds a list of appointments, and each appointment holds a list of per-service items. All times
 * and prices are kept as strings.
 */
using System;
using System.Collections.Generic;

namespace Salon.Models
{
    public class AppointmentDayData
    {
        public DateTime Date { get; set; }
        public string Message { get; set; }
        public bool HasAppointments { get; set; }

        /// <summary>
        /// Both counters start at 0, which is also the int default, and nothing in this class ties
        /// them to the size of DayPieces.
        /// </summary>
        public int PieceCounter { get; set; } = 0;

        public int ListSelected { get; set; } = 0;

        public List<AppointmenDayPiece> DayPieces { get; set; }
    }

    public class AppointmenDayPiece
    {
        public List<AppointmentData> Appointments { get; set; }
    }

    public class AppointmentData
    {
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public List<AppointmentItemData> Items { get; set; }
    }

    public class AppointmentItemData
    {
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public string ServiceName { get; set; }
        public string TeamMemberName { get; set; }
        public string Price { get; set; }
        public string ServiceID { get; set; }
        public string TeamMemberID { get; set; }
        public string TeamMemberImageURL { get; set; }
        public string RoomID { get; set; }
    }
}
