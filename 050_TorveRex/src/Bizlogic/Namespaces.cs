// Namespaces this part names in using lines that no file of the suite declares (empty markers, so
// the using lines compile; a type the files use from them is reported missing instead).
namespace TorveRex.Bizlogic.Votes { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.WebBrowserExt { internal static class NamespaceMarker { } }
