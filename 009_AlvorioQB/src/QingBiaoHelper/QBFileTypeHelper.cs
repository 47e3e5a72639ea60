// Written from its caller (QingBiaoCommonHelper.DecompressFile): tells how a
// tender/bid/control-price file is packed. The area list gSet.listDQDecompress (DQCheckItem.xml)
// names the way (Jmfs) by file suffix; a file it does not name is told by its first bytes:
// "0" a plain XML bill, "1" a zip package, "2" a zlib stream.
using System;
using System.IO;
using System.Linq;
using Alvorio.QB.QingBiaoModel;

namespace Alvorio.QB.QingBiaoHelper
{
    public class QBFileTypeHelper
    {
        /// <summary>isSuccess with the way in msg; not successful for a missing or unknown file.</summary>
        public ReturnInfo JudgeQBFile(string filePath)
        {
            ReturnInfo info = new ReturnInfo() { isSuccess = false, msg = "" };
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
            {
                info.msg = "文件不存在";
                return info;
            }
            string ext = Path.GetExtension(filePath).TrimStart('.');
            var set = GlobalQingBiao.gSet == null || GlobalQingBiao.gSet.listDQDecompress == null ? null
                : GlobalQingBiao.gSet.listDQDecompress.FirstOrDefault(d => string.Equals((d.Suffix ?? "").TrimStart('.'), ext, StringComparison.OrdinalIgnoreCase));
            if (set != null)
            {
                info.isSuccess = true;
                info.msg = set.Jmfs.ToString();
                return info;
            }
            byte[] head = new byte[2];
            int n;
            using (FileStream fs = File.OpenRead(filePath))
            {
                n = fs.Read(head, 0, 2);
            }
            if (n == 2 && head[0] == (byte)'P' && head[1] == (byte)'K') info.msg = "1";
            else if (n == 2 && head[0] == 0x78) info.msg = "2";
            else if (n >= 1 && (head[0] == (byte)'<' || head[0] == 0xEF)) info.msg = "0";
            else
            {
                info.msg = "暂不支持该类型文件";
                return info;
            }
            info.isSuccess = true;
            return info;
        }
    }
}
