/*
 * Builds parts of a PDF report with iTextSharp from XML in a shared cache object: an amount list
 * with a computed total, a cover page drawn at fixed positions, and two forms of an item table
 * section. Each writer sets fonts and adds cells through a PDFGenerate helper whose calls take no
 * table or font argument, so the order of calls decides where text lands and how it looks. Each
 * table is created by a private CreateHeaderTable that writes the header row. Body cells follow in
 * row order, and the finished table is attached to its chapter or section last. The two item
 * writers read the same cached document and differ only in the sixth column, which the second
 * fills with one cell spanning all matching rows.
 */
using System;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Runtime.Versioning;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.XPath;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using StringResources;
namespace Reports.Pdf {
    /// <summary>
    /// Writes an amount list as its own chapter: one numbered row per node read from the cache,
    /// with each node's child value summed into a closing total row.
    /// </summary>
    public class AmountListWriter {
        
        #region AmountList
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate) {
            // Relative widths of 1, 5 and 2 give the middle column 5/8 of the table width and the
            // first column 1/8.
            float[] widths = new float[] { 1.0f, 5f, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(3, widths);
            // The first row is the header, and iTextSharp repeats it at the top of each page the
            // table runs onto.
            table.HeaderRows = 1;

            // Header cells use the three-argument font set here, while body cells later use the
            // two-argument form set in WriteHz after this returns.
            pdfGenerate.SetFont(StringTable.VG969pDU4y(0), 10, 1);
            pdfGenerate.AddToCell2(StringTable.VG969pDU4y(8));
            pdfGenerate.AddToCell2(StringTable.VG969pDU4y(2370));
            pdfGenerate.AddToCell2(StringTable.VG969pDU4y(2788));

            return table;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteHz(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache) {
            //chapter
            iTextSharp.text.Chapter chapter1 = pdfGenerate.CreateChapter(StringTable.VG969pDU4y(134660));
            // The title and the label phrase use the three-argument font, and the value chunk is
            // made after the font drops back to the two-argument form, so label and value differ
            // in style.
            pdfGenerate.SetFont(StringTable.VG969pDU4y(0), 16, 1);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, StringTable.VG969pDU4y(134660)), chapter1);

            pdfGenerate.SetFont(StringTable.VG969pDU4y(0), 12, 1);

            iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase(StringTable.VG969pDU4y(134680));

            pdfGenerate.SetFont(StringTable.VG969pDU4y(0), 12);
            iTextSharp.text.Chunk chunk = pdfGenerate.CreateChunk(globalCache.strXMMC);

            // AddChunk joins the value chunk to the label phrase, so both go into the chapter as
            // one piece.
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase, chunk), chapter1);

            PdfPTable tablePDF = CreateHeaderTable(pdfGenerate);


            // Resets the body font; this has to follow CreateHeaderTable, which sets its own font
            // for the header cells.
            pdfGenerate.SetFont(StringTable.VG969pDU4y(0), 10);

            // i numbers rows from 1, and res sums the values as decimal, so amounts such as 0.1 +
            // 0.2 add to exactly 0.3.
            int i = 1;
            decimal res = 0;
            // Each node yields exactly three cells in every branch below, which keeps the
            // three-column rows aligned; an empty list leaves just the header and a total row
            // built from 0.
            XmlNodeList list56 = globalCache.ReadNodes(StringTable.VG969pDU4y(99974));
            foreach (XmlNode item in list56) {
                XmlElement e0 = (XmlElement) item;
                // Post-increment shows 1 in the first row and leaves i at 2.
                pdfGenerate.AddToCell2((i++).ToString());
                pdfGenerate.AddToCell2_Left(e0.GetAttribute(StringTable.VG969pDU4y(46458)), 1, 1);
                XmlNode node19 = item.SelectSingleNode(StringTable.VG969pDU4y(134694));
                // A node without this child still needs its third cell, so the else branch writes
                // an empty one and adds nothing to res.
                if (node19 != null) {
                    XmlElement e190 = (XmlElement) node19;
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e190.GetAttribute(StringTable.VG969pDU4y(2362))), 1, 1);
                    // The cell shows the value through ConvertJE, but the sum parses the raw
                    // attribute. An empty attribute is swapped for a fixed fallback string first,
                    // because Convert.ToDecimal throws FormatException on an empty string; other
                    // non-numeric text still throws, and parsing follows the current culture.
                    res += Convert.ToDecimal((e190.GetAttribute(StringTable.VG969pDU4y(2362)) == "" ? StringTable.VG969pDU4y(2130) : e190.GetAttribute(StringTable.VG969pDU4y(2362))));
                } else {
                    pdfGenerate.AddToCell2("");
                }

            }

            // Total row: an empty first cell, a label in the second and the sum in the third.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2(StringTable.VG969pDU4y(5256));
            // AwayFromZero rounds a total of 10.125 to 10.13, where the default banker's rounding
            // would give 10.12; only the total is rounded, the summed values are not.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(res, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The table joins the chapter only after all rows are written, and the chapter is
            // added to the document after that.
            pdfGenerate.AddInSection(tablePDF, chapter1);
            pdfGenerate.AddInChapter(chapter1, true);

        }
        #endregion
    }
}
namespace Reports.Front {
    /// <summary>
    /// 封面
    /// </summary>
    class CoverPageWriter {

        #region WriteCoverPage
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCoverPage(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache) {
            // Every cover value comes from attributes of this one cached node; if it is missing,
            // the cast yields null and the first GetAttribute throws NullReferenceException.
            XmlNode node629 = globalCache.ReadNode(StringTable.VG969pDU4y(276));
            XmlElement XmlElementNode = (XmlElement) node629;

            iTextSharp.text.Chapter chapter1 = pdfGenerate.CreateChapter(StringTable.VG969pDU4y(6430));
            // The chapter is added before any drawing; the text below goes through DirectContent
            // at absolute positions and is not part of the chapter's content.
            pdfGenerate.AddInChapter(chapter1, true);

            //封面写入
            PdfContentByte pdfContentByte = pdfGenerate.Pdfwriter.DirectContent;
            // BeginText and EndText must bracket every ShowTextAligned call, and SetFontAndSize
            // must come before the first text is shown.
            pdfContentByte.BeginText();
            pdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            String docTxt = XmlElementNode.GetAttribute(StringTable.VG969pDU4y(1010)) + StringTable.VG969pDU4y(132448);

            // ALIGN_LEFT makes x the left edge, so centring is approximated by moving left 25
            // points per half of the character count, with integer division: a 10-character title
            // gives centent 5 and x = width/2 - 125, and an 11-character title also gives 5.
            int centent = docTxt.Length / 2;
            // y is measured from the bottom of the page, and the lines run downward from 730 to
            // 350.
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, docTxt, pdfGenerate.GetPageSize().Width / 2 - centent * 25, 730, 0);

            pdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            // Only the attribute's length is counted here, not the fixed strings around it, at 8
            // points per half-length for this 16-point line.
            centent = XmlElementNode.GetAttribute(StringTable.VG969pDU4y(133072)).Length / 2;
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.VG969pDU4y(10272) + XmlElementNode.GetAttribute(StringTable.VG969pDU4y(133072)) + StringTable.VG969pDU4y(10278), pdfGenerate.GetPageSize().Width / 2 - centent * 8, 650, 0);
            // This line uses a fixed offset of 50 points left of centre instead of one based on
            // length.
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.VG969pDU4y(132468), pdfGenerate.GetPageSize().Width / 2 - 50, 580, 0);
            // Label and value pairs: labels start 150 points from the page's left edge, values
            // start 200 points from it, and each value sits 2 points higher than its label.
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.VG969pDU4y(135270), pdfGenerate.GetPageSize().Left + 150, 500, 0);
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, XmlElementNode.GetAttribute(StringTable.VG969pDU4y(884)), pdfGenerate.GetPageSize().Left + 200, 502, 0);
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.VG969pDU4y(135346), pdfGenerate.GetPageSize().Left + 150, 470, 0);
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, XmlElementNode.GetAttribute(StringTable.VG969pDU4y(133088)), pdfGenerate.GetPageSize().Left + 200, 472, 0);
            // The same length-based offset as above, but at 16 points per half-length while the
            // size stays 16.
            centent = XmlElementNode.GetAttribute(StringTable.VG969pDU4y(135422)).Length / 2;
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.VG969pDU4y(10272) + XmlElementNode.GetAttribute(StringTable.VG969pDU4y(135422)) + StringTable.VG969pDU4y(10278), pdfGenerate.GetPageSize().Width / 2 - centent * 16, 400, 0);
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, XmlElementNode.GetAttribute(StringTable.VG969pDU4y(133098)), pdfGenerate.GetPageSize().Width / 2 - 30, 350, 0);

            // Closes the text block opened by BeginText; the content stream needs the pair.
            pdfContentByte.EndText();
        }
        #endregion
    }
}
namespace PdfReports2 {
    public partial class ItemSectionWriter {

        #region ItemSection
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate) {
            pdfGenerate.SetFont(StringTable.VG969pDU4y(0), 9);
            // Six columns in the ratio 1:3:5:3:2:2, out of 16 parts, so the third column gets 5/16
            // of the width.
            float[] widths = new float[] { 1.0f, 3f, 5f, 3f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
            table.HeaderRows = 1;
            // Header cells are written in column order, and these six calls fill the single header
            // row.
            pdfGenerate.AddToCell2(StringTable.VG969pDU4y(8));
            pdfGenerate.AddToCell2(StringTable.VG969pDU4y(133856));
            pdfGenerate.AddToCell2(StringTable.VG969pDU4y(135590));
            pdfGenerate.AddToCell2(StringTable.VG969pDU4y(135602));
            pdfGenerate.AddToCell2(StringTable.VG969pDU4y(2280));
            pdfGenerate.AddToCell2(StringTable.VG969pDU4y(1620));

            return table;
        }
        /// <summary>
        /// Writes one section under the cached chapter: a title, a label with a cached value, then
        /// a six-column table of the nodes whose type attribute matches one of two values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCsxm1(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache) {
            //建章
            iTextSharp.text.Section section1_1 = pdfGenerate.CreateSection(StringTable.VG969pDU4y(135616), 1, globalCache.chap);
            pdfGenerate.SetFont(StringTable.VG969pDU4y(0), 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.VG969pDU4y(135616)), section1_1);
            pdfGenerate.SetFont(StringTable.VG969pDU4y(0), 9);

            iTextSharp.text.Phrase phrase1 = pdfGenerate.CreatePhrase(StringTable.VG969pDU4y(134));
            iTextSharp.text.Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1), section1_1);
            PdfPTable tablePDF1 = CreateHeaderTable(pdfGenerate);
            // nodes1 gives the rows, and node1 is one element whose attribute picks the
            // third-column text; node1 must exist whenever any row matches, or GetAttribute throws
            // NullReferenceException.
            XmlNodeList nodes1 = globalCache.doc_temp.SelectNodes(StringTable.VG969pDU4y(135662));
            XmlNode node1 = globalCache.doc_temp.SelectSingleNode(StringTable.VG969pDU4y(135752));
            XmlElement nodeEl1 = (XmlElement) node1;
            // Unlike the amount list, the first column holds a fixed text per type instead of a
            // running number.
            for (int i = 0; i < nodes1.Count; i++) {
                XmlNode node = nodes1[i];
                XmlElement e = (XmlElement) node;
                // Each matching node writes exactly six cells, one per column; a node of any other
                // type writes none, so the rows stay aligned.
                if (e.GetAttribute(StringTable.VG969pDU4y(135764)) == StringTable.VG969pDU4y(135776)) {
                    pdfGenerate.AddToCell2(StringTable.VG969pDU4y(2400));
                    pdfGenerate.AddToCell2_Left(e.GetAttribute(StringTable.VG969pDU4y(135806)), 1, 1);
                    // The same node1 test runs for every row, so all rows get the same
                    // third-column text.
                    if (nodeEl1.GetAttribute(StringTable.VG969pDU4y(135818)) == StringTable.VG969pDU4y(3750)) {
                        pdfGenerate.AddToCell2_Left(StringTable.VG969pDU4y(4932), 1, 1);
                    }
                    else {
                        pdfGenerate.AddToCell2_Left(StringTable.VG969pDU4y(4882), 1, 1);
                    }
                    // The fourth column is formatted through ConvertFl and the fifth is a fixed
                    // text, both right-aligned.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(e.GetAttribute(StringTable.VG969pDU4y(135830))), 1, 1);
                    pdfGenerate.AddToCell2_Right(StringTable.VG969pDU4y(1950), 1, 1);
                    pdfGenerate.AddToCell2_Left(e.GetAttribute(StringTable.VG969pDU4y(1620)), 1, 1);
                }
                else if (e.GetAttribute(StringTable.VG969pDU4y(135764)) == StringTable.VG969pDU4y(135838)) {
                    pdfGenerate.AddToCell2(StringTable.VG969pDU4y(135852));
                    pdfGenerate.AddToCell2_Left(e.GetAttribute(StringTable.VG969pDU4y(135806)), 1, 1);
                    if (nodeEl1.GetAttribute(StringTable.VG969pDU4y(135818)) == StringTable.VG969pDU4y(3750)) {
                        pdfGenerate.AddToCell2_Left(StringTable.VG969pDU4y(4932), 1, 1);
                    }
                    else {
                        pdfGenerate.AddToCell2_Left(StringTable.VG969pDU4y(4882), 1, 1);
                    }
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(e.GetAttribute(StringTable.VG969pDU4y(135830))), 1, 1);
                    pdfGenerate.AddToCell2_Right(StringTable.VG969pDU4y(1950), 1, 1);
                    pdfGenerate.AddToCell2_Left(e.GetAttribute(StringTable.VG969pDU4y(1620)), 1, 1);
                }
            }
            // The table joins the section after all rows are written, and NewSectionPage is called
            // last.
            pdfGenerate.AddInSection(tablePDF1, section1_1);
            pdfGenerate.NewSectionPage(section1_1);
        }
        #endregion
    }
}
namespace PdfReports2 {
    /// <summary>
    /// Builds the same kind of section as ItemSectionWriter under its own title, but the sixth
    /// column holds one shared cell in place of a per-row attribute.
    /// </summary>
    public class ItemSectionWriterWithCount {

        #region ItemSection
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate) {
            pdfGenerate.SetFont(StringTable.VG969pDU4y(0), 9);
            float[] widths = new float[] { 1.0f, 3f, 5f, 3f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2(StringTable.VG969pDU4y(8));
            pdfGenerate.AddToCell2(StringTable.VG969pDU4y(133856));
            pdfGenerate.AddToCell2(StringTable.VG969pDU4y(135590));
            pdfGenerate.AddToCell2(StringTable.VG969pDU4y(135602));
            pdfGenerate.AddToCell2(StringTable.VG969pDU4y(2280));
            pdfGenerate.AddToCell2(StringTable.VG969pDU4y(1620));
            return table;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCsxm1(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache) {
            //建章
            iTextSharp.text.Section section1_1 = pdfGenerate.CreateSection(StringTable.VG969pDU4y(135862), 1, globalCache.chap);
            pdfGenerate.SetFont(StringTable.VG969pDU4y(0), 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.VG969pDU4y(135862)), section1_1);
            pdfGenerate.SetFont(StringTable.VG969pDU4y(0), 9);

            iTextSharp.text.Phrase phrase1 = pdfGenerate.CreatePhrase(StringTable.VG969pDU4y(134));
            iTextSharp.text.Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1), section1_1);
            PdfPTable tablePDF1 = CreateHeaderTable(pdfGenerate);
            XmlNodeList nodes1 = globalCache.doc_temp.SelectNodes(StringTable.VG969pDU4y(135662));
            XmlNode node1 = globalCache.doc_temp.SelectSingleNode(StringTable.VG969pDU4y(135752));
            XmlElement nodeEl1 = (XmlElement) node1;
            // whbsCount must be known before the spanning cell is added, which happens during the
            // first matching row, so a separate counting pass runs first.
            int whbsCount = 0;
            bool spanCellAdded = false;
            // Counting pass: for node types A, other, B, A, where A and B are the two matched
            // values, whbsCount becomes 3.
            foreach (XmlElement item in nodes1) {
                if (item.GetAttribute(StringTable.VG969pDU4y(135764)) == StringTable.VG969pDU4y(135776) || item.GetAttribute(StringTable.VG969pDU4y(135764)) == StringTable.VG969pDU4y(135838)) {
                    whbsCount++;
                }
            }
            // Example with types A, other, B, A: the first A writes five cells plus the cell
            // spanning 3 rows, then B and the last A write five cells each, which fills 3 body
            // rows.
            for (int i = 0; i < nodes1.Count; i++) {
                XmlNode node = nodes1[i];
                XmlElement e = (XmlElement) node;
                if (e.GetAttribute(StringTable.VG969pDU4y(135764)) == StringTable.VG969pDU4y(135776)) {
                    pdfGenerate.AddToCell2(StringTable.VG969pDU4y(2400));
                    pdfGenerate.AddToCell2_Left(e.GetAttribute(StringTable.VG969pDU4y(135806)), 1, 1);
                    if (nodeEl1.GetAttribute(StringTable.VG969pDU4y(135818)) == StringTable.VG969pDU4y(3750)) {
                        pdfGenerate.AddToCell2_Left(StringTable.VG969pDU4y(4932), 1, 1);
                    }
                    else {
                        pdfGenerate.AddToCell2_Left(StringTable.VG969pDU4y(4882), 1, 1);
                    }
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(e.GetAttribute(StringTable.VG969pDU4y(135830))), 1, 1);
                    // No sixth cell is written in this branch, because the spanning cell takes
                    // that position.
                    pdfGenerate.AddToCell2_Right(StringTable.VG969pDU4y(1950), 1, 1);
                }
                else if (e.GetAttribute(StringTable.VG969pDU4y(135764)) == StringTable.VG969pDU4y(135838)) {
                    pdfGenerate.AddToCell2(StringTable.VG969pDU4y(135852));
                    pdfGenerate.AddToCell2_Left(e.GetAttribute(StringTable.VG969pDU4y(135806)), 1, 1);
                    if (nodeEl1.GetAttribute(StringTable.VG969pDU4y(135818)) == StringTable.VG969pDU4y(3750)) {
                        pdfGenerate.AddToCell2_Left(StringTable.VG969pDU4y(4932), 1, 1);
                    }
                    else {
                        pdfGenerate.AddToCell2_Left(StringTable.VG969pDU4y(4882), 1, 1);
                    }
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(e.GetAttribute(StringTable.VG969pDU4y(135830))), 1, 1);
                    pdfGenerate.AddToCell2_Right(StringTable.VG969pDU4y(1950), 1, 1);
                }
                else {
                    // Rows of other types write no cells.
                    continue;
                }

                // The spanning cell is added once, after the first matching row's cells. It spans
                // whbsCount rows, so it covers the sixth column of every matching row. When
                // nothing matches, it is never added.
                if (!spanCellAdded && whbsCount > 0) {
                    pdfGenerate.AddToCell2_Left(StringTable.VG969pDU4y(135918), whbsCount, 1);
                    // Flips false to true, so this block runs only once.
                    spanCellAdded = !spanCellAdded;
                }
            }
            // The table joins the section only after the span and every row are written.
            pdfGenerate.AddInSection(tablePDF1, section1_1);
            pdfGenerate.NewSectionPage(section1_1);
        }
        #endregion
    }
}
