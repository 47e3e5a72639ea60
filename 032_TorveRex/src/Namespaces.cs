// Namespaces this part names in using lines that no file of the suite declares (empty markers, so
// the using lines compile; a type the files use from them is reported missing instead).
namespace TorveRex.OLEDocument { internal static class NamespaceMarker { } }
namespace TorveRex.UI.Controls { internal static class NamespaceMarker { } }
namespace TorveRex.UI.ImportBiaoduan { internal static class NamespaceMarker { } }
