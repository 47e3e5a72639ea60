/*
 * Holds the field state of the main ribbon window's partial class and registers one attached
 * property, IsMDIChildMaximized, whose change handler makes the window refresh its maximize
 * button. Two thread-pool timers sit beside a dispatcher timer and an animation storyboard, with
 * plain boolean flags alongside them.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using Alvorio.WPF.ZaoJia.Core;
using Interface;
using ActiproSoftware.Windows.Controls.Ribbon;
using System.Windows.Media.Animation;
using System.Runtime.InteropServices;
using Alvorio.WPF.ZaoJia.Core.CloudFunctions;

namespace GalnoRia
{
    /// <summary>
    /// 主入口窗口
    /// </summary>
    [ComVisible(true)]
    public partial class MainWindow : RibbonWindow, IMainWindow, IView, IMvvmData, IDisposable, IViewReadOnly, IMessage
    {
        #region Variables
        private int retryCount;
        /// <summary>
        /// 当前窗口是否已经呈现[窗口多次呈现，有些数据则不需要读取]
        /// </summary>
        protected bool hasRendered = false;

        /// <summary>
        /// Defaults to false; the change callback casts the target to MainWindow, so setting this
        /// attached property on any other element type throws InvalidCastException.
        /// </summary>
        public static readonly DependencyProperty IsMDIChildMaximizedProperty = DependencyProperty.RegisterAttached("IsMDIChildMaximized", typeof(bool), typeof(MainWindow), new PropertyMetadata(false, delegate(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var window = (MainWindow)d;
            window.RefreshMaxButton();
        }));

        private string statusText;
        private string lastErrorText;
        /// <summary>
        /// A System.Threading.Timer fires on a thread-pool thread, so its callback must send any UI
        /// work through the Dispatcher.
        /// </summary>
        private System.Threading.Timer autoSaveTimer;
        public bool IsClosing;
        private System.Threading.Timer refreshTimer;

        public ZjjWindow auxWindow;
        private string[] recentFilePaths;

        private string selectedFileName;
        private string pendingFilePath;

        protected List<IRibbonItem> OtherRIs;
        private Window activeChildWindow;
        /// <summary>
        /// Unlike the two threading timers, a DispatcherTimer raises Tick on the UI thread.
        /// </summary>
        private DispatcherTimer clockTimer;
        private int adIndex;
        private Storyboard adFadeStoryboard;

        private string accountName;

        private List<AdvertiseMent> advertisements;
        private bool isInitialized;

        private bool isLoggedIn;
        private bool isAdvertisingPaused;
        private bool isUpdating;
        #endregion
        /// <summary>
        /// 最近打开的窗口，用于FrmWindow的再次打开。
        /// </summary>
        protected int lastShow = 0;

        private bool isShuttingDown;
    }
}
