/*
 * Builds one PDF section of a report from the XML held in the shared global cache. It gathers form
 * nodes from a configuration node and from every group element, then prints one block per gathered
 * node. The two Collect methods walk the XML recursively and append matching nodes to a shared
 * ArrayList, whose order sets the printed order and the running serial numbers. For each node,
 * WriteSection prints a four-column heading table and then a seven-column detail table. The detail
 * table lists matched materials in three category passes, then a running amount total and three
 * totals read straight from the node's attributes.
 */
using System;
using Alvorio.ZTB.Core;
using System.Data;
using System.Xml;
using iTextSharp.text;
using System.Collections;
using iTextSharp.text.pdf;
namespace PdfReports2
{
    /// <summary>
    /// Has only static methods and keeps no state of its own; every call works through the
    /// PDFGenerate and GlobalCache passed in.
    /// </summary>
    public class PdfReportWriter2
    {
        /// <summary>
        /// Starts a seven-column detail table and fills its header row. The cell calls take no
        /// table argument, so they rely on pdfGenerate writing into the table from its latest
        /// CreatePDFTable call, and the table must be created before the cells.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateDetailTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(1714), 9);
            // The relative widths sum to 15, so if taken as proportions the first column gets 3/15
            // = 20% and each other column 2/15, about 13.3%.
            float[] columnWidths = new float[] { 3, 2, 2, 2, 2, 2, 2 };
            PdfPTable tb = pdfGenerate.CreatePDFTable(7, columnWidths);
            // In iTextSharp, HeaderRows = 1 marks the first row as a header, which is repeated at
            // the top of each page when the table splits.
            tb.HeaderRows = 1;
            // Six cells fill seven columns; the call given the extra 1, 2 arguments takes the
            // second and third columns, matching the detail rows below, which pass 1, 2 to their
            // second cell.
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.GetString(110660));
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.GetString(111222), 1, 2);
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.GetString(2498));
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.GetString(2506));
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.GetString(102940));
            pdfGenerate.AddToCell2(ResourceStrings.StringLookup.GetString(313926));
            return tb;
        }

        /// <summary>
        /// Writes the whole section: title, gathered form nodes, one heading-plus-detail block per
        /// node (or a placeholder block when there are none), then a page break for the section.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteSection(PDFGenerate pdfGenerate, global::PdfWriterDialog.GlobalCache globalCache)
        {
            // The same looked-up string is used both as the section title under globalCache.chap
            // and as the bold 18-point paragraph added just below.
            Section page4 = pdfGenerate.CreateSection(ResourceStrings.StringLookup.GetString(210290), 1, globalCache.chap);
            pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(1714), 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, ResourceStrings.StringLookup.GetString(210290)), page4);
            XmlNode cfgnode = globalCache.ReadNode_Temp(ResourceStrings.StringLookup.GetString(98534));

            #region 获取递归数据
            ArrayList clearingFormArray = new ArrayList();
            // Nodes found under the configuration node go into the list first, so they get the
            // lowest serial numbers when printed.
            CollectMaterialNodes(pdfGenerate, globalCache, clearingFormArray, cfgnode);

            XmlNodeList Groups = globalCache.doc_temp.SelectNodes(ResourceStrings.StringLookup.GetString(95586));
            for (int i = 0; i < Groups.Count; i++)
            {
                XmlNode groupN = Groups[i];
                XmlElement groupE = (XmlElement)groupN;

                // The query wraps the group's attribute value between two looked-up fragments, so
                // each group selects its own elements; each hit is walked by CollectFormNodes into
                // the same list.
                XmlNodeList lx = globalCache.doc_temp.SelectNodes(ResourceStrings.StringLookup.GetString(95672) + groupE.GetAttribute(ResourceStrings.StringLookup.GetString(95640)) + ResourceStrings.StringLookup.GetString(95728));
                foreach (XmlElement element in lx)
                {
                    CollectFormNodes(pdfGenerate, globalCache, clearingFormArray, element);
                }
            }

            #endregion

            if (clearingFormArray.Count == 0)//如果结算单中没有主要材料则输出一行空白项
            {
                // The placeholder keeps the layout of a normal block: a heading with an empty
                // serial and an empty value, then a detail table holding only its header row.
                pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(1714), 9, Font.BOLD);
                float[] columnWidths = new float[] { 3, 3, 3, 3 };
                PdfPTable tb1 = pdfGenerate.CreatePDFTable(4, columnWidths);
                pdfGenerate.AddToCell2_NoBoard_Left(ResourceStrings.StringLookup.GetString(1786));
                pdfGenerate.AddToCell2_NoBoard_Left(globalCache.strDwgcMC);
                pdfGenerate.AddToCell2_NoBoard_Left(ResourceStrings.StringLookup.GetString(314300));
                pdfGenerate.AddToCell2_NoBoard_Left("");
                pdfGenerate.AddToCell2_NoBoard_Left(ResourceStrings.StringLookup.GetString(313942));
                pdfGenerate.AddToCell2_NoBoard_Left("");
                pdfGenerate.AddToCell2_NoBoard_Left(ResourceStrings.StringLookup.GetString(299460));
                // Seven cells come from pdfGenerate and this eighth is added directly to tb1,
                // completing two rows of four columns.
                new PdfWriterDialog.TELLANOCreate().AddToCell2_NoBoard_new(tb1, "", 0, "");

                pdfGenerate.AddInSection(tb1, page4);

                // Created only after tb1 has been added to the section, because the new table
                // becomes the one pdfGenerate writes its cells into.
                tb1 = CreateDetailTable(pdfGenerate);

                pdfGenerate.AddInSection(tb1, page4);
            }
            else
            {
                // Serial numbers start at 1 and are post-incremented, so the first block prints
                // "1", the second "2", and so on in list order.
                int xdh = 1;
                foreach (XmlNode ndClearingForm in clearingFormArray)
                {
                    XmlElement element = (XmlElement)ndClearingForm;
                    // An empty attribute is replaced by a looked-up fallback string before
                    // parsing, because Convert.ToDecimal throws FormatException on an empty
                    // string. Non-numeric text would still throw and stop the section.
                    decimal yqftcl_f = Convert.ToDecimal(element.GetAttribute(ResourceStrings.StringLookup.GetString(95766)) == "" ? ResourceStrings.StringLookup.GetString(2836) : element.GetAttribute(ResourceStrings.StringLookup.GetString(95766)));
                    decimal yqftcl_z = Convert.ToDecimal(element.GetAttribute(ResourceStrings.StringLookup.GetString(95490)) == "" ? ResourceStrings.StringLookup.GetString(2836) : element.GetAttribute(ResourceStrings.StringLookup.GetString(95490)));
                    decimal yqftcl_k = Convert.ToDecimal(element.GetAttribute(ResourceStrings.StringLookup.GetString(6636)) == "" ? ResourceStrings.StringLookup.GetString(2836) : element.GetAttribute(ResourceStrings.StringLookup.GetString(6636)));
                    pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(1714), 9, Font.BOLD);
                    float[] columnWidths = new float[] { 3, 3, 3, 3 };
                    PdfPTable tb1 = pdfGenerate.CreatePDFTable(4, columnWidths);
                    pdfGenerate.AddToCell2_NoBoard_Left(ResourceStrings.StringLookup.GetString(1786));
                    pdfGenerate.AddToCell2_NoBoard_Left(globalCache.strDwgcMC);
                    pdfGenerate.AddToCell2_NoBoard_Left(ResourceStrings.StringLookup.GetString(314300));
                    pdfGenerate.AddToCell2_NoBoard_Left((xdh++).ToString());
                    pdfGenerate.AddToCell2_NoBoard_Left(ResourceStrings.StringLookup.GetString(313942));
                    pdfGenerate.AddToCell2_NoBoard_Left(element.GetAttribute(ResourceStrings.StringLookup.GetString(95830)));
                    pdfGenerate.AddToCell2_NoBoard_Left(ResourceStrings.StringLookup.GetString(299460));
                    // As in the placeholder, this eighth cell completes the second row of the
                    // four-column heading, here carrying the node's own attribute value.
                    new PdfWriterDialog.TELLANOCreate().AddToCell2_NoBoard_new(tb1, element.GetAttribute(ResourceStrings.StringLookup.GetString(2490)), 0, ResourceStrings.StringLookup.GetString(96172));
                    pdfGenerate.AddInSection(tb1, page4);

                    tb1 = CreateDetailTable(pdfGenerate);
                    pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(1714), 9);
                    // Each category label row is six cells: a blank, the label across two columns,
                    // and four blanks, filling all seven columns.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(ResourceStrings.StringLookup.GetString(313970), 1, 2);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    decimal yqFTMat = 0;//预前系数调差金额合计
                    // Selected once and reused by all three passes, so each pass walks the same
                    // items in the same order.
                    XmlNodeList nlsFTMat = ndClearingForm.SelectNodes(ResourceStrings.StringLookup.GetString(218000));
                    foreach (XmlNode nsFTMat in nlsFTMat)
                    {
                        XmlElement eleFTMat = (XmlElement)nsFTMat;
                        // The library query on doc_temp is re-run for every item. Every pair whose
                        // codes match and whose type attribute has the pass's value yields a row,
                        // so an item matching two library entries prints twice and is added twice.
                        foreach (XmlElement xeFtMat in globalCache.doc_temp.SelectNodes(ResourceStrings.StringLookup.GetString(96944)))
                        {
                            if ((eleFTMat.GetAttribute(ResourceStrings.StringLookup.GetString(110660)) == xeFtMat.GetAttribute(ResourceStrings.StringLookup.GetString(95830)))//集市材料编码，中心库材料编码相同的材料
                                    && xeFtMat.GetAttribute(ResourceStrings.StringLookup.GetString(96980)) == ResourceStrings.StringLookup.GetString(2296))//预前系数调差材料
                            {
                                // The first three cells come from the form item. The second uses
                                // the 0, 1, 2 arguments, so, as in the header, it takes two
                                // columns.
                                pdfGenerate.AddToCell2(eleFTMat.GetAttribute(ResourceStrings.StringLookup.GetString(110660)), 1, ResourceStrings.StringLookup.GetString(96172), 1, 1);
                                pdfGenerate.AddToCell2(eleFTMat.GetAttribute(ResourceStrings.StringLookup.GetString(111222)), 0, ResourceStrings.StringLookup.GetString(96172), 1, 2);
                                pdfGenerate.AddToCell2(eleFTMat.GetAttribute(ResourceStrings.StringLookup.GetString(2498)), 1, ResourceStrings.StringLookup.GetString(96172), 1, 1);

                                pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(1714), 9);
                                // Of the three right-aligned figures, the first is the item's
                                // attribute passed through TrimDouble, the second comes from the
                                // matched library entry rather than the item, and the third is the
                                // item's amount.
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.TrimDouble(eleFTMat.GetAttribute(ResourceStrings.StringLookup.GetString(2506))), 1, 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xeFtMat.GetAttribute(ResourceStrings.StringLookup.GetString(5398))), 1, 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(eleFTMat.GetAttribute(ResourceStrings.StringLookup.GetString(103262))), 1, 1);
                                // The unrounded parsed amount is added; rounding happens once, on
                                // the final total, so small fractions from many rows are not lost
                                // along the way.
                                yqFTMat += Convert.ToDecimal(eleFTMat.GetAttribute(ResourceStrings.StringLookup.GetString(103262)) == "" ? ResourceStrings.StringLookup.GetString(2836) : eleFTMat.GetAttribute(ResourceStrings.StringLookup.GetString(103262)));
                            }
                        }
                    }
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(ResourceStrings.StringLookup.GetString(313984), 1, 2);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // The second pass repeats the matching with the same row shape, but accepts
                    // any of four type values instead of one.
                    foreach (XmlNode nsFTMat in nlsFTMat)
                    {
                        XmlElement eleFTMat = (XmlElement)nsFTMat;
                        foreach (XmlElement xeFtMat in globalCache.doc_temp.SelectNodes(ResourceStrings.StringLookup.GetString(96944)))
                        {
                            // The four type values are compared one by one against the same
                            // attribute; an entry is picked when any one of them is equal.
                            if ((eleFTMat.GetAttribute(ResourceStrings.StringLookup.GetString(110660)) == xeFtMat.GetAttribute(ResourceStrings.StringLookup.GetString(95830)))//集市材料编码，中心库材料编码相同的材料
                                   && (xeFtMat.GetAttribute(ResourceStrings.StringLookup.GetString(96980)) == ResourceStrings.StringLookup.GetString(2382) || xeFtMat.GetAttribute(ResourceStrings.StringLookup.GetString(96980)) == ResourceStrings.StringLookup.GetString(2484) || xeFtMat.GetAttribute(ResourceStrings.StringLookup.GetString(96980)) == ResourceStrings.StringLookup.GetString(5274) || xeFtMat.GetAttribute(ResourceStrings.StringLookup.GetString(96980)) == ResourceStrings.StringLookup.GetString(5256)))//预前调差材料
                            {
                                pdfGenerate.AddToCell2(eleFTMat.GetAttribute(ResourceStrings.StringLookup.GetString(110660)), 1, ResourceStrings.StringLookup.GetString(96172), 1, 1);
                                pdfGenerate.AddToCell2(eleFTMat.GetAttribute(ResourceStrings.StringLookup.GetString(111222)), 0, ResourceStrings.StringLookup.GetString(96172), 1, 2);
                                pdfGenerate.AddToCell2(eleFTMat.GetAttribute(ResourceStrings.StringLookup.GetString(2498)), 1, ResourceStrings.StringLookup.GetString(96172), 1, 1);

                                pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(1714), 9);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.TrimDouble(eleFTMat.GetAttribute(ResourceStrings.StringLookup.GetString(2506))), 1, 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xeFtMat.GetAttribute(ResourceStrings.StringLookup.GetString(5398))), 1, 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(eleFTMat.GetAttribute(ResourceStrings.StringLookup.GetString(103262))), 1, 1);
                                yqFTMat += Convert.ToDecimal(eleFTMat.GetAttribute(ResourceStrings.StringLookup.GetString(103262)) == "" ? ResourceStrings.StringLookup.GetString(2836) : eleFTMat.GetAttribute(ResourceStrings.StringLookup.GetString(103262)));
                            }
                        }
                    }
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(ResourceStrings.StringLookup.GetString(313998), 1, 2);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // The third pass accepts a single type value, and its amounts join the same
                    // running total as the first two passes.
                    foreach (XmlNode nsFTMat in nlsFTMat)
                    {
                        XmlElement eleFTMat = (XmlElement)nsFTMat;
                        foreach (XmlElement xeFtMat in globalCache.doc_temp.SelectNodes(ResourceStrings.StringLookup.GetString(96944)))
                        {
                            if ((eleFTMat.GetAttribute(ResourceStrings.StringLookup.GetString(110660)) == xeFtMat.GetAttribute(ResourceStrings.StringLookup.GetString(95830))) && xeFtMat.GetAttribute(ResourceStrings.StringLookup.GetString(96980)) == ResourceStrings.StringLookup.GetString(2388))
                            {
                                pdfGenerate.AddToCell2(eleFTMat.GetAttribute(ResourceStrings.StringLookup.GetString(110660)), 1, ResourceStrings.StringLookup.GetString(96172), 1, 1);
                                pdfGenerate.AddToCell2(eleFTMat.GetAttribute(ResourceStrings.StringLookup.GetString(111222)), 0, ResourceStrings.StringLookup.GetString(96172), 1, 2);
                                pdfGenerate.AddToCell2(eleFTMat.GetAttribute(ResourceStrings.StringLookup.GetString(2498)), 1, ResourceStrings.StringLookup.GetString(96172), 1, 1);

                                pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(1714), 9);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.TrimDouble(eleFTMat.GetAttribute(ResourceStrings.StringLookup.GetString(2506))), 1, 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xeFtMat.GetAttribute(ResourceStrings.StringLookup.GetString(5398))), 1, 1);
                                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(eleFTMat.GetAttribute(ResourceStrings.StringLookup.GetString(103262))), 1, 1);
                                yqFTMat += Convert.ToDecimal(eleFTMat.GetAttribute(ResourceStrings.StringLookup.GetString(103262)) == "" ? ResourceStrings.StringLookup.GetString(2836) : eleFTMat.GetAttribute(ResourceStrings.StringLookup.GetString(103262)));
                            }
                        }
                    }
                    // The first total row puts the accumulated amount of all three passes in the
                    // last column, leaving the four middle cells empty.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(ResourceStrings.StringLookup.GetString(314012), 1, 2);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // MidpointRounding.AwayFromZero turns 12.345 into 12.35 and -12.345 into
                    // -12.35, where the default banker's rounding would give 12.34 and -12.34.
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(yqFTMat, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(ResourceStrings.StringLookup.GetString(314030), 1, 2);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // Printed from the raw attribute text through ConvertJE, not from the decimal
                    // parsed above, so the empty-value fallback does not apply here.
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringLookup.GetString(95490))), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(ResourceStrings.StringLookup.GetString(314044), 1, 2);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // Same pattern: the node's attribute text goes straight into the last column
                    // of this total row.
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringLookup.GetString(6636))), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(ResourceStrings.StringLookup.GetString(314056), 1, 2);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // The last total reads the third of the three attributes parsed at the top of
                    // the loop, again from its raw text.
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute(ResourceStrings.StringLookup.GetString(95766))), 1, 1);//预前系数调差后小计
                    // Each gathered node gets its own detail table, added only after all its rows
                    // are written, so the header repeats per node.
                    pdfGenerate.AddInSection(tb1, page4);
                }
            }

            // Called once after all blocks, whether the list was empty or not.
            pdfGenerate.NewSectionPage(page4);
        }

        /// <summary>
        /// 材料及设备预算计价表主要材料费及价差表获取数据
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void CollectMaterialNodes(PDFGenerate pdfGenerate, global::PdfWriterDialog.GlobalCache globalCache, ArrayList clearingFormArray, XmlNode node)
        {
            foreach (XmlNode rclddbNd in node.SelectNodes(ResourceStrings.StringLookup.GetString(98556)))
            {
                XmlElement reCldmEule = (XmlElement)rclddbNd;
                // Recursion comes first; for a node A with nested node B, B's matches are appended
                // before A's own.
                CollectMaterialNodes(pdfGenerate, globalCache, clearingFormArray, rclddbNd);
            }

            foreach (System.Xml.XmlNode nd in node.SelectNodes(ResourceStrings.StringLookup.GetString(95858)))
            {
                // Each selected node is expected to carry the marker attribute; the value is
                // compared with == on strings, so case and spacing must match exactly.
                if (nd.Attributes[ResourceStrings.StringLookup.GetString(111410)].Value == ResourceStrings.StringLookup.GetString(101018))
                {
                    // The list is not checked for duplicates, so a node reached by more than one
                    // path is added again and later printed with another serial number.
                    clearingFormArray.Add(nd);
                }
            }
        }
        /// <summary>
        /// 预前系数调差表
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void CollectFormNodes(PDFGenerate pdfGenerate, global::PdfWriterDialog.GlobalCache globalCache, ArrayList clearingFormArray, XmlNode node)
        {
            foreach (System.Xml.XmlNode TripleFormsNode in node.SelectNodes(ResourceStrings.StringLookup.GetString(95750)))
            {
                // 获取节点的数据
                XmlElement node2 = (XmlElement)TripleFormsNode;
                // Recursing before the add loop below gives the same post-order, deepest matches
                // first.
                CollectFormNodes(pdfGenerate, globalCache, clearingFormArray, TripleFormsNode);
            }

            foreach (System.Xml.XmlNode nd in node.SelectNodes(ResourceStrings.StringLookup.GetString(95858)))
            {
                // Uses the same marker attribute and value test as CollectMaterialNodes, so both
                // walks select the same kind of node.
                if (nd.Attributes[ResourceStrings.StringLookup.GetString(111410)].Value == ResourceStrings.StringLookup.GetString(101018))
                {
                    clearingFormArray.Add(nd);
                }
            }
        }

    }
}
