// Namespaces the files name in using lines whose types are written elsewhere or not used.
namespace QBTool.Common { }
namespace QBTool.UserControls.ReviewStep { }
namespace Alvorio.ZTBIntelligentEvaluation.XmlModel { }
namespace ActiproSoftware.Windows.Input { }
namespace ActiproSoftware.Windows.Controls.Docking.Serialization { }
