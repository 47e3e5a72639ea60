// Written for TorveRex.Bizlogic: the MergePdfFiles member 031's bill form calls on the finished
// bill PDF. Written from that caller.
using System.IO;

namespace TorveRex.Bizlogic.Common
{
    public static partial class MergePdfFiles
    {
        /// <summary>
        /// Lays the watermark picture waterPath under every page of pdfFile, in place (the area's region dq and
        /// name, the file's kind fileName and tag are the caller's; no picture given, the file stays as it is).
        /// Returns "" or the error text.
        /// </summary>
        public static string AddWaterMark(string dq, string area, bool isFlatten, string pdfFile, string fileName, string waterText, string waterPath, string tag)
        {
            if (string.IsNullOrEmpty(waterPath) || !File.Exists(waterPath) || !File.Exists(pdfFile))
            {
                return "";
            }
            string copy = pdfFile + ".src";
            File.Copy(pdfFile, copy, true);
            string err = Merge(pdfFile, "<files><file id='0' bname=''>" + System.Security.SecurityElement.Escape(copy) + "</file></files>", false, waterPath);
            File.Delete(copy);
            return err;
        }
    }
}
