/*
 * Defines small matcher objects for filtering QingBiaoData rows, each keeping its comparison
 * target in public fields and exposing bool-returning instance methods. Those methods have the
 * shape of Func<QingBiaoData, bool>, so a method can be bound to one of the delegate fields or
 * handed directly to a filter. The targets are read each time a method runs, not when it is bound,
 * so fields must be assigned before the first call, and later reassignment changes the outcome.
 * Two classes, IdLevelFilter and ChildRowCapture, do not store a record of their own but read it
 * through another scope object, which therefore has to be populated first.
 */
using System;
using System.Windows.Forms;
using DataBaseInterFace.DataBase;
using DataBaseInterFace.Common;
using DataBaseInterFace.Model;
using DataBaseInterFace.Misc;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// Shared by the DataType13 filter classes. Casting the integer lets the comparison compile
        /// whether or not the enum declares a member with value 13.
        /// </summary>
        private const DataBaseInterFace.Model.EnumDataType DataType13 = (DataBaseInterFace.Model.EnumDataType)13;

        private sealed partial class BhReferenceHolder
        {
            /// <summary>
            /// Compares the candidate's DicData entry under the text from DecryptPayloadText(39582)
            /// with the Reference row's entry under a different key, from
            /// DecryptPayloadText(18362). A row matches when its own value equals the reference's
            /// value stored under that other key; for example, "X" under the first key on the
            /// candidate against "X" under the second key on Reference gives true.
            /// </summary>
            internal bool MatchesDicKey(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(39582)] == Reference.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18362)];
            }
        }
        /// <summary>
        /// Holds one target row for QfID-to-Fydm lookups. Its TargetRecord is also read by
        /// IdLevelFilter through IdMatchFilterScope, so setting it here affects that filter too.
        /// </summary>
        private sealed class ChildRowScope2
        {
            public DataBaseInterFace.Model.QingBiaoData TargetRecord;

            public System.Func<DataBaseInterFace.Model.QingBiaoData, bool> IdPredicate;

            /// <summary>
            /// Requires both the ID link and a fixed Xmlb text. Because &amp;&amp; short-circuits,
            /// DecryptPayloadText(14274) is only called for rows whose QfID already equals the
            /// target's Fydm.
            /// </summary>
            internal bool MatchesIdAndKind(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.QfID == TargetRecord.Fydm && o.Xmlb == Resources.NativeCryptoHelper.DecryptPayloadText(14274);
            }

            /// <summary>
            /// Matches a row whose QfID equals the target's Fydm, whatever its Xmlb. A null
            /// TargetRecord throws when the method runs.
            /// </summary>
            internal bool MatchesIdOnly(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.QfID == TargetRecord.Fydm;
            }

            /// <summary>
            /// Applies the same test as MatchesIdOnly.
            /// </summary>
            internal bool MatchesIdOnlyCopy(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.QfID == TargetRecord.Fydm;
            }
        }
        /// <summary>
        /// Adds a level condition to the ID test, taking the target row from the linked
        /// ChildRowScope2 rather than a field of its own.
        /// </summary>
        private sealed class IdLevelFilter
        {
            public int TargetLevel;

            public ReportPdfWriter.ChildRowScope2 IdMatchFilterScope;

            public System.Func<DataBaseInterFace.Model.QingBiaoData, bool> LevelPredicate;

            internal bool MatchesIdAndLevel(DataBaseInterFace.Model.QingBiaoData o)
            {
                // Level -1 passes for any TargetLevel. With TargetLevel 2, a row whose QfID
                // matches passes at Level 2 or -1 and fails at Level 3. IdMatchFilterScope and its
                // TargetRecord must both be non-null when this runs.
                return o.QfID == IdMatchFilterScope.TargetRecord.Fydm && (o.Level == -1 || o.Level == TargetLevel);
            }
        }
        /// <summary>
        /// Single-method holder that uses the same two-key DicData comparison as
        /// BhReferenceHolder.MatchesDicKey, but against TargetRecord.
        /// </summary>
        private sealed class DetailRowScope
        {
            public DataBaseInterFace.Model.QingBiaoData TargetRecord;

            public System.Func<DataBaseInterFace.Model.QingBiaoData, bool> DicKeyPredicate;

            internal bool MatchesDicKeyAlt(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(39582)] == TargetRecord.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18362)];
            }
        }
        /// <summary>
        /// The six methods here apply one identical test; each first requires DataType13 and then
        /// the two-key DicData comparison.
        /// </summary>
        private sealed class DataType13DicKeyFilters
        {
            public DataBaseInterFace.Model.QingBiaoData TargetRecord;

            public System.Func<DataBaseInterFace.Model.QingBiaoData, bool> PredicateOne;

            public System.Func<DataBaseInterFace.Model.QingBiaoData, bool> PredicateTwo;

            public System.Func<DataBaseInterFace.Model.QingBiaoData, bool> PredicateThree;

            public System.Func<DataBaseInterFace.Model.QingBiaoData, bool> PredicateFour;

            public System.Func<DataBaseInterFace.Model.QingBiaoData, bool> PredicateFive;

            public System.Func<DataBaseInterFace.Model.QingBiaoData, bool> PredicateSix;

            internal bool MatchesType13DicKeyA(DataBaseInterFace.Model.QingBiaoData o)
            {
                // The DataType check runs first, so DicData is only indexed, and
                // DecryptPayloadText only called, for rows of type 13.
                return o.DataType == DataType13 && o.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(39582)] == TargetRecord.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18362)];
            }

            internal bool MatchesType13DicKeyB(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == DataType13 && o.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(39582)] == TargetRecord.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18362)];
            }

            internal bool MatchesType13DicKeyC(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == DataType13 && o.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(39582)] == TargetRecord.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18362)];
            }

            internal bool MatchesType13DicKeyD(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == DataType13 && o.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(39582)] == TargetRecord.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18362)];
            }

            internal bool MatchesType13DicKeyE(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == DataType13 && o.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(39582)] == TargetRecord.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18362)];
            }

            internal bool MatchesType13DicKeyF(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == DataType13 && o.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(39582)] == TargetRecord.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18362)];
            }
        }
        /// <summary>
        /// Mixes ID-based and DicData-based tests, all restricted to DataType13 rows.
        /// </summary>
        private sealed class DataType13IdFilters
        {
            public DataBaseInterFace.Model.QingBiaoData TargetRecord;

            public System.Func<DataBaseInterFace.Model.QingBiaoData, bool> PredicateOne;

            public System.Func<DataBaseInterFace.Model.QingBiaoData, bool> PredicateTwo;

            public System.Func<DataBaseInterFace.Model.QingBiaoData, bool> PredicateThree;

            public System.Func<DataBaseInterFace.Model.QingBiaoData, bool> PredicateFour;

            public System.Func<DataBaseInterFace.Model.QingBiaoData, bool> PredicateFive;

            public System.Func<DataBaseInterFace.Model.QingBiaoData, bool> PredicateSix;

            internal bool MatchesType13IdA(DataBaseInterFace.Model.QingBiaoData o)
            {
                // A row passes only if it has DataType13 and its QfID equals the target's Fydm;
                // rows of other types are rejected before QfID is read.
                return o.DataType == DataType13 && o.QfID == TargetRecord.Fydm;
            }

            internal bool MatchesType13IdB(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == DataType13 && o.QfID == TargetRecord.Fydm;
            }

            internal bool MatchesType13IdC(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == DataType13 && o.QfID == TargetRecord.Fydm;
            }

            internal bool MatchesType13DicKey(DataBaseInterFace.Model.QingBiaoData o)
            {
                // Differs from the other methods in this class: it keys on DicData entries instead
                // of QfID, using the same two-key pairing as DataType13DicKeyFilters.
                return o.DataType == DataType13 && o.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(39582)] == TargetRecord.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18362)];
            }

            internal bool MatchesType13IdD(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == DataType13 && o.QfID == TargetRecord.Fydm;
            }

            internal bool MatchesType13IdE(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == DataType13 && o.QfID == TargetRecord.Fydm;
            }
        }
        /// <summary>
        /// Unlike DataType13DicKeyFilters, compares the candidate's DicData entry with the target's
        /// Fydm, not with the target's own DicData.
        /// </summary>
        private sealed class DataType13DicKeyLookup
        {
            public DataBaseInterFace.Model.QingBiaoData TargetRecord;

            public System.Func<DataBaseInterFace.Model.QingBiaoData, bool> PredicateOne;

            public System.Func<DataBaseInterFace.Model.QingBiaoData, bool> PredicateTwo;

            public System.Func<DataBaseInterFace.Model.QingBiaoData, bool> PredicateThree;

            public System.Func<DataBaseInterFace.Model.QingBiaoData, bool> PredicateFour;

            public System.Func<DataBaseInterFace.Model.QingBiaoData, bool> PredicateFive;

            public System.Func<DataBaseInterFace.Model.QingBiaoData, bool> PredicateSix;

            internal bool MatchesType13DicKeyA(DataBaseInterFace.Model.QingBiaoData o)
            {
                // For a type-13 row, the value under the DecryptPayloadText(39582) key must equal
                // TargetRecord.Fydm; a row of another type fails without DicData being indexed.
                return o.DataType == DataType13 && o.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(39582)] == TargetRecord.Fydm;
            }

            internal bool MatchesType13DicKeyB(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == DataType13 && o.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(39582)] == TargetRecord.Fydm;
            }

            internal bool MatchesType13DicKeyC(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == DataType13 && o.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(39582)] == TargetRecord.Fydm;
            }

            internal bool MatchesType13DicKeyD(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == DataType13 && o.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(39582)] == TargetRecord.Fydm;
            }

            internal bool MatchesType13DicKeyE(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == DataType13 && o.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(39582)] == TargetRecord.Fydm;
            }

            internal bool MatchesType13DicKeyF(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == DataType13 && o.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(39582)] == TargetRecord.Fydm;
            }
        }
        /// <summary>
        /// One-method holder for the two-key DicData comparison against TargetRecord.
        /// </summary>
        private sealed class DicKeyMatchSingleFilter
        {
            public DataBaseInterFace.Model.QingBiaoData TargetRecord;

            public System.Func<DataBaseInterFace.Model.QingBiaoData, bool> DicKeyPredicate;

            internal bool MatchesDicKeySingle(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(39582)] == TargetRecord.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18362)];
            }
        }
        /// <summary>
        /// Same comparison as DicKeyMatchSingleFilter, kept in its own holder class.
        /// </summary>
        private sealed class DicKeyOnlyFilter
        {
            public DataBaseInterFace.Model.QingBiaoData TargetRecord;

            public System.Func<DataBaseInterFace.Model.QingBiaoData, bool> DicKeyPredicate;

            internal bool MatchesDicKeyOnly(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(39582)] == TargetRecord.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18362)];
            }
        }
        /// <summary>
        /// Holds the target row for ID tests; ChildRowCapture reads TargetRecord through
        /// IdFilterScope, so this object must be populated first.
        /// </summary>
        private sealed class ChildItemCapture
        {
            public DataBaseInterFace.Model.QingBiaoData TargetRecord;

            public System.Func<DataBaseInterFace.Model.QingBiaoData, bool> IdPredicate;

            internal bool MatchesIdAndXmlbPair(DataBaseInterFace.Model.QingBiaoData o)
            {
                // Accepts either of two Xmlb texts once the ID matches. The second text is fetched
                // only when Xmlb differs from the first, and neither is fetched when QfID fails.
                return o.QfID == TargetRecord.Fydm && (o.Xmlb == Resources.NativeCryptoHelper.DecryptPayloadText(21714) || o.Xmlb == Resources.NativeCryptoHelper.DecryptPayloadText(21720));
            }

            internal bool MatchesIdOnlyFirst(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.QfID == TargetRecord.Fydm;
            }

            internal bool MatchesIdOnlySecond(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.QfID == TargetRecord.Fydm;
            }
        }
        /// <summary>
        /// Level-aware companion to ChildItemCapture, mirroring IdLevelFilter.
        /// </summary>
        private sealed class ChildRowCapture
        {
            public int TargetLevel;

            public ReportPdfWriter.ChildItemCapture IdFilterScope;

            public System.Func<DataBaseInterFace.Model.QingBiaoData, bool> LevelPredicate;

            internal bool MatchesIdAndLevel(DataBaseInterFace.Model.QingBiaoData o)
            {
                // As in IdLevelFilter, Level -1 matches any TargetLevel; with TargetLevel 0, rows
                // at Level 0 or -1 pass and rows at Level 1 fail. IdFilterScope must be set before
                // the call.
                return o.QfID == IdFilterScope.TargetRecord.Fydm && (o.Level == -1 || o.Level == TargetLevel);
            }
        }
        private sealed class DetailItemCapture
        {
            public DataBaseInterFace.Model.QingBiaoData TargetRecord;

            public System.Func<DataBaseInterFace.Model.QingBiaoData, bool> DicKeyPredicate;

            /// <summary>
            /// Matches when the candidate's entry under the DecryptPayloadText(39582) key equals
            /// TargetRecord.Fydm, with no DataType restriction.
            /// </summary>
            internal bool MatchesDicKeyFydm(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(39582)] == TargetRecord.Fydm;
            }
        }
        private sealed class NameMatchFilter
        {
            public string TargetName;

            internal bool MatchesName(DataBaseInterFace.Model.QingBiaoData o)
            {
                // Tests Mc with ==; when both Mc and TargetName are null the row still counts as a
                // match.
                return o.Mc == TargetName;
            }
        }
        private sealed class NameMatchAltFilter
        {
            public string TargetName;

            internal bool MatchesNameAlt(DataBaseInterFace.Model.QingBiaoData o)
            {
                // Same test as NameMatchFilter.MatchesName.
                return o.Mc == TargetName;
            }
        }
        private sealed class ChildKeyMatcher
        {
            public DataBaseInterFace.Model.QingBiaoData TargetRecord;

            internal bool MatchesRcjId(DataBaseInterFace.Model.QingBiaoData p)
            {
                // Matches rows that share the target's RcjId.
                return p.RcjId == TargetRecord.RcjId;
            }
        }
        private sealed class RcjIdAltFilter
        {
            public DataBaseInterFace.Model.QingBiaoData TargetRecord;

            internal bool MatchesRcjIdAlt(DataBaseInterFace.Model.QingBiaoData p)
            {
                return p.RcjId == TargetRecord.RcjId;
            }
        }
        private sealed class LineMatcher
        {
            public DataBaseInterFace.Model.QingBiaoData TargetRecord;

            internal bool MatchesRcjIdAndRcjlb(DataBaseInterFace.Model.QingBiaoData p)
            {
                // Adds a fixed Rcjlb text to the RcjId match; the text is only fetched for rows
                // whose RcjId already matches.
                return p.RcjId == TargetRecord.RcjId && p.Rcjlb == Resources.NativeCryptoHelper.DecryptPayloadText(18910);
            }
        }
        private sealed class RcjIdRcjlbAltFilter
        {
            public DataBaseInterFace.Model.QingBiaoData TargetRecord;

            internal bool MatchesRcjIdAndRcjlbAlt(DataBaseInterFace.Model.QingBiaoData p)
            {
                // Same test as LineMatcher.MatchesRcjIdAndRcjlb.
                return p.RcjId == TargetRecord.RcjId && p.Rcjlb == Resources.NativeCryptoHelper.DecryptPayloadText(18910);
            }
        }
        private sealed class DicKeyPairFilter
        {
            public DataBaseInterFace.Model.QingBiaoData TargetRecord;

            internal bool MatchesDicKeyPair(DataBaseInterFace.Model.QingBiaoData p)
            {
                // Pairs two keys the way the other DicData tests do, with its own key pair: the
                // candidate's entry under DecryptPayloadText(60000) against the target's entry
                // under DecryptPayloadText(60008).
                return p.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(60000)] == TargetRecord.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(60008)];
            }
        }
        private sealed class BhRcjlbFilter
        {
            public DataBaseInterFace.Model.QingBiaoData TargetRecord;

            internal bool MatchesBhAndRcjlb(DataBaseInterFace.Model.QingBiaoData p)
            {
                // Requires the same Bh as the target plus a fixed Rcjlb text, fetched only once Bh
                // matches.
                return p.Bh == TargetRecord.Bh && p.Rcjlb == Resources.NativeCryptoHelper.DecryptPayloadText(14194);
            }
        }
        private sealed partial class ExcludedMcMatcher1
        {
            /// <summary>
            /// Row this matcher compares against.
            /// </summary>
            public DataBaseInterFace.Model.QingBiaoData Target;
        }
    }
}
