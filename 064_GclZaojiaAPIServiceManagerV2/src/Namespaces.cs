// Namespaces the files name only in using lines (no type from them is used).
namespace BriraLin.GclZaojiaAPIV2.DB.Statistics { }
