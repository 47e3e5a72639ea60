/*
 * Builds a PDF section with the same title, project-name line and seven-column header as the
 * detail table. It fills the table from every ZZJListItem node found anywhere in the document, one
 * flat row per node with no child levels. A running sum of the Total attributes feeds a rounded
 * summary row, and the table is added to the section before NewSectionPage is called.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports3
{
    public  class SummaryReportWriter4
    {
        public static void WriteSection(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {

            Section section03 = pdfGenerate.CreateSection("预备项工程量清单分类鉴定表", 1, globalCache.chap);
            pdfGenerate.SetFont(pdfGenerate.SimSunFont, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "预备项工程量清单分类鉴定表"), section03);


            pdfGenerate.SetFont(pdfGenerate.SimSunFont, 9);
            Phrase ph1 = pdfGenerate.CreatePhrase("工程名称：");
            Chunk Ch1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            Phrase ph_2 = pdfGenerate.AddChunk(ph1, Ch1);
            pdfGenerate.AddInSection(ph_2, section03);

            #region 表头
            float[] widths = new float[] { 1f, 3f, 3f, 2f, 2f, 2f, 2f };
            PdfPTable dtTable = pdfGenerate.CreatePDFTable(7, widths);
            dtTable.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目编码");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("项目特征");
            pdfGenerate.AddToCell2("计量单位");
            pdfGenerate.AddToCell2("工程数量");
            pdfGenerate.AddToCell2("备注");
            #endregion



            // The // path matches ZZJListItem elements at any depth in document order, so a match
            // nested inside another match also gets its own row and counts toward the total.
            XmlNodeList dwss = globalCache.ReadNodes("//ZZJListItem");
            decimal total = 0;
            for (int j = 0; j < dwss.Count; j++)
            {
                XmlNode dw1 = dwss[j];
                XmlElement itm1 = (XmlElement)dw1;
                pdfGenerate.AddToCell2(itm1.GetAttribute("Code"));
                pdfGenerate.AddToCell2_Left(itm1.GetAttribute("ItemName"), 1, 1);
                pdfGenerate.AddToCell2_Left(itm1.GetAttribute("Characteristic"), 1, 1);
                // The sum is updated before the cell is written. An empty Total counts as 0, while
                // non-numeric text makes Convert.ToDecimal throw and stops the section.
                total += Convert.ToDecimal(itm1.GetAttribute("Total") == "" ? "0" : itm1.GetAttribute("Total"));
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(itm1.GetAttribute("Total")), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(itm1.GetAttribute("Remark"), 1, 1);

            }
            pdfGenerate.AddToCell2("合计", 1, 3);
            // Rounds to two places away from zero, so 3.005 becomes 3.01 before it is passed to
            // ConvertJE.
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(dtTable, section03);

            pdfGenerate.NewSectionPage(section03);
        }
    }
}
