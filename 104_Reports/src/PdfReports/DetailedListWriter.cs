/*
 * Writes one PDF section with a seven-column cost table, following the same sequence as the amount
 * list: section and heading, a header-only table from CreateTable, one row per XML node selected
 * from globalCache.doc_temp, then a total row before the table is placed in the section. Each row
 * shows two text columns, an amount, two left-aligned attributes, a value formatted by ConvertFl
 * and a closing amount. Only that closing amount feeds the running total.
 */
using Alvorio.ZTB.Core;

using iTextSharp.text;
using iTextSharp.text.pdf;
using Localization;
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml;

namespace PdfReports
{
    public class DetailedListWriter
    {
        /// <summary>
        /// 创建@S20的表格
        /// </summary>
        /// <param name="generator">PDFGenerate实例</param>
        /// <returns>返回表格实例</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTable(PDFGenerate generator)
        {
            generator.SetFont(StringTable.GetString(846), 9);
            // The relative widths sum to 15: the first column gets 1/15 of the width, the second
            // 4/15, and each of the rest 2/15.
            float[] floats = new float[] { 1f, 4f, 2f, 2f, 2f, 2f, 2f };
            var table = generator.CreatePDFTable(7, floats);
            // iTextSharp repeats the header row below at the top of every page the table continues
            // on.
            table.HeaderRows = 1;
            generator.AddToCell2(StringTable.GetString(854));
            generator.AddToCell2(StringTable.GetString(862));
            generator.AddToCell2(StringTable.GetString(11928));
            generator.AddToCell2(StringTable.GetString(11946));
            generator.AddToCell2(StringTable.GetString(10296));
            generator.AddToCell2(StringTable.GetString(11958));
            generator.AddToCell2(StringTable.GetString(2638));
            return table;
        }

        /// <summary>
        /// 写@S20的内容
        /// </summary>
        /// <param name="pdfGenerate">PDFGenerate实例</param>
        /// <param name="globalCache">ElvaLio.GlobalCache实例</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteZcbfwf(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection(StringTable.GetString(11972), 1, globalCache.chap);
            pdfGenerate.SetFont(StringTable.GetString(846), 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.GetString(11972)), section);
            pdfGenerate.SetFont(StringTable.GetString(846), 9);
            Phrase prefix = pdfGenerate.CreatePhrase(StringTable.GetString(926));
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringTable.GetString(7136) + globalCache.strDwgcBH + StringTable.GetString(7142));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(prefix, chunk), section);
            PdfPTable table = CreateTable(pdfGenerate);
            // The XPath comes from the string table. If it matches nothing, the loop is skipped
            // and the total row shows zero.
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(StringTable.GetString(11994));
            decimal totalMoney = 0;
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlElement xmlElement = (XmlElement)xmlNodeList[i];
                // The amount is converted before any cell of this row is added, so non-numeric
                // text throws before a partial row reaches the table. A blank value is replaced by
                // the fallback string first. For example, amounts 1.25 and 2.50 give a running
                // total of 3.75.
                decimal amount = Convert.ToDecimal(xmlElement.GetAttribute(StringTable.GetString(11726)) == "" ? StringTable.GetString(2786) : xmlElement.GetAttribute(StringTable.GetString(11726)));
                totalMoney += amount;
                pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.GetString(854)));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.GetString(862)), 1, 1);
                // This column is formatted from a different attribute than the one summed; the
                // summed amount appears in the last column.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.GetString(12048))), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.GetString(11946)), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.GetString(10296)), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.GetString(10474))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.GetString(11726))), 1, 1);
            }
            // The label spans six columns, leaving the seventh, the summed amount column, for the
            // total, so the row fills exactly 6 + 1 = 7 cells.
            pdfGenerate.AddToCell2(StringTable.GetString(3726), 1, 6);
            // The total is rounded to two places with halves away from zero, so 3.745 becomes
            // 3.75.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalMoney, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
