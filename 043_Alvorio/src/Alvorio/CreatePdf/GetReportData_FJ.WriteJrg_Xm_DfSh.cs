/*
 * Two methods of GetReportData_FJ each build a TableContext from an XmData. The header map holds
 * the project name, a DicData value and a rounded grand total, and the row list holds one
 * dictionary per table row. WriteJrg_Xm_DfSh first totals the ListQtxmEx entries whose Dj is not
 * -1 into three categories by Lb. It then writes a grand-total row, followed by an opening total
 * row, the item rows and a closing total row for each category. WriteGfSj_Xm_DfSh writes one row
 * per ListGfsj entry while summing Hj. Every key and label comes from
 * NativeCryptoHelper.DecryptPayloadText with a fixed id, and neither method reads args1 or args2.
 */
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using ReportModels2;
using Resources;
using DataBaseInterFace.Action;
using DataBaseInterFace.Model;


namespace Alvorio.CreatePdf
{
    internal partial class GetReportData_FJ
    {

        /// <summary>
        /// 获取数据项_结果备案_项目单位情况
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="args1">json字符串</param>
        /// <param name="args2">json字符串</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext WriteJrg_Xm_DfSh(XmData xm, string args1, string args2)
        {
            // Both the row list and the header map are set before any Add below, which reaches
            // them only through GetRowMaps and GetRowMap.
            TableContext rd = new TableContext();
            rd.SetRowMaps(new List<Dictionary<string, string>>());
            rd.SetRowMap(new Dictionary<string, string>());
            rd.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24362) + xm.Xmxx.Mc);
            // The value is read from the project's DicData under the same key it is stored under
            // in the header map, prefixed with the text from id 24498.
            rd.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(24376), NativeCryptoHelper.DecryptPayloadText(24498) + xm.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(24376)]);

            Dictionary<string, string> data = new Dictionary<string, string>();
            // The name list is set empty here and nothing in this method adds to it.
            rd.SetNameList(new List<string>());
            //获取合计
            decimal fs_hj = 0, jk_hj = 0, zlsj_hj = 0, hj = 0;
            // Entries with Dj equal to -1 are left out of every total and every row below. An
            // entry whose Lb matches none of the three texts adds to no total, so hj is always the
            // sum of the three category totals. For example, Hj values 100, 50 and 30 in the three
            // categories plus 20 in another Lb give jk_hj 100, zlsj_hj 50, fs_hj 30 and hj 180.
            foreach (QingBiaoData qt in xm.xmdw.ListQtxmEx.Where(t => t.Dj != -1))
            {
                if (qt.Lb == NativeCryptoHelper.DecryptPayloadText(18008))
                {
                    jk_hj += qt.Hj;
                    hj += qt.Hj;
                }
                else if (qt.Lb == NativeCryptoHelper.DecryptPayloadText(18016))
                {
                    zlsj_hj += qt.Hj;
                    hj += qt.Hj;
                }
                else if (qt.Lb == NativeCryptoHelper.DecryptPayloadText(18038))
                {
                    fs_hj += qt.Hj;
                    hj += qt.Hj;
                }
            }

            // The first row carries the grand total, passing hj to ConvertToJe without the
            // MathRound step used for the header map at the end. The cells under keys 12328, 20646
            // and 12366 are left empty.
            data = new Dictionary<string, string>();
            data.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
            data.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(27350));
            data.Add(NativeCryptoHelper.DecryptPayloadText(12328), "");
            data.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
            data.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
            data.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(hj.ToString()));

            rd.GetRowMaps().Add(data);

            // This opens the category whose Lb equals the text from id 18008, the same text used
            // in the totals loop and the row loop below. That keeps this subtotal equal to the sum
            // of the listed rows.
            data = new Dictionary<string, string>();
            data.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(17162));
            data.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(18008));
            data.Add(NativeCryptoHelper.DecryptPayloadText(12328), "");
            data.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
            data.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
            data.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(jk_hj.ToString()));
            rd.GetRowMaps().Add(data);

            // This repeats both filters from the totals loop, so only entries counted in jk_hj
            // appear. Rows keep the order of ListQtxmEx.
            foreach (QingBiaoData qt in xm.xmdw.ListQtxmEx.Where(t => t.Dj != -1).Where(t => t.Lb == NativeCryptoHelper.DecryptPayloadText(18008)))
            {
                data = new Dictionary<string, string>();
                data.Add(NativeCryptoHelper.DecryptPayloadText(11678), qt.Xh);
                data.Add(NativeCryptoHelper.DecryptPayloadText(12252), qt.Mc);
                data.Add(NativeCryptoHelper.DecryptPayloadText(12328), qt.Dw);
                // Sl, Dj and Hj are all formatted through ConvertToJe from their default ToString
                // text.
                data.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(qt.Sl.ToString()));
                data.Add(NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(qt.Dj.ToString()));
                data.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(qt.Hj.ToString()));
                rd.GetRowMaps().Add(data);
            }

            // The closing row for this category repeats jk_hj and puts the text from id 22044 into
            // the first three cells.
            data = new Dictionary<string, string>();
            data.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(22044));
            data.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(22044));
            data.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(22044));
            data.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
            data.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
            data.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(jk_hj.ToString()));
            rd.GetRowMaps().Add(data);

            // This opens the second category, selected by the Lb text from id 18016, with zlsj_hj
            // as its total.
            data = new Dictionary<string, string>();
            data.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(17168));
            data.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(18016));
            data.Add(NativeCryptoHelper.DecryptPayloadText(12328), "");
            data.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
            data.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
            data.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(zlsj_hj.ToString()));
            rd.GetRowMaps().Add(data);

            // This uses the same Dj and Lb filters as the totals loop, so these rows add up to
            // zlsj_hj.
            foreach (QingBiaoData qt in xm.xmdw.ListQtxmEx.Where(t => t.Dj != -1).Where(t => t.Lb == NativeCryptoHelper.DecryptPayloadText(18016)))
            {
                data = new Dictionary<string, string>();
                data.Add(NativeCryptoHelper.DecryptPayloadText(11678), qt.Xh);
                data.Add(NativeCryptoHelper.DecryptPayloadText(12252), qt.Mc);
                data.Add(NativeCryptoHelper.DecryptPayloadText(12328), qt.Dw);
                data.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(qt.Sl.ToString()));
                data.Add(NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(qt.Dj.ToString()));
                data.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(qt.Hj.ToString()));
                rd.GetRowMaps().Add(data);
            }

            // The closing row for the second category puts the text from id 22056 in the first
            // three cells and repeats zlsj_hj.
            data = new Dictionary<string, string>();
            data.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(22056));
            data.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(22056));
            data.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(22056));
            data.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
            data.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
            data.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(zlsj_hj.ToString()));
            rd.GetRowMaps().Add(data);

            // The label cell uses the text from id 22068, while the rows below are chosen by the
            // Lb text from id 18038.
            data = new Dictionary<string, string>();
            data.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(17174));
            data.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(22068));
            data.Add(NativeCryptoHelper.DecryptPayloadText(12328), "");
            data.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
            data.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
            data.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(fs_hj.ToString()));
            rd.GetRowMaps().Add(data);

            // This lists the entries summed into fs_hj, in list order, with the same six keys as
            // the other item rows.
            foreach (QingBiaoData qt in xm.xmdw.ListQtxmEx.Where(t => t.Dj != -1).Where(t => t.Lb == NativeCryptoHelper.DecryptPayloadText(18038)))
            {
                data = new Dictionary<string, string>();
                data.Add(NativeCryptoHelper.DecryptPayloadText(11678), qt.Xh);
                data.Add(NativeCryptoHelper.DecryptPayloadText(12252), qt.Mc);
                data.Add(NativeCryptoHelper.DecryptPayloadText(12328), qt.Dw);
                data.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(qt.Sl.ToString()));
                data.Add(NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(qt.Dj.ToString()));
                data.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(qt.Hj.ToString()));
                rd.GetRowMaps().Add(data);
            }

            // The closing row for the third category repeats fs_hj under the text from id 22080.
            data = new Dictionary<string, string>();
            data.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(22080));
            data.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(22080));
            data.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(22080));
            data.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
            data.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
            data.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(fs_hj.ToString()));
            rd.GetRowMaps().Add(data);

            // The header-map total passes hj through WriteCommon.MathRound with 2 before
            // formatting. The row-level totals above are formatted from the unrounded sums.
            rd.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));

            // The returned context holds the header map plus, in order, the grand-total row and,
            // for each of the three categories, an opening row, its item rows and a closing row.
            return rd;
        }

        /// <summary>
        /// 获取数据项_结果备案_规划水平
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="args1">json字符串</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext WriteGfSj_Xm_DfSh(XmData xm, string args1, string args2)
        {
            // The header map is built the same way as in WriteJrg_Xm_DfSh, with the name and
            // DicData value under the same keys.
            TableContext rd = new TableContext();
            rd.SetRowMaps(new List<Dictionary<string, string>>());
            rd.SetRowMap(new Dictionary<string, string>());
            rd.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24362) + xm.Xmxx.Mc);
            rd.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(24376), NativeCryptoHelper.DecryptPayloadText(24498) + xm.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(24376)]);

            Dictionary<string, string> data = new Dictionary<string, string>();
            rd.SetNameList(new List<string>());

            decimal hj = 0;
            // Unlike the method above, no Dj filter is applied: every ListGfsj entry becomes one
            // row in list order. An empty list yields no rows and a header total built from 0.
            foreach (QingBiaoData qt in xm.xmdw.ListGfsj)
            {
                data = new Dictionary<string, string>();
                data.Add(NativeCryptoHelper.DecryptPayloadText(11678), qt.Xh);
                data.Add(NativeCryptoHelper.DecryptPayloadText(12252), qt.Mc);
                // This cell is taken from each item's own DicData under the key from id 18948.
                data.Add(NativeCryptoHelper.DecryptPayloadText(18948), qt.DicData[NativeCryptoHelper.DecryptPayloadText(18948)]);
                // Fl is formatted with ConvertToFl, while the amount under key 18930 uses
                // ConvertToJe.
                data.Add(NativeCryptoHelper.DecryptPayloadText(18922), WriteCommon.ConvertToFl(qt.Fl.ToString()));
                data.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(qt.Hj.ToString()));
                // The sum uses the decimal Hj values, not the formatted strings, so formatting
                // does not affect the total.
                hj += qt.Hj;
                rd.GetRowMaps().Add(data);

            }

            // The total goes only into the header map, rounded by MathRound with 2, and no total
            // row is added to the row list.
            rd.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));

            return rd;
        }




    }
}
