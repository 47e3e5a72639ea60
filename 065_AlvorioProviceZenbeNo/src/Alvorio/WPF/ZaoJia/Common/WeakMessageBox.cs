// Own code written for the build: the non-blocking message the province's bid-file view models show
// (CreateTbViewModel20_Hun: WeakMessageBox.Instance.ShowMessage by message key or number); no part holds it.
// The messages' texts are in a message table no file of the repo holds: the key itself is shown
// (as with the hidden-string classes), nothing is guessed. Callable from a worker thread.
using System;
using System.Windows;

namespace Alvorio.WPF.ZaoJia.Common
{
    /// <summary>Keys of the bid-file (招投标) messages (values chosen: nothing gives them).</summary>
    public enum LocalMessage_ZTB
    {
        P_Ztb_Warning_Not_Selected_Project = 1,
        P_Ztb_Warning_MainContract = 2,
        P_Ztb_Warning_No_Input_Project = 3,
        P_Ztb_Warning_Empty_Gcmb = 4,
        P_Ztb_Warning_ProjectList_Input_Error = 5,
    }

    /// <summary>Keys of the common messages (value chosen).</summary>
    public enum LocalMessage
    {
        P_Comm_Msg_UnKnow = 1,
    }

    public class WeakMessageBox
    {
        public static WeakMessageBox Instance { get; } = new WeakMessageBox();

        public void ShowMessage<T>(T key) where T : struct
        {
            Show(typeof(T).Name + "." + key);
        }

        public void ShowMessage(int id)
        {
            Show(id.ToString());
        }

        void Show(string text)
        {
            var app = Application.Current;
            if (app == null)
                return;
            app.Dispatcher.BeginInvoke(new Action(() => MessageBox.Show(text, "提示")));
        }
    }

    /// <summary>Lets the user pick local files.</summary>
    public static class FileBrowser
    {
        /// <summary>The files picked, or null when the dialog is cancelled. The filter's parts are
        /// separated by '\u0001' (name, pattern, name, pattern…).</summary>
        public static System.Collections.Generic.List<string> GetLocalFile(string filter)
        {
            var dlg = new Microsoft.Win32.OpenFileDialog { Multiselect = true, Filter = filter.Replace('\u0001', '|') };
            if (dlg.ShowDialog() != true)
                return null;
            return new System.Collections.Generic.List<string>(dlg.FileNames);
        }
    }
}
