using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SignUtility.Tests
{
    /// <summary>Gives WinForms an X display (starts Xvfb when DISPLAY is unset, for the life of the test host) and runs
    /// UI code on its own STA thread.</summary>
    internal static class XDisplay
    {
        private static Process xvfb;
        private static readonly object sync = new object();

        public static void Ensure()
        {
            lock (sync)
            {
                if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY"))) return;
                for (int n = 90; n < 130; n++)
                {
                    if (File.Exists("/tmp/.X" + n + "-lock")) continue;
                    // A small shell keeps Xvfb only as long as this test host lives (it may be killed, not exit).
                    string script = "Xvfb :" + n + " -screen 0 1280x1024x24 -nolisten tcp & x=$!; "
                        + "while kill -0 " + Process.GetCurrentProcess().Id + " 2>/dev/null && kill -0 $x 2>/dev/null; do sleep 1; done; kill $x 2>/dev/null";
                    xvfb = Process.Start(new ProcessStartInfo("/bin/sh", "-c \"" + script + "\"") { UseShellExecute = false });
                    for (int i = 0; i < 50 && !xvfb.HasExited && !File.Exists("/tmp/.X" + n + "-lock"); i++) Thread.Sleep(100);
                    Thread.Sleep(300);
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
