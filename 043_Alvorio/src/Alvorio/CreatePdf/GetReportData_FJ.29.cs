/*
 * Builds the cell data for a review report's subcontract table: one row for each single-item
 * project in the project list, each followed by rows for its children, plus one map of grand
 * totals. Everything goes into one TableContext. Its row list holds the per-row cells keyed by
 * column name, and its separate row map holds the totals and a heading text. Child amounts come
 * from summary lines picked by their Xh code. Totals are summed only from the parent rows' DicData
 * strings, and all amounts are formatted by WriteCommon.ConvertToJe.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using DataBaseInterFace;
using DataBaseInterFace.Model;
using ReportModels2;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 取得审查报告自定义数据通用方法类
    /// </summary>
    partial class GetReportData_FJ
    {

        //----------------分包表--所有建安及以下建筑工程和专业工程-------------------------------

        #region 分包表
        /// <summary>
        /// 反射：调用（审查报告-分包表）
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteDxhz_HN(XmData xm, string args1, string args2)
        {
            // Runs on the whole project list before any row is built, ahead of the loop that walks
            // each parent's Children.
            DataBaseInterFace.DataCommon.SetRelation(xm.gGcList);

            // The returned list holds exactly one table, gc, which carries both the row list and
            // the totals map.
            List<TableContext> gcList = new List<TableContext>();
            TableContext gc = new TableContext();
            gc.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> listData = new Dictionary<string, string>();

            // i numbers parent rows from 1 and prefixes their children's numbers. It advances only
            // after a parent's children have been written.
            int i = 1;

            // Running totals, fed only from parent rows. Child rows are displayed but never added
            // into these sums.
            decimal qd_je_total = 0;//清单金额
            decimal qd_zgj_total = 0;//清单暂估价
            decimal qd_gf_total = 0;//清单规费
            decimal qd_sj_total = 0;////清单税金
            decimal qd_lr_total = 0;//清单利润

            decimal zc_ss_total = 0;//是否按实计列
            decimal zc_wmsg_total = 0;//文明施工费
            decimal zc_aqcsfy_total = 0;//安全措施费用
            decimal zc_jyf_total = 0;//检验费
            decimal zc_bjlf_total = 0;//冰期施工费
            decimal zc_fyk_total = 0;

            // Only entries whose Gclx equals the numeric value of gcType.单项工程 become parent rows.
            // For an int-based enum, GetHashCode returns that underlying value.
            foreach (Dwgc dwgc in xm.gGcList.Where(dwgc1 => dwgc1.Gclx == gcType.单项工程.GetHashCode()))
            {
                // A fresh dictionary is needed for every row because each one is stored in the row
                // list by reference. Reusing one would make every row show the last values
                // written.
                listData = new Dictionary<string, string>();
                listData.Add("szdm", i.ToString());
                listData.Add("mc", dwgc.Mc);
                listData.Add("je", WriteCommon.ConvertToJe(dwgc.Zzj.ToString()));
                listData.Add("zgj", WriteCommon.ConvertToJe(dwgc.DicData["zgj"]));
                listData.Add("sf", WriteCommon.ConvertToJe(dwgc.DicData["sf"]));
                listData.Add("lr", WriteCommon.ConvertToJe(dwgc.DicData["lr"]));
                listData.Add("gf", WriteCommon.ConvertToJe(dwgc.DicData["gf"]));
                listData.Add("aqcsf", WriteCommon.ConvertToJe(dwgc.DicData["aqcsf"]));
                listData.Add("jyf", WriteCommon.ConvertToJe(dwgc.DicData["jyf"]));
                listData.Add("bjlf", WriteCommon.ConvertToJe(dwgc.DicData["bjlf"]));
                listData.Add("aqcsf_ss", WriteCommon.ConvertToJe(dwgc.DicData["aqcsf_ss"]));
                listData.Add("wmsg", WriteCommon.ConvertToJe(dwgc.DicData["wmsg"]));
                listData.Add("fyk", WriteCommon.ConvertToJe(dwgc.DicData["fyk"]));
                gc.GetRowMaps().Add(listData);

                int j = 1;
                // j restarts at 1 for each parent, so the second child of parent 3 is numbered
                // "3.2".
                foreach (Dwgc dwgc_child in dwgc.Children)
                {
                    listData = new Dictionary<string, string>();
                    listData.Add("szdm", i.ToString() + "." + j.ToString());
                    listData.Add("mc", dwgc_child.Mc);

                    // A child's cells are read from its summary lines. The first line with the
                    // matching Xh code supplies Hj; if no line matches, the cell is an empty
                    // string rather than zero. Code "100" fills the amount column.
                    QingBiaoData _qb = dwgc_child.ListDwhz.Where(data1 => data1.Xh == "100").FirstOrDefault();
                    if (_qb != null)
                    { listData.Add("je", WriteCommon.ConvertToJe(_qb.Hj.ToString())); }
                    else
                    { listData.Add("je", ""); }

                    _qb = dwgc_child.ListDwhz.Where(data1 => data1.Xh == "1").FirstOrDefault();
                    if (_qb != null)
                    { listData.Add("zgj", WriteCommon.ConvertToJe(_qb.Hj.ToString())); }
                    else
                    { listData.Add("zgj", ""); }

                    _qb = dwgc_child.ListDwhz.Where(data1 => data1.Xh == "200").FirstOrDefault();
                    if (_qb != null)
                    { listData.Add("sf", WriteCommon.ConvertToJe(_qb.Hj.ToString())); }
                    else
                    { listData.Add("sf", ""); }

                    _qb = dwgc_child.ListDwhz.Where(data1 => data1.Xh == "210").FirstOrDefault();
                    if (_qb != null)
                    { listData.Add("lr", WriteCommon.ConvertToJe(_qb.Hj.ToString())); }
                    else
                    { listData.Add("lr", ""); }

                    _qb = dwgc_child.ListDwhz.Where(data1 => data1.Xh == "212").FirstOrDefault();
                    if (_qb != null)
                    { listData.Add("gf", WriteCommon.ConvertToJe(_qb.Hj.ToString())); }
                    else
                    { listData.Add("gf", ""); }

                    _qb = dwgc_child.ListDwhz.Where(data1 => data1.Xh == "213").FirstOrDefault();
                    if (_qb != null)
                    { listData.Add("aqcsf", WriteCommon.ConvertToJe(_qb.Hj.ToString())); }
                    else
                    { listData.Add("aqcsf", ""); }

                    _qb = dwgc_child.ListDwhz.Where(data1 => data1.Xh == "216").FirstOrDefault();
                    if (_qb != null)
                    { listData.Add("jyf", WriteCommon.ConvertToJe(_qb.Hj.ToString())); }
                    else
                    { listData.Add("jyf", ""); }

                    _qb = dwgc_child.ListDwhz.Where(data1 => data1.Xh == "211").FirstOrDefault();
                    if (_qb != null)
                    { listData.Add("bjlf", WriteCommon.ConvertToJe(_qb.Hj.ToString())); }
                    else
                    { listData.Add("bjlf", ""); }

                    _qb = dwgc_child.ListDwhz.Where(data1 => data1.Xh == "211").FirstOrDefault();
                    if (_qb != null)
                    { listData.Add("aqcsf_ss", WriteCommon.ConvertToJe(_qb.Hj.ToString())); }
                    else
                    { listData.Add("aqcsf_ss", ""); }

                    _qb = dwgc_child.ListDwhz.Where(data1 => data1.Xh == "217").FirstOrDefault();
                    if (_qb != null)
                    { listData.Add("wmsg", WriteCommon.ConvertToJe(_qb.Hj.ToString())); }
                    else
                    { listData.Add("wmsg", ""); }

                    // The fyk cell is chosen by the IsFylbCodeK predicate instead of an Xh code.
                    // As with the other cells, only the first match is used.
                    _qb = dwgc_child.ListDwhz.Where(IsFylbCodeK).FirstOrDefault();
                    if (_qb != null)
                    { listData.Add("fyk", WriteCommon.ConvertToJe(_qb.Hj.ToString())); }
                    else
                    { listData.Add("fyk", ""); }

                    // Child rows are appended right after their parent, so the list reads: parent,
                    // its children, next parent, and so on.
                    gc.GetRowMaps().Add(listData);

                    j++;
                }

                i++;

                // Zzj is already a decimal and is added directly. The other totals parse the
                // parent's DicData strings.
                qd_je_total += dwgc.Zzj;
                // An empty string counts as 0, and a null string also converts to 0. Text that is
                // not a valid number in the current culture makes Convert.ToDecimal throw, which
                // aborts the whole table. Example: two parents with zgj "10.5" and "" give a total
                // of 10.5.
                qd_zgj_total += Convert.ToDecimal(dwgc.DicData["zgj"] == "" ? "0" : dwgc.DicData["zgj"]);
                // The sf value accumulates into qd_sj_total, which is written out below under the
                // key qd_sfhj.
                qd_sj_total += Convert.ToDecimal(dwgc.DicData["sf"] == "" ? "0" : dwgc.DicData["sf"]);
                qd_lr_total += Convert.ToDecimal(dwgc.DicData["lr"] == "" ? "0" : dwgc.DicData["lr"]);
                qd_gf_total += Convert.ToDecimal(dwgc.DicData["gf"] == "" ? "0" : dwgc.DicData["gf"]);
                zc_aqcsfy_total += Convert.ToDecimal(dwgc.DicData["aqcsf"] == "" ? "0" : dwgc.DicData["aqcsf"]);
                zc_jyf_total += Convert.ToDecimal(dwgc.DicData["jyf"] == "" ? "0" : dwgc.DicData["jyf"]);
                zc_bjlf_total += Convert.ToDecimal(dwgc.DicData["bjlf"] == "" ? "0" : dwgc.DicData["bjlf"]);
                zc_ss_total += Convert.ToDecimal(dwgc.DicData["aqcsf_ss"] == "" ? "0" : dwgc.DicData["aqcsf_ss"]);
                zc_wmsg_total += Convert.ToDecimal(dwgc.DicData["wmsg"] == "" ? "0" : dwgc.DicData["wmsg"]);
                zc_fyk_total += Convert.ToDecimal(dwgc.DicData["fyk"] == "" ? "0" : dwgc.DicData["fyk"]);
            }

            // Totals go into this single row map, kept apart from the per-row list. Each total is
            // rounded to two decimal places by MathRound, then formatted by ConvertToJe.
            gc.SetRowMap(new Dictionary<string, string>());//千单元格链表（保存单元格名称，单元格值）
            gc.GetRowMap().Add("xmhj", WriteCommon.ConvertToJe(WriteCommon.MathRound(qd_je_total, 2).ToString()));
            gc.GetRowMap().Add("qd_zgjhj", WriteCommon.ConvertToJe(WriteCommon.MathRound(qd_zgj_total, 2).ToString()));
            gc.GetRowMap().Add("qd_gfhj", WriteCommon.ConvertToJe(WriteCommon.MathRound(qd_gf_total, 2).ToString()));
            gc.GetRowMap().Add("qd_sfhj", WriteCommon.ConvertToJe(WriteCommon.MathRound(qd_sj_total, 2).ToString()));
            gc.GetRowMap().Add("qd_lrhj", WriteCommon.ConvertToJe(WriteCommon.MathRound(qd_lr_total, 2).ToString()));
            // zc_ss_total, summed from aqcsf_ss, is written under the key zc_ssjldkhg.
            gc.GetRowMap().Add("zc_ssjldkhg", WriteCommon.ConvertToJe(WriteCommon.MathRound(zc_ss_total, 2).ToString()));
            gc.GetRowMap().Add("zc_wmsghg", WriteCommon.ConvertToJe(WriteCommon.MathRound(zc_wmsg_total, 2).ToString()));
            gc.GetRowMap().Add("zc_aqcsfyhg", WriteCommon.ConvertToJe(WriteCommon.MathRound(zc_aqcsfy_total, 2).ToString()));
            gc.GetRowMap().Add("zc_jyfy", WriteCommon.ConvertToJe(WriteCommon.MathRound(zc_jyf_total, 2).ToString()));
            gc.GetRowMap().Add("zc_bjlfy", WriteCommon.ConvertToJe(WriteCommon.MathRound(zc_bjlf_total, 2).ToString()));
            gc.GetRowMap().Add("zc_fykhj", WriteCommon.ConvertToJe(WriteCommon.MathRound(zc_fyk_total, 2).ToString()));
            // Despite its key, this cell holds the project-name label text, not a date.
            gc.GetRowMap().Add("currentdate", "项目名称：" + xm.Xmxx.Mc + " 编审：");

            // The table is returned even when no parent matched. In that case the row list is
            // empty and every total is formatted from 0.
            gcList.Add(gc);
            return gcList;
        }

        #endregion
    }
}
