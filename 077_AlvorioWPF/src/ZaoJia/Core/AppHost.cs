// Own code written for the build: App.Host, which 046's CreateHAView and XmSetZszbView call to record a row
// that is being changed (WriteErrorInfo) before an edit or save. No part holds it; it writes the row's kind
// and text to the program's log (GlobalZaoJia.WriteLog).
namespace Alvorio.WPF.ZaoJia.Core
{
    public partial class App
    {
        public static AppHost Host { get; } = new AppHost();
    }

    public class AppHost
    {
        /// <summary>Writes the changed row to the log: its type and its text.</summary>
        public void WriteErrorInfo(object row)
        {
            if (row == null) return;
            Alvorio.WPF.ZaoJia.Model.GlobalZaoJia.WriteLog("修改: " + row.GetType().Name + " " + row);
        }
    }
}
