// Own code written for the build: what the province main windows (065 MainWindow_Hun) override and call through
// the program's main window. Its named elements are in MainWindow.xaml. The plan and fee steps (CztzzbrefrshForXm,
// Resolved004, CreateJGFReport) and the print handler work on data the report service of another version holds
// (the AlvorioZaoJiaService server, not part of this program): here they have nothing to do.
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using ActiproSoftware.Windows.Controls.Docking;
using Alvorio.WPF.ZaoJia.Model;

namespace GalnoRia
{
    public partial class MainWindow
    {
        public MainWindow()
        {
            InitializeComponent();
            Closing += window_Closing;
        }

        /// <summary>Loads the ribbon: its first enabled tab is selected.</summary>
        public virtual void LoadRibbon()
        {
            Ribbon.EnsureTabItemSelected();
        }

        /// <summary>Shows the ribbon tabs that fit the project's state; the standard window shows them all.</summary>
        protected virtual void SetRibbonTabShow(XmProject_Data xm, int czzt) { }

        public virtual void OpenHomeWindow()
        {
            HomeWindowTabMain.ShowWindow();
        }

        public virtual void ShowStatuBar()
        {
            StatusBar.Visibility = Visibility.Visible;
        }

        protected virtual void OnDockSiteWindowClosing(object sender, DockingWindowEventArgs e) { }

        protected virtual void window_Closing(object sender, CancelEventArgs e) { }

        /// <summary>The File tab's view of the project.</summary>
        protected void InitFileView(XmProject_Data xm)
        {
            MainRibbonFile.DataContext = xm;
        }

        /// <summary>The project-management tabs are usable while a project is open.</summary>
        protected void SetCwglControlEnable()
        {
            CwglView.IsEnabled = MainRibbonFile.DataContext != null;
        }

        protected void CloseAllForm()
        {
            CloseAllChildWindows();
            foreach (Window w in OwnedWindows)
                w.Close();
        }

        /// <summary>Stops the countdown of the automatic upload (the refresh timer).</summary>
        protected void StopCountdown()
        {
            if (refreshTimer != null) { refreshTimer.Dispose(); refreshTimer = null; }
        }

        protected void UpdateStatus(XmProject_Data xm)
        {
            statusText = xm == null ? null : xm.FileName;
            UpdateTitleBar();
        }

        /// <summary>Saves the open projects now (each raises its save event, which its page handles).</summary>
        protected bool XmSaveNow()
        {
            foreach (XmProject_Data xm in GlobalZaoJia.LstXm)
                xm.OnSaveProjectEvent(xm);
            return true;
        }

        protected void RefreshRibbonMenu(XmProject_Data xm)
        {
            InitFileView(xm);
            RefreshRibbonState();
        }

        protected void CztzzbrefrshForXm() { }

        protected void Resolved004() { }

        protected void CreateJGFReport() { }

        protected void print(object sender, RoutedEventArgs e) { }

        /// <summary>Shows a panel, with the content given (when one is).</summary>
        protected void OpenPanel(MainPanel panel, object content)
        {
            if (content != null)
                panel.Content = content;
            panel.ShowWindow();
        }
    }

    /// <summary>A panel of the main window (status bar panel, home page) that is shown or hidden.</summary>
    public class MainPanel : ContentControl
    {
        public void ShowWindow()
        {
            Visibility = Visibility.Visible;
        }

        public void Hide()
        {
            Visibility = Visibility.Collapsed;
        }
    }
}
