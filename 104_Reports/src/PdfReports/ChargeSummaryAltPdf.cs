/*
 * Renders a bid total price summary into a PDF section. WriteZlje opens a section under
 * globalCache.chap and writes the title and the bidder name line. CreateHeaderTable then starts a
 * five-column table, and WriteZlje fills it with one row per XMLDATA/SP_ZTBZJBJ node of
 * globalCache.doc_temp, ending with a totals row. The cell calls name no table, so they fill the
 * table pdfGenerate created last. That is why the header has to be built before any row, and why
 * the table joins the section only once it is full.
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
    public class ChargeSummaryAltPdf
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
            // With one header row, iTextSharp repeats the column titles on every page the table
            // breaks onto.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("投标单位名称");
            pdfGenerate.AddToCell2("报价币种");
            pdfGenerate.AddToCell2("投标总报价(元)");
            pdfGenerate.AddToCell2("备注");
            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteZlje(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, GlobalCache globalCache, string Jsfs)
        {
            XmlNodeList xmlNodeList = null;
            global::iTextSharp.text.Section section = pdfGenerate.CreateSection(" 投标总报价汇总表", 1, globalCache.chap);
            pdfGenerate.SetFont(Constant.heiti, 18f, 1);
            // Only the exact string "0" picks the A title; null or any other value gives the B
            // title.
            if (Jsfs == "0")
            {
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "投标总报价汇总表(A表)"), section);
            }
            else
            {
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "投标总报价汇总表(B表)"), section);
            }
            pdfGenerate.SetFont(Constant.heiti, 9f);
            global::iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase("投标单位名称(盖单位章)：");
            global::iTextSharp.text.Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(单位章)");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            global::iTextSharp.text.pdf.PdfPTable pdfPTable = CreateHeaderTable(pdfGenerate);
            xmlNodeList = globalCache.doc_temp.SelectNodes("XMLDATA/SP_ZTBZJBJ");
            decimal total; total = 0m;
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlElement xmlElement = (XmlElement)xmlNodeList[i];
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("YW_XCXH"));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("GYS_MC"), 1, 1);
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("BJBZ"));
                // GetAttribute returns "" for a missing attribute, so such rows add 0. Text that
                // Convert.ToDecimal cannot parse under the current culture throws and stops the
                // section.
                total += System.Convert.ToDecimal((xmlElement.GetAttribute("SP_ZJB") == "") ? "0" : xmlElement.GetAttribute("SP_ZJB"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("SP_ZJB")), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("X_BGBZ"), 1, 1);
            }
            // If the last argument is a column span, 3 + total + 1 blank fills the five columns
            // and puts the total under the price column.
            pdfGenerate.AddToCell2("合     价：", 1, 3);
            // Rounding is half away from zero, so 10.005 becomes "10.01"; with no rows the total
            // is "0".
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(pdfPTable, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
