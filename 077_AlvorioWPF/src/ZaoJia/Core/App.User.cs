// Own code written for the build: the running program as 046's new-unit window (AddDw) reaches it (App.Current):
// the user making files (no login here: the system user) and the main window, which it enables again (ka.EnableAll).
using System;
using System.Windows;

namespace Alvorio.WPF.ZaoJia.Core
{
    public partial class App
    {
        public static App Current { get { return current; } }

        public AppUser UserInfo { get; } = new AppUser();

        public MainWindowLock ka { get; } = new MainWindowLock();
    }

    public class AppUser
    {
        public string Username { get { return Environment.UserName; } }
    }

    public class MainWindowLock
    {
        /// <summary>Enables the program's main window again.</summary>
        public void EnableAll()
        {
            Window main = Application.Current == null ? null : Application.Current.MainWindow;
            if (main != null)
                main.IsEnabled = true;
        }
    }
}
