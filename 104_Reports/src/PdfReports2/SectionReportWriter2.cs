/*
 * Renders two variants of a sectioned PDF report, each as one 16-column table filled from XML
 * nodes in the cache's doc_temp document. Labels, XPath prefixes and comma-separated field lists
 * are resource strings fetched by id through Text. Each public entry point opens a section with a
 * heading and builds the shared header row. It then runs four block writers in fixed order and
 * finally adds the table to the section. Cells are added through PDFGenerate's AddToCell2 rather
 * than straight into the returned table, so the order of calls decides the layout. Each row's
 * spans add up to 15, beside a first-column cell that spans several rows.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace PdfReports2
{
    public class SectionReportWriter2
    {
        /// <summary>
        /// Resolves a resource string by numeric id; every label, path prefix and field list in
        /// this class is looked up through here.
        /// </summary>
        private static string Text(int id)
        {
            return ResourceStrings.StringLookup.GetString(id);
        }

        /// <summary>
        /// Column-span function for rows whose value cells each take one column; the index is
        /// ignored.
        /// </summary>
        private static int SingleSpan(int index)
        {
            return 1;
        }

        /// <summary>
        /// Builds a nested table whose title cell spans all of its columns, with one sub-heading
        /// cell per column id beneath it. It places that table in the outer layout spanning
        /// columnIds.Length columns. Example: the first call passes six column ids, so the group
        /// takes six of the 16 outer columns.
        /// </summary>
        private static void AddHeaderGroup(PDFGenerate pdf, int titleId, params int[] columnIds)
        {
            float[] widths = new float[columnIds.Length];
            for (int i = 0; i < widths.Length; i++)
                widths[i] = 2f;
            PdfPTable group = pdf.CreatePDFTable(widths);
            group.AddCell(pdf.CreateCell2(Text(titleId), 1, columnIds.Length));
            foreach (int columnId in columnIds)
                group.AddCell(pdf.CreateCell2(Text(columnId)));
            pdf.AddToCell2(group, 1, columnIds.Length);
        }

        /// <summary>
        /// Writes one cell per field, reading the given attribute of the element found at the
        /// Text(302390) prefix plus the field name under node. columnSpan maps a field index to its
        /// width, and asAmount routes the value through PDFGenerate.ConvertJE.
        /// </summary>
        private static void AddValueRow(PDFGenerate pdf, XmlNode node, string[] fields, int attributeId, bool asAmount, Func<int, int> columnSpan)
        {
            string attribute = Text(attributeId);
            for (int i = 0; i < fields.Length; i++)
            {
                XmlElement element = (XmlElement)node.SelectSingleNode(Text(302390) + fields[i]);
                if (element == null)
                {
                    // A missing element still produces a cell with the same span, so later values
                    // stay under their headings and the row keeps its full width.
                    pdf.AddToCell2_Right("", 1, columnSpan(i));
                    continue;
                }
                // GetAttribute returns an empty string for an absent attribute, so both missing
                // and blank values show the Text(2836) placeholder.
                string value = element.GetAttribute(attribute) == "" ? Text(2836) : element.GetAttribute(attribute);
                pdf.AddToCell2_Right(asAmount ? PDFGenerate.ConvertJE(value) : value, 1, columnSpan(i));
            }
        }

        /// <summary>
        /// Creates a section under cache.chap titled by the given id and adds an 18-point heading
        /// paragraph. It then adds a 9-point line embedding cache.strDwgcMC and returns the section
        /// so the caller can add the finished table later.
        /// </summary>
        private static Section BeginSection(PDFGenerate pdf, GlobalCache cache, int sectionTitleId)
        {
            Section section = pdf.CreateSection(Text(sectionTitleId), 1, cache.chap);
            pdf.SetFont(Text(1714), 18f, 1);
            pdf.AddInSection(pdf.CreateParagraph(1, Text(307358)), section);
            pdf.SetFont(Text(1714), 9f);
            pdf.AddInSection(pdf.CreateParagraph(0, Text(1786) + cache.strDwgcMC + Text(5752)), section);
            return section;
        }

        /// <summary>
        /// Creates the table and writes its single header row: a first-column label, two plain
        /// headings of spans 2 and 1, and three grouped headings of 6, 5 and 1 columns. Together
        /// that gives 1+2+1+6+5+1 = 16.
        /// </summary>
        private static PdfPTable CreateTableWithHeader(PDFGenerate pdf, int firstColumnRows)
        {
            // The second column is half as wide as the others; the 16 weights match the column
            // count passed to CreatePDFTable.
            float[] widths = new float[] { 2f, 1f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdf.CreatePDFTable(16, widths);
            // This cell occupies the first column for firstColumnRows rows, so each row written
            // within that count has only 15 free columns.
            pdf.AddToCell2(Text(305972), firstColumnRows, 1);
            pdf.AddToCell2(Text(1730), 1, 2);
            pdf.AddToCell2(Text(303418), 1, 1);
            AddHeaderGroup(pdf, 303432, 303442, 303474, 303492, 305998, 104008, 304494);
            AddHeaderGroup(pdf, 303506, 303516, 306012, 303554, 303574, 303594);
            AddHeaderGroup(pdf, 303612, 306032);
            return table;
        }

        /// <summary>
        /// Builds the standard report only when the Text(305888) node exists; otherwise nothing is
        /// written, not even the section.
        /// </summary>
        public static void WriteSectionReport(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            XmlNode reportNode = globalCache.doc_temp.SelectSingleNode(Text(305888));
            if (reportNode == null) return;
            Section section = BeginSection(pdfGenerate, globalCache, 307328);
            // The 8 rows are the header row, block A's three value rows, and block B's label row
            // plus its three value rows.
            PdfPTable table = CreateTableWithHeader(pdfGenerate, 8);
            WriteBlockA(pdfGenerate, globalCache);
            WriteBlockB(pdfGenerate, globalCache);
            WriteBlockC(pdfGenerate, globalCache);
            WriteBlockD(pdfGenerate, globalCache);
            // The table joins the section only after all four blocks have written their cells.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Writes three rows, each a two-column label followed by one single-column value per
        /// field, reading a different attribute per row. If the node is absent it writes nothing,
        /// whereas blocks B to D still write their label rows.
        /// </summary>
        private static void WriteBlockA(PDFGenerate pdf, GlobalCache cache)
        {
            XmlNode node = cache.doc_temp.SelectSingleNode(Text(304548));
            if (node == null) return;
            string[] fields = Text(307164).Split(',');
            pdf.AddToCell2(Text(1882), 1, 2);
            AddValueRow(pdf, node, fields, 103262, true, SingleSpan);
            pdf.AddToCell2(Text(302398), 1, 2);
            AddValueRow(pdf, node, fields, 116286, true, SingleSpan);
            pdf.AddToCell2(Text(302422), 1, 2);
            AddValueRow(pdf, node, fields, 116298, true, SingleSpan);
        }

        /// <summary>
        /// Writes a label row of 2+6×1+3×2+1 = 15 columns before looking up the node, so the labels
        /// appear even without data. The three value rows share one field list; the last is written
        /// as raw text, not through ConvertJE.
        /// </summary>
        private static void WriteBlockB(PDFGenerate pdf, GlobalCache cache)
        {
            pdf.AddToCell2(Text(100000), 1, 2);
            pdf.AddToCell2(Text(304796));
            pdf.AddToCell2(Text(304810));
            pdf.AddToCell2(Text(304822));
            pdf.AddToCell2(Text(304834));
            pdf.AddToCell2(Text(304846));
            pdf.AddToCell2(Text(304854));
            pdf.AddToCell2(Text(304866), 1, 2);
            pdf.AddToCell2(Text(304892), 1, 2);
            pdf.AddToCell2(Text(304910), 1, 2);
            pdf.AddToCell2(Text(304930));
            XmlNode node = cache.doc_temp.SelectSingleNode(Text(304942));
            if (node == null) return;
            string[] fields = Text(305038).Split(',');
            // Fields 6 to 8 take two columns to sit under the three wide labels; e.g. span(7)=2,
            // span(9)=1.
            Func<int, int> span = i => i >= 6 && i <= 8 ? 2 : 1;
            pdf.AddToCell2(Text(302630), 1, 2);
            AddValueRow(pdf, node, fields, 120576, true, span);
            pdf.AddToCell2(Text(302398), 1, 2);
            AddValueRow(pdf, node, fields, 138196, true, span);
            pdf.AddToCell2(Text(302422), 1, 2);
            AddValueRow(pdf, node, fields, 116298, false, span);
        }

        /// <summary>
        /// Starts a new first-column cell spanning three rows: this label row and the two value
        /// rows. The label spans give 2+3×1+5×2 = 15 beside it. Neither value row is formatted as
        /// an amount.
        /// </summary>
        private static void WriteBlockC(PDFGenerate pdf, GlobalCache cache)
        {
            pdf.AddToCell2(Text(144390), 3, 1);
            pdf.AddToCell2(Text(1730), 1, 2);
            pdf.AddToCell2(Text(305160));
            pdf.AddToCell2(Text(305182));
            pdf.AddToCell2(Text(305204));
            pdf.AddToCell2(Text(305224), 1, 2);
            pdf.AddToCell2(Text(305242), 1, 2);
            pdf.AddToCell2(Text(305262), 1, 2);
            pdf.AddToCell2(Text(305280), 1, 2);
            pdf.AddToCell2(Text(305304), 1, 2);
            XmlNode node = cache.doc_temp.SelectSingleNode(Text(305334));
            if (node == null) return;
            string fieldList = Text(305410);
            pdf.AddToCell2(Text(124448), 1, 2);
            string[] fields = fieldList.Split(',');
            // Indices 3 to 7 are two columns wide, matching the five wide labels; e.g. span(3)=2,
            // span(2)=1.
            Func<int, int> span = i => i >= 3 && i <= 7 ? 2 : 1;
            AddValueRow(pdf, node, fields, 124448, false, span);
            pdf.AddToCell2(Text(143252), 1, 2);
            AddValueRow(pdf, node, fields, 143252, false, span);
        }

        /// <summary>
        /// Same pattern as block C, but thirteen single-column labels follow the two-column one
        /// (2+13 = 15). Both value rows use SingleSpan and amount formatting.
        /// </summary>
        private static void WriteBlockD(PDFGenerate pdf, GlobalCache cache)
        {
            pdf.AddToCell2(Text(146278), 3, 1);
            pdf.AddToCell2(Text(1730), 1, 2);
            pdf.AddToCell2(Text(305508));
            pdf.AddToCell2(Text(305524));
            pdf.AddToCell2(Text(305542));
            pdf.AddToCell2(Text(305562));
            pdf.AddToCell2(Text(305584));
            pdf.AddToCell2(Text(305606));
            pdf.AddToCell2(Text(305624));
            pdf.AddToCell2(Text(305642));
            pdf.AddToCell2(Text(305656));
            pdf.AddToCell2(Text(305672));
            pdf.AddToCell2(Text(6264));
            pdf.AddToCell2(Text(305688));
            pdf.AddToCell2(Text(303124));
            XmlNode node = cache.doc_temp.SelectSingleNode(Text(305704));
            if (node == null) return;
            string fieldList = Text(305778);
            pdf.AddToCell2(Text(124448), 1, 2);
            string[] fields = fieldList.Split(',');
            AddValueRow(pdf, node, fields, 127902, true, SingleSpan);
            pdf.AddToCell2(Text(143252), 1, 2);
            AddValueRow(pdf, node, fields, 143252, true, SingleSpan);
        }

        /// <summary>
        /// Same flow as WriteSectionReport, keyed on the Text(307114) node, with its own section
        /// title and the revised block writers.
        /// </summary>
        public static void WriteRevisedSectionReport(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            XmlNode reportNode = globalCache.doc_temp.SelectSingleNode(Text(307114));
            if (reportNode == null) return;
            Section section = BeginSection(pdfGenerate, globalCache, 210382);
            // The 12 rows are the header row, revised block A's three rows, and revised block B's
            // two groups of a label row plus three value rows.
            PdfPTable table = CreateTableWithHeader(pdfGenerate, 12);
            WriteRevisedBlockA(pdfGenerate, globalCache);
            WriteRevisedBlockB(pdfGenerate, globalCache);
            WriteRevisedBlockC(pdfGenerate, globalCache);
            WriteRevisedBlockD(pdfGenerate, globalCache);
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }

        private static void WriteRevisedBlockA(PDFGenerate pdf, GlobalCache cache)
        {
            XmlNode node = cache.doc_temp.SelectSingleNode(Text(306062));
            if (node == null) return;
            string[] fields = Text(307164).Split(',');
            pdf.AddToCell2(Text(1882), 1, 2);
            AddValueRow(pdf, node, fields, 103262, true, SingleSpan);
            pdf.AddToCell2(Text(306158), 1, 2);
            AddValueRow(pdf, node, fields, 138196, true, SingleSpan);
            pdf.AddToCell2(Text(302422), 1, 2);
            AddValueRow(pdf, node, fields, 116298, true, SingleSpan);
        }

        /// <summary>
        /// Writes two groups from one node, each a label row of 2+2+2+3+2+2+2 = 15 columns followed
        /// by three amount rows. If the node is missing, only the first label row is written.
        /// </summary>
        private static void WriteRevisedBlockB(PDFGenerate pdf, GlobalCache cache)
        {
            pdf.AddToCell2(Text(306178), 1, 2);
            pdf.AddToCell2(Text(304796), 1, 2);
            pdf.AddToCell2(Text(304810), 1, 2);
            pdf.AddToCell2(Text(304822), 1, 3);
            pdf.AddToCell2(Text(304834), 1, 2);
            pdf.AddToCell2(Text(306200), 1, 2);
            pdf.AddToCell2(Text(304930), 1, 2);
            XmlNode node = cache.doc_temp.SelectSingleNode(Text(306208));
            if (node == null) return;
            string[] fields = Text(306314).Split(',');
            // Every field is two columns wide except index 2, which takes three to sit under the
            // three-column label. With six fields this gives 2+2+3+2+2+2 = 13 beside the row
            // label.
            Func<int, int> span = i => i == 2 ? 3 : 2;
            pdf.AddToCell2(Text(302630), 1, 2);
            AddValueRow(pdf, node, fields, 120576, true, span);
            pdf.AddToCell2(Text(306158), 1, 2);
            AddValueRow(pdf, node, fields, 138196, true, span);
            pdf.AddToCell2(Text(302422), 1, 2);
            AddValueRow(pdf, node, fields, 116298, true, span);

            pdf.AddToCell2(Text(306374), 1, 2);
            pdf.AddToCell2(Text(306396), 1, 2);
            pdf.AddToCell2(Text(304854), 1, 2);
            pdf.AddToCell2(Text(304866), 1, 3);
            pdf.AddToCell2(Text(304892), 1, 2);
            pdf.AddToCell2(Text(306406), 1, 2);
            pdf.AddToCell2(Text(306418), 1, 2);
            // The second group swaps in another field list but reads the same node and reuses
            // span, so its labels follow the same layout as the first group.
            fields = Text(306432).Split(',');
            pdf.AddToCell2(Text(302630), 1, 2);
            AddValueRow(pdf, node, fields, 120576, true, span);
            pdf.AddToCell2(Text(306158), 1, 2);
            AddValueRow(pdf, node, fields, 138196, true, span);
            pdf.AddToCell2(Text(302422), 1, 2);
            AddValueRow(pdf, node, fields, 116298, true, span);
        }

        private static void WriteRevisedBlockC(PDFGenerate pdf, GlobalCache cache)
        {
            // A label row of 2+5×1+4×2 = 15 beside a three-row first-column cell. Values at
            // indices 5 to 8 are two columns wide; e.g. span(5)=2, span(4)=1.
            pdf.AddToCell2(Text(144390), 3, 1);
            pdf.AddToCell2(Text(1730), 1, 2);
            pdf.AddToCell2(Text(305160));
            pdf.AddToCell2(Text(305182));
            pdf.AddToCell2(Text(306510));
            pdf.AddToCell2(Text(306532));
            pdf.AddToCell2(Text(306554));
            pdf.AddToCell2(Text(306576), 1, 2);
            pdf.AddToCell2(Text(305224), 1, 2);
            pdf.AddToCell2(Text(305280), 1, 2);
            pdf.AddToCell2(Text(305304), 1, 2);
            XmlNode node = cache.doc_temp.SelectSingleNode(Text(306602));
            if (node == null) return;
            string[] fields = Text(306688).Split(',');
            Func<int, int> span = i => i >= 5 && i <= 8 ? 2 : 1;
            pdf.AddToCell2(Text(124448), 1, 2);
            AddValueRow(pdf, node, fields, 124448, true, span);
            pdf.AddToCell2(Text(143252), 1, 2);
            AddValueRow(pdf, node, fields, 143252, true, span);
        }

        private static void WriteRevisedBlockD(PDFGenerate pdf, GlobalCache cache)
        {
            // This cell spans six rows because the block writes two groups of a label row plus two
            // value rows. The second group therefore has no first-column cell of its own.
            pdf.AddToCell2(Text(146278), 6, 1);
            pdf.AddToCell2(Text(1730), 1, 2);
            pdf.AddToCell2(Text(305508));
            pdf.AddToCell2(Text(305524), 1, 2);
            pdf.AddToCell2(Text(305562), 1, 2);
            pdf.AddToCell2(Text(305584), 1, 2);
            pdf.AddToCell2(Text(306806), 1, 2);
            pdf.AddToCell2(Text(306826), 1, 2);
            pdf.AddToCell2(Text(305672), 1, 2);
            XmlNode node = cache.doc_temp.SelectSingleNode(Text(306846));
            if (node == null) return;
            string[] fields = Text(306930).Split(',');
            // Indices 1 to 6 take two columns and all others one, lining up under a single-column
            // heading followed by six two-column ones.
            Func<int, int> span = i => i >= 1 && i <= 6 ? 2 : 1;
            pdf.AddToCell2(Text(127902), 1, 2);
            AddValueRow(pdf, node, fields, 127902, true, span);
            pdf.AddToCell2(Text(143252), 1, 2);
            AddValueRow(pdf, node, fields, 143252, true, span);

            // This second label row repeats the 2, 1, then six-times-2 layout, so the shared span
            // function fits both field lists.
            pdf.AddToCell2(Text(1730), 1, 2);
            pdf.AddToCell2(Text(305656));
            pdf.AddToCell2(Text(306998), 1, 2);
            pdf.AddToCell2(Text(6264), 1, 2);
            pdf.AddToCell2(Text(305688), 1, 2);
            pdf.AddToCell2(Text(307016), 1, 2);
            pdf.AddToCell2(Text(303124), 1, 2);
            pdf.AddToCell2(Text(307036), 1, 2);
            fields = Text(307058).Split(',');
            pdf.AddToCell2(Text(127902), 1, 2);
            AddValueRow(pdf, node, fields, 127902, true, span);
            pdf.AddToCell2(Text(143252), 1, 2);
            AddValueRow(pdf, node, fields, 143252, true, span);
        }
    }
}
