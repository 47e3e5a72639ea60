// Own code written for the build: the open-file dialog that GetZbExcelView calls as
// FileDialog.OpenFile(title, filter, initialDirectory); it returns the chosen path, or "" when cancelled.
using Microsoft.Win32;

namespace Alvorio.WPF.ZaoJia.Ribbon
{
    public static class FileDialog
    {
        public static string OpenFile(string title, string filter, string initialDirectory)
        {
            OpenFileDialog dialog = new OpenFileDialog { Title = title, Filter = filter, InitialDirectory = initialDirectory };
            return dialog.ShowDialog() == true ? dialog.FileName : "";
        }
    }
}
