/*
 * Builds report table data from the other-project items of a Dwgc. Items whose Xmlb matches one
 * decoded category text each become a six-column row, while their Hj values are summed into a
 * total. That total and a title built around gc.Mc go into a separate summary map.
 */
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using System;
using System.Collections.Generic;
using System.Linq;using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using ReportModels2;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// Turns the other-project lists of a Dwgc into table data for report pages. Each method
    /// returns a one-element list holding one TableContext: RowMaps carries the body rows and
    /// RowMap carries the total and the title text built around gc.Mc.
    /// </summary>
    internal partial class GetReportData_FJ
    {

        /// <summary>
        /// Returns a new list holding a single TableContext, built fresh on each call. The two
        /// string arguments are never read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> BuildDictionaryReport(Dwgc gc, string args1, string args2)
        {
            List<TableContext> list = new List<TableContext>();
            TableContext data = new TableContext();
            data.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dic = new Dictionary<string, string>();
            decimal total = 0;
            // Items of any other category add neither a row nor anything to the total.
            foreach (var item in gc.ListQtxmEx.Where(k => k.Xmlb == Resources.NativeCryptoHelper.DecryptPayloadText(25904)))
            {
                // A new dictionary per item keeps each row separate, since every row is stored by
                // reference in RowMaps.
                dic = new Dictionary<string, string>();
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), item.Xh);
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), item.Mc);
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21964), item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(21964)]);
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(21776), WriteCommon.ConvertToJe(item.Hj.ToString()));
                // The fifth column is always blank for these rows.
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(25246), "");
                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18730)]);
                data.GetRowMaps().Add(dic);
                // The sum uses unrounded Hj values. Rounding to two places happens once, on the
                // final total.
                total += item.Hj;
            }

            // The summary map is set even when no item matches. In that case the total is 0 and
            // the title is still present.
            data.SetRowMap(new Dictionary<string, string>());
            data.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(total, 2).ToString()));
            // The title is a decoded prefix, then gc.Mc, then a decoded suffix.
            data.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(22314), Resources.NativeCryptoHelper.DecryptPayloadText(20544) + gc.Mc + Resources.NativeCryptoHelper.DecryptPayloadText(25650));
            list.Add(data);
            return list;
        }
    }
}
