/*
 * Turns two subtrees of the cached template document into a PDF report section. Writegcdjde opens
 * a section under the chapter held in GlobalCache, adds a title, and passes one subtree to
 * WriteFirstTree and another to WriteSecondTree. Both walkers recurse through nested groups. For
 * each detail element of a record they add a three-cell header table, then a six-column table from
 * CreateItemTable filled with one six-cell row per typed entry, and for some entry types extra
 * rows computed from items looked up in the caller's dictionary. The cell helpers of PDFGenerate
 * take no table argument, so the order of SetFont, table creation, cell calls and AddInSection
 * carries meaning. The static tableCount is shared by both walkers and makes the section flush
 * into the document every 50 tables.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml;


namespace Reports.Pdf
{
    /// <summary>
    /// All members are static, and apart from tableCount nothing survives between calls;
    /// Writegcdjde is the only public entry. Callers supply a PDFGenerate whose document accepts
    /// Add calls, a GlobalCache whose chap and doc_temp are set, and a dictionary that maps the key
    /// strings found in reference attributes to item nodes.
    /// </summary>
    public class tGcdjde_New
    {
        /// <summary>
        /// Builds the six-column table that will receive one detail's rows and returns it with no
        /// body rows; the caller fills it through PDFGenerate's cell helpers and then adds it to
        /// the section. On the way it builds a second table with the same proportions, holding a
        /// label, a text read from node and six captions, and passes it to pdf.AddToCell2 with 1
        /// and 6. It leaves the font at the three-argument setting, so callers set their own font
        /// again before writing body cells. The cache parameter is not read here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateItemTable(PDFGenerate pdf, GlobalCache cache, XmlNode node)
        {
            // Font from string 320 at 9 points, third argument 1. The description label and the
            // six captions use this setting, and the text value between them is written with the
            // two-argument form.
            pdf.SetFont(global::StringTable.StringTable.Get(320), 9f, 1);
            // Proportions 2:4:2:2:2:2, so the second column gets twice the share of each other
            // column. Over 14 units in total, a 560-point table for example would split into 80,
            // 160, 80, 80, 80 and 80 points.
            float[] array = new float[] { 2f, 4f, 2f, 2f, 2f, 2f };
            // The column count of 6 matches the six cells that every row branch in both walkers
            // emits. iTextSharp fills a PdfPTable cell by cell, left to right, so a row with
            // another count would push every later cell into the wrong column.
            PdfPTable pdfPTable_Bus = pdf.CreatePDFTable(6, array);
            // iTextSharp treats the first row of this table as a header and repeats it on each
            // page the table spans.
            pdfPTable_Bus.HeaderRows = 1;
            // Stays empty unless node has at least one child that matches the XPath at string
            // 18328.
            string text2 = "";
            // A fresh array with the same proportions for the description table.
            array = new float[] { 2f, 4f, 2f, 2f, 2f, 2f };
            // Made through the CreatePDFTable overload that takes only widths. It is not returned;
            // it is handed to AddToCell2 after its cells are in place.
            PdfPTable pdfPTable_Des = pdf.CreatePDFTable(array);
            // node itself cast to XmlElement; the cast throws InvalidCastException if node is
            // another kind of XmlNode, for example a whole XmlDocument.
            XmlElement xmlElement = (XmlElement)node;
            // Each pass reads attribute 6236 from xmlElement, which is node itself, not from the
            // loop variable. So text2 ends up as node's attribute when any child matches and stays
            // empty when none does, and the number of matches does not change the result.
            foreach (XmlElement xmlElement2 in node.SelectNodes(global::StringTable.StringTable.Get(18328)))
            {
                text2 = xmlElement.GetAttribute(global::StringTable.StringTable.Get(6236));
            }
            // The label cell comes first, so in the description table the label precedes node's
            // text.
            pdfPTable_Des.AddCell(pdf.CreateCell2(global::StringTable.StringTable.Get(18388)));
            // Two-argument font for the text value only; the next font call brings back the third
            // argument 1.
            pdf.SetFont(global::StringTable.StringTable.Get(320), 9f);
            // The text read from node. The arguments 1 and 6 are passed to CreateCell2 as they
            // are.
            pdfPTable_Des.AddCell(pdf.CreateCell2(text2, 1, 6));
            // Back to the three-argument setting for the six captions.
            pdf.SetFont(global::StringTable.StringTable.Get(320), 9f, 1);
            // Six captions, one for each column of the returned table. They follow the same order
            // that every row branch fills: a label cell, the name cell, a third plain cell, then
            // three cells through the _Right helper.
            pdfPTable_Des.AddCell(pdf.CreateCell2(global::StringTable.StringTable.Get(328)));
            pdfPTable_Des.AddCell(pdf.CreateCell2(global::StringTable.StringTable.Get(1762)));
            pdfPTable_Des.AddCell(pdf.CreateCell2(global::StringTable.StringTable.Get(1500)));
            pdfPTable_Des.AddCell(pdf.CreateCell2(global::StringTable.StringTable.Get(1508)));
            pdfPTable_Des.AddCell(pdf.CreateCell2(global::StringTable.StringTable.Get(13414)));
            pdfPTable_Des.AddCell(pdf.CreateCell2(global::StringTable.StringTable.Get(10764)));
            // Hands the finished description table to PDFGenerate with 1 and 6. Where it lands is
            // decided inside AddToCell2, and this happens before the caller writes any body row.
            pdf.AddToCell2(pdfPTable_Des, 1, 6);
            // Returned with no body rows. The caller's cell calls that follow go through
            // PDFGenerate, and the table is placed in the section only after those rows are
            // written.
            return pdfPTable_Bus;
        }

        /// <summary>
        /// Builds one section that holds the report for both trees and writes it into
        /// pdfGenerate.document. It makes the section under the current globalCache.chap, adds that
        /// chapter through AddInChapter, and puts a new Chapter(1) into globalCache.chap both
        /// before and after the trees are written. MxList is the item lookup used by both walkers
        /// and is only read. Whatever the section still holds after both walkers finish is written
        /// to the document, and the section is then cleared.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Writegcdjde(PDFGenerate pdfGenerate, GlobalCache globalCache, Dictionary<string, XmlNode> MxList)
        {
            // The section is created under the chapter currently in globalCache.chap, with title
            // string 18402 and argument 1. It must be created before that chapter is swapped out
            // two steps further on.
            Section section = pdfGenerate.CreateSection(global::StringTable.StringTable.Get(18402), 1, globalCache.chap);
            // Adds the old chapter with the true flag. The section was built from this same
            // chapter object, so this call comes after CreateSection.
            pdfGenerate.AddInChapter(globalCache.chap, true);
            // From here on globalCache.chap holds a new, empty chapter. Neither walker reads it.
            globalCache.chap = new Chapter(1);
            // Size 18 with third argument 1, used for the title paragraph alone; the walkers set
            // their own 9-point fonts before their cells.
            pdfGenerate.SetFont(global::StringTable.StringTable.Get(320), 18f, 1);
            // The title paragraph, built with argument 1 from string 18428, is the first element
            // of the section and comes ahead of every table.
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, global::StringTable.StringTable.Get(18428)), section);
            // Root of the first tree, taken from doc_temp by the XPath at string 7126. If nothing
            // matches, SelectSingleNode returns null and WriteFirstTree throws
            // NullReferenceException at its first SelectNodes call.
            XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode(global::StringTable.StringTable.Get(7126));
            ArrayList arrayList = new ArrayList();
            // Runs to the end before the second tree starts, so every first-tree table comes
            // before every second-tree table in the section and in the document.
            tGcdjde_New.WriteFirstTree(pdfGenerate, globalCache, arrayList, xmlNode, MxList, section);
            // Root of the second tree, from the XPath at string 15140. The same rule holds: a
            // missing node makes the walker throw.
            XmlNode xmlNode2 = globalCache.doc_temp.SelectSingleNode(global::StringTable.StringTable.Get(15140));
            ArrayList arrayList2 = new ArrayList();
            // tableCount is not reset between the two walks, so the second tree's flush points
            // carry on from the first. With 30 first-tree tables, for example, the first flush
            // inside the second tree comes at its 20th table, when the count reaches 50.
            tGcdjde_New.WriteSecondTree(pdfGenerate, globalCache, arrayList2, xmlNode2, MxList, section);
            // Copies into the document, in order, whatever the walkers left in the section since
            // their last 50-table flush. If the count was 0 before this call and 130 tables were
            // written, these are the title plus nothing else if already flushed, or the last 30
            // tables with their headers.
            foreach (object obj in section)
            {
                IElement element = (IElement)obj;
                pdfGenerate.document.Add(element);
            }
            // Empties the section so none of its elements can be added to the document a second
            // time.
            section.Clear();
            // NewSectionPage receives the now empty section, after its content has been moved into
            // the document.
            pdfGenerate.NewSectionPage(section);
            // Replaces the chapter created at the start, which nothing in this method added
            // content to; the next writer starts from another new Chapter(1).
            globalCache.chap = new Chapter(1);
        }

        /// <summary>
        /// Depth-first walk of the first tree. Group nodes (XPath string 7372) are handled before
        /// the current node's own records (string 582), so a nested group's tables appear ahead of
        /// its parent's. Each record's detail elements (string 18328) each produce a header table
        /// and an item table. The item table is filled from the detail's entries (string 18670),
        /// whose type attribute 11076 picks a branch in an else-if chain; an entry whose type
        /// matches no branch adds nothing. Recursion depth equals the nesting depth of the groups.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteFirstTree(PDFGenerate pdf, GlobalCache cache, ArrayList list, XmlNode node, Dictionary<string, XmlNode> items, Section section)
        {
            // Recursion comes before this node's records. For root, group A and group B nested in
            // A, the output order is B's tables, then A's, then root's.
            foreach (object obj in node.SelectNodes(global::StringTable.StringTable.Get(7372)))
            {
                XmlNode xmlNode = (XmlNode)obj;
                tGcdjde_New.WriteFirstTree(pdf, cache, list, xmlNode, items, section);
            }
            // Records of this node. Each is cast to XmlElement, so the XPath must select elements
            // only, or the cast throws.
            foreach (object obj2 in node.SelectNodes(global::StringTable.StringTable.Get(582)))
            {
                XmlNode xmlNode2 = (XmlNode)obj2;
                XmlElement xmlElement = (XmlElement)xmlNode2;
                // Detail elements of this record; the same XPath is used by CreateItemTable when
                // it reads the description text.
                XmlNodeList xmlNodeList = xmlElement.SelectNodes(global::StringTable.StringTable.Get(18328));
                // A record with no detail elements produces no tables at all, not even a header.
                if (xmlNodeList.Count != 0)
                {
                    foreach (object obj3 in xmlNodeList)
                    {
                        XmlNode xmlNode3 = (XmlNode)obj3;
                        XmlElement xmlElement2 = (XmlElement)xmlNode3;
                        // Plain 9-point font for the header cells; it has to be set before they
                        // are created.
                        pdf.SetFont(global::StringTable.StringTable.Get(320), 9f);
                        // Three equal widths, so each header cell takes a third of the table.
                        float[] array = new float[] { 10f, 10f, 10f };
                        // The header table. The three cells below go through PDFGenerate without
                        // naming it, and it is placed in the section right after them.
                        PdfPTable table = pdf.CreatePDFTable(3, array);
                        // Each header cell joins a fixed prefix string with one attribute of the
                        // detail: 10014, then 1484, then 444. GetAttribute returns an empty string
                        // for a missing attribute, so the cell then shows the prefix alone.
                        pdf.AddToCell2_NoBoard_Left(global::StringTable.StringTable.Get(18714) + xmlElement2.GetAttribute(global::StringTable.StringTable.Get(10014)));
                        pdf.AddToCell2_NoBoard_Left(global::StringTable.StringTable.Get(18704) + xmlElement2.GetAttribute(global::StringTable.StringTable.Get(1484)));
                        pdf.AddToCell2_NoBoard_Left(global::StringTable.StringTable.Get(18728) + xmlElement2.GetAttribute(global::StringTable.StringTable.Get(444)));
                        // The header is placed in the section before the item table, so it appears
                        // above it.
                        pdf.AddInSection(table, section);
                        // Built from the record (xmlNode2), not from the detail, so every detail
                        // of one record gets the same description text. It also leaves the font at
                        // the three-argument setting, which is why the plain font is set again
                        // straight after.
                        PdfPTable element = tGcdjde_New.CreateItemTable(pdf, cache, xmlNode2);
                        pdf.SetFont(global::StringTable.StringTable.Get(320), 9f);
                        // num and num2 are shared by the ratio branches. Each such branch assigns
                        // both before using them, so a value from one entry never reaches another
                        // entry's row.
                        decimal num = 0m;
                        decimal num2 = 0m;
                        // Reset for each detail and set by an entry of type string 18742. A later
                        // entry of type 18798 in the same detail then gets label 19024 instead of
                        // 19030. Order matters: if the 18798 entry comes first, it gets 19030 even
                        // when an 18742 entry follows.
                        bool flag = false;
                        // Entries are read in document order. Each writes exactly one six-cell row
                        // of its own, plus child rows for the types that expand references.
                        foreach (object obj4 in xmlNode3.SelectNodes(global::StringTable.StringTable.Get(18670)))
                        {
                            XmlNode xmlNode4 = (XmlNode)obj4;
                            XmlElement xmlElement3 = (XmlElement)xmlNode4;
                            // The type that picks the branch. The first equal string in the chain
                            // wins, and a type equal to none of them writes no row.
                            string attribute = xmlElement3.GetAttribute(global::StringTable.StringTable.Get(11076));
                            if (attribute == global::StringTable.StringTable.Get(990))
                            {
                                // Type 990 is a simple row: a label, the entry's 1484 attribute,
                                // the fixed string 18806, two blank cells and attribute 5816
                                // through ConvertJE. No references are expanded.
                                pdf.AddToCell2(global::StringTable.StringTable.Get(8254));
                                pdf.AddToCell2_Left(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(1484)), 1, 1);
                                pdf.AddToCell2(global::StringTable.StringTable.Get(18806));
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816))), 1, 1);
                            }
                            else if (attribute == global::StringTable.StringTable.Get(6930))
                            {
                                // Type 6930 has the same simple layout with label 18812.
                                pdf.AddToCell2(global::StringTable.StringTable.Get(18812));
                                pdf.AddToCell2_Left(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(1484)), 1, 1);
                                pdf.AddToCell2(global::StringTable.StringTable.Get(18806));
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816))), 1, 1);
                            }
                            else if (attribute == global::StringTable.StringTable.Get(5838))
                            {
                                // Type 5838: the entry's own row, then one child row for each
                                // referenced item under the container at string 18822 whose
                                // attribute 18860 equals string 990.
                                pdf.AddToCell2(global::StringTable.StringTable.Get(990));
                                pdf.AddToCell2_Left(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(1484)), 1, 1);
                                pdf.AddToCell2(global::StringTable.StringTable.Get(18806));
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816))), 1, 1);
                                // The container is optional; without it only the entry's own row
                                // is written. The XPath is evaluated once for this check and again
                                // for the loop.
                                if (xmlNode3.SelectSingleNode(global::StringTable.StringTable.Get(18822)) != null)
                                {
                                    // Each child node is cast to XmlElement, so a text or comment
                                    // node among the children would throw InvalidCastException.
                                    foreach (object obj5 in xmlNode3.SelectSingleNode(global::StringTable.StringTable.Get(18822)).ChildNodes)
                                    {
                                        XmlNode xmlNode5 = (XmlNode)obj5;
                                        XmlElement xmlElement4 = (XmlElement)xmlNode5;
                                        // A reference is used only when its key attribute 18846 is
                                        // non-empty and present in items; otherwise it is skipped
                                        // with no row. Keys are matched by whatever comparer the
                                        // caller built items with.
                                        if (!(xmlElement4.GetAttribute(global::StringTable.StringTable.Get(18846)) == "") && items.ContainsKey(xmlElement4.GetAttribute(global::StringTable.StringTable.Get(18846)).ToString()))
                                        {
                                            // The dictionary value is cast to XmlElement, so items
                                            // must hold element nodes.
                                            XmlElement xmlElement5 = (XmlElement)items[xmlElement4.GetAttribute(global::StringTable.StringTable.Get(18846)).ToString()];
                                            string attribute2 = xmlElement5.GetAttribute(global::StringTable.StringTable.Get(444));
                                            string attribute3 = xmlElement5.GetAttribute(global::StringTable.StringTable.Get(18860));
                                            // An empty attribute is replaced by table string 704
                                            // before Convert.ToDecimal. That call parses with the
                                            // current culture and throws FormatException for text
                                            // it cannot read. Nothing here catches it, so one bad
                                            // value ends Writegcdjde with an exception.
                                            decimal num4 = Convert.ToDecimal((xmlElement4.GetAttribute(global::StringTable.StringTable.Get(18874)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement4.GetAttribute(global::StringTable.StringTable.Get(18874)));
                                            // The item's own attribute 460, defaulted the same
                                            // way. Together with the reference's 18874 it forms
                                            // the two factors of the sixth cell.
                                            decimal num5 = Convert.ToDecimal((xmlElement5.GetAttribute(global::StringTable.StringTable.Get(460)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement5.GetAttribute(global::StringTable.StringTable.Get(460)));
                                            // Items with any other 18860 value are skipped.
                                            if (attribute3 == global::StringTable.StringTable.Get(990))
                                            {
                                                // The child row leaves the label cell blank, shows
                                                // the item's 1484 attribute, and puts the item's 444
                                                // attribute in the third cell.
                                                pdf.AddToCell2("");
                                                pdf.AddToCell2_Left(xmlElement5.GetAttribute(global::StringTable.StringTable.Get(1484)), 1, 1);
                                                pdf.AddToCell2(attribute2);
                                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(num4.ToString()), 1, 1);
                                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(num5.ToString()), 1, 1);
                                                // Rounded to 2 places away from zero. For example,
                                                // 2.5 × 1.01 = 2.525 becomes 2.53, where the default
                                                // banker's rounding would give 2.52.
                                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num5 * num4, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (attribute == global::StringTable.StringTable.Get(5848))
                            {
                                // Type 5848: the entry's own row, then child rows for items whose
                                // 18860 equals 6930, whose 444 differs from 18914, and whose 18888
                                // equals string 704.
                                pdf.AddToCell2(global::StringTable.StringTable.Get(6930));
                                pdf.AddToCell2_Left(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(1484)), 1, 1);
                                pdf.AddToCell2(global::StringTable.StringTable.Get(18806));
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816))), 1, 1);
                                if (xmlNode3.SelectSingleNode(global::StringTable.StringTable.Get(18822)) != null)
                                {
                                    foreach (object obj6 in xmlNode3.SelectSingleNode(global::StringTable.StringTable.Get(18822)).ChildNodes)
                                    {
                                        XmlNode xmlNode6 = (XmlNode)obj6;
                                        XmlElement xmlElement6 = (XmlElement)xmlNode6;
                                        if (!(xmlElement6.GetAttribute(global::StringTable.StringTable.Get(18846)) == "") && items.ContainsKey(xmlElement6.GetAttribute(global::StringTable.StringTable.Get(18846)).ToString()))
                                        {
                                            XmlElement xmlElement7 = (XmlElement)items[xmlElement6.GetAttribute(global::StringTable.StringTable.Get(18846)).ToString()];
                                            string attribute4 = xmlElement7.GetAttribute(global::StringTable.StringTable.Get(444));
                                            string attribute5 = xmlElement7.GetAttribute(global::StringTable.StringTable.Get(18860));
                                            string attribute6 = xmlElement7.GetAttribute(global::StringTable.StringTable.Get(18888));
                                            // Reference attribute 18874 and item attribute 460,
                                            // parsed as in the 5838 case.
                                            decimal num6 = Convert.ToDecimal((xmlElement6.GetAttribute(global::StringTable.StringTable.Get(18874)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement6.GetAttribute(global::StringTable.StringTable.Get(18874)));
                                            decimal num7 = Convert.ToDecimal((xmlElement7.GetAttribute(global::StringTable.StringTable.Get(460)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement7.GetAttribute(global::StringTable.StringTable.Get(460)));
                                            // A third value, from the reference's attribute 18900.
                                            // Only the special-name row below prints it.
                                            decimal num8 = Convert.ToDecimal((xmlElement6.GetAttribute(global::StringTable.StringTable.Get(18900)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement6.GetAttribute(global::StringTable.StringTable.Get(18900)));
                                            if (attribute5 == global::StringTable.StringTable.Get(6930) && attribute4 != global::StringTable.StringTable.Get(18914) && attribute6 == global::StringTable.StringTable.Get(704))
                                            {
                                                string attribute7 = xmlElement7.GetAttribute(global::StringTable.StringTable.Get(1484));
                                                // Items named by string 9836, 18948 or 18962 get a
                                                // different row. The reference's 18900 value fills
                                                // the fourth and sixth cells, string 990 fills the
                                                // fifth, the third cell is string 18806, and nothing
                                                // is multiplied.
                                                if (attribute7 == global::StringTable.StringTable.Get(9836) || attribute7 == global::StringTable.StringTable.Get(18948) || attribute7 == global::StringTable.StringTable.Get(18962))
                                                {
                                                    pdf.AddToCell2("");
                                                    pdf.AddToCell2_Left(attribute7, 1, 1);
                                                    pdf.AddToCell2(global::StringTable.StringTable.Get(18806));
                                                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(num8.ToString()), 1, 1);
                                                    pdf.AddToCell2_Right(global::StringTable.StringTable.Get(990), 1, 1);
                                                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(num8.ToString()), 1, 1);
                                                }
                                                else
                                                {
                                                    // Any other name gets the product row, as in the
                                                    // 5838 case: reference 18874 times item 460, rounded
                                                    // to 2 places away from zero.
                                                    pdf.AddToCell2("");
                                                    pdf.AddToCell2_Left(attribute7, 1, 1);
                                                    pdf.AddToCell2(attribute4);
                                                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(num6.ToString()), 1, 1);
                                                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(num7.ToString()), 1, 1);
                                                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num7 * num6, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (attribute == global::StringTable.StringTable.Get(7024))
                            {
                                // Type 7024 has the same layout as 5848, with a different item
                                // filter: 18860 must equal 6982, and 444 must equal neither 18914
                                // nor 18988. Attribute 18888 is not checked here.
                                pdf.AddToCell2(global::StringTable.StringTable.Get(6982));
                                pdf.AddToCell2_Left(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(1484)), 1, 1);
                                pdf.AddToCell2(global::StringTable.StringTable.Get(18806));
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816))), 1, 1);
                                if (xmlNode3.SelectSingleNode(global::StringTable.StringTable.Get(18822)) != null)
                                {
                                    foreach (object obj7 in xmlNode3.SelectSingleNode(global::StringTable.StringTable.Get(18822)).ChildNodes)
                                    {
                                        XmlNode xmlNode7 = (XmlNode)obj7;
                                        XmlElement xmlElement8 = (XmlElement)xmlNode7;
                                        if (!(xmlElement8.GetAttribute(global::StringTable.StringTable.Get(18846)) == "") && items.ContainsKey(xmlElement8.GetAttribute(global::StringTable.StringTable.Get(18846)).ToString()))
                                        {
                                            XmlElement xmlElement9 = (XmlElement)items[xmlElement8.GetAttribute(global::StringTable.StringTable.Get(18846)).ToString()];
                                            string attribute8 = xmlElement9.GetAttribute(global::StringTable.StringTable.Get(444));
                                            string attribute9 = xmlElement9.GetAttribute(global::StringTable.StringTable.Get(18860));
                                            decimal num9 = Convert.ToDecimal((xmlElement8.GetAttribute(global::StringTable.StringTable.Get(18874)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement8.GetAttribute(global::StringTable.StringTable.Get(18874)));
                                            decimal num10 = Convert.ToDecimal((xmlElement9.GetAttribute(global::StringTable.StringTable.Get(460)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement9.GetAttribute(global::StringTable.StringTable.Get(460)));
                                            // Reference attribute 18900 again feeds the
                                            // special-name row only.
                                            decimal num11 = Convert.ToDecimal((xmlElement8.GetAttribute(global::StringTable.StringTable.Get(18900)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement8.GetAttribute(global::StringTable.StringTable.Get(18900)));
                                            if (attribute9 == global::StringTable.StringTable.Get(6982) && attribute8 != global::StringTable.StringTable.Get(18914) && attribute8 != global::StringTable.StringTable.Get(18988))
                                            {
                                                string attribute10 = xmlElement9.GetAttribute(global::StringTable.StringTable.Get(1484));
                                                // The same three special names as in the 5848 branch
                                                // trigger the unmultiplied row.
                                                if (attribute10 == global::StringTable.StringTable.Get(9836) || attribute10 == global::StringTable.StringTable.Get(18948) || attribute10 == global::StringTable.StringTable.Get(18962))
                                                {
                                                    pdf.AddToCell2("");
                                                    pdf.AddToCell2_Left(attribute10, 1, 1);
                                                    pdf.AddToCell2(global::StringTable.StringTable.Get(18806));
                                                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(num11.ToString()), 1, 1);
                                                    pdf.AddToCell2_Right(global::StringTable.StringTable.Get(990), 1, 1);
                                                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(num11.ToString()), 1, 1);
                                                }
                                                else
                                                {
                                                    // The product row: the item's 444 in the third cell,
                                                    // then reference 18874, item 460, and their rounded
                                                    // product.
                                                    pdf.AddToCell2("");
                                                    pdf.AddToCell2_Left(attribute10, 1, 1);
                                                    pdf.AddToCell2(attribute8);
                                                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(num9.ToString()), 1, 1);
                                                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(num10.ToString()), 1, 1);
                                                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num10 * num9, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (attribute == global::StringTable.StringTable.Get(6982))
                            {
                                // Type 6982, like 7034, 7060 and 7334 below, writes one row with
                                // no child references. The fourth cell is attribute 5808 through
                                // ConvertFl, the fifth is 5816 as a percentage of 5808, and the
                                // sixth is 5816 itself.
                                pdf.AddToCell2(global::StringTable.StringTable.Get(18998));
                                pdf.AddToCell2_Left(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(1484)), 1, 1);
                                pdf.AddToCell2(global::StringTable.StringTable.Get(18976));
                                // The raw 5808 string goes to ConvertFl; it is parsed separately
                                // just below for the division.
                                pdf.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5808))), 1, 1);
                                // Both values fall back to string 704 when empty before parsing.
                                // num holds 5808, the divisor.
                                num = Convert.ToDecimal((xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5808)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5808)));
                                num2 = Convert.ToDecimal((xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816)));
                                // A zero divisor leaves the percentage cell blank. Dividing a
                                // decimal by zero would throw DivideByZeroException.
                                if (num == 0m)
                                {
                                    pdf.AddToCell2_Right("", 1, 1);
                                }
                                else
                                {
                                    // For example, 5816 = 25 and 5808 = 200 give 25 / 200 × 100 =
                                    // 12.5, rounded to 2 places as 12.50. Values 1 and 3 give
                                    // 33.333… and round to 33.33.
                                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num2 / num * 100m, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                }
                                // The sixth cell takes the raw 5816 string, not the parsed num2,
                                // so ConvertJE sees the attribute as written.
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816))), 1, 1);
                            }
                            else if (attribute == global::StringTable.StringTable.Get(7034))
                            {
                                // Type 7034: the same ratio row as 6982, with label 8306.
                                pdf.AddToCell2(global::StringTable.StringTable.Get(8306));
                                pdf.AddToCell2_Left(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(1484)), 1, 1);
                                pdf.AddToCell2(global::StringTable.StringTable.Get(18976));
                                pdf.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5808))), 1, 1);
                                num = Convert.ToDecimal((xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5808)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5808)));
                                num2 = Convert.ToDecimal((xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816)));
                                if (num == 0m)
                                {
                                    pdf.AddToCell2_Right("", 1, 1);
                                }
                                else
                                {
                                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num2 / num * 100m, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                }
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816))), 1, 1);
                            }
                            else if (attribute == global::StringTable.StringTable.Get(7060))
                            {
                                // Type 7060: the same ratio row, with label 10872.
                                pdf.AddToCell2(global::StringTable.StringTable.Get(10872));
                                pdf.AddToCell2_Left(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(1484)), 1, 1);
                                pdf.AddToCell2(global::StringTable.StringTable.Get(18976));
                                pdf.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5808))), 1, 1);
                                num = Convert.ToDecimal((xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5808)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5808)));
                                num2 = Convert.ToDecimal((xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816)));
                                if (num == 0m)
                                {
                                    pdf.AddToCell2_Right("", 1, 1);
                                }
                                else
                                {
                                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num2 / num * 100m, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                }
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816))), 1, 1);
                            }
                            else if (attribute == global::StringTable.StringTable.Get(7054))
                            {
                                // Type 7054: an entry row with 5808 in the fourth cell and a blank
                                // fifth cell, then child rows only for items whose two values
                                // differ. In those rows the fifth cell is item 19008 minus item
                                // 460.
                                pdf.AddToCell2(global::StringTable.StringTable.Get(10914));
                                pdf.AddToCell2_Left(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(1484)), 1, 1);
                                pdf.AddToCell2(global::StringTable.StringTable.Get(18806));
                                pdf.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5808))), 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816))), 1, 1);
                                if (xmlNode3.SelectSingleNode(global::StringTable.StringTable.Get(18822)) != null)
                                {
                                    foreach (object obj8 in xmlNode3.SelectSingleNode(global::StringTable.StringTable.Get(18822)).ChildNodes)
                                    {
                                        XmlNode xmlNode8 = (XmlNode)obj8;
                                        XmlElement xmlElement10 = (XmlElement)xmlNode8;
                                        if (!(xmlElement10.GetAttribute(global::StringTable.StringTable.Get(18846)) == "") && items.ContainsKey(xmlElement10.GetAttribute(global::StringTable.StringTable.Get(18846)).ToString()))
                                        {
                                            XmlElement xmlElement11 = (XmlElement)items[xmlElement10.GetAttribute(global::StringTable.StringTable.Get(18846)).ToString()];
                                            string attribute11 = xmlElement11.GetAttribute(global::StringTable.StringTable.Get(444));
                                            string attribute12 = xmlElement11.GetAttribute(global::StringTable.StringTable.Get(18860));
                                            string attribute13 = xmlElement11.GetAttribute(global::StringTable.StringTable.Get(18888));
                                            // Reference 18874 is the multiplier for the difference
                                            // below.
                                            decimal num12 = Convert.ToDecimal((xmlElement10.GetAttribute(global::StringTable.StringTable.Get(18874)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement10.GetAttribute(global::StringTable.StringTable.Get(18874)));
                                            decimal num13 = Convert.ToDecimal((xmlElement11.GetAttribute(global::StringTable.StringTable.Get(460)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement11.GetAttribute(global::StringTable.StringTable.Get(460)));
                                            decimal num14 = Convert.ToDecimal((xmlElement10.GetAttribute(global::StringTable.StringTable.Get(18900)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement10.GetAttribute(global::StringTable.StringTable.Get(18900)));
                                            // Item attribute 19008, defaulted through string 704
                                            // like the others.
                                            decimal num18 = Convert.ToDecimal((xmlElement11.GetAttribute(global::StringTable.StringTable.Get(19008)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement11.GetAttribute(global::StringTable.StringTable.Get(19008)));
                                            // The difference written in the fifth cell and
                                            // multiplied in the sixth. It is negative when 460 is
                                            // larger than 19008.
                                            decimal num19 = num18 - num13;
                                            // An item passes when its 18860 equals 6930 and its
                                            // 18888 equals 704, or when its 18860 equals 6982
                                            // whatever its 18888 is.
                                            if ((attribute12 == global::StringTable.StringTable.Get(6930) && attribute13 == global::StringTable.StringTable.Get(704)) || attribute12 == global::StringTable.StringTable.Get(6982))
                                            {
                                                // Equal values give a zero difference, and no row is
                                                // written for them.
                                                if (num13 != num18)
                                                {
                                                    pdf.AddToCell2("");
                                                    pdf.AddToCell2_Left(xmlElement11.GetAttribute(global::StringTable.StringTable.Get(1484)), 1, 1);
                                                    pdf.AddToCell2(attribute11);
                                                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(num12.ToString()), 1, 1);
                                                    // The difference rounded to 2 places away from zero;
                                                    // for example 10.005 − 10 = 0.005 becomes 0.01.
                                                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num19, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                                    // When the item's 444 is string 18976 or 18982, the
                                                    // product is divided by 100. With a difference of 2
                                                    // and reference 18874 = 3, that gives 2 × 3 / 100 =
                                                    // 0.06, and 6 otherwise.
                                                    if (attribute11 == global::StringTable.StringTable.Get(18976) || attribute11 == global::StringTable.StringTable.Get(18982))
                                                    {
                                                        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num19 * num12 / 100m, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                                    }
                                                    else
                                                    {
                                                        // All other 444 values get the plain product,
                                                        // rounded the same way.
                                                        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num19 * num12, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (attribute == global::StringTable.StringTable.Get(7350))
                            {
                                // Type 7350: the entry row has a blank third cell. Child rows
                                // cover items whose 18860 and 18888 both equal 6930, valued as
                                // reference 18874 times item 19008, not item 460.
                                pdf.AddToCell2(global::StringTable.StringTable.Get(19042));
                                pdf.AddToCell2_Left(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(1484)), 1, 1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5808))), 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816))), 1, 1);
                                if (xmlNode3.SelectSingleNode(global::StringTable.StringTable.Get(18822)) != null)
                                {
                                    foreach (object obj9 in xmlNode3.SelectSingleNode(global::StringTable.StringTable.Get(18822)).ChildNodes)
                                    {
                                        XmlNode xmlNode9 = (XmlNode)obj9;
                                        XmlElement xmlElement12 = (XmlElement)xmlNode9;
                                        if (!(xmlElement12.GetAttribute(global::StringTable.StringTable.Get(18846)) == "") && items.ContainsKey(xmlElement12.GetAttribute(global::StringTable.StringTable.Get(18846)).ToString()))
                                        {
                                            XmlElement xmlElement13 = (XmlElement)items[xmlElement12.GetAttribute(global::StringTable.StringTable.Get(18846)).ToString()];
                                            string attribute14 = xmlElement13.GetAttribute(global::StringTable.StringTable.Get(444));
                                            string attribute15 = xmlElement13.GetAttribute(global::StringTable.StringTable.Get(18860));
                                            string attribute16 = xmlElement13.GetAttribute(global::StringTable.StringTable.Get(18888));
                                            decimal num20 = Convert.ToDecimal((xmlElement12.GetAttribute(global::StringTable.StringTable.Get(18874)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement12.GetAttribute(global::StringTable.StringTable.Get(18874)));
                                            // Item 19008 is the second factor in this branch.
                                            decimal num21 = Convert.ToDecimal((xmlElement13.GetAttribute(global::StringTable.StringTable.Get(19008)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement13.GetAttribute(global::StringTable.StringTable.Get(19008)));
                                            if (attribute15 == global::StringTable.StringTable.Get(6930) && attribute16 == global::StringTable.StringTable.Get(6930))
                                            {
                                                pdf.AddToCell2("");
                                                pdf.AddToCell2_Left(xmlElement13.GetAttribute(global::StringTable.StringTable.Get(1484)), 1, 1);
                                                pdf.AddToCell2(attribute14);
                                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(num20.ToString()), 1, 1);
                                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(num21.ToString()), 1, 1);
                                                // The product is rounded to 2 places away from zero,
                                                // as in the other expansions.
                                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num21 * num20, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (attribute == global::StringTable.StringTable.Get(7334))
                            {
                                // Type 7334: the same ratio row as 6982, with label 19018.
                                pdf.AddToCell2(global::StringTable.StringTable.Get(19018));
                                pdf.AddToCell2_Left(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(1484)), 1, 1);
                                pdf.AddToCell2(global::StringTable.StringTable.Get(18976));
                                pdf.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5808))), 1, 1);
                                num = Convert.ToDecimal((xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5808)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5808)));
                                num2 = Convert.ToDecimal((xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816)));
                                if (num == 0m)
                                {
                                    pdf.AddToCell2_Right("", 1, 1);
                                }
                                else
                                {
                                    // Same rule as the other ratio rows: 5816 / 5808 × 100, left
                                    // blank when 5808 parses to zero.
                                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num2 / num * 100m, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                }
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816))), 1, 1);
                            }
                            else if (attribute == global::StringTable.StringTable.Get(18742))
                            {
                                // Marks that this detail contained an 18742 entry, for the label
                                // of any later 18798 entry.
                                flag = true;
                                // Label 19030 here is the same string that an 18798 entry uses
                                // when no 18742 entry came before it.
                                pdf.AddToCell2(global::StringTable.StringTable.Get(19030));
                                pdf.AddToCell2_Left(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(1484)), 1, 1);
                                pdf.AddToCell2(global::StringTable.StringTable.Get(18806));
                                // The fourth cell holds attribute 5808 through ConvertFl, and the
                                // fifth is blank.
                                pdf.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5808))), 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816))), 1, 1);
                            }
                            else if (attribute == global::StringTable.StringTable.Get(18750))
                            {
                                // Type 18750: a simple entry row, then child rows for items whose
                                // 18860 equals 6930 and whose 18888 equals string 990, valued as
                                // reference 18874 times item 19008.
                                pdf.AddToCell2(global::StringTable.StringTable.Get(990));
                                pdf.AddToCell2_Left(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(1484)), 1, 1);
                                pdf.AddToCell2(global::StringTable.StringTable.Get(18806));
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816))), 1, 1);
                                if (xmlNode3.SelectSingleNode(global::StringTable.StringTable.Get(18822)) != null)
                                {
                                    foreach (object obj10 in xmlNode3.SelectSingleNode(global::StringTable.StringTable.Get(18822)).ChildNodes)
                                    {
                                        XmlNode xmlNode10 = (XmlNode)obj10;
                                        XmlElement xmlElement14 = (XmlElement)xmlNode10;
                                        if (!(xmlElement14.GetAttribute(global::StringTable.StringTable.Get(18846)) == "") && items.ContainsKey(xmlElement14.GetAttribute(global::StringTable.StringTable.Get(18846)).ToString()))
                                        {
                                            XmlElement xmlElement15 = (XmlElement)items[xmlElement14.GetAttribute(global::StringTable.StringTable.Get(18846)).ToString()];
                                            string attribute17 = xmlElement15.GetAttribute(global::StringTable.StringTable.Get(444));
                                            string attribute18 = xmlElement15.GetAttribute(global::StringTable.StringTable.Get(18860));
                                            string attribute19 = xmlElement15.GetAttribute(global::StringTable.StringTable.Get(18888));
                                            decimal num26 = Convert.ToDecimal((xmlElement14.GetAttribute(global::StringTable.StringTable.Get(18874)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement14.GetAttribute(global::StringTable.StringTable.Get(18874)));
                                            decimal num27 = Convert.ToDecimal((xmlElement15.GetAttribute(global::StringTable.StringTable.Get(19008)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement15.GetAttribute(global::StringTable.StringTable.Get(19008)));
                                            // This filter and the one in the 7350 branch differ
                                            // only in the 18888 value they require, so no item
                                            // passes both.
                                            if (attribute18 == global::StringTable.StringTable.Get(6930) && attribute19 == global::StringTable.StringTable.Get(990))
                                            {
                                                pdf.AddToCell2("");
                                                pdf.AddToCell2_Left(xmlElement15.GetAttribute(global::StringTable.StringTable.Get(1484)), 1, 1);
                                                pdf.AddToCell2(attribute17);
                                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(num26.ToString()), 1, 1);
                                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(num27.ToString()), 1, 1);
                                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num27 * num26, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (attribute == global::StringTable.StringTable.Get(18762))
                            {
                                // Types 18762, 18774 and 18786 write simple rows with labels 6930,
                                // 6982 and 7034, a blank fourth and fifth cell, and attribute
                                // 5816.
                                pdf.AddToCell2(global::StringTable.StringTable.Get(6930));
                                pdf.AddToCell2_Left(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(1484)), 1, 1);
                                pdf.AddToCell2(global::StringTable.StringTable.Get(18806));
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816))), 1, 1);
                            }
                            else if (attribute == global::StringTable.StringTable.Get(18774))
                            {
                                pdf.AddToCell2(global::StringTable.StringTable.Get(6982));
                                pdf.AddToCell2_Left(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(1484)), 1, 1);
                                pdf.AddToCell2(global::StringTable.StringTable.Get(18806));
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816))), 1, 1);
                            }
                            else if (attribute == global::StringTable.StringTable.Get(18786))
                            {
                                pdf.AddToCell2(global::StringTable.StringTable.Get(7034));
                                pdf.AddToCell2_Left(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(1484)), 1, 1);
                                pdf.AddToCell2(global::StringTable.StringTable.Get(18806));
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816))), 1, 1);
                            }
                            else if (attribute == global::StringTable.StringTable.Get(18798))
                            {
                                // The label depends on whether an 18742 entry was already seen in
                                // this detail.
                                if (flag)
                                {
                                    pdf.AddToCell2(global::StringTable.StringTable.Get(19024));
                                }
                                else
                                {
                                    pdf.AddToCell2(global::StringTable.StringTable.Get(19030));
                                }
                                // The name cell is the fixed string 1242, not an attribute of the
                                // entry.
                                pdf.AddToCell2_Left(global::StringTable.StringTable.Get(1242), 1, 1);
                                pdf.AddToCell2(global::StringTable.StringTable.Get(18806));
                                // The fourth cell holds 5808 through ConvertFl, and the sixth
                                // holds 5816.
                                pdf.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5808))), 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816))), 1, 1);
                            }
                        }
                        // The item table goes into the section after all its rows and after its
                        // header table.
                        pdf.AddInSection(element, section);
                        // Called with the section after every item table, so it runs once for each
                        // detail.
                        pdf.NewSectionPage(section);
                        // Counts tables across both walkers and across calls to Writegcdjde. Every
                        // 50th table (50, 100, and so on) triggers a flush.
                        tGcdjde_New.tableCount++;
                        if (tGcdjde_New.tableCount % 50 == 0)
                        {
                            // Moves the buffered elements into the document in the order they were
                            // added, so headers stay above their tables.
                            foreach (object obj11 in section)
                            {
                                IElement element2 = (IElement)obj11;
                                pdf.document.Add(element2);
                            }
                            // Clearing lets the finished tables be collected instead of piling up
                            // in the section. Flushes come every 50 tables, not after each one.
                            section.Clear();
                            // Forces a full garbage collection at each flush.
                            GC.Collect();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks the second tree with the same depth-first order and row rules as WriteFirstTree,
        /// over different XPaths: groups at string 15124, records at 15166, details at 20860, and
        /// child references under string 19110 instead of 18822. In the 5838 and 5848 branches the
        /// item's name cell also gets the item's attribute 1190 appended. The ratio rows swap the
        /// roles of num and num2 but give the same result. It shares tableCount and the 50-table
        /// flush with the first walker, so the flush points depend on how many tables came before.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteSecondTree(PDFGenerate pdf, GlobalCache cache, ArrayList list, XmlNode node, Dictionary<string, XmlNode> items, Section section)
        {
            foreach (object obj in node.SelectNodes(global::StringTable.StringTable.Get(15124)))
            {
                XmlNode xmlNode = (XmlNode)obj;
                // Nested groups are written before this node's records, as in the first tree.
                tGcdjde_New.WriteSecondTree(pdf, cache, list, xmlNode, items, section);
            }
            foreach (object obj2 in node.SelectNodes(global::StringTable.StringTable.Get(15166)))
            {
                XmlNode xmlNode2 = (XmlNode)obj2;
                XmlElement xmlElement = (XmlElement)xmlNode2;
                XmlNodeList xmlNodeList = xmlElement.SelectNodes(global::StringTable.StringTable.Get(20860));
                // A record whose details match nothing writes no tables; the loop then simply runs
                // zero times.
                if (xmlNodeList != null)
                {
                    foreach (object obj3 in xmlNodeList)
                    {
                        XmlNode xmlNode3 = (XmlNode)obj3;
                        XmlElement xmlElement2 = (XmlElement)xmlNode3;
                        // Plain 9-point font for the three header cells, set before they are made.
                        pdf.SetFont(global::StringTable.StringTable.Get(320), 9f);
                        float[] array = new float[] { 10f, 10f, 10f };
                        PdfPTable table = pdf.CreatePDFTable(3, array);
                        // The same prefix strings and attributes (10014, 1484, 444) as the first
                        // tree's header.
                        pdf.AddToCell2_NoBoard_Left(global::StringTable.StringTable.Get(18714) + xmlElement2.GetAttribute(global::StringTable.StringTable.Get(10014)));
                        pdf.AddToCell2_NoBoard_Left(global::StringTable.StringTable.Get(18704) + xmlElement2.GetAttribute(global::StringTable.StringTable.Get(1484)));
                        pdf.AddToCell2_NoBoard_Left(global::StringTable.StringTable.Get(18728) + xmlElement2.GetAttribute(global::StringTable.StringTable.Get(444)));
                        pdf.AddInSection(table, section);
                        // The description again comes from the record, and CreateItemTable reads
                        // the record's children by string 18328, the first tree's detail XPath,
                        // not by 20860.
                        PdfPTable element = tGcdjde_New.CreateItemTable(pdf, cache, xmlNode2);
                        pdf.SetFont(global::StringTable.StringTable.Get(320), 9f);
                        decimal num = 0m;
                        decimal num2 = 0m;
                        // Per-detail marker for the 18742 then 18798 label choice, reset for each
                        // detail.
                        bool flag = false;
                        foreach (object obj4 in xmlNode3.SelectNodes(global::StringTable.StringTable.Get(18670)))
                        {
                            XmlNode xmlNode4 = (XmlNode)obj4;
                            XmlElement xmlElement3 = (XmlElement)xmlNode4;
                            // Branches are tried in the same order as in the first walker, and the
                            // first match wins.
                            string attribute = xmlElement3.GetAttribute(global::StringTable.StringTable.Get(11076));
                            if (attribute == global::StringTable.StringTable.Get(990))
                            {
                                pdf.AddToCell2(global::StringTable.StringTable.Get(8254));
                                pdf.AddToCell2_Left(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(1484)), 1, 1);
                                pdf.AddToCell2(global::StringTable.StringTable.Get(18806));
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816))), 1, 1);
                            }
                            else if (attribute == global::StringTable.StringTable.Get(6930))
                            {
                                pdf.AddToCell2(global::StringTable.StringTable.Get(18812));
                                pdf.AddToCell2_Left(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(1484)), 1, 1);
                                pdf.AddToCell2(global::StringTable.StringTable.Get(18806));
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816))), 1, 1);
                            }
                            else if (attribute == global::StringTable.StringTable.Get(5838))
                            {
                                pdf.AddToCell2(global::StringTable.StringTable.Get(990));
                                pdf.AddToCell2_Left(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(1484)), 1, 1);
                                pdf.AddToCell2(global::StringTable.StringTable.Get(18806));
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816))), 1, 1);
                                // Child references come from the container at string 19110 in this
                                // tree.
                                if (xmlNode3.SelectSingleNode(global::StringTable.StringTable.Get(19110)) != null)
                                {
                                    foreach (object obj5 in xmlNode3.SelectSingleNode(global::StringTable.StringTable.Get(19110)).ChildNodes)
                                    {
                                        XmlNode xmlNode5 = (XmlNode)obj5;
                                        XmlElement xmlElement4 = (XmlElement)xmlNode5;
                                        // References with an empty key or a key missing from items
                                        // are skipped, as before.
                                        if (!(xmlElement4.GetAttribute(global::StringTable.StringTable.Get(18846)) == "") && items.ContainsKey(xmlElement4.GetAttribute(global::StringTable.StringTable.Get(18846)).ToString()))
                                        {
                                            XmlElement xmlElement5 = (XmlElement)items[xmlElement4.GetAttribute(global::StringTable.StringTable.Get(18846)).ToString()];
                                            string attribute2 = xmlElement5.GetAttribute(global::StringTable.StringTable.Get(444));
                                            string attribute3 = xmlElement5.GetAttribute(global::StringTable.StringTable.Get(18860));
                                            decimal num4 = Convert.ToDecimal((xmlElement4.GetAttribute(global::StringTable.StringTable.Get(18874)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement4.GetAttribute(global::StringTable.StringTable.Get(18874)));
                                            decimal num5 = Convert.ToDecimal((xmlElement5.GetAttribute(global::StringTable.StringTable.Get(460)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement5.GetAttribute(global::StringTable.StringTable.Get(460)));
                                            if (attribute3 == global::StringTable.StringTable.Get(990))
                                            {
                                                pdf.AddToCell2("");
                                                // The name cell joins the item's 1484 and 1190
                                                // attributes with nothing between them. If 1190 is
                                                // missing, only the name shows.
                                                pdf.AddToCell2_Left(xmlElement5.GetAttribute(global::StringTable.StringTable.Get(1484)) + xmlElement5.GetAttribute(global::StringTable.StringTable.Get(1190)), 1, 1);
                                                pdf.AddToCell2(attribute2);
                                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(num4.ToString()), 1, 1);
                                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(num5.ToString()), 1, 1);
                                                // Product of reference 18874 and item 460, rounded
                                                // to 2 places away from zero.
                                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num5 * num4, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (attribute == global::StringTable.StringTable.Get(5848))
                            {
                                // Type 5848 uses the same item filter as in the first tree: 18860
                                // equal to 6930, 444 not 18914, and 18888 equal to 704.
                                pdf.AddToCell2(global::StringTable.StringTable.Get(6930));
                                pdf.AddToCell2_Left(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(1484)), 1, 1);
                                pdf.AddToCell2(global::StringTable.StringTable.Get(18806));
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816))), 1, 1);
                                if (xmlNode3.SelectSingleNode(global::StringTable.StringTable.Get(19110)) != null)
                                {
                                    foreach (object obj6 in xmlNode3.SelectSingleNode(global::StringTable.StringTable.Get(19110)).ChildNodes)
                                    {
                                        XmlNode xmlNode6 = (XmlNode)obj6;
                                        XmlElement xmlElement6 = (XmlElement)xmlNode6;
                                        if (!(xmlElement6.GetAttribute(global::StringTable.StringTable.Get(18846)) == "") && items.ContainsKey(xmlElement6.GetAttribute(global::StringTable.StringTable.Get(18846)).ToString()))
                                        {
                                            XmlElement xmlElement7 = (XmlElement)items[xmlElement6.GetAttribute(global::StringTable.StringTable.Get(18846)).ToString()];
                                            string attribute4 = xmlElement7.GetAttribute(global::StringTable.StringTable.Get(444));
                                            string attribute5 = xmlElement7.GetAttribute(global::StringTable.StringTable.Get(18860));
                                            string attribute6 = xmlElement7.GetAttribute(global::StringTable.StringTable.Get(18888));
                                            decimal num6 = Convert.ToDecimal((xmlElement6.GetAttribute(global::StringTable.StringTable.Get(18874)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement6.GetAttribute(global::StringTable.StringTable.Get(18874)));
                                            decimal num7 = Convert.ToDecimal((xmlElement7.GetAttribute(global::StringTable.StringTable.Get(460)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement7.GetAttribute(global::StringTable.StringTable.Get(460)));
                                            decimal num8 = Convert.ToDecimal((xmlElement6.GetAttribute(global::StringTable.StringTable.Get(18900)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement6.GetAttribute(global::StringTable.StringTable.Get(18900)));
                                            if (attribute5 == global::StringTable.StringTable.Get(6930) && attribute4 != global::StringTable.StringTable.Get(18914) && attribute6 == global::StringTable.StringTable.Get(704))
                                            {
                                                string attribute7 = xmlElement7.GetAttribute(global::StringTable.StringTable.Get(1484));
                                                // The three special names again produce the row that
                                                // repeats the reference's 18900 value and puts
                                                // string 990 in the fifth cell.
                                                if (attribute7 == global::StringTable.StringTable.Get(9836) || attribute7 == global::StringTable.StringTable.Get(18948) || attribute7 == global::StringTable.StringTable.Get(18962))
                                                {
                                                    pdf.AddToCell2("");
                                                    // Both sub-rows of this branch append the item's
                                                    // 1190 to its name, unlike the 7024 branch below.
                                                    pdf.AddToCell2_Left(attribute7 + xmlElement7.GetAttribute(global::StringTable.StringTable.Get(1190)), 1, 1);
                                                    pdf.AddToCell2(global::StringTable.StringTable.Get(18806));
                                                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(num8.ToString()), 1, 1);
                                                    pdf.AddToCell2_Right(global::StringTable.StringTable.Get(990), 1, 1);
                                                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(num8.ToString()), 1, 1);
                                                }
                                                else
                                                {
                                                    pdf.AddToCell2("");
                                                    pdf.AddToCell2_Left(attribute7 + xmlElement7.GetAttribute(global::StringTable.StringTable.Get(1190)), 1, 1);
                                                    pdf.AddToCell2(attribute4);
                                                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(num6.ToString()), 1, 1);
                                                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(num7.ToString()), 1, 1);
                                                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num7 * num6, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (attribute == global::StringTable.StringTable.Get(7024))
                            {
                                // Type 7024 keeps the first tree's filter: 18860 equal to 6982,
                                // and 444 equal to neither 18914 nor 18988.
                                pdf.AddToCell2(global::StringTable.StringTable.Get(6982));
                                pdf.AddToCell2_Left(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(1484)), 1, 1);
                                pdf.AddToCell2(global::StringTable.StringTable.Get(18806));
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816))), 1, 1);
                                if (xmlNode3.SelectSingleNode(global::StringTable.StringTable.Get(19110)) != null)
                                {
                                    foreach (object obj7 in xmlNode3.SelectSingleNode(global::StringTable.StringTable.Get(19110)).ChildNodes)
                                    {
                                        XmlNode xmlNode7 = (XmlNode)obj7;
                                        XmlElement xmlElement8 = (XmlElement)xmlNode7;
                                        if (!(xmlElement8.GetAttribute(global::StringTable.StringTable.Get(18846)) == "") && items.ContainsKey(xmlElement8.GetAttribute(global::StringTable.StringTable.Get(18846)).ToString()))
                                        {
                                            XmlElement xmlElement9 = (XmlElement)items[xmlElement8.GetAttribute(global::StringTable.StringTable.Get(18846)).ToString()];
                                            string attribute8 = xmlElement9.GetAttribute(global::StringTable.StringTable.Get(444));
                                            string attribute9 = xmlElement9.GetAttribute(global::StringTable.StringTable.Get(18860));
                                            decimal num9 = Convert.ToDecimal((xmlElement8.GetAttribute(global::StringTable.StringTable.Get(18874)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement8.GetAttribute(global::StringTable.StringTable.Get(18874)));
                                            decimal num10 = Convert.ToDecimal((xmlElement9.GetAttribute(global::StringTable.StringTable.Get(460)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement9.GetAttribute(global::StringTable.StringTable.Get(460)));
                                            decimal num11 = Convert.ToDecimal((xmlElement8.GetAttribute(global::StringTable.StringTable.Get(18900)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement8.GetAttribute(global::StringTable.StringTable.Get(18900)));
                                            if (attribute9 == global::StringTable.StringTable.Get(6982) && attribute8 != global::StringTable.StringTable.Get(18914) && attribute8 != global::StringTable.StringTable.Get(18988))
                                            {
                                                string attribute10 = xmlElement9.GetAttribute(global::StringTable.StringTable.Get(1484));
                                                if (attribute10 == global::StringTable.StringTable.Get(9836) || attribute10 == global::StringTable.StringTable.Get(18948) || attribute10 == global::StringTable.StringTable.Get(18962))
                                                {
                                                    pdf.AddToCell2("");
                                                    // No 1190 suffix in this branch; the name is
                                                    // attribute 1484 alone.
                                                    pdf.AddToCell2_Left(attribute10, 1, 1);
                                                    pdf.AddToCell2(global::StringTable.StringTable.Get(18806));
                                                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(num11.ToString()), 1, 1);
                                                    pdf.AddToCell2_Right(global::StringTable.StringTable.Get(990), 1, 1);
                                                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(num11.ToString()), 1, 1);
                                                }
                                                else
                                                {
                                                    pdf.AddToCell2("");
                                                    pdf.AddToCell2_Left(attribute10, 1, 1);
                                                    pdf.AddToCell2(attribute8);
                                                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(num9.ToString()), 1, 1);
                                                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(num10.ToString()), 1, 1);
                                                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num10 * num9, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (attribute == global::StringTable.StringTable.Get(6982))
                            {
                                // Type 6982 ratio row. Here num2 holds 5808 and num holds 5816,
                                // the reverse of the first walker, but the cell is still 5816 /
                                // 5808 × 100.
                                pdf.AddToCell2(global::StringTable.StringTable.Get(18998));
                                pdf.AddToCell2_Left(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(1484)), 1, 1);
                                pdf.AddToCell2(global::StringTable.StringTable.Get(18976));
                                pdf.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5808))), 1, 1);
                                // num2 is the divisor in this walker.
                                num2 = Convert.ToDecimal((xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5808)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5808)));
                                num = Convert.ToDecimal((xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816)));
                                // A zero divisor leaves the cell blank.
                                if (num2 == 0m)
                                {
                                    pdf.AddToCell2_Right("", 1, 1);
                                }
                                else
                                {
                                    // For example, 5816 = 7 and 5808 = 8 give 87.5, written as
                                    // 87.50.
                                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num / num2 * 100m, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                }
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816))), 1, 1);
                            }
                            else if (attribute == global::StringTable.StringTable.Get(7034))
                            {
                                // Type 7034: the same ratio row, with label 8306.
                                pdf.AddToCell2(global::StringTable.StringTable.Get(8306));
                                pdf.AddToCell2_Left(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(1484)), 1, 1);
                                pdf.AddToCell2(global::StringTable.StringTable.Get(18976));
                                pdf.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5808))), 1, 1);
                                num2 = Convert.ToDecimal((xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5808)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5808)));
                                num = Convert.ToDecimal((xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816)));
                                if (num2 == 0m)
                                {
                                    pdf.AddToCell2_Right("", 1, 1);
                                }
                                else
                                {
                                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num / num2 * 100m, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                }
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816))), 1, 1);
                            }
                            else if (attribute == global::StringTable.StringTable.Get(7060))
                            {
                                // Type 7060: the same ratio row, with label 10872.
                                pdf.AddToCell2(global::StringTable.StringTable.Get(10872));
                                pdf.AddToCell2_Left(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(1484)), 1, 1);
                                pdf.AddToCell2(global::StringTable.StringTable.Get(18976));
                                pdf.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5808))), 1, 1);
                                num2 = Convert.ToDecimal((xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5808)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5808)));
                                num = Convert.ToDecimal((xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816)));
                                if (num2 == 0m)
                                {
                                    pdf.AddToCell2_Right("", 1, 1);
                                }
                                else
                                {
                                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num / num2 * 100m, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                }
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816))), 1, 1);
                            }
                            else if (attribute == global::StringTable.StringTable.Get(7054))
                            {
                                // Type 7054: rows for changed items only, with the difference
                                // 19008 − 460 in the fifth cell.
                                pdf.AddToCell2(global::StringTable.StringTable.Get(10914));
                                pdf.AddToCell2_Left(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(1484)), 1, 1);
                                pdf.AddToCell2(global::StringTable.StringTable.Get(18806));
                                pdf.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5808))), 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816))), 1, 1);
                                if (xmlNode3.SelectSingleNode(global::StringTable.StringTable.Get(19110)) != null)
                                {
                                    foreach (object obj8 in xmlNode3.SelectSingleNode(global::StringTable.StringTable.Get(19110)).ChildNodes)
                                    {
                                        XmlNode xmlNode8 = (XmlNode)obj8;
                                        XmlElement xmlElement10 = (XmlElement)xmlNode8;
                                        if (!(xmlElement10.GetAttribute(global::StringTable.StringTable.Get(18846)) == "") && items.ContainsKey(xmlElement10.GetAttribute(global::StringTable.StringTable.Get(18846)).ToString()))
                                        {
                                            XmlElement xmlElement11 = (XmlElement)items[xmlElement10.GetAttribute(global::StringTable.StringTable.Get(18846)).ToString()];
                                            string attribute11 = xmlElement11.GetAttribute(global::StringTable.StringTable.Get(444));
                                            string attribute12 = xmlElement11.GetAttribute(global::StringTable.StringTable.Get(18860));
                                            string attribute13 = xmlElement11.GetAttribute(global::StringTable.StringTable.Get(18888));
                                            decimal num12 = Convert.ToDecimal((xmlElement10.GetAttribute(global::StringTable.StringTable.Get(18874)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement10.GetAttribute(global::StringTable.StringTable.Get(18874)));
                                            decimal num13 = Convert.ToDecimal((xmlElement11.GetAttribute(global::StringTable.StringTable.Get(460)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement11.GetAttribute(global::StringTable.StringTable.Get(460)));
                                            decimal num14 = Convert.ToDecimal((xmlElement10.GetAttribute(global::StringTable.StringTable.Get(18900)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement10.GetAttribute(global::StringTable.StringTable.Get(18900)));
                                            decimal num18 = Convert.ToDecimal((xmlElement11.GetAttribute(global::StringTable.StringTable.Get(19008)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement11.GetAttribute(global::StringTable.StringTable.Get(19008)));
                                            // The difference; it can be negative.
                                            decimal num19 = num18 - num13;
                                            // Same pass rule as the first tree: 18860 equal to
                                            // 6930 with 18888 equal to 704, or 18860 equal to
                                            // 6982.
                                            if ((attribute12 == global::StringTable.StringTable.Get(6930) && attribute13 == global::StringTable.StringTable.Get(704)) || attribute12 == global::StringTable.StringTable.Get(6982))
                                            {
                                                if (num13 != num18)
                                                {
                                                    pdf.AddToCell2("");
                                                    pdf.AddToCell2_Left(xmlElement11.GetAttribute(global::StringTable.StringTable.Get(1484)), 1, 1);
                                                    pdf.AddToCell2(attribute11);
                                                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(num12.ToString()), 1, 1);
                                                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num19, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                                    // The divide-by-100 case for 444 equal to 18976 or
                                                    // 18982. A difference of 4 with a multiplier of 25
                                                    // gives 1.00 here and 100 otherwise.
                                                    if (attribute11 == global::StringTable.StringTable.Get(18976) || attribute11 == global::StringTable.StringTable.Get(18982))
                                                    {
                                                        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num19 * num12 / 100m, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                                    }
                                                    else
                                                    {
                                                        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num19 * num12, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (attribute == global::StringTable.StringTable.Get(7350))
                            {
                                // Type 7350: child rows for items whose 18860 and 18888 both equal
                                // 6930, valued as reference 18874 times item 19008.
                                pdf.AddToCell2(global::StringTable.StringTable.Get(19042));
                                pdf.AddToCell2_Left(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(1484)), 1, 1);
                                pdf.AddToCell2("");
                                pdf.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5808))), 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816))), 1, 1);
                                if (xmlNode3.SelectSingleNode(global::StringTable.StringTable.Get(19110)) != null)
                                {
                                    foreach (object obj9 in xmlNode3.SelectSingleNode(global::StringTable.StringTable.Get(19110)).ChildNodes)
                                    {
                                        XmlNode xmlNode9 = (XmlNode)obj9;
                                        XmlElement xmlElement12 = (XmlElement)xmlNode9;
                                        if (!(xmlElement12.GetAttribute(global::StringTable.StringTable.Get(18846)) == "") && items.ContainsKey(xmlElement12.GetAttribute(global::StringTable.StringTable.Get(18846)).ToString()))
                                        {
                                            XmlElement xmlElement13 = (XmlElement)items[xmlElement12.GetAttribute(global::StringTable.StringTable.Get(18846)).ToString()];
                                            string attribute14 = xmlElement13.GetAttribute(global::StringTable.StringTable.Get(444));
                                            string attribute15 = xmlElement13.GetAttribute(global::StringTable.StringTable.Get(18860));
                                            string attribute16 = xmlElement13.GetAttribute(global::StringTable.StringTable.Get(18888));
                                            decimal num20 = Convert.ToDecimal((xmlElement12.GetAttribute(global::StringTable.StringTable.Get(18874)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement12.GetAttribute(global::StringTable.StringTable.Get(18874)));
                                            decimal num21 = Convert.ToDecimal((xmlElement13.GetAttribute(global::StringTable.StringTable.Get(19008)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement13.GetAttribute(global::StringTable.StringTable.Get(19008)));
                                            if (attribute15 == global::StringTable.StringTable.Get(6930) && attribute16 == global::StringTable.StringTable.Get(6930))
                                            {
                                                pdf.AddToCell2("");
                                                pdf.AddToCell2_Left(xmlElement13.GetAttribute(global::StringTable.StringTable.Get(1484)), 1, 1);
                                                pdf.AddToCell2(attribute14);
                                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(num20.ToString()), 1, 1);
                                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(num21.ToString()), 1, 1);
                                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num21 * num20, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (attribute == global::StringTable.StringTable.Get(7334))
                            {
                                // Type 7334: the same ratio row, with label 19018.
                                pdf.AddToCell2(global::StringTable.StringTable.Get(19018));
                                pdf.AddToCell2_Left(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(1484)), 1, 1);
                                pdf.AddToCell2(global::StringTable.StringTable.Get(18976));
                                pdf.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5808))), 1, 1);
                                num2 = Convert.ToDecimal((xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5808)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5808)));
                                num = Convert.ToDecimal((xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816)));
                                if (num2 == 0m)
                                {
                                    pdf.AddToCell2_Right("", 1, 1);
                                }
                                else
                                {
                                    // 5816 / 5808 × 100, rounded to 2 places away from zero.
                                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num / num2 * 100m, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                }
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816))), 1, 1);
                            }
                            else if (attribute == global::StringTable.StringTable.Get(18742))
                            {
                                // Marks the 18742 entry for a later 18798 entry in this detail.
                                flag = true;
                                pdf.AddToCell2(global::StringTable.StringTable.Get(19030));
                                pdf.AddToCell2_Left(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(1484)), 1, 1);
                                pdf.AddToCell2(global::StringTable.StringTable.Get(18806));
                                pdf.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5808))), 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816))), 1, 1);
                            }
                            else if (attribute == global::StringTable.StringTable.Get(18750))
                            {
                                // Type 18750: child rows for items whose 18860 equals 6930 and
                                // whose 18888 equals string 990.
                                pdf.AddToCell2(global::StringTable.StringTable.Get(990));
                                pdf.AddToCell2_Left(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(1484)), 1, 1);
                                pdf.AddToCell2(global::StringTable.StringTable.Get(18806));
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816))), 1, 1);
                                if (xmlNode3.SelectSingleNode(global::StringTable.StringTable.Get(19110)) != null)
                                {
                                    foreach (object obj10 in xmlNode3.SelectSingleNode(global::StringTable.StringTable.Get(19110)).ChildNodes)
                                    {
                                        XmlNode xmlNode10 = (XmlNode)obj10;
                                        XmlElement xmlElement14 = (XmlElement)xmlNode10;
                                        if (!(xmlElement14.GetAttribute(global::StringTable.StringTable.Get(18846)) == "") && items.ContainsKey(xmlElement14.GetAttribute(global::StringTable.StringTable.Get(18846)).ToString()))
                                        {
                                            XmlElement xmlElement15 = (XmlElement)items[xmlElement14.GetAttribute(global::StringTable.StringTable.Get(18846)).ToString()];
                                            string attribute17 = xmlElement15.GetAttribute(global::StringTable.StringTable.Get(444));
                                            string attribute18 = xmlElement15.GetAttribute(global::StringTable.StringTable.Get(18860));
                                            string attribute19 = xmlElement15.GetAttribute(global::StringTable.StringTable.Get(18888));
                                            decimal num26 = Convert.ToDecimal((xmlElement14.GetAttribute(global::StringTable.StringTable.Get(18874)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement14.GetAttribute(global::StringTable.StringTable.Get(18874)));
                                            decimal num27 = Convert.ToDecimal((xmlElement15.GetAttribute(global::StringTable.StringTable.Get(19008)) == "") ? global::StringTable.StringTable.Get(704) : xmlElement15.GetAttribute(global::StringTable.StringTable.Get(19008)));
                                            if (attribute18 == global::StringTable.StringTable.Get(6930) && attribute19 == global::StringTable.StringTable.Get(990))
                                            {
                                                pdf.AddToCell2("");
                                                pdf.AddToCell2_Left(xmlElement15.GetAttribute(global::StringTable.StringTable.Get(1484)), 1, 1);
                                                pdf.AddToCell2(attribute17);
                                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(num26.ToString()), 1, 1);
                                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(num27.ToString()), 1, 1);
                                                // Reference 18874 times item 19008, rounded to 2
                                                // places away from zero.
                                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num27 * num26, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (attribute == global::StringTable.StringTable.Get(18762))
                            {
                                // Simple rows for types 18762, 18774 and 18786, the same as in the
                                // first tree.
                                pdf.AddToCell2(global::StringTable.StringTable.Get(6930));
                                pdf.AddToCell2_Left(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(1484)), 1, 1);
                                pdf.AddToCell2(global::StringTable.StringTable.Get(18806));
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816))), 1, 1);
                            }
                            else if (attribute == global::StringTable.StringTable.Get(18774))
                            {
                                pdf.AddToCell2(global::StringTable.StringTable.Get(6982));
                                pdf.AddToCell2_Left(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(1484)), 1, 1);
                                pdf.AddToCell2(global::StringTable.StringTable.Get(18806));
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816))), 1, 1);
                            }
                            else if (attribute == global::StringTable.StringTable.Get(18786))
                            {
                                pdf.AddToCell2(global::StringTable.StringTable.Get(7034));
                                pdf.AddToCell2_Left(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(1484)), 1, 1);
                                pdf.AddToCell2(global::StringTable.StringTable.Get(18806));
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816))), 1, 1);
                            }
                            else if (attribute == global::StringTable.StringTable.Get(18798))
                            {
                                // Label 19024 after an 18742 entry, and 19030 otherwise.
                                if (flag)
                                {
                                    pdf.AddToCell2(global::StringTable.StringTable.Get(19024));
                                }
                                else
                                {
                                    pdf.AddToCell2(global::StringTable.StringTable.Get(19030));
                                }
                                // A fixed name string, not an entry attribute.
                                pdf.AddToCell2_Left(global::StringTable.StringTable.Get(1242), 1, 1);
                                pdf.AddToCell2(global::StringTable.StringTable.Get(18806));
                                pdf.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5808))), 1, 1);
                                pdf.AddToCell2_Right("", 1, 1);
                                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(global::StringTable.StringTable.Get(5816))), 1, 1);
                            }
                        }
                        // Header first, then the item table, both in the shared section.
                        pdf.AddInSection(element, section);
                        pdf.NewSectionPage(section);
                        // The same counter the first walker increments, so flush points run across
                        // both trees.
                        tGcdjde_New.tableCount++;
                        if (tGcdjde_New.tableCount % 50 == 0)
                        {
                            // Flush every 50th table: elements go to the document in order, then
                            // the section is cleared and a collection is forced.
                            foreach (object obj11 in section)
                            {
                                IElement element2 = (IElement)obj11;
                                pdf.document.Add(element2);
                            }
                            section.Clear();
                            GC.Collect();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Static count of item tables written since the type was loaded. Both walkers and every
        /// Writegcdjde call share it, it is read only for the modulo-50 flush test, and nothing in
        /// this class resets it.
        /// </summary>
        private static int tableCount;
    }
}
