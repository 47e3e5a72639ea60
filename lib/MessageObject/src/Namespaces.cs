// Namespaces of MessageObject that callers (057) import but take no type from; a namespace exists
// in an assembly only through a type, so each holds an empty internal one.
namespace MessageObject.Progress { internal static class NamespaceMarker { } }
namespace MessageObject.Golbal { internal static class NamespaceMarker { } }
namespace MessageObject.DBService.Model { internal static class NamespaceMarker { } }
