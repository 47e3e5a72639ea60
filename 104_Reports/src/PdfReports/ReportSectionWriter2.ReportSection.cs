/*
 * Builds the PDF section that tabulates estimated-price subtotals for each 标段工程 block whose 特殊计价
 * value is non-zero, titled for either list pricing or fee-quota pricing depending on Jsfs.
 * WriteReportSection opens the section and a six-column table, then hands the 工程定价数据 node to
 * GetDJList. GetDJList walks that node recursively and writes header cells, column titles and fee
 * rows through the shared PDFGenerate instance. Amounts come from each block's 标段信息 children,
 * rates from the 预估价明细 entries named by the last of those children, and the list of fee rows from
 * 特殊项目金额/预估价小计 in the cache's temp document. The three static name fields carry the 3.1–3.3 row
 * names over to the 4.1 total row, so that row depends on the order of the fee rows.
 */
using System;
using System.Collections;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PdfReports
{
    public partial class ReportSectionWriter2
    {
        /// <summary>
        /// Name of the 3.1 fee row, stored when that row is written and read back by the 4.1 total
        /// row. Being static, it keeps its value across blocks and calls until the next 3.1 row
        /// overwrites it, and it is null until the first one.
        /// </summary>
        public static string FirstFieldValue;
        /// <summary>
        /// Name of the 3.2 fee row, set and read under the same rules as FirstFieldValue.
        /// </summary>
        public static string SecondFieldValue;
        /// <summary>
        /// Name of the 3.3 fee row, set and read under the same rules as FirstFieldValue.
        /// </summary>
        public static string ThirdFieldValue;

        /// <summary>
        /// 清单法预估价(02版章节模板)
        /// </summary>
        public static void WriteReportSection(PDFGenerate pdfGenerate, GlobalCache globalCache, string Jsfs)
        {
            Section section4 = null;
            // Any Jsfs other than exactly "清单计价", including null or an empty string, takes the
            // fee-quota branch. The two branches differ only in the section name and the 18-point
            // bold heading.
            if (Jsfs == "清单计价")
            {
                section4 = pdfGenerate.CreateSection("清单法预估价小计统计表", 1, globalCache.chap);
                //标题
                pdfGenerate.SetFont("simsun.ttc", 18, Font.BOLD);
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "清单法预估价单项工程汇总表"), section4);
            }
            else
            {
                section4 = pdfGenerate.CreateSection("费用定额法预估价小计统计表", 1, globalCache.chap);
                //标题
                pdfGenerate.SetFont("simsun.ttc", 18, Font.BOLD);
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "费用定额法预估价单项工程汇总表"), section4);
            }

            // Six relative widths, one per column written by table: number, name, formula, rate,
            // amount, remark. The formula column gets the largest share, 4 of 14.
            float[] colWidth3 = { 1.0f, 3.0f, 4.0f, 2.0f, 2.0f, 2.0f };
            PdfPTable pdfTable3 = pdfGenerate.CreatePDFTable(6, colWidth3);
            // Cells start in 9-point simsun; GetDJList and table set the same font again before
            // writing their own cells.
            pdfGenerate.SetFont("simsun.ttc", 9);
            // The pricing-data node from the cache's temp document is the root of the recursive
            // walk, and its 单位工程 and 标段工程 children are what GetDJList reads.
            XmlNode xmlNode = globalCache.ReadNode_Temp("工程定价数据");
            ArrayList all = new ArrayList();
            GetDJList(pdfGenerate, globalCache, all, xmlNode);
            // The table is attached only after GetDJList has written every cell through the same
            // PDFGenerate instance, and NewSectionPage is called on the finished section last.
            pdfGenerate.AddInSection(pdfTable3, section4);
            pdfGenerate.NewSectionPage(section4);
        }
        /// <summary>
        /// Writes the six column-title cells in column order. Most titles start with a newline so
        /// that they line up with the two-line 序/号 title in the first column.
        /// </summary>
        private static void table(PDFGenerate o)
        {
            o.SetFont("simsun.ttc", 9);
            o.AddToCell2("序 \n 号");
            o.AddToCell2("\n 名称");
            o.AddToCell2("\n 计算公式");
            o.AddToCell2("\n 费率");
            o.AddToCell2("\n 费用/金额");
            o.AddToCell2("备 注");
        }

        /// 兼容清单法费用定额法
        private static void GetDJList(PDFGenerate o, GlobalCache s, ArrayList all, XmlNode yy)
        {
             {
                // Recurses into each 单位工程 child first, so blocks nested below this node are
                // written before this node's own 标段工程 blocks. A node with neither kind of child
                // writes nothing.
                foreach (XmlNode b in yy.SelectNodes("单位工程"))
                {
                    GetDJList(o, s, all, b);
                }
                // Each 标段工程 child becomes one block made of a header, the column titles and the
                // fee rows. Every total and rate below starts at zero, so no block's figures leak
                // into the next.
                foreach (XmlNode X in yy.SelectNodes("标段工程"))
                {
                    // Running totals, one per fee row. Each 标段信息 entry adds its amount times
                    // 工程特价系数, rounded to cents.
                    decimal sum_qd = 0;
                    decimal sum_fy = 0;
                    decimal sum_qdjj = 0;
                    decimal sum_qdjh = 0;
                    decimal sum_qdjk = 0;
                    decimal sum_qdgz = 0;
                    decimal sum_qdzc = 0;
                    decimal sum_qdfj = 0;
                    decimal sum_qdqj = 0;
                    decimal sum_qdhb = 0;
                    decimal sum_qdya = 0;
                    decimal sum_qdyz = 0;
                    decimal sum_qddh = 0;
                    decimal sum_qddp = 0;
                    decimal sum_qdwz = 0;
                    decimal sum_qddd = 0;
                    decimal sum_qdrj = 0;
                    decimal sum_qdgc = 0;

                    decimal sum_qdfy = 0;

                    // Rates shown in the rate column, one per fee row. They stay zero unless the
                    // 预估价明细 node for the last 标段信息 entry holds the matching 属性.
                    decimal rate_qd = 0;
                    decimal rate_fy = 0;
                    decimal rate_qdjj = 0;
                    decimal rate_qdjh = 0;
                    decimal rate_qdjk = 0;
                    decimal rate_qdgz = 0;
                    decimal rate_qdqj = 0;
                    decimal rate_qdhb = 0;
                    decimal rate_qdya = 0;
                    decimal rate_qdyz = 0;
                    decimal rate_qddh = 0;
                    decimal rate_qddp = 0;
                    decimal rate_qdwz = 0;
                    decimal rate_qddd = 0;
                    decimal rate_qdrj = 0;
                    decimal rate_qdgc = 0;
                    decimal rate_qdzc = 0;
                    decimal rate_qdfy = 0;
                    // Total for the 4.1 row: the sum of each entry's 最终预估金额, rounded to cents,
                    // with no coefficient applied.
                    decimal sum = 0;
                    XmlElement e = (XmlElement)X;
                    // An empty or missing attribute reads as "0" here and in every conversion
                    // below. A non-numeric value makes Convert throw FormatException, and the
                    // report stops.
                    double jine = Convert.ToDouble(e.GetAttribute("工程金额") == "" ? "0" : e.GetAttribute("工程金额"));
                    double tssl= Convert.ToDouble(e.GetAttribute("特殊计价") == "" ? "0" : e.GetAttribute("特殊计价"));
                    // Blocks whose 特殊计价 is zero, empty or missing are skipped entirely, with no
                    // header, no titles and no rows.
                    if (tssl != 0)
                    {
                        // The font is set to 9-point simsun again for each block's cells.
                        o.SetFont("simsun.ttc", 9);
                        // Header cells come before the column titles. The 标段 name comes from the
                        // cache's strDwgcMC rather than from the element, 标段号: carries no value,
                        // and two of the nine cells are empty.
                        o.AddToCell2_NoBoard_Left("标段：" + s.strDwgcMC, 1, 2);
                        o.AddToCell2_NoBoard_Left("标段号:", 1, 2);
                        o.AddToCell2_NoBoard_Left("", 1, 2);
                        o.AddToCell2_NoBoard_Left("单位工程：" + e.GetAttribute("单位工程名称"), 1, 2);
                        o.AddToCell2_NoBoard_Left("建筑面积：" + e.GetAttribute("建筑面积"), 1, 2);
                        o.AddToCell2_NoBoard_Left("", 1, 2);
                        o.AddToCell2_NoBoard_Left("总估算金额：" + e.GetAttribute("估算金额"), 1, 2);
                        // Only 单位工程估价金额 goes through ConvertJE, using the 工程金额 value parsed above.
                        // The next cell prints the same attribute as raw text, so the two may be
                        // formatted differently.
                        o.AddToCell2_NoBoard_Left("单位工程估价金额：" + Alvorio.ZTB.Core.PDFGenerate.ConvertJE(jine.ToString()), 1, 2);
                        o.AddToCell2_NoBoard_Left("工程估价金额：" + e.GetAttribute("工程金额"), 1, 2);

                        // Column titles follow the header and come before any fee row.
                        table(o);
                        // 1-based position of the current 标段信息 entry, compared with the entry
                        // count to find the last one.
                        int i = 1;
                        foreach (XmlNode J in e.SelectNodes("标段信息"))
                        {
                            XmlElement j = (XmlElement)J;
                            // Only the last 标段信息 entry supplies rates. With entries A and B, the
                            // rate column comes from B's 标段编码 alone. With no entries, no rates are
                            // read and every total stays zero.
                            if (i == e.SelectNodes("标段信息").Count)
                            {
                                string value = j.GetAttribute("标段编码");
                                // The 标段编码 value is spliced into the XPath as a step name, so it
                                // must form a valid path step. If no node is found, all rates stay
                                // zero.
                                XmlNode xmlNode = s.doc_temp.SelectSingleNode("预估价/预估价小计/" + value + "/预估价明细");
                                if (xmlNode != null)
                                {
                                    // Each child is cast to XmlElement, so 预估价明细 is expected to
                                    // hold only elements. 属性 is matched after lowering its case,
                                    // and if two children share a 属性, the later one's 数量 wins.
                                    foreach (XmlNode b in xmlNode.ChildNodes)
                                    {
                                        XmlElement bElement = (XmlElement)b;
                                        // Mapping from 属性 to the row that shows the rate: htjk
                                        // 1.1, jcjk 1.2, gjjk 1.3, gzksgz 1.4, hbksgz 1.5, fyhbjk
                                        // 1.6, glf 2.1, qtf 2.2, jxf 2.3, gjf 2.4, jsf 2.5, sjf
                                        // 2.6, jzg_sum 2.7, azg_sum 2.8, xxg_sum 2.9, other_sum
                                        // 3.1, rate_3_2 3.2, rate_3_3 3.3. Row 1.7 takes no rate
                                        // here and prints a fixed 100.
                                        if (bElement.GetAttribute("属性").ToLower() == "htjk") rate_qd = Convert.ToDecimal(bElement.GetAttribute("数量") == "" ? "0" : bElement.GetAttribute("数量"));
                                        if (bElement.GetAttribute("属性").ToLower() == "jcjk") rate_fy = Convert.ToDecimal(bElement.GetAttribute("数量") == "" ? "0" : bElement.GetAttribute("数量"));
                                        if (bElement.GetAttribute("属性").ToLower() == "gjjk") rate_qdjj = Convert.ToDecimal(bElement.GetAttribute("数量") == "" ? "0" : bElement.GetAttribute("数量"));
                                        if (bElement.GetAttribute("属性").ToLower() == "gzksgz") rate_qdjh = Convert.ToDecimal(bElement.GetAttribute("数量") == "" ? "0" : bElement.GetAttribute("数量"));
                                        if (bElement.GetAttribute("属性").ToLower() == "hbksgz") rate_qdjk = Convert.ToDecimal(bElement.GetAttribute("数量") == "" ? "0" : bElement.GetAttribute("数量"));
                                        if (bElement.GetAttribute("属性").ToLower() == "fyhbjk") rate_qdgz = Convert.ToDecimal(bElement.GetAttribute("数量") == "" ? "0" : bElement.GetAttribute("数量"));
                                        if (bElement.GetAttribute("属性").ToLower() == "glf") rate_qdqj = Convert.ToDecimal(bElement.GetAttribute("数量") == "" ? "0" : bElement.GetAttribute("数量"));
                                        if (bElement.GetAttribute("属性").ToLower() == "qtf") rate_qdhb = Convert.ToDecimal(bElement.GetAttribute("数量") == "" ? "0" : bElement.GetAttribute("数量"));
                                        if (bElement.GetAttribute("属性").ToLower() == "jxf") rate_qdya = Convert.ToDecimal(bElement.GetAttribute("数量") == "" ? "0" : bElement.GetAttribute("数量"));
                                        if (bElement.GetAttribute("属性").ToLower() == "gjf") rate_qdyz = Convert.ToDecimal(bElement.GetAttribute("数量") == "" ? "0" : bElement.GetAttribute("数量"));
                                        if (bElement.GetAttribute("属性").ToLower() == "jsf") rate_qddh = Convert.ToDecimal(bElement.GetAttribute("数量") == "" ? "0" : bElement.GetAttribute("数量"));
                                        if (bElement.GetAttribute("属性").ToLower() == "sjf") rate_qddp = Convert.ToDecimal(bElement.GetAttribute("数量") == "" ? "0" : bElement.GetAttribute("数量"));
                                        if (bElement.GetAttribute("属性").ToLower() == "jzg_sum") rate_qdwz = Convert.ToDecimal(bElement.GetAttribute("数量") == "" ? "0" : bElement.GetAttribute("数量"));
                                        if (bElement.GetAttribute("属性").ToLower() == "azg_sum") rate_qddd = Convert.ToDecimal(bElement.GetAttribute("数量") == "" ? "0" : bElement.GetAttribute("数量"));
                                        if (bElement.GetAttribute("属性").ToLower() == "xxg_sum") rate_qdrj = Convert.ToDecimal(bElement.GetAttribute("数量") == "" ? "0" : bElement.GetAttribute("数量"));
                                        if (bElement.GetAttribute("属性").ToLower() == "other_sum") rate_qdgc = Convert.ToDecimal(bElement.GetAttribute("数量") == "" ? "0" : bElement.GetAttribute("数量"));
                                        if (bElement.GetAttribute("属性").ToLower() == "rate_3_2") rate_qdzc = Convert.ToDecimal(bElement.GetAttribute("数量") == "" ? "0" : bElement.GetAttribute("数量"));
                                        if (bElement.GetAttribute("属性").ToLower() == "rate_3_3") rate_qdfy = Convert.ToDecimal(bElement.GetAttribute("数量") == "" ? "0" : bElement.GetAttribute("数量"));

                                    }
                                }
                            }
                            // Each entry's product is rounded to cents before it is added. Two
                            // entries of 10.005 with coefficient 1 add 10.01 + 10.01 = 20.02, one
                            // cent more than rounding their combined 20.01. A missing 工程特价系数 makes
                            // the product 0.
                            sum_qd += Math.Round(Convert.ToDecimal(j.GetAttribute("黄线上部分金额") == "" ? "0" : j.GetAttribute("黄线上部分金额")) * Convert.ToDecimal(j.GetAttribute("工程特价系数") == "" ? "0" : j.GetAttribute("工程特价系数")), 2, MidpointRounding.AwayFromZero);
                            // Row 1.2 uses 费用定额预估金额 with the same per-entry coefficient and
                            // rounding.
                            sum_fy += Math.Round(Convert.ToDecimal(j.GetAttribute("费用定额预估金额") == "" ? "0" : j.GetAttribute("费用定额预估金额")) * Convert.ToDecimal(j.GetAttribute("工程特价系数") == "" ? "0" : j.GetAttribute("工程特价系数")), 2, MidpointRounding.AwayFromZero);
                            // Row 1.3 uses 黄线上部分其他措施.
                            sum_qdjj += Math.Round(Convert.ToDecimal(j.GetAttribute("黄线上部分其他措施") == "" ? "0" : j.GetAttribute("黄线上部分其他措施")) * Convert.ToDecimal(j.GetAttribute("工程特价系数") == "" ? "0" : j.GetAttribute("工程特价系数")), 2, MidpointRounding.AwayFromZero);
                            // Row 1.4 adds the four 黄线上部分 amounts first and rounds once, so it can
                            // differ by a cent from rounding each of the four separately.
                            sum_qdjh += Math.Round((Convert.ToDecimal(j.GetAttribute("黄线上部分检测监测预留金") == "" ? "0" : j.GetAttribute("黄线上部分检测监测预留金")) + Convert.ToDecimal(j.GetAttribute("黄线上部分预备金") == "" ? "0" : j.GetAttribute("黄线上部分预备金")) + Convert.ToDecimal(j.GetAttribute("黄线上部分售前服务及咨询费") == "" ? "0" : j.GetAttribute("黄线上部分售前服务及咨询费")) + Convert.ToDecimal(j.GetAttribute("黄线上部分其他金额") == "" ? "0" : j.GetAttribute("黄线上部分其他金额"))) * Convert.ToDecimal(j.GetAttribute("工程特价系数") == "" ? "0" : j.GetAttribute("工程特价系数")), 2, MidpointRounding.AwayFromZero);

                            // Rows 1.5 and 1.6 read 估算其他措施 and 工资补差.
                            sum_qdjk += Math.Round(Convert.ToDecimal(j.GetAttribute("估算其他措施") == "" ? "0" : j.GetAttribute("估算其他措施")) * Convert.ToDecimal(j.GetAttribute("工程特价系数") == "" ? "0" : j.GetAttribute("工程特价系数")), 2, MidpointRounding.AwayFromZero);
                            sum_qdgz += Math.Round(Convert.ToDecimal(j.GetAttribute("工资补差") == "" ? "0" : j.GetAttribute("工资补差")) * Convert.ToDecimal(j.GetAttribute("工程特价系数") == "" ? "0" : j.GetAttribute("工程特价系数")), 2, MidpointRounding.AwayFromZero);
                            // Row 1.7 adds the three inputs of rows 2.1, 2.2 and 2.3 and rounds
                            // the combined product once. With coefficient 1 and inputs 0.005,
                            // 0.005 and 0, rows 2.1–2.3 show 0.01, 0.01 and 0.00 while 1.7 shows
                            // 0.01, so 1.7 need not equal the sum of those rows.
                            sum_qdfj += Math.Round((Convert.ToDecimal(j.GetAttribute("估算措施") == "" ? "0" : j.GetAttribute("估算措施")) + Convert.ToDecimal(j.GetAttribute("人工费补差") == "" ? "0" : j.GetAttribute("人工费补差")) + Convert.ToDecimal(j.GetAttribute("估算预留及预备费") == "" ? "0" : j.GetAttribute("估算预留及预备费"))) * Convert.ToDecimal(j.GetAttribute("工程特价系数") == "" ? "0" : j.GetAttribute("工程特价系数")), 2, MidpointRounding.AwayFromZero);
                            // Row 2.1 uses 估算措施, the same value that feeds 1.7.
                            sum_qdqj += Math.Round(Convert.ToDecimal(j.GetAttribute("估算措施") == "" ? "0" : j.GetAttribute("估算措施")) * Convert.ToDecimal(j.GetAttribute("工程特价系数") == "" ? "0" : j.GetAttribute("工程特价系数")), 2, MidpointRounding.AwayFromZero);


                            // Rows 2.2 and 2.3 reuse 人工费补差 and 估算预留及预备费, which are also part of
                            // the 1.7 total.
                            sum_qdhb += Math.Round(Convert.ToDecimal(j.GetAttribute("人工费补差") == "" ? "0" : j.GetAttribute("人工费补差")) * Convert.ToDecimal(j.GetAttribute("工程特价系数") == "" ? "0" : j.GetAttribute("工程特价系数")), 2, MidpointRounding.AwayFromZero);
                            sum_qdya += Math.Round(Convert.ToDecimal(j.GetAttribute("估算预留及预备费") == "" ? "0" : j.GetAttribute("估算预留及预备费")) * Convert.ToDecimal(j.GetAttribute("工程特价系数") == "" ? "0" : j.GetAttribute("工程特价系数")), 2, MidpointRounding.AwayFromZero);

                            // From here, each total through 3.3 reads a single attribute: 2.4
                            // 检测监测预留金, 2.5 建设管理费, 2.6 水电暂定价, 2.7 绿化苗木暂定金额, 2.8 室内装饰暂定金额, 2.9
                            // 煤清理暂定金额, 3.1 专业服务其他暂定金额, 3.2 资产回迁差额, 3.3 其他暂定金额.
                            sum_qdyz += Math.Round(Convert.ToDecimal(j.GetAttribute("检测监测预留金") == "" ? "0" : j.GetAttribute("检测监测预留金")) * Convert.ToDecimal(j.GetAttribute("工程特价系数") == "" ? "0" : j.GetAttribute("工程特价系数")), 2, MidpointRounding.AwayFromZero);
                            sum_qddh += Math.Round(Convert.ToDecimal(j.GetAttribute("建设管理费") == "" ? "0" : j.GetAttribute("建设管理费")) * Convert.ToDecimal(j.GetAttribute("工程特价系数") == "" ? "0" : j.GetAttribute("工程特价系数")), 2, MidpointRounding.AwayFromZero);

                            sum_qddp += Math.Round(Convert.ToDecimal(j.GetAttribute("水电暂定价") == "" ? "0" : j.GetAttribute("水电暂定价")) * Convert.ToDecimal(j.GetAttribute("工程特价系数") == "" ? "0" : j.GetAttribute("工程特价系数")), 2, MidpointRounding.AwayFromZero);

                            sum_qdwz += Math.Round(Convert.ToDecimal(j.GetAttribute("绿化苗木暂定金额") == "" ? "0" : j.GetAttribute("绿化苗木暂定金额")) * Convert.ToDecimal(j.GetAttribute("工程特价系数") == "" ? "0" : j.GetAttribute("工程特价系数")), 2, MidpointRounding.AwayFromZero);

                            sum_qddd += Math.Round(Convert.ToDecimal(j.GetAttribute("室内装饰暂定金额") == "" ? "0" : j.GetAttribute("室内装饰暂定金额")) * Convert.ToDecimal(j.GetAttribute("工程特价系数") == "" ? "0" : j.GetAttribute("工程特价系数")), 2, MidpointRounding.AwayFromZero);

                            sum_qdrj += Math.Round(Convert.ToDecimal(j.GetAttribute("煤清理暂定金额") == "" ? "0" : j.GetAttribute("煤清理暂定金额")) * Convert.ToDecimal(j.GetAttribute("工程特价系数") == "" ? "0" : j.GetAttribute("工程特价系数")), 2, MidpointRounding.AwayFromZero);

                            sum_qdgc += Math.Round(Convert.ToDecimal(j.GetAttribute("专业服务其他暂定金额") == "" ? "0" : j.GetAttribute("专业服务其他暂定金额")) * Convert.ToDecimal(j.GetAttribute("工程特价系数") == "" ? "0" : j.GetAttribute("工程特价系数")), 2, MidpointRounding.AwayFromZero);
                            sum_qdzc += Math.Round(Convert.ToDecimal(j.GetAttribute("资产回迁差额") == "" ? "0" : j.GetAttribute("资产回迁差额")) * Convert.ToDecimal(j.GetAttribute("工程特价系数") == "" ? "0" : j.GetAttribute("工程特价系数")), 2, MidpointRounding.AwayFromZero);
                            sum_qdfy += Math.Round(Convert.ToDecimal(j.GetAttribute("其他暂定金额") == "" ? "0" : j.GetAttribute("其他暂定金额")) * Convert.ToDecimal(j.GetAttribute("工程特价系数") == "" ? "0" : j.GetAttribute("工程特价系数")), 2, MidpointRounding.AwayFromZero);

                            // The 4.1 total is rounded per entry but takes no coefficient, so it
                            // is not derived from the row totals above.
                            sum += Math.Round(Convert.ToDecimal(j.GetAttribute("最终预估金额") == "" ? "0" : j.GetAttribute("最终预估金额")), 2, MidpointRounding.AwayFromZero);
                            // i advances after the sums, so the last-entry test compares the
                            // position before the increment.
                            i++;

                        }
                        // The fee-row list is read from the temp document, not from the block, so
                        // every block gets the same rows, names and formulas in document order.
                        // Only rates, amounts and the remark differ between blocks.
                        XmlNodeList Y = s.doc_temp.SelectNodes("特殊项目金额/预估价小计/*");
                        if (Y != null)
                        {
                            // Rows appear in the order of this node list, and a child whose 费用代码
                            // matches none of the branches below writes no cells.
                            foreach (XmlNode d in Y)
                            {
                                XmlElement y = (XmlElement)d;
                                // Code 5.1 is skipped in every block.
                                if (y.GetAttribute("费用代码") != "5.1")
                                {
                                    // Codes are compared as exact strings, so a value such as
                                    // "1.10" or " 1.1" matches no branch.
                                    if (y.GetAttribute("费用代码") == "1.1")
                                    {
                                        // Every matched row writes the code, name, formula, the
                                        // rate through ConvertFl, the amount through ConvertJE and
                                        // a remark. The remark is the block's 备注, not the row's,
                                        // so it repeats on every row of the block.
                                        o.AddToCell2(y.GetAttribute("费用代码"));
                                        o.AddToCell2_Left(y.GetAttribute("名称"), 1, 1);
                                        o.AddToCell2_Left(y.GetAttribute("公式"), 1, 1);
                                        o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(rate_qd.ToString()), 1, 1);
                                        o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sum_qd, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                        o.AddToCell2(e.GetAttribute("备注"));

                                    }
                                    else if (y.GetAttribute("费用代码") == "1.2")
                                    {
                                        o.AddToCell2(y.GetAttribute("费用代码"));
                                        o.AddToCell2_Left(y.GetAttribute("名称"), 1, 1);
                                        o.AddToCell2_Left(y.GetAttribute("公式"), 1, 1);
                                        o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(rate_fy.ToString()), 1, 1);
                                        o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sum_fy, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                        o.AddToCell2(e.GetAttribute("备注"));

                                    }
                                    else if (y.GetAttribute("费用代码") == "1.3")
                                    {
                                        o.AddToCell2(y.GetAttribute("费用代码"));
                                        o.AddToCell2_Left(y.GetAttribute("名称"), 1, 1);
                                        o.AddToCell2_Left(y.GetAttribute("公式"), 1, 1);
                                        o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(rate_qdjj.ToString()), 1, 1);
                                        o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sum_qdjj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                        o.AddToCell2(e.GetAttribute("备注"));
                                    }
                                    else if (y.GetAttribute("费用代码") == "1.4")
                                    {
                                        o.AddToCell2(y.GetAttribute("费用代码"));
                                        o.AddToCell2_Left(y.GetAttribute("名称"), 1, 1);
                                        o.AddToCell2_Left(y.GetAttribute("公式"), 1, 1);
                                        o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(rate_qdjh.ToString()), 1, 1);
                                        o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sum_qdjh, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                        o.AddToCell2(e.GetAttribute("备注"));
                                    }
                                    else if (y.GetAttribute("费用代码") == "1.5")
                                    {
                                        o.AddToCell2(y.GetAttribute("费用代码"));
                                        o.AddToCell2_Left(y.GetAttribute("名称"), 1, 1);
                                        o.AddToCell2_Left(y.GetAttribute("公式"), 1, 1);
                                        o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(rate_qdjk.ToString()), 1, 1);
                                        o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sum_qdjk, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                        o.AddToCell2(e.GetAttribute("备注"));
                                    }
                                    else if (y.GetAttribute("费用代码") == "1.6")
                                    {
                                        o.AddToCell2(y.GetAttribute("费用代码"));
                                        o.AddToCell2_Left(y.GetAttribute("名称"), 1, 1);
                                        o.AddToCell2_Left(y.GetAttribute("公式"), 1, 1);
                                        o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(rate_qdgz.ToString()), 1, 1);
                                        o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sum_qdgz, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                        o.AddToCell2(e.GetAttribute("备注"));

                                    }
                                    else if (y.GetAttribute("费用代码") == "1.7")
                                    {
                                        o.AddToCell2(y.GetAttribute("费用代码"));
                                        o.AddToCell2_Left(y.GetAttribute("名称"), 1, 1);
                                        // Row 1.7 ignores its own 公式 and always prints
                                        // "2.1+2.2+2.3" with a rate of 100, matching how sum_qdfj
                                        // is built.
                                        o.AddToCell2_Left("2.1+2.2+2.3", 1, 1);
                                        o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl("100"), 1, 1);
                                        o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sum_qdfj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                        o.AddToCell2(e.GetAttribute("备注"));

                                    }
                                    else if (y.GetAttribute("费用代码") == "2.1")
                                    {
                                        o.AddToCell2(y.GetAttribute("费用代码"));
                                        o.AddToCell2_Left(y.GetAttribute("名称"), 1, 1);
                                        o.AddToCell2_Left(y.GetAttribute("公式"), 1, 1);
                                        o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(rate_qdqj.ToString()), 1, 1);
                                        o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sum_qdqj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                        o.AddToCell2(e.GetAttribute("备注"));

                                    }
                                    else if (y.GetAttribute("费用代码") == "2.2")
                                    {
                                        o.AddToCell2(y.GetAttribute("费用代码"));
                                        o.AddToCell2_Left(y.GetAttribute("名称"), 1, 1);
                                        o.AddToCell2_Left(y.GetAttribute("公式"), 1, 1);
                                        o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(rate_qdhb.ToString()), 1, 1);
                                        o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sum_qdhb, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                        o.AddToCell2(e.GetAttribute("备注"));
                                    }
                                    else if (y.GetAttribute("费用代码") == "2.3")
                                    {
                                        o.AddToCell2(y.GetAttribute("费用代码"));
                                        o.AddToCell2_Left(y.GetAttribute("名称"), 1, 1);
                                        o.AddToCell2_Left(y.GetAttribute("公式"), 1, 1);
                                        o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(rate_qdya.ToString()), 1, 1);
                                        o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sum_qdya, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                        o.AddToCell2(e.GetAttribute("备注"));
                                    }
                                    else if (y.GetAttribute("费用代码") == "2.4")
                                    {
                                        o.AddToCell2(y.GetAttribute("费用代码"));
                                        o.AddToCell2_Left(y.GetAttribute("名称"), 1, 1);
                                        o.AddToCell2_Left(y.GetAttribute("公式"), 1, 1);
                                        o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(rate_qdyz.ToString()), 1, 1);
                                        o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sum_qdyz, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                        o.AddToCell2(e.GetAttribute("备注"));
                                    }
                                    else if (y.GetAttribute("费用代码") == "2.5")
                                    {
                                        o.AddToCell2(y.GetAttribute("费用代码"));
                                        o.AddToCell2_Left(y.GetAttribute("名称"), 1, 1);
                                        o.AddToCell2_Left(y.GetAttribute("公式"), 1, 1);
                                        o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(rate_qddh.ToString()), 1, 1);
                                        o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sum_qddh, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                        o.AddToCell2(e.GetAttribute("备注"));
                                    }
                                    else if (y.GetAttribute("费用代码") == "2.6")
                                    {
                                        o.AddToCell2(y.GetAttribute("费用代码"));
                                        o.AddToCell2_Left(y.GetAttribute("名称"), 1, 1);
                                        o.AddToCell2_Left(y.GetAttribute("公式"), 1, 1);
                                        o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(rate_qddp.ToString()), 1, 1);
                                        o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sum_qddp, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                        o.AddToCell2(e.GetAttribute("备注"));
                                    }
                                    else if (y.GetAttribute("费用代码") == "2.7")
                                    {
                                        o.AddToCell2(y.GetAttribute("费用代码"));
                                        o.AddToCell2_Left(y.GetAttribute("名称"), 1, 1);
                                        o.AddToCell2_Left(y.GetAttribute("公式"), 1, 1);
                                        o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(rate_qdwz.ToString()), 1, 1);
                                        o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sum_qdwz, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                        o.AddToCell2(e.GetAttribute("备注"));
                                    }
                                    else if (y.GetAttribute("费用代码") == "2.8")
                                    {
                                        o.AddToCell2(y.GetAttribute("费用代码"));
                                        o.AddToCell2_Left(y.GetAttribute("名称"), 1, 1);
                                        o.AddToCell2_Left(y.GetAttribute("公式"), 1, 1);
                                        o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(rate_qddd.ToString()), 1, 1);
                                        o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sum_qddd, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                        o.AddToCell2(e.GetAttribute("备注"));
                                    }
                                    else if (y.GetAttribute("费用代码") == "2.9")
                                    {
                                        o.AddToCell2(y.GetAttribute("费用代码"));
                                        o.AddToCell2_Left(y.GetAttribute("名称"), 1, 1);
                                        o.AddToCell2_Left(y.GetAttribute("公式"), 1, 1);
                                        o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(rate_qdrj.ToString()), 1, 1);
                                        o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sum_qdrj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                        o.AddToCell2(e.GetAttribute("备注"));
                                    }
                                    else if (y.GetAttribute("费用代码") == "3.1")
                                    {
                                        // The name is kept for the 4.1 total row before this row's
                                        // cells are written.
                                        FirstFieldValue = y.GetAttribute("名称").ToString();
                                        o.AddToCell2(y.GetAttribute("费用代码"));
                                        o.AddToCell2_Left(y.GetAttribute("名称"), 1, 1);
                                        o.AddToCell2_Left(y.GetAttribute("公式"), 1, 1);
                                        o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(rate_qdgc.ToString()), 1, 1);
                                        o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sum_qdgc, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                        o.AddToCell2(e.GetAttribute("备注"));

                                    }
                                    else if (y.GetAttribute("费用代码") == "3.2")
                                    {
                                        SecondFieldValue = y.GetAttribute("名称").ToString();
                                        o.AddToCell2(y.GetAttribute("费用代码"));
                                        o.AddToCell2_Left(y.GetAttribute("名称"), 1, 1);
                                        o.AddToCell2_Left(y.GetAttribute("公式"), 1, 1);
                                        o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(rate_qdzc.ToString()), 1, 1);
                                        o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sum_qdzc, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                        o.AddToCell2(e.GetAttribute("备注"));

                                    }
                                    else if (y.GetAttribute("费用代码") == "3.3")
                                    {
                                        ThirdFieldValue = y.GetAttribute("名称").ToString();
                                        o.AddToCell2(y.GetAttribute("费用代码"));
                                        o.AddToCell2_Left(y.GetAttribute("名称"), 1, 1);
                                        o.AddToCell2_Left(y.GetAttribute("公式"), 1, 1);
                                        o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(rate_qdfy.ToString()), 1, 1);
                                        o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sum_qdfy, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                        o.AddToCell2(e.GetAttribute("备注"));

                                    }
                                    else if (y.GetAttribute("费用代码") == "4.1")
                                    {
                                        // The total row writes 合计 with the (1, 2) arguments in
                                        // place of the separate code and name cells, and it makes
                                        // five calls rather than six.
                                        o.AddToCell2("合计", 1, 2);
                                        // These are the names the most recent 3.1–3.3 rows stored,
                                        // so 4.1 must come after them in 特殊项目金额. Otherwise the
                                        // cell shows names from an earlier block or call, and a
                                        // name never set concatenates as an empty string.
                                        o.AddToCell2_Left(FirstFieldValue + "\n" + SecondFieldValue + "\n" + ThirdFieldValue, 1, 1);
                                        o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl("100"), 1, 1);
                                        // The amount is sum, built from 最终预估金额, not a total of the
                                        // rows shown above it.
                                        o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                        o.AddToCell2(e.GetAttribute("备注"));

                                    }
                                    
                                }
                            }
                          

                        }
                        
                    }
                    
                }
            }
        }
    }
}
