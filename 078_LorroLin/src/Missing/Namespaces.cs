// Missing own code: namespaces of this assembly that the plug-ins' using lines name but that nothing
// fills (019, 023, 035 import LorroLin.Common). Each holds only this marker so the using lines resolve.
namespace LorroLin.Common { internal static class NamespaceMarker { } }
