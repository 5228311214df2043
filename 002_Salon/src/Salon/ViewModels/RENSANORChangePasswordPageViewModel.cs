/*
 * Builds the change-password form model with placeholders for the old, new and confirmation fields
 * plus its captions. It makes no service calls, and nothing here compares the new and confirmation
 * entries.
 */
using Salon.Models;
using Salon.Services;

namespace Salon.ViewModels
{
    public class RENSANORChangePasswordPageViewModel
    {
        public RENSANORChangePassword RENSANORChangePassword { get; set; }
        public RENSANORChangePasswordPageViewModel()
        {
            RENSANORChangePassword = new RENSANORChangePassword
            {
                OldPassword = new RENSANORTextField { Placeholder = "Old Password" },
                NewPassword = new RENSANORTextField { Placeholder = "New Password" },
                ConfirmPassword = new RENSANORTextField { Placeholder = "Confirm Password" },
                LabelChangePassword = "You can change your password here",
                Submit = "SUBMIT",
            };
        }
    }
}
