/*
 * Renders a bid total price summary section. WriteZlje opens a section under globalCache.chap and
 * writes an A or B title and the bidder name with a seal suffix. It starts a five-column table
 * through CreateHeaderTable and adds one row per XMLDATA/ZTBZJBJ node of globalCache.doc_temp,
 * plus a totals row. Because the cell calls name no table, the header must be created first, and
 * rows fill the table pdfGenerate created last.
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
    public class tZLJE_New_18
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
            // A single header row is repeated by iTextSharp at the top of each page the table
            // spans.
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
            // Any Jsfs other than exactly "0", including null, selects the B title.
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
            xmlNodeList = globalCache.doc_temp.SelectNodes("XMLDATA/ZTBZJBJ");
            decimal total; total = 0m;
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlElement xmlElement = (XmlElement)xmlNodeList[i];
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("GYS_XH"));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("GYS_MC"), 1, 1);
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("BJBZ"));
                // A missing ZJB makes GetAttribute return "", which counts as 0. Non-numeric text
                // throws from Convert.ToDecimal before the row's price cell is written.
                total += System.Convert.ToDecimal((xmlElement.GetAttribute("ZJB") == "") ? "0" : xmlElement.GetAttribute("ZJB"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("ZJB")), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("BGBZ"), 1, 1);
            }
            // If the last argument is a column span, 3 + total + 1 blank fills the five columns,
            // aligning the total with ZJB.
            pdfGenerate.AddToCell2("合     价：", 1, 3);
            // Rounding is half away from zero, so 0.125 shows as "0.13".
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(pdfPTable, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
