/*
 * Builds one summary section of a PDF report. WriteSummarySection adds a heading and an intro line
 * made from values in the shared cache, then gets a five-column table from CreateSummaryTable. It
 * adds one row per XML node selected from the cached document, keeps a running total of one
 * attribute, and ends with a total row. The cells are passed to pdfGenerate rather than to the
 * table, so the order of the calls sets the column each value lands in.
 */
using System;
using System.Text;
using System.Data;
using System.Security;
using System.Management;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using StringResources;

namespace PdfReports2
{
    public partial class SummaryReportWriter2
    {
        private static PdfPTable CreateSummaryTable(PDFGenerate pdf)
        {
            pdf.SetFont(StringTable.GetString(0), 9f, 1);
            // The widths are relative, so the second and third columns get three elevenths of the
            // width each.
            float[] widths = new float[]
            {
                1,
                3,
                3,
                2,
                2
            };
            iTextSharp.text.pdf.PdfPTable table = pdf.CreatePDFTable(5, widths);
            // With HeaderRows set to 1, the first row built below is repeated at the top of each
            // page the table spans.
            table.HeaderRows = 1;
            pdf.AddToCell2(StringTable.GetString(8));
            pdf.AddToCell2(StringTable.GetString(15068));
            pdf.AddToCell2(StringTable.GetString(3616));
            pdf.AddToCell2(StringTable.GetString(4232));
            pdf.AddToCell2(StringTable.GetString(330));
            return table;
        }

        public static void WriteSummarySection(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            iTextSharp.text.Section section = pdfGenerate.CreateSection(StringTable.GetString(15632), 1, globalCache.chap);
            pdfGenerate.SetFont(StringTable.GetString(0), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.GetString(15632)), section);
            pdfGenerate.SetFont(StringTable.GetString(0), 9f);
            iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase(StringTable.GetString(108));
            iTextSharp.text.Chunk chunk = pdfGenerate.CreateChunk(string.Concat(new string[]
            {
                globalCache.strDwgcMC,
                StringTable.GetString(122),
                globalCache.strDwgcBH,
                StringTable.GetString(128)
            }));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            iTextSharp.text.pdf.PdfPTable table = SummaryReportWriter2.CreateSummaryTable(pdfGenerate);
            pdfGenerate.SetFont(StringTable.GetString(0), 9f);
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(StringTable.GetString(15656));
            // The total starts at zero, so an empty node list gives a total row showing zero.
            decimal total = default(decimal);
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlNode xmlNode = xmlNodeList[i];
                // The cast throws InvalidCastException if the query selects a node that is not an
                // element.
                XmlElement xmlElement = (XmlElement)xmlNode;
                pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.GetString(622)));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.GetString(194)), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.GetString(15620)), 1, 1);
                // An empty amount is replaced by a fallback string before parsing, and text
                // Convert.ToDecimal cannot parse throws FormatException.
                total += System.Convert.ToDecimal((xmlElement.GetAttribute(StringTable.GetString(234)) == "") ? StringTable.GetString(242) : xmlElement.GetAttribute(StringTable.GetString(234)));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.GetString(234))), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.GetString(674)), 1, 1);
            }
            // The label spans three columns; with the total and the empty cell after it, the row
            // fills all five.
            pdfGenerate.AddToCell2(StringTable.GetString(248), 1, 3);
            // Rounding away from zero gives 12.35 for 12.345, where the default banker's rounding
            // would give 12.34.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
