/*
 * Extracts an archive with XZip into a new GUID-named folder under JmfilePath\tmp, then returns
 * the path of the Projects.xml expected inside that folder without checking whether the file
 * exists.
 */
using System;
using System.IO;
using System.Windows.Forms;
using TorveRex.Bizlogic.Common;


namespace TorveRex.UI.MibeZo
{
    public class XZipHelper
    {
        public string UnZip(string filePath, string JmfilePath)
        {

            //文件解密
            JmfilePath = JmfilePath + "\\tmp\\河南ydbx" + Guid.NewGuid().ToString();
            //解密目录是否存在
            if (!Directory.Exists(JmfilePath))
            {
                Directory.CreateDirectory(JmfilePath);
            }
            XZip newxzip = new XZip(filePath);
            newxzip.UnZip(JmfilePath, "");
            newxzip.ReleaseZip();
            return JmfilePath + "\\" + "Projects.xml";
        }
    }
}
