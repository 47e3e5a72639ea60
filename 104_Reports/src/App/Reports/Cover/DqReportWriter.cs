/*
 * Builds the same nine-column item table as BdhReportWriter, but one counter numbers the rows
 * across all four XPath queries on globalCache.doc_temp. After the header row, the first query's
 * items are listed. A fixed row then takes the next number, and the second query's nodes follow it
 * as sub-items numbered from that row. The third and fourth queries continue the main count. No
 * label rows separate the groups, and the second column is left-aligned.
 */
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace App.Reports.Cover
{
    public class DqReportWriter
    {
        /// <summary>
        /// The widths 1, 4, 4, 4, 2, 2, 2, 2, 2 sum to 23, giving the first column about 4% of the
        /// width and each of the three wide columns about 17%. The nine header cells form the row
        /// that HeaderRows = 1 repeats on each page.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateItemTable(PDFGenerate o) {
            PdfPTable table;
            float[] widths ={1f, 4f, 4f, 4f, 2f, 2f, 2f, 2f, 2f};
            // The font must be set before CreatePDFTable so that the header cells use it.
            o.SetFont(TextResources.StringTable.GetString(320), 9f);
            table=o.CreatePDFTable(9, widths);
            table.HeaderRows = 1;
            o.AddToCell2(TextResources.StringTable.GetString(328));
            o.AddToCell2(TextResources.StringTable.GetString(336));
            o.AddToCell2(TextResources.StringTable.GetString(614));
            o.AddToCell2(TextResources.StringTable.GetString(4632));
            o.AddToCell2(TextResources.StringTable.GetString(4644));
            o.AddToCell2(TextResources.StringTable.GetString(4658));
            o.AddToCell2(TextResources.StringTable.GetString(4672));
            o.AddToCell2(TextResources.StringTable.GetString(4690));
            o.AddToCell2(TextResources.StringTable.GetString(412));
            return table;
        }

        /// <summary>
        /// Example: with three first-group items, two sub-items and one item in each later group,
        /// the rows are numbered 1 to 3, then 4, then 4 plus a separator plus 1 and 4 plus a
        /// separator plus 2, then 5 and 6.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCsxm1(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Section section;
            PdfPTable table;
            int index;
            int subIndex;
            XmlNodeList nodeList;
            int i;
            XmlNode node;
            XmlElement element;
            section = pdfGenerate.CreateSection(TextResources.StringTable.GetString(4710), 1, globalCache.chap);
            pdfGenerate.SetFont(TextResources.StringTable.GetString(320), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, TextResources.StringTable.GetString(990)), section);
            pdfGenerate.SetFont(TextResources.StringTable.GetString(320), 9f);
            Phrase phrase=pdfGenerate.CreatePhrase(TextResources.StringTable.GetString(524));
            // Unlike the other writer, the phrase's value here is strDwgcMC alone.
            Chunk chunk=pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            table = CreateItemTable(pdfGenerate);
            index = 1;
            // subIndex is set once and never reset, since only the second query produces
            // sub-items.
            subIndex = 1;
            // SelectNodes gives an empty list when nothing matches, and the loop then adds no
            // rows.
            nodeList = globalCache.doc_temp.SelectNodes(TextResources.StringTable.GetString(4772));
            for (i = 0; i < nodeList.Count; i++)
            {
                node = nodeList[i];
                // The cast throws InvalidCastException if a query returns a non-element node. A
                // missing attribute gives an empty cell.
                element = (XmlElement)node;
                pdfGenerate.AddToCell2((index++).ToString());
                pdfGenerate.AddToCell2_Left(element.GetAttribute(TextResources.StringTable.GetString(4836)), 1, 1);
                pdfGenerate.AddToCell2_Left(element.GetAttribute(TextResources.StringTable.GetString(1902)), 1, 1);
                pdfGenerate.AddToCell2_Left(element.GetAttribute(TextResources.StringTable.GetString(4844)), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(element.GetAttribute(TextResources.StringTable.GetString(4856))), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(element.GetAttribute(TextResources.StringTable.GetString(476)), 1, 1);
            }
            // This row takes the next main number and advances the counter past it, so the
            // sub-items below use index-1 to point back to it.
            pdfGenerate.AddToCell2((index++).ToString());
            pdfGenerate.AddToCell2_Left(TextResources.StringTable.GetString(5258), 1, 1);
            pdfGenerate.AddToCell2_Left(TextResources.StringTable.GetString(5070), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            nodeList = globalCache.doc_temp.SelectNodes(TextResources.StringTable.GetString(5268));
            for (i = 0; i < nodeList.Count; i++)
            {
                node = nodeList[i];
                element = (XmlElement)node;
                // The main counter is left unchanged here; only subIndex advances.
                pdfGenerate.AddToCell2(((index-1)).ToString() + TextResources.StringTable.GetString(5328) + (subIndex++).ToString());
                pdfGenerate.AddToCell2_Left(element.GetAttribute(TextResources.StringTable.GetString(4836)), 1, 1);
                pdfGenerate.AddToCell2_Left(element.GetAttribute(TextResources.StringTable.GetString(1902)), 1, 1);
                pdfGenerate.AddToCell2_Left(element.GetAttribute(TextResources.StringTable.GetString(4844)), 1, 1);
                // Sub-items leave the right-aligned column empty instead of converting an
                // attribute through ConvertFl.
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(element.GetAttribute(TextResources.StringTable.GetString(476)), 1, 1);
            }
            // The counter is not reset here, so this group continues directly after the fixed
            // row's number.
            nodeList = globalCache.doc_temp.SelectNodes(TextResources.StringTable.GetString(4888));
            for (i = 0; i < nodeList.Count; i++)
            {
                node = nodeList[i];
                element = (XmlElement)node;
                pdfGenerate.AddToCell2((index++).ToString());
                pdfGenerate.AddToCell2_Left(element.GetAttribute(TextResources.StringTable.GetString(4836)), 1, 1);
                pdfGenerate.AddToCell2_Left(element.GetAttribute(TextResources.StringTable.GetString(1902)), 1, 1);
                pdfGenerate.AddToCell2_Left(element.GetAttribute(TextResources.StringTable.GetString(4844)), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(element.GetAttribute(TextResources.StringTable.GetString(4856))), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(element.GetAttribute(TextResources.StringTable.GetString(476)), 1, 1);
            }
            // The fourth group also continues the same count.
            nodeList = globalCache.doc_temp.SelectNodes(TextResources.StringTable.GetString(5180));
            for (i = 0; i < nodeList.Count; i++)
            {
                node = nodeList[i];
                element = (XmlElement)node;
                pdfGenerate.AddToCell2((index++).ToString());
                pdfGenerate.AddToCell2_Left(element.GetAttribute(TextResources.StringTable.GetString(4836)), 1, 1);
                pdfGenerate.AddToCell2_Left(element.GetAttribute(TextResources.StringTable.GetString(1902)), 1, 1);
                pdfGenerate.AddToCell2_Left(element.GetAttribute(TextResources.StringTable.GetString(4844)), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(element.GetAttribute(TextResources.StringTable.GetString(4856))), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(element.GetAttribute(TextResources.StringTable.GetString(476)), 1, 1);
            }
            // The closing row's first cell is given spans 1 and 5, and four single cells follow,
            // so five plus four fill the nine columns.
            pdfGenerate.AddToCell2(TextResources.StringTable.GetString(2282), 1, 5);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // The table is added to the section only after all rows are written, and the section
            // is then passed to NewSectionPage.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
