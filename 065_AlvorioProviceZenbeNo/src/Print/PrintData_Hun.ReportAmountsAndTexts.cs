/*
 * Declares flat report fields on the nested ReportInfo class of PrintData_Hun. Decimal properties
 * prefixed ReportAmount hold numbers, and string properties prefixed ReportText hold text. None of
 * the properties has logic, validation or an initializer. Whatever assigns them decides their
 * contents, and a reader gets back exactly what was last stored.
 */
using Alvorio.WPF.ZaoJia.Assert;
using TalmeLia.Out;
using Alvorio.WPF.ZaoJia.ExtensionCore;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Print;

namespace Alvorio.Provice.ZenbeNo.Print
{
    /// <summary>
    /// 打印数据
    /// </summary>
    public partial class PrintData_Hun:PrintData
    {
        public partial class ReportData
        {
            public partial class ReportInfo
            {
                /// <summary>
                /// ReportAmount properties are decimal value types, so an unassigned one reads as 0
                /// rather than null, and a genuine zero cannot be told apart from a value never
                /// set.
                /// </summary>
                public decimal ReportAmountGlZj { get; set; }
                public decimal ReportAmountDlCd { get; set; }
                /// <summary>
                /// ReportText properties are strings with no initializer in these declarations, so
                /// an unassigned one reads as null, not an empty string; anything formatting them
                /// for print should allow for null.
                /// </summary>
                public string ReportTextDlDj { get; set; }
                public decimal ReportAmountLfmj { get; set; }
                public string ReportTextHdMZc { get; set; }
                public string ReportTextSzTsFgC { get; set; }
                public string ReportTextSzLjFsGc { get; set; }
                public string ReportTextSzLm { get; set; }
                public string ReportTextSzPs { get; set; }
                public string ReportTextSzJg { get; set; }
                public string ReportTextSzZmJtGx { get; set; }
                public string ReportTextSzJtSs { get; set; }
                public string ReportTextSzTwGc { get; set; }
                /// <summary>
                /// The SzZyGx group here and the SzGxQg group below share the suffixes JsGc, ZsGc,
                /// TrQGc, DlGc and TxGc in the same order; SzGxQg adds LhGc and GjSsGc.
                /// </summary>
                public string ReportTextSzZyGxJsGc { get; set; }
                public string ReportTextSzZyGxZsGc { get; set; }
                public string ReportTextSzZyGxTrQGc { get; set; }
                public string ReportTextSzZyGxDlGc { get; set; }
                public string ReportTextSzZyGxTxGc { get; set; }
                public string ReportTextSzGxQgJsGc { get; set; }
                public string ReportTextSzGxQgZsGc { get; set; }
                public string ReportTextSzGxQgTrQGc { get; set; }
                public string ReportTextSzGxQgDlGc { get; set; }
                public string ReportTextSzGxQgTxGc { get; set; }
                public string ReportTextSzGxQgLhGc { get; set; }
                public string ReportTextSzGxQgGjSsGc { get; set; }
                public string ReportTextSzJtSjLmGc { get; set; }
                public string ReportTextSzJtSjJtSsGc { get; set; }
                public string ReportTextSzDlQtGc { get; set; }
                public string ReportTextQlxzy{ get; set; }
                public string ReportTextQlxze { get; set; }
                public string ReportTextQLYT { get; set; }
                public string ReportTextQLGMDuoK { get; set; }
                public string ReportTextQLGMDanK { get; set; }
                public string ReportTextQLJGXS { get; set; }
                /// <summary>
                /// The QL-prefixed block mixes decimal amounts with text entries, so within one
                /// block the numeric fields default to 0 while the text fields default to null.
                /// </summary>
                public decimal ReportAmountQlmj { get; set; }
                public string ReportTextQLZKJGCL { get; set; }
                public decimal ReportAmountQlcd { get; set; }
                public decimal ReportAmountQlkd { get; set; }
                public string ReportTextQLFF { get; set; }
                public decimal ReportAmountQmgd { get; set; }
                public string ReportTextHDDJ { get; set; }
                public string ReportTextSGGF { get; set; }
                /// <summary>
                /// KHZQ and KHYQ share the suffixes MJ, ZJ, CT, QT, QD and GL; KHZQ also has ZZ,
                /// SBJG, QMXGC, ZJSGCS and MTSGBD, which have no KHYQ counterpart in this class.
                /// </summary>
                public string ReportTextKHZQMJ { get; set; }
                public string ReportTextKHZQZJ { get; set; }
                public string ReportTextKHZQCT { get; set; }
                public string ReportTextKHZQQT { get; set; }
                public string ReportTextKHZQQD { get; set; }
                public string ReportTextKHZQGL { get; set; }
                public string ReportTextKHZQZZ { get; set; }
                public string ReportTextKHZQSBJG { get; set; }
                public string ReportTextKHZQQMXGC { get; set; }
                public string ReportTextKHZQZJSGCS { get; set; }
                public string ReportTextKHZQMTSGBD { get; set; }
                /// <summary>
                /// The KHYQ block repeats the first six KHZQ suffixes in the same order and stops
                /// after GL.
                /// </summary>
                public string ReportTextKHYQMJ { get; set; }
                public string ReportTextKHYQZJ { get; set; }
                public string ReportTextKHYQCT { get; set; }
                public string ReportTextKHYQQT { get; set; }
                public string ReportTextKHYQQD { get; set; }
                public string ReportTextKHYQGL { get; set; }
            }
        }
    }
}
