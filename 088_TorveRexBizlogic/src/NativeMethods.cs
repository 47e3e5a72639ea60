// Written for TorveRex.Bizlogic: NativeMethods.MouseToMoveControl, with which a borderless
// window's title panel drags the window (WebBrowserForm, 081 CALoginMessage): the user32 calls
// ReleaseCapture and SendMessage(WM_SYSCOMMAND, SC_MOVE + HTCAPTION), Windows-only as written.
using System;
using System.Runtime.InteropServices;

namespace TorveRex.Bizlogic
{
    public static class NativeMethods
    {
        const int WM_SYSCOMMAND = 0x0112;
        const int SC_MOVE = 0xF010;
        const int HTCAPTION = 0x0002;

        [DllImport("user32.dll")]
        static extern bool ReleaseCapture();

        [DllImport("user32.dll")]
        static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        public static void MouseToMoveControl(IntPtr handle)
        {
            ReleaseCapture();
            SendMessage(handle, WM_SYSCOMMAND, (IntPtr)(SC_MOVE + HTCAPTION), IntPtr.Zero);
        }
    }
}
