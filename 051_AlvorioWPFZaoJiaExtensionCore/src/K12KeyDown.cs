// Own code written for the build: the windows that take the program's shared key handling, and the window effect
// 046's DwHuanSuan calls, which no part holds. The effect is a look only: a plain stand-in that changes nothing.
using System.Collections.Generic;
using System.Windows;

namespace Alvorio.WPF.ZaoJia.ExtensionCore
{
    public static class K12KeyDown
    {
        private static readonly List<Window> windows = new List<Window>();

        /// <summary>Registers the window until it closes.</summary>
        public static void Add(Window win)
        {
            if (win == null || windows.Contains(win)) return;
            windows.Add(win);
            win.Closed += (s, e) => windows.Remove(win);
        }
    }

    public static class WindowEffectExtension
    {
        public static void MagicalWindowEffect(this Window win)
        {
        }
    }
}
