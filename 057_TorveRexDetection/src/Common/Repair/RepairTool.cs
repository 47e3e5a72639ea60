/*
 * Runs the driver executable under the detection path, whose file name is the configured driver
 * version, with the argument "checkstatus", and blocks until it exits. If that file is absent it
 * does nothing.
 */
using TorveRex.Bizlogic;
using MessageObject;
using System.Diagnostics;
using System.IO;

namespace TorveRex.Detection.Common.Repair
{
    public class RepairTool
    {
        public void DoRepair(string DetectionCode)
        {
            // The version is appended to this path as plain text with no separator.
            string currentPath = Path.Combine(Function.GetDetectionPath(DetectionCode), Util.EPDRIVER_HTML);
            string version = DetectionContext.Instance.DriverVersions;
            if (!File.Exists(currentPath + version))
            {
                return;
            }
            Golobal.Log.Info("准备修复V2版驱动:" + currentPath + version);
            // Blocks the caller until the driver process exits; its exit code is not read.
            var tem = Process.Start(currentPath + version, "checkstatus");
            tem.WaitForExit();
            Golobal.Log.Info("修复V2版驱动,结束:" + currentPath + version);
        }
    }
}
