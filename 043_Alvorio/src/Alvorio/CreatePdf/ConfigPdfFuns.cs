/*
 * Picks out rows of QingBiaoData for PDF output. Method_FilterEx chooses rows from a list by a
 * condition keyword. Method_GetDePbRcjList keeps the rows of lst whose RcjId matches a row of the
 * 设备编辑表 or 措施编辑表 data. It then narrows them with a filter built by DataCommon.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace.Model;
using DataBaseInterFace;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 生成pdf静态方法
    /// </summary>
    public class ConfigPdfFuns
    {
        /// <summary>
        ///  自动选项
        /// </summary>
        public static List<QingBiaoData> Method_FilterEx(List<QingBiaoData> list, QingBiaoData cur, string condition)
        {
            List<QingBiaoData> lst = new List<QingBiaoData>();
            switch (condition)
            {
                case "current":
                    // "current" returns the rows after cur that sit deeper than it, stopping at
                    // the first row with Level not above cur.Level. For levels [1,2,3,2,1] with
                    // cur at index 0, it returns indices 1 to 3. If cur is absent, the result is
                    // empty.
                    int index = list.IndexOf(cur);
                    if (index != -1)
                    {
                        for (int i = index + 1; i < list.Count; i++)
                        {
                            if (list[i].Level <= cur.Level)
                                break;
                            lst.Add(list[i]);
                        }
                    }
                    break;
                case "firstsmall":
                    // On an empty list FirstOrDefault yields null, so the result holds one null
                    // entry; the same holds for "lastsmall".
                    lst.Add(list.FirstOrDefault());
                    break;
                case "lastsmall":
                    lst.Add(list.LastOrDefault());
                    break;
                default:
                    // The caller gets the input list itself, so changes to the result also change
                    // list.
                    lst = list;
                    break;
            }
            return lst;
        }
        public static List<QingBiaoData> Method_GetDePbRcjList(ReportData dwgc, List<QingBiaoData> lst, string filterStr, string paraStr)
        {
            DataCommon dataCommon = new DataCommon();
            List<QingBiaoData> li = new List<QingBiaoData>();
            List<QingBiaoData> sbList = dataCommon.GetDataList_Lambda(dwgc, EnumDataType.设备编辑表, null, null);
            List<QingBiaoData> otherAll = dataCommon.GetDataList_Lambda(dwgc, EnumDataType.措施编辑表, null, null);
            // Only device rows with a ClRef count. Device matches come before measure matches, and
            // each RcjId is added once, taken from its first match in lst.
            foreach (var qingBiaoData in sbList)
                if (qingBiaoData.ClRef != null)
                    if (li.Find(o => o.RcjId == qingBiaoData.RcjId) == null)
                    {
                        QingBiaoData f = lst.Find(o => o.RcjId == qingBiaoData.RcjId);
                        if (f != null)
                            li.Add(f);
                    }
            foreach (var qingBiaoData in otherAll)
                if (li.Find(o => o.RcjId == qingBiaoData.RcjId) == null)
                {
                    QingBiaoData f = lst.Find(o => o.RcjId == qingBiaoData.RcjId);
                    if (f != null)
                        li.Add(f);
                }
            // The filter runs last, so it can only drop rows from the matched set.
            Func<QingBiaoData, bool> filter = dataCommon.GetFilterFun(filterStr, paraStr);
            li = li.Where(s => filter(s)).ToList();
            return li;
        }
    }
}
