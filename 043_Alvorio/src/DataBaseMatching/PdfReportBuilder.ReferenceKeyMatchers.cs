/*
 * Supplies predicate methods that decide whether a QingBiaoData item matches a stored reference
 * item, in the shape of Func<QingBiaoData, bool> filters. Each context class holds the reference
 * item, and its method compares the candidate's DicData entry under one looked-up key with the
 * reference's DicData entry under another looked-up key. The typed variants first require the
 * candidate's DataType to be Signature. The reference has to be assigned before a method is used
 * as a predicate, since every method reads it on each call.
 */
using System;
using System.Runtime.CompilerServices;
using DataBaseInterFace.Model;
using AGl8yXvW02Wev9P3wRO;

namespace DataBaseMatching
{
    internal partial class PdfReportBuilder
    {
        private sealed partial class ReferenceKeyContext
        {
            /// <summary>
            /// NoInlining keeps the JIT from folding this method into its callers, so it stays a
            /// separate call frame. The result depends only on the candidate and the reference, so
            /// repeated calls with the same inputs give the same answer.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool MatchesReferenceKey(QingBiaoData o)
            {
                return o.DicData[StringTable.AioakhsemS(28594)] == Reference.DicData[StringTable.AioakhsemS(28606)];
            }
        }

        private sealed class ReferenceKeyPredicateContext
        {
            /// <summary>
            /// The item every candidate is compared against. It is read on every call to the match
            /// method, so replacing it changes what later calls accept.
            /// </summary>
            public QingBiaoData Reference;

            public Func<QingBiaoData, bool> KeyPredicate;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool MatchesReferenceKeyCopy(QingBiaoData o)
            {
                return o.DicData[StringTable.AioakhsemS(28594)] == Reference.DicData[StringTable.AioakhsemS(28606)];
            }
        }

        private sealed class ReferenceKeyPredicateSecondContext
        {
            public QingBiaoData Reference;

            public Func<QingBiaoData, bool> KeyPredicate;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool MatchesReferenceKeySecond(QingBiaoData o)
            {
                return o.DicData[StringTable.AioakhsemS(28594)] == Reference.DicData[StringTable.AioakhsemS(28606)];
            }
        }

        private sealed class ReferenceKeyPredicateThirdContext
        {
            public QingBiaoData Reference;

            public Func<QingBiaoData, bool> KeyPredicate;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool MatchesReferenceKeyThird(QingBiaoData o)
            {
                return o.DicData[StringTable.AioakhsemS(28594)] == Reference.DicData[StringTable.AioakhsemS(28606)];
            }
        }

        /// <summary>
        /// Uses the same key comparison as the other contexts but adds a type gate. Its six match
        /// methods share one body, so any of them gives the same result for the same candidate and
        /// reference.
        /// </summary>
        private sealed class TypedReferenceMatchContext
        {
            public QingBiaoData Reference;

            public Func<QingBiaoData, bool> CachedPredicateOne;

            public Func<QingBiaoData, bool> CachedPredicateTwo;

            public Func<QingBiaoData, bool> CachedPredicateThree;

            public Func<QingBiaoData, bool> CachedPredicateFour;

            public Func<QingBiaoData, bool> CachedPredicateFive;

            public Func<QingBiaoData, bool> CachedPredicateSix;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool MatchesTypedReference(QingBiaoData o)
            {
                // The && short-circuits: an item whose DataType is not Signature returns false
                // without either DicData lookup, so only Signature items need to carry the key
                // entry.
                return o.DataType == EnumDataType.Signature && o.DicData[StringTable.AioakhsemS(28594)] == Reference.DicData[StringTable.AioakhsemS(28606)];
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool MatchesTypedReferenceSecond(QingBiaoData o)
            {
                return o.DataType == EnumDataType.Signature && o.DicData[StringTable.AioakhsemS(28594)] == Reference.DicData[StringTable.AioakhsemS(28606)];
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool MatchesTypedReferenceThird(QingBiaoData o)
            {
                return o.DataType == EnumDataType.Signature && o.DicData[StringTable.AioakhsemS(28594)] == Reference.DicData[StringTable.AioakhsemS(28606)];
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool MatchesTypedReferenceFourth(QingBiaoData o)
            {
                return o.DataType == EnumDataType.Signature && o.DicData[StringTable.AioakhsemS(28594)] == Reference.DicData[StringTable.AioakhsemS(28606)];
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool MatchesTypedReferenceFifth(QingBiaoData o)
            {
                return o.DataType == EnumDataType.Signature && o.DicData[StringTable.AioakhsemS(28594)] == Reference.DicData[StringTable.AioakhsemS(28606)];
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool MatchesTypedReferenceSixth(QingBiaoData o)
            {
                return o.DataType == EnumDataType.Signature && o.DicData[StringTable.AioakhsemS(28594)] == Reference.DicData[StringTable.AioakhsemS(28606)];
            }
        }

        /// <summary>
        /// Uses the same single-key comparison as the other key contexts: a candidate matches when
        /// its looked-up entry equals the reference's.
        /// </summary>
        private sealed class ReferenceKeyPredicateFourthContext
        {
            public QingBiaoData Reference;

            public Func<QingBiaoData, bool> KeyPredicate;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool MatchesReferenceKeyFourth(QingBiaoData o)
            {
                return o.DicData[StringTable.AioakhsemS(28594)] == Reference.DicData[StringTable.AioakhsemS(28606)];
            }
        }
    }
}
