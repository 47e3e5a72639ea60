/*
 * Renders a price-adjustment summary section into a PDF from an XML tree held in a shared cache.
 * WriteReportSection writes the section title, then walks the cached document's flow element
 * through WriteNodeTables, which recurses into node elements and turns each part element's
 * GengGaiHuiZ children into one table each. CreateHeaderTable supplies the header rows and
 * WriteCoefficientRow many of the data rows, all through the same PDFGenerate object, so cells are
 * passed in exactly the order they are emitted. A dictionary passed by ref through the recursion
 * drops repeated summaries, compared by BianZhiRQ and then by ShuLiang through RowMatcher.
 */
namespace Reports.Pdf
{
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using ElvaLio;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Xml;

    /// <summary>
    /// Static helpers only, with no instance state; all state lives in the PDFGenerate argument and
    /// in the groups dictionary passed down the calls.
    /// </summary>
    public class PdfReportBuilder
    {
        /// <summary>
        /// Creates a six-column table and emits the header cells: a title, four label and value
        /// pairs, a caption passed with span arguments 1 and 6, and six column captions. The cell
        /// calls take no table argument, so they act on state inside PDFGenerate1, and the caller
        /// treats the returned table as the one these calls fill. The font set before the captions
        /// is still in effect on return.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate PDFGenerate1, GlobalCache globalCache, XmlElement TreeNodeJZ, XmlElement HBTreeNode)
        {
            // Widths are relative: the second column gets 4/14 of the table width and each of the
            // other five gets 2/14.
            PdfPTable table = PDFGenerate1.CreatePDFTable(6, new float[] { 2f, 4f, 2f, 2f, 2f, 2f });
            PDFGenerate1.AddToCell2("价格调整汇总表");
            // The value beside the title comes from the part element, while the other three values
            // below come from the summary element itself.
            PDFGenerate1.AddToCell2_Left(TreeNodeJZ.GetAttribute("GengGaiHuiZ"), 1, 1);
            PDFGenerate1.AddToCell2("单位");
            PDFGenerate1.AddToCell2_Left(HBTreeNode.GetAttribute("GengGaiXiangMu"), 1, 3);
            PDFGenerate1.AddToCell2("编制日期");
            PDFGenerate1.AddToCell2_Left(HBTreeNode.GetAttribute("BianZhiRQ"), 1, 3);
            PDFGenerate1.AddToCell2("页码");
            PDFGenerate1.AddToCell2_Left(HBTreeNode.GetAttribute("DanWei"), 1, 1);
            PDFGenerate1.AddToCell2_Left("金额（元）", 1, 6);
            // The font changes only before the six column captions; the caller sets the font again
            // afterwards so data rows do not keep this setting.
            PDFGenerate1.SetFont(globalCache.songti_path, 9f, 1);
            PDFGenerate1.AddToCell2("序号");
            PDFGenerate1.AddToCell2("调整项目");
            PDFGenerate1.AddToCell2("发包人单价汇总表扣除金额");
            PDFGenerate1.AddToCell2("发包人单价汇总表增加金额");
            PDFGenerate1.AddToCell2("承包人投标单价汇总表扣除金额");
            PDFGenerate1.AddToCell2("承包人投标单价汇总表增加金额");
            return table;
        }

        /// <summary>
        /// Public entry point: creates the section, adds a title paragraph and an empty paragraph,
        /// then renders every table under the cached flow element. MxList maps ids to the elements
        /// that supply names, units and prices for detail rows; rows whose id is not in it are
        /// skipped without output. A fresh groups dictionary on each call means duplicate summaries
        /// are dropped within one call only.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteReportSection(PDFGenerate pdfGenerate, GlobalCache globalCache, Dictionary<string, XmlNode> MxList)
        {
            Section section = pdfGenerate.CreateSection("汇总表31", 1, globalCache.chap);
            pdfGenerate.SetFont(globalCache.songti_path, 18f, 1);
            iTextSharp.text.Paragraph element = pdfGenerate.CreateParagraph(1, "价格调整汇总表");
            pdfGenerate.AddInSection(element, section);
            element = pdfGenerate.CreateParagraph(0, "");
            pdfGenerate.AddInSection(element, section);
            // Shared by every level of the recursion below, so duplicates are found across all
            // part elements and not just inside one.
            Dictionary<string, List<XmlElement>> groups = new Dictionary<string, List<XmlElement>>();
            // If the cached document has no flow child this is null and the walk throws on its
            // ChildNodes.
            XmlNode flowNode = globalCache.doc_temp.SelectSingleNode("flow");
            WriteNodeTables(pdfGenerate, globalCache, flowNode, MxList, section, ref groups);
        }

        /// <summary>
        /// Depth-first walk over the children of parentNode. A node child with type art or chap is
        /// descended into; a part child with the same types has its GengGaiHuiZ children rendered;
        /// any other child is ignored. Tables reach the section in document order, each followed by
        /// a new page.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteNodeTables(PDFGenerate PDFGenerate1, GlobalCache globalCache, XmlNode parentNode, Dictionary<string, XmlNode> MxList, Section section, ref Dictionary<string, List<XmlElement>> groups)
        {
            foreach (XmlNode childNode in parentNode.ChildNodes)
            {
                // The cast runs before the name check, so every child must be an element; a text
                // or comment child throws InvalidCastException.
                XmlElement TreeNode = (XmlElement)childNode;
                // Type must equal art or chap exactly; GetAttribute returns an empty string for a
                // missing attribute, so untyped children fall through both tests.
                if ((childNode.LocalName == "node") && ((TreeNode.GetAttribute("type") == "art") || (TreeNode.GetAttribute("type") == "chap")))
                {
                    WriteNodeTables(PDFGenerate1, globalCache, childNode, MxList, section, ref groups);
                }
                else if ((childNode.LocalName == "part") && ((TreeNode.GetAttribute("type") == "art") || (TreeNode.GetAttribute("type") == "chap")))
                {
                    // Each GengGaiHuiZ summary becomes at most one table.
                    foreach (XmlNode summaryNode in childNode.SelectNodes("GengGaiHuiZ"))
                    {
                        // A new matcher per summary carries the element into the Find predicate
                        // below.
                        RowMatcher matcher = new RowMatcher();
                        matcher.SourceElement = (XmlElement)summaryNode;
                        // The key is BianZhiRQ; under one key, a summary whose ShuLiang
                        // numerically equals one already seen is skipped before any output.
                        // Example: same BianZhiRQ with ShuLiang "2" and then "2.00" match, so the
                        // second summary yields no table.
                        if (groups.ContainsKey(matcher.SourceElement.GetAttribute("BianZhiRQ")))
                        {
                            // MatchesAmount parses both ShuLiang values with decimal.Parse, an
                            // empty value read as zero, so a non-numeric value throws here.
                            if (groups[matcher.SourceElement.GetAttribute("BianZhiRQ")].Find(
                                new Predicate<XmlElement>(matcher.MatchesAmount)) != null)
                            {
                                // This continue skips the whole summary, not just the current
                                // check.
                                continue;
                            }
                            // A new ShuLiang under an existing key joins that list; the key test
                            // just below then finds the key and does nothing.
                            groups[matcher.SourceElement.GetAttribute("BianZhiRQ")].Add(matcher.SourceElement);
                        }
                        // The first summary for a key starts its list. After either branch the
                        // current summary has been recorded exactly once.
                        if (!groups.ContainsKey(matcher.SourceElement.GetAttribute("BianZhiRQ")))
                        {
                            groups.Add(matcher.SourceElement.GetAttribute("BianZhiRQ"), new List<XmlElement>());
                            groups[matcher.SourceElement.GetAttribute("BianZhiRQ")].Add(matcher.SourceElement);
                        }
                        // A summary with no SHB1 rows is still recorded in groups but emits no
                        // table and no page break.
                        if (summaryNode.SelectNodes("SHB1").Count > 0)
                        {
                            PDFGenerate1.SetFont(globalCache.songti_path, 9f);
                            PdfPTable table = CreateHeaderTable(PDFGenerate1, globalCache, TreeNode, matcher.SourceElement);
                            // Resets the font after the header so data rows use this two-argument
                            // setting rather than the captions' setting.
                            PDFGenerate1.SetFont(globalCache.songti_path, 9f);
                            // Rows are dispatched on GengGaiLeiXing; every branch ends with
                            // continue, so the first matching literal wins and a row matching none
                            // emits nothing. Each row branch emits six cells, filling one row of
                            // the six-column table.
                            foreach (XmlElement row in summaryNode.SelectNodes("SHB1"))
                            {
                                // Top-level rows show a serial, the item name, a fixed label, two
                                // blanks, and JinE through ConvertJE.
                                if (row.GetAttribute("GengGaiLeiXing") == "不增不减项")
                                {
                                    PDFGenerate1.AddToCell2("1");
                                    PDFGenerate1.AddToCell2_Left(row.GetAttribute("GengGaiXiangMu"), 1, 1);
                                    PDFGenerate1.AddToCell2("不增不减项");
                                    PDFGenerate1.AddToCell2("");
                                    PDFGenerate1.AddToCell2("");
                                    // JinE goes to ConvertJE as raw text; this method parses
                                    // nothing for this branch.
                                    PDFGenerate1.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("JinE")), 1, 1);
                                    continue;
                                }
                                if (row.GetAttribute("GengGaiLeiXing") == "art")
                                {
                                    PDFGenerate1.AddToCell2("不增不减项");
                                    PDFGenerate1.AddToCell2_Left(row.GetAttribute("GengGaiXiangMu"), 1, 1);
                                    PDFGenerate1.AddToCell2("不增不减项");
                                    PDFGenerate1.AddToCell2("");
                                    PDFGenerate1.AddToCell2("");
                                    PDFGenerate1.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("JinE")), 1, 1);
                                    continue;
                                }
                                if (row.GetAttribute("GengGaiLeiXing") == "减项2")
                                {
                                    PDFGenerate1.AddToCell2("2");
                                    PDFGenerate1.AddToCell2_Left(row.GetAttribute("GengGaiXiangMu"), 1, 1);
                                    PDFGenerate1.AddToCell2("不增不减项");
                                    PDFGenerate1.AddToCell2("");
                                    PDFGenerate1.AddToCell2("");
                                    PDFGenerate1.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("JinE")), 1, 1);
                                    // Detail rows come from all SHB2 children of the summary, not
                                    // from this row; each needs its XiangMuMingChengId in MxList
                                    // and the required GengGaiLeiXing on the looked-up element, or
                                    // it emits nothing.
                                    foreach (XmlElement detail in summaryNode.SelectNodes("SHB2"))
                                    {
                                        if (MxList.ContainsKey(detail.GetAttribute("XiangMuMingChengId")))
                                        {
                                            XmlNode detailNode = MxList[detail.GetAttribute("XiangMuMingChengId")];
                                            XmlElement TreeNodeMX = (XmlElement)detailNode;
                                            // Empty attributes become "0" before
                                            // Convert.ToDecimal; any other non-numeric text throws
                                            // FormatException and ends the whole section.
                                            decimal quantity = Convert.ToDecimal((detail.GetAttribute("GongChengLiang") == "") ? "0" : detail.GetAttribute("GongChengLiang"));
                                            decimal price = Convert.ToDecimal((TreeNodeMX.GetAttribute("ShuLiang") == "") ? "0" : TreeNodeMX.GetAttribute("ShuLiang"));
                                            string changeType = TreeNodeMX.GetAttribute("GengGaiLeiXing");
                                            if (changeType == "不增不减项")
                                            {
                                                PDFGenerate1.AddToCell2("");
                                                PDFGenerate1.AddToCell2_Left(TreeNodeMX.GetAttribute("GengGaiXiangMu"), 1, 1);
                                                PDFGenerate1.AddToCell2(TreeNodeMX.GetAttribute("DanWei"));
                                                // The quantity and ShuLiang cells show the raw
                                                // attribute text through ConvertJE, while the total
                                                // uses the parsed values.
                                                PDFGenerate1.AddToCell2_Right(PDFGenerate.ConvertJE(detail.GetAttribute("GongChengLiang")), 1, 1);
                                                PDFGenerate1.AddToCell2_Right(PDFGenerate.ConvertJE(TreeNodeMX.GetAttribute("ShuLiang")), 1, 1);
                                                // The total is rounded to 2 places with midpoints
                                                // away from zero: quantity 3 and ShuLiang 1.235 give
                                                // 3.705, rounded to 3.71 rather than the 3.70 that
                                                // banker's rounding would give.
                                                PDFGenerate1.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price * quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                            }
                                        }
                                    }
                                    continue;
                                }
                                if (row.GetAttribute("GengGaiLeiXing") == "减项3")
                                {
                                    PDFGenerate1.AddToCell2("3");
                                    PDFGenerate1.AddToCell2_Left(row.GetAttribute("GengGaiXiangMu"), 1, 1);
                                    PDFGenerate1.AddToCell2("不增不减项");
                                    PDFGenerate1.AddToCell2("");
                                    PDFGenerate1.AddToCell2("");
                                    PDFGenerate1.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("JinE")), 1, 1);
                                    foreach (XmlElement detail in summaryNode.SelectNodes("SHB2"))
                                    {
                                        if (MxList.ContainsKey(detail.GetAttribute("XiangMuMingChengId")))
                                        {
                                            XmlNode detailNode = MxList[detail.GetAttribute("XiangMuMingChengId")];
                                            XmlElement TreeNodeMX = (XmlElement)detailNode;
                                            decimal quantity = Convert.ToDecimal((detail.GetAttribute("GongChengLiang") == "") ? "0" : detail.GetAttribute("GongChengLiang"));
                                            decimal unitPrice = Convert.ToDecimal((detail.GetAttribute("DanJia") == "") ? "0" : detail.GetAttribute("DanJia"));
                                            decimal price = Convert.ToDecimal((TreeNodeMX.GetAttribute("ShuLiang") == "") ? "0" : TreeNodeMX.GetAttribute("ShuLiang"));
                                            string changeType = TreeNodeMX.GetAttribute("GengGaiLeiXing");
                                            string unit = TreeNodeMX.GetAttribute("DanWei");
                                            string category = TreeNodeMX.GetAttribute("FeiYongLeiBie");
                                            // Only looked-up elements of type art with
                                            // FeiYongLeiBie "0" and a unit other than the excluded
                                            // literal produce a detail row.
                                            if (((changeType == "art") && (unit != "待增补任务")) && (category == "0"))
                                            {
                                                // For a percent-style unit the product is divided by
                                                // 100: quantity 250 and ShuLiang 12 give 3000 / 100
                                                // = 30.00.
                                                if ((unit == "%") || (unit == "变更类似项目"))
                                                {
                                                    PDFGenerate1.AddToCell2("");
                                                    PDFGenerate1.AddToCell2_Left(TreeNodeMX.GetAttribute("GengGaiXiangMu"), 1, 1);
                                                    PDFGenerate1.AddToCell2(unit);
                                                    // Here the quantity and price cells show the parsed
                                                    // decimals, so an empty attribute prints as 0
                                                    // instead of blank text.
                                                    PDFGenerate1.AddToCell2_Right(PDFGenerate.ConvertJE(quantity.ToString()), 1, 1);
                                                    PDFGenerate1.AddToCell2_Right(PDFGenerate.ConvertJE(price.ToString()), 1, 1);
                                                    PDFGenerate1.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round((price * quantity) / 100M, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                                }
                                                else
                                                {
                                                    PDFGenerate1.AddToCell2("");
                                                    PDFGenerate1.AddToCell2_Left(TreeNodeMX.GetAttribute("GengGaiXiangMu"), 1, 1);
                                                    PDFGenerate1.AddToCell2(unit);
                                                    PDFGenerate1.AddToCell2_Right(PDFGenerate.ConvertJE(quantity.ToString()), 1, 1);
                                                    PDFGenerate1.AddToCell2_Right(PDFGenerate.ConvertJE(price.ToString()), 1, 1);
                                                    PDFGenerate1.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price * quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                                }
                                            }
                                        }
                                    }
                                    continue;
                                }
                                if (row.GetAttribute("GengGaiLeiXing") == "减项4")
                                {
                                    PDFGenerate1.AddToCell2("4");
                                    PDFGenerate1.AddToCell2_Left(row.GetAttribute("GengGaiXiangMu"), 1, 1);
                                    PDFGenerate1.AddToCell2("不增不减项");
                                    PDFGenerate1.AddToCell2("");
                                    PDFGenerate1.AddToCell2("");
                                    PDFGenerate1.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("JinE")), 1, 1);
                                    foreach (XmlElement detail in summaryNode.SelectNodes("SHB2"))
                                    {
                                        if (MxList.ContainsKey(detail.GetAttribute("XiangMuMingChengId")))
                                        {
                                            XmlNode detailNode = MxList[detail.GetAttribute("XiangMuMingChengId")];
                                            XmlElement TreeNodeMX = (XmlElement)detailNode;
                                            decimal quantity = Convert.ToDecimal((detail.GetAttribute("GongChengLiang") == "") ? "0" : detail.GetAttribute("GongChengLiang"));
                                            decimal unitPrice = Convert.ToDecimal((detail.GetAttribute("DanJia") == "") ? "0" : detail.GetAttribute("DanJia"));
                                            decimal price = Convert.ToDecimal((TreeNodeMX.GetAttribute("ShuLiang") == "") ? "0" : TreeNodeMX.GetAttribute("ShuLiang"));
                                            string changeType = TreeNodeMX.GetAttribute("GengGaiLeiXing");
                                            string unit = TreeNodeMX.GetAttribute("DanWei");
                                            // Same layout as the previous branch, but it filters
                                            // on type chap, excludes a second unit literal, and
                                            // does not test FeiYongLeiBie.
                                            if (((changeType == "chap") && (unit != "待增补任务")) && (unit != "按费率计算"))
                                            {
                                                if ((unit == "%") || (unit == "变更类似项目"))
                                                {
                                                    PDFGenerate1.AddToCell2("");
                                                    PDFGenerate1.AddToCell2_Left(TreeNodeMX.GetAttribute("GengGaiXiangMu"), 1, 1);
                                                    PDFGenerate1.AddToCell2(unit);
                                                    PDFGenerate1.AddToCell2_Right(PDFGenerate.ConvertJE(quantity.ToString()), 1, 1);
                                                    PDFGenerate1.AddToCell2_Right(PDFGenerate.ConvertJE(price.ToString()), 1, 1);
                                                    PDFGenerate1.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round((price * quantity) / 100M, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                                }
                                                else
                                                {
                                                    PDFGenerate1.AddToCell2("");
                                                    PDFGenerate1.AddToCell2_Left(TreeNodeMX.GetAttribute("GengGaiXiangMu"), 1, 1);
                                                    PDFGenerate1.AddToCell2(unit);
                                                    PDFGenerate1.AddToCell2_Right(PDFGenerate.ConvertJE(quantity.ToString()), 1, 1);
                                                    PDFGenerate1.AddToCell2_Right(PDFGenerate.ConvertJE(price.ToString()), 1, 1);
                                                    PDFGenerate1.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price * quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                                }
                                            }
                                        }
                                    }
                                    continue;
                                }
                                if (row.GetAttribute("GengGaiLeiXing") == "chap")
                                {
                                    // These simple types differ only in the serial text passed to
                                    // WriteCoefficientRow.
                                    WriteCoefficientRow(PDFGenerate1, row, "art");
                                    continue;
                                }
                                if (row.GetAttribute("GengGaiLeiXing") == "费用变更类调整增项")
                                {
                                    WriteCoefficientRow(PDFGenerate1, row, "7");
                                    continue;
                                }
                                if (row.GetAttribute("GengGaiLeiXing") == "费用变更类增项")
                                {
                                    WriteCoefficientRow(PDFGenerate1, row, "5");
                                    continue;
                                }
                                if (row.GetAttribute("GengGaiLeiXing") == "增项")
                                {
                                    WriteCoefficientRow(PDFGenerate1, row, "6");
                                    continue;
                                }
                                if (row.GetAttribute("GengGaiLeiXing") == "零星工作项目工料机调整项")
                                {
                                    // Emits the summary row, then detail rows priced from HeJia
                                    // instead of ShuLiang, limited to elements whose type and
                                    // FeiYongLeiBie are both art.
                                    WriteCoefficientRow(PDFGenerate1, row, "8");
                                    foreach (XmlElement detail in summaryNode.SelectNodes("SHB2"))
                                    {
                                        if (MxList.ContainsKey(detail.GetAttribute("XiangMuMingChengId")))
                                        {
                                            XmlNode detailNode = MxList[detail.GetAttribute("XiangMuMingChengId")];
                                            XmlElement TreeNodeMX = (XmlElement)detailNode;
                                            decimal quantity = Convert.ToDecimal((detail.GetAttribute("GongChengLiang") == "") ? "0" : detail.GetAttribute("GongChengLiang"));
                                            decimal price = Convert.ToDecimal((TreeNodeMX.GetAttribute("HeJia") == "") ? "0" : TreeNodeMX.GetAttribute("HeJia"));
                                            string changeType = TreeNodeMX.GetAttribute("GengGaiLeiXing");
                                            string category = TreeNodeMX.GetAttribute("FeiYongLeiBie");
                                            string unit = TreeNodeMX.GetAttribute("DanWei");
                                            if ((changeType == "art") && (category == "art"))
                                            {
                                                PDFGenerate1.AddToCell2("");
                                                PDFGenerate1.AddToCell2_Left(TreeNodeMX.GetAttribute("GengGaiXiangMu"), 1, 1);
                                                PDFGenerate1.AddToCell2(unit);
                                                PDFGenerate1.AddToCell2_Right(PDFGenerate.ConvertJE(quantity.ToString()), 1, 1);
                                                PDFGenerate1.AddToCell2_Right(PDFGenerate.ConvertJE(price.ToString()), 1, 1);
                                                PDFGenerate1.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price * quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                            }
                                        }
                                    }
                                    continue;
                                }
                                if (row.GetAttribute("GengGaiLeiXing") == "计日工费用")
                                {
                                    WriteCoefficientRow(PDFGenerate1, row, "9");
                                    continue;
                                }
                                if (row.GetAttribute("GengGaiLeiXing") == "机械费用小计")
                                {
                                    WriteCoefficientRow(PDFGenerate1, row, "10");
                                    continue;
                                }
                                if (row.GetAttribute("GengGaiLeiXing") == "其他项目调整项")
                                {
                                    // HeJia again prices the details; for percent-style units only
                                    // the unit cell is replaced by a fixed label, and the total is
                                    // the plain rounded product for every unit.
                                    WriteCoefficientRow(PDFGenerate1, row, "不增不减项");
                                    foreach (XmlElement detail in summaryNode.SelectNodes("SHB2"))
                                    {
                                        if (MxList.ContainsKey(detail.GetAttribute("XiangMuMingChengId")))
                                        {
                                            XmlNode detailNode = MxList[detail.GetAttribute("XiangMuMingChengId")];
                                            XmlElement TreeNodeMX = (XmlElement)detailNode;
                                            decimal quantity = Convert.ToDecimal((detail.GetAttribute("GongChengLiang") == "") ? "0" : detail.GetAttribute("GongChengLiang"));
                                            decimal price = Convert.ToDecimal((TreeNodeMX.GetAttribute("HeJia") == "") ? "0" : TreeNodeMX.GetAttribute("HeJia"));
                                            string changeType = TreeNodeMX.GetAttribute("GengGaiLeiXing");
                                            string category = TreeNodeMX.GetAttribute("FeiYongLeiBie");
                                            string unit = TreeNodeMX.GetAttribute("DanWei");
                                            if ((changeType == "art") && (category == "不增不减项"))
                                            {
                                                PDFGenerate1.AddToCell2("");
                                                PDFGenerate1.AddToCell2_Left(TreeNodeMX.GetAttribute("GengGaiXiangMu"), 1, 1);
                                                if ((unit == "%") || (unit == "变更类似项目"))
                                                {
                                                    PDFGenerate1.AddToCell2("不增不减项");
                                                }
                                                else
                                                {
                                                    PDFGenerate1.AddToCell2(unit);
                                                }
                                                PDFGenerate1.AddToCell2_Right(PDFGenerate.ConvertJE(quantity.ToString()), 1, 1);
                                                PDFGenerate1.AddToCell2_Right(PDFGenerate.ConvertJE(price.ToString()), 1, 1);
                                                PDFGenerate1.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price * quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                            }
                                        }
                                    }
                                    continue;
                                }
                                if (row.GetAttribute("GengGaiLeiXing") == "费用变更类调整")
                                {
                                    WriteCoefficientRow(PDFGenerate1, row, "art");
                                    continue;
                                }
                                if (row.GetAttribute("GengGaiLeiXing") == "三级以上")
                                {
                                    WriteCoefficientRow(PDFGenerate1, row, "chap");
                                    continue;
                                }
                                if (row.GetAttribute("GengGaiLeiXing") == "一般河流段")
                                {
                                    WriteCoefficientRow(PDFGenerate1, row, "费用变更类调整增项");
                                    continue;
                                }
                                // One source row yields two table rows with different fixed names
                                // but the same JinE, twelve cells in all.
                                if (row.GetAttribute("GengGaiLeiXing") == "分部分项调整项")
                                {
                                    PDFGenerate1.AddToCell2("");
                                    PDFGenerate1.AddToCell2_Left("分部分项调整项", 1, 1);
                                    PDFGenerate1.AddToCell2("不增不减项");
                                    PDFGenerate1.AddToCell2("");
                                    PDFGenerate1.AddToCell2("");
                                    PDFGenerate1.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("JinE")), 1, 1);
                                    PDFGenerate1.AddToCell2("");
                                    PDFGenerate1.AddToCell2_Left("措施项目调整项", 1, 1);
                                    PDFGenerate1.AddToCell2("不增不减项");
                                    PDFGenerate1.AddToCell2("");
                                    PDFGenerate1.AddToCell2("");
                                    PDFGenerate1.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("JinE")), 1, 1);
                                    continue;
                                }
                                // Looks the item up by TieBeiId rather than XiangMuMingChengId;
                                // when the id is absent the row emits no cells at all.
                                if (row.GetAttribute("GengGaiLeiXing") == "金额")
                                {
                                    if (MxList.ContainsKey(row.GetAttribute("TieBeiId")))
                                    {
                                        XmlNode itemNode = MxList[row.GetAttribute("TieBeiId")];
                                        XmlElement TreeNodeMX = (XmlElement)itemNode;
                                        // Both values fall back to 0 when empty for the computed
                                        // total, while the two cells below still show the raw
                                        // strings.
                                        decimal coefficient = Convert.ToDecimal((row.GetAttribute("TiaoZhengXiShu") == "") ? "0" : row.GetAttribute("TiaoZhengXiShu"));
                                        decimal adjustment = Convert.ToDecimal((row.GetAttribute("TiaoZheng") == "") ? "0" : row.GetAttribute("TiaoZheng"));
                                        PDFGenerate1.AddToCell2("");
                                        PDFGenerate1.AddToCell2_Left(TreeNodeMX.GetAttribute("GengGaiXiangMu"), 1, 1);
                                        PDFGenerate1.AddToCell2(TreeNodeMX.GetAttribute("DanWei"));
                                        PDFGenerate1.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("TiaoZhengXiShu")), 1, 1);
                                        PDFGenerate1.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("TiaoZheng")), 1, 1);
                                        // Percent-style units divide by 100: TiaoZhengXiShu 8 and
                                        // TiaoZheng 1500 give 12000 / 100 = 120.00; any other unit
                                        // shows 12000 rounded to two places.
                                        if ((TreeNodeMX.GetAttribute("DanWei") == "%") || (TreeNodeMX.GetAttribute("DanWei") == "变更类似项目"))
                                        {
                                            PDFGenerate1.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round((adjustment * coefficient) / 100M, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                        }
                                        else
                                        {
                                            PDFGenerate1.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(adjustment * coefficient, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                        }
                                    }
                                    continue;
                                }
                            }
                            // Adds the filled table to the section and then starts a new page, so
                            // the next summary's table begins on a fresh page.
                            PDFGenerate1.AddInSection(table, section);
                            PDFGenerate1.NewSectionPage(section);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Emits one six-cell row: the serial as given, the GengGaiXiangMu name, a fixed label, a
        /// coefficient cell, an adjustment cell, and JinE through ConvertJE. Callers choose the
        /// serial per row type, and some pass text that is not a number.
        /// </summary>
        private static void WriteCoefficientRow(PDFGenerate PDFGenerate1, XmlElement row, string serial)
        {
            PDFGenerate1.AddToCell2(serial);
            PDFGenerate1.AddToCell2_Left(row.GetAttribute("GengGaiXiangMu"), 1, 1);
            PDFGenerate1.AddToCell2("不增不减项");
            string coefficient = row.GetAttribute("TiaoZhengXiShu");
            // When TiaoZhengXiShu is the placeholder literal, "0", or empty, it goes through
            // ConvertFl and the adjustment cell stays blank; otherwise it is shown with a percent
            // sign, so "5" becomes "5%", and TiaoZheng follows through ConvertJE.
            if ((coefficient == "已定价的综合单价") || (coefficient == "0") || string.IsNullOrEmpty(coefficient))
            {
                PDFGenerate1.AddToCell2_Right(PDFGenerate.ConvertFl(coefficient), 1, 1);
                PDFGenerate1.AddToCell2("");
            }
            else
            {
                PDFGenerate1.AddToCell2_Right(coefficient + "%", 1, 1);
                PDFGenerate1.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("TiaoZheng")), 1, 1);
            }
            PDFGenerate1.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("JinE")), 1, 1);
        }

        /// <summary>
        /// Holds the element under test so that MatchesAmount can serve as a Predicate for
        /// List.Find; SourceElement must be set before Find runs, or the comparison dereferences
        /// null.
        /// </summary>
        private sealed class RowMatcher
        {
            /// <summary>
            /// Assigned once per summary before Find; the predicate reads it again for every
            /// candidate in the list.
            /// </summary>
            public XmlElement SourceElement;

            /// <summary>
            /// True when the candidate and the source have numerically equal ShuLiang values, an
            /// empty value counting as 0. It throws if any other value does not parse as a decimal.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool MatchesAmount(XmlElement TreeNob) =>
                (decimal.Parse(TreeNob.GetAttribute("ShuLiang") == "" ? "0" : TreeNob.GetAttribute("ShuLiang")) == decimal.Parse(this.SourceElement.GetAttribute("ShuLiang") == "" ? "0" : this.SourceElement.GetAttribute("ShuLiang")));
        }
    }
}
