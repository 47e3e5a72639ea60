// DetectionTool2's update check, written from frmMain's use: whether the
// machine is on a network, and the update itself, whose server and steps are not in the
// repository (it throws NotImplementedException).
using System;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace DetectionTool2.Updata
{
    public class UpdateThread
    {
        public static bool IsNetConnect()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        public void SoftUpdate(bool silent, Form owner, string appVersion)
        {
            throw new NotImplementedException("the update of DetectionTool2 is not in the repository");
        }
    }
}
