/*
 * Turns a report's item lists into table data for a PDF. Two methods walk the sub-item list
 * (ListFbfx) and the measure list (ListCsxm) and each returns a TableContext. Each method fills
 * one key-value map with the project name, the factor-1 label and, at the end, rounded totals. It
 * also fills a list of per-row maps in list order. QD items give a group row followed by one row
 * per child, while ZXM items give a row only when they sit at the chosen level.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ReportModels2;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {
        /// <summary>
        /// Builds the sub-item table from QD groups with their children and from ZXM rows at the
        /// selected level. It then adds a 人工费 total and two totals fed from 专业分包 to the header map.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TableContext WriteFbfx_TB_ShBh(DataBaseInterFace.Model.ReportData gc, string args1, string args2)
        {
            var result = new TableContext();
                        
            // SetRowMaps and SetRowMap must run before the Get calls below, which add straight
            // into whatever collections these set.
            result.SetRowMaps(new List<Dictionary<string, string>>());
            result.SetRowMap(new Dictionary<string, string>());
            result.GetRowMap().Add("名称", "项目名称：" + gc.Mc);
            result.GetRowMap().Add("因子1", "单项工程名称：" + gc.xmParent.Xmxx.DicData["因子1"]);
            var dic = new Dictionary<string, string>();
            result.SetNameList(new List<string>());
            // These are running sums over every emitted row: je gathers 人工费, while Zjf and ZzAj
            // are both fed from 专业分包. They start at zero, so an empty list yields zero totals.
            decimal je = 0, ZzAj = 0, Zjf = 0;
            int _level = -1;
            // Picks the display level from the first item whose Level is not 1. For example,
            // levels 1, 1, 2, 3 give _level 2, so only level-2 ZXM items are listed. If every item
            // is level 1, or the list is empty, _level stays -1 and all ZXM items pass.
            if (gc.ListFbfx.Any(c => c.Level != 1))
            {
                _level = gc.ListFbfx.FirstOrDefault(c => c.Level != 1).Level;
            }
            foreach (var item in gc.ListFbfx)
            {
                // A QD item writes a group row that carries only its name, repeated in three text
                // columns, with the numeric columns blank. The group row itself adds nothing to
                // the totals.
                if (item.DataType == DataBaseInterFace.Model.EnumDataType.QD)
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("序号", "");
                    dic.Add("编号", "");
                    dic.Add("名称", item.Mc);
                    dic.Add("项目特征", item.Mc);
                    dic.Add("工程量计算式", item.Mc);
                    dic.Add("单位", "");
                    dic.Add("工程量", "");
                    dic.Add("定额综合单价", "");
                    dic.Add("人工费", "");
                    dic.Add("专业分包", "");
                    dic.Add("税金", "");
                    dic.Add("备注", "");
                    result.GetRowMaps().Add(dic);
                    // Only group rows are recorded in the name list, in the order they appear.
                    result.GetNameList().Add(item.Mc);
                    //子项目
                    foreach (var child in item.Children)
                    {
                        // Children are listed under their group without any level check, and each
                        // one adds to the running sums.
                        dic = new Dictionary<string, string>();
                        dic.Add("序号", child.Xh);
                        dic.Add("编号", child.Bh);
                        dic.Add("名称", child.Mc);
                        dic.Add("项目特征", child.DicData["项目特征"]);
                        dic.Add("工程量计算式", child.DicData["工程量计算式"]);
                        dic.Add("单位", child.Dw);
                        dic.Add("工程量", WriteCommon.ConvertToJe(child.DicData["工程量"]));
                        dic.Add("定额综合单价", WriteCommon.ConvertToJe(child.DicData["定额综合单价"]));
                        dic.Add("人工费", WriteCommon.ConvertToJe(child.DicData["人工费"]));
                        dic.Add("专业分包", WriteCommon.ConvertToJe(child.DicData["专业分包"]));
                        dic.Add("税金", WriteCommon.ConvertToJe(child.DicData["税金"]));
                        dic.Add("备注", "");
                        result.GetRowMaps().Add(dic);


                        je += WriteCommon.ConvertToDecimal(child.DicData["人工费"]);
                        Zjf += WriteCommon.ConvertToDecimal(child.DicData["专业分包"]);
                        ZzAj += WriteCommon.ConvertToDecimal(child.DicData["专业分包"]);
                    }
                }
                else if (item.DataType == DataBaseInterFace.Model.EnumDataType.ZXM)
                {
                    // ZXM items off the selected level are skipped entirely, so they neither
                    // appear nor count towards the totals.
                    if (_level == -1 || item.Level == _level)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("序号", item.Xh);
                        dic.Add("编号", item.Bh);
                        dic.Add("名称", item.Mc);
                        dic.Add("项目特征", item.DicData["项目特征"]);
                        dic.Add("工程量计算式", item.DicData["工程量计算式"]);
                        dic.Add("单位", item.Dw);
                        dic.Add("工程量", WriteCommon.ConvertToJe(item.DicData["工程量"]));
                        dic.Add("定额综合单价", WriteCommon.ConvertToJe(item.DicData["定额综合单价"]));
                        dic.Add("人工费", WriteCommon.ConvertToJe(item.DicData["人工费"]));
                        dic.Add("专业分包", WriteCommon.ConvertToJe(item.DicData["专业分包"]));
                        dic.Add("税金", WriteCommon.ConvertToJe(item.DicData["税金"]));
                        dic.Add("备注", "");
                        result.GetRowMaps().Add(dic);

                        je += WriteCommon.ConvertToDecimal(item.DicData["人工费"]);
                        Zjf += WriteCommon.ConvertToDecimal(item.DicData["专业分包"]);
                        ZzAj += WriteCommon.ConvertToDecimal(item.DicData["专业分包"]);

                    }
                }
            }
            // Totals are rounded to two decimal places, turned to text, then formatted with
            // ConvertToJe like the row amounts.
            result.GetRowMap().Add("人工费", WriteCommon.ConvertToJe(WriteCommon.MathRound(je, 2).ToString()));
            result.GetRowMap().Add("总计_专业", WriteCommon.ConvertToJe(WriteCommon.MathRound(Zjf, 2).ToString()));
            result.GetRowMap().Add("总计_自筹", WriteCommon.ConvertToJe(WriteCommon.MathRound(ZzAj, 2).ToString()));

            return result;
        }
        /// <summary>
        /// Uses the same row-building scheme for the measure list, but with a narrower column set
        /// that has no 专业分包 or 税金 columns, and only the 人工费 total. Unlike the first method, it is
        /// an instance method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext WriteDjcs_TB_ShBh(DataBaseInterFace.Model.ReportData gc, string args1, string args2)
        {
            var result = new TableContext();

            result.SetRowMaps(new List<Dictionary<string, string>>());
            result.SetRowMap(new Dictionary<string, string>());
            result.GetRowMap().Add("名称", "项目名称：" + gc.Mc);
            result.GetRowMap().Add("因子1", "单项工程名称：" + gc.xmParent.Xmxx.DicData["因子1"]);
            var dic = new Dictionary<string, string>();
            result.SetNameList(new List<string>());
            decimal je = 0;
            int _level = -1;
            // The level is chosen from the whole ListCsxm, including items with Xh "A" that the
            // loop below leaves out, so such an item can still fix _level.
            if (gc.ListCsxm.Any(c => c.Level != 1))
            {
                _level = gc.ListCsxm.FirstOrDefault(c => c.Level != 1).Level;
            }
            // Items whose Xh is exactly "A" produce no row and add nothing to the total.
            foreach (var item in gc.ListCsxm.Where(c => c.Xh != "A"))
            {
                if (item.DataType == DataBaseInterFace.Model.EnumDataType.QD)
                {
                    // The group row has the same shape as in the sub-item table, minus the 专业分包
                    // and 税金 columns, so every row map here shares one key set.
                    dic = new Dictionary<string, string>();
                    dic.Add("序号", "");
                    dic.Add("编号", "");
                    dic.Add("名称", item.Mc);
                    dic.Add("项目特征", item.Mc);
                    dic.Add("工程量计算式", item.Mc);
                    dic.Add("单位", "");
                    dic.Add("工程量", "");
                    dic.Add("定额综合单价", "");
                    dic.Add("人工费", "");
                    dic.Add("备注", "");
                    result.GetRowMaps().Add(dic);
                    result.GetNameList().Add(item.Mc);
                    //子项目
                    foreach (var child in item.Children)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("序号", child.Xh);
                        dic.Add("编号", child.Bh);
                        dic.Add("名称", child.Mc);
                        dic.Add("项目特征", child.DicData["项目特征"]);
                        dic.Add("工程量计算式", child.DicData["工程量计算式"]);
                        dic.Add("单位", child.Dw);
                        dic.Add("工程量", WriteCommon.ConvertToJe(child.DicData["工程量"]));
                        dic.Add("定额综合单价", WriteCommon.ConvertToJe(child.DicData["定额综合单价"]));
                        dic.Add("人工费", WriteCommon.ConvertToJe(child.DicData["人工费"]));
                        dic.Add("备注", "");
                        result.GetRowMaps().Add(dic);


                        // Only 人工费 is summed here; the other amounts are shown per row but never
                        // totalled.
                        je += WriteCommon.ConvertToDecimal(child.DicData["人工费"]);
                    }
                }
                else if (item.DataType == DataBaseInterFace.Model.EnumDataType.ZXM)
                {
                    // This is the same level filter as in the sub-item table: an off-level ZXM
                    // item is neither shown nor counted.
                    if (_level == -1 || item.Level == _level)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("序号", item.Xh);
                        dic.Add("编号", item.Bh);
                        dic.Add("名称", item.Mc);
                        dic.Add("项目特征", item.DicData["项目特征"]);
                        dic.Add("工程量计算式", item.DicData["工程量计算式"]);
                        dic.Add("单位", item.Dw);
                        dic.Add("工程量", WriteCommon.ConvertToJe(item.DicData["工程量"]));
                        dic.Add("定额综合单价", WriteCommon.ConvertToJe(item.DicData["定额综合单价"]));
                        dic.Add("人工费", WriteCommon.ConvertToJe(item.DicData["人工费"]));
                        dic.Add("备注", "");
                        result.GetRowMaps().Add(dic);

                        je += WriteCommon.ConvertToDecimal(item.DicData["人工费"]);


                    }
                }
            }
            // This is the single footer total, rounded to two places; it is zero when no row was
            // emitted.
            result.GetRowMap().Add("人工费", WriteCommon.ConvertToJe(WriteCommon.MathRound(je, 2).ToString()));

            return result;
        }
    }
}
