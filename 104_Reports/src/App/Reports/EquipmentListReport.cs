/*
 * Builds the equipment-list section of the PDF report. It opens a section under globalCache.chap
 * and writes a large title, then a line with the unit project name and number. It then fills a
 * table with one row per SBJL element under SBJLS in globalCache.doc_temp. The font is set again
 * after CreateHeaderTable, so the rows use a different setting from the header cells. The table
 * joins the section only after every row is in, and NewSectionPage is called last.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;

namespace App.Reports
{
    public class EquipmentListReport
    {
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("SimHei", 9f, 1);
            float[] widths = new float[]
			{
				1f,
				3f,
				5f,
				4f,
				2f,
				3f,
				2f,
				2f
			};
            PdfPTable table = pdfGenerate.CreatePDFTable(8, widths);
            // HeaderRows = 1 makes iText repeat the first row at the top of each page when the
            // table breaks across pages.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("设备编码");
            pdfGenerate.AddToCell2("设备名称");
            pdfGenerate.AddToCell2("单    位");
            pdfGenerate.AddToCell2("数 量");
            pdfGenerate.AddToCell2("设备单价(元)");
            // The last two header columns hold a nested table: its first cell spans both columns
            // over the two price headings, and the remark heading sits beside them. Placed across
            // two outer columns, it fills the eight columns with the six cells above.
            widths = new float[]
			{
				2f,
				2f
			};
            PdfPTable table2 = pdfGenerate.CreatePDFTable(widths);
            table2.AddCell(pdfGenerate.CreateCell2("设备合价(元)", 1, 2));
            table2.AddCell(pdfGenerate.CreateCell2("不含税合价(元)"));
            table2.AddCell(pdfGenerate.CreateCell2("备 注"));
            pdfGenerate.AddToCell2(table2, 1, 2);
            return table;
        }

        public static void WriteSbqd(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("4 设备清单", 1, globalCache.chap);
            pdfGenerate.SetFont("SimHei", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "4 设备清单"), section);
            pdfGenerate.SetFont("SimHei", 9f);
            Phrase phrase = pdfGenerate.CreatePhrase("单位工程名称：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "\u3000\u3000" + globalCache.strDwgcBH + "\u3000\u3000第    页");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable pdfTable = CreateHeaderTable(pdfGenerate);
            pdfGenerate.SetFont("SimHei", 9f);
            // Row numbers start at 1 and rise by one per SBJL element, in document order.
            int num = 1;
            decimal value;
            decimal value2;
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("SBJLS/SBJL");
            foreach (XmlNode node in xmlNodeList)
            {
                XmlElement xmlElement = (XmlElement)node;
                pdfGenerate.AddToCell2(num.ToString());
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("ZYBH"));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("ZYMC"), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("ZYDW"), 1, 1);
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("ZYSL"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.TrimDouble(xmlElement.GetAttribute("FTZDJ")), 1, 1);
                // GetAttribute returns an empty string for a missing attribute, which is read as
                // 0. Any other non-numeric text makes Convert.ToDecimal throw, and parsing follows
                // the current culture.
                value = System.Convert.ToDecimal((xmlElement.GetAttribute("FTZDJ") == "") ? "0" : xmlElement.GetAttribute("FTZDJ"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("BHSHJ")), 1, 1);
                // The quantity follows the same empty-to-zero rule. Decimal Math.Round rounds half
                // to even by default, so a product of 0.125 becomes 0.12.
                value2 = System.Convert.ToDecimal((xmlElement.GetAttribute("ZYSL") == "") ? "0" : xmlElement.GetAttribute("ZYSL"));
                // The total is FTZDJ × ZYSL rounded to 2 places, e.g. 12.5 × 3 = 37.50. This adds
                // a seventh cell, while the header declares eight columns.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(value * value2, 2).ToString()), 1, 1);
                num++;
            }
            pdfGenerate.AddInSection(pdfTable, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
