/*
 * Builds one PDF report section from an XML element. The section has a title, the project number
 * and name, a header table of cost labels, and one data row of totals. WriteZyclhrg is the entry
 * point. It flattens two groups of detail nodes and resolves each reference against a shared
 * lookup list through FindNodeById. Each resolved node's FYLX, JSGZ and CHECK_IS attributes decide
 * which of twelve decimal totals the product of its quantities feeds. Two more totals come from a
 * DataSet built from the RcjhzMx child. All fourteen are rounded and written as right-aligned
 * cells after two leading cells, and the table is added to the section before a new section page.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Xml;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using System.Xml.Serialization;
using ElvaLio;

namespace Reports.Tables
{
    /// <summary>
    /// All members are static, so no state carries between calls; every running total lives in
    /// locals of WriteZyclhrg and starts again at zero on each call.
    /// </summary>
    public class EstimateSectionWriter
    {
        /// <summary>
        /// Sets the SimSun font at 10 points and builds a 16-column table whose first row is the
        /// header. The labels are passed in a fixed order. Two nested tables group related labels,
        /// taking 3 and 2 columns, so the groups and plain labels fill 2+3+3+2+6 = 16 columns.
        /// WriteZyclhrg later emits 2 leading cells and 14 totals, also 16, so label order here and
        /// value order there must change together.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static iTextSharp.text.pdf.PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate o, ElvaLio.GlobalCache s)
        {
            o.SetFont("SimSun", 10f, 1);
            // Sixteen equal weights of 2 give each column one sixteenth of the table width; the
            // array length has to agree with the column count 16 passed alongside it.
            float[] x = new
            float[] { 2f, 2f,
            2f, 2f, 2f,
            2f, 2f, 2f,
            2f, 2f, 2f,
            2f, 2f, 2f,
            2f, 2f };
            iTextSharp.text.pdf.PdfPTable y = o.CreatePDFTable(16, x);
            // In iTextSharp, HeaderRows = 1 repeats the first row at the top of each page when the
            // table is split across pages.
            y.HeaderRows = 1;
            o.AddToCell2("已完成工程量");
            o.AddToCell2("本期完成工程量");
            // x is reassigned to a three-entry width array for a nested table that puts one
            // heading over three sub-columns.
            x = new float[] { 2f, 2f, 2f };
            iTextSharp.text.pdf.PdfPTable @as = o.CreatePDFTable(x);
            // The title cell gets the arguments 1 and 3, matching the three columns of @as, so it
            // sits alone on the first row. The three cells after it make the second row.
            @as.AddCell(o.CreateCell2("辅料、机械费用调整", 1, 3));
            @as.AddCell(o.CreateCell2("其中"));
            @as.AddCell(o.CreateCell2("人工费"));
            @as.AddCell(o.CreateCell2("材料费"));
            // The nested table goes in with the same 1, 3 arguments as its title, so the whole
            // group takes the place of three of the sixteen header columns.
            o.AddToCell2(@as, 1, 3);
            o.AddToCell2("本期完成合（不计入安全文明施工措施费）");
            o.AddToCell2("增值税销项税额（销项税额不计入安全文明施工措施费）");
            o.AddToCell2("本期完成合计");
            // A second nested group of two columns follows the same pattern: one title cell
            // created with 1, 2, then two sub-column labels beneath it.
            x = new float[] { 2f, 2f };
            iTextSharp.text.pdf.PdfPTable by = o.CreatePDFTable(x);
            by.AddCell(o.CreateCell2("人工价格调差", 1, 2));
            by.AddCell(o.CreateCell2("其中：纳入取费基数部分"));
            by.AddCell(o.CreateCell2("不纳入取费基数部分"));
            // Placed with 1, 2 so this group covers two header columns, bringing the running count
            // to 10 of 16 before the six plain labels that follow.
            o.AddToCell2(by, 1, 2);
            o.AddToCell2("材料设备价格调差");
            o.AddToCell2("重大变更洽商材料、设备价格调差");
            o.AddToCell2("其中机械费合计调差数");
            o.AddToCell2("其中甲供材料调差数");
            o.AddToCell2("其中甲供设备调差数");
            // This is the sixteenth column label; the table is returned without data, and the
            // caller appends the data row afterwards.
            o.AddToCell2("调整金额二");
            return y;
        }
        /// <summary>
        /// Returns the named attribute's value, or an empty string when the element has no
        /// attribute of that name. The element itself must not be null, or the Attributes lookup
        /// throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetAttrib(XmlElement element, string AttribName)
        {
            if (element.Attributes[AttribName] == null)
                return "";
            else
                return element.GetAttribute(AttribName);
        }

        /// <summary>
        /// Linear scan returning the first node whose RcjlxnrwgcmxId equals RcjId, or null when
        /// none does. With duplicate ids, the earliest node in list order wins. Each node is cast
        /// to XmlElement, so the list must hold only elements. An empty RcjId matches the first
        /// element lacking the attribute, because GetAttribute returns an empty string for a
        /// missing attribute. WriteZyclhrg calls this inside nested loops, so each lookup costs a
        /// full pass over the list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static XmlNode FindNodeById(String RcjId, XmlNodeList RcjhzMxlst)
        {
            foreach (XmlNode ph in RcjhzMxlst)
            {
                XmlElement element = (XmlElement)ph;
                if (element.GetAttribute("RcjlxnrwgcmxId") == RcjId)
                {
                    return ph;
                }
            }
            return null;
        }

        /// <summary>
        /// Recursively flattens node's children into lst. A child whose local name is QdxdercjhldMx
        /// is not added itself; its own children are walked the same way. Every other child, of any
        /// node type, is appended in document order. Example: children A, QdxdercjhldMx{B,
        /// QdxdercjhldMx{C}}, D yield A, B, C, D. The node must not be null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectDetailNodes(XmlNode node, List<XmlNode> lst)
        {
            foreach (XmlNode child in node.ChildNodes)
            {
                // LocalName ignores any namespace prefix, so a prefixed element with this local
                // name is also descended into.
                if ("QdxdercjhldMx".Equals(child.LocalName))
                {
                    CollectDetailNodes(child, lst);
                }
                else
                {
                    lst.Add(child);
                }
            }
        }
        /// <summary>
        /// Same flattening as CollectDetailNodes but keyed on the local name CsxdercjhldMx.
        /// Matching children are unwrapped recursively, all others are appended in document order,
        /// and lst keeps whatever it already held.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void getCsxdercjhlMxNodeList(XmlNode node, List<XmlNode> lst)
        {
            foreach (XmlNode child in node.ChildNodes)
            {
                if ("CsxdercjhldMx".Equals(child.LocalName))
                {
                    getCsxdercjhlMxNodeList(child, lst);
                }
                else
                {
                    lst.Add(child);
                }
            }
        }

        /// <summary>
        /// Writes the whole section. Two fixed cells come first, then two XML passes accumulate
        /// twelve totals and a DataSet supplies two more. The totals are emitted in a fixed order
        /// that must match the header labels. The XML passes share one lookup list and the same
        /// classification rules; they differ only in which child elements they walk and which
        /// ReportJE serves as the multiplier.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteZyclhrg(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache, XmlElement element)
        {
            // Fourteen running totals start at zero. A total that no node matches is written as 0
            // after rounding.
            decimal zhsr = 0;
            decimal zjf = 0;
            decimal yfsd = 0;
            decimal ysj = 0;
            decimal jfl = 0;
            decimal hjxq = 0;
            decimal klgs = 0;
            decimal sj = 0;
            decimal gcyf = 0;
            decimal bqkf = 0;
            decimal qr = 0;
            decimal wb = 0;
            decimal fj = 0;
            decimal zjwjsgf = 0;
            // The section is created under globalCache.chap. The title and info lines below are
            // added to it before the table, so they print above the table.
            iTextSharp.text.Section yszt_chap = pdfGenerate.CreateSection("专业材料陈报表", 1, globalCache.chap);
            pdfGenerate.SetFont("SimSun", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "专业材料陈报表"), yszt_chap);
            pdfGenerate.SetFont("SimSun", 9);
            // Blank one-space paragraphs act as vertical spacing around the project number and
            // name lines.
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), yszt_chap);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程编号：" + globalCache.strDwgcBH), yszt_chap);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程名称：" + globalCache.strDwgcMC), yszt_chap);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), yszt_chap);
            // The header is built before any data cell is emitted, so its labels come first.
            // CreateHeaderTable changes the font to 10 points as a side effect.
            iTextSharp.text.pdf.PdfPTable yszttable1 = CreateHeaderTable(pdfGenerate, globalCache);
            // Restores the 9-point data font after CreateHeaderTable set 10 points; without this,
            // the data row would print at header size.
            pdfGenerate.SetFont("SimSun", 9f);
            XmlNode qdxder_node = globalCache.ReadNode("定额费用//费用取值");
            // The first two data cells are a fixed label and the htwgr attribute, or empty text if
            // it is absent. With the 14 totals written at the end, the row fills all 16 columns.
            pdfGenerate.AddToCell2("分包工期");
            pdfGenerate.AddToCell2(GetAttrib(element, "htwgr"));
            List<XmlNode> RcjhzMxlst = new List<XmlNode>();
            // The ZbgyjxMx child is flattened into RcjhzMxlst for the first pass; the child must
            // exist, since CollectDetailNodes reads its ChildNodes.
            XmlNode zbgyjxlstNode = element.SelectSingleNode("ZbgyjxMx");
            CollectDetailNodes(zbgyjxlstNode, RcjhzMxlst);
            // The RcjhzMx child's outer XML is turned into a DataSet, so that child must be
            // present. Only the first table is read, and an empty DataSet leaves klgs and hjxq at
            // zero.
            DataSet zbgyjxds = Alvorio.ZTB.Core.PDFCommon.ConvertXMLToDataSet(element.SelectSingleNode("RcjhzMx").OuterXml);
            if (zbgyjxds.Tables.Count != 0)
            {
                DataView dv = zbgyjxds.Tables[0].DefaultView;
                // DataTable.Select applies a filter expression. A row whose USECONTRACTPRICE is
                // neither empty, 否 nor 是 falls into neither filter and adds to neither total.
                foreach (DataRow dr in dv.Table.Select("USECONTRACTPRICE='' or USECONTRACTPRICE='否'"))
                {
                    // Rows whose USECONTRACTPRICE is empty match only this filter, so their
                    // ReportJE is counted in klgs alone. An empty ReportJE string counts as 0.
                    klgs = klgs + (dr["ReportJE"] == null ? 0 : Convert.ToDecimal(dr["ReportJE"].ToString() == "" ? 0 : dr["ReportJE"]));
                }
                // Rows marked 是 feed hjxq with the same null and empty handling as klgs. Example:
                // ReportJE values "12.5" and "" give hjxq = 12.5 + 0 = 12.5.
                foreach (DataRow dr in dv.Table.Select("USECONTRACTPRICE='是'"))
                {
                    hjxq = hjxq + (dr["ReportJE"] == null ? 0 : Convert.ToDecimal(dr["ReportJE"].ToString() == "" ? 0 : dr["ReportJE"]));
                }
            }
            // This lookup list serves every FindNodeById call in both passes, so a reference
            // resolves only if its id is present under this path.
            XmlNodeList RcjlxnrwxdrzbgyaxxNodelist = element.SelectNodes("RCJLXNRW_XSDZBGYSXX/RcjlxnrwxdxxMx");
            // First pass over the flattened ZbgyjxMx children. Each is cast to XmlElement, so a
            // non-element child in the list would throw here.
            foreach (XmlNode RcjlxnrwxdrxxNode in RcjhzMxlst)
            {
                XmlElement RcjlxnrwxdrxxElement = (XmlElement)RcjlxnrwxdrxxNode;
                // Empty or missing ReportJE becomes "0". Convert.ToDecimal(string) parses with the
                // current culture and throws FormatException on non-numeric text.
                decimal zbgyjx_xsdxj = Convert.ToDecimal(string.IsNullOrEmpty(RcjlxnrwxdrxxElement.GetAttribute("ReportJE")) ? "0" : RcjlxnrwxdrxxElement.GetAttribute("ReportJE"));
                foreach (XmlNode RcjlxnrwgcmxdrxxNode in RcjlxnrwxdrxxNode.SelectNodes("RcjlxnrwgcmxdrxxMx"))
                {
                    XmlElement RcjlxnrwgcmxdrxxElement = (XmlElement)RcjlxnrwgcmxdrxxNode;
                    // bqginum is this RcjlxnrwgcmxdrxxMx node's ReportJE. It is the first factor
                    // of every product added in the loops below for this node.
                    decimal bqginum = Convert.ToDecimal(string.IsNullOrEmpty(RcjlxnrwgcmxdrxxElement.GetAttribute("ReportJE")) ? "0" : RcjlxnrwgcmxdrxxElement.GetAttribute("ReportJE"));
                    #region 收支统计
                    // Each ZbgyjxMx child points by RcjlxnrwgcmxId at a lookup node that carries
                    // the classification attributes; a reference with no match is skipped and adds
                    // nothing.
                    foreach (XmlNode zbgyjxlstNode2 in RcjlxnrwgcmxdrxxNode.SelectNodes("ZbgyjxMx"))
                    {
                        XmlElement zbgyjxmxElement = (XmlElement)zbgyjxlstNode2;
                        XmlNode RCNode = FindNodeById(zbgyjxmxElement.GetAttribute("RcjlxnrwgcmxId"), RcjlxnrwxdrzbgyaxxNodelist);
                        if (RCNode == null)
                        {
                            continue;
                        }
                        XmlElement rcjhzMxElement = (XmlElement)RCNode;
                        // rcsl comes from the referencing ZbgyjxMx node, not the looked-up one, so
                        // the same lookup node can contribute different amounts through different
                        // references.
                        decimal rcsl = Convert.ToDecimal(string.IsNullOrEmpty(zbgyjxmxElement.GetAttribute("Rcsl")) ? "0" : zbgyjxmxElement.GetAttribute("Rcsl"));
                        // zjf needs FYLX to equal 人工费合计 exactly and is never scaled by CHECK_IS.
                        // The buckets below are not exclusive: 人工费合计 also contains 人工费, so the
                        // same node can feed jfl too when CHECK_IS qualifies.
                        if (rcjhzMxElement.GetAttribute("FYLX") == "人工费合计")
                        {
                            zjf += bqginum * rcsl;
                        }
                        // zhsr needs 金额 or 价格 in FYLX or JSGZ, minus the excluded FYLX values. It
                        // also needs CHECK_IS to be 是 or 含内插法, and any other value adds nothing.
                        // Example: bqginum 2500, rcsl 3 gives 7500; 是 adds 7500 / 1000 = 7.5,
                        // while 含内插法 adds 7500.
                        if (rcjhzMxElement.GetAttribute("FYLX").Contains("金额") || rcjhzMxElement.GetAttribute("FYLX").Contains("价格") || rcjhzMxElement.GetAttribute("JSGZ").Contains("金额") || rcjhzMxElement.GetAttribute("JSGZ").Contains("价格"))
                        {
                            if (!(rcjhzMxElement.GetAttribute("FYLX").Contains("市场价") || rcjhzMxElement.GetAttribute("FYLX") == "不含税金额" || rcjhzMxElement.GetAttribute("FYLX") == "甲供材料费用" || rcjhzMxElement.GetAttribute("FYLX") == "甲供设备费用"))
                            {
                                if (rcjhzMxElement.GetAttribute("CHECK_IS") == "是" || rcjhzMxElement.GetAttribute("CHECK_IS") == "含内插法")
                                {
                                    zhsr = zhsr + (rcjhzMxElement.GetAttribute("CHECK_IS") == "是" ? bqginum * rcsl / 1000 : bqginum * rcsl);
                                }
                            }
                        }
                        // jfl follows the same three-step test as zhsr, but matches 人工费 or 人工金额
                        // and additionally excludes FYLX values containing 市场含税价.
                        if (rcjhzMxElement.GetAttribute("FYLX").Contains("人工费") || rcjhzMxElement.GetAttribute("FYLX").Contains("人工金额") || rcjhzMxElement.GetAttribute("JSGZ").Contains("人工费") || rcjhzMxElement.GetAttribute("JSGZ").Contains("人工金额"))
                        {
                            if (!(rcjhzMxElement.GetAttribute("FYLX").Contains("市场价") || rcjhzMxElement.GetAttribute("FYLX").Contains("市场含税价") || rcjhzMxElement.GetAttribute("FYLX") == "不含税金额" || rcjhzMxElement.GetAttribute("FYLX") == "甲供材料费用" || rcjhzMxElement.GetAttribute("FYLX") == "甲供设备费用"))
                            {
                                if (rcjhzMxElement.GetAttribute("CHECK_IS") == "是" || rcjhzMxElement.GetAttribute("CHECK_IS") == "含内插法")
                                {
                                    jfl = jfl + (rcjhzMxElement.GetAttribute("CHECK_IS") == "是" ? bqginum * rcsl / 1000 : rcsl * bqginum);
                                }
                            }
                        }
                        // gcyf matches 材料费 in FYLX or any of the looked-up resource strings in
                        // FYLX or JSGZ, with the same exclusions and CHECK_IS gate as zhsr.
                        if (rcjhzMxElement.GetAttribute("FYLX").Contains("材料费") || rcjhzMxElement.GetAttribute("FYLX").Contains(StringResources.StringTable.GetString(16922)) || rcjhzMxElement.GetAttribute("JSGZ").Contains(StringResources.StringTable.GetString(16922)) || rcjhzMxElement.GetAttribute("JSGZ").Contains(StringResources.StringTable.GetString(16934)))
                        {
                            if (!(rcjhzMxElement.GetAttribute("FYLX").Contains("市场价") || rcjhzMxElement.GetAttribute("FYLX") == "不含税金额" || rcjhzMxElement.GetAttribute("FYLX") == "甲供材料费用" || rcjhzMxElement.GetAttribute("FYLX") == "甲供设备费用"))
                            {
                                if (rcjhzMxElement.GetAttribute("CHECK_IS") == "是" || rcjhzMxElement.GetAttribute("CHECK_IS") == "含内插法")
                                {
                                    gcyf = gcyf + (rcjhzMxElement.GetAttribute("CHECK_IS") == "是" ? bqginum * rcsl / 1000 : rcsl * bqginum);
                                }
                            }
                        }
                        // Unlike the three tests above, this bucket has no CHECK_IS gate. 是
                        // divides by 1000, and any other value, including empty, adds the full
                        // product.
                        if (rcjhzMxElement.GetAttribute("FYLX") == "市场价材料合计")
                        {
                            yfsd += rcjhzMxElement.GetAttribute("CHECK_IS") == "是" ? rcsl * bqginum / 1000 : rcsl * bqginum;
                        }
                        // ysj uses the same rule as yfsd for FYLX equal to 市场价设备合计: scaled by 1000
                        // only when CHECK_IS is 是.
                        if (rcjhzMxElement.GetAttribute("FYLX") == "市场价设备合计")
                        {
                            ysj += rcjhzMxElement.GetAttribute("CHECK_IS") == "是" ? rcsl * bqginum / 1000 : rcsl * bqginum;
                        }
                        // FYLX is compared for equality with a resource string; the CHECK_IS
                        // scaling matches yfsd.
                        if (rcjhzMxElement.GetAttribute("FYLX") == StringResources.StringTable.GetString(16946))
                        {
                            bqkf += rcjhzMxElement.GetAttribute("CHECK_IS") == "是" ? rcsl * bqginum / 1000 : rcsl * bqginum;
                        }
                        // wb and fj add the full product whatever CHECK_IS holds.
                        if (rcjhzMxElement.GetAttribute("FYLX") == StringResources.StringTable.GetString(16954))
                        {
                            wb += rcsl * bqginum;
                        }
                        if (rcjhzMxElement.GetAttribute("FYLX") == StringResources.StringTable.GetString(16964))
                        {
                            fj += rcsl * bqginum;
                        }
                        // sj scales by 1000 only when CHECK_IS is 是, like yfsd.
                        if (rcjhzMxElement.GetAttribute("FYLX") == StringResources.StringTable.GetString(16972))
                        {
                            sj += rcjhzMxElement.GetAttribute("CHECK_IS") == "是" ? rcsl * bqginum / 1000 : rcsl * bqginum;
                        }
                        // qr accepts any of three resource strings as FYLX and adds the full
                        // product with no CHECK_IS scaling.
                        if (rcjhzMxElement.GetAttribute("FYLX") == StringResources.StringTable.GetString(15986) || rcjhzMxElement.GetAttribute("FYLX") == StringResources.StringTable.GetString(16980) || rcjhzMxElement.GetAttribute("FYLX") == StringResources.StringTable.GetString(16996))
                        {
                            qr += rcsl * bqginum;
                        }
                        // zjwjsgf accepts any of three resource strings and divides by 1000 when
                        // CHECK_IS is 是.
                        if (rcjhzMxElement.GetAttribute("FYLX") == StringResources.StringTable.GetString(15978) || rcjhzMxElement.GetAttribute("FYLX") == StringResources.StringTable.GetString(17012) || rcjhzMxElement.GetAttribute("FYLX") == StringResources.StringTable.GetString(17030))
                        {
                            zjwjsgf += rcjhzMxElement.GetAttribute("CHECK_IS") == "是" ? rcsl * bqginum / 1000 : rcsl * bqginum;
                        }

                        // Goes one level deeper into the looked-up node's ZbgcxMx children. Each
                        // has its own ReportJE factor, zbgcxSl, and its own reference into the
                        // same lookup list. Every rule above is repeated with zbgcxSl as an extra
                        // multiplier. Example: bqginum 2500, rcsl 3, zbgcxSl 2 and CHECK_IS 是 add
                        // 15000 / 1000 = 15. ZbgcxMx children of this second looked-up node are
                        // not followed.
                        foreach (XmlNode zbgcxMxNode in rcjhzMxElement.SelectNodes("ZbgcxMx"))
                        {
                            XmlElement zbgcxMxElement = (XmlElement)zbgcxMxNode;
                            decimal zbgcxSl = Convert.ToDecimal(string.IsNullOrEmpty(zbgcxMxElement.GetAttribute("ReportJE")) ? "0" : zbgcxMxElement.GetAttribute("ReportJE"));
                            XmlNode rcjhzMxNode = FindNodeById(zbgcxMxElement.GetAttribute("RcjlxnrwgcmxId"), RcjlxnrwxdrzbgyaxxNodelist);
                            if (rcjhzMxNode == null)
                            {
                                continue;
                            }
                            XmlElement rcjhzMxElement2 = (XmlElement)rcjhzMxNode;
                            // The classification is decided by the second looked-up node's
                            // attributes, not by those of the node that referenced it.
                            if (rcjhzMxElement2.GetAttribute("FYLX") == "人工费合计")
                            {
                                zjf += bqginum * rcsl * zbgcxSl;
                            }
                            if (rcjhzMxElement2.GetAttribute("FYLX").Contains("金额") || rcjhzMxElement2.GetAttribute("FYLX").Contains("价格") || rcjhzMxElement2.GetAttribute("JSGZ").Contains("金额") || rcjhzMxElement2.GetAttribute("JSGZ").Contains("价格"))
                            {

                                if (!(rcjhzMxElement2.GetAttribute("FYLX").Contains("市场价") || rcjhzMxElement2.GetAttribute("FYLX") == "不含税金额" || rcjhzMxElement2.GetAttribute("FYLX") == "甲供材料费用" || rcjhzMxElement2.GetAttribute("FYLX") == "甲供设备费用"))
                                {
                                    if (rcjhzMxElement2.GetAttribute("CHECK_IS") == "是" || rcjhzMxElement2.GetAttribute("CHECK_IS") == "含内插法")
                                    {
                                        zhsr = zhsr + (rcjhzMxElement2.GetAttribute("CHECK_IS") == "是" ? bqginum * rcsl * zbgcxSl / 1000 : bqginum * rcsl * zbgcxSl);
                                    }
                                }
                            }
                            if (rcjhzMxElement2.GetAttribute("FYLX").Contains("人工费") || rcjhzMxElement2.GetAttribute("FYLX").Contains("人工金额") || rcjhzMxElement2.GetAttribute("JSGZ").Contains("人工费") || rcjhzMxElement2.GetAttribute("JSGZ").Contains("人工金额"))
                            {
                                if (!(rcjhzMxElement2.GetAttribute("FYLX").Contains("市场价") || rcjhzMxElement2.GetAttribute("FYLX").Contains("市场含税价") || rcjhzMxElement2.GetAttribute("FYLX") == "不含税金额" || rcjhzMxElement2.GetAttribute("FYLX") == "甲供材料费用" || rcjhzMxElement2.GetAttribute("FYLX") == "甲供设备费用"))
                                {
                                    if (rcjhzMxElement2.GetAttribute("CHECK_IS") == "是" || rcjhzMxElement2.GetAttribute("CHECK_IS") == "含内插法")
                                    {
                                        jfl = jfl + (rcjhzMxElement2.GetAttribute("CHECK_IS") == "是" ? bqginum * rcsl * zbgcxSl / 1000 : rcsl * bqginum * zbgcxSl);
                                    }
                                }
                            }
                            if (rcjhzMxElement2.GetAttribute("FYLX").Contains("材料费") || rcjhzMxElement2.GetAttribute("FYLX").Contains(StringResources.StringTable.GetString(16922)) || rcjhzMxElement2.GetAttribute("JSGZ").Contains(StringResources.StringTable.GetString(16922)) || rcjhzMxElement2.GetAttribute("JSGZ").Contains(StringResources.StringTable.GetString(16934)))
                            {
                                if (!(rcjhzMxElement2.GetAttribute("FYLX").Contains("市场价") || rcjhzMxElement2.GetAttribute("FYLX") == "不含税金额" || rcjhzMxElement2.GetAttribute("FYLX") == "甲供材料费用" || rcjhzMxElement2.GetAttribute("FYLX") == "甲供设备费用"))
                                {
                                    if (rcjhzMxElement2.GetAttribute("CHECK_IS") == "是" || rcjhzMxElement2.GetAttribute("CHECK_IS") == "含内插法")
                                    {
                                        gcyf = gcyf + (rcjhzMxElement2.GetAttribute("CHECK_IS") == "是" ? bqginum * rcsl * zbgcxSl / 1000 : rcsl * bqginum * zbgcxSl);
                                    }
                                }
                            }
                            // The market-price material and equipment totals keep their ungated
                            // CHECK_IS rule at this depth, scaled by zbgcxSl.
                            if (rcjhzMxElement2.GetAttribute("FYLX") == "市场价材料合计")
                            {
                                yfsd += rcjhzMxElement2.GetAttribute("CHECK_IS") == "是" ? rcsl * bqginum * zbgcxSl / 1000 : rcsl * bqginum * zbgcxSl;
                            }
                            if (rcjhzMxElement2.GetAttribute("FYLX") == "市场价设备合计")
                            {
                                ysj += rcjhzMxElement2.GetAttribute("CHECK_IS") == "是" ? rcsl * bqginum * zbgcxSl / 1000 : rcsl * bqginum * zbgcxSl;
                            }
                            if (rcjhzMxElement2.GetAttribute("FYLX") == StringResources.StringTable.GetString(16946))
                            {
                                bqkf += rcjhzMxElement2.GetAttribute("CHECK_IS") == "是" ? rcsl * bqginum * zbgcxSl / 1000 : rcsl * bqginum * zbgcxSl;
                            }
                            if (rcjhzMxElement2.GetAttribute("FYLX") == StringResources.StringTable.GetString(16954))
                            {
                                // wb, fj and qr stay unscaled by CHECK_IS at this level as well.
                                wb += rcsl * bqginum * zbgcxSl;
                            }
                            if (rcjhzMxElement2.GetAttribute("FYLX") == StringResources.StringTable.GetString(16964))
                            {
                                fj += rcsl * bqginum * zbgcxSl;
                            }
                            if (rcjhzMxElement2.GetAttribute("FYLX") == StringResources.StringTable.GetString(16972))
                            {
                                sj += rcjhzMxElement2.GetAttribute("CHECK_IS") == "是" ? rcsl * bqginum * zbgcxSl / 1000 : rcsl * bqginum * zbgcxSl;
                            }
                            if (rcjhzMxElement2.GetAttribute("FYLX") == StringResources.StringTable.GetString(15986) || rcjhzMxElement2.GetAttribute("FYLX") == StringResources.StringTable.GetString(16980) || rcjhzMxElement2.GetAttribute("FYLX") == StringResources.StringTable.GetString(16996))
                            {
                                qr += rcsl * bqginum * zbgcxSl;
                            }
                            if (rcjhzMxElement2.GetAttribute("FYLX") == StringResources.StringTable.GetString(15978) || rcjhzMxElement2.GetAttribute("FYLX") == StringResources.StringTable.GetString(17012) || rcjhzMxElement2.GetAttribute("FYLX") == StringResources.StringTable.GetString(17030))
                            {
                                zjwjsgf += rcjhzMxElement2.GetAttribute("CHECK_IS") == "是" ? rcsl * bqginum * zbgcxSl / 1000 : rcsl * bqginum * zbgcxSl;
                            }
                        }
                    }
                    #endregion
                }
            }
            // RcjhzMxlst is reused for the second pass; clearing it first keeps the first-pass
            // nodes from being counted twice.
            RcjhzMxlst.Clear();
            // The second pass starts from the CsxdercjhlMx child, which must exist because the
            // flattening reads its ChildNodes.
            XmlNode csxderNode = element.SelectSingleNode("CsxdercjhlMx");
            getCsxdercjhlMxNodeList(csxderNode, RcjhzMxlst);
            #region 收支统计
            // Second pass. It adds into the same fourteen totals, so each total is the sum of both
            // passes. The structure is flattened node, then BqcjMx, then ZbgyjxMx.
            foreach (XmlNode qdxderNode in RcjhzMxlst)
            {
                XmlElement qdxderElement = (XmlElement)qdxderNode;
                decimal qdxder_num = Convert.ToDecimal(string.IsNullOrEmpty(qdxderElement.GetAttribute("ReportJE")) ? "0" : qdxderElement.GetAttribute("ReportJE"));
                foreach (XmlNode bqcjNode in qdxderNode.SelectNodes("BqcjMx"))
                {
                    XmlElement bqcjElement = (XmlElement)bqcjNode;
                    // bqcjje, the BqcjMx node's ReportJE, takes the place bqginum had in the first
                    // pass as the multiplier for every product below.
                    decimal bqcjje = Convert.ToDecimal(string.IsNullOrEmpty(bqcjElement.GetAttribute("ReportJE")) ? "0" : bqcjElement.GetAttribute("ReportJE"));
                    foreach (XmlNode zbgyjxMxNode in bqcjNode.SelectNodes("ZbgyjxMx"))
                    {
                        XmlElement zbgyjxMxElement = (XmlElement)zbgyjxMxNode;
                        // The same lookup list as the first pass is used, so an id resolves
                        // identically in both passes.
                        XmlNode RCNode = FindNodeById(zbgyjxMxElement.GetAttribute("RcjlxnrwgcmxId"), RcjlxnrwxdrzbgyaxxNodelist);
                        if (RCNode == null)
                        {
                            continue;
                        }
                        XmlElement rcjhzMxElement = (XmlElement)RCNode;
                        decimal rcsl = Convert.ToDecimal(string.IsNullOrEmpty(zbgyjxMxElement.GetAttribute("Rcsl")) ? "0" : zbgyjxMxElement.GetAttribute("Rcsl"));
                        // The rules from here on mirror the first pass exactly, with rcsl * bqcjje
                        // as the product. Example: rcsl 4, bqcjje 50 and CHECK_IS 是 add 0.2 to any
                        // scaled bucket.
                        if (rcjhzMxElement.GetAttribute("FYLX") == "人工费合计")
                        {
                            zjf += rcsl * bqcjje;
                        }
                        if (rcjhzMxElement.GetAttribute("FYLX").Contains("金额") || rcjhzMxElement.GetAttribute("FYLX").Contains("价格") || rcjhzMxElement.GetAttribute("JSGZ").Contains("金额") || rcjhzMxElement.GetAttribute("JSGZ").Contains("价格"))
                        {
                            if (!(rcjhzMxElement.GetAttribute("FYLX").Contains("市场价") || rcjhzMxElement.GetAttribute("FYLX") == "不含税金额" || rcjhzMxElement.GetAttribute("FYLX") == "甲供材料费用" || rcjhzMxElement.GetAttribute("FYLX") == "甲供设备费用"))
                            {
                                if (rcjhzMxElement.GetAttribute("CHECK_IS") == "是" || rcjhzMxElement.GetAttribute("CHECK_IS") == "含内插法")
                                {
                                    zhsr = zhsr + (rcjhzMxElement.GetAttribute("CHECK_IS") == "是" ? rcsl * bqcjje / 1000 : rcsl * bqcjje);
                                }
                            }
                        }
                        if (rcjhzMxElement.GetAttribute("FYLX").Contains("人工费") || rcjhzMxElement.GetAttribute("FYLX").Contains("人工金额") || rcjhzMxElement.GetAttribute("JSGZ").Contains("人工费") || rcjhzMxElement.GetAttribute("JSGZ").Contains("人工金额"))
                        {
                            if (!(rcjhzMxElement.GetAttribute("FYLX").Contains("市场价") || rcjhzMxElement.GetAttribute("FYLX").Contains("市场含税价") || rcjhzMxElement.GetAttribute("FYLX") == "不含税金额" || rcjhzMxElement.GetAttribute("FYLX") == "甲供材料费用" || rcjhzMxElement.GetAttribute("FYLX") == "甲供设备费用"))
                            {
                                if (rcjhzMxElement.GetAttribute("CHECK_IS") == "是" || rcjhzMxElement.GetAttribute("CHECK_IS") == "含内插法")
                                {
                                    jfl = jfl + (rcjhzMxElement.GetAttribute("CHECK_IS") == "是" ? rcsl * bqcjje / 1000 : rcsl * bqcjje);
                                }
                            }
                        }
                        if (rcjhzMxElement.GetAttribute("FYLX").Contains("材料费") || rcjhzMxElement.GetAttribute("FYLX").Contains(StringResources.StringTable.GetString(16922)) || rcjhzMxElement.GetAttribute("JSGZ").Contains(StringResources.StringTable.GetString(16922)) || rcjhzMxElement.GetAttribute("JSGZ").Contains(StringResources.StringTable.GetString(16934)))
                        {
                            if (!(rcjhzMxElement.GetAttribute("FYLX").Contains("市场价") || rcjhzMxElement.GetAttribute("FYLX") == "不含税金额" || rcjhzMxElement.GetAttribute("FYLX") == "甲供材料费用" || rcjhzMxElement.GetAttribute("FYLX") == "甲供设备费用"))
                            {
                                if (rcjhzMxElement.GetAttribute("CHECK_IS") == "是" || rcjhzMxElement.GetAttribute("CHECK_IS") == "含内插法")
                                {
                                    gcyf = gcyf + (rcjhzMxElement.GetAttribute("CHECK_IS") == "是" ? rcsl * bqcjje / 1000 : rcsl * bqcjje);
                                }
                            }
                        }
                        // As in the first pass, the market-price buckets scale by 1000 only for 是
                        // and otherwise add the full product.
                        if (rcjhzMxElement.GetAttribute("FYLX") == "市场价材料合计")
                        {
                            yfsd += rcjhzMxElement.GetAttribute("CHECK_IS") == "是" ? rcsl * bqcjje / 1000 : rcsl * bqcjje;
                        }
                        if (rcjhzMxElement.GetAttribute("FYLX") == "市场价设备合计")
                        {
                            ysj += rcjhzMxElement.GetAttribute("CHECK_IS") == "是" ? rcsl * bqcjje / 1000 : rcsl * bqcjje;
                        }
                        if (rcjhzMxElement.GetAttribute("FYLX") == StringResources.StringTable.GetString(16946))
                        {
                            bqkf += rcjhzMxElement.GetAttribute("CHECK_IS") == "是" ? rcsl * bqcjje / 1000 : rcsl * bqcjje;
                        }
                        if (rcjhzMxElement.GetAttribute("FYLX") == StringResources.StringTable.GetString(16954))
                        {
                            wb += rcsl * bqcjje;
                        }
                        if (rcjhzMxElement.GetAttribute("FYLX") == StringResources.StringTable.GetString(16964))
                        {
                            fj += rcsl * bqcjje;
                        }
                        if (rcjhzMxElement.GetAttribute("FYLX") == StringResources.StringTable.GetString(16972))
                        {
                            sj += rcjhzMxElement.GetAttribute("CHECK_IS") == "是" ? rcsl * bqcjje / 1000 : rcsl * bqcjje;
                        }
                        if (rcjhzMxElement.GetAttribute("FYLX") == StringResources.StringTable.GetString(15986) || rcjhzMxElement.GetAttribute("FYLX") == StringResources.StringTable.GetString(16980) || rcjhzMxElement.GetAttribute("FYLX") == StringResources.StringTable.GetString(16996))
                        {
                            qr += rcsl * bqcjje;
                        }
                        if (rcjhzMxElement.GetAttribute("FYLX") == StringResources.StringTable.GetString(15978) || rcjhzMxElement.GetAttribute("FYLX") == StringResources.StringTable.GetString(17012) || rcjhzMxElement.GetAttribute("FYLX") == StringResources.StringTable.GetString(17030))
                        {
                            zjwjsgf += rcjhzMxElement.GetAttribute("CHECK_IS") == "是" ? rcsl * bqcjje / 1000 : rcsl * bqcjje;
                        }

                        // Nested ZbgcxMx references again multiply by their own zbgcxSl and are
                        // followed one level only.
                        foreach (XmlNode zbgcxMxNode in rcjhzMxElement.SelectNodes("ZbgcxMx"))
                        {
                            XmlElement zbgcxMxElement = (XmlElement)zbgcxMxNode;
                            decimal zbgcxSl = Convert.ToDecimal(string.IsNullOrEmpty(zbgcxMxElement.GetAttribute("ReportJE")) ? "0" : zbgcxMxElement.GetAttribute("ReportJE"));
                            XmlNode rcjhzMxNode = FindNodeById(zbgcxMxElement.GetAttribute("RcjlxnrwgcmxId"), RcjlxnrwxdrzbgyaxxNodelist);
                            if (rcjhzMxNode == null)
                            {
                                continue;
                            }
                            XmlElement rcjhzMxElement2 = (XmlElement)rcjhzMxNode;
                            if (rcjhzMxElement2.GetAttribute("FYLX") == "人工费合计")
                            {
                                zjf += rcsl * bqcjje * zbgcxSl;
                            }
                            if (rcjhzMxElement2.GetAttribute("FYLX").Contains("金额") || rcjhzMxElement2.GetAttribute("FYLX").Contains("价格") || rcjhzMxElement2.GetAttribute("JSGZ").Contains("金额") || rcjhzMxElement2.GetAttribute("JSGZ").Contains("价格"))
                            {

                                if (!(rcjhzMxElement2.GetAttribute("FYLX").Contains("市场价") || rcjhzMxElement2.GetAttribute("FYLX") == "不含税金额" || rcjhzMxElement2.GetAttribute("FYLX") == "甲供材料费用" || rcjhzMxElement2.GetAttribute("FYLX") == "甲供设备费用"))
                                {
                                    if (rcjhzMxElement2.GetAttribute("CHECK_IS") == "是" || rcjhzMxElement2.GetAttribute("CHECK_IS") == "含内插法")
                                    {
                                        zhsr = zhsr + (rcjhzMxElement2.GetAttribute("CHECK_IS") == "是" ? rcsl * bqcjje * zbgcxSl / 1000 : rcsl * bqcjje * zbgcxSl);
                                    }
                                }
                            }
                            if (rcjhzMxElement2.GetAttribute("FYLX").Contains("人工费") || rcjhzMxElement2.GetAttribute("FYLX").Contains("人工金额") || rcjhzMxElement2.GetAttribute("JSGZ").Contains("人工费") || rcjhzMxElement2.GetAttribute("JSGZ").Contains("人工金额"))
                            {
                                if (!(rcjhzMxElement2.GetAttribute("FYLX").Contains("市场价") || rcjhzMxElement2.GetAttribute("FYLX").Contains("市场含税价") || rcjhzMxElement2.GetAttribute("FYLX") == "不含税金额" || rcjhzMxElement2.GetAttribute("FYLX") == "甲供材料费用" || rcjhzMxElement2.GetAttribute("FYLX") == "甲供设备费用"))
                                {
                                    if (rcjhzMxElement2.GetAttribute("CHECK_IS") == "是" || rcjhzMxElement2.GetAttribute("CHECK_IS") == "含内插法")
                                    {
                                        jfl = jfl + (rcjhzMxElement2.GetAttribute("CHECK_IS") == "是" ? rcsl * bqcjje * zbgcxSl / 1000 : rcsl * bqcjje * zbgcxSl);
                                    }
                                }
                            }
                            if (rcjhzMxElement2.GetAttribute("FYLX").Contains("材料费") || rcjhzMxElement2.GetAttribute("FYLX").Contains(StringResources.StringTable.GetString(16922)) || rcjhzMxElement2.GetAttribute("JSGZ").Contains(StringResources.StringTable.GetString(16922)) || rcjhzMxElement2.GetAttribute("JSGZ").Contains(StringResources.StringTable.GetString(16934)))
                            {
                                if (!(rcjhzMxElement2.GetAttribute("FYLX").Contains("市场价") || rcjhzMxElement2.GetAttribute("FYLX") == "不含税金额" || rcjhzMxElement2.GetAttribute("FYLX") == "甲供材料费用" || rcjhzMxElement2.GetAttribute("FYLX") == "甲供设备费用"))
                                {
                                    if (rcjhzMxElement2.GetAttribute("CHECK_IS") == "是" || rcjhzMxElement2.GetAttribute("CHECK_IS") == "含内插法")
                                    {
                                        gcyf = gcyf + (rcjhzMxElement2.GetAttribute("CHECK_IS") == "是" ? rcsl * bqcjje * zbgcxSl / 1000 : rcsl * bqcjje * zbgcxSl);
                                    }
                                }
                            }
                            if (rcjhzMxElement2.GetAttribute("FYLX") == "市场价材料合计")
                            {
                                yfsd += rcjhzMxElement2.GetAttribute("CHECK_IS") == "是" ? rcsl * bqcjje * zbgcxSl / 1000 : rcsl * bqcjje * zbgcxSl;
                            }
                            if (rcjhzMxElement2.GetAttribute("FYLX") == "市场价设备合计")
                            {
                                ysj += rcjhzMxElement2.GetAttribute("CHECK_IS") == "是" ? rcsl * bqcjje * zbgcxSl / 1000 : rcsl * bqcjje * zbgcxSl;
                            }
                            if (rcjhzMxElement2.GetAttribute("FYLX") == StringResources.StringTable.GetString(16946))
                            {
                                bqkf += rcjhzMxElement2.GetAttribute("CHECK_IS") == "是" ? rcsl * bqcjje * zbgcxSl / 1000 : rcsl * bqcjje * zbgcxSl;
                            }
                            if (rcjhzMxElement2.GetAttribute("FYLX") == StringResources.StringTable.GetString(16954))
                            {
                                wb += rcsl * bqcjje * zbgcxSl;
                            }
                            if (rcjhzMxElement2.GetAttribute("FYLX") == StringResources.StringTable.GetString(16964))
                            {
                                fj += rcsl * bqcjje * zbgcxSl;
                            }
                            if (rcjhzMxElement2.GetAttribute("FYLX") == StringResources.StringTable.GetString(16972))
                            {
                                sj += rcjhzMxElement2.GetAttribute("CHECK_IS") == "是" ? rcsl * bqcjje * zbgcxSl / 1000 : rcsl * bqcjje * zbgcxSl;
                            }
                            if (rcjhzMxElement2.GetAttribute("FYLX") == StringResources.StringTable.GetString(15986) || rcjhzMxElement2.GetAttribute("FYLX") == StringResources.StringTable.GetString(16980) || rcjhzMxElement2.GetAttribute("FYLX") == StringResources.StringTable.GetString(16996))
                            {
                                qr += rcsl * bqcjje * zbgcxSl;
                            }
                            if (rcjhzMxElement2.GetAttribute("FYLX") == StringResources.StringTable.GetString(15978) || rcjhzMxElement2.GetAttribute("FYLX") == StringResources.StringTable.GetString(17012) || rcjhzMxElement2.GetAttribute("FYLX") == StringResources.StringTable.GetString(17030))
                            {
                                zjwjsgf += rcjhzMxElement2.GetAttribute("CHECK_IS") == "是" ? rcsl * bqcjje * zbgcxSl / 1000 : rcsl * bqcjje * zbgcxSl;
                            }
                        }
                    }
                }
            }
            #endregion
            // The totals are rounded to two places with decimal.Round's default midpoint-to-even
            // rule: 2.345 becomes 2.34, and 2.355 becomes 2.36. The rounded value is then turned
            // into text and passed through ConvertJE. The call order fixes which column each total
            // lands in, so reordering these lines moves values under different labels.
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(decimal.Round(zhsr, 2).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(decimal.Round(jfl, 2).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(decimal.Round(gcyf, 2).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(decimal.Round(yfsd, 2).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(decimal.Round(ysj, 2).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(decimal.Round(bqkf, 2).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(decimal.Round(wb, 2).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(decimal.Round(fj, 2).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(decimal.Round(sj, 2).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(decimal.Round(qr, 2).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(decimal.Round(zjwjsgf, 2).ToString()), 1, 1);
            // zjf is written twelfth, after zjwjsgf, even though it was the second total declared.
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(decimal.Round(zjf, 2).ToString()), 1, 1);
            // klgs and hjxq, the two DataSet totals, fill the last two columns.
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(decimal.Round(klgs, 2).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(decimal.Round(hjxq, 2).ToString()), 1, 1);
            // The table is added to the section only after all its cells are written; the section
            // page is started last.
            pdfGenerate.AddInSection(yszttable1, yszt_chap);
            pdfGenerate.NewSectionPage(yszt_chap);
        }
    }
}
