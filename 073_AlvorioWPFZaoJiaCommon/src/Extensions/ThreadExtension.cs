using System.Windows;

namespace Alvorio.WPF.ZaoJia.Common.Extensions
{
    /// <summary>
    /// Makes sure the WPF application (and its UI dispatcher) exists before a window built on another thread is shown.
    /// </summary>
    public static class ThreadExtension
    {
        public static void Init()
        {
            if (Application.Current == null)
                new Application { ShutdownMode = ShutdownMode.OnExplicitShutdown };
        }
    }
}
