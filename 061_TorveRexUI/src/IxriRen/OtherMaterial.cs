/*
 * Builds one PDF for the open node from the per-file PDFs of every other file in its FileCatalog,
 * then saves it to the project. It refuses to run while any of those files is not yet PDF-marked.
 * It then lists the existing per-file PDFs in an XML string and merges them into a temp file,
 * choosing the merge routine from project settings. Progress goes to 50, then 80, then 100 through
 * FireDoProcess.
 */
using System;
using System.Data;
using System.Linq;
using Alvorio.ZTB.QingBiao;
using TorveRex.UI;
using System.Windows.Forms;
using Alvorio.ZTB.QingBiao.API.Entity.Bid;
using TorveRex.Bizlogic.@global;
using TorveRex.UI.TbProject.WorkSpace;
using Alvorio.ZTB.QingBiao.API.Entity.Inquiry;
using TorveRex.Bizlogic.Entity;
using System.IO;
using AlvorioWinLib.Common;
using TorveRex.Bizlogic.logic;
using TorveRex.Bizlogic.Common;
using Alvorio.ZTB.QingBiao.API.Entity.Common;
using TorveRex.Bizlogic;

namespace TorveRex.UI.IxriRen
{
    [TBUIAttribute("10", true)]
    public class OtherMaterial : TorveRex.UI.Other.OtherMaterial
    {
        public override void ConvertToPDF()
        {
            //校验文件是否导入完成
            string catalog = (FileCatalog ?? "").Replace("'", "''");
            // Doubling single quotes keeps names safe inside the SQL string literals, so O'Neil
            // becomes O''Neil.
            string nodeName = (OpenNodeName ?? "").Replace("'", "''");
            // The row whose RealName equals the node name is excluded, so the node's own file is
            // not merged into itself.
            DataView dv = TBContext.ProjectFileInfo.ExecuteDataView("select RealName,isPdfMarked from tbfiles where FileCatalog='" + catalog + "' and RealName<>'" + nodeName + "'", null);
            // A single unmarked file aborts before any merging happens.
            dv.RowFilter = "isPdfMarked =false";
            if (dv.Count > 0)
            {
                throw new Exception("【" + OpenNodeName + "】节点还有文件未导入，无法生成PDF");
            }
            // Clearing the filter brings back all rows for the file list.
            dv.RowFilter = "";
            string xml = "<files>";
            Int32 i = 0;
            // With no rows the XML is just an empty files element, and the merge is still called.
            foreach (DataRowView drv in dv)
            {
                string singlePdfPath = TBContext.ProjectFileInfo.GetPDFFile(drv["RealName"].ToString(), FileCatalog, true);
                // Missing per-file PDFs are skipped without error. Because i grows only for
                // included files, the ids stay consecutive: with three rows and the second
                // missing, the ids are 1 and 2.
                if (!File.Exists(singlePdfPath))
                    continue;
                i++;
                xml += "<file id='" + i.ToString() + "' bname='" + drv["RealName"]?.ToString() + "'>" + singlePdfPath + "</file>";
            }
            xml += "</files>";

            TBContext.FireDoProcess("", 50, "", -1, false);
            string nodePdf = TBContext.TemplateTmpPath + OpenNodeName + ".pdf";
            // The old output is deleted first, so a stale merge cannot survive a new run.
            FileOpi.Delete(nodePdf);
            string errorMsg = "";
            // A fixed set of ProjectName values, and OrgPdfOpenType "204", use the overload XML
            // merge. Every other case uses MergePDF with the same arguments, including the
            // watermark path.
            if (BasicDB.Instance.ProjectName == "国任易保通" || BasicDB.Instance.ProjectName == "紫金投保通" || BasicDB.Instance.ProjectName == "平安投保通" || BasicDB.Instance.ProjectName == "太保投保通" || BasicDB.Instance.ProjectName == "华安投保通")
            {
                errorMsg = MergePdfFiles.MergePdfFilesOverloadXML(nodePdf, xml, false, false, "", TBContext.ProjectFileInfo.CurrentProject.WaterPath);
            }
            else if (BasicDB.Instance.OrgPdfOpenType == "204")
            {
                errorMsg = MergePdfFiles.MergePdfFilesOverloadXML(nodePdf, xml, false, false, "", TBContext.ProjectFileInfo.CurrentProject.WaterPath);
            }
            else
            {
                errorMsg = MergePdfFiles.MergePDF(nodePdf, xml, false, false, "", TBContext.ProjectFileInfo.CurrentProject.WaterPath);
            }
            // A non-empty error message sets progress to 100 and throws, so SavePDF is never
            // reached.
            if (!string.IsNullOrEmpty(errorMsg))
            {
                TBContext.FireDoProcess("", 100, "", -1, false);
                throw new AlvorioMergePDFException(errorMsg);
            }
            TBContext.FireDoProcess("", 80, "", -1, false);

            TBContext.ProjectFileInfo.SavePDF(OpenNodeName, FileCatalog, nodePdf);
            TBContext.FireDoProcess("保存PDF", 100, "", -1, false);
        }
    }

   
}
