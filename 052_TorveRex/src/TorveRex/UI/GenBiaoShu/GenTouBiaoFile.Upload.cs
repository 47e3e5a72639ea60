// Members of TorveRex.UI.GenBiaoShu.GenTouBiaoFile that 022's area form reads for the
// upload history of the made bid: the made files by kind, and the way to the member portal where an area
// has no upload address. Written from that caller (and 022's FileListControl, which sends to the portal alike).
using System.Collections.Generic;
using AlvorioWinLib.Common;
using TorveRex.Bizlogic;

namespace TorveRex.UI.GenBiaoShu
{
    public partial class GenTouBiaoFile
    {
        /// <summary>The made files by kind; "标书未生成" until the generation has made that kind.</summary>
        protected Dictionary<FileListControl.FileType, string> dicFileList = new Dictionary<FileListControl.FileType, string>
        {
            { FileListControl.FileType.EncryptTB, "标书未生成" },
            { FileListControl.FileType.EncryptAtt, "标书未生成" },
            { FileListControl.FileType.EncryptSPFile, "标书未生成" },
            { FileListControl.FileType.UEncryptTB, "标书未生成" }
        };

        /// <summary>The area's bids are uploaded in the member portal: says so and opens it when its address is set.</summary>
        protected virtual void EUploadBS()
        {
            if (string.IsNullOrEmpty(TBContext.BasicDB.HuiYuanIP))
            {
                MsgBox.ShowInformation("此地区项目需在会员系统中上传，请手动登录会员地址上传投标文件。");
            }
            else
            {
                MsgBox.ShowInformation("此地区项目需在会员系统中上传。");
                ComFunction.CallWebBrowserRun(TBContext.BasicDB.HuiYuanIP, false);
            }
        }
    }
}
