/*
 * Renders a budget statement section into a PDF with iTextSharp. WriteBudgetSection checks a
 * configuration attribute and creates the section. It then picks a writer by whether the XML
 * converted to a DataSet holds any table: WritePricedEntries prints computed amounts, rates and
 * detail lines, while WriteBlankEntries prints the same rows with empty values. Both walk the
 * entry list recursively, flattening group nodes, and give each qualifying entry a seven-column
 * table headed by CreateHeaderTable. They share the static entryCount and flush the section into
 * the document every 500 tables; WriteBudgetSection flushes the rest before starting a new section
 * page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;

namespace Reports.Tables
{
    /// <summary>
    /// Every member is static, and entryCount is the only state. All output goes through the
    /// PDFGenerate instance and the Section passed in, so callers own the document and chapter
    /// objects.
    /// </summary>
    public class BudgetStatementWriter
    {
        /// <summary>
        /// Counts entry tables added since WriteBudgetSection last reset it. Both writers increment
        /// it after each table and flush the section at every multiple of 500. Being static, it is
        /// shared by every call on every thread.
        /// </summary>
        static int entryCount ;
        /// <summary>
        /// Builds the 7-column table that one entry's rows go into, and adds a separate header
        /// table holding the title row and the seven column headings. The table returned is the
        /// first one created, not the header table; the header reaches the output only through
        /// AddToCell2(header, 1, 7). This method leaves the font at 10pt with style 1, so callers
        /// reset the font after calling it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdf, ElvaLio.GlobalCache cache, string title)
        {
            // Heading font is size 10 with style 1. It stays in effect until a caller sets another
            // font.
            pdf.SetFont(StringResources.StringTable.GetString(0), 10f, 1);
            // Relative column widths 2:4:2:2:2:2:2 sum to 16, so the second (label) column takes
            // 4/16 = 25% of the width and each other column takes 2/16 = 12.5%.
            float[] widths = new float[] { 2f, 4f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdf.CreatePDFTable(7, widths);
            // A fresh array with the same values is built for the header table, so the two tables
            // never share one widths array.
            widths = new float[] { 2f, 4f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable header = pdf.CreatePDFTable(widths);
            // This borderless title cell spans 1 row and all 7 columns, so it fills the first
            // header row on its own.
            header.AddCell(pdf.CreateCell2_NoBorder_Left(title, 1, 7));
            // Exactly seven heading cells follow, completing one row. Adding or removing one would
            // make the table wrap the remaining cells into the next row.
            header.AddCell(pdf.CreateCell2(StringResources.StringTable.GetString(8)));
            header.AddCell(pdf.CreateCell2(StringResources.StringTable.GetString(2118)));
            header.AddCell(pdf.CreateCell2(StringResources.StringTable.GetString(2250)));
            header.AddCell(pdf.CreateCell2(StringResources.StringTable.GetString(40)));
            header.AddCell(pdf.CreateCell2(StringResources.StringTable.GetString(2134)));
            header.AddCell(pdf.CreateCell2(StringResources.StringTable.GetString(12002)));
            header.AddCell(pdf.CreateCell2(StringResources.StringTable.GetString(10140)));
            // Places the header table as one cell spanning 7 columns. The call names no target
            // table, so where it lands depends on state held by the PDFGenerate instance.
            pdf.AddToCell2(header, 1, 7);
            // The caller adds this table to the section only after all of the entry's rows have
            // been written.
            return table;
        }
        /// <summary>
        /// Writes the whole budget section or nothing. If the configuration attribute doesn't
        /// match, it returns early. Otherwise it creates the section in the cache's current
        /// chapter, chooses the priced or blank writer, and copies whatever the writer left in the
        /// section into the document. It ends with a new section page. It replaces globalCache.chap
        /// twice. element must contain the nodes at StringTable entries 12096 and 12112, and mxList
        /// maps detail keys to detail nodes for the priced writer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteBudgetSection(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache, XmlElement element, Dictionary<string, XmlNode> mxList)
        {
            // Looks up the configuration node through the cache. The following cast needs an
            // XmlElement, and a null result would throw at the attribute read.
            XmlNode configNode = globalCache.ReadNode(StringResources.StringTable.GetString(12016));
            XmlElement config = (XmlElement)configNode;
            // Any value other than StringTable entry 12052 returns before anything is written,
            // leaving the chapter and the counter untouched.
            if (config.GetAttribute(StringResources.StringTable.GetString(12040)) != StringResources.StringTable.GetString(12052)) return;
            // The section is created inside the current chapter before that chapter is passed to
            // AddInChapter and replaced. Reversing these steps would attach the section to the
            // new, empty chapter.
            Section section = pdfGenerate.CreateSection(StringResources.StringTable.GetString(12064), 1, globalCache.chap);
            pdfGenerate.AddInChapter(globalCache.chap, true);
            // Replaces the chapter, so later output starts from a fresh Chapter(1) instead of the
            // one just handed to AddInChapter.
            globalCache.chap = new Chapter(1);
            // Sets 18pt with style 1 for the title paragraph; each writer sets its own fonts per
            // entry.
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(12064)), section);
            // Restarts the 500-table flush counter for this section. Without this reset, a count
            // left from an earlier call would shift when the first flush happens.
            entryCount = 0;
            // The node at StringTable entry 12096 must exist: SelectSingleNode returns null when
            // it doesn't, and reading OuterXml would throw. Its XML is converted to a DataSet
            // whose table count picks the mode below.
            DataSet dataSet = PDFCommon.ConvertXMLToDataSet(element.SelectSingleNode(StringResources.StringTable.GetString(12096)).OuterXml);
            // At least one table means the priced layout with computed amounts. Zero tables means
            // the blank layout, which has the same row labels but empty value cells.
            if (dataSet.Tables.Count != 0)
            {
                DataView view = dataSet.Tables[0].DefaultView;
                XmlNode listNode = element.SelectSingleNode(StringResources.StringTable.GetString(12112));
                ArrayList items = new ArrayList();
                // During this call, entries may already have been flushed to the document in
                // blocks of 500. The loop below writes whatever remains after the last flush.
                WritePricedEntries(pdfGenerate, globalCache, items, listNode, view, section, mxList);
                // Copies each element into the document first and clears the section afterwards.
                // Section is a list, so clearing it inside the foreach would invalidate the
                // enumerator.
                foreach (IElement pdfElement in section)
                    pdfGenerate.document.Add(pdfElement);
                (section).Clear();
            }
            else
            {
                // Uses the same list node as the priced branch; only the writer differs.
                XmlNode listNode = element.SelectSingleNode(StringResources.StringTable.GetString(12112));
                ArrayList items = new ArrayList();
                // WriteBlankEntries takes no DataView or detail dictionary, since it prints no
                // values.
                WriteBlankEntries(pdfGenerate, globalCache, items, listNode, section);
                foreach (IElement pdfElement in section)
                    pdfGenerate.document.Add(pdfElement);
                (section).Clear();
            }
            // Closes the section with a new page once all its tables have reached the document.
            pdfGenerate.NewSectionPage(section);
            // Leaves the cache holding another new Chapter(1) for whatever writes next; the
            // chapter created above is dropped.
            globalCache.chap = new Chapter(1);
        }
        /// <summary>
        /// Walks the entry list depth-first and writes one priced table per qualifying entry. For
        /// each entry it first totals three kinds of linked details, then reads the entry's own
        /// amounts (an empty attribute falls back to StringTable entry 408). It then emits fixed
        /// rows of exactly seven cells each, interleaved with detail lines filtered again from the
        /// same references. Details are found by key in details, and references with an empty or
        /// unknown key are skipped in every pass. Rate cells are written only when their base is
        /// non-zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WritePricedEntries(PDFGenerate pdf, ElvaLio.GlobalCache cache, ArrayList items, XmlNode parent, DataView view, Section section, Dictionary<string, XmlNode> details)
        {
            // Children are processed in document order, so tables appear in the same order as the
            // entries in the XML, with each group's entries at the group's position.
            foreach (XmlNode node in parent.ChildNodes)
            {
                // Nodes whose local name equals StringTable entry 1982 are groups. Their children
                // are processed by this same method, and the group itself produces no output, so
                // nesting depth doesn't show in the PDF.
                if (StringResources.StringTable.GetString(1982).Equals(node.LocalName))
                { WritePricedEntries(pdf, cache, items, node, view, section, details); continue; }
                // Every non-group child must be an element; a text, comment or whitespace node
                // here would make this cast throw.
                XmlElement entry = (XmlElement)node;
                // Only entries whose attribute 112 starts with entry 2098 or entry 2110 get a
                // table. Other entries are skipped silently and don't count toward the flush
                // counter.
                if (entry.GetAttribute(StringResources.StringTable.GetString(112)).StartsWith(StringResources.StringTable.GetString(2098)) || entry.GetAttribute(StringResources.StringTable.GetString(112)).StartsWith(StringResources.StringTable.GetString(2110)))
                {
                    // Sets 9pt regular for the heading paragraphs, replacing whatever font the
                    // previous entry's rows left.
                    pdf.SetFont(StringResources.StringTable.GetString(0), 9f);
                    // The paragraph from entry 1626 is written before and after the heading lines,
                    // framing them.
                    pdf.AddInSection(pdf.CreateParagraph(0, StringResources.StringTable.GetString(1626)), section);
                    pdf.AddInSection(pdf.CreateParagraph(1, entry.GetAttribute(StringResources.StringTable.GetString(1746))), section);
                    // Joins two entry attributes (112 and 136) with two fixed texts into one line.
                    pdf.AddInSection(pdf.CreateParagraph(0, StringResources.StringTable.GetString(12126) + entry.GetAttribute(StringResources.StringTable.GetString(112)) + StringResources.StringTable.GetString(12140) + entry.GetAttribute(StringResources.StringTable.GetString(136))), section);
                    pdf.AddInSection(pdf.CreateParagraph(0, StringResources.StringTable.GetString(1626)), section);
                    // The title is entry 12308 followed by the entry's attribute 2034.
                    // CreateHeaderTable leaves a 10pt style-1 font, which the next line resets for
                    // the rows.
                    PdfPTable table = CreateHeaderTable(pdf, cache, StringResources.StringTable.GetString(12308) + entry.GetAttribute(StringResources.StringTable.GetString(2034)));
                    pdf.SetFont(StringResources.StringTable.GetString(0), 9f);
                    // The running sums start at 0 for each entry. Every other amount is assigned
                    // below before it is read, so no value carries over from the previous entry.
                    decimal itemSum1 = 0, itemSum2 = 0, itemSum3 = 0, directCost = 0, costSum = 0, unitTotal = 0, sumDE = 0, amountA, amountB, amountC, amountD, amountE, amountF, amountG, sumFG, amountH, amountI, amountJ, amountK, amountL, amountM, sumLM, amountN, amountO, baseA, baseB, baseC, baseD, baseSum, baseForH, baseForI, baseForK;
                    int rowNumber;
                    decimal baseForN, baseForO; string notes;
                    // This first pass over the detail references computes totals and writes
                    // nothing. The same XPath (entry 12324) is evaluated again by each of the five
                    // listing passes, so the references are selected six times per entry.
                    foreach (XmlNode child in node.SelectNodes(StringResources.StringTable.GetString(12324)))
                    {
                        XmlElement detailRef = (XmlElement)child;
                        // A reference with an empty key attribute (12380) is skipped before the
                        // dictionary lookup.
                        if (detailRef.GetAttribute(StringResources.StringTable.GetString(12380)) == "") continue;
                        // Keys missing from details are skipped rather than looked up. An unknown
                        // reference therefore neither throws KeyNotFoundException nor counts
                        // toward any total.
                        if (!details.ContainsKey(detailRef.GetAttribute(StringResources.StringTable.GetString(12380)))) continue; XmlElement detail = (XmlElement)details[detailRef.GetAttribute(StringResources.StringTable.GetString(12380))];
                        // quantity comes from the reference, while kind, spec, category and flag
                        // come from the looked-up detail. An empty quantity falls back to entry
                        // 408. A non-numeric quantity makes Convert.ToDecimal throw
                        // FormatException, and parsing follows the current culture's decimal
                        // separator.
                        string kind = detail.GetAttribute(StringResources.StringTable.GetString(12394)), spec = detail.GetAttribute(StringResources.StringTable.GetString(136)), category = detail.GetAttribute(StringResources.StringTable.GetString(12408)), flag = detail.GetAttribute(StringResources.StringTable.GetString(12426)); decimal quantity = Convert.ToDecimal(detailRef.GetAttribute(StringResources.StringTable.GetString(12438)) == "" ? StringResources.StringTable.GetString(408) : detailRef.GetAttribute(StringResources.StringTable.GetString(12438))), price = 0;
                        // First bucket: details of kind 1734, priced by attribute 12452. Example:
                        // quantity 3 and price 12.5 add 37.5 to itemSum1.
                        if (kind == StringResources.StringTable.GetString(1734))
                        {
                            price = Convert.ToDecimal(detail.GetAttribute(StringResources.StringTable.GetString(12452)) == "" ? StringResources.StringTable.GetString(408) : detail.GetAttribute(StringResources.StringTable.GetString(12452))); decimal cost = price * quantity; itemSum1 += cost;
                        }
                        // Second bucket: details of kind 3252, priced by attribute 152. It
                        // excludes spec 12462 and any detail whose category or flag equals entry
                        // 1970; details with that category or flag are the ones listed by the
                        // category and flag passes further down.
                        if (kind == StringResources.StringTable.GetString(3252) && spec != StringResources.StringTable.GetString(12462) && category != StringResources.StringTable.GetString(1970) && flag != StringResources.StringTable.GetString(1970))
                        {
                            price = Convert.ToDecimal(detail.GetAttribute(StringResources.StringTable.GetString(152)) == "" ? StringResources.StringTable.GetString(408) : detail.GetAttribute(StringResources.StringTable.GetString(152))); decimal cost = price * quantity; itemSum2 += cost;
                        }
                        // Third bucket: details of kind 9696, priced by attribute 152, excluding
                        // spec 12462 and spec 12470. The listing pass for this kind uses the same
                        // test, so it lists the same details that make up itemSum3.
                        if (kind == StringResources.StringTable.GetString(9696) && spec != StringResources.StringTable.GetString(12462) && spec != StringResources.StringTable.GetString(12470))
                        {
                            price = Convert.ToDecimal(detail.GetAttribute(StringResources.StringTable.GetString(152)) == "" ? StringResources.StringTable.GetString(408) : detail.GetAttribute(StringResources.StringTable.GetString(152))); decimal cost = price * quantity; itemSum3 += cost;
                        }
                    }
                    // Entry-level amounts use the same fallback to entry 408 when empty. A missing
                    // attribute therefore doesn't throw, but a malformed one does.
                    amountA = Convert.ToDecimal(entry.GetAttribute(StringResources.StringTable.GetString(12480)) == "" ? StringResources.StringTable.GetString(408) : entry.GetAttribute(StringResources.StringTable.GetString(12480)));
                    amountB = Convert.ToDecimal(entry.GetAttribute(StringResources.StringTable.GetString(12494)) == "" ? StringResources.StringTable.GetString(408) : entry.GetAttribute(StringResources.StringTable.GetString(12494)));
                    // costSum is the three item buckets plus amountB, and directCost adds amountA
                    // on top. Example: itemSum1 100, itemSum2 50, itemSum3 20 and amountB 5 give
                    // costSum 175; with amountA 30, directCost is 205.
                    costSum = itemSum1 + itemSum2 + itemSum3 + amountB; directCost = amountA + costSum;
                    // sumDE is the value shown in the row whose rate is computed over sumFG.
                    amountC = Convert.ToDecimal(entry.GetAttribute(StringResources.StringTable.GetString(12504)) == "" ? StringResources.StringTable.GetString(408) : entry.GetAttribute(StringResources.StringTable.GetString(12504))); amountD = Convert.ToDecimal(entry.GetAttribute(StringResources.StringTable.GetString(12518)) == "" ? StringResources.StringTable.GetString(408) : entry.GetAttribute(StringResources.StringTable.GetString(12518))); amountE = Convert.ToDecimal(entry.GetAttribute(StringResources.StringTable.GetString(12536)) == "" ? StringResources.StringTable.GetString(408) : entry.GetAttribute(StringResources.StringTable.GetString(12536))); sumDE = amountD + amountE;
                    // sumFG serves only as a rate base: it is shown in column 5 and divides sumDE,
                    // but it is not part of unitTotal.
                    amountF = Convert.ToDecimal(entry.GetAttribute(StringResources.StringTable.GetString(12554)) == "" ? StringResources.StringTable.GetString(408) : entry.GetAttribute(StringResources.StringTable.GetString(12554))); amountG = Convert.ToDecimal(entry.GetAttribute(StringResources.StringTable.GetString(12576)) == "" ? StringResources.StringTable.GetString(408) : entry.GetAttribute(StringResources.StringTable.GetString(12576))); sumFG = amountF + amountG;
                    amountH = Convert.ToDecimal(entry.GetAttribute(StringResources.StringTable.GetString(12598)) == "" ? StringResources.StringTable.GetString(408) : entry.GetAttribute(StringResources.StringTable.GetString(12598))); amountI = Convert.ToDecimal(entry.GetAttribute(StringResources.StringTable.GetString(12608)) == "" ? StringResources.StringTable.GetString(408) : entry.GetAttribute(StringResources.StringTable.GetString(12608))); amountJ = Convert.ToDecimal(entry.GetAttribute(StringResources.StringTable.GetString(12616)) == "" ? StringResources.StringTable.GetString(408) : entry.GetAttribute(StringResources.StringTable.GetString(12616)));
                    // K is printed with a rate over baseForK. sumLM is printed as a row value and
                    // is the last term of unitTotal.
                    amountK = Convert.ToDecimal(entry.GetAttribute(StringResources.StringTable.GetString(12630)) == "" ? StringResources.StringTable.GetString(408) : entry.GetAttribute(StringResources.StringTable.GetString(12630))); amountL = Convert.ToDecimal(entry.GetAttribute(StringResources.StringTable.GetString(12638)) == "" ? StringResources.StringTable.GetString(408) : entry.GetAttribute(StringResources.StringTable.GetString(12638))); amountM = Convert.ToDecimal(entry.GetAttribute(StringResources.StringTable.GetString(12650)) == "" ? StringResources.StringTable.GetString(408) : entry.GetAttribute(StringResources.StringTable.GetString(12650))); sumLM = amountL + amountM;
                    // N and O feed only the rate cells of numbered rows 2 and 3; the value cells
                    // of those rows reprint the raw attributes.
                    amountN = Convert.ToDecimal(entry.GetAttribute(StringResources.StringTable.GetString(12664)) == "" ? StringResources.StringTable.GetString(408) : entry.GetAttribute(StringResources.StringTable.GetString(12664))); amountO = Convert.ToDecimal(entry.GetAttribute(StringResources.StringTable.GetString(12674)) == "" ? StringResources.StringTable.GetString(408) : entry.GetAttribute(StringResources.StringTable.GetString(12674)));
                    // unitTotal = directCost + C + (D+E) + (L+M); with directCost 205, C 10, D+E
                    // 15 and L+M 8 it is 238. This line then writes four seven-cell rows: code,
                    // left-aligned label, the entry's unit (attribute 2942), entry 12702, two
                    // empty cells, and the value. The first value is rounded and shown without
                    // ConvertJE, and the next two go through ConvertJE. The fourth value is
                    // attribute 12752 as stored, not itemSum1.
                    unitTotal = directCost + amountC + sumDE + sumLM; pdf.AddToCell2(StringResources.StringTable.GetString(2164)); pdf.AddToCell2_Left(StringResources.StringTable.GetString(12688), 1, 1); pdf.AddToCell2(entry.GetAttribute(StringResources.StringTable.GetString(2942))); pdf.AddToCell2(StringResources.StringTable.GetString(12702)); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right(Math.Round(unitTotal, 2).ToString(), 1, 1); pdf.AddToCell2(StringResources.StringTable.GetString(12708)); pdf.AddToCell2_Left(StringResources.StringTable.GetString(12718), 1, 1); pdf.AddToCell2(entry.GetAttribute(StringResources.StringTable.GetString(2942))); pdf.AddToCell2(StringResources.StringTable.GetString(12702)); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(directCost, 2).ToString()), 1, 1); pdf.AddToCell2(StringResources.StringTable.GetString(1734)); pdf.AddToCell2_Left(StringResources.StringTable.GetString(12728), 1, 1); pdf.AddToCell2(entry.GetAttribute(StringResources.StringTable.GetString(2942))); pdf.AddToCell2(StringResources.StringTable.GetString(12702)); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(costSum, 2).ToString()), 1, 1); pdf.AddToCell2(StringResources.StringTable.GetString(11820)); pdf.AddToCell2_Left(StringResources.StringTable.GetString(12742), 1, 1); pdf.AddToCell2(entry.GetAttribute(StringResources.StringTable.GetString(2942))); pdf.AddToCell2(StringResources.StringTable.GetString(12702)); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right(PDFGenerate.ConvertJE(entry.GetAttribute(StringResources.StringTable.GetString(12752))), 1, 1);
                    // Lists each kind-1734 detail under the row above. The quantity and price
                    // cells show the raw attributes, and the amount cell shows price × quantity
                    // rounded to 2 places.
                    foreach (XmlNode child in node.SelectNodes(StringResources.StringTable.GetString(12324)))
                    {
                        XmlElement detailRef = (XmlElement)child;
                        if (detailRef.GetAttribute(StringResources.StringTable.GetString(12380)) == "") continue;
                        if (!details.ContainsKey(detailRef.GetAttribute(StringResources.StringTable.GetString(12380)))) continue; XmlElement detail = (XmlElement)details[detailRef.GetAttribute(StringResources.StringTable.GetString(12380))];
                        string spec = detail.GetAttribute(StringResources.StringTable.GetString(136)), kind = detail.GetAttribute(StringResources.StringTable.GetString(12394)); decimal quantity = Convert.ToDecimal(detailRef.GetAttribute(StringResources.StringTable.GetString(12438)) == "" ? StringResources.StringTable.GetString(408) : detailRef.GetAttribute(StringResources.StringTable.GetString(12438))), price = Convert.ToDecimal(detail.GetAttribute(StringResources.StringTable.GetString(12452)) == "" ? StringResources.StringTable.GetString(408) : detail.GetAttribute(StringResources.StringTable.GetString(12452)));
                        // Only kind is tested here, which matches the first bucket; no spec
                        // exclusion applies.
                        if (kind == StringResources.StringTable.GetString(1734))
                        {
                            // Math.Round on a decimal rounds half to even, so an amount of 2.345
                            // is shown as 2.34 and 2.355 as 2.36.
                            pdf.AddToCell2(""); pdf.AddToCell2_Left(detail.GetAttribute(StringResources.StringTable.GetString(1746)), 1, 1); pdf.AddToCell2(detail.GetAttribute(StringResources.StringTable.GetString(2942))); pdf.AddToCell2(spec); pdf.AddToCell2_Right(PDFGenerate.ConvertJE(detailRef.GetAttribute(StringResources.StringTable.GetString(12438))), 1, 1); pdf.AddToCell2_Right(PDFGenerate.ConvertJE(detail.GetAttribute(StringResources.StringTable.GetString(12452))), 1, 1); pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price * quantity, 2).ToString()), 1, 1);
                        }
                    }
                    // The row value is the stored attribute 12772, not the itemSum2 computed
                    // above.
                    pdf.AddToCell2(StringResources.StringTable.GetString(11830)); pdf.AddToCell2_Left(StringResources.StringTable.GetString(12762), 1, 1); pdf.AddToCell2(entry.GetAttribute(StringResources.StringTable.GetString(2942))); pdf.AddToCell2(StringResources.StringTable.GetString(12702)); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right(PDFGenerate.ConvertJE(entry.GetAttribute(StringResources.StringTable.GetString(12772))), 1, 1);
                    foreach (XmlNode child in node.SelectNodes(StringResources.StringTable.GetString(12324)))
                    {
                        XmlElement detailRef = (XmlElement)child;
                        if (detailRef.GetAttribute(StringResources.StringTable.GetString(12380)) == "") continue;
                        if (!details.ContainsKey(detailRef.GetAttribute(StringResources.StringTable.GetString(12380)))) continue; XmlElement detail = (XmlElement)details[detailRef.GetAttribute(StringResources.StringTable.GetString(12380))];
                        string kind = detail.GetAttribute(StringResources.StringTable.GetString(12394)), spec = detail.GetAttribute(StringResources.StringTable.GetString(136)), category = detail.GetAttribute(StringResources.StringTable.GetString(12408)), flag = detail.GetAttribute(StringResources.StringTable.GetString(12426)); decimal quantity = Convert.ToDecimal(detailRef.GetAttribute(StringResources.StringTable.GetString(12438)) == "" ? StringResources.StringTable.GetString(408) : detailRef.GetAttribute(StringResources.StringTable.GetString(12438))), price = Convert.ToDecimal(detail.GetAttribute(StringResources.StringTable.GetString(152)) == "" ? StringResources.StringTable.GetString(408) : detail.GetAttribute(StringResources.StringTable.GetString(152)));
                        // Lists kind-3252 details, but requires category to equal entry 12784. A
                        // kind-3252 detail whose category matches neither 12784 nor 1970 still
                        // counts in itemSum2 but is not listed here.
                        if (kind == StringResources.StringTable.GetString(3252) && spec != StringResources.StringTable.GetString(12462) && flag != StringResources.StringTable.GetString(1970) && category == StringResources.StringTable.GetString(12784))
                        {
                            pdf.AddToCell2(""); pdf.AddToCell2_Left(detail.GetAttribute(StringResources.StringTable.GetString(1746)), 1, 1); pdf.AddToCell2(detail.GetAttribute(StringResources.StringTable.GetString(2942))); pdf.AddToCell2(spec); pdf.AddToCell2_Right(PDFGenerate.ConvertJE(detailRef.GetAttribute(StringResources.StringTable.GetString(12438))), 1, 1); pdf.AddToCell2_Right(PDFGenerate.ConvertJE(detail.GetAttribute(StringResources.StringTable.GetString(152))), 1, 1); pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price * quantity, 2).ToString()), 1, 1);
                        }
                    }
                    // The row value is attribute 12822 as stored; the kind-9696 lines follow.
                    pdf.AddToCell2(StringResources.StringTable.GetString(12798)); pdf.AddToCell2_Left(StringResources.StringTable.GetString(12808), 1, 1); pdf.AddToCell2(entry.GetAttribute(StringResources.StringTable.GetString(2942))); pdf.AddToCell2(StringResources.StringTable.GetString(12702)); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right(PDFGenerate.ConvertJE(entry.GetAttribute(StringResources.StringTable.GetString(12822))), 1, 1);
                    foreach (XmlNode child in node.SelectNodes(StringResources.StringTable.GetString(12324)))
                    {
                        XmlElement detailRef = (XmlElement)child;
                        if (detailRef.GetAttribute(StringResources.StringTable.GetString(12380)) == "") continue;
                        if (!details.ContainsKey(detailRef.GetAttribute(StringResources.StringTable.GetString(12380)))) continue; XmlElement detail = (XmlElement)details[detailRef.GetAttribute(StringResources.StringTable.GetString(12380))];
                        string spec = detail.GetAttribute(StringResources.StringTable.GetString(136)), kind = detail.GetAttribute(StringResources.StringTable.GetString(12394)); decimal quantity = Convert.ToDecimal(detailRef.GetAttribute(StringResources.StringTable.GetString(12438)) == "" ? StringResources.StringTable.GetString(408) : detailRef.GetAttribute(StringResources.StringTable.GetString(12438))), price = Convert.ToDecimal(detail.GetAttribute(StringResources.StringTable.GetString(152)) == "" ? StringResources.StringTable.GetString(408) : detail.GetAttribute(StringResources.StringTable.GetString(152)));
                        // Uses the same filter as the third bucket, so it lists the details behind
                        // itemSum3.
                        if (kind == StringResources.StringTable.GetString(9696) && spec != StringResources.StringTable.GetString(12462) && spec != StringResources.StringTable.GetString(12470))
                        {
                            pdf.AddToCell2(""); pdf.AddToCell2_Left(detail.GetAttribute(StringResources.StringTable.GetString(1746)), 1, 1); pdf.AddToCell2(detail.GetAttribute(StringResources.StringTable.GetString(2942))); pdf.AddToCell2(spec); pdf.AddToCell2_Right(PDFGenerate.ConvertJE(detailRef.GetAttribute(StringResources.StringTable.GetString(12438))), 1, 1); pdf.AddToCell2_Right(PDFGenerate.ConvertJE(detail.GetAttribute(StringResources.StringTable.GetString(152))), 1, 1); pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price * quantity, 2).ToString()), 1, 1);
                        }
                    }
                    // Cells 5 and 6 of this row come from GetAttribute with an empty name, which
                    // matches no attribute and yields empty strings. Column 7 shows amountB
                    // unrounded. The row started at the end of this line gets its last three cells
                    // from the rate logic below.
                    pdf.AddToCell2(StringResources.StringTable.GetString(12834)); pdf.AddToCell2_Left(StringResources.StringTable.GetString(12844), 1, 1); pdf.AddToCell2(entry.GetAttribute(StringResources.StringTable.GetString(2942))); pdf.AddToCell2(StringResources.StringTable.GetString(12702)); pdf.AddToCell2_Right(entry.GetAttribute(""), 1, 1); pdf.AddToCell2_Right(entry.GetAttribute(""), 1, 1); pdf.AddToCell2_Right(PDFGenerate.ConvertJE(amountB.ToString()), 1, 1); pdf.AddToCell2(StringResources.StringTable.GetString(12854)); pdf.AddToCell2_Left(StringResources.StringTable.GetString(12864), 1, 1); pdf.AddToCell2(entry.GetAttribute(StringResources.StringTable.GetString(2942))); pdf.AddToCell2(StringResources.StringTable.GetString(12702));
                    // The four base attributes are added into one base for the rate of amountC.
                    baseA = Convert.ToDecimal(entry.GetAttribute(StringResources.StringTable.GetString(12878)) == "" ? StringResources.StringTable.GetString(408) : entry.GetAttribute(StringResources.StringTable.GetString(12878))); baseB = Convert.ToDecimal(entry.GetAttribute(StringResources.StringTable.GetString(12896)) == "" ? StringResources.StringTable.GetString(408) : entry.GetAttribute(StringResources.StringTable.GetString(12896))); baseC = Convert.ToDecimal(entry.GetAttribute(StringResources.StringTable.GetString(12914)) == "" ? StringResources.StringTable.GetString(408) : entry.GetAttribute(StringResources.StringTable.GetString(12914))); baseD = Convert.ToDecimal(entry.GetAttribute(StringResources.StringTable.GetString(12930)) == "" ? StringResources.StringTable.GetString(408) : entry.GetAttribute(StringResources.StringTable.GetString(12930))); baseSum = baseA + baseB + baseC + baseD;
                    // A zero base leaves both columns 5 and 6 empty, which also avoids a
                    // DivideByZeroException. Otherwise column 5 shows the base followed by entry
                    // 12946, and column 6 shows C/base×100. Example: C 10 over base 400 gives
                    // 0.025 × 100 = 2.500, rounded to 2.50.
                    if (baseSum == 0) { pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); } else { pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(baseSum, 2).ToString()) + StringResources.StringTable.GetString(12946), 1, 1); pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amountC / baseSum * 100, 2).ToString()), 1, 1); }
                    // Column 7 prints the stored attribute 12504 rather than the parsed amountC.
                    // The next row's rate is sumDE over sumFG with the same zero guard; for
                    // example, sumDE 15 over sumFG 300 shows 5.00.
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(entry.GetAttribute(StringResources.StringTable.GetString(12504))), 1, 1); pdf.AddToCell2(StringResources.StringTable.GetString(12952)); pdf.AddToCell2_Left(StringResources.StringTable.GetString(12962), 1, 1); pdf.AddToCell2(entry.GetAttribute(StringResources.StringTable.GetString(2942))); pdf.AddToCell2(StringResources.StringTable.GetString(12702)); if (sumFG == 0) { pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); } else { pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sumFG, 2).ToString()) + StringResources.StringTable.GetString(12946), 1, 1); pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sumDE / sumFG * 100, 2).ToString()), 1, 1); }
                    // The rate row's value is sumDE rounded. The L+M row has no rate, so its
                    // columns 5 and 6 stay empty. The row started at the end of this line is
                    // completed by the H logic below.
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sumDE, 2).ToString()), 1, 1); pdf.AddToCell2(StringResources.StringTable.GetString(12974)); pdf.AddToCell2_Left(StringResources.StringTable.GetString(12984), 1, 1); pdf.AddToCell2(entry.GetAttribute(StringResources.StringTable.GetString(2942))); pdf.AddToCell2(StringResources.StringTable.GetString(12702)); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sumLM, 2).ToString()), 1, 1); pdf.AddToCell2(StringResources.StringTable.GetString(2194)); pdf.AddToCell2_Left(StringResources.StringTable.GetString(12996), 1, 1); pdf.AddToCell2(entry.GetAttribute(StringResources.StringTable.GetString(2942))); pdf.AddToCell2(StringResources.StringTable.GetString(12702));
                    // baseForH parses attribute 13006, but column 5 prints that attribute as
                    // stored rather than the parsed value.
                    baseForH = Convert.ToDecimal(entry.GetAttribute(StringResources.StringTable.GetString(13006)) == "" ? StringResources.StringTable.GetString(408) : entry.GetAttribute(StringResources.StringTable.GetString(13006)));
                    // Same zero guard as above: both rate cells are empty when the base is 0,
                    // which keeps the row at seven cells.
                    if (baseForH == 0) { pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); } else { pdf.AddToCell2_Right(entry.GetAttribute(StringResources.StringTable.GetString(13006)) + StringResources.StringTable.GetString(12946), 1, 1); pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amountH / baseForH * 100, 2).ToString()), 1, 1); }
                    // amountH is printed unrounded through ToString, so it keeps the decimal
                    // places it was parsed with.
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(amountH.ToString()), 1, 1);
                    pdf.AddToCell2(StringResources.StringTable.GetString(2224)); pdf.AddToCell2_Left(StringResources.StringTable.GetString(13020), 1, 1); pdf.AddToCell2(entry.GetAttribute(StringResources.StringTable.GetString(2942))); pdf.AddToCell2(StringResources.StringTable.GetString(12702));
                    baseForI = Convert.ToDecimal(entry.GetAttribute(StringResources.StringTable.GetString(13028)) == "" ? StringResources.StringTable.GetString(408) : entry.GetAttribute(StringResources.StringTable.GetString(13028)));
                    if (baseForI == 0) { pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); } else { pdf.AddToCell2_Right(entry.GetAttribute(StringResources.StringTable.GetString(13028)) + StringResources.StringTable.GetString(12946), 1, 1); pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amountI / baseForI * 100, 2).ToString()), 1, 1); }
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(amountI.ToString()), 1, 1); pdf.AddToCell2(StringResources.StringTable.GetString(11874)); pdf.AddToCell2_Left(StringResources.StringTable.GetString(13040), 1, 1); pdf.AddToCell2(entry.GetAttribute(StringResources.StringTable.GetString(2942))); pdf.AddToCell2(StringResources.StringTable.GetString(12702)); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right(PDFGenerate.ConvertJE(amountJ.ToString()), 1, 1);
                    // Lists every detail whose category equals entry 1970 under the J row, priced
                    // by attribute 12452.
                    foreach (XmlNode child in node.SelectNodes(StringResources.StringTable.GetString(12324)))
                    {
                        XmlElement detailRef = (XmlElement)child;
                        if (detailRef.GetAttribute(StringResources.StringTable.GetString(12380)) == "") continue;
                        if (!details.ContainsKey(detailRef.GetAttribute(StringResources.StringTable.GetString(12380)))) continue; XmlElement detail = (XmlElement)details[detailRef.GetAttribute(StringResources.StringTable.GetString(12380))];
                        string spec = detail.GetAttribute(StringResources.StringTable.GetString(136)), category = detail.GetAttribute(StringResources.StringTable.GetString(12408)); decimal quantity = Convert.ToDecimal(detailRef.GetAttribute(StringResources.StringTable.GetString(12438)) == "" ? StringResources.StringTable.GetString(408) : detailRef.GetAttribute(StringResources.StringTable.GetString(12438))), price = Convert.ToDecimal(detail.GetAttribute(StringResources.StringTable.GetString(12452)) == "" ? StringResources.StringTable.GetString(408) : detail.GetAttribute(StringResources.StringTable.GetString(12452)));
                        // This test ignores kind, spec and flag, so any referenced detail with
                        // this category appears here.
                        if (category == StringResources.StringTable.GetString(1970))
                        {
                            pdf.AddToCell2(""); pdf.AddToCell2_Left(detail.GetAttribute(StringResources.StringTable.GetString(1746)), 1, 1); pdf.AddToCell2(detail.GetAttribute(StringResources.StringTable.GetString(2942))); pdf.AddToCell2(spec); pdf.AddToCell2_Right(PDFGenerate.ConvertJE(detailRef.GetAttribute(StringResources.StringTable.GetString(12438))), 1, 1); pdf.AddToCell2_Right(PDFGenerate.ConvertJE(detail.GetAttribute(StringResources.StringTable.GetString(12452))), 1, 1); pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price * quantity, 2).ToString()), 1, 1);
                        }
                    }
                    // The K row starts here; its base is parsed on the next line.
                    pdf.AddToCell2(StringResources.StringTable.GetString(11880)); pdf.AddToCell2_Left(StringResources.StringTable.GetString(13056), 1, 1); pdf.AddToCell2(entry.GetAttribute(StringResources.StringTable.GetString(2942))); pdf.AddToCell2(StringResources.StringTable.GetString(12702));
                    baseForK = Convert.ToDecimal(entry.GetAttribute(StringResources.StringTable.GetString(13064)) == "" ? StringResources.StringTable.GetString(408) : entry.GetAttribute(StringResources.StringTable.GetString(13064)));
                    // Same pattern as H, with attribute 13064 as the base for amountK.
                    if (baseForK == 0) { pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); } else { pdf.AddToCell2_Right(entry.GetAttribute(StringResources.StringTable.GetString(13064)) + StringResources.StringTable.GetString(12946), 1, 1); pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amountK / baseForK * 100, 2).ToString()), 1, 1); }
                    // Writes the K value, then the whole row for attribute 13088, which has no
                    // rate.
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(amountK.ToString()), 1, 1); pdf.AddToCell2(StringResources.StringTable.GetString(11886)); pdf.AddToCell2_Left(StringResources.StringTable.GetString(13076), 1, 1); pdf.AddToCell2(entry.GetAttribute(StringResources.StringTable.GetString(2942))); pdf.AddToCell2(StringResources.StringTable.GetString(12702)); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right(PDFGenerate.ConvertJE(entry.GetAttribute(StringResources.StringTable.GetString(13088))), 1, 1);
                    // Rows 1 to 3 below are numbered by this counter rather than by StringTable
                    // codes. It restarts at 1 for each entry.
                    rowNumber = 1;
                    // rowNumber++ writes 1 and leaves the counter at 2.
                    pdf.AddToCell2(rowNumber++.ToString()); pdf.AddToCell2_Left(StringResources.StringTable.GetString(13098), 1, 1); pdf.AddToCell2(entry.GetAttribute(StringResources.StringTable.GetString(2942))); pdf.AddToCell2(StringResources.StringTable.GetString(12702)); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right(PDFGenerate.ConvertJE(entry.GetAttribute(StringResources.StringTable.GetString(13110))), 1, 1);
                    foreach (XmlNode child in node.SelectNodes(StringResources.StringTable.GetString(12324)))
                    {
                        XmlElement detailRef = (XmlElement)child;
                        if (detailRef.GetAttribute(StringResources.StringTable.GetString(12380)) == "") continue;
                        if (!details.ContainsKey(detailRef.GetAttribute(StringResources.StringTable.GetString(12380)))) continue; XmlElement detail = (XmlElement)details[detailRef.GetAttribute(StringResources.StringTable.GetString(12380))];
                        string spec = detail.GetAttribute(StringResources.StringTable.GetString(136)), flag = detail.GetAttribute(StringResources.StringTable.GetString(12426)); decimal quantity = Convert.ToDecimal(detailRef.GetAttribute(StringResources.StringTable.GetString(12438)) == "" ? StringResources.StringTable.GetString(408) : detailRef.GetAttribute(StringResources.StringTable.GetString(12438))), price = Convert.ToDecimal(detail.GetAttribute(StringResources.StringTable.GetString(12452)) == "" ? StringResources.StringTable.GetString(408) : detail.GetAttribute(StringResources.StringTable.GetString(12452)));
                        // Lists every detail whose flag equals entry 1970 under row 1, whatever
                        // its kind, priced by attribute 12452.
                        if (flag == StringResources.StringTable.GetString(1970))
                        {
                            pdf.AddToCell2(""); pdf.AddToCell2_Left(detail.GetAttribute(StringResources.StringTable.GetString(1746)), 1, 1); pdf.AddToCell2(detail.GetAttribute(StringResources.StringTable.GetString(2942))); pdf.AddToCell2(spec); pdf.AddToCell2_Right(PDFGenerate.ConvertJE(detailRef.GetAttribute(StringResources.StringTable.GetString(12438))), 1, 1); pdf.AddToCell2_Right(PDFGenerate.ConvertJE(detail.GetAttribute(StringResources.StringTable.GetString(12452))), 1, 1); pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price * quantity, 2).ToString()), 1, 1);
                        }
                    }
                    // Row 2: column 5 always shows attribute 13132 followed by entry 12946, even
                    // when that attribute is empty or zero; only the rate cell below is guarded.
                    pdf.AddToCell2(rowNumber++.ToString()); pdf.AddToCell2_Left(StringResources.StringTable.GetString(13122), 1, 1); pdf.AddToCell2(entry.GetAttribute(StringResources.StringTable.GetString(2942))); pdf.AddToCell2(StringResources.StringTable.GetString(12702)); pdf.AddToCell2_Right(PDFGenerate.ConvertJE(entry.GetAttribute(StringResources.StringTable.GetString(13132))) + StringResources.StringTable.GetString(12946), 1, 1);
                    baseForN = Convert.ToDecimal(entry.GetAttribute(StringResources.StringTable.GetString(13132)) == "" ? StringResources.StringTable.GetString(408) : entry.GetAttribute(StringResources.StringTable.GetString(13132)));
                    // A zero base gives one empty cell here, not two, because column 5 is already
                    // written. Example: N 6 over base 200 shows 3.00.
                    if (baseForN == 0) { pdf.AddToCell2_Right("", 1, 1); } else { pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amountN / baseForN * 100, 2).ToString()), 1, 1); }
                    // The value is the stored attribute 12664, not amountN. Row 3 then starts with
                    // the same column-5 rule, using attribute 13162.
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(entry.GetAttribute(StringResources.StringTable.GetString(12664))), 1, 1); pdf.AddToCell2(rowNumber++.ToString()); pdf.AddToCell2_Left(StringResources.StringTable.GetString(13146), 1, 1); pdf.AddToCell2(entry.GetAttribute(StringResources.StringTable.GetString(2942))); pdf.AddToCell2(StringResources.StringTable.GetString(12702)); pdf.AddToCell2_Right(PDFGenerate.ConvertJE(entry.GetAttribute(StringResources.StringTable.GetString(13162))) + StringResources.StringTable.GetString(12946), 1, 1);
                    baseForO = Convert.ToDecimal(entry.GetAttribute(StringResources.StringTable.GetString(13162)) == "" ? StringResources.StringTable.GetString(408) : entry.GetAttribute(StringResources.StringTable.GetString(13162)));
                    // Same one-cell zero guard, for O over baseForO.
                    if (baseForO == 0) { pdf.AddToCell2_Right("", 1, 1); } else { pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amountO / baseForO * 100, 2).ToString()), 1, 1); }
                    // After row 3's value come two summary rows that both show attribute 9258. The
                    // first has empty code and unit cells; the second, finished on the next line,
                    // shows the entry's unit.
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(entry.GetAttribute(StringResources.StringTable.GetString(12674))), 1, 1); pdf.AddToCell2(""); pdf.AddToCell2_Left(StringResources.StringTable.GetString(3980), 1, 1); pdf.AddToCell2(""); pdf.AddToCell2(StringResources.StringTable.GetString(12702)); pdf.AddToCell2_Right(entry.GetAttribute(""), 1, 1); pdf.AddToCell2_Right(entry.GetAttribute(""), 1, 1); pdf.AddToCell2_Right(entry.GetAttribute(StringResources.StringTable.GetString(9258)), 1, 1); pdf.AddToCell2(""); pdf.AddToCell2_Left(StringResources.StringTable.GetString(13180), 1, 1);
                    // notes is reset to empty for each entry before the note texts are collected.
                    pdf.AddToCell2(entry.GetAttribute(StringResources.StringTable.GetString(2942))); pdf.AddToCell2(StringResources.StringTable.GetString(12702)); pdf.AddToCell2_Right(entry.GetAttribute(""), 1, 1); pdf.AddToCell2_Right(entry.GetAttribute(""), 1, 1); pdf.AddToCell2_Right(entry.GetAttribute(StringResources.StringTable.GetString(9258)), 1, 1); notes = "";
                    // Each node from XPath entry 13196 adds its attribute 13234 followed by
                    // separator entry 10212. With no such nodes, notes stays empty.
                    foreach (XmlNode noteNode in node.SelectNodes(StringResources.StringTable.GetString(13196)))
                    { XmlElement note = (XmlElement)noteNode; notes += note.GetAttribute(StringResources.StringTable.GetString(13234)) + StringResources.StringTable.GetString(10212); }
                    // Removes one trailing character when the text ends with the separator.
                    if (notes.EndsWith(StringResources.StringTable.GetString(10212))) notes = notes.Substring(0, notes.Length - 1);
                    // Two borderless full-width rows close the table: entry 13246 followed by the
                    // notes, then entry 13258.
                    pdf.AddToCell2_NoBoard_Left(StringResources.StringTable.GetString(13246) + notes, 1, 7); pdf.AddToCell2_NoBoard(StringResources.StringTable.GetString(13258), 1, 7);
                    // The finished table goes into the section, not directly into the document;
                    // WriteBudgetSection or the flush below moves it on.
                    pdf.AddInSection(table, section);
                    // The counter is incremented only after the table is in the section, so a
                    // flush always includes the table just added.
                    entryCount++;
                    // Every 500th table (500, 1000, ...) moves the section's accumulated elements
                    // into the document. With 1,234 qualifying entries, flushes happen after 500
                    // and 1000, and WriteBudgetSection writes the last 234 tables.
                    if (entryCount % 500 == 0)
                    {
                        // Adds everything first and clears afterwards, as in WriteBudgetSection.
                        // The section object stays the same, so later entries keep appending to
                        // it.
                        foreach (IElement pdfElement in section)
                            pdf.document.Add(pdfElement);
                        (section).Clear();
                        // Requests a full garbage collection right after the section drops its
                        // references to the flushed elements.
                        GC.Collect();
                    }
                }
            }
        }
        /// <summary>
        /// Blank-form counterpart of WritePricedEntries with the same depth-first walk and group
        /// flattening. The entry test, heading and table title differ, and every row is written
        /// with empty value cells, so this method needs neither a DataView nor the detail
        /// dictionary. It shares entryCount and the 500-table flush with the priced writer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteBlankEntries(PDFGenerate pdf, ElvaLio.GlobalCache cache, ArrayList items, XmlNode parent, Section section)
        {
            // Children are processed in the same order as in the priced writer.
            foreach (XmlNode node in parent.ChildNodes)
            {
                // Group nodes (entry 1982) recurse and produce no output of their own.
                if (StringResources.StringTable.GetString(1982).Equals(node.LocalName))
                { WriteBlankEntries(pdf, cache, items, node, section); continue; }
                // Non-group children must be elements, or this cast throws.
                XmlElement entry = (XmlElement)node;
                // Matches entries whose attribute 112 contains entry 2098 anywhere. This is looser
                // than the priced writer's prefix check, and it has no second alternative.
                if (entry.GetAttribute(StringResources.StringTable.GetString(112)).Contains(StringResources.StringTable.GetString(2098)))
                {
                    // Headings here use 12pt with style 1, unlike the priced writer's 9pt regular.
                    pdf.SetFont(StringResources.StringTable.GetString(0), 12f, 1);
                    pdf.AddInSection(pdf.CreateParagraph(0, StringResources.StringTable.GetString(1626)), section);
                    // Attribute 1746 is followed by entry 528, and the next heading line omits
                    // attribute 136.
                    pdf.AddInSection(pdf.CreateParagraph(1, entry.GetAttribute(StringResources.StringTable.GetString(1746)) + StringResources.StringTable.GetString(528)), section);
                    pdf.AddInSection(pdf.CreateParagraph(0, StringResources.StringTable.GetString(12126) + entry.GetAttribute(StringResources.StringTable.GetString(112))), section);
                    pdf.AddInSection(pdf.CreateParagraph(0, StringResources.StringTable.GetString(1626)), section);
                    // The title is fixed (entry 13408), with no entry attribute appended.
                    PdfPTable table = CreateHeaderTable(pdf, cache, StringResources.StringTable.GetString(13408));
                    // Resets the 10pt style-1 font that CreateHeaderTable left.
                    pdf.SetFont(StringResources.StringTable.GetString(0), 9f);
                    // Writes the same row codes and labels, in the same order, as the priced
                    // writer, but with the unit column and every value cell empty. The three rows
                    // that the priced table numbers 1 to 3 take codes from entries 1734, 3252 and
                    // 9696 here. No detail lines are listed. The last row on this line has only
                    // six cells; its seventh follows on the next line.
                    pdf.AddToCell2(StringResources.StringTable.GetString(2164)); pdf.AddToCell2_Left(StringResources.StringTable.GetString(12688), 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2(StringResources.StringTable.GetString(12702)); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2(StringResources.StringTable.GetString(12708)); pdf.AddToCell2_Left(StringResources.StringTable.GetString(12718), 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2(StringResources.StringTable.GetString(12702)); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2(StringResources.StringTable.GetString(1734)); pdf.AddToCell2_Left(StringResources.StringTable.GetString(12728), 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2(StringResources.StringTable.GetString(12702)); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2(StringResources.StringTable.GetString(11820)); pdf.AddToCell2_Left(StringResources.StringTable.GetString(12742), 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2(StringResources.StringTable.GetString(12702)); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2(StringResources.StringTable.GetString(11830)); pdf.AddToCell2_Left(StringResources.StringTable.GetString(12762), 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2(StringResources.StringTable.GetString(12702)); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2(StringResources.StringTable.GetString(12798)); pdf.AddToCell2_Left(StringResources.StringTable.GetString(12808), 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2(StringResources.StringTable.GetString(12702)); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2(StringResources.StringTable.GetString(12834)); pdf.AddToCell2_Left(StringResources.StringTable.GetString(12844), 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2(StringResources.StringTable.GetString(12702)); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2(StringResources.StringTable.GetString(12854)); pdf.AddToCell2_Left(StringResources.StringTable.GetString(12864), 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2(StringResources.StringTable.GetString(12702)); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2(StringResources.StringTable.GetString(12952)); pdf.AddToCell2_Left(StringResources.StringTable.GetString(12962), 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2(StringResources.StringTable.GetString(12702)); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2(StringResources.StringTable.GetString(12974)); pdf.AddToCell2_Left(StringResources.StringTable.GetString(12984), 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2(StringResources.StringTable.GetString(12702)); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2(StringResources.StringTable.GetString(2194)); pdf.AddToCell2_Left(StringResources.StringTable.GetString(12996), 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2(StringResources.StringTable.GetString(12702)); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2(StringResources.StringTable.GetString(2224)); pdf.AddToCell2_Left(StringResources.StringTable.GetString(13020), 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2(StringResources.StringTable.GetString(12702)); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2(StringResources.StringTable.GetString(11874)); pdf.AddToCell2_Left(StringResources.StringTable.GetString(13040), 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2(StringResources.StringTable.GetString(12702)); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2(StringResources.StringTable.GetString(11880)); pdf.AddToCell2_Left(StringResources.StringTable.GetString(13056), 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2(StringResources.StringTable.GetString(12702)); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2(StringResources.StringTable.GetString(11886)); pdf.AddToCell2_Left(StringResources.StringTable.GetString(13076), 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2(StringResources.StringTable.GetString(12702)); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2(StringResources.StringTable.GetString(1734)); pdf.AddToCell2_Left(StringResources.StringTable.GetString(13098), 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2(StringResources.StringTable.GetString(12702)); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2(StringResources.StringTable.GetString(3252)); pdf.AddToCell2_Left(StringResources.StringTable.GetString(13122), 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2(StringResources.StringTable.GetString(12702)); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2(StringResources.StringTable.GetString(9696)); pdf.AddToCell2_Left(StringResources.StringTable.GetString(13146), 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2(StringResources.StringTable.GetString(12702)); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1);
                    // Completes the seven-cell row; dropping this cell would shift every following
                    // cell one position earlier.
                    pdf.AddToCell2_Right("", 1, 1);
                    // First summary row; again it has six cells here, and the seventh starts the
                    // next line.
                    pdf.AddToCell2(""); pdf.AddToCell2_Left(StringResources.StringTable.GetString(3980), 1, 1); pdf.AddToCell2(""); pdf.AddToCell2(StringResources.StringTable.GetString(12702)); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1);
                    // Unlike the priced writer, the second summary row leaves the unit column
                    // empty.
                    pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2(""); pdf.AddToCell2_Left(StringResources.StringTable.GetString(13180), 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2(StringResources.StringTable.GetString(12702)); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1); pdf.AddToCell2_Right("", 1, 1);
                    // notes is always empty here, so the first closing row shows entry 13246
                    // alone.
                    string notes = ""; pdf.AddToCell2_NoBoard_Left(StringResources.StringTable.GetString(13246) + notes, 1, 7); pdf.AddToCell2_NoBoard(StringResources.StringTable.GetString(13258), 1, 7);
                    // Same handoff as in the priced writer: the table goes into the section, and
                    // entryCount decides when the section is flushed.
                    pdf.AddInSection(table, section);
                    entryCount++;
                    // Only one writer runs per WriteBudgetSection call, so here the shared counter
                    // covers this writer's tables alone.
                    if (entryCount % 500 == 0)
                    {
                        foreach (IElement pdfElement in section)
                            pdf.document.Add(pdfElement);
                        (section).Clear();
                        // Same forced collection after the flush as in the priced writer.
                        GC.Collect();
                    }
                }
            }
        }
    }

}
