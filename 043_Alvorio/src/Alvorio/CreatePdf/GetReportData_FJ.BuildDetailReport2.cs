/*
 * Builds a detail table for one XmData: a header row map holding the project's Mc, one row map per
 * QingBiaoData in xm.xmdw.ListQtxmEx that passes the PredicateCache filter, and the summed Hj
 * written back into the header row. Column keys come from DecryptPayloadText by numeric id, so one
 * id gives the same key in header and detail rows.
 */
using DataBaseInterFace.BLL;
using DataBaseInterFace.Model;
using Log;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Alvorio.CreatePdf
{
    internal partial class GetReportData_FJ
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReportModels2.TableContext BuildDetailReport2(XmData xm, string args1, string args2)
        {
            ReportModels2.TableContext tableContext = new ReportModels2.TableContext();
            tableContext.SetRowMaps(new List<Dictionary<string, string>>());
            tableContext.SetRowMap(new Dictionary<string, string>());
            tableContext.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(24362) + xm.Xmxx.Mc);
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            tableContext.SetNameList(new List<string>());
            // Sums unrounded Hj values and rounds only once at the end, so 1.004 + 2.004 gives
            // 3.008, then 3.01.
            decimal num = 0.0M;
            foreach(QingBiaoData qingBiaoData in from item in xm.xmdw.ListQtxmEx
                                                 where PredicateCache.Instance.IsDataTypeElevenAltFive(item)
                                                 select item)
            {
                num += qingBiaoData.Hj;
                // A fresh dictionary per row is needed because each one is added by reference, so
                // reusing one would make every row the same.
                dictionary = new Dictionary<string, string>();
                dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), qingBiaoData.Xh);
                dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), qingBiaoData.Mc);
                dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(26012), qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(26012)]);
                dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(26024), qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(26024)]);
                dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(qingBiaoData.Hj.ToString()));
                tableContext.GetRowMaps().Add(dictionary);
            }
            // With no matching items the total stays 0.
            tableContext.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(num, 2).ToString()));
            return tableContext;
        }
    }
}
