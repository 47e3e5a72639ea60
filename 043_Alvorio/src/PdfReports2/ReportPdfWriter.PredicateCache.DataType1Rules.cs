/*
 * Holds one-argument predicates over DataBaseInterFace.Model.QingBiaoData items. Each returns true
 * or false from a single item and keeps no state between calls, so the calling order never
 * matters. The tests come in a few kinds: DataType equal to one enum member, a Cslb value of 1 or
 * 2, a DataType and Cslb pair, Fylb or Rcjlb compared with text from
 * Resources.NativeCryptoHelper.DecryptPayloadText, and a 日期 DataType plus a DicData lookup. Many
 * methods share an identical body, so any two with the same body answer alike for every item.
 */
using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports2
{
	internal partial class ReportPdfWriter
	{
		private sealed partial class PredicateCache
		{
			/// <summary>
			/// NoInlining stops the JIT from folding this method into its callers, so each use
			/// costs a real call and appears as its own frame; every predicate below carries the
			/// same attribute.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType1Rule01(DataBaseInterFace.Model.QingBiaoData o)
			{
				// True when DataType is 数字, whatever Cslb, Fylb or any other field holds; where
				// the item type allows null, a null argument makes this property read throw.
				return o.DataType == DataBaseInterFace.Model.EnumDataType.数字;
			}

			/// <summary>
			/// Narrower than Rule01 because both conditions must hold. Example: an item with
			/// DataType 数字 and Cslb 2 gives true; 数字 with Cslb 1 gives false here, while Rule01
			/// gives true for that same item.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType1AndCslb2Rule02(DataBaseInterFace.Model.QingBiaoData o)
			{
				// && short-circuits, so Cslb is read only after DataType has already matched 数字.
				return o.DataType == DataBaseInterFace.Model.EnumDataType.数字 && o.Cslb == 2;
			}

			/// <summary>
			/// Same test as Rule01, so the two give the same answer on every item.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType1Rule03(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.数字;
			}

			/// <summary>
			/// Same 数字 test as Rule01 and Rule03.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType1Rule04(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.数字;
			}

			/// <summary>
			/// Same 数字 test as Rule01.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType1Rule05(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.数字;
			}

			/// <summary>
			/// Same two-part test as Rule02: DataType 数字 and Cslb 2 must both hold.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType1AndCslb2Rule06(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.数字 && o.Cslb == 2;
			}

			/// <summary>
			/// Rules 07, 08 and 09 repeat the plain 数字 test of Rule01.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType1Rule07(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.数字;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType1Rule08(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.数字;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType1Rule09(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.数字;
			}

			/// <summary>
			/// Checks DataType against 日期 rather than 数字, with no other condition; Rule60 and
			/// Rule63 repeat this body.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType2Rule10(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.日期;
			}

			/// <summary>
			/// Third copy of the Rule02 test, after Rule06.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType1AndCslb2Rule11(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.数字 && o.Cslb == 2;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType1Rule12(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.数字;
			}

			/// <summary>
			/// Checks only Cslb, with no DataType condition. Any item with Cslb 2 passes, even one
			/// whose DataType is 日期, which Rule02 would reject.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesCslb2Rule13(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.Cslb == 2;
			}

			/// <summary>
			/// True only for a 日期 item whose DicData holds, under the key text for 59988, a value
			/// equal to the text for 11482.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType2WithDicEntryRule14(DataBaseInterFace.Model.QingBiaoData o)
			{
				// Because && short-circuits, DicData is indexed only for 日期 items, so how the
				// indexer treats a missing key matters only for those. Both texts are fetched
				// again on every call, and nothing is stored here.
				return o.DataType == DataBaseInterFace.Model.EnumDataType.日期 && o.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(59988)] == Resources.NativeCryptoHelper.DecryptPayloadText(11482);
			}

			/// <summary>
			/// Same body as Rule14, with the same keys 59988 and 11482.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType2WithDicEntryRule15(DataBaseInterFace.Model.QingBiaoData o)
			{
				// Like Rule14, calls DecryptPayloadText twice per 日期 item and never for other
				// items.
				return o.DataType == DataBaseInterFace.Model.EnumDataType.日期 && o.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(59988)] == Resources.NativeCryptoHelper.DecryptPayloadText(11482);
			}

			/// <summary>
			/// Checks Cslb against 1. An item with Cslb 2 fails here and passes Rule13, and neither
			/// test looks at DataType.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesCslb1Rule16(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.Cslb == 1;
			}

			/// <summary>
			/// Same Cslb 1 test as Rule16.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesCslb1Rule17(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.Cslb == 1;
			}

			/// <summary>
			/// Checks DataType against 精确数字. Rules 18 through 22 share this body, so they agree on
			/// every item.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType10Rule18(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.精确数字;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType10Rule19(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.精确数字;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType10Rule20(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.精确数字;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType10Rule21(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.精确数字;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType10Rule22(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.精确数字;
			}

			/// <summary>
			/// Compares Fylb with the text that DecryptPayloadText returns for key 14194, fetched
			/// afresh on each call. Rules 23, 24, 29, 30, 35 and 36 all use this key and this body.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesFylbValueARule23(DataBaseInterFace.Model.QingBiaoData o)
			{
				// Key 14194 is also the key the Rcjlb rules 64 and 65 use, so one text drives both
				// groups: a positive match on Fylb here and a negative match on Rcjlb there.
				return o.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(14194);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesFylbValueARule24(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(14194);
			}

			/// <summary>
			/// Uses key 14214 instead. Rules 25, 26, 31, 32, 37 and 38 share this body.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesFylbValueBRule25(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(14214);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesFylbValueBRule26(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(14214);
			}

			/// <summary>
			/// Uses key 18910. Rules 27, 28, 33, 34, 39 and 40 share this body.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesFylbValueCRule27(DataBaseInterFace.Model.QingBiaoData o)
			{
				// From Rule23 to Rule40 the keys run in pairs, 14194, 14214, 18910, and that
				// three-pair sequence repeats three times.
				return o.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(18910);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesFylbValueCRule28(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(18910);
			}

			/// <summary>
			/// Repeats the key 14194 test of Rule23, starting the second run of the three key
			/// pairs.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesFylbValueARule29(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(14194);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesFylbValueARule30(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(14194);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesFylbValueBRule31(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(14214);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesFylbValueBRule32(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(14214);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesFylbValueCRule33(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(18910);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesFylbValueCRule34(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(18910);
			}

			/// <summary>
			/// Repeats the key 14194 test of Rule23, starting the third run of the three key pairs.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesFylbValueARule35(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(14194);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesFylbValueARule36(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(14194);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesFylbValueBRule37(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(14214);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesFylbValueBRule38(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(14214);
			}

			/// <summary>
			/// Same key 18910 test as Rule27; Rule40 after it ends the Fylb group.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesFylbValueCRule39(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(18910);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesFylbValueCRule40(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(18910);
			}

			/// <summary>
			/// Checks DataType against 积分符号. Rules 41 through 48 share this body.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType39Rule41(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.积分符号;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType39Rule42(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.积分符号;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType39Rule43(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.积分符号;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType39Rule44(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.积分符号;
			}

			/// <summary>
			/// Same 积分符号 test as Rule41.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType39Rule45(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.积分符号;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType39Rule46(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.积分符号;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType39Rule47(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.积分符号;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType39Rule48(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.积分符号;
			}

			/// <summary>
			/// Checks DataType against 标准数字. Rules 49 through 54 share this body.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType38Rule49(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.标准数字;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType38Rule50(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.标准数字;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType38Rule51(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.标准数字;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType38Rule52(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.标准数字;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType38Rule53(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.标准数字;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType38Rule54(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.标准数字;
			}

			/// <summary>
			/// Checks DataType against 国标中文大小写. Rules 55, 56 and 57 share this body.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType19Rule55(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.国标中文大小写;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType19Rule56(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.国标中文大小写;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType19Rule57(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.国标中文大小写;
			}

			/// <summary>
			/// Returns to the plain 数字 test of Rule01; Rules 58, 59, 61 and 62 repeat it.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType1Rule58(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.数字;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType1Rule59(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.数字;
			}

			/// <summary>
			/// Same 日期 test as Rule10, with no DicData condition, unlike Rule14.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType2Rule60(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.日期;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType1Rule61(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.数字;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType1Rule62(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.数字;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType2Rule63(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.日期;
			}

			/// <summary>
			/// The comparison is negated, so this returns true for every Rcjlb other than the text
			/// for key 14194. Example: an item whose Rcjlb equals that text gives false, and any
			/// other Rcjlb gives true.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool RcjlbNotValueARule64(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.Rcjlb != Resources.NativeCryptoHelper.DecryptPayloadText(14194);
			}

			/// <summary>
			/// Same negated Rcjlb test as Rule64, with the same key 14194.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool RcjlbNotValueARule65(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.Rcjlb != Resources.NativeCryptoHelper.DecryptPayloadText(14194);
			}

			/// <summary>
			/// Checks DataType against 中文星期. Rules 66 through 95 all share this body, so swapping
			/// one for another never changes a result.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType52Rule66(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.中文星期;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType52Rule67(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.中文星期;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType52Rule68(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.中文星期;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType52Rule69(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.中文星期;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType52Rule70(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.中文星期;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType52Rule71(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.中文星期;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType52Rule72(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.中文星期;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType52Rule73(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.中文星期;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType52Rule74(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.中文星期;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType52Rule75(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.中文星期;
			}

			/// <summary>
			/// Same 中文星期 test as Rule66, reading no field other than DataType.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType52Rule76(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.中文星期;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType52Rule77(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.中文星期;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType52Rule78(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.中文星期;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType52Rule79(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.中文星期;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType52Rule80(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.中文星期;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType52Rule81(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.中文星期;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType52Rule82(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.中文星期;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType52Rule83(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.中文星期;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType52Rule84(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.中文星期;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType52Rule85(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.中文星期;
			}

			/// <summary>
			/// Same 中文星期 test as Rule66.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType52Rule86(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.中文星期;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType52Rule87(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.中文星期;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType52Rule88(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.中文星期;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType52Rule89(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.中文星期;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType52Rule90(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.中文星期;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType52Rule91(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.中文星期;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType52Rule92(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.中文星期;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType52Rule93(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.中文星期;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType52Rule94(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.中文星期;
			}

			/// <summary>
			/// Last of the 中文星期 group. Like the rest of the group it reads DataType only, so Cslb,
			/// Fylb, Rcjlb and DicData have no effect on the result.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesDataType52Rule95(DataBaseInterFace.Model.QingBiaoData o)
			{
				return o.DataType == DataBaseInterFace.Model.EnumDataType.中文星期;
			}
		}
	}
}
