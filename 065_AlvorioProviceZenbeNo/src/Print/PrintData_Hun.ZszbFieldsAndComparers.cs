/*
 * Extends the nested PrintData_Hun.ReportData.ReportInfo with a block of string and decimal
 * auto-properties and a read-only IsEconomizePaper flag. It also declares three small comparers
 * for GcRecordSummary, PrintItem and CostLine. All three treat any two values as equal and give
 * every value a hash code of zero.
 */
namespace Alvorio.Provice.ZenbeNo.Print
{
    using Alvorio.Provice.ZenbeNo.Print.Models;
    using Alvorio.WPF.ZaoJia.Common;
    using Alvorio.WPF.ZaoJia.Model;
    using Alvorio.WPF.ZaoJia.Print;
    using Alvorio.WPF.ZaoJia.Print.Models;
    using Alvorio.WPF.ZaoJia.ViewModel;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public partial class PrintData_Hun : PrintData
    {
        public partial class ReportData
        {
            public partial class ReportInfo
            {
                /// <summary>
                /// These are plain auto-properties with no checks. Until code elsewhere assigns
                /// them, the string ones stay null.
                /// </summary>
                public string ZszbJTSS { get; set; }
                public string ZszbTWGC { get; set; }
                public string ZszbQTGC { get; set; }
                /// <summary>
                /// Decimal properties like this one default to 0 until assigned, so a report shows
                /// zero rather than blank for an unset value.
                /// </summary>
                public decimal ZszbYMZJ { get; set; }
                public string ZszbJGXS { get; set; }

                public string ZszbCSQK { get; set; }
                public string ZszbCWMC { get; set; }
                public decimal ZszbBZDNKCC { get; set; }
                public decimal ZszbGLMJ { get; set; }
                public decimal ZszbGLLDCD { get; set; }
                public decimal ZszbGLSJCD { get; set; }
                public decimal ZszbGLFTSD { get; set; }
                public decimal ZszbGCCD { get; set; }
                public string ZszbSzGlTsFgC { get; set; }
                public string ZszbSzGlJKZH { get; set; }
                public string ZszbJGZT { get; set; }
                public string ZszbWFS { get; set; }
                public string ZszbWZX { get; set; }
                public string ZszbNZX { get; set; }
                public string ZszbQTJZ { get; set; }
                public string ZszbZJGC { get; set; }
                public string ZszbQJGC { get; set; }
                public string ZszbXFGC { get; set; }
                public string ZszbPSGC { get; set; }
                public string ZszbTFGC { get; set; }
                public string ZszbGDZM { get; set; }
                public string ZszbJKBJHj { get; set; }
                public string ZszbJKBJAqFf { get; set; }
                public string ZszbJKBJTx { get; set; }
                public string ZszbJKBJYj { get; set; }
                public string ZszbBZGC { get; set; }
                public string ZszbCQG { get; set; }
                public string ZszbGLTG { get; set; }
                public string ZszbJSGC { get; set; }
                public string ZszbZSGC { get; set; }
                public string ZszbTRQ { get; set; }
                public string ZszbDLGC { get; set; }
                public string ZszbTXGC { get; set; }
                public string ZszbWSGC { get; set; }
                /// <summary>
                /// Only a getter that returns a constant exists, so the flag is true for every
                /// ReportInfo and callers cannot change it.
                /// </summary>
                public bool IsEconomizePaper
                {
                    get
                    {
                        return true;
                    }
                }

            }
        }

        /// <summary>
        /// This class does not implement IEqualityComparer&lt;GcRecordSummary&gt;, so it cannot be
        /// passed where that interface is required. Its methods never read their arguments.
        /// </summary>
        public class Comparer
        {
            public bool Equals(GcRecordSummary x, GcRecordSummary y)
            {
                return true;
            }

            public int GetHashCode(GcRecordSummary p)
            {
                return 0;
            }
        }

        /// <summary>
        /// Equals always returns true and every hash is 0, so LINQ Distinct with this comparer
        /// keeps only the first of any number of PrintItems. For example, three items reduce to
        /// one.
        /// </summary>
        public class Comparer1 : IEqualityComparer<PrintItem>
        {
            public bool Equals(PrintItem x, PrintItem y)
            {
                return true;
            }

            public int GetHashCode(PrintItem p)
            {
                return 0;
            }
        }

        /// <summary>
        /// Being private, this comparer is usable only inside PrintData_Hun. Neither argument is
        /// read, so null CostLines also compare equal and hash to 0.
        /// </summary>
        private class ModelComparer : IEqualityComparer<CostLine>
        {
            public bool Equals(CostLine a, CostLine b)
            {
                return true;
            }

            public int GetHashCode(CostLine a)
            {
                return 0;
            }
        }
    }
}
