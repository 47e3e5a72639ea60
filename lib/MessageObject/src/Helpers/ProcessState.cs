// MessageObject's process helper (095 checker): ends the helper processes of a given name.
using System.Diagnostics;

namespace MessageObject.Helpers
{
    public class ProcessState
    {
        /// <summary>Kills every process with the given name.</summary>
        public static void KillProce(string processName)
        {
            foreach (Process p in Process.GetProcessesByName(processName))
            {
                try
                {
                    p.Kill();
                }
                catch
                {
                }
            }
        }
    }
}
