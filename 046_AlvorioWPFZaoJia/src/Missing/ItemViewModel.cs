// Own code written for the build: a fee item of the installation-fee dialogs (Gzycz: 安装费用) as their view
// models list it; no part holds it.
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Gzycz.ViewModels
{
    public class ItemViewModel : ModelBase
    {
    }
}
