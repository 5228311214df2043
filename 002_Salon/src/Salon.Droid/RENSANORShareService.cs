/*
 * Shares plain text by wrapping a send intent in an app chooser and starting it from the Forms
 * context.
 */
using Android.Content;
using Salon.Interfaces;
using Xamarin.Forms;

namespace Salon.Droid
{
    public class RENSANORShareService : IShareable
    {
        public void OpenShareIntent(string textToShare)
        {
            var sendIntent = new Intent();
            sendIntent.SetAction(Intent.ActionSend);
            sendIntent.SetType("text/plain");
            sendIntent.PutExtra(Intent.ExtraText, textToShare);
            // Because of the chooser, the user picks a target app every time.
            var chooserIntent = Intent.CreateChooser(sendIntent, "Choose an App");
            Forms.Context.StartActivity(chooserIntent);
        }
    }
}
