// Namespaces this part names in using lines that no file of the suite declares (empty markers, so
// the using lines compile; a type the files use from them is reported missing instead).
namespace Alvorio.CASDKCall { internal static class NamespaceMarker { } }
namespace Alvorio.Domain.Core { internal static class NamespaceMarker { } }
namespace Alvorio.Domain.UI { internal static class NamespaceMarker { } }
namespace Alvorio.Service.Entity { internal static class NamespaceMarker { } }
namespace Alvorio.SignatureHelper { internal static class NamespaceMarker { } }
namespace CAInterface { internal static class NamespaceMarker { } }
namespace HxTBToolBz { internal static class NamespaceMarker { } }
namespace PunchoutOnline { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.Common.Entity { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.JSON { internal static class NamespaceMarker { } }
namespace TorveRex.PageValidator { internal static class NamespaceMarker { } }
namespace TorveRex.UI.AppCAType { internal static class NamespaceMarker { } }
namespace TorveRex.UI.Common.cognitiveservices { internal static class NamespaceMarker { } }
namespace TorveRex.UI.LiMitModule { internal static class NamespaceMarker { } }
namespace TorveRex.UI.LiMitModule.Model { internal static class NamespaceMarker { } }
namespace TorveRex.UI.PZB { internal static class NamespaceMarker { } }
namespace Alvorio.CtlSkin.Wf.Utils { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.Component.ToolBar { internal static class NamespaceMarker { } }
namespace Alvorio.Win.Tools { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.Document { internal static class NamespaceMarker { } }
