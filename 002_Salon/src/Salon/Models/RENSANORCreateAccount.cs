/*
 * Holds the state of the account sign-up form: five text fields with their placeholders, the label
 * and button strings shown around them, and the email and SMS opt-out choices.
 */
namespace Salon.Models
{
    public class RENSANORCreateAccount
    {
        public RENSANORTextField FirstName { get; set; }
        public RENSANORTextField LastName { get; set; }
        public RENSANORTextField Email { get; set; }
        public RENSANORTextField Password { get; set; }
        public RENSANORTextField Mobile { get; set; }

        public string LabelSendOption { get; set; }
        public string LabelEmail { get; set; }
        public string LabelSMS { get; set; }
        public string Submit { get; set; }
        public string LabelByRegistering { get; set; }
        public string LabelTermAndCondition { get; set; }
        public string PrivacyAgreement { get; set; }

        /// <summary>
        /// Each opt-out flag sits beside an image source string further down. Nothing here keeps
        /// the two in step, so code that flips one must set the other.
        /// </summary>
        public bool EmailOptout { get; set; }
        public bool SmsOptout { get; set; }

        public string EmailImgSource { get; set; }
        public string SmsImgSource { get; set; }
    }
}
