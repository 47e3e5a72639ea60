// Namespaces this part names in using lines that no file of the suite declares (empty markers, so
// the using lines compile; a type the files use from them is reported missing instead).
namespace AlvorioInterop { internal static class NamespaceMarker { } }
namespace LorroLin.Utlility { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.BasicBag.Cache { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.BasicBag.FormatXml { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.BasicBag.OperateConfig { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.DBBasic { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.Enums { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.gplx.DputCompress { internal static class NamespaceMarker { } }
namespace TorveRex.PlugInBase.PlugInProxy { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.Data { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.Enum { internal static class NamespaceMarker { } }
