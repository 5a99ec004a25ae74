// Stand-in: namespaces of the vendor's Telerik.Web.UI assembly that portal files import without using a type from them.
namespace Telerik.Web.UI.GridExcelBuilder { internal static class NamespaceMarker { } }
namespace Telerik.Web.UI.Skins { internal static class NamespaceMarker { } }
namespace Telerik.Web.UI.Calendar { internal static class NamespaceMarker { } }
namespace Telerik.Web.Data.Extensions { internal static class NamespaceMarker { } }
