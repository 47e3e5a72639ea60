/*
 * Writes a PDF section listing tender-document sales from the temporary XML document as a
 * six-column table. It has one row per /程序根节点/出售标书费信息/出售标书费信息部分 element, in document order, and a
 * closing 总计 row. The header is built first, rows are appended through pdfGenerate's current
 * table, and a running decimal sum feeds the total.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;

namespace Reports
{
    public class ProjectSummarySection
    {
        private static PdfPTable GetGFSJTableInPDF(PDFGenerate g_oPDFGenerate)
        {
            g_oPDFGenerate.SetFont("宋体", 9f);
            // Relative widths sum to 17, with both name columns at 5 parts.
            float[] widths = new float[]
            {
                1f,
                5f,
                5f,
                2f,
                2f,
                2f
            };
            PdfPTable pdfPTable = g_oPDFGenerate.CreatePDFTable(6, widths);
            pdfPTable.HeaderRows = 1;
            g_oPDFGenerate.AddToCell2("序号");
            g_oPDFGenerate.AddToCell2("单位工程名称");
            g_oPDFGenerate.AddToCell2("项目名称");
            g_oPDFGenerate.AddToCell2("购买部数（册数）");
            g_oPDFGenerate.AddToCell2("单价（元）");
            g_oPDFGenerate.AddToCell2("合计（元）");
            return pdfPTable;
        }

        public static void WriteGFSJ(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("标话售价和及开标时间", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "标话售价和及开标时间"), section);
            pdfGenerate.SetFont("宋体", 9f);
            Phrase phrase = pdfGenerate.CreatePhrase("项目名称：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable gFSJTableInPDF = ProjectSummarySection.GetGFSJTableInPDF(pdfGenerate);
            decimal d = 0m;
            // SelectNodes yields an empty list when nothing matches, leaving only the header and a
            // total of 0.
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("/程序根节点/出售标书费信息/出售标书费信息部分");
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlNode xmlNode = xmlNodeList[i];
                XmlElement xmlElement = (XmlElement)xmlNode;
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("序号"));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("标段名称"), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("标书名称"), 1, 1);
                // The six slots are filled with 序号, 标段名称, 标书名称, a blank, the 标段标书份数 count via
                // ConvertFl and 单价 via ConvertJE.
                pdfGenerate.AddToCell2_Left("", 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute("标段标书份数")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("单价")), 1, 1);
                // Only rows whose 报名方式 is 现场报名 or 纸质投递 add to the total, and each adds its 单价
                // once, not times the copy count. Rows priced 50 and 80 under those methods plus
                // one at 30 under another method give a total of 130.
                if (xmlElement.GetAttribute("报名方式") == "现场报名" || xmlElement.GetAttribute("报名方式") == "纸质投递")
                {
                    d += Convert.ToDecimal((xmlElement.GetAttribute("单价") == "") ? "0" : xmlElement.GetAttribute("单价"));
                }
            }
            // The label spans five columns and the amount, rounded half away from zero, fills the
            // sixth.
            pdfGenerate.AddToCell2("总计", 1, 5);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddInSection(gFSJTableInPDF, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
