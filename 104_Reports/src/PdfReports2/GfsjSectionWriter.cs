/*
 * Writes one report section: an 18-point bold title, a 9-point caption line joining two
 * globalCache fields with fixed strings, and a six-column table. WriteGFSJ builds the table header
 * first, then appends six cells per XML element matched in globalCache.doc_temp, then a closing
 * row. It adds the table to the section only after all rows exist. Cells are added through
 * pdfGenerate rather than through the table reference, so the order of the calls decides where
 * each cell lands.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
using System.Windows.Forms;

namespace PdfReports2
{
    public class GfsjSectionWriter
    {
        /// <summary>
        /// HeaderRows = 1 makes iTextSharp repeat the title row on every page the table spans.
        /// Widths 1,5,5,2,2,2 are relative: out of 17 parts, columns 2 and 3 get 5 parts each.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(StringResources.Strings.Get(872), 9);
            float[] arWidth = new float[] { 1, 5, 5, 2, 2, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(6, arWidth);
            table.HeaderRows=1;
            pdfGenerate.AddToCell2(StringResources.Strings.Get(880));
            pdfGenerate.AddToCell2(StringResources.Strings.Get(888));
            pdfGenerate.AddToCell2(StringResources.Strings.Get(12358));
            pdfGenerate.AddToCell2(StringResources.Strings.Get(13228));
            pdfGenerate.AddToCell2(StringResources.Strings.Get(13240));
            pdfGenerate.AddToCell2(StringResources.Strings.Get(1776));
            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteGFSJ(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection(StringResources.Strings.Get(13258), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.Strings.Get(872), 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.Strings.Get(13258)), section);
            pdfGenerate.SetFont(StringResources.Strings.Get(872), 9);
            Phrase phrase = pdfGenerate.CreatePhrase(StringResources.Strings.Get(944));
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringResources.Strings.Get(7796) + globalCache.strDwgcBH + StringResources.Strings.Get(7802));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);

            PdfPTable table = CreateHeaderTable(pdfGenerate);
            XmlNodeList nodeList = globalCache.doc_temp.SelectNodes(StringResources.Strings.Get(13322));
            // Six cells per element fill exactly one row. Columns 4 and 6 stay blank, and column 5
            // holds the attribute formatted by PDFGenerate.ConvertFl. If nothing matches, only the
            // header and the closing row appear.
            for (int i = 0; i < nodeList.Count; i++)
            {
                XmlNode node = nodeList[i];
                XmlElement retElement = (XmlElement)node;
                pdfGenerate.AddToCell2(retElement.GetAttribute(StringResources.Strings.Get(880)));
                pdfGenerate.AddToCell2_Left(retElement.GetAttribute(StringResources.Strings.Get(1382)), 1, 1);
                pdfGenerate.AddToCell2_Left(retElement.GetAttribute(StringResources.Strings.Get(13358)), 1, 1);
                pdfGenerate.AddToCell2_Left("", 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(retElement.GetAttribute(StringResources.Strings.Get(12568))), 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
            }
            // The second argument is the column span: 5 plus the blank cell of 1 completes a
            // six-column row.
            pdfGenerate.AddToCell2(StringResources.Strings.Get(1880), 1, 5);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddInSection(table, section);

            pdfGenerate.NewSectionPage(section);
        }
    }
}
