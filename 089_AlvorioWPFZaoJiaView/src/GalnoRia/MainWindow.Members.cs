// Own code written for the build: the members of the program's main window (GalnoRia.MainWindow, whose two
// files leave them out) that its interfaces and its own code call. Read-only mode disables the window's
// content; a message is handled by nobody here, so it reports false.
using System;
using System.Windows;

namespace GalnoRia
{
    public partial class MainWindow
    {
        public string tagGuid { get; set; }

        /// <summary>The main window's view model is the application-wide MainWindowViewModel the compose factory keeps.</summary>
        public void CreateVm()
        {
            if (Alvorio.WPF.ZaoJia.Common.GlobalCommon.gComposeFactory != null)
                DataContext = Alvorio.WPF.ZaoJia.Common.GlobalCommon.gComposeFactory.GetApplicationData(Interface.EnumApplication.MainWindowViewModel);
        }

        public bool ReceiveMessage(Tuple<string, object> args)
        {
            return false;
        }

        public void SetReadOnly()
        {
            IsEnabled = false;
        }

        public void CancelReadOnly()
        {
            IsEnabled = true;
        }

        public void Dispose()
        {
            if (autoSaveTimer != null) { autoSaveTimer.Dispose(); autoSaveTimer = null; }
            if (refreshTimer != null) { refreshTimer.Dispose(); refreshTimer = null; }
            if (clockTimer != null) { clockTimer.Stop(); clockTimer = null; }
        }

        /// <summary>The window follows its IsMDIChildMaximized flag: maximised while a child is, normal otherwise.</summary>
        private void RefreshMaxButton()
        {
            WindowState = (bool)GetValue(IsMDIChildMaximizedProperty) ? WindowState.Maximized : WindowState.Normal;
        }
    }
}
