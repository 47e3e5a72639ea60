/*
 * Turns one unit project's extra-item list (ListQtxmEx) into report tables for PDF output. Each
 * builder fills a new TableContext the same way. It first adds a header row map with the unit name
 * and the project's "Wfbh" file number. It then adds one string dictionary per item whose Lb code
 * is in that builder's set. The sets overlap: "2" to "8" for the detailed list, "8" alone for the
 * totals-only list, and "3" to "7" for the rate list. The last two also sum Hj and put the rounded
 * total in the header map under "合价".
 */
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace.Model;
using DataBaseInterFace;
using ReportModels2;
using Resources;
namespace Alvorio.CreatePdf
{
    internal partial class GetReportData_FJ
    {
        /// <summary>
        /// 编制依据汇总表数据
        /// </summary>
        /// <param name="gc">单位工程对象</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TableContext WriteClzg_ZB_ShBh(Dwgc gc, string args1, string args2)
        {
            // The row list and the header map must exist before the GetRowMap and GetRowMaps calls
            // below add to them.
            TableContext sxh = new TableContext();
            sxh.SetRowMaps(new List<Dictionary<string, string>>());
            sxh.SetRowMap(new Dictionary<string, string>());
            sxh.GetRowMap().Add("项目名称", "单位工项：" + gc.Mc);
            sxh.GetRowMap().Add("Wfbh", "文件编号：" + gc.xmParent.Xmxx.DicData["Wfbh"]);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            sxh.SetNameList(new List<string>());
            //遍历工程量
            foreach (QingBiaoData model in gc.ListQtxmEx.Where(u => u.Lb == "3" || u.Lb == "4" || u.Lb == "5" || u.Lb == "6" || u.Lb == "7" || u.Lb == "8"  || u.Lb == "2"))
            {
                // A new dictionary is needed for each item because the list stores references.
                // Reusing one dictionary would make every row show the last item.
                dic = new Dictionary<string, string>();
                dic.Add("编号", model.Xh);
                dic.Add("SerialNumber", model.Bh);
                dic.Add("项目名称", model.Mc);
                dic.Add("sjsl", model.DicData["sjsl"]);
                dic.Add("定额单位", model.Dw);
                // The rate column of these rows always shows a dash placeholder.
                dic.Add("rate", " — ");
                dic.Add("clzgtian", model.DicData["clzgtian"]);
                dic.Add("clzgnian", model.DicData["clzgnian"]);
                // Unit price and total are turned into text with ToString and then formatted by
                // ConvertToJe, so rows hold formatted amount strings, not decimals.
                dic.Add("单价", WriteCommon.ConvertToJe(model.Dj.ToString()));
                dic.Add("合价", WriteCommon.ConvertToJe(model.Hj.ToString()));
                sxh.GetRowMaps().Add(dic);
            }
            // This builder adds no total to the header map, unlike the two builders below.
            return sxh;
        }



        /// <summary>
        /// 指标（工程建设其他费）明细表
        /// </summary>
        /// <param name="gc">单位工程对象</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TableContext BuildTotalOnlyReport(Dwgc gc, string args1, string args2)
        {
            TableContext sxh = new TableContext();
            sxh.SetRowMaps(new List<Dictionary<string, string>>());
            sxh.SetRowMap(new Dictionary<string, string>());
            sxh.GetRowMap().Add("项目名称", "单位工项：" + gc.Mc);
            sxh.GetRowMap().Add("Wfbh", "文件编号：" + gc.xmParent.Xmxx.DicData["Wfbh"]);
            Dictionary<string, string> dic = new Dictionary<string, string>();

            decimal zhj = 0;
            //遍历工程量
            foreach (QingBiaoData model in gc.ListQtxmEx.Where(u => u.Lb == "8"))
            {
                dic = new Dictionary<string, string>();
                dic.Add("编号", model.Xh);
                dic.Add("项目名称", model.Mc);
                dic.Add("clzgtian", model.DicData["clzgtian"]);
                dic.Add("clzgnian", model.DicData["clzgnian"]);
                dic.Add("合价", WriteCommon.ConvertToJe(model.Hj.ToString()));
                // The total adds the unrounded Hj values. For example, rows of 1.004 and 2.004
                // give zhj 3.008, which is rounded only once, on the full sum below.
                zhj += model.Hj;
                sxh.GetRowMaps().Add(dic);
            }
            // With no Lb "8" items the loop adds no rows, but the header still gets a 合价 entry
            // built from a zero sum.
            sxh.GetRowMap().Add("合价", WriteCommon.ConvertToJe(WriteCommon.MathRound(zhj, 2).ToString()));
            return sxh;
        }

        /// <param name="gc">单位工程对象</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TableContext BuildUnitPriceReport(Dwgc gc, string args1, string args2)
        {
            TableContext sxh = new TableContext();
            sxh.SetRowMaps(new List<Dictionary<string, string>>());
            sxh.SetRowMap(new Dictionary<string, string>());
            sxh.GetRowMap().Add("项目名称", "单位工项：" + gc.Mc);
            sxh.GetRowMap().Add("Wfbh", "文件编号：" + gc.xmParent.Xmxx.DicData["Wfbh"]);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // The name list is reset to an empty list here, as in the detailed list; the
            // totals-only builder leaves it alone.
            sxh.SetNameList(new List<string>());
            decimal zhj = 0;
            //遍历工程量
            foreach (QingBiaoData model in gc.ListQtxmEx.Where(u => u.Lb == "3" || u.Lb == "4" || u.Lb == "5" || u.Lb == "6" || u.Lb == "7"))
            {
                dic = new Dictionary<string, string>();
                dic.Add("编号", model.Xh);
                dic.Add("项目名称", model.Mc);
                dic.Add("Ngc", WriteCommon.ConvertToJe(model.DicData["Ngc"].ToString()));
                dic.Add("JZsh", model.DicData["JZsh"]);
                // Fl goes through ConvertToFl, the rate formatter, rather than the amount
                // formatter used for Ngc and Hj.
                dic.Add("FyL", WriteCommon.ConvertToFl(model.Fl.ToString()));              
                dic.Add("合价", WriteCommon.ConvertToJe(model.Hj.ToString()));

                zhj += model.Hj;
                sxh.GetRowMaps().Add(dic);
            }
            // This is the same one-time rounding and header total as in the totals-only list, here
            // taken over Lb "3" to "7".
            sxh.GetRowMap().Add("合价", WriteCommon.ConvertToJe(WriteCommon.MathRound(zhj, 2).ToString()));
            return sxh;

        }

    }
}
