/*
 * Writes one report into a PDF as a single 16-column table whose cells are filled from XML
 * elements in the cached document globalCache.doc_temp. WriteReport checks for the report node,
 * creates the section and its title paragraphs, and writes a multi-level column header built from
 * nested tables. It then calls the four WriteSection methods in order, so their cells continue the
 * same flow of rows. Each section method finds its own XML node, splits a comma-separated key list
 * from the resource table, and writes one run per attribute: a two-column label followed by one
 * value cell per key. All displayed text, XPath fragments, attribute names and key lists come from
 * GetString lookups by integer id.
 */
using System.Xml;
using Alvorio.ZTB.Core;

namespace PdfReports2 {
    public class SectionTableWriter {
        /// <summary>
        /// Every literal in this class goes through this lookup, and the id is passed unchanged to
        /// ResourceStrings.StringLookup.h7PEFl2pO6.
        /// </summary>
        private static string GetString(int id) {
            return ResourceStrings.StringLookup.h7PEFl2pO6(id);
        }

        /// <summary>
        /// Builds an XPath by appending key to a fixed prefix and returns the first match under
        /// section, or null when nothing matches; callers turn null into an empty cell. A match
        /// that is not an element would fail the cast with InvalidCastException.
        /// </summary>
        private static XmlElement FindItem(XmlNode section, string key) {
            return (XmlElement)section.SelectSingleNode(GetString(302390) + key);
        }

        /// <summary>
        /// GetAttribute returns an empty string both for a missing attribute and for one set to
        /// empty, so both cases get the same substitute string from the lookup rather than an empty
        /// cell. The attribute name itself is resolved from attributeId first.
        /// </summary>
        private static string RawValue(XmlElement item, int attributeId) {
            string value = item.GetAttribute(GetString(attributeId));
            return value == "" ? GetString(2836) : value;
        }

        /// <summary>
        /// Every displayed value goes through PDFGenerate.ConvertJE after the empty-value
        /// substitution, so the substitute is converted too.
        /// </summary>
        private static string CellValue(XmlElement item, int attributeId) {
            return PDFGenerate.ConvertJE(RawValue(item, attributeId));
        }

        /// <summary>
        /// Widens the values at positions 6 and 7 to two columns. For an 11-key list the spans are
        /// 1,1,1,1,1,1,2,2,1,1,1, which total 13. With the two-column label that gives 15 columns,
        /// the same width as the heading rows in WriteSectionTwo.
        /// </summary>
        private static int WideColumnSpan(int index) {
            return (index == 6 || index == 7) ? 2 : 1;
        }

        /// <summary>
        /// Writes three runs over the same key list, one per attribute id, and each run starts with
        /// a two-column label. Every key is looked up again in each run. If the XML node is
        /// missing, the method returns before writing anything, so this block adds no rows.
        /// </summary>
        private static void WriteSectionOne(PDFGenerate pdf, PdfWriterDialog.GlobalCache cache) {
            XmlNode section = cache.doc_temp.SelectSingleNode(GetString(307402));
            if (section == null) return;
            string[] keys = GetString(304634).Split(new char[]{','});
            pdf.AddToCell2(GetString(1882), 1, 2);
            for (int i = 0; i < keys.Length; i++) {
                XmlElement item = FindItem(section, keys[i]);
                pdf.AddToCell2_Right(item != null ? CellValue(item, 103262) : "", 1, 1);
            }
            pdf.AddToCell2(GetString(302398), 1, 2);
            for (int i = 0; i < keys.Length; i++) {
                XmlElement item = FindItem(section, keys[i]);
                pdf.AddToCell2_Right(item != null ? CellValue(item, 116286) : "", 1, 1);
            }
            pdf.AddToCell2(GetString(302422), 1, 2);
            for (int i = 0; i < keys.Length; i++) {
                XmlElement item = FindItem(section, keys[i]);
                pdf.AddToCell2_Right(item != null ? CellValue(item, 116298) : "", 1, 1);
            }
        }

        /// <summary>
        /// Unlike WriteSectionOne, this method writes its first heading row before the null check
        /// on its XML node. A missing node therefore leaves those headings in the table with no
        /// value runs beneath them, and it also skips the second heading row and key list further
        /// down. Both key lists are read from the same section node.
        /// </summary>
        private static void WriteSectionTwo(PDFGenerate pdf, PdfWriterDialog.GlobalCache cache) {
            // The heading spans are 2, then six single cells, then 2 and 2, then three single
            // cells, for 15 columns in all, matching the value runs below.
            pdf.AddToCell2(GetString(302440), 1, 2);
            pdf.AddToCell2(GetString(304796));
            pdf.AddToCell2(GetString(307488));
            pdf.AddToCell2(GetString(307508));
            pdf.AddToCell2(GetString(307520));
            pdf.AddToCell2(GetString(307536));
            pdf.AddToCell2(GetString(307550));
            pdf.AddToCell2(GetString(307566), 1, 2);
            pdf.AddToCell2(GetString(307582), 1, 2);
            pdf.AddToCell2(GetString(307602));
            pdf.AddToCell2(GetString(307616));
            pdf.AddToCell2(GetString(307630));
            string keyList = GetString(307642);
            string[] keys = keyList.Split(new char[]{','});
            XmlNode section = cache.doc_temp.SelectSingleNode(GetString(307790));
            if (section == null) return;
            pdf.AddToCell2(GetString(302630), 1, 2);
            for (int i = 0; i < keys.Length; i++) {
                XmlElement item = FindItem(section, keys[i]);
                pdf.AddToCell2_Right(item != null ? CellValue(item, 120576) : "", 1, WideColumnSpan(i));
            }
            pdf.AddToCell2(GetString(302398), 1, 2);
            for (int i = 0; i < keys.Length; i++) {
                XmlElement item = FindItem(section, keys[i]);
                pdf.AddToCell2_Right(item != null ? CellValue(item, 116286) : "", 1, WideColumnSpan(i));
            }
            pdf.AddToCell2(GetString(302422), 1, 2);
            for (int i = 0; i < keys.Length; i++) {
                XmlElement item = FindItem(section, keys[i]);
                if (item != null) {
                    System.Convert.ToDecimal(RawValue(item, 116298));
                    pdf.AddToCell2_Right(CellValue(item, 116298), 1, WideColumnSpan(i));
                } else {
                    pdf.AddToCell2_Right("", 1, WideColumnSpan(i));
                }
            }
            // A second heading row with the same span pattern comes before a second key list drawn
            // from the same section node.
            pdf.AddToCell2(GetString(302440), 1, 2);
            pdf.AddToCell2(GetString(307886));
            pdf.AddToCell2(GetString(307898));
            pdf.AddToCell2(GetString(307918));
            pdf.AddToCell2(GetString(307934));
            pdf.AddToCell2(GetString(307948));
            pdf.AddToCell2(GetString(307964));
            pdf.AddToCell2(GetString(307976), 1, 2);
            pdf.AddToCell2(GetString(308000), 1, 2);
            pdf.AddToCell2(GetString(308034));
            pdf.AddToCell2(GetString(308050));
            pdf.AddToCell2(GetString(6542));
            keyList = GetString(308066);
            keys = keyList.Split(new char[]{','});
            pdf.AddToCell2(GetString(302630), 1, 2);
            for (int i = 0; i < keys.Length; i++) {
                XmlElement item = FindItem(section, keys[i]);
                pdf.AddToCell2_Right(item != null ? CellValue(item, 120576) : "", 1, WideColumnSpan(i));
            }
            pdf.AddToCell2(GetString(302398), 1, 2);
            for (int i = 0; i < keys.Length; i++) {
                XmlElement item = FindItem(section, keys[i]);
                pdf.AddToCell2_Right(item != null ? CellValue(item, 116286) : "", 1, WideColumnSpan(i));
            }
            pdf.AddToCell2(GetString(302422), 1, 2);
            for (int i = 0; i < keys.Length; i++) {
                XmlElement item = FindItem(section, keys[i]);
                pdf.AddToCell2_Right(item != null ? CellValue(item, 116298) : "", 1, WideColumnSpan(i));
            }
        }

        /// <summary>
        /// Same layout as the other writers. Its first heading row is written before the null check
        /// on its node, so a missing node leaves only that row.
        /// </summary>
        private static void WriteSectionThree(PDFGenerate pdf, PdfWriterDialog.GlobalCache cache) {
            // The leading cell's first size argument is 6, which equals the number of rows this
            // method writes when its node exists: two heading rows and four value runs. The column
            // spans across this row add up to 1 + 2 + 13 single cells = 16.
            pdf.AddToCell2(GetString(308234), 6, 1);
            pdf.AddToCell2(GetString(1730), 1, 2);
            pdf.AddToCell2(GetString(305160));
            pdf.AddToCell2(GetString(305182));
            pdf.AddToCell2(GetString(308268));
            pdf.AddToCell2(GetString(308286));
            pdf.AddToCell2(GetString(308302));
            pdf.AddToCell2(GetString(308318));
            pdf.AddToCell2(GetString(308336));
            pdf.AddToCell2(GetString(308352));
            pdf.AddToCell2(GetString(308368));
            pdf.AddToCell2(GetString(308384));
            pdf.AddToCell2(GetString(308402));
            pdf.AddToCell2(GetString(308420));
            pdf.AddToCell2(GetString(308434));
            XmlNode section = cache.doc_temp.SelectSingleNode(GetString(308452));
            if (section == null) return;
            string keyList = GetString(308522);
            string[] keys = keyList.Split(new char[]{','});
            pdf.AddToCell2(GetString(124448), 1, 2);
            for (int i = 0; i < keys.Length; i++) {
                XmlElement item = FindItem(section, keys[i]);
                pdf.AddToCell2_Right(item != null ? CellValue(item, 124448) : "", 1, 1);
            }
            pdf.AddToCell2(GetString(124460), 1, 2);
            for (int i = 0; i < keys.Length; i++) {
                XmlElement item = FindItem(section, keys[i]);
                pdf.AddToCell2_Right(item != null ? CellValue(item, 124460) : "", 1, 1);
            }
            pdf.AddToCell2(GetString(1730), 1, 2);
            pdf.AddToCell2(GetString(308630));
            pdf.AddToCell2(GetString(308646));
            pdf.AddToCell2(GetString(308664));
            pdf.AddToCell2(GetString(308684));
            pdf.AddToCell2(GetString(308704));
            pdf.AddToCell2(GetString(308718));
            pdf.AddToCell2(GetString(308732));
            pdf.AddToCell2(GetString(308752));
            pdf.AddToCell2(GetString(308770));
            pdf.AddToCell2(GetString(308788));
            pdf.AddToCell2(GetString(308808));
            pdf.AddToCell2(GetString(308828));
            pdf.AddToCell2(GetString(308848));
            keyList = GetString(308870);
            keys = keyList.Split(new char[]{','});
            pdf.AddToCell2(GetString(124448), 1, 2);
            for (int i = 0; i < keys.Length; i++) {
                XmlElement item = FindItem(section, keys[i]);
                pdf.AddToCell2_Right(item != null ? CellValue(item, 124448) : "", 1, 1);
            }
            pdf.AddToCell2(GetString(124460), 1, 2);
            for (int i = 0; i < keys.Length; i++) {
                XmlElement item = FindItem(section, keys[i]);
                pdf.AddToCell2_Right(item != null ? CellValue(item, 124460) : "", 1, 1);
            }
        }

        /// <summary>
        /// The leading cell's 3 matches the rows written here: one heading row and two value runs.
        /// After that cell the heading spans 2 + 11 + 2 = 15 columns. The value cell at index 11 is
        /// two columns wide, so a 12-key run also spans 2 + 11 + 2 = 15.
        /// </summary>
        private static void WriteSectionFour(PDFGenerate pdf, PdfWriterDialog.GlobalCache cache) {
            pdf.AddToCell2(GetString(308982), 3, 1);
            pdf.AddToCell2(GetString(1730), 1, 2);
            pdf.AddToCell2(GetString(309014));
            pdf.AddToCell2(GetString(309030));
            pdf.AddToCell2(GetString(308420));
            pdf.AddToCell2(GetString(305642));
            pdf.AddToCell2(GetString(6264));
            pdf.AddToCell2(GetString(6278));
            pdf.AddToCell2(GetString(309048));
            pdf.AddToCell2(GetString(309064));
            pdf.AddToCell2(GetString(309080));
            pdf.AddToCell2(GetString(309094));
            pdf.AddToCell2(GetString(309112));
            pdf.AddToCell2(GetString(309130), 1, 2);
            XmlNode section = cache.doc_temp.SelectSingleNode(GetString(309148));
            if (section == null) return;
            string keyList = GetString(309216);
            string[] keys = keyList.Split(new char[]{','});
            pdf.AddToCell2(GetString(127902), 1, 2);
            for (int i = 0; i < keys.Length; i++) {
                XmlElement item = FindItem(section, keys[i]);
                pdf.AddToCell2_Right(item != null ? CellValue(item, 127902) : "", 1, i == 11 ? 2 : 1);
            }
            pdf.AddToCell2(GetString(124460), 1, 2);
            for (int i = 0; i < keys.Length; i++) {
                XmlElement item = FindItem(section, keys[i]);
                pdf.AddToCell2_Right(item != null ? CellValue(item, 124460) : "", 1, i == 11 ? 2 : 1);
            }
        }

        /// <summary>
        /// This is the entry point. It returns before creating any section when the report node is
        /// missing from doc_temp, so nothing is added to the document.
        /// </summary>
        public static void WriteReport(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache) {
            XmlNode reportNode = globalCache.doc_temp.SelectSingleNode(GetString(309296));
            if (reportNode == null) return;
            iTextSharp.text.Section section = pdfGenerate.CreateSection(GetString(210318), 1, globalCache.chap);
            pdfGenerate.SetFont(GetString(1714), 18f, 1);
            // The title text depends on whether strQingDanGF equals a given resource string.
            // Otherwise the same string used to name the section becomes the title.
            if (globalCache.strQingDanGF == GetString(210226)) {
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, GetString(309336)), section);
            } else {
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, GetString(210318)), section);
            }
            // The title is set at 18 points with style argument 1. The font is then switched to 9
            // points for the following paragraph and all later cells.
            pdfGenerate.SetFont(GetString(1714), 9f);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, GetString(1786) + globalCache.strDwgcMC + GetString(5752)), section);
            // These are sixteen relative widths, one per column. In iTextSharp they are
            // proportions: they total 31, so the second column gets 1/31 of the table width and
            // every other column gets 2/31.
            float[] widths = new float[]{2f, 1f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f};
            iTextSharp.text.pdf.PdfPTable table = pdfGenerate.CreatePDFTable(16, widths);
            // The first header cell's arguments (12, 1) match the rows written before
            // WriteSectionThree: this heading row, three runs in WriteSectionOne, and eight rows
            // in WriteSectionTwo. The column spans across this row add up to 1 + 2 + 1 + 6 + 5 + 1
            // = 16.
            pdfGenerate.AddToCell2(GetString(305972), 12, 1);
            pdfGenerate.AddToCell2(GetString(1730), 1, 2);
            pdfGenerate.AddToCell2(GetString(303418), 1, 1);
            // Grouped headings are nested tables. Each has a top cell spanning all of its inner
            // columns, then one cell per column, and is placed into the outer row as a single cell
            // with the same column span (6 here, then 5 and 1 below).
            iTextSharp.text.pdf.PdfPTable header = pdfGenerate.CreatePDFTable(new float[]{2f, 2f, 2f, 2f, 2f, 2f});
            header.AddCell(pdfGenerate.CreateCell2(GetString(303432), 1, 6));
            header.AddCell(pdfGenerate.CreateCell2(GetString(303442)));
            header.AddCell(pdfGenerate.CreateCell2(GetString(303474)));
            header.AddCell(pdfGenerate.CreateCell2(GetString(303492)));
            header.AddCell(pdfGenerate.CreateCell2(GetString(305998)));
            header.AddCell(pdfGenerate.CreateCell2(GetString(104008)));
            header.AddCell(pdfGenerate.CreateCell2(GetString(6644)));
            pdfGenerate.AddToCell2((iTextSharp.text.IElement)header, 1, 6);
            header = pdfGenerate.CreatePDFTable(new float[]{2f, 2f, 2f, 2f, 2f});
            header.AddCell(pdfGenerate.CreateCell2(GetString(303506), 1, 5));
            header.AddCell(pdfGenerate.CreateCell2(GetString(303516)));
            header.AddCell(pdfGenerate.CreateCell2(GetString(306012)));
            header.AddCell(pdfGenerate.CreateCell2(GetString(303554)));
            header.AddCell(pdfGenerate.CreateCell2(GetString(303574)));
            header.AddCell(pdfGenerate.CreateCell2(GetString(303594)));
            pdfGenerate.AddToCell2((iTextSharp.text.IElement)header, 1, 5);
            header = pdfGenerate.CreatePDFTable(new float[]{2f});
            header.AddCell(pdfGenerate.CreateCell2(GetString(303612), 1, 1));
            header.AddCell(pdfGenerate.CreateCell2(GetString(306032)));
            pdfGenerate.AddToCell2((iTextSharp.text.IElement)header, 1, 1);
            // Order matters here. The cells are appended one after another, so each writer
            // continues where the previous one stopped, and the leading cells of the first, third
            // and fourth blocks count rows across these calls.
            WriteSectionOne(pdfGenerate, globalCache);
            WriteSectionTwo(pdfGenerate, globalCache);
            WriteSectionThree(pdfGenerate, globalCache);
            WriteSectionFour(pdfGenerate, globalCache);
            // The table is added to the section only after all four writers have run, and a new
            // page is then started after the section.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
