/*
 * Builds one PDF report table from the report data. Items in the first list become numbered detail
 * rows under group heading rows, and each group ends with a subtotal row. A cover summary row
 * follows. Then the filtered items of the second list continue the same numbering and end with a
 * total row. Running decimal sums track amounts per group, per list and across both lists. The
 * combined sums and a signature label go into the table's single row map.
 */
using DataBaseInterFace.Model;
using ReportModels2;

using System.Collections.Generic;
using System.Linq;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {

        #region 分局版
        /// <summary>
        /// Returns a list holding one TableContext. Every row dictionary carries the same nine
        /// column keys.
        /// </summary>
        public static List<TableContext> WriteFbfx_JALRIREN(DataBaseInterFace.Model.ReportData gc, string args1, string args2)
        {
            List<TableContext> list = new List<TableContext>();
            TableContext p1 = new TableContext();

            p1.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> D = new Dictionary<string, string>();

            p1.SetNameList(new List<string>());
            // z2/z3 sum both lists, z4/z5 only the first list and z6/z7 only the filtered second
            // list, so z2 = z4 + z6 and z3 = z5 + z7.
            decimal z1 = 0;
            decimal z2 = 0;
            decimal z3 = 0;
            decimal z4 = 0;
            decimal z5 = 0;
            decimal z6 = 0;
            decimal z7 = 0;

            // i numbers detail rows across both lists. f1 and z1 hold the current group's sums. j
            // counts group headings seen so far.
            int i = 1;
            decimal f1 = 0;
            int j = 0;

            foreach (DataBaseInterFace.Model.QingBiaoData d in gc.ListFbfx)
            {
                if (d.DataType == EnumDataType.小计)
                {
                    // A subtotal for the previous group is emitted only when a heading has already
                    // been seen. For example, heading A, items 100 and 50, then heading B gives
                    // rows A, 1, 2, subtotal 150, B.
                    if (j > 0)
                    {
                        D = new Dictionary<string, string>();
                        D.Add("序号", "");
                        D.Add("项目编号", "");
                        D.Add("项目名称", Parameter.NOT_EXIST_VALUE);
                        D.Add("项目内容", Parameter.NOT_EXIST_VALUE);
                        D.Add("费用编号", "");
                        D.Add("规格型号", "");
                        D.Add("计量单位", "");
                        // Subtotals are rounded to two places before formatting, and the group
                        // sums reset right after, so the next group starts from zero.
                        D.Add("核定金额", WriteCommon.ConvertToJe(WriteCommon.MathRound(f1, 2).ToString()));
                        D.Add("补漏审减金额",WriteCommon.ConvertToJe(WriteCommon.MathRound(z1, 2).ToString()));

                        p1.GetRowMaps().Add(D);
                        p1.GetNameList().Add(Parameter.NOT_EXIST_VALUE);
                        f1 = 0;
                        z1 = 0;
                    }

                    // The heading row shows the heading item's own amount, not a sum of its items.
                    // The heading name is recorded in the name list.
                    D = new Dictionary<string, string>();
                    D.Add("序号", "");
                    D.Add("项目编号", "");
                    D.Add("项目名称", d.Mc);
                    D.Add("项目内容", d.Mc);
                    D.Add("费用编号", "");
                    D.Add("规格型号", "");
                    D.Add("计量单位", "");
                    D.Add("核定金额",WriteCommon.ConvertToJe(d.Hj.ToString()));
                    D.Add("补漏审减金额",WriteCommon.ConvertToJe(d.DicData["补漏审减金额"]));

                    p1.GetRowMaps().Add(D);
                    p1.GetNameList().Add(d.Mc);
                    j++;
                }
                else
                {
                    D = new Dictionary<string, string>();
                    // Detail rows get no name-list entry; only headings, in-loop subtotals, the
                    // cover summary and the total row are recorded there.
                    D.Add("序号", (i++).ToString());
                    D.Add("项目编号", d.Bh);
                    D.Add("项目名称", d.Mc);
                    D.Add("项目内容", d.Xmtz);
                    D.Add("费用编号", d.Dw);
                    D.Add("规格型号", WriteCommon.ConvertToJe(d.Sl.ToString()));
                    D.Add("计量单位", WriteCommon.ConvertToJe(d.Dj.ToString()));
                    D.Add("核定金额",WriteCommon.ConvertToJe(d.Hj.ToString()));
                    D.Add("补漏审减金额",WriteCommon.ConvertToJe(d.DicData["补漏审减金额"]));

                    p1.GetRowMaps().Add(D);
                    f1 += d.Hj;
                    // An empty deduction string is summed as 0, while the display column gets the
                    // raw string through ConvertToJe.
                    z1 += WriteCommon.ConvertToDecimal(d.DicData["补漏审减金额"] == "" ? "0" : d.DicData["补漏审减金额"]);
                    z2 += d.Hj;
                    z3 += WriteCommon.ConvertToDecimal(d.DicData["补漏审减金额"] == "" ? "0" : d.DicData["补漏审减金额"]);
                    z4 += d.Hj;
                    z5 += WriteCommon.ConvertToDecimal(d.DicData["补漏审减金额"] == "" ? "0" : d.DicData["补漏审减金额"]);
                }
            }

            // This closes the last group and is emitted even when the first list had no headings.
            // In that case, f1 and z1 hold every detail row's sum.
            D = new Dictionary<string, string>();
            D.Add("序号", "");
            D.Add("项目编号", "");
            D.Add("项目名称", Parameter.NOT_EXIST_VALUE);
            D.Add("项目内容", Parameter.NOT_EXIST_VALUE);
            D.Add("费用编号", "");
            D.Add("规格型号", "");
            D.Add("计量单位", "");
            D.Add("核定金额",WriteCommon.ConvertToJe(WriteCommon.MathRound(f1,2).ToString()));
            D.Add("补漏审减金额",WriteCommon.ConvertToJe(WriteCommon.MathRound(z1,2).ToString()));
            p1.GetRowMaps().Add(D);


            // The cover summary uses z4/z5, the totals of all detail rows in the first list.
            // Heading-row amounts are left out.
            D = new Dictionary<string, string>();
            D.Add("序号", "");
            D.Add("项目编号", "");
            D.Add("项目名称", "封面审减汇总");
            D.Add("项目内容", "封面审减汇总");
            D.Add("费用编号", "");
            D.Add("规格型号", "");
            D.Add("计量单位", "");
            D.Add("核定金额",WriteCommon.ConvertToJe(WriteCommon.MathRound(z4,2).ToString()));
            D.Add("补漏审减金额",WriteCommon.ConvertToJe(WriteCommon.MathRound(z5,2).ToString()));
            p1.GetRowMaps().Add(D);

            p1.GetNameList().Add("封面审减汇总");

            // Only second-list items passing IsIncludedCsxm are shown and summed. Numbering
            // continues from the first list, so with three detail rows before, the first item here
            // gets 4.
            foreach (DataBaseInterFace.Model.QingBiaoData d in gc.ListCsxm.Where(PredicateCache.Instance.IsIncludedCsxm))
            {
                D = new Dictionary<string, string>();
                D.Add("序号", (i++).ToString());
                D.Add("项目编号", d.Bh);
                D.Add("项目名称", d.Mc);
                D.Add("项目内容", d.Xmtz);
                D.Add("费用编号", d.Dw);
                D.Add("规格型号", WriteCommon.ConvertToJe(d.Sl.ToString()));
                D.Add("计量单位", WriteCommon.ConvertToJe(d.Dj.ToString()));
                D.Add("核定金额",WriteCommon.ConvertToJe(d.Hj.ToString()));
                D.Add("补漏审减金额",WriteCommon.ConvertToJe(d.DicData["补漏审减金额"]));

                p1.GetRowMaps().Add(D);
                z2 += d.Hj;
                z3 += WriteCommon.ConvertToDecimal(d.DicData["补漏审减金额"] == "" ? "0" : d.DicData["补漏审减金额"]);
                z6 += d.Hj;
                z7 += WriteCommon.ConvertToDecimal(d.DicData["补漏审减金额"] == "" ? "0" : d.DicData["补漏审减金额"]);
            }

            // Despite its label, this row totals only the filtered second-list items (z6/z7).
            D = new Dictionary<string, string>();
            D.Add("序号", "");
            D.Add("项目编号", "");
            D.Add("项目名称", "合计");
            D.Add("项目内容", "合计");
            D.Add("费用编号", "");
            D.Add("规格型号", "");
            D.Add("计量单位", "");
            D.Add("核定金额",WriteCommon.ConvertToJe(WriteCommon.MathRound(z6,2).ToString()));
            D.Add("补漏审减金额", WriteCommon.ConvertToJe(WriteCommon.MathRound(z7, 2).ToString()));

            p1.GetRowMaps().Add(D);
            p1.GetNameList().Add("合计");

            // The row map holds the grand totals across both lists, plus a signature label built
            // from gc.Mc.
            p1.SetRowMap(new Dictionary<string, string>());
            p1.GetRowMap().Add("核定金额", WriteCommon.ConvertToJe(WriteCommon.MathRound(z2, 2).ToString()));
            p1.GetRowMap().Add("补漏审减金额", WriteCommon.ConvertToJe(WriteCommon.MathRound(z3, 2).ToString()));
            p1.GetRowMap().Add("__审核建设单位", "（盖 章）建设单位审核人：" + gc.Mc);
            list.Add(p1);

            return list;

        }

        #endregion
    }
}
