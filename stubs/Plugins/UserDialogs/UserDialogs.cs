// Stand-in for Acr.UserDialogs: alert, confirm, action sheet and the loading indicator, headless. Each dialog prints
// one line and answers as Page.DisplayAlert does (Xamarin.Forms.Headless.Host): the answer a host queued, else the
// accept button (an action sheet: its first choice). No Init(activity) is needed: Instance is ready.
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Headless;

namespace Acr.UserDialogs
{
    public enum MaskType { None, Clear, Black, Gradient }

    public class ConfirmConfig
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public string OkText { get; set; } = "Ok";
        public string CancelText { get; set; } = "Cancel";
    }

    public interface IUserDialogs
    {
        IDisposable Alert(string message, string title = null, string okText = null);
        Task<bool> ConfirmAsync(ConfirmConfig config, CancellationToken? cancelToken = null);
        Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, CancellationToken? cancelToken = null);
        Task<string> ActionSheetAsync(string title, string cancel, string destructive, CancellationToken? cancelToken = null, params string[] buttons);
        void ShowLoading(string title = null, MaskType? maskType = null);
        void HideLoading();
    }

    public class UserDialogs : IUserDialogs
    {
        public static IUserDialogs Instance { get; set; } = new UserDialogs();

        /// <summary>
        /// Disposing does nothing here, whereas in Acr.UserDialogs disposing what Alert returns
        /// dismisses the alert.
        /// </summary>
        sealed class Shown : IDisposable
        {
            public void Dispose() { }
        }

        public IDisposable Alert(string message, string title = null, string okText = null)
        {
            Host.Dialog("alert", title, message, okText ?? "Ok", null);
            return new Shown();
        }

        public Task<bool> ConfirmAsync(ConfirmConfig config, CancellationToken? cancelToken = null) =>
            ConfirmAsync(config.Message, config.Title, config.OkText, config.CancelText, cancelToken);

        /// <summary>
        /// The cancelToken is ignored here and in ActionSheetAsync, so no dialog ends as cancelled,
        /// whereas Acr.UserDialogs closes the dialog when the token is cancelled.
        /// </summary>
        public async Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, CancellationToken? cancelToken = null)
        {
            okText = okText ?? "Ok";
            return await Host.Dialog("confirm", title, message, okText, cancelText ?? "Cancel") == okText;
        }

        public Task<string> ActionSheetAsync(string title, string cancel, string destructive, CancellationToken? cancelToken = null, params string[] buttons)
        {
            string[] choices = destructive == null ? buttons : new[] { destructive }.Concat(buttons).ToArray();
            return Host.Dialog("action sheet", title, null, null, cancel, choices);
        }

        public void ShowLoading(string title = null, MaskType? maskType = null) => Host.Show(title == null ? "loading" : "loading: " + title);

        public void HideLoading() => Host.Show("loading hidden");
    }
}
