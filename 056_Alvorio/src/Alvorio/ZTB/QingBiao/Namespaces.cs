// Namespaces the area classes import (using lines) of which no type is in the repo.
namespace Alvorio.ZTB.QingBiao.Hashtable { }
namespace Alvorio.ZTB.QingBiao.Json { }
namespace Alvorio.ZTB.QingBiao.Message { }
