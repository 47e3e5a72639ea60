/*
 * Renders a ten-column PDF table listing the elements that an XPath query selects from
 * globalCache.doc_temp. Each row is numbered, and one amount column is summed into a closing total
 * row. WriteFbrCl opens the section and heading, gets the table and header row from
 * CreateHeaderTable, then appends cells one at a time through pdfGenerate. Each row's call order
 * therefore fixes its columns, and the table is added to the section only after the total row.
 */
using Alvorio.ZTB.Core;

using System;

using System.Text;
using System.Data;
using System.Xml;


using iTextSharp.text;
using iTextSharp.text.pdf;

using ElvaLio;

namespace PdfReports
{
    public class FbrReportWriter
    {
        /// <summary>
        /// 分部人材机表
        /// </summary>
        /// <param name="pdfGenerate"></param>
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9);
            // Ten relative widths, one per header cell added below. HeaderRows = 1 makes that row
            // repeat on each page.
            float[] widths = new float[] { 1, 3, 4, 2, 2, 2, 2, 2, 2, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(10, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(8));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(3988));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(9476));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(2126));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(2134));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(64));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(78));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(9512));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(9524));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(92));
            return table;
        }

        public static void WriteFbrCl(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            XmlNodeList nodes;
            Section section = pdfGenerate.CreateSection(StringResources.StringTable.GetString(9536), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(9536)), section);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9);
            Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringTable.GetString(216));
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringResources.StringTable.GetString(238) + globalCache.strDwgcBH + StringResources.StringTable.GetString(244));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable table = CreateHeaderTable(pdfGenerate);

            // SelectNodes returns matches in document order. When nothing matches, the loop adds
            // no rows and the total row shows a sum of 0.
            nodes = globalCache.doc_temp.SelectNodes(StringResources.StringTable.GetString(9410));

            // seq counts from 1 and is printed before it is incremented, so rows read 1, 2, 3 in
            // query order.
            decimal seq = 1;
            decimal jeheji = 0;

            for (int i = 0; i < nodes.Count; i++)
            {
                XmlElement xe = (XmlElement)nodes[i];

                pdfGenerate.AddToCell2((seq++).ToString());
                pdfGenerate.AddToCell2(xe.GetAttribute(StringResources.StringTable.GetString(4230)));
                // The third column joins two attributes with a fixed table string between them.
                // Each row adds 1 + 1 + 1 + 1 + 3 + 3 = 10 cells.
                pdfGenerate.AddToCell2_Left(xe.GetAttribute(StringResources.StringTable.GetString(1746)) + StringResources.StringTable.GetString(1626) + xe.GetAttribute(StringResources.StringTable.GetString(2942)), 1, 1);
                pdfGenerate.AddToCell2(xe.GetAttribute(StringResources.StringTable.GetString(136)));
                // Only the attribute printed in the seventh column is summed. An empty value is
                // swapped for a fixed table string first; a non-numeric one makes
                // Convert.ToDecimal throw FormatException.
                jeheji += Convert.ToDecimal((xe.GetAttribute(StringResources.StringTable.GetString(160)) == "") ? StringResources.StringTable.GetString(408) : xe.GetAttribute(StringResources.StringTable.GetString(160)));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute(StringResources.StringTable.GetString(144))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute(StringResources.StringTable.GetString(152))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute(StringResources.StringTable.GetString(160))), 1, 1);
                pdfGenerate.AddToCell2_Left(xe.GetAttribute(StringResources.StringTable.GetString(9570)), 1, 1);
                pdfGenerate.AddToCell2_Left(xe.GetAttribute(StringResources.StringTable.GetString(9582)), 1, 1);
                pdfGenerate.AddToCell2_Left(xe.GetAttribute(StringResources.StringTable.GetString(168)), 1, 1);
            }

            // Total row: the label spans four columns and fixed strings fill columns five and six.
            // The sum, rounded away from zero to two places, falls in column seven under the
            // summed attribute, and three more fixed strings fill the rest, 4 + 2 + 1 + 3 = 10.
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(3980), 1, 4);
            pdfGenerate.AddToCell2_Left(StringResources.StringTable.GetString(408), 1, 1);
            pdfGenerate.AddToCell2_Left(StringResources.StringTable.GetString(408), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Convert.ToString(Math.Round(jeheji, 2, MidpointRounding.AwayFromZero))), 1, 1);
            pdfGenerate.AddToCell2_Left(StringResources.StringTable.GetString(408), 1, 1);
            pdfGenerate.AddToCell2_Left(StringResources.StringTable.GetString(408), 1, 1);
            pdfGenerate.AddToCell2_Left(StringResources.StringTable.GetString(408), 1, 1);

            // The table joins the section only after its last cell, then NewSectionPage is called
            // on that section.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
