/*
 * Builds the data that fills two report tables from a ReportData. Each public method walks one or
 * two of the item lists in the data and turns each selected QingBiaoData into a row dictionary
 * keyed by the template's field names. All of these rows go into a single TableContext. That
 * TableContext also gets a summary row map holding the project name and the total of the Hj
 * amounts. Each method returns a list holding that one TableContext; the two methods share no
 * state and can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using DataBaseInterFace.Model;
using ReportModels2;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 对象获取指定操作类
    /// </summary>
    class GetReportData_FJ
    {
        /// <summary>
        /// 获取描述顺号
        /// </summary>
        /// <param name="gc">单位工程</param>
        /// <param name="args1">参数1</param>
        /// <param name="args2">参数2</param>
        /// <returns>需要填充的数据集</returns>
        public static List<TableContext> WritePsqd_HN(ReportData gc, string args1, string args2)
        {
            List<TableContext> list = new List<TableContext>();
            TableContext model = new TableContext();
            model.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dicTable = new Dictionary<string, string>();
            Decimal reportTotal = 0;

            // The sequence counter is shared by both loops, so numbering runs on from one to the
            // next. For example, if three sub-part items match, the first matching measure item is
            // numbered 4.
            int sequ = 1;
            foreach (QingBiaoData item in gc.ListFbfx)
            {
                // Only sub-part entries whose SPECIALITYCODE is "d" are listed. The value is
                // lower-cased before the comparison, so "D" also matches.
                if (item.DataType == EnumDataType.子分部工程 && item.DicData["SPECIALITYCODE"].ToLower() == "d")
                {
                    dicTable = new Dictionary<string, string>();
                    dicTable.Add("sequ", (sequ++).ToString());
                    dicTable.Add("code", item.Bh);
                    dicTable.Add("name", item.Mc);
                    dicTable.Add("feature", item.Xmtz);
                    dicTable.Add("unit", item.Dw);
                    dicTable.Add("number", WriteCommon.ConvertToJe(item.Sl.ToString()));
                    dicTable.Add("unitprice", WriteCommon.ConvertToJe(item.Dj.ToString()));
                    dicTable.Add("cost", WriteCommon.ConvertToJe(item.Hj.ToString()));
                    model.GetRowMaps().Add(dicTable);

                    // The total adds the raw Hj values; rounding to two places happens only once,
                    // after both loops, and not on each row.
                    reportTotal += item.Hj;
                }
            }

            // Measure items of type 其他 are dropped before the code check; apart from that, measure
            // items of any type can be listed.
            foreach (QingBiaoData item in gc.ListCsxm.Where(w => w.DataType != EnumDataType.其他))
            {
                if (item.DicData["SPECIALITYCODE"].ToLower() == "d")
                {
                    dicTable = new Dictionary<string, string>();
                    dicTable.Add("sequ", (sequ++).ToString());
                    dicTable.Add("code", item.Bh);
                    dicTable.Add("name", item.Mc);
                    dicTable.Add("feature", item.Xmtz);
                    dicTable.Add("unit", item.Dw);
                    dicTable.Add("number", WriteCommon.ConvertToJe(item.Sl.ToString()));
                    dicTable.Add("unitprice", WriteCommon.ConvertToJe(item.Dj.ToString()));
                    dicTable.Add("cost", WriteCommon.ConvertToJe(item.Hj.ToString()));
                    model.GetRowMaps().Add(dicTable);

                    reportTotal += item.Hj;
                }
            }

            model.SetRowMap(new Dictionary<string, string>());
            model.GetRowMap().Add("ProjectName", "工程名称：" + gc.Mc + "（电气）");
            // The accumulated total is rounded and then formatted; if no item matched, the total
            // stays 0.
            model.GetRowMap().Add("cost", WriteCommon.ConvertToJe(WriteCommon.MathRound(reportTotal, 2).ToString()));

            list.Add(model);

            return list;
        }

        /// <summary>
        /// 获取规费税金
        /// </summary>
        /// <param name="gc">单位工程</param>
        /// <param name="args1">参数1</param>
        /// <param name="args2">参数2</param>
        /// <returns>需要填充的数据集</returns>
        public static List<TableContext> WriteGFSJ_HN(ReportData gc, string args1, string args2)
        {
            List<TableContext> list = new List<TableContext>();
            TableContext model = new TableContext();
            model.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dicTable = new Dictionary<string, string>();
            Decimal reportTotal = 0;

            foreach (QingBiaoData item in gc.ListGfsj)
            {
                // Items whose Xh contains "E" still get a row but are left out of the total. For
                // example, rows "1" at 100 and "E1" at 20 give a total of 100.
                if (item.Xh.IndexOf("E") < 0)
                {
                    reportTotal += item.Hj;
                }

                dicTable = new Dictionary<string, string>();
                dicTable.Add("sequ", item.Xh);
                dicTable.Add("name", item.Mc);
                // The basis column comes from the item's DicData "basis" entry rather than a typed
                // property. The rate is formatted through ConvertToFl instead of ConvertToJe.
                dicTable.Add("basis", item.DicData["basis"]);
                dicTable.Add("nationalrate", WriteCommon.ConvertToFl(item.Fl.ToString()));
                dicTable.Add("cost", WriteCommon.ConvertToJe(item.Hj.ToString()));
                model.GetRowMaps().Add(dicTable);
            }

            model.SetRowMap(new Dictionary<string, string>());
            model.GetRowMap().Add("cost", WriteCommon.ConvertToJe(WriteCommon.MathRound(reportTotal, 2).ToString()));
            // Unlike the listing table built by WritePsqd_HN, the project name here carries no
            // "（电气）" suffix.
            model.GetRowMap().Add("ProjectName", "工程名称：" + gc.Mc);

            list.Add(model);

            return list;
        }
    }
}
