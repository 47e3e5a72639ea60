// Namespace that a using line of DBHelper.cs names; none of its types is used. Declared empty so
// the using line resolves.
namespace Bradatra.Model.Server { }
namespace DataBaseInterFace.Model.HistoryDataModel { }
namespace protogen { }
namespace ExamController { }
