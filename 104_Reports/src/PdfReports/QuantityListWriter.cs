/*
 * Builds a PDF section of per-project blocks, each with heading cells, a six-column header row and
 * fee rows. WriteQdfyjs creates the section. It first lets WriteMX write blocks for the caller's
 * qdmxlst nodes, then writes the same kind of block for each 单位工程 node in globalCache.doc_temp. In
 * each block, the child 单位工程 attributes are multiplied by the child's 工程定额基价, rounded to cents and
 * summed per fee; rates come only from the last child's 节信息. WriteFeeRows writes one row per fee
 * key present in fyhzlst, and the static PartOne–PartThree fields carry text into the 工程总造价 row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using StringResources;

namespace PdfReports
{
    /// <summary>
    /// Has only static members, so no instance is needed; WriteQdfyjs is the public entry point and
    /// the other methods are private helpers it calls.
    /// </summary>
    public class QuantityListWriter
    {
        /// <summary>
        /// Set from the 费用 attribute of the 建筑安装 entry in WriteFeeRows and read back when the 工程总造价
        /// row is written. Being static, it keeps its value between blocks and calls, and is null
        /// until first set, which string concatenation shows as empty text.
        /// </summary>
        public static string PartOne;
        /// <summary>
        /// Holds the 费用 attribute of the 单位工程费 entry for the 工程总造价 row, with the same lifetime as
        /// PartOne.
        /// </summary>
        public static string PartTwo;
        /// <summary>
        /// Holds the 费用 attribute of the 其中税金 entry for the 工程总造价 row, with the same lifetime as
        /// PartOne.
        /// </summary>
        public static string PartThree;

        /// <summary>
        /// Jsfs picks the section title: exactly "0" gives the first title, with 单位：元 after the
        /// project name; any other value, null included, gives the second. filemc appears only in
        /// the opening paragraph. qdmxlst must hold XmlElement nodes because WriteMX casts each
        /// one, and fyhzlst decides which fee rows appear in every block.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteQdfyjs(PDFGenerate pdfGenerate, GlobalCache globalCache, string Jsfs, string filemc, ArrayList qdmxlst, Dictionary<string, XmlElement> fyhzlst)
        {
            // Assigned in both branches below; the same section receives the opening paragraph
            // here and the table at the end.
            Section chap = null;
            if (Jsfs == "0")
            {
                chap = pdfGenerate.CreateSection("表三： 分部分项工程费计价表(清单计价格式)", 1, globalCache.chap);
                // The font set here applies to the paragraph created next; the table font is set
                // separately by the later call with 9.
                pdfGenerate.SetFont("SimSun", 18, 1);
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程名称：" + filemc + "                                   单位：元"), chap); //初始段落中显示单位
            }
            else
            {
                // Any Jsfs other than "0" lands here; the project-name line is padded with spaces
                // instead of ending in a unit label.
                chap = pdfGenerate.CreateSection("（六）分部分项工程计价表(清单计价格式)", 1, globalCache.chap);
                pdfGenerate.SetFont("SimSun", 18, 1);
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程名称：" + filemc + "                                                      "), chap); //初始段落中显示单位
            }

            // Relative widths for the six columns, 14 units in total: the first column gets 1/14
            // of the width and the third, the widest, 4/14. WriteHeaderRow and each ordinary fee
            // row add six cells to match this count.
            float[] colsWidths = { 1f, 3f, 4f, 2f, 2f, 2f };
            // Created before any block is written and added to chap only at the end, after WriteMX
            // and the loop below have run.
            PdfPTable wytf = pdfGenerate.CreatePDFTable(6, colsWidths);
            pdfGenerate.SetFont("SimSun", 9);

            // Read from the template document held by globalCache and passed on to WriteMX.
            XmlNode node_feiye = globalCache.ReadNode_Temp("/gcqdList/分部分项清单表式二");
            // Blocks for the caller's list are written first, so they appear above the blocks
            // built from globalCache.doc_temp below.
            WriteMX(pdfGenerate, globalCache, qdmxlst, node_feiye, fyhzlst);

            // Second source of blocks: each 单位工程 element directly under 分部分项清单表式二 in doc_temp,
            // whose own 单位工程 children supply the per-item amounts.
            XmlNodeList dbs = globalCache.doc_temp.SelectNodes("/gcqdList/分部分项清单表式二/单位工程");
            foreach (XmlNode db in dbs)
            {
                // Running totals for this block only; they restart at zero for each db, so no
                // amount carries over from one block to the next.
                decimal QF企业管理费 = 0;
                decimal QF利润 = 0;
                decimal QF安全文明施工费 = 0;
                decimal QF农民工工伤保险费 = 0;
                decimal QF防护围栏费 = 0;
                decimal QF栽植措施费 = 0;
                decimal QF绿化工程费 = 0;
                decimal QF改造措施项目费 = 0;
                decimal QF货物运输费 = 0;
                decimal QF扩大面积改造措施项目费 = 0;
                decimal QF拆除工程费 = 0;
                decimal QF运费 = 0;
                decimal QF其他费一 = 0;
                decimal QF其他费二 = 0;
                decimal QF其他费三 = 0;
                decimal QF单位工程费 = 0;
                decimal QF其中税金 = 0;
                decimal QF工程总造价 = 0;

                // Rates start at zero and stay zero unless the 节信息 of the last child below has a
                // matching 节编码; a rate left at zero is still printed.
                decimal QF企业管理费率 = 0;
                decimal QF利润率 = 0;
                decimal QF安全文明施工费率 = 0;
                decimal QF农民工工伤保险费率 = 0;
                decimal QF防护围栏费率 = 0;
                decimal QF栽植措施费率 = 0;
                decimal QF改造措施项目费率 = 0;
                decimal QF货物运输费率 = 0;
                decimal QF扩大面积改造措施项目费率 = 0;
                decimal QF拆除工程费率 = 0;
                decimal QF运费率 = 0;
                decimal QF其他费一率 = 0;
                decimal QF其他费二率 = 0;
                decimal QF其他费三率 = 0;
                decimal QF建筑安装费率 = 0;
                decimal QF单位工程费率 = 0;
                decimal QF其中税金率 = 0;

                // The cast holds because an XPath element step such as 单位工程 selects only element
                // nodes.
                XmlElement db0 = (XmlElement)db;

                double dehj = System.Convert.ToDouble(db0.GetAttribute("定额基价合计") == "" ? "0" : db0.GetAttribute("定额基价合计"));
                // Used only to decide whether the block is shown; the heading later prints the raw
                // attribute text, not this number.
                double qdzjhj = System.Convert.ToDouble(db0.GetAttribute("清单造价合计") == "" ? "0" : db0.GetAttribute("清单造价合计"));
                // For example, 清单造价合计 of "" or "0.00" parses to 0, and the whole block, heading
                // included, is skipped even when dehj is nonzero.
                if (qdzjhj == 0)
                    continue; //分部分项为空时不显示应用该子集

                // The font is set again before each heading, so the block's look does not depend
                // on what was written before it.
                pdfGenerate.SetFont("SimSun", 9);
                // Nine borderless, left-aligned heading cells come before the column header, and
                // two of them are empty strings. The project name comes from globalCache; the rest
                // comes from attributes of db0.
                pdfGenerate.AddToCell2_NoBoard_Left("工程名称：" + globalCache.strDwgcMC, 1, 2);
                pdfGenerate.AddToCell2_NoBoard_Left("单项工程量汇总表", 1, 2);
                pdfGenerate.AddToCell2_NoBoard_Left("", 1, 2);
                pdfGenerate.AddToCell2_NoBoard_Left("单项工程名称：" + db0.GetAttribute("工程名称"), 1, 2);
                // Both the label and the attribute name come from Text, so this cell depends
                // entirely on the string table.
                pdfGenerate.AddToCell2_NoBoard_Left(Text(239132) + db0.GetAttribute(Text(137304)), 1, 2);
                pdfGenerate.AddToCell2_NoBoard_Left("", 1, 2);
                pdfGenerate.AddToCell2_NoBoard_Left(Text(239142) + db0.GetAttribute(Text(139694)), 1, 2);
                // Shows dehj, the parsed 定额基价合计, through ConvertJE, while the next cell prints the
                // 清单造价合计 attribute text exactly as stored.
                pdfGenerate.AddToCell2_NoBoard_Left("金额：" + PDFGenerate.ConvertJE(dehj.ToString()), 1, 2);
                pdfGenerate.AddToCell2_NoBoard_Left("单位：" + db0.GetAttribute("清单造价合计"), 1, 2);
                // The column header row follows the heading cells and precedes the fee rows of
                // this block.
                WriteHeaderRow(pdfGenerate);
                // i counts children from 1, so the child for which i equals the child count, the
                // last one, supplies the rates. With three children, the rates are read only on
                // the third pass.
                int i = 1;
                // Amounts are accumulated over every child, while the rates come from one child
                // only.
                foreach (XmlNode n in db0.SelectNodes("单位工程"))
                {
                    XmlElement xe0 = (XmlElement)n;
                    // The node list is selected again on each pass. With no children the loop body
                    // never runs, so every rate and amount stays zero, yet the fee rows are still
                    // written.
                    if (i == db0.SelectNodes("单位工程").Count)
                    {
                        string gcbm = xe0.GetAttribute("工程编码");
                        // Returns the 节信息 of the first top-level 单位工程 whose 工程编码 equals this
                        // child's code; an unknown code gives null and the rates stay zero. The
                        // code sits between double quotes in the expression, so it must not itself
                        // contain one.
                        XmlNode node0 = globalCache.doc_temp.SelectSingleNode("/gcqdList/分部分项清单表式二/单位工程[@工程编码=\"" + gcbm + "\"]/节信息");

                        if (node0 != null)
                        {
                            // Each child of 节信息 is cast to XmlElement, so 节信息 is expected to hold
                            // only elements; a text or comment child would fail the cast.
                            foreach (XmlNode n1 in node0.ChildNodes)
                            {
                                XmlElement xe1 = (XmlElement)n1;
                                // Lowercased so that codes differing only in letter case still
                                // match. The comparisons below are independent, so when two
                                // children share a code the later one wins.
                                string jbm = xe1.GetAttribute("节编码").ToLower();

                                // Each 节编码 sets at most one rate from its 节价 attribute; the first
                                // code is written literally and the rest come from Text. A code
                                // that matches none is ignored.
                                if (jbm == "0107") QF企业管理费率 = ToDecimal(xe1, "节价");
                                if (jbm == Text(204710)) QF利润率 = ToDecimal(xe1, "节价");
                                if (jbm == Text(204988)) QF安全文明施工费率 = ToDecimal(xe1, "节价");
                                if (jbm == Text(204762)) QF农民工工伤保险费率 = ToDecimal(xe1, "节价");
                                if (jbm == Text(204870)) QF防护围栏费率 = ToDecimal(xe1, "节价");
                                if (jbm == Text(240006)) QF栽植措施费率 = ToDecimal(xe1, "节价");
                                if (jbm == Text(204916)) QF改造措施项目费率 = ToDecimal(xe1, "节价");
                                if (jbm == Text(204964)) QF货物运输费率 = ToDecimal(xe1, "节价");
                                if (jbm == Text(240020)) QF扩大面积改造措施项目费率 = ToDecimal(xe1, "节价");
                                if (jbm == Text(240028)) QF拆除工程费率 = ToDecimal(xe1, "节价");
                                if (jbm == Text(240042)) QF运费率 = ToDecimal(xe1, "节价");
                                if (jbm == Text(240070)) QF其他费一率 = ToDecimal(xe1, "节价");
                                if (jbm == Text(240084)) QF其他费二率 = ToDecimal(xe1, "节价");
                                if (jbm == Text(240102)) QF其他费三率 = ToDecimal(xe1, "节价");
                                if (jbm == Text(240116)) QF建筑安装费率 = ToDecimal(xe1, "节价");
                                if (jbm == Text(240128)) QF单位工程费率 = ToDecimal(xe1, "节价");
                                if (jbm == Text(240140)) QF其中税金率 = ToDecimal(xe1, "节价");
                            }
                        }
                    }

                    // bj multiplies every fee amount below except 表格一金额. A missing 工程定额基价 makes bj
                    // 0 and zeroes those amounts for this child.
                    decimal bj = ToDecimal(xe0, "工程定额基价");

                    // Each child's product is rounded to 2 places before it is added, so two
                    // children with 0.005 each give 0.01 + 0.01 = 0.02, where rounding the sum
                    // would give 0.01. AwayFromZero turns 2.345 into 2.35, where the default
                    // banker's rounding gives 2.34.
                    QF企业管理费 += Math.Round(ToDecimal(xe0, "工程定额基价合计") * bj, 2, MidpointRounding.AwayFromZero);

                    QF利润 += Math.Round(ToDecimal(xe0, "工程综合基价合计") * bj, 2, MidpointRounding.AwayFromZero);

                    QF安全文明施工费 += Math.Round(ToDecimal(xe0, "工程定额税金基价合计") * bj, 2, MidpointRounding.AwayFromZero);

                    // Two attributes are added first and then multiplied by bj once, so the
                    // rounding applies to the combined product.
                    QF农民工工伤保险费 += Math.Round((ToDecimal(xe0, Text(134178)) + ToDecimal(xe0, Text(141800))) * bj, 2, MidpointRounding.AwayFromZero);

                    QF防护围栏费 += Math.Round(ToDecimal(xe0, Text(139904)) * bj, 2, MidpointRounding.AwayFromZero);

                    QF栽植措施费 += Math.Round(ToDecimal(xe0, Text(243446)) * bj, 2, MidpointRounding.AwayFromZero);

                    // Sums three attributes before multiplying; the same three feed the next three
                    // totals separately. Per-child rounding can make them differ: products of
                    // 0.004, 0.004 and 0 round to 0.01 here but to 0 + 0 + 0 in the separate
                    // totals.
                    QF绿化工程费 += Math.Round((ToDecimal(xe0, "工程安全文明施工费") + ToDecimal(xe0, "工程农民工工伤保险费") + ToDecimal(xe0, "工程农民工工伤保险费二次平衡")) * bj, 2, MidpointRounding.AwayFromZero);

                    QF改造措施项目费 += Math.Round(ToDecimal(xe0, "工程安全文明施工费") * bj, 2, MidpointRounding.AwayFromZero);

                    QF货物运输费 += Math.Round(ToDecimal(xe0, "工程农民工工伤保险费") * bj, 2, MidpointRounding.AwayFromZero);

                    QF扩大面积改造措施项目费 += Math.Round(ToDecimal(xe0, "工程农民工工伤保险费二次平衡") * bj, 2, MidpointRounding.AwayFromZero);

                    QF拆除工程费 += Math.Round(ToDecimal(xe0, Text(243458)) * bj, 2, MidpointRounding.AwayFromZero);

                    QF运费 += Math.Round(ToDecimal(xe0, Text(243472)) * bj, 2, MidpointRounding.AwayFromZero);

                    QF其他费一 += Math.Round(ToDecimal(xe0, Text(243486)) * bj, 2, MidpointRounding.AwayFromZero);

                    QF其他费二 += Math.Round(ToDecimal(xe0, Text(243500)) * bj, 2, MidpointRounding.AwayFromZero);

                    QF其他费三 += Math.Round(ToDecimal(xe0, Text(242862)) * bj, 2, MidpointRounding.AwayFromZero);

                    QF单位工程费 += Math.Round(ToDecimal(xe0, Text(149388)) * bj, 2, MidpointRounding.AwayFromZero);

                    QF其中税金 += Math.Round(ToDecimal(xe0, Text(149396)) * bj, 2, MidpointRounding.AwayFromZero);

                    // Unlike the other totals, 表格一金额 is not multiplied by bj; it is only rounded
                    // and summed.
                    QF工程总造价 += Math.Round(ToDecimal(xe0, "表格一金额"), 2, MidpointRounding.AwayFromZero);

                    // Incremented only after the rate check, so the comparison above sees the
                    // 1-based position of the current child.
                    i++;
                }
                // The arguments are positional and all decimal, so a swapped pair would still
                // compile; the order must match the parameter list of WriteFeeRows.
                WriteFeeRows(pdfGenerate, globalCache, fyhzlst,
                    QF企业管理费, QF企业管理费率, QF利润, QF利润率, QF安全文明施工费, QF安全文明施工费率,
                    QF农民工工伤保险费, QF农民工工伤保险费率, QF防护围栏费, QF防护围栏费率, QF栽植措施费, QF栽植措施费率,
                    QF绿化工程费,
                    QF改造措施项目费, QF改造措施项目费率, QF货物运输费, QF货物运输费率, QF扩大面积改造措施项目费, QF扩大面积改造措施项目费率,
                    QF拆除工程费, QF拆除工程费率, QF运费, QF运费率,
                    QF其他费一, QF其他费一率, QF其他费二, QF其他费二率, QF其他费三, QF其他费三率,
                    0m, QF建筑安装费率, QF单位工程费, QF单位工程费率, QF其中税金, QF其中税金率, QF工程总造价);
            }

            // The table joins the section only after every block from both sources has been
            // written.
            pdfGenerate.AddInSection(wytf, chap);
            pdfGenerate.NewSectionPage(chap);
        }

        /// <summary>
        /// Resets the font, then writes the six column titles left to right, one for each entry in
        /// the widths array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteHeaderRow(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("SimSun", 9);
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目编码");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("项目特征描述");
            pdfGenerate.AddToCell2("计量单位");
            pdfGenerate.AddToCell2("工程量");
        }

        /// <summary>
        /// Writes a row for each fee key found in fyhzlst, in this fixed order; a fee whose key is
        /// absent gets no row. An ordinary row has six cells: the name, the entry's 费用 and 计算公式,
        /// the rate through ConvertFl, the amount rounded to 2 places through ConvertJE, and 备注.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteFeeRows(PDFGenerate pdfGenerate, GlobalCache globalCache, Dictionary<string, XmlElement> fyhzlst,
                decimal QF企业管理费, decimal QF企业管理费率,
                decimal QF利润, decimal QF利润率,
                decimal QF安全文明施工费, decimal QF安全文明施工费率,
                decimal QF农民工工伤保险费, decimal QF农民工工伤保险费率,
                decimal QF防护围栏费, decimal QF防护围栏费率,
                decimal QF栽植措施费, decimal QF栽植措施费率,
                decimal QF绿化工程费,
                decimal QF改造措施项目费, decimal QF改造措施项目费率,
                decimal QF货物运输费, decimal QF货物运输费率,
                decimal QF扩大面积改造措施项目费, decimal QF扩大面积改造措施项目费率,
                decimal QF拆除工程费, decimal QF拆除工程费率,
                decimal QF运费, decimal QF运费率,
                decimal QF其他费一, decimal QF其他费一率,
                decimal QF其他费二, decimal QF其他费二率,
                decimal QF其他费三, decimal QF其他费三率,
                decimal QF备用, decimal QF建筑安装费率,
                decimal QF单位工程费, decimal QF单位工程费率,
                decimal QF其中税金, decimal QF其中税金率,
                decimal QF工程总造价)
        {
            // Dictionary<string, …> with the default comparer matches keys ordinally and
            // case-sensitively, so the caller's keys must equal these names character for
            // character unless it built the dictionary with another comparer.
            if (fyhzlst.ContainsKey("企业管理费"))
            {
                XmlElement xx9h = fyhzlst["企业管理费"];
                pdfGenerate.AddToCell2("企业管理费");
                pdfGenerate.AddToCell2_Left(xx9h.GetAttribute("费用"), 1, 1);
                pdfGenerate.AddToCell2_Left(xx9h.GetAttribute("计算公式"), 1, 1);
                // The rate reaches ConvertFl as the decimal's own string form, for example 0.05m
                // gives "0.05", so the scale read from 节价 is kept.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(QF企业管理费率.ToString()), 1, 1);
                // Every addend was already rounded to 2 places, so the sum has at most 2 decimals
                // and this rounding leaves it as it is.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(QF企业管理费, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2(xx9h.GetAttribute("备注"));
            }
            if (fyhzlst.ContainsKey("利润"))
            {
                XmlElement xzg = fyhzlst["利润"];
                pdfGenerate.AddToCell2("利润");
                pdfGenerate.AddToCell2_Left(xzg.GetAttribute("费用"), 1, 1);
                pdfGenerate.AddToCell2_Left(xzg.GetAttribute("计算公式"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(QF利润率.ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(QF利润, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2(xzg.GetAttribute("备注"));
            }
            if (fyhzlst.ContainsKey("安全文明施工费"))
            {
                XmlElement xaqwmsg = fyhzlst["安全文明施工费"];
                pdfGenerate.AddToCell2("安全文明施工费");
                pdfGenerate.AddToCell2_Left(xaqwmsg.GetAttribute("费用"), 1, 1);
                pdfGenerate.AddToCell2_Left(xaqwmsg.GetAttribute("计算公式"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(QF安全文明施工费率.ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(QF安全文明施工费, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2(xaqwmsg.GetAttribute("备注"));
            }
            if (fyhzlst.ContainsKey("农民工工伤保险费"))
            {
                XmlElement xnmggsbxf = fyhzlst["农民工工伤保险费"];
                pdfGenerate.AddToCell2("农民工工伤保险费");
                pdfGenerate.AddToCell2_Left(xnmggsbxf.GetAttribute("费用"), 1, 1);
                pdfGenerate.AddToCell2_Left(xnmggsbxf.GetAttribute("计算公式"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(QF农民工工伤保险费率.ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(QF农民工工伤保险费, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2(xnmggsbxf.GetAttribute("备注"));
            }
            if (fyhzlst.ContainsKey("防护围栏费"))
            {
                XmlElement xfhwlf = fyhzlst["防护围栏费"];
                pdfGenerate.AddToCell2("防护围栏费");
                pdfGenerate.AddToCell2_Left(xfhwlf.GetAttribute("费用"), 1, 1);
                pdfGenerate.AddToCell2_Left(xfhwlf.GetAttribute("计算公式"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(QF防护围栏费率.ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(QF防护围栏费, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2(xfhwlf.GetAttribute("备注"));
            }
            if (fyhzlst.ContainsKey("栽植措施费"))
            {
                XmlElement xzzcsf = fyhzlst["栽植措施费"];
                pdfGenerate.AddToCell2("栽植措施费");
                pdfGenerate.AddToCell2_Left(xzzcsf.GetAttribute("费用"), 1, 1);
                pdfGenerate.AddToCell2_Left(xzzcsf.GetAttribute("计算公式"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(QF栽植措施费率.ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(QF栽植措施费, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2(xzzcsf.GetAttribute("备注"));
            }
            // Unlike the other rows, the formula and rate cells take fixed strings from Text
            // rather than the entry's attributes or a computed rate; no rate parameter exists for
            // this fee.
            if (fyhzlst.ContainsKey("绿化工程费"))
            {
                XmlElement xlhgcf = fyhzlst["绿化工程费"];
                pdfGenerate.AddToCell2("绿化工程费");
                pdfGenerate.AddToCell2_Left(xlhgcf.GetAttribute("费用"), 1, 1);
                pdfGenerate.AddToCell2_Left(Text(240150), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(Text(148766)), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(QF绿化工程费, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2(xlhgcf.GetAttribute("备注"));
            }
            if (fyhzlst.ContainsKey("改造措施项目费"))
            {
                XmlElement xgzcscm = fyhzlst["改造措施项目费"];
                pdfGenerate.AddToCell2("改造措施项目费");
                pdfGenerate.AddToCell2_Left(xgzcscm.GetAttribute("费用"), 1, 1);
                pdfGenerate.AddToCell2_Left(xgzcscm.GetAttribute("计算公式"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(QF改造措施项目费率.ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(QF改造措施项目费, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2(xgzcscm.GetAttribute("备注"));
            }
            if (fyhzlst.ContainsKey("货物运输费"))
            {
                XmlElement xhwysf = fyhzlst["货物运输费"];
                pdfGenerate.AddToCell2("货物运输费");
                pdfGenerate.AddToCell2_Left(xhwysf.GetAttribute("费用"), 1, 1);
                pdfGenerate.AddToCell2_Left(xhwysf.GetAttribute("计算公式"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(QF货物运输费率.ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(QF货物运输费, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2(xhwysf.GetAttribute("备注"));
            }
            if (fyhzlst.ContainsKey("扩大面积改造措施项目费"))
            {
                XmlElement xkdmjgzcscm = fyhzlst["扩大面积改造措施项目费"];
                pdfGenerate.AddToCell2("扩大面积改造措施项目费");
                pdfGenerate.AddToCell2_Left(xkdmjgzcscm.GetAttribute("费用"), 1, 1);
                pdfGenerate.AddToCell2_Left(xkdmjgzcscm.GetAttribute("计算公式"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(QF扩大面积改造措施项目费率.ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(QF扩大面积改造措施项目费, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2(xkdmjgzcscm.GetAttribute("备注"));
            }
            if (fyhzlst.ContainsKey("拆除工程费"))
            {
                XmlElement xccgcf = fyhzlst["拆除工程费"];
                pdfGenerate.AddToCell2("拆除工程费");
                pdfGenerate.AddToCell2_Left(xccgcf.GetAttribute("费用"), 1, 1);
                pdfGenerate.AddToCell2_Left(xccgcf.GetAttribute("计算公式"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(QF拆除工程费率.ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(QF拆除工程费, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2(xccgcf.GetAttribute("备注"));
            }
            if (fyhzlst.ContainsKey("运费"))
            {
                XmlElement xyf = fyhzlst["运费"];
                pdfGenerate.AddToCell2("运费");
                pdfGenerate.AddToCell2_Left(xyf.GetAttribute("费用"), 1, 1);
                pdfGenerate.AddToCell2_Left(xyf.GetAttribute("计算公式"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(QF运费率.ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(QF运费, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2(xyf.GetAttribute("备注"));
            }
            // These three fee names come from Text and serve both as the dictionary key and as the
            // row label, so key and label always agree.
            if (fyhzlst.ContainsKey(Text(148814)))
            {
                XmlElement xqtf1 = fyhzlst[Text(148814)];
                pdfGenerate.AddToCell2(Text(148814));
                pdfGenerate.AddToCell2_Left(xqtf1.GetAttribute("费用"), 1, 1);
                pdfGenerate.AddToCell2_Left(xqtf1.GetAttribute("计算公式"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(QF其他费一率.ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(QF其他费一, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2(xqtf1.GetAttribute("备注"));
            }
            if (fyhzlst.ContainsKey(Text(148828)))
            {
                XmlElement xqtf2 = fyhzlst[Text(148828)];
                pdfGenerate.AddToCell2(Text(148828));
                pdfGenerate.AddToCell2_Left(xqtf2.GetAttribute("费用"), 1, 1);
                pdfGenerate.AddToCell2_Left(xqtf2.GetAttribute("计算公式"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(QF其他费二率.ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(QF其他费二, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2(xqtf2.GetAttribute("备注"));
            }
            if (fyhzlst.ContainsKey(Text(148842)))
            {
                XmlElement xqtf3 = fyhzlst[Text(148842)];
                pdfGenerate.AddToCell2(Text(148842));
                pdfGenerate.AddToCell2_Left(xqtf3.GetAttribute("费用"), 1, 1);
                pdfGenerate.AddToCell2_Left(xqtf3.GetAttribute("计算公式"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(QF其他费三率.ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(QF其他费三, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2(xqtf3.GetAttribute("备注"));
            }
            // Besides writing its row, stores the entry's 费用 in PartOne for the 工程总造价 row. If the
            // key is absent, PartOne keeps whatever an earlier block or call left there.
            if (fyhzlst.ContainsKey("建筑安装"))
            {
                XmlElement xajaz = fyhzlst["建筑安装"];
                PartOne = xajaz.GetAttribute("费用");
                pdfGenerate.AddToCell2("建筑安装");
                pdfGenerate.AddToCell2_Left(xajaz.GetAttribute("费用"), 1, 1);
                pdfGenerate.AddToCell2_Left(xajaz.GetAttribute("计算公式"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(QF建筑安装费率.ToString()), 1, 1);
                // The amount shown is QF企业管理费 plus QF绿化工程费; for example, 120.50 + 30.25 is passed
                // to ConvertJE as "150.75".
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(QF企业管理费 + QF绿化工程费, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2(xajaz.GetAttribute("备注"));
            }
            if (fyhzlst.ContainsKey("单位工程费"))
            {
                XmlElement xdwgcf = fyhzlst["单位工程费"];
                // Sets PartTwo in the same way PartOne is set above.
                PartTwo = xdwgcf.GetAttribute("费用");
                pdfGenerate.AddToCell2("单位工程费");
                pdfGenerate.AddToCell2_Left(xdwgcf.GetAttribute("费用"), 1, 1);
                pdfGenerate.AddToCell2_Left(xdwgcf.GetAttribute("计算公式"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(QF单位工程费率.ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(QF单位工程费, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2(xdwgcf.GetAttribute("备注"));
            }
            if (fyhzlst.ContainsKey("其中税金"))
            {
                XmlElement xqzsj = fyhzlst["其中税金"];
                // PartThree is set last of the three, so all three parts come from this call only
                // when all three keys are present.
                PartThree = xqzsj.GetAttribute("费用");
                pdfGenerate.AddToCell2("其中税金");
                pdfGenerate.AddToCell2_Left(xqzsj.GetAttribute("费用"), 1, 1);
                pdfGenerate.AddToCell2_Left(xqzsj.GetAttribute("计算公式"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(QF其中税金率.ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(QF其中税金, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2(xqzsj.GetAttribute("备注"));
            }
            // Written last so that PartOne, PartTwo and PartThree have already been updated by the
            // rows above in this call.
            if (fyhzlst.ContainsKey("工程总造价"))
            {
                XmlElement xgczzj = fyhzlst["工程总造价"];
                // This row makes five cell calls rather than six, and its first cell goes through
                // the overload that takes two extra arguments.
                pdfGenerate.AddToCell2(Text(5256), 1, 2);
                // Joins the three stored 费用 texts with semicolons: A, B and C give "A;B;C", and a
                // null first part gives ";B;C".
                pdfGenerate.AddToCell2_Left(PartOne + ";" + PartTwo + ";" + PartThree, 1, 1);
                // The rate cell uses the same fixed Text string as the 绿化工程费 row.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(Text(148766)), 1, 1);
                // QF工程总造价 is the sum of each child's rounded 表格一金额, not the sum of the fee rows
                // above.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(QF工程总造价, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2(xgczzj.GetAttribute("备注"));
            }
        }

        /// <summary>
        /// Writes one block for each node in qdmxlst, in list order, in the same way as the
        /// doc_temp loop in WriteQdfyjs. A non-element entry throws at the cast, a null entry
        /// throws at the first attribute read, and blocks with a zero 清单造价合计 are skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteMX(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList qdmxlst, XmlNode node_feiye, Dictionary<string, XmlElement> fyhzlst)
        {
            foreach (XmlNode xmlNode_db in qdmxlst)
            {
                // Declared inside the loop, so each list node starts its totals from zero.
                decimal QF企业管理费 = 0;
                decimal QF利润 = 0;
                decimal QF安全文明施工费 = 0;
                decimal QF农民工工伤保险费 = 0;
                decimal QF防护围栏费 = 0;
                decimal QF栽植措施费 = 0;
                decimal QF绿化工程费 = 0;
                decimal QF改造措施项目费 = 0;
                decimal QF货物运输费 = 0;
                decimal QF扩大面积改造措施项目费 = 0;
                decimal QF拆除工程费 = 0;
                decimal QF运费 = 0;
                decimal QF其他费一 = 0;
                decimal QF其他费二 = 0;
                decimal QF其他费三 = 0;
                decimal QF单位工程费 = 0;
                decimal QF其中税金 = 0;
                decimal QF工程总造价 = 0;

                decimal QF企业管理费率 = 0;
                decimal QF利润率 = 0;
                decimal QF安全文明施工费率 = 0;
                decimal QF农民工工伤保险费率 = 0;
                decimal QF防护围栏费率 = 0;
                decimal QF栽植措施费率 = 0;
                decimal QF改造措施项目费率 = 0;
                decimal QF货物运输费率 = 0;
                decimal QF扩大面积改造措施项目费率 = 0;
                decimal QF拆除工程费率 = 0;
                decimal QF运费率 = 0;
                decimal QF其他费一率 = 0;
                decimal QF其他费二率 = 0;
                decimal QF其他费三率 = 0;
                decimal QF建筑安装费率 = 0;
                decimal QF单位工程费率 = 0;
                decimal QF其中税金率 = 0;

                XmlElement xe0 = (XmlElement)xmlNode_db;
                // Parsed the same way as in WriteQdfyjs: an empty value becomes "0", and other
                // text is parsed with the current culture.
                double dwjghj = System.Convert.ToDouble(xe0.GetAttribute("定额基价合计") == "" ? "0" : xe0.GetAttribute("定额基价合计"));
                double dwqdzjhj = System.Convert.ToDouble(xe0.GetAttribute("清单造价合计") == "" ? "0" : xe0.GetAttribute("清单造价合计"));
                if (dwqdzjhj == 0)
                    continue; //分部分项为空时不显示应用该子集

                pdfGenerate.SetFont("SimSun", 9);
                pdfGenerate.AddToCell2_NoBoard_Left("工程名称：" + globalCache.strDwgcMC, 1, 2);
                pdfGenerate.AddToCell2_NoBoard_Left("单项工程量汇总表", 1, 2);
                pdfGenerate.AddToCell2_NoBoard_Left("", 1, 2);
                pdfGenerate.AddToCell2_NoBoard_Left("单项工程名称：" + xe0.GetAttribute("工程名称"), 1, 2);
                pdfGenerate.AddToCell2_NoBoard_Left(Text(239132) + xe0.GetAttribute(Text(137304)), 1, 2);
                pdfGenerate.AddToCell2_NoBoard_Left("", 1, 2);
                pdfGenerate.AddToCell2_NoBoard_Left(Text(239142) + xe0.GetAttribute(Text(139694)), 1, 2);
                pdfGenerate.AddToCell2_NoBoard_Left("金额：" + PDFGenerate.ConvertJE(dwjghj.ToString()), 1, 2);
                pdfGenerate.AddToCell2_NoBoard_Left("单位：" + xe0.GetAttribute("清单造价合计"), 1, 2);
                WriteHeaderRow(pdfGenerate);
                int i = 1;
                // The children come from the list node, but the rate lookup for the last child
                // still searches doc_temp by 工程编码, so rates always come from the template
                // document.
                foreach (XmlNode xmlNode_xx in xe0.SelectNodes("单位工程"))
                {
                    XmlElement xe1 = (XmlElement)xmlNode_xx;
                    if (i == xe0.SelectNodes("单位工程").Count)
                    {
                        string gcbm = xe1.GetAttribute("工程编码");
                        // Same lookup as in WriteQdfyjs: a code not found under 分部分项清单表式二 gives
                        // null and leaves every rate at zero.
                        XmlNode node0 = globalCache.doc_temp.SelectSingleNode("/gcqdList/分部分项清单表式二/单位工程[@工程编码=\"" + gcbm + "\"]/节信息");
                        if (node0 != null)
                        {
                            foreach (XmlNode n in node0.ChildNodes)
                            {
                                XmlElement xe = (XmlElement)n;
                                string jbm = xe.GetAttribute("节编码").ToLower();

                                if (jbm == "0107") QF企业管理费率 = ToDecimal(xe, "节价");
                                if (jbm == Text(204710)) QF利润率 = ToDecimal(xe, "节价");
                                if (jbm == Text(204988)) QF安全文明施工费率 = ToDecimal(xe, "节价");
                                if (jbm == Text(204762)) QF农民工工伤保险费率 = ToDecimal(xe, "节价");
                                if (jbm == Text(204870)) QF防护围栏费率 = ToDecimal(xe, "节价");
                                if (jbm == Text(240006)) QF栽植措施费率 = ToDecimal(xe, "节价");
                                if (jbm == Text(204916)) QF改造措施项目费率 = ToDecimal(xe, "节价");
                                if (jbm == Text(204964)) QF货物运输费率 = ToDecimal(xe, "节价");
                                if (jbm == Text(240020)) QF扩大面积改造措施项目费率 = ToDecimal(xe, "节价");
                                if (jbm == Text(240028)) QF拆除工程费率 = ToDecimal(xe, "节价");
                                if (jbm == Text(240042)) QF运费率 = ToDecimal(xe, "节价");
                                if (jbm == Text(240070)) QF其他费一率 = ToDecimal(xe, "节价");
                                if (jbm == Text(240084)) QF其他费二率 = ToDecimal(xe, "节价");
                                if (jbm == Text(240102)) QF其他费三率 = ToDecimal(xe, "节价");
                                if (jbm == Text(240116)) QF建筑安装费率 = ToDecimal(xe, "节价");
                                if (jbm == Text(240128)) QF单位工程费率 = ToDecimal(xe, "节价");
                                if (jbm == Text(240140)) QF其中税金率 = ToDecimal(xe, "节价");
                            }
                        }
                    }

                    // As in WriteQdfyjs, a missing 工程定额基价 makes bj 0 and zeroes this child's fee
                    // amounts.
                    decimal bj = ToDecimal(xe1, "工程定额基价");

                    QF企业管理费 += Math.Round(ToDecimal(xe1, "工程定额基价合计") * bj, 2, MidpointRounding.AwayFromZero);

                    QF利润 += Math.Round(ToDecimal(xe1, "工程综合基价合计") * bj, 2, MidpointRounding.AwayFromZero);

                    QF安全文明施工费 += Math.Round(ToDecimal(xe1, "工程定额税金基价合计") * bj, 2, MidpointRounding.AwayFromZero);

                    QF农民工工伤保险费 += Math.Round((ToDecimal(xe1, Text(134198)) + ToDecimal(xe1, Text(141800))) * bj, 2, MidpointRounding.AwayFromZero);

                    QF防护围栏费 += Math.Round(ToDecimal(xe1, Text(139904)) * bj, 2, MidpointRounding.AwayFromZero);

                    QF栽植措施费 += Math.Round(ToDecimal(xe1, Text(243446)) * bj, 2, MidpointRounding.AwayFromZero);

                    QF绿化工程费 += Math.Round((ToDecimal(xe1, "工程安全文明施工费") + ToDecimal(xe1, "工程农民工工伤保险费") + ToDecimal(xe1, "工程农民工工伤保险费二次平衡")) * bj, 2, MidpointRounding.AwayFromZero);

                    QF改造措施项目费 += Math.Round(ToDecimal(xe1, "工程安全文明施工费") * bj, 2, MidpointRounding.AwayFromZero);

                    QF货物运输费 += Math.Round(ToDecimal(xe1, "工程农民工工伤保险费") * bj, 2, MidpointRounding.AwayFromZero);

                    QF扩大面积改造措施项目费 += Math.Round(ToDecimal(xe1, "工程农民工工伤保险费二次平衡") * bj, 2, MidpointRounding.AwayFromZero);

                    QF拆除工程费 += Math.Round(ToDecimal(xe1, Text(243458)) * bj, 2, MidpointRounding.AwayFromZero);

                    QF运费 += Math.Round(ToDecimal(xe1, Text(243472)) * bj, 2, MidpointRounding.AwayFromZero);

                    QF其他费一 += Math.Round(ToDecimal(xe1, Text(243486)) * bj, 2, MidpointRounding.AwayFromZero);

                    QF其他费二 += Math.Round(ToDecimal(xe1, Text(243500)) * bj, 2, MidpointRounding.AwayFromZero);

                    QF其他费三 += Math.Round(ToDecimal(xe1, Text(242862)) * bj, 2, MidpointRounding.AwayFromZero);

                    QF单位工程费 += Math.Round(ToDecimal(xe1, Text(149388)) * bj, 2, MidpointRounding.AwayFromZero);

                    QF其中税金 += Math.Round(ToDecimal(xe1, Text(149396)) * bj, 2, MidpointRounding.AwayFromZero);

                    // As in WriteQdfyjs, this total is not multiplied by bj.
                    QF工程总造价 += Math.Round(ToDecimal(xe1, "表格一金额"), 2, MidpointRounding.AwayFromZero);

                    i++;
                }
                // Same argument order as the call in WriteQdfyjs; both calls go through
                // WriteFeeRows and so share the static PartOne–PartThree fields.
                WriteFeeRows(pdfGenerate, globalCache, fyhzlst,
                    QF企业管理费, QF企业管理费率, QF利润, QF利润率, QF安全文明施工费, QF安全文明施工费率,
                    QF农民工工伤保险费, QF农民工工伤保险费率, QF防护围栏费, QF防护围栏费率, QF栽植措施费, QF栽植措施费率,
                    QF绿化工程费,
                    QF改造措施项目费, QF改造措施项目费率, QF货物运输费, QF货物运输费率, QF扩大面积改造措施项目费, QF扩大面积改造措施项目费率,
                    QF拆除工程费, QF拆除工程费率, QF运费, QF运费率,
                    QF其他费一, QF其他费一率, QF其他费二, QF其他费二率, QF其他费三, QF其他费三率,
                    0m, QF建筑安装费率, QF单位工程费, QF单位工程费率, QF其中税金, QF其中税金率, QF工程总造价);
            }
        }

        /// <summary>
        /// Reads an attribute as a decimal: missing or empty gives 0, and "12.5" gives 12.5m.
        /// Convert.ToDecimal uses the current culture, so "12,5" parses differently by locale, and
        /// text that is not a number throws FormatException.
        /// </summary>
        private static decimal ToDecimal(XmlElement element, string name)
        {
            return System.Convert.ToDecimal(element.GetAttribute(name) == "" ? "0" : element.GetAttribute(name));
        }

        /// <summary>
        /// Passes the id to StringTable.VG969pDU4y and returns the result; every label, fee code
        /// and attribute name written as Text(n) in this class goes through here.
        /// </summary>
        private static string Text(int id)
        {
            return StringTable.VG969pDU4y(id);
        }
    }
}
