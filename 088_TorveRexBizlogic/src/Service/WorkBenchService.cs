/*
 * Starts an external launcher program unless it is already running. LaunchWorkBench reads the
 * launcher path from the registry's EpLauncherFile open command. It returns silently when no path
 * is found or when a process named EpLauncher already exists. Otherwise it runs that path through
 * ComFunction with the argument toolStaticState=5.
 */
using System.Diagnostics;

namespace TorveRex.Bizlogic.Service
{
    /// <summary>
    /// 受理中心服务
    /// </summary>
    public class WorkBenchService
    {
        /// <summary>
        /// 启动受理中心
        /// </summary>
        public static void LaunchWorkBench()
        {
            string epLauncherInstallPath = GetEpLauncherInstallPath();
            if (string.IsNullOrEmpty(epLauncherInstallPath))
            {
                return;
            }
            if (IsWorkBenchRunning())
            {
                return;
            }
			ComFunction.CallProcessRun(epLauncherInstallPath, "toolStaticState=5");
        }

        /// <summary>
        /// 获取EpLauncher快捷方式的路径地址
        /// </summary>
        /// <returns></returns>
        private static string GetEpLauncherInstallPath()
        {
            var installPath = "";
            try
            {
                using (var epLauncherKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("EpLauncherFile\\Shell\\Open\\Command"))
                {
                    if (epLauncherKey != null)
                    {
                        // GetValue(null) reads the key's default value, the command line
                        // registered for opening this file type.
                        var shortCutPath = epLauncherKey.GetValue(null);

                        if (shortCutPath != null)
                        {
                            var shortCutValue = shortCutPath.ToString();
                            // Drops the last five characters of the command string and keeps the
                            // rest as the path; a value shorter than five characters makes Remove
                            // throw, which the catch below turns into an empty path.
                            installPath = shortCutValue.Remove(shortCutValue.Length - 5);
                        }
                    }
                }
            }
            catch
            {
                // Any failure, whether registry access or trimming, yields an empty string, which
                // LaunchWorkBench treats as not installed.
                installPath = "";
            }
            return installPath;
        }

        /// <summary>
        /// 查找受理中心进程是否开启
        /// </summary>
        /// <returns></returns>
        private static bool IsWorkBenchRunning()
        {
            // Matches by process name only, so any process called EpLauncher counts, wherever it
            // was started from.
            var processes = Process.GetProcessesByName("EpLauncher");
            return processes.Length > 0;
        }
    }
}
