/*
 * Writes the 安全文明措施费分解表 for the current item as a seven-column table in a new section of
 * globalCache.chap, reading AqwmMx elements from globalCache.doc_temp. Rows with Lb "0" supply the
 * total instead of being printed, and every other row fills all seven cells.
 */
using System;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using System.Xml;
using iTextSharp.text;

namespace TenderReports
{
    public class KS_tAqwmcsfjb
    {
        /// <summary>
        /// Header cells are bold 10 point, and SetFont is reset to 9 point before the data rows.
        /// </summary>
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 10, Font.BOLD);
            float[] a = { 2, 4, 2, 2, 2, 2, 3 };
            PdfPTable pdftable = pdfGenerate.CreatePDFTable(7, a);
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("计量单位");
            pdfGenerate.AddToCell2("数量");
            pdfGenerate.AddToCell2("单价(元)");
            pdfGenerate.AddToCell2("合价(元)");
            pdfGenerate.AddToCell2("备注");
            return pdftable;
        }
        public static void WriteAqwmcsfjb(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("安全文明措施费分解表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "安全文明措施费分解表"), section);
            pdfGenerate.SetFont("宋体", 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "合同编号：" + globalCache.strDwgcBH), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程名称：" + globalCache.strDwgcMC), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section);

            PdfPTable pdfTable = TableHeader(pdfGenerate);

            // The path is relative to the document node, and it matches because StartWriteKSSL
            // loads one Gcxx element as the root of doc_temp.
            XmlNodeList nodeList = globalCache.doc_temp.SelectNodes("Gcxx/Aqwm/AqwmMx");

            decimal iJe = 0;

            pdfGenerate.SetFont("宋体", 9);
            foreach (XmlNode node in nodeList)
            {
                XmlElement xmlMx = (XmlElement)node;
                // The Hj of an Lb "0" row replaces iJe, so the last such row gives the total; an
                // empty Hj is read as "0" so that Convert.ToDecimal does not throw.
                if (xmlMx.GetAttribute("Lb") == "0")
                {
                    iJe = Convert.ToDecimal(xmlMx.GetAttribute("Hj") == "" ? "0" : xmlMx.GetAttribute("Hj"));
                }
                else
                {
                    pdfGenerate.AddToCell2(xmlMx.GetAttribute("Xh"));
                    pdfGenerate.AddToCell2_Left(xmlMx.GetAttribute("Mc"), 1, 1);
                    pdfGenerate.AddToCell2(xmlMx.GetAttribute("Dw"));
                    // The quantity goes through the same ConvertJE formatting as the money
                    // columns.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlMx.GetAttribute("Sl")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlMx.GetAttribute("Dj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlMx.GetAttribute("Hj")), 1, 1);
                    pdfGenerate.AddToCell2_Left(xmlMx.GetAttribute("Bz"), 1, 1);
                }
            }
            // The totals row has to fill all seven cells: a blank, the label, three blanks, the
            // amount and a blank.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("总 计");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // AwayFromZero rounds midpoints up in magnitude, e.g. 2.345 becomes 2.35, where the
            // default to-even rounding would give 2.34.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(iJe, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(pdfTable, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
