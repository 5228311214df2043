/*
 * Holds the thank-you screen text and rating state, together with the rate-it request and its
 * response.
 */
using System;

namespace Salon.Models
{
    public class RENSANORThankYou
    {
        public string ThankYou { get; set; }
        public string PaymentSuccessfulFirstLine { get; set; }
        public string PaymentSuccessfulSecondLine { get; set; }
        public string PaymentSuccessfulThirdLine { get; set; }
        public string RateExperience { get; set; }
        public string NowExperience { get; set; }
        public string submit { get; set; }
        public string MakeAnotherBooking { get; set; }
        /// <summary>
        /// A RENSANORTextField, not a plain string like the other text members.
        /// </summary>
        public RENSANORTextField FeedBackText { get; set; }
        public int Rating { get; set; }
        public string DateTimeFormat { get; set; }
    }
    public class RENSANORRateItRequest
    {
        public string Feedback { get; set; }
        /// <summary>
        /// A string, while RENSANORThankYou.Rating is an int, so a rating must be converted to be
        /// sent; for example, 4 becomes "4".
        /// </summary>
        public string Rating { get; set; }
        public string ClientID { get; set; }
    }

    public class RENSANORRateItResponse : SIQAPIModelBase
    {
        public string Status { get; set; }
        public string Message { get; set; }
        public int Type { get; set; }
    }
}
