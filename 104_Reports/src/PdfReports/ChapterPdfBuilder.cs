/*
 * Renders the second chapter of a PDF report, on amount changes and their effect on the project,
 * from XML data held in the cache. WriteChapter opens a new section with a heading and two
 * labelled info lines. It then builds a six-column fee and tax table: RATE_CAL_ITEM supplies the
 * header, and ShowC01 writes one row for each child of the matching S_02 row. The amount column is
 * summed into a closing total row before the table goes into the section and a new page starts.
 * Each font change through pdfg comes before the elements it styles.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Alvorio.ZTB.Core;
using ElvaLio;
using System.Xml;
using iTextSharp.text.pdf;
using iTextSharp.text;
namespace PdfReports
{
    internal class ChapterPdfBuilder
    {
        //1、规费和税金项目计价表
        private static PdfPTable RATE_CAL_ITEM(PDFGenerate pdfg)
        {
            // Bold header font; WriteChapter switches to 10pt regular before writing the rows.
            pdfg.SetFont(FontFactory.STSONG, 10, Font.BOLD);
            // Relative widths: the fee item column gets four parts and the other columns get one
            // or two.
            float[] width = { 1f, 4f, 2f, 2f, 2f, 2f };
            PdfPTable pdfPTable = pdfg.CreatePDFTable(6, width);
            // Repeats the header row when the table breaks across pages.
            pdfPTable.HeaderRows = 1;
            //表头
            pdfg.AddToCell2("序号");
            pdfg.AddToCell2("费用项目");
            pdfg.AddToCell2("计算基础");
            pdfg.AddToCell2("计算基数");
            pdfg.AddToCell2("计算比率%");
            pdfg.AddToCell2("金额（元）");
            return pdfPTable;
        }
        private static void ShowC01(PDFGenerate pdfg, XmlElement xmlElement, int nindex)
        {
            string sTmp = "";
            // Cells go in column order S_C01 to S_C06, with text left-aligned and numbers
            // right-aligned.
            pdfg.AddToCell2(xmlElement.GetAttribute("S_C01"));
            pdfg.AddToCell2_Left(xmlElement.GetAttribute("S_C02"), 1, 1);
            pdfg.AddToCell2_Right(xmlElement.GetAttribute("S_C03"), 1, 1);
            pdfg.AddToCell2_Left(xmlElement.GetAttribute("S_C04"), 1, 1);
            sTmp = xmlElement.GetAttribute("S_C05");
            if (sTmp != "")
            {
                // S_C05 holds a fraction and the column shows a percentage, so 0.035 prints as 3.5.
                // An empty value stays blank; a non-numeric one throws.
                sTmp = Convert.ToString(Convert.ToDouble(sTmp) * 100);
            }
            pdfg.AddToCell2_Right(sTmp, 1, 1);
            pdfg.AddToCell2_Right(xmlElement.GetAttribute("S_C06"), 1, 1);
        }

        public static void WriteChapter(PDFGenerate pdfg, GlobalCache gcData)
        {
            // Only the first S_01 row is read here; its S_C03 supplies the contractor number
            // further down.
            XmlNode xmlNodeDwgcBH = gcData.ReadNode("/data/table[@sqlid='S_01']/row");
            XmlElement xmlEle1 = (XmlElement)xmlNodeDwgcBH;
            int nStep = 1;

            //二、金额变化及对项目的影响 
            Section section02 = pdfg.CreateSection("二、金额变化及对项目的影响", 1, gcData.chap);
            pdfg.SetFont(FontFactory.STSONG, 16, Font.BOLD);
            pdfg.AddInSection(pdfg.CreateParagraph(1, "二、金额变化及对项目的影响"), section02);
            // Each info line is a bold label followed by a value in regular weight.
            pdfg.SetFont(FontFactory.STSONG, 12, Font.BOLD);
            Phrase psTmp = pdfg.CreatePhrase("单位须知:自编号");
            pdfg.SetFont(FontFactory.STSONG, 12);
            // The number comes from the S_C01 attribute of the parent table element of the row
            // whose bh matches, not from the row itself; if that attribute is absent, reading
            // Value throws NullReferenceException.
            Chunk chunk = pdfg.CreateChunk(gcData.ReadNode("/data/table[@sqlid='S_01']/row[@bh='" + gcData.strDwgcBH + "']").ParentNode.Attributes["S_C01"].Value + "(" + gcData.strDwgcMC + ")");
            pdfg.AddInSection(pdfg.AddChunk(psTmp, chunk), section02);

            pdfg.SetFont(FontFactory.STSONG, 12, Font.BOLD);
            psTmp = pdfg.CreatePhrase("___施工单位___________：自编号：");
            pdfg.SetFont(FontFactory.STSONG, 12);
            chunk = pdfg.CreateChunk(xmlEle1.GetAttribute("S_C03"));
            pdfg.AddInSection(pdfg.AddChunk(psTmp, chunk), section02);

            decimal totalValue = 0;

            PdfPTable pdfTable = RATE_CAL_ITEM(pdfg);
            pdfg.SetFont(FontFactory.STSONG, 10f);
            xmlNodeDwgcBH = gcData.ReadNode("/data/table[@sqlid='S_02']/row[@bh='" + gcData.strDwgcBH + "']");
            XmlNode xmlNode;
            XmlElement xmlEle2;
            IEnumerator ienum = xmlNodeDwgcBH.ChildNodes.GetEnumerator();
            try
            {
                while (ienum.MoveNext())
                {
                    xmlNode = (XmlNode)ienum.Current;
                    // Each child is cast to XmlElement, so a text or comment child throws
                    // InvalidCastException.
                    xmlEle2 = (XmlElement)xmlNode;
                    ShowC01(pdfg, (XmlElement)xmlNode, nStep);
                    nStep = nStep + 1;
                    // An empty S_C06 counts as zero, so amounts of 120.5, empty and 30 total
                    // 150.5.
                    totalValue += Convert.ToDecimal(xmlEle2.GetAttribute("S_C06") == "" ? "0" : xmlEle2.GetAttribute("S_C06"));
                }
            }
            finally
            {
                IDisposable disposable = ienum as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            // The label spans five columns, so the total lands under the amount column.
            pdfg.AddToCell2("合计：", 1, 5);
            // Decimal rounding defaults to banker's rounding, so a total of 2.345 prints as 2.34.
            pdfg.AddToCell2_Right(Math.Round(totalValue, 2).ToString(), 1, 1);
            // The table is added only after every row and the total are written, so it enters the
            // section complete.
            pdfg.AddInSection(pdfTable, section02);

            pdfg.NewSectionPage(section02);
        }
    }

}
