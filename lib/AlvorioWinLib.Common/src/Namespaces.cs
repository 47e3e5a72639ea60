// Namespaces of AlvorioWinLib.Common that callers import (using lines) but take no type from;
// a namespace exists in an assembly only through a type, so each holds an empty internal one.
namespace AlvorioWinLib.Common.Business { internal static class NamespaceMarker { } }
namespace AlvorioWinLib.Common.CaOperation { internal static class NamespaceMarker { } }
namespace AlvorioWinLib.Common.Common { internal static class NamespaceMarker { } }
namespace AlvorioWinLib.Common.Controls { internal static class NamespaceMarker { } }
namespace AlvorioWinLib.Common.CustomControl { internal static class NamespaceMarker { } }
namespace AlvorioWinLib.Common.Dlg { internal static class NamespaceMarker { } }
namespace AlvorioWinLib.Common.Global { internal static class NamespaceMarker { } }
namespace AlvorioWinLib.Common.MsgForm { internal static class NamespaceMarker { } }
namespace AlvorioWinLib.Common.Network { internal static class NamespaceMarker { } }
namespace AlvorioWinLib.Common.PrintHelper { internal static class NamespaceMarker { } }
namespace AlvorioWinLib.Common.Sense5 { internal static class NamespaceMarker { } }
namespace AlvorioWinLib.Common.Sense5New { internal static class NamespaceMarker { } }
namespace AlvorioWinLib.Common.Tree { internal static class NamespaceMarker { } }
namespace AlvorioWinLib.Common.Utils { internal static class NamespaceMarker { } }
namespace AlvorioWinLib.Common.WinUtil { internal static class NamespaceMarker { } }

// Namespaces of the AlvorioWinLib family that callers import but take no type from.
namespace AlvorioWinLib.Base { internal static class NamespaceMarker { } }
namespace AlvorioWinLib.Business.Platform { internal static class NamespaceMarker { } }
namespace AlvorioWinLib.Checker { internal static class NamespaceMarker { } }
namespace AlvorioWinLib.Component.Unity { internal static class NamespaceMarker { } }
namespace AlvorioWinLib.Controls { internal static class NamespaceMarker { } }
namespace AlvorioWinLib.Controls.UIControls { internal static class NamespaceMarker { } }
namespace AlvorioWinLib.Core { internal static class NamespaceMarker { } }
namespace AlvorioWinLib.Encrypt { internal static class NamespaceMarker { } }
namespace AlvorioWinLib.FCMain.TBContextFunc { internal static class NamespaceMarker { } }
namespace AlvorioWinLib.Global { internal static class NamespaceMarker { } }
namespace AlvorioWinLib.Logic { internal static class NamespaceMarker { } }
namespace AlvorioWinLib.Text { internal static class NamespaceMarker { } }
namespace AlvorioWinLib.UI { internal static class NamespaceMarker { } }
namespace AlvorioWinLib.Util { internal static class NamespaceMarker { } }
