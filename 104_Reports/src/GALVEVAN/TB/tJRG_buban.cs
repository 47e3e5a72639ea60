/*
 * Builds a PDF section in the same layout: a 16-point heading, a label with globalCache.strDwgcMC,
 * then a three-column table filled from globalCache.doc_temp and ended by a total row. Only two
 * XML levels are walked: groups that match one attribute value, then items whose same attribute
 * equals any of three values. Each matching item gives one row. bd accumulates the amount
 * attribute of every row written, and the rounded sum is printed under the amount column.
 */
namespace GALVEVAN.TB
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Xml;
    using Alvorio.PingBiao.QingBiao;
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using Microsoft.Practices.EnterpriseLibrary.Data;
    using System.Data;
    using System.Data.OracleClient;

    public class tJRG_buban
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f, 1);
            // Relative widths of 4:2:2 give the first column half the table; keep three entries to
            // match the column count.
            float[] widths = new float[] { 4f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(3, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(2118));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(2536));
            pdfGenerate.AddToCell2("单价部分合计");
            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteJrg(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection(StringResources.StringTable.GetString(138598), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 16f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(138598)), section);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 12f, 1);
            Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringTable.GetString(138128));
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 12f);
            Chunk c = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, c), section);
            PdfPTable table = CreateTable(pdfGenerate);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 10f);
            XmlNode node = globalCache.doc_temp.SelectSingleNode(StringResources.StringTable.GetString(136888));
            decimal bd = 0M;
            foreach (XmlNode groupNode in node.SelectNodes(StringResources.StringTable.GetString(136920)))
            {
                XmlElement group = (XmlElement) groupNode;
                if (group.GetAttribute(StringResources.StringTable.GetString(138184)) == StringResources.StringTable.GetString(138548))
                {
                    foreach (XmlElement item in groupNode.SelectNodes(StringResources.StringTable.GetString(136920)))
                    {
                        // The three accepted values are checked against the same attribute. An
                        // item that matches none of them adds no row and nothing to bd, and its
                        // children are never read.
                        if ((item.GetAttribute(StringResources.StringTable.GetString(138184)) == StringResources.StringTable.GetString(93698)) || (item.GetAttribute(StringResources.StringTable.GetString(138184)) == StringResources.StringTable.GetString(93706)) || (item.GetAttribute(StringResources.StringTable.GetString(138184)) == StringResources.StringTable.GetString(93714)))
                        {
                            // Empty amounts are taken as 0, so items holding "", "3" and "4.25"
                            // bring bd to 7.25.
                            bd += Convert.ToDecimal(item.GetAttribute(StringResources.StringTable.GetString(138250)) == "" ? "0" : item.GetAttribute(StringResources.StringTable.GetString(138250)));
                            // These three cells follow the header order set in CreateTable;
                            // reordering them would put values under the wrong headings.
                            pdfGenerate.AddToCell2_Left(item.GetAttribute(StringResources.StringTable.GetString(138210)), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(StringResources.StringTable.GetString(138250))), 1, 1);
                            pdfGenerate.AddToCell2_Left(item.GetAttribute(StringResources.StringTable.GetString(138614)), 1, 1);
                        }
                    }
                }
            }
            // The total row is built from three single cells: this label, the rounded sum, and an
            // empty string that fills the third column so the row is complete.
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(3980));
            // Math.Round with AwayFromZero turns a sum of 7.245 into 7.25 before it is formatted.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(bd, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
