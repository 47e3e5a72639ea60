/*
 * Provides static list helpers for building reports. One narrows a flat list of QingBiaoData rows,
 * ordered by level, using a condition word. The other collects the resource rows of a unit project
 * that appear in its DeRcj or PbclMx data, matches them by RcjId against a caller's list, and
 * applies a predicate built by DataCommon.
 */
using DataBaseInterFace;
using DataBaseInterFace.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.CreatePdf
{
    public class ConfigPdfFuns
    {
        /// <summary>
        /// Under "allchildren" it returns the rows that follow cur up to the first row whose Level
        /// is not greater than cur's. For example, with levels [1,2,3,2,1] and cur as the first
        /// row, it returns the middle three rows. If cur is not in the list, the result is empty.
        /// On an empty list, "first" and "last" return a list holding one null. Any other condition
        /// returns the input list instance itself, not a copy.
        /// </summary>
        public static List<QingBiaoData> Method_FilterEx(List<QingBiaoData> list, QingBiaoData cur, string condition)
        {
            List<QingBiaoData> newlist = new List<QingBiaoData>();
            switch (condition)
            {
                case "allchildren":
                    int index = list.IndexOf(cur);
                    if (index == -1) break;
                    for (int i = index + 1; i < list.Count; i++)
                    {
                        if (list[i].Level <= cur.Level)
                            break;
                        newlist.Add(list[i]);
                    }
                    break;
                case "first":
                    newlist.Add(list.FirstOrDefault());
                    break;
                case "last":
                    newlist.Add(list.LastOrDefault());
                    break;
                default:
                    newlist = list;
                    break;
            }
            return newlist;
        }

        /// <summary>
        /// The result holds rows taken from lst, not from the data lists, in order of first
        /// appearance, with each RcjId kept once. DeRcj matches come before PbclMx matches. Any
        /// RcjId that has no row in lst is dropped. The filter from GetFilterFun is applied last,
        /// to the combined list.
        /// </summary>
        public static List<QingBiaoData> Method_GetDePbRcjList(Dwgc dwgc, List<QingBiaoData> lst, string filterStr, string paraStr)
        {
            DataCommon datacommon = new DataCommon();
            List<QingBiaoData> dercjlist = new List<QingBiaoData>();//查询出来的人才机必须要有清标数据的人材机
            //去掉子目原始数据的临时人材机（根据子目的原始数据保存的单耗正求人材机，按单价排序，可能会影响在清标查询里面的值）
            //标记的deRcjid对应的qbdata的ClRef==null
            List<QingBiaoData> dercjRfList = datacommon.GetDataList_Lambda(dwgc, EnumDataType.DeRcj, null);
            List<QingBiaoData> dercjPbList = datacommon.GetDataList_Lambda(dwgc, EnumDataType.PbclMx, null);
            foreach (QingBiaoData dercj in dercjRfList)
            {
                // The RcjId check stops a resource that repeats across items from being added
                // twice.
                if (dercj.ClRef != null && dercjlist.Find(o => o.RcjId == dercj.RcjId) == null)
                {
                    QingBiaoData rcj = lst.Find(o => o.RcjId == dercj.RcjId);
                    if (rcj != null)
                        dercjlist.Add(rcj);
                }

            }
            foreach (QingBiaoData rcjpb in dercjPbList)
            {
                // PbclMx rows are not checked for ClRef and are skipped only when their RcjId is
                // already collected.
                if (dercjlist.Find(o => o.RcjId == rcjpb.RcjId) == null)
                {
                    QingBiaoData rcj = lst.Find(o => o.RcjId == rcjpb.RcjId);
                    if (rcj != null)
                        dercjlist.Add(rcj);
                }
            }
            Func<QingBiaoData, bool> fun = datacommon.GetFilterFun(filterStr, paraStr);

            dercjlist = dercjlist.Where(s => fun(s)).ToList();
            return dercjlist;
        }
    }
}
