// Namespaces this part names in using lines that no file of the suite declares (empty markers, so
// the using lines compile; a type the files use from them is reported missing instead).
namespace AlvorioCA { internal static class NamespaceMarker { } }
namespace ResourceManager { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.BLL.Entity { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.Comm.Comon { internal static class NamespaceMarker { } }
namespace TorveRex.UI.DQSytaVik.Common { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.Comm.Data { internal static class NamespaceMarker { } }
namespace Interop.XceedZipLib { internal static class NamespaceMarker { } }
