// Missing own code: namespaces that using lines name but that no built assembly fills. Nothing the
// files call comes from them; each holds only this marker so the using lines resolve.
namespace Alvorio.CtlSkin { internal static class NamespaceMarker { } }
