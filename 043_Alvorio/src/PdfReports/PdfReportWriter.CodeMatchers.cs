using System;
using System.Runtime.CompilerServices;
using Core;
using DataBaseInterFace.Model;
using Resources;

namespace PdfReports
{
	internal partial class PdfReportWriter
	{
		private sealed partial class RcjIdMatcher
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesRcjId(QingBiaoData o)
			{
				// The record's value is compared as a string, so RcjId must format the same way as
				// the stored text. String == compares by value, so two null sides also match.
				return o.RcjId.ToString() == this.Record.DicData[NativeCryptoHelper.DecryptPayloadText(29240)];
			}
		}

		/// <summary>
		/// Keeps one reference row so a lambda can select rows whose code field equals that row's
		/// code field.
		/// </summary>
		private sealed class CodeMatcher
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public CodeMatcher()
			{
				Bootstrap.Initialize();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesCode(QingBiaoData o)
			{
				// Two different keys are read, one from the candidate row and one from the
				// reference row, so a row can match without matching itself.
				return o.DicData[NativeCryptoHelper.DecryptPayloadText(39582)] == this.ReferenceData.DicData[NativeCryptoHelper.DecryptPayloadText(18362)];
			}

			public QingBiaoData ReferenceData;

			public Func<QingBiaoData, bool> Predicate;
		}

		/// <summary>
		/// Same matching rule as CodeMatcher, held in a separate instance with its own reference
		/// row and predicate.
		/// </summary>
		private sealed class CodeMatcherTwo
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public CodeMatcherTwo()
			{
				Bootstrap.Initialize();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesCode(QingBiaoData o)
			{
				return o.DicData[NativeCryptoHelper.DecryptPayloadText(39582)] == this.ReferenceData.DicData[NativeCryptoHelper.DecryptPayloadText(18362)];
			}

			public QingBiaoData ReferenceData;

			public Func<QingBiaoData, bool> Predicate;
		}

		/// <summary>
		/// Same matching rule as CodeMatcher, held in a separate instance.
		/// </summary>
		private sealed class CodeMatcherThree
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public CodeMatcherThree()
			{
				Bootstrap.Initialize();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesCode(QingBiaoData o)
			{
				return o.DicData[NativeCryptoHelper.DecryptPayloadText(39582)] == this.ReferenceData.DicData[NativeCryptoHelper.DecryptPayloadText(18362)];
			}

			public QingBiaoData ReferenceData;

			public Func<QingBiaoData, bool> Predicate;
		}

		/// <summary>
		/// Same code matching as CodeMatcher, used for child items under a parent row.
		/// </summary>
		private sealed class ChildItemContext
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public ChildItemContext()
			{
				Bootstrap.Initialize();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesCode(QingBiaoData o)
			{
				return o.DicData[NativeCryptoHelper.DecryptPayloadText(39582)] == this.ReferenceData.DicData[NativeCryptoHelper.DecryptPayloadText(18362)];
			}

			public QingBiaoData ReferenceData;

			public Func<QingBiaoData, bool> Predicate;
		}

		/// <summary>
		/// One reference row shared by six predicates that all apply the same test.
		/// </summary>
		private sealed class DetailRowContext
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public DetailRowContext()
			{
				Bootstrap.Initialize();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesTypedCodeOne(QingBiaoData o)
			{
				// The DataType check comes first, so rows of any other type are rejected before
				// their dictionary is read.
				return o.DataType == (EnumDataType)13 && o.DicData[NativeCryptoHelper.DecryptPayloadText(39582)] == this.ReferenceData.DicData[NativeCryptoHelper.DecryptPayloadText(18362)];
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesTypedCodeTwo(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)13 && o.DicData[NativeCryptoHelper.DecryptPayloadText(39582)] == this.ReferenceData.DicData[NativeCryptoHelper.DecryptPayloadText(18362)];
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesTypedCodeThree(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)13 && o.DicData[NativeCryptoHelper.DecryptPayloadText(39582)] == this.ReferenceData.DicData[NativeCryptoHelper.DecryptPayloadText(18362)];
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesTypedCodeFour(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)13 && o.DicData[NativeCryptoHelper.DecryptPayloadText(39582)] == this.ReferenceData.DicData[NativeCryptoHelper.DecryptPayloadText(18362)];
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesTypedCodeFive(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)13 && o.DicData[NativeCryptoHelper.DecryptPayloadText(39582)] == this.ReferenceData.DicData[NativeCryptoHelper.DecryptPayloadText(18362)];
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesTypedCodeSix(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)13 && o.DicData[NativeCryptoHelper.DecryptPayloadText(39582)] == this.ReferenceData.DicData[NativeCryptoHelper.DecryptPayloadText(18362)];
			}

			public QingBiaoData ReferenceData;

			public Func<QingBiaoData, bool> FirstPredicate;

			public Func<QingBiaoData, bool> SecondPredicate;

			public Func<QingBiaoData, bool> ThirdPredicate;

			public Func<QingBiaoData, bool> FourthPredicate;

			public Func<QingBiaoData, bool> FifthPredicate;

			public Func<QingBiaoData, bool> SixthPredicate;
		}

		/// <summary>
		/// Same matching rule as CodeMatcher, held in a separate instance.
		/// </summary>
		private sealed class CodeMatcherFive
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public CodeMatcherFive()
			{
				Bootstrap.Initialize();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesCode(QingBiaoData o)
			{
				return o.DicData[NativeCryptoHelper.DecryptPayloadText(39582)] == this.ReferenceData.DicData[NativeCryptoHelper.DecryptPayloadText(18362)];
			}

			public QingBiaoData ReferenceData;

			public Func<QingBiaoData, bool> Predicate;
		}
	}
}
