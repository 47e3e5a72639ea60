/*
 * Defines small predicate holders nested in ReportPdfWriter, each deciding whether one
 * QingBiaoData row matches a value it stores. Each class keeps that value in public fields (a Code
 * string, a Reference row, and sometimes a Level), and most also have Func fields that can hold
 * delegates over their own match methods. The fields must be assigned before any match method
 * runs, because every method reads them again on each call. Tests are built from QfID, Cslb,
 * DataType, Xmlb, Level, Bh and DicData entries, and some compare Xmlb with text that
 * NativeCryptoHelper.DecryptPayloadText returns, which is fetched again on every call.
 */
using System;
using DataBaseInterFace.Model;
using System.Windows.Forms;
using System.Drawing.Imaging;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Resources;
namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        private sealed partial class FydmXmlFilter
        {
            /// <summary>
            /// Matches when the row's QfID equals Reference.Fydm and its Xmlb equals the text
            /// returned for 14252. Because of &amp;&amp;, the decrypt call runs only for rows whose
            /// QfID already matches. NoInlining keeps this method as its own frame instead of
            /// letting the JIT fold it into callers.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            internal bool Matches(QingBiaoData s)
            {
                return s.QfID == Reference.Fydm && s.Xmlb == NativeCryptoHelper.DecryptPayloadText(14252);
            }
        }
        /// <summary>
        /// Holds a Reference row. Both methods accept rows whose QfID equals Reference.Fydm, so
        /// Reference must be set first or the call throws NullReferenceException.
        /// </summary>
        private sealed class ChildItemClosure
        {
            public QingBiaoData Reference;
            public Func<QingBiaoData, bool> MatchPredicate;
            public Func<QingBiaoData, bool> AltMatchPredicate;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            internal bool MatchesCode(QingBiaoData s)
            {
                return s.QfID == Reference.Fydm;
            }

            /// <summary>
            /// Runs the same QfID test as MatchesCode, so either method gives the same answer for
            /// the same row.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            internal bool MatchesCodeCopy(QingBiaoData s)
            {
                return s.QfID == Reference.Fydm;
            }
        }
        /// <summary>
        /// Narrows the Fydm match by Xmlb. The primary method accepts the text for 14230 and the
        /// secondary the text for 14252, so one QfID group can be split into two subsets.
        /// </summary>
        private sealed class ChildRowContext4
        {
            public QingBiaoData Reference;
            public Func<QingBiaoData, bool> XmlbPredicate;
            public Func<QingBiaoData, bool> AltXmlbPredicate;

            /// <summary>
            /// QfID is checked before Xmlb, so &amp;&amp; skips the decrypt call whenever QfID
            /// differs.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            internal bool MatchesCodeXmlbPrimary(QingBiaoData s)
            {
                return s.QfID == Reference.Fydm && s.Xmlb == NativeCryptoHelper.DecryptPayloadText(14230);
            }

            /// <summary>
            /// Same shape as the primary test but with payload 14252, the same one
            /// FydmXmlFilter.Matches compares against.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            internal bool MatchesCodeXmlbSecondary(QingBiaoData s)
            {
                return s.QfID == Reference.Fydm && s.Xmlb == NativeCryptoHelper.DecryptPayloadText(14252);
            }
        }
        /// <summary>
        /// Same fields and tests as ChildItemClosure: both methods accept rows whose QfID equals
        /// Reference.Fydm, and both read Reference on every call.
        /// </summary>
        private sealed class ChildRowState
        {
            public QingBiaoData Reference;
            public Func<QingBiaoData, bool> MatchPredicate;
            public Func<QingBiaoData, bool> AltMatchPredicate;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            internal bool MatchesCode(QingBiaoData s)
            {
                return s.QfID == Reference.Fydm;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            internal bool MatchesCodeCopy(QingBiaoData s)
            {
                return s.QfID == Reference.Fydm;
            }
        }
        /// <summary>
        /// Joins a candidate row to Reference through DicData. The candidate's entry under the
        /// 39582 key must equal Reference's entry under the 18362 key, and only rows of type
        /// EnumSFPostFdlb are considered.
        /// </summary>
        private sealed class ChildRow2
        {
            public QingBiaoData Reference;
            public Func<QingBiaoData, bool> Predicate;

            /// <summary>
            /// DataType is tested first, so the two DicData lookups run only for EnumSFPostFdlb
            /// rows. Any other row returns false without its DicData being read.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            internal bool MatchesTypeTwoDicData(QingBiaoData o)
            {
                return o.DataType == EnumDataType.EnumSFPostFdlb &&
                    o.DicData[NativeCryptoHelper.DecryptPayloadText(39582)] == Reference.DicData[NativeCryptoHelper.DecryptPayloadText(18362)];
            }
        }
        /// <summary>
        /// Matches rows with Cslb 2 and QfID equal to Code. Code must be assigned before the
        /// predicate is used.
        /// </summary>
        private sealed class CategoryTwoCodeFilter
        {
            public String Code;
            public Func<QingBiaoData, bool> Predicate;

            /// <summary>
            /// Both conditions must hold. For Code "A", a row with Cslb 2 and QfID "A" passes,
            /// while a row with Cslb 1 and QfID "A" fails.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            internal bool MatchesCategoryTwoCode(QingBiaoData o)
            {
                return o.Cslb == 2 && o.QfID == Code;
            }
        }
        /// <summary>
        /// Same Cslb 2 and QfID test as CategoryTwoCodeFilter, but each instance keeps its own
        /// Code.
        /// </summary>
        private sealed class CategoryTwoSelectFilter
        {
            public String Code;
            public Func<QingBiaoData, bool> Predicate;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            internal bool MatchesCategoryTwoCode(QingBiaoData o)
            {
                return o.Cslb == 2 && o.QfID == Code;
            }
        }
        /// <summary>
        /// Carries one Code for two tests. MatchesTypeTwoCode restricts by DataType EnumSFPostFdlb
        /// and MatchesCategoryTwoCode by Cslb 2, and both also require QfID to equal Code.
        /// </summary>
        private sealed class ThirdCategoryFilter
        {
            public String Code;
            public Func<QingBiaoData, bool> TypePredicate;
            public Func<QingBiaoData, bool> CategoryPredicate;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            internal bool MatchesTypeTwoCode(QingBiaoData o)
            {
                return o.DataType == EnumDataType.EnumSFPostFdlb && o.QfID == Code;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            internal bool MatchesCategoryTwoCode(QingBiaoData o)
            {
                return o.Cslb == 2 && o.QfID == Code;
            }
        }
        /// <summary>
        /// Holds only a Code and one test, which requires DataType EnumSFPostFdlb and QfID equal to
        /// Code; it has no delegate field.
        /// </summary>
        private sealed class DataTypeTwoCodeFilter
        {
            public String Code;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            internal bool MatchesTypeTwoCode(QingBiaoData o)
            {
                return o.DataType == EnumDataType.EnumSFPostFdlb && o.QfID == Code;
            }
        }
        /// <summary>
        /// Another Cslb 2 holder whose test matches CategoryTwoCodeFilter's.
        /// </summary>
        private sealed class CategoryTwoLookupFilter
        {
            public String Code;
            public Func<QingBiaoData, bool> Predicate;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            internal bool MatchesCategoryTwoCode(QingBiaoData o)
            {
                return o.Cslb == 2 && o.QfID == Code;
            }
        }
        /// <summary>
        /// Same Cslb 2 and QfID test, bound to this instance's Code.
        /// </summary>
        private sealed class CategoryTwoFindFilter
        {
            public String Code;
            public Func<QingBiaoData, bool> Predicate;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            internal bool MatchesCategoryTwoCode(QingBiaoData o)
            {
                return o.Cslb == 2 && o.QfID == Code;
            }
        }
        /// <summary>
        /// Same Cslb 2 and QfID test as the other Cslb 2 holders.
        /// </summary>
        private sealed class CategoryTwoCheckFilter
        {
            public String Code;
            public Func<QingBiaoData, bool> Predicate;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            internal bool MatchesCategoryTwoCode(QingBiaoData o)
            {
                return o.Cslb == 2 && o.QfID == Code;
            }
        }
        /// <summary>
        /// Cslb 1 counterpart of the Cslb 2 filters: accepts rows with Cslb 1 and QfID equal to
        /// Code.
        /// </summary>
        private sealed class CategoryOneCodeFilter
        {
            public String Code;
            public Func<QingBiaoData, bool> Predicate;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            internal bool MatchesCategoryOneCode(QingBiaoData o)
            {
                return o.Cslb == 1 && o.QfID == Code;
            }
        }
        /// <summary>
        /// Same Cslb 1 test, but the code comes from Reference.Fydm. Reference is read at each
        /// call, so assigning a different Reference later changes which rows match.
        /// </summary>
        private sealed class CategoryOneReferenceFilter
        {
            public QingBiaoData Reference;
            public Func<QingBiaoData, bool> Predicate;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            internal bool MatchesCategoryOneCode(QingBiaoData o)
            {
                return o.Cslb == 1 && o.QfID == Reference.Fydm;
            }
        }
        /// <summary>
        /// Cslb 1 test against a stored Code, as in CategoryOneCodeFilter.
        /// </summary>
        private sealed class CategoryOneSelectFilter
        {
            public String Code;
            public Func<QingBiaoData, bool> Predicate;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            internal bool MatchesCategoryOneCode(QingBiaoData o)
            {
                return o.Cslb == 1 && o.QfID == Code;
            }
        }
        /// <summary>
        /// Cslb 1 test against Reference.Fydm, as in CategoryOneReferenceFilter.
        /// </summary>
        private sealed class CategoryOneRefFilter
        {
            public QingBiaoData Reference;
            public Func<QingBiaoData, bool> Predicate;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            internal bool MatchesCategoryOneCode(QingBiaoData o)
            {
                return o.Cslb == 1 && o.QfID == Reference.Fydm;
            }
        }
        /// <summary>
        /// Matches any row whose DicData entry under 39582 equals Reference's DicData entry under
        /// 18362. Unlike ChildRow2, it has no DataType check.
        /// </summary>
        private sealed class DicDataReferenceFilter
        {
            public QingBiaoData Reference;
            public Func<QingBiaoData, bool> Predicate;

            /// <summary>
            /// Both DicData lookups run on every call, one on the row and one on Reference.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            internal bool MatchesDicData(QingBiaoData o)
            {
                return o.DicData[NativeCryptoHelper.DecryptPayloadText(39582)] == Reference.DicData[NativeCryptoHelper.DecryptPayloadText(18362)];
            }
        }
        /// <summary>
        /// Holds a Code and a Level. MatchesCode and MatchesCodeCopy test QfID only, while
        /// MatchesCodeAndLevel also filters by Level.
        /// </summary>
        private sealed class CodeLevelFilter
        {
            public String Code;
            public int Level;
            public Func<QingBiaoData, bool> Predicate;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            internal bool MatchesCode(QingBiaoData o)
            {
                return o.QfID == Code;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            internal bool MatchesCodeCopy(QingBiaoData o)
            {
                return o.QfID == Code;
            }

            /// <summary>
            /// A row whose Level is -1 passes at any Level. With Level 2 and a matching QfID, a row
            /// at Level 2 passes, a row at Level -1 passes, and a row at Level 3 fails.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            internal bool MatchesCodeAndLevel(QingBiaoData o)
            {
                return o.QfID == Code && (o.Level == -1 || o.Level == Level);
            }
        }
        /// <summary>
        /// Same fields and tests as CodeLevelFilter, including the rule that -1 accepts any Level.
        /// </summary>
        private sealed class ChildRowScope
        {
            public String Code;
            public int Level;
            public Func<QingBiaoData, bool> Predicate;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            internal bool MatchesCode(QingBiaoData o)
            {
                return o.QfID == Code;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            internal bool MatchesCodeCopy(QingBiaoData o)
            {
                return o.QfID == Code;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            internal bool MatchesCodeAndLevel(QingBiaoData o)
            {
                // With Level 0, a row with the right QfID passes at Level 0 or -1 and fails at
                // Level 1.
                return o.QfID == Code && (o.Level == -1 || o.Level == Level);
            }
        }
        /// <summary>
        /// Matches rows whose DicData entry under 39582 equals Reference.Fydm, a code held directly
        /// on Reference rather than another row's DicData value.
        /// </summary>
        private sealed class ChildItemScope
        {
            public QingBiaoData Reference;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            internal bool MatchesDicDataKey(QingBiaoData o)
            {
                return o.DicData[NativeCryptoHelper.DecryptPayloadText(39582)] == Reference.Fydm;
            }

            /// <summary>
            /// Same key test as MatchesDicDataKey.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            internal bool MatchesDicDataKeyCopy(QingBiaoData o)
            {
                return o.DicData[NativeCryptoHelper.DecryptPayloadText(39582)] == Reference.Fydm;
            }
        }
        /// <summary>
        /// Combines a ChildItemScope key test with a Level test. KeyFilter must be non-null and
        /// have its Reference set before the predicate runs.
        /// </summary>
        private sealed class ChildRowWrapper
        {
            public int Level;
            public ChildItemScope KeyFilter;
            public Func<QingBiaoData, bool> Predicate;

            /// <summary>
            /// Reads the code through KeyFilter.Reference at each call, so the result follows
            /// whatever Reference its ChildItemScope holds at that moment. A row Level of -1 passes
            /// at any Level, as in CodeLevelFilter.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            internal bool MatchesDicDataKeyAndLevel(QingBiaoData o)
            {
                return o.DicData[NativeCryptoHelper.DecryptPayloadText(39582)] == KeyFilter.Reference.Fydm && (o.Level == -1 || o.Level == Level);
            }
        }
        /// <summary>
        /// Same DicData join as DicDataReferenceFilter: the row's 39582 entry against Reference's
        /// 18362 entry, with no DataType restriction.
        /// </summary>
        private sealed class ChildRowContext
        {
            public QingBiaoData Reference;
            public Func<QingBiaoData, bool> Predicate;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            internal bool MatchesDicData(QingBiaoData o)
            {
                return o.DicData[NativeCryptoHelper.DecryptPayloadText(39582)] == Reference.DicData[NativeCryptoHelper.DecryptPayloadText(18362)];
            }
        }
        /// <summary>
        /// Same DicData join again, with its own Reference.
        /// </summary>
        private sealed class DicDataValueFilter
        {
            public QingBiaoData Reference;
            public Func<QingBiaoData, bool> Predicate;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            internal bool MatchesDicData(QingBiaoData o)
            {
                return o.DicData[NativeCryptoHelper.DecryptPayloadText(39582)] == Reference.DicData[NativeCryptoHelper.DecryptPayloadText(18362)];
            }
        }
        /// <summary>
        /// Code-based mix of tests. MatchesCodeXmlb adds an Xmlb check against the text for 14214,
        /// while the other three mirror CodeLevelFilter.
        /// </summary>
        private sealed class CodeXmlbLevelFilter
        {
            public String Code;
            public int Level;
            public Func<QingBiaoData, bool> Predicate;
            public Func<QingBiaoData, bool> AltPredicate;

            /// <summary>
            /// QfID is compared first, so the decrypt call runs only for rows that already have the
            /// matching code.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            internal bool MatchesCodeXmlb(QingBiaoData o)
            {
                return o.QfID == Code && o.Xmlb == NativeCryptoHelper.DecryptPayloadText(14214);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            internal bool MatchesCode(QingBiaoData o)
            {
                return o.QfID == Code;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            internal bool MatchesCodeCopy(QingBiaoData o)
            {
                return o.QfID == Code;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            internal bool MatchesCodeAndLevel(QingBiaoData o)
            {
                // Same Level rule as CodeLevelFilter: row Level -1 or an exact match on Level.
                return o.QfID == Code && (o.Level == -1 || o.Level == Level);
            }
        }
        /// <summary>
        /// Reference-based form of MatchesCodeXmlb: QfID is compared with Reference.Fydm and Xmlb
        /// with the text for 14214.
        /// </summary>
        private sealed class ChildRowContext2
        {
            public QingBiaoData Reference;
            public Func<QingBiaoData, bool> Predicate;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            internal bool MatchesReferenceCodeXmlb(QingBiaoData o)
            {
                return o.QfID == Reference.Fydm && o.Xmlb == NativeCryptoHelper.DecryptPayloadText(14214);
            }
        }
        /// <summary>
        /// Finds rows of type Rcj that share Reference's Bh. DataType is checked first, so Bh is
        /// compared only on Rcj rows.
        /// </summary>
        private sealed class DataTypeTenBhFilter
        {
            public QingBiaoData Reference;
            public Func<QingBiaoData, bool> Predicate;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            internal bool MatchesDataTypeTenBh(QingBiaoData o)
            {
                return o.DataType == EnumDataType.Rcj && o.Bh == Reference.Bh;
            }
        }
        /// <summary>
        /// Same Rcj and Bh test as DataTypeTenBhFilter, with its own Reference.
        /// </summary>
        private sealed class DataTypeTenBhSelector
        {
            public QingBiaoData Reference;
            public Func<QingBiaoData, bool> Predicate;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            internal bool MatchesDataTypeTenBh(QingBiaoData o)
            {
                return o.DataType == EnumDataType.Rcj && o.Bh == Reference.Bh;
            }
        }
        private sealed partial class BhReferenceHolder
        {
            public QingBiaoData Reference;
            public Func<QingBiaoData, bool> Predicate;
        }
    }
}
