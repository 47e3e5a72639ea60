/*
 * Writes a titled report section as a seven-column PDF table, one row per node selected from the
 * cached XML document, and ends it with a row holding the rounded sum of one attribute. WriteSpqz
 * first calls Create_tSPQZ for the font, table and header. It then adds cells strictly in column
 * order through the shared PDFGenerate instance, so every row must supply seven of them.
 */
using System;
using System.Xml;

using Alvorio.ZTB.Core;

using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports
{
    public class SummaryTableWriterV2
    {
        /// <summary>
        /// The body font of size 9 is set before the table is created so the header cells pick it
        /// up. The relative widths 1:4:2:2:2:2:3 total 16 shares. HeaderRows = 1 makes the first
        /// row repeat across page breaks.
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

        /// <summary>
        /// Uses globalCache.chap, strDwgcMC and doc_temp without null checks, so they must be
        /// filled before the call.
        /// </summary>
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
            XmlNodeList ListA = globalCache.doc_temp.SelectNodes(StringResources.StringTable.GetString(145440));
			decimal Id_total;
			Id_total = 0;
           
            
            for (int i = 0; i < ListA.Count; i++)
            {
                XmlElement elmtTMP = (XmlElement)ListA[i];
                // GetAttribute yields an empty string when the attribute is absent or blank, and
                // either case is replaced by string-table entry 2130 before conversion. Text that
                // is not a decimal in the current culture throws FormatException.
                Id_total += Convert.ToDecimal(elmtTMP.GetAttribute(StringResources.StringTable.GetString(132332))=="" ? StringResources.StringTable.GetString(2130) : elmtTMP.GetAttribute(StringResources.StringTable.GetString(132332)));
                // Exactly seven cells per node keep rows aligned; the summed attribute appears
                // formatted in column 6.
                pdfGenerate.AddToCell2(elmtTMP.GetAttribute(StringResources.StringTable.GetString(8)));
                pdfGenerate.AddToCell2_Left(elmtTMP.GetAttribute(StringResources.StringTable.GetString(1608)),1,1);
                pdfGenerate.AddToCell2(elmtTMP.GetAttribute(StringResources.StringTable.GetString(52)));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elmtTMP.GetAttribute(StringResources.StringTable.GetString(74))),1,1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elmtTMP.GetAttribute(StringResources.StringTable.GetString(5264))),1,1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elmtTMP.GetAttribute(StringResources.StringTable.GetString(132332))),1,1);
                pdfGenerate.AddToCell2_Left(elmtTMP.GetAttribute(StringResources.StringTable.GetString(145498)),1,1);
            }
            
            // Closing row: a blank, the label, three blanks, the total in column 6 beneath the
            // values it sums, and a final blank.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left(StringResources.StringTable.GetString(3872),1,1);
            
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Rounded to two places, half away from zero: 3.125 becomes 3.13, not 3.12. No
            // matching nodes leave the total at zero.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Id_total, 2, MidpointRounding.AwayFromZero).ToString()),1,1);
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
            #endregion write content
        }
    }
}
