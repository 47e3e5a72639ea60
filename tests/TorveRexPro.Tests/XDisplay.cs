using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TorveRexPro.Tests
{
    /// <summary>Gives WinForms an X display (starts Xvfb when DISPLAY is unset, for the life of the test host) and runs
    /// UI code on its own STA thread (as tests/SignUtility.Tests does).</summary>
    internal static class XDisplay
    {
        private static Process xvfb;
        private static readonly object sync = new object();

        public static void Ensure()
        {
            lock (sync)
            {
                if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY"))) return;
                for (int n = 130; n < 170; n++)
                {
                    if (File.Exists("/tmp/.X" + n + "-lock")) continue;
                    string script = "Xvfb :" + n + " -screen 0 1280x1024x24 -nolisten tcp & x=$!; "
                        + "while kill -0 " + Process.GetCurrentProcess().Id + " 2>/dev/null && kill -0 $x 2>/dev/null; do sleep 1; done; kill $x 2>/dev/null";
                    xvfb = Process.Start(new ProcessStartInfo("/bin/sh", "-c \"" + script + "\"") { UseShellExecute = false });
                    // Ready once its socket is there (the lock file comes first).
                    for (int i = 0; i < 100 && !xvfb.HasExited && !File.Exists("/tmp/.X11-unix/X" + n); i++) Thread.Sleep(100);
                    Thread.Sleep(500);
                    if (xvfb.HasExited) continue;
                    Environment.SetEnvironmentVariable("DISPLAY", ":" + n);
                    return;
                }
            }
        }

        public static void RunUi(Action action)
        {
            Ensure();
            Exception error = null;
            Thread t = new Thread(() =>
            {
                try { action(); }
                catch (Exception ex) { error = ex; }
            });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            if (!t.Join(TimeSpan.FromSeconds(90))) throw new TimeoutException("UI test did not finish");
            if (error != null) throw new Exception("UI test failed", error);
        }
    }
}
