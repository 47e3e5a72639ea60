// Namespaces this part names in using lines that no file of the suite declares (empty markers, so
// the using lines compile; a type the files use from them is reported missing instead).
namespace Alvorio.WinLib.Common { internal static class NamespaceMarker { } }
namespace TBUtility { internal static class NamespaceMarker { } }
