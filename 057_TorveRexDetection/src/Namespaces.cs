// Namespaces the files import (using lines) but take no type from. A namespace exists in an
// assembly only through a type, so each holds an empty internal one. The TorveRex.Bizlogic ones
// are namespaces 088 (TorveRex.Bizlogic) declares no type in.
namespace TorveRex.Detection.Business { internal static class NamespaceMarker { } }
namespace TorveRex.Detection.Business.Detection { internal static class NamespaceMarker { } }
namespace TorveRex.Detection.Detector { internal static class NamespaceMarker { } }
namespace TorveRex.Detection.Detector.RuleDetector { internal static class NamespaceMarker { } }
namespace TorveRex.Detection.Detector.RuleDetector.FixZSQL { internal static class NamespaceMarker { } }
namespace TorveRex.Detection.Detector.RuleDetector.SignatureSealDetector { internal static class NamespaceMarker { } }
namespace TorveRex.Detection.Entity { internal static class NamespaceMarker { } }
namespace TorveRex.Detection.Helper { internal static class NamespaceMarker { } }
namespace TorveRex.Detection.Observer { internal static class NamespaceMarker { } }
namespace TorveRex.Detection.Bizlogic { internal static class NamespaceMarker { } }
namespace TorveRex.Detection.BLL { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.Manager { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.ModelBusiness { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.ModelBusiness.Helper { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.Entity { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.Entity.BaseModel { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.DataSqlModel { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.DataSqlModel.Helper { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.Db { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.Util { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.Components { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.Business { internal static class NamespaceMarker { } }
namespace TorveRex.Bizlogic.Attr { internal static class NamespaceMarker { } }
