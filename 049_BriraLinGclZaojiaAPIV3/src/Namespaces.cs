// Namespaces the files name only in using lines (no type from them is used).
namespace BriraLin.GclZaojiaAPIV3.Entity.ZaojiaProject { }
namespace BriraLin.GclZaojiaAPIV3.Entity.MessageEntity.BaseInfo { }
namespace BriraLin.GclZaojiaAPIV3.DB.CsmxZhanshi { }
namespace BriraLin.GclZaojiaAPIV3.DB.ZaojiaProject { }
namespace BriraLin.GclZaojiaAPIV3.DB.GjCompute { }
