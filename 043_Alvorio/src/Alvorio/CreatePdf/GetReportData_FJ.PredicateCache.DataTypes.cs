/*
 * Holds the yes-or-no tests that GetReportData_FJ uses to pick rows when it builds report data.
 * Most tests take a QingBiaoData row and a few take a Dwgc row. Each method reads one or two
 * fields of a single row and returns a bool. None of the methods reads or writes a field of the
 * class, so apart from whatever DecryptPayloadText does, they can be called in any order and any
 * number of times. Most compare DataType with a number cast to EnumDataType, and the rest compare
 * Rcjlb text or the Cslb, Sublb, Sl or Lb values.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Alvorio.CreatePdf
{
	internal partial class GetReportData_FJ
	{
		private sealed partial class PredicateCache
		{
			/// <summary>
			/// The compared value is 10, not 102, and the same holds for other names here: the
			/// digits in a name are not always the tested number, so match a predicate to a type by
			/// its cast.
			/// </summary>
			internal bool IsDataType102(QingBiaoData p)
			{
				// Casting an integer to EnumDataType compares underlying values, so this matches
				// rows holding 10 even if the enum has no named member for it.
				return p.DataType == (EnumDataType)10;
			}

			internal bool IsDataType11(QingBiaoData p)
			{
				return p.DataType == (EnumDataType)11;
			}

			internal bool IsDataType132(QingBiaoData p)
			{
				return p.DataType == (EnumDataType)13;
			}

			internal bool IsDataType172(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)17;
			}

			internal bool IsDataType193(QingBiaoData p)
			{
				return p.DataType == (EnumDataType)19;
			}

			internal bool IsDataType393(QingBiaoData p)
			{
				return p.DataType == (EnumDataType)39;
			}

			internal bool IsDataType382(QingBiaoData p)
			{
				return p.DataType == (EnumDataType)38;
			}

			/// <summary>
			/// IsDataType2A through IsDataType2X all test DataType 2 with separate bodies. Editing
			/// one changes only the callers that use that method.
			/// </summary>
			internal bool IsDataType2A(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)2;
			}

			internal bool IsDataType2B(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)2;
			}

			internal bool IsDataType2C(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)2;
			}

			internal bool IsDataType2D(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)2;
			}

			/// <summary>
			/// String == is an ordinal, case-sensitive comparison, so a row whose Rcjlb differs
			/// only in case or trailing spaces does not match. The text is fetched again on every
			/// call rather than held in the class.
			/// </summary>
			internal bool IsRcjlb14194(QingBiaoData o)
			{
				return o.Rcjlb == Resources.NativeCryptoHelper.DecryptPayloadText(14194);
			}

			/// <summary>
			/// The || chain stops at the first match. A row matching the 14214 text costs one
			/// DecryptPayloadText call, while a row matching none costs four.
			/// </summary>
			internal bool IsRcjlbInGroupA(QingBiaoData o)
			{
				return o.Rcjlb == Resources.NativeCryptoHelper.DecryptPayloadText(14214) || o.Rcjlb == Resources.NativeCryptoHelper.DecryptPayloadText(14230) || o.Rcjlb == Resources.NativeCryptoHelper.DecryptPayloadText(14252) || o.Rcjlb == Resources.NativeCryptoHelper.DecryptPayloadText(14274);
			}

			internal bool IsRcjlb18910(QingBiaoData o)
			{
				return o.Rcjlb == Resources.NativeCryptoHelper.DecryptPayloadText(18910);
			}

			/// <summary>
			/// The 14252 text is also one of the IsRcjlbInGroupA alternatives, so every row passing
			/// this test passes that one too. The same holds for IsRcjlb14230.
			/// </summary>
			internal bool IsRcjlb14252(QingBiaoData o)
			{
				return o.Rcjlb == Resources.NativeCryptoHelper.DecryptPayloadText(14252);
			}

			internal bool IsRcjlb14230(QingBiaoData o)
			{
				return o.Rcjlb == Resources.NativeCryptoHelper.DecryptPayloadText(14230);
			}

			internal bool IsDataType2E(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)2;
			}

			internal bool IsDataType2F(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)2;
			}

			/// <summary>
			/// The tests for 61 and for 6 are distinct values. A row with DataType 61 fails
			/// IsDataType6A, and a row with 6 fails every 61 test.
			/// </summary>
			internal bool IsDataType61A(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)61;
			}

			internal bool IsDataType61B(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)61;
			}

			internal bool IsDataType6A(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)6;
			}

			internal bool IsDataType61C(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)61;
			}

			internal bool IsDataType2G(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)2;
			}

			internal bool IsDataType2H(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)2;
			}

			internal bool IsDataType61D(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)61;
			}

			internal bool IsDataType61E(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)61;
			}

			internal bool IsDataType6B(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)6;
			}

			internal bool IsDataType61F(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)61;
			}

			internal bool IsLb2A(Dwgc s)
			{
				// The Lb test works on Dwgc, meaning on rows already built for a report, and
				// not on the source bill items.
				return s.Lb == 2;
			}

			internal bool IsDataType2I(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)2;
			}

			internal bool IsDataType2J(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)2;
			}

			internal bool IsDataType13B(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)13;
			}

			/// <summary>
			/// This tests Dwgc.Lb as a plain integer. A row with Lb 2 passes IsLb2A, IsLb2B and
			/// IsLb2C but fails this test.
			/// </summary>
			internal bool IsLb3(Dwgc s)
			{
				return s.Lb == 3;
			}

			internal bool IsDataType2K(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)2;
			}

			internal bool IsDataType2L(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)2;
			}

			internal bool IsDataType13C(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)13;
			}

			internal bool IsDataType2M(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)2;
			}

			internal bool IsDataType2N(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)2;
			}

			internal bool IsDataType13D(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)13;
			}

			internal bool IsDataType3A(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)3;
			}

			internal bool IsDataType1A(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)1;
			}

			internal bool IsDataType1B2(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)1;
			}

			internal bool IsDataType2O(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)2;
			}

			internal bool IsDataType1C(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)1;
			}

			internal bool IsDataType1D(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)1;
			}

			internal bool IsDataType2P(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)2;
			}

			internal bool IsDataType3B(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)3;
			}

			internal bool IsDataType3C(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)3;
			}

			/// <summary>
			/// The compared value is 8, as with IsDataType102 where the name carries an extra
			/// digit.
			/// </summary>
			internal bool IsDataType82(QingBiaoData p)
			{
				return p.DataType == (EnumDataType)8;
			}

			internal bool IsDataType9A(QingBiaoData p)
			{
				return p.DataType == (EnumDataType)9;
			}

			internal bool IsDataType10B(QingBiaoData p)
			{
				return p.DataType == (EnumDataType)10;
			}

			internal bool IsDataType11B(QingBiaoData p)
			{
				return p.DataType == (EnumDataType)11;
			}

			internal bool IsDataType13E(QingBiaoData p)
			{
				return p.DataType == (EnumDataType)13;
			}

			internal bool IsDataType17B(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)17;
			}

			internal bool IsDataType19B(QingBiaoData p)
			{
				return p.DataType == (EnumDataType)19;
			}

			internal bool IsDataType39B(QingBiaoData p)
			{
				return p.DataType == (EnumDataType)39;
			}

			internal bool IsDataType38B(QingBiaoData p)
			{
				return p.DataType == (EnumDataType)38;
			}

			internal bool IsDataType2Q(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)2;
			}

			internal bool IsDataType2R(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)2;
			}

			internal bool IsDataType2S(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)2;
			}

			internal bool IsDataType2T(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)2;
			}

			/// <summary>
			/// The Rcjlb check runs first, and the Sl test only runs when it passes. Decimal
			/// equality ignores scale, so an Sl of 0.00 counts as zero and the row is excluded.
			/// </summary>
			internal bool IsRcjlb14194WithSl(QingBiaoData o)
			{
				return o.Rcjlb == Resources.NativeCryptoHelper.DecryptPayloadText(14194) && o.Sl != decimal.Zero;
			}

			/// <summary>
			/// The outer parentheses are needed because &amp;&amp; binds tighter than ||. Without
			/// them only the 14274 alternative would require a nonzero Sl, and rows matching the
			/// other three texts would pass even with Sl zero.
			/// </summary>
			internal bool IsRcjlbInGroupAWithSl(QingBiaoData o)
			{
				return (o.Rcjlb == Resources.NativeCryptoHelper.DecryptPayloadText(14214) || o.Rcjlb == Resources.NativeCryptoHelper.DecryptPayloadText(14230) || o.Rcjlb == Resources.NativeCryptoHelper.DecryptPayloadText(14252) || o.Rcjlb == Resources.NativeCryptoHelper.DecryptPayloadText(14274)) && o.Sl != decimal.Zero;
			}

			internal bool IsRcjlb18910WithSl(QingBiaoData o)
			{
				return o.Rcjlb == Resources.NativeCryptoHelper.DecryptPayloadText(18910) && o.Sl != decimal.Zero;
			}

			internal bool IsRcjlb14252B(QingBiaoData o)
			{
				return o.Rcjlb == Resources.NativeCryptoHelper.DecryptPayloadText(14252);
			}

			internal bool IsRcjlb14230B(QingBiaoData o)
			{
				return o.Rcjlb == Resources.NativeCryptoHelper.DecryptPayloadText(14230);
			}

			internal bool IsDataType2U(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)2;
			}

			internal bool IsDataType2V(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)2;
			}

			internal bool IsDataType61G(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)61;
			}

			internal bool IsDataType61H(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)61;
			}

			internal bool IsDataType6C(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)6;
			}

			internal bool IsDataType61I(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)61;
			}

			internal bool IsDataType2W(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)2;
			}

			internal bool IsDataType2X(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)2;
			}

			internal bool IsDataType61J(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)61;
			}

			internal bool IsDataType61K(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)61;
			}

			internal bool IsDataType6D(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)6;
			}

			internal bool IsDataType61L(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)61;
			}

			internal bool IsLb2B(Dwgc s)
			{
				return s.Lb == 2;
			}

			/// <summary>
			/// For example, Cslb 2 with DataType 3 gives true, and Cslb 2 with DataType 1 gives
			/// false. Any row whose Cslb is not 2 gives false.
			/// </summary>
			internal bool IsCslb2NotDataType1A(QingBiaoData s)
			{
				return s.Cslb == 2 && !(s.DataType == (EnumDataType)1);
			}

			/// <summary>
			/// Among rows with Cslb 1, each row passes exactly one of this test and IsSublb1A. With
			/// Cslb 1 and Sublb 1, only IsSublb1A holds; with Cslb 1 and Sublb 4, only this one
			/// holds. A row with Cslb 3 and Sublb 1 passes IsSublb1A alone.
			/// </summary>
			internal bool IsNotSublb1AndCslb1A(QingBiaoData o)
			{
				return o.Sublb != 1 && o.Cslb == 1;
			}

			internal bool IsSublb1A(QingBiaoData o)
			{
				return o.Sublb == 1;
			}

			/// <summary>
			/// The value 101 is its own type, unrelated to 10 or 1, so a row with DataType 101
			/// passes none of the tests for 1 or 10.
			/// </summary>
			internal bool IsDataType101A(QingBiaoData s)
			{
				return s.DataType == (EnumDataType)101;
			}

			internal bool IsDataType9B(QingBiaoData s)
			{
				return s.DataType == (EnumDataType)9;
			}

			internal bool IsDataType11C(QingBiaoData s)
			{
				return s.DataType == (EnumDataType)11;
			}

			internal bool IsDataType162(QingBiaoData s)
			{
				return s.DataType == (EnumDataType)16;
			}

			/// <summary>
			/// This has the same body as IsNotSublb1AndCslb1A and IsNotSublb1AndCslb1C, so the
			/// three give the same answer for any row.
			/// </summary>
			internal bool IsNotSublb1AndCslb1B(QingBiaoData o)
			{
				return o.Sublb != 1 && o.Cslb == 1;
			}

			internal bool IsCslb2NotDataType1B(QingBiaoData s)
			{
				return s.Cslb == 2 && !(s.DataType == (EnumDataType)1);
			}

			internal bool IsNotSublb1AndCslb1C(QingBiaoData o)
			{
				return o.Sublb != 1 && o.Cslb == 1;
			}

			internal bool IsSublb1B(QingBiaoData o)
			{
				return o.Sublb == 1;
			}

			internal bool IsDataType101B(QingBiaoData s)
			{
				return s.DataType == (EnumDataType)101;
			}

			internal bool IsDataType9C(QingBiaoData s)
			{
				return s.DataType == (EnumDataType)9;
			}

			internal bool IsDataType11D(QingBiaoData s)
			{
				return s.DataType == (EnumDataType)11;
			}

			internal bool IsDataType16B(QingBiaoData s)
			{
				return s.DataType == (EnumDataType)16;
			}

			internal bool IsLb2C(Dwgc s)
			{
				return s.Lb == 2;
			}

			/// <summary>
			/// This selects exactly the Cslb 2 rows that IsCslb2NotDataType1A rejects. Together the
			/// two split every Cslb 2 row into two sets with no overlap.
			/// </summary>
			internal bool IsDataType1AndCslb2(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)1 && o.Cslb == 2;
			}

			/// <summary>
			/// This has the same body as IsDataType1A through IsDataType1D and IsDataType1B2. It
			/// ignores Cslb, so it also accepts rows that IsDataType1AndCslb2 rejects.
			/// </summary>
			internal bool IsDataType1E(QingBiaoData o)
			{
				return o.DataType == (EnumDataType)1;
			}
		}
	}
}
