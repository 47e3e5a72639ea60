/*
 * Fails when the drive holding the backup path or the install path has less than 1 GiB free. Both
 * paths come from parameters and are cut down to their roots. They are then compared against every
 * drive's name, and the first matching drive under the limit returns the failure.
 */
using ExtendCheck;
using System.IO;

namespace IPCCheckServer.CheckBizlogic
{
    [CheckMethodAttribute(GName = CheckGroup.网络检测, Des_CN = "检测当前备份包和工程文件位置安装位置磁盘剩余空间", Xh = 1, AreaFlag = "manmade")]
    public class CheckDiskFreeSize : CheckBase
    {

        public override ChkMsg Check(object param)
        {
            var bakPath = new ParamsHelper().getParamValue(param, "BakPath");
            // For example, "D:\Bak\p1" gives "D:\", which is the form DriveInfo.Name uses.
            var bakRoot= Path.GetPathRoot(bakPath);
            var appPath = new ParamsHelper().getParamValue(param, "AppPath");
            var appRoot = Path.GetPathRoot(appPath);

            long FreeSpaceGB = 0;
            DriveInfo[] drives = DriveInfo.GetDrives();

            foreach (DriveInfo drive in drives)
            {
                // The comparison is an exact string match, so the root must be written exactly as
                // the drive name is.
                if (drive.Name == bakRoot || drive.Name == appRoot) {
                    FreeSpaceGB = drive.TotalFreeSpace;
                    // TotalFreeSpace is in bytes, so the limit is 1024*1024*1024 = 1073741824
                    // bytes.
                    if (FreeSpaceGB < 1024 * 1024 * 1024) {
                        var Msg = "您的投标文件制作工程所在的磁盘剩余空间已不足1GB，建议您更换备份位置";
                        return new ChkMsg()
                        {
                            rtnResut = false,
                            rtnMsg = Msg
                        };
                    }
                }
            }
            return new ChkMsg()
            {
                rtnResut = true
            };
        }

    }
}
