// Written for TorveRex.Bizlogic: the FileShowCtl members 081's Pro windows use (the file
// viewer's pane per file kind, batch signing). As the rest of this pane, it places no seals: signing
// belongs to the CA/seal components, which are not here, so SignByPos reports that as its reason.
using System.Collections.Generic;
using System.IO;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.@global;

namespace TorveRex.Bizlogic.Component
{
    public partial class FileShowCtl
    {
        /// <summary>The kind of file the pane was made for (the file viewer's "1", "CAD", a file extension).</summary>
        public string FileType { get; set; } = "";

        /// <summary>A pane for one kind of file, showing fileName when given, in the viewer type pdfOpenType (empty: BasicDB.PdfOpenType).</summary>
        public FileShowCtl(string fileType, string fileName = "", string pdfOpenType = "") : this()
        {
            FileType = fileType;
            AlvorioPDFControl1.ControlType = string.IsNullOrEmpty(pdfOpenType) ? BasicDB.Instance.PdfOpenType : pdfOpenType;
            if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
            {
                ShowFile(fileName, false);
            }
        }

        /// <summary>
        /// Seals the PDF at the given positions (or where the seal component puts them); returns
        /// BasicDB.T_SUCCESS, else the reason. signCount is the number of seals placed.
        /// </summary>
        public string SignByPos(string pdfPath, ref int signCount, string signData, List<BatchSignInfo> signInfoList, bool isSmartSign, bool openFile)
        {
            signCount = 0;
            if (string.IsNullOrEmpty(pdfPath) || !File.Exists(pdfPath))
            {
                return "文件不存在";
            }
            if (openFile || strNewFileName != pdfPath)
            {
                ShowFile(pdfPath, false);
            }
            return "未找到签章组件";
        }
    }
}
