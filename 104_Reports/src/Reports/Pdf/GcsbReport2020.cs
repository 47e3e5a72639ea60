/*
 * Writes the 工程费用 section of a PDF report. It adds a chapter section with an 18-point title and
 * the project name from globalCache.strDwgcMC. A seven-column table follows, with one row for each
 * node that PriceType.GCSB selects from globalCache.doc_temp. initTableHeader builds the table and
 * its header, then WriteGcsb appends the rows and places the table into the section before
 * starting a new page.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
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
    public class GcsbReport2020
    {

        /// <summary>
        /// Column widths are relative: 1:6:2:2:2:2:2 sums to 17, so the item column gets 6/17 of
        /// the table width. HeaderRows = 1 marks the first row to repeat when the table breaks
        /// across pages.
        /// </summary>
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
            // Each selected node becomes one row in document order, and its own "level" attribute
            // fills the number column. If nothing matches, the table holds only the header.
            foreach (XmlNode item in globalCache.doc_temp.SelectNodes(PriceType.GCSB))
            {
                XmlElement element = (XmlElement)item;
                pdfGenerate.AddToCell2(element.GetAttribute("level"));
                pdfGenerate.AddToCell2_Left(element.GetAttribute("name"), 1, 1);
                pdfGenerate.AddToCell2(element.GetAttribute("UnitName"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("count")));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("price")));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("TotalSum")));
                pdfGenerate.AddToCell2_Left(element.GetAttribute("Desc"));
            }
            // Cells are added through pdfGenerate and never to y2 directly, so the table is placed
            // into the section only after every row has been written.
            pdfGenerate.AddInSection(y2, s);
            pdfGenerate.NewSectionPage(s);
        }
    }
}
