/*
 * Backs the forgot-password page: it holds the email field and captions and sends a reset request
 * for the entered address through a new cloud data store.
 */
using System;
using System.Threading.Tasks;
using Salon.Models;
using Salon.Services;

namespace Salon.ViewModels
{
    public class RENSANORForgotPasswordPageViewModel
    {
        public RENSANORForgotPassword ForgotPassword { get; set; }
        public RENSANORForgotPasswordPageViewModel()
        {
            ForgotPassword = new RENSANORForgotPassword
            {
                Username = new RENSANORTextField { Placeholder = "Enter Email address*" },
                Submit = "SUBMIT",
                RegisterWith = "Please enter your email address to recover your password"
            };
        }

        /// <summary>
        /// The email is trimmed of surrounding spaces before sending. A field whose Text is null
        /// throws here before any request is made.
        /// </summary>
        public async Task<RENSANORForgotPasswordResponse> ForgotUserAsync()
        {
            RENSANORCloudDataStore RENSANORCloudDataStore = new RENSANORCloudDataStore();
            var response = await RENSANORCloudDataStore.ForgotUserAsync(ForgotPassword.Username.Text.Trim());
            return response;
        }
    }
}
