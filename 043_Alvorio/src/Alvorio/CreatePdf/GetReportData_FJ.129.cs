/*
 * Supplies small yes/no tests and one key selector for the GetReportData_FJ report builder,
 * gathered in the nested sealed class PredicateCache. Each test takes one QingBiaoData or
 * ReportData item and decides from its properties: DataType against an EnumDataType member, the
 * numeric codes Cslb, Sublb, Level or Lb, or the text Rcjlb. IsListedRcjCategory also compares
 * against strings returned by Resources.NativeCryptoHelper. No method here touches fields of
 * PredicateCache, so calls need no particular order. Many bodies are identical under different
 * names; each is a separate method, so editing one leaves the others unchanged.
 */
using DataBaseInterFace;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {
        private sealed partial class PredicateCache
        {
            /// <summary>
            /// Matches items whose DataType is Csxm, whatever their Cslb, Sublb or Level; IsCsxmB
            /// and IsCsxmC run the same test.
            /// </summary>
            internal bool IsCsxmA(QingBiaoData o)
            {
                return o.DataType == EnumDataType.Csxm;
            }

            internal bool IsCsxmB(QingBiaoData o)
            {
                return o.DataType == EnumDataType.Csxm;
            }

            /// <summary>
            /// True only for DataType Gfsj; IsGfsjB repeats this test.
            /// </summary>
            internal bool IsGfsjA(QingBiaoData o)
            {
                return o.DataType == EnumDataType.Gfsj;
            }

            /// <summary>
            /// Tests the ReportData row's Lb code rather than a DataType; Lb 2 here and Lb 3 in
            /// IsLb3A are separate cases, so a row with Lb 1 fails both.
            /// </summary>
            internal bool IsLb2A(ReportData s)
            {
                return s.Lb == 2;
            }

            internal bool IsLb3A(ReportData s)
            {
                return s.Lb == 3;
            }

            /// <summary>
            /// Both conditions must hold: an Fbfx item at Level 4 returns true, while an Fbfx item
            /// at Level 3 or a Csxm item at Level 4 returns false.
            /// </summary>
            internal bool IsSubItem(QingBiaoData o)
            {
                return o.DataType == EnumDataType.Fbfx && o.Level == 4;
            }

            /// <summary>
            /// Only DataType is compared, so Fbqt items at any level pass.
            /// </summary>
            internal bool IsOtherSubItem(QingBiaoData o)
            {
                return o.DataType == EnumDataType.Fbqt;
            }

            internal bool IsFbfxA(QingBiaoData o)
            {
                return o.DataType == EnumDataType.Fbfx;
            }

            internal bool IsFbfxB(QingBiaoData o)
            {
                return o.DataType == EnumDataType.Fbfx;
            }

            /// <summary>
            /// Narrows IsFbfxA by also requiring Cslb 2; an Fbfx item with Cslb 1 fails here but
            /// passes IsFbfxA.
            /// </summary>
            internal bool IsFbfxMeasureA(QingBiaoData o)
            {
                return o.DataType == EnumDataType.Fbfx && o.Cslb == 2;
            }

            internal bool IsFbfxC(QingBiaoData o)
            {
                return o.DataType == EnumDataType.Fbfx;
            }

            /// <summary>
            /// Checks Cslb alone, so a Csxm item and an Fbfx item with Cslb 2 both pass; combine
            /// with a DataType test where only one kind is wanted.
            /// </summary>
            internal bool IsCslb2A(QingBiaoData o)
            {
                return o.Cslb == 2;
            }

            internal bool IsCslb2B(QingBiaoData o)
            {
                return o.Cslb == 2;
            }

            /// <summary>
            /// Cslb 1 counterpart of IsCslb2A; an item with Cslb 0 or 3 passes neither.
            /// </summary>
            internal bool IsCslb1A(QingBiaoData o)
            {
                return o.Cslb == 1;
            }

            internal bool IsRcjA(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Rcj;
            }

            internal bool IsZyclA(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Zycl;
            }

            internal bool IsFbqtA(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Fbqt;
            }

            /// <summary>
            /// True only for DataType Zgcl; IsZgclB, IsZgclC and IsZgclD repeat it.
            /// </summary>
            internal bool IsZgclA(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Zgcl;
            }

            internal bool IsZyclB(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Zycl;
            }

            internal bool IsFbqtB(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Fbqt;
            }

            internal bool IsSbhzA(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Sbhz;
            }

            internal bool IsJrgA(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Jrg;
            }

            /// <summary>
            /// Accepts the item when Rcjlb equals any of three strings returned by
            /// Resources.NativeCryptoHelper.DecryptPayloadText for the shown ids. The || chain
            /// stops at the first match, so an item equal to the first string causes one call, and
            /// an item matching none causes all three, on every evaluation of this method.
            /// </summary>
            internal bool IsListedRcjCategory(QingBiaoData o)
            {
                return o.Rcjlb == Resources.NativeCryptoHelper.DecryptPayloadText(59854) || o.Rcjlb == Resources.NativeCryptoHelper.DecryptPayloadText(59862) || o.Rcjlb == Resources.NativeCryptoHelper.DecryptPayloadText(18046);
            }

            internal bool IsZcbfwA(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Zcbfw;
            }

            internal bool IsQtfyA(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Qtfy;
            }

            internal bool IsGcjsA(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Gcjs;
            }

            internal bool IsAqwmA(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Aqwm;
            }

            /// <summary>
            /// IsLb2B, IsLb2C and IsLb2D give the same result as IsLb2A for every row.
            /// </summary>
            internal bool IsLb2B(ReportData p)
            {
                return p.Lb == 2;
            }

            internal bool IsLb2C(ReportData p)
            {
                return p.Lb == 2;
            }

            internal bool IsLb2D(ReportData p)
            {
                return p.Lb == 2;
            }

            internal bool IsLb3B(ReportData p)
            {
                return p.Lb == 3;
            }

            /// <summary>
            /// Same Fbfx test as IsFbfxA; the lettered Fbfx variants differ only in name.
            /// </summary>
            internal bool IsFbfxD(QingBiaoData o)
            {
                return o.DataType == EnumDataType.Fbfx;
            }

            /// <summary>
            /// Csxm and Cslb 2 must both match; IsFbfxMeasureA applies the same Cslb test to
            /// DataType Fbfx instead.
            /// </summary>
            internal bool IsCsxmMeasureA(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Csxm && p.Cslb == 2;
            }

            internal bool IsCsxmMeasureB(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Csxm && p.Cslb == 2;
            }

            /// <summary>
            /// Qtxm items are split by Sublb: values 1 to 4 each have their own test here, in A and
            /// B variants alike, and a Qtxm item with any other Sublb matches none of them.
            /// </summary>
            internal bool IsQtxmSub1A(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Qtxm && p.Sublb == 1;
            }

            internal bool IsQtxmSub2A(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Qtxm && p.Sublb == 2;
            }

            internal bool IsQtxmSub3A(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Qtxm && p.Sublb == 3;
            }

            internal bool IsQtxmSub4A(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Qtxm && p.Sublb == 4;
            }

            /// <summary>
            /// The B variants repeat the A tests for Sublb 1, 3, 4 and 2.
            /// </summary>
            internal bool IsQtxmSub1B(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Qtxm && p.Sublb == 1;
            }

            internal bool IsQtxmSub3B(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Qtxm && p.Sublb == 3;
            }

            internal bool IsQtxmSub4B(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Qtxm && p.Sublb == 4;
            }

            internal bool IsQtxmSub2B(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Qtxm && p.Sublb == 2;
            }

            /// <summary>
            /// Rcj test identical to IsRcjA.
            /// </summary>
            internal bool IsRcjB(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Rcj;
            }

            internal bool IsZgclB(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Zgcl;
            }

            internal bool IsZyclC(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Zycl;
            }

            internal bool IsZyclD(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Zycl;
            }

            internal bool IsFbqtC(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Fbqt;
            }

            internal bool IsSbhzB(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Sbhz;
            }

            internal bool IsJrgB(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Jrg;
            }

            internal bool IsZcbfwB(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Zcbfw;
            }

            internal bool IsFbfxE(QingBiaoData o)
            {
                return o.DataType == EnumDataType.Fbfx;
            }

            internal bool IsFbfxF(QingBiaoData o)
            {
                return o.DataType == EnumDataType.Fbfx;
            }

            internal bool IsFbfxMeasureB(QingBiaoData o)
            {
                return o.DataType == EnumDataType.Fbfx && o.Cslb == 2;
            }

            internal bool IsFbfxG(QingBiaoData o)
            {
                return o.DataType == EnumDataType.Fbfx;
            }

            /// <summary>
            /// Cslb-only test, the same as IsCslb2A and IsMeasureRow.
            /// </summary>
            internal bool IsCslb2C(QingBiaoData o)
            {
                return o.Cslb == 2;
            }

            internal bool IsLb2E(ReportData s)
            {
                return s.Lb == 2;
            }

            /// <summary>
            /// Negated test: every DataType except Fbfx passes, Zycl included; pair it with
            /// IsNotZyclA to drop both kinds.
            /// </summary>
            internal bool IsNotFbfxA(QingBiaoData s)
            {
                return s.DataType != EnumDataType.Fbfx;
            }

            /// <summary>
            /// Rejects only Zycl; Fbfx items still pass here.
            /// </summary>
            internal bool IsNotZyclA(QingBiaoData s)
            {
                return s.DataType != EnumDataType.Zycl;
            }

            internal bool IsNotFbfxB(QingBiaoData s)
            {
                return s.DataType != EnumDataType.Fbfx;
            }

            internal bool IsNotZyclB(QingBiaoData s)
            {
                return s.DataType != EnumDataType.Zycl;
            }

            internal bool IsLb2F(ReportData s)
            {
                return s.Lb == 2;
            }

            internal bool IsNotFbfxC(QingBiaoData s)
            {
                return s.DataType != EnumDataType.Fbfx;
            }

            internal bool IsNotZyclC(QingBiaoData s)
            {
                return s.DataType != EnumDataType.Zycl;
            }

            /// <summary>
            /// Checks Sublb alone, with no DataType or Cslb condition.
            /// </summary>
            internal bool IsSublb1A(QingBiaoData o)
            {
                return o.Sublb == 1;
            }

            /// <summary>
            /// Example: Cslb 1 with Sublb 2 passes; Cslb 1 with Sublb 1 fails, as does Cslb 2 with
            /// any Sublb. With IsSublb1A, each Cslb 1 item passes exactly one of the two tests.
            /// </summary>
            internal bool IsCslb1NotSublb1A(QingBiaoData o)
            {
                return o.Sublb != 1 && o.Cslb == 1;
            }

            /// <summary>
            /// Cslb 2 items of any DataType other than Fbfx pass: Csxm with Cslb 2 gives true, Fbfx
            /// with Cslb 2 gives false. Among Cslb 2 items this is the complement of
            /// IsFbfxMeasureA.
            /// </summary>
            internal bool IsCslb2NotFbfx(QingBiaoData o)
            {
                return o.Cslb == 2 && o.DataType != EnumDataType.Fbfx;
            }

            internal bool IsZgclC(QingBiaoData s)
            {
                return s.DataType == EnumDataType.Zgcl;
            }

            internal bool IsFbqtD(QingBiaoData s)
            {
                return s.DataType == EnumDataType.Fbqt;
            }

            internal bool IsSbhzC(QingBiaoData s)
            {
                return s.DataType == EnumDataType.Sbhz;
            }

            internal bool IsJrgC(QingBiaoData s)
            {
                return s.DataType == EnumDataType.Jrg;
            }

            /// <summary>
            /// Lb 3 test identical to IsLb3A.
            /// </summary>
            internal bool IsLb3C(ReportData s)
            {
                return s.Lb == 3;
            }

            internal bool IsFbfxH(QingBiaoData o)
            {
                return o.DataType == EnumDataType.Fbfx;
            }

            internal bool IsQtxmA(QingBiaoData o)
            {
                return o.DataType == EnumDataType.Qtxm;
            }

            internal bool IsFbfxI(QingBiaoData o)
            {
                return o.DataType == EnumDataType.Fbfx;
            }

            /// <summary>
            /// No Level is compared here, so every Fbfx item passes, at any level.
            /// </summary>
            internal bool IsFirstLevelRow(QingBiaoData o)
            {
                return o.DataType == EnumDataType.Fbfx;
            }

            /// <summary>
            /// Same two conditions as IsFbfxMeasureA: Fbfx and Cslb 2.
            /// </summary>
            internal bool IsMeasureGroupRow(QingBiaoData o)
            {
                return o.DataType == EnumDataType.Fbfx && o.Cslb == 2;
            }

            internal bool IsFirstMeasureLevelRow(QingBiaoData o)
            {
                return o.DataType == EnumDataType.Fbfx;
            }

            /// <summary>
            /// Cslb 2 of any DataType passes.
            /// </summary>
            internal bool IsMeasureRow(QingBiaoData o)
            {
                return o.Cslb == 2;
            }

            /// <summary>
            /// Matches DataType Csxm only, with no Level condition.
            /// </summary>
            internal bool IsSubItemRow(QingBiaoData o)
            {
                return o.DataType == EnumDataType.Csxm;
            }

            /// <summary>
            /// Same Csxm test as IsSubItemRow; nothing beyond DataType is compared.
            /// </summary>
            internal bool IsNonZeroMeasureRow(QingBiaoData o)
            {
                return o.DataType == EnumDataType.Csxm;
            }

            internal bool IsGfsjB(QingBiaoData o)
            {
                return o.DataType == EnumDataType.Gfsj;
            }

            internal bool IsCsxmC(QingBiaoData o)
            {
                return o.DataType == EnumDataType.Csxm;
            }

            internal bool IsSublb1B(QingBiaoData o)
            {
                return o.Sublb == 1;
            }

            /// <summary>
            /// Same rule as IsCslb1NotSublb1A with the operands swapped; both are plain
            /// comparisons, so the order does not change the result.
            /// </summary>
            internal bool IsCslb1NotSublb1B(QingBiaoData o)
            {
                return o.Cslb == 1 && o.Sublb != 1;
            }

            internal bool IsZgclD(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Zgcl;
            }

            internal bool IsZyclE(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Zycl;
            }

            internal bool IsFbqtE(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Fbqt;
            }

            internal bool IsSbhzD(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Sbhz;
            }

            /// <summary>
            /// IsSbhzD through IsSbhzG are four copies of one DataType test.
            /// </summary>
            internal bool IsSbhzE(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Sbhz;
            }

            internal bool IsSbhzF(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Sbhz;
            }

            internal bool IsSbhzG(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Sbhz;
            }

            internal bool IsJrgD(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Jrg;
            }

            internal bool IsLb2G(ReportData p)
            {
                return p.Lb == 2;
            }

            internal bool IsLb2H(ReportData p)
            {
                return p.Lb == 2;
            }

            /// <summary>
            /// Projects a ReportData to its int Level unchanged; unlike the other members it
            /// returns a value rather than a test result.
            /// </summary>
            internal int GetLevel(ReportData p)
            {
                return p.Level;
            }

            /// <summary>
            /// Lb 3 test, the same as IsLb3A and IsLb3C.
            /// </summary>
            internal bool IsLb3D(ReportData s)
            {
                return s.Lb == 3;
            }

            internal bool IsFbfxJ(QingBiaoData o)
            {
                return o.DataType == EnumDataType.Fbfx;
            }

            internal bool IsFbfxMeasureC(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Fbfx && p.Cslb == 2;
            }

            /// <summary>
            /// Fbfx with Cslb 1; with IsFbfxMeasureC (Cslb 2) it divides Fbfx items by Cslb, and an
            /// Fbfx item with any other Cslb passes neither.
            /// </summary>
            internal bool IsFbfxCslb1(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Fbfx && p.Cslb == 1;
            }

            /// <summary>
            /// Matches every Qtxm item whatever its Sublb, so it covers both the items the
            /// IsQtxmSub tests split by Sublb and those with other Sublb values.
            /// </summary>
            internal bool IsQtxmB(QingBiaoData p)
            {
                return p.DataType == EnumDataType.Qtxm;
            }
        }
    }
}
