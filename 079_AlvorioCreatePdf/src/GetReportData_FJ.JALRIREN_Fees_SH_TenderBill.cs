/*
 * Turns a Dwgc project into ReportData objects for several cost tables: fee calculation tables, a
 * materials list filtered from ListQtxmEx, and quantity-only item lists built from ListFbfx and
 * ListCsxm. Each method walks one list on gc and turns each item into a new string dictionary
 * keyed by column codes (Xh, Mc, Hj and so on), which it adds to ListDicData.
 * WriteCommon.ConvertToJe and ConvertToFl format the amounts and rates. Page-level values such as
 * the project-name title, the Bdh label and totals go into DicData. The static methods wrap their
 * single ReportData in a one-element list, while the instance methods return it directly. None of
 * the methods reads args1 or args2, and no state is kept between calls.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DataBaseInterFace.Model;

namespace Alvorio.CreatePdf
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    partial class GetReportData_FJ
    {
        /// <summary>
        /// 规   费   计   算   表
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        /// <returns></returns>
        public static List<ReportData> WriteGFSJ_JALRIREN(Dwgc gc,string args1, string args2)
        {
            // The returned list always holds exactly one ReportData: the rows plus the page-level
            // values.
            List<ReportData> lp = new List<ReportData>();
            ReportData rp = new ReportData();
            rp.ListDicData = new List<Dictionary<string, string>>();
            // This first instance is replaced inside the loop, so each row gets its own dictionary
            // and no two rows share keys.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            decimal hj = 0;
            foreach (QingBiaoData item in gc.ListGfsj)
            {
                // An item with Fylb "3" produces no row. Its Hj becomes the page total instead. If
                // several such items exist, the last one read wins. If there are none, hj stays 0.
                if(item.Fylb== "3")
                {
                    hj = item.Hj;
                    continue;
                }
                dic = new Dictionary<string, string>();
                dic.Add("Xh", item.Xh);
                dic.Add("Mc", item.Mc);
                dic.Add("Jsjc", item.DicData["Jsjc"]);
                // Js is already a string in the item's DicData and goes straight to ConvertToJe,
                // while Fl and Hj are numeric and go through ToString first.
                dic.Add("Js", WriteCommon.ConvertToJe(item.DicData["Js"]));
                dic.Add("Fl", WriteCommon.ConvertToFl(item.Fl.ToString()));
                dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                rp.ListDicData.Add(dic);
            }
            rp.DicData = new Dictionary<string, string>();
            // The total is taken from the Fylb "3" item, not summed from the rows, and goes
            // through MathRound with 2 before formatting.
            rp.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound( hj, 2).ToString()));
            rp.DicData.Add("SmallTitle", "工程名称：" + gc.Mc);
            lp.Add(rp);
            return lp;
        }

        /// <summary>
        /// 发    包    人     采     购     清     单
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        /// <returns></returns>
        public static List<ReportData> WriteFbrCl_JALRIREN(Dwgc gc, string args1, string args2)
        {
            List<ReportData> lp = new List<ReportData>();
            ReportData rp = new ReportData();
            rp.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // Only FaBaoRenCl entries of ListQtxmEx become rows, in their stored order. If none
            // match, the report still carries the title but has no rows.
            foreach (QingBiaoData item in gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.FaBaoRenCl))
            {
                dic = new Dictionary<string, string>();
                dic.Add("Xh", item.Xh);
                // Name and Gg are joined with a single space, for example "Rebar" and "HRB400"
                // give "Rebar HRB400". If Gg is empty, the name ends with a trailing space.
                dic.Add("Mc", item.Mc+" "+ item.DicData["Gg"]);
                dic.Add("Dw", item.Dw);
                dic.Add("Sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                dic.Add("Dj", WriteCommon.ConvertToJe(item.Dj.ToString()));
                dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                dic.Add("Jhfs", item.DicData["Jhfs"]);
                dic.Add("Sddd", item.DicData["Sddd"]);
                dic.Add("Bz", item.DicData["Bz"]);
                rp.ListDicData.Add(dic);
            }
            // This table has no total entry in DicData, only the title.
            rp.DicData = new Dictionary<string, string>();
            rp.DicData.Add("SmallTitle", "工程名称：" + gc.Mc);
            lp.Add(rp);
            return lp;
        }


        /// <summary>
        /// 分部分项_自编
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        /// <returns></returns>
        public ReportData WriteFbfx_Zb_SH(Dwgc gc, string args1, string args2)
        {
            ReportData rp = new ReportData();
            rp.ListDicData = new List<Dictionary<string, string>>();
            rp.DicData = new Dictionary<string, string>();
            rp.DicData.Add("Mc", "工程名称:" + gc.Mc);
            // Reading Bdh needs gc.xmParent and its Xmxx to be set, and the same holds for the
            // other two instance methods.
            rp.DicData.Add("Bdh", "标段：" + gc.xmParent.Xmxx.DicData["Bdh"]);
            Dictionary<string, string> dicTemp = new Dictionary<string, string>();
            // ListData collects, in order, the name of each FenBu group written as a header row.
            // It is kept separate from the table rows.
            rp.ListData = new List<string>();

            // Level -1 means the list has no FenBu item. Otherwise it is the Level of the first
            // FenBu, which decides which loose 子目 items are printed.
            int Level = -1;
            if (gc.ListFbfx.Any(o => o.DataType == EnumDataType.FenBu))
            {
                Level = gc.ListFbfx.FirstOrDefault(o => o.DataType == EnumDataType.FenBu).Level;
            }
            foreach (var item in gc.ListFbfx)
            {
                // A FenBu item becomes a header row with its name in Mc, Xmtz and Gznr and every
                // other column blank. Its Children follow directly beneath it.
                if (item.DataType == EnumDataType.FenBu)
                {
                    dicTemp = new Dictionary<string, string>();
                    dicTemp.Add("Xh", "");
                    dicTemp.Add("Bh", "");
                    dicTemp.Add("Mc", item.Mc);
                    dicTemp.Add("Xmtz", item.Mc);
                    dicTemp.Add("Gznr", item.Mc);
                    dicTemp.Add("Dw", "");
                    dicTemp.Add("Sl", "");
                    dicTemp.Add("Dj", "");
                    dicTemp.Add("Hj", "");
                    dicTemp.Add("Rgf", "");
                    dicTemp.Add("Zgj", "");
                    dicTemp.Add("Bz", "");
                    rp.ListDicData.Add(dicTemp);
                    rp.ListData.Add(item.Mc);
                    // Children are written whatever their DataType or Level, and no filter is
                    // applied here.
                    foreach (var item1 in item.Children)
                    {
                        dicTemp = new Dictionary<string, string>();
                        dicTemp.Add("Xh", item1.Xh);
                        dicTemp.Add("Bh", item1.Bh);
                        dicTemp.Add("Mc", item1.Mc);
                        dicTemp.Add("Xmtz", item1.DicData["Qdtz"]);
                        dicTemp.Add("Gznr", item1.DicData["Gznr"]);
                        dicTemp.Add("Dw", item1.Dw);
                        dicTemp.Add("Sl", WriteCommon.ConvertToJe(item1.Sl.ToString()));
                        dicTemp.Add("Dj", "");
                        dicTemp.Add("Hj", "");
                        dicTemp.Add("Rgf", "");
                        dicTemp.Add("Zgj", "");
                        dicTemp.Add("Bz", "");
                        rp.ListDicData.Add(dicTemp);
                    }
                    // Skipping ahead keeps the group item from also passing through the 子目 checks
                    // below.
                    continue;
                }
                if (item.DataType != EnumDataType.子目)
                {
                    continue;
                }
                // A 子目 outside a group is kept only at the first FenBu's Level. For example, if
                // the first FenBu has Level 1, a 子目 at Level 2 is skipped and one at Level 1 is
                // written. When Level is -1, every 子目 is written.
                if (Level != -1 && item.Level != Level)
                {
                    continue;
                }
                dicTemp = new Dictionary<string, string>();
                dicTemp.Add("Xh", item.Xh);
                dicTemp.Add("Bh", item.Bh);
                dicTemp.Add("Mc", item.Mc);
                dicTemp.Add("Xmtz", item.DicData["Qdtz"]);
                dicTemp.Add("Gznr", item.DicData["Gznr"]);
                dicTemp.Add("Dw", item.Dw);
                dicTemp.Add("Sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                // Dj, Hj, Rgf, Zgj and Bz are always left empty, so only quantities are printed.
                dicTemp.Add("Dj", "");
                dicTemp.Add("Hj", "");
                dicTemp.Add("Rgf", "");
                dicTemp.Add("Zgj", "");
                dicTemp.Add("Bz", "");
                rp.ListDicData.Add(dicTemp);
            }
            return rp;
        }

        /// <summary>
        /// 单价措施_自编_税后(代垫)
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        /// <returns></returns>
        public ReportData WriteDjcs_Zb_SH(Dwgc gc, string args1, string args2)
        {
            ReportData rp = new ReportData();
            rp.ListDicData = new List<Dictionary<string, string>>();
            rp.DicData = new Dictionary<string, string>();
            rp.DicData.Add("Mc", "工程名称:" + gc.Mc);
            rp.DicData.Add("Bdh", "标段：" + gc.xmParent.Xmxx.DicData["Bdh"]);
            Dictionary<string, string> dicTemp = new Dictionary<string, string>();
            rp.ListData = new List<string>();

            int Level = -1;
            // The logic matches WriteFbfx_Zb_SH, but both the level lookup and the loop only
            // consider items with Cslb == 2. A FenBu with any other Cslb therefore never sets
            // Level.
            if (gc.ListCsxm.Any(o => o.DataType == EnumDataType.FenBu && o.Cslb == 2))
            {
                Level = gc.ListCsxm.FirstOrDefault(o => o.DataType == EnumDataType.FenBu && o.Cslb == 2).Level;
            }
            foreach (var item in gc.ListCsxm.Where(o => o.Cslb == 2))
            {
                if (item.DataType == EnumDataType.FenBu)
                {
                    dicTemp = new Dictionary<string, string>();
                    dicTemp.Add("Xh", "");
                    dicTemp.Add("Bh", "");
                    dicTemp.Add("Mc", item.Mc);
                    dicTemp.Add("Xmtz", item.Mc);
                    dicTemp.Add("Gznr", item.Mc);
                    dicTemp.Add("Dw", "");
                    dicTemp.Add("Sl", "");
                    dicTemp.Add("Dj", "");
                    dicTemp.Add("Hj", "");
                    // These rows have no Zgj or Bz keys, unlike the rows built by WriteFbfx_Zb_SH.
                    dicTemp.Add("Rgf", "");
                    rp.ListDicData.Add(dicTemp);
                    rp.ListData.Add(item.Mc);
                    foreach (var item1 in item.Children)
                    {
                        dicTemp = new Dictionary<string, string>();
                        dicTemp.Add("Xh", item1.Xh);
                        dicTemp.Add("Bh", item1.Bh);
                        dicTemp.Add("Mc", item1.Mc);
                        dicTemp.Add("Xmtz", item1.DicData["Qdtz"]);
                        dicTemp.Add("Gznr", item1.DicData["Gznr"]);
                        dicTemp.Add("Dw", item1.Dw);
                        dicTemp.Add("Sl", WriteCommon.ConvertToJe(item1.Sl.ToString()));
                        dicTemp.Add("Dj", "");
                        dicTemp.Add("Hj", "");
                        dicTemp.Add("Rgf", "");
                        rp.ListDicData.Add(dicTemp);
                    }
                    continue;
                }
                if (item.DataType != EnumDataType.子目)
                {
                    continue;
                }
                if (Level != -1 && item.Level != Level)
                {
                    continue;
                }
                dicTemp = new Dictionary<string, string>();
                dicTemp.Add("Xh", item.Xh);
                dicTemp.Add("Bh", item.Bh);
                dicTemp.Add("Mc", item.Mc);
                dicTemp.Add("Xmtz", item.DicData["Qdtz"]);
                dicTemp.Add("Gznr", item.DicData["Gznr"]);
                dicTemp.Add("Dw", item.Dw);
                dicTemp.Add("Sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                dicTemp.Add("Dj", "");
                dicTemp.Add("Hj", "");
                dicTemp.Add("Rgf", "");
                rp.ListDicData.Add(dicTemp);
            }
            return rp;
        }


        /// <summary>
        /// 规费计算表_自编_税后(代垫)
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        /// <returns></returns>
        public ReportData WriteGfSj_ZB_SH(Dwgc gc, string args1, string args2)
        {
            ReportData rp = new ReportData();
            rp.ListDicData = new List<Dictionary<string, string>>();
            rp.DicData = new Dictionary<string, string>();
            rp.DicData.Add("Mc", "工程名称:" + gc.Mc);
            rp.DicData.Add("Bdh", "标段：" + gc.xmParent.Xmxx.DicData["Bdh"]);
            Dictionary<string, string> dicTemp = new Dictionary<string, string>();
            rp.ListData = new List<string>();

            decimal hj = 0;

            // parentHj is the sum of Hj over every item whose Fylb is not "税金", whatever its Bh.
            decimal parentHj = 0;
            foreach (var item in gc.ListGfsj)
            {
                if(item.Fylb!="税金")
                {
                    parentHj= parentHj+item.Hj;
                }
            }

            //社会保险费为养老保险费+医疗保险费
            decimal parentHj1 = 0;
            foreach (var item in gc.ListGfsj)
            {
                if (item.Fylb != "规费子目")
                {
                    continue;
                }
                // Only items with Fylb "规费子目" and Bh gf110 or gf120 count. Other 规费子目 items still
                // get rows below but are left out of this subtotal.
                if(item.DicData["Bh"]== "gf110" || item.DicData["Bh"] == "gf120")
                {
                    parentHj1 = parentHj1 + item.Hj;
                }
            }
            // Two made-up rows come first: "1" carries parentHj and "1.1" carries parentHj1.
            // Neither amount is added to the page total.
            dicTemp = new Dictionary<string, string>();
            dicTemp.Add("Xh", "1");
            dicTemp.Add("Mc", "规费");
            dicTemp.Add("Jsjc", "");
            dicTemp.Add("Fl","");
            dicTemp.Add("Hj", WriteCommon.ConvertToJe(parentHj.ToString()));
            rp.ListDicData.Add(dicTemp);
            dicTemp = new Dictionary<string, string>();
            dicTemp.Add("Xh", "1.1");
            dicTemp.Add("Mc", " 社会保险费");
            dicTemp.Add("Jsjc", "");
            dicTemp.Add("Fl", "");
            dicTemp.Add("Hj", WriteCommon.ConvertToJe(parentHj1.ToString()));
            rp.ListDicData.Add(dicTemp);
            // Each item then becomes one row numbered by its role. Non-tax items other than gf200
            // get "1.1." plus their Xh, gf200 gets "1.2", and tax items get "2". For example, Xh
            // "3" gives "1.1.3".
            foreach (var item in gc.ListGfsj)
            {
                dicTemp = new Dictionary<string, string>();
                if(item.Fylb != "税金")
                {
                    // Bh is read for every non-tax item, not only for 规费子目 ones.
                    if (item.DicData["Bh"] != "gf200")
                    {
                        dicTemp.Add("Xh", "1.1."+item.Xh);
                        dicTemp.Add("Mc", item.Mc);
                        dicTemp.Add("Jsjc", item.DicData["Jsjc"]);
                        dicTemp.Add("Fl", WriteCommon.ConvertToFl(item.Fl.ToString()));
                        dicTemp.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                    }
                    else
                    {
                        dicTemp.Add("Xh", "1.2");
                        dicTemp.Add("Mc", item.Mc);
                        dicTemp.Add("Jsjc", item.DicData["Jsjc"]);
                        dicTemp.Add("Fl", WriteCommon.ConvertToFl(item.Fl.ToString()));
                        dicTemp.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                    }
                }
                else
                {
                    dicTemp.Add("Xh", "2");
                    dicTemp.Add("Mc", item.Mc);
                    dicTemp.Add("Jsjc", item.DicData["Jsjc"]);
                    dicTemp.Add("Fl", WriteCommon.ConvertToFl(item.Fl.ToString()));
                    dicTemp.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                }
                // hj adds every item, tax included. For example, fee items of 100 and 20 with a
                // tax item of 12 give 120 in row "1" but a page total of 132.
                hj = hj + item.Hj;
                rp.ListDicData.Add(dicTemp);
            }

            // The page total is added only after all rows are built, so it reflects every item in
            // ListGfsj.
            rp.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));
            return rp;
        }
    }
}
