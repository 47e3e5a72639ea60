// DSkin namespaces the parts name in using lines without using a type from them (DSkin skin
// library, not served); each holds only this marker so the using lines resolve.
namespace DSkin.DirectUI.Controls { internal static class NamespaceMarker { } }
namespace DSkin.Extensions { internal static class NamespaceMarker { } }
namespace DSkin.Diagnostics { internal static class NamespaceMarker { } }
namespace DSkin.Direct2D { internal static class NamespaceMarker { } }
namespace DSkin.Windows { internal static class NamespaceMarker { } }
namespace DSkin.Drawing { internal static class NamespaceMarker { } }
namespace DSkin.Colorful { internal static class NamespaceMarker { } }
namespace DSkin.Core { internal static class NamespaceMarker { } }
namespace DSkin.TaskDialog { internal static class NamespaceMarker { } }
namespace DSkin.Win32 { internal static class NamespaceMarker { } }
namespace DSkin.Animation { internal static class NamespaceMarker { } }
namespace DSkin.UI { internal static class NamespaceMarker { } }
namespace DSkin.Controls.ToolBar { internal static class NamespaceMarker { } }
