using System;
using System.Runtime.InteropServices;
using Newtonsoft.Json.Linq;
using SLM;

namespace Alvorio.QB.ZLGLSenDog5
{
    // The piece of Sense5 that is not in the repo: the licence's validity dates, read from the
    // dongle the way the other members read it (log in to the licence on a key that holds it, ask
    // the runtime for the licence information, log out).
    public partial class Sense5
    {
        /// <summary>
        /// 0 with the licence's start and end dates when a key holding LicID answers; otherwise the
        /// runtime's status (1 when no key holds the licence), with the cause in errMsg.
        /// </summary>
        public static uint IsVipDateOk(uint LicID, ref string startDate, ref string endDate, ref string errMsg)
        {
            uint status = 1u;
            errMsg = "no key holds licence " + LicID;
            foreach (Sense5.KeyInfo current in Sense5.keyInfos)
            {
                if (!current.LicenseIds.Contains(LicID))
                {
                    continue;
                }
                uint handle = Sense5.LoginLicense(LicID, current.SnBytes, ref status);
                if (status != 0u)
                {
                    errMsg = "licence " + LicID + " login failed: " + status;
                    continue;
                }
                IntPtr info = IntPtr.Zero;
                status = YXCNFyu9cBJPtpEbFQ.SQmRYtj0OCkJoHvgZn.GetLicenseInfo(handle, INFO_FORMAT_TYPE.JSON, ref info);
                if (status == 0u)
                {
                    JObject license = JObject.Parse(Marshal.PtrToStringAnsi(info));
                    YXCNFyu9cBJPtpEbFQ.SQmRYtj0OCkJoHvgZn.uDcaXhXUr(info);
                    DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                    startDate = epoch.AddSeconds((long)license["start_time"]).ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss");
                    endDate = epoch.AddSeconds((long)license["end_time"]).ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss");
                }
                else
                {
                    errMsg = "licence " + LicID + " information not readable: " + status;
                }
                YXCNFyu9cBJPtpEbFQ.SQmRYtj0OCkJoHvgZn.le12HZNXm(handle);
                if (status == 0u)
                {
                    return 0u;
                }
            }
            return status;
        }
    }
}
