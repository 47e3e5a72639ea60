/*
 * Static message helpers whose Show overloads all end in the five-parameter overload. That
 * overload hands only the text and caption to MsgInfo.SendMSGBox and returns OK, so button, icon
 * and preset result play no part. GetActiveWindow resolves a possibly null window to the
 * application's main window.
 */
using Alvorio.WPF.ZaoJia.Interface; 
using Alvorio.WPF.ZaoJia.Interface.Msg;
using System.Runtime.Remoting.Messaging;
using System.Windows; 
using System.Windows.Controls; 

namespace Alvorio.WPF.ZaoJia.Common
{
    public class MessageBoxEx
    {
        /// <summary>
        /// Shows a message box.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="messageBoxText">The messageBoxText</param>
        /// <returns>The result form messagebox.</returns>
        public static MessageBoxResult Show(Window owner, string messageBoxText, string caption = "提示", System.Windows.MessageBoxButton button = System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage icon = System.Windows.MessageBoxImage.Asterisk)
        {
            // The owner window is not passed on, so this call acts like the overload without an
            // owner given the same text, caption, buttons and icon.
            return Show(messageBoxText, caption, button, icon);
        }

        public static MessageBoxResult Show(string messageBoxText, string caption,
            MessageBoxButton button, MessageBoxImage icon = MessageBoxImage.Asterisk
           , System.Windows.MessageBoxResult mbr = System.Windows.MessageBoxResult.OK)
        {
            MsgInfo.SendMSGBox(messageBoxText, caption);
            // OK comes back whatever buttons were asked for, so code that tests for Yes, No or
            // Cancel sees OK every time.
            return MessageBoxResult.OK;
        }

        public static MessageBoxResult Show(string messageBoxText)
        {
            // Supplies its own caption and the Information icon, which differ from the caption and
            // Asterisk icon that the owner overload uses by default.
            return Show(messageBoxText, "系统信息", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        public static MessageBoxResult Show(string messageBoxText, string caption)
        {
            return Show(messageBoxText, caption, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        public static Window GetActiveWindow(Window win)
        {
            // A null argument falls back to the application's main window. Application.Current is
            // null outside a running WPF application, and this line then throws.
            if(win==null)win = Application.Current.MainWindow;

            return win;
        }
    }
}
