/*
 * Builds one report table from a project's 单项工程 entries. Entries of category 监理费, 施工费 or 其它费用 each
 * yield a heading row, one row per child line and a 小计 row, while any other category yields a
 * single labelled row carrying its own amount. Rows are string dictionaries keyed by KeyNames
 * constants, appended in input order and formatted through WriteCommon.ConvertToJe. A running sum
 * over every section is written to the table's header map as 项目合计 after the loop.
 */
using DataBaseInterFace.Model;
using ReportModels2;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {

        /// <summary>
        /// Returns a list holding exactly one TableContext, built from gc, whose Mc and Bh name the
        /// project and whose ListQtxmEx supplies the entries.
        /// </summary>
        public static List<TableContext> WriteJrg_YC(ReportData gc, string args1, string args2)
        {
            List<TableContext> list = new List<TableContext>();

            // All sections share this single table, and its name list starts empty.
            TableContext obj = new TableContext();
            obj.SetNameList(new List<string>());
            obj.SetRowMaps(new List<Dictionary<string, string>>());

            Dictionary<string, string> temp = new Dictionary<string, string>();

            obj.SetRowMap(new Dictionary<string, string>());
            // Joins name and number with a bar, e.g. Mc "Bridge" and Bh "07" give "Bridge|07".
            obj.GetRowMap().Add(KeyNames.工程项目名称, string.Format("{0}|{1}", gc.Mc, gc.Bh));
            obj.SetCountMap(new Dictionary<string, int>());

            // The three category sums are reset for each entry, and only the one matching that
            // entry's category is used; singleTotal is never reset and accumulates across all
            // entries.
            decimal jianceTotal = 0;
            decimal shigongTotal = 0;
            decimal qitaTotal = 0;
            decimal singleTotal = 0;
         
            // Only entries whose MyType is 单项工程 contribute rows or totals; every other entry is
            // skipped.
            foreach (QingBiaoData dy in gc.ListQtxmEx.Where(m => m.MyType == QtxmType.单项工程))
            {

                jianceTotal = 0;
                shigongTotal = 0;
                qitaTotal = 0;

                // The heading row leaves unit, quantity and 中标金额 blank and shows the entry's own
                // Hj, which is not compared with the children's sum built below.
                if (dy.Lb == TzglLb.监理费)
                {
                    temp = new Dictionary<string, string>();

                    temp.Add(KeyNames.序号, dy.Xh);
                    temp.Add(KeyNames.工程项目名称, dy.Mc);
                    temp.Add(KeyNames.单位, "");
                    temp.Add(KeyNames.数量, "");
                    temp.Add(KeyNames.中标金额, "");

                    temp.Add(KeyNames.变更金额, WriteCommon.ConvertToJe(dy.Hj.ToString()));
                    obj.GetRowMaps().Add(temp);

                    // Each child row puts Dw in the unit column, Sl in the quantity column, Dj
                    // under 中标金额 and Hj under 变更金额.
                    foreach (QingBiaoData jifei in dy.Children)
                    {
                        temp = new Dictionary<string, string>();

                        temp.Add(KeyNames.序号, jifei.Xh);
                        temp.Add(KeyNames.工程项目名称, jifei.Mc);
                        temp.Add(KeyNames.单位, jifei.Dw);
                        temp.Add(KeyNames.数量, WriteCommon.ConvertToJe(jifei.Sl.ToString()));
                        temp.Add(KeyNames.中标金额, WriteCommon.ConvertToJe(jifei.Dj.ToString()));
                        temp.Add(KeyNames.变更金额, WriteCommon.ConvertToJe(jifei.Hj.ToString()));

                        // The subtotal comes from the children alone, e.g. children with Hj 12.5
                        // and 7.25 give 19.75, whatever dy.Hj holds.
                        jianceTotal += jifei.Hj;

                        obj.GetRowMaps().Add(temp);
                    }

                    // In the subtotal row every text column reads 小计, and only the amount column
                    // carries the rounded children sum.
                    temp = new Dictionary<string, string>();

                    temp.Add(KeyNames.序号, "小计");
                    temp.Add(KeyNames.工程项目名称, "小计");
                    temp.Add(KeyNames.单位, "小计");
                    temp.Add(KeyNames.数量, "小计");
                    temp.Add(KeyNames.中标金额, "小计");
                    temp.Add(KeyNames.变更金额, WriteCommon.ConvertToJe(WriteCommon.MathRound(jianceTotal,2).ToString()));

                    // The unrounded sum is added, so rounding is applied once to the grand total
                    // rather than to each section.
                    singleTotal += jianceTotal;

                    obj.GetRowMaps().Add(temp);


                    // Dictionary.Add throws on a repeated key, so 小计 is registered with count 1
                    // only once, however many sections produce subtotal rows.
                    if (!obj.GetCountMap().ContainsKey("小计"))
                    {
                        obj.GetCountMap().Add("小计",1);
                    }
                }
                else if (dy.Lb == TzglLb.施工费)
                {
                    // Same three-part layout as the 监理费 branch, with the children summed into
                    // shigongTotal.
                    temp = new Dictionary<string, string>();

                    temp.Add(KeyNames.序号, dy.Xh);
                    temp.Add(KeyNames.工程项目名称, dy.Mc);
                    temp.Add(KeyNames.单位, "");
                    temp.Add(KeyNames.数量, "");
                    temp.Add(KeyNames.中标金额, "");

                    temp.Add(KeyNames.变更金额, WriteCommon.ConvertToJe(dy.Hj.ToString()));
                    obj.GetRowMaps().Add(temp);

                    foreach (QingBiaoData jifei in dy.Children)
                    {
                        temp = new Dictionary<string, string>();

                        temp.Add(KeyNames.序号, jifei.Xh);
                        temp.Add(KeyNames.工程项目名称, jifei.Mc);
                        temp.Add(KeyNames.单位, jifei.Dw);
                        temp.Add(KeyNames.数量, WriteCommon.ConvertToJe(jifei.Sl.ToString()));
                        temp.Add(KeyNames.中标金额, WriteCommon.ConvertToJe(jifei.Dj.ToString()));
                        temp.Add(KeyNames.变更金额, WriteCommon.ConvertToJe(jifei.Hj.ToString()));

                        shigongTotal += jifei.Hj;

                        obj.GetRowMaps().Add(temp);
                    }

                    temp = new Dictionary<string, string>();

                    temp.Add(KeyNames.序号, "小计");
                    temp.Add(KeyNames.工程项目名称, "小计");
                    temp.Add(KeyNames.单位, "小计");
                    temp.Add(KeyNames.数量, "小计");
                    temp.Add(KeyNames.中标金额, "小计");
                    temp.Add(KeyNames.变更金额, WriteCommon.ConvertToJe(WriteCommon.MathRound(shigongTotal, 2).ToString()));

                    singleTotal += shigongTotal;

                    obj.GetRowMaps().Add(temp);


                    if (!obj.GetCountMap().ContainsKey("小计"))
                    {
                        obj.GetCountMap().Add("小计", 1);
                    }
                }
                else if (dy.Lb == TzglLb.其它费用)
                {
                    // Same layout again, with the children summed into qitaTotal.
                    temp = new Dictionary<string, string>();

                    temp.Add(KeyNames.序号, dy.Xh);
                    temp.Add(KeyNames.工程项目名称, dy.Mc);
                    temp.Add(KeyNames.单位, "");
                    temp.Add(KeyNames.数量, "");
                    temp.Add(KeyNames.中标金额, "");

                    temp.Add(KeyNames.变更金额, WriteCommon.ConvertToJe(dy.Hj.ToString()));
                    obj.GetRowMaps().Add(temp);

                    foreach (QingBiaoData jifei in dy.Children)
                    {
                        temp = new Dictionary<string, string>();

                        temp.Add(KeyNames.序号, jifei.Xh);
                        temp.Add(KeyNames.工程项目名称, jifei.Mc);
                        temp.Add(KeyNames.单位, jifei.Dw);
                        temp.Add(KeyNames.数量, WriteCommon.ConvertToJe(jifei.Sl.ToString()));
                        temp.Add(KeyNames.中标金额, WriteCommon.ConvertToJe(jifei.Dj.ToString()));
                        temp.Add(KeyNames.变更金额, WriteCommon.ConvertToJe(jifei.Hj.ToString()));

                        qitaTotal += jifei.Hj;

                        obj.GetRowMaps().Add(temp);
                    }

                    temp = new Dictionary<string, string>();

                    temp.Add(KeyNames.序号, "小计");
                    temp.Add(KeyNames.工程项目名称, "小计");
                    temp.Add(KeyNames.单位, "小计");
                    temp.Add(KeyNames.数量, "小计");
                    temp.Add(KeyNames.中标金额, "小计");
                    temp.Add(KeyNames.变更金额, WriteCommon.ConvertToJe(WriteCommon.MathRound(qitaTotal, 2).ToString()));

                    singleTotal += qitaTotal;

                    obj.GetRowMaps().Add(temp);


                    if (!obj.GetCountMap().ContainsKey("小计"))
                    {
                        obj.GetCountMap().Add("小计", 1);
                    }
                }
                else
                {
                    // Any other category gets no heading or child rows, only one row whose text
                    // columns all read Xh + 小计 + Mc, e.g. Xh "3" and Mc "Roads" give "3小计Roads",
                    // with dy.Hj as its amount.
                    temp = new Dictionary<string, string>();

                    temp.Add(KeyNames.序号, dy.Xh + "小计" + dy.Mc);
                    temp.Add(KeyNames.工程项目名称, dy.Xh + "小计" + dy.Mc);
                    temp.Add(KeyNames.单位, dy.Xh + "小计" + dy.Mc);
                    temp.Add(KeyNames.数量, dy.Xh + "小计" + dy.Mc);
                    temp.Add(KeyNames.中标金额, dy.Xh + "小计" + dy.Mc);
                    temp.Add(KeyNames.变更金额, WriteCommon.ConvertToJe(dy.Hj.ToString()));
                    obj.GetRowMaps().Add(temp);

                    // Here the entry's own Hj, not a children sum, feeds the grand total.
                    singleTotal += dy.Hj;
                    // The label is registered with count 0, separate from the shared 小计 key; the
                    // guard keeps a repeated Xh and Mc pair from throwing.
                    if (!obj.GetCountMap().ContainsKey(dy.Xh + "小计" + dy.Mc))
                    {
                        obj.GetCountMap().Add(dy.Xh + "小计" + dy.Mc, 0);
                    }
                }


            }

            // The grand total over all sections is rounded to two places only here and stored in
            // the header map, not as a row.
            obj.GetRowMap().Add(ParamCodes.项目合计, WriteCommon.ConvertToJe(WriteCommon.MathRound(singleTotal, 2).ToString()));

            list.Add(obj);

            return list;
        }
    }
}
