/*
 * Renders a fixed-cost list into a PDF section: a title, a line with the project name and number,
 * then a six-column table built from the Row elements of the cached XML document. Ordinary rows
 * are printed as table rows. Rows whose isDCHJ is "1" are not printed and only add their FYZJ to
 * the total. The cell calls take no table argument, so BuildHead must run before the rows are
 * added. The total row goes last, before the table is placed and the section page is finished.
 */
using iTextSharp.text;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using System;
using System.Xml;

namespace TB
{
    public class tGFSJ_ChangJi
    {
        public static void WriteGFSJ(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section1;
            section1 = pdfGenerate.CreateSection("固定费用清单", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "固定费用清单"), section1);
            pdfGenerate.SetFont("宋体", 9.0f);
            Phrase line1 = pdfGenerate.CreatePhrase("工程名称：");
            Chunk info1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "      编号：" + globalCache.strDwgcBH + "                ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(line1, info1), section1);
            PdfPTable u1table1 = tGFSJ_ChangJi.BuildHead(pdfGenerate);
            XmlNodeList list1 = globalCache.doc_temp.SelectNodes("/tGFSJ_ChangJi/Row");
            // Sums only the FYZJ of isDCHJ rows. An empty FYZJ counts as 0, so with no such rows
            // the total prints as 0.
            decimal zje = 0;
            for (int i = 0; i < list1.Count; i++)
            {
                XmlElement ele1 = (XmlElement)list1[i];
                if (ele1.GetAttribute("isDCHJ") != "1")
                {
                    pdfGenerate.AddToCell2(ele1.GetAttribute("BiaoDuanBH"));
                    pdfGenerate.AddToCell2_Left(ele1.GetAttribute("FYMC"), 1, 1);
                    pdfGenerate.AddToCell2_Left(ele1.GetAttribute("KZL"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele1.GetAttribute("FYDJ")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(ele1.GetAttribute("XMFL")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele1.GetAttribute("FYZJ")), 1, 1);
                }
                else
                {
                    zje += Convert.ToDecimal(ele1.GetAttribute("FYZJ") == "" ? "0" : ele1.GetAttribute("FYZJ"));
                }
            }
            // The label spans 5 of the six columns, leaving the last column for the amount.
            pdfGenerate.AddToCell2("合          计", 1, 5);
            // Rounds to two places away from zero, so 12.345 becomes 12.35 rather than the
            // banker's 12.34.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zje, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddInSection(u1table1, section1);
            pdfGenerate.NewSectionPage(section1);
        }

        private static PdfPTable BuildHead(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9);
            // The relative widths sum to 17, so each name column gets 5/17 of the table width and
            // the code column 1/17.
            float[] u1widths = { 1f, 5f, 5f, 2f, 2f, 2f };
            PdfPTable table1 = pdfGenerate.CreatePDFTable(6, u1widths);
            // iTextSharp repeats this first row on each page the table spans.
            table1.HeaderRows = 1;
            pdfGenerate.AddToCell2("标段编号");
            pdfGenerate.AddToCell2("费用名称");
            pdfGenerate.AddToCell2("控制量");
            pdfGenerate.AddToCell2("单价（元）");
            pdfGenerate.AddToCell2("项目费率（%）");
            pdfGenerate.AddToCell2("固定费用金额（元）");
            return table1;
        }
    }
}
