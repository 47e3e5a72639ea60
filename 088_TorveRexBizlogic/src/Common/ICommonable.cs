// Written from its callers: TorveRex.Bizlogic.Common.ICommonable, the file-dialog seam of the module forms
// (BaseForm shows the real dialogs; 081's ucImportZBAndTB/CtrChooseFile implement it too; a form takes
// another ICommonable in its constructor so a test context can answer the dialogs). Members are those
// the callers use and 081 implements.
using System.Windows.Forms;
using TalreNex.Controls;

namespace TorveRex.Bizlogic.Common
{
    public interface ICommonable
    {
        OpenFileDialog OpenFileDialogMock(OpenFileDialog ofd, IWin32Window owner = null);

        OpenFileDialogEx OpenFileDialogMock(OpenFileDialogEx ofd, IWin32Window owner = null);

        string[] OpenFileDialogMockMulti(OpenFileDialog ofd);

        string[] OpenFileDialogMockMulti(OpenFileDialogEx ofd);

        SaveFileDialog SaveFileDialogMock(SaveFileDialog sfd);

        FolderBrowserDialog FolderBrowserDialogMock(FolderBrowserDialog fbd);

        Form BiaoShuInfoConfirmMock(Form biaoShuInfoConfirm);
    }
}
