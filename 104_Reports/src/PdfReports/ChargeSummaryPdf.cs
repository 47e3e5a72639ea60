/*
 * Renders a bid price summary section. WriteZlje opens a section under globalCache.chap and writes
 * the title and a bidder name line with globalCache.strDwgcMC as given. It builds a five-column
 * table through CreateHeaderTable and adds one row per XMLDATA/TZLJE_汇总 node of
 * globalCache.doc_temp, then a totals row. The cell calls name no table, so every row lands in the
 * table pdfGenerate created last, and the table joins the section only after its last cell.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.ZTB.Core;
using PdfWriterDialog;

namespace PdfReports
{
    public class ChargeSummaryPdf
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static global::iTextSharp.text.pdf.PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate pdfGenerate)
        {
            global::iTextSharp.text.pdf.PdfPTable table; float[] widths = new float[]
			{
				1f,
				4f,
				2f,
				2f,
				3f
			};
            table = pdfGenerate.CreatePDFTable(5, widths);
            // One header row makes the titles repeat when the table breaks across pages.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("投标单位名称");
            pdfGenerate.AddToCell2("报价币种");
            pdfGenerate.AddToCell2("投标总报价(元)");
            pdfGenerate.AddToCell2("备注");
            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteZlje(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            XmlNodeList xmlNodeList = null;
            global::iTextSharp.text.Section section = pdfGenerate.CreateSection("投标报价汇总表", 1, globalCache.chap);
            pdfGenerate.SetFont(Constant.heiti, 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "投标报价汇总表"), section);
            pdfGenerate.SetFont(Constant.heiti, 9f);
            global::iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase("投标单位名称(盖单位章)：");
            global::iTextSharp.text.Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            global::iTextSharp.text.pdf.PdfPTable pdfPTable = CreateHeaderTable(pdfGenerate);
            xmlNodeList = globalCache.doc_temp.SelectNodes("XMLDATA/TZLJE_汇总");
            decimal total; total = 0m;
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlElement xmlElement = (XmlElement)xmlNodeList[i];
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("序号"));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("投标单位名称"), 1, 1);
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("报价币种"));
                // The price cell shows the raw ZBQDWBZJBJZ text through ConvertJE, while the
                // running sum parses the same attribute separately.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("ZBQDWBZJBJZ")), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("备注"), 1, 1);
                // A missing or empty attribute counts as 0, since GetAttribute yields "".
                // Unparseable text throws from Convert.ToDecimal.
                total += System.Convert.ToDecimal((xmlElement.GetAttribute("ZBQDWBZJBJZ") == "") ? "0" : xmlElement.GetAttribute("ZBQDWBZJBJZ"));
            }
            // If the last argument is a column span, 2 + 1 blank + total + 1 blank makes five
            // columns, so the total still sits under the fourth column.
            pdfGenerate.AddToCell2("合     价：", 1, 2);
            pdfGenerate.AddToCell2("");
            // Rounding is half away from zero: 99.995 becomes "100.00", and an empty node list
            // prints "0".
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(pdfPTable, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
