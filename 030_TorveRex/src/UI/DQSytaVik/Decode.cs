/*
 * Strips a fixed 256-byte header and 256-byte trailer from a packed buffer, writes the middle as a
 * zip in the given folder and extracts one fixed control file from it with a password, returning
 * that file's path. CreateInstance hands back one shared Decode, created on first call.
 */
using System;
using TorveRex.UI.MibeZo;
using TorveRex.Bizlogic;
using System.IO;
using AlvorioWinLib.Common;
namespace TorveRex.UI.DQSytaVik
{
    public class Decode : BaseForm
    {
        private static Decode tp;

        public static Decode CreateInstance()
        {
            if (tp != null)
                return tp;
            else
                tp = new Decode();
            return tp;
        }

        public string FileDecode(byte[] oldfs, string tempPath)
        {
            //解密算法
            byte[] newfs = new byte[oldfs.Length - 256 - 256];
            // The payload is the middle of the input, so a 1,000-byte buffer yields 488 bytes
            // taken from offsets 256 to 743; inputs shorter than 512 bytes give a negative length
            // and throw.
            Array.Copy(oldfs, 256, newfs, 0, newfs.Length);
            //先生成另外的zip
            File.WriteAllBytes(tempPath + "\\new.zip", newfs);
            File.Delete(tempPath + "\\EflexLabelBar.ocx");
            XceedZip.UnZipFile(tempPath + "\\new.zip", tempPath, "EflexLabelBar.ocx", "ZIP_PASSWORD_PLACEHOLDER");
            tempPath = tempPath + "\\EflexLabelBar.ocx";
            return tempPath;
        }
    }
}
