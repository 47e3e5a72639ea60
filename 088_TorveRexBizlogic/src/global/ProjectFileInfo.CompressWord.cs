// Written for TorveRex.Bizlogic: ProjectFileInfo.CompressWord, which the node forms (029
// TechManualMake2, 061 MeterialImport/TechManualMake2_JS/MaterialImport_JS) call on a Word file over
// the size limit before they import it. It hands the file to the Word compression of the office
// conversion program (ZtbFileExternalProxy.DoCompressWord, settings as 081's frmCompressWord starts
// with: original size, quality 100, 150 dpi) and gives the compressed copy, or the file itself when
// nothing was compressed (the caller then checks the size again).
using System.IO;
using TorveRex.Bizlogic.Common;

namespace TorveRex.Bizlogic.@global
{
    public partial class ProjectFileInfo
    {
        public virtual string CompressWord(string filePath, int maxFileSize, bool keepSize = false)
        {
            string dir = Path.Combine(context.TemplateTmpPath ?? Path.GetTempPath(), "CompressWord");
            DirectoryOpi.Exists(dir, true);
            string outFile = Path.Combine(dir, Path.GetFileName(filePath));
            string error = new ZtbFileExternalProxy().DoCompressWord(filePath, outFile, "按原文件", maxFileSize.ToString(), "100", false, "150", keepSize);
            if (string.IsNullOrEmpty(error) && File.Exists(outFile))
            {
                return outFile;
            }
            Golobal.Log.Error("Word压缩失败：" + error);
            return filePath;
        }
    }
}
