// Namespaces that some files name only in using lines and that no built part holds: empty markers so those
// lines compile (as in 046, 086, 089).
namespace DotZLib { internal static class NamespaceMarker { } }
namespace Alvorio.WPF.ZaoJia.View.Theme { internal static class NamespaceMarker { } }
namespace Alvorio.WPF.ZaoJia.Core.Event { internal static class NamespaceMarker { } }
namespace Alvorio.WPF.ZaoJia.Data.Interface { internal static class NamespaceMarker { } }
namespace Alvorio.WPF.ZaoJia.Common.Interface { internal static class NamespaceMarker { } }
namespace Alvorio.WPF.ZaoJia.Extension.Reports { internal static class NamespaceMarker { } }
