/*
 * Gathers the data for confirming a booking. RENSANORFinalBooking bundles text fields, the chosen
 * appointment, a numeric Total and the deposit figures in AmountInfo. The deposit and promo-code
 * response types inherit IsSuccess and NoInternet and carry their payload, Status, Message and a
 * numeric Type.
 */
using System;

namespace Salon.Models
{
    public class RENSANORFinalBooking
    {
        public string PromoCode { get; set; }
        public string SendMessageToSalon { get; set; }
        public string FinalBooking { get; set; }
        public string Amount { get; set; }
        /// <summary>
        /// Total is the only numeric amount in this class; Amount and the pay fields are strings.
        /// </summary>
        public double Total { get; set; }
        public string PayInFullCaption { get; set; }
        public string PayInFull { get; set; }
        public string DepositRequired { get; set; }
        public string PayDeposit { get; set; }
        public string MakeBooking { get; set; }
        public string Apply { get; set; }
        public RENSANORDateBooking SelectedAppointment { get; set; }
        public string DateTimeFormat { get; set; }
        /// <summary>
        /// Same type as RENSANORDepositResponse.Data, so a deposit response payload can be assigned
        /// here directly.
        /// </summary>
        public RENSANORDepositResponseData AmountInfo { get; set; }
        public string BookingMessage { get; set; }
        public bool HasBookingMessage { get; set; } = false;
    }

    public class RENSANORDepositResponseData
    {
        /// <summary>
        /// Doubles, so a missing key leaves 0.0 rather than null.
        /// </summary>
        public double AutoDiscount { get; set; }
        public double DepositAmount { get; set; }
        public double FullAmount { get; set; }
        public string Discountdescription { get; set; }
    }

    public class RENSANORDepositResponse : SIQAPIModelBase
    {
        public RENSANORDepositResponseData Data { get; set; }
        public string Message { get; set; }
        public string Status { get; set; }
        public int Type { get; set; }
    }

    public class RENSANORPromoResponseData
    {
        public string Message { get; set; }
    }

    public class RENSANORPromoResponse : SIQAPIModelBase
    {
        public string Status { get; set; }
        public RENSANORPromoResponseData Data { get; set; }
        public string Message { get; set; }
        public int Type { get; set; }
    }
}
