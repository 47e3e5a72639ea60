// Own code written for the build: a project is the open project (Interface.IXM) the sheet view models get from
// Core.CommonClass.getCurrentProject; its data is the project itself.
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class XmProject_Data : Interface.IXM
    {
        object Interface.IXM.xmObj { get { return this; } }
    }
}
