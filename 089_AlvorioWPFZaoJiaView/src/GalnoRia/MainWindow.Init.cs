/*
 * Part of the ribbon-based main window, MainWindow. Its static constructor registers a boolean
 * attached property named IsMDIChildMaximized, owned by MainWindow and defaulting to false. The
 * remaining private members have signatures for docking-window events, ribbon command execution,
 * XML layout input, system power-mode changes and child-window closing.
 */
namespace GalnoRia
{
    using System;
    using System.Windows;
    using System.Xml.Linq;
    using ActiproSoftware.Windows.Controls.Docking;
    using ActiproSoftware.Windows.Controls.Ribbon;
    using ActiproSoftware.Windows.Controls.Ribbon.Controls;
    using Alvorio.WPF.ZaoJia.Core;
    using Interface;
    using Microsoft.Win32;
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : RibbonWindow, IMainWindow, IView, IMvvmData, IDisposable, IViewReadOnly, IMessage
    {
        /// <summary>
        /// Runs once, before MainWindow is first used, so the property is registered only once; WPF
        /// rejects a second registration of the same name for the same owner.
        /// </summary>
        static MainWindow()
        {
            // As an attached property it can be read or set on any DependencyObject, such as a
            // child window, and unset elements report false.
            IsMDIChildMaximizedProperty =
    DependencyProperty.RegisterAttached(
    "IsMDIChildMaximized",
    typeof(bool),
    typeof(MainWindow), new FrameworkPropertyMetadata(false));
        }
        #region 初始化

        void OnDockingWindowChanged(object sender, DockingWindowEventArgs e)
        {
        }

        private void InitializeDocking2()
        {

        }

        private void RefreshRibbonState()
        {

        }

        private void UpdateTitleBar()
        {

        }

        private void ResetLayout2()
        {

        }

        private void OnSaveCommandExecuted(object sender, ExecuteRoutedEventArgs e)
        {

        }

        private void OnOpenCommandExecuted(object sender, ExecuteRoutedEventArgs e)
        {

        }

        #endregion
        #region 初始化菜单、工具条

        /// <summary>
        /// 初始化菜单树
        /// </summary>
        /// <param name="xml"></param>
        private void LoadLayoutFromXml(XElement xml)
        {
            

        }

        #endregion

        private void SaveWindowLayout()
        {

        }

        private void RestoreWindowState()
        {

        }

        /// <summary>
        /// Matches the SystemEvents.PowerModeChanged delegate; that static event keeps a subscribed
        /// window alive until the handler is removed.
        /// </summary>
        private void OnPowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {

        }

        private void ShowAboutDialog()
        {

        }

        private void ApplyTheme2()
        {

        }

        private void ClearMessages()
        {

        }

        private void BindViewModel()
        {

        }

        private void RegisterMessageHandlers()
        {

        }

        private void UnregisterMessageHandlers()
        {

        }

        private void CloseAllChildWindows()
        {

        }

        private void OnChildWindowClosed(object sender)
        {

        }

    }
}
