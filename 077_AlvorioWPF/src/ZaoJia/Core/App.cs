// Own code written for the build: what the views reach through Core.App (089 SearchView, RgfqCalView,
// PlEditZhdjView): the main view model that hands out the program's single view model of each kind
// (GetViewModel<T>), and the scale the windows are sized by. No part holds them.
using System;
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Core
{
    public partial class App
    {
        /// <summary>The program's view models, one of each kind.</summary>
        public static MainViewModelHost MainViewModel { get; } = new MainViewModelHost();

        /// <summary>The factor a window's size is multiplied by; 1 keeps the size the window was drawn at (chosen).</summary>
        public static double WindowScale { get; set; } = 1.0;
    }

    /// <summary>Keeps one view model of each kind: the first request creates it, later ones get the same object.</summary>
    public class MainViewModelHost
    {
        private readonly Dictionary<Type, object> viewModels = new Dictionary<Type, object>();

        public T GetViewModel<T>() where T : class, new()
        {
            lock (viewModels)
            {
                object vm;
                if (!viewModels.TryGetValue(typeof(T), out vm))
                {
                    vm = new T();
                    viewModels.Add(typeof(T), vm);
                }
                return (T)vm;
            }
        }
    }

    /// <summary>The unit project being worked on, as the views read it (the one the budget functions look rows up by).</summary>
    public static class GlobalVariable
    {
        public static Alvorio.WPF.ZaoJia.Model.ZaoJia_Property CurrentGC
        {
            get { return TreeParameter.CurrentGcxx; }
        }
    }
}

namespace Alvorio.WPF.ZaoJia.Core
{
    /// <summary>Shows the wait cursor over the program until disposed, then the cursor it replaced.</summary>
    public sealed class WaitCursor : IDisposable
    {
        private readonly System.Windows.Input.Cursor previous;

        public WaitCursor()
        {
            previous = System.Windows.Input.Mouse.OverrideCursor;
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
        }

        public void Dispose()
        {
            System.Windows.Input.Mouse.OverrideCursor = previous;
        }
    }
}

namespace Alvorio.WPF.ZaoJia.Core
{
    /// <summary>The program's build settings the windows read.</summary>
    public static class SysConfig
    {
        public static ZjConfigInfo ZjConfig { get; } = new ZjConfigInfo();
    }

    public class ZjConfigInfo
    {
        /// <summary>The edition; "0" has its windows sized by App.WindowScale (value chosen: "0", with a scale of 1).</summary>
        public string AppVersion { get; set; } = "0";
    }

}

namespace Alvorio.WPF.ZaoJia.Core.wpfVm
{
    /// <summary>The windows' command-button setup, which every caller reaches through `using Alvorio.WPF.ZaoJia.Core.wpfVm`.</summary>
    public static class WindowCommandButtons
    {
        /// <summary>
        /// Sets the state of the window's command buttons: each button bound to a command is enabled as the
        /// command can run with its parameter.
        /// </summary>
        public static void InitWindowCommandButtons(this System.Windows.Window window)
        {
            SetCommandButtons(window);
        }

        private static void SetCommandButtons(System.Windows.DependencyObject parent)
        {
            foreach (object child in System.Windows.LogicalTreeHelper.GetChildren(parent))
            {
                System.Windows.Controls.Primitives.ButtonBase button = child as System.Windows.Controls.Primitives.ButtonBase;
                if (button != null && button.Command != null)
                    button.IsEnabled = button.Command.CanExecute(button.CommandParameter);
                System.Windows.DependencyObject d = child as System.Windows.DependencyObject;
                if (d != null)
                    SetCommandButtons(d);
            }
        }
    }
}
