/*
 * Builds one numbered section of a PDF report from nodes of the cached XML document. The section
 * has a title, a label phrase followed by globalCache.strDwgcMC, and a seven-column table with one
 * row per node plus a closing total row. WriteSection starts the table and its header through
 * Create_tZCBFWF, then appends every row cell through the same PDFGenerate instance in column
 * order. A decimal running total of one attribute is kept across the loop and written, rounded to
 * two places, under the last column.
 */
using System;
using System.Xml;

using Alvorio.ZTB.Core;

using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports
{
    public class ConditionalTableWriter
    {
        /// <summary>
        /// Sets the 9-point body font before building the table so header cells use it. The
        /// relative widths 1:4:2:2:2:2:2 give the second column 4 of the 15 shares. HeaderRows = 1
        /// makes iTextSharp repeat the first row, filled by the seven calls below, on each page the
        /// table spans.
        /// </summary>
        private static PdfPTable Create_tZCBFWF(PDFGenerate o)
        {
            #region create fonts

            o.SetFont(StringResources.StringTable.GetString(0), 9f);

            #endregion create fonts

            #region create pdf table

            float[] widths = new float[] { 1f, 4f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable t = o.CreatePDFTable(7, widths);
            t.HeaderRows = 1;

            // table header
            o.AddToCell2(StringResources.StringTable.GetString(8));
            o.AddToCell2(StringResources.StringTable.GetString(1608));
            o.AddToCell2(StringResources.StringTable.GetString(150228));
            o.AddToCell2(StringResources.StringTable.GetString(150246));
            o.AddToCell2(StringResources.StringTable.GetString(140500));
            o.AddToCell2(StringResources.StringTable.GetString(135602));
            o.AddToCell2(StringResources.StringTable.GetString(2280));

            #endregion create pdf table

            return t;
        }

        /// <summary>
        /// Reads globalCache.chap, strDwgcMC and doc_temp directly, so all three must be set before
        /// this is called.
        /// </summary>
        public static void WriteSection(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            #region write section title

            Section section = pdfGenerate.CreateSection(StringResources.StringTable.GetString(150258), 1, globalCache.chap);

            // The title paragraph uses size 18 with style 1, and the font goes back to 9 right
            // after so the label phrase and table are not set at title size.
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18f, 1);
            pdfGenerate.AddInSection(
                pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(150258)), section);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);

            Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringTable.GetString(134));

            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);

            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);

            #endregion write section title

            #region write content

            PdfPTable table = Create_tZCBFWF(pdfGenerate);
            // Kept as decimal so attribute values with decimal fractions add up exactly before the
            // single rounding at the end.
            decimal Id_total;
            Id_total = 0;
            XmlNodeList ListA = globalCache.doc_temp.SelectNodes(StringResources.StringTable.GetString(150290));
            for (int i = 0; i < ListA.Count; i++)
            {
                XmlElement elmtTMP = (XmlElement)ListA[i];
                // XmlElement.GetAttribute returns an empty string for a missing attribute as well
                // as an empty one, so both take the string-table fallback instead of reaching
                // Convert.ToDecimal. Any other non-numeric text still throws FormatException and
                // aborts the section. Every node adds to the total, whichever branch below it
                // takes.
                Id_total += Convert.ToDecimal(elmtTMP.GetAttribute(StringResources.StringTable.GetString(133130))=="" ? StringResources.StringTable.GetString(2130) : elmtTMP.GetAttribute(StringResources.StringTable.GetString(133130)));
                // For the two matched values of the attribute shown in the second column, the
                // third column gets fixed string-table text. For any other value it gets the
                // formatted attribute 150394, which then appears in both the third and fifth
                // columns.
                if (elmtTMP.GetAttribute(StringResources.StringTable.GetString(1608)) == StringResources.StringTable.GetString(150344))
                {
                    // Each branch emits exactly seven cells, one per column; a different count
                    // would shift all later cells into the wrong columns.
                    pdfGenerate.AddToCell2(elmtTMP.GetAttribute(StringResources.StringTable.GetString(8)));
                    pdfGenerate.AddToCell2_Left(elmtTMP.GetAttribute(StringResources.StringTable.GetString(1608)), 1, 1);
                    pdfGenerate.AddToCell2_Right(StringResources.StringTable.GetString(150372), 1, 1);
                    pdfGenerate.AddToCell2_Left(elmtTMP.GetAttribute(StringResources.StringTable.GetString(150246)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elmtTMP.GetAttribute(StringResources.StringTable.GetString(150394))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(elmtTMP.GetAttribute(StringResources.StringTable.GetString(135830))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elmtTMP.GetAttribute(StringResources.StringTable.GetString(133130))), 1, 1);
                }
                else if (elmtTMP.GetAttribute(StringResources.StringTable.GetString(1608)) == StringResources.StringTable.GetString(150406))
                {
                    pdfGenerate.AddToCell2(elmtTMP.GetAttribute(StringResources.StringTable.GetString(8)));
                    pdfGenerate.AddToCell2_Left(elmtTMP.GetAttribute(StringResources.StringTable.GetString(1608)), 1, 1);
                    pdfGenerate.AddToCell2_Right(StringResources.StringTable.GetString(150430), 1, 1);
                    pdfGenerate.AddToCell2_Left(elmtTMP.GetAttribute(StringResources.StringTable.GetString(150246)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elmtTMP.GetAttribute(StringResources.StringTable.GetString(150394))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(elmtTMP.GetAttribute(StringResources.StringTable.GetString(135830))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elmtTMP.GetAttribute(StringResources.StringTable.GetString(133130))), 1, 1);
                }
                else
                {
                    pdfGenerate.AddToCell2(elmtTMP.GetAttribute(StringResources.StringTable.GetString(8)));
                    pdfGenerate.AddToCell2_Left(elmtTMP.GetAttribute(StringResources.StringTable.GetString(1608)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elmtTMP.GetAttribute(StringResources.StringTable.GetString(150394))), 1, 1);
                    pdfGenerate.AddToCell2_Left(elmtTMP.GetAttribute(StringResources.StringTable.GetString(150246)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elmtTMP.GetAttribute(StringResources.StringTable.GetString(150394))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(elmtTMP.GetAttribute(StringResources.StringTable.GetString(135830))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elmtTMP.GetAttribute(StringResources.StringTable.GetString(133130))), 1, 1);
                }
            }
            // Closing row: blanks in column 1 and columns 3–6, the label in column 2, and the
            // total in column 7, the column that shows the attribute being summed.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(5256));
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Rounds half away from zero. For example, values 10.005 and 2.5 sum to 12.505 and
            // print as 12.51, where banker's rounding would give 12.50. With no matching nodes the
            // total stays zero.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Id_total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
            #endregion write content
        }
    }
}
