/*
 * Holds row tests and value selectors on GetReportData_FJ's private PredicateCache, with
 * signatures that fit Func<QingBiaoData, bool>, Func<QingBiaoData, decimal> and Func<ReportData,
 * bool>. Each method is a stateless check on one argument. It compares DataType with an
 * EnumDataType member, or Cslb, Sublb or Lb with 1 or 2, or text fields such as Mc, Fylb, Xmlb,
 * Rcjlb, Dw and DicData entries with strings that Resources.NativeCryptoHelper.DecryptPayloadText
 * returns for a numeric key. The class has no fields, so a result depends only on the argument and
 * the helper's output, and calls may come in any order. Many methods repeat another's exact test
 * under a different name, so editing one leaves its twins unchanged.
 */
using DataBaseInterFace.Model;
using System;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 取报告相关数据
    /// </summary>
    partial class GetReportData_FJ
    {
        private sealed partial class PredicateCache
        {
            /// <summary>
            /// Tests Cslb alone, with no DataType condition, so a row of any EnumDataType passes
            /// when Cslb is 2. IsCslbTwoItem, IsCslbTwoOnly and IsCslbTwoOnlyAlt apply the same
            /// test.
            /// </summary>
            internal bool IsCslbTwo(QingBiaoData p)
            {
                return p.Cslb == 2;
            }

            internal bool IsCslbTwoItem(QingBiaoData p)
            {
                return p.Cslb == 2;
            }

            /// <summary>
            /// True only when DataType is EnumDataType.De and Cslb is 1, so a De row with Cslb 2
            /// fails. IsDataType3CslbOneItem and IsDataType3CslbOne repeat this test.
            /// </summary>
            internal bool IsDataType3WithCslbOne(QingBiaoData p)
            {
                return p.DataType == EnumDataType.De && p.Cslb == 1;
            }

            internal bool IsDataType3CslbOneItem(QingBiaoData p)
            {
                return p.DataType == EnumDataType.De && p.Cslb == 1;
            }

            internal bool IsDataType8(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Csxm;
            }

            /// <summary>
            /// The DataType check runs first and &amp;&amp; short-circuits, so DecryptPayloadText
            /// is called only for EnumDataType.Csxm rows. For those rows Mc must equal one of the
            /// texts returned for keys 25274 and 25290, and the helper runs again on every
            /// evaluation.
            /// </summary>
            internal bool IsDataType8WithMcOption(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Csxm && (p.Mc == Resources.NativeCryptoHelper.DecryptPayloadText(25274) || p.Mc == Resources.NativeCryptoHelper.DecryptPayloadText(25290));
            }

            /// <summary>
            /// Returns Hj as stored. GetHjValueAlt and GetHjValueB are identical selectors.
            /// </summary>
            internal decimal GetHjValue(QingBiaoData p)
            {
                return p.Hj;
            }

            internal bool IsDataType59(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Fbrgysb;
            }

            /// <summary>
            /// Same test as IsDataType8, and IsDataType8Third repeats it again; the Alt suffix does
            /// not change the condition.
            /// </summary>
            internal bool IsDataType8Alt(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Csxm;
            }

            /// <summary>
            /// Same test as IsDataType59; IsDataType16Alt and IsDataType38Alt likewise copy their
            /// base methods.
            /// </summary>
            internal bool IsDataType59Alt(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Fbrgysb;
            }

            internal bool IsDataType9(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Qtxm;
            }

            internal bool IsDataType10(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Zlje;
            }

            internal bool IsDataType112(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Zygczgj;
            }

            internal bool IsDataType13(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Jrg;
            }

            internal bool IsDataType16(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Zcbfwf;
            }

            internal bool IsDataType16Alt(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Zcbfwf;
            }

            internal bool IsDataType58(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Zgclb;
            }

            /// <summary>
            /// Reads the DicData entry under the text for key 59870 and compares it with the text
            /// for key 14214. Key 14214 is also used by IsXmlbInSet and by the second branch of
            /// HasValidRcjlbRow.
            /// </summary>
            internal bool HasDicEntryMatch(QingBiaoData p)
            {
                return p.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(59870)] == Resources.NativeCryptoHelper.DecryptPayloadText(14214);
            }

            internal bool IsDataType38(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Gf;
            }

            internal bool IsDataType38Alt(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Gf;
            }

            internal bool IsDataType392(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Sj;
            }

            /// <summary>
            /// Filters ReportData rather than QingBiaoData, on Lb being 2. IsLbTwoB and IsLbTwoC
            /// are identical.
            /// </summary>
            internal bool IsLbTwo(ReportData s)
            {
                return s.Lb == 2;
            }

            /// <summary>
            /// Each IsFylbCode method compares Fylb with one helper text using the C# string ==
            /// operator, which is ordinal and case-sensitive. The letters A to K only tell the
            /// methods apart and do not follow key order, so check the key number before reusing
            /// one.
            /// </summary>
            internal bool IsFylbCodeA(QingBiaoData p)
            {
                return p.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(18916);
            }

            internal bool IsFylbCodeB(QingBiaoData p)
            {
                return p.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(14194);
            }

            internal bool IsFylbCodeC(QingBiaoData p)
            {
                return p.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(18796);
            }

            internal bool IsFylbCodeD(QingBiaoData p)
            {
                return p.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(18806);
            }

            internal bool IsFylbCodeE(QingBiaoData p)
            {
                return p.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(25172);
            }

            internal bool IsFylbCodeF(QingBiaoData p)
            {
                return p.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(59840);
            }

            internal bool IsFylbCodeG(QingBiaoData p)
            {
                return p.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(18816);
            }

            internal bool IsFylbCodeH(QingBiaoData p)
            {
                return p.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(18896);
            }

            internal bool IsFylbCodeI(QingBiaoData p)
            {
                return p.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(14230);
            }

            internal bool IsFylbCodeJ(QingBiaoData p)
            {
                return p.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(14252);
            }

            internal bool IsFylbCodeK(QingBiaoData p)
            {
                return p.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(14274);
            }

            internal bool IsDataType2WithCslbTwo(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Qd && p.Cslb == 2;
            }

            internal bool IsDataType2CslbTwoAlt(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Qd && p.Cslb == 2;
            }

            internal bool IsDataType3CslbOne(QingBiaoData p)
            {
                return p.DataType == EnumDataType.De && p.Cslb == 1;
            }

            internal bool IsDataType8Third(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Csxm;
            }

            /// <summary>
            /// Matches the single key 14274, which is also the first key in IsXmlbInSubset, so for
            /// the same helper text every row it accepts IsXmlbInSubset accepts too.
            /// </summary>
            internal bool IsXmlbCodeA(QingBiaoData p)
            {
                return p.Xmlb == Resources.NativeCryptoHelper.DecryptPayloadText(14274);
            }

            /// <summary>
            /// Accepts Xmlb equal to any of seven helper texts, and the || chain stops at the first
            /// match, so later keys are not decrypted after a hit. This set shares keys 14194,
            /// 14214 and 14230 with IsFylbCodeB, HasDicEntryMatch and IsFylbCodeI.
            /// </summary>
            internal bool IsXmlbInSet(QingBiaoData p)
            {
                return p.Xmlb == Resources.NativeCryptoHelper.DecryptPayloadText(14194)
                    || p.Xmlb == Resources.NativeCryptoHelper.DecryptPayloadText(14214)
                    || p.Xmlb == Resources.NativeCryptoHelper.DecryptPayloadText(18910)
                    || p.Xmlb == Resources.NativeCryptoHelper.DecryptPayloadText(14230)
                    || p.Xmlb == Resources.NativeCryptoHelper.DecryptPayloadText(14252)
                    || p.Xmlb == Resources.NativeCryptoHelper.DecryptPayloadText(21708)
                    || p.Xmlb == Resources.NativeCryptoHelper.DecryptPayloadText(21714);
            }

            internal decimal GetHjValueAlt(QingBiaoData p)
            {
                return p.Hj;
            }

            /// <summary>
            /// Accepts keys 14274, 21708 and 21714, exactly the values that the third branch of
            /// HasValidRcjlbRow excludes for the DicData entry under key 53944.
            /// </summary>
            internal bool IsXmlbInSubset(QingBiaoData p)
            {
                return p.Xmlb == Resources.NativeCryptoHelper.DecryptPayloadText(14274)
                    || p.Xmlb == Resources.NativeCryptoHelper.DecryptPayloadText(21708)
                    || p.Xmlb == Resources.NativeCryptoHelper.DecryptPayloadText(21714);
            }

            internal decimal GetHjValueB(QingBiaoData p)
            {
                return p.Hj;
            }

            internal bool IsDataType9Alt(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Qtxm;
            }

            internal bool IsDataType10Alt(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Zlje;
            }

            internal bool IsDataType11Alt(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Zygczgj;
            }

            internal bool IsDataType13Alt(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Jrg;
            }

            internal bool IsDataType16Third2(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Zcbfwf;
            }

            /// <summary>
            /// Tests EnumDataType.Gfsj, a member separate from the Gf that IsDataType38 tests.
            /// </summary>
            internal bool IsDataType192(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Gfsj;
            }

            /// <summary>
            /// Returns true through one of three independent branches. Each branch checks Rcjlb
            /// first, so that branch's DicData lookups run only when Rcjlb matches its key, and
            /// every branch also requires Dw to differ from the text for key 16838.
            /// </summary>
            internal bool HasValidRcjlbRow(QingBiaoData p)
            {
                if (p.Rcjlb == Resources.NativeCryptoHelper.DecryptPayloadText(14194) && p.Dw != Resources.NativeCryptoHelper.DecryptPayloadText(16838))
                {
                    return true;
                }
                // Second branch: Rcjlb matches key 14214, and either the 53944 entry equals the
                // 14230 text or the 59882 entry, lowercased, equals the 11482 text. The 59898
                // entry, lowercased, must also equal the 11444 text. Only the stored entries are
                // lowercased; the helper texts are compared as returned.
                if (p.Rcjlb == Resources.NativeCryptoHelper.DecryptPayloadText(14214)
                    && (p.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(53944)] == Resources.NativeCryptoHelper.DecryptPayloadText(14230)
                        || p.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(59882)].ToLower() == Resources.NativeCryptoHelper.DecryptPayloadText(11482))
                    && p.Dw != Resources.NativeCryptoHelper.DecryptPayloadText(16838)
                    && p.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(59898)].ToLower() == Resources.NativeCryptoHelper.DecryptPayloadText(11444))
                {
                    return true;
                }
                // Third branch: Rcjlb matches key 18910 and the 53944 entry is none of the 14274,
                // 21708 or 21714 texts. Example: a row whose Rcjlb equals the 18910 text and whose
                // 53944 entry equals the 21708 text fails here, so the method returns false unless
                // an earlier branch already returned true.
                return p.Rcjlb == Resources.NativeCryptoHelper.DecryptPayloadText(18910)
                    && p.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(53944)] != Resources.NativeCryptoHelper.DecryptPayloadText(14274)
                    && p.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(53944)] != Resources.NativeCryptoHelper.DecryptPayloadText(21708)
                    && p.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(53944)] != Resources.NativeCryptoHelper.DecryptPayloadText(21714)
                    && p.Dw != Resources.NativeCryptoHelper.DecryptPayloadText(16838);
            }

            /// <summary>
            /// Tests EnumDataType.Rcjhz, the only method here that checks that member.
            /// </summary>
            internal bool IsDataType54(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Rcjhz;
            }

            internal bool IsDataType2CslbTwoThird(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Qd && p.Cslb == 2;
            }

            internal bool IsLbTwoC(ReportData s)
            {
                return s.Lb == 2;
            }

            /// <summary>
            /// Excludes EnumDataType.Fb rows. IsCslbTwoNotType1Alt, IsCslbTwoNotType1B and
            /// IsCslbTwoNotType1C are identical, and IsDataType1CslbTwo selects the complementary
            /// Fb rows among those with Cslb 2.
            /// </summary>
            internal bool IsCslbTwoNotType1(QingBiaoData s)
            {
                return s.Cslb == 2 && s.DataType != EnumDataType.Fb;
            }

            internal bool IsCslbOneNotType1(QingBiaoData s)
            {
                return s.DataType != EnumDataType.Fb && s.Cslb == 1;
            }

            /// <summary>
            /// Checks only Sublb. IsSublbOneB, IsSublbOneC, IsSublbOneD and IsSublbOneE repeat the
            /// test.
            /// </summary>
            internal bool IsSublbOne(QingBiaoData o)
            {
                return o.Sublb == 1;
            }

            /// <summary>
            /// Accepts four DataType members, Jrg, Qtxm, Zcbfwf and Zygczgj, which IsDataType13,
            /// IsDataType9, IsDataType16 and IsDataType112 test one at a time. IsDataTypeInGroupB
            /// and IsDataTypeInGroupC are identical.
            /// </summary>
            internal bool IsDataTypeInGroupA(QingBiaoData s)
            {
                return s.DataType == EnumDataType.Jrg || s.DataType == EnumDataType.Qtxm || s.DataType == EnumDataType.Zcbfwf || s.DataType == EnumDataType.Zygczgj;
            }

            internal bool IsCslbTwoNotType1Alt(QingBiaoData s)
            {
                return s.Cslb == 2 && s.DataType != EnumDataType.Fb;
            }

            internal bool IsCslbOneNotType1Alt(QingBiaoData s)
            {
                return s.DataType != EnumDataType.Fb && s.Cslb == 1;
            }

            internal bool IsSublbOneE(QingBiaoData o)
            {
                return o.Sublb == 1;
            }

            internal bool IsDataTypeInGroupB(QingBiaoData s)
            {
                return s.DataType == EnumDataType.Jrg || s.DataType == EnumDataType.Qtxm || s.DataType == EnumDataType.Zcbfwf || s.DataType == EnumDataType.Zygczgj;
            }

            internal bool IsLbTwoB(ReportData s)
            {
                return s.Lb == 2;
            }

            internal bool IsCslbTwoNotType1B(QingBiaoData s)
            {
                return s.Cslb == 2 && s.DataType != EnumDataType.Fb;
            }

            internal bool IsCslbOneNotType1B(QingBiaoData s)
            {
                return s.DataType != EnumDataType.Fb && s.Cslb == 1;
            }

            internal bool IsSublbOneB(QingBiaoData o)
            {
                return o.Sublb == 1;
            }

            internal bool IsDataTypeInGroupC(QingBiaoData s)
            {
                return s.DataType == EnumDataType.Jrg || s.DataType == EnumDataType.Qtxm || s.DataType == EnumDataType.Zcbfwf || s.DataType == EnumDataType.Zygczgj;
            }

            /// <summary>
            /// Cslb must be 1 and Sublb anything but 1, so a row with Sublb 0 or 2 and Cslb 1
            /// passes. IsSublbNotOneCslbOneAlt and IsCslbOneNotSublbOne give the same result; the
            /// operand order only changes which field is read first.
            /// </summary>
            internal bool IsSublbNotOneCslbOne(QingBiaoData o)
            {
                return o.Sublb != 1 && o.Cslb == 1;
            }

            internal bool IsDataType9Third(QingBiaoData s)
            {
                return s.DataType == EnumDataType.Qtxm;
            }

            internal bool IsDataType11Third2(QingBiaoData s)
            {
                return s.DataType == EnumDataType.Zygczgj;
            }

            internal bool IsDataType13Third2(QingBiaoData s)
            {
                return s.DataType == EnumDataType.Jrg;
            }

            internal bool IsDataType16Fourth(QingBiaoData s)
            {
                return s.DataType == EnumDataType.Zcbfwf;
            }

            internal bool IsCslbTwoNotType1C(QingBiaoData s)
            {
                return s.Cslb == 2 && s.DataType != EnumDataType.Fb;
            }

            internal bool IsSublbOneC(QingBiaoData o)
            {
                return o.Sublb == 1;
            }

            internal bool IsSublbNotOneCslbOneAlt(QingBiaoData o)
            {
                return o.Sublb != 1 && o.Cslb == 1;
            }

            /// <summary>
            /// Combines IsDataType1 and IsCslbTwoOnly in one call, so only Fb rows with Cslb 2
            /// pass. The Alt and B variants are identical.
            /// </summary>
            internal bool IsDataType1CslbTwo(QingBiaoData o)
            {
                return o.DataType == EnumDataType.Fb && o.Cslb == 2;
            }

            internal bool IsDataType1(QingBiaoData o)
            {
                return o.DataType == EnumDataType.Fb;
            }

            internal bool IsCslbTwoOnly(QingBiaoData o)
            {
                return o.Cslb == 2;
            }

            internal bool IsDataType1CslbTwoAlt(QingBiaoData o)
            {
                return o.DataType == EnumDataType.Fb && o.Cslb == 2;
            }

            internal bool IsDataType1Alt(QingBiaoData o)
            {
                return o.DataType == EnumDataType.Fb;
            }

            internal bool IsCslbTwoOnlyAlt(QingBiaoData o)
            {
                return o.Cslb == 2;
            }

            internal bool IsSublbOneD(QingBiaoData o)
            {
                return o.Sublb == 1;
            }

            internal bool IsCslbOneNotSublbOne(QingBiaoData o)
            {
                return o.Cslb == 1 && o.Sublb != 1;
            }

            internal bool IsDataType1CslbTwoB(QingBiaoData o)
            {
                return o.DataType == EnumDataType.Fb && o.Cslb == 2;
            }

            /// <summary>
            /// Accepts every Fb row whatever its Cslb, so each row that IsDataType1CslbTwoB accepts
            /// passes here as well.
            /// </summary>
            internal bool IsDataType1B(QingBiaoData o)
            {
                return o.DataType == EnumDataType.Fb;
            }
        }
    }
}
