/*
 * Lets shared code read the app's version string from platform code.
 */
namespace Salon.Interfaces
{
    internal interface IAppVersionProvider
    {
        string AppVersion { get; }
    }
}
