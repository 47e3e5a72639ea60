/*
 * Declares one part of the nested ReportInfo class inside PrintData_Hun.ReportData, which the
 * print data source class PrintData_Hun carries as it derives from PrintData. This part holds only
 * auto-implemented properties in a Js_ group and a Zszb group, with no logic, validation or
 * derived values, so every value is exactly what a caller assigns.
 */
using Alvorio.WPF.ZaoJia.Print;

namespace Alvorio.Provice.ZenbeNo.Print
{
    /// <summary>
    /// 打印数据源类
    /// </summary>
    public partial class PrintData_Hun : PrintData
    {
        /// <summary>
        /// 数据类
        /// </summary>
        public partial class ReportData
        {
            public partial class ReportInfo
            {
                /// <summary>
                /// String properties start as null and are never checked or trimmed here, so
                /// readers must allow for null.
                /// </summary>
                public string Js_Zsm { get; set; }
                public string Js_Zbj { get; set; }
                /// <summary>
                /// Js_Zbj_Ucase is a separate string from Js_Zbj, and nothing here keeps them in
                /// step, so both must be set together.
                /// </summary>
                public string Js_Zbj_Ucase { get; set; }
                /// <summary>
                /// Decimal properties default to 0, so an unassigned value cannot be told apart
                /// from a real zero.
                /// </summary>
                public decimal Js_Zzj { get; set; }
                public string Js_Fbr { get; set; }
                /// <summary>
                /// Each Db property stands beside the property with the same stem as an independent
                /// string, with no link between the pair.
                /// </summary>
                public string Js_FbrDb { get; set; }
                public string Js_Cbr { get; set; }
                public string Js_CbrDb { get; set; }
                public string Js_Zxr { get; set; }
                public string Js_ZxrDb { get; set; }
                public string Js_Bzr { get; set; }
                public string Js_Hdr { get; set; }
                public string Js_BzRq { get; set; }
                public string Js_HdRq { get; set; }
                public string ZszbGcLx { get; set; }
                public string ZszbTbr { get; set; }
                public string ZszbFzrXm { get; set; }
                public string ZszbFzrZcZh { get; set; }
                public string ZszbTbDw { get; set; }
                public string ZszbLxDh { get; set; }
                public string ZszbGcMc { get; set; }
                public string ZszbGcDd { get; set; }
                public string ZszbGcBm { get; set; }
                public decimal ZszbGcZj { get; set; }
                public string ZszbGcDq { get; set; }
                public string ZszbGcNsFf { get; set; }
                public string ZszbGcYtYjFl { get; set; }
                public string ZszbGcYtEjFl { get; set; }
                public string ZszbZjLx { get; set; }
                public string ZszbJjFs { get; set; }
                public string ZszbQdDeYj { get; set; }
                public string ZszbClYj { get; set; }
                public string ZszbRgYj { get; set; }
                public string ZszbQtJjYj { get; set; }
                public decimal ZszbPfZj { get; set; }
                public string ZszbTzXz { get; set; }
                public string ZszbJgLx { get; set; }
                public string ZszbHtLx { get; set; }
                /// <summary>
                /// ZszbJzmj is a string while ZszbDsJzmj and ZszbDxJzmj are decimals, and the
                /// string is not computed from them.
                /// </summary>
                public string ZszbJzmj { get; set; }
                public decimal ZszbDsJzmj { get; set; }
                public decimal ZszbDxJzmj { get; set; }
                public decimal ZszbYkGd { get; set; }
                /// <summary>
                /// ZszbKgRq and ZszbJgRq are plain strings, so neither format nor order between
                /// them is enforced.
                /// </summary>
                public string ZszbKgRq { get; set; }
                public string ZszbJgRq { get; set; }
                public decimal ZszbBzCg { get; set; }
                public decimal ZszbFBzCg { get; set; }
                /// <summary>
                /// These decimals accept fractional and negative values, because no range is
                /// checked.
                /// </summary>
                public decimal ZszbDsCs { get; set; }
                public decimal ZszbDxCs { get; set; }
                public decimal ZszbRfmj { get; set; }
                public string ZszbZxBz { get; set; }
                public decimal ZszbKzLd { get; set; }
                public decimal ZszbXcZdDw { get; set; }
                public decimal ZszbKs { get; set; }
                public decimal ZszbDkkd { get; set; }
                public decimal ZszbZj { get; set; }
                public decimal ZszbZpDtYzL { get; set; }
                public decimal ZszbZpDtZpL { get; set; }
                public string ZszbGcFw { get; set; }
                public string ZszbJzTsFgC { get; set; }
                public string ZszbDjCl { get; set; }
            }
        }
    }
}
