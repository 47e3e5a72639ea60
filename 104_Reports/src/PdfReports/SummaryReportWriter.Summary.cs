/*
 * Writes the summary section of a PDF report: a heading, a line made from two cached values, and a
 * table with one row per node matched in the cached XML document, followed by a total row. Amounts
 * are displayed through ConvertJE but summed from the raw attribute text. The total is rounded
 * half away from zero and then formatted the same way.
 */
using System;
using System.Xml;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Runtime.CompilerServices;
namespace PdfReports
{
    public partial class SummaryReportWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteSummary(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            XmlNodeList nodel;
            Section section = pdfGenerate.CreateSection(Localization.StringTable.Get(12308), 1, globalCache.chap);
            pdfGenerate.SetFont(Localization.StringTable.Get(846), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, Localization.StringTable.Get(12308)), section);
            pdfGenerate.SetFont(Localization.StringTable.Get(846), 9f);
            Phrase p1 = pdfGenerate.CreatePhrase(Localization.StringTable.Get(926));
            Chunk ck1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + Localization.StringTable.Get(7136) + globalCache.strDwgcBH + Localization.StringTable.Get(7142));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p1, ck1), section);
            PdfPTable table;
            table = CreateHeaderTable(pdfGenerate);
            // SelectNodes returns an empty list when nothing matches, so the table then holds only
            // a total row of zero.
            nodel = globalCache.doc_temp.SelectNodes(Localization.StringTable.Get(12336));

            decimal sum;
            sum = 0;
            for (int i = 0; i < nodel.Count; i++)
            {
                XmlNode node = nodel[i];
                // The cast throws InvalidCastException if the path matches nodes that are not
                // elements.
                XmlElement nodeElement = (XmlElement)node;
                
                // Each row has seven cells: four values, two blanks, then one more left-aligned
                // value.
                pdfGenerate.AddToCell2(nodeElement.GetAttribute(Localization.StringTable.Get(854)));
                pdfGenerate.AddToCell2_Left(nodeElement.GetAttribute(Localization.StringTable.Get(8624)), 1, 1);
                pdfGenerate.AddToCell2_Left(nodeElement.GetAttribute(Localization.StringTable.Get(12278)), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(nodeElement.GetAttribute(Localization.StringTable.Get(11726))), 1, 1);
      
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(nodeElement.GetAttribute(Localization.StringTable.Get(874)), 1, 1);


                // An empty amount falls back to a table string before parsing, and non-numeric
                // text throws FormatException.
                decimal money = Convert.ToDecimal(nodeElement.GetAttribute(Localization.StringTable.Get(11726)) == "" ? Localization.StringTable.Get(2786) : nodeElement.GetAttribute(Localization.StringTable.Get(11726)));
                sum = sum + money;

            }
            // The label spans three columns, so the total lands in the fourth, under the per-row
            // amounts. Three blanks complete the seven cells.
            pdfGenerate.AddToCell2(Localization.StringTable.Get(3726), 1, 3);
            // AwayFromZero rounds 2.345 to 2.35, where plain Math.Round would give 2.34.
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);

        }
    }
}
