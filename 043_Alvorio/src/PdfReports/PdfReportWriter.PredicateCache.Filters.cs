/*
 * Defines yes/no tests over report rows for nested helpers of PdfReportWriter. PredicateCache
 * checks a QingBiaoData or ReportData against one fixed value of DataType, Lb, Cslb, Fylb or a
 * DicData entry, and two small holder classes carry a QingBiaoData in their Record field. Every
 * PredicateCache method reads nothing but its argument and text from Resources.NativeCryptoHelper,
 * and returns one comparison or an && chain, so the methods keep no state and can be called in any
 * order. Many of them test the same condition under different names. RecordIdMatcher compares an
 * argument's RcjId with a DicData value of its stored Record, so Record has to be set first.
 */
#pragma warning disable
using System.Runtime.CompilerServices;
using DataBaseInterFace.Model;
namespace PdfReports
{
    partial class PdfReportWriter
    {
		private sealed partial class PredicateCache
		{
			/// <summary>
			/// Compares Fylb with text fetched from Resources.NativeCryptoHelper for the argument
			/// 21708; that text is requested again on each call.
			/// </summary>
			internal bool IsFylbKindA(QingBiaoData s)
			{
				return s.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(21708);
			}

			/// <summary>
			/// True only when Lb equals 3. IsLbKindThreeA and IsLbKindThreeB make the same test.
			/// </summary>
			internal bool IsLbKindThree(ReportData s)
			{
				return s.Lb == 3;
			}

			/// <summary>
			/// True when DataType is the 邮箱 member. IsDataTypeTwoB, C and D repeat this exact
			/// comparison as separate bodies, so changing one does not change the others.
			/// </summary>
			internal bool IsDataTypeTwoA(QingBiaoData o)
			{
				return o.DataType == EnumDataType.邮箱;
			}

			internal bool IsDataTypeTwoB(QingBiaoData o)
			{
				return o.DataType == EnumDataType.邮箱;
			}

			/// <summary>
			/// Matches only the 主键 member of EnumDataType.
			/// </summary>
			internal bool IsDataTypeSix(QingBiaoData o)
			{
				return o.DataType == EnumDataType.主键;
			}

			/// <summary>
			/// Both the DicData key and the expected value come from NativeCryptoHelper, for the
			/// arguments 59882 and 11482. Unlike the DataType tests, this performs a DicData lookup
			/// on every call.
			/// </summary>
			internal bool HasDicDataKeyPairA(QingBiaoData o)
			{
				return o.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(59882)] == Resources.NativeCryptoHelper.DecryptPayloadText(11482);
			}

			/// <summary>
			/// Matches 整型. IsDataTypeOneB through IsDataTypeOneJ test the same value.
			/// </summary>
			internal bool IsDataTypeOneA(QingBiaoData o)
			{
				return o.DataType == EnumDataType.整型;
			}

			internal bool IsDataTypeOneB(QingBiaoData o)
			{
				return o.DataType == EnumDataType.整型;
			}

			/// <summary>
			/// Matches 输出控件标记, the same test as IsDataTypeThirtyNineB.
			/// </summary>
			internal bool IsDataTypeThirtyNine(QingBiaoData o)
			{
				return o.DataType == EnumDataType.输出控件标记;
			}

			/// <summary>
			/// True for Lb equal to 2. IsLbKindTwoB is identical.
			/// </summary>
			internal bool IsLbKindTwoA(ReportData s)
			{
				return s.Lb == 2;
			}

			internal bool IsLbKindTwoB(ReportData s)
			{
				return s.Lb == 2;
			}

			internal bool IsLbKindThreeA(ReportData s)
			{
				return s.Lb == 3;
			}

			internal bool IsLbKindThreeB(ReportData s)
			{
				return s.Lb == 3;
			}

			internal bool IsDataTypeOneC(QingBiaoData o)
			{
				return o.DataType == EnumDataType.整型;
			}

			internal bool IsDataTypeOneD(QingBiaoData o)
			{
				return o.DataType == EnumDataType.整型;
			}

			internal bool IsDataTypeTwoC(QingBiaoData o)
			{
				return o.DataType == EnumDataType.邮箱;
			}

			/// <summary>
			/// Both conditions must hold: DataType 整型 and Cslb 2. IsDataTypeOneWithCslbTwoB makes
			/// the same test, while IsCslbTwoA and IsCslbTwoB check only Cslb.
			/// </summary>
			internal bool IsDataTypeOneWithCslbTwoA(QingBiaoData o)
			{
				return o.DataType == EnumDataType.整型 && o.Cslb == 2;
			}

			internal bool IsDataTypeOneE(QingBiaoData o)
			{
				return o.DataType == EnumDataType.整型;
			}

			internal bool IsCslbTwoA(QingBiaoData o)
			{
				return o.Cslb == 2;
			}

			internal bool IsDataTypeOneF(QingBiaoData o)
			{
				return o.DataType == EnumDataType.整型;
			}

			internal bool IsDataTypeOneG(QingBiaoData o)
			{
				return o.DataType == EnumDataType.整型;
			}

			internal bool IsDataTypeTwoD(QingBiaoData o)
			{
				return o.DataType == EnumDataType.邮箱;
			}

			internal bool IsDataTypeOneWithCslbTwoB(QingBiaoData o)
			{
				return o.DataType == EnumDataType.整型 && o.Cslb == 2;
			}

			internal bool IsDataTypeOneH(QingBiaoData o)
			{
				return o.DataType == EnumDataType.整型;
			}

			internal bool IsCslbTwoB(QingBiaoData o)
			{
				return o.Cslb == 2;
			}

			internal bool IsDataTypeTwoWithDicDataMatchA(QingBiaoData o)
			{
				// && short-circuits, so the DicData lookup under the 59988 key runs only for rows
				// whose DataType is 邮箱. Any other row returns false without touching DicData.
				return o.DataType == EnumDataType.邮箱 && o.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(59988)] == Resources.NativeCryptoHelper.DecryptPayloadText(11482);
			}

			internal bool IsDataTypeTwoWithCslbTwoAndDicDataMatch(QingBiaoData o)
			{
				// Puts Cslb == 2 between the type test and the lookup, so a 邮箱 row with another
				// Cslb also skips the DicData access. For example, DataType 邮箱 with Cslb 1 gives
				// false after two comparisons.
				return o.DataType == EnumDataType.邮箱 && o.Cslb == 2 && o.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(59988)] == Resources.NativeCryptoHelper.DecryptPayloadText(11482);
			}

			/// <summary>
			/// Tests Cslb 1 only, which is distinct from the IsCslbTwo tests.
			/// </summary>
			internal bool IsCslbOne(QingBiaoData o)
			{
				return o.Cslb == 1;
			}

			/// <summary>
			/// IsFylbKindG and IsFylbKindH compare Fylb with the same 18910 text.
			/// </summary>
			internal bool IsFylbKindB(QingBiaoData o)
			{
				return o.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(18910);
			}

			internal bool HasDicDataKeyPairB(QingBiaoData o)
			{
				// Uses the same key 39582 and expected value 12942 as HasDicDataKeyPairC, D and E.
				// Only HasDicDataKeyPairA uses the 59882 key.
				return o.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(39582)] == Resources.NativeCryptoHelper.DecryptPayloadText(12942);
			}

			internal bool HasDicDataKeyPairC(QingBiaoData o)
			{
				return o.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(39582)] == Resources.NativeCryptoHelper.DecryptPayloadText(12942);
			}

			internal bool IsDataTypeTen(QingBiaoData o)
			{
				// Matches 数值型, the only test in this class on that member.
				return o.DataType == EnumDataType.数值型;
			}

			internal bool IsFylbKindC(QingBiaoData o)
			{
				// IsFylbKindD uses the same 14194 text, while IsFylbKindE and F share 14214
				// instead.
				return o.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(14194);
			}

			internal bool IsFylbKindD(QingBiaoData o)
			{
				return o.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(14194);
			}

			internal bool IsFylbKindE(QingBiaoData o)
			{
				return o.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(14214);
			}

			internal bool IsFylbKindF(QingBiaoData o)
			{
				return o.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(14214);
			}

			internal bool IsFylbKindG(QingBiaoData o)
			{
				return o.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(18910);
			}

			internal bool IsFylbKindH(QingBiaoData o)
			{
				return o.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(18910);
			}

			internal bool HasDicDataKeyPairD(QingBiaoData o)
			{
				return o.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(39582)] == Resources.NativeCryptoHelper.DecryptPayloadText(12942);
			}

			internal bool HasDicDataKeyPairE(QingBiaoData o)
			{
				return o.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(39582)] == Resources.NativeCryptoHelper.DecryptPayloadText(12942);
			}

			internal bool IsDataTypeThirtyNineB(QingBiaoData o)
			{
				return o.DataType == EnumDataType.输出控件标记;
			}

			internal bool IsDataTypeThirtyEight(QingBiaoData o)
			{
				// Matches 输入控件标记 only.
				return o.DataType == EnumDataType.输入控件标记;
			}

			internal bool IsDataTypeNineteen(QingBiaoData o)
			{
				// Matches the url member of EnumDataType.
				return o.DataType == EnumDataType.url;
			}

			internal bool IsDataTypeOneI(QingBiaoData o)
			{
				return o.DataType == EnumDataType.整型;
			}

			internal bool IsDataTypeOneJ(QingBiaoData o)
			{
				return o.DataType == EnumDataType.整型;
			}

			/// <summary>
			/// IsDataTypeFiftyTwo01 through IsDataTypeFiftyTwo45 are 45 methods with one identical
			/// body. Each is true only for the 开启 member, and they differ only in name.
			/// </summary>
			internal bool IsDataTypeFiftyTwo01(QingBiaoData o)
			{
				return o.DataType == EnumDataType.开启;
			}

			internal bool IsDataTypeFiftyTwo02(QingBiaoData o)
			{
				return o.DataType == EnumDataType.开启;
			}

			internal bool IsDataTypeFiftyTwo03(QingBiaoData o)
			{
				return o.DataType == EnumDataType.开启;
			}

			internal bool IsDataTypeFiftyTwo04(QingBiaoData o)
			{
				return o.DataType == EnumDataType.开启;
			}

			internal bool IsDataTypeFiftyTwo05(QingBiaoData o)
			{
				return o.DataType == EnumDataType.开启;
			}

			internal bool IsDataTypeFiftyTwo06(QingBiaoData o)
			{
				return o.DataType == EnumDataType.开启;
			}

			internal bool IsDataTypeFiftyTwo07(QingBiaoData o)
			{
				return o.DataType == EnumDataType.开启;
			}

			internal bool IsDataTypeFiftyTwo08(QingBiaoData o)
			{
				return o.DataType == EnumDataType.开启;
			}

			internal bool IsDataTypeFiftyTwo09(QingBiaoData o)
			{
				return o.DataType == EnumDataType.开启;
			}

			internal bool IsDataTypeFiftyTwo10(QingBiaoData o)
			{
				return o.DataType == EnumDataType.开启;
			}

			internal bool IsDataTypeFiftyTwo11(QingBiaoData o)
			{
				return o.DataType == EnumDataType.开启;
			}

			internal bool IsDataTypeFiftyTwo12(QingBiaoData o)
			{
				return o.DataType == EnumDataType.开启;
			}

			internal bool IsDataTypeFiftyTwo13(QingBiaoData o)
			{
				return o.DataType == EnumDataType.开启;
			}

			internal bool IsDataTypeFiftyTwo14(QingBiaoData o)
			{
				return o.DataType == EnumDataType.开启;
			}

			internal bool IsDataTypeFiftyTwo15(QingBiaoData o)
			{
				return o.DataType == EnumDataType.开启;
			}

			internal bool IsDataTypeFiftyTwo16(QingBiaoData o)
			{
				return o.DataType == EnumDataType.开启;
			}

			internal bool IsDataTypeFiftyTwo17(QingBiaoData o)
			{
				return o.DataType == EnumDataType.开启;
			}

			internal bool IsDataTypeFiftyTwo18(QingBiaoData o)
			{
				return o.DataType == EnumDataType.开启;
			}

			internal bool IsDataTypeFiftyTwo19(QingBiaoData o)
			{
				return o.DataType == EnumDataType.开启;
			}

			internal bool IsDataTypeFiftyTwo20(QingBiaoData o)
			{
				return o.DataType == EnumDataType.开启;
			}

			internal bool IsDataTypeFiftyTwo21(QingBiaoData o)
			{
				return o.DataType == EnumDataType.开启;
			}

			internal bool IsDataTypeFiftyTwo22(QingBiaoData o)
			{
				return o.DataType == EnumDataType.开启;
			}

			internal bool IsDataTypeFiftyTwo23(QingBiaoData o)
			{
				return o.DataType == EnumDataType.开启;
			}

			internal bool IsDataTypeFiftyTwo24(QingBiaoData o)
			{
				return o.DataType == EnumDataType.开启;
			}

			internal bool IsDataTypeFiftyTwo25(QingBiaoData o)
			{
				return o.DataType == EnumDataType.开启;
			}

			internal bool IsDataTypeFiftyTwo26(QingBiaoData o)
			{
				return o.DataType == EnumDataType.开启;
			}

			internal bool IsDataTypeFiftyTwo27(QingBiaoData o)
			{
				return o.DataType == EnumDataType.开启;
			}

			internal bool IsDataTypeFiftyTwo28(QingBiaoData o)
			{
				return o.DataType == EnumDataType.开启;
			}

			internal bool IsDataTypeFiftyTwo29(QingBiaoData o)
			{
				return o.DataType == EnumDataType.开启;
			}

			internal bool IsDataTypeFiftyTwo30(QingBiaoData o)
			{
				return o.DataType == EnumDataType.开启;
			}

			internal bool IsDataTypeFiftyTwo31(QingBiaoData o)
			{
				return o.DataType == EnumDataType.开启;
			}

			internal bool IsDataTypeFiftyTwo32(QingBiaoData o)
			{
				return o.DataType == EnumDataType.开启;
			}

			internal bool IsDataTypeFiftyTwo33(QingBiaoData o)
			{
				return o.DataType == EnumDataType.开启;
			}

			internal bool IsDataTypeFiftyTwo34(QingBiaoData o)
			{
				return o.DataType == EnumDataType.开启;
			}

			internal bool IsDataTypeFiftyTwo35(QingBiaoData o)
			{
				return o.DataType == EnumDataType.开启;
			}

			internal bool IsDataTypeFiftyTwo36(QingBiaoData o)
			{
				return o.DataType == EnumDataType.开启;
			}

			internal bool IsDataTypeFiftyTwo37(QingBiaoData o)
			{
				return o.DataType == EnumDataType.开启;
			}

			internal bool IsDataTypeFiftyTwo38(QingBiaoData o)
			{
				return o.DataType == EnumDataType.开启;
			}

			internal bool IsDataTypeFiftyTwo39(QingBiaoData o)
			{
				return o.DataType == EnumDataType.开启;
			}

			internal bool IsDataTypeFiftyTwo40(QingBiaoData o)
			{
				return o.DataType == EnumDataType.开启;
			}

			internal bool IsDataTypeFiftyTwo41(QingBiaoData o)
			{
				return o.DataType == EnumDataType.开启;
			}

			internal bool IsDataTypeFiftyTwo42(QingBiaoData o)
			{
				return o.DataType == EnumDataType.开启;
			}

			internal bool IsDataTypeFiftyTwo43(QingBiaoData o)
			{
				return o.DataType == EnumDataType.开启;
			}

			internal bool IsDataTypeFiftyTwo44(QingBiaoData o)
			{
				return o.DataType == EnumDataType.开启;
			}

			internal bool IsDataTypeFiftyTwo45(QingBiaoData o)
			{
				return o.DataType == EnumDataType.开启;
			}
		}

		/// <summary>
		/// Holds one QingBiaoData in Record and offers a test that compares other rows against it.
		/// MatchesRecordId has the shape of a predicate over QingBiaoData, with Record as its fixed
		/// reference.
		/// </summary>
		private sealed class RecordIdMatcher
		{
			/// <summary>
			/// This public field has no initializer, so it stays at its default until a caller sets
			/// it. MatchesRecordId reads Record.DicData on each call.
			/// </summary>
			public QingBiaoData Record;

			/// <summary>
			/// NoInlining stops the JIT from inlining this constructor into its callers.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public RecordIdMatcher()
			{
				// Runs Core.Bootstrap.Initialize on each construction, before any caller can
				// assign Record.
				Core.Bootstrap.Initialize();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesRecordId(QingBiaoData o)
			{
				// Converts RcjId to text and compares it with the value Record.DicData holds under
				// the 29240 key. The comparison is on text, so a match needs that value to be the
				// same text that RcjId.ToString() produces.
				return o.RcjId.ToString() == Record.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(29240)];
			}
		}

		private sealed partial class RcjIdMatcher
		{
			/// <summary>
			/// Holds a QingBiaoData in Record, like RecordIdMatcher. The field starts at its
			/// default until it is assigned.
			/// </summary>
			public QingBiaoData Record;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public RcjIdMatcher()
			{
				// Makes the same Core.Bootstrap.Initialize call as RecordIdMatcher's constructor,
				// and runs it on every new instance.
				Core.Bootstrap.Initialize();
			}
		}
	}
}
