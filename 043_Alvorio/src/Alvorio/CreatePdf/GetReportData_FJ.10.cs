/*
 * Turns a report's sub-item list (ListFbfx) and measure-item list (ListCsxm) into a single table
 * of string-keyed rows for PDF output. Rows are dictionaries keyed by fixed column captions. Each
 * sub-item section gets a header row and a subtotal row, followed by a row totalling all
 * sub-items. Measure items follow, ending in their own subtotal. Grand totals and a compiler note
 * go into the table's separate RowMap.
 */
using DataBaseInterFace.Model;
using ReportModels2;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Alvorio.CreatePdf
{
    internal partial class GetReportData_FJ
    {
        /// <summary>
        /// Everything is built in one pass, so row order is the order of the lists, and the
        /// returned list always holds exactly one TableContext.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> BuildReportRows5(ReportData gc, string args1, string args2)
        {
            List<TableContext> listAll = new List<TableContext>();
            TableContext data = new TableContext();
            data.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dic = new Dictionary<string, string>();
            data.SetNameList(new List<string>());
            // Running sums. zhjgczj/fhjgczj cover the current section and are reset per section.
            // zxmjg/fjsxhj cover all sub-items, zjj/fhjzj cover measures, and zhjzj/zgczj cover
            // both.
            decimal zjj = 0;
            decimal zgczj = 0;
            decimal zxmjg = 0;
            decimal zhjgczj = 0;
            decimal zhjzj = 0;
            decimal fhjgczj = 0;
            decimal fhjzj = 0;

            decimal fjsxhj = 0;

            // Shared by both loops, so measure rows continue the sequence after the last sub-item
            // row. Header and subtotal rows get an empty sequence number and do not advance it.
            int numIndex = 1;//序号

            // Counts section headers already written, so no subtotal is emitted before the first
            // header.
            int fbIndex = 0;
            foreach (QingBiaoData item in gc.ListFbfx)
            {
                if (item.DataType == EnumDataType.分部工程)
                {
                    // A new header closes the previous section. For example, with section A
                    // holding Hj 10 and 20 and section B holding 5, the rows are: header A, 1, 2,
                    // subtotal 30, header B, 3, and then the subtotal of 5 after the loop.
                    if (fbIndex > 0)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("序号", "");
                        dic.Add("定额代号", "");
                        dic.Add("名  称", "小计");
                        dic.Add("设 计 数 量", "小计");
                        dic.Add("单  位", "");
                        dic.Add("定额基价(元)", "");
                        dic.Add("单  价", "");
                        dic.Add("　合　计", WriteCommon.ConvertToJe((WriteCommon.MathRound(zhjgczj, 2)).ToString()));
                        dic.Add("　建安费", WriteCommon.ConvertToJe((WriteCommon.MathRound(fhjgczj, 2)).ToString()));
                        data.GetRowMaps().Add(dic);
                        data.GetNameList().Add("小计");
                        // Reset so the next section's subtotal starts from zero. The cross-section
                        // totals are not reset.
                        zhjgczj = 0;
                        fhjgczj = 0;
                    }
                    dic = new Dictionary<string, string>();
                    dic.Add("序号", "");
                    dic.Add("定额代号", "");
                    dic.Add("名  称", item.Mc);
                    dic.Add("设 计 数 量", item.Mc);
                    dic.Add("单  位", "");
                    dic.Add("定额基价(元)", "");
                    dic.Add("单  价", "");
                    dic.Add("　合　计", "");
                    dic.Add("　建安费", "");
                    data.GetRowMaps().Add(dic);
                    data.GetNameList().Add(item.Mc);
                    fbIndex += 1;

                }
                else
                {
                    dic = new Dictionary<string, string>();
                    // The post-increment writes the current number and then advances it, giving 1,
                    // 2, 3 and so on.
                    dic.Add("序号", (numIndex++).ToString());
                    dic.Add("定额代号", item.Bh);
                    dic.Add("名  称", item.Mc);
                    dic.Add("设 计 数 量", item.Xmtz);
                    dic.Add("单  位", item.Dw);
                    // This column is filled from Sl, not from a base-price field.
                    dic.Add("定额基价(元)", WriteCommon.ConvertToJe((item.Sl).ToString()));
                    dic.Add("单  价", WriteCommon.ConvertToJe((item.Dj).ToString()));
                    dic.Add("　合　计", WriteCommon.ConvertToJe((item.Hj).ToString()));
                    dic.Add("　建安费", WriteCommon.ConvertToJe(item.DicData["　建安费"]));
                    data.GetRowMaps().Add(dic);
                    zhjgczj += item.Hj;
                    // An empty 建安费 string is summed as zero. The displayed cell on the row above
                    // is passed unchanged to ConvertToJe.
                    fhjgczj += (WriteCommon.ConvertToDecimal(item.DicData["　建安费"] == "" ? "0" : item.DicData["　建安费"])); ;
                    zxmjg += item.Hj;
                    fjsxhj += (WriteCommon.ConvertToDecimal(item.DicData["　建安费"] == "" ? "0" : item.DicData["　建安费"]));
                    zhjzj += item.Hj;
                    zgczj += (WriteCommon.ConvertToDecimal(item.DicData["　建安费"] == "" ? "0" : item.DicData["　建安费"]));
                }
            }
            //分部分项工程费小计
            dic = new Dictionary<string, string>();
            // Closes the last open section. It is written even when ListFbfx has no sections, in
            // which case both amounts are 0.
            dic.Add("序号", "");
            dic.Add("定额代号", "");
            dic.Add("名  称", "小计");
            dic.Add("设 计 数 量", "小计");
            dic.Add("单  位", "");
            dic.Add("定额基价(元)", "");
            dic.Add("单  价", "");
            dic.Add("　合　计", WriteCommon.ConvertToJe((WriteCommon.MathRound(zhjgczj, 2)).ToString()));
            dic.Add("　建安费", WriteCommon.ConvertToJe((WriteCommon.MathRound(fhjgczj, 2)).ToString()));
            data.GetRowMaps().Add(dic);

            // Totals every sub-item row across all sections. With the example above, the 合计 column
            // shows 35.
            dic = new Dictionary<string, string>();
            dic.Add("序号", "");
            dic.Add("定额代号", "");
            dic.Add("名  称", "２");
            dic.Add("设 计 数 量", "２");
            dic.Add("单  位", "");
            dic.Add("定额基价(元)", "");
            dic.Add("单  价", "");
            dic.Add("　合　计", WriteCommon.ConvertToJe((WriteCommon.MathRound(zxmjg, 2)).ToString()));
            dic.Add("　建安费", WriteCommon.ConvertToJe((WriteCommon.MathRound(fjsxhj, 2)).ToString()));
            data.GetRowMaps().Add(dic);
            data.GetNameList().Add("２");
            /**********************************
             * 措施项目费
             */
            foreach (QingBiaoData item in gc.ListCsxm.Where(PredicateCache.Instance.IsIncludedCsxm))
            {
                // Only measure items accepted by IsIncludedCsxm produce rows or affect any total.
                dic = new Dictionary<string, string>();
                dic.Add("序号", (numIndex++).ToString());
                dic.Add("定额代号", item.Bh);
                dic.Add("名  称", item.Mc);
                dic.Add("设 计 数 量", item.Xmtz);
                dic.Add("单  位", item.Dw);
                dic.Add("定额基价(元)", WriteCommon.ConvertToJe((item.Sl).ToString()));
                dic.Add("单  价", WriteCommon.ConvertToJe((item.Dj).ToString()));
                dic.Add("　合　计", WriteCommon.ConvertToJe((item.Hj).ToString()));
                dic.Add("　建安费", WriteCommon.ConvertToJe(item.DicData["　建安费"]));
                data.GetRowMaps().Add(dic);
                // A measure's Hj goes into the measure subtotal and the grand total, but not into
                // the "２" row.
                zjj += item.Hj;
                zgczj += (WriteCommon.ConvertToDecimal(item.DicData["　建安费"] == "" ? "0" : item.DicData["　建安费"]));
                zhjzj += item.Hj;
                fhjzj += (WriteCommon.ConvertToDecimal(item.DicData["　建安费"] == "" ? "0" : item.DicData["　建安费"]));
            }
            //措施项目费小计
            dic = new Dictionary<string, string>();
            // Measure subtotal. Like the other subtotals, it is rounded to 2 places only for
            // display, while the running sums stay unrounded.
            dic.Add("序号", "");
            dic.Add("定额代号", "");
            dic.Add("名  称", "小计");
            dic.Add("设 计 数 量", "小计");
            dic.Add("单  位", "");
            dic.Add("定额基价(元)", "");
            dic.Add("单  价", "");
            dic.Add("　合　计", WriteCommon.ConvertToJe((WriteCommon.MathRound(zjj, 2)).ToString()));
            dic.Add("　建安费", WriteCommon.ConvertToJe((WriteCommon.MathRound(fhjzj, 2)).ToString()));
            data.GetRowMaps().Add(dic);
            data.GetNameList().Add("小计");
            // The footer holds the grand totals of both lists, each rounded to 2 places, plus the
            // compiler line built from gc.Mc.
            data.SetRowMap(new Dictionary<string, string>());
            data.GetRowMap().Add("　合　计", WriteCommon.ConvertToJe((WriteCommon.MathRound(zhjzj, 2)).ToString()));
            data.GetRowMap().Add("　建安费", WriteCommon.ConvertToJe((WriteCommon.MathRound(zgczj, 2)).ToString()));
            data.GetRowMap().Add("编制说明", "编制公司名称：" + gc.Mc);

            // The caller receives a list wrapping this one table.
            listAll.Add(data);
            return listAll;
        }
    }
}
