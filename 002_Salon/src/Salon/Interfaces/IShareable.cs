/*
 * Shared contract for passing text to the platform's sharing UI.
 */
namespace Salon.Interfaces
{
    interface IShareable
    {
        void OpenShareIntent(string textToShare);
    }
}
