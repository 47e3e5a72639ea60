/*
 * Writes one report section into a PDF: a titled section is created under globalCache.chap, XML
 * elements are gathered by CollectNodes from a node read out of globalCache, and each gathered
 * element gets a two-column header table followed by a seven-column detail table. Detail rows come
 * from the element's child nodes, each joined against elements of globalCache.doc_temp by matching
 * attributes. The rows are written in three grouped passes keyed on a type attribute of the joined
 * element, while one child attribute is summed into a total. Four summary rows then follow. Most
 * cell calls name no table, so the order of CreatePDFTable, SetFont and AddToCell calls decides
 * where and how cells land.
 */
namespace PdfReports2 {
    using System;
    using System.Collections;
    using System.Xml;
    using System.Xml.XPath;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using Alvorio.ZTB.Core;
    using PdfWriterDialog;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Has only static members; WriteSection is its only public method, and the two private helpers
    /// serve it.
    /// </summary>
    public class ReportSectionWriter4
    {
        /// <summary>
        /// Sets the 9-point font, then builds a seven-column table whose header is six calls, the
        /// second passing 1, 2. Every later row in this table keeps that same six-call pattern so
        /// it lines up with the seven columns. HeaderRows = 1 marks the first row as the header
        /// row. The caller gets the table back and keeps adding cells through pdfGenerate.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateDetailTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 9f);
            float[] widths = new float[]
            {
                3f,
                2f,
                2f,
                2f,
                2f,
                2f,
                2f
            };
            PdfPTable table = pdfGenerate.CreatePDFTable(7, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(110660));
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(111222), 1, 2);
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(2498));
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(2506));
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(102940));
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(313926));
            return table;
        }

        /// <summary>
        /// Order per element: parse three decimals, write the header table, build the detail table,
        /// write three grouped passes over the children, then the running total and the three
        /// parsed decimals as summary rows. If CollectNodes finds nothing, the section holds only
        /// its title before the new page.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteSection(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            iTextSharp.text.Section section = pdfGenerate.CreateSection(ResourceStrings.StringLookup.h7PEFl2pO6(210290), 1, globalCache.chap);
            pdfGenerate.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, ResourceStrings.StringLookup.h7PEFl2pO6(210290)), section);
            // If ReadNode_Temp yields null, the SelectNodes call inside CollectNodes throws a
            // NullReferenceException.
            XmlNode node = globalCache.ReadNode_Temp(ResourceStrings.StringLookup.h7PEFl2pO6(98534));
            System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
            CollectNodes(pdfGenerate, globalCache, arrayList, node);
            // Each entry is cast to XmlElement, so a collected node that is not an element throws
            // InvalidCastException.
            foreach (XmlNode xmlNode in arrayList)
            {
                XmlElement xmlElement = (XmlElement)xmlNode;
                // An empty attribute is replaced by a looked-up default string before
                // Convert.ToDecimal parses it. Parsing follows the current culture, and text that
                // is not numeric throws FormatException.
                decimal d = Convert.ToDecimal((xmlElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95766)) == "") ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : xmlElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95766)));
                decimal d2 = Convert.ToDecimal((xmlElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95490)) == "") ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : xmlElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95490)));
                decimal d3 = Convert.ToDecimal((xmlElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(6636)) == "") ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : xmlElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(6636)));
                // Bold 10-point applies to the header table's cells; the detail table switches
                // back to 9-point.
                pdfGenerate.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 10f, 1);
                float[] array = new float[]
                {
                    3f,
                    3f,
                    3f,
                    3f,
                    3f,
                    2f
                };
                // Cells alternate label and value, giving three label-value pairs across the two
                // columns.
                PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(2, array);
                pdfGenerate.AddToCell2_NoBoard(ResourceStrings.StringLookup.h7PEFl2pO6(313942));
                pdfGenerate.AddToCell2_NoBoard_Left(xmlElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95830)));
                pdfGenerate.AddToCell2_NoBoard(ResourceStrings.StringLookup.h7PEFl2pO6(299460));
                // This cell goes straight into pdfPTable through a separate TELLANOCreate instance
                // rather than through pdfGenerate. It still has to come between the label before
                // it and the label after it to keep the pairs aligned.
                new PdfWriterDialog.TELLANOCreate().AddToCell2_NoBoard_new(pdfPTable, xmlElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(2490)), 0, ResourceStrings.StringLookup.h7PEFl2pO6(96172));
                pdfGenerate.AddToCell2_NoBoard(ResourceStrings.StringLookup.h7PEFl2pO6(313960));
                pdfGenerate.AddToCell2_NoBoard_Left(xmlElement.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95434)));
                // The header table has to go into the section here, before pdfPTable is reassigned
                // to the detail table on the next line.
                pdfGenerate.AddInSection(pdfPTable, section);
                pdfPTable = CreateDetailTable(pdfGenerate);
                pdfGenerate.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 9f);
                // Group heading row: an empty cell, a left-aligned label on the 1, 2 call, then
                // four empty cells, keeping six calls per row.
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(ResourceStrings.StringLookup.h7PEFl2pO6(313970), 1, 2);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                // Running total across all three passes. For example, matching child values "12.5"
                // and "7" in the first pass and "3" in the third give 22.5.
                decimal num = 0m;
                // The child list is evaluated once and reused by all three passes, so each pass
                // walks the children in the same order.
                XmlNodeList xmlNodeList = xmlNode.SelectNodes(ResourceStrings.StringLookup.h7PEFl2pO6(218000));
                foreach (XmlNode xmlNode2 in xmlNodeList)
                {
                    XmlElement xmlElement2 = (XmlElement)xmlNode2;
                    // The doc_temp query runs again for every child. If several doc_temp elements
                    // match the same child, that child's row is written once per match, and its
                    // value is added to num once per match as well.
                    foreach (XmlElement xmlElement3 in globalCache.doc_temp.SelectNodes(ResourceStrings.StringLookup.h7PEFl2pO6(96944)))
                    {
                        // The first pass keeps children whose key attribute equals the doc_temp
                        // element's attribute and whose doc_temp type attribute has one particular
                        // value.
                        if (xmlElement2.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(110660)) == xmlElement3.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95830)) && xmlElement3.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(96980)) == ResourceStrings.StringLookup.h7PEFl2pO6(2296))
                        {
                            pdfGenerate.AddToCell2(xmlElement2.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(110660)), 1, ResourceStrings.StringLookup.h7PEFl2pO6(96172), 1, 1);
                            pdfGenerate.AddToCell2(xmlElement2.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(111222)), 0, ResourceStrings.StringLookup.h7PEFl2pO6(96172), 1, 2);
                            pdfGenerate.AddToCell2(xmlElement2.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(2498)), 1, ResourceStrings.StringLookup.h7PEFl2pO6(96172), 1, 1);
                            pdfGenerate.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 9f);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.TrimDouble(xmlElement2.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(2506))), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(5398))), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(103262))), 1, 1);
                            // Uses the same empty-to-default rule as the per-element decimals. A
                            // child excluded by the join condition adds nothing to the total.
                            num += Convert.ToDecimal((xmlElement2.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(103262)) == "") ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : xmlElement2.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(103262)));
                        }
                    }
                }
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(ResourceStrings.StringLookup.h7PEFl2pO6(313984), 1, 2);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                foreach (XmlNode xmlNode3 in xmlNodeList)
                {
                    XmlElement xmlElement4 = (XmlElement)xmlNode3;
                    foreach (XmlElement xmlElement5 in globalCache.doc_temp.SelectNodes(ResourceStrings.StringLookup.h7PEFl2pO6(96944)))
                    {
                        // The second pass accepts any of four type values. A child whose joined
                        // type matches none of the three passes is neither shown nor summed.
                        if (xmlElement4.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(110660)) == xmlElement5.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95830)) && (xmlElement5.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(96980)) == ResourceStrings.StringLookup.h7PEFl2pO6(2382) || xmlElement5.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(96980)) == ResourceStrings.StringLookup.h7PEFl2pO6(2484) || xmlElement5.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(96980)) == ResourceStrings.StringLookup.h7PEFl2pO6(5274) || xmlElement5.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(96980)) == ResourceStrings.StringLookup.h7PEFl2pO6(5256)))
                        {
                            pdfGenerate.AddToCell2(xmlElement4.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(110660)), 1, ResourceStrings.StringLookup.h7PEFl2pO6(96172), 1, 1);
                            pdfGenerate.AddToCell2(xmlElement4.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(111222)), 0, ResourceStrings.StringLookup.h7PEFl2pO6(96172), 1, 2);
                            pdfGenerate.AddToCell2(xmlElement4.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(2498)), 1, ResourceStrings.StringLookup.h7PEFl2pO6(96172), 1, 1);
                            pdfGenerate.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 9f);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.TrimDouble(xmlElement4.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(2506))), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement5.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(5398))), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(103262))), 1, 1);
                            num += Convert.ToDecimal((xmlElement4.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(103262)) == "") ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : xmlElement4.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(103262)));
                        }
                    }
                }
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(ResourceStrings.StringLookup.h7PEFl2pO6(313998), 1, 2);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                foreach (XmlNode xmlNode4 in xmlNodeList)
                {
                    XmlElement xmlElement6 = (XmlElement)xmlNode4;
                    foreach (XmlElement xmlElement7 in globalCache.doc_temp.SelectNodes(ResourceStrings.StringLookup.h7PEFl2pO6(96944)))
                    {
                        // The third pass accepts a single further type value. Its rows land under
                        // the third group heading because the heading cells were written just
                        // before this loop.
                        if (xmlElement6.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(110660)) == xmlElement7.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(95830)) && xmlElement7.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(96980)) == ResourceStrings.StringLookup.h7PEFl2pO6(2388))
                        {
                            pdfGenerate.AddToCell2(xmlElement6.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(110660)), 1, ResourceStrings.StringLookup.h7PEFl2pO6(96172), 1, 1);
                            pdfGenerate.AddToCell2(xmlElement6.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(111222)), 0, ResourceStrings.StringLookup.h7PEFl2pO6(96172), 1, 2);
                            pdfGenerate.AddToCell2(xmlElement6.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(2498)), 1, ResourceStrings.StringLookup.h7PEFl2pO6(96172), 1, 1);
                            pdfGenerate.SetFont(ResourceStrings.StringLookup.h7PEFl2pO6(1714), 9f);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.TrimDouble(xmlElement6.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(2506))), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement7.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(5398))), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement6.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(103262))), 1, 1);
                            num += Convert.ToDecimal((xmlElement6.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(103262)) == "") ? ResourceStrings.StringLookup.h7PEFl2pO6(2836) : xmlElement6.GetAttribute(ResourceStrings.StringLookup.h7PEFl2pO6(103262)));
                        }
                    }
                }
                // Summary rows: five filler or label calls, then a right-aligned amount in the
                // last column, again six calls per row.
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(ResourceStrings.StringLookup.h7PEFl2pO6(314012), 1, 2);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                // num.ToString uses the current culture before ConvertJE receives it.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(num.ToString()), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(ResourceStrings.StringLookup.h7PEFl2pO6(314030), 1, 2);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                // The parsed decimals appear in the order d2, d3, d, not in the order they were
                // parsed.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(d2.ToString()), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(ResourceStrings.StringLookup.h7PEFl2pO6(314044), 1, 2);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(d3.ToString()), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(ResourceStrings.StringLookup.h7PEFl2pO6(314056), 1, 2);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(d.ToString()), 1, 1);
                // The detail table joins the section only after all of its rows are written.
                pdfGenerate.AddInSection(pdfPTable, section);
            }
            // Runs once, after every collected element has been written.
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Depth-first: it first recurses into the nodes selected by one path and only then adds
        /// the parent's own matching nodes, so matches found deeper come before a parent's own
        /// matches in the list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CollectNodes(PDFGenerate pdfGenerate, GlobalCache globalCache, System.Collections.ArrayList list, XmlNode parent)
        {
            // The recursion stops when a node has no children matching this path.
            foreach (XmlNode xmlNode in parent.SelectNodes(ResourceStrings.StringLookup.h7PEFl2pO6(98556)))
            {
                CollectNodes(pdfGenerate, globalCache, list, xmlNode);
            }
            foreach (XmlNode xmlNode2 in parent.SelectNodes(ResourceStrings.StringLookup.h7PEFl2pO6(95858)))
            {
                // The string indexer of XmlAttributeCollection returns null when the attribute is
                // absent, so reading .Value on a selected node without it throws a
                // NullReferenceException.
                if (xmlNode2.Attributes[ResourceStrings.StringLookup.h7PEFl2pO6(111410)].Value == ResourceStrings.StringLookup.h7PEFl2pO6(101018))
                {
                    list.Add(xmlNode2);
                }
            }
        }
    }
}
