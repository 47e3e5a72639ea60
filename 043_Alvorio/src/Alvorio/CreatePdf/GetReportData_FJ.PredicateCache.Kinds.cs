/*
 * Answers yes/no tests on a single QingBiaoData row, each in the shape of a predicate that a
 * filter can call once per row. Most tests compare DataType with a number cast to EnumDataType, or
 * compare Cslb or Sublb with 1 or 2, sometimes two of these joined with && or ||. Two tests
 * compare Dw, Rcjlb and a DicData entry with strings returned by
 * Resources.NativeCryptoHelper.DecryptPayloadText. None of the methods reads or writes state of
 * the enclosing class, so they can be called in any order and from any number of places. Many
 * names give the same result for every row, and passing a null row throws NullReferenceException
 * at the first member read.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using System.Runtime.CompilerServices;


namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {
        private sealed partial class PredicateCache
        {
            /// <summary>
            /// Reads only Cslb, so DataType and Sublb do not affect the result. NoInlining, here
            /// and on every test below, keeps each test as its own call that the JIT does not fold
            /// into the caller.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsCslbTwo2(QingBiaoData o)
            {
                // Only an exact 2 passes; Cslb 1 or 0 returns false.
                return o.Cslb == 2;
            }

            /// <summary>
            /// The cast turns 6 into an EnumDataType whether or not a named member has that value,
            /// so the comparison is on the underlying number.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeSix(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)6;
            }

            /// <summary>
            /// Returns the same result as IsDataTypeSix for every row. Changing either one leaves
            /// the other as it was.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeSixAlt(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)6;
            }

            /// <summary>
            /// Passes DataType 9 only. The single-number DataType tests below all follow this
            /// pattern with a different constant.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeNine(QingBiaoData s)
            {
                return s.DataType == (EnumDataType)9;
            }

            /// <summary>
            /// Passes DataType 10 only. This value is not part of the four-way set tested by
            /// IsDataTypeInThirteenNineSixteenEleven.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeTen(QingBiaoData s)
            {
                return s.DataType == (EnumDataType)10;
            }

            /// <summary>
            /// Passes DataType 11 only.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeEleven(QingBiaoData s)
            {
                return s.DataType == (EnumDataType)11;
            }

            /// <summary>
            /// Passes DataType 13 only.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeThirteen(QingBiaoData s)
            {
                return s.DataType == (EnumDataType)13;
            }

            /// <summary>
            /// Passes DataType 16 only.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeSixteen(QingBiaoData s)
            {
                return s.DataType == (EnumDataType)16;
            }

            /// <summary>
            /// Same result as IsDataTypeNine; only the parameter name differs.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeNineAlt(QingBiaoData p)
            {
                return p.DataType == (EnumDataType)9;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeTenAlt(QingBiaoData p)
            {
                return p.DataType == (EnumDataType)10;
            }

            /// <summary>
            /// IsDataTypeTenAlt and this method both match IsDataTypeTen. A change to the type-10
            /// test has to be repeated in each of them to keep them in step.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeTenAltTwo(QingBiaoData p)
            {
                return p.DataType == (EnumDataType)10;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeElevenAlt(QingBiaoData p)
            {
                return p.DataType == (EnumDataType)11;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeThirteenAlt(QingBiaoData p)
            {
                return p.DataType == (EnumDataType)13;
            }

            /// <summary>
            /// From IsDataTypeThirteenAlt through AltFour, each method gives the same result as
            /// IsDataTypeThirteen for every row.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeThirteenAltTwo(QingBiaoData p)
            {
                return p.DataType == (EnumDataType)13;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeThirteenAltThree(QingBiaoData p)
            {
                return p.DataType == (EnumDataType)13;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeThirteenAltFour(QingBiaoData p)
            {
                return p.DataType == (EnumDataType)13;
            }

            /// <summary>
            /// Same result as IsDataTypeSixteen.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeSixteenAlt(QingBiaoData p)
            {
                return p.DataType == (EnumDataType)16;
            }

            /// <summary>
            /// Both conditions must hold. Because &amp;&amp; stops at a false left side, Cslb is
            /// read only for type-1 rows. Example: DataType 1 with Cslb 2 gives true, DataType 1
            /// with Cslb 1 gives false, and DataType 6 gives false without Cslb being read.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeOneAndCslbTwo(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)1 && o.Cslb == 2;
            }

            /// <summary>
            /// Tests DataType only, so it passes every row that IsDataTypeOneAndCslbTwo passes, and
            /// also type-1 rows whose Cslb is not 2.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeOne(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)1;
            }

            /// <summary>
            /// Same result as IsCslbTwo2.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsCslbTwoAlt(QingBiaoData o)
            {
                return o.Cslb == 2;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeOneAlt(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)1;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeOneAltTwo(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)1;
            }

            /// <summary>
            /// Among rows with Cslb 2, each row passes either this test or IsDataTypeOneAndCslbTwo,
            /// never both. Example: Cslb 2 with DataType 9 gives true here and false there. Cslb 2
            /// with DataType 1 gives the reverse.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsCslbTwoNotDataTypeOne(QingBiaoData s)
            {
                return s.Cslb == 2 && s.DataType != (EnumDataType)1;
            }

            /// <summary>
            /// DataType is checked first, so type-1 rows fail before Cslb is read. Example:
            /// DataType 13 with Cslb 1 gives true, and DataType 13 with Cslb 2 gives false.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeNotOneAndCslbOne(QingBiaoData s)
            {
                return s.DataType != (EnumDataType)1 && s.Cslb == 1;
            }

            /// <summary>
            /// Only Sublb 1 passes. IsSublbNotOneAndCslbOne is false for every row this test
            /// passes.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsSublbOne2(QingBiaoData o)
            {
                return o.Sublb == 1;
            }

            /// <summary>
            /// The || chain checks 13, then 9, then 16, then 11, and stops at the first match.
            /// Example: DataType 16 fails 13 and 9, passes at 16, and is never compared with 11.
            /// DataType 10 fails all four comparisons and returns false.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeInThirteenNineSixteenEleven(QingBiaoData s)
            {
                return s.DataType == (EnumDataType)13 || s.DataType == (EnumDataType)9 || s.DataType == (EnumDataType)16 || s.DataType == (EnumDataType)11;
            }

            /// <summary>
            /// A row with Sublb 1 always fails. A row with Sublb 0 and Cslb 1 passes, and a row
            /// with Sublb 0 and Cslb 2 fails.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsSublbNotOneAndCslbOne(QingBiaoData o)
            {
                return o.Sublb != 1 && o.Cslb == 1;
            }

            /// <summary>
            /// Same result as IsDataTypeNine.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeNineAltTwo(QingBiaoData s)
            {
                return s.DataType == (EnumDataType)9;
            }

            /// <summary>
            /// Same result as IsDataTypeEleven.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeElevenAltTwo(QingBiaoData s)
            {
                return s.DataType == (EnumDataType)11;
            }

            /// <summary>
            /// Same result as IsDataTypeThirteen.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeThirteenAltFive(QingBiaoData p)
            {
                return p.DataType == (EnumDataType)13;
            }

            /// <summary>
            /// Same result as IsDataTypeSixteen.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeSixteenAltTwo(QingBiaoData s)
            {
                return s.DataType == (EnumDataType)16;
            }

            /// <summary>
            /// Same test as IsCslbTwoNotDataTypeOne, including reading Cslb before DataType.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsCslbTwoNotDataTypeOneAlt(QingBiaoData s)
            {
                return s.Cslb == 2 && s.DataType != (EnumDataType)1;
            }

            /// <summary>
            /// Same result as IsSublbOne2.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsSublbOneAlt(QingBiaoData o)
            {
                return o.Sublb == 1;
            }

            /// <summary>
            /// Same result as IsSublbNotOneAndCslbOne, with Sublb read first.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsSublbNotOneAndCslbOneAlt(QingBiaoData o)
            {
                return o.Sublb != 1 && o.Cslb == 1;
            }

            /// <summary>
            /// The DataType-1 tests from here through IsDataTypeOneAltFourteen give the same result
            /// as IsDataTypeOne.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeOneAltThree(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)1;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeOneAltFour(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)1;
            }

            /// <summary>
            /// Same test as IsDataTypeOneAndCslbTwo; DataType is read first and Cslb only when
            /// DataType is 1.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeOneAndCslbTwoAlt(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)1 && o.Cslb == 2;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeOneAltFive(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)1;
            }

            /// <summary>
            /// Same result as IsCslbTwo2.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsCslbTwoAltTwo(QingBiaoData o)
            {
                return o.Cslb == 2;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeOneAltSix(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)1;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeOneAltSeven(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)1;
            }

            /// <summary>
            /// Same test as IsDataTypeOneAndCslbTwo.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeOneAndCslbTwoAltTwo(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)1 && o.Cslb == 2;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeOneAltEight(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)1;
            }

            /// <summary>
            /// Same result as IsCslbTwo2.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsCslbTwoAltThree(QingBiaoData o)
            {
                return o.Cslb == 2;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeOneAltNine(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)1;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeOneAltTen(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)1;
            }

            /// <summary>
            /// IsDataTypeSixAltTwo and IsDataTypeSixAltThree both give the IsDataTypeSix result.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeSixAltTwo(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)6;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeSixAltThree(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)6;
            }

            /// <summary>
            /// Same test as IsDataTypeOneAndCslbTwo.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeOneAndCslbTwoAltThree(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)1 && o.Cslb == 2;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeOneAltEleven(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)1;
            }

            /// <summary>
            /// Same result as IsCslbTwo2.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsCslbTwoAltFour(QingBiaoData o)
            {
                return o.Cslb == 2;
            }

            /// <summary>
            /// IsDataTypeSixAltFour and IsDataTypeSixAltFive both give the IsDataTypeSix result.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeSixAltFour(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)6;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeSixAltFive(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)6;
            }

            /// <summary>
            /// Same result as IsSublbOne2.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsSublbOneAltTwo(QingBiaoData o)
            {
                return o.Sublb == 1;
            }

            /// <summary>
            /// Gives the same true or false as IsSublbNotOneAndCslbOne, but Cslb is checked first,
            /// so Sublb is read only when Cslb is 1. Example: Cslb 2 returns false without Sublb
            /// being read.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsCslbOneAndSublbNotOne(QingBiaoData o)
            {
                return o.Cslb == 1 && o.Sublb != 1;
            }

            /// <summary>
            /// From here through IsDataTypeSixteenAltThree, each method matches the single-number
            /// test for the same DataType above.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeNineAltThree(QingBiaoData s)
            {
                return s.DataType == (EnumDataType)9;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeTenAltThree(QingBiaoData s)
            {
                return s.DataType == (EnumDataType)10;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeElevenAltThree(QingBiaoData s)
            {
                return s.DataType == (EnumDataType)11;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeThirteenAltSix(QingBiaoData s)
            {
                return s.DataType == (EnumDataType)13;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeSixteenAltThree(QingBiaoData s)
            {
                return s.DataType == (EnumDataType)16;
            }

            /// <summary>
            /// From here through IsDataTypeSixteenAltFour, each method again matches the
            /// single-number test for its DataType. The ten- and thirteen-tests appear more than
            /// once in this group.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeNineAltFour(QingBiaoData p)
            {
                return p.DataType == (EnumDataType)9;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeTenAltFour(QingBiaoData p)
            {
                return p.DataType == (EnumDataType)10;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeTenAltFive(QingBiaoData p)
            {
                return p.DataType == (EnumDataType)10;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeElevenAltFour(QingBiaoData p)
            {
                return p.DataType == (EnumDataType)11;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeThirteenAltSeven(QingBiaoData p)
            {
                return p.DataType == (EnumDataType)13;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeThirteenAltEight(QingBiaoData p)
            {
                return p.DataType == (EnumDataType)13;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeThirteenAltNine(QingBiaoData p)
            {
                return p.DataType == (EnumDataType)13;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeThirteenAltTen(QingBiaoData p)
            {
                return p.DataType == (EnumDataType)13;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeSixteenAltFour(QingBiaoData p)
            {
                return p.DataType == (EnumDataType)16;
            }

            /// <summary>
            /// Same test as IsDataTypeOneAndCslbTwo.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeOneAndCslbTwoAltFour(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)1 && o.Cslb == 2;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeOneAltTwelve(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)1;
            }

            /// <summary>
            /// Same result as IsCslbTwo2.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsCslbTwoAltFive(QingBiaoData o)
            {
                return o.Cslb == 2;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeOneAltThirteen(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)1;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeOneAltFourteen(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)1;
            }

            /// <summary>
            /// DataType 9, 11, 10, 13 and 16 are each tested again here. The two thirteen-tests are
            /// interchangeable.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeNineAltFive(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)9;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeElevenAltFive(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)11;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeTenAltSix(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)10;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeThirteenAltEleven(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)13;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeThirteenAltTwelve(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)13;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeSixteenAltFive(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)16;
            }

            /// <summary>
            /// Passes Cslb 1 only. Together with the Cslb-2 tests this splits rows by Cslb, but a
            /// row whose Cslb is neither 1 nor 2 fails both.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsCslbOne(QingBiaoData o)
            {
                return o.Cslb == 1;
            }

            /// <summary>
            /// Same result as IsCslbTwo2.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsCslbTwoAltSix(QingBiaoData o)
            {
                return o.Cslb == 2;
            }

            /// <summary>
            /// Same result as IsCslbOne.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsCslbOneAlt(QingBiaoData o)
            {
                return o.Cslb == 1;
            }

            /// <summary>
            /// Same result as IsCslbTwo2.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsCslbTwoAltSeven(QingBiaoData o)
            {
                return o.Cslb == 2;
            }

            /// <summary>
            /// DataType 8 is tested only by this method and IsDataTypeEightAlt.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeEight(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)8;
            }

            /// <summary>
            /// DataType 9, 11 and 16 are each tested again. This group of three reappears unchanged
            /// after IsDataTypeEightAlt.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeNineAltSix(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)9;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeElevenAltSix(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)11;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeSixteenAltSix(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)16;
            }

            /// <summary>
            /// Same result as IsDataTypeEight.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeEightAlt(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)8;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeNineAltSeven(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)9;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeElevenAltSeven(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)11;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeSixteenAltSeven(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)16;
            }

            /// <summary>
            /// The row passes only when Dw differs from one string returned by DecryptPayloadText
            /// and Rcjlb differs from another. Because &amp;&amp; stops at a false left side, a row
            /// whose Dw equals the first string returns false before the second DecryptPayloadText
            /// call is made or Rcjlb is read. The method stores neither string, so both calls are
            /// made again for every row tested.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsNotOpaqueDwAndRcjlb(QingBiaoData o)
            {
                return o.Dw != Resources.NativeCryptoHelper.DecryptPayloadText(16838) && o.Rcjlb != Resources.NativeCryptoHelper.DecryptPayloadText(14252);
            }

            /// <summary>
            /// Reads the DicData entry under the key returned for argument 59882 and compares it
            /// with the string returned for 11482. Only when they are equal does it apply the same
            /// Rcjlb check as IsNotOpaqueDwAndRcjlb, using the same argument 14252. A row whose
            /// entry does not match returns false without the Rcjlb read.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDicDataMatchAndRcjlbNot(QingBiaoData o)
            {
                return o.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(59882)] == Resources.NativeCryptoHelper.DecryptPayloadText(11482) && o.Rcjlb != Resources.NativeCryptoHelper.DecryptPayloadText(14252);
            }

            /// <summary>
            /// The DataType-1 tests from here through IsDataTypeOneAltNineteen give the same result
            /// as IsDataTypeOne.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeOneAltFifteen(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)1;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeOneAltSixteen(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)1;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeOneAltSeventeen(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)1;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeOneAltEighteen(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)1;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeOneAltNineteen(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)1;
            }

            /// <summary>
            /// Same result as IsCslbTwo2.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsCslbTwoAltEight(QingBiaoData o)
            {
                return o.Cslb == 2;
            }

            /// <summary>
            /// Same result as IsDataTypeNine, and like the other tests it throws
            /// NullReferenceException if the row is null.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsDataTypeNineAltEight(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)9;
            }
        }
    }
}
