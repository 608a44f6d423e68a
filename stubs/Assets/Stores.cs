// Stands in for the store kit's namespaces that ShowItemTray imports and uses nothing from.
namespace Stores { }
namespace Stores.UI { }
