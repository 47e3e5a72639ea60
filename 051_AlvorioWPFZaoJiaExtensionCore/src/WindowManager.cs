// Own code written for the build: the message dialogs the extension windows show over their owner
// (046's CompDjView reports an import's result and its errors through ConfirmDialog), and the
// message text of an exception they show.
using System;
using System.Windows;

namespace Alvorio.WPF.ZaoJia.ExtensionCore
{
    public static class WindowManager
    {
        /// <summary>Shows the message over the owner window with an OK button.</summary>
        public static MessageBoxResult ConfirmDialog(Window owner, string message)
        {
            return owner != null
                ? MessageBox.Show(owner, message, "提示", MessageBoxButton.OK, MessageBoxImage.Information)
                : MessageBox.Show(message, "提示", MessageBoxButton.OK, MessageBoxImage.Information);
        }
    }

    public static class ExceptionExtensions
    {
        /// <summary>The exception's message, followed by those of its inner exceptions.</summary>
        public static string MyGetMessage(this Exception ex)
        {
            string msg = ex.Message;
            for (var inner = ex.InnerException; inner != null; inner = inner.InnerException)
                msg += Environment.NewLine + inner.Message;
            return msg;
        }
    }
}
