// Stand-in for Android.Webkit.WebView (Mono.Android): showing a page (one line `web: <url>`; nothing is fetched) and
// what printing a page asks of it.
using Android.Content;
using Android.Print;
using Xamarin.Forms.Headless;

namespace Android.Webkit
{
    public class WebView : Android.Views.View
    {
        public WebView(Context context) : base(context)
        {
        }

        public virtual void LoadUrl(string url) => Host.Show("web: " + url);

        public virtual IPrintDocumentAdapter CreatePrintDocumentAdapter(string documentName) => new PrintDocumentAdapter();

        sealed class PrintDocumentAdapter : Java.Lang.Object, IPrintDocumentAdapter
        {
        }
    }
}
