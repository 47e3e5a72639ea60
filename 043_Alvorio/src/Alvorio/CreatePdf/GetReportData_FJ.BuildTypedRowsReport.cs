/*
 * Turns the roof-works and wall-works items of a Dwgc into report rows and adds one summary row.
 * Only items whose Lb matches one of two lookup texts get a row, each with the same six keys in
 * the same order. The Hj amounts of items carrying the insulation-quantity key are summed along
 * the way. That sum and a title built from gc.Mc go into the summary row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using DataBaseInterFace.Model;
using Resources;
using ReportModels2;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {

        /// <summary>
        /// Always returns a list with exactly one TableContext. With no matching items it holds no
        /// rows and a summary amount of zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> BuildTypedRowsReport(Dwgc gc, String args1, string args2)
        {
            List<TableContext> list = new List<TableContext>();
            TableContext options = new TableContext();
            // The row list has to be set before GetRowMaps().Add runs in the loop.
            options.SetRowMaps(new List<Dictionary<string, string>>());

            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            // This total is kept apart from the rows. It takes Hj from items of both kinds.
            decimal bcssXJE = 0;
            foreach (var item in gc.ListQtxmEx.Where(a => a.Lb == NativeCryptoHelper.DecryptPayloadText(25806) || a.Lb == NativeCryptoHelper.DecryptPayloadText(25814)))
            {
                if (item.Lb == NativeCryptoHelper.DecryptPayloadText(25806))
                {
                    //屋面工程
                    dictionary = new Dictionary<string, string>();
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(11678), item.Xh);
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12252), item.Mc);
                    // Roof items leave the three middle columns empty, so the row still has all
                    // six keys.
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(22096), "");
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(22108), "");
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18922), "");
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(21776), WriteCommon.ConvertToJe(item.Hj.ToString()));
                    options.GetRowMaps().Add(dictionary);
                }
                else if (item.Lb == NativeCryptoHelper.DecryptPayloadText(25814))
                {
                    //墙面工程
                    dictionary = new Dictionary<string, string>();
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(11678), item.Xh);
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12252), item.Mc);
                    // The value for this column is read from DicData under a different key from
                    // the column's own.
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(22096), item.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(12366)) ? WriteCommon.ConvertToJe(item.DicData[NativeCryptoHelper.DecryptPayloadText(12366)]):  "");
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(22108), item.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(22108)) ? item.DicData[NativeCryptoHelper.DecryptPayloadText(22108)]: "");
                    // Whether the key is in DicData decides if the column is filled, but the value
                    // written is Fl.
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18922), item.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(18922)) ? WriteCommon.ConvertToJe(item.Fl.ToString()) : "");
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(21776), WriteCommon.ConvertToJe(item.Hj.ToString()));
                    options.GetRowMaps().Add(dictionary);
                }

                if(item.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(22108)))//保温量
                {
                    // Hj values of 100.25 and 50.10 give a total of 150.35.
                    bcssXJE += item.Hj;
                }
            }


            // The summary row is filled only after the loop, once the total is complete.
            options.SetRowMap(new Dictionary<string, string>());//汇总屋面工程和墙面工程需要保温的金额

            // The total is rounded to two decimals before ConvertToJe formats it.
            options.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(bcssXJE, 2).ToString()));
            options.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(22314), NativeCryptoHelper.DecryptPayloadText(20544)+ gc.Mc + NativeCryptoHelper.DecryptPayloadText(25650));
            list.Add(options);

            return list;
        }

    }
}
