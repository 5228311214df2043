// Imported by ServicesListPage and RENSANORBookPage; nothing in them is used.
namespace Salon.Helpers { }
namespace Salon.Extensions { }
