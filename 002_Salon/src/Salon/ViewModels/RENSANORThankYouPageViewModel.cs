/*
 * Backs the thank-you page after a booking. The constructor builds the confirmation lines and an
 * empty feedback box. RateItAsync sends the chosen rating and trimmed feedback for the stored user
 * ID through a new cloud data store.
 */
using System;
using System.Threading.Tasks;
using Salon.Interfaces;
using Salon.Models;
using Salon.Services;
using Xamarin.Forms;

namespace Salon.ViewModels
{
    public class RENSANORThankYouPageViewModel
    {
        public RENSANORThankYou ThankYou { get; set; }
        public RENSANORThankYouPageViewModel(double Amount, bool IsCompleteBookingWitoutPayment = false)
        {
            // The first line leaves out the amount when the booking was completed without payment.
            // Otherwise it shows the currency symbol and Amount formatted with "F", e.g. 12.5
            // becomes 12.50 in a culture using two decimal digits.
            ThankYou = new RENSANORThankYou
            {
                FeedBackText = new RENSANORTextField { Text = "", Placeholder = "" },
                ThankYou = "Thank You",
                submit = "SUBMIT",
                MakeAnotherBooking = "MAKE ANOTHER BOOKING",
                RateExperience = "How would you rate your booking experience?",
                NowExperience = "Any other comment? ",
                PaymentSuccessfulFirstLine = IsCompleteBookingWitoutPayment?"Your booking was successful.": "Your payment of " + App.AppSettings.Currency + Amount.ToString("F") + " was successful.",
                PaymentSuccessfulSecondLine = "Thank you for making the booking.",
                PaymentSuccessfulThirdLine = "You will receive a confirmation email shortly.",
                Rating = 0
            };
        }

        public async Task<RENSANORRateItResponse> RateItAsync()
        {
            RENSANORCloudDataStore RENSANORCloudDataStore = new RENSANORCloudDataStore();
            // Rating starts at 0, so a rating the page never changed is sent as "0".
            var Request = new RENSANORRateItRequest()
            {
                Feedback = ThankYou.FeedBackText.Text.Trim(),
                ClientID = DependencyService.Get<IUserInfo>().GetUserID(),
                Rating = ThankYou.Rating.ToString()
            };
            var response = await RENSANORCloudDataStore.RateItAsync(Request);
            return response;
        }
    }
}
