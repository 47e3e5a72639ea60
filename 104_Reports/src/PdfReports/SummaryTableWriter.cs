/*
 * Renders a titled section of a PDF report as a seven-column table filled from nodes of the cached
 * XML document, one row per node, followed by a total row. WriteSpqz starts the table through
 * Create_tSPQZ and then feeds every cell through the same PDFGenerate instance in column order.
 * Along the way it sums one attribute as a decimal for the closing row.
 */
using System;
using System.Xml;

using Alvorio.ZTB.Core;

using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports
{
    public class SummaryTableWriter
    {
        /// <summary>
        /// The 9-point font is set before the table so header and body cells use it. The widths
        /// 1:4:2:2:2:2:3 give the last column 3 of the 16 shares. HeaderRows = 1 repeats the header
        /// row on each page.
        /// </summary>
        private static PdfPTable Create_tSPQZ(PDFGenerate o)
        {
            #region create fonts

            o.SetFont(StringResources.StringTable.GetString(0), 9f);

            #endregion create fonts

            #region create pdf table

            float[] widths = new float[] { 1f, 4f, 2f, 2f, 2f, 2f, 3f };
            PdfPTable t = o.CreatePDFTable(7, widths);
            t.HeaderRows = 1;

            // table header
            o.AddToCell2(StringResources.StringTable.GetString(8));
            o.AddToCell2(StringResources.StringTable.GetString(145362));
            o.AddToCell2(StringResources.StringTable.GetString(1912));
            o.AddToCell2(StringResources.StringTable.GetString(74));
            o.AddToCell2(StringResources.StringTable.GetString(7620));
            o.AddToCell2(StringResources.StringTable.GetString(82));
            o.AddToCell2(StringResources.StringTable.GetString(145384));

            #endregion create pdf table

            return t;
        }

        public static void WriteSpqz(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            #region write section title

            Section section = pdfGenerate.CreateSection(StringResources.StringTable.GetString(145402), 1, globalCache.chap);

            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18f, 1);
            pdfGenerate.AddInSection(
                pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(145402)), section);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);

            Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringTable.GetString(134));

            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);

            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);

            #endregion write section title

            #region write content

            PdfPTable table = Create_tSPQZ(pdfGenerate);
            // Zero matching nodes still yield a table with the header and a total row showing
            // zero.
            XmlNodeList ListA = globalCache.doc_temp.SelectNodes(StringResources.StringTable.GetString(145440));
			decimal Id_total;
			Id_total = 0;
           
            
            for (int i = 0; i < ListA.Count; i++)
            {
                XmlElement elmtTMP = (XmlElement)ListA[i];
                // A missing attribute reads as an empty string just like an empty one, and both
                // fall back to string-table entry 2130. Other non-numeric text makes
                // Convert.ToDecimal throw and stops the section.
                Id_total += Convert.ToDecimal(elmtTMP.GetAttribute(StringResources.StringTable.GetString(132332))=="" ? StringResources.StringTable.GetString(2130) : elmtTMP.GetAttribute(StringResources.StringTable.GetString(132332)));
                // Seven cells per node, matching the seven columns; the summed attribute is shown
                // formatted in the sixth column.
                pdfGenerate.AddToCell2(elmtTMP.GetAttribute(StringResources.StringTable.GetString(8)));
                pdfGenerate.AddToCell2_Left(elmtTMP.GetAttribute(StringResources.StringTable.GetString(1608)),1,1);
                pdfGenerate.AddToCell2(elmtTMP.GetAttribute(StringResources.StringTable.GetString(52)));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elmtTMP.GetAttribute(StringResources.StringTable.GetString(74))),1,1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elmtTMP.GetAttribute(StringResources.StringTable.GetString(5264))),1,1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elmtTMP.GetAttribute(StringResources.StringTable.GetString(132332))),1,1);
                pdfGenerate.AddToCell2_Left(elmtTMP.GetAttribute(StringResources.StringTable.GetString(145498)),1,1);
            }
            
            // Total row: the label sits in column 2 and the rounded sum sits in column 6, under
            // the per-row values it adds up. The trailing blank completes the seven cells.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left(StringResources.StringTable.GetString(3872),1,1);
            
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Half-away-from-zero rounding: a sum of 12.505 prints as 12.51 and -12.505 as -12.51.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Id_total, 2, MidpointRounding.AwayFromZero).ToString()),1,1);
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
            #endregion write content
        }
    }
}
