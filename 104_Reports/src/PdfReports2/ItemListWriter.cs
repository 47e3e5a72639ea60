/*
 * Builds one chapter of a PDF report: a titled section, a line giving the bid section name, and a
 * five-column table with one row per Data/LJZLJE/CONTENT element of the cached XML, followed by a
 * total row. WriteZlje runs the whole flow and calls WriteTableTitle to create the table and its
 * header row. Fonts and cells all go through the shared PDFGenerate object. The order of the
 * SetFont, CreatePDFTable and AddToCell2 calls therefore decides how each cell looks and where it
 * lands.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using PdfWriterDialog;
using System.Xml;

namespace PdfReports2
{
    public class ItemListWriter
    {

        /// <summary>
        // 函表头
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static iTextSharp.text.pdf.PdfPTable WriteTableTitle(PDFGenerate o)
        {
            //添加表格
            float[] widths = new float[] { 1, 4, 2, 2, 3  };
            // Header cells are added through o, not t, so the table must be created before these
            // calls. HeaderRows = 1 makes the first row repeat on each page the table spans.
            iTextSharp.text.pdf.PdfPTable t = o.CreatePDFTable(5, widths);
            t.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("分包单位名称");
            o.AddToCell2("分包价格(万元)");
            o.AddToCell2("价格比例(%)");
            o.AddToCell2("备注");

            return t;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteZlje(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section FJSection = pdfGenerate.CreateSection("第七章 自行招标分包承发包价格统计表", 1, globalCache.chap);
            pdfGenerate.SetFont("标宋", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "第七章 自行招标分包承发包价格统计表"), FJSection);
            // This 9-point font stays in force for the name line, the header cells and every data
            // row, because WriteTableTitle here sets no font of its own.
            pdfGenerate.SetFont("仿宋", 9);
            //标段名称
            iTextSharp.text.Phrase frase2 = pdfGenerate.CreatePhrase("标段名称：");

            iTextSharp.text.Chunk c2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            var p1 = pdfGenerate.AddChunk(frase2, c2);
            pdfGenerate.AddInSection(p1, FJSection);

            //整体表格
            var table = WriteTableTitle(pdfGenerate);
            XmlNodeList xn = globalCache.doc_temp.SelectNodes("Data/LJZLJE/CONTENT");
            decimal SUM = 0;
            for (int i = 0; i < xn.Count; i++)
            {
                XmlNode xx = xn[i];
                XmlElement xe = (XmlElement)xx;
                // Each element adds exactly five cells, which keeps rows aligned with the five
                // columns. An absent attribute comes back from GetAttribute as an empty string, so
                // it gives a blank cell.
                pdfGenerate.AddToCell2(xe.GetAttribute("XH"));
                pdfGenerate.AddToCell2_Left(xe.GetAttribute("TD_KCR"), 1, 1);
                pdfGenerate.AddToCell2(xe.GetAttribute("TD_BZ"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("TD_KCFY")), 1, 1);
                pdfGenerate.AddToCell2_Left(xe.GetAttribute("TD_BL"), 1, 1);
                // Empty or absent amounts count as 0, and any other non-numeric text makes
                // Convert.ToDecimal throw. The sum stays unrounded: for example, 12.5, empty and
                // 3.456 give 15.956.
                SUM = SUM + Convert.ToDecimal((xe.GetAttribute("TD_KCFY") == "" ? "0" : xe.GetAttribute("TD_KCFY")));
            }
            //合计
            pdfGenerate.AddToCell2("合计",1,2);
            pdfGenerate.AddToCell2("");
            // Rounding is applied once, to the finished sum, with halves going away from zero:
            // 15.956 prints from 15.96, and 2.345 would become 2.35.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(SUM,2,MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            //输出表格
            pdfGenerate.AddInSection(table, FJSection);
            pdfGenerate.NewSectionPage(FJSection);
        }
    }
}
