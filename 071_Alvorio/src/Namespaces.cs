// Namespaces that using lines of the region importers name but whose types are not in the repo
// and not used by these files: declared empty so the using lines resolve.
namespace AlvorioFrm.Model { }
namespace AlvorioFrm.Interface { }
namespace DataBaseInterFace.Logic { }
namespace DataBaseInterFace.Extension { }
namespace DataBaseInterFace.Model.Option { }
