// The region files name the provider enum as DBCommon.ProviderType; DBCommon is the namespace
// that holds it (Core/DB/DBCommon/DBHelper.cs).
global using DBCommon = Alvorio.FuZhu.PingBiao.Core.DB.DBCommon;

// Namespaces the region files import (using lines) but of which no type is in the repo.
namespace Alvorio.FuZhu.PingBiao.Core.Comm { }
namespace Alvorio.FuZhu.PingBiao.Core.Float { }
