// Namespaces of a newer Alvorio.ZTBIntelligentEvaluation that RecordHelper names in its usings; nothing
// in them is called (its BridgeInvokeHel is 009's, joined by a using), so they only need to exist.
namespace Alvorio.ZTBIntelligentEvaluation.ZTBHelper { internal static class NamespaceMarker { } }
namespace Alvorio.ZTBIntelligentEvaluation.ZTBModels { internal static class NamespaceMarker { } }
