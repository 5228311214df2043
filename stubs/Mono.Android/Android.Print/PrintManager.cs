// Stand-in for Android.Print.PrintManager (Mono.Android): a plain printer. A print job is shown as one line
// `print: <job name>`.
using Xamarin.Forms.Headless;

namespace Android.Print
{
    public interface IPrintDocumentAdapter
    {
    }

    public sealed class PrintAttributes : Java.Lang.Object
    {
    }

    public sealed class PrintJob : Java.Lang.Object
    {
    }

    public sealed class PrintManager : Java.Lang.Object
    {
        public PrintJob Print(string printJobName, IPrintDocumentAdapter documentAdapter, PrintAttributes attributes)
        {
            Host.Show("print: " + printJobName);
            return new PrintJob();
        }
    }
}
