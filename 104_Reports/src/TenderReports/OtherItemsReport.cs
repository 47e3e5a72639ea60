/*
 * Builds one PDF section that holds a heading, two info lines and a four-column table, with one
 * row per XML node under /JingJiBiao/Gcxx/Qtxm/QtxmMx and a final total row. WriteZlje calls
 * TableHeader, which creates the table and writes its four header cells. AddToCell2 calls take no
 * table argument, so they rely on the table that pdfGenerate last created, and cells must be added
 * in column order. The sum of the Je attributes is built up as the rows are written.
 */
using System;
using System.Xml;
using System.Xml.XPath;

using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;


namespace TenderReports
{
	public class OtherItemsReport
	{


        private static iTextSharp.text.pdf.PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 10, iTextSharp.text.Font.BOLD);
            // Relative column widths, so the second column gets 6 of 14 parts of the table width.
            float[] arr = new float[] { 1f, 6f, 4f, 3f };

            iTextSharp.text.pdf.PdfPTable table = pdfGenerate.CreatePDFTable(4, arr);

            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("金额(元)");
            pdfGenerate.AddToCell2("备注");
            return table;
        }

        public static void WriteZlje(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Section one_section = pdfGenerate.CreateSection("其他项目清单计价表", 1, globalCache.chap);


            pdfGenerate.SetFont("宋体", 18, iTextSharp.text.Font.BOLD);

            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph((int)PDFGenerate.ParagraphType.CENTER, "其他项目清单计价表"), one_section);
            pdfGenerate.SetFont("宋体", 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph((int)PDFGenerate.ParagraphType.LEFT, " "), one_section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph((int)PDFGenerate.ParagraphType.LEFT, "合同编号：" + globalCache.strDwgcBH), one_section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph((int)PDFGenerate.ParagraphType.LEFT, "工程名称：" + globalCache.strDwgcMC), one_section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph((int)PDFGenerate.ParagraphType.LEFT, " "), one_section);

            // The header cells must come before any row cells, so each later group of four cells
            // forms one row.
            PdfPTable table = TableHeader(pdfGenerate);

            pdfGenerate.SetFont("宋体", 9);

            XmlNodeList list = globalCache.ReadNodes("/JingJiBiao/Gcxx/Qtxm/QtxmMx");

            decimal total = 0;

            for (int i = 0; i < list.Count; i++)
            {
                XmlNode item = list[i];

                XmlElement element = (XmlElement)item;
                pdfGenerate.AddToCell2(element.GetAttribute("Xh"));
                pdfGenerate.AddToCell2_Left(element.GetAttribute("Mc"), 1, 1);

                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("Je")), 1, 1);
                // An empty Je counts as 0, so "12.5" and "" add up to 12.5; any other text that is
                // not a number makes Convert.ToDecimal throw.
                total += Convert.ToDecimal(element.GetAttribute("Je") == "" ? "0" : element.GetAttribute("Je"));

                pdfGenerate.AddToCell2(element.GetAttribute("Bz"));


            }
            // The 1, 2 arguments let the label cover the first two columns, so this row still
            // fills four columns together with the amount and the dash.
            pdfGenerate.AddToCell2("合计", 1, 2);
            // Math.Round uses banker's rounding by default, so 12.345 becomes 12.34 before it is
            // formatted.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2).ToString()), 1, 1);
            pdfGenerate.AddToCell2("--");
            // The table is added to the section only after all of its cells have been written.
            pdfGenerate.AddInSection(table, one_section);
            pdfGenerate.NewSectionPage(one_section);

        }

    }




}
