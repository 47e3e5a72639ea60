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
    internal partial class ReportPdfWriter
    {
        /// <summary>One child item of a bill row (WriteReport with rates, ReportPdfWriter.109): its fee-table entry is the one of the same JjcxId.</summary>
        /// <summary>A bill item's resource row and its summary row (ReportPdfWriter.120's count pass): the same resource
        /// id, as ChildKeyMatcher.MatchesRcjId compares.</summary>
        private sealed class RcjIdTextMatcher
        {
            public DataBaseInterFace.Model.QingBiaoData BaseRecord;

            internal bool MatchesRcjIdText(DataBaseInterFace.Model.QingBiaoData p)
            {
                return p.RcjId == BaseRecord.RcjId;
            }
        }

        /// <summary>The same match for ReportPdfWriter.120's writing pass, whose row count the count pass must equal.</summary>
        private sealed class DetailRowMatcher
        {
            public DataBaseInterFace.Model.QingBiaoData BaseRecord;

            internal bool MatchesRcjIdTextOnly(DataBaseInterFace.Model.QingBiaoData p)
            {
                return p.RcjId == BaseRecord.RcjId;
            }
        }

        /// <summary>A resource row and its summary row (ReportPdfWriter.105): "matched on the resource id only".</summary>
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
            /// The bill items whose summary tables ReportPdfWriter.105 writes: those of record kind 2, as its sibling writers
            /// pick theirs (IsDataType2Case03/04 in ReportPdfWriter.89 and .91).
            /// </summary>
            internal bool AquiGJe03T(DataBaseInterFace.Model.QingBiaoData p)
            {
                return p.DataType == (DataBaseInterFace.Model.EnumDataType)2;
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
