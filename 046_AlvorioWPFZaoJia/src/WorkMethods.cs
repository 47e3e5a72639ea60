// Own code written for the build: the grid and question helpers that 046's setting windows (UploadYzjInfoView) call,
// in the namespace they name (Alvorio.WPF.ZaoJia.Common.Methods), and the cloud-price service's upload (YzfwHelper).
// The cloud service can't be had here: a plain stand-in, the upload fails (nothing waits on it).
using System;
using System.Threading.Tasks;
using System.Windows;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.Common.Methods
{
    public static class AlvorioWorkMethod
    {
        /// <summary>The setting every setting grid starts with: rows are picked whole, one at a time.</summary>
        public static void SetGridDefault(C1FlexGrid grid)
        {
            grid.SelectionMode = SelectionMode.Row;
        }

        public static void FgCommitEdit(C1FlexGrid grid)
        {
            grid.FinishEditing(false);
        }

        public static void FgCancelEdit(C1FlexGrid grid)
        {
            grid.FinishEditing(true);
        }

        /// <summary>Locks row <paramref name="row"/> against editing when it is bound to a <typeparamref name="T"/> (DwppView).</summary>
        public static void FgSetReadOnly<T>(C1FlexGrid grid, int row)
        {
            if (row >= 0 && row < grid.Rows.Count && grid.Rows[row].DataItem is T)
            {
                grid.Rows[row].IsReadOnly = true;
            }
        }
    }

    public static class CommonMethod
    {
        public static MessageBoxResult ShowOKQuestion(string message)
        {
            return MessageBox.Show(message, "提示", MessageBoxButton.OKCancel, MessageBoxImage.Question);
        }

        /// <summary>A question or notice owned by the window (DwppView's paste).</summary>
        public static MessageBoxResult ShowMessage(this Window owner, string message, MessageBoxButton button)
        {
            return MessageBox.Show(owner, message, "提示", button, MessageBoxImage.Question);
        }
    }
}

namespace Alvorio.WPF.ZaoJia.ExtensionCore.YunZhiJia
{
    /// <summary>Stand-in for the cloud-price service's client: there is no service here, so an upload fails.</summary>
    public static class YzfwHelper
    {
        public static Task UploadDwppAsync(string infoFile, string dwppFile)
        {
            var failed = new TaskCompletionSource<bool>();
            failed.SetException(new NotSupportedException("The cloud-price service is not available in this build."));
            return failed.Task;
        }
    }
}
