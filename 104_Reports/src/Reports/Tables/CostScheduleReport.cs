/*
 * Renders a cost schedule into a PDF through PDFGenerate. The result is a titled section holding a
 * 16-column table with a two-level header, and one row for each qualifying child of a summary XML
 * node. WriteTbgyjx drives everything: it gets the header table from GetQdfyzls, then makes two
 * passes over the same summary children, each under its own label row. FindDetailNodeById joins
 * each child's items to detail records by id, so quantities can be multiplied by prices. Cells are
 * appended through pdfGenerate without positions, so each row must add exactly 16 cells in column
 * order. CollectDetailNodes is a separate recursive helper that fills a list supplied by the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Alvorio.PingBiao.QingBiao;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Microsoft.Practices.EnterpriseLibrary.Data;
using ElvaLio;

namespace Reports.Tables
{
    /// <summary>
    /// Stateless static helpers. Document state such as the current font and the chapter lives in
    /// PDFGenerate and GlobalCache, which the caller passes in.
    /// </summary>
    public class CostScheduleReport
    {
        /// <summary>
        /// Builds the empty 16-column table and its header row, and returns it for WriteTbgyjx to
        /// fill. The header cells add up to 16: three plain cells, a nested 4-column group, a
        /// nested 7-column group and two plain cells (3 + 4 + 7 + 2).
        /// </summary>
        static PdfPTable GetQdfyzls(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // Header text uses size 10 with style 1. WriteTbgyjx switches back to size 9 after
            // this call, so this setting only affects the header cells.
            pdfGenerate.SetFont(StringResources.StringTable.tmIZkF6J2S(0), 10f, 1);
            // Relative widths, one for each column; they must stay 16 entries to match the column
            // count. The second column gets 3 parts of 32 and the first gets 1 part.
            float[] sizes = new float[16] { 1f, 3f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(16, sizes);
            // With HeaderRows set to 1, iTextSharp repeats the first row at the top of every page
            // the table spans.
            table.HeaderRows = 1;
            // The first three header cells line up with the sequence number and the two text
            // attributes written at the start of each data row.
            pdfGenerate.AddToCell2(StringResources.StringTable.tmIZkF6J2S(8));
            pdfGenerate.AddToCell2(StringResources.StringTable.tmIZkF6J2S(15260));
            pdfGenerate.AddToCell2(StringResources.StringTable.tmIZkF6J2S(2250));
            // The sizes array is reused for the nested header tables: four equal widths for the
            // first group.
            sizes = new float[4] { 2f, 2f, 2f, 2f };
            PdfPTable ymj_table1 = pdfGenerate.CreatePDFTable(sizes);
            // The group title spans all four nested columns. The four cells after it are the
            // sub-headings that sit over the four amount columns of each data row.
            ymj_table1.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.tmIZkF6J2S(15272), 1, 4));
            ymj_table1.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.tmIZkF6J2S(2836)));
            ymj_table1.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.tmIZkF6J2S(15292)));
            ymj_table1.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.tmIZkF6J2S(15318)));
            ymj_table1.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.tmIZkF6J2S(15340)));
            // The nested table is placed as one header cell spanning four of the outer columns,
            // which keeps the outer column count at 16.
            pdfGenerate.AddToCell2(ymj_table1, 1, 4);
            // Seven equal widths for the second group. They match the seven values written from
            // jsjzs through jsjhjje in each data row.
            sizes = new float[7] { 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable jsj_table1 = pdfGenerate.CreatePDFTable(sizes);
            // The group title spans all seven nested columns, with seven sub-headings below it.
            jsj_table1.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.tmIZkF6J2S(15354), 1, 7));
            jsj_table1.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.tmIZkF6J2S(15374)));
            jsj_table1.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.tmIZkF6J2S(15400)));
            jsj_table1.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.tmIZkF6J2S(15416)));
            jsj_table1.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.tmIZkF6J2S(15432)));
            jsj_table1.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.tmIZkF6J2S(15448)));
            jsj_table1.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.tmIZkF6J2S(15462)));
            jsj_table1.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.tmIZkF6J2S(15340)));
            // The seven-column group is placed across seven outer columns, so 3 + 4 + 7 = 14
            // columns are used so far.
            pdfGenerate.AddToCell2(jsj_table1, 1, 7);
            // The last two header cells sit over the catch-all amount and the row total.
            pdfGenerate.AddToCell2(StringResources.StringTable.tmIZkF6J2S(15476));
            pdfGenerate.AddToCell2(StringResources.StringTable.tmIZkF6J2S(15498));
            return table;
        }

        /// <summary>
        /// Linear search returning the first element in the list whose id attribute equals RcjId,
        /// or null when none matches. It is called once per item of every row, so the cost grows
        /// with rows × items × detail count.
        /// </summary>
        public static XmlNode FindDetailNodeById(string RcjId, XmlNodeList RcjhzMxlst)
        {
            foreach (XmlNode rcnode in RcjhzMxlst)
            {
                XmlElement rcelement = (XmlElement)rcnode;
                // Exact, case-sensitive string comparison. An empty RcjId matches an element whose
                // id attribute is missing or empty.
                if (rcelement.GetAttribute(StringResources.StringTable.tmIZkF6J2S(12380)) == RcjId)
                {
                    return rcnode;
                }
            }
            // Reached only when nothing matched. WriteTbgyjx casts the result and reads attributes
            // from it, so every item id it looks up is expected to exist in the detail list.
            return null;
        }

        /// <summary>
        /// Walks the tree depth-first and appends matching nodes to lst, which the caller creates
        /// and owns. Nothing is cleared, so repeated calls with the same list accumulate, and
        /// duplicates are kept.
        /// </summary>
        public static void CollectDetailNodes(XmlNode node,List<XmlNode> lst)
        {
            // Recursion goes first, so nodes found under nested children land in lst before this
            // node's own matches. XML trees have no cycles, so the recursion always ends.
            XmlNodeList Xdnodelst = node.SelectNodes(StringResources.StringTable.tmIZkF6J2S(1982));
            foreach (XmlNode subnode in Xdnodelst)
            {
                CollectDetailNodes(subnode, lst);
            }
            XmlNodeList jcwglst = node.SelectNodes(StringResources.StringTable.tmIZkF6J2S(286));
            foreach (XmlNode childnode in jcwglst)
            {
                // Each node matched by the second path contributes the nodes matched by a further
                // relative path; only these are added, never the intermediate nodes.
                XmlNodeList dwgchildnodelst = childnode.SelectNodes(StringResources.StringTable.tmIZkF6J2S(15512));
                foreach (XmlNode dwgcnode in dwgchildnodelst)
                {
                    lst.Add(dwgcnode);
                }
            }
        }

        /// <summary>
        /// Writes one complete report section into the PDF. It adds the title and heading lines,
        /// builds the table, fills two groups of rows from element, then adds the table to the
        /// section and starts a new page. The element must contain the summary node selected below,
        /// or the loops fail on a null Rcjhzall.
        /// </summary>
        public static void WriteTbgyjx(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlElement element)
        {
            // 添加打印报表大标题
            Section section = pdfGenerate.CreateSection(StringResources.StringTable.tmIZkF6J2S(15598), 1, globalCache.chap);
            // Size 18 with style 1 for the title paragraph only; size 9 is set immediately after
            // for the heading lines.
            pdfGenerate.SetFont(StringResources.StringTable.tmIZkF6J2S(0), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.tmIZkF6J2S(15598)), section);
            pdfGenerate.SetFont(StringResources.StringTable.tmIZkF6J2S(0), 9f);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringTable.tmIZkF6J2S(1626)), section);
            // Heading lines combine fixed text with the current unit's number and name held in
            // globalCache.
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringTable.tmIZkF6J2S(1632) + globalCache.strDwgcBH + StringResources.StringTable.tmIZkF6J2S(15632)), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringTable.tmIZkF6J2S(216) + globalCache.strDwgcMC), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringTable.tmIZkF6J2S(1626)), section);
            // The header must be built before any data cells are added. The cells that follow are
            // appended after the header row in the same table.
            PdfPTable pdfPTable = GetQdfyzls(pdfGenerate, globalCache);
            pdfGenerate.SetFont(StringResources.StringTable.tmIZkF6J2S(0), 9f);
            // Rcjhzall holds the rows to report. Rcjhzmxlst is the detail list that each row's
            // items are joined against by id.
            XmlNode Rcjhzall = element.SelectSingleNode(StringResources.StringTable.tmIZkF6J2S(12096));
            XmlNodeList Rcjhzmxlst = element.SelectNodes(StringResources.StringTable.tmIZkF6J2S(15760));
            // Label row for the first group: a label cell, a left-aligned caption and 14 empty
            // cells, making 16.
            pdfGenerate.AddToCell2(StringResources.StringTable.tmIZkF6J2S(2164));
            pdfGenerate.AddToCell2_Left(StringResources.StringTable.tmIZkF6J2S(15792), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Builds a distinct list of attribute values from another set of nodes. Any summary
            // row whose key attribute appears in this list is left out of both passes.
            XmlNodeList dwgcbhlist = element.SelectNodes(StringResources.StringTable.tmIZkF6J2S(15800));
            List<string> Xdlist = new List<string>();
            foreach (XmlNode node in dwgcbhlist)
            {
                XmlElement dwgche = (XmlElement)node;
                // The Contains check keeps Xdlist free of duplicates. An element without the
                // attribute adds an empty string once, which then excludes summary rows whose key
                // is empty too.
                if (!Xdlist.Contains(dwgche.GetAttribute(StringResources.StringTable.tmIZkF6J2S(15836))))
                {
                    Xdlist.Add(dwgche.GetAttribute(StringResources.StringTable.tmIZkF6J2S(15836)));
                }
            }
            // Row numbers start at 1 and count only the rows actually written, not the skipped
            // ones.
            int qdxh = 1;
            // First pass. The two passes use the same filter except for the test on attribute 136.
            // This pass skips rows where it equals the string also used as the second group's
            // caption, and the second pass keeps only those rows. Together they split the eligible
            // rows into two groups.
            foreach (XmlNode node in Rcjhzall.ChildNodes)
            {
                XmlElement nodee = (XmlElement)node;
                // Because && binds tighter than ||, the third test is a single condition requiring
                // all three of its comparisons. Any one true disjunct skips the row.
                if (nodee.GetAttribute(StringResources.StringTable.tmIZkF6J2S(12394)) != StringResources.StringTable.tmIZkF6J2S(9696) || nodee.GetAttribute(StringResources.StringTable.tmIZkF6J2S(136)) == StringResources.StringTable.tmIZkF6J2S(15848) || nodee.GetAttribute(StringResources.StringTable.tmIZkF6J2S(136)) == StringResources.StringTable.tmIZkF6J2S(12702) && nodee.GetAttribute(StringResources.StringTable.tmIZkF6J2S(152)) == StringResources.StringTable.tmIZkF6J2S(1734) && nodee.GetAttribute(StringResources.StringTable.tmIZkF6J2S(12452)) == StringResources.StringTable.tmIZkF6J2S(1734) || nodee.GetAttribute(StringResources.StringTable.tmIZkF6J2S(15234)) != StringResources.StringTable.tmIZkF6J2S(12784) || nodee.GetAttribute(StringResources.StringTable.tmIZkF6J2S(13958)) != StringResources.StringTable.tmIZkF6J2S(408) || nodee.GetAttribute(StringResources.StringTable.tmIZkF6J2S(136)) == StringResources.StringTable.tmIZkF6J2S(12946) || nodee.GetAttribute(StringResources.StringTable.tmIZkF6J2S(136)) == StringResources.StringTable.tmIZkF6J2S(15066) || nodee.GetAttribute(StringResources.StringTable.tmIZkF6J2S(15856)) == StringResources.StringTable.tmIZkF6J2S(1970))
                {
                    continue;
                }
                // Rows whose key was collected into Xdlist are dropped here, after the attribute
                // filter.
                if (Xdlist.Contains(nodee.GetAttribute(StringResources.StringTable.tmIZkF6J2S(15872))))
                {
                    continue;
                }
                // Per-row accumulators, reset for every row. Pairs are later multiplied, so only
                // the products matter, not which variable of a pair holds the quantity and which
                // holds the price.
                decimal ymjgd0 = default(decimal);
                decimal ymjzbj0 = default(decimal);
                decimal ymjgd2 = default(decimal);
                decimal ymjzbj2 = default(decimal);
                decimal ymjgd4 = default(decimal);
                decimal ymjzbj4 = default(decimal);
                decimal ymjgd5 = default(decimal);
                decimal ymjzbj5 = default(decimal);
                decimal ymjwf = default(decimal);
                decimal ymjzbj6 = default(decimal);
                decimal ymjxmj = default(decimal);
                decimal ymjzbj7 = default(decimal);
                decimal jsjzs = default(decimal);
                decimal jsjzs1 = default(decimal);
                decimal jsjgd3 = default(decimal);
                decimal jsjzbj3 = default(decimal);
                decimal jsjgd6 = default(decimal);
                decimal jsjzbj10 = default(decimal);
                decimal jsjgd7 = default(decimal);
                decimal jsjzbj11 = default(decimal);
                decimal jsjgd8 = default(decimal);
                decimal jsjzbj12 = default(decimal);
                decimal jsjgd9 = default(decimal);
                decimal jsjzbj13 = default(decimal);
                decimal jshj = default(decimal);
                decimal jshj1 = default(decimal);
                decimal jsjhj =  default(decimal);
                // Each item of the row is classified by its detail record's type text, and its
                // quantity and price go into that category's pair.
                foreach (XmlNode childNode in node.SelectNodes(StringResources.StringTable.tmIZkF6J2S(13970)))
                {
                    XmlElement childNodee = (XmlElement)childNode;
                    // The item's id is looked up in the detail list. Its type, unit and price come
                    // from the detail record, but its quantity comes from the item itself.
                    XmlNode Rcjhzchildnodee = FindDetailNodeById(childNodee.GetAttribute(StringResources.StringTable.tmIZkF6J2S(12380)), Rcjhzmxlst);
                    XmlElement Rcjhzchildnode =(XmlElement)Rcjhzchildnodee;
                    string jcwglx = Rcjhzchildnode.GetAttribute(StringResources.StringTable.tmIZkF6J2S(1746));
                    string jldwlx = Rcjhzchildnode.GetAttribute(StringResources.StringTable.tmIZkF6J2S(136));
                    // An empty quantity falls back to a fixed string before conversion.
                    // Non-numeric text makes Convert.ToDecimal throw a FormatException under the
                    // current culture, which stops the whole report.
                    decimal gcsl = Convert.ToDecimal((childNodee.GetAttribute(StringResources.StringTable.tmIZkF6J2S(144)) == "") ? StringResources.StringTable.tmIZkF6J2S(408) : childNodee.GetAttribute(StringResources.StringTable.tmIZkF6J2S(144)));
                    decimal zbtzj = Convert.ToDecimal((Rcjhzchildnode.GetAttribute(StringResources.StringTable.tmIZkF6J2S(12452)) == "") ? StringResources.StringTable.tmIZkF6J2S(408) : Rcjhzchildnode.GetAttribute(StringResources.StringTable.tmIZkF6J2S(12452)));
                    // Substring tests are checked in order and the first match wins. A type
                    // containing two keys lands in the earlier branch. Each branch assigns rather
                    // than adds, so a later item of the same category replaces an earlier one.
                    if (jcwglx.Contains(StringResources.StringTable.tmIZkF6J2S(2836)))
                    {
                        ymjgd0 = gcsl;
                        ymjzbj0 = zbtzj;
                    }
                    else if (jcwglx.Contains(StringResources.StringTable.tmIZkF6J2S(15886)))
                    {
                        ymjgd2 = gcsl;
                        ymjzbj2 = zbtzj;
                    }
                    else if (jcwglx.Contains(StringResources.StringTable.tmIZkF6J2S(15906)))
                    {
                        ymjgd4 = gcsl;
                        ymjzbj4 = zbtzj;
                    }
                    else if (jcwglx.Contains(StringResources.StringTable.tmIZkF6J2S(15918)))
                    {
                        ymjgd5 = gcsl;
                        ymjzbj5 = zbtzj;
                    }
                    else if (jcwglx.Contains(StringResources.StringTable.tmIZkF6J2S(15932)))
                    {
                        ymjzbj6 = zbtzj;
                        ymjwf = gcsl;
                    }
                    else if (jcwglx.Contains(StringResources.StringTable.tmIZkF6J2S(15946)))
                    {
                        ymjzbj7 = zbtzj;
                        ymjxmj = gcsl;
                    }
                    else if (jcwglx.Contains(StringResources.StringTable.tmIZkF6J2S(15956)))
                    {
                        // This category keeps a displayed count (jsjzs) separate from the quantity
                        // used for the amount (jsjzs1). If the unit matches neither of the two
                        // tested values, the item adds nothing to this category.
                        if (jldwlx == StringResources.StringTable.tmIZkF6J2S(15962))
                        {
                            jsjzs = gcsl;
                            jsjzs1 = gcsl;
                            jsjgd3 = zbtzj;
                        }
                        if (jldwlx == StringResources.StringTable.tmIZkF6J2S(12462))
                        {
                            // For the second unit, the displayed count is the quantity divided by
                            // 8, but the full quantity still drives the amount. For example,
                            // quantity 16 at price 5 shows 2 in its column and adds 16 × 5 = 80 to
                            // jsjhjje.
                            jsjzs = gcsl / 8;
                            jsjzs1 = gcsl;
                            jsjgd3 = zbtzj;
                        }
                    }
                    else if (jcwglx.Contains(StringResources.StringTable.tmIZkF6J2S(15970)))
                    {
                        jsjgd7 = zbtzj;
                        jsjzbj11 = gcsl;
                    }
                    else if (jcwglx.Contains(StringResources.StringTable.tmIZkF6J2S(15978)))
                    {
                        jsjzbj10 = zbtzj;
                        jsjgd6 = gcsl;
                    }
                    else if (jcwglx.Contains(StringResources.StringTable.tmIZkF6J2S(15986)))
                    {
                        jsjgd9 = zbtzj;
                        jsjzbj13 = gcsl;
                    }
                    else if (jcwglx.Contains(StringResources.StringTable.tmIZkF6J2S(15992)))
                    {
                        jsjzbj12 = zbtzj;
                        jsjgd8 = gcsl;
                    }
                    else if (jcwglx.Contains(StringResources.StringTable.tmIZkF6J2S(14306)))
                    {
                        jshj = gcsl;
                        jshj1 = zbtzj;
                    }
                    else
                    {
                        // Any type matching none of the keys becomes the catch-all pair, shown in
                        // its own column before the total.
                        jsjzbj3 = zbtzj;
                        jsjhj = gcsl;
                    }
                }
                // First group amount: the sum of six quantity × price products. The first product
                // is shown alone, the next three summed together, and the last two summed
                // together.
                decimal ymjhjje = ymjgd0 * ymjzbj0 + ymjgd2 * ymjzbj2 + ymjgd4 * ymjzbj4 + ymjgd5 * ymjzbj5 + ymjwf * ymjzbj6 + ymjxmj * ymjzbj7;
                // Second group amount: six products, including jsjzs1 × jsjgd3, so the undivided
                // quantity is used even when the displayed count was divided by 8.
                decimal jsjhjje = jshj * jshj1 + jsjzbj10 * jsjgd6 + jsjgd7 * jsjzbj11 + jsjgd8 * jsjzbj12 + jsjgd9 * jsjzbj13 + jsjzs1 * jsjgd3;
                // Row total: both group amounts plus the catch-all amount. For example, 21 + 80 +
                // 0 gives 101.
                decimal zje = ymjhjje + jsjhjje + jsjhj * jsjzbj3;
                // A zero total means no item produced a nonzero amount, for example a row with no
                // items. The row then shows its own price attribute instead, with an empty value
                // replaced by the fixed fallback string.
                if (zje == 0m)
                {
                    zje = Convert.ToDecimal((nodee.GetAttribute(StringResources.StringTable.tmIZkF6J2S(12452)) == "") ? StringResources.StringTable.tmIZkF6J2S(408) : nodee.GetAttribute(StringResources.StringTable.tmIZkF6J2S(12452)));
                }
                // Writes exactly 16 cells: the sequence number, two left-aligned attributes and 13
                // right-aligned numbers. The order must match the header columns.
                pdfGenerate.AddToCell2(qdxh.ToString());
                pdfGenerate.AddToCell2_Left(nodee.GetAttribute(StringResources.StringTable.tmIZkF6J2S(1746)), 1, 1);
                pdfGenerate.AddToCell2_Left(nodee.GetAttribute(StringResources.StringTable.tmIZkF6J2S(2942)), 1, 1);
                // Amounts are rounded to 2 places with Math.Round's default to-even rule, so 2.345
                // becomes 2.34. ConvertJE then formats the string.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ymjgd0 * ymjzbj0, 2).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ymjgd2 * ymjzbj2 + ymjgd4 * ymjzbj4 + ymjgd5 * ymjzbj5, 2).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ymjwf * ymjzbj6 + ymjxmj * ymjzbj7, 2).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ymjhjje, 2).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jsjzs, 2).ToString()), 1, 1);
                // The next quantity columns are printed as converted, without rounding, while the
                // group amounts beside them are rounded.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(jsjzbj11.ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(jsjgd6.ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(jsjzbj13.ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(jsjgd8.ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(jshj.ToString()), 1, 1);
                // The rounded second group amount closes the seven-column group: jsjzs, four
                // quantities, jshj, then this amount.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jsjhjje, 2).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jsjhj * jsjzbj3, 2).ToString()), 1, 1);
                // The total uses zje, which may hold the row's own price attribute when the
                // computed products summed to zero.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zje, 2).ToString()), 1, 1);
                qdxh++;
            }
            // Label row for the second group, again 16 cells. Its caption is the same string that
            // the filter below requires attribute 136 to equal.
            pdfGenerate.AddToCell2(StringResources.StringTable.tmIZkF6J2S(2194));
            pdfGenerate.AddToCell2_Left(StringResources.StringTable.tmIZkF6J2S(15848), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Numbering restarts at 1, so each group is numbered on its own.
            qdxh = 1;
            // Second pass, limited to rows whose attribute 136 equals the caption string. The
            // per-row calculation and cell order repeat the first pass, so a change to columns or
            // formulas must be made in both loops.
            foreach (XmlNode node in Rcjhzall.ChildNodes)
            {
                XmlElement nodee = (XmlElement)node;
                // Same filter as the first pass except that this test uses != instead of ==, which
                // keeps the complementary group.
                if (nodee.GetAttribute(StringResources.StringTable.tmIZkF6J2S(12394)) != StringResources.StringTable.tmIZkF6J2S(9696) || nodee.GetAttribute(StringResources.StringTable.tmIZkF6J2S(136)) != StringResources.StringTable.tmIZkF6J2S(15848) || nodee.GetAttribute(StringResources.StringTable.tmIZkF6J2S(136)) == StringResources.StringTable.tmIZkF6J2S(12702) && nodee.GetAttribute(StringResources.StringTable.tmIZkF6J2S(152)) == StringResources.StringTable.tmIZkF6J2S(1734) && nodee.GetAttribute(StringResources.StringTable.tmIZkF6J2S(12452)) == StringResources.StringTable.tmIZkF6J2S(1734) || nodee.GetAttribute(StringResources.StringTable.tmIZkF6J2S(15234)) != StringResources.StringTable.tmIZkF6J2S(12784) || nodee.GetAttribute(StringResources.StringTable.tmIZkF6J2S(13958)) != StringResources.StringTable.tmIZkF6J2S(408) || nodee.GetAttribute(StringResources.StringTable.tmIZkF6J2S(136)) == StringResources.StringTable.tmIZkF6J2S(12946) || nodee.GetAttribute(StringResources.StringTable.tmIZkF6J2S(136)) == StringResources.StringTable.tmIZkF6J2S(15066) || nodee.GetAttribute(StringResources.StringTable.tmIZkF6J2S(15856)) == StringResources.StringTable.tmIZkF6J2S(1970))
                {
                    continue;
                }
                if (Xdlist.Contains(nodee.GetAttribute(StringResources.StringTable.tmIZkF6J2S(15872))))
                {
                    continue;
                }
                decimal ymjgd0 = default(decimal);
                decimal ymjzbj0 = default(decimal);
                decimal ymjgd2 = default(decimal);
                decimal ymjzbj2 = default(decimal);
                decimal ymjgd4 = default(decimal);
                decimal ymjzbj4 = default(decimal);
                decimal ymjgd5 = default(decimal);
                decimal ymjzbj5 = default(decimal);
                decimal ymjwf = default(decimal);
                decimal ymjzbj6 = default(decimal);
                decimal ymjxmj = default(decimal);
                decimal ymjzbj7 = default(decimal);
                decimal jsjzs = default(decimal);
                decimal jsjzs1 = default(decimal);
                decimal jsjgd3 = default(decimal);
                decimal jsjzbj3 = default(decimal);
                decimal jsjgd6 = default(decimal);
                decimal jsjzbj10 = default(decimal);
                decimal jsjgd7 = default(decimal);
                decimal jsjzbj11 = default(decimal);
                decimal jsjgd8 = default(decimal);
                decimal jsjzbj12 = default(decimal);
                decimal jsjgd9 = default(decimal);
                decimal jsjzbj13 = default(decimal);
                decimal jshj = default(decimal);
                decimal jshj1 = default(decimal);
                decimal jsjhj = default(decimal);
                // Items are classified with the same ordered substring tests and last-write-wins
                // assignment as in the first pass.
                foreach (XmlNode childNode in node.SelectNodes(StringResources.StringTable.tmIZkF6J2S(13970)))
                {
                    XmlElement childNodee = (XmlElement)childNode;
                    XmlNode Rcjhzchildnodee = FindDetailNodeById(childNodee.GetAttribute(StringResources.StringTable.tmIZkF6J2S(12380)), Rcjhzmxlst);
                    XmlElement Rcjhzchildnode = (XmlElement)Rcjhzchildnodee;
                    string jcwglx = Rcjhzchildnode.GetAttribute(StringResources.StringTable.tmIZkF6J2S(1746));
                    string jldwlx = Rcjhzchildnode.GetAttribute(StringResources.StringTable.tmIZkF6J2S(136));
                    decimal gcsl = Convert.ToDecimal((childNodee.GetAttribute(StringResources.StringTable.tmIZkF6J2S(144)) == "") ? StringResources.StringTable.tmIZkF6J2S(408) : childNodee.GetAttribute(StringResources.StringTable.tmIZkF6J2S(144)));
                    decimal zbtzj = Convert.ToDecimal((Rcjhzchildnode.GetAttribute(StringResources.StringTable.tmIZkF6J2S(12452)) == "") ? StringResources.StringTable.tmIZkF6J2S(408) : Rcjhzchildnode.GetAttribute(StringResources.StringTable.tmIZkF6J2S(12452)));
                    if (jcwglx.Contains(StringResources.StringTable.tmIZkF6J2S(2836)))
                    {
                        ymjgd0 = gcsl;
                        ymjzbj0 = zbtzj;
                    }
                    else if (jcwglx.Contains(StringResources.StringTable.tmIZkF6J2S(15886)))
                    {
                        ymjgd2 = gcsl;
                        ymjzbj2 = zbtzj;
                    }
                    else if (jcwglx.Contains(StringResources.StringTable.tmIZkF6J2S(15906)))
                    {
                        ymjgd4 = gcsl;
                        ymjzbj4 = zbtzj;
                    }
                    else if (jcwglx.Contains(StringResources.StringTable.tmIZkF6J2S(15918)))
                    {
                        ymjgd5 = gcsl;
                        ymjzbj5 = zbtzj;
                    }
                    else if (jcwglx.Contains(StringResources.StringTable.tmIZkF6J2S(15932)))
                    {
                        ymjzbj6 = zbtzj;
                        ymjwf = gcsl;
                    }
                    else if (jcwglx.Contains(StringResources.StringTable.tmIZkF6J2S(15946)))
                    {
                        ymjzbj7 = zbtzj;
                        ymjxmj = gcsl;
                    }
                    else if (jcwglx.Contains(StringResources.StringTable.tmIZkF6J2S(15956)))
                    {
                        if (jldwlx == StringResources.StringTable.tmIZkF6J2S(15962))
                        {
                            jsjzs = gcsl;
                            jsjzs1 = gcsl;
                            jsjgd3 = zbtzj;
                        }
                        if (jldwlx == StringResources.StringTable.tmIZkF6J2S(12462))
                        {
                            // Same rule as before: the displayed count is divided by 8, while the
                            // undivided quantity feeds jsjhjje.
                            jsjzs = gcsl / 8;
                            jsjzs1 = gcsl;
                            jsjgd3 = zbtzj;
                        }
                    }
                    else if (jcwglx.Contains(StringResources.StringTable.tmIZkF6J2S(15970)))
                    {
                        jsjgd7 = zbtzj;
                        jsjzbj11 = gcsl;
                    }
                    else if (jcwglx.Contains(StringResources.StringTable.tmIZkF6J2S(15978)))
                    {
                        jsjzbj10 = zbtzj;
                        jsjgd6 = gcsl;
                    }
                    else if (jcwglx.Contains(StringResources.StringTable.tmIZkF6J2S(15986)))
                    {
                        jsjgd9 = zbtzj;
                        jsjzbj13 = gcsl;
                    }
                    else if (jcwglx.Contains(StringResources.StringTable.tmIZkF6J2S(15992)))
                    {
                        jsjzbj12 = zbtzj;
                        jsjgd8 = gcsl;
                    }
                    else if (jcwglx.Contains(StringResources.StringTable.tmIZkF6J2S(14306)))
                    {
                        jshj = gcsl;
                        jshj1 = zbtzj;
                    }
                    else
                    {
                        jsjzbj3 = zbtzj;
                        jsjhj = gcsl;
                    }
                }
                decimal ymjhjje = ymjgd0 * ymjzbj0 + ymjgd2 * ymjzbj2 + ymjgd4 * ymjzbj4 + ymjgd5 * ymjzbj5 + ymjwf * ymjzbj6 + ymjxmj * ymjzbj7;
                decimal jsjhjje = jshj * jshj1 + jsjzbj10 * jsjgd6 + jsjgd7 * jsjzbj11 + jsjgd8 * jsjzbj12 + jsjgd9 * jsjzbj13 + jsjzs1 * jsjgd3;
                decimal zje = ymjhjje + jsjhjje + jsjhj * jsjzbj3;
                // The row's own price replaces a zero computed total here as well.
                if (zje == 0m)
                {
                    zje = Convert.ToDecimal((nodee.GetAttribute(StringResources.StringTable.tmIZkF6J2S(12452)) == "") ? StringResources.StringTable.tmIZkF6J2S(408) : nodee.GetAttribute(StringResources.StringTable.tmIZkF6J2S(12452)));
                }
                // Again exactly 16 cells per row, in header order.
                pdfGenerate.AddToCell2(qdxh.ToString());
                pdfGenerate.AddToCell2_Left(nodee.GetAttribute(StringResources.StringTable.tmIZkF6J2S(1746)), 1, 1);
                pdfGenerate.AddToCell2_Left(nodee.GetAttribute(StringResources.StringTable.tmIZkF6J2S(2942)), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ymjgd0 * ymjzbj0, 2).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ymjgd2 * ymjzbj2 + ymjgd4 * ymjzbj4 + ymjgd5 * ymjzbj5, 2).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ymjwf * ymjzbj6 + ymjxmj * ymjzbj7, 2).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ymjhjje, 2).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jsjzs, 2).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(jsjzbj11.ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(jsjgd6.ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(jsjzbj13.ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(jsjgd8.ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(jshj.ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jsjhjje, 2).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jsjhj * jsjzbj3, 2).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zje, 2).ToString()), 1, 1);
                qdxh++;
            }
            // The table is added to the section only after every row has been appended, so the
            // section receives the finished table.
            pdfGenerate.AddInSection(pdfPTable, section);
            // Ends the section with a page break, so the next report starts on a fresh page.
            pdfGenerate.NewSectionPage(section);
        }
    }
}
