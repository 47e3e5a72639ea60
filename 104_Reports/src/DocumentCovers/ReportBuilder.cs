/*
 * Builds one PDF chapter holding a heading, a labelled line with globalCache.strXMMC, and a
 * six-column table. CreateSummaryTable makes the table and its header. CollectNodes flattens an
 * XML tree read from globalCache into a list of elements. WriteDwhz then loads a separate XML file
 * for each element and adds one numbered row of four amounts, keeping running sums for a final
 * totals row. Every cell is added through pdfGenerate calls, so the order of the calls decides
 * where each cell lands.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using System.Runtime.CompilerServices;

namespace DocumentCovers
{
    public class ReportBuilder
    {
        /// <summary>
        /// Sets a 9-point font with a trailing style argument of 1, creates a six-column table
        /// whose relative widths are 1:5:3:3:3:3, and adds three header cells. It then adds a
        /// nested three-column table of equal widths: its first cell gets arguments 1, 3 and is
        /// followed by three more cells. The nested table is added with arguments 1, 3. HeaderRows
        /// = 1 marks the first table row as a header in iTextSharp. globalCache is not read here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateSummaryTable(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            pdfGenerate.SetFont(Resources.StringTable.qaGh0bsgZP(0x30), 9f, 1);
            float[] widths = new float[] { 1f, 5f, 3f, 3f, 3f, 3f };
            PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(0x38));
            pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(0x18bf8));
            pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(0xbfc));
            // The widths array is reused for the nested header table.
            widths = new float[] { 2f, 2f, 2f };
            PdfPTable tablea6 = pdfGenerate.CreatePDFTable(widths);
            tablea6.AddCell(pdfGenerate.CreateCell2(Resources.StringTable.qaGh0bsgZP(0x1a726), 1, 3));
            tablea6.AddCell(pdfGenerate.CreateCell2(Resources.StringTable.qaGh0bsgZP(0x4108)));
            tablea6.AddCell(pdfGenerate.CreateCell2(Resources.StringTable.qaGh0bsgZP(0x3848)));
            tablea6.AddCell(pdfGenerate.CreateCell2(Resources.StringTable.qaGh0bsgZP(0x3c84)));
            pdfGenerate.AddToCell2(tablea6, 1, 3);
            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDwhz(PDFGenerate pdfGenerate, GlobalCache globalCache, string strFolderPath)
        {
            Chapter chapter = pdfGenerate.CreateChapter(Resources.StringTable.qaGh0bsgZP(0x19258));
            pdfGenerate.SetFont(Resources.StringTable.qaGh0bsgZP(0x30), 18f, 1);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, Resources.StringTable.qaGh0bsgZP(0x19258)), chapter);
            pdfGenerate.SetFont(Resources.StringTable.qaGh0bsgZP(0x30), 9f);
            Phrase phrase = pdfGenerate.CreatePhrase(Resources.StringTable.qaGh0bsgZP(0xec));
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase, chunk), chapter);
            PdfPTable table = CreateSummaryTable(pdfGenerate, globalCache);
            // CreateSummaryTable left the font set with style argument 1, so the plain 9-point
            // font is set again before the data rows.
            pdfGenerate.SetFont(Resources.StringTable.qaGh0bsgZP(0x30), 9f);
            XmlNode node = globalCache.ReadNode(Resources.StringTable.qaGh0bsgZP(0x1a736));
            ArrayList nodeList = new ArrayList();
            // If ReadNode returns null, CollectNodes throws on its first SelectNodes call.
            CollectNodes(nodeList, node);
            // Row numbers start at 1. The four decimals are running totals that start at zero.
            int num = 1;
            decimal num2 = default(decimal);
            decimal num3 = default(decimal);
            decimal num4 = default(decimal);
            decimal num5 = default(decimal);
            for (int i = 0; i < nodeList.Count; i++)
            {
                decimal num6, num7;
                XmlElement element = (XmlElement)nodeList[i];
                // This attribute names the per-row XML file, which is loaded from strFolderPath
                // joined with a fixed string-table entry.
                string str = element.GetAttribute(Resources.StringTable.qaGh0bsgZP(0xb26a)).ToString();
                XmlDocument doc = new XmlDocument();
                // With no resolver, Load does not fetch external resources that the file
                // references. A missing or malformed file throws and stops the whole chapter.
                doc.XmlResolver = null;
                doc.Load(strFolderPath + Resources.StringTable.qaGh0bsgZP(0xb264) + str);
                XmlNode node3 = doc.SelectSingleNode(Resources.StringTable.qaGh0bsgZP(0x1a760));
                pdfGenerate.AddToCell2((num++).ToString());
                // Each row adds six cells: the number, a name attribute, and then four amounts or
                // four blanks.
                pdfGenerate.AddToCell2_Left(element.GetAttribute(Resources.StringTable.qaGh0bsgZP(0x263e)), 1, 1);
                if (node3 != null)
                {
                    XmlElement element2 = (XmlElement)node3;
                    // An empty attribute is replaced by a fixed string-table entry before
                    // conversion. Convert.ToDecimal parses with the current culture, and
                    // non-numeric text throws FormatException.
                    num6 = Convert.ToDecimal((element2.GetAttribute(Resources.StringTable.qaGh0bsgZP(0x1a792)) == "") ? Resources.StringTable.qaGh0bsgZP(0x922) : element2.GetAttribute(Resources.StringTable.qaGh0bsgZP(0x1a792)));
                    num7 = Convert.ToDecimal((element2.GetAttribute(Resources.StringTable.qaGh0bsgZP(0x1a7bc)) == "") ? Resources.StringTable.qaGh0bsgZP(0x922) : element2.GetAttribute(Resources.StringTable.qaGh0bsgZP(0x1a7bc)));
                    num2 += Convert.ToDecimal((element2.GetAttribute(Resources.StringTable.qaGh0bsgZP(0x486e)) == "") ? Resources.StringTable.qaGh0bsgZP(0x922) : element2.GetAttribute(Resources.StringTable.qaGh0bsgZP(0x486e)));
                    // The third column shows the sum of two attributes. For example, 10.005 + 2.5
                    // = 12.505 is shown as 12.51, because AwayFromZero rounding is used. The total
                    // adds the unrounded sum.
                    num3 += num7 + num6;
                    num4 += Convert.ToDecimal((element2.GetAttribute(Resources.StringTable.qaGh0bsgZP(0x1a7f2)) == "") ? Resources.StringTable.qaGh0bsgZP(0x922) : element2.GetAttribute(Resources.StringTable.qaGh0bsgZP(0x1a7f2)));
                    num5 += Convert.ToDecimal((element2.GetAttribute(Resources.StringTable.qaGh0bsgZP(0x1a80a)) == "") ? Resources.StringTable.qaGh0bsgZP(0x922) : element2.GetAttribute(Resources.StringTable.qaGh0bsgZP(0x1a80a)));
                    // Apart from the combined column, each row shows the raw attribute text, while
                    // the totals row shows rounded sums. The visible row values may therefore not
                    // add up exactly to the totals.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element2.GetAttribute(Resources.StringTable.qaGh0bsgZP(0x486e))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num7 + num6, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element2.GetAttribute(Resources.StringTable.qaGh0bsgZP(0x1a7f2))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element2.GetAttribute(Resources.StringTable.qaGh0bsgZP(0x1a80a))), 1, 1);
                    continue;
                }
                // When the file lacks the selected node, four blank cells keep the row at six
                // cells, and nothing is added to the totals.
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
            }
            // The totals row gets a label cell with arguments 1, 2 where the number and name cells
            // would be, then the four totals rounded to two places.
            pdfGenerate.AddToCell2(Resources.StringTable.qaGh0bsgZP(0x63a), 1, 2);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num4, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num5, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddInSection(table, chapter);
            pdfGenerate.AddInChapter(chapter, true);
        }

        /// <summary>
        /// Walks the tree depth-first. It recurses into the children matched by the first query
        /// before adding the nodes matched by the second query, so deeper matches are added to the
        /// list ahead of the current node's own matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CollectNodes(ArrayList alVisittedNodes, XmlNode parentNode)
        {
            foreach (XmlNode node in parentNode.SelectNodes(Resources.StringTable.qaGh0bsgZP(0x1a828)))
            {
                CollectNodes(alVisittedNodes, node);
            }
            foreach (XmlNode node2 in parentNode.SelectNodes(Resources.StringTable.qaGh0bsgZP(0x1a880)))
            {
                alVisittedNodes.Add(node2);
            }
        }
    }
}
