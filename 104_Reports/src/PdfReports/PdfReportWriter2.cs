/*
 * Renders a bid-clearing base price section into a PDF through a PDFGenerate instance. WriteQdfyjs
 * picks one of two headings and formula paragraphs from its calculation-mode argument, prepares a
 * six-column table, then hands a node read from the global cache to doXmlD. doXmlD walks that
 * node's 0_fls tree depth first. For each ks_biao element whose "q" attribute is non-zero, it
 * writes summary cells, a header row via setTableHead, and one row per recognised form entry in
 * the cache's temporary document. Row amounts are weighted totals over the element's bidder
 * entries; most rate cells use values read for the last bidder only, and three static fields carry
 * names between rows and calls.
 */
using System;
using System.Collections;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Alvorio.ZTB.Core;
using System.Data.SqlClient;
using System.Security.Cryptography;
using PdfReports;
using System.Xml;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Xml.Serialization;
using System.Linq;
using iTextSharp.text.html.simpleparser;
using System.Security.Policy;
using Alvorio.PingBiao.QingBiao;
using System.Security.Permissions;
namespace PdfReports
{
    /// <summary>
    /// Every member is static, so instances hold no state; the only state kept between calls is the
    /// three FieldCode fields below.
    /// </summary>
    public class PdfReportWriter2
    {
        /// <summary>
        /// Set from the "name" attribute of an ALLGZZWY form entry in doXmlD and read when a qitaf
        /// row is written; being static, the value survives from one ks_biao block, and one
        /// WriteQdfyjs call, to the next, and is null until the first ALLGZZWY entry is seen.
        /// </summary>
        public  static string FieldCodeA;
        /// <summary>
        /// Same life cycle as FieldCodeA, filled from the ALLFZWY form entry.
        /// </summary>
        public  static string FieldCodeB;
        /// <summary>
        /// Same life cycle as FieldCodeA, filled from the GLWYHJ form entry.
        /// </summary>
        public  static string FieldCodeC;
        // 描述：书写清标基准价
        //输入 Jsfs 计算方式                   
        public static void WriteQdfyjs(PDFGenerate pdfGenerate , PdfWriterDialog.GlobalCache globalCache, string Jsfs)
        {
           
            // The heading depends on Jsfs: only the exact string "0" selects the first heading,
            // and any other value, including null or "1", selects the second. Both sections hang
            // off globalCache.chap, and both receive the table and the page break at the end of
            // the method.
            Section s_qjzd = null;
            if (Jsfs == "0")
            {
                //3.2.2 淸标基准价（一）
                
                s_qjzd = pdfGenerate.CreateSection("3.2.2 淸标基准价（一）", 1, globalCache.chap);
                // In both branches the 18-point setting is made after the section is created and
                // before CreateParagraph; the size goes back to 9 after the table is created and
                // before any cell is written.
                pdfGenerate.SetFont("宋体", 18, 1);
                // The formula is fixed descriptive text; none of the amounts written to the table
                // below is computed from it here.
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "所有参与报价的投标人报价的加权平均值 × 筛选基准系数"), s_qjzd);

            }
            else
            {
                //3.2.3 淸标基准价（二）
                s_qjzd = pdfGenerate.CreateSection("3.2.3 淸标基准价（二）", 1, globalCache.chap);
                pdfGenerate.SetFont("宋体", 18, 1);
                //部分满足资格要求的投标人报价的加权平均值×筛选基准价调整系数+预算价格加权平均值×剔除默认投标报价1按预算价进行赋值的投标人个数/所有的投标人个数×(1-筛选基准价调整系数)+预算价格加权平均值×剔除默认投标报价2按预算价进行赋值的投标人个数/所有的投标人个数×(1-筛选基准价调整系数)
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "部分满足资格要求的投标人报价的加权平均值×筛选基准价调整系数+预算价格加权平均值×剔除默认投标报价1按预算价进行赋值的投标人个数/所有的投标人个数×(1-筛选基准价调整系数)+预算价格加权平均值×剔除默认投标报价2按预算价进行赋值的投标人个数/所有的投标人个数×(1-筛选基准价调整系数)"), s_qjzd);
            }
            //创建表格  
            float[] widths = { 1f, 3f, 4f, 2f, 2f, 2f };
            // Relative widths 1:3:4:2:2:2 give six columns, matching the six labels from
            // setTableHead and the six cells written for most rows in doXmlD.
            PdfPTable pt1 = pdfGenerate.CreatePDFTable(6, widths);
            pdfGenerate.SetFont("宋体", 9);

            // This ks_wj node is the root of the walk. doXmlD calls SelectNodes on it directly, so
            // a null result here ends in a NullReferenceException inside doXmlD.
            XmlNode zgscbs = globalCache.ReadNode_Temp("./0_fl[@type='ks_wj']");

            ArrayList setName = new ArrayList();

            //逐个遍历所有目录
            doXmlD(pdfGenerate, globalCache, setName, zgscbs);

            //添加表格到附录中
            pdfGenerate.AddInSection(pt1, s_qjzd);

            //加入换页
            pdfGenerate.NewSectionPage(s_qjzd);
        }
        //设置标题
        private static void setTableHead(PDFGenerate pdfGenerate)
        {
            // Writes six labels, one per table column, at 9 points. doXmlD calls it once per
            // written ks_biao block, after that block's summary cells and before its rows, so each
            // block carries its own header.
            pdfGenerate.SetFont("宋体", 9);

            
            pdfGenerate.AddToCell2( "序号"  );
            pdfGenerate.AddToCell2( "报价单位名称"  );
            pdfGenerate.AddToCell2( "报价费率（%）"  );
            pdfGenerate.AddToCell2( "报价费率得分"  );
            pdfGenerate.AddToCell2( "最终报价费率得分"  );
            pdfGenerate.AddToCell2( "述标排序"  );
        }



        /// <summary>
        /// Handles each node in two passes: it first recurses into every "0_fls" child, so nested
        /// groups are written before this node's own blocks, and then it processes each "0_fl"
        /// child whose type is ks_biao. Nothing is returned; all output goes through pdfGenerate
        /// cell calls.
        /// </summary>
        private static void doXmlD(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache , ArrayList setName, XmlNode fsmx)
        {

            // The recursion goes as deep as the 0_fls elements are nested and stops at a node with
            // none. Example: a root holding groups G1 (which holds G1a) and G2 writes its ks_biao
            // blocks in the order G1a, G1, G2, root.
            foreach (XmlNode fs in fsmx.SelectNodes("./0_fls"))
            {
                doXmlD(pdfGenerate, globalCache, setName, fs);
            }
            // Each ks_biao element is an independent block: every accumulator and detail value
            // below is reset to zero for each element, so no total carries over between blocks.
            foreach (XmlNode fm in fsmx.SelectNodes("./0_fl[@type='ks_biao']"))
            {
                //投标信息
                decimal sumPrice = 0;
                // Each accumulator sums one attribute over the block's bidder entries, multiplied
                // by that entry's "w" weight. Every product is rounded to two places before it is
                // added.
                decimal newJE1_if12zk = 0;
                decimal newJE2_if12zk = 0;
                decimal newJE3_if12zk = 0;
                decimal newJA_if12zk = 0;
                decimal newJW_if12zk = 0;
                decimal newJN_if12zk = 0;
                decimal newJN0_if12zk = 0;
                decimal newJNZK_if12zk = 0;
                decimal newJN1_if12zk = 0;
                decimal newF11_if12zk = 0;
                decimal newF12_if12zk = 0;
                decimal newF13_if12zk = 0;
                decimal newF14_if12zk = 0;
                decimal newF15_if12zk = 0;
                decimal newF16_if12zk = 0;
                decimal newF17_if12zk = 0;
                decimal newF18_if12zk = 0;
                decimal newF19_if12zk = 0;
                decimal newF20_if12zk = 0;



                // These values and Z10 are not accumulated. They are overwritten from the detail
                // record of the last bidder entry only, and they stay zero when that record is
                // missing or lacks the named item.
                decimal A_nz = 0;
                decimal B_nz = 0;
                decimal C_nz = 0;
                decimal D_nz = 0;
                decimal E_nz = 0;
                decimal F_nz = 0;
                decimal G_nz = 0;
                decimal H_nz = 0;
                decimal I_nz = 0;
                decimal J_nz = 0;
                decimal K_nz = 0;
                decimal L_nz = 0;
                decimal M_nz = 0;
                decimal N_nz = 0;
                decimal O_nz = 0;
                decimal P_nz = 0;
                decimal Q_nz = 0;


                // Z10 feeds the rate cell of the cbxmb_je row. A_nz through Q_nz feed the rate
                // cells of the later form types in branch order, skipping zhzl and qitaf.
                decimal Z10 = 0;

                // The cast holds because the XPath above selects only 0_fl elements.
                XmlElement ft = (XmlElement)fm;

                double ks_w = Convert.ToDouble((ft.GetAttribute("w") == "") ? "0" : ft.GetAttribute("w"));
                // "q" is parsed the same way and alone decides whether the block is written. A q
                // of 0, empty or missing produces no output for this element, not even a header.
                double ks_q = Convert.ToDouble((ft.GetAttribute("q") == "") ? "0" : ft.GetAttribute("q"));
                if (ks_q != 0)//剔除低价数量不为0
                {

                    pdfGenerate.SetFont("宋体", 9);

                    // strDwgcMC from the global cache ends the first summary line; every summary
                    // cell uses the NoBoard_Left variant with the arguments 1, 2.
                    pdfGenerate.AddToCell2_NoBoard_Left("\t\t\t\t评标委员会推荐的中选 个人中所有不低于次低报价的投标人的" + globalCache.strDwgcMC, 1, 2);
                    // Attributes w and x are printed as their raw text with no numeric conversion,
                    // so an absent attribute leaves only the label.
                    pdfGenerate.AddToCell2_NoBoard_Left("招标控制价：", 1, 2); pdfGenerate.AddToCell2_NoBoard_Left("", 1, 2); pdfGenerate.AddToCell2_NoBoard_Left("投标人报价的算术平均值：" + ft.GetAttribute("w"), 1, 2);
                    pdfGenerate.AddToCell2_NoBoard_Left("最高投标限价：" + ft.GetAttribute("x"), 1, 2); pdfGenerate.AddToCell2_NoBoard_Left("", 1, 2);
                    pdfGenerate.AddToCell2_NoBoard_Left("基准价下浮率：" + ft.GetAttribute("y"), 1, 2);
                    // The base price line prints ks_w, the parsed "w" attribute, through
                    // ConvertJE; the formula in its label is not evaluated. With w="1250.5" the
                    // line shows the ConvertJE form of "1250.5" whatever rate "y" holds. The count
                    // line prints "xq" as stored.
                    pdfGenerate.AddToCell2_NoBoard_Left("基准价=投标人报价的算术平均值（如进入询标环节则指评审结果）×（1-基准价下浮率（%））=" + PDFGenerate.ConvertJE(ks_w.ToString()), 1, 2); pdfGenerate.AddToCell2_NoBoard_Left("通过全部符合性检查并已完全满足招标文件要求（书面响应）的投标人数=" + ft.GetAttribute("xq"), 1, 2);
                    // The header is written once per block, after the summary cells and before any
                    // data row.
                    setTableHead(pdfGenerate);

                    // index starts at 1 so that it equals the entry count exactly at the last
                    // entry; with three entries, the detail lookup runs when index is 3.
                    int index = 1;
                    // The bidder entries are the block's "0_fls" children. A block with none still
                    // gets its header and, for each recognised form entry, a row with zero totals
                    // and zero rates.
                    foreach (XmlNode node in ft.SelectNodes("./0_fls"))
                    {

                        // The cast holds because the XPath selects only 0_fls elements.
                        XmlElement chiDVar = (XmlElement)node;
                        // SelectNodes is evaluated again on every pass. The count does not change
                        // during the loop, so only the last entry in document order passes this
                        // test.
                        if (index == ft.SelectNodes("./0_fls").Count)
                        {
                            // The "t" attribute gives the name used to find the matching
                            // debidders_qingbiao record by its "dw" attribute.
                            string DWName = chiDVar.GetAttribute("t");

                            // The name is placed between single quotes in the XPath, so a name
                            // containing an apostrophe makes the expression invalid and
                            // SelectSingleNode throws. When several records share the name, only
                            // the first is used, and the path must reach the qbnr element through
                            // the linglin child.
                            XmlNode projectsmal = globalCache.doc_temp.SelectSingleNode("/root/x_qbgg/x_qb/debidders_qingbiao[@dw = '" + DWName + "']/debidders_qingbiao_linglin/debidders_qingbiao_qbnr");
                            // A missing record leaves Z10 and every _nz value at zero, so each of
                            // those rate cells shows ConvertFl of "0".
                            if (projectsmal != null)
                            {
                                // Children are matched by their "name" against a fixed list, and
                                // names outside the list are ignored. The tests are independent,
                                // so when two children share a name the later one wins.
                                foreach (XmlNode projectNode in projectsmal.ChildNodes)
                                {
                                    // The cast expects every child of the qbnr node to be an
                                    // element; a text or comment child there would make it throw
                                    // InvalidCastException.
                                    XmlElement fu = (XmlElement)projectNode;


                                    // Names are lower-cased before comparing, which lets "ITEM_15"
                                    // match item_15 below but leaves the Chinese names unchanged.
                                    // Each "v" is parsed with Convert.ToDecimal: empty or missing
                                    // gives 0, and non-numeric text throws FormatException.
                                    if (fu.GetAttribute("name").ToLower() == "叁")
                                    {
                                        Z10 = Convert.ToDecimal((fu.GetAttribute("v") == "") ? "0" : fu.GetAttribute("v"));
                                    }
                                    if (fu.GetAttribute("name").ToLower() == "叁值裁更")
                                    {
                                        A_nz = Convert.ToDecimal((fu.GetAttribute("v") == "") ? "0" : fu.GetAttribute("v"));
                                    }
                                    if (fu.GetAttribute("name").ToLower() == "参值裁更")
                                    {
                                        B_nz = Convert.ToDecimal((fu.GetAttribute("v") == "") ? "0" : fu.GetAttribute("v"));
                                    }
                                    if (fu.GetAttribute("name").ToLower() == "贰「组价1」汇总")
                                    {
                                        C_nz = Convert.ToDecimal((fu.GetAttribute("v") == "") ? "0" : fu.GetAttribute("v"));
                                    }
                                    if (fu.GetAttribute("name").ToLower() == "贰「组价2」汇总")
                                    {
                                        D_nz = Convert.ToDecimal((fu.GetAttribute("v") == "") ? "0" : fu.GetAttribute("v"));
                                    }
                                    if (fu.GetAttribute("name").ToLower() == "否值裁更")
                                    {
                                        E_nz = Convert.ToDecimal((fu.GetAttribute("v") == "") ? "0" : fu.GetAttribute("v"));
                                    }
                                    if (fu.GetAttribute("name").ToLower() == "陆「建安费」小计")
                                    {
                                        F_nz = Convert.ToDecimal((fu.GetAttribute("v") == "") ? "0" : fu.GetAttribute("v"));
                                    }
                                    if (fu.GetAttribute("name").ToLower() == "柒管理费小计")
                                    {
                                        G_nz = Convert.ToDecimal((fu.GetAttribute("v") == "") ? "0" : fu.GetAttribute("v"));
                                    }
                                    if (fu.GetAttribute("name").ToLower() == "敌-否")
                                    {
                                        H_nz = Convert.ToDecimal((fu.GetAttribute("v") == "") ? "0" : fu.GetAttribute("v"));
                                    }
                                    if (fu.GetAttribute("name").ToLower() == "赤「税金」小计")
                                    {
                                        I_nz = Convert.ToDecimal((fu.GetAttribute("v") == "") ? "0" : fu.GetAttribute("v"));
                                    }
                                    if (fu.GetAttribute("name").ToLower() == "染「甲-4」汇总")
                                    {
                                        J_nz = Convert.ToDecimal((fu.GetAttribute("v") == "") ? "0" : fu.GetAttribute("v"));
                                    }
                                    if (fu.GetAttribute("name").ToLower() == "严「管理期限」小计")
                                    {
                                        K_nz = Convert.ToDecimal((fu.GetAttribute("v") == "") ? "0" : fu.GetAttribute("v"));
                                    }
                                    if (fu.GetAttribute("name").ToLower() == "严「建设期限」小计")
                                    {
                                        L_nz = Convert.ToDecimal((fu.GetAttribute("v") == "") ? "0" : fu.GetAttribute("v"));
                                    }
                                    // The item_15 to item_19 values feed M_nz to Q_nz, which
                                    // appear in the formtype_15, formtype_16, ALLGZZWY, ALLFZWY
                                    // and GLWYHJ rows.
                                    if (fu.GetAttribute("name").ToLower() == "item_15")
                                    {
                                        M_nz = Convert.ToDecimal((fu.GetAttribute("v") == "") ? "0" : fu.GetAttribute("v"));
                                    }
                                    if (fu.GetAttribute("name").ToLower() == "item_16")
                                    {
                                        N_nz = Convert.ToDecimal((fu.GetAttribute("v") == "") ? "0" : fu.GetAttribute("v"));
                                    }
                                    if (fu.GetAttribute("name").ToLower() == "item_17")
                                    {
                                        O_nz = Convert.ToDecimal((fu.GetAttribute("v") == "") ? "0" : fu.GetAttribute("v"));
                                    }
                                    if (fu.GetAttribute("name").ToLower() == "item_18")
                                    {
                                        P_nz = Convert.ToDecimal((fu.GetAttribute("v") == "") ? "0" : fu.GetAttribute("v"));
                                    }
                                    if (fu.GetAttribute("name").ToLower() == "item_19")
                                    {
                                        Q_nz = Convert.ToDecimal((fu.GetAttribute("v") == "") ? "0" : fu.GetAttribute("v"));
                                    }
                                }
                            }
                        }

                        // Rounding is away from zero. Example: je="12.345" and w="1" adds 12.35,
                        // where banker's rounding would give 12.34; je="1000" and w="0.3333" adds
                        // 333.30. Because each entry is rounded on its own, the total can differ
                        // from rounding the exact sum once.
                        sumPrice += System.Math.Round(Convert.ToDecimal((chiDVar.GetAttribute("je") == "") ? "0" : chiDVar.GetAttribute("je")) * Convert.ToDecimal((chiDVar.GetAttribute("w") == "") ? "0" : chiDVar.GetAttribute("w")), 2, MidpointRounding.AwayFromZero);

                        // The je1 and je2 totals feed the cbxmb_qtf and cbxmb_js rows, using the
                        // same weighted, per-entry rounding as sumPrice.
                        newJE1_if12zk += System.Math.Round(Convert.ToDecimal((chiDVar.GetAttribute("je1") == "") ? "0" : chiDVar.GetAttribute("je1")) * Convert.ToDecimal((chiDVar.GetAttribute("w") == "") ? "0" : chiDVar.GetAttribute("w")), 2, MidpointRounding.AwayFromZero);

                        newJE2_if12zk += System.Math.Round(Convert.ToDecimal((chiDVar.GetAttribute("je2") == "") ? "0" : chiDVar.GetAttribute("je2")) * Convert.ToDecimal((chiDVar.GetAttribute("w") == "") ? "0" : chiDVar.GetAttribute("w")), 2, MidpointRounding.AwayFromZero);

                        // ja, jazk, ja1 and ja2 are added first and then weighted and rounded once
                        // per entry; this combined total feeds the cbxmb_zgjz row, and none of the
                        // four parts is totalled separately.
                        newJA_if12zk += System.Math.Round((Convert.ToDecimal((chiDVar.GetAttribute("ja") == "") ? "0" : chiDVar.GetAttribute("ja")) + Convert.ToDecimal((chiDVar.GetAttribute("jazk") == "") ? "0" : chiDVar.GetAttribute("jazk")) + Convert.ToDecimal((chiDVar.GetAttribute("ja1") == "") ? "0" : chiDVar.GetAttribute("ja1")) + +Convert.ToDecimal((chiDVar.GetAttribute("ja2") == "") ? "0" : chiDVar.GetAttribute("ja2"))) * Convert.ToDecimal((chiDVar.GetAttribute("w") == "") ? "0" : chiDVar.GetAttribute("w")), 2, MidpointRounding.AwayFromZero);

                        // The je3 total feeds the bfhgtsws row, and the jw total below feeds the
                        // qtfl row.
                        newJE3_if12zk += System.Math.Round(Convert.ToDecimal((chiDVar.GetAttribute("je3") == "") ? "0" : chiDVar.GetAttribute("je3")) * Convert.ToDecimal((chiDVar.GetAttribute("w") == "") ? "0" : chiDVar.GetAttribute("w")), 2, MidpointRounding.AwayFromZero);

                        newJW_if12zk += System.Math.Round(Convert.ToDecimal((chiDVar.GetAttribute("jw") == "") ? "0" : chiDVar.GetAttribute("jw")) * Convert.ToDecimal((chiDVar.GetAttribute("w") == "") ? "0" : chiDVar.GetAttribute("w")), 2, MidpointRounding.AwayFromZero);

                        // jn, jnzk and jn1 are combined before rounding, while the next three
                        // totals weight each part on its own, so newJN can differ from their sum.
                        // Example with w=1: jn=1, jnzk=0.005 and jn1=0.005 add 1.01 here, but
                        // 1.00, 0.01 and 0.01 below, which sum to 1.02.
                        newJN_if12zk += System.Math.Round((Convert.ToDecimal((chiDVar.GetAttribute("jn") == "") ? "0" : chiDVar.GetAttribute("jn")) + Convert.ToDecimal((chiDVar.GetAttribute("jnzk") == "") ? "0" : chiDVar.GetAttribute("jnzk")) + Convert.ToDecimal((chiDVar.GetAttribute("jn1") == "") ? "0" : chiDVar.GetAttribute("jn1"))) * Convert.ToDecimal((chiDVar.GetAttribute("w") == "") ? "0" : chiDVar.GetAttribute("w")), 2, MidpointRounding.AwayFromZero);

                        newJN0_if12zk += System.Math.Round(Convert.ToDecimal((chiDVar.GetAttribute("jn") == "") ? "0" : chiDVar.GetAttribute("jn")) * Convert.ToDecimal((chiDVar.GetAttribute("w") == "") ? "0" : chiDVar.GetAttribute("w")), 2, MidpointRounding.AwayFromZero);

                        newJNZK_if12zk += System.Math.Round(Convert.ToDecimal((chiDVar.GetAttribute("jnzk") == "") ? "0" : chiDVar.GetAttribute("jnzk")) * Convert.ToDecimal((chiDVar.GetAttribute("w") == "") ? "0" : chiDVar.GetAttribute("w")), 2, MidpointRounding.AwayFromZero);

                        newJN1_if12zk += System.Math.Round(Convert.ToDecimal((chiDVar.GetAttribute("jn1") == "") ? "0" : chiDVar.GetAttribute("jn1")) * Convert.ToDecimal((chiDVar.GetAttribute("w") == "") ? "0" : chiDVar.GetAttribute("w")), 2, MidpointRounding.AwayFromZero);

                        // The attr_11 to attr_20 totals feed, in order, the formtype_11 to
                        // formtype_16, ALLGZZWY, ALLFZWY, GLWYHJ and qitaf rows.
                        newF11_if12zk += System.Math.Round(Convert.ToDecimal((chiDVar.GetAttribute("attr_11") == "") ? "0" : chiDVar.GetAttribute("attr_11")) * Convert.ToDecimal((chiDVar.GetAttribute("w") == "") ? "0" : chiDVar.GetAttribute("w")), 2, MidpointRounding.AwayFromZero);

                        newF12_if12zk += System.Math.Round(Convert.ToDecimal((chiDVar.GetAttribute("attr_12") == "") ? "0" : chiDVar.GetAttribute("attr_12")) * Convert.ToDecimal((chiDVar.GetAttribute("w") == "") ? "0" : chiDVar.GetAttribute("w")), 2, MidpointRounding.AwayFromZero);

                        newF13_if12zk += System.Math.Round(Convert.ToDecimal((chiDVar.GetAttribute("attr_13") == "") ? "0" : chiDVar.GetAttribute("attr_13")) * Convert.ToDecimal((chiDVar.GetAttribute("w") == "") ? "0" : chiDVar.GetAttribute("w")), 2, MidpointRounding.AwayFromZero);

                        newF14_if12zk += System.Math.Round(Convert.ToDecimal((chiDVar.GetAttribute("attr_14") == "") ? "0" : chiDVar.GetAttribute("attr_14")) * Convert.ToDecimal((chiDVar.GetAttribute("w") == "") ? "0" : chiDVar.GetAttribute("w")), 2, MidpointRounding.AwayFromZero);

                        newF15_if12zk += System.Math.Round(Convert.ToDecimal((chiDVar.GetAttribute("attr_15") == "") ? "0" : chiDVar.GetAttribute("attr_15")) * Convert.ToDecimal((chiDVar.GetAttribute("w") == "") ? "0" : chiDVar.GetAttribute("w")), 2, MidpointRounding.AwayFromZero);

                        newF16_if12zk += System.Math.Round(Convert.ToDecimal((chiDVar.GetAttribute("attr_16") == "") ? "0" : chiDVar.GetAttribute("attr_16")) * Convert.ToDecimal((chiDVar.GetAttribute("w") == "") ? "0" : chiDVar.GetAttribute("w")), 2, MidpointRounding.AwayFromZero);

                        newF17_if12zk += System.Math.Round(Convert.ToDecimal((chiDVar.GetAttribute("attr_17") == "") ? "0" : chiDVar.GetAttribute("attr_17")) * Convert.ToDecimal((chiDVar.GetAttribute("w") == "") ? "0" : chiDVar.GetAttribute("w")), 2, MidpointRounding.AwayFromZero);

                        newF18_if12zk += System.Math.Round(Convert.ToDecimal((chiDVar.GetAttribute("attr_18") == "") ? "0" : chiDVar.GetAttribute("attr_18")) * Convert.ToDecimal((chiDVar.GetAttribute("w") == "") ? "0" : chiDVar.GetAttribute("w")), 2, MidpointRounding.AwayFromZero);

                        newF19_if12zk += System.Math.Round(Convert.ToDecimal((chiDVar.GetAttribute("attr_19") == "") ? "0" : chiDVar.GetAttribute("attr_19")) * Convert.ToDecimal((chiDVar.GetAttribute("w") == "") ? "0" : chiDVar.GetAttribute("w")), 2, MidpointRounding.AwayFromZero);

                        newF20_if12zk += System.Math.Round(Convert.ToDecimal((chiDVar.GetAttribute("attr_20") == "") ? "0" : chiDVar.GetAttribute("attr_20")) * Convert.ToDecimal((chiDVar.GetAttribute("w") == "") ? "0" : chiDVar.GetAttribute("w")), 2, MidpointRounding.AwayFromZero);

                        // The increment comes at the end of the loop body, so the test above
                        // always sees the 1-based position of the current entry.
                        index++;
                    }


                    // Form entries are read from the whole temporary document, not from the block.
                    // Every block therefore lists the same rows in the same order, each filled
                    // with that block's own totals.
                    XmlNodeList zgschlK = globalCache.doc_temp.SelectNodes("/root/x_qbgg/x_qb/debidders_qingbiao");

                    if (zgschlK != null)
                    {
                        foreach (XmlNode node2 in zgschlK)
                        {
                            XmlElement fr = (XmlElement)node2;
                            // Matching on formtype is exact and case-sensitive. Entries of type
                            // baseprice, and any type not named in the branches below, write no
                            // cells.
                            if (fr.GetAttribute("formtype") != "baseprice")
                            {
                                if (fr.GetAttribute("formtype") == "cbxmb_je")
                                {
                                    // Each recognised entry writes six cells in column order: its
                                    // formtype code, its name, its biaozhun, a rate from the
                                    // detail record through ConvertFl, the rounded total through
                                    // ConvertJE, and the block's "dw" attribute.
                                    pdfGenerate.AddToCell2("cbxmb_je");
                                    pdfGenerate.AddToCell2_Left(fr.GetAttribute("name"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(fr.GetAttribute("biaozhun"), 1, 1);
                                    // Z10 pairs with sumPrice, the total of je weighted by w.
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(Z10.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sumPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(ft.GetAttribute("dw"));
                                }
                                else if (fr.GetAttribute("formtype") == "cbxmb_qtf")
                                {
                                    pdfGenerate.AddToCell2("cbxmb_qtf");
                                    pdfGenerate.AddToCell2_Left(fr.GetAttribute("name"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(fr.GetAttribute("biaozhun"), 1, 1);
                                    // The next rows repeat this pattern: A_nz with the je1 total,
                                    // B_nz with je2, C_nz with the combined ja total, D_nz with
                                    // je3 and E_nz with jw.
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(A_nz.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(newJE1_if12zk, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(ft.GetAttribute("dw"));
                                }
                                else if (fr.GetAttribute("formtype") == "cbxmb_js")
                                {
                                    pdfGenerate.AddToCell2("cbxmb_js");
                                    pdfGenerate.AddToCell2_Left(fr.GetAttribute("name"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(fr.GetAttribute("biaozhun"), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(B_nz.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(newJE2_if12zk, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(ft.GetAttribute("dw"));
                                }
                                else if (fr.GetAttribute("formtype") == "cbxmb_zgjz")
                                {
                                    pdfGenerate.AddToCell2("cbxmb_zgjz");
                                    pdfGenerate.AddToCell2_Left(fr.GetAttribute("name"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(fr.GetAttribute("biaozhun"), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(C_nz.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(newJA_if12zk, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(ft.GetAttribute("dw"));
                                }

                                else if (fr.GetAttribute("formtype") == "bfhgtsws")
                                {
                                    pdfGenerate.AddToCell2("bfhgtsws");
                                    pdfGenerate.AddToCell2_Left(fr.GetAttribute("name"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(fr.GetAttribute("biaozhun"), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(D_nz.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(newJE3_if12zk, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(ft.GetAttribute("dw"));
                                }
                                else if (fr.GetAttribute("formtype") == "qtfl")
                                {
                                    pdfGenerate.AddToCell2("qtfl");
                                    pdfGenerate.AddToCell2_Left(fr.GetAttribute("name"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(fr.GetAttribute("biaozhun"), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(E_nz.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(newJW_if12zk, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(ft.GetAttribute("dw"));
                                }
                                else if (fr.GetAttribute("formtype") == "zhzl")
                                {
                                    pdfGenerate.AddToCell2("zhzl");
                                    pdfGenerate.AddToCell2_Left(fr.GetAttribute("name"), 1, 1);
                                    // Unlike the other rows, zhzl writes a fixed ztb:shuju markup
                                    // string in place of biaozhun and passes another fixed markup
                                    // string to ConvertFl instead of a parsed rate. Only its
                                    // total, newJN, comes from the bidder entries.
                                    pdfGenerate.AddToCell2_Left("<ztb:shuju filename='/cbxmy/zzjwhxmb.xml' match=\"./renwus[msjd_mc = 'najp']/subrenwu[msjc_mc = 'nbaG']\" >", 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl("<ztb:shuju filename = '/cbxmy/zzjwhxmb.xml' match=\"./renwus[msjd_mc = 'najp']/subrenwu[msjc_mc = 'nbaG']/bolocks/bolock\" format=\"{msjx_xx = '亰亥A'}\n{msjx_mc = '催欋'}\n{msjx_mc = '赤垳卅欋哟'}\n{msjx_mc = '赤垳卅欋兯'}\"/>"), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(newJN_if12zk, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(ft.GetAttribute("dw"));
                                }
                                else if (fr.GetAttribute("formtype") == "formtype_08")
                                {
                                    pdfGenerate.AddToCell2("formtype_08");
                                    pdfGenerate.AddToCell2_Left(fr.GetAttribute("name"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(fr.GetAttribute("biaozhun"), 1, 1);
                                    // formtype_08 pairs F_nz with the jn-only total; formtype_09
                                    // and formtype_10 pair G_nz and H_nz with the jnzk and jn1
                                    // totals.
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(F_nz.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(newJN0_if12zk, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(ft.GetAttribute("dw"));
                                }
                                else if (fr.GetAttribute("formtype") == "formtype_09")
                                {
                                    pdfGenerate.AddToCell2("formtype_09");
                                    pdfGenerate.AddToCell2_Left(fr.GetAttribute("name"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(fr.GetAttribute("biaozhun"), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(G_nz.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(newJNZK_if12zk, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(ft.GetAttribute("dw"));
                                }
                                else if (fr.GetAttribute("formtype") == "formtype_10")
                                {
                                    pdfGenerate.AddToCell2("formtype_10");
                                    pdfGenerate.AddToCell2_Left(fr.GetAttribute("name"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(fr.GetAttribute("biaozhun"), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(H_nz.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(newJN1_if12zk, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(ft.GetAttribute("dw"));
                                }
                                else if (fr.GetAttribute("formtype") == "formtype_11")
                                {
                                    pdfGenerate.AddToCell2("formtype_11");
                                    pdfGenerate.AddToCell2_Left(fr.GetAttribute("name"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(fr.GetAttribute("biaozhun"), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(I_nz.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(newF11_if12zk, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(ft.GetAttribute("dw"));
                                }
                                else if (fr.GetAttribute("formtype") == "formtype_12")
                                {
                                    pdfGenerate.AddToCell2("formtype_12");
                                    pdfGenerate.AddToCell2_Left(fr.GetAttribute("name"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(fr.GetAttribute("biaozhun"), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(J_nz.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(newF12_if12zk, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(ft.GetAttribute("dw"));
                                }
                                else if (fr.GetAttribute("formtype") == "formtype_13")
                                {
                                    pdfGenerate.AddToCell2("formtype_13");
                                    pdfGenerate.AddToCell2_Left(fr.GetAttribute("name"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(fr.GetAttribute("biaozhun"), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(K_nz.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(newF13_if12zk, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(ft.GetAttribute("dw"));
                                }
                                else if (fr.GetAttribute("formtype") == "formtype_14")
                                {
                                    pdfGenerate.AddToCell2("formtype_14");
                                    pdfGenerate.AddToCell2_Left(fr.GetAttribute("name"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(fr.GetAttribute("biaozhun"), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(L_nz.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(newF14_if12zk, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(ft.GetAttribute("dw"));
                                }
                                else if (fr.GetAttribute("formtype") == "formtype_15")
                                {
                                    pdfGenerate.AddToCell2("formtype_15");
                                    pdfGenerate.AddToCell2_Left(fr.GetAttribute("name"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(fr.GetAttribute("biaozhun"), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(M_nz.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(newF15_if12zk, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(ft.GetAttribute("dw"));
                                }
                                else if (fr.GetAttribute("formtype") == "formtype_16")
                                {
                                    pdfGenerate.AddToCell2("formtype_16");
                                    pdfGenerate.AddToCell2_Left(fr.GetAttribute("name"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(fr.GetAttribute("biaozhun"), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(N_nz.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(newF16_if12zk, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(ft.GetAttribute("dw"));
                                }
                                else if (fr.GetAttribute("formtype") == "ALLGZZWY")
                                {
                                    // The name is stored before the cells are written, so a qitaf
                                    // entry later in the same list picks it up. A qitaf entry
                                    // earlier in the list sees the value left by a previous block
                                    // or call, or null.
                                    FieldCodeA = fr.GetAttribute("name").ToString();
                                    pdfGenerate.AddToCell2("ALLGZZWY");
                                    pdfGenerate.AddToCell2_Left(fr.GetAttribute("name"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(fr.GetAttribute("biaozhun"), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(O_nz.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(newF17_if12zk, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(ft.GetAttribute("dw"));
                                }
                                else if (fr.GetAttribute("formtype") == "ALLFZWY")
                                {
                                    // Stored for the qitaf row, with the same ordering rule as
                                    // FieldCodeA.
                                    FieldCodeB = fr.GetAttribute("name").ToString();
                                    pdfGenerate.AddToCell2("ALLFZWY");
                                    pdfGenerate.AddToCell2_Left(fr.GetAttribute("name"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(fr.GetAttribute("biaozhun"), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(P_nz.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(newF18_if12zk, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(ft.GetAttribute("dw"));
                                }
                                else if (fr.GetAttribute("formtype") == "GLWYHJ")
                                {
                                    // Stored for the qitaf row, with the same ordering rule as
                                    // FieldCodeA.
                                    FieldCodeC = fr.GetAttribute("name").ToString();
                                    pdfGenerate.AddToCell2("GLWYHJ");
                                    pdfGenerate.AddToCell2_Left(fr.GetAttribute("name"), 1, 1);
                                    pdfGenerate.AddToCell2_Left(fr.GetAttribute("biaozhun"), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(Q_nz.ToString()), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(newF19_if12zk, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(ft.GetAttribute("dw"));
                                }
                                else if (fr.GetAttribute("formtype") == "qitaf")
                                {
                                    // The qitaf row writes five cells rather than six; its first
                                    // call passes the extra arguments 1, 2, and its label is
                                    // cbxmb_qt, not qitaf.
                                    pdfGenerate.AddToCell2("cbxmb_qt", 1, 2);
                                    // The name cell joins the three stored names with fixed text
                                    // between them; string concatenation turns a null name into an
                                    // empty string, so an unset field simply drops out.
                                    pdfGenerate.AddToCell2_Left(FieldCodeA + "筛选排序" + FieldCodeB + "筛选排序" + FieldCodeC, 1, 1);
                                    // The rate cell receives the same fixed markup string that the
                                    // zhzl row passes to ConvertFl.
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl("<ztb:shuju filename = '/cbxmy/zzjwhxmb.xml' match=\"./renwus[msjd_mc = 'najp']/subrenwu[msjc_mc = 'nbaG']/bolocks/bolock\" format=\"{msjx_xx = '亰亥A'}\n{msjx_mc = '催欋'}\n{msjx_mc = '赤垳卅欋哟'}\n{msjx_mc = '赤垳卅欋兯'}\"/>"), 1, 1);
                                    // newF20 is the attr_20 total, weighted and rounded per entry
                                    // like the others.
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(newF20_if12zk, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                    pdfGenerate.AddToCell2(ft.GetAttribute("dw"));
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
