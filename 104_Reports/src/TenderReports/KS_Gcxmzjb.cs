/*
 * Writes the 工程项目总价表 for the current item as a four-column table in a new section of
 * globalCache.chap. Rows come from the GcxmzjMx elements of globalCache.doc_temp, which holds one
 * Gcxx element at a time. Most rows are printed, but the Je of the row whose Fyxlb is "6" is held
 * back and shown only in the closing total row.
 */
using System;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Xml;

namespace TenderReports
{
    public class KS_Gcxmzjb
    {
        /// <summary>
        /// SetFont changes pdfGenerate's current font, so the header cells are bold 10 point; the
        /// relative widths 2:3:6:3 give the name column 6/14 of the table width.
        /// </summary>
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 10, Font.BOLD);
            float[] a = { 2, 3, 6, 3 };
            PdfPTable pdftable = pdfGenerate.CreatePDFTable(4, a);
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("分类工程编码");
            pdfGenerate.AddToCell2("工程项目名称");
            pdfGenerate.AddToCell2("金额(元)");
            return pdftable;
        }

        /// <summary>
        /// 生成工程项目总价表
        /// </summary>
        public static void WriteGcxmzjb(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("工程项目总价表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程项目总价表"), section);

            pdfGenerate.SetFont("宋体", 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "合同编号：" + globalCache.strDwgcBH), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程名称：" + globalCache.strDwgcMC), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section);

            PdfPTable pdfTable = TableHeader(pdfGenerate);

            XmlNodeList nodeList = globalCache.doc_temp.SelectNodes("/Gcxx/Gcxmzjb/GcxmzjMx");

            decimal iJe = 0;

            // Switches back to plain 9 point so the data rows are not bold like the header.
            pdfGenerate.SetFont("宋体", 9);
            foreach (XmlNode node in nodeList)
            {
                XmlElement xmlGcdmx = (XmlElement)node;
                // Rows with Fyxlb "1" produce no cells.
                if (xmlGcdmx.GetAttribute("Fyxlb") == "1")
                {

                }
                else if (xmlGcdmx.GetAttribute("Fyxlb") == "6")
                {
                    // iJe is assigned, not added to, so with several "6" rows the last one wins;
                    // an empty Je is read as "0" so that Convert.ToDecimal does not throw
                    // FormatException.
                    iJe = Convert.ToDecimal(xmlGcdmx.GetAttribute("Je") == "" ? "0" : xmlGcdmx.GetAttribute("Je"));

                }
                else if (xmlGcdmx.GetAttribute("Fyxlb") != "6")
                {
                    // Fyxlb "1.1" and "1.2" show the numerals 一 and 二 in place of Xh.
                    if (xmlGcdmx.GetAttribute("Fyxlb") == "1.1")
                        pdfGenerate.AddToCell2("一");
                    else if (xmlGcdmx.GetAttribute("Fyxlb") == "1.2")
                        pdfGenerate.AddToCell2("二");
                    else
                        pdfGenerate.AddToCell2(xmlGcdmx.GetAttribute("Xh"));

                    pdfGenerate.AddToCell2(xmlGcdmx.GetAttribute("Flbm"));
                    pdfGenerate.AddToCell2_Left(xmlGcdmx.GetAttribute("Mc"), 1, 1);

                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlGcdmx.GetAttribute("Je")), 1, 1);
                }
            }
            // The label spans three columns, so with the amount cell the row fills all four;
            // Math.Round uses to-even rounding by default, e.g. 1234.565 becomes 1234.56.
            pdfGenerate.AddToCell2("合  计", 1, 3);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(iJe, 2).ToString()), 1, 1);
            pdfGenerate.AddInSection(pdfTable, section);
            pdfGenerate.NewSectionPage(section);


        }
    }
}
