using System;

namespace Alvorio.WPF.ZaoJia.Interface.Msg
{
    /// <summary>
    /// Message hub: MessageBoxEx hands its text here. Whoever shows messages (e.g. the main window) subscribes to
    /// MSGBox; with no subscriber the text is shown in a plain message box.
    /// </summary>
    public static class MsgInfo
    {
        public static event Action<string, string> MSGBox;

        public static void SendMSGBox(string messageBoxText, string caption)
        {
            Action<string, string> h = MSGBox;
            if (h != null)
                h(messageBoxText, caption);
            else
                System.Windows.MessageBox.Show(messageBoxText, caption);
        }
    }
}
