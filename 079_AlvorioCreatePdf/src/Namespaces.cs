// Namespaces that using lines of this part name but whose types are not used here (they are not in the repo).
// Declared empty so the using lines resolve.
namespace Alvorio.BLL { }
namespace Alvorio.CreatePdf.Base { }
namespace Alvorio.CreatePdf.ModelDB { }
namespace Alvorio.CreatePdf.Service { }
namespace Alvorio.Interface { }
namespace Alvorio.OperCommon { }
namespace Alvorio.WebControl.Common { }
namespace DataBaseInterFace.BLL.Common { }
namespace DataBaseInterFace.BLL.MonomerEngineering { }
namespace DataBaseInterFace.Common { }
namespace DataBaseInterFace.DAL { }
namespace DataBaseInterFace.DataBaseFactory { }
namespace DataBaseInterFace.Function.Report { }
namespace DataBaseInterFace.Helpers { }
namespace DataBaseInterFace.Manager { }
namespace DataBaseInterFace.Model.WorkOutLineXmData { }
namespace DataBaseInterFace.SQLServer { }
namespace DataBaseInterFace.Work { }
namespace iTextSharp.text.pdf.parser { }
