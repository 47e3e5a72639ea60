// Own code written for the build: the model base of a sub-project (单项) that AddDx registers for
// property messages. No caller reads a member of it.
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Ribbon
{
    public class DxModelBase : ModelBase
    {
    }
}
