// Namespaces this part names in using lines that no file of the suite declares (empty markers, so
// the using lines compile; a type the files use from them is reported missing instead).
namespace TorveRex.BizLogic { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.ZTBException { internal static class NamespaceMarker { } }
namespace TorveRex.UI.Authorize { internal static class NamespaceMarker { } }
