// Own code written for the build: the program's main window as 065's JjcxViewModel_Hun owns its warnings by
// (App.MyApp.GetMainWindow()).
using System.Windows;

namespace App
{
    public static class MyApp
    {
        public static Window GetMainWindow()
        {
            return Application.Current == null ? null : Application.Current.MainWindow;
        }
    }
}
