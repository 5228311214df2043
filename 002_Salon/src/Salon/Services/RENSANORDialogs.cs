/*
 * Wraps Acr.UserDialogs popups in static helpers that each catch and drop any exception from the
 * dialog library, so a dialog failure never reaches the caller. The alert helpers differ only in
 * which title they show, taken from RENSANORConstants or passed in. They return without waiting
 * for the user to dismiss the alert.
 */
using System;
using System.Threading.Tasks;

using Xamarin.Forms;
using Acr.UserDialogs;

namespace Salon.Services {
    public class RENSANORDialogs {
               
        public static void ShowLoading() {
            try {
                UserDialogs.Instance.ShowLoading();
            }
            catch (Exception) {}
        }

        public static void HideLoading() {
            try {
                UserDialogs.Instance.HideLoading();
            } catch (Exception) {}
        }

        public static void ShowValidationAlert(string msg) {
            try{
            UserDialogs.Instance.Alert(
                message: msg,
                title: RENSANORConstants.kMsgValidationTitle,
                okText: "OK");
            } catch (Exception) { }
        }

        public static void ShowErrorAlert(string msg) {
            try{
            UserDialogs.Instance.Alert(
                message: msg, 
                title: RENSANORConstants.kMsgErrorTitle, 
                okText: "OK");
            } catch (Exception) { }
        }

        public static void ShowSuccessAlert(string msg) {
            try{
            UserDialogs.Instance.Alert(
                message: msg, 
                title: RENSANORConstants.kMsgSuccessTitle, 
                okText: "OK");
            } catch (Exception) { }
        }

        public static void ShowAlertWithButton(string msg, string title, string btnText) {
            try {
                UserDialogs.Instance.Alert(
                    message: msg,
                    title: title,
                    okText: btnText);
            } catch (Exception) { }
        }

        /// <summary>
        /// Awaits the user's choice: true for the OK button and false for cancel. Any exception
        /// also yields false, so a caller cannot tell a failed dialog from a refusal. The title
        /// defaults to "Error" unless one is passed.
        /// </summary>
        public static async Task<bool> ShowConfirmation(string msg, string Title = "Error", string OKButton = "Ok", string NOButton = "Cancel") {
            try {
                return await UserDialogs.Instance.ConfirmAsync(message: msg, title: Title, okText: OKButton, cancelText: NOButton);
            }
            catch (Exception) { return false; }
        }
    }
}
