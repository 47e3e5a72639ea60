// Stands in for Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog / CommonFileDialogResult (Windows API
// Code Pack). It does the work through the WinForms dialogs: a folder picker or a file picker.
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum CommonFileDialogResult
    {
        Ok = 1,
        Cancel = 2
    }

    public class CommonOpenFileDialog
    {
        public bool IsFolderPicker { get; set; }
        public string Title { get; set; }
        public string InitialDirectory { get; set; }
        public string FileName { get; private set; }

        public CommonFileDialogResult ShowDialog()
        {
            if (IsFolderPicker)
            {
                using (FolderBrowserDialog dlg = new FolderBrowserDialog())
                {
                    dlg.Description = Title;
                    if (!string.IsNullOrEmpty(InitialDirectory)) dlg.SelectedPath = InitialDirectory;
                    if (dlg.ShowDialog() != DialogResult.OK) return CommonFileDialogResult.Cancel;
                    FileName = dlg.SelectedPath;
                    return CommonFileDialogResult.Ok;
                }
            }
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Title = Title;
                dlg.InitialDirectory = InitialDirectory;
                if (dlg.ShowDialog() != DialogResult.OK) return CommonFileDialogResult.Cancel;
                FileName = dlg.FileName;
                return CommonFileDialogResult.Ok;
            }
        }
    }
}

namespace Microsoft.WindowsAPICodePack.Shell
{
    // App_SignUtility names this namespace in a using line only.
    internal static class NamespaceAnchor { }
}
