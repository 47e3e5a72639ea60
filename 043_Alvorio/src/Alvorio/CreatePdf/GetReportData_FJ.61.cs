/*
 * Flattens a report's division items and a filtered set of measure items into one TableContext for
 * a PDF table, unless the report type is "qz". Rows are dictionaries with the same nine column
 * keys, appended in display order, while a separate name list records only category headers and
 * section subtotal rows. One running index numbers item rows across both sources. Two pairs of
 * decimal sums collect Hj and parsed 合价 values: one pair for the whole table, written to the row
 * map at the end, and one for the measure-item section alone.
 */
using DataBaseInterFace.Model;
using ReportModels2;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteFbfxQFY_HB(ReportData gc, string args1, string args2)
        {
            // This check runs before anything is built, and a "qz" report gets null rather than an
            // empty list, so callers must handle null.
            if (gc.DicData["ReportType"] == "qz")
            {
                return null;
            }
            List<TableContext> dataList = new List<TableContext>();
            TableContext dataSet = new TableContext();
            dataSet.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> eachColumn = new Dictionary<string, string>();
            dataSet.SetNameList(new List<string>());

            var hejiSetAll = 0m;
            var dqhejiAll = 0m;
            decimal sqheji = 0, dqheji = 0;
            // Shared by both loops and incremented only for item rows, so header and subtotal rows
            // leave 序号 empty and numbering continues from one section into the next.
            var index = 1;//表序号
            // Stays -1 unless some item matches the third predicate; -1 lists every 分部子分部 item,
            // otherwise only those at the level of the first item matching the fourth predicate.
            int level = -1;//分类层级
            if (gc.ListFbfx.Any(PredicateCache.Instance.IsDataType1Third))
            {
                level = gc.ListFbfx.FirstOrDefault(PredicateCache.Instance.IsDataType1Fourth).Level;
            }

            foreach (var data in gc.ListFbfx)
            {
                // A category item gives a header row, one numbered row per child and, if it has
                // children, a subtotal row. Only its children's values go into the grand sums, not
                // its own totals.
                if (data.DataType == EnumDataType.项目分部分类)
                {
                    eachColumn = new Dictionary<string, string>();
                    eachColumn.Add("序号", "");
                    eachColumn.Add("编码", data.Bh);
                    eachColumn.Add("类别", data.Mc);
                    eachColumn.Add("项目名称", data.Mc);
                    eachColumn.Add("项目特征", "");
                    eachColumn.Add("单位", "");
                    eachColumn.Add("工程量", "");
                    eachColumn.Add("综合单价", "");
                    eachColumn.Add("合价", "");
                    dataSet.GetRowMaps().Add(eachColumn);
                    dataSet.GetNameList().Add(data.Mc);
                    foreach (var child in data.Children)
                    {
                        eachColumn = new Dictionary<string, string>();
                        eachColumn.Add("序号", index++.ToString());
                        eachColumn.Add("编码", child.Bh);
                        eachColumn.Add("类别", child.Mc);
                        eachColumn.Add("项目名称", child.Xmtz);
                        eachColumn.Add("项目特征", child.Dw);
                        eachColumn.Add("单位", WriteCommon.ConvertToJe(child.Sl.ToString()));
                        eachColumn.Add("工程量", WriteCommon.ConvertToJe(child.Dj.ToString()));
                        eachColumn.Add("综合单价", WriteCommon.ConvertToJe(child.Hj.ToString()));
                        eachColumn.Add("合价", WriteCommon.ConvertToJe(child.DicData["合价"]));
                        dataSet.GetRowMaps().Add(eachColumn);
                        // Hj is summed as a decimal, while 合价 is a string converted back through
                        // ConvertToDecimal. For example, children with Hj 10 and 20 raise
                        // hejiSetAll by 30.
                        hejiSetAll += child.Hj;
                        dqhejiAll += WriteCommon.ConvertToDecimal(child.DicData["合价"]);
                    }
                    // This subtotal shows the category's own Hj and 合价, not the sums of the child
                    // rows just written. A category with no children gets only its header row.
                    if (data.Children.Count > 0)
                    {
                        eachColumn = new Dictionary<string, string>();
                        eachColumn.Add("序号", "");
                        eachColumn.Add("编码", "");
                        eachColumn.Add("类别", "小计");
                        eachColumn.Add("项目名称", "小计");
                        eachColumn.Add("项目特征", "");
                        eachColumn.Add("单位", "");
                        eachColumn.Add("工程量", "");
                        eachColumn.Add("综合单价", WriteCommon.ConvertToJe(data.Hj.ToString()));
                        eachColumn.Add("合价", WriteCommon.ConvertToJe(data.DicData["合价"]));
                        dataSet.GetRowMaps().Add(eachColumn);
                        dataSet.GetNameList().Add("小计");
                    }
                }
                else if (data.DataType == EnumDataType.分部子分部)
                {
                    // An item at another level is skipped entirely, so it is neither numbered nor
                    // summed.
                    if (level == -1 || data.Level == level)
                    {
                        eachColumn = new Dictionary<string, string>();
                        eachColumn.Add("序号", index++.ToString());
                        eachColumn.Add("编码", data.Bh);
                        eachColumn.Add("类别", data.Mc);
                        eachColumn.Add("项目名称", data.Xmtz);
                        eachColumn.Add("项目特征", data.Dw);
                        eachColumn.Add("单位", WriteCommon.ConvertToJe(data.Sl.ToString()));
                        eachColumn.Add("工程量", WriteCommon.ConvertToJe(data.Dj.ToString()));
                        eachColumn.Add("综合单价", WriteCommon.ConvertToJe(data.Hj.ToString()));
                        eachColumn.Add("合价", WriteCommon.ConvertToJe(data.DicData["合价"]));
                        dataSet.GetRowMaps().Add(eachColumn);
                        hejiSetAll += data.Hj;
                        dqhejiAll += WriteCommon.ConvertToDecimal(data.DicData["合价"]);
                    }
                }
            }

            // Both counters are set to zero here, before the measure items are summed. The
            // subtotal row below shows no 合价; its 综合单价 is set after the loop from sqheji.
            dqheji = 0;
            sqheji = 0;
            // This row heads the measure-item section and is added before its items so that it
            // appears above them. It also goes into the name list, which the closing subtotal at
            // the end does not.
            eachColumn = new Dictionary<string, string>();
            eachColumn.Add("序号", "");
            eachColumn.Add("编码", "");
            eachColumn.Add("类别", "小计");
            eachColumn.Add("项目名称", "小计");
            eachColumn.Add("项目特征", "");
            eachColumn.Add("单位", "");
            eachColumn.Add("工程量", "");
            eachColumn.Add("综合单价", WriteCommon.ConvertToJe(WriteCommon.MathRound(sqheji,2).ToString()));
            eachColumn.Add("合价", "");
            dataSet.GetRowMaps().Add(eachColumn);
            dataSet.GetNameList().Add("小计");
            // The row is already in the list, so keeping this reference lets the loop's total be
            // written into it in place afterwards.
            Dictionary<string, string> csxmHead = eachColumn;

            // Each measure item that passes the eighth predicate adds to both the whole-table sums
            // and the section sums.
            foreach (var data in gc.ListCsxm.Where(PredicateCache.Instance.IsDataType2Eighth))
            {
                eachColumn = new Dictionary<string, string>();
                eachColumn.Add("序号", index++.ToString());
                eachColumn.Add("编码", data.Bh);
                eachColumn.Add("类别", data.Mc);
                eachColumn.Add("项目名称", data.DicData["项目名称"]);
                eachColumn.Add("项目特征", data.Dw);
                eachColumn.Add("单位", WriteCommon.ConvertToJe(data.Sl.ToString()));
                eachColumn.Add("工程量", WriteCommon.ConvertToJe(data.Dj.ToString()));
                eachColumn.Add("综合单价", WriteCommon.ConvertToJe(data.Hj.ToString()));
                eachColumn.Add("合价", WriteCommon.ConvertToJe(data.DicData["合价"]));
                dataSet.GetRowMaps().Add(eachColumn);
                hejiSetAll += data.Hj;
                dqhejiAll += WriteCommon.ConvertToDecimal(data.DicData["合价"]);

                sqheji += data.Hj;
                dqheji += WriteCommon.ConvertToDecimal(data.DicData["合价"]);
            }
            // For example, two measure items with Hj 5 and 7.5 give sqheji 12.5, which replaces
            // the zero the header row was built with.
            csxmHead["综合单价"] = WriteCommon.ConvertToJe(WriteCommon.MathRound(sqheji,2).ToString());

            eachColumn = new Dictionary<string, string>();
            eachColumn.Add("序号", "");
            eachColumn.Add("编码", "");
            eachColumn.Add("类别", "小计");
            eachColumn.Add("项目名称", "小计");
            eachColumn.Add("项目特征", "");
            eachColumn.Add("单位", "");
            eachColumn.Add("工程量", "");
            eachColumn.Add("综合单价", WriteCommon.ConvertToJe(WriteCommon.MathRound(sqheji, 2).ToString()));
            eachColumn.Add("合价", WriteCommon.ConvertToJe(WriteCommon.MathRound(dqheji, 2).ToString()));
            dataSet.GetRowMaps().Add(eachColumn);

            // The row map holds whole-table totals over category children, listed divisions and
            // measure items, kept apart from the row list.
            dataSet.SetRowMap(new Dictionary<string, string>());
            dataSet.GetRowMap().Add("综合单价", WriteCommon.ConvertToJe(WriteCommon.MathRound(hejiSetAll, 2).ToString()));
            dataSet.GetRowMap().Add("合价", WriteCommon.ConvertToJe(WriteCommon.MathRound(dqhejiAll, 2).ToString()));
            dataList.Add(dataSet);
            return dataList;
        }
    }
}
