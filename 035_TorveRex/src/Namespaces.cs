// Namespaces this part names in using lines that no file of the suite declares (empty markers, so
// the using lines compile; a type the files use from them is reported missing instead).
namespace TorveRex.Bizlogic.BLL.Basedata { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.BLL.TemplateUse { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.DAL { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.Data.entity.@global { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.JJ { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.JWFB { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.Scale { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.Scale.Interface { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.BLL.FileOperate { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.common { internal static class NamespaceMarker { } }
