// Namespaces that using lines name but no file of the part fills.
// Nothing from them is called, so they stay empty.
namespace NorvoBex.wangyin { }
namespace NorvoBex.GALVOLIA.form { }
namespace Alvorio.Log { }
namespace Com.Alvorio.epca.Application { }
namespace FineCloud.CA.Header { }
namespace CA.CGY { }
namespace Interop.EnterSafeDS20Sign { }
