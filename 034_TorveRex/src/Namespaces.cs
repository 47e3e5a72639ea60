// Namespaces this part names in using lines that no file of the suite declares (empty markers, so
// the using lines compile; a type the files use from them is reported missing instead).
namespace TorveRex.BaseFormBLL { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.Bean { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.MacroExec { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.service { internal static class NamespaceMarker { } }
namespace Alvorio.ZTB.Core.DataXFFacade { internal static class NamespaceMarker { } }
