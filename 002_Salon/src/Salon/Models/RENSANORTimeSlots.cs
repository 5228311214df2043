/*
 * RENSANORTimeSlots extends RENSANORSubTitle, so it also carries SubTitle and Icon, and adds a
 * SelectedDate plus header and availability message strings.
 */
using System;

namespace Salon.Models
{
    public class RENSANORTimeSlots : RENSANORSubTitle
    {
        public string HeaderContent { get; set; }
        public DateTime SelectedDate { get; set; }
        public string NoAvailability { get; set; }
        public string NextAvailabileAppointment { get; set; }
        public string SpecialDayeAppointment { get; set; }
        public string Alternatively { get; set; }
        public string CallTheSalon { get; set; }
    }
}
