using System;
using System.Windows;

namespace Alvorio.WPF.ZaoJia.Core
{
    /// <summary>
    /// Runs a step once an element is initialized (086's ZalremexView hands its view model to the grid this way).
    /// </summary>
    public static class FrameworkElementInitialized
    {
        /// <summary>
        /// Calls <paramref name="action"/> at once when the element is already initialized, else once on its Initialized event.
        /// </summary>
        public static void DoAfterInitialized(this FrameworkElement element, EventHandler action)
        {
            if (element.IsInitialized)
            {
                action(element, EventArgs.Empty);
                return;
            }
            EventHandler once = null;
            once = (sender, e) =>
            {
                element.Initialized -= once;
                action(sender, e);
            };
            element.Initialized += once;
        }
    }
}
