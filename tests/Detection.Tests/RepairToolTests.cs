using System;
using System.IO;
using TorveRex.Detection.Common.Repair;
using Xunit;

namespace Detection.Tests
{
    [Collection("reports")]
    public class RepairToolTests
    {
        [Fact]
        public void DoRepair_runs_the_driver_program_in_checkstatus_mode_and_waits_for_it()
        {
            // No detection tool is registered for the code, so the driver program is looked up
            // in the current folder: EPDRIVER_HTML followed by the DriverVersions setting.
            string dir = Path.Combine(Path.GetTempPath(), "repair-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string old = Environment.CurrentDirectory;
            try
            {
                Environment.CurrentDirectory = dir;
                string program = Path.Combine(dir, MessageObject.Util.EPDRIVER_HTML + "_v2.sh");
                File.WriteAllText(program, "#!/bin/sh\nsleep 1\necho \"$1\" > \"" + Path.Combine(dir, "ran.txt") + "\"\n");
                System.Diagnostics.Process.Start("chmod", "+x \"" + program + "\"").WaitForExit();

                new RepairTool().DoRepair("NotRegistered");

                Assert.Equal("checkstatus", File.ReadAllText(Path.Combine(dir, "ran.txt")).Trim());
            }
            finally
            {
                Environment.CurrentDirectory = old;
                Directory.Delete(dir, true);
            }
        }
    }
}
