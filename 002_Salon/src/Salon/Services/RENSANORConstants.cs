/*
 * A static class of compile-time string constants that the app's pages and services read: dialog
 * titles, user-facing messages, regular expressions for checking input, and image names. Every
 * member is a `const`, so its value is copied into the compiled code of each use at build time,
 * and changing one takes effect only once the code that uses it is rebuilt. Nothing here holds
 * state or runs logic.
 */
namespace Salon.Services {
    public static class RENSANORConstants {

        #region Dialog titles
        /// <summary>
        /// Titles for the alert dialogs, separate from the message texts below so one title can
        /// head many messages.
        /// </summary>
        public const string kMsgValidationTitle = "Alert";
        public const string kMsgErrorTitle = "Error";
        public const string kMsgSuccessTitle = "Success";
        #endregion

        #region Messages
        /// <summary>
        /// Shown whenever a backend or Stripe response reports no connection, on the booking,
        /// time-slot and gift-card pages alike.
        /// </summary>
        public const string kMsgNoInternet = "No internet connection. Please check your connection and try again.";
        public const string kMsgUpdatedVersion = "A newer version of this app is available. Please update it from the store.";

        /// <summary>
        /// The validation messages state rules (6 characters, 9 digits) that the checking code must
        /// enforce itself; changing a text here does not change any check.
        /// </summary>
        public const string kMsgEmptyEmail = "Please enter your email address.";
        public const string kMsgValidEmail = "Please enter a valid email address.";
        public const string kMsgEmptypassword = "Please enter your password.";
        public const string kMsgValidPassword = "Your password must be at least 6 characters long.";
        public const string kMsgEmptyFirstName = "Please enter your first name.";
        public const string kMsgEmptyLastName = "Please enter your last name.";
        public const string kMsgEmptyMobileNumber = "Please enter your mobile number.";
        public const string kMsgValidMobileNumber = "Please enter a valid mobile number (at least 9 digits).";
        public const string kMsgValidHomeNumber = "Please enter a valid home phone number (at least 9 digits).";
        public const string kMsgValidWorkNumber = "Please enter a valid work phone number (at least 9 digits).";
        public const string kMsgEmptyPostCode = "Please enter your postcode.";

        public const string kMsgOldpassword = "Please enter your old password.";
        public const string kMsgNewPassword = "Please enter a new password.";
        public const string kMsgConfirmPassword = "Please confirm your new password.";
        public const string kMsgPasswordDoNotMatch = "The new password and its confirmation do not match.";

        public const string kMsgSelectSalon = "Please select a salon.";
        public const string kMsgSelectSalonService = "Please select a service.";
        /// <summary>
        /// Used as a label as well as a message: TimeSlotsViewModel puts `kMsgNextTeamMember` in
        /// place of the team member's name in anonymous mode.
        /// </summary>
        public const string kMsgSelectTeamMember = "Select Team Member";
        public const string kMsgNextTeamMember = "Next Available Team Member";
        public const string kMsgMarkedQuestion = "Sorry, based on your answers this service cannot be booked online. Please contact the salon.";

        public const string kMsgAppliedPromo = "Your promo code has been applied.";
        public const string kMsgInvalidPromo = "This promo code is not valid.";

        public const string kMsgEmptyCradNumber = "Please enter your card number.";
        public const string kMsgEmptyCradMMYY = "Please enter your card's expiry date (MM/YY).";
        public const string kMsgEmptyCradCVC = "Please enter your card's CVC.";

        public const string kMsgEmptyRefernce = "Please enter your gift card reference.";

        public const string kMsgEmailSend = "Send the details of this booking to your email?";
        public const string kMsgCancel = "Are you sure you want to cancel this booking?";
        public const string kMsgRepeat = "Do you want to book this appointment again?";
        public const string kMsgCancelService = "Are you sure you want to cancel this service?";
        public const string kMsgRepeatService = "Do you want to book this service again?";
        #endregion

        #region Regular expressions
        public const string kRegExEmailAddress = @"^[a-z0-9!#$%&'*+/=?^_`{|}~-]+(\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@([a-z0-9]([a-z0-9-]*[a-z0-9])?\.)+[a-z0-9]([a-z0-9-]*[a-z0-9])?$";

        // card number prefixes (spaces removed), matched while the number is typed
        public const string Visa = @"^4";
        /// <summary>
        /// The prefixes are anchored only at the start, so they can classify a number that is still
        /// being typed: "51" or "22" already match MasterCard. No prefix matches more than one
        /// brand; for example "36" and "305" are Diners Club, but "306" is none.
        /// </summary>
        public const string MasterCard = @"^(5[1-5]|2[2-7])";
        public const string American_Express = @"^3[47]";
        public const string Diners_Club = @"^3(0[0-5]|[68])";
        public const string Discover = @"^6(011|5)";
        public const string JCB = @"^(2131|1800|35)";
        #endregion

        #region Images
        /// <summary>
        /// Image resource names, not file paths; the platform resolves them to its own image files.
        /// </summary>
        public const string kImgStar = "star";
        public const string kImgStarFull = "starfull";
        #endregion
    }
}
