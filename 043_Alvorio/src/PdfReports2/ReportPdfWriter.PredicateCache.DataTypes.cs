/*
 * Supplies one-argument boolean tests over QingBiaoData and Dwgc items, each read-only and keeping
 * no state, so they can be passed to filters or searches over report items. Most compare DataType
 * with one EnumDataType member, or compare the integer Cslb or Lb with 1, 2 or 3. The rest also or
 * instead check string fields or DicData entries against text returned by
 * NativeCryptoHelper.DecryptPayloadText for a fixed id. No method stores that text, so it is
 * fetched again on every call. Many methods share a body under different names, so editing one
 * leaves its twins unchanged.
 */
using DataBaseInterFace.Model;
using Resources;
using System;
using System.Runtime.CompilerServices;

namespace PdfReports2
{
  internal partial class ReportPdfWriter
  {
    private sealed partial class PredicateCache
    {
      /// <summary>
      /// True only for Picture items; any other DataType, including LegendPicture, returns false.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType3(QingBiaoData s) => s.DataType == EnumDataType.Picture;

      /// <summary>
      /// Because &amp;&amp; short-circuits, DicData is consulted only for LegendPicture items. Such
      /// an item yields true when the key text for id 22364 is absent, so a LegendPicture item with
      /// an empty DicData gives true.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType8WithoutKey(QingBiaoData s) => s.DataType == EnumDataType.LegendPicture && !s.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(22364));

      /// <summary>
      /// Matches HbTable items whose Xmlb lacks the text for id 11778. IndexOf returns -1 when the
      /// text is not found, and -1 &lt; 0 gives true; a hit at position 0 or later gives false.
      /// Xmlb is read only after the DataType test passes, so it must be non-null for HbTable
      /// items.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType16XmlMissing(QingBiaoData s) => s.DataType == EnumDataType.HbTable && s.Xmlb.IndexOf(NativeCryptoHelper.DecryptPayloadText(11778)) < 0;

      /// <summary>
      /// Same test as IsDataType16XmlMissing. IndexOf(string) without a StringComparison compares
      /// using the current culture, not ordinally.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType16XmlMissingAlt(QingBiaoData s) => s.DataType == EnumDataType.HbTable && s.Xmlb.IndexOf(NativeCryptoHelper.DecryptPayloadText(11778)) < 0;

      /// <summary>
      /// True for Table items only; IsDataType2Alt and IsDataType2B through IsDataType2F repeat
      /// this exact check.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType2(QingBiaoData s) => s.DataType == EnumDataType.Table;

      /// <summary>
      /// Same body as IsDataType2; changing one does not change the other.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType2Alt(QingBiaoData s) => s.DataType == EnumDataType.Table;

      /// <summary>
      /// Picture test identical to IsDataType3.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType3Alt(QingBiaoData s) => s.DataType == EnumDataType.Picture;

      /// <summary>
      /// Identical to IsDataType8WithoutKey, including its lookup of the id 22364 key text.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType8WithoutKeyAlt(QingBiaoData s) => s.DataType == EnumDataType.LegendPicture && !s.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(22364));

      /// <summary>
      /// One of four identical HbTable checks against the id 11778 text. A change to the searched
      /// text has to be repeated in each of them to keep them aligned.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType16XmlMissingB(QingBiaoData s) => s.DataType == EnumDataType.HbTable && s.Xmlb.IndexOf(NativeCryptoHelper.DecryptPayloadText(11778)) < 0;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType16XmlMissingC(QingBiaoData s) => s.DataType == EnumDataType.HbTable && s.Xmlb.IndexOf(NativeCryptoHelper.DecryptPayloadText(11778)) < 0;

      /// <summary>
      /// Text items only; this check recurs under many names down to IsDataType1P.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType1(QingBiaoData o) => o.DataType == EnumDataType.Text;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType1Alt(QingBiaoData o) => o.DataType == EnumDataType.Text;

      /// <summary>
      /// Tests Cslb alone, regardless of DataType; an item of any type with Cslb 2 passes.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsCslbTwo(QingBiaoData o) => o.Cslb == 2;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType2B(QingBiaoData o) => o.DataType == EnumDataType.Table;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType2C(QingBiaoData o) => o.DataType == EnumDataType.Table;

      /// <summary>
      /// Formula items only.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType6(QingBiaoData o) => o.DataType == EnumDataType.Formula;

      /// <summary>
      /// Reads DicData at the id 59882 key text with no ContainsKey guard, unlike
      /// IsDataType8WithoutKey, so callers need that key present. The result is true only when the
      /// stored value equals the id 11482 text. String == compares ordinally and is case-sensitive.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool DicValueMatches(QingBiaoData o) => o.DicData[NativeCryptoHelper.DecryptPayloadText(59882)] == NativeCryptoHelper.DecryptPayloadText(11482);

      /// <summary>
      /// Cslb equal to 1; IsCslbTwo is the counterpart for the value 2.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsCslbOne(QingBiaoData o) => o.Cslb == 1;

      /// <summary>
      /// Jgng items; IsDataType10 tests the separate member Jgnl.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType9(QingBiaoData o) => o.DataType == EnumDataType.Jgng;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType9Alt(QingBiaoData o) => o.DataType == EnumDataType.Jgng;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType10(QingBiaoData o) => o.DataType == EnumDataType.Jgnl;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType11(QingBiaoData o) => o.DataType == EnumDataType.Tjdx;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType11Alt(QingBiaoData o) => o.DataType == EnumDataType.Tjdx;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType13(QingBiaoData o) => o.DataType == EnumDataType.Jgqk;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType13Alt(QingBiaoData o) => o.DataType == EnumDataType.Jgqk;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType16(QingBiaoData o) => o.DataType == EnumDataType.HbTable;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType16Alt(QingBiaoData o) => o.DataType == EnumDataType.HbTable;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType40(QingBiaoData o) => o.DataType == EnumDataType.Jgtz;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType19(QingBiaoData o) => o.DataType == EnumDataType.Jgys;

      /// <summary>
      /// Qr items; IsDataType39Alt repeats this check.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType39(QingBiaoData o) => o.DataType == EnumDataType.Qr;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType19Alt(QingBiaoData o) => o.DataType == EnumDataType.Jgys;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType1B(QingBiaoData o) => o.DataType == EnumDataType.Text;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType1C(QingBiaoData o) => o.DataType == EnumDataType.Text;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType10Alt(QingBiaoData o) => o.DataType == EnumDataType.Jgnl;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType38(QingBiaoData o) => o.DataType == EnumDataType.Jggs;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType38Alt(QingBiaoData o) => o.DataType == EnumDataType.Jggs;

      /// <summary>
      /// First of the Dwgc tests: true when Lb is 2. Lb 3 is handled by the IsLbThree methods, and
      /// any other value matches neither group.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsLbTwo(Dwgc s) => s.Lb == 2;

      /// <summary>
      /// Compares Fylb with the id 21708 text using string ==. A null Fylb compares unequal to a
      /// non-null text instead of throwing.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsFylbMatch(QingBiaoData s) => s.Fylb == NativeCryptoHelper.DecryptPayloadText(21708);

      /// <summary>
      /// True when Lb equals 3.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsLbThree2(Dwgc s) => s.Lb == 3;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType2D(QingBiaoData o) => o.DataType == EnumDataType.Table;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType2E(QingBiaoData o) => o.DataType == EnumDataType.Table;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType6Alt(QingBiaoData o) => o.DataType == EnumDataType.Formula;

      /// <summary>
      /// Duplicate of DicValueMatches, with the same unguarded DicData read.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool DicValueMatchesAlt(QingBiaoData o) => o.DicData[NativeCryptoHelper.DecryptPayloadText(59882)] == NativeCryptoHelper.DecryptPayloadText(11482);

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType1D(QingBiaoData o) => o.DataType == EnumDataType.Text;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType1E(QingBiaoData o) => o.DataType == EnumDataType.Text;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType1F(QingBiaoData o) => o.DataType == EnumDataType.Text;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType1G(QingBiaoData o) => o.DataType == EnumDataType.Text;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType39Alt(QingBiaoData o) => o.DataType == EnumDataType.Qr;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType1H(QingBiaoData o) => o.DataType == EnumDataType.Text;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType1I(QingBiaoData o) => o.DataType == EnumDataType.Text;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType16B(QingBiaoData o) => o.DataType == EnumDataType.HbTable;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType13B(QingBiaoData o) => o.DataType == EnumDataType.Jgqk;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType38B(QingBiaoData o) => o.DataType == EnumDataType.Jggs;

      /// <summary>
      /// Three conditions joined by &amp;&amp; are evaluated left to right. If Dw equals the id
      /// 16838 text, the result is false and DicData is never read. Otherwise the id 59882 and id
      /// 12172 entries must both exist and equal the id 11482 and id 11444 texts. For example, if
      /// Dw differs and the first entry matches but the second does not, the result is false.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDwAndDicMatch(QingBiaoData o) => o.Dw != NativeCryptoHelper.DecryptPayloadText(16838) && o.DicData[NativeCryptoHelper.DecryptPayloadText(59882)] == NativeCryptoHelper.DecryptPayloadText(11482) && o.DicData[NativeCryptoHelper.DecryptPayloadText(12172)] == NativeCryptoHelper.DecryptPayloadText(11444);

      /// <summary>
      /// Repeats IsLbTwo; IsLbTwoB through IsLbTwoK each test Lb == 2.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsLbTwoB(Dwgc s) => s.Lb == 2;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsLbTwoC(Dwgc s) => s.Lb == 2;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsLbTwoD(Dwgc s) => s.Lb == 2;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsLbTwoE(Dwgc s) => s.Lb == 2;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsLbTwoF(Dwgc s) => s.Lb == 2;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsLbTwoG(Dwgc s) => s.Lb == 2;

      /// <summary>
      /// IsLbThreeB through IsLbThreeI, like IsLbThree2, each test Lb == 3.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsLbThreeB(Dwgc s) => s.Lb == 3;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsLbThreeC(Dwgc s) => s.Lb == 3;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsLbThreeD(Dwgc s) => s.Lb == 3;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsLbThreeE(Dwgc s) => s.Lb == 3;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsLbThreeF(Dwgc s) => s.Lb == 3;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsLbThreeG(Dwgc s) => s.Lb == 3;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsLbThreeH(Dwgc s) => s.Lb == 3;

      /// <summary>
      /// The only test here for Toc items.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType91(QingBiaoData s) => s.DataType == EnumDataType.Toc;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsLbTwoH(Dwgc s) => s.Lb == 2;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsLbTwoI(Dwgc s) => s.Lb == 2;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsLbTwoJ(Dwgc s) => s.Lb == 2;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsLbTwoK(Dwgc s) => s.Lb == 2;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsLbThreeI(Dwgc s) => s.Lb == 3;

      /// <summary>
      /// Compares QfID with the id 12942 text; IsQfIdMatchB through IsQfIdMatchF share this body.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsQfIdMatch(QingBiaoData s) => s.QfID == NativeCryptoHelper.DecryptPayloadText(12942);

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsQfIdMatchB(QingBiaoData s) => s.QfID == NativeCryptoHelper.DecryptPayloadText(12942);

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsQfIdMatchC(QingBiaoData s) => s.QfID == NativeCryptoHelper.DecryptPayloadText(12942);

      /// <summary>
      /// Narrows IsQfIdMatch: Xmlb must also equal the id 14230 text in full. Unlike the HbTable
      /// tests, this is whole-string equality rather than a substring search, so a longer Xmlb that
      /// contains that text fails.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsQfIdXmlMatch(QingBiaoData s) => s.QfID == NativeCryptoHelper.DecryptPayloadText(12942) && s.Xmlb == NativeCryptoHelper.DecryptPayloadText(14230);

      /// <summary>
      /// Same QfID condition, paired with the id 14252 text. When the two Xmlb texts differ, an
      /// item can satisfy at most one of IsQfIdXmlMatch and this method.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsQfIdXmlMatchB(QingBiaoData s) => s.QfID == NativeCryptoHelper.DecryptPayloadText(12942) && s.Xmlb == NativeCryptoHelper.DecryptPayloadText(14252);

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsQfIdMatchD(QingBiaoData s) => s.QfID == NativeCryptoHelper.DecryptPayloadText(12942);

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsQfIdMatchE(QingBiaoData s) => s.QfID == NativeCryptoHelper.DecryptPayloadText(12942);

      /// <summary>
      /// Duplicate of IsQfIdXmlMatch.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsQfIdXmlMatchC(QingBiaoData s) => s.QfID == NativeCryptoHelper.DecryptPayloadText(12942) && s.Xmlb == NativeCryptoHelper.DecryptPayloadText(14230);

      /// <summary>
      /// Duplicate of IsQfIdXmlMatchB.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsQfIdXmlMatchD(QingBiaoData s) => s.QfID == NativeCryptoHelper.DecryptPayloadText(12942) && s.Xmlb == NativeCryptoHelper.DecryptPayloadText(14252);

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsQfIdMatchF(QingBiaoData s) => s.QfID == NativeCryptoHelper.DecryptPayloadText(12942);

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType1J(QingBiaoData o) => o.DataType == EnumDataType.Text;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType1K(QingBiaoData o) => o.DataType == EnumDataType.Text;

      /// <summary>
      /// Both conditions are required, so a Text item with Cslb 1 fails, and so does a Table item
      /// with Cslb 2.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType1CslbTwo(QingBiaoData o) => o.DataType == EnumDataType.Text && o.Cslb == 2;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType1L(QingBiaoData o) => o.DataType == EnumDataType.Text;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType2F(QingBiaoData o) => o.DataType == EnumDataType.Table;

      /// <summary>
      /// Same as IsCslbTwo: checks Cslb alone, for any DataType.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsCslbTwoB(QingBiaoData o) => o.Cslb == 2;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType1M(QingBiaoData o) => o.DataType == EnumDataType.Text;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType1N(QingBiaoData o) => o.DataType == EnumDataType.Text;

      /// <summary>
      /// Same combined test as IsDataType1CslbTwo.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType1CslbTwoB(QingBiaoData o) => o.DataType == EnumDataType.Text && o.Cslb == 2;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType1O(QingBiaoData o) => o.DataType == EnumDataType.Text;

      /// <summary>
      /// Last of the Text-only tests; it matches exactly the items IsDataType1 matches.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool IsDataType1P(QingBiaoData o) => o.DataType == EnumDataType.Text;
    }
  }
}
