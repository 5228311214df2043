/*
 * Shared contract for obtaining the current device as a RENSANORCurrentDevice model.
 */
using Salon.Models;

namespace Salon.Interfaces
{
    public interface IDeviceInfo
    {
        RENSANORCurrentDevice DeviceName();
    }
}
