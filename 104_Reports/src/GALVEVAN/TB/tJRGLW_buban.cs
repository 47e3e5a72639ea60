/*
 * Builds one PDF section: a bold 16-point heading, a label followed by globalCache.strDwgcMC, then
 * a six-column table of detail rows read from globalCache.doc_temp and closed by a rounded total
 * row. WriteJrglw drives it, and CreateTable sets up the columns and the header row. Every cell
 * after that is pushed through pdfGenerate in reading order, so each data row must supply exactly
 * six cells. Rows come from a three-level XML walk: the first two levels are filtered on the same
 * attribute, and the third is taken whole while bd sums one of its attributes.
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

    public class tJRGLW_buban
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 10f, 1);
            // Relative widths give the second column 5 of 15 parts, a third of the table, and the
            // other five columns 2 parts each; the array must keep six entries to match the 6
            // passed to CreatePDFTable.
            float[] widths = new float[] { 2f, 5f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
            // Marks the first row, made of the six cells added next, as the header, so iTextSharp
            // repeats it when the table breaks across pages.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(10014));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(136232));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(2126));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(2262));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(4806));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(4814));
            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteJrglw(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection(StringResources.StringTable.GetString(138578), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 16f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(138578)), section);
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
                // Only groups whose attribute equals this one value are read; any other group is
                // skipped along with everything under it.
                if (group.GetAttribute(StringResources.StringTable.GetString(138184)) == StringResources.StringTable.GetString(138548))
                {
                    foreach (XmlElement item in groupNode.SelectNodes(StringResources.StringTable.GetString(136920)))
                    {
                        if (item.GetAttribute(StringResources.StringTable.GetString(138184)) == StringResources.StringTable.GetString(93698))
                        {
                            foreach (XmlElement detail in item.SelectNodes(StringResources.StringTable.GetString(136920)))
                            {
                                // An empty amount counts as 0, so details holding "" and "10.5"
                                // leave bd at 10.5; a non-numeric value makes Convert.ToDecimal
                                // throw. The same attribute is printed in the last column, so the
                                // total matches the sum of that column.
                                bd += Convert.ToDecimal(detail.GetAttribute(StringResources.StringTable.GetString(138250)) == "" ? "0" : detail.GetAttribute(StringResources.StringTable.GetString(138250)));
                                pdfGenerate.AddToCell2(detail.GetAttribute(StringResources.StringTable.GetString(138230)));
                                pdfGenerate.AddToCell2_Left(detail.GetAttribute(StringResources.StringTable.GetString(138210)), 1, 1);
                                pdfGenerate.AddToCell2(detail.GetAttribute(StringResources.StringTable.GetString(137022)));
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detail.GetAttribute(StringResources.StringTable.GetString(137034))), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detail.GetAttribute(StringResources.StringTable.GetString(137044))), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detail.GetAttribute(StringResources.StringTable.GetString(138250))), 1, 1);
                            }
                        }
                    }
                }
            }
            // The 5 equals the number of columns before the last in this six-column table, so this
            // label and the amount cell after it make up one full row.
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(3980), 1, 5);
            // Rounds to two places with midpoints away from zero, so 0.125 becomes 0.13 instead of
            // the 0.12 that default banker's rounding would give.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(bd, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
