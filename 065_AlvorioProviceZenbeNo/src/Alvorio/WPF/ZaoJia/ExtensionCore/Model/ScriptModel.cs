// Own code written for the build: the script model and script type 065's RcjHzView_Hun names in its using aliases
// (no member of them is used).
namespace Alvorio.WPF.ZaoJia.ExtensionCore.Model
{
    public class ScriptModel { }
}

namespace Alvorio.WPF.ZaoJia.ExtensionCore
{
    public enum ScriptType { }
}
