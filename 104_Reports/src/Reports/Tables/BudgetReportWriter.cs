/*
 * Lays out one PDF section listing a tree of XML bill items as a ten-column table, with nested row
 * numbers, group subtotals and a grand total. WriteFbfx selects a child node of the given element
 * and calls MarkItemNodes, which flags each node that has a code with a given prefix or has such a
 * code somewhere below it. It then walks up to five levels of flagged nodes. A node whose local
 * name matches the group name gets a heading row from AddToCell2_BT, with a subtotal from
 * SumItemAmounts; any other flagged node gets a detail row from AddToCell2_MX. Detail rows add
 * their amount to the static decimalHeJiAll, which every call on the class shares and which is
 * printed in the closing row.
 */
using Alvorio.ZTB.Core;
using StringResources;
using System;
using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using System.Data.OracleClient;

namespace Reports.Tables
{
    public class BudgetReportWriter
    {
        /// <summary>
        /// Running grand total for the section. WriteFbfx clears it before its loop, and only
        /// AddToCell2_MX adds to it, so heading subtotals are never counted twice.
        /// </summary>
        private static decimal decimalHeJiAll = 0;

        /// <summary>
        /// Sets the header font, creates a ten-column table and adds the ten header captions in
        /// column order. The order of the AddToCell2 calls must match the widths below.
        /// </summary>
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(StringTable.Get(0), 10, 1);
            // Relative column widths summing to 33, so the third column, the widest, gets 5/33 of
            // the table width.
            float[] width = { 3f, 3f, 5f, 4f, 4f, 2f, 2f, 3f, 3f, 4f };       //设置宽度
            PdfPTable pdfpTable1 = pdfGenerate.CreatePDFTable(10, width);
            // iTextSharp repeats the first row at the top of every page the table spans.
            pdfpTable1.HeaderRows = 1;

            pdfGenerate.AddToCell2(StringTable.Get(8));
            pdfGenerate.AddToCell2(StringTable.Get(16));
            pdfGenerate.AddToCell2(StringTable.Get(318));
            pdfGenerate.AddToCell2(StringTable.Get(1830));
            pdfGenerate.AddToCell2(StringTable.Get(1846));
            pdfGenerate.AddToCell2(StringTable.Get(40));
            pdfGenerate.AddToCell2(StringTable.Get(52));
            pdfGenerate.AddToCell2(StringTable.Get(14808));
            pdfGenerate.AddToCell2(StringTable.Get(14824));
            pdfGenerate.AddToCell2(StringTable.Get(1862));
            return pdfpTable1;
        }

        /// <summary>
        /// Writes the title and header lines into a new section, then emits one table row per
        /// flagged node, nested up to five levels deep. It closes with a total row and adds the
        /// table to the section.
        /// </summary>
        public static void WriteFbfx(PDFGenerate pdfGenerate,ElvaLio.GlobalCache globalCache, XmlElement element)
        {
            //分部分项工程
            Section section1 = pdfGenerate.CreateSection(StringTable.Get(14840), 1, globalCache.chap);

            pdfGenerate.SetFont(StringTable.Get(0), 18, 1);
            Paragraph paragraph = pdfGenerate.CreateParagraph(1, StringTable.Get(14840));
            pdfGenerate.AddInSection(paragraph, section1);

            pdfGenerate.SetFont(StringTable.Get(0), 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringTable.Get(1626)), section1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringTable.Get(1632) + globalCache.strDwgcBH), section1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringTable.Get(216) + globalCache.strDwgcMC), section1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringTable.Get(1626)), section1);


            PdfPTable pdfpTable1 = CreateTable(pdfGenerate);


            pdfGenerate.SetFont(StringTable.Get(0), 9);
            // The element must contain this child; MarkItemNodes and the loop below read its
            // children without a null check.
            XmlNode nodejzfbfx = element.SelectSingleNode(StringTable.Get(12112));
            // Must run before the loop, which only prints nodes carrying the flag set here.
            MarkItemNodes(nodejzfbfx);
            // One counter per nesting level. Each deeper counter is reset to 0 once its parent's
            // children are done, so numbering restarts under every parent. For example, the third
            // child of the second top group is numbered 2, separator, 3.
            int j1 = 0, j2 = 0, j3 = 0, j4 = 0, j5 = 0;
            // Clears the total left over from any earlier call, since the field is static.
            decimalHeJiAll = 0;
            foreach (XmlNode node in nodejzfbfx.ChildNodes)
            {

                // Every child must be an element: for a text or comment node, as gives null and
                // GetAttribute would throw.
                XmlElement xmlElement = node as XmlElement;
                // Unflagged nodes produce no row and are not descended into.
                if (xmlElement.GetAttribute(StringTable.Get(1958)) == StringTable.Get(1970))
                {
                    // Group nodes get a heading row followed by their children; any other flagged
                    // node becomes a single detail row.
                    if (node.LocalName == StringTable.Get(1982))
                    {
                        decimal decimalHeji = 0;
                        // The subtotal covers every matching item anywhere below this node, not
                        // only the rows printed directly under it.
                        SumItemAmounts(node, ref decimalHeji);


                        pdfGenerate.AddToCell2((++j1).ToString());
                        AddToCell2_BT(pdfGenerate, xmlElement, decimalHeji);
                        #region //单项工程
                        foreach (XmlNode nodedxgc in node.ChildNodes)
                        {
                            XmlElement xmldxgc = nodedxgc as XmlElement;
                            if (xmldxgc.GetAttribute(StringTable.Get(1958)) == StringTable.Get(1970))
                            {
                                if (nodedxgc.LocalName == StringTable.Get(1982))
                                {
                                    decimalHeji = 0;
                                    SumItemAmounts(nodedxgc, ref decimalHeji);


                                    // Built from the parent counter, the separator string and the
                                    // incremented level counter. For instance, j1 = 2 and j2 from
                                    // 0 give 2, separator, 1.
                                    pdfGenerate.AddToCell2(j1 + StringTable.Get(1740) + (++j2).ToString());
                                    AddToCell2_BT(pdfGenerate, xmldxgc, decimalHeji);
                                    #region //单位工程
                                    foreach (XmlNode nodedwgc in nodedxgc.ChildNodes)
                                    {
                                        XmlElement xmldwgc = nodedwgc as XmlElement;
                                        if (xmldwgc.GetAttribute(StringTable.Get(1958)) == StringTable.Get(1970))
                                        {
                                            if (nodedwgc.LocalName == StringTable.Get(1982))
                                            {
                                                decimalHeji = 0;
                                                SumItemAmounts(nodedwgc, ref decimalHeji);


                                                pdfGenerate.AddToCell2(j1 + StringTable.Get(1740) + j2 + StringTable.Get(1740) + (++j3).ToString());
                                                AddToCell2_BT(pdfGenerate, xmldwgc, decimalHeji);
                                                #region //分部工程
                                                foreach (XmlNode nodefbgc in nodedwgc.ChildNodes)
                                                {
                                                    XmlElement xmlfbgc = nodefbgc as XmlElement;
                                                    if (xmlfbgc.GetAttribute(StringTable.Get(1958)) == StringTable.Get(1970))
                                                    {
                                                        if (nodefbgc.LocalName == StringTable.Get(1982))
                                                        {
                                                            decimalHeji = 0;
                                                            SumItemAmounts(nodefbgc, ref decimalHeji);


                                                            pdfGenerate.AddToCell2(j1 + StringTable.Get(1740) + j2 + StringTable.Get(1740) + j3 + StringTable.Get(1740) + (++j4).ToString());
                                                            AddToCell2_BT(pdfGenerate, xmlfbgc, decimalHeji);
                                                            #region //子分部工程
                                                            // Fifth level: each flagged child is printed as a
                                                            // detail row even if it is a group itself, and
                                                            // nothing below it is listed.
                                                            foreach (XmlNode nodezfbgc in nodefbgc.ChildNodes)
                                                            {
                                                                XmlElement xmlzfbgc = nodezfbgc as XmlElement;
                                                                if (xmlzfbgc.GetAttribute(StringTable.Get(1958)) == StringTable.Get(1970))
                                                                {
                                                                    pdfGenerate.AddToCell2(j1 + StringTable.Get(1740) + j2 + StringTable.Get(1740) + j3 + StringTable.Get(1740) + j4 + StringTable.Get(1740) + (++j5).ToString());
                                                                    AddToCell2_MX(pdfGenerate, xmlzfbgc);
                                                                }
                                                            }
                                                            // Restarts fifth-level numbering for the next
                                                            // fourth-level group.
                                                            j5 = 0;
                                                            #endregion  //子分部工程
                                                        }
                                                        else
                                                        {
                                                            pdfGenerate.AddToCell2(j1 + StringTable.Get(1740) + j2 + StringTable.Get(1740) + j3 + StringTable.Get(1740) + (++j4).ToString());
                                                            AddToCell2_MX(pdfGenerate, xmlfbgc);
                                                        }
                                                    }
                                                }
                                                j4 = 0;
                                                #endregion //分部工程
                                            }
                                            else
                                            {
                                                pdfGenerate.AddToCell2(j1 + StringTable.Get(1740) + j2 + StringTable.Get(1740) + (++j3).ToString());
                                                AddToCell2_MX(pdfGenerate, xmldwgc);
                                            }
                                        }
                                    }
                                    j3 = 0;
                                    #endregion //单位工程
                                }
                                else
                                {
                                    pdfGenerate.AddToCell2(j1 + StringTable.Get(1740) + (++j2).ToString());
                                    AddToCell2_MX(pdfGenerate, xmldxgc);
                                }
                            }
                        }
                        j2 = 0;
                        #endregion   //单项工程
                    }
                    else
                    {
                        pdfGenerate.AddToCell2((++j1).ToString());
                        AddToCell2_MX(pdfGenerate, xmlElement);
                    }
                }
            }
            // Closing row of ten cells: a label in the third column and the grand total in the
            // ninth, the amount column.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2(StringTable.Get(3980));
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Rounds the sum of the unrounded detail amounts to two places, so it can differ
            // slightly from the sum of the printed values.
            pdfGenerate.AddToCell2_Right((decimal.Round(decimalHeJiAll, 2)).ToString(), 1, 1);
            pdfGenerate.AddToCell2("");
            // The table is placed only after all its cells exist, and then the section moves on to
            // a new page.
            pdfGenerate.AddInSection(pdfpTable1, section1);
            pdfGenerate.NewSectionPage(section1);
        }

        /// <summary>
        /// Pre-order walk over every descendant. A child is flagged if its own code starts with the
        /// prefix; otherwise IsHasXMBM flags it if any node below it matches. Recursion continues
        /// into every child, flagged or not, so every level gets marked.
        /// </summary>
        protected static void MarkItemNodes(XmlNode node)
        {
            foreach (XmlNode nodev in node.ChildNodes)
            {
                XmlElement xmlve = nodev as XmlElement;
                if (xmlve.GetAttribute(StringTable.Get(112)).StartsWith(StringTable.Get(1994)))
                {
                    xmlve.SetAttribute(StringTable.Get(1958), StringTable.Get(1970));//清单序号 
                }
                else
                {
                    IsHasXMBM(nodev, StringTable.Get(1994), nodev);
                }
                MarkItemNodes(nodev);
            }
        }

        /// <summary>
        /// Post-order walk adding into hj. Each node in the subtree, the start node included,
        /// counts if it has the item name and a code with the prefix. An empty amount counts as 0,
        /// while a non-numeric one makes Convert.ToDecimal throw FormatException, parsed with the
        /// current culture.
        /// </summary>
        protected static void SumItemAmounts(XmlNode node, ref decimal hj)
        {
            foreach (XmlNode nodev in node.ChildNodes)
            {
                SumItemAmounts(nodev, ref hj);
            }
            XmlElement xmlve = node as XmlElement;
            if (node.LocalName == StringTable.Get(286))
                if (xmlve.GetAttribute(StringTable.Get(112)).StartsWith(StringTable.Get(1994)))
                    hj += (string.IsNullOrEmpty(xmlve.GetAttribute(StringTable.Get(9246)))) ? 0 : Convert.ToDecimal(xmlve.GetAttribute(StringTable.Get(9246)));//计价合价
        }

        /// <summary>
        /// Fills the nine cells after the row number for a group heading. Feature and remark are
        /// left blank, quantity is a fixed string, unit price is read from the element and the
        /// amount is the passed subtotal rounded to two places.
        /// </summary>
        protected static void AddToCell2_BT(PDFGenerate pdfGenerate, XmlElement xmlElementTemp, decimal hj)
        {
            pdfGenerate.AddToCell2(xmlElementTemp.GetAttribute(StringTable.Get(112)));//清单编码
            pdfGenerate.AddToCell2_Left(xmlElementTemp.GetAttribute(StringTable.Get(1746)), 1, 1);//项目名称
            pdfGenerate.AddToCell2_Left("", 1, 1);//项目特征
            pdfGenerate.AddToCell2_Left("", 1, 1);//备注 
            pdfGenerate.AddToCell2(xmlElementTemp.GetAttribute(StringTable.Get(136)));//计量单位
            pdfGenerate.AddToCell2_Right(StringTable.Get(1734), 1, 1);//工程数量
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElementTemp.GetAttribute(StringTable.Get(9258))), 1, 1);//综合单价
            // Shows the computed subtotal rather than any amount stored on the group element.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((System.Math.Round(hj, 2)).ToString()), 1, 1);//合价
            pdfGenerate.AddToCell2_Left(xmlElementTemp.GetAttribute(StringTable.Get(2006)), 1, 1);//分部分项工程和措施项目清单的备注
        }

        /// <summary>
        /// Fills the nine cells after the row number for a detail item straight from its
        /// attributes, then adds its amount to the grand total. An empty amount adds 0.
        /// </summary>
        protected static void AddToCell2_MX(PDFGenerate pdfGenerate, XmlElement xmlElementTemp)
        {
            pdfGenerate.AddToCell2(xmlElementTemp.GetAttribute(StringTable.Get(112)));//清单编码
            pdfGenerate.AddToCell2_Left(xmlElementTemp.GetAttribute(StringTable.Get(1746)), 1, 1);//项目名称
            pdfGenerate.AddToCell2_Left(xmlElementTemp.GetAttribute(StringTable.Get(2022)), 1, 1);//项目特征
            pdfGenerate.AddToCell2_Left(xmlElementTemp.GetAttribute(StringTable.Get(2034)), 1, 1);//备注 
            pdfGenerate.AddToCell2(xmlElementTemp.GetAttribute(StringTable.Get(136)));//计量单位
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElementTemp.GetAttribute(StringTable.Get(144))), 1, 1);//工程数量
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElementTemp.GetAttribute(StringTable.Get(9258))), 1, 1);//综合单价
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElementTemp.GetAttribute(StringTable.Get(9246))), 1, 1);//合价
            pdfGenerate.AddToCell2_Left(xmlElementTemp.GetAttribute(StringTable.Get(2006)), 1, 1);//分部分项工程和措施项目清单的备注
            // Reads the amount attribute again unrounded, so the footer total rounds only once.
            decimalHeJiAll += (string.IsNullOrEmpty(xmlElementTemp.GetAttribute(StringTable.Get(9246)))) ? 0 : Convert.ToDecimal(xmlElementTemp.GetAttribute(StringTable.Get(9246)));
        }

        /// <summary>
        /// Depth-first search under node. On each descendant whose code starts with key, it sets
        /// the flag on node1, which stays the original target through the recursion. A matching
        /// child's own subtree is not searched, since node1 is already flagged. Several matches
        /// just set the same attribute again.
        /// </summary>
        protected static void IsHasXMBM(XmlNode node, string key, XmlNode node1)
        {
            XmlElement xml1 = node1 as XmlElement;
            foreach (XmlNode nodev in node.ChildNodes)
            {
                XmlElement xmlv = nodev as XmlElement;
                if (xmlv.GetAttribute(StringTable.Get(112)).StartsWith(key))
                {
                    xml1.SetAttribute(StringTable.Get(1958), StringTable.Get(1970));//清单序号 
                }
                else
                {
                    IsHasXMBM(nodev, key, node1);
                }
            }
        }

    }
}
