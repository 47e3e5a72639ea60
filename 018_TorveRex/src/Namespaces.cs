// Namespaces this part names in using lines that no file of the suite declares (empty markers, so
// the using lines compile; a type the files use from them is reported missing instead).
namespace Alvorio.CommonLib { internal static class NamespaceMarker { } }
namespace Alvorio.CtlSkin.Controls { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.BLL { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.BizModel { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.Model { internal static class NamespaceMarker { } }
namespace TorveRex.Data { internal static class NamespaceMarker { } }
namespace TorveRex.Data.Oracle { internal static class NamespaceMarker { } }
