// Own code written for the build: the contract of the windows that hand back the project data they made
// (046 AddDw/AddDx, 058 AddDw_GarneTia, 086 JiesuanShenhe implement it), in the namespace they name.
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core
{
    public interface IGetXmData
    {
        ModelBase XmData { get; }
    }
}
