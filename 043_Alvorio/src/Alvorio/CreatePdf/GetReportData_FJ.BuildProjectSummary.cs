/*
 * Builds a summary table from the project's unit summary entries: each non-total entry becomes a
 * row with serial, name, amount and ZgcbCdt value, while the header map carries the project name
 * plus the amount and ZgcbCdt figures read from the total entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ReportModels2;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {
        /// <summary>
        /// 附件4.3总承包服务费计价表
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TableContext BuildProjectSummary(DataBaseInterFace.Model.XmData xm, string args1, string args2)
        {
            var dic = new TableContext();
            // The row list and header map must exist before rows and header fields are added
            // below.
            dic.SetRowMaps(new List<Dictionary<string, string>>());
            dic.SetRowMap(new Dictionary<string, string>());
            dic.GetRowMap().Add(((int)FieldName.名称).ToString(), "工程名称：" + xm.Xmxx.Mc);
            Dictionary<string, string> dicHb = new Dictionary<string, string>();
            var hbList = new List<string>();
            dic.SetNameList(hbList);
            var zjhSum = 0.00M;
            var gcsSum = 0.00M;

            foreach (var qd in xm.xmdw.ListDwhz)
            {
                // The total entry supplies only the header figures and is never added as a row; if
                // there is no total entry, both header figures stay 0.
                if (qd.Fylb == FieldName.总计.ToString())
                {
                    zjhSum = qd.Hj;
                    gcsSum = Convert.ToDecimal(qd.DicData[FieldName.ZgcbCdt.ToString()]);
                }
                else
                {
                    // A fresh dictionary per entry keeps each added row a separate object; reusing
                    // one would make every row show the last entry.
                    dicHb = new Dictionary<string, string>();
                    dicHb.Add(((int)FieldName.序号).ToString(), qd.Xh);
                    dicHb.Add(((int)FieldName.名称).ToString(), qd.Mc);
                    dicHb.Add(((int)FieldName.绩效考核前金额).ToString(), WriteCommon.ConvertToJe(qd.Hj.ToString()));
                    // Unlike the other fields, which are keyed by the enum's integer value,
                    // ZgcbCdt is keyed by the enum name.
                    dicHb.Add(FieldName.ZgcbCdt.ToString(), WriteCommon.ConvertToJe(qd.DicData[FieldName.ZgcbCdt.ToString()]));
                    dic.GetRowMaps().Add(dicHb);
                }
            }
            // Header totals are written only after the loop, so the last total entry seen wins.
            dic.GetRowMap().Add(((int)FieldName.金额).ToString(), WriteCommon.ConvertToJe(zjhSum.ToString()));
            dic.GetRowMap().Add(FieldName.ZgcbCdt.ToString(), WriteCommon.ConvertToJe(gcsSum.ToString()));
            return dic;
        }
    }
}
