// Stand-in for Android.Webkit.WebView (Mono.Android): only what printing a page asks of it.
using Android.Content;
using Android.Print;

namespace Android.Webkit
{
    public class WebView : Android.Views.View
    {
        public WebView(Context context) : base(context)
        {
        }

        public virtual IPrintDocumentAdapter CreatePrintDocumentAdapter(string documentName) => new PrintDocumentAdapter();

        sealed class PrintDocumentAdapter : Java.Lang.Object, IPrintDocumentAdapter
        {
        }
    }
}
