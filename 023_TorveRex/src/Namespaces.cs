// Namespaces this part names in using lines that no file of the suite declares (empty markers, so
// the using lines compile; a type the files use from them is reported missing instead).
namespace Alvorio.Data.DataAccess { internal static class NamespaceMarker { } }
namespace LorroLin.Bizlogic { internal static class NamespaceMarker { } }
namespace SearchConfig { internal static class NamespaceMarker { } }
namespace TorveRex.Barcode { internal static class NamespaceMarker { } }
namespace TorveRex.Bim { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.ComparisonFiles { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.FormBase { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.OperateTools { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.RLT { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.UserPanel { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.开封 { internal static class NamespaceMarker { } }
namespace TorveRex.Zip { internal static class NamespaceMarker { } }
namespace icardPkcs10.nedasTrans { internal static class NamespaceMarker { } }
namespace SevenZip.Compression.LZMA { internal static class NamespaceMarker { } }
