// Namespaces that using lines of 043's files name but whose types those files do not use (they are not in the repo).
// Declared empty so the using lines resolve.
namespace Alvorio.CreatePdf.StaticTable { }
namespace Alvorio.CreatePdf.StaticTable.Application { }
namespace DataBaseInterFace.SqlServer { }
namespace DataBaseInterFace.Misc { }
namespace DataBaseInterFace.Interface { }
namespace DataBaseInterFace.InterFace { }
namespace DataBaseInterFace.Implement { }
namespace DataBaseInterFace.DataBase { }
namespace DataBaseInterFace.Dao { }
namespace DataBaseInterFace.Bll { }
namespace DataBaseInterFace.BLL { }
namespace DataBaseInterFace.Helper { }
namespace DataBaseInterFace.DAL.NetPetaPoco { }
namespace CodeAccessCommon { }
namespace StringLookup { }
namespace Log { }
namespace qdgc.Model { }
namespace bMrT4FtOyFOB2tXCxn { }
namespace NJRiOMsDShmqNONLNE { }
namespace DataBaseInterFace.Util { }
namespace DataBaseInterFace.DAL.NetPetaPoco.FactoryDao { }
namespace GridModel { }
