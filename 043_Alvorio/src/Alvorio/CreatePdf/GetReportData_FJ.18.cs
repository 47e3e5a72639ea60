/*
 * Builds the table data for two audit-style transfer reports as ReportModels2.TableContext
 * objects, one for a whole project and one for a single unit project. Each method fills a header
 * row map with the name, the "shrq" date text, a grand total under "all" and an empty "qtzl", plus
 * a list of detail row maps keyed "index", "mc", "all" and "qtzl". Both methods total only the
 * ListDwhz entries whose Bh is "dwgchzs", "gczb", "qlts", "sgdw" or "jldw", so a project row's
 * amount matches the grand total of that unit's own table.
 */
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.CreatePdf
{
    class GetReportData_FJ
    {
        //工程划转
        public ReportModels2.TableContext WriteDxhz_SH(DataBaseInterFace.Model.XmData xm, string args1, string args2)
        {
            // The row list and header map are created before anything is added, because the later
            // GetRowMaps().Add and GetRowMap().Add calls write into them.
            ReportModels2.TableContext hzk = new ReportModels2.TableContext();
            hzk.SetRowMaps(new List<Dictionary<string, string>>());
            hzk.SetRowMap(new Dictionary<string, string>());
            hzk.GetRowMap().Add("mc", "项目名称：" + xm.Xmxx.Mc);
            // The date is read from the project's DicData by the "shrq" key and prefixed with its
            // label text.
            hzk.GetRowMap().Add("shrq", "审核日期:" + xm.Xmxx.DicData["shrq"]);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            hzk.SetNameList(new List<string>());
            // Numbering starts at 1 and advances once per matching entry, so three "hzyjs" entries
            // get rows 1, 2 and 3.
            int index = 1;
            decimal zj = 0;
            foreach (DataBaseInterFace.Model.ReportData gc in xm.gGcList.Where(y => y.Bh == "hzyjs"))
            {
                // Resets for each entry, so each row carries only its own subtotal; ListDwhz items
                // with any other Bh, such as "zlys" or "cw", add nothing.
                decimal wcZj = 0;
                foreach (DataBaseInterFace.Model.QingBiaoData qb in gc.ListDwhz)
                {
                    if (qb.Bh == "dwgchzs" || qb.Bh == "gczb" || qb.Bh == "qlts" || qb.Bh == "sgdw" || qb.Bh == "jldw")
                    {
                        wcZj += qb.Hj;
                    }
                }
                zj += wcZj;
                dic = new Dictionary<string, string>();
                dic.Add("index", (index++).ToString());
                dic.Add("mc", gc.Mc);
                // The per-row amount is formatted with ConvertToJe directly, while the grand total
                // below is first passed through MathRound with 2.
                dic.Add("all", WriteCommon.ConvertToJe(wcZj.ToString()));
                dic.Add("qtzl", "");
                hzk.GetRowMaps().Add(dic);
            }
           
            // With subtotals 10.5 and 4.25 the header "all" gets the formatted result of rounding
            // 14.75 to 2 places; with no matching entries it formats 0.
            hzk.GetRowMap().Add("all", WriteCommon.ConvertToJe(WriteCommon.MathRound(zj,2).ToString()));
            hzk.GetRowMap().Add("qtzl", "");
            return hzk;
        }

        /// <summary>
        /// 单位工程划转审核申请表
        /// </summary>
        public ReportModels2.TableContext WriteDwhz_SH(DataBaseInterFace.Model.ReportData gc, string args1, string args2)
        {
            ReportModels2.TableContext hzk = new ReportModels2.TableContext();
            hzk.SetRowMaps(new List<Dictionary<string, string>>());
            hzk.SetRowMap(new Dictionary<string, string>());
            hzk.GetRowMap().Add("mc", "项目名称：" + gc.Mc);
            // The date comes from the parent project reached through gc.xmParent, so that
            // reference must be set before this is called.
            hzk.GetRowMap().Add("shrq", "审核日期:" + gc.xmParent.Xmxx.DicData["shrq"]);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            hzk.SetNameList(new List<string>());
            int index = 1;
            decimal zj = 0;
            foreach (DataBaseInterFace.Model.QingBiaoData qb in gc.ListDwhz)
            {
                // The "dwgchzs" section row is followed by one unnumbered-amount row per ListFbfx
                // item whose Sublb is not 1. index is not reset between sections, so a second
                // "dwgchzs" entry continues the numbering.
                if (qb.Bh == "dwgchzs")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("index", "（一）");
                    dic.Add("mc", "单位工程划转情况");
                    dic.Add("all", WriteCommon.ConvertToJe(qb.Hj.ToString()));
                    dic.Add("qtzl", "");
                    hzk.GetRowMaps().Add(dic);
                    foreach (DataBaseInterFace.Model.QingBiaoData qbs in gc.ListFbfx.Where(z => z.Sublb != 1))
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("index", "" + (index++));
                        dic.Add("mc", qbs.Mc);
                        dic.Add("all", "");
                        dic.Add("qtzl", "");
                        hzk.GetRowMaps().Add(dic);
                    }
                    // The section amount is added once; the ListFbfx rows above contribute no
                    // amount.
                    zj += qb.Hj;
                }
                else if (qb.Bh == "gczb")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("index", "（二）");
                    dic.Add("mc", "单位工程财务账簿移交情况");
                    dic.Add("all", WriteCommon.ConvertToJe(qb.Hj.ToString()));
                    dic.Add("qtzl", "");
                    hzk.GetRowMaps().Add(dic);
                    zj += qb.Hj;
                }
                else if (qb.Bh == "zlys")
                {
                    // ListCsxm is split by Sublb: items with Sublb 1 sum into xqgch and all others
                    // into jzgch. For Sublb 1, 1, 2 with Hj 3, 4, 5 the two sub-rows show 7 and 5.
                    decimal xqgch = 0;
                    decimal jzgch = 0;
                    foreach (DataBaseInterFace.Model.QingBiaoData qbs in gc.ListCsxm.Where(x => x.Sublb == 1))
                    {
                        xqgch += qbs.Hj;
                    }
                    foreach (DataBaseInterFace.Model.QingBiaoData qbs in gc.ListCsxm.Where(x => x.Sublb != 1))
                    {
                        jzgch += qbs.Hj;
                    }
                    dic = new Dictionary<string, string>();
                    dic.Add("index", "（三）");
                    dic.Add("mc", "单位工程竣工文件档案移交情况");
                    // The section row shows the "zlys" item's own Hj, not the sum of the two
                    // sub-rows, and that value is not added to zj.
                    dic.Add("all", WriteCommon.ConvertToJe(qb.Hj.ToString()));
                    dic.Add("qtzl", "");
                    hzk.GetRowMaps().Add(dic);
                    dic = new Dictionary<string, string>();
                    dic.Add("index", "1.");
                    dic.Add("mc", "单体项目数量");
                    dic.Add("all", WriteCommon.ConvertToJe(xqgch.ToString()));
                    dic.Add("qtzl", "");
                    hzk.GetRowMaps().Add(dic);
                    dic = new Dictionary<string, string>();
                    dic.Add("index", "2.");
                    dic.Add("mc", "卷宗数量");
                    dic.Add("all", WriteCommon.ConvertToJe(jzgch.ToString()));
                    dic.Add("qtzl", "");
                    hzk.GetRowMaps().Add(dic);
                }
                else if (qb.Bh == "cw")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("index", "（四）");
                    dic.Add("mc", "职工劳动合同情况");
                    // The "cw" amount is shown but not added to zj, and neither are the "ztb",
                    // "zbf", "blqclx" and "ztbje" rows below.
                    dic.Add("all", WriteCommon.ConvertToJe(qb.Hj.ToString()));
                    dic.Add("qtzl", "");
                    hzk.GetRowMaps().Add(dic);
                }
                else if (qb.Bh == "qlts")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("index", "（五）");
                    dic.Add("mc", "债权债务转移情况");
                    dic.Add("all", WriteCommon.ConvertToJe(qb.Hj.ToString()));
                    dic.Add("qtzl", "");
                    hzk.GetRowMaps().Add(dic);
                    zj += qb.Hj;
                }
                else if (qb.Bh == "ztb")
                {
                    dic = new Dictionary<string, string>();
                    // These "1."–"4." rows carry fixed labels, so they read as sub-items of
                    // whichever section row came just before them in ListDwhz.
                    dic.Add("index", "1.");
                    dic.Add("mc", "至投并签订单位");
                    dic.Add("all", WriteCommon.ConvertToJe(qb.Hj.ToString()));
                    dic.Add("qtzl", "");
                    hzk.GetRowMaps().Add(dic);
                }
                else if (qb.Bh == "zbf")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("index", "2.");
                    dic.Add("mc", "总包方");
                    dic.Add("all", WriteCommon.ConvertToJe(qb.Hj.ToString()));
                    dic.Add("qtzl", "");
                    hzk.GetRowMaps().Add(dic);
                }
                else if (qb.Bh == "blqclx")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("index", "3.");
                    dic.Add("mc", "甲乙双方合作模式");
                    dic.Add("all", WriteCommon.ConvertToJe(qb.Hj.ToString()));
                    dic.Add("qtzl", "");
                    hzk.GetRowMaps().Add(dic);
                }
                else if (qb.Bh == "ztbje")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("index", "4.");
                    dic.Add("mc", "至投并金额");
                    dic.Add("all", WriteCommon.ConvertToJe(qb.Hj.ToString()));
                    dic.Add("qtzl", "");
                    hzk.GetRowMaps().Add(dic);
                }
                else if (qb.Bh == "sgdw")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("index", "（七）");
                    dic.Add("mc", "施工单位管理人员数量");
                    dic.Add("all", WriteCommon.ConvertToJe(qb.Hj.ToString()));
                    dic.Add("qtzl", "");
                    hzk.GetRowMaps().Add(dic);
                    // "sgdw" and "jldw" are counted in the total, as in WriteDxhz_SH.
                    zj += qb.Hj;
                }
                else if (qb.Bh == "jldw")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("index", "（八）");
                    dic.Add("mc", "监理单位管理人员数量");
                    dic.Add("all", WriteCommon.ConvertToJe(qb.Hj.ToString()));
                    dic.Add("qtzl", "");
                    hzk.GetRowMaps().Add(dic);
                    zj += qb.Hj;
                }
            }
            // The header total sums only the Hj values of "dwgchzs", "gczb", "qlts", "sgdw" and
            // "jldw", passed through MathRound with 2 before formatting.
            hzk.GetRowMap().Add("all", WriteCommon.ConvertToJe(WriteCommon.MathRound(zj, 2).ToString()));
            hzk.GetRowMap().Add("qtzl", "");
            return hzk;
        }

    }
}
