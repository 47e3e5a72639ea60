// Own code written for the build: namespaces that using lines of 080 name but that no file of any part fills.
// Nothing the files call comes from them; each holds only this marker so the using lines resolve.
namespace TorveRex.Pro.Global { internal static class NamespaceMarker { } }
namespace TorveRex.PlugIn.BaseForm { internal static class NamespaceMarker { } }
namespace TorveRex.Pro.ProForm.Filemanage { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.Interface { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.ManagerComponent { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.PlugInHelper { internal static class NamespaceMarker { } }
namespace TorveRex.Component { internal static class NamespaceMarker { } }
