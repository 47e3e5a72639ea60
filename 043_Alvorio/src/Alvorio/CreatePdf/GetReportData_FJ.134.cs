/*
 * Defines small nested classes inside GetReportData_FJ, each holding one QingBiaoData anchor in a
 * public field and offering predicate methods that test other QingBiaoData items or ReportRow
 * entries against it. Most predicates compare an item's RcjId with the anchor's RcjId. Many also
 * require the item's Rcjlb, Dw or a DicData entry to equal or differ from texts returned by
 * NativeCryptoHelper.DecryptPayloadText for fixed keys. Each constructor in this file calls
 * Bootstrap.Initialize and sets no anchor, so the caller must assign the anchor field before
 * calling any predicate, since every predicate reads it. The texts are fetched again on every
 * call, and the && and || short-circuiting decides which of them are fetched.
 */
using System.Runtime.CompilerServices;
using Core;
using DataBaseInterFace.Model;
using Resources;

namespace Alvorio.CreatePdf
{
	internal partial class GetReportData_FJ
	{
		private sealed partial class FbfxItemClosure
		{
			/// <summary>
			/// Holds for an item that shares AnchorA's RcjId and whose Rcjlb equals the key-14230
			/// text. Because of &amp;&amp;, that text is fetched only after the RcjId test has
			/// passed.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool Matches(QingBiaoData p)
			{
				return p.RcjId == this.AnchorA.RcjId && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14230);
			}
		}

		/// <summary>
		/// Wraps one QingBiaoData in AnchorB so that Matches can be passed around as a
		/// single-argument test. The same shape repeats in the classes below under other anchor
		/// names.
		/// </summary>
		private sealed class CsxmItemClosure
		{
			/// <summary>
			/// Assigned by the caller after construction. Matches reads its RcjId on every call.
			/// </summary>
			public QingBiaoData AnchorB;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public CsxmItemClosure()
			{
				// Runs before the instance is returned, so Bootstrap.Initialize has already run by
				// the time the caller can set AnchorB.
				Bootstrap.Initialize();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool Matches(QingBiaoData p)
			{
				// Same test as FbfxItemClosure.Matches, but against AnchorB. An item with
				// AnchorB's RcjId and any other Rcjlb returns false.
				return p.RcjId == this.AnchorB.RcjId && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14230);
			}
		}

		/// <summary>
		/// Pairs AnchorC with the same RcjId plus key-14230 kind test.
		/// </summary>
		private sealed class FbfxRowMatchContext
		{
			public QingBiaoData AnchorC;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public FbfxRowMatchContext()
			{
				Bootstrap.Initialize();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool Matches(QingBiaoData p)
			{
				return p.RcjId == this.AnchorC.RcjId && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14230);
			}
		}

		private sealed class CsxmRowMatchContext
		{
			public QingBiaoData AnchorD;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public CsxmRowMatchContext()
			{
				Bootstrap.Initialize();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool Matches(QingBiaoData p)
			{
				return p.RcjId == this.AnchorD.RcjId && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14230);
			}
		}

		private sealed class IdKindMatcherE
		{
			public QingBiaoData AnchorE;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public IdKindMatcherE()
			{
				Bootstrap.Initialize();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool Matches(QingBiaoData p)
			{
				return p.RcjId == this.AnchorE.RcjId && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14230);
			}
		}

		private sealed class DetailMatchContext
		{
			public QingBiaoData AnchorF;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public DetailMatchContext()
			{
				Bootstrap.Initialize();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool Matches(QingBiaoData p)
			{
				return p.RcjId == this.AnchorF.RcjId && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14230);
			}
		}

		private sealed class TwoKindMatcher
		{
			public QingBiaoData AnchorG;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public TwoKindMatcher()
			{
				Bootstrap.Initialize();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesEitherKind(QingBiaoData p)
			{
				// True when the item shares AnchorG's RcjId and its Rcjlb equals either the
				// key-14214 or the key-14274 text. The second text is fetched only if the first
				// comparison fails.
				return p.RcjId == this.AnchorG.RcjId && (p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14214) || p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14274));
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesActiveKind(QingBiaoData p)
			{
				// Needs three things: AnchorG's RcjId, an Rcjlb equal to the key-14194 text, and a
				// Dw equal to neither the key-16838 nor the key-27654 text. Trace: an item with
				// the right RcjId and kind but Dw equal to the key-16838 text gives true && true
				// && (false && …), which is false.
				return p.RcjId == this.AnchorG.RcjId && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14194) && (p.Dw != NativeCryptoHelper.DecryptPayloadText(16838) && p.Dw != NativeCryptoHelper.DecryptPayloadText(27654));
			}
		}

		private sealed class DicFlagMatcher
		{
			public QingBiaoData AnchorH;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public DicFlagMatcher()
			{
				Bootstrap.Initialize();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesFlaggedKind(QingBiaoData p)
			{
				// Checks RcjId first, then compares the DicData entry under the key-59882 text
				// with the key-11482 text, then compares Rcjlb with four kind texts (keys 14214,
				// 14230, 14252, 14274). Because && short-circuits, DicData is indexed only for
				// items that already share AnchorH's RcjId.
				return p.RcjId == this.AnchorH.RcjId && p.DicData[NativeCryptoHelper.DecryptPayloadText(59882)] == NativeCryptoHelper.DecryptPayloadText(11482) && (p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14214) || p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14230) || p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14252) || p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14274));
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesId(QingBiaoData p)
			{
				// Drops every kind and DicData condition, so any item with AnchorH's RcjId passes
				// whatever its Rcjlb.
				return p.RcjId == this.AnchorH.RcjId;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesRowId(GetReportData_FJ.ReportRow x)
			{
				// Applies the same id to ReportRow entries by comparing their RecordId with
				// AnchorH's RcjId, so rows and QingBiaoData items can be matched against one
				// anchor.
				return x.RecordId == this.AnchorH.RcjId;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesRowIdAlt(GetReportData_FJ.ReportRow x)
			{
				// Returns the same result as MatchesRowId for every row.
				return x.RecordId == this.AnchorH.RcjId;
			}
		}

		/// <summary>
		/// Id-only matcher over both input types. Matches and MatchesRow both use AnchorI's RcjId
		/// as their single criterion.
		/// </summary>
		private sealed class RecordIdMatcher
		{
			public QingBiaoData AnchorI;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public RecordIdMatcher()
			{
				Bootstrap.Initialize();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool Matches(QingBiaoData p)
			{
				return p.RcjId == this.AnchorI.RcjId;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesRow(GetReportData_FJ.ReportRow x)
			{
				return x.RecordId == this.AnchorI.RcjId;
			}
		}

		private sealed class CurrentItemFilter
		{
			public QingBiaoData AnchorJ;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public CurrentItemFilter()
			{
				Bootstrap.Initialize();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool Matches(QingBiaoData p)
			{
				// Accepts the two kinds for keys 14214 and 14274, the same pair as
				// TwoKindMatcher.MatchesEitherKind, for items sharing AnchorJ's RcjId.
				return p.RcjId == this.AnchorJ.RcjId && (p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14214) || p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14274));
			}
		}

		private sealed class ChildItemFilter
		{
			public QingBiaoData AnchorK;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public ChildItemFilter()
			{
				Bootstrap.Initialize();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool Matches(QingBiaoData p)
			{
				// Has no kind test, so it accepts every item with AnchorK's RcjId.
				return p.RcjId == this.AnchorK.RcjId;
			}
		}

		/// <summary>
		/// Its predicates match those of DicFlagMatcher and DicFlagRecordMatcher text for text,
		/// read against AnchorL.
		/// </summary>
		private sealed class DicFlagKindMatcher
		{
			public QingBiaoData AnchorL;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public DicFlagKindMatcher()
			{
				Bootstrap.Initialize();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesFlaggedKind(QingBiaoData p)
			{
				return p.RcjId == this.AnchorL.RcjId && p.DicData[NativeCryptoHelper.DecryptPayloadText(59882)] == NativeCryptoHelper.DecryptPayloadText(11482) && (p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14214) || p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14230) || p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14252) || p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14274));
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesId(QingBiaoData p)
			{
				return p.RcjId == this.AnchorL.RcjId;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesRowId(GetReportData_FJ.ReportRow x)
			{
				return x.RecordId == this.AnchorL.RcjId;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesRowIdAlt(GetReportData_FJ.ReportRow x)
			{
				return x.RecordId == this.AnchorL.RcjId;
			}
		}

		private sealed class IdOnlyMatcherC
		{
			public QingBiaoData AnchorM;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public IdOnlyMatcherC()
			{
				Bootstrap.Initialize();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool Matches(QingBiaoData p)
			{
				// A QingBiaoData passes Matches and a ReportRow passes MatchesRow only when the
				// item's RcjId or the row's RecordId equals AnchorM's RcjId.
				return p.RcjId == this.AnchorM.RcjId;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesRow(GetReportData_FJ.ReportRow x)
			{
				return x.RecordId == this.AnchorM.RcjId;
			}
		}

		private sealed class IdKindMatcherM
		{
			public QingBiaoData AnchorN;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public IdKindMatcherM()
			{
				Bootstrap.Initialize();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool Matches(QingBiaoData p)
			{
				// Like the other single-kind matchers, requires both RcjId equality with AnchorN
				// and an Rcjlb equal to the key-14230 text.
				return p.RcjId == this.AnchorN.RcjId && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14230);
			}
		}

		private sealed class IdKindMatcherN
		{
			public QingBiaoData AnchorO;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public IdKindMatcherN()
			{
				Bootstrap.Initialize();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool Matches(QingBiaoData p)
			{
				return p.RcjId == this.AnchorO.RcjId && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14230);
			}
		}

		private sealed class IdKindMatcherO
		{
			public QingBiaoData AnchorP;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public IdKindMatcherO()
			{
				Bootstrap.Initialize();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool Matches(QingBiaoData p)
			{
				return p.RcjId == this.AnchorP.RcjId && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14230);
			}
		}

		private sealed class IdKindMatcherP
		{
			public QingBiaoData AnchorQ;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public IdKindMatcherP()
			{
				Bootstrap.Initialize();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool Matches(QingBiaoData p)
			{
				return p.RcjId == this.AnchorQ.RcjId && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14230);
			}
		}

		private sealed class IdKindMatcherQ
		{
			public QingBiaoData AnchorR;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public IdKindMatcherQ()
			{
				Bootstrap.Initialize();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool Matches(QingBiaoData p)
			{
				return p.RcjId == this.AnchorR.RcjId && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14230);
			}
		}

		private sealed class IdKindMatcherR
		{
			public QingBiaoData AnchorS;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public IdKindMatcherR()
			{
				Bootstrap.Initialize();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool Matches(QingBiaoData p)
			{
				return p.RcjId == this.AnchorS.RcjId && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14230);
			}
		}

		/// <summary>
		/// Carries the same two predicates as TwoKindMatcher, read against AnchorT.
		/// </summary>
		private sealed class ItemMatcher2
		{
			public QingBiaoData AnchorT;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public ItemMatcher2()
			{
				Bootstrap.Initialize();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesEitherKind(QingBiaoData p)
			{
				return p.RcjId == this.AnchorT.RcjId && (p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14214) || p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14274));
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesActiveKind(QingBiaoData p)
			{
				// Example: an item with the key-14194 kind and a Dw equal to the key-27654 text
				// fails on the last test. The same item with any other Dw passes.
				return p.RcjId == this.AnchorT.RcjId && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14194) && (p.Dw != NativeCryptoHelper.DecryptPayloadText(16838) && p.Dw != NativeCryptoHelper.DecryptPayloadText(27654));
			}
		}

		private sealed class DicFlagRecordMatcher
		{
			public QingBiaoData AnchorU;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public DicFlagRecordMatcher()
			{
				Bootstrap.Initialize();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesFlaggedKind(QingBiaoData p)
			{
				// Checks the id first, then the DicData flag, then the four kinds. The kind texts
				// are fetched in order until one equals Rcjlb.
				return p.RcjId == this.AnchorU.RcjId && p.DicData[NativeCryptoHelper.DecryptPayloadText(59882)] == NativeCryptoHelper.DecryptPayloadText(11482) && (p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14214) || p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14230) || p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14252) || p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14274));
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesId(QingBiaoData p)
			{
				return p.RcjId == this.AnchorU.RcjId;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesRowId(GetReportData_FJ.ReportRow x)
			{
				return x.RecordId == this.AnchorU.RcjId;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesRowIdAlt(GetReportData_FJ.ReportRow x)
			{
				return x.RecordId == this.AnchorU.RcjId;
			}
		}

		private sealed class DicIdMatcher
		{
			public QingBiaoData AnchorV;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public DicIdMatcher()
			{
				Bootstrap.Initialize();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool Matches(QingBiaoData p)
			{
				// Unlike the other matchers, compares the item's RcjId with the anchor's DicData
				// entry under the key-27326 text, not with the anchor's own RcjId.
				return p.RcjId == this.AnchorV.DicData[NativeCryptoHelper.DecryptPayloadText(27326)];
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesRow(GetReportData_FJ.ReportRow x)
			{
				// Row version of the same lookup. The anchor's DicData is indexed again for each
				// row tested.
				return x.RecordId == this.AnchorV.DicData[NativeCryptoHelper.DecryptPayloadText(27326)];
			}
		}

		private sealed class KindPairMatcher2
		{
			public QingBiaoData AnchorW;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public KindPairMatcher2()
			{
				Bootstrap.Initialize();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool Matches(QingBiaoData p)
			{
				// Same two-kind test as CurrentItemFilter, against AnchorW.
				return p.RcjId == this.AnchorW.RcjId && (p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14214) || p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14274));
			}
		}

		private sealed partial class ChildRowMatch
		{
			public QingBiaoData AnchorX;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public ChildRowMatch()
			{
				Bootstrap.Initialize();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool Matches(QingBiaoData p)
			{
				// Same flag-and-kind test as DicFlagMatcher.MatchesFlaggedKind, against AnchorX.
				// An item with the right RcjId and one of the four kinds still fails if its
				// DicData flag differs from the key-11482 text.
				return p.RcjId == this.AnchorX.RcjId && p.DicData[NativeCryptoHelper.DecryptPayloadText(59882)] == NativeCryptoHelper.DecryptPayloadText(11482) && (p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14214) || p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14230) || p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14252) || p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14274));
			}
		}
	}
}
