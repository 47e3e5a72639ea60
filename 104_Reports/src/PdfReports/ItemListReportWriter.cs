/*
 * Writes a PDF section listing selected items from the cached working XML document as a numbered
 * five-column table. WriteZyjx creates the section, heading and caption, and builds the header row
 * through Table2. It then writes one row per selected element, adds the table and starts a new
 * page for the section. Cells go in through pdfGenerate, so the table has to be created before the
 * rows are written.
 */
using System.Xml;
using iTextSharp.text;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using ElvaLio;
using ReportStrings;

namespace PdfReports
{
    public class ItemListReportWriter
    {
        public static void WriteZyjx(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection(StringLookup.jij5T50caT(6378), 1, globalCache.chap);
            pdfGenerate.SetFont(StringLookup.jij5T50caT(96), 16, iTextSharp.text.Font.BOLD);
            
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringLookup.jij5T50caT(6378)), section);
            
            pdfGenerate.SetFont(StringLookup.jij5T50caT(96), 12, iTextSharp.text.Font.BOLD);
            Phrase pp;
            Chunk cc;
            pp = pdfGenerate.CreatePhrase(StringLookup.jij5T50caT(2532));
            pdfGenerate.SetFont(StringLookup.jij5T50caT(118), 12);
            // The caption joins globalCache.strXMMC and globalCache.strDwgcMC with a lookup
            // separator between them.
            cc = pdfGenerate.CreateChunk(globalCache.strXMMC + StringLookup.jij5T50caT(2558) + globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(pp, cc), section);
            PdfPTable mTable = Table2(pdfGenerate);
            pdfGenerate.SetFont(StringLookup.jij5T50caT(0), 10);

            XmlNodeList list = globalCache.doc_temp.SelectNodes(StringLookup.jij5T50caT(4820));
            decimal j = 1;
            for (int i = 0; i < list.Count; i++)
            {
                XmlNode node = list[i];
                XmlElement element = (XmlElement)node;
                // Only elements whose attribute equals the expected lookup value get a row. j
                // counts written rows only, so numbering stays consecutive when elements are
                // skipped. Example: five selected elements where the second fails the test are
                // numbered 1 to 4.
                if (element.GetAttribute(StringLookup.jij5T50caT(4878)) == StringLookup.jij5T50caT(3488))
                {
                    // Each row adds exactly five cells, one per column. The fourth value passes
                    // through PDFGenerate.TrimDouble; the fifth is written as read.
                    pdfGenerate.AddToCell2(j.ToString());
                    pdfGenerate.AddToCell2_Left(element.GetAttribute(StringLookup.jij5T50caT(184)), 1, 1);
                    pdfGenerate.AddToCell2(element.GetAttribute(StringLookup.jij5T50caT(192)));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.TrimDouble(element.GetAttribute(StringLookup.jij5T50caT(282))), 1, 1);
                    pdfGenerate.AddToCell2_Right(element.GetAttribute(StringLookup.jij5T50caT(290)), 1, 1);
                    j++;
                }
            }

            pdfGenerate.AddInSection(mTable, section);
            pdfGenerate.NewSectionPage(section);
        }
        /// <summary>
        /// The relative widths 1:5:2:2:2 make the second column the widest. HeaderRows at 1 repeats
        /// the header row on each page the table spans.
        /// </summary>
        private static PdfPTable Table2(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(StringLookup.jij5T50caT(0), 10, Font.BOLD);
            float[] widths = new float[] { 1f, 5f, 2f, 2f,2f };
            PdfPTable pTable = pdfGenerate.CreatePDFTable(5, widths);
          
            pTable.HeaderRows = 1;
           
            pdfGenerate.AddToCell2(StringLookup.jij5T50caT(8));
            pdfGenerate.AddToCell2(StringLookup.jij5T50caT(6362));
            pdfGenerate.AddToCell2(StringLookup.jij5T50caT(28));
            pdfGenerate.AddToCell2(StringLookup.jij5T50caT(6352));
            pdfGenerate.AddToCell2(StringLookup.jij5T50caT(424));
            return pTable;
        }
    }
}
