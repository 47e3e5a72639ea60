// Own code written for the build: the older message service ProjectInfoRecord tells the user through (a
// precision changed); the text is shown in the program's message box.
using Alvorio.WPF.ZaoJia.Common;

namespace Alvorio.WPF.ZaoJia.ExtensionCore.MessageManage
{
    public enum MessageType
    {
        Highlight
    }

    public static class OldMessager
    {
        public static void ShowMessage(string message, MessageType type)
        {
            MessageBoxEx.Show(message);
        }
    }
}
