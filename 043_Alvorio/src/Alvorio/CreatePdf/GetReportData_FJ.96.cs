/*
 * Builds the table data for one PDF report page from a ReportData: a header map with contract text
 * and grand totals, and an ordered list of string row maps. Rows come in two passes: first the
 * ListFbfx entries (group headings, their child rows and subtotals, or top-level Algorithm rows),
 * then the Other entries of ListCsxm under a heading row and a closing total row. One counter
 * numbers item rows across both passes, and running decimal sums feed the totals written last. It
 * returns null when DicData["wjzt"] equals "未关联".
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Runtime.CompilerServices;
using DataBaseInterFace.Model;
using ReportModels2;

namespace Alvorio.CreatePdf
{
    class GetReportData_FJ
    {
        /// <summary>
        /// Returns a list with exactly one filled TableContext, or null in the unlinked case, so
        /// callers must handle null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteFbfx_YC13(ReportData gc, string args1, string args2)
        {
            //是否已关联编制成果
            if (gc.DicData["wjzt"] == "未关联")
            {
                return null;
            }
            List<TableContext> models = new List<TableContext>();
            TableContext model = new TableContext();
            model.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> colstr = new Dictionary<string, string>();
            // RowMap holds page-level values; the two grand totals are added at the end, after
            // every row has been summed.
            model.SetRowMap(new Dictionary<string, string>());
            model.GetRowMap().Add("mc", "合同名称：" + gc.Mc + "  合同编码：" + gc.Bh + "   ");
            model.GetRowMap().Add("djbz", "单价标准：" + (gc.DicData["djbz"] == "已关联" ? "施工合同综合单价栏，投资额为含税投资额" : "施工合同综合单价栏，投资额为除税投资额"));
            model.GetRowMap().Add("wjzt", "是否关联编制：" + (gc.DicData["wjzt"] == "已关联" ? "是" : "否"));
            // CountMap gets one key per distinct group name with value 0, plus the keys 其他项目 and
            // 合计 with value 1.
            model.SetCountMap(new Dictionary<string, int>());
            // hj sums Hj and count sums the converted shbhsje over every item row emitted in both
            // passes, e.g. children of 100 and 50.5, a top-level row of 20 and one other item of
            // 10 give hj = 180.5.
            decimal hj = 0;
            decimal count = 0;
            int index = 1;
            // levelMax stays -1 when ListFbfx has no Group, and then every Algorithm entry is
            // listed; otherwise it is the Level of the first Group found.
            int levelMax = -1;
            if (gc.ListFbfx.Any(p => p.DataType == EnumDataType.Group))
            {
                levelMax = gc.ListFbfx.FirstOrDefault(p => p.DataType == EnumDataType.Group).Level;
            }
            //分部项目
            foreach (DataBaseInterFace.Model.QingBiaoData item in gc.ListFbfx)
            {
                // A Group emits a heading row with blank amounts, then one row per child, then a
                // subtotal row.
                if (item.DataType == EnumDataType.Group)
                {
                    colstr = new Dictionary<string, string>();
                    colstr.Add("xh", "");
                    colstr.Add("ztid", item.Bh);
                    colstr.Add("mc", item.Mc);
                    colstr.Add("xmmc", item.Mc);
                    colstr.Add("gc", "");
                    colstr.Add("jldw", "");
                    colstr.Add("hsje", "");
                    colstr.Add("bhsje", "");
                    colstr.Add("shbhsje", "");
                    model.GetRowMaps().Add(colstr);
                    // Groups with the same name share one CountMap entry.
                    if (!model.GetCountMap().ContainsKey(item.Mc))
                    {
                        model.GetCountMap().Add(item.Mc, 0);
                    }
                    foreach (var items in item.Children)
                    {
                        colstr = new Dictionary<string, string>();
                        // index is shared by group children, top-level rows and other items, so
                        // numbering runs on across them: two children get 1 and 2, and the next
                        // top-level row gets 3.
                        colstr.Add("xh", (index++).ToString());
                        colstr.Add("ztid", items.Bh);
                        colstr.Add("mc", items.Mc);
                        colstr.Add("xmmc", items.Xmtz);
                        colstr.Add("gc", items.Dw);
                        colstr.Add("jldw", WriteCommon.ConvertToJe(items.Sl.ToString()));
                        colstr.Add("hsje", WriteCommon.ConvertToJe(items.Dj.ToString()));
                        colstr.Add("bhsje", WriteCommon.ConvertToJe(items.Hj.ToString()));
                        colstr.Add("shbhsje", WriteCommon.ConvertToJe(items.DicData["shbhsje"]));
                        model.GetRowMaps().Add(colstr);
                        hj += items.Hj;
                        count += WriteCommon.ConvertToDecimal(items.DicData["shbhsje"]);
                    }
                    // A group with no children gets no subtotal, only its heading row.
                    if (item.Children.Count > 0)
                    {
                        colstr = new Dictionary<string, string>();
                        colstr.Add("xh", "");
                        colstr.Add("ztid", "");
                        colstr.Add("mc", "合计");
                        colstr.Add("xmmc", "合计");
                        colstr.Add("gc", "");
                        colstr.Add("jldw", "");
                        colstr.Add("hsje", "");
                        // The subtotal shows the group's own Hj and shbhsje, not a sum of the
                        // child rows; only the grand totals come from the loop's running sums.
                        colstr.Add("bhsje", WriteCommon.ConvertToJe(item.Hj.ToString()));
                        colstr.Add("shbhsje", WriteCommon.ConvertToJe(item.DicData["shbhsje"]));
                        model.GetRowMaps().Add(colstr);
                    }
                }
                else if (item.DataType == EnumDataType.Algorithm)
                {
                    // Algorithm entries at any level other than the first group's are skipped and
                    // count toward no total.
                    if (levelMax != -1 && item.Level != levelMax)
                    {
                        continue;
                    }
                    colstr = new Dictionary<string, string>();
                    colstr.Add("xh", (index++).ToString());
                    colstr.Add("ztid", item.Bh);
                    colstr.Add("mc", item.Mc);
                    colstr.Add("xmmc", item.Xmtz);
                    colstr.Add("gc", item.Dw);
                    colstr.Add("jldw", WriteCommon.ConvertToJe(item.Sl.ToString()));
                    colstr.Add("hsje", WriteCommon.ConvertToJe(item.Dj.ToString()));
                    colstr.Add("bhsje", WriteCommon.ConvertToJe(item.Hj.ToString()));
                    colstr.Add("shbhsje", WriteCommon.ConvertToJe(item.DicData["shbhsje"]));
                    model.GetRowMaps().Add(colstr);
                    hj += item.Hj;
                    count += WriteCommon.ConvertToDecimal(item.DicData["shbhsje"]);
                }
            }
            // hj1 and count1 total only the other items, for their heading and closing rows, while
            // hj and count keep growing.
            decimal hj1 = 0;
            decimal count1 = 0;

            //其他项目
            colstr = new Dictionary<string, string>();
            colstr.Add("xh", "");
            colstr.Add("ztid", "");
            colstr.Add("mc", "其他项目");
            colstr.Add("xmmc", "其他项目");
            colstr.Add("gc", "");
            colstr.Add("jldw", "");
            colstr.Add("hsje", "");
            colstr.Add("bhsje", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj1, 2).ToString()));
            colstr.Add("shbhsje", "");
            model.GetRowMaps().Add(colstr);
            // The heading row is built while hj1 is still zero; keeping a reference to the same
            // dictionary lets the assignment after the loop change the row already in the list.
            Dictionary<string, string> otherHead = colstr;
            // These keys are added only if absent, so a group already named 其他项目 or 合计 keeps its
            // value of 0.
            if (!model.GetCountMap().ContainsKey("其他项目"))
            {
                model.GetCountMap().Add("其他项目", 1);
            }
            if (!model.GetCountMap().ContainsKey("合计"))
            {
                model.GetCountMap().Add("合计", 1);
            }
            // Only Other entries of ListCsxm are listed, and their xmmc comes from DicData rather
            // than Xmtz.
            foreach (DataBaseInterFace.Model.QingBiaoData item in gc.ListCsxm.Where(p => p.DataType == EnumDataType.Other))
            {
                colstr = new Dictionary<string, string>();
                colstr.Add("xh", (index++).ToString());
                colstr.Add("ztid", item.Bh);
                colstr.Add("mc", item.Mc);
                colstr.Add("xmmc", item.DicData["xmmc"]);
                colstr.Add("gc", item.Dw);
                colstr.Add("jldw", WriteCommon.ConvertToJe(item.Sl.ToString()));
                colstr.Add("hsje", WriteCommon.ConvertToJe(item.Dj.ToString()));
                colstr.Add("bhsje", WriteCommon.ConvertToJe(item.Hj.ToString()));
                colstr.Add("shbhsje", WriteCommon.ConvertToJe(item.DicData["shbhsje"]));
                model.GetRowMaps().Add(colstr);
                // Each other item adds to both the grand totals and the other-items totals.
                hj += item.Hj;
                count += WriteCommon.ConvertToDecimal(item.DicData["shbhsje"]);
                hj1 += item.Hj;
                count1 += WriteCommon.ConvertToDecimal(item.DicData["shbhsje"]);
            }
            // The heading row above shows the other-items amount once the loop has summed it.
            otherHead["bhsje"] = WriteCommon.ConvertToJe(WriteCommon.MathRound(hj1, 2).ToString());

            // The closing row shows hj1 and count1 rounded to two places; with no other items both
            // are 0.
            colstr = new Dictionary<string, string>();
            colstr.Add("xh", "");
            colstr.Add("ztid", "");
            colstr.Add("mc", "合计");
            colstr.Add("xmmc", "合计");
            colstr.Add("gc", "");
            colstr.Add("jldw", "");
            colstr.Add("hsje", "");
            colstr.Add("bhsje", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj1, 2).ToString()));
            colstr.Add("shbhsje", WriteCommon.ConvertToJe(WriteCommon.MathRound(count1, 2).ToString()));
            model.GetRowMaps().Add(colstr);

            // The grand totals, rounded to two places, go into RowMap only after both passes have
            // finished.
            model.GetRowMap().Add("bhsje", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));
            model.GetRowMap().Add("shbhsje", WriteCommon.ConvertToJe(WriteCommon.MathRound(count, 2).ToString()));
            models.Add(model);

            return models;
        }
    }
}
