/*
 * Builds row tables for several report layouts from a Dwgc. Each public method picks records from
 * gc.ListRcjhzMx or gc.ListQtxmEx and turns each kept QingBiaoData into a
 * Dictionary<string,string> row whose keys come from NativeCryptoHelper.DecryptPayloadText. The
 * rows are gathered in one TableContext, which is returned as the only element of a new list, so
 * callers get a one-entry list even when no record qualifies. GetReportData_Zbgyjx_SL also walks
 * each kept record's Children, resolves each child against ListRcjhzMx and sums price times
 * quantity per slot. The two ZB methods select through predicates on PredicateCache.Instance.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Linq;
using Alvorio.CreatePdf;
using DataBaseInterFace.Model;
using iTextSharp.text;
using Resources;
using ReportModels2;

namespace Alvorio.CreatePdf
{
    internal partial class GetReportData_SL
    {
        /// <summary>
        /// Emits one row per record in gc.ListRcjhzMx that passes the five-part filter, numbered
        /// from 1 in list order. Each row is priced from the record's Children: a child's Sl and
        /// its resolved Dj go into the slot chosen by the resolved name or unit. The row then
        /// reports the quantities plus a subtotal and a total.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> GetReportData_Zbgyjx_SL(Dwgc gc, string args1, string args2)
        {
            List<TableContext> list = new List<TableContext>();
            TableContext o = new TableContext();
            o.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            var rowNo = 1;
            var items = gc.ListRcjhzMx;
            // rowNo advances only for records that pass the filter, so row numbers run 1, 2, 3
            // without gaps in ListRcjhzMx order.
            foreach (QingBiaoData current in items)
            {
                // All five conditions must hold, and && stops at the first false one, so the
                // DicData lookups run only for records whose Rcjlb already matches.
                if (current.Rcjlb == NativeCryptoHelper.DecryptPayloadText(18910) && current.DicData[NativeCryptoHelper.DecryptPayloadText(12172)] == NativeCryptoHelper.DecryptPayloadText(11444) && current.Pblb == NativeCryptoHelper.DecryptPayloadText(12942) && current.Dw != NativeCryptoHelper.DecryptPayloadText(16838) && current.DicData[NativeCryptoHelper.DecryptPayloadText(12458)] == NativeCryptoHelper.DecryptPayloadText(11482))
                {
                    dictionary = new Dictionary<string, string>();
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(11678), rowNo.ToString());
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12252), current.Mc);
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(22160), current.DicData[NativeCryptoHelper.DecryptPayloadText(22160)]);
                    // Each slot holds one quantity and one price. The base slot is kept apart from
                    // slots 1–7 because it is added only into total, never into subtotal.
                    decimal basePrice = 0m, price1 = 0m, price2 = 0m, price3 = 0m, price4 = 0m, price5 = 0m, price6 = 0m, price7 = 0m;
                    decimal baseQty = 0m, qty1 = 0m, qty2 = 0m, qty3 = 0m, qty4 = 0m, qty5 = 0m, qty6 = 0m, qty7 = 0m;
                    decimal subtotal = 0m, total = 0m;
                    // Each child overwrites its slot rather than adding to it, so when two
                    // children resolve to the same name the later one's Sl and Dj win. With no
                    // children every slot, subtotal and total stay 0.
                    foreach (QingBiaoData child in current.Children)
                    {
                        ChildRecordHolder holder = new ChildRecordHolder();
                        holder.Target = child;
                        var name = "";
                        var unit = "";
                        decimal dj = 0m;
                        // The first record in ListRcjhzMx accepted by holder.MatchesTarget
                        // supplies name, unit and dj. Each child rescans the whole list, so cost
                        // grows with the number of children times the list length.
                        var match = gc.ListRcjhzMx.Where(new Func<QingBiaoData, bool>(holder.MatchesTarget)).FirstOrDefault();
                        // When no record is accepted, name and unit stay empty and dj stays 0, so
                        // any slot the child still lands in gets a price of 0 alongside the
                        // child's own Sl.
                        if (match != null)
                        {
                            name = match.Mc;
                            unit = match.Dw;
                            dj = match.Dj;
                        }
                        // The quantity always comes from the child itself; only the price comes
                        // from the matched record.
                        decimal sl = holder.Target.Sl;
                        // The name checks form one else-if chain, so a child fills at most one of
                        // the base slot and slots 1, 2, 4, 5, 6 and 7. Slot 3 is chosen separately
                        // by unit below.
                        if (name == NativeCryptoHelper.DecryptPayloadText(28788))
                        {
                            baseQty = sl;
                            basePrice = dj;
                        }
                        else if (name == NativeCryptoHelper.DecryptPayloadText(28798))
                        {
                            qty1 = sl;
                            price1 = dj;
                        }
                        else if (name == NativeCryptoHelper.DecryptPayloadText(28818))
                        {
                            qty2 = sl;
                            price2 = dj;
                        }
                        else if (name == NativeCryptoHelper.DecryptPayloadText(28546))
                        {
                            qty4 = sl;
                            price4 = dj;
                        }
                        else if (name == NativeCryptoHelper.DecryptPayloadText(28540))
                        {
                            qty5 = sl;
                            price5 = dj;
                        }
                        else if (name == NativeCryptoHelper.DecryptPayloadText(28840))
                        {
                            qty6 = sl;
                            price6 = dj;
                        }
                        else if (name == NativeCryptoHelper.DecryptPayloadText(28846))
                        {
                            qty7 = sl;
                            price7 = dj;
                        }
                        // This test sits outside the name chain. A child whose name already picked
                        // a slot and whose unit also matches fills slot 3 too, with the same Sl
                        // and Dj.
                        if (unit == NativeCryptoHelper.DecryptPayloadText(27498))
                        {
                            qty3 = sl;
                            price3 = dj;
                        }
                        // The subtotal is recomputed after every child from the current slot
                        // values, so after the loop it reflects the last value stored in each
                        // slot. The base slot is left out here.
                        subtotal = price1 * qty1 + price2 * qty2 + price3 * qty3 + price4 * qty4 + price5 * qty5 + price6 * qty6 + price7 * qty7;
                    }
                    // Example: a base child with Sl 2 at Dj 100 and a slot-1 child with Sl 3 at Dj
                    // 10 give subtotal 3×10 = 30 and total 30 + 2×100 = 230.
                    total = subtotal + basePrice * baseQty;
                    // Only the base quantity is rounded to 2 places by WriteCommon.MathRound
                    // before ConvertToJe. Quantities 1–7 go through ConvertToJe unrounded.
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18374), WriteCommon.ConvertToJe(WriteCommon.MathRound(baseQty, 2).ToString()));
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(29276), WriteCommon.ConvertToJe(qty1.ToString()));
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(29290), WriteCommon.ConvertToJe(qty2.ToString()));
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(29304), WriteCommon.ConvertToJe(qty3.ToString()));
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(29316), WriteCommon.ConvertToJe(qty4.ToString()));
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(29324), WriteCommon.ConvertToJe(qty5.ToString()));
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(29336), WriteCommon.ConvertToJe(qty6.ToString()));
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(29348), WriteCommon.ConvertToJe(qty7.ToString()));
                    // Two keys get empty strings, so the row still carries those columns, with
                    // blank text.
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(29360), "");
                    // The sums above use unrounded decimals, and subtotal and total are rounded to
                    // 2 places only here, once, at output.
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(25260), WriteCommon.ConvertToJe(WriteCommon.MathRound(subtotal, 2).ToString()));
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(29370), "");
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(29380), WriteCommon.ConvertToJe(WriteCommon.MathRound(total, 2).ToString()));
                    // Rows are appended through GetRowMaps in the order their records passed the
                    // filter.
                    o.GetRowMaps().Add(dictionary);
                    rowNo++;
                }
            }
            // The single TableContext is returned even if no record passed, giving a one-element
            // list with no rows.
            list.Add(o);
            return list;
        }

        /// <summary>
        /// Emits one row per record in gc.ListRcjhzMx that passes an eight-part filter, numbered
        /// consecutively from 1. Each row carries the number, Mc, Dw and three DicData values; no
        /// children or sums are involved.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> GetReportData_Tbgycl_SL(Dwgc gc, string args1, string args2)
        {
            List<TableContext> list = new List<TableContext>();
            TableContext o = new TableContext();
            o.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            var rowNo = 1;
            var items = gc.ListRcjhzMx;
            foreach (QingBiaoData current in items)
            {
                // Four Dw values are excluded, and Dj must be nonzero. The DicData value under id
                // 12424 is run through Convert.ToDecimal, which throws on text it cannot parse and
                // so ends the whole report. Because && short-circuits, that conversion runs only
                // for records already past the Rcjlb, DicData and Dw tests.
                if (current.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14214) && current.DicData[NativeCryptoHelper.DecryptPayloadText(12172)] == NativeCryptoHelper.DecryptPayloadText(11444) && current.Dw != NativeCryptoHelper.DecryptPayloadText(27498) && current.Dw != NativeCryptoHelper.DecryptPayloadText(28564) && current.Dw != NativeCryptoHelper.DecryptPayloadText(27654) && current.Dw != NativeCryptoHelper.DecryptPayloadText(16838) && Convert.ToDecimal(current.DicData[NativeCryptoHelper.DecryptPayloadText(12424)]) != 0m && current.Dj != 0m)
                {
                    dictionary = new Dictionary<string, string>();
                    IDictionary<string, string> row = dictionary;
                    var key = NativeCryptoHelper.DecryptPayloadText(11678);
                    // rowNo is read into index, bumped, and index is written, which works like a
                    // post-increment. The first kept record gets 1 and leaves rowNo at 2.
                    var index = rowNo;
                    rowNo = index + 1;
                    row.Add(key, index.ToString());
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12252), current.Mc);
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(22160), current.DicData[NativeCryptoHelper.DecryptPayloadText(22160)]);
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12328), current.Dw);
                    // The raw DicData string that passed the nonzero test is what ConvertToJe
                    // formats, not the converted decimal.
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12424), WriteCommon.ConvertToJe(current.DicData[NativeCryptoHelper.DecryptPayloadText(12424)]));
                    dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18730), current.DicData[NativeCryptoHelper.DecryptPayloadText(18730)]);
                    o.GetRowMaps().Add(dictionary);
                }
            }
            list.Add(o);
            return list;
        }

        /// <summary>
        /// Emits one row per record in gc.ListQtxmEx accepted by PredicateCache.Instance.IsType50.
        /// The row number is whatever the record's own Xh holds, not a counter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> GetReportData_ZbgyjxZB_SL(Dwgc gc, string args1, string args2)
        {
            List<TableContext> list = new List<TableContext>();
            TableContext o = new TableContext();
            o.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            // The query is lazy: the filter runs as the foreach enumerates, so it sees ListQtxmEx
            // as it stands when the loop starts.
            var items = from p in gc.ListQtxmEx
            where PredicateCache.Instance.IsType50(p)
            select p;
            foreach (QingBiaoData current in items)
            {
                dictionary = new Dictionary<string, string>();
                dictionary.Add(NativeCryptoHelper.DecryptPayloadText(11678), current.Xh);
                dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12252), current.Mc);
                dictionary.Add(NativeCryptoHelper.DecryptPayloadText(22160), current.DicData[NativeCryptoHelper.DecryptPayloadText(22160)]);
                dictionary.Add(NativeCryptoHelper.DecryptPayloadText(29388), current.DicData[NativeCryptoHelper.DecryptPayloadText(29388)]);
                dictionary.Add(NativeCryptoHelper.DecryptPayloadText(29400), current.DicData[NativeCryptoHelper.DecryptPayloadText(29400)]);
                dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12328), current.Dw);
                // Sl is turned into text with ToString and passed through WriteCommon.TrimDouble,
                // while the DicData amount below goes through ConvertToJe instead.
                dictionary.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.TrimDouble(current.Sl.ToString()));
                dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18590), WriteCommon.ConvertToJe(current.DicData[NativeCryptoHelper.DecryptPayloadText(18590)]));
                dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18730), current.DicData[NativeCryptoHelper.DecryptPayloadText(18730)]);
                o.GetRowMaps().Add(dictionary);
            }
            list.Add(o);
            return list;
        }

        /// <summary>
        /// Same shape as GetReportData_ZbgyjxZB_SL, but it selects with IsType49 and emits a
        /// shorter row: Xh, Mc, Dw, Sl and one DicData value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> GetReportData_ZbgyssZB_SL(Dwgc gc, string args1, string args2)
        {
            List<TableContext> list = new List<TableContext>();
            TableContext o = new TableContext();
            o.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            var items = from p in gc.ListQtxmEx
            where PredicateCache.Instance.IsType49(p)
            select p;
            foreach (QingBiaoData current in items)
            {
                dictionary = new Dictionary<string, string>();
                dictionary.Add(NativeCryptoHelper.DecryptPayloadText(11678), current.Xh);
                dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12252), current.Mc);
                dictionary.Add(NativeCryptoHelper.DecryptPayloadText(12328), current.Dw);
                dictionary.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.TrimDouble(current.Sl.ToString()));
                dictionary.Add(NativeCryptoHelper.DecryptPayloadText(18730), current.DicData[NativeCryptoHelper.DecryptPayloadText(18730)]);
                o.GetRowMaps().Add(dictionary);
            }
            list.Add(o);
            return list;
        }

        /// <summary>
        /// Holds a record so that MatchesRcjId can serve as a Func&lt;QingBiaoData,bool&gt; for
        /// LINQ. Record must be set before the predicate runs, or reading Record.RcjId throws
        /// NullReferenceException.
        /// </summary>
        private sealed class RcjIdMatcher
        {
            public QingBiaoData Record;

            /// <summary>
            /// RcjId equality alone decides the match; no other field is compared.
            /// </summary>
            internal bool MatchesRcjId(QingBiaoData p)
            {
                return p.RcjId == Record.RcjId;
            }
        }

        /// <summary>
        /// Makes the same RcjId comparison as RcjIdMatcher, holding the record under Parent.
        /// </summary>
        private sealed class ParentRcjIdMatcher
        {
            public QingBiaoData Parent;

            internal bool MatchesParentRcjId(QingBiaoData p)
            {
                return p.RcjId == Parent.RcjId;
            }
        }

        /// <summary>
        /// The same RcjId comparison again, with the record held in Child; it must be set before
        /// use.
        /// </summary>
        private sealed class ChildRcjIdMatcher
        {
            public QingBiaoData Child;

            internal bool MatchesChildRcjId(QingBiaoData p)
            {
                return p.RcjId == Child.RcjId;
            }
        }

        /// <summary>
        /// The same RcjId comparison, with the record held in Target.
        /// </summary>
        private sealed class TargetRcjIdMatcher
        {
            public QingBiaoData Target;

            internal bool MatchesTargetRcjId(QingBiaoData p)
            {
                return p.RcjId == Target.RcjId;
            }
        }

        /// <summary>
        /// The same RcjId comparison, with the record held in Source.
        /// </summary>
        private sealed class SourceRcjIdMatcher
        {
            public QingBiaoData Source;

            internal bool MatchesSourceRcjId(QingBiaoData p)
            {
                return p.RcjId == Source.RcjId;
            }
        }

        [Serializable]
        private sealed partial class PredicateCache
        {
            /// <summary>
            /// Single shared instance whose instance methods serve as predicates, as
            /// GetReportData_ZbgyjxZB_SL and GetReportData_ZbgyssZB_SL use it.
            /// </summary>
            public static readonly PredicateCache Instance = new PredicateCache();
            /// <summary>
            /// These static delegate fields are shared by all callers and stay null until something
            /// assigns them.
            /// </summary>
            public static Func<QingBiaoData, bool> CachedFilterOne;
            public static Func<QingBiaoData, bool> CachedFilterTwo;
            public static Func<QingBiaoData, bool> CachedFilterThree;
            public static Func<QingBiaoData, bool> CachedFilterFour;
            public static Func<QingBiaoData, bool> CachedFilterFive;
            public static Func<QingBiaoData, bool> CachedFilterSix;
            public static Func<QingBiaoData, bool> CachedFilterSeven;
            public static Func<QingBiaoData, bool> CachedFilterEight;
            public static Func<QingBiaoData, bool> CachedFilterNine;
            public static Func<QingBiaoData, bool> CachedFilterTen;
            public static Func<QingBiaoData, bool> CachedFilterEleven;
            public static Func<QingBiaoData, bool> CachedFilterTwelve;
            public static Func<QingBiaoData, bool> CachedFilterThirteen;
            public static Func<QingBiaoData, bool> CachedFilterFourteen;
            public static Func<QingBiaoData, bool> CachedFilterFifteen;
            public static Func<QingBiaoData, bool> CachedFilterSixteen;
            public static Func<QingBiaoData, bool> CachedSupplementFilter;
            public static Func<QingBiaoData, bool> CachedSimpleSupplementFilter;

            /// <summary>
            /// Compares DataType with the enum value cast from 2. IsDataTypeTwoSecond, Third,
            /// Fourth and Fifth make the identical test, so all five return the same result for any
            /// record.
            /// </summary>
            internal bool IsDataTypeTwoFirst(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)2;
            }

            internal bool IsDataTypeTwoSecond(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)2;
            }

            internal bool IsDataTypeTwoThird(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)2;
            }

            internal bool IsDataTypeTwoFourth(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)2;
            }

            /// <summary>
            /// Compares DataType with the enum value cast from 13.
            /// </summary>
            internal bool IsDataTypeThirteen(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)13;
            }

            /// <summary>
            /// Compares DataType with the enum value cast from 4.
            /// </summary>
            internal bool IsDataTypeFour(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)4;
            }

            internal bool IsDataTypeTwoFifth(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)2;
            }
        }
    }
}
