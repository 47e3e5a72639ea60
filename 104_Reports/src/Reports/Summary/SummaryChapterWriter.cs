/*
 * Builds a separate summary chapter containing a heading, a line combining gs.strDwgcMC and
 * gs.strDwgcBH, and a four-column table. The table lists each node returned by gs.ReadNodes with
 * its code, name, price and unit. Prices are summed as rows are written, and a total row is
 * appended before the table goes into the chapter and the chapter goes to the document. Unlike the
 * section writers, this code places cells by explicit row and column indices through an AddToCell2
 * overload.
 */
using Reports.Summary;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using System.Runtime.CompilerServices;

namespace Reports.Summary
{
    class SummaryChapterWriter
    {
        /// <summary>
        /// Header cells are placed at row 0, columns 0 to 3, in a bold 10-point font, which is why
        /// data rows start at row 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate doc)
        {
            doc.SetFont(Localization.StringResolver.lFeGTvJw0g(320), 10, 1);
            float[] widths = new float[] { 1, 4, 2, 2 };
            PdfPTable table = doc.CreatePDFTable(4, widths);
            doc.AddToCell2(Localization.StringResolver.lFeGTvJw0g(606), 0, 0, 1, 1, 1);
            doc.AddToCell2(Localization.StringResolver.lFeGTvJw0g(614), 0, 1, 1, 1, 1);
            doc.AddToCell2(Localization.StringResolver.lFeGTvJw0g(626), 0, 2, 1, 1, 1);
            doc.AddToCell2(Localization.StringResolver.lFeGTvJw0g(412), 0, 3, 1, 1, 1);
            return table;
        }
        /// <summary>
        /// Writes one four-cell row at row index maxrow and resets the font to 11 points on every
        /// call. The price is formatted with string interpolation, so it appears in the current
        /// culture's default double format rather than going through ConvertJE.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddRow(Alvorio.ZTB.Core.PDFGenerate doc, string code, int maxrow, string name, double price, string unit)
        {
            doc.SetFont(Localization.StringResolver.lFeGTvJw0g(320), 11);
            doc.AddToCell2(code, maxrow, 0, 1, 1, 1, 1);
            doc.AddToCell2(name, maxrow, 1, 1, 1, 0, 1);
            doc.AddToCell2($"{price}", maxrow, 2, 1, 1, 2, 1);
            doc.AddToCell2(unit, maxrow, 3, 1, 1, 2, 1);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteChapter(Alvorio.ZTB.Core.PDFGenerate doc, ElvaLio.GlobalCache gs)
        {
            string j;
            string k;
            string strUnit = "";
            // maxrow starts at 1 because row 0 holds the header, and it ends one past the last
            // item, where the total row goes. For example, three items fill rows 1 to 3 and the
            // total lands on row 4.
            int maxrow = 1;
            double myprice = 0, price = 0;

            Chapter chap = doc.CreateChapter(Localization.StringResolver.lFeGTvJw0g(640));

            doc.SetFont(Localization.StringResolver.lFeGTvJw0g(516), 16, 1);

            doc.AddInChapter(doc.CreateParagraph(1, Localization.StringResolver.lFeGTvJw0g(640)), chap);
            doc.SetFont(Localization.StringResolver.lFeGTvJw0g(516), 12, 1);
            Phrase phrase = doc.CreatePhrase(Localization.StringResolver.lFeGTvJw0g(524));
            doc.SetFont(Localization.StringResolver.lFeGTvJw0g(538), 12);
            Chunk chunk = doc.CreateChunk(gs.strDwgcMC + Localization.StringResolver.lFeGTvJw0g(84) + gs.strDwgcBH + Localization.StringResolver.lFeGTvJw0g(90));
            doc.AddInChapter(doc.AddChunk(phrase, chunk), chap);

            PdfPTable table = CreateHeaderTable(doc);
            doc.SetFont(Localization.StringResolver.lFeGTvJw0g(320), 11);
            XmlNodeList xd = gs.ReadNodes(Localization.StringResolver.lFeGTvJw0g(658));
            foreach (XmlElement xdn in xd)
            {
                k = xdn.GetAttribute(Localization.StringResolver.lFeGTvJw0g(420));
                j = xdn.GetAttribute(Localization.StringResolver.lFeGTvJw0g(44));
                // An empty price attribute falls back to the resolved default string; double.Parse
                // throws on any other non-numeric text, which stops the chapter.
                price = double.Parse(xdn.GetAttribute(Localization.StringResolver.lFeGTvJw0g(468)) == "" ? Localization.StringResolver.lFeGTvJw0g(704) : xdn.GetAttribute(Localization.StringResolver.lFeGTvJw0g(468)));
                strUnit = xdn.GetAttribute(Localization.StringResolver.lFeGTvJw0g(476));
                // The running total includes every parsed price, including those that used the
                // fallback value.
                myprice += price;
                AddRow(doc, k, maxrow, j, price, strUnit);
                ++maxrow;
            }

            // The total row has an empty code and unit and shows the summed price beside the
            // resolved label.
            AddRow(doc, "", maxrow, Localization.StringResolver.lFeGTvJw0g(710), myprice, "");
            doc.AddInChapter(table, chap);

            // The chapter is handed to doc only after all its content, including the filled table,
            // has been added to it.
            doc.AddInChapter(chap, true);
        }
    }
}
