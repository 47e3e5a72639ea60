/*
 * Builds a PDF section that lists each /LastResult/ItemConfig/ItemConItem element of
 * cache.doc_temp as a row of a five-column table, followed by a rounded total of their Mark
 * values. CreateSummaryTable sets the body font and header row. BuildSummarySection then adds the
 * heading, the unit line, the rows and the total row, and only then places the table in the
 * section.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;

namespace App.Reports.Summary
{
    internal class SummaryReportBuilder
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateSummaryTable(PDFGenerate pdf)
        {

            pdf.SetFont("楷体_GB2312", 9);
            float[] widths = new float[5]
            {
                1.0f,
                4.0f,
                2.0f,
                2.0f,
                3.0f
            };
            PdfPTable table = pdf.CreatePDFTable(5, widths);
            table.HeaderRows = 1;
            {
                pdf.AddToCell2("序号");
                pdf.AddToCell2("评价事项");
                pdf.AddToCell2("评价分值");
                pdf.AddToCell2("实际得分");
                pdf.AddToCell2("评分理由");
            }
            return table;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BuildSummarySection(PDFGenerate pdf, ElvaLio.GlobalCache cache)
        {
            XmlNodeList nodes;
            Section section = pdf.CreateSection("经审查，施工组织设计（技术标）得分情况如下：", 1, cache.chap);
            pdf.SetFont("楷体_GB2312", 18, 1);
            pdf.AddInSection(pdf.CreateParagraph(1, "施工组织设计（技术标）得分情况"), section);
            pdf.SetFont("楷体_GB2312", 9);
            Phrase unitPhrase = pdf.CreatePhrase("(单位：分)");
            // Here the title is only strXMMC followed by （ and strDwgcMC.
            Chunk titleChunk = pdf.CreateChunk(cache.strXMMC + "（" + cache.strDwgcMC);
            pdf.AddInSection(pdf.AddChunk(unitPhrase, titleChunk), section);
            PdfPTable table = CreateSummaryTable(pdf);
            nodes = cache.doc_temp.SelectNodes("/LastResult/ItemConfig/ItemConItem");
            decimal total = 0;
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlElement element = (XmlElement)nodes[i];
                pdf.AddToCell2(element.GetAttribute("ProItemOrderID"));
                pdf.AddToCell2_Left(element.GetAttribute("ProItemContent"), 1, 1);
                // ProItemMemo fills the third column (评价分值) and Mark the fourth (实际得分), matching
                // the header order.
                pdf.AddToCell2(element.GetAttribute("ProItemMemo"));
                // Every element's Mark is summed, with no exclusions. An empty Mark counts as 0,
                // and a non-numeric one makes Convert.ToDecimal throw. Example: Marks 8.5, "" and
                // 3 give 11.5.
                total += Convert.ToDecimal(element.GetAttribute("Mark") == "" ? "0" : element.GetAttribute("Mark"));
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("Mark")), 1, 1);
                pdf.AddToCell2_Left(element.GetAttribute("Tip"), 1, 1);
            }
            // The label covers three columns, so it, the total and one blank cell fill all five.
            pdf.AddToCell2("合计得分", 1, 3);
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2("");
            pdf.AddInSection(table, section);
            pdf.NewSectionPage(section);
        }
    }
}
