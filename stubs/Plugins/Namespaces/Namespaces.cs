// Stand-ins for Splat and Plugin.CurrentActivity: the app imports their namespaces (RENSANORFunctions, RENSANORBookPage)
// and uses nothing from them, so each holds one of its real types, empty.
namespace Splat
{
    public interface IEnableLogger { }
}

namespace Plugin.CurrentActivity
{
    public interface ICurrentActivity { }
}
