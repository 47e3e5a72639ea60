// Namespaces this part names in using lines that no file of the suite declares (empty markers, so
// the using lines compile; a type the files use from them is reported missing instead).
namespace Alvorio.ZTB.QingBiao.Infrastructure.CustomExceptions { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.CallOa { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.DataBus { internal static class NamespaceMarker { } }
namespace TorveRex.UI.BSManage { internal static class NamespaceMarker { } }
namespace TorveRex.UI.CAPageForm { internal static class NamespaceMarker { } }
namespace TorveRex.UI.Options.UOC_WebClient { internal static class NamespaceMarker { } }
namespace TorveRex.UI.PFManage { internal static class NamespaceMarker { } }
namespace ZtbClient { internal static class NamespaceMarker { } }
