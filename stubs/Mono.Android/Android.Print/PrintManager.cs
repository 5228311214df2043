// Stand-in for Android.Print.PrintManager (Mono.Android): a plain printer. A print job is shown as one line
// `print: <job name>`; as on Android, only the print manager of an activity prints.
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
        readonly Android.Content.Context context;

        internal PrintManager(Android.Content.Context context)
        {
            this.context = context;
        }

        /// <summary>
        /// Ignores adapter and attributes, which Android's print job uses.
        /// </summary>
        public PrintJob Print(string printJobName, IPrintDocumentAdapter documentAdapter, PrintAttributes attributes)
        {
            if (!(context is Android.App.Activity))
                throw new Java.Lang.IllegalStateException("Can print only from an activity");
            Host.Show("print: " + printJobName);
            return new PrintJob();
        }
    }
}
