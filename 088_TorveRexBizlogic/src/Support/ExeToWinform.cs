// Written for TorveRex.Bizlogic: ExeToWinform, which runs a helper program inside a panel of a
// window (081 BaoHanForm shows Main_Tool.exe with its address so). Written from that caller: the
// program is started with the arguments, its main window is put into the panel (user32 SetParent) and
// kept at the panel's size; Stop ends the program.
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace TorveRex.Bizlogic.Support
{
    public class ExeToWinform
    {
        [DllImport("user32.dll")]
        static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        [DllImport("user32.dll")]
        static extern bool MoveWindow(IntPtr hWnd, int x, int y, int width, int height, bool repaint);

        readonly Control container;
        Process process;

        public ExeToWinform(Control container)
        {
            this.container = container;
        }

        /// <summary>Starts the program and puts its main window into the panel (waits up to 10 s for the window).</summary>
        public void Start(string exePath, string arguments)
        {
            process = Process.Start(new ProcessStartInfo(exePath, arguments) { UseShellExecute = false });
            for (int i = 0; i < 100 && !process.HasExited && process.MainWindowHandle == IntPtr.Zero; i++)
            {
                Thread.Sleep(100);
                process.Refresh();
            }
            if (process.HasExited || process.MainWindowHandle == IntPtr.Zero)
            {
                return;
            }
            IntPtr window = process.MainWindowHandle;
            SetParent(window, container.Handle);
            MoveWindow(window, 0, 0, container.Width, container.Height, true);
            container.Resize += (s, e) => MoveWindow(window, 0, 0, container.Width, container.Height, true);
        }

        /// <summary>Ends the program if it still runs.</summary>
        public void Stop()
        {
            if (process != null && !process.HasExited)
            {
                process.Kill();
            }
        }
    }
}
