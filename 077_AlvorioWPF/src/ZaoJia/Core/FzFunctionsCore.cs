// Own code written for the build: the auxiliary-data functions (辅助功能) of a unit project, which no part holds.
// Callers in 077 (YssFunctions), 044, 046 and 089 name it; only what the built files call is here.
namespace Alvorio.WPF.ZaoJia.Core
{
    public partial class FzFunctionsCore
    {
    }
}
