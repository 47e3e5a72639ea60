/*
 * Builds a summary PDF page of the same layout from "dwh" nodes. Each row's three amounts are not
 * read from the node itself. They are derived from its "shebei" and "caiji" children, selected by
 * their flag attribute. Each row's values are rounded for display and also added unrounded to
 * running totals. Those totals are printed in a merged-label totals row. Cells are added in strict
 * column order, since no call names a target table.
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

    public class NestedSummaryReport
    {
        /// <summary>
        /// Same five-column, single-header-row layout as the flat report. The nested table's two
        /// sub-captions are added by table2Cells.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate o)
        {
            o.SetFont("SIMSUN", 9f, 1);
            float[] widths = new float[] { 1f, 5f, 3f, 2f, 2f };
            
            PdfPTable table = o.CreatePDFTable(5, widths);
            table.HeaderRows = 1;
            o.AddToCell2("序");
            
            o.AddToCell2("单项工程名称");
            
            o.AddToCell2("控制价(元)");
            
            widths = new float[] { 2f, 2f };
            
            PdfPTable subTable = o.CreatePDFTable(widths);
            subTable.AddCell(o.CreateCell2("(其中)", 1, 2));
            table2Cells(o, subTable);
            
            o.AddToCell2(subTable, 1, 2);
            return table;
        }

        /// <summary>
        /// Adds the two sub-caption cells under the spanning caption, in the order they appear left
        /// to right.
        /// </summary>
        private static void table2Cells(PDFGenerate o, PdfPTable subTable)
        {
            subTable.AddCell(o.CreateCell2("安全文明施工费"));
            
            subTable.AddCell(o.CreateCell2("规费"));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDwhz(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Chapter chapter1 = pdfGenerate.CreateChapter("控制价汇总表");
            pdfGenerate.SetFont("SIMSUN", 18f, 1);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "控制价汇总表"), chapter1);
            pdfGenerate.SetFont("SIMSUN", 9f);
            
            Phrase phrase = pdfGenerate.CreatePhrase("建设项目名称：");

            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase, chunk), chapter1);

            PdfPTable table = CreateHeaderTable(pdfGenerate);
            pdfGenerate.SetFont("SIMSUN", 9f);
            XmlNodeList nodes = globalCache.ReadNodes("dwh");
            int index = 1;
            decimal totalAmount = 0;
            decimal totalTax = 0;
            decimal totalOther = 0;
            // Each node produces exactly five cells: sequence number, name, and three amounts.
            foreach (XmlNode node in nodes)
            {
                XmlElement element = (XmlElement) node;
                pdfGenerate.AddToCell2(index++.ToString());
                pdfGenerate.AddToCell2_Left(element.GetAttribute("dwmc"), 1, 1);

                // Reset for every node, so a node with no matching children shows 0 in all three
                // amount columns.
                decimal amount = 0;
                decimal tax = 0;
                decimal other = 0;
                
                // Only direct "shebei" children are visited, since SelectNodes is given a relative
                // name.
                foreach (XmlNode item in node.SelectNodes("shebei"))
                {
                    XmlElement itemElement = (XmlElement) item;
                    if (itemElement.GetAttribute("flag") == "2")
                    {
                        // Flag "2" sets the first amount column, flag "6" sets the third, and flag
                        // "4" adds its "shuifei" value into the middle column. Other flags are
                        // ignored.
                        amount = Convert.ToDecimal((itemElement.GetAttribute("jine") == "") ? "0" : itemElement.GetAttribute("jine"));
                    }
                    else if (itemElement.GetAttribute("flag") == "4")
                    {
                        // Unlike the other two flags, this one adds into the running value, so
                        // several flag-4 children are summed.
                        tax += Convert.ToDecimal((itemElement.GetAttribute("shuifei") == "") ? "0" : itemElement.GetAttribute("shuifei"));
                    }
                    else if (itemElement.GetAttribute("flag") == "6")
                    {
                        other = Convert.ToDecimal((itemElement.GetAttribute("jine") == "") ? "0" : itemElement.GetAttribute("jine"));
                    }
                }

                // "caiji" children with flag "F" also add their "jine" value into the same middle
                // column. For example, a shuifei of 10 plus a caiji jine of 2.5 shows 12.50.
                foreach (XmlNode material in node.SelectNodes("caiji"))
                {
                    XmlElement materialElement = (XmlElement) material;
                    if (materialElement.GetAttribute("flag") == "F")
                    {
                        tax += Convert.ToDecimal((materialElement.GetAttribute("jine") == "") ? "0" : materialElement.GetAttribute("jine"));
                    }
                }

                // Values are rounded half away from zero for display only. The unrounded values go
                // into the totals below, so the totals row can differ from the sum of the
                // displayed rows.
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(amount, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
                
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(tax, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
                
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(other, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
                totalAmount += amount;
                totalTax += tax;
                totalOther += other;
            }
            
            // The label spans two columns so the three totals sit under the amount columns.
            pdfGenerate.AddToCell2("合计", 1, 2);
            
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(totalAmount, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(totalTax, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(totalOther, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The table is added straight to the chapter, and the chapter itself is then added to
            // the document.
            pdfGenerate.AddInChapter(table, chapter1);
            pdfGenerate.AddInChapter(chapter1, true);
        }

    }
}
