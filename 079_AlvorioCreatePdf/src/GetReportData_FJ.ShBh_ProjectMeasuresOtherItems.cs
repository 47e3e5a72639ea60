/*
 * Builds the row data for several audit-version cost reports from one project's measure list
 * (ListCsxm) and other-items list (ListQtxmEx). Each public method follows the same pattern. It
 * creates a ReportData, puts the labelled project name and section number in DicData, walks a
 * filtered set of items, and appends one string dictionary per printed row to ListDicData. Most
 * methods also store a total under "Hj". Numbers are formatted with WriteCommon.ConvertToJe, and
 * totals are summed as decimals and passed through WriteCommon.MathRound before formatting. The
 * methods share no state, and every call builds a fresh ReportData.
 */
using DataBaseInterFace.Model;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Alvorio.CreatePdf
{
    [Obfuscation(ApplyToMembers = true, Exclude = false, Feature = "renaming", StripAfterObfuscation = false)]
    internal partial class GetReportData_FJ
    {
        #region 单价措施清单报表
        /// <summary>
        /// 单价措施清单报表_总包项目_审核版
        /// </summary>
        public ReportData WriteDjcs_ZBXm_ShBh(XmData xm, string args1, string args2)
        {

            // The header always holds "Mc" and "Bdh" with text labels in front of them.
            // xm.Xmxx.DicData must contain "Bdh", or the dictionary indexer throws before any row
            // is built; the same holds for every method below.
            ReportData rData = new ReportData();
            rData.ListDicData = new List<Dictionary<string, string>>();
            rData.DicData = new Dictionary<string, string>();
            rData.DicData.Add("Mc", "工程名称:" + xm.Xmxx.Mc);
            rData.DicData.Add("Bdh", "标段:" + xm.Xmxx.DicData["Bdh"]);
            Dictionary<string, string> dicData = new Dictionary<string, string>();
            // ListData collects the name of each category row in the order the categories are
            // printed, so it has one entry per FenBu item with Cslb 2.
            rData.ListData = new List<string>();
            //判断清单规范
            int lvflinxh = -1;
            // When no category row with Cslb 2 exists, lvflinxh stays -1, and every QingDan item
            // with Cslb 2 is printed as a top-level row. Because Any is checked first, the
            // FirstOrDefault below always finds an element and never returns null.
            if (xm.xmdw.ListCsxm.Any(o => o.DataType == EnumDataType.FenBu && o.Cslb == 2))
            {
                // The level comes from the first category row with Cslb 2. Only top-level items at
                // that same level are printed directly, because items that sit under a category
                // are printed through that category's Children.
                lvflinxh = xm.xmdw.ListCsxm.Where(o => o.DataType == EnumDataType.FenBu && o.Cslb == 2).FirstOrDefault().Level;
            }

            // Rows come out in the stored order of ListCsxm, and only items with Cslb 2 take part.
            // Items with any other DataType fall through both branches and produce no row.
            foreach (var item in xm.xmdw.ListCsxm.Where(o => o.Cslb == 2))
            {
                if (item.DataType == EnumDataType.FenBu)
                {
                    // A category row repeats the category name in Mc, Xmtz and Gznr and leaves the
                    // code and numeric columns blank. Every row in this report carries the same
                    // ten keys, so a template can bind all columns on every row.
                    dicData = new Dictionary<string, string>();
                    dicData.Add("Xh", ""); dicData.Add("Bh", ""); dicData.Add("Mc", item.Mc);
                    dicData.Add("Xmtz", item.Mc);
                    dicData.Add("Gznr", item.Mc);
                    dicData.Add("Dw", "");
                    dicData.Add("Sl", ""); dicData.Add("Dj", "");
                    dicData.Add("Hj", "");
                    dicData.Add("Rgf", "");
                   
                    rData.ListDicData.Add(dicData);
                    rData.ListData.Add(item.Mc);
                    // Children are printed right after their category, without filtering on Cslb
                    // or DataType. Each child's DicData must contain "Qdtz" and "Gznr", or the
                    // indexer throws.
                    foreach (var ite in item.Children)
                    {
                        dicData = new Dictionary<string, string>();
                        dicData.Add("Xh", ite.Xh);
                        dicData.Add("Bh", ite.Bh);
                        dicData.Add("Mc", ite.Mc);
                        dicData.Add("Xmtz", ite.DicData["Qdtz"]);
                        dicData.Add("Gznr", ite.DicData["Gznr"]);
                        dicData.Add("Dw", ite.Dw);
                        dicData.Add("Sl", WriteCommon.ConvertToJe(ite.Sl.ToString()));
                        // In this variant the price columns Dj, Hj and Rgf stay empty, so only the
                        // quantity is shown.
                        dicData.Add("Dj", "");
                        dicData.Add("Hj", "");
                        dicData.Add("Rgf", "");
                        rData.ListDicData.Add(dicData);
                    }
                }
                else if (item.DataType == EnumDataType.QingDan)
                {
                    // Example: if the first category has Level 1, an item at Level 2 is skipped
                    // here and appears only through its parent's Children, while an item at Level
                    // 1 prints as its own row.
                    if (lvflinxh == -1 || item.Level == lvflinxh)
                    {
                        dicData = new Dictionary<string, string>();
                        dicData.Add("Xh", item.Xh);
                        dicData.Add("Bh", item.Bh);
                        dicData.Add("Mc", item.Mc);
                        dicData.Add("Xmtz", item.DicData["Qdtz"]);
                        dicData.Add("Gznr", item.DicData["Gznr"]);
                        dicData.Add("Dw", item.Dw);
                        dicData.Add("Sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                        dicData.Add("Dj", "");
                        dicData.Add("Hj", "");
                        dicData.Add("Rgf", "");
                        rData.ListDicData.Add(dicData);
                    }
                }
            }
            return rData;
        }
        /// <summary>
        /// 单价措施清单报表_单项目_审核版
        /// </summary>
        public ReportData WriteDjcs_TBXm_ShBh(XmData xm, string args1, string args2)
        {

            // Uses the same walk and level rule as the total-package version, but fills Dj and Hj.
            // It uses a "Bz" column in place of "Rgf" and keeps a running total.
            ReportData rData = new ReportData();
            rData.ListDicData = new List<Dictionary<string, string>>();
            rData.DicData = new Dictionary<string, string>();
            rData.DicData.Add("Mc", "工程名称:" + xm.Xmxx.Mc);
            rData.DicData.Add("Bdh", "标段:" + xm.Xmxx.DicData["Bdh"]);
            Dictionary<string, string> dicData = new Dictionary<string, string>();
            rData.ListData = new List<string>();
            // je sums the Hj of each printed item row, both children and top-level items. Category
            // rows add nothing.
            decimal je = 0.0M;
            //判断清单规范
            int lvflinxh = -1;
            if (xm.xmdw.ListCsxm.Any(o => o.DataType == EnumDataType.FenBu && o.Cslb == 2))
            {
                lvflinxh = xm.xmdw.ListCsxm.Where(o => o.DataType == EnumDataType.FenBu && o.Cslb == 2).FirstOrDefault().Level;
            }
            foreach (var item in xm.xmdw.ListCsxm.Where(o => o.Cslb == 2))
            {
                if (item.DataType == EnumDataType.FenBu)
                {
                    dicData = new Dictionary<string, string>();
                    dicData.Add("Xh", ""); dicData.Add("Bh", ""); dicData.Add("Mc", item.Mc);
                    dicData.Add("Xmtz", item.Mc);
                    dicData.Add("Gznr", item.Mc);
                    dicData.Add("Dw", "");
                    dicData.Add("Sl", ""); dicData.Add("Dj", "");
                    dicData.Add("Hj", ""); dicData.Add("Bz", "");
                    rData.ListDicData.Add(dicData);
                    rData.ListData.Add(item.Mc);
                    foreach (var ite in item.Children)
                    {
                        dicData = new Dictionary<string, string>();
                        dicData.Add("Xh", ite.Xh);
                        dicData.Add("Bh", ite.Bh);
                        dicData.Add("Mc", ite.Mc);
                        dicData.Add("Xmtz", ite.DicData["Qdtz"]);
                        dicData.Add("Gznr", ite.DicData["Gznr"]);
                        dicData.Add("Dw", ite.Dw);
                        dicData.Add("Sl", WriteCommon.ConvertToJe(ite.Sl.ToString()));
                        dicData.Add("Dj", WriteCommon.ConvertToJe(ite.Dj.ToString()));
                        // The amount comes from the string in DicData["Hj"], not from a numeric
                        // property. A missing "Hj" key throws here.
                        dicData.Add("Hj", WriteCommon.ConvertToJe(ite.DicData["Hj"].ToString()));
                        dicData.Add("Bz", "");
                        rData.ListDicData.Add(dicData);
                        // The total is built from the raw DicData string through ConvertToDecimal,
                        // not from the formatted text shown in the row.
                        je = je + WriteCommon.ConvertToDecimal(ite.DicData["Hj"]);
                    }
                }
                else if (item.DataType == EnumDataType.QingDan)
                {
                    if (lvflinxh == -1 || item.Level == lvflinxh)
                    {
                        dicData = new Dictionary<string, string>();
                        dicData.Add("Xh", item.Xh);
                        dicData.Add("Bh", item.Bh);
                        dicData.Add("Mc", item.Mc);
                        dicData.Add("Xmtz", item.DicData["Qdtz"]);
                        dicData.Add("Gznr", item.DicData["Gznr"]);
                        dicData.Add("Dw", item.Dw);
                        dicData.Add("Sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                        dicData.Add("Dj", WriteCommon.ConvertToJe(item.Dj.ToString()));
                        dicData.Add("Hj", WriteCommon.ConvertToJe(item.DicData["Hj"].ToString()));
                        dicData.Add("Bz", "");
                        rData.ListDicData.Add(dicData);
                        je = je + WriteCommon.ConvertToDecimal(item.DicData["Hj"]);
                    }
                }
            }
            // Rounding is applied once to the finished sum, not to each row. The total goes into
            // the header DicData under "Hj", next to "Mc" and "Bdh".
            rData.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(je, 2).ToString()));
            return rData;
        }
        #endregion

        #region 安全文明_单项目_审核版
        /// <summary>
        /// 安全文明_单项目_审核版
        /// </summary>
        public ReportData WriteAqwm_Xm_ShBh(XmData xm, string args1, string args2)
        {
            // Lists the items with Sublb 1 and totals only those marked as counted. Item names go
            // under "Xmmc" here rather than "Mc".
            ReportData rData = new ReportData();
            rData.ListDicData = new List<Dictionary<string, string>>();
            rData.DicData = new Dictionary<string, string>();
            rData.DicData.Add("Mc", "工程名称:" + xm.Xmxx.Mc);
            rData.DicData.Add("Bdh", "标段:" + xm.Xmxx.DicData["Bdh"]);
            Dictionary<string, string> dicData = new Dictionary<string, string>();
            rData.ListData = new List<string>();
            decimal je = 0.0M;
            // Selection uses only Sublb 1, with no Cslb test.
            foreach (var item in xm.xmdw.ListCsxm.Where(o => o.Sublb == 1))
            {
                // The Count check runs first, so an item with an empty DicData never reaches the
                // "IsBT" indexer. A non-empty DicData without "IsBT" throws. Only the exact string
                // "false" counts the item; any other value still prints the row, but with a blank
                // amount.
                if (item.DicData.Count != 0 && item.DicData["IsBT"] == "false")
                {
                    // The total uses the numeric item.Hj property, not a DicData string.
                    je = je + item.Hj;
                    dicData = new Dictionary<string, string>();
                    dicData.Add("Xh", item.Xh);
                    dicData.Add("Bh", item.Bh);
                    dicData.Add("Dw", item.Dw);
                    dicData.Add("Xmmc", item.Mc);
                    dicData.Add("Gznr", item.DicData["Gznr"]);
                    dicData.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                    rData.ListDicData.Add(dicData);
                }
                else
                {
                    dicData = new Dictionary<string, string>();
                    dicData.Add("Xh", item.Xh);
                    dicData.Add("Bh", item.Bh);
                    dicData.Add("Dw", item.Dw);
                    dicData.Add("Xmmc", item.Mc);
                    // This branch can be reached with an empty DicData, so "Gznr" is read only
                    // when entries exist and is otherwise blank.
                    dicData.Add("Gznr", item.DicData.Count != 0 ? item.DicData["Gznr"] : "");
                    dicData.Add("Hj", "");
                    rData.ListDicData.Add(dicData);
                }
            }
            rData.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(je, 2).ToString()));
            return rData;
        }
        #endregion

        #region 其他措施项目
        /// <summary>
        /// 其他措施项目_单项目_审核版
        /// </summary>
        public ReportData WriteQtcs_Xm_ShBh(XmData xm, string args1, string args2)
        {
            ReportData rData = new ReportData();
            rData.ListDicData = new List<Dictionary<string, string>>();
            rData.DicData = new Dictionary<string, string>();
            rData.DicData.Add("Mc", "工程名称:" + xm.Xmxx.Mc);
            rData.DicData.Add("Bdh", "标段:" + xm.Xmxx.DicData["Bdh"]);
            Dictionary<string, string> dicData = new Dictionary<string, string>();
            rData.ListData = new List<string>();
            // Row numbers come from this counter and not from item.Xh, so they run 1, 2, 3 in
            // print order whatever the stored numbers are.
            int index = 1;
            decimal je = 0.0M;
            // Takes Cslb 1 items but leaves out Sublb 1, which are the items listed by
            // WriteAqwm_Xm_ShBh. An item therefore appears in at most one of the two reports.
            foreach (var item in xm.xmdw.ListCsxm.Where(o => o.Cslb == 1 && o.Sublb != 1))
            {
                dicData = new Dictionary<string, string>();
                // Post-increment gives the first row "1" and then advances the counter.
                dicData.Add("Xh", index++. ToString());
                dicData.Add("Bh", item.Bh);
                dicData.Add("Mc", item.Mc);
                // There is no Count guard here, so every selected item's DicData must hold "Gznr"
                // and "IsBT".
                dicData.Add("Gznr", item.DicData["Gznr"]);
                dicData.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                // Every row shows its amount, but only rows with IsBT "false" reach the total.
                // Example: rows of 100 marked "false" and 50 marked "true" both print, and the
                // header total is 100.
                if(item.DicData["IsBT"]== "false")
                {
                    je = je + item.Hj;
                }
                rData.ListDicData.Add(dicData);
            }
            rData.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(je, 2).ToString()));
            return rData;
        }
        #endregion

        #region 单价措施费分项表_单项目_审核版
        /// <summary>
        /// 单价措施费分项表_单项目_审核版
        /// </summary>
        public ReportData WriteDjcsfxb_TBXm_ShBh(XmData xm, string args1, string args2)
        {
            // Breaks each unit-price measure item into labour, material, machinery and overhead
            // columns, then lists the quota (De) children under the item. No total is written to
            // DicData for this report.
            ReportData rData = new ReportData();
            rData.ListDicData = new List<Dictionary<string, string>>();
            rData.DicData = new Dictionary<string, string>();
            rData.DicData.Add("Mc", "工程名称:" + xm.Xmxx.Mc);
            rData.DicData.Add("Bdh", "标段:" + xm.Xmxx.DicData["Bdh"]);
            Dictionary<string, string> dicData = new Dictionary<string, string>();
            rData.ListData = new List<string>();
            //判断清单规范
            int lvflinxh = -1;
            if (xm.xmdw.ListCsxm.Any(o => o.DataType == EnumDataType.FenBu && o.Cslb == 2))
            {
                lvflinxh = xm.xmdw.ListCsxm.Where(o => o.DataType == EnumDataType.FenBu && o.Cslb == 2).FirstOrDefault().Level;
            }
            foreach (var item in xm.xmdw.ListCsxm.Where(o => o.Cslb == 2))
            {
                if (item.DataType == EnumDataType.FenBu)
                {
                    // Unlike the list reports, a category row itself prints nothing here: only its
                    // children produce rows, and ListData stays empty.
                    foreach (var ite in item.Children)
                    {
                        dicData = new Dictionary<string, string>();
                        dicData.Add("Xh", ite.Xh);
                        dicData.Add("Bh", ite.Bh);
                        // Item rows leave Debh blank and fill Xh and Bh. Quota rows do the
                        // reverse, so the filled code column tells the two kinds of row apart.
                        dicData.Add("Debh", "");
                        dicData.Add("Mc", ite.Mc);
                        dicData.Add("Dw", ite.Dw);
                        dicData.Add("Sl", WriteCommon.ConvertToJe(ite.Sl.ToString() ));
                        dicData.Add("Rgf", WriteCommon.ConvertToJe(ite.Rgf.ToString()));
                        dicData.Add("Clf", WriteCommon.ConvertToJe(ite.Clf.ToString()));
                        dicData.Add("Jxf", WriteCommon.ConvertToJe( ite.Jxf.ToString()));
                        // The Glf value is stored under the key "Glflr", which the template reads.
                        dicData.Add("Glflr", WriteCommon.ConvertToJe(ite.Glf.ToString()));
                        dicData.Add("Dj", WriteCommon.ConvertToJe(ite.Dj.ToString()));
                        rData.ListDicData.Add(dicData);
                        // Only children with DataType De get a row; children of any other type are
                        // skipped.
                        foreach(var jtgljz in ite.Children.Where(o=>o.DataType== EnumDataType.De))
                        {
                            dicData = new Dictionary<string, string>();
                            dicData.Add("Xh", "");
                            dicData.Add("Bh", ""); dicData.Add("Debh", jtgljz.Bh); dicData.Add("Mc", jtgljz.Mc);
                            dicData.Add("Dw", jtgljz.Dw); dicData.Add("Sl", WriteCommon.ConvertToJe(jtgljz.Sl.ToString()) );dicData.Add("Rgf",  WriteCommon.ConvertToJe(jtgljz.Rgf.ToString()) );
                            dicData.Add("Clf",  WriteCommon.ConvertToJe(jtgljz.Clf.ToString()) );dicData.Add("Jxf", WriteCommon.ConvertToJe( jtgljz.Jxf.ToString()) );
                            // For quota rows the Dj column carries jtgljz.Hj, whereas item rows
                            // put their own Dj there.
                            dicData.Add("Glflr", WriteCommon.ConvertToJe(jtgljz.Glf.ToString()) );dicData.Add("Dj", WriteCommon.ConvertToJe(jtgljz.Hj.ToString()) );
                            rData.ListDicData.Add(dicData);
                        }
                       
                    }
                }
                else if (item.DataType == EnumDataType.QingDan)
                {
                    // Uses the same level rule as the list reports, so a nested item is printed
                    // once, through its category, together with its quota rows.
                    if (lvflinxh == -1 || item.Level == lvflinxh)
                    {
                        dicData = new Dictionary<string, string>();
                        dicData.Add("Xh", item.Xh);
                        dicData.Add("Bh", item.Bh);
                        dicData.Add("Debh", "");
                        dicData.Add("Mc", item.Mc);
                        dicData.Add("Dw", item.Dw);
                        dicData.Add("Sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                        dicData.Add("Rgf", WriteCommon.ConvertToJe(item.Rgf.ToString()));
                        dicData.Add("Clf", WriteCommon.ConvertToJe(item.Clf.ToString())) ;
                        dicData.Add("Jxf", WriteCommon.ConvertToJe(item.Jxf.ToString()));
                        dicData.Add("Glflr", WriteCommon.ConvertToJe(item.Glf.ToString()));
                        dicData.Add("Dj", WriteCommon.ConvertToJe(item.Dj.ToString()));
                        rData.ListDicData.Add(dicData);
                        foreach (var jtgljz in item.Children.Where(o => o.DataType == EnumDataType.De))
                        {
                            dicData = new Dictionary<string, string>();
                            dicData.Add("Xh", "");
                            dicData.Add("Bh", ""); dicData.Add("Debh", jtgljz.Bh); dicData.Add("Mc", jtgljz.Mc);
                            dicData.Add("Dw", jtgljz.Dw);  dicData.Add("Sl", WriteCommon.ConvertToJe(jtgljz.Sl.ToString()) ); dicData.Add("Rgf", WriteCommon.ConvertToJe(jtgljz.Rgf.ToString()) );
                            dicData.Add("Clf", WriteCommon.ConvertToJe(jtgljz.Clf.ToString()) ); dicData.Add("Jxf", WriteCommon.ConvertToJe(jtgljz.Jxf.ToString()) );
                            dicData.Add("Glflr", WriteCommon.ConvertToJe(jtgljz.Glf.ToString())); dicData.Add("Dj", WriteCommon.ConvertToJe(jtgljz.Hj.ToString()) );
                            rData.ListDicData.Add(dicData);
                        }
                    }
                }
            }
            return rData;
        }
        #endregion

        #region 其他项目_工程项目总表_审核版
        /// <summary>
        /// 其他项目_工程项目总表_审核版
        /// </summary>
        public ReportData WriteQtxm_Xm_ShBh(XmData xm, string args1, string args2)
        {
            ReportData rData = new ReportData();
            rData.ListDicData = new List<Dictionary<string, string>>();
            rData.DicData = new Dictionary<string, string>();
            rData.DicData.Add("Mc", "工程名称:" + xm.Xmxx.Mc);
            rData.DicData.Add("Bdh", "标段:" + xm.Xmxx.DicData["Bdh"]);
            Dictionary<string, string> dicData = new Dictionary<string, string>();
            rData.ListData = new List<string>();
            // Each accumulator sums one kind of other item, and je is filled only after all the
            // loops.
            decimal je = 0.00M;
            decimal zlje = 0.00M;
            decimal jrgzje = 0.00M;
            decimal zczjbfw = 0.00M;
            decimal zgj = 0.00M;
            decimal clzgj = 0.00M;
            // Items with an empty DicData are skipped. Every other item must have a "Hj" string,
            // which ConvertToDecimal turns into the amount.
            foreach (var item in xm.xmdw.ListQtxmEx.Where(o => o.DataType == EnumDataType.Zlje))
            {
                if (item.DicData.Count != 0)
                {
                    zlje = zlje + WriteCommon.ConvertToDecimal(item.DicData["Hj"]);
                }
            }
            foreach (var item in xm.xmdw.ListQtxmEx.Where(o => o.DataType == EnumDataType.Clzg))
            {
                if (item.DicData.Count != 0)
                {
                    clzgj = clzgj + WriteCommon.ConvertToDecimal(item.DicData["Hj"]);
                }
            }
            foreach (var item in xm.xmdw.ListQtxmEx.Where(o => o.DataType == EnumDataType.Zygczg))
            {
                if (item.DicData.Count != 0)
                {
                    zgj = zgj + WriteCommon.ConvertToDecimal(item.DicData["Hj"]);
                }
            }
            // Jrg entries act as groups: the amounts are read from their Children, and the group
            // item's own DicData is not read.
            foreach (var itemFb in xm.xmdw.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jrg))
            {
                foreach (var item in itemFb.Children)
                {
                    if (item.DicData.Count != 0)
                    {
                        jrgzje = jrgzje + WriteCommon.ConvertToDecimal(item.DicData["Hj"]);
                    }
                }
            }
            foreach (var item in xm.xmdw.ListQtxmEx.Where(o => o.DataType == EnumDataType.Zcbfwf))
            {
                if (item.DicData.Count != 0)
                {
                    zczjbfw = zczjbfw + WriteCommon.ConvertToDecimal(item.DicData["Hj"]);
                }
            }
            // Six rows are always printed in this fixed order with fixed numbers and names. A kind
            // with no items still prints, with a zero sum passed to ConvertToJe.
            dicData = new Dictionary<string, string>();
            dicData.Add("Xh", "1");
            dicData.Add("Mc", "暂列金额");
            dicData.Add("Hj", WriteCommon.ConvertToJe(zlje.ToString()));
            dicData.Add("Bz", "");
            rData.ListDicData.Add(dicData);
            dicData = new Dictionary<string, string>();
            dicData.Add("Xh", "2");
            dicData.Add("Mc", "暂估价");
            dicData.Add("Hj", WriteCommon.ConvertToJe(zgj.ToString()));
            dicData.Add("Bz", "");
            rData.ListDicData.Add(dicData);
            dicData = new Dictionary<string, string>();
            // Row 2.1 is printed with an empty amount.
            dicData.Add("Xh", "2.1");
            dicData.Add("Mc", "材料暂估价");
            dicData.Add("Hj", "");
            dicData.Add("Bz", "");
            rData.ListDicData.Add(dicData);
            dicData = new Dictionary<string, string>();
            dicData.Add("Xh", "2.2");
            dicData.Add("Mc", "专业工程暂估价");
            // Row 2.2 and row 2 both show zgj, the sum of the Zygczg items.
            dicData.Add("Hj", WriteCommon.ConvertToJe(zgj.ToString()));
            dicData.Add("Bz", "");
            rData.ListDicData.Add(dicData);
            dicData = new Dictionary<string, string>();
            dicData.Add("Xh", "3");
            dicData.Add("Mc", "计日工");
            dicData.Add("Hj", WriteCommon.ConvertToJe(jrgzje.ToString()));
            dicData.Add("Bz", "");
            rData.ListDicData.Add(dicData);
            dicData = new Dictionary<string, string>();
            dicData.Add("Xh", "4");
            dicData.Add("Mc", "总承包服务费");
            dicData.Add("Hj", WriteCommon.ConvertToJe(zczjbfw.ToString()));
            dicData.Add("Bz", "");
            rData.ListDicData.Add(dicData);
            // The header total is zlje + zgj + jrgzje + zczjbfw. Example: 1000, 200, 50 and 30
            // give 1280, which is rounded and formatted.
            je = zlje + zgj + jrgzje + zczjbfw;
            rData.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(je, 2).ToString()));
            return rData;
        }
        #endregion

        #region 暂列金额
        /// <summary>
        /// 暂列金额_工程项目总表_审核版
        /// </summary>
        public ReportData WriteZlje_Xm_ShBh(XmData xm, string args1, string args2)
        {
            // Lists every provisional-sum item with its own remark and adds the amounts into a
            // header total.
            ReportData rData = new ReportData();
            rData.ListDicData = new List<Dictionary<string, string>>();
            rData.DicData = new Dictionary<string, string>();
            rData.DicData.Add("Mc", "工程名称:" + xm.Xmxx.Mc);
            rData.DicData.Add("Bdh", "标段:" + xm.Xmxx.DicData["Bdh"]);
            Dictionary<string, string> dicData = new Dictionary<string, string>();
            rData.ListData = new List<string>();
            decimal je = 0.00M;
            // There is no DicData Count guard here, so every Zlje item must carry a "Bz" entry, or
            // the indexer throws.
            foreach (var item in xm.xmdw.ListQtxmEx.Where(o => o.DataType == EnumDataType.Zlje))
            {
                dicData = new Dictionary<string, string>();
                dicData.Add("Xh", item.Xh);
                dicData.Add("Mc", item.Mc);
                dicData.Add("Dw", item.Dw);
                dicData.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                dicData.Add("Bz", item.DicData["Bz"]);
                // This total sums the numeric item.Hj property, while WriteQtxm_Xm_ShBh sums the
                // DicData["Hj"] strings of the same items.
                je = je + item.Hj;
                rData.ListDicData.Add(dicData);
            }
            rData.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(je, 2).ToString()));
            return rData;
        }
        #endregion
    }
}
