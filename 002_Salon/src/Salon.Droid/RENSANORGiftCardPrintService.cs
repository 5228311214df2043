/*
 * Prints the page shown in a Xamarin.Forms WebView. It builds the view's Android renderer, takes
 * the native web view from it, and hands that view's print adapter to the system print service.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Print;
using Salon.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Salon.Droid
{
    public class RENSANORGiftCardPrintService : RENSANORGiftCardPrint
    {
        public RENSANORGiftCardPrintService()
        {
        }

        public void Print(WebView viewToPrint)
        {
            var nativeWebView = Platform.CreateRendererWithContext(viewToPrint, Android.App.Application.Context);

            var browser = (nativeWebView as WebViewRenderer)?.Control;
            if (browser != null)
            {
                var printVersion = Build.VERSION.SdkInt;
                // Printing from a web view needs API 19 (KitKat), so on older devices the call
                // does nothing; it also does nothing when the renderer is not a WebViewRenderer.
                if (printVersion >= BuildVersionCodes.Kitkat)
                {
                    PrintManager printManager = (PrintManager)Forms.Context.GetSystemService(Context.PrintService);
                    string jobName = "EvdaVel Gift Card Print";
                    IPrintDocumentAdapter printAdapter = browser.CreatePrintDocumentAdapter("EvdaVel-Gift-Card-Print");
                    // Passing null attributes leaves page settings to the system print UI.
                    printManager.Print(jobName, printAdapter, null);
                }
            }

        }
    }
}
