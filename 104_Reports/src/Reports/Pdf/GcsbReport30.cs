/*
 * Writes the 工程费用 section of a PDF report from a tree of XML nodes rather than a flat list.
 * WriteGcsb adds the title and project name, builds the seven-column table and reads the
 * PriceType.GCSB node through globalCache.ReadNode_Temp. When that node's ElementType is "0",
 * AddRowChild walks it recursively and emits one row for each qualifying Child node. Rows are
 * numbered through the static Count field, which WriteGcsb resets to 1 before each export.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using GALVEVAN.Common;
using Reports.Pdf;
using PdfWriterDialog2;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Alvorio.Framework;
using System.Management;

namespace Reports.Pdf
{
    /// <summary>
    /// 工程费用
    /// </summary>
    public class GcsbReport30
    {
        private static PdfPTable initTableHeader(PDFGenerate o, GlobalCache s)
        {
            o.SetFont("Microsoft YaHei UI", 9f, 1);
            float[] x = new float[7] { 1f, 6f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable y = o.CreatePDFTable(7, x);
            y.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("项目及说明");
            o.AddToCell2("单位");
            o.AddToCell2("单位");
            o.AddToCell2("预算单价(元)");
            o.AddToCell2("预算金额(元)");
            o.AddToCell2("备注");
            return y;
        }

        #region 工程费用导出
        /// <summary>
        /// 导出
        /// </summary>
        public static void WriteGcsb(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section s = pdfGenerate.CreateSection("一、工程费用", 1, globalCache.chap);
            pdfGenerate.SetFont("Microsoft YaHei UI", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "一、工程费用"), s);
            pdfGenerate.SetFont("Microsoft YaHei UI", 9f);
            Phrase x = pdfGenerate.CreatePhrase("工程名称： ");
            Chunk y = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(x, y), s);
            PdfPTable y2 = initTableHeader(pdfGenerate, globalCache);
            pdfGenerate.SetFont("Microsoft YaHei UI", 9f);
            // Count is static and shared by every call, so resetting it here makes each export
            // number its rows from 1 instead of continuing from the previous run.
            Count = 1;
            XmlNode item = globalCache.ReadNode_Temp(PriceType.GCSB);

            ArrayList chileCount = new ArrayList();

            // If ReadNode_Temp returns null, the cast still yields null and the check below skips
            // every row, leaving only the header in the table.
            XmlElement element = (XmlElement)item;
            if (element != null && element.GetAttribute("ElementType") == "0")
            {
                AddRowChild(pdfGenerate, globalCache, chileCount, item);
            }
            pdfGenerate.AddInSection(y2, s);
            pdfGenerate.NewSectionPage(s);
        }

        private static int Count = 1;
        /// <summary>
        /// Works depth-first: all nested List nodes are walked before this node's own Child nodes,
        /// so deeper rows are numbered first. For a node holding List A (with Child a1) followed by
        /// Child r1, a1 gets 1 and r1 gets 2.
        /// </summary>
        private static void AddRowChild(PDFGenerate o, GlobalCache s, ArrayList x, XmlNode y)
        {
            foreach (XmlNode item in y.SelectNodes("List"))
            {
                AddRowChild(o, s, x, item);
            }
            foreach (XmlNode item in y.SelectNodes("Child"))
            {
                XmlElement element = (XmlElement)item;
                // Only Child elements with AssemblyType "7" and Level "部分01" become rows. Any
                // other Child is skipped and does not consume a number.
                if (element.GetAttribute("AssemblyType") == "7" && element.GetAttribute("Level") == "部分01")
                {
                    o.AddToCell2((Count++).ToString());
                    o.AddToCell2_Left(element.GetAttribute("CommonName"), 1, 1);
                    o.AddToCell2(element.GetAttribute("UnitName"));
                    // workDayQTY, HeSuanAmount and W8 fill the fourth, fifth and sixth columns,
                    // and the remark column is left empty.
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("workDayQTY")));
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("HeSuanAmount")));
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("W8")));
                    o.AddToCell2_Left("");
                }
            }
        }
        #endregion
    }
}
