/*
 * Builds a PDF chapter that lists each input item from the cached XML with its value, then appends
 * five computed summary rows. BuildSummaryChapter reads a code attribute for the heading line and
 * writes the title and that line into a new chapter. It then gets a four-column table from
 * CreateHeaderTable. Each element of a node list becomes one row through AddItemRow while its
 * value is added to a running total, and attributes of a second node then feed the rows written by
 * AddSummaryRow. The counters i and j move together, so the serial in column 0 always equals the
 * table row index, with row 0 held by the header.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;
using System.Xml;

namespace ChapterReports
{
    internal class SummaryChapterBuilder
    {
        /// <summary>
        /// Writes the four header labels into row 0, columns 0 to 3; the widths 1:2:5:2 give column
        /// 2 half of the total width, 5 of 10.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate o)
        {
            o.SetFont(ResourceLookup.StringTable.WyRKhNCE0F(1900), 9f, 1);
            float[] widths = new float[] { 1f, 2f, 5f, 2f };
            PdfPTable pDFTable = o.CreatePDFTable(4, widths);
            o.AddToCell2(ResourceLookup.StringTable.WyRKhNCE0F(1908), 0, 0, 1, 1, 1);
            o.AddToCell2(ResourceLookup.StringTable.WyRKhNCE0F(3082), 0, 1, 1, 1, 1);
            o.AddToCell2(ResourceLookup.StringTable.WyRKhNCE0F(3090), 0, 2, 1, 1, 1);
            o.AddToCell2(ResourceLookup.StringTable.WyRKhNCE0F(3102), 0, 3, 1, 1, 1);
            return pDFTable;
        }

        /// <summary>
        /// Writes one data row at table row j: the serial i in column 0, produceUnit in column 1,
        /// xmName in column 2 and the value in column 3. The value is printed with double.ToString,
        /// so it follows the current culture and is not rounded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddItemRow(PDFGenerate o, int i, int j, string xmName, string produceUnit, double inputVaule)
        {
            o.SetFont(ResourceLookup.StringTable.WyRKhNCE0F(1900), 9f);
            o.AddToCell2(i.ToString(), j, 0, 1, 1, 1, 1);
            o.AddToCell2(produceUnit, j, 1, 1, 1, 0, 1);
            o.AddToCell2(xmName, j, 2, 1, 1, 0, 1);
            o.AddToCell2(inputVaule.ToString(), j, 3, 1, 1, 2, 1);
        }

        /// <summary>
        /// Writes a summary row at table row j with three cells: serial i in column 0, the label in
        /// column 1 with 2 in the slot where single cells pass 1, and the value in column 3; no
        /// cell is written at column 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddSummaryRow(PDFGenerate o, int i, int j, string xmName, double inputVaule)
        {
            o.SetFont(ResourceLookup.StringTable.WyRKhNCE0F(1900), 9f);
            o.AddToCell2(i.ToString(), j, 0, 1, 1, 1, 1);
            o.AddToCell2(xmName, j, 1, 1, 2, 1, 1);
            o.AddToCell2(inputVaule.ToString(), j, 3, 1, 1, 2, 1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BuildSummaryChapter(PDFGenerate o, ElvaLio.GlobalCache cache)
        {
            string produceUnit;
            string xmAll = "";
            string xmName = "";
            int i = 1;
            int j = 1;
            double num = 0.0;
            double num2 = 0.0;
            string mBH = "";
            // The first node of this list must exist and carry the attribute read next, otherwise
            // reading its Value throws a NullReferenceException; mBH is printed in the heading
            // line.
            XmlNodeList list = cache.ReadNodes(ResourceLookup.StringTable.WyRKhNCE0F(2922));
            mBH = list[0].Attributes[ResourceLookup.StringTable.WyRKhNCE0F(2962)].Value;
            XmlNodeList list2 = cache.ReadNodes(ResourceLookup.StringTable.WyRKhNCE0F(3116));
            // The total-investment row uses tzMoney, read from the same attribute with a default
            // when it is empty.
            string tzAll = list2[0].Attributes[ResourceLookup.StringTable.WyRKhNCE0F(3152)].Value;
            // One table string both names the chapter and forms its 16-point title paragraph.
            iTextSharp.text.Chapter chapter = o.CreateChapter(ResourceLookup.StringTable.WyRKhNCE0F(2760));
            o.SetFont(ResourceLookup.StringTable.WyRKhNCE0F(2894), 16f, 1);
            o.AddInChapter(o.CreateParagraph(1, ResourceLookup.StringTable.WyRKhNCE0F(2760)), chapter);
            o.SetFont(ResourceLookup.StringTable.WyRKhNCE0F(2894), 12f, 1);
            // The heading line is a single phrase built in two fonts: the label text at 12 points,
            // then mBH as a chunk in a second 12-point font, joined by AddChunk.
            iTextSharp.text.Phrase inPhrase = o.CreatePhrase(ResourceLookup.StringTable.WyRKhNCE0F(1966));
            o.SetFont(ResourceLookup.StringTable.WyRKhNCE0F(2914), 12f);
            iTextSharp.text.Chunk item = o.CreateChunk(mBH);
            o.AddInChapter(o.AddChunk(inPhrase, item), chapter);
            PdfPTable table = CreateHeaderTable(o);
            o.SetFont(ResourceLookup.StringTable.WyRKhNCE0F(1900), 9f);
            XmlNodeList list3 = cache.ReadNodes(ResourceLookup.StringTable.WyRKhNCE0F(2668));
            // Each element in this list gives one item row; an empty list leaves only the header
            // and the summary rows, which then start at serial 1.
            foreach (XmlElement element in list3)
            {
                produceUnit = element.GetAttribute(ResourceLookup.StringTable.WyRKhNCE0F(2726));
                xmName = element.GetAttribute(ResourceLookup.StringTable.WyRKhNCE0F(3164));
                // GetAttribute returns an empty string for a missing attribute, so missing and
                // empty values both fall back to the default table string before parsing; any
                // other text that is not a number makes double.Parse throw.
                num = double.Parse(element.GetAttribute(ResourceLookup.StringTable.WyRKhNCE0F(3172)) == "" ? ResourceLookup.StringTable.WyRKhNCE0F(2086) : element.GetAttribute(ResourceLookup.StringTable.WyRKhNCE0F(3172)));
                // j is 1 only on the first pass, so xmAll opens with the first item's name; after
                // the loop xmName still holds the last item's name.
                if (j == 1)
                {
                    xmAll = ResourceLookup.StringTable.WyRKhNCE0F(3180) + xmName + ResourceLookup.StringTable.WyRKhNCE0F(3186);
                }
                // num2 accumulates the raw item values, e.g. 120.5, 79.5 and 100 give 300.
                num2 += num;
                AddItemRow(o, i, j, produceUnit, xmName, num);
                i++;
                j++;
            }
            // The node at the same path as list2 is read again as a single node, and each of its
            // four attributes is parsed with the same empty-string default.
            XmlNode node = cache.ReadNode(ResourceLookup.StringTable.WyRKhNCE0F(3116));
            double tzMoney = double.Parse(((XmlElement)node).GetAttribute(ResourceLookup.StringTable.WyRKhNCE0F(3152)) == "" ? ResourceLookup.StringTable.WyRKhNCE0F(2086) : ((XmlElement)node).GetAttribute(ResourceLookup.StringTable.WyRKhNCE0F(3152)));
            double duty = double.Parse(((XmlElement)node).GetAttribute(ResourceLookup.StringTable.WyRKhNCE0F(3192)) == "" ? ResourceLookup.StringTable.WyRKhNCE0F(2086) : ((XmlElement)node).GetAttribute(ResourceLookup.StringTable.WyRKhNCE0F(3192)));
            double price = double.Parse(((XmlElement)node).GetAttribute(ResourceLookup.StringTable.WyRKhNCE0F(3206)) == "" ? ResourceLookup.StringTable.WyRKhNCE0F(2086) : ((XmlElement)node).GetAttribute(ResourceLookup.StringTable.WyRKhNCE0F(3206)));
            double capitalRatio = double.Parse(((XmlElement)node).GetAttribute(ResourceLookup.StringTable.WyRKhNCE0F(3216)) == "" ? ResourceLookup.StringTable.WyRKhNCE0F(2086) : ((XmlElement)node).GetAttribute(ResourceLookup.StringTable.WyRKhNCE0F(3216)));
            // The first summary label joins the first and last item names between table strings,
            // so items A, B and C put A and C into it; with no items both names are empty.
            xmAll = xmAll + ResourceLookup.StringTable.WyRKhNCE0F(3232) + xmName + ResourceLookup.StringTable.WyRKhNCE0F(3240);
            // The first three summary values are the item total plus price, then duty, then that
            // total minus duty; num2 = 300, price = 20 and duty = 50 give 320, 50 and 270.
            AddSummaryRow(o, i, j, xmAll, num2 + price);
            j++;
            i++;
            AddSummaryRow(o, i, j, ResourceLookup.StringTable.WyRKhNCE0F(3250), duty);
            j++;
            i++;
            AddSummaryRow(o, i, j, ResourceLookup.StringTable.WyRKhNCE0F(3308), num2 + price - duty);
            j++;
            i++;
            // The label embeds i − 1, the serial of the row just above, and the ratio attribute
            // text as stored. The value is (num2 − duty) × capitalRatio / 100, so 300, 50 and 20
            // give 250 × 20 / 100 = 50.
            AddSummaryRow(o, i, j, ResourceLookup.StringTable.WyRKhNCE0F(3376) + (i - 1).ToString() + ResourceLookup.StringTable.WyRKhNCE0F(3388) + ((XmlElement)node).GetAttribute(ResourceLookup.StringTable.WyRKhNCE0F(3216)) + ResourceLookup.StringTable.WyRKhNCE0F(3402), ((num2 - duty) * capitalRatio) / 100.0);
            j++;
            i++;
            // The last row shows tzMoney; with three items the five summary rows take serials 4 to
            // 8.
            AddSummaryRow(o, i, j, ResourceLookup.StringTable.WyRKhNCE0F(3436), tzMoney);
            // The table goes into the chapter only after every row is written, and the chapter is
            // then handed to o with true.
            o.AddInChapter(table, chapter);
            o.AddInChapter(chapter, true);
        }
    }
}
