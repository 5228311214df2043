// Stand-in for Xamarin.Forms.Application (headless): see README.md.
namespace Xamarin.Forms
{
    public class Application
    {
        public static Application Current { get; set; }

        public Application()
        {
            Current = this;
        }
    }
}
