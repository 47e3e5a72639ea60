// Own code written for the build: the view model of 089's bill-code replacement window (QdbhReplaceView),
// one for the program (Instance); the window has it made when it opens (CreateVm).
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public class QdbhReplaceVm : ModelBase
    {
        public static QdbhReplaceVm Instance { get; } = new QdbhReplaceVm();

        /// <summary>The unit project whose bill codes the window replaces.</summary>
        public ZaoJia_Property Dwgc { get; private set; }

        /// <summary>Takes the unit project being worked on.</summary>
        public void CreateVm()
        {
            Dwgc = TreeParameter.CurrentGcxx;
            OnPropertyChanged("Dwgc");
        }
    }
}
