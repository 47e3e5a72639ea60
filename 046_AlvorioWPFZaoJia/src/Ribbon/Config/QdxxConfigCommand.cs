// Own code written for the build: the command of the ribbon's bill-information setting (清单信息配置), which 046's
// bill-adjustment window (TreeGridEditorWindow) runs again when it closes, so that what was changed is read anew. In this
// build nothing keeps a copy of that setting to read anew, so running it has nothing to do.
namespace Alvorio.WPF.ZaoJia.Ribbon.Config
{
    public class QdxxConfigCommand
    {
        public void ExecuteCommand(object parameter)
        {
        }
    }
}
