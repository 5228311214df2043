/*
 * Shared contract for printing the contents of a Forms WebView.
 */
using Xamarin.Forms;

namespace Salon.Interfaces
{
    public interface RENSANORGiftCardPrint
    {
        void Print(WebView viewToPrint);
    }
}
