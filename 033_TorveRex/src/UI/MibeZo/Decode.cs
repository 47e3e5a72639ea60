// Missing own code of 033: TorveRex.UI.MibeZo.Decode, which 033's BiaoShuManage calls to open the
// economic bid package (the area's file format: 256 bytes before and after a zip holding the bill XML
// as EflexLabelBar.ocx). Written as the same class of 030 (TorveRex.UI.DQSytaVik.Decode) and 061
// (TorveRex.UI.IxriRen.Decode) does it, with the same zip password placeholder.
using System;
using System.IO;

namespace TorveRex.UI.MibeZo
{
    public class Decode
    {
        private static Decode tp;

        public static Decode CreateInstance()
        {
            if (tp == null)
                tp = new Decode();
            return tp;
        }

        /// <summary>Unpacks the package into tempPath and returns the path of the bill it holds.</summary>
        public string FileDecode(byte[] oldfs, string tempPath)
        {
            byte[] newfs = new byte[oldfs.Length - 256 - 256];
            Array.Copy(oldfs, 256, newfs, 0, newfs.Length);
            File.WriteAllBytes(tempPath + "\\new.zip", newfs);
            File.Delete(tempPath + "\\EflexLabelBar.ocx");
            XceedZip.UnZipFile(tempPath + "\\new.zip", tempPath, "EflexLabelBar.ocx", "ZIP_PASSWORD_PLACEHOLDER");
            return tempPath + "\\EflexLabelBar.ocx";
        }
    }
}
