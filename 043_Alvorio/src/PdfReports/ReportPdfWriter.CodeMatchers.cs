/*
 * Holds small predicate objects that decide whether a candidate QingBiaoData record belongs with a
 * stored target record. Each class keeps that target in targetRecord and exposes Matches, which
 * reads the target on every call. targetRecord must therefore be set before Matches runs, or the
 * read throws NullReferenceException. The matchers compare by Bh and Rcjlb, by RcjId, or by JjcxId
 * against an entry of the target's DicData. ExcludedCodeMatcher and IncludedCodeMatcher split the
 * same Bh and Rcjlb group into two disjoint halves by Mc.
 */
namespace PdfReports {
    using System.Data;
    using DataBaseInterFace.Model;

    internal partial class ReportPdfWriter {
        private sealed partial class ExcludedCodeMatcher {
            /// <summary>
            /// The NoInlining attribute, repeated on every Matches here, keeps the JIT from folding
            /// the method into its caller, so each predicate stays a separate frame.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal bool Matches(DataBaseInterFace.Model.QingBiaoData p) {
                // A candidate passes only when it shares the target's Bh, its Rcjlb equals lookup
                // string 8800, and its Mc differs from all four lookup strings 46106, 11880, 27812
                // and 46120. The && chain stops at the first failing test, so Mc is not read for
                // candidates with another Bh.
                return p.Bh == targetRecord.Bh && p.Rcjlb == TextResources.StringLookup.GetString(8800)
                && p.Mc != TextResources.StringLookup.GetString(46106) && p.Mc != TextResources.StringLookup.GetString(11880)
                && p.Mc != TextResources.StringLookup.GetString(27812)
                && p.Mc != TextResources.StringLookup.GetString(46120);
            }
        }

        /// <summary>
        /// Counterpart of ExcludedCodeMatcher: with the same Bh and Rcjlb tests, it takes exactly
        /// the records that the other rejects on Mc.
        /// </summary>
        private sealed class IncludedCodeMatcher {
            public DataBaseInterFace.Model.QingBiaoData targetRecord;

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal bool Matches(DataBaseInterFace.Model.QingBiaoData p) {
                // Example: two candidates share the target's Bh and have Rcjlb equal to string
                // 8800. One has Mc equal to string 27812, and the other has any other Mc. This
                // method accepts the first and ExcludedCodeMatcher accepts the second, so no such
                // record passes both.
                return p.Bh == targetRecord.Bh && p.Rcjlb == TextResources.StringLookup.GetString(8800)
                && (p.Mc == TextResources.StringLookup.GetString(46106) || p.Mc == TextResources.StringLookup.GetString(11880) || p.Mc == TextResources.StringLookup.GetString(27812) || p.Mc == TextResources.StringLookup.GetString(46120));
            }
        }

        /// <summary>
        /// Selects records in the target's Bh group whose Rcjlb is lookup string 12556, without any
        /// Mc test.
        /// </summary>
        private sealed class SpecialTypeMatcher {
            public DataBaseInterFace.Model.QingBiaoData targetRecord;

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal bool Matches(DataBaseInterFace.Model.QingBiaoData p) {
                return p.Bh == targetRecord.Bh && p.Rcjlb == TextResources.StringLookup.GetString(12556);
            }
        }

        /// <summary>
        /// This matcher and the five after it all run the same test, equality of RcjId with the
        /// target's RcjId, and differ only in name.
        /// </summary>
        private sealed class RecordIdMatcher {
            public DataBaseInterFace.Model.QingBiaoData targetRecord;

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal bool Matches(DataBaseInterFace.Model.QingBiaoData p) {
                return p.RcjId == targetRecord.RcjId;
            }
        }

        private sealed class SiblingIdMatcher {
            public DataBaseInterFace.Model.QingBiaoData targetRecord;

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal bool Matches(DataBaseInterFace.Model.QingBiaoData p) {
                return p.RcjId == targetRecord.RcjId;
            }
        }

        private sealed class ParentIdMatcher {
            public DataBaseInterFace.Model.QingBiaoData targetRecord;

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal bool Matches(DataBaseInterFace.Model.QingBiaoData p) {
                return p.RcjId == targetRecord.RcjId;
            }
        }

        private sealed class ChildIdMatcher {
            public DataBaseInterFace.Model.QingBiaoData targetRecord;

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal bool Matches(DataBaseInterFace.Model.QingBiaoData p) {
                return p.RcjId == targetRecord.RcjId;
            }
        }

        private sealed class LinkedIdMatcher {
            public DataBaseInterFace.Model.QingBiaoData targetRecord;

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal bool Matches(DataBaseInterFace.Model.QingBiaoData p) {
                return p.RcjId == targetRecord.RcjId;
            }
        }

        private sealed class ReferenceIdMatcher {
            public DataBaseInterFace.Model.QingBiaoData targetRecord;

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal bool Matches(DataBaseInterFace.Model.QingBiaoData p) {
                return p.RcjId == targetRecord.RcjId;
            }
        }

        private sealed class DictionaryKeyMatcher {
            public DataBaseInterFace.Model.QingBiaoData targetRecord;

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal bool Matches(DataBaseInterFace.Model.QingBiaoData p) {
                // The DicData entry under lookup string 46134 is read anew on each call, and the
                // candidate matches when its JjcxId equals that entry.
                return p.JjcxId == targetRecord.DicData[TextResources.StringLookup.GetString(46134)];
            }
        }

        /// <summary>
        /// Runs the same comparison as DictionaryKeyMatcher.
        /// </summary>
        private sealed class DictionaryKeyEqualsMatcher {
            public DataBaseInterFace.Model.QingBiaoData targetRecord;

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal bool Matches(DataBaseInterFace.Model.QingBiaoData p) {
                return p.JjcxId == targetRecord.DicData[TextResources.StringLookup.GetString(46134)];
            }
        }
    }
}
