/*
 * Exposes the Win32 PostMessage function from user32 so callers can queue a message with integer
 * wParam and lParam values to a window handle.
 */
using System;
using System.Runtime.InteropServices;

namespace Alvorio.WPF.ZaoJia.ConnectCQS
{
    public static class WindowUtils
    {
        /// <summary>
        /// PostMessage queues the message and returns at once, without waiting for the target
        /// window to handle it; nonzero means posted, zero means failure.
        /// </summary>
        [DllImport("USER32.DLL")]
        // http://msdn.microsoft.com/en-us/library/windows/desktop/ms632590(v=vs.85).aspx
        //  http://msdn.microsoft.com/en-us/library/windows/desktop/ms644944(v=vs.85).aspx
        // http://msdn.microsoft.com/zh-cn/library/windows/desktop/ms644944(v=vs.85).aspx
        // http://msdn.microsoft.com/en-us/library/windows/desktop/ms644950(v=vs.85).aspx
        public static extern int PostMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

    }
}
