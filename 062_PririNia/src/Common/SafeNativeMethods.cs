// The Win32 entry points Interaction hands on to (user32, wininet, kernel32).
using System;
using System.Runtime.InteropServices;

namespace PririNia.Common
{
    internal static class SafeNativeMethods
    {
        private const int SW_SHOWNORMAL = 1;

        /// <summary>Shows and activates the window, restoring it if minimised.</summary>
        public static bool ShowWindow(IntPtr hWnd)
        {
            return ShowWindow(hWnd, SW_SHOWNORMAL);
        }

        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        public static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, uint dwExtraInfo);

        [DllImport("user32.dll")]
        public static extern IntPtr SetActiveWindow(IntPtr hWnd);

        [DllImport("wininet.dll")]
        public static extern bool InternetGetConnectedState(out int dwFlag, int dwReserved);

        [DllImport("kernel32.dll")]
        public static extern int SetProcessWorkingSetSize(IntPtr proc, int min, int max);
    }
}
