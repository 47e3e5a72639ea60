/*
 * Provides single-argument boolean tests over QingBiaoData records, plus two over Dwgc records,
 * that compare a record's DataType, a sub-category number, or a dictionary entry against fixed
 * values. Each test is an instance method marked NoInlining with the shape of a Func<QingBiaoData,
 * bool> or a Func<Dwgc, bool>, so it can be handed over as a delegate. PredicateCache holds no
 * fields, so its tests depend only on their argument. The three classes after it compare against a
 * record stored in a public field, so that field must be set before any of their tests runs.
 * Dictionary keys and comparison strings come from
 * Resources.NativeCryptoHelper.DecryptPayloadText, which runs on every evaluation.
 */
using System;
using System.Runtime.CompilerServices;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        private sealed partial class PredicateCache
        {
            /// <summary>
            /// NoInlining stops the JIT from folding this body into callers, so each numbered test
            /// stays a separate method with its own identity. The result is true only when the
            /// underlying value of DataType is 52. The cast compares against that raw number
            /// whether or not EnumDataType names a member for it. A null argument throws
            /// NullReferenceException when DataType is read.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case01(DataBaseInterFace.Model.QingBiaoData o)
            {
                // Enum equality compares underlying integers. For records whose DataType values
                // are 2, 52 and 52, this returns false, true, true.
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            /// <summary>
            /// Same body as Case01. Every numbered copy in this run gives identical results for
            /// identical input, so choosing one copy over another changes nothing in the outcome.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case02(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case03(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case04(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case05(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case06(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case07(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case08(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            /// <summary>
            /// Still the type-52 test. The method reads no PredicateCache state, so any instance of
            /// the class gives the same answer for a given record.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case09(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case10(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case11(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case12(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case13(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case14(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case15(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case16(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case17(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case18(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            /// <summary>
            /// Type-52 test again. Only DataType is read, so two records that differ in every other
            /// field but share DataType 52 both pass.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case19(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case20(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case21(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case22(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case23(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case24(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case25(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case26(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case27(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case28(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            /// <summary>
            /// Type-52 test. The argument is never modified; the method only reads DataType, so the
            /// call leaves the record as it was.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case29(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case30(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case31(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case32(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case33(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case34(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case35(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case36(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case37(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case38(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            /// <summary>
            /// Type-52 test. A DataType of 51 or 53 fails; there is no range check, only exact
            /// equality with 52.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case39(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case40(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case41(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case42(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case43(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case44(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case45(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case46(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case47(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case48(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            /// <summary>
            /// Type-52 test. Any record whose DataType is not 52 returns false, including one whose
            /// DataType holds an undefined enum value.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case49(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case50(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case51(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case52(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case53(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case54(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case55(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case56(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case57(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case58(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case59(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            /// <summary>
            /// Last copy of the type-52 test. Case01 through Case60 all return DataType == 52 and
            /// nothing else.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType52Case60(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)52;
            }

            /// <summary>
            /// Returns true only when the underlying value of DataType is 2. The parameter is named
            /// p here rather than o, which has no effect on the result. DataType 2 gives true,
            /// DataType 3 gives false.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType2Case01(DataBaseInterFace.Model.QingBiaoData p)
            {
                return p.DataType == (DataBaseInterFace.Model.EnumDataType)2;
            }

            /// <summary>
            /// Same body as IsDataType2Case01. The plain type-2 tests later in this class match it
            /// exactly and differ only in name.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType2Case02(DataBaseInterFace.Model.QingBiaoData p)
            {
                return p.DataType == (DataBaseInterFace.Model.EnumDataType)2;
            }

            /// <summary>
            /// Requires both DataType 3 and Sublb 2. Because &amp;&amp; short-circuits, Sublb is
            /// read only when DataType is 3. DataType 3 with Sublb 2 gives true, DataType 3 with
            /// Sublb 1 gives false, and DataType 2 with Sublb 2 gives false.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType3WithSublb2(DataBaseInterFace.Model.QingBiaoData p)
            {
                return (p.DataType == (DataBaseInterFace.Model.EnumDataType)3 && p.Sublb == 2);
            }

            /// <summary>
            /// Looks up an entry in p.DicData under a decrypted key, lowercases that entry, then
            /// compares it exactly to a second decrypted string. Both DecryptPayloadText calls run
            /// on every evaluation.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool DicDataLoweredMatches(DataBaseInterFace.Model.QingBiaoData p)
            {
                // ToLower uses the current culture, so the lowercased form can vary between
                // cultures. A null entry throws on ToLower instead of returning false. Stored text
                // that differs from the target only by upper-case letters still matches once
                // lowered.
                return p.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(50476)].ToLower() == Resources.NativeCryptoHelper.DecryptPayloadText(11482);
            }

            /// <summary>
            /// Plain type-2 test again, identical to Case01. It does not read Cslb, so it accepts
            /// every type-2 record whatever its Cslb value.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType2Case03(DataBaseInterFace.Model.QingBiaoData p)
            {
                return p.DataType == (DataBaseInterFace.Model.EnumDataType)2;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType2Case04(DataBaseInterFace.Model.QingBiaoData p)
            {
                return p.DataType == (DataBaseInterFace.Model.EnumDataType)2;
            }

            /// <summary>
            /// Narrower than the plain type-2 tests: DataType must be 2 and Cslb must also be 2.
            /// Cslb is read only after the DataType check passes. DataType 2 with Cslb 2 gives
            /// true; DataType 2 with Cslb 1 gives false.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType2WithCslb01(DataBaseInterFace.Model.QingBiaoData p)
            {
                return (p.DataType == (DataBaseInterFace.Model.EnumDataType)2 && p.Cslb == 2);
            }

            /// <summary>
            /// Same condition as IsDataType2WithCslb01: DataType 2 and Cslb 2.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType2WithCslb02(DataBaseInterFace.Model.QingBiaoData p)
            {
                return (p.DataType == (DataBaseInterFace.Model.EnumDataType)2 && p.Cslb == 2);
            }

            /// <summary>
            /// Plain type-2 test. For a type-2 record with Cslb 1, this returns true while the
            /// WithCslb tests around it return false.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType2Case05(DataBaseInterFace.Model.QingBiaoData p)
            {
                return p.DataType == (DataBaseInterFace.Model.EnumDataType)2;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType2Case06(DataBaseInterFace.Model.QingBiaoData p)
            {
                return p.DataType == (DataBaseInterFace.Model.EnumDataType)2;
            }

            /// <summary>
            /// Same DataType 2 and Cslb 2 condition as the other WithCslb tests.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType2WithCslb03(DataBaseInterFace.Model.QingBiaoData p)
            {
                return (p.DataType == (DataBaseInterFace.Model.EnumDataType)2 && p.Cslb == 2);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType2WithCslb04(DataBaseInterFace.Model.QingBiaoData p)
            {
                return (p.DataType == (DataBaseInterFace.Model.EnumDataType)2 && p.Cslb == 2);
            }

            /// <summary>
            /// Plain type-2 test, with the same body as the other Case methods for type 2.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType2Case07(DataBaseInterFace.Model.QingBiaoData p)
            {
                return p.DataType == (DataBaseInterFace.Model.EnumDataType)2;
            }

            /// <summary>
            /// DataType 2 and Cslb 2 condition, identical to the other WithCslb tests.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType2WithCslb05(DataBaseInterFace.Model.QingBiaoData p)
            {
                return (p.DataType == (DataBaseInterFace.Model.EnumDataType)2 && p.Cslb == 2);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType2Case08(DataBaseInterFace.Model.QingBiaoData p)
            {
                return p.DataType == (DataBaseInterFace.Model.EnumDataType)2;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType2Case09(DataBaseInterFace.Model.QingBiaoData p)
            {
                return p.DataType == (DataBaseInterFace.Model.EnumDataType)2;
            }

            /// <summary>
            /// DataType 2 and Cslb 2 condition; Cslb is compared against the literal 2, not against
            /// DataType.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType2WithCslb06(DataBaseInterFace.Model.QingBiaoData p)
            {
                return (p.DataType == (DataBaseInterFace.Model.EnumDataType)2 && p.Cslb == 2);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType2WithCslb07(DataBaseInterFace.Model.QingBiaoData p)
            {
                return (p.DataType == (DataBaseInterFace.Model.EnumDataType)2 && p.Cslb == 2);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType2Case10(DataBaseInterFace.Model.QingBiaoData p)
            {
                return p.DataType == (DataBaseInterFace.Model.EnumDataType)2;
            }

            /// <summary>
            /// Last of the DataType 2 and Cslb 2 tests. Its result matches IsDataType2WithCslb01
            /// for every input.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType2WithCslb08(DataBaseInterFace.Model.QingBiaoData p)
            {
                return (p.DataType == (DataBaseInterFace.Model.EnumDataType)2 && p.Cslb == 2);
            }

            /// <summary>
            /// Works on a Dwgc record instead of QingBiaoData and reads only its Lb field. Lb 2
            /// gives true; any other value gives false.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDwgcLbTwo(DataBaseInterFace.Model.Dwgc s)
            {
                return s.Lb == 2;
            }

            /// <summary>
            /// Compares Fylb with a decrypted string using ==, which for strings is an exact,
            /// case-sensitive, ordinal match. The string is decrypted again on each call.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool FylbMatchesCode(DataBaseInterFace.Model.QingBiaoData s)
            {
                return s.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(21708);
            }

            /// <summary>
            /// Dwgc counterpart of IsDwgcLbTwo, testing Lb against 3. No record can satisfy both
            /// tests at once.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDwgcLbThree(DataBaseInterFace.Model.Dwgc s)
            {
                return s.Lb == 3;
            }

            /// <summary>
            /// Compares DataType with the named member 表格, while IsDataType13Case02 compares with
            /// the raw value 13. The two tests agree only if that member's underlying value is 13.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType13Case01(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == DataBaseInterFace.Model.EnumDataType.表格;
            }

            /// <summary>
            /// Raw-value form: true only when the underlying DataType value is 13.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType13Case02(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)13;
            }

            /// <summary>
            /// Plain type-2 test, identical in result to IsDataType2Case01 despite the different
            /// parameter name.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType2Case11(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)2;
            }

            /// <summary>
            /// Plain type-2 test again, with the same result as Case11.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataType2Case12(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DataType == (DataBaseInterFace.Model.EnumDataType)2;
            }

            /// <summary>
            /// Looks up an entry in DicData under a different decrypted key from
            /// DicDataLoweredMatches, but compares it with the same decrypted text, 11482. No
            /// lowercasing happens here, so an entry that differs from the target only in letter
            /// case returns false, where the lowered variant could return true.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool DicDataEqualsValue(DataBaseInterFace.Model.QingBiaoData o)
            {
                return o.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(59882)] == Resources.NativeCryptoHelper.DecryptPayloadText(11482);
            }
        }

        /// <summary>
        /// Holds one record in Record and tests other records against it. Record must be assigned
        /// before RecordIdMatches runs, because every call reads Record.DicData.
        /// </summary>
        private sealed class RecordIdFilter
        {
            /// <summary>
            /// The record whose DicData entry supplies the id to match. A null value makes each
            /// call throw.
            /// </summary>
            public DataBaseInterFace.Model.QingBiaoData Record;

            /// <summary>
            /// True when the text form of o.RcjId equals the string that Record stores under a
            /// decrypted DicData key.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool RecordIdMatches(DataBaseInterFace.Model.QingBiaoData o)
            {
                // RcjId is turned into text with its default ToString before the string
                // comparison. For a numeric id of 105, the text "105" matches a stored "105" but
                // not "0105" or " 105", since string == does no trimming or number parsing.
                return(o.RcjId.ToString() == Record.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(29240)]);
            }
        }

        /// <summary>
        /// Keeps a Target record and matches other records whose QfID equals Target.Fydm. Target
        /// must be set before either matching method is called.
        /// </summary>
        private sealed class FydmMatchFilter
        {
            /// <summary>
            /// The record that supplies Fydm for comparison. It is read on every call, so changing
            /// it changes which records match.
            /// </summary>
            public DataBaseInterFace.Model.QingBiaoData Target;

            /// <summary>
            /// A public delegate slot with the same shape as the methods below. Nothing in this
            /// class reads or assigns it.
            /// </summary>
            public Func<DataBaseInterFace.Model.QingBiaoData, bool> Filter;

            /// <summary>
            /// A second delegate slot of the same shape. This class does not read it either.
            /// </summary>
            public Func<DataBaseInterFace.Model.QingBiaoData, bool> AltFilter;

            /// <summary>
            /// Compares s.QfID with Target.Fydm using ==. A record matches when its QfID equals the
            /// target's Fydm.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool MatchesTargetFydm(DataBaseInterFace.Model.QingBiaoData s)
            {
                return s.QfID == Target.Fydm;
            }

            /// <summary>
            /// Same body as MatchesTargetFydm, so both methods give the same answer for every
            /// input.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool MatchesTargetFydmAlt(DataBaseInterFace.Model.QingBiaoData s)
            {
                return s.QfID == Target.Fydm;
            }
        }

        private sealed partial class FydmXmlFilter
        {
            /// <summary>
            /// The record that supplies Fydm for comparison. It must be assigned before
            /// MatchesTargetFydmAndXmlType runs.
            /// </summary>
            public DataBaseInterFace.Model.QingBiaoData Reference;

            /// <summary>
            /// A delegate slot with the same shape as MatchesTargetFydmAndXmlType. This class never
            /// reads it.
            /// </summary>
            public Func<DataBaseInterFace.Model.QingBiaoData, bool> Filter;

            /// <summary>
            /// A second delegate slot of the same shape. This class never reads it either.
            /// </summary>
            public Func<DataBaseInterFace.Model.QingBiaoData, bool> AltFilter;

            /// <summary>
            /// Both conditions must hold, and they are checked in order. Xmlb is read, and the
            /// comparison string decrypted, only for records whose QfID already equals
            /// Reference.Fydm.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool MatchesTargetFydmAndXmlType(DataBaseInterFace.Model.QingBiaoData s)
            {
                // The Xmlb check is an exact, case-sensitive string match against the decrypted
                // text. A record with the right QfID but a different Xmlb fails.
                return s.QfID == Reference.Fydm && s.Xmlb == Resources.NativeCryptoHelper.DecryptPayloadText(14230);
            }
        }
    }
}
