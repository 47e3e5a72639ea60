using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Xml;
namespace Reports.Pdf
{
    public partial class ChapterReportWriter
    {
        /// <summary>
        /// Builds the table that one item is drawn into. Two seven-column tables are created with
        /// the same widths. The local pdfPTable receives a caption row and seven header cells, and
        /// is then passed to pdfGenerate.AddToCell2 with 1 and 7. resultTable is returned, and the
        /// caller later passes it to AddInSection after issuing all the rows for the item. The
        /// caller's row calls name no table, so where their cells land is decided by state inside
        /// pdfGenerate. itemNode must be an element, because it is cast to XmlElement.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateItemTable(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlNode itemNode)
        {
            pdfGenerate.SetFont(StringResources.StringTable.SHhuG63R74(0), 9f, 1);
            // The seven width entries match the seven cells that each row below issues. If they
            // are passed through as PdfPTable relative widths, the second column gets 4/16 = 25%
            // of the width and each other column gets 2/16 = 12.5%.
            PdfPTable resultTable = pdfGenerate.CreatePDFTable(7, new float[]
            {
                2f,
                4f,
                2f,
                2f,
                2f,
                2f,
                2f
            });
            // This table uses the same widths but is built through the one-argument overload. It
            // is the one that collects the caption and header cells below.
            PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(new float[]
            {
                2f,
                4f,
                2f,
                2f,
                2f,
                2f,
                2f
            });
            // The cast throws InvalidCastException for a node that is not an element. Both callers
            // pass only nodes that were picked by the item name, either through LocalName or
            // through XPath.
            XmlElement xmlElement = (XmlElement)itemNode;
            // SetFont takes no cell, so it changes font state held in pdfGenerate, and that state
            // is picked up by the cells created after it. Moving a SetFont call therefore changes
            // which cells it styles. Here the caption row gets the two-argument form, and the
            // header cells below go back to the three-argument form.
            pdfGenerate.SetFont(StringResources.StringTable.SHhuG63R74(0), 9f);
            pdfPTable.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.SHhuG63R74(29312)));
            // GetAttribute returns an empty string when the attribute is absent, so an item
            // without it still gets its caption cell, just with no text. The extra arguments 1 and
            // 6 are handed to CreateCell2 unchanged.
            pdfPTable.AddCell(pdfGenerate.CreateCell2(xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(13242)), 1, 6));
            pdfGenerate.SetFont(StringResources.StringTable.SHhuG63R74(0), 9f, 1);
            // Seven header cells follow, one per column and in column order. Their texts come from
            // the string table, and they use the three-argument font set just above.
            pdfPTable.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.SHhuG63R74(102)));
            pdfPTable.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.SHhuG63R74(1584)));
            pdfPTable.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.SHhuG63R74(23996)));
            pdfPTable.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.SHhuG63R74(4458)));
            pdfPTable.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.SHhuG63R74(38)));
            pdfPTable.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.SHhuG63R74(23012)));
            pdfPTable.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.SHhuG63R74(2214)));
            // The header table is passed on together with 1 and 7. The second value equals the
            // table's column count.
            pdfGenerate.AddToCell2(pdfPTable, 1, 7);
            return resultTable;
        }

        /// <summary>
        /// Writes the whole chapter. The section is titled from the string table and hangs off the
        /// chapter currently held in globalCache.chap. Each root child is either drawn as an item
        /// or, when its local name differs, passed to WriteGroup. After every root child, the
        /// section's elements are moved into pdfGenerate.document and the section is cleared, so
        /// the section holds at most one root child's output at a time. MxList maps an item's key
        /// attribute to the DataRow that supplies the name, spec, unit, type, category and price
        /// for the detail lines. A key that is absent from MxList drops that detail line without
        /// any error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteReportChapter(PDFGenerate pdfGenerate, GlobalCache globalCache, Dictionary<string, DataRow> MxList)
        {
            // The section is created against the chapter object held in the cache at this moment.
            // That chapter is then passed to AddInChapter and replaced by a fresh one, so the
            // order of these three statements ties the new section to the old chapter object.
            Section section = pdfGenerate.CreateSection(StringResources.StringTable.SHhuG63R74(29326), 1, globalCache.chap);
            pdfGenerate.AddInChapter(globalCache.chap, true);
            // A new iTextSharp Chapter numbered 1 is put into the cache before any content is
            // written. Later reads of globalCache.chap therefore see the fresh object, not the one
            // the section belongs to.
            globalCache.chap = new Chapter(1);
            // The 18-point setting applies only to the title paragraph added next. The loop
            // switches back to 9 points before it draws any item.
            pdfGenerate.SetFont(StringResources.StringTable.SHhuG63R74(0), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.SHhuG63R74(29326)), section);
            // This counts only the items drawn at root level. Items drawn inside groups are
            // counted separately by WriteGroup.
            int num = 0;
            // If ReadNode returns null, the ChildNodes access on the next line throws
            // NullReferenceException and nothing after the title is written.
            XmlNode rootNode = globalCache.ReadNode(StringResources.StringTable.SHhuG63R74(23052));
            // ChildNodes holds every node type, not only elements. Any child whose local name does
            // not match the item name, including comment nodes, takes the WriteGroup branch.
            foreach (XmlNode xmlNode in rootNode.ChildNodes)
            {
                // String equality is ordinal and case-sensitive. Because LocalName ignores any
                // namespace prefix, a prefixed element with the same local name also counts as an
                // item.
                if (xmlNode.LocalName == StringResources.StringTable.SHhuG63R74(1212))
                {
                    XmlElement xmlElement = (XmlElement)xmlNode;
                    pdfGenerate.SetFont(StringResources.StringTable.SHhuG63R74(0), 9f);
                    // Two heading paragraphs go in first: the table string used as a separator,
                    // then the item's attribute 1608 followed by a fixed suffix. Both are written
                    // at 9 points because of the SetFont call just above.
                    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringTable.SHhuG63R74(5814)), section);
                    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(1608)) + StringResources.StringTable.SHhuG63R74(8474)), section);
                    pdfGenerate.SetFont(StringResources.StringTable.SHhuG63R74(0), 9f);
                    // The selected nodes are cast to XmlElement, so the XPath from the table must
                    // select only elements. Selecting a text or attribute node would make the cast
                    // below throw.
                    XmlNodeList xmlNodeList = xmlElement.SelectNodes(StringResources.StringTable.SHhuG63R74(26528));
                    string text = "";
                    foreach (XmlNode node in xmlNodeList)
                    {
                        XmlElement xmlElement2 = (XmlElement)node;
                        // Each value is followed by the separator, including the last one. For
                        // example, two nodes whose attribute is A and B give A, separator, B,
                        // separator. If no node matches, an empty string is used.
                        text = text + xmlElement2.GetAttribute(StringResources.StringTable.SHhuG63R74(236)) + StringResources.StringTable.SHhuG63R74(5814);
                    }
                    // One paragraph joins a label, the item's attribute 4470, a second label, and
                    // the list built above, in that order.
                    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringTable.SHhuG63R74(29344) + xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(4470)) + StringResources.StringTable.SHhuG63R74(29358) + text), section);
                    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringTable.SHhuG63R74(524)), section);
                    // The table is created only after the heading paragraphs have been added to
                    // the section. Since it is added to the section last of all, it follows them
                    // there.
                    PdfPTable pdfPTable = ChapterReportWriter.CreateItemTable(pdfGenerate, globalCache, xmlNode);
                    pdfGenerate.SetFont(StringResources.StringTable.SHhuG63R74(0), 9f);
                    // This lookup serves only as a guard. Each of the four detail passes selects
                    // the same node again before looping. When it is missing, all four passes are
                    // skipped, but every summary row is still written, so the table keeps its full
                    // frame.
                    XmlNode itemsNode = xmlNode.SelectSingleNode(StringResources.StringTable.SHhuG63R74(27588));
                    // Each row is exactly seven calls: one AddToCell2, two AddToCell2_Left, one
                    // AddToCell2, and three AddToCell2_Right. The count matches the seven columns.
                    // Adding or removing one call would shift every later cell by a column. In
                    // summary rows, only the seventh cell carries an amount.
                    pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(1984));
                    pdfGenerate.AddToCell2_Left(StringResources.StringTable.SHhuG63R74(3824), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(1266));
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    // The raw attribute text goes to PDFGenerate.ConvertJE without being parsed
                    // here. An absent attribute therefore passes an empty string rather than
                    // raising an error at this point.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(25404))), 1, 1);
                    pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(29480));
                    pdfGenerate.AddToCell2_Left(StringResources.StringTable.SHhuG63R74(28122), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(1266));
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(29490))), 1, 1);
                    // In this row the third cell shows the item's attribute 5820. The same table
                    // index also names the DataRow column shown in the third cell of every detail
                    // line.
                    pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(14794));
                    pdfGenerate.AddToCell2_Left(StringResources.StringTable.SHhuG63R74(21500), 1, 1);
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(5820)), 1, 1);
                    pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(1266));
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(23938))), 1, 1);
                    // First detail pass: only entries whose DataRow type column equals table
                    // string 2308 are listed. Their price comes from column 21462.
                    if (itemsNode != null)
                    {
                        // The children are cast without a type check, so every child of the
                        // selected node must be an element. A comment or text child would throw
                        // InvalidCastException.
                        foreach (XmlNode node in xmlNode.SelectSingleNode(StringResources.StringTable.SHhuG63R74(27588)).ChildNodes)
                        {
                            XmlElement itemElement = (XmlElement)node;
                            // A child without the key attribute reads as empty, because
                            // GetAttribute returns an empty string for a missing attribute. Such
                            // children are skipped before the dictionary is consulted.
                            if (itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(24726)) == "")
                            {
                                continue;
                            }
                            // The key is checked first and then read with the indexer, so a key
                            // with no DataRow is skipped silently instead of throwing
                            // KeyNotFoundException. Whether two keys count as equal depends on the
                            // comparer MxList was built with. A duplicated key in the XML produces
                            // duplicate detail lines.
                            if (MxList.ContainsKey(itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(24726)).ToString()))
                            {
                                DataRow dataRow = MxList[itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(24726)).ToString()];
                                string type = dataRow[StringResources.StringTable.SHhuG63R74(21434)].ToString();
                                string unit = dataRow[StringResources.StringTable.SHhuG63R74(25662)].ToString();
                                // An empty quantity attribute is replaced by a fixed table string
                                // before conversion, because Convert.ToDecimal rejects an empty
                                // string. Any other text that cannot be parsed, under the current
                                // culture, throws FormatException and stops the whole chapter.
                                decimal quantity = Convert.ToDecimal((itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(26200)) == "") ? StringResources.StringTable.SHhuG63R74(386) : itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(26200)));
                                // DBNull.ToString() returns an empty string, so both a null price
                                // and an empty price take the fallback string. The price column
                                // here is 21462, while the second and third passes read column
                                // 252.
                                decimal price = Convert.ToDecimal((dataRow[StringResources.StringTable.SHhuG63R74(21462)].ToString() == "") ? StringResources.StringTable.SHhuG63R74(386) : dataRow[StringResources.StringTable.SHhuG63R74(21462)].ToString());
                                if (type == StringResources.StringTable.SHhuG63R74(2308))
                                {
                                    // A detail line leaves the first cell empty, then shows the
                                    // DataRow name and spec, the unit, the raw quantity text, the
                                    // price, and the line total. The quantity cell shows the
                                    // attribute as written, while the total uses the parsed value,
                                    // which comes from the fallback when the attribute is empty.
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2_Left(dataRow[StringResources.StringTable.SHhuG63R74(1608)].ToString(), 1, 1);
                                    pdfGenerate.AddToCell2_Left(dataRow[StringResources.StringTable.SHhuG63R74(5820)].ToString(), 1, 1);
                                    pdfGenerate.AddToCell2(unit);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(26200))), 1, 1);
                                    // The unit price and the line total are each rounded on their
                                    // own, to two places, away from zero. For example, price 0.425
                                    // and quantity 5 show a price of 0.43 and a total of 2.13,
                                    // because 0.425 × 5 = 2.125, which rounds up. The shown price
                                    // times the quantity would give 2.15 instead.
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price * quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                }
                            }
                        }
                    }
                    // Second block: a summary row carrying attribute 23948, followed by the
                    // entries that match both a type and a category.
                    pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(26364));
                    pdfGenerate.AddToCell2_Left(StringResources.StringTable.SHhuG63R74(21510), 1, 1);
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(5820)), 1, 1);
                    pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(1266));
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(23948))), 1, 1);
                    if (itemsNode != null)
                    {
                        foreach (XmlNode node in xmlNode.SelectSingleNode(StringResources.StringTable.SHhuG63R74(27588)).ChildNodes)
                        {
                            XmlElement itemElement = (XmlElement)node;
                            if (itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(24726)) == "")
                            {
                                continue;
                            }
                            if (MxList.ContainsKey(itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(24726)).ToString()))
                            {
                                DataRow dataRow = MxList[itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(24726)).ToString()];
                                string type = dataRow[StringResources.StringTable.SHhuG63R74(21434)].ToString();
                                string unit = dataRow[StringResources.StringTable.SHhuG63R74(25662)].ToString();
                                // The category column is read only in this pass and in the fourth.
                                // A DataRow without that column makes the indexer throw
                                // ArgumentException.
                                string category = dataRow[StringResources.StringTable.SHhuG63R74(28260)].ToString();
                                decimal quantity = Convert.ToDecimal((itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(26200)) == "") ? StringResources.StringTable.SHhuG63R74(386) : itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(26200)));
                                decimal price = Convert.ToDecimal((dataRow[StringResources.StringTable.SHhuG63R74(252)].ToString() == "") ? StringResources.StringTable.SHhuG63R74(386) : dataRow[StringResources.StringTable.SHhuG63R74(252)].ToString());
                                // Both conditions must hold. An entry with type 2314 but a
                                // different category is left out of this block entirely.
                                if (type == StringResources.StringTable.SHhuG63R74(2314) && category == StringResources.StringTable.SHhuG63R74(24636))
                                {
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2_Left(dataRow[StringResources.StringTable.SHhuG63R74(1608)].ToString(), 1, 1);
                                    pdfGenerate.AddToCell2_Left(dataRow[StringResources.StringTable.SHhuG63R74(5820)].ToString(), 1, 1);
                                    pdfGenerate.AddToCell2(unit);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(26200))), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price * quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                }
                            }
                        }
                    }
                    // Third block: a summary row with attribute 23958, then the entries of type
                    // 2320, priced from column 252.
                    pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(27790));
                    pdfGenerate.AddToCell2_Left(StringResources.StringTable.SHhuG63R74(21520), 1, 1);
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(5820)), 1, 1);
                    pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(1266));
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(23958))), 1, 1);
                    if (itemsNode != null)
                    {
                        foreach (XmlNode node in xmlNode.SelectSingleNode(StringResources.StringTable.SHhuG63R74(27588)).ChildNodes)
                        {
                            XmlElement itemElement = (XmlElement)node;
                            if (itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(24726)) == "")
                            {
                                continue;
                            }
                            if (MxList.ContainsKey(itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(24726)).ToString()))
                            {
                                DataRow dataRow = MxList[itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(24726)).ToString()];
                                string type = dataRow[StringResources.StringTable.SHhuG63R74(21434)].ToString();
                                string unit = dataRow[StringResources.StringTable.SHhuG63R74(25662)].ToString();
                                decimal quantity = Convert.ToDecimal((itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(26200)) == "") ? StringResources.StringTable.SHhuG63R74(386) : itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(26200)));
                                decimal price = Convert.ToDecimal((dataRow[StringResources.StringTable.SHhuG63R74(252)].ToString() == "") ? StringResources.StringTable.SHhuG63R74(386) : dataRow[StringResources.StringTable.SHhuG63R74(252)].ToString());
                                if (type == StringResources.StringTable.SHhuG63R74(2320))
                                {
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2_Left(dataRow[StringResources.StringTable.SHhuG63R74(1608)].ToString(), 1, 1);
                                    pdfGenerate.AddToCell2_Left(dataRow[StringResources.StringTable.SHhuG63R74(5820)].ToString(), 1, 1);
                                    pdfGenerate.AddToCell2(unit);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(26200))), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price * quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                }
                            }
                        }
                    }
                    // This row lists no detail lines. It carries only the amount in attribute
                    // 23472.
                    pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(29504));
                    pdfGenerate.AddToCell2_Left(StringResources.StringTable.SHhuG63R74(21534), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(1266));
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(23472))), 1, 1);
                    // The fifth cell of this row shows a rate attribute formatted by ConvertFl,
                    // and the seventh shows the matching amount in attribute 3908.
                    pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(2004));
                    pdfGenerate.AddToCell2_Left(StringResources.StringTable.SHhuG63R74(3858), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(1266));
                    // An empty rate attribute takes the fallback string. A non-empty value that is
                    // not numeric throws FormatException here, so a bad rate aborts the chapter
                    // even though the cell itself shows the raw text.
                    decimal num4 = Convert.ToDecimal((xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(29514)) == "") ? StringResources.StringTable.SHhuG63R74(386) : xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(29514)));
                    if (num4 != 0m || num4 != 100m)
                    {
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(29514))) + StringResources.StringTable.SHhuG63R74(24662), 1, 1);
                    }
                    else
                    {
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(29514))), 1, 1);
                    }
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(3908))), 1, 1);
                    // This is the same rate layout as the row above, here with attribute 27870 for
                    // the rate and 3918 for the amount.
                    pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(2024));
                    pdfGenerate.AddToCell2_Left(StringResources.StringTable.SHhuG63R74(3868), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(1266));
                    decimal num5 = Convert.ToDecimal((xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(27870)) == "") ? StringResources.StringTable.SHhuG63R74(386) : xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(27870)));
                    if (num5 != 0m || num5 != 100m)
                    {
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(27870))) + StringResources.StringTable.SHhuG63R74(24662), 1, 1);
                    }
                    else
                    {
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(27870))), 1, 1);
                    }
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(3918))), 1, 1);
                    // The fifth cell holds fixed table text 29528 instead of a rate. The seventh
                    // holds attribute 23968.
                    pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(15500));
                    pdfGenerate.AddToCell2_Left(StringResources.StringTable.SHhuG63R74(23876), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(1266));
                    pdfGenerate.AddToCell2_Right(StringResources.StringTable.SHhuG63R74(29528), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(23968))), 1, 1);
                    // The summary row for the fourth block comes first, with attribute 23980, and
                    // the category-only pass follows it.
                    pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(29540));
                    pdfGenerate.AddToCell2_Left(StringResources.StringTable.SHhuG63R74(23888), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(1266));
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(23980))), 1, 1);
                    if (itemsNode != null)
                    {
                        foreach (XmlNode node in xmlNode.SelectSingleNode(StringResources.StringTable.SHhuG63R74(27588)).ChildNodes)
                        {
                            XmlElement itemElement = (XmlElement)node;
                            if (itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(24726)) == "")
                            {
                                continue;
                            }
                            if (MxList.ContainsKey(itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(24726)).ToString()))
                            {
                                DataRow dataRow = MxList[itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(24726)).ToString()];
                                string unit = dataRow[StringResources.StringTable.SHhuG63R74(25662)].ToString();
                                string category = dataRow[StringResources.StringTable.SHhuG63R74(28260)].ToString();
                                decimal quantity = Convert.ToDecimal((itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(26200)) == "") ? StringResources.StringTable.SHhuG63R74(386) : itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(26200)));
                                decimal price = Convert.ToDecimal((dataRow[StringResources.StringTable.SHhuG63R74(21462)].ToString() == "") ? StringResources.StringTable.SHhuG63R74(386) : dataRow[StringResources.StringTable.SHhuG63R74(21462)].ToString());
                                // Only the category is checked here; the type is ignored. An entry
                                // whose type also matched the first or third pass is therefore
                                // listed twice in the same table, once in each block.
                                if (category == StringResources.StringTable.SHhuG63R74(24684))
                                {
                                    pdfGenerate.AddToCell2("");
                                    pdfGenerate.AddToCell2_Left(dataRow[StringResources.StringTable.SHhuG63R74(1608)].ToString(), 1, 1);
                                    pdfGenerate.AddToCell2_Left(dataRow[StringResources.StringTable.SHhuG63R74(5820)].ToString(), 1, 1);
                                    pdfGenerate.AddToCell2(unit);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(26200))), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price * quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                }
                            }
                        }
                    }
                    // This is the third rate row, using attribute 27900 for the rate and 3926 for
                    // the amount, with the same parse and fallback as the earlier rate rows.
                    pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(29546));
                    pdfGenerate.AddToCell2_Left(StringResources.StringTable.SHhuG63R74(3876), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(1266));
                    decimal num6 = Convert.ToDecimal((xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(27900)) == "") ? StringResources.StringTable.SHhuG63R74(386) : xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(27900)));
                    if (num6 != 0m || num6 != 100m)
                    {
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(27900))) + StringResources.StringTable.SHhuG63R74(24662), 1, 1);
                    }
                    else
                    {
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(27900))), 1, 1);
                    }
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(3926))), 1, 1);
                    // The closing rows all read the same attribute, 4694, for their seventh cell.
                    // Changing that index changes all of them together.
                    pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(29552));
                    pdfGenerate.AddToCell2_Left(StringResources.StringTable.SHhuG63R74(29558), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(1266));
                    pdfGenerate.AddToCell2_Right(StringResources.StringTable.SHhuG63R74(29528), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(4694))), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(StringResources.StringTable.SHhuG63R74(1258), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(1266));
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(4694))), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(StringResources.StringTable.SHhuG63R74(46), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(1266));
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(4694))), 1, 1);
                    // The table is added only after every row has been issued. Any row call placed
                    // after this line would not be part of this item's table in the section.
                    pdfGenerate.AddInSection(pdfPTable, section);
                    // NewSectionPage is called once per item, right after the item's table, and
                    // before the counter is advanced.
                    pdfGenerate.NewSectionPage(section);
                    // When the count reaches 50, 100, and so on, the section's elements are added
                    // to pdfGenerate.document in order, the section is emptied, and a full garbage
                    // collection is forced.
                    num++;
                    if (num % 50 == 0)
                    {
                        foreach (IElement chunk in section)
                        {
                            pdfGenerate.document.Add(chunk);
                        }
                        (section).Clear();
                        GC.Collect();
                    }
                }
                else
                {
                    // Any child that is not an item is treated as a group. Each group gets a new,
                    // empty list and writes into the same section as the root items.
                    ArrayList arrayList = new ArrayList();
                    ChapterReportWriter.WriteGroup(pdfGenerate, globalCache, arrayList, xmlNode, MxList, section);
                }
                // This flush runs after every root child, whether it was an item or a group. It
                // moves what is left in the section into the document and empties the section, so
                // no root child's output is carried into the next one.
                foreach (IElement chunk in section)
                {
                    pdfGenerate.document.Add(chunk);
                }
                (section).Clear();
            }
            // The cached chapter is replaced again once all children are done, so a later writer
            // starts from a fresh Chapter(1) and not from the one used during this run.
            globalCache.chap = new Chapter(1);
        }

        /// <summary>
        /// Draws one group. It first calls itself for every child group matched by XPath 13176, so
        /// the nested groups' items reach the section before this group's own items. The recursion
        /// depth equals the nesting depth of the XML. The item layout is the same as in the root
        /// loop, except that rate rows use ConvertJE and always append suffix 24662, without
        /// parsing the value. The list and section are passed down unchanged, so the whole subtree
        /// writes into one section.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteGroup(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList list, XmlNode groupNode, Dictionary<string, DataRow> MxList, Section section)
        {
            // The counter is local to this call. The 50-item flush therefore counts items in one
            // group only, and is not shared with parent or child groups.
            int num = 0;
            foreach (XmlNode childGroup in groupNode.SelectNodes(StringResources.StringTable.SHhuG63R74(13176)))
            {
                ChapterReportWriter.WriteGroup(pdfGenerate, globalCache, list, childGroup, MxList, section);
            }
            // Items are selected by XPath relative to this group node. Each selected node is cast
            // to XmlElement before use.
            foreach (XmlNode xmlNode in groupNode.SelectNodes(StringResources.StringTable.SHhuG63R74(1212)))
            {
                XmlElement xmlElement = (XmlElement)xmlNode;
                // Unlike the root loop, the separator and title paragraphs are written with the
                // three-argument font form. The two-argument form is restored before the text
                // line.
                pdfGenerate.SetFont(StringResources.StringTable.SHhuG63R74(0), 9f, 1);
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringTable.SHhuG63R74(5814)), section);
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(1608)) + StringResources.StringTable.SHhuG63R74(8474)), section);
                pdfGenerate.SetFont(StringResources.StringTable.SHhuG63R74(0), 9f);
                XmlNodeList xmlNodeList = xmlElement.SelectNodes(StringResources.StringTable.SHhuG63R74(26528));
                string str = "";
                foreach (XmlNode node in xmlNodeList)
                {
                    XmlElement xmlElement2 = (XmlElement)node;
                    str = str + xmlElement2.GetAttribute(StringResources.StringTable.SHhuG63R74(236)) + StringResources.StringTable.SHhuG63R74(5814);
                }
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringTable.SHhuG63R74(29344) + xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(4470)) + StringResources.StringTable.SHhuG63R74(29358) + str), section);
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringTable.SHhuG63R74(524)), section);
                // The new item table is created after the heading paragraphs, in the same order as
                // in the root loop.
                PdfPTable pdfPTable = ChapterReportWriter.CreateItemTable(pdfGenerate, globalCache, xmlNode);
                pdfGenerate.SetFont(StringResources.StringTable.SHhuG63R74(0), 9f);
                XmlNode itemsNode = xmlNode.SelectSingleNode(StringResources.StringTable.SHhuG63R74(27588));
                pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(1984));
                pdfGenerate.AddToCell2_Left(StringResources.StringTable.SHhuG63R74(3824), 1, 1);
                pdfGenerate.AddToCell2_Left("", 1, 1);
                pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(1266));
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(25404))), 1, 1);
                pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(29480));
                pdfGenerate.AddToCell2_Left(StringResources.StringTable.SHhuG63R74(28122), 1, 1);
                pdfGenerate.AddToCell2_Left("", 1, 1);
                pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(1266));
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(29490))), 1, 1);
                pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(14794));
                pdfGenerate.AddToCell2_Left(StringResources.StringTable.SHhuG63R74(21500), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(5820)), 1, 1);
                pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(1266));
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(23938))), 1, 1);
                // The four detail passes below repeat the root loop's filters and price columns:
                // type 2308 with column 21462, type 2314 plus category 24636 with column 252, type
                // 2320 with column 252, and category 24684 alone with column 21462.
                if (itemsNode != null)
                {
                    foreach (XmlNode node in xmlNode.SelectSingleNode(StringResources.StringTable.SHhuG63R74(27588)).ChildNodes)
                    {
                        XmlElement itemElement = (XmlElement)node;
                        if (itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(24726)) == "")
                        {
                            continue;
                        }
                        if (MxList.ContainsKey(itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(24726)).ToString()))
                        {
                            DataRow dataRow = MxList[itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(24726)).ToString()];
                            string type = dataRow[StringResources.StringTable.SHhuG63R74(21434)].ToString();
                            string unit = dataRow[StringResources.StringTable.SHhuG63R74(25662)].ToString();
                            decimal quantity = Convert.ToDecimal((itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(26200)) == "") ? StringResources.StringTable.SHhuG63R74(386) : itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(26200)));
                            decimal price = Convert.ToDecimal((dataRow[StringResources.StringTable.SHhuG63R74(21462)].ToString() == "") ? StringResources.StringTable.SHhuG63R74(386) : dataRow[StringResources.StringTable.SHhuG63R74(21462)].ToString());
                            if (type == StringResources.StringTable.SHhuG63R74(2308))
                            {
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2_Left(dataRow[StringResources.StringTable.SHhuG63R74(1608)].ToString(), 1, 1);
                                pdfGenerate.AddToCell2_Left(dataRow[StringResources.StringTable.SHhuG63R74(5820)].ToString(), 1, 1);
                                pdfGenerate.AddToCell2(unit);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(26200))), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                // The line total multiplies the unrounded price by the parsed
                                // quantity and rounds once, so it can differ from the shown price
                                // times the shown quantity.
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price * quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            }
                        }
                    }
                }
                pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(26364));
                pdfGenerate.AddToCell2_Left(StringResources.StringTable.SHhuG63R74(21510), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(5820)), 1, 1);
                pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(1266));
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(23948))), 1, 1);
                if (itemsNode != null)
                {
                    foreach (XmlNode node in xmlNode.SelectSingleNode(StringResources.StringTable.SHhuG63R74(27588)).ChildNodes)
                    {
                        XmlElement itemElement = (XmlElement)node;
                        if (itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(24726)) == "")
                        {
                            continue;
                        }
                        if (MxList.ContainsKey(itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(24726)).ToString()))
                        {
                            DataRow dataRow = MxList[itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(24726)).ToString()];
                            string type = dataRow[StringResources.StringTable.SHhuG63R74(21434)].ToString();
                            string unit = dataRow[StringResources.StringTable.SHhuG63R74(25662)].ToString();
                            string category = dataRow[StringResources.StringTable.SHhuG63R74(28260)].ToString();
                            decimal quantity = Convert.ToDecimal((itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(26200)) == "") ? StringResources.StringTable.SHhuG63R74(386) : itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(26200)));
                            decimal price = Convert.ToDecimal((dataRow[StringResources.StringTable.SHhuG63R74(252)].ToString() == "") ? StringResources.StringTable.SHhuG63R74(386) : dataRow[StringResources.StringTable.SHhuG63R74(252)].ToString());
                            if (type == StringResources.StringTable.SHhuG63R74(2314) && category == StringResources.StringTable.SHhuG63R74(24636))
                            {
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2_Left(dataRow[StringResources.StringTable.SHhuG63R74(1608)].ToString(), 1, 1);
                                pdfGenerate.AddToCell2_Left(dataRow[StringResources.StringTable.SHhuG63R74(5820)].ToString(), 1, 1);
                                pdfGenerate.AddToCell2(unit);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(26200))), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price * quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            }
                        }
                    }
                }
                pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(27790));
                pdfGenerate.AddToCell2_Left(StringResources.StringTable.SHhuG63R74(21520), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(5820)), 1, 1);
                pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(1266));
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(23958))), 1, 1);
                if (itemsNode != null)
                {
                    foreach (XmlNode node in xmlNode.SelectSingleNode(StringResources.StringTable.SHhuG63R74(27588)).ChildNodes)
                    {
                        XmlElement itemElement = (XmlElement)node;
                        if (itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(24726)) == "")
                        {
                            continue;
                        }
                        if (MxList.ContainsKey(itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(24726)).ToString()))
                        {
                            DataRow dataRow = MxList[itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(24726)).ToString()];
                            string type = dataRow[StringResources.StringTable.SHhuG63R74(21434)].ToString();
                            string unit = dataRow[StringResources.StringTable.SHhuG63R74(25662)].ToString();
                            decimal quantity = Convert.ToDecimal((itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(26200)) == "") ? StringResources.StringTable.SHhuG63R74(386) : itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(26200)));
                            decimal price = Convert.ToDecimal((dataRow[StringResources.StringTable.SHhuG63R74(252)].ToString() == "") ? StringResources.StringTable.SHhuG63R74(386) : dataRow[StringResources.StringTable.SHhuG63R74(252)].ToString());
                            if (type == StringResources.StringTable.SHhuG63R74(2320))
                            {
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2_Left(dataRow[StringResources.StringTable.SHhuG63R74(1608)].ToString(), 1, 1);
                                pdfGenerate.AddToCell2_Left(dataRow[StringResources.StringTable.SHhuG63R74(5820)].ToString(), 1, 1);
                                pdfGenerate.AddToCell2(unit);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(26200))), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price * quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            }
                        }
                    }
                }
                pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(29504));
                pdfGenerate.AddToCell2_Left(StringResources.StringTable.SHhuG63R74(21534), 1, 1);
                pdfGenerate.AddToCell2_Left("", 1, 1);
                pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(1266));
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(23472))), 1, 1);
                pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(2004));
                pdfGenerate.AddToCell2_Left(StringResources.StringTable.SHhuG63R74(3858), 1, 1);
                pdfGenerate.AddToCell2_Left("", 1, 1);
                pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(1266));
                // Here the rate is formatted with ConvertJE and the suffix is always appended. The
                // value is never converted to decimal, so a non-numeric rate does not throw in
                // this branch.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(29514))) + StringResources.StringTable.SHhuG63R74(24662), 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(3908))), 1, 1);
                pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(2024));
                pdfGenerate.AddToCell2_Left(StringResources.StringTable.SHhuG63R74(3868), 1, 1);
                pdfGenerate.AddToCell2_Left("", 1, 1);
                pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(1266));
                // This is the second rate row, handled the same way: attribute 27870 with a fixed
                // suffix, and amount 3918 in the seventh cell.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(27870))) + StringResources.StringTable.SHhuG63R74(24662), 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(3918))), 1, 1);
                pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(15500));
                pdfGenerate.AddToCell2_Left(StringResources.StringTable.SHhuG63R74(23876), 1, 1);
                pdfGenerate.AddToCell2_Left("", 1, 1);
                pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(1266));
                pdfGenerate.AddToCell2_Right(StringResources.StringTable.SHhuG63R74(29528), 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(23968))), 1, 1);
                pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(29540));
                pdfGenerate.AddToCell2_Left(StringResources.StringTable.SHhuG63R74(23888), 1, 1);
                pdfGenerate.AddToCell2_Left("", 1, 1);
                pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(1266));
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(23980))), 1, 1);
                if (itemsNode != null)
                {
                    foreach (XmlNode node in xmlNode.SelectSingleNode(StringResources.StringTable.SHhuG63R74(27588)).ChildNodes)
                    {
                        XmlElement itemElement = (XmlElement)node;
                        if (itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(24726)) == "")
                        {
                            continue;
                        }
                        if (MxList.ContainsKey(itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(24726)).ToString()))
                        {
                            DataRow dataRow = MxList[itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(24726)).ToString()];
                            string unit = dataRow[StringResources.StringTable.SHhuG63R74(25662)].ToString();
                            string category = dataRow[StringResources.StringTable.SHhuG63R74(28260)].ToString();
                            decimal quantity = Convert.ToDecimal((itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(26200)) == "") ? StringResources.StringTable.SHhuG63R74(386) : itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(26200)));
                            decimal price = Convert.ToDecimal((dataRow[StringResources.StringTable.SHhuG63R74(21462)].ToString() == "") ? StringResources.StringTable.SHhuG63R74(386) : dataRow[StringResources.StringTable.SHhuG63R74(21462)].ToString());
                            if (category == StringResources.StringTable.SHhuG63R74(24684))
                            {
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2_Left(dataRow[StringResources.StringTable.SHhuG63R74(1608)].ToString(), 1, 1);
                                pdfGenerate.AddToCell2_Left(dataRow[StringResources.StringTable.SHhuG63R74(5820)].ToString(), 1, 1);
                                pdfGenerate.AddToCell2(unit);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(StringResources.StringTable.SHhuG63R74(26200))), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price * quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            }
                        }
                    }
                }
                pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(29546));
                pdfGenerate.AddToCell2_Left(StringResources.StringTable.SHhuG63R74(3876), 1, 1);
                pdfGenerate.AddToCell2_Left("", 1, 1);
                pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(1266));
                // This is the third rate row: attribute 27900 plus the suffix, with amount 3926.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(27900))) + StringResources.StringTable.SHhuG63R74(24662), 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(3926))), 1, 1);
                pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(29552));
                pdfGenerate.AddToCell2_Left(StringResources.StringTable.SHhuG63R74(29558), 1, 1);
                pdfGenerate.AddToCell2_Left("", 1, 1);
                pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(1266));
                pdfGenerate.AddToCell2_Right(StringResources.StringTable.SHhuG63R74(29528), 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(4694))), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(StringResources.StringTable.SHhuG63R74(1258), 1, 1);
                pdfGenerate.AddToCell2_Left("", 1, 1);
                pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(1266));
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(4694))), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(StringResources.StringTable.SHhuG63R74(46), 1, 1);
                pdfGenerate.AddToCell2_Left("", 1, 1);
                pdfGenerate.AddToCell2(StringResources.StringTable.SHhuG63R74(1266));
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.SHhuG63R74(4694))), 1, 1);
                // The finished table is added to the shared section, then NewSectionPage is called
                // for that section.
                pdfGenerate.AddInSection(pdfPTable, section);
                pdfGenerate.NewSectionPage(section);
                num++;
                // The count is checked after each item. At 50 items in this group, the section is
                // emptied into the document. Fewer than 50 items stay in the section until the
                // end-of-iteration flush in WriteReportChapter, which is the only outside caller.
                if (num % 50 == 0)
                {
                    foreach (IElement chunk in section)
                    {
                        pdfGenerate.document.Add(chunk);
                    }
                    (section).Clear();
                    GC.Collect();
                }
            }
        }
    }
}
