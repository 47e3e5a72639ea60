/*
 * Drops the first 256 and last 256 bytes of the input, writes the rest to new.zip in tempPath,
 * deletes any existing EflexLabelBar.ocx there, extracts that entry and returns its full path.
 */
using TorveRex;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using System;

namespace TorveRex.UI.IxriRen
{
    public class Decode : TorveRex.BaseForm    
    {
        private static Decode m_Instance;
        /// <summary>
        /// Returns the shared instance, creating it on the first call.
        /// </summary>
        public static Decode CreateInstance()//单例模式，减少访问次数
        {
            if (m_Instance != null)
                return m_Instance;
            m_Instance = new Decode();
            return m_Instance;
        }
        public string FileDecode(byte[] oldfs,string tempPath)
        {
            // Inputs under 512 bytes give a negative length and throw. For example, 1,000 bytes
            // keep bytes 256 to 743, a 488-byte archive.
            byte[] newfs = new byte[oldfs.Length - 256 - 256];
            Array.Copy(oldfs, 256, newfs, 0, newfs.Length);
            //临时文件保存到uploadpath
            System.IO.File.WriteAllBytes(tempPath + "\\new.zip", newfs);
            //原控件先删除，原控件会自动重新生成
            System.IO.File.Delete(tempPath + "\\EflexLabelBar.ocx");
            //解压缩文件
            XceedZip.UnZipFile(tempPath + "\\new.zip", tempPath, "EflexLabelBar.ocx", "ZIP_PASSWORD_PLACEHOLDER");
            tempPath = tempPath + "\\EflexLabelBar.ocx";
            //这个临时文件不会删除，直接返回临时文件名
            return tempPath;
        }
    }
}
