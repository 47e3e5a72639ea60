// Namespaces this part names in using lines that no file of the suite declares (empty markers, so
// the using lines compile; a type the files use from them is reported missing instead).
namespace Alvorio.CtlSkin.SuperControls { internal static class NamespaceMarker { } }
namespace LorroLin.Class { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.DataStandards { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.ESAPIPkg.http { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.Export { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.ImpExp { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.Mode { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.SegMeg { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.ZBFile { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.ZiGeSM { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.zbsRegulationNewZBSAndBec { internal static class NamespaceMarker { } }
