/*
 * Supplies yes-or-no tests over QingBiaoData records, plus a few over ReportData and ReportRow.
 * PredicateCache holds no fields, so each of its tests depends only on DataType, Cslb or Sublb of
 * the record passed in. Each of the other small classes holds one record in a public field, and
 * its methods compare candidates against that record's RcjId, Rcjlb, Dw or DicData entries. The
 * methods read that field when they run, so it must be assigned first; reassigning it changes
 * every later result. Every method is marked NoInlining, which stops the JIT from inlining it into
 * its caller.
 */
using DataBaseInterFace.Model;
using Resources;
using System;

namespace Alvorio.CreatePdf
{
	internal partial class GetReportData_FJ
	{
		private sealed partial class PredicateCache
		{
			/// <summary>
			/// Passes only when both tests hold. A Type1 record with Cslb 2 passes, while Type1
			/// with Cslb 3 or Type6 with Cslb 2 fails. TypeOneAtLevelTwoRow, TypeOneAtLevelTwoEntry
			/// and TypeOneAtLevelTwoCell each repeat this test in their own body, so editing one
			/// does not change the others.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool TypeOneAtLevelTwo(QingBiaoData o)
			{
				return o.DataType == EnumDataType.Type1 && o.Cslb == 2;
			}

			/// <summary>
			/// Checks DataType alone, so a Type1 record passes at any Cslb. IsTypeOneEntry,
			/// IsTypeOneRow, IsTypeOneSlot, IsTypeOneGroup, IsTypeOneCell, IsTypeOneItem and
			/// IsTypeOneSection each carry an identical body.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool HasTypeOne(QingBiaoData o)
			{
				return o.DataType == EnumDataType.Type1;
			}

			/// <summary>
			/// Checks Cslb alone, so a record of any DataType with Cslb 2 passes. HasLevelTwoSlot,
			/// HasLevelTwoItem and HasLevelTwoSection hold the same test.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool HasLevelTwo(QingBiaoData o)
			{
				return o.Cslb == 2;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool IsTypeOneEntry(QingBiaoData o)
			{
				return o.DataType == EnumDataType.Type1;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool IsTypeOneRow(QingBiaoData o)
			{
				return o.DataType == EnumDataType.Type1;
			}

			/// <summary>
			/// Same combined test as TypeOneAtLevelTwo: both the DataType check and the Cslb check
			/// must be true.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool TypeOneAtLevelTwoRow(QingBiaoData o)
			{
				return o.DataType == EnumDataType.Type1 && o.Cslb == 2;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool IsTypeOneSlot(QingBiaoData o)
			{
				return o.DataType == EnumDataType.Type1;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool HasLevelTwoSlot(QingBiaoData o)
			{
				return o.Cslb == 2;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool IsTypeOneGroup(QingBiaoData o)
			{
				return o.DataType == EnumDataType.Type1;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool IsTypeOneCell(QingBiaoData o)
			{
				return o.DataType == EnumDataType.Type1;
			}

			/// <summary>
			/// An exact match on Type6, with no level check. IsTypeSixEntry, IsTypeSixItem and
			/// IsTypeSixRow hold the same test.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool IsTypeSix(QingBiaoData o)
			{
				return o.DataType == EnumDataType.Type6;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool IsTypeSixEntry(QingBiaoData o)
			{
				return o.DataType == EnumDataType.Type6;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool TypeOneAtLevelTwoEntry(QingBiaoData o)
			{
				return o.DataType == EnumDataType.Type1 && o.Cslb == 2;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool IsTypeOneItem(QingBiaoData o)
			{
				return o.DataType == EnumDataType.Type1;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool HasLevelTwoItem(QingBiaoData o)
			{
				return o.Cslb == 2;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool IsTypeSixItem(QingBiaoData o)
			{
				return o.DataType == EnumDataType.Type6;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool IsTypeSixRow(QingBiaoData o)
			{
				return o.DataType == EnumDataType.Type6;
			}

			/// <summary>
			/// Reads only Sublb, so Cslb and DataType have no effect on the result.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool HasSubLevelOne(QingBiaoData o)
			{
				return o.Sublb == 1;
			}

			/// <summary>
			/// A Cslb 1 record passes unless its Sublb is 1. For example, Cslb 1 with Sublb 0
			/// passes, Cslb 1 with Sublb 1 fails, and Cslb 2 with Sublb 0 fails at the first test.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool LevelOneNotSubOne(QingBiaoData o)
			{
				return o.Cslb == 1 && !(o.Sublb == 1);
			}

			/// <summary>
			/// The tests from here on each compare DataType with a single enum value and ignore
			/// Cslb and Sublb.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool IsTypeNine(QingBiaoData s)
			{
				return s.DataType == EnumDataType.Type9;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool IsTypeTen(QingBiaoData s)
			{
				return s.DataType == EnumDataType.Type10;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool IsTypeEleven(QingBiaoData s)
			{
				return s.DataType == EnumDataType.Type11;
			}

			/// <summary>
			/// Type101 is tested the same way by IsTypeHundredOneRow, IsTypeHundredOneEntry,
			/// IsTypeHundredOneItem and IsTypeHundredOneCell.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool IsTypeHundredOne(QingBiaoData s)
			{
				return s.DataType == EnumDataType.Type101;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool IsTypeSixteen(QingBiaoData s)
			{
				return s.DataType == EnumDataType.Type16;
			}

			/// <summary>
			/// The Row variants repeat the single-value DataType tests above, taking the record as
			/// p instead of s.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool IsTypeNineRow(QingBiaoData p)
			{
				return p.DataType == EnumDataType.Type9;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool IsTypeTenRow(QingBiaoData p)
			{
				return p.DataType == EnumDataType.Type10;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool IsTypeElevenRow(QingBiaoData p)
			{
				return p.DataType == EnumDataType.Type11;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool IsTypeHundredOneRow(QingBiaoData p)
			{
				return p.DataType == EnumDataType.Type101;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool IsTypeHundredOneEntry(QingBiaoData p)
			{
				return p.DataType == EnumDataType.Type101;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool IsTypeHundredOneItem(QingBiaoData p)
			{
				return p.DataType == EnumDataType.Type101;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool IsTypeHundredOneCell(QingBiaoData p)
			{
				return p.DataType == EnumDataType.Type101;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool IsTypeSixteenRow(QingBiaoData p)
			{
				return p.DataType == EnumDataType.Type16;
			}

			/// <summary>
			/// The combined Type1 and Cslb 2 test again: a Type1 record at any other Cslb is
			/// rejected.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool TypeOneAtLevelTwoCell(QingBiaoData o)
			{
				return o.DataType == EnumDataType.Type1 && o.Cslb == 2;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool IsTypeOneSection(QingBiaoData o)
			{
				return o.DataType == EnumDataType.Type1;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool HasLevelTwoSection(QingBiaoData o)
			{
				return o.Cslb == 2;
			}
		}

		/// <summary>
		/// Matches a candidate against an id stored as text in the captured record's DicData,
		/// instead of against that record's own RcjId.
		/// </summary>
		private sealed class ItemMatcher
		{
			/// <summary>
			/// Must be set before MatchesRecordId runs. The method dereferences it on each call, so
			/// a null value throws NullReferenceException.
			/// </summary>
			public QingBiaoData IdRecord;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool MatchesRecordId(QingBiaoData o)
			{
				// The candidate's RcjId is turned into text with ToString and compared with C#
				// string equality, which is ordinal and case-sensitive. The DicData value must
				// therefore equal that text exactly, with no extra spaces or different letter
				// case. The key is fetched through NativeCryptoHelper on every call.
				return o.RcjId.ToString() == IdRecord.DicData[NativeCryptoHelper.DecryptPayloadText(29240)];
			}
		}

		private sealed class RecordIdDictMatcher
		{
			/// <summary>
			/// Same test as ItemMatcher.MatchesRecordId, reading the stored id text from
			/// DictRecord.
			/// </summary>
			public QingBiaoData DictRecord;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool MatchesDictRecordId(QingBiaoData o)
			{
				return o.RcjId.ToString() == DictRecord.DicData[NativeCryptoHelper.DecryptPayloadText(29240)];
			}
		}

		/// <summary>
		/// Captures the level that MatchesLevel compares against. The LevelFilter field is not read
		/// by MatchesLevel.
		/// </summary>
		private sealed class LevelMatcher
		{
			public int TargetLevel;

			public Func<ReportData, bool> LevelFilter;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool MatchesLevel(ReportData p)
			{
				// Both tests must hold. With TargetLevel 3, a row with Lb 2 and Level 3 passes,
				// while Lb 1 and Level 3, or Lb 2 and Level 4, fails.
				return p.Lb == 2 && p.Level == TargetLevel;
			}
		}

		/// <summary>
		/// Matches candidates that share the captured record's RcjId and carry one particular Rcjlb
		/// text. ChildRowMatcher, ChildItemMatcher2, ListItemMatcher, SameIdTypeVerifier and
		/// ItemFilter apply the same test and differ only in their field name.
		/// </summary>
		private sealed class SameIdTypeMatcher
		{
			public QingBiaoData SameIdRecord;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool MatchesSameIdAndType(QingBiaoData p)
			{
				// The id comparison runs first, and && short-circuits. NativeCryptoHelper is
				// therefore called only for candidates whose RcjId already matches.
				return p.RcjId == SameIdRecord.RcjId && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14230);
			}
		}

		private sealed class ChildRowMatcher
		{
			public QingBiaoData CheckRecord;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool MatchesSameIdAndTypeCheck(QingBiaoData p)
			{
				return p.RcjId == CheckRecord.RcjId && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14230);
			}
		}

		private sealed class ChildItemMatcher2
		{
			public QingBiaoData TestRecord;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool MatchesSameIdAndTypeTest(QingBiaoData p)
			{
				return p.RcjId == TestRecord.RcjId && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14230);
			}
		}

		private sealed class ListItemMatcher
		{
			public QingBiaoData ProbeRecord;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool MatchesSameIdAndTypeProbe(QingBiaoData p)
			{
				return p.RcjId == ProbeRecord.RcjId && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14230);
			}
		}

		private sealed class SameIdTypeVerifier
		{
			public QingBiaoData VerifyRecord;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool MatchesSameIdAndTypeVerify(QingBiaoData p)
			{
				return p.RcjId == VerifyRecord.RcjId && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14230);
			}
		}

		private sealed class ItemFilter
		{
			public QingBiaoData CheckOneRecord;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool MatchesSameIdAndTypeCheckOne(QingBiaoData p)
			{
				return p.RcjId == CheckOneRecord.RcjId && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14230);
			}
		}

		/// <summary>
		/// Two tests share one captured record: one accepts either of two Rcjlb texts, the other
		/// accepts a third Rcjlb text while excluding two Dw values.
		/// </summary>
		private sealed class ItemHolder
		{
			public QingBiaoData StateRecord;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool MatchesStateTypes(QingBiaoData p)
			{
				// The parentheses are required. Without them && binds tighter than ||, so a record
				// with a different RcjId but the second Rcjlb text would also pass.
				return p.RcjId == StateRecord.RcjId && (p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14214) || p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14274));
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool MatchesStateTypeFilter(QingBiaoData p)
			{
				// All four conditions must hold. The id and Rcjlb must match, and Dw must differ
				// from both excluded texts, so a record whose Dw equals either one is rejected
				// even when its id and Rcjlb match.
				return p.RcjId == StateRecord.RcjId && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14194) && p.Dw != NativeCryptoHelper.DecryptPayloadText(16838) && p.Dw != NativeCryptoHelper.DecryptPayloadText(27654);
			}
		}

		/// <summary>
		/// Holds one record so that QingBiaoData candidates and ReportRow entries can be matched
		/// against the same RcjId. The ReportRow tests compare RecordId with that id.
		/// </summary>
		private sealed class ItemMatchContext
		{
			public QingBiaoData StateRecordMatch;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool MatchesDicStateTypes(QingBiaoData p)
			{
				// Checked in order: the id first, then the DicData entry, then Rcjlb against four
				// accepted texts. Short-circuiting means DicData is read only for records with a
				// matching id.
				return p.RcjId == StateRecordMatch.RcjId && p.DicData[NativeCryptoHelper.DecryptPayloadText(59882)] == NativeCryptoHelper.DecryptPayloadText(11482) && (p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14214) || p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14230) || p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14252) || p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14274));
			}

			/// <summary>
			/// Matches by id alone, so any Rcjlb or DicData content passes.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool MatchesSameId(QingBiaoData p)
			{
				return p.RcjId == StateRecordMatch.RcjId;
			}

			/// <summary>
			/// MatchesReportRecordId and MatchesReportRecordKey have the same body, and both
			/// compare a row's RecordId with the captured RcjId.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool MatchesReportRecordId(ReportRow x)
			{
				return x.RecordId == StateRecordMatch.RcjId;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool MatchesReportRecordKey(ReportRow x)
			{
				return x.RecordId == StateRecordMatch.RcjId;
			}
		}

		/// <summary>
		/// Captures a reference record and matches QingBiaoData records by RcjId and ReportRow
		/// entries by RecordId.
		/// </summary>
		private sealed class CounterpartMatch
		{
			public QingBiaoData ReferenceRecordItem;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool MatchesRecordReference(QingBiaoData p)
			{
				return p.RcjId == ReferenceRecordItem.RcjId;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool MatchesReportReference(ReportRow x)
			{
				return x.RecordId == ReferenceRecordItem.RcjId;
			}
		}

		/// <summary>
		/// Applies the same id-plus-two-Rcjlb test as ItemHolder.MatchesStateTypes, reading
		/// KeyRecord. The parentheses keep the Rcjlb alternatives tied to the id check.
		/// </summary>
		private sealed class CurrentItemMatcher
		{
			public QingBiaoData KeyRecord;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool MatchesRecordTypes(QingBiaoData p)
			{
				return p.RcjId == KeyRecord.RcjId && (p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14214) || p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14274));
			}
		}

		/// <summary>
		/// Matches on RcjId only, so every record sharing the captured id passes whatever its
		/// Rcjlb.
		/// </summary>
		private sealed class ChildItemMatcher
		{
			public QingBiaoData IdRecordOnly;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool MatchesIdOnly(QingBiaoData p)
			{
				return p.RcjId == IdRecordOnly.RcjId;
			}
		}

		/// <summary>
		/// Repeats ItemMatchContext's four tests, reading StateIdRecord. The stricter test looks up
		/// DicData only after the id matches.
		/// </summary>
		private sealed class ItemMatchContext2
		{
			public QingBiaoData StateIdRecord;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool MatchesStateIdTypes(QingBiaoData p)
			{
				return p.RcjId == StateIdRecord.RcjId && p.DicData[NativeCryptoHelper.DecryptPayloadText(59882)] == NativeCryptoHelper.DecryptPayloadText(11482) && (p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14214) || p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14230) || p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14252) || p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14274));
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool MatchesStateId(QingBiaoData p)
			{
				return p.RcjId == StateIdRecord.RcjId;
			}

			/// <summary>
			/// MatchesReportStateId and MatchesReportStateKey have identical bodies that compare
			/// RecordId with the captured RcjId.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool MatchesReportStateId(ReportRow x)
			{
				return x.RecordId == StateIdRecord.RcjId;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool MatchesReportStateKey(ReportRow x)
			{
				return x.RecordId == StateIdRecord.RcjId;
			}
		}

		/// <summary>
		/// Pairs an id test on QingBiaoData with the same id test on ReportRow, both reading
		/// KeyRecordItem.
		/// </summary>
		private sealed class ParentMatchContext
		{
			public QingBiaoData KeyRecordItem;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool MatchesKeyId(QingBiaoData p)
			{
				return p.RcjId == KeyRecordItem.RcjId;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool MatchesReportKeyId(ReportRow x)
			{
				return x.RecordId == KeyRecordItem.RcjId;
			}
		}

		private sealed partial class FbfxItemClosure
		{
			/// <summary>
			/// A public mutable field like the matcher fields above, so each instance carries its
			/// own record reference.
			/// </summary>
			public QingBiaoData AnchorA;
		}
	}
}
