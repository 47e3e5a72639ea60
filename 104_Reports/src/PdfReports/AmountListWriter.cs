/*
 * Renders one PDF section holding a titled amount table. WriteZlje builds the section and its
 * heading line, gets a header-only table from CreateTable, adds one body row per XML node selected
 * from globalCache.doc_temp, then adds a closing total row. The generator is never told which
 * table a cell belongs to, so the calls must run in this order: create the table, add header and
 * body cells, then AddInSection.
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
    public class AmountListWriter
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
            // The widths are relative and sum to 12, so the second column takes 4/12, a third of
            // the table width.
            float[] floats = new float[] { 1f, 4f, 2f, 2f, 3f };
            var table = generator.CreatePDFTable(5, floats);
            // iTextSharp repeats the first row, made of the five header cells below, at the top of
            // each page the table runs onto.
            table.HeaderRows = 1;
            generator.AddToCell2(StringTable.GetString(854));
            generator.AddToCell2(StringTable.GetString(862));
            generator.AddToCell2(StringTable.GetString(1120));
            generator.AddToCell2(StringTable.GetString(12132));
            generator.AddToCell2(StringTable.GetString(874));
            return table;
        }

        /// <summary>
        /// 写@S20的内容
        /// </summary>
        /// <param name="pdfGenerate">PDFGenerate实例</param>
        /// <param name="globalCache">ElvaLio.GlobalCache实例</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteZlje(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection(StringTable.GetString(12150), 1, globalCache.chap);
            pdfGenerate.SetFont(StringTable.GetString(846), 19, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.GetString(12150)), section);
            pdfGenerate.SetFont(StringTable.GetString(846), 9);
            Phrase prefix = pdfGenerate.CreatePhrase(StringTable.GetString(926));
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringTable.GetString(7136) + globalCache.strDwgcBH + StringTable.GetString(7142));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(prefix, chunk), section);
            PdfPTable table = CreateTable(pdfGenerate);
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(StringTable.GetString(12168));
            decimal totalMoney = 0;
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlElement xmlElement = (XmlElement)xmlNodeList[i];
                pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.GetString(854)));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.GetString(862)), 1, 1);
                pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.GetString(1120)));
                // A blank amount attribute is replaced by a fallback string before conversion. Any
                // other non-numeric text makes Convert.ToDecimal throw, which aborts the whole
                // section. Parsing follows the current culture.
                decimal amount = Convert.ToDecimal(xmlElement.GetAttribute(StringTable.GetString(12214)) == "" ? StringTable.GetString(2786) : xmlElement.GetAttribute(StringTable.GetString(12214)));
                totalMoney += amount;
                // The cell shows the raw attribute through ConvertJE, while the running total uses
                // the value parsed above.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.GetString(12214))), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.GetString(874)), 1, 1);
            }
            // The last argument spans columns: this label covers three, and the total plus one
            // empty cell fill out the five columns.
            pdfGenerate.AddToCell2(StringTable.GetString(3726), 1, 3);
            // The total is rounded to two places with halves away from zero, so 10.005 becomes
            // 10.01. If no nodes were selected, the row still appears and shows zero.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalMoney, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
