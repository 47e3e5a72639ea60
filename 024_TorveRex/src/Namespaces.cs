// Namespaces this part names in using lines that no file of the suite declares (empty markers, so
// the using lines compile; a type the files use from them is reported missing instead).
namespace TorveRex.Bizlogic.AppExtend { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.AppExtend.DataDIc { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.Common.RtfParse { internal static class NamespaceMarker { } }
namespace TorveRex.UI.AppExtend.DataDIc { internal static class NamespaceMarker { } }
