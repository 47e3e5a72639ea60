/*
 * Holds the predicate and captured-state helper classes that CreatePdf uses to filter bill items
 * (QingBiaoData), table cells, project settings, report files and print report definitions, and to
 * compute item amounts. PredicateCache keeps stateless tests on data type, the sub-table flag and
 * cell attribute keys, whose key text comes from NativeCryptoHelper.DecryptPayloadText on every
 * call. The other classes each carry captured values such as keyword, file type, version or the
 * current item, and they link into a chain: DwgcPrintJob and DicTypeFilterScope reach the
 * project's XmData through their scope fields down to PrintRequest. Several classes create a
 * delegate from one of their own methods on first use, store it in a field and reuse it. Every
 * nested class with a shown constructor calls Bootstrap.Initialize before its fields can be
 * assigned.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using DataBaseInterFace;
using DataBaseInterFace.Model;
using PdfTableModels;
using App.Reporting;
using Resources;
using ReportFiles;
using ReportSettings;
using Core;

namespace Alvorio.CreatePdf
{
    public partial class CreatePdf : ICreatePdf, IInit
    {
        private sealed partial class PredicateCache
        {
            /// <summary>
            /// True only for items whose DataType is EnumDataType.Clf; IsDataTypeOneAlt runs the
            /// same test.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeOne(QingBiaoData o)
            {
                return o.DataType == EnumDataType.Clf;
            }

            /// <summary>
            /// True only for EnumDataType.ClfTable items; IsDataTypeSixtyOneAlt is identical.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeSixtyOne(QingBiaoData o)
            {
                return o.DataType == EnumDataType.ClfTable;
            }

            /// <summary>
            /// True for any cell whose isSubTable flag is false; IsNotSubTableAlt and
            /// IsNotSubTableOnly return the same result.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsNotSubTable(TableCell s)
            {
                return !s.isSubTable;
            }

            /// <summary>
            /// Checks the cell's attribute dictionary for the key text returned for id 15892,
            /// fetched anew on each call; HasDicKeySecond and HasDicKeyThird test exactly the same
            /// key.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool HasDicKeyFirst(TableCell s)
            {
                return s.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(15892));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool HasDicKeySecond(TableCell s)
            {
                return s.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(15892));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool HasDicKeyThird(TableCell s)
            {
                return s.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(15892));
            }

            /// <summary>
            /// Same attribute check as HasDicKeyFirst but with the key text for id 59812.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool HasDicKeyAlt(TableCell s)
            {
                return s.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(59812));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsNotSubTableAlt(TableCell s)
            {
                return !s.isSubTable;
            }

            /// <summary>
            /// Joins the sub-table exclusion with a check for the key text of id 12804; because
            /// &amp;&amp; short-circuits, GetAttributes is not called for sub-table cells. The
            /// lettered variants B through H apply this identical test.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsNotSubTableWithKey(TableCell s)
            {
                return !s.isSubTable && s.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(12804));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsNotSubTableWithKeyAlt(TableCell s)
            {
                return !s.isSubTable && s.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(12804));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsNotSubTableOnly(TableCell s)
            {
                return !s.isSubTable;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsNotSubTableWithKeyB(TableCell s)
            {
                return !s.isSubTable && s.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(12804));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsNotSubTableWithKeyC(TableCell s)
            {
                return !s.isSubTable && s.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(12804));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeOneAlt(QingBiaoData o)
            {
                return o.DataType == EnumDataType.Clf;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeSixtyOneAlt(QingBiaoData o)
            {
                return o.DataType == EnumDataType.ClfTable;
            }

            /// <summary>
            /// Guards the ClRef-based amount methods below, which dereference ClRef and throw a
            /// NullReferenceException on items that fail this test.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool HasClRef(QingBiaoData o)
            {
                return o.ClRef != null;
            }

            /// <summary>
            /// Counts direct children with a non-null ClRef, so an empty Children list gives 0. The
            /// delegate is built once, bound to Instance rather than this, and kept in
            /// CachedDataFilter28 for later calls.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal int CountChildrenWithClRef(QingBiaoData o)
            {
                return o.Children.Count(CachedDataFilter28 ?? (CachedDataFilter28 = new Func<QingBiaoData, bool>(Instance.ChildHasClRef)));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool ChildHasClRef(QingBiaoData u)
            {
                return u.ClRef != null;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsNotSubTableWithKeyD(TableCell s)
            {
                return !s.isSubTable && s.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(12804));
            }

            /// <summary>
            /// Multiplies quantity, the referenced Xxj and DeSl in decimal; for example Sl 2, Xxj
            /// 10.5, DeSl 3 gives 63. A product beyond the decimal range throws OverflowException.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal decimal TotalAmountWithRef(QingBiaoData o)
            {
                return o.Sl * o.ClRef.Xxj * o.DeSl;
            }

            /// <summary>
            /// Counterpart of TotalAmountWithRef for items without ClRef, omitting Xxj: Sl 2 and
            /// DeSl 3 give 6.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal decimal TotalAmount(QingBiaoData o)
            {
                return o.Sl * o.DeSl;
            }

            /// <summary>
            /// Quantity times the referenced Xxj without DeSl: Sl 2 and Xxj 10.5 give 21.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal decimal AmountWithRef(QingBiaoData o)
            {
                return o.Sl * o.ClRef.Xxj;
            }

            /// <summary>
            /// Returns Sl unchanged, the no-ClRef counterpart of AmountWithRef.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal decimal Amount(QingBiaoData o)
            {
                return o.Sl;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsNotSubTableWithKeyE(TableCell s)
            {
                return !s.isSubTable && s.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(12804));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsNotSubTableWithKeyF(TableCell s)
            {
                return !s.isSubTable && s.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(12804));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsNotSubTableWithKeyG(TableCell s)
            {
                return !s.isSubTable && s.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(12804));
            }

            /// <summary>
            /// Tests for the key text of id 30056; LacksDicKeyP is its exact negation, so together
            /// they split any set of cells into two disjoint groups.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool HasDicKeyP(TableCell p)
            {
                return p.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(30056));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool LacksDicKeyP(TableCell p)
            {
                return !p.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(30056));
            }

            /// <summary>
            /// True only for EnumDataType.Dwgc items; IsDataTypeSixAlt is identical.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeSix(QingBiaoData o)
            {
                return o.DataType == EnumDataType.Dwgc;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeSixAlt(QingBiaoData o)
            {
                return o.DataType == EnumDataType.Dwgc;
            }

            /// <summary>
            /// True only when Fylb differs from each of the five texts for ids 14274, 21708, 21714,
            /// 25172 and 59840, compared with ordinal, case-sensitive string equality. The
            /// &amp;&amp; chain stops at the first match, so later texts are fetched only while no
            /// match has been found.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsFylbOutsideSet(QingBiaoData o)
            {
                return o.Fylb != NativeCryptoHelper.DecryptPayloadText(14274) && o.Fylb != NativeCryptoHelper.DecryptPayloadText(21708) 
                    && o.Fylb != NativeCryptoHelper.DecryptPayloadText(21714) && o.Fylb != NativeCryptoHelper.DecryptPayloadText(25172) && o.Fylb != NativeCryptoHelper.DecryptPayloadText(59840);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsNotSubTableWithKeyH(TableCell s)
            {
                return !s.isSubTable && s.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(12804));
            }
        }

        /// <summary>
        /// Carries the keyword, file type and project data for one print run; later scopes reach
        /// ReportData through PrintFilters.KeywordScope.
        /// </summary>
        private sealed class PrintRequest
        {
            public string Keyword;

            public string FileType;

            public XmData ReportData;

            public Func<string, bool> KeywordMatcher;

            public Func<string, bool> NameMatcher;

            public Predicate<PrintReport> ReportFilter;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public PrintRequest()
            {
                Bootstrap.Initialize();
            }

            /// <summary>
            /// Lowercases DQInfo, splits it on ':' and matches if any segment equals the lowercased
            /// Keyword: DQInfo "A:B" with Keyword "b" yields "a" and "b" and matches. Empty
            /// segments, as from "a::b", take part too. The delegate is cached in KeywordMatcher
            /// after the first call.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool MatchesKeyword(ProjectSettings o)
            {
                return o.DQInfo.ToLower().Split(new char[] { ':' }).Any(KeywordMatcher ?? (KeywordMatcher = new Func<string, bool>(EqualsKeyword)));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool EqualsKeyword(string s)
            {
                return s == Keyword.ToLower();
            }

            /// <summary>
            /// Applies the same segment test as MatchesKeyword, also against Keyword, but caches
            /// its delegate separately in NameMatcher.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool MatchesNameParts(ProjectSettings o)
            {
                return o.DQInfo.ToLower().Split(new char[] { ':' }).Any(NameMatcher ?? (NameMatcher = new Func<string, bool>(EqualsName)));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool EqualsName(string s)
            {
                return s == Keyword.ToLower();
            }

            /// <summary>
            /// Exact string equality with the captured FileType.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool HasFileType(ReportFile o)
            {
                return o.FileType == FileType;
            }

            /// <summary>
            /// Accepts only ReportType 1 reports whose Jsfs is null, empty or whitespace, or is
            /// contained in the project's DicData entry for the key text of id 27178.
            /// IsVisibleReportAlt applies the identical rule.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsVisibleReport(PrintReport o)
            {
                return o.ReportType == 1 && (string.IsNullOrWhiteSpace(o.Jsfs) || ReportData.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(27178)].Contains(o.Jsfs));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsVisibleReportAlt(PrintReport o)
            {
                return o.ReportType == 1 && (string.IsNullOrWhiteSpace(o.Jsfs) || ReportData.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(27178)].Contains(o.Jsfs));
            }
        }

        /// <summary>
        /// Adds a captured version to a PrintRequest scope; KeywordScope is the link that the
        /// item-level filters follow to the project data.
        /// </summary>
        private sealed class PrintFilters
        {
            public string Version;

            public PrintRequest KeywordScope;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public PrintFilters()
            {
                Bootstrap.Initialize();
            }

            /// <summary>
            /// Exact equality of the settings Version with the captured one; MatchesVersionAlt is
            /// identical.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool MatchesVersion(ProjectSettings o)
            {
                return o.Version == Version;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool MatchesVersionAlt(ProjectSettings o)
            {
                return o.Version == Version;
            }
        }

        /// <summary>
        /// Holds the switch for showing items, a link to PrintFilters and a slot for a cached item
        /// filter.
        /// </summary>
        private sealed class ExcludeNonDefaultScope
        {
            public bool ShowNonDefault;

            public PrintFilters Filters;

            public Predicate<ReportData> ExcludeFilter;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ExcludeNonDefaultScope()
            {
                Bootstrap.Initialize();
            }

            /// <summary>
            /// True only when ShowNonDefault is set and the item's Lb is not 1; with ShowNonDefault
            /// false every item is rejected.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsVisibleItem(ReportData o)
            {
                return ShowNonDefault && !(o.Lb == 1);
            }
        }

        /// <summary>
        /// Binds one item's data to the filter chain so print reports can be matched against both
        /// the item and the project.
        /// </summary>
        private sealed class DwgcPrintJob
        {
            public ReportData ItemData;

            public ExcludeNonDefaultScope ExcludeScope;

            public Predicate<PrintReport> TypeTwoFilter;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public DwgcPrintJob()
            {
                Bootstrap.Initialize();
            }

            /// <summary>
            /// Passes three gates in order: ReportType must be 2; Jsfs must be blank or contained
            /// in the project's entry for id 27178; Fliter must be blank or equal the item's
            /// DicData value for id 31814. For example, a type 2 report with blank Jsfs and Fliter
            /// "x" matches an item whose value is "x" but not one whose value is "y".
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool MatchesTypeTwo(PrintReport o)
            {
                if (o.ReportType == 2)
                {
                    if (string.IsNullOrWhiteSpace(o.Jsfs) || ExcludeScope.Filters.KeywordScope.ReportData.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(27178)].Contains(o.Jsfs))
                    {
                        return string.IsNullOrWhiteSpace(o.Fliter) || ItemData.DicData[NativeCryptoHelper.DecryptPayloadText(31814)] == o.Fliter;
                    }
                }
                return false;
            }

            /// <summary>
            /// Same three gates as MatchesTypeTwo, except that ReportType must be 3.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool MatchesTypeThree(PrintReport o)
            {
                if (o.ReportType == 3)
                {
                    if (string.IsNullOrWhiteSpace(o.Jsfs) || ExcludeScope.Filters.KeywordScope.ReportData.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(27178)].Contains(o.Jsfs))
                    {
                        return string.IsNullOrWhiteSpace(o.Fliter) || ItemData.DicData[NativeCryptoHelper.DecryptPayloadText(31814)] == o.Fliter;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Applies the same Lb rule as ExcludeNonDefaultScope, gated by IncludeItems instead, and
        /// links to the version scope.
        /// </summary>
        private sealed class IncludedItemScope
        {
            public bool IncludeItems;

            public PrintFilters VersionScope;

            public Predicate<ReportData> ItemFilter;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public IncludedItemScope()
            {
                Bootstrap.Initialize();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsIncludedItem(ReportData o)
            {
                return IncludeItems && !(o.Lb == 1);
            }
        }

        /// <summary>
        /// Mirrors DwgcPrintJob but reaches the project data through
        /// IncludedScope.VersionScope.KeywordScope; it has separate slots for the type 2 and type 3
        /// filters.
        /// </summary>
        private sealed class DicTypeFilterScope
        {
            public ReportData ItemData;

            public IncludedItemScope IncludedScope;

            public Predicate<PrintReport> TypeTwoFilter;

            public Predicate<PrintReport> TypeThreeFilter;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public DicTypeFilterScope()
            {
                Bootstrap.Initialize();
            }

            /// <summary>
            /// Type 2 variant; the Jsfs and Fliter gates match those in
            /// DwgcPrintJob.MatchesTypeTwo.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool MatchesTypeTwoItem(PrintReport o)
            {
                if (o.ReportType == 2)
                {
                    if (string.IsNullOrWhiteSpace(o.Jsfs) || IncludedScope.VersionScope.KeywordScope.ReportData.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(27178)].Contains(o.Jsfs))
                    {
                        return string.IsNullOrWhiteSpace(o.Fliter) || ItemData.DicData[NativeCryptoHelper.DecryptPayloadText(31814)] == o.Fliter;
                    }
                }
                return false;
            }

            /// <summary>
            /// Type 3 variant of the same gate sequence.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool MatchesTypeThreeItem(PrintReport o)
            {
                if (o.ReportType == 3)
                {
                    if (string.IsNullOrWhiteSpace(o.Jsfs) || IncludedScope.VersionScope.KeywordScope.ReportData.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(27178)].Contains(o.Jsfs))
                    {
                        return string.IsNullOrWhiteSpace(o.Fliter) || ItemData.DicData[NativeCryptoHelper.DecryptPayloadText(31814)] == o.Fliter;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Wraps a stored Func in an instance method so it can be passed on as a delegate; calling
        /// it while ItemPredicate is unset throws a NullReferenceException.
        /// </summary>
        private sealed class FilterContext
        {
            public Func<ReportData, bool> ItemPredicate;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public FilterContext()
            {
                Bootstrap.Initialize();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool InvokeItemPredicate(ReportData s)
            {
                return ItemPredicate(s);
            }
        }

        /// <summary>
        /// Same wrapper for a QingBiaoData predicate; DataPredicate must be assigned before
        /// InvokeDataPredicate is used.
        /// </summary>
        private sealed class DataPredicateInvoker
        {
            public Func<QingBiaoData, bool> DataPredicate;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public DataPredicateInvoker()
            {
                Bootstrap.Initialize();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool InvokeDataPredicate(QingBiaoData s)
            {
                return DataPredicate(s);
            }
        }

        /// <summary>
        /// Identical in behavior to DataPredicateInvoker, holding its own predicate.
        /// </summary>
        private sealed class ChildFilter
        {
            public Func<QingBiaoData, bool> DataPredicate;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ChildFilter()
            {
                Bootstrap.Initialize();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool InvokeHeldPredicate(QingBiaoData s)
            {
                return DataPredicate(s);
            }
        }

        /// <summary>
        /// Matches rows against the ClRef of a fixed parent item.
        /// </summary>
        private sealed class ParentChildMatchScope
        {
            public QingBiaoData ParentItem;

            public Func<QingBiaoData, bool> ChildPredicate;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ParentChildMatchScope()
            {
                Bootstrap.Initialize();
            }

            /// <summary>
            /// True if any child of s has the parent's ClRef.Bh and a non-empty ListRcj. The
            /// delegate is cached, but ParentItem is read on every call, so reassigning ParentItem
            /// changes later results.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool HasMatchingChild(QingBiaoData s)
            {
                return s.Children.Any(ChildPredicate ?? (ChildPredicate = new Func<QingBiaoData, bool>(IsSameBhWithList)));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsSameBhWithList(QingBiaoData o)
            {
                return o.Bh == ParentItem.ClRef.Bh && o.ListRcj.Count > 0;
            }
        }

        /// <summary>
        /// Holds one item whose ClRef supplies the Bh and RcjId that other rows are compared
        /// against.
        /// </summary>
        private sealed class ReportRowHolder
        {
            public QingBiaoData Item;

            public Func<QingBiaoData, bool> ChildPredicate;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ReportRowHolder()
            {
                Bootstrap.Initialize();
            }

            /// <summary>
            /// Like HasMatchingChild but matches on Bh alone, without requiring ListRcj entries.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool HasSameBhChild(QingBiaoData s)
            {
                return s.Children.Any(ChildPredicate ?? (ChildPredicate = new Func<QingBiaoData, bool>(IsSameBh)));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsSameBh(QingBiaoData o)
            {
                return o.Bh == Item.ClRef.Bh;
            }

            /// <summary>
            /// Compares s itself rather than its children; Item.ClRef must be non-null or this
            /// throws.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsSameRcjId(QingBiaoData s)
            {
                return s.RcjId == Item.ClRef.RcjId;
            }
        }
    }
}
