/*
 * Builds one section inside globalCache.chap: two 18-point heading paragraphs, a 9-point line
 * joining strXMMC and strDwgcMC, and then a six-column table that holds only its header row.
 * NewSectionPage is called once everything is in the section. CreateHeaderTable sets the font and
 * adds the header cells through the same PDFGenerate that WriteCertificateSection uses, so the
 * font set there carries into the table.
 */
using Alvorio.ZTB.Core;

using iTextSharp.text;

using iTextSharp.text.pdf;

using System.Runtime.CompilerServices;



namespace App.Reports.Cover
{
    public class CertificateSectionBdh
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate o)
        {
            o.SetFont(TextResources.StringTable.FdcRghE1Rx(320), 9f);
            // These are relative column widths that sum to 13, so the second column gets 4/13
            // (about 31%) and each of the last four gets 2/13 (about 15%).
            float[] s = new float[]
            {
                1f,
                4f,
                2f,
                2f,
                2f,
                2f
            };
            PdfPTable pdfPTable = o.CreatePDFTable(6, s);
            // The six cells added next fill exactly one row, so HeaderRows = 1 marks all of them
            // as the header row that iTextSharp repeats when the table spans pages.
            pdfPTable.HeaderRows = 1;
            o.AddToCell2(TextResources.StringTable.FdcRghE1Rx(328));
            o.AddToCell2(TextResources.StringTable.FdcRghE1Rx(1568));
            o.AddToCell2(TextResources.StringTable.FdcRghE1Rx(2106));
            o.AddToCell2(TextResources.StringTable.FdcRghE1Rx(2120));
            o.AddToCell2(TextResources.StringTable.FdcRghE1Rx(2140));
            o.AddToCell2(TextResources.StringTable.FdcRghE1Rx(412));
            return pdfPTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCertificateSection(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection(TextResources.StringTable.FdcRghE1Rx(2160), 1, globalCache.chap);
            pdfGenerate.SetFont(TextResources.StringTable.FdcRghE1Rx(320), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, TextResources.StringTable.FdcRghE1Rx(1762)), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, TextResources.StringTable.FdcRghE1Rx(2236)), section);
            pdfGenerate.SetFont(TextResources.StringTable.FdcRghE1Rx(320), 9f);
            Phrase phrase = pdfGenerate.CreatePhrase(TextResources.StringTable.FdcRghE1Rx(524));
            Chunk ch = pdfGenerate.CreateChunk(globalCache.strXMMC + TextResources.StringTable.FdcRghE1Rx(2036) + globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, ch), section);
            // No data rows are added after the header here, so the table placed in the section
            // holds only that one row.
            PdfPTable t = CertificateSectionBdh.CreateHeaderTable(pdfGenerate);
            pdfGenerate.AddInSection(t, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
