/*
 * Builds the chapter that records a bid section's survey and design service contracts: a titled
 * section, the bid section name with a suffix, and a six-column table. WriteSummarySection reads
 * two element lists from the cached XML, Data/SERVICECOST_KC/CONTENT and
 * Data/SERVICECOST_SJ/CONTENT. It first sums the TD_KCFY amount of each list. It then writes, for
 * each list, a group row carrying that sum followed by one numbered detail row per element, and
 * ends with a grand total row. WriteTableTitle sets the font and builds the header, and every cell
 * goes through the shared PDFGenerate object, so the call order fixes where each cell lands.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using PdfWriterDialog;
using System.Xml;

namespace PdfReports2
{
    public partial class SummarySectionWriter
    {

        /// <summary>
        // 函表头
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static iTextSharp.text.pdf.PdfPTable WriteTableTitle(PDFGenerate o)
        {
            //添加表格
            o.SetFont("仿宋", 9);
            float[] widths = new float[] { 1, 4, 2, 2, 2, 2 };
            // The relative widths are 1:4:2:2:2:2, and every row written later must add exactly
            // six cells to stay aligned.
            iTextSharp.text.pdf.PdfPTable t = o.CreatePDFTable(6, widths);
            t.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("招标文件发售时间");
            o.AddToCell2("投送截止时间");
            o.AddToCell2("开标时间");
            o.AddToCell2("开标地点");
            o.AddToCell2("备注");

            return t;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteSummarySection(PDFGenerate pdfGenerate,GlobalCache globalCache,string Jsfs)
        {
            Section FJSection = pdfGenerate.CreateSection("第六章 自行招标范围备案表", 1, globalCache.chap);
            pdfGenerate.SetFont("标宋", 18, 1);
            if(Jsfs=="0001")
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "第六章 自行招标范围备案表"), FJSection);
            else
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "第六章 自行招标范围备案表"), FJSection);
            pdfGenerate.SetFont("仿宋", 9);
            //标段名称
            iTextSharp.text.Phrase frase2 = pdfGenerate.CreatePhrase("标段名称：");

            iTextSharp.text.Chunk c2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC+ "（标段）");
            var p1 = pdfGenerate.AddChunk(frase2, c2);
            pdfGenerate.AddInSection(p1, FJSection);

            //整体表格
            var table = WriteTableTitle(pdfGenerate);

            //1.勘察费用备案
            XmlNodeList xnkc = globalCache.doc_temp.SelectNodes("Data/SERVICECOST_KC/CONTENT");
            //2.设计费用备案
            XmlNodeList xnsj = globalCache.doc_temp.SelectNodes("Data/SERVICECOST_SJ/CONTENT");

            // Both sums are computed in passes of their own before any row is written, because
            // each group row shows its total above its detail rows.
            decimal kcJe = 0;
            decimal sjJe = 0;
            foreach (XmlNode xn in xnkc)
            {
                XmlElement xe = (XmlElement)xn;
                // An empty or absent TD_KCFY counts as 0, while other non-numeric text makes
                // Convert.ToDecimal throw. The same rule applies to the design list below.
                kcJe = kcJe + Convert.ToDecimal(xe.GetAttribute("TD_KCFY") == "" ? "0" : xe.GetAttribute("TD_KCFY"));

            }
            foreach (XmlNode xn in xnsj)
            {
                XmlElement xe = (XmlElement)xn;
                sjJe = sjJe + Convert.ToDecimal(xe.GetAttribute("TD_KCFY") == "" ? "0" : xe.GetAttribute("TD_KCFY"));

            }
            //第一行第一组
            pdfGenerate.AddToCell2("1");
            pdfGenerate.AddToCell2_Left("勘察委托合同备案", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(kcJe, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            int d = 1;
            foreach (XmlNode xn in xnkc)
            {
                XmlElement xe = (XmlElement)xn;

                // d++ yields its value before incrementing, so the first element is labelled 1.1
                // and the next 1.2.
                pdfGenerate.AddToCell2("1." + (d++));
                pdfGenerate.AddToCell2_Left(xe.GetAttribute("TD_KCR"), 1, 1);
                // Detail rows show each element's own amounts, formatted by ConvertJE without
                // rounding. The group row above shows the rounded sum of TD_KCFY.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("TD_CJJE")), 1, 1);
                pdfGenerate.AddToCell2_Left(xe.GetAttribute("TD_CJSJ"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("TD_RPJE")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("TD_KCFY")), 1, 1);
            }
            //第一行第二组
            pdfGenerate.AddToCell2("2");
            pdfGenerate.AddToCell2_Left("设计委托合同备案", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sjJe, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // Numbering restarts, so the design rows read 2.1, 2.2 and so on.
            d = 1;
            foreach (XmlNode xn in xnsj)
            {
                XmlElement xe = (XmlElement)xn;

                pdfGenerate.AddToCell2("2." + (d++));
                pdfGenerate.AddToCell2_Left(xe.GetAttribute("TD_KCR"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("TD_CJJE")), 1, 1);
                pdfGenerate.AddToCell2_Left(xe.GetAttribute("TD_CJSJ"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("TD_RPJE")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("TD_KCFY")), 1, 1);
            }
            //第一行第三组共计
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合计");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // The grand total rounds the unrounded sum of both lists once, so it can differ from
            // the two shown subtotals by 0.01. For example, sums of 1.005 and 1.005 each print as
            // 1.01, but the total prints as 2.01.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(kcJe + sjJe, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            //输出表格
            pdfGenerate.AddInSection(table, FJSection);
            pdfGenerate.NewSectionPage(FJSection);
        }
    }
}
