// DetectionTool2's browser helper: opens the page in Internet Explorer.
using System.Diagnostics;

namespace DetectionTool2.Bizlogic
{
    public class Common
    {
        public static void StartIE(string url)
        {
            Process.Start("iexplore.exe", url);
        }
    }
}
