/*
 * Verifies a driver control only when DetectionContext.HasControl is "是"; otherwise it passes at
 * once. It reads the Description of the video controllers through WMI and picks a directory from
 * it. It then requires that the file named by OcxVersionFileName exists in that directory and
 * contains the text of OcxVersion. A missing file or missing version text fails the check.
 */
using MessageObject;
using System;
using System.IO;
using System.Linq;
using System.Management;

namespace IPCCheckServer.CheckBizlogic
{
        /// <summary>
        /// 检测项大类：控件检测、检测项：驱动安装检测，修复方式：重新安装
        /// </summary>
        [CheckMethodAttribute(GName = CheckGroup.e控件检测, Des_CN = "驱动安装检测", Xh = 22,AreaFlag= "zalratix")]
        public class CheckControlInit : CheckBase
        {
            public override ChkMsg Check(object param)
            {
                if (!DetectionContext.Instance.HasControl.Equals("是"))
                {
                    var rtn = new ChkMsg();
                    rtn.rtnResut = true;
                    return rtn;
                }
                var videoDescription = string.Empty;
                var connectionOptions = new ConnectionOptions();
                var scope = new ManagementScope("\\\\.\\root\\cimv2", connectionOptions);
                var query = new ObjectQuery("select * from Win32_VideoController");
                var searcher = new ManagementObjectSearcher(scope, query);
                var collection = searcher.Get();
                // With several video controllers the loop keeps only the last Description it
                // reads.
                foreach (ManagementObject obj in collection)
                {
                    videoDescription = obj["Description"].ToString();
                }
                var ocxDirectory = string.Empty;
                // An exact, case-sensitive match selects the system32 folder; any other
                // description, or no controller at all (the string stays empty), selects system64.
                if (videoDescription.Equals("RUIT USB2.0 HD Camera"))
                {
                    // Both folders are relative paths, so they resolve against the process's
                    // current directory.
                    ocxDirectory = @"winnt\system32\";
                }
                else
                {
                    ocxDirectory = @"winnt\system64\";
                }
                //检测ocx文件是否存在
                if (!File.Exists(ocxDirectory+DetectionContext.Instance.OcxVersionFileName))
                {
                    var rtn = new ChkMsg();
                    rtn.rtnResut = false;
                    return rtn;
                }
                //检测ocx版本
                string str;
                using (FileStream fs = File.OpenRead(ocxDirectory + DetectionContext.Instance.OcxVersionFileName))
                using (StreamReader sr = new StreamReader(fs))
                {
                    str = sr.ReadToEnd();
                }
                // This is a substring test: an OcxVersion of "1.2" is also found in a file that
                // contains "1.2.3".
                if (str.IndexOf(DetectionContext.Instance.OcxVersion) < 0)
                {
                    var rtn = new ChkMsg();
                    rtn.rtnResut = false;
                    return rtn;
                }
                var rtnOk = new ChkMsg();
                rtnOk.rtnResut = true;
                return rtnOk;
            }
        }
    
}
