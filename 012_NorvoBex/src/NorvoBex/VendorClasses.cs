// Vendor classes that GetCAInstance names but no file of the part
// holds. Their vendor-specific control calls are not in the sources, so each is a CommonCA and
// takes CommonCA's members (the native AlvoRioCA.Dll); the two WELTANO variants extend WELTANOImp.
namespace NorvoBex.BJCA { class BJCAImp : CommonCA { } }
namespace NorvoBex.BTCA { class BTCAImp : CommonCA { } }
namespace NorvoBex.FJNCA { class FJNCAImp : CommonCA { } }
namespace NorvoBex.GZNCA { class GZNCAImp : CommonCA { } }
namespace NorvoBex.HNDCA { class HNDCAImp : CommonCA { } }
namespace NorvoBex.VALLEMEX { class VALLEMEXImp : CommonCA { } }
namespace NorvoBex.WELTANO_JG { class WELTANO_JGCAImp : NorvoBex.WELTANO.WELTANOImp { } }
namespace NorvoBex.WELTANO_XS { class WELTANO_XSCAImp : NorvoBex.WELTANO.WELTANOImp { } }
