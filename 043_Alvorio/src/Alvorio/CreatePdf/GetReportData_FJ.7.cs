/*
 * Builds table contents for PDF report templates. Each public method reads either one ReportData
 * (its ListQtxmEx items) or an XmData (its gGcList units), filters them, and turns each kept item
 * into a row dictionary. The column keys of those rows come from
 * Resources.NativeCryptoHelper.DecryptPayloadText. Rows go into the row-map list of a single new
 * TableContext, starting with a 1-based running number. Some methods also set a separate footer
 * map through SetRowMap for a total or a caption. Every method returns a list holding exactly that
 * one TableContext.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Collections.Generic;
using ReportModels2;
using DataBaseInterFace.Model;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {
		/// <summary>
		/// Builds one row per ListQtxmEx item that has DicData. Items without it are skipped and do
		/// not advance hh, so the numbering runs 1..n over the kept rows only. No footer map is
		/// set.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
	public static List<TableContext> WriteFbrcl_QH(ReportData gc, string args1, string args2)
        {
	
	
            List<TableContext> list = new List<TableContext>();
	
	
	
            TableContext m = new TableContext();
	
	
	
            m.SetRowMaps(new List<Dictionary<string, string>>());
	
	
	
            Dictionary<string, string> dic = new Dictionary<string, string>();
            //序号

            int hh = 1;
	
	
	
            foreach (QingBiaoData qtqd in gc.ListQtxmEx.Where((QingBiaoData item) => item.DicData != null))
            {
                dic = new Dictionary<string, string>();
		
		
		
                // hh++ hands out the current value before incrementing, so the first kept row gets
                // "1", the second "2", and so on.
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), hh++.ToString());
		
		
		
                // The name cell joins Mc, a decrypted separator and one DicData entry. The DicData
                // != null filter above is what keeps this lookup and the two later ones off a null
                // dictionary.
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), qtqd.Mc + Resources.NativeCryptoHelper.DecryptPayloadText(13102) + qtqd.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12290)]);
		
		
		
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), qtqd.Dw);
		
		
		
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(qtqd.Sl.ToString()));
		
		
		
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(qtqd.Dj.ToString()));
		
		
		
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(22172), qtqd.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22172)]);
		
		
		
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(22184), qtqd.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22184)]);
		
		
		
                // The last column is written as an empty string on every row, so each row carries
                // the same set of keys.
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), "");
		
		
		
                m.GetRowMaps().Add(dic);
            }
	
	
	
            // The returned list holds only this TableContext, whose row-map list is empty when no
            // item passed the filter.
            list.Add(m);

            return list;
        }
		/// <summary>
		/// Lists ListQtxmEx items whose LeiXing is not QTXM, showing Bh, Mc, Dw and the formatted
		/// Sl, Dj and Hj. The sum of Hj goes into a footer map.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
	public static List<TableContext> WriteJpcl_QH(ReportData gc, string args1, string args2)
        {
	
	
            List<TableContext> list = new List<TableContext>();
	
	
	
            TableContext m = new TableContext();
	
	
	
            m.SetRowMaps(new List<Dictionary<string, string>>());
	
	
	
            Dictionary<string, string> dic = new Dictionary<string, string>();
            //序号

            int hh = 1;

            // tempHJ sums the raw Hj values, and rounding happens once at the footer rather than
            // per row. Example: Hj values 1.004 and 2.003 sum to 3.007, which MathRound to 2
            // places turns into 3.01, while each row's Hj is formatted on its own.
            decimal tempHJ;
            tempHJ = 0m;
	
	
	
            foreach (QingBiaoData qtqd in gc.ListQtxmEx.Where((QingBiaoData item) => item.LeiXing != Qding_Constant.QTXM))
            {
                //行数据
                dic = new Dictionary<string, string>();
                // Accumulation happens before the row's cells are added, but only for items that
                // passed the LeiXing filter, so the footer total covers exactly the listed rows.
                tempHJ += qtqd.Hj;
		
		
		
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), hh++.ToString());
		
		
		
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), qtqd.Bh);
		
		
		
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), qtqd.Mc);
		
		
		
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), qtqd.Dw);
		
		
		
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(qtqd.Sl.ToString()));
		
		
		
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(qtqd.Dj.ToString()));
		
		
		
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(qtqd.Hj.ToString()));
		
		
		
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), "");
		
		
		
                m.GetRowMaps().Add(dic);
            }
            //合计
            m.SetRowMap(new Dictionary<string, string>());
	
	
	
            // The footer total uses the same key as the per-row Hj cell. When no item matches,
            // tempHJ stays 0m and the footer shows the formatted zero.
            m.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(tempHJ, 2).ToString()));
	
	
	
            list.Add(m);

            return list;
        }
		/// <summary>
		/// Uses the same LeiXing filter as WriteJpcl_QH, but reads the name suffix and three amount
		/// cells from each item's DicData. Two trailing columns are left empty, and no footer is
		/// set.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
	public static List<TableContext> WriteCbrCe_QH(ReportData gc, string args1, string args2)
        {
	
	
            List<TableContext> list = new List<TableContext>();
	
	
	
            TableContext m = new TableContext();
	
	
	
            m.SetRowMaps(new List<Dictionary<string, string>>());
	
	
	
            Dictionary<string, string> dic = new Dictionary<string, string>();
            //序号

            int hh = 1;
	
	
	
            foreach (QingBiaoData qtqd in gc.ListQtxmEx.Where((QingBiaoData item) => item.LeiXing != Qding_Constant.QTXM))
            {
                dic = new Dictionary<string, string>();
		
		
		
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), hh++.ToString());
		
		
		
                // The name cell is composed exactly as in WriteFbrcl_QH: Mc, the decrypted
                // separator, then a DicData value.
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), qtqd.Mc + Resources.NativeCryptoHelper.DecryptPayloadText(13102) + qtqd.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12290)]);
		
		
		
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), qtqd.Dw);
		
		
		
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(qtqd.Sl.ToString()));
		
		
		
                // Each DicData value is passed to ConvertToJe as the stored string, without being
                // parsed here first.
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(22196), WriteCommon.ConvertToJe(qtqd.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22196)]));
		
		
		
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(22208), WriteCommon.ConvertToJe(qtqd.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22208)]));
		
		
		
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(22220), WriteCommon.ConvertToJe(qtqd.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22220)]));
		
		
		
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(22232), "");
		
		
		
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), "");
		
		
		
                m.GetRowMaps().Add(dic);
            }
	
	
	
            list.Add(m);

            return list;
        }
		/// <summary>
		/// Takes items that have DicData and whose LeiXing equals QTXM_NO_BF. It sums one parsed
		/// DicData value per row, then appends a remainder row holding 1 minus that sum.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
	public static List<TableContext> WriteCbrZs_QH(ReportData gc, string args1, string args2)
        {
	
	
            List<TableContext> list = new List<TableContext>();
	
	
	
            TableContext m = new TableContext();
	
	
	
            m.SetRowMaps(new List<Dictionary<string, string>>());
	
	
	
            Dictionary<string, string> dic = new Dictionary<string, string>();
            //序号

            int hh = 1;
            decimal temp = 0m;

            string facName = null;
            // TryGetValue leaves facName null when the key is absent. The IsNullOrEmpty check
            // therefore covers both a missing entry and an empty one, and falls back to a
            // decrypted default.
            gc.DicData.TryGetValue(Resources.NativeCryptoHelper.DecryptPayloadText(22244), out facName);
            if (string.IsNullOrEmpty(facName))
            {
                facName = Resources.NativeCryptoHelper.DecryptPayloadText(12942);
            }
	
	
	
            foreach (QingBiaoData qtqd in gc.ListQtxmEx.Where((QingBiaoData item) => item.DicData != null && item.LeiXing == Qding_Constant.QTXM_NO_BF))
            {
                dic = new Dictionary<string, string>();
		
		
		
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), hh++.ToString());
		
		
		
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), qtqd.Mc + Resources.NativeCryptoHelper.DecryptPayloadText(13102) + qtqd.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12290)]);
                // The value is parsed once by WriteCommon.ConvertToDecimal. That same decimal is
                // both added to temp and shown in the row, so the remainder row is consistent with
                // the displayed cells.
                decimal tempNum = WriteCommon.ConvertToDecimal(qtqd.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22254)]);
				
		
		
                temp += tempNum;
		
		
		
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(22254), WriteCommon.ConvertToJe(tempNum.ToString()));
		
		
		
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(22264), WriteCommon.ConvertToJe(qtqd.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22264)]));
		
		
		
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(22272), WriteCommon.ConvertToJe(qtqd.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22272)]));
		
		
		
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), "");
		
		
		
                m.GetRowMaps().Add(dic);
            }
            // The remainder row is built after the loop with an empty sequence cell, so it is not
            // numbered by hh.
            dic = new Dictionary<string, string>();
	
	
	
            dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), "");
	
	
	
            dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(22280));
	
	
	
            // Example: row values 0.3 and 0.25 give a temp of 0.55, so this cell shows 1 − 0.55 =
            // 0.45. A sum above 1 gives a negative value, and with no matching rows the cell shows
            // 1.
            dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(22254), WriteCommon.ConvertToJe(WriteCommon.MathRound(1m - temp, 2).ToString()));
	
	
	
            dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(22264), "");
	
	
	
            dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(22272), "");
	
	
	
            dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), "");
	
	
	
            // The remainder row goes into the same row-map list, so it follows the data rows in
            // the body rather than sitting in the footer map.
            m.GetRowMaps().Add(dic);
	
	
	
            //合计
            m.SetRowMap(new Dictionary<string, string>());
	
	
	
            // The footer total is a fixed decrypted string, not a figure computed from temp.
            m.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), Resources.NativeCryptoHelper.DecryptPayloadText(14194));
	
	
	
            list.Add(m);

            return list;
        }
		/// <summary>
		/// Builds one row per unit in xm.gGcList that has DicData, showing Mc, the formatted Zzj
		/// and three DicData values.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
	public static List<TableContext> WriteDxhz_JALRIREN(XmData xm, string args1, string args2)
        {
	
	
            List<TableContext> list = new List<TableContext>();
	
	
	
            TableContext m = new TableContext();
	
	
	
            m.SetRowMaps(new List<Dictionary<string, string>>());
	
	
	
            Dictionary<string, string> dic = new Dictionary<string, string>();

            int hh = 1;
	
	
	
            foreach (ReportData dwgc in xm.gGcList.Where((ReportData item) => item.DicData != null))
            {
                dic = new Dictionary<string, string>();
		
		
		
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), hh++.ToString());
		
		
		
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), dwgc.Mc);
		
		
		
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(19744), WriteCommon.ConvertToJe(dwgc.Zzj.ToString()));
		
		
		
                // These DicData lookups are guarded by the DicData != null filter on gGcList.
                // Units without DicData produce no row and take no sequence number.
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(dwgc.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(15814)]));
		
		
		
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21452), WriteCommon.ConvertToJe(dwgc.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(21452)]));
		
		
		
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21466), WriteCommon.ConvertToJe(dwgc.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(21466)]));
		
		
		
                m.GetRowMaps().Add(dic);
            }
            //合计
            m.SetRowMap(new Dictionary<string, string>());
	
	
	
            // The footer figures are read from xm.Ztbxx.DicData under the same keys the rows use,
            // not summed from the rows. A footer therefore agrees with its column only as far as
            // Ztbxx holds matching totals.
            m.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(19744), WriteCommon.ConvertToJe(xm.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(19744)]));
	
	
	
            m.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(xm.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(15814)]));
	
	
	
            m.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(21452), WriteCommon.ConvertToJe(xm.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(21452)]));
	
	
	
            m.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(21466), WriteCommon.ConvertToJe(xm.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(21466)]));
	
	
	
            // The caption concatenates a decrypted prefix with xm.Xmxx.Mc and is stored under a
            // key that no row uses.
            m.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(22314), Resources.NativeCryptoHelper.DecryptPayloadText(20544) + xm.Xmxx.Mc);
	
	
	
            list.Add(m);

            return list;
        }
		/// <summary>
		/// Lists only units whose LeiXing is DGC_D, each with a sequence number, Mc and an empty
		/// column. No amounts are written.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
	public static List<TableContext> BuildProjectListing(XmData xm, string args1, string args2)
        {
	
	
            List<TableContext> list = new List<TableContext>();
	
	
	
            TableContext m = new TableContext();
	
	
	
            m.SetRowMaps(new List<Dictionary<string, string>>());
	
	
	
            Dictionary<string, string> dic = new Dictionary<string, string>();

            int hh = 1;
	
	
	
            // Units of any other LeiXing are skipped and do not advance hh, and DicData is neither
            // checked nor read here.
            foreach (ReportData dwgc in xm.gGcList.Where((ReportData item) => item.LeiXing == Qding_Constant.DGC_D))
            {
                dic = new Dictionary<string, string>();
		
		
		
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), hh++.ToString());
		
		
		
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), dwgc.Mc);
		
		
		
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), "");
		
		
		
                m.GetRowMaps().Add(dic);
            }
	
	
	
            m.SetRowMap(new Dictionary<string, string>());
	
	
	
            // The footer repeats the empty column and adds the same project caption that
            // WriteDxhz_JALRIREN builds.
            m.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), "");
	
	
	
            m.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(22314), Resources.NativeCryptoHelper.DecryptPayloadText(20544) + xm.Xmxx.Mc);
	
	
	
            list.Add(m);

            return list;
        }
    }
}
