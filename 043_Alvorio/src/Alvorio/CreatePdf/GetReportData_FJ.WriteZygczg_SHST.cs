/*
 * Builds the row data for four PDF report tables of one unit project (Dwgc). Each method returns a
 * new TableContext. Its row map holds the header values: the unit project name, the project name
 * and a grand total under "hj". Its row-map list holds one string dictionary per table row. Three
 * methods read records from gc.ListQtxmEx, filtered by category code Lb, and WriteGfSj_SHST reads
 * gc.ListGfsj. Each method sums the Hj of the records it reads and stores that sum in the header;
 * no state is shared between calls, and args1 and args2 are never read.
 */
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace.Model;
using System.Data;
using System.Runtime.CompilerServices;
using ReportModels2;
using Resources;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {
        //分类投资完成情况
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext WriteZygczg_SHST(Dwgc gc, string args1, string args2)
        {
            // SetRowMaps and SetRowMap must be called before GetRowMaps and GetRowMap, because
            // every Add below goes into these freshly set collections.
            TableContext resultModel = new TableContext();
            resultModel.SetRowMaps(new List<Dictionary<string, string>>());
            resultModel.SetRowMap(new Dictionary<string, string>());
            resultModel.GetRowMap().Add("dwgcname", "单位工程：" + gc.Mc);
            // The DicData indexer throws KeyNotFoundException if the project data has no "xmmc"
            // entry.
            resultModel.GetRowMap().Add("xmmc", "项目名称：" + gc.xmParent.Xmxx.DicData["xmmc"]);

            Dictionary<string, string> dic = new Dictionary<string, string>();
            decimal hjtotal = 0;
            // Keeps only the four listed category codes, in list order. Any record without the
            // "__qyfy_wctqfy" or "__qyfy_wchj" key makes the indexer below throw.
            foreach (QingBiaoData qtxm in gc.ListQtxmEx.Where(x => x.Lb == "600101" || x.Lb == "600102" || x.Lb == "600103" || x.Lb == "600107"))////预处理费 勘察费 设计费 建设单位管理费
            {
                dic = new Dictionary<string, string>();
                dic.Add("xh", qtxm.Xh);
                dic.Add("xmmc", qtxm.Mc);
                dic.Add("zjld", qtxm.DicData["__qyfy_wctqfy"]);
                dic.Add("zjldhj", qtxm.DicData["__qyfy_wchj"]);
                dic.Add("hj", WriteCommon.ConvertToJe(qtxm.Hj.ToString()));
                // Each row shows its raw Hj, and the sum is passed to MathRound with 2 only once,
                // at the end. For example, rows of 10.5 and 4.25 give a header total built from
                // 14.75.
                hjtotal += qtxm.Hj;
                resultModel.GetRowMaps().Add(dic);
            }
            // If no record matches, the row list stays empty and the header total is built from 0.
            resultModel.GetRowMap().Add("hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hjtotal, 2).ToString()));
            return resultModel;
        }

        /// <summary>
        /// Lays out three category blocks under a leading "费用部份小计" row. Each block is a heading row
        /// with the category sum, then the detail rows, then a closing row that repeats the sum.
        /// For example, 600101 items of 100 and 50, a 600102 item of 30 and a 600103 item of 20
        /// give a subtotal of 200, block sums of 150, 30 and 20, and a header hj of 200.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext WriteJrg_SHST(Dwgc gc, string args1, string args2)
        {
            TableContext resultModel = new TableContext();
            resultModel.SetRowMaps(new List<Dictionary<string, string>>());
            resultModel.SetRowMap(new Dictionary<string, string>());
            resultModel.GetRowMap().Add("dwgcname", "单位工程：" + gc.Mc);
            resultModel.GetRowMap().Add("xmmc", "项目名称：" + gc.xmParent.Xmxx.DicData["xmmc"]);

            Dictionary<string, string> dic = new Dictionary<string, string>();
            // The name list is set empty, and this method adds nothing to it.
            resultModel.SetNameList(new List<string>());
            decimal finalTotal = 0;
            decimal gczjhj = 0;
            decimal jbqtfy = 0;
            decimal fybhj = 0;//费用部份小计
            // All three category sums and their combined total (fybhj) are worked out before any
            // row is written, because the subtotal row comes first.
            foreach (QingBiaoData gcxm in gc.ListQtxmEx.Where(x => x.Lb == "600101" || x.Lb == "600102" || x.Lb == "600103"))
            {
                if (gcxm.Lb == "600101") //预处理费
                {
                    finalTotal += gcxm.Hj;
                    fybhj += gcxm.Hj;
                }
                if (gcxm.Lb == "600102")//勘察费
                {
                    gczjhj += gcxm.Hj;
                    fybhj += gcxm.Hj;
                }
                if (gcxm.Lb == "600103")//设计费
                {
                    jbqtfy += gcxm.Hj;
                    fybhj += gcxm.Hj;
                }
            }
            dic = new Dictionary<string, string>();
            dic.Add("xh", "");
            dic.Add("xmmc", "费用部份小计");
            dic.Add("zjld", "");
            dic.Add("zjldhj", "");
            // Every row in this method has a fifth column keyed by the string
            // DecryptPayloadText(12366) returns. It holds the unit price Dj in detail rows and is
            // blank elsewhere. Dictionary.Add throws if that key equals one of the other four
            // keys.
            dic.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
            dic.Add("hj", WriteCommon.ConvertToJe(fybhj.ToString()));
            resultModel.GetRowMaps().Add(dic);

            dic = new Dictionary<string, string>();
            dic.Add("xh", "一");
            dic.Add("xmmc", "费用部份");
            dic.Add("zjld", "");
            dic.Add("zjldhj", "");
            dic.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
            // Heading row 一 takes finalTotal, which adds up only the 600101 records.
            dic.Add("hj", WriteCommon.ConvertToJe(finalTotal.ToString()));
            resultModel.GetRowMaps().Add(dic);

            // Detail rows of category 600101. zjld takes the unit Dw, zjldhj takes the quantity
            // Sl, and hj takes the line amount Hj. The numeric values go through ConvertToJe.
            foreach (QingBiaoData qtfy in gc.ListQtxmEx.Where(x => x.Lb == "600101"))////预处理费 
            {
                if (qtfy.Lb == "600101")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("xh", qtfy.Xh);
                    dic.Add("xmmc", qtfy.Mc);
                    dic.Add("zjld", qtfy.Dw);
                    dic.Add("zjldhj", WriteCommon.ConvertToJe(qtfy.Sl.ToString()));
                    dic.Add(NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(qtfy.Dj.ToString()));
                    dic.Add("hj", WriteCommon.ConvertToJe(qtfy.Hj.ToString()));
                    resultModel.GetRowMaps().Add(dic);
                }
            }
            dic = new Dictionary<string, string>();
            // In the closing row, xh, xmmc and zjld all take the same string returned for 22044,
            // and hj repeats the block sum.
            dic.Add("xh", NativeCryptoHelper.DecryptPayloadText(22044));
            dic.Add("xmmc", NativeCryptoHelper.DecryptPayloadText(22044));
            dic.Add("zjld", NativeCryptoHelper.DecryptPayloadText(22044));
            dic.Add("zjldhj", "");
            dic.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
            dic.Add("hj", WriteCommon.ConvertToJe(finalTotal.ToString()));
            resultModel.GetRowMaps().Add(dic);

            dic = new Dictionary<string, string>();
            dic.Add("xh", "二");
            dic.Add("xmmc", "勘察费");
            dic.Add("zjld", "");
            dic.Add("zjldhj", "");
            dic.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
            // Heading row 二 takes gczjhj, which adds up only the 600102 records.
            dic.Add("hj", WriteCommon.ConvertToJe(gczjhj.ToString()));
            resultModel.GetRowMaps().Add(dic);

            // Detail rows of category 600102, in the same column layout as the 600101 rows.
            foreach (QingBiaoData qtfy in gc.ListQtxmEx.Where(x => x.Lb == "600102"))//勘察费 
            {
                if (qtfy.Lb == "600102")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("xh", qtfy.Xh);
                    dic.Add("xmmc", qtfy.Mc);
                    dic.Add("zjld", qtfy.Dw);
                    dic.Add("zjldhj", WriteCommon.ConvertToJe(qtfy.Sl.ToString()));
                    dic.Add(NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(qtfy.Dj.ToString()));
                    dic.Add("hj", WriteCommon.ConvertToJe(qtfy.Hj.ToString()));
                    resultModel.GetRowMaps().Add(dic);
                }
            }
            dic = new Dictionary<string, string>();
            // Closing row of the 600102 block, filled from the string returned for 22056.
            dic.Add("xh", NativeCryptoHelper.DecryptPayloadText(22056));
            dic.Add("xmmc", NativeCryptoHelper.DecryptPayloadText(22056));
            dic.Add("zjld", NativeCryptoHelper.DecryptPayloadText(22056));
            dic.Add("zjldhj", "");
            dic.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
            dic.Add("hj", WriteCommon.ConvertToJe(gczjhj.ToString()));
            resultModel.GetRowMaps().Add(dic);

            dic = new Dictionary<string, string>();
            dic.Add("xh", "三");
            dic.Add("xmmc", "设计费");
            dic.Add("zjld", "");
            dic.Add("zjldhj", "");
            dic.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
            // Heading row 三 takes jbqtfy, which adds up only the 600103 records.
            dic.Add("hj", WriteCommon.ConvertToJe(jbqtfy.ToString()));
            resultModel.GetRowMaps().Add(dic);

            // Detail rows of category 600103, in the same layout.
            foreach (QingBiaoData qtfy in gc.ListQtxmEx.Where(x => x.Lb == "600103"))//设计费
            {
                if (qtfy.Lb == "600103")
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("xh", qtfy.Xh);
                    dic.Add("xmmc", qtfy.Mc);
                    dic.Add("zjld", qtfy.Dw);
                    dic.Add("zjldhj", WriteCommon.ConvertToJe(qtfy.Sl.ToString()));
                    dic.Add(NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(qtfy.Dj.ToString()));
                    dic.Add("hj", WriteCommon.ConvertToJe(qtfy.Hj.ToString()));
                    resultModel.GetRowMaps().Add(dic);
                }
            }
            dic = new Dictionary<string, string>();
            // Closing row of the 600103 block, filled from the string returned for 22080.
            dic.Add("xh", NativeCryptoHelper.DecryptPayloadText(22080));
            dic.Add("xmmc", NativeCryptoHelper.DecryptPayloadText(22080));
            dic.Add("zjld", NativeCryptoHelper.DecryptPayloadText(22080));
            dic.Add("zjldhj", "");
            dic.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
            dic.Add("hj", WriteCommon.ConvertToJe(jbqtfy.ToString()));
            resultModel.GetRowMaps().Add(dic);

            // The header total is fybhj, the sum over all three categories, so it matches the
            // first row's subtotal before rounding.
            resultModel.GetRowMap().Add("hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(fybhj, 2).ToString()));
            return resultModel;
        }

        /// <summary>
        /// Emits one row per category-600201 record, with no subtotal rows, and adds the Hj amounts
        /// into the header total.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext WriteZcbfwf_SHST(Dwgc gc, string args1, string args2)
        {
            TableContext resultModel = new TableContext();
            resultModel.SetRowMaps(new List<Dictionary<string, string>>());
            resultModel.SetRowMap(new Dictionary<string, string>());
            resultModel.GetRowMap().Add("dwgcname", "单位工程：" + gc.Mc);
            resultModel.GetRowMap().Add("xmmc", "项目名称：" + gc.xmParent.Xmxx.DicData["xmmc"]);

            Dictionary<string, string> dic = new Dictionary<string, string>();
            resultModel.SetNameList(new List<string>());
            decimal finalTotal = 0;


            foreach (QingBiaoData gcxm in gc.ListQtxmEx.Where(x => x.Lb == "600201"))
            {
                dic = new Dictionary<string, string>();
                dic.Add("xh", gcxm.Xh);
                dic.Add("xmmc", gcxm.Mc);
                // Every record must carry the "__jsgcsl" and "__jgmc" keys, or the indexer throws.
                dic.Add("hsce", WriteCommon.ConvertToJe(gcxm.DicData["__jsgcsl"].ToString()));
                dic.Add("hjjg", gcxm.DicData["__jgmc"]);
                // The rate Fl is formatted with ConvertToFl, while the amounts use ConvertToJe.
                dic.Add("jjlxse", WriteCommon.ConvertToFl(gcxm.Fl.ToString()));
                dic.Add("hj", WriteCommon.ConvertToJe(gcxm.Hj.ToString()));
                finalTotal += gcxm.Hj;
                resultModel.GetRowMaps().Add(dic);
            }
            resultModel.GetRowMap().Add("hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(finalTotal, 2).ToString()));
            return resultModel;
        }

        //规范收缴附表
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext WriteGfSj_SHST(Dwgc gc, string args1, string args2)
        {
            TableContext resultModel = new TableContext();
            resultModel.SetRowMaps(new List<Dictionary<string, string>>());
            resultModel.SetRowMap(new Dictionary<string, string>());
            resultModel.GetRowMap().Add("dwgcname", "单位工程：" + gc.Mc);
            resultModel.GetRowMap().Add("xmmc", "项目名称：" + gc.xmParent.Xmxx.DicData["xmmc"]);

            Dictionary<string, string> dic = new Dictionary<string, string>();
            resultModel.SetNameList(new List<string>());
            decimal finalTotal = 0;


            // Takes every record of gc.ListGfsj with no category filter.
            foreach (QingBiaoData gcxm in gc.ListGfsj)
            {
                dic = new Dictionary<string, string>();
                dic.Add("xh", gcxm.Xh);
                dic.Add("xmmc", gcxm.Mc);
                // The "__jgmc" value is stored here under "jgmc", whereas WriteZcbfwf_SHST stores
                // it under "hjjg". Each key must match its own table template.
                dic.Add("jgmc", gcxm.DicData["__jgmc"]);
                dic.Add("jjlxse", WriteCommon.ConvertToFl(gcxm.Fl.ToString()));
                dic.Add("hj", WriteCommon.ConvertToJe(gcxm.Hj.ToString()));
                finalTotal += gcxm.Hj;
                resultModel.GetRowMaps().Add(dic);
            }
            // The header total follows the same pattern: raw Hj values summed, then passed once to
            // MathRound with 2 and formatted with ConvertToJe. An empty list gives 0.
            resultModel.GetRowMap().Add("hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(finalTotal, 2).ToString()));
            return resultModel;
        }
    }
}
