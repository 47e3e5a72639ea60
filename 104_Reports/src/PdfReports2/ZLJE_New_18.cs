/*
 * Builds a chapter that lists the Data/SERVICECOST_KC/CONTENT elements of the cached XML as a
 * five-column table, placed after a title and a bid section name line with a suffix. WriteZlje
 * creates the section and sets fonts, then calls WriteTableTitle for the table and header. It
 * writes one row per element while summing TD_KCFY, and finishes with a total row. Every cell is
 * added through the shared PDFGenerate object, so the order of the calls must follow the column
 * order.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using PdfWriterDialog;
using System.Xml;

namespace PdfReports2
{
    public class ZLJE_New_18
    {

        /// <summary>
        // 函表头
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static iTextSharp.text.pdf.PdfPTable WriteTableTitle(PDFGenerate o)
        {
            //添加表格
            float[] widths = new float[] { 1, 4, 2, 2, 3 };
            // Header cells go through o, not t, so the table must exist before these calls.
            // HeaderRows = 1 repeats the header on each page the table spans.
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
        public static void WriteZlje(PDFGenerate pdfGenerate, GlobalCache globalCache,string Jsfs)
        {
            iTextSharp.text.Section FJSection = pdfGenerate.CreateSection("第六章 自行招标承包转让开发方案备案表", 1, globalCache.chap);
            pdfGenerate.SetFont("标宋", 18, 1);
            if(Jsfs=="0001")
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "第六章 自行招标承包转让开发方案备案表"), FJSection);
            else
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "第六章 自行招标承包转让开发方案备案表"), FJSection);
            // WriteTableTitle sets no font here, so this 9-point font is used for the name line,
            // the header and every data row.
            pdfGenerate.SetFont("仿宋", 9);
            //标段名称
            iTextSharp.text.Phrase frase2 = pdfGenerate.CreatePhrase("标段名称：");

            iTextSharp.text.Chunk c2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC+ "（标段）");
            var p1 = pdfGenerate.AddChunk(frase2, c2);
            pdfGenerate.AddInSection(p1, FJSection);

            //整体表格
            var table = WriteTableTitle(pdfGenerate);
            XmlNodeList xn = globalCache.doc_temp.SelectNodes("Data/SERVICECOST_KC/CONTENT");
            decimal SUM = 0;
            for (int i = 0; i < xn.Count; i++)
            {
                XmlNode xx = xn[i];
                XmlElement xe = (XmlElement)xx;
                // Five cells per element keep each row aligned with the five columns, and absent
                // attributes give blank cells.
                pdfGenerate.AddToCell2(xe.GetAttribute("TD_LX"));
                pdfGenerate.AddToCell2_Left(xe.GetAttribute("TD_LXDW"), 1, 1);
                pdfGenerate.AddToCell2(xe.GetAttribute("TD_KCR"));
                // Empty or absent amounts count as 0, and other non-numeric text throws. Adding to
                // the sum before or after the cell call makes no difference to the output. The sum
                // stays unrounded: for example, 0.125 and 0.12 give 0.245.
                SUM = SUM + Convert.ToDecimal((xe.GetAttribute("TD_KCFY") == "" ? "0" : xe.GetAttribute("TD_KCFY")));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("TD_KCFY")), 1, 1);
                pdfGenerate.AddToCell2_Left(xe.GetAttribute("TD_BZ"), 1, 1);              
            }
            //合计
            pdfGenerate.AddToCell2("合计", 1, 3);
            // Rounding happens once, to the full sum, with halves going away from zero, so 0.245
            // prints from 0.25.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(SUM, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            //输出表格
            pdfGenerate.AddInSection(table, FJSection);
            pdfGenerate.NewSectionPage(FJSection);
        }
    }
}
