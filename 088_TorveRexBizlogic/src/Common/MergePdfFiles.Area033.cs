// Written for TorveRex.Bizlogic: MergePdfFiles.MergePDFWithPath, which 033's TechManualMake calls
// with the merge list written to a file ("<files><file bname=…>pdf path</file>…</files>"). Written from
// that caller: the same merge as MergePDF, the list read from the file.
using System;
using System.Xml;

namespace TorveRex.Bizlogic.Common
{
    public static partial class MergePdfFiles
    {
        /// <summary>Merges the PDFs listed in the XML file listFile into toFile; "" or the error text.</summary>
        public static string MergePDFWithPath(string toFile, string listFile, bool isFlatten, bool showPageNum = false, string tag = "", string waterPath = "")
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                doc.Load(listFile);
            }
            catch (Exception ex)
            {
                return "合并PDF文件出错：" + ex.Message;
            }
            return Merge(toFile, doc.DocumentElement.OuterXml, showPageNum, waterPath);
        }
    }
}
