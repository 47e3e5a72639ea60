/*
 * Renders the construction cost tables (Table 12) of a PDF report from XML.
 * WriteProjectCostSection checks a switch in the global cache and opens a section. It then runs
 * one of two walkers: getjzgcfy22 fills each table with amounts taken from the project element and
 * the linked entries in mxList, and getjzgcfy22Empty draws the same rows with blank values. Both
 * walkers descend recursively through "control" nodes, build one seven-column table per matching
 * element via jzgcdj26, and append it to the shared section. The static lineNum counts tables
 * across both walkers so that each 500th table flushes the section into the document.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using ElvaLio;
using StringTable = StringResources.StringTable;

namespace Reports.Tables
{
    /// <summary>
    /// Holds only static members. Every row below is written as exactly seven consecutive cell
    /// calls (four label cells, then three value cells) to match the seven column widths, so adding
    /// or dropping one call shifts every later cell by a column.
    /// </summary>
    public class ProjectCostReportWriter
    {
        /// <summary>
        /// Starts one table and sets the font to 10pt bold. It creates the seven-column table that
        /// it returns. It also builds a second table with the same widths holding a caption row and
        /// seven header cells, which is handed to AddToCell2 with 1 and 7. Callers reset the font
        /// after this call because it is left at 10pt bold.
        /// </summary>
        private static iTextSharp.text.pdf.PdfPTable jzgcdj26(PDFGenerate pdfGenerate, GlobalCache globalCache, string title)
        {
            pdfGenerate.SetFont(BaseFont.COURIER, 10, iTextSharp.text.Font.BOLD);

            //构造7列表格
            float[] widths = new float[] { 2, 4f, 2, 2f, 2f, 2f, 2f };
            // Widths are relative: they sum to 16, so the second column gets 4/16 = 25% of the
            // table width and each of the other six gets 2/16 = 12.5%.
            PdfPTable tableTitle = pdfGenerate.CreatePDFTable(7, widths);

            // Reassigned to the same values so that the header table and the returned table keep
            // identical column proportions.
            widths = new float[] { 2, 4f, 2, 2f, 2f, 2f, 2f };
            PdfPTable tableInfo = pdfGenerate.CreatePDFTable(widths);
            // The caption holds the title passed by the caller; its 1 and 7 arguments match the
            // seven-entry width array.
            tableInfo.AddCell(pdfGenerate.CreateCell2_NoBorder_Left(title, 1, 7));
            // Seven header labels follow, one per column: project name, budget equivalent, budget
            // unit price, budget workdays, quota workdays, total building area, and the geological
            // survey share of that area.
            tableInfo.AddCell(pdfGenerate.CreateCell2("工程名称"));
            tableInfo.AddCell(pdfGenerate.CreateCell2("预算等价"));
            tableInfo.AddCell(pdfGenerate.CreateCell2("预算单价"));
            tableInfo.AddCell(pdfGenerate.CreateCell2("预算工日"));
            tableInfo.AddCell(pdfGenerate.CreateCell2("定额工日"));
            tableInfo.AddCell(pdfGenerate.CreateCell2("建筑总面积"));
            tableInfo.AddCell(pdfGenerate.CreateCell2("其中地质勘探部分面积总计"));
            pdfGenerate.AddToCell2(tableInfo, 1, 7);

            // The table returned is the one created first; the caller adds it to the section once
            // all rows are written.
            return tableTitle;
        }

        /// <summary>
        /// Counts tables appended to the section during the current run and is shared by both
        /// walkers. It is static, so its value survives between calls; WriteProjectCostSection sets
        /// it to 0 first so that the 500-table flush cadence starts fresh on each run.
        /// </summary>
        private static int lineNum = 0;
        
        /// <summary>
        /// Entry point for Table 12. The cache must hold node "251" as an element, and element must
        /// have "jzgcfy2" and "jzgcfy22" children; otherwise a null is dereferenced and the call
        /// throws. mxList maps mxid strings to the detail elements that the filled walker
        /// multiplies against.
        /// </summary>
        public static void WriteProjectCostSection(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlElement element, Dictionary<string, XmlNode> mxList)
        {
            //章节标题索引号251----------建筑工程费用表（表十二）
            XmlNode node = globalCache.ReadNode("251");
            XmlElement ele = node as XmlElement;
            // Only the exact value "是" (yes) enables the section. Any other value, including a
            // missing attribute that reads as empty, returns before globalCache.chap is touched.
            string isf = ele.GetAttribute("isf");
            if (isf != "是") return;

            // The section is created from the current chapter before that chapter goes to
            // AddInChapter and is replaced. Reordering these lines would pass the fresh Chapter(1)
            // to CreateSection instead.
            Section sectionw = pdfGenerate.CreateSection("建设工程费用表（表十二）", 1, globalCache.chap);
            pdfGenerate.AddInChapter(globalCache.chap, true);//开启新的一章将chap生成到内存中释放掉
            globalCache.chap = new iTextSharp.text.Chapter(1);//new一个新的chap

            // The 18pt bold font is set before the heading paragraph is created, so the heading
            // and any later elements use it until the next SetFont.
            pdfGenerate.SetFont(BaseFont.COURIER, 18, iTextSharp.text.Font.BOLD);

            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "建设工程费用表（表十二）"), sectionw);

            // Restart the table count for this run, so the first flush inside a walker happens at
            // the 500th table of this section.
            lineNum = 0;

            // The "jzgcfy2" child is serialized and parsed into a DataSet. Whether it yields at
            // least one table decides between the filled layout and the blank layout.
            DataSet ds = PDFCommon.ConvertXMLToDataSet(element.SelectSingleNode("jzgcfy2").OuterXml);
            if (ds.Tables.Count > 0)
            {
                // The view of the first table is passed down to the filled walker together with
                // the "jzgcfy22" subtree.
                DataView dataView = ds.Tables[0].DefaultView;//创建该表的DataView对象
                XmlNode dxmlNode2 = element.SelectSingleNode("jzgcfy22");
                ArrayList paragraphList2 = new ArrayList();
                // The filled walker appends tables to sectionw and may flush it every 500 tables,
                // so sectionw holds only the tables built since the last flush when this call
                // returns.
                getjzgcfy22(pdfGenerate, globalCache, paragraphList2, dxmlNode2, dataView, sectionw, mxList);

                // Moves whatever is left in the section into the document and empties the section.
                // Without this, the tables after the last 500-multiple would stay only in the
                // section object.
                foreach (IElement ie in sectionw)
                    pdfGenerate.document.Add(ie);
                sectionw.Clear();

            }
            else //生成空
            {
                // With no data tables, the same "jzgcfy22" tree is walked to produce one blank
                // form per matching element.
                XmlNode dxmlNode2 = element.SelectSingleNode("jzgcfy22");
                ArrayList paragraphList2 = new ArrayList();
                getjzgcfy22Empty(pdfGenerate, globalCache, paragraphList2, dxmlNode2, sectionw);

                // Same final flush as the filled branch, covering tables since the last
                // 500-multiple.
                foreach (IElement ie in sectionw)
                    pdfGenerate.document.Add(ie);
                sectionw.Clear();
            }

            //总集一章结束之后将内存中残留的数据强制写入pdf文档
            pdfGenerate.NewSectionPage(sectionw);//添加新的一张表
            globalCache.chap = new iTextSharp.text.Chapter(1);//new一个新的chap
        }

        /// <summary>
        /// Recursive walker for the filled layout. For each element under dxmlNode whose title
        /// starts with the project-name label, it first sums three material totals over that
        /// element's "mx" children. It then derives the cost figures from the element's attributes
        /// and writes the header rows, each interleaved with per-item detail rows. Tables go into
        /// sectionw in document order.
        /// </summary>
        private static void getjzgcfy22(PDFGenerate pdfGenerate, GlobalCache globalCache, System.Collections.ArrayList paragraphList, XmlNode dxmlNode, DataView dview, Section sectionw, Dictionary<string, XmlNode> mxList)
        {
            foreach (XmlNode snode in dxmlNode.ChildNodes)
            {
                // "control" children are containers. Recursion passes the same section and mxList
                // down, so nested projects append to one section in tree order.
                if (("control").Equals(snode.LocalName))
                {
                    getjzgcfy22(pdfGenerate, globalCache, paragraphList, snode, dview, sectionw, mxList);
                }
                else
                {
                    // Every non-control child must be an element. A text or comment node makes the
                    // cast yield null, and the next GetAttribute call throws.
                    XmlElement xelement = snode as XmlElement;
                    // Only titles that begin with the label qualify. The blank walker uses
                    // Contains instead, so a title with the label in the middle gets a blank form
                    // there but no table here.
                    if (xelement.GetAttribute("title").StartsWith("工程名称"))
                    {
                        pdfGenerate.SetFont(BaseFont.COURIER, 9);
                        //标题
                        pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "    "), sectionw);
                        pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, xelement.GetAttribute("name")), sectionw);
                        pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "    工程量单位: " + xelement.GetAttribute("title") + "        工程量: " + xelement.GetAttribute("unit")), sectionw);
                        pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "    "), sectionw);


                        //构造列表格
                        PdfPTable table0 = jzgcdj26(pdfGenerate, globalCache, StringTable.tmIZkF6J2S(12308) + xelement.GetAttribute(StringTable.tmIZkF6J2S(2034)));


                        // jzgcdj26 leaves the font at 10pt bold, so the value rows must reset it
                        // to 9pt here.
                        pdfGenerate.SetFont(BaseFont.COURIER, 9);

                        // Three accumulators, each filled from a different subset of the mx items
                        // in the first pass below.
                        decimal totalM = 0;
                        decimal totalM1 = 0;
                        decimal totalM2 = 0;

                        // First pass: only sums. The same mx list is walked again later to print
                        // detail rows, so any change to the skip rules must be mirrored in each
                        // loop.
                        foreach (XmlNode tmpnode in snode.SelectNodes("mx"))
                        {
                            XmlElement tmpnodeEle = tmpnode as XmlElement;
                            // An mx with an empty mxid, or one not found in mxList, is skipped
                            // silently; it adds nothing to any total and never appears as a detail
                            // row.
                            if (tmpnodeEle.GetAttribute("mxid") == "")
                                continue;
                            if (!mxList.ContainsKey(tmpnodeEle.GetAttribute("mxid")))
                                continue;
                            XmlElement jlElement = mxList[tmpnodeEle.GetAttribute("mxid")] as XmlElement;
                            string jlgclx = jlElement.GetAttribute(StringTable.tmIZkF6J2S(12394));
                            string jlunit = jlElement.GetAttribute("unit");
                            string jltype = jlElement.GetAttribute(StringTable.tmIZkF6J2S(12408));
                            string jlsubtype = jlElement.GetAttribute(StringTable.tmIZkF6J2S(12426));
                            // The per-unit amount comes from the mx node itself, and an empty
                            // value counts as 0. Convert.ToDecimal parses with the current culture
                            // and throws FormatException on non-numeric text.
                            decimal jlgcldwgsl = Convert.ToDecimal(tmpnodeEle.GetAttribute("gcldwgsl") == "" ? "0" : tmpnodeEle.GetAttribute("gcldwgsl"));
                            decimal jlsl = 0;
                            // Items whose category equals StringTable.tmIZkF6J2S(1734) add
                            // quantity "sl" times the per-unit amount. For example, gcldwgsl 2.5
                            // and sl 4 add 10 to totalM.
                            if (jlgclx == StringTable.tmIZkF6J2S(1734))
                            {
                                jlsl = Convert.ToDecimal(jlElement.GetAttribute("sl") == "" ? "0" : jlElement.GetAttribute("sl"));
                                decimal tmpM = jlsl * jlgcldwgsl;
                                totalM += tmpM;
                            }

                            // The totalM1 items need category tmIZkF6J2S(3252), a unit other than
                            // tmIZkF6J2S(12462), and neither type nor subtype equal to
                            // tmIZkF6J2S(1970). Their quantity comes from the attribute named by
                            // tmIZkF6J2S(152), not "sl".
                            if (jlgclx == StringTable.tmIZkF6J2S(3252) && jlunit != StringTable.tmIZkF6J2S(12462) && jltype != StringTable.tmIZkF6J2S(1970) && jlsubtype != StringTable.tmIZkF6J2S(1970))
                            {
                                jlsl = Convert.ToDecimal(jlElement.GetAttribute(StringTable.tmIZkF6J2S(152)) == "" ? "0" : jlElement.GetAttribute(StringTable.tmIZkF6J2S(152)));
                                decimal tmpM = jlsl * jlgcldwgsl;
                                totalM1 += tmpM;
                            }

                            // The totalM2 items need category tmIZkF6J2S(9696) and a unit matching
                            // neither tmIZkF6J2S(12462) nor tmIZkF6J2S(12470). Their quantity is
                            // read the same way as for totalM1.
                            if (jlgclx == StringTable.tmIZkF6J2S(9696) && jlunit != StringTable.tmIZkF6J2S(12462) && jlunit != StringTable.tmIZkF6J2S(12470))
                            {
                                jlsl = Convert.ToDecimal(jlElement.GetAttribute(StringTable.tmIZkF6J2S(152)) == "" ? "0" : jlElement.GetAttribute(StringTable.tmIZkF6J2S(152)));
                                decimal tmpM = jlsl * jlgcldwgsl;
                                totalM2 += tmpM;
                            }
                        }

                        // Header-level amounts are read from the project element. Each empty
                        // attribute becomes 0, and a non-numeric one throws.
                        decimal baseFee = Convert.ToDecimal(xelement.GetAttribute(StringTable.tmIZkF6J2S(12480)) == "" ? "0" : xelement.GetAttribute(StringTable.tmIZkF6J2S(12480)));
                        decimal otherDirectFee = Convert.ToDecimal(xelement.GetAttribute(StringTable.tmIZkF6J2S(12494)) == "" ? "0" : xelement.GetAttribute(StringTable.tmIZkF6J2S(12494)));
                        // Direct total is the three computed sums plus one stored amount. For
                        // example, 10 + 20 + 5 + otherDirectFee 3 gives 38, and a baseFee of 100
                        // makes subTotal 138.
                        decimal directTotal = totalM + totalM1 + totalM2 + otherDirectFee;
                        decimal subTotal = baseFee + directTotal;
                        decimal rateFee = Convert.ToDecimal(xelement.GetAttribute(StringTable.tmIZkF6J2S(12504)) == "" ? "0" : xelement.GetAttribute(StringTable.tmIZkF6J2S(12504)));
                        decimal feePart1 = Convert.ToDecimal(xelement.GetAttribute(StringTable.tmIZkF6J2S(14018)) == "" ? "0" : xelement.GetAttribute(StringTable.tmIZkF6J2S(14018)));
                        decimal feePart2 = Convert.ToDecimal(xelement.GetAttribute(StringTable.tmIZkF6J2S(14036)) == "" ? "0" : xelement.GetAttribute(StringTable.tmIZkF6J2S(14036)));
                        // Each paired attribute is summed into one figure: feePartTotal and
                        // feeBaseTotal here, extraFeeTotal below.
                        decimal feePartTotal = feePart1 + feePart2;
                        decimal feeBase1 = Convert.ToDecimal(xelement.GetAttribute(StringTable.tmIZkF6J2S(14054)) == "" ? "0" : xelement.GetAttribute(StringTable.tmIZkF6J2S(14054)));
                        decimal feeBase2 = Convert.ToDecimal(xelement.GetAttribute(StringTable.tmIZkF6J2S(14076)) == "" ? "0" : xelement.GetAttribute(StringTable.tmIZkF6J2S(14076)));
                        decimal feeBaseTotal = feeBase1 + feeBase2;
                        // fee1 to fee4 appear only in their own rows further down; none of them
                        // enters totalCost.
                        decimal fee1 = Convert.ToDecimal(xelement.GetAttribute(StringTable.tmIZkF6J2S(12598)) == "" ? "0" : xelement.GetAttribute(StringTable.tmIZkF6J2S(12598)));
                        decimal fee2 = Convert.ToDecimal(xelement.GetAttribute(StringTable.tmIZkF6J2S(12608)) == "" ? "0" : xelement.GetAttribute(StringTable.tmIZkF6J2S(12608)));
                        decimal fee3 = Convert.ToDecimal(xelement.GetAttribute(StringTable.tmIZkF6J2S(12616)) == "" ? "0" : xelement.GetAttribute(StringTable.tmIZkF6J2S(12616)));
                        decimal fee4 = Convert.ToDecimal(xelement.GetAttribute(StringTable.tmIZkF6J2S(12630)) == "" ? "0" : xelement.GetAttribute(StringTable.tmIZkF6J2S(12630)));
                        decimal extraFee1 = Convert.ToDecimal(xelement.GetAttribute(StringTable.tmIZkF6J2S(12638)) == "" ? "0" : xelement.GetAttribute(StringTable.tmIZkF6J2S(12638)));
                        decimal extraFee2 = Convert.ToDecimal(xelement.GetAttribute(StringTable.tmIZkF6J2S(12650)) == "" ? "0" : xelement.GetAttribute(StringTable.tmIZkF6J2S(12650)));
                        decimal extraFeeTotal = extraFee1 + extraFee2;
                        // Continuing the example, with rateFee 12, fee parts 6 + 4 and extra fees
                        // 2 + 1, totalCost is 138 + 12 + 10 + 3 = 163.
                        decimal totalCost = subTotal + rateFee + feePartTotal + extraFeeTotal;

                        // First row: number, label, the element's attribute named by
                        // tmIZkF6J2S(2942), and a fixed label, followed by two blank value cells.
                        // The total is rounded to two places but printed with plain ToString,
                        // unlike the rows below that go through ConvertJE.
                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(2164));
                        pdfGenerate.AddToCell2_Left(StringTable.tmIZkF6J2S(12688), 1, 1);
                        pdfGenerate.AddToCell2(xelement.GetAttribute(StringTable.tmIZkF6J2S(2942)));
                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12702));

                        pdfGenerate.AddToCell2_Right("", 1, 1);//1
                        pdfGenerate.AddToCell2_Right("", 1, 1);//2
                        pdfGenerate.AddToCell2_Right(Math.Round(totalCost, 2).ToString(), 1, 1);

                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12708));
                        pdfGenerate.AddToCell2_Left(StringTable.tmIZkF6J2S(12718), 1, 1);
                        pdfGenerate.AddToCell2(xelement.GetAttribute(StringTable.tmIZkF6J2S(2942)));
                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12702));

                        pdfGenerate.AddToCell2_Right("", 1, 1);//1
                        pdfGenerate.AddToCell2_Right("", 1, 1);//2
                        // The subtotal row uses the value computed above, rounded to two places.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(subTotal, 2).ToString()), 1, 1);

                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(1734));
                        pdfGenerate.AddToCell2_Left(StringTable.tmIZkF6J2S(12728), 1, 1);
                        pdfGenerate.AddToCell2(xelement.GetAttribute(StringTable.tmIZkF6J2S(2942)));
                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12702));

                        pdfGenerate.AddToCell2_Right("", 1, 1);//1
                        pdfGenerate.AddToCell2_Right("", 1, 1);//2
                        // The direct-total row prints the computed directTotal rather than any
                        // stored attribute.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(directTotal, 2).ToString()), 1, 1);

                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(11820));
                        pdfGenerate.AddToCell2_Left(StringTable.tmIZkF6J2S(12742), 1, 1);
                        pdfGenerate.AddToCell2(xelement.GetAttribute(StringTable.tmIZkF6J2S(2942)));
                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12702));

                        pdfGenerate.AddToCell2_Right("", 1, 1);//1
                        pdfGenerate.AddToCell2_Right("", 1, 1);//2
                        // This row prints a stored attribute as-is, not totalM. The detail rows
                        // that follow are chosen by a unit test, not by the category test used for
                        // totalM.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xelement.GetAttribute(StringTable.tmIZkF6J2S(12752))), 1, 1);

                        // Second pass: lists every resolvable mx whose linked unit equals
                        // tmIZkF6J2S(12462), one seven-cell row each, using "sl" as the quantity.
                        foreach (XmlNode tmpnode in snode.SelectNodes("mx"))
                        {
                            XmlElement tmpnodeEle = tmpnode as XmlElement;
                            if (tmpnodeEle.GetAttribute("mxid") == "")
                                continue;
                            if (!mxList.ContainsKey(tmpnodeEle.GetAttribute("mxid")))
                                continue;
                            XmlElement jlElement = mxList[tmpnodeEle.GetAttribute("mxid")] as XmlElement;
                            string jlunit = jlElement.GetAttribute("unit");
                            decimal jlgcldwgsl = Convert.ToDecimal(tmpnodeEle.GetAttribute("gcldwgsl") == "" ? "0" : tmpnodeEle.GetAttribute("gcldwgsl"));
                            decimal jlsl = Convert.ToDecimal(jlElement.GetAttribute("sl") == "" ? "0" : jlElement.GetAttribute("sl"));
                            if (jlunit == StringTable.tmIZkF6J2S(12462))
                            {
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2_Left(jlElement.GetAttribute("name"), 1, 1);
                                pdfGenerate.AddToCell2(jlElement.GetAttribute(StringTable.tmIZkF6J2S(2942)));
                                pdfGenerate.AddToCell2(jlunit);
                                // The last three cells are the raw per-unit amount, the raw
                                // quantity, and their product rounded to two places; for example,
                                // 2.5 and 4 give 10.
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(tmpnodeEle.GetAttribute("gcldwgsl")), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(jlElement.GetAttribute("sl")), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jlsl * jlgcldwgsl, 2).ToString()), 1, 1);
                            }
                        }

                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(11830));
                        pdfGenerate.AddToCell2_Left(StringTable.tmIZkF6J2S(12762), 1, 1);
                        pdfGenerate.AddToCell2(xelement.GetAttribute(StringTable.tmIZkF6J2S(2942)));
                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12702));

                        pdfGenerate.AddToCell2_Right("", 1, 1);//1
                        pdfGenerate.AddToCell2_Right("", 1, 1);//2
                        // Stored amount row, followed by the detail items for the totalM1
                        // category.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xelement.GetAttribute(StringTable.tmIZkF6J2S(12772))), 1, 1);

                        foreach (XmlNode tmpnode in snode.SelectNodes("mx"))
                        {
                            XmlElement tmpnodeEle = tmpnode as XmlElement;
                            if (tmpnodeEle.GetAttribute("mxid") == "")
                                continue;
                            if (!mxList.ContainsKey(tmpnodeEle.GetAttribute("mxid")))
                                continue;
                            XmlElement jlElement = mxList[tmpnodeEle.GetAttribute("mxid")] as XmlElement;
                            string jlgclx = jlElement.GetAttribute(StringTable.tmIZkF6J2S(12394));
                            string jlunit = jlElement.GetAttribute("unit");
                            string jltype = jlElement.GetAttribute(StringTable.tmIZkF6J2S(12408));
                            decimal jlgcldwgsl = Convert.ToDecimal(tmpnodeEle.GetAttribute("gcldwgsl") == "" ? "0" : tmpnodeEle.GetAttribute("gcldwgsl"));
                            decimal jlsl = Convert.ToDecimal(jlElement.GetAttribute(StringTable.tmIZkF6J2S(152)) == "" ? "0" : jlElement.GetAttribute(StringTable.tmIZkF6J2S(152)));
                            // Same tests as totalM1 except for the subtype check. An item whose
                            // subtype alone equals tmIZkF6J2S(1970) is listed here although it was
                            // left out of totalM1.
                            if (jlgclx == StringTable.tmIZkF6J2S(3252) && jlunit != StringTable.tmIZkF6J2S(12462) && jltype != StringTable.tmIZkF6J2S(1970))
                            {
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2_Left(jlElement.GetAttribute("name"), 1, 1);
                                pdfGenerate.AddToCell2(jlElement.GetAttribute(StringTable.tmIZkF6J2S(2942)));
                                pdfGenerate.AddToCell2(jlunit);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(tmpnodeEle.GetAttribute("gcldwgsl")), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(jlElement.GetAttribute(StringTable.tmIZkF6J2S(152))), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jlsl * jlgcldwgsl, 2).ToString()), 1, 1);
                            }
                        }

                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12798));
                        pdfGenerate.AddToCell2_Left(StringTable.tmIZkF6J2S(12808), 1, 1);
                        pdfGenerate.AddToCell2(xelement.GetAttribute(StringTable.tmIZkF6J2S(2942)));
                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12702));

                        pdfGenerate.AddToCell2_Right("", 1, 1);//1
                        pdfGenerate.AddToCell2_Right("", 1, 1);//2
                        // Stored amount row, followed by the detail items for the totalM2
                        // category.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xelement.GetAttribute(StringTable.tmIZkF6J2S(12822))), 1, 1);

                        foreach (XmlNode tmpnode in snode.SelectNodes("mx"))
                        {
                            XmlElement tmpnodeEle = tmpnode as XmlElement;
                            if (tmpnodeEle.GetAttribute("mxid") == "")
                                continue;
                            if (!mxList.ContainsKey(tmpnodeEle.GetAttribute("mxid")))
                                continue;
                            XmlElement jlElement = mxList[tmpnodeEle.GetAttribute("mxid")] as XmlElement;
                            string jlgclx = jlElement.GetAttribute(StringTable.tmIZkF6J2S(12394));
                            string jlunit = jlElement.GetAttribute("unit");
                            decimal jlgcldwgsl = Convert.ToDecimal(tmpnodeEle.GetAttribute("gcldwgsl") == "" ? "0" : tmpnodeEle.GetAttribute("gcldwgsl"));
                            decimal jlsl = Convert.ToDecimal(jlElement.GetAttribute(StringTable.tmIZkF6J2S(152)) == "" ? "0" : jlElement.GetAttribute(StringTable.tmIZkF6J2S(152)));
                            // The condition is identical to the one used for totalM2, so these
                            // rows show exactly the items summed into it.
                            if (jlgclx == StringTable.tmIZkF6J2S(9696) && jlunit != StringTable.tmIZkF6J2S(12462) && jlunit != StringTable.tmIZkF6J2S(12470))
                            {
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2_Left(jlElement.GetAttribute("name"), 1, 1);
                                pdfGenerate.AddToCell2(jlElement.GetAttribute(StringTable.tmIZkF6J2S(2942)));
                                pdfGenerate.AddToCell2(jlunit);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(tmpnodeEle.GetAttribute("gcldwgsl")), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(jlElement.GetAttribute(StringTable.tmIZkF6J2S(152))), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jlsl * jlgcldwgsl, 2).ToString()), 1, 1);
                            }
                        }

                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12834));
                        pdfGenerate.AddToCell2_Left(StringTable.tmIZkF6J2S(12844), 1, 1);
                        pdfGenerate.AddToCell2(xelement.GetAttribute(StringTable.tmIZkF6J2S(2942)));
                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12702));

                        pdfGenerate.AddToCell2_Right("", 1, 1);//1
                        pdfGenerate.AddToCell2_Right("", 1, 1);//2
                        // Prints the same attribute that supplied otherDirectFee, as stored text
                        // rather than the parsed number.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xelement.GetAttribute(StringTable.tmIZkF6J2S(12494))), 1, 1);

                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(3252));
                        pdfGenerate.AddToCell2_Left(StringTable.tmIZkF6J2S(14098), 1, 1);
                        pdfGenerate.AddToCell2(xelement.GetAttribute(StringTable.tmIZkF6J2S(2942)));
                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12702));

                        pdfGenerate.AddToCell2_Right("", 1, 1);//1
                        pdfGenerate.AddToCell2_Right("", 1, 1);//2
                        // Prints the same attribute that supplied baseFee, again unparsed.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xelement.GetAttribute(StringTable.tmIZkF6J2S(12480))), 1, 1);

                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12854));
                        pdfGenerate.AddToCell2_Left(StringTable.tmIZkF6J2S(12864), 1, 1);
                        pdfGenerate.AddToCell2(xelement.GetAttribute(StringTable.tmIZkF6J2S(2942)));
                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12702));

                        // Four base amounts are summed into the divisor for the rate shown in this
                        // row; each empty attribute counts as 0.
                        decimal rateBase1 = Convert.ToDecimal(xelement.GetAttribute(StringTable.tmIZkF6J2S(12878)) == "" ? "0" : xelement.GetAttribute(StringTable.tmIZkF6J2S(12878)));
                        decimal rateBase2 = Convert.ToDecimal(xelement.GetAttribute(StringTable.tmIZkF6J2S(12896)) == "" ? "0" : xelement.GetAttribute(StringTable.tmIZkF6J2S(12896)));
                        decimal rateBase3 = Convert.ToDecimal(xelement.GetAttribute(StringTable.tmIZkF6J2S(12914)) == "" ? "0" : xelement.GetAttribute(StringTable.tmIZkF6J2S(12914)));
                        decimal rateBase4 = Convert.ToDecimal(xelement.GetAttribute(StringTable.tmIZkF6J2S(12930)) == "" ? "0" : xelement.GetAttribute(StringTable.tmIZkF6J2S(12930)));
                        decimal rateBaseTotal = rateBase1 + rateBase2 + rateBase3 + rateBase4;
                        // A zero base leaves both the base cell and the rate cell blank, which
                        // also keeps the division below from running with a zero divisor.
                        if (rateBaseTotal == 0)
                        {
                            pdfGenerate.AddToCell2_Right("", 1, 1);
                            pdfGenerate.AddToCell2_Right("", 1, 1);
                        }
                        else
                        {
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(rateBaseTotal, 2).ToString()) + StringTable.tmIZkF6J2S(12946), 1, 1);
                            // The rate is the fee as a percentage of the base. For example,
                            // rateFee 12 over a base of 400 gives 3.
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(rateFee / rateBaseTotal * 100, 2).ToString()), 1, 1);
                        }
                        // The amount cell prints the same attribute that rateFee was parsed from,
                        // unrounded.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xelement.GetAttribute(StringTable.tmIZkF6J2S(12504))), 1, 1);

                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12952));
                        pdfGenerate.AddToCell2_Left(StringTable.tmIZkF6J2S(12962), 1, 1);
                        pdfGenerate.AddToCell2(xelement.GetAttribute(StringTable.tmIZkF6J2S(2942)));
                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12702));
                        // Same zero guard as above. For example, feePartTotal 10 over feeBaseTotal
                        // 250 prints base 250 and rate 4.
                        if (feeBaseTotal == 0)
                        {
                            pdfGenerate.AddToCell2_Right("", 1, 1);
                            pdfGenerate.AddToCell2_Right("", 1, 1);
                        }
                        else
                        {
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(feeBaseTotal, 2).ToString()) + StringTable.tmIZkF6J2S(12946), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(feePartTotal / feeBaseTotal * 100, 2).ToString()), 1, 1);
                        }
                        // The amount cell is the summed fee parts rounded to two places.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(feePartTotal, 2).ToString()), 1, 1);

                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12974));
                        pdfGenerate.AddToCell2_Left(StringTable.tmIZkF6J2S(12984), 1, 1);
                        pdfGenerate.AddToCell2(xelement.GetAttribute(StringTable.tmIZkF6J2S(2942)));
                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12702));

                        pdfGenerate.AddToCell2_Right("", 1, 1);//1
                        pdfGenerate.AddToCell2_Right("", 1, 1);//2
                        // The extra-fee row has no base or rate, only the rounded sum.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(extraFeeTotal, 2).ToString()), 1, 1);

                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(2194));
                        pdfGenerate.AddToCell2_Left(StringTable.tmIZkF6J2S(12996), 1, 1);
                        pdfGenerate.AddToCell2(xelement.GetAttribute(StringTable.tmIZkF6J2S(2942)));
                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12702));
                        // The base cell is the raw attribute text followed by a string-table
                        // suffix. An empty attribute therefore shows the suffix alone, while the
                        // rate cell stays blank.
                        pdfGenerate.AddToCell2_Right(xelement.GetAttribute(StringTable.tmIZkF6J2S(13006)) + StringTable.tmIZkF6J2S(12946), 1, 1);
                        decimal rate1 = Convert.ToDecimal(xelement.GetAttribute(StringTable.tmIZkF6J2S(13006)) == "" ? "0" : xelement.GetAttribute(StringTable.tmIZkF6J2S(13006)));
                        // The rate divides fee1 by the same attribute that was just printed as the
                        // base. For example, fee1 5 over 200 gives 2.5, and a zero or empty base
                        // leaves the cell blank.
                        if (rate1 == 0)
                            pdfGenerate.AddToCell2_Right("", 1, 1);
                        else
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(fee1 / rate1 * 100, 2).ToString()), 1, 1);
                        // fee1 is printed with ToString and is not rounded, so it keeps the scale
                        // it was parsed with.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(fee1.ToString()), 1, 1);

                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(2224));
                        pdfGenerate.AddToCell2_Left(StringTable.tmIZkF6J2S(13020), 1, 1);
                        pdfGenerate.AddToCell2(xelement.GetAttribute(StringTable.tmIZkF6J2S(2942)));
                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12702));
                        // Same pattern as the previous row: raw base text, then a guarded
                        // percentage of fee2, then fee2 unrounded.
                        pdfGenerate.AddToCell2_Right(xelement.GetAttribute(StringTable.tmIZkF6J2S(13028)) + StringTable.tmIZkF6J2S(12946), 1, 1);
                        decimal rate2 = Convert.ToDecimal(xelement.GetAttribute(StringTable.tmIZkF6J2S(13028)) == "" ? "0" : xelement.GetAttribute(StringTable.tmIZkF6J2S(13028)));
                        if (rate2 == 0)
                            pdfGenerate.AddToCell2_Right("", 1, 1);
                        else
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(fee2 / rate2 * 100, 2).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(fee2.ToString()), 1, 1);

                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(11874));
                        pdfGenerate.AddToCell2_Left(StringTable.tmIZkF6J2S(13040), 1, 1);
                        pdfGenerate.AddToCell2(xelement.GetAttribute(StringTable.tmIZkF6J2S(2942)));
                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12702));
                        // This row has no rate. fee3 fills both of the last two cells, after a
                        // cell read with an empty attribute name.
                        pdfGenerate.AddToCell2_Right(xelement.GetAttribute(""), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(fee3.ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(fee3.ToString()), 1, 1);

                        // Detail rows for items whose linked type equals tmIZkF6J2S(1970), using
                        // "sl" as the quantity. These items are kept out of totalM1, so here they
                        // are only listed.
                        foreach (XmlNode tmpnode in snode.SelectNodes("mx"))
                        {
                            XmlElement tmpnodeEle = tmpnode as XmlElement;
                            if (tmpnodeEle.GetAttribute("mxid") == "")
                                continue;
                            if (!mxList.ContainsKey(tmpnodeEle.GetAttribute("mxid")))
                                continue;
                            XmlElement jlElement = mxList[tmpnodeEle.GetAttribute("mxid")] as XmlElement;
                            string jlunit = jlElement.GetAttribute("unit");
                            string jltype = jlElement.GetAttribute(StringTable.tmIZkF6J2S(12408));
                            decimal jlgcldwgsl = Convert.ToDecimal(tmpnodeEle.GetAttribute("gcldwgsl") == "" ? "0" : tmpnodeEle.GetAttribute("gcldwgsl"));
                            decimal jlsl = Convert.ToDecimal(jlElement.GetAttribute("sl") == "" ? "0" : jlElement.GetAttribute("sl"));
                            if (jltype == StringTable.tmIZkF6J2S(1970))
                            {
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2_Left(jlElement.GetAttribute("name"), 1, 1);
                                pdfGenerate.AddToCell2(jlElement.GetAttribute(StringTable.tmIZkF6J2S(2942)));
                                pdfGenerate.AddToCell2(jlunit);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(tmpnodeEle.GetAttribute("gcldwgsl")), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(jlElement.GetAttribute("sl")), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jlsl * jlgcldwgsl, 2).ToString()), 1, 1);
                            }
                        }

                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(11880));
                        pdfGenerate.AddToCell2_Left(StringTable.tmIZkF6J2S(13056), 1, 1);
                        pdfGenerate.AddToCell2(xelement.GetAttribute(StringTable.tmIZkF6J2S(2942)));
                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12702));
                        // Same base, rate and amount pattern as for fee1 and fee2, applied to
                        // fee4.
                        pdfGenerate.AddToCell2_Right(xelement.GetAttribute(StringTable.tmIZkF6J2S(13064)) + StringTable.tmIZkF6J2S(12946), 1, 1);
                        decimal rate4 = Convert.ToDecimal(xelement.GetAttribute(StringTable.tmIZkF6J2S(13064)) == "" ? "0" : xelement.GetAttribute(StringTable.tmIZkF6J2S(13064)));
                        if (rate4 == 0)
                            pdfGenerate.AddToCell2_Right("", 1, 1);
                        else
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(fee4 / rate4 * 100, 2).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(fee4.ToString()), 1, 1);

                        // Two closing rows both print the attribute named by tmIZkF6J2S(9258).
                        // They differ only in their label and in the third cell, which is blank
                        // here and holds the code attribute in the second row.
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Left(StringTable.tmIZkF6J2S(3980), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12702));
                        pdfGenerate.AddToCell2_Right(xelement.GetAttribute(""), 1, 1);
                        pdfGenerate.AddToCell2_Right(xelement.GetAttribute(""), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xelement.GetAttribute(StringTable.tmIZkF6J2S(9258))), 1, 1);

                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Left(StringTable.tmIZkF6J2S(13180), 1, 1);
                        pdfGenerate.AddToCell2(xelement.GetAttribute(StringTable.tmIZkF6J2S(2942)));
                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12702));
                        pdfGenerate.AddToCell2_Right(xelement.GetAttribute(""), 1, 1);
                        pdfGenerate.AddToCell2_Right(xelement.GetAttribute(""), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xelement.GetAttribute(StringTable.tmIZkF6J2S(9258))), 1, 1);

                        // Collects the attribute named by tmIZkF6J2S(13234) from each "sinMx"
                        // child, separated by "、". For example, children A and B give "A、B" once
                        // the trailing mark is dropped, and no children give an empty string.
                        string gczyclfsl = "";
                        foreach (XmlNode sinnode in snode.SelectNodes("sinMx"))
                        {
                            XmlElement tmpxsinnode = sinnode as XmlElement;
                            gczyclfsl += (tmpxsinnode.GetAttribute(StringTable.tmIZkF6J2S(13234)) + "、");
                        }
                        if (gczyclfsl.EndsWith("、"))
                            gczyclfsl = gczyclfsl.Substring(0, gczyclfsl.Length - 1);

                        // Two borderless footer lines span all seven columns: the main materials
                        // list, then the sign-off line.
                        pdfGenerate.AddToCell2_NoBoard_Left("主要工程材料名称、规格、数量:" + gczyclfsl, 1, 7);
                        pdfGenerate.AddToCell2_NoBoard("审核:                   审定:                   编制:                            ", 1, 7);

                        // The finished table joins the section. On each 500th table (500, 1000,
                        // and so on) the section's elements are written to the document, the
                        // section is cleared, and a full collection is forced to release the
                        // flushed elements.
                        pdfGenerate.AddInSection(table0, sectionw);
                        lineNum++;
                        if (lineNum % 500 == 0)
                        {
                            foreach (IElement ie in sectionw)
                                pdfGenerate.document.Add(ie);
                            sectionw.Clear();
                            System.GC.Collect();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Produces the same forms as getjzgcfy22 with every value cell blank. It walks the tree
        /// the same way, uses the same row labels in the same order, and shares lineNum and the
        /// 500-table flush. It needs no mxList and reads only the title and name attributes.
        /// </summary>
        private static void getjzgcfy22Empty(PDFGenerate pdfGenerate, GlobalCache globalCache, System.Collections.ArrayList paragraphList, XmlNode dxmlNode, Section sectionw)
        {
            foreach (XmlNode snode in dxmlNode.ChildNodes)
            {
                // "control" children are walked recursively, exactly as in the filled walker.
                if (("control").Equals(snode.LocalName))
                {
                    getjzgcfy22Empty(pdfGenerate, globalCache, paragraphList, snode, sectionw);
                }
                else
                {
                    // The same precondition holds: a non-element child gives null here and throws
                    // on the next line.
                    XmlElement xelement = snode as XmlElement;
                    // Matches the label anywhere in the title, which is broader than the
                    // StartsWith test in the filled walker.
                    if (xelement.GetAttribute("title").Contains("工程名称"))
                    {
                        // The heading uses 12pt bold, where the filled layout uses 9pt, and its
                        // second line omits the quantity.
                        pdfGenerate.SetFont(BaseFont.COURIER, 12, iTextSharp.text.Font.BOLD);
                        //标题
                        pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "    "), sectionw);
                        pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, xelement.GetAttribute("name")), sectionw);
                        pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "    工程量单位: " + xelement.GetAttribute("title")), sectionw);
                        pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "    "), sectionw);


                        //构造列表格
                        PdfPTable table0 = jzgcdj26(pdfGenerate, globalCache, "序号  编号  名称  项目编码  计量单位  项目特征  工程量");


                        // Reset to 9pt after jzgcdj26 leaves the font at 10pt bold, so the blank
                        // rows match the filled ones.
                        pdfGenerate.SetFont(BaseFont.COURIER, 9);

                        // Each row keeps seven cells: the third is a blank right-aligned cell
                        // where the filled layout prints the code attribute, and the three value
                        // cells are blank.
                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(2164));
                        pdfGenerate.AddToCell2_Left(StringTable.tmIZkF6J2S(12688), 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12702));

                        pdfGenerate.AddToCell2_Right("", 1, 1);//1
                        pdfGenerate.AddToCell2_Right("", 1, 1);//2
                        pdfGenerate.AddToCell2_Right("", 1, 1);

                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12708));
                        pdfGenerate.AddToCell2_Left(StringTable.tmIZkF6J2S(12718), 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12702));

                        pdfGenerate.AddToCell2_Right("", 1, 1);//1
                        pdfGenerate.AddToCell2_Right("", 1, 1);//2
                        pdfGenerate.AddToCell2_Right("", 1, 1);

                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(1734));
                        pdfGenerate.AddToCell2_Left(StringTable.tmIZkF6J2S(12728), 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12702));

                        pdfGenerate.AddToCell2_Right("", 1, 1);//1
                        pdfGenerate.AddToCell2_Right("", 1, 1);//2
                        pdfGenerate.AddToCell2_Right("", 1, 1);

                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(11820));
                        pdfGenerate.AddToCell2_Left(StringTable.tmIZkF6J2S(12742), 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12702));

                        pdfGenerate.AddToCell2_Right("", 1, 1);//1
                        pdfGenerate.AddToCell2_Right("", 1, 1);//2
                        pdfGenerate.AddToCell2_Right("", 1, 1);

                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(11830));
                        pdfGenerate.AddToCell2_Left(StringTable.tmIZkF6J2S(12762), 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12702));

                        pdfGenerate.AddToCell2_Right("", 1, 1);//1
                        pdfGenerate.AddToCell2_Right("", 1, 1);//2
                        pdfGenerate.AddToCell2_Right("", 1, 1);

                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12798));
                        pdfGenerate.AddToCell2_Left(StringTable.tmIZkF6J2S(12808), 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12702));

                        pdfGenerate.AddToCell2_Right("", 1, 1);//1
                        pdfGenerate.AddToCell2_Right("", 1, 1);//2
                        pdfGenerate.AddToCell2_Right("", 1, 1);

                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12834));
                        pdfGenerate.AddToCell2_Left(StringTable.tmIZkF6J2S(12844), 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12702));

                        pdfGenerate.AddToCell2_Right("", 1, 1);//1
                        pdfGenerate.AddToCell2_Right("", 1, 1);//2
                        pdfGenerate.AddToCell2_Right("", 1, 1);

                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(3252));
                        pdfGenerate.AddToCell2_Left(StringTable.tmIZkF6J2S(14098), 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12702));

                        pdfGenerate.AddToCell2_Right("", 1, 1);//1
                        pdfGenerate.AddToCell2_Right("", 1, 1);//2
                        pdfGenerate.AddToCell2_Right("", 1, 1);

                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12854));
                        pdfGenerate.AddToCell2_Left(StringTable.tmIZkF6J2S(12864), 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12702));

                        pdfGenerate.AddToCell2_Right("", 1, 1);//1
                        pdfGenerate.AddToCell2_Right("", 1, 1);//2
                        pdfGenerate.AddToCell2_Right("", 1, 1);

                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12952));
                        pdfGenerate.AddToCell2_Left(StringTable.tmIZkF6J2S(12962), 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12702));

                        pdfGenerate.AddToCell2_Right("", 1, 1);//1
                        pdfGenerate.AddToCell2_Right("", 1, 1);//2
                        pdfGenerate.AddToCell2_Right("", 1, 1);

                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12974));
                        pdfGenerate.AddToCell2_Left(StringTable.tmIZkF6J2S(12984), 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12702));

                        pdfGenerate.AddToCell2_Right("", 1, 1);//1
                        pdfGenerate.AddToCell2_Right("", 1, 1);//2
                        pdfGenerate.AddToCell2_Right("", 1, 1);

                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(2194));
                        pdfGenerate.AddToCell2_Left(StringTable.tmIZkF6J2S(12996), 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12702));

                        pdfGenerate.AddToCell2_Right("", 1, 1);//1
                        pdfGenerate.AddToCell2_Right("", 1, 1);//2
                        pdfGenerate.AddToCell2_Right("", 1, 1);

                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(2224));
                        pdfGenerate.AddToCell2_Left(StringTable.tmIZkF6J2S(13020), 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12702));

                        pdfGenerate.AddToCell2_Right("", 1, 1);//1
                        pdfGenerate.AddToCell2_Right("", 1, 1);//2
                        pdfGenerate.AddToCell2_Right("", 1, 1);

                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(11874));
                        pdfGenerate.AddToCell2_Left(StringTable.tmIZkF6J2S(13040), 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12702));

                        pdfGenerate.AddToCell2_Right("", 1, 1);//1
                        pdfGenerate.AddToCell2_Right("", 1, 1);//2
                        pdfGenerate.AddToCell2_Right("", 1, 1);

                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(11880));
                        pdfGenerate.AddToCell2_Left(StringTable.tmIZkF6J2S(13056), 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12702));

                        pdfGenerate.AddToCell2_Right("", 1, 1);//1
                        pdfGenerate.AddToCell2_Right("", 1, 1);//2
                        pdfGenerate.AddToCell2_Right("", 1, 1);

                        // The last two label rows repeat the filled layout's closing rows, again
                        // with empty value cells.
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Left(StringTable.tmIZkF6J2S(3980), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12702));

                        pdfGenerate.AddToCell2_Right("", 1, 1);//1
                        pdfGenerate.AddToCell2_Right("", 1, 1);//2
                        pdfGenerate.AddToCell2_Right("", 1, 1);

                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Left(StringTable.tmIZkF6J2S(13180), 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2(StringTable.tmIZkF6J2S(12702));

                        pdfGenerate.AddToCell2_Right("", 1, 1);//1
                        pdfGenerate.AddToCell2_Right("", 1, 1);//2
                        pdfGenerate.AddToCell2_Right("", 1, 1);

                        // No "sinMx" data is read here, so the materials footer always shows its
                        // label with nothing after it.
                        string gczyclfsl = "";
                        pdfGenerate.AddToCell2_NoBoard_Left("主要工程材料名称、规格、数量:" + gczyclfsl, 1, 7);
                        pdfGenerate.AddToCell2_NoBoard("审核:                   审定:                   编制:                            ", 1, 7);

                        // Same counter and flush cadence as the filled walker, so a section mixing
                        // many blank forms is also flushed every 500 tables.
                        pdfGenerate.AddInSection(table0, sectionw);
                        lineNum++;
                        if (lineNum % 500 == 0)
                        {
                            foreach (IElement ie in sectionw)
                                pdfGenerate.document.Add(ie);
                            sectionw.Clear();
                            System.GC.Collect();
                        }
                    }
                }
            }
        }
    }
}
