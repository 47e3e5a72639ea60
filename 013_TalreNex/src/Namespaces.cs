// Namespaces of this assembly that other parts name in using lines but whose classes are not in
// the repository; each holds only this marker so those using lines resolve. Classes the other
// parts turn out to call from them are to be written here when those parts are built.
namespace TalreNex.Bizlogic { internal static class NamespaceMarker { } }
namespace TalreNex.Util { internal static class NamespaceMarker { } }
namespace TalreNex.CtlDSkin { internal static class NamespaceMarker { } }
namespace TalreNex.Forms { internal static class NamespaceMarker { } }
namespace TalreNex.RoundCorner { internal static class NamespaceMarker { } }
namespace TalreNex.CusBases { internal static class NamespaceMarker { } }
namespace TalreNex.UserControls { internal static class NamespaceMarker { } }
