// Members of the closure classes (the compiler's lambda holders, renamed) that 043's writers use and whose declaring
// pieces are not in the repo; each body is the test its callers and their comments describe.
namespace DataBaseMatching
{
    internal partial class PdfReportBuilder
    {
        private sealed partial class ReferenceKeyContext
        {
            /// <summary>The record MatchesReferenceKey compares with (as ReferenceKeyPredicateContext.Reference); set before the predicate runs.</summary>
            public DataBaseInterFace.Model.QingBiaoData Reference;
        }
    }
}

namespace PdfReports2
{
    using Resources;

    internal partial class ReportPdfWriter
    {
        /// <summary>One child item of a bill row (WriteReport with rates, ReportPdfWriter.WriteFeeSummaryRows.cs): its fee-table entry is the one of the same JjcxId.</summary>
        /// <summary>A bill item's resource row and its summary row (ReportPdfWriter.SummaryTableRow.cs's count pass): the same resource
        /// id, as ChildKeyMatcher.MatchesRcjId compares.</summary>
        private sealed class RcjIdTextMatcher
        {
            public DataBaseInterFace.Model.QingBiaoData BaseRecord;

            internal bool MatchesRcjIdText(DataBaseInterFace.Model.QingBiaoData p)
            {
                return p.RcjId == BaseRecord.RcjId;
            }
        }

        /// <summary>The same match for ReportPdfWriter.SummaryTableRow.cs's writing pass, whose row count the count pass must equal.</summary>
        private sealed class DetailRowMatcher
        {
            public DataBaseInterFace.Model.QingBiaoData BaseRecord;

            internal bool MatchesRcjIdTextOnly(DataBaseInterFace.Model.QingBiaoData p)
            {
                return p.RcjId == BaseRecord.RcjId;
            }
        }

        /// <summary>A resource row and its summary row (ReportPdfWriter.WriteItemCostRows.cs): "matched on the resource id only".</summary>
        private sealed class RowMatchContext
        {
            public DataBaseInterFace.Model.QingBiaoData BaseRecord;

            internal bool MatchesSameRcjIdOnly(DataBaseInterFace.Model.QingBiaoData p)
            {
                return p.RcjId == BaseRecord.RcjId;
            }
        }

        private sealed partial class PredicateCache
        {
            /// <summary>
            /// The bill items whose summary tables ReportPdfWriter.WriteItemCostRows.cs writes: those of record kind 2, as its sibling writers
            /// pick theirs (IsDataType2Case03/04 in ReportPdfWriter.WritetZBCover_CQ322.cs and .WriteChapterReport.cs).
            /// </summary>
            internal bool AquiGJe03T(DataBaseInterFace.Model.QingBiaoData p)
            {
                return p.DataType == (DataBaseInterFace.Model.EnumDataType)2;
            }
        }

        // The resource-row matchers of the material writers FillReportTable2 (ReportPdfWriter.FillReportTable2.cs) and WriteReportTable2
        // (.WriteReportTable2.cs). Their sibling writers (FillReportTable, FillReportTable3 and the other three, .FillReportTable3.cs/.FillReportTable.cs/.McMatchers.cs) pick the rows
        // of one bill item's resources in the same five steps, each with the same test in all five sets: the link key, a
        // resource of the same code (Bh) in category 14194, in category 14214 without or with one of four names, and
        // in category 18910. These are those tests under the names FillReportTable2 and WriteReportTable2 call.

        private sealed partial class ExcludingCodesMatcher
        {
            internal bool MatchesExcludingCodes(DataBaseInterFace.Model.QingBiaoData p)
            {
                return p.Bh == BaseRecord.Bh
                    && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14214)
                    && p.Mc != NativeCryptoHelper.DecryptPayloadText(60020)
                    && p.Mc != NativeCryptoHelper.DecryptPayloadText(21058)
                    && p.Mc != NativeCryptoHelper.DecryptPayloadText(58154)
                    && p.Mc != NativeCryptoHelper.DecryptPayloadText(60034);
            }
        }

        private sealed class IncludingCodesMatcher
        {
            public DataBaseInterFace.Model.QingBiaoData BaseRecord;

            internal bool MatchesIncludingCodes(DataBaseInterFace.Model.QingBiaoData p)
            {
                return p.Bh == BaseRecord.Bh
                    && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14214)
                    && (p.Mc == NativeCryptoHelper.DecryptPayloadText(60020)
                        || p.Mc == NativeCryptoHelper.DecryptPayloadText(21058)
                        || p.Mc == NativeCryptoHelper.DecryptPayloadText(58154)
                        || p.Mc == NativeCryptoHelper.DecryptPayloadText(60034));
            }
        }

        private sealed class FourthGroupRowContext
        {
            public DataBaseInterFace.Model.QingBiaoData BaseRecord;

            internal bool MatchesOtherType(DataBaseInterFace.Model.QingBiaoData p)
            {
                return p.Bh == BaseRecord.Bh && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(18910);
            }
        }

        private sealed class DicDataKeyOnlyMatcher
        {
            public DataBaseInterFace.Model.QingBiaoData BaseRecord;

            internal bool MatchesDicDataKeyOnly(DataBaseInterFace.Model.QingBiaoData p)
            {
                return p.DicData[NativeCryptoHelper.DecryptPayloadText(60000)]
                    == BaseRecord.DicData[NativeCryptoHelper.DecryptPayloadText(60008)];
            }
        }

        private sealed class ProjectRowContext
        {
            public DataBaseInterFace.Model.QingBiaoData BaseRecord;

            internal bool MatchesRelatedTypeOnly(DataBaseInterFace.Model.QingBiaoData p)
            {
                return p.Bh == BaseRecord.Bh && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14194);
            }
        }

        private sealed class ExcludingCodesSameBatchMatcher
        {
            public DataBaseInterFace.Model.QingBiaoData BaseRecord;

            internal bool MatchesExcludingCodesInBatch(DataBaseInterFace.Model.QingBiaoData p)
            {
                return p.Bh == BaseRecord.Bh
                    && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14214)
                    && p.Mc != NativeCryptoHelper.DecryptPayloadText(60020)
                    && p.Mc != NativeCryptoHelper.DecryptPayloadText(21058)
                    && p.Mc != NativeCryptoHelper.DecryptPayloadText(58154)
                    && p.Mc != NativeCryptoHelper.DecryptPayloadText(60034);
            }
        }

        private sealed class IncludingCodesSameBatchMatcher
        {
            public DataBaseInterFace.Model.QingBiaoData BaseRecord;

            internal bool MatchesIncludingCodesInBatch(DataBaseInterFace.Model.QingBiaoData p)
            {
                return p.Bh == BaseRecord.Bh
                    && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14214)
                    && (p.Mc == NativeCryptoHelper.DecryptPayloadText(60020)
                        || p.Mc == NativeCryptoHelper.DecryptPayloadText(21058)
                        || p.Mc == NativeCryptoHelper.DecryptPayloadText(58154)
                        || p.Mc == NativeCryptoHelper.DecryptPayloadText(60034));
            }
        }

        private sealed class FourthProjectRowContext
        {
            public DataBaseInterFace.Model.QingBiaoData BaseRecord;

            internal bool MatchesOtherTypeInBatch(DataBaseInterFace.Model.QingBiaoData p)
            {
                return p.Bh == BaseRecord.Bh && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(18910);
            }
        }

        private sealed class ItemRow2
        {
            public DataBaseInterFace.Model.QingBiaoData Item;

            internal bool MatchesJjcxId(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.JjcxId == Item.JjcxId;
            }
        }
    }
}

namespace PdfReports
{
    using System;
    using DataBaseInterFace.Model;

    partial class PdfReportWriter
    {
        // The cached predicates of PdfReports' writers (PdfReportWriter.WriteStatementChapter.cs, .WriteBudgetChapter.cs, .WriteSummaryTable.cs,
        // .WriteDetailedReport.WithLog.cs) whose piece is not in the repo. Each
        // tests what its name says: the record kind by its number (as PdfReports2's IsDataType2WithCslb02 compares
        // (EnumDataType)2), or Cslb two.
        private sealed partial class PredicateCache
        {
            internal static Func<QingBiaoData, bool> ItemFilter02;
            internal static Func<QingBiaoData, bool> ItemFilter03;
            internal static Func<QingBiaoData, bool> ItemFilter04;
            internal static Func<QingBiaoData, bool> ItemFilter05;
            internal static Func<QingBiaoData, bool> ItemFilter06;
            internal static Func<QingBiaoData, bool> ItemFilter13;
            internal static Func<QingBiaoData, bool> ItemFilter14;

            internal bool IsDataType1Third(QingBiaoData o) { return o.DataType == (EnumDataType)1; }
            internal bool IsDataType1Fourth(QingBiaoData o) { return o.DataType == (EnumDataType)1; }
            internal bool IsDataType2First(QingBiaoData o) { return o.DataType == (EnumDataType)2; }
            internal bool IsDataType2Second(QingBiaoData o) { return o.DataType == (EnumDataType)2; }
            internal bool HasCslbTwo(QingBiaoData o) { return o.Cslb == 2; }
            internal bool IsDataType10First(QingBiaoData o) { return o.DataType == (EnumDataType)10; }
            internal bool IsDataType11(QingBiaoData o) { return o.DataType == (EnumDataType)11; }
            internal bool IsDataType13(QingBiaoData o) { return o.DataType == (EnumDataType)13; }
            internal bool IsDataType14(QingBiaoData o) { return o.DataType == (EnumDataType)14; }
            internal bool IsDataType19First(QingBiaoData o) { return o.DataType == (EnumDataType)19; }
            internal bool IsDataType40(QingBiaoData o) { return o.DataType == (EnumDataType)40; }
        }
    }
}

namespace Alvorio.CreatePdf
{
    using System;
    using DataBaseInterFace.Model;

    // The one instance whose predicates 043's pieces of GetReportData_FJ and CreatePdf pass to Where/First
    // (PredicateCache.Instance.IsX), as GetReportData_SL's cache declares its own; the pieces that declared these are
    // not in the repo.
    partial class GetReportData_FJ
    {
        private sealed partial class PredicateCache
        {
            internal static readonly PredicateCache Instance = new PredicateCache();

            internal static Func<QingBiaoData, bool> QingBiaoFilter346;

            // The record-kind tests by number, as the cache's other IsDataTypeN members compare (EnumDataType)N.
            internal bool IsDataType6First(QingBiaoData o) { return o.DataType == (EnumDataType)6; }
            internal bool IsDataType11Fourth(QingBiaoData o) { return o.DataType == (EnumDataType)11; }
            internal bool IsDataType13Second(QingBiaoData o) { return o.DataType == (EnumDataType)13; }
            internal bool IsDataType16First(QingBiaoData o) { return o.DataType == (EnumDataType)16; }
            internal bool HasDataType16Seventh(QingBiaoData o) { return o.DataType == (EnumDataType)16; }
            internal bool HasDataType101Fifteenth(QingBiaoData o) { return o.DataType == (EnumDataType)101; }
        }
    }

    public partial class CreatePdf
    {
        private sealed partial class PredicateCache
        {
            internal static readonly PredicateCache Instance = new PredicateCache();
        }
    }
}
