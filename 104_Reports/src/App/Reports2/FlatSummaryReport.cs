/*
 * Builds the flat summary page of a PDF: a titled chapter, a line with the project name, and a
 * five-column table with one row per "dxh" node and a final totals row. CreateHeaderTable sets up
 * the header. WriteDxhz then adds cells strictly in column order, because the cell calls never
 * name a table. It adds the three amount attributes of each node to running decimal sums, which
 * are rounded only when the totals row is written.
 */
namespace App.Reports2
{
    using Alvorio.PingBiao.QingBiao;
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using PdfWriterDialog;
    using System;
    using System.Runtime.CompilerServices;
    using System.Xml;

    public class FlatSummaryReport
    {
        /// <summary>
        /// Makes a five-column table with relative widths 1:5:3:2:2 and a single header row. The
        /// last two columns are filled by a nested two-column table whose caption cell spans both
        /// of its columns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate o)
        {
            o.SetFont("SIMSUN", 9f, 1);
                
            float[] widths = new float[] { 1f, 5f, 3f, 2f, 2f };
            
            PdfPTable table = o.CreatePDFTable(5, widths);
            // One header row means this row repeats on every page when the table breaks across
            // pages.
            table.HeaderRows = 1;
            o.AddToCell2("序");
            o.AddToCell2("单项工程名称");
            
            o.AddToCell2("控制价(元)");
            
            widths = new float[] { 2f, 2f };
            
            PdfPTable subTable = o.CreatePDFTable(widths);
            subTable.AddCell(o.CreateCell2("(其中)", 1, 2));
            subTable.AddCell(o.CreateCell2("安全文明施工费"));
            
            subTable.AddCell(o.CreateCell2("规费"));
            
            // Placing the nested table across two columns completes the five-column header row: 3
            // plain cells + 2.
            o.AddToCell2(subTable, 1, 2);
            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDxhz(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Chapter chapter1 = pdfGenerate.CreateChapter("控制价汇总表");

            pdfGenerate.SetFont("SIMSUN", 18f, 1);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "控制价汇总表"), chapter1);
            pdfGenerate.SetFont("SIMSUN", 9f);

            Phrase phrase = pdfGenerate.CreatePhrase("建设项目名称：");

            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase, chunk), chapter1);
            
            // The header is drawn in its own font, so the 9-point body font must be set again
            // afterwards.
            PdfPTable table = CreateHeaderTable(pdfGenerate);
            pdfGenerate.SetFont("SIMSUN", 9f);
            
            XmlNodeList nodes = globalCache.ReadNodes("dxh");
            // These sums are kept unrounded while rows are added, so rounding happens once, on the
            // totals row.
            decimal totalAmount = 0;
            decimal totalTax = 0;
            decimal totalSafety = 0;
            int index = 1;
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlNode node = nodes[i];
                
                XmlElement element = (XmlElement) node;
                pdfGenerate.AddToCell2(index++.ToString());
                pdfGenerate.AddToCell2_Left(element.GetAttribute("dxmc"), 1, 1);

                // An empty attribute counts as zero. Text that is not a number makes
                // Convert.ToDecimal throw, which stops the whole report.
                totalAmount += Convert.ToDecimal((element.GetAttribute("jine") == "") ? "0" : element.GetAttribute("jine"));
                totalTax += Convert.ToDecimal((element.GetAttribute("shuifei") == "") ? "0" : element.GetAttribute("shuifei"));
                totalSafety += Convert.ToDecimal((element.GetAttribute("anquanwenming") == "") ? "0" : element.GetAttribute("anquanwenming"));
                
                // Each row shows the raw attribute text formatted by ConvertJE, not the parsed and
                // rounded value.
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute("jine")), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute("shuifei")), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute("anquanwenming")), 1, 1);
            }
            // The label spans the sequence and name columns, so the three totals line up under the
            // amount columns.
            pdfGenerate.AddToCell2("合计", 1, 2);
            
            // Rounding is to two places with midpoints away from zero. For example, rows of 1.005
            // and 2.0 sum to 3.005, which is shown as 3.01.
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(totalAmount, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
            
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(totalTax, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
            
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(totalSafety, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
            
            pdfGenerate.AddInSection(table, chapter1);
            pdfGenerate.AddInChapter(chapter1, true);
        }

    }
}
