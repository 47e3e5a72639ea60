/*
 * Supplies small predicates and selectors over ReportData, QingBiaoData, PrintReport and
 * TableCell, each shaped to be passed as a Func delegate to LINQ filters, projections and sums.
 * Most test a single field against a fixed number, a flag, or an attribute key returned by
 * NativeCryptoHelper.DecryptPayloadText. The three SumHj methods and HasEmptyOrKindSixChildren
 * chain other methods of this class through delegate fields that are null until first use, then
 * filled and reused. Several methods give identical results for every input and differ only in
 * name.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using iTextSharp.text;  
using iTextSharp.text.pdf;
using System.Drawing.Drawing2D;
using PdfTableModels;
using App.Reporting;
using DataBaseInterFace;
using DataBaseInterFace.Model;
using Resources;


namespace Alvorio.CreatePdf
{
    public partial class CreatePdf : ICreatePdf, IInit
    {
        private sealed partial class PredicateCache
        {
            /// <summary>
            /// Matches only when Lb is exactly 3. Level 2 or any other value is rejected.
            /// </summary>
            internal bool IsGroupLevelThree(ReportData o)
            {
                return o.Lb == 3;
            }

            /// <summary>
            /// Matches only when Lb is exactly 2. It gives the same result as IsGroupLevelTwoAlt
            /// for every input.
            /// </summary>
            internal bool IsGroupLevelTwo(ReportData o)
            {
                return o.Lb == 2;
            }

            /// <summary>
            /// The cast compares DataType with the enum value whose underlying number is 2, whether
            /// or not that value has a named member.
            /// </summary>
            internal bool IsDataKindTwo(QingBiaoData s)
            {
                return s.DataType == (EnumDataType)2;
            }

            /// <summary>
            /// Both conditions must hold. A report with ReportType 1 that also has NotWriteXml set
            /// returns false.
            /// </summary>
            internal bool IsTypeOneReport(PrintReport o)
            {
                return o.ReportType == 1 && !o.NotWriteXml;
            }

            internal bool IsGroupLevelTwoAlt(ReportData o)
            {
                return o.Lb == 2;
            }

            /// <summary>
            /// Uses the same rule as IsTypeOneReport, applied to ReportType 2, so reports flagged
            /// NotWriteXml are excluded here too.
            /// </summary>
            internal bool IsTypeTwoReport(PrintReport o)
            {
                return o.ReportType == 2 && !o.NotWriteXml;
            }

            /// <summary>
            /// Matches ReportType 3 without NotWriteXml. It gives the same result as
            /// IsTypeThreeReportAlt.
            /// </summary>
            internal bool IsTypeThreeReport(PrintReport o)
            {
                return o.ReportType == 3 && !o.NotWriteXml;
            }

            /// <summary>
            /// Gives the same result as IsGroupLevelThree for every ReportData.
            /// </summary>
            internal bool IsGroupLevelThreeAlt(ReportData o)
            {
                return o.Lb == 3;
            }

            internal bool IsTypeThreeReportAlt(PrintReport o)
            {
                return o.ReportType == 3 && !o.NotWriteXml;
            }

            internal bool IsDataKindTwoAlt(QingBiaoData s)
            {
                return s.DataType == (EnumDataType)2;
            }

            /// <summary>
            /// Compares against the enum value with underlying number 97. No other value matches.
            /// </summary>
            internal bool IsDataKind97(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)97;
            }

            internal bool IsDataKindNineteen(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)19;
            }

            internal bool IsDataKindNineteenAlt(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)19;
            }

            internal bool IsDataKindFifty(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)50;
            }

            internal bool IsDataKindFiftyAlt(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)50;
            }

            internal bool IsDataKindFiftyOther(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)50;
            }

            /// <summary>
            /// True for either of the two DataType values 84 and 85. For example, 84 gives true, 85
            /// gives true and 86 gives false.
            /// </summary>
            internal bool IsDataKindEightyFourOrFiveOf(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)84 || o.DataType == (EnumDataType)85;
            }

            internal bool IsDataKindTwoB(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)2;
            }

            internal bool IsDataKindTwoC(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)2;
            }

            internal bool IsDataKindTwoD(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)2;
            }

            /// <summary>
            /// Both tests are required. An item with DataType 2 but Cslb 1 returns false, and so
            /// does one with Cslb 2 but DataType 50.
            /// </summary>
            internal bool IsCslbTwoDataKindTwo(QingBiaoData o)
            {
                return o.Cslb == 2 && o.DataType == (EnumDataType)2;
            }

            internal bool IsDataKindFiftyLast(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)50;
            }

            /// <summary>
            /// Matches DataType 2 items that carry a given DicData key and whose children are
            /// either empty or include at least one DataType 6 child.
            /// </summary>
            internal bool HasEmptyOrKindSixChildren(QingBiaoData o)
            {
                // Items that fail either test return false at once, so Children is read only for
                // DataType 2 items that have the key.
                if (o.DataType == (EnumDataType)2 && o.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(59794)))
                {
                    // Any returns false on an empty sequence, so the Count() == 0 term is what
                    // makes an empty child list match. Children of types 2 and 6 give true,
                    // children all of type 2 give false, and no children give true. The
                    // IsDataKindSix delegate is created on first call and stored in
                    // CachedDataFilter15.
                    return o.Children.Any(CachedDataFilter15 ?? (CachedDataFilter15 = new Func<QingBiaoData, bool>(Instance.IsDataKindSix))) || o.Children.Count() == 0;
                }
                return false;
            }

            internal bool IsDataKindSix(QingBiaoData s)
            {
                return s.DataType == (EnumDataType)6;
            }

            internal bool ClRefMatches(QingBiaoData o)
            {
                // The ReferenceEquals check short-circuits, so ClRef is read only when it is set.
                // A null ClRef gives false. The DicData lookup and the Rcjlb comparison must both
                // equal their decrypted texts, compared by string value with ==.
                return !ReferenceEquals(o.ClRef, null)
                    && o.ClRef.DicData[NativeCryptoHelper.DecryptPayloadText(50476)] == NativeCryptoHelper.DecryptPayloadText(11444)
                    && o.ClRef.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14214);
            }

            internal bool IsDataKindSixtyFour(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)64;
            }

            internal bool IsDataKindSixtyFourAlt(QingBiaoData o)
            {
                return o.DataType == (EnumDataType)64;
            }

            /// <summary>
            /// True only when ColSpan is exactly 1. A cell spanning 2 columns, or one with ColSpan
            /// 0, fails.
            /// </summary>
            internal bool IsSingleColumnCell(TableCell s)
            {
                return s.ColSpan == 1;
            }

            /// <summary>
            /// Projects a cell to its Width unchanged, so a cell of width 12.5 yields 12.5.
            /// CellWidthB does the same.
            /// </summary>
            internal float CellWidthA(TableCell s)
            {
                return s.Width;
            }

            internal float CellWidthB(TableCell s)
            {
                return s.Width;
            }

            /// <summary>
            /// isSubTable is tested first, so GetAttributes is called only for cells outside a
            /// sub-table. Sub-table cells return false even when they have the key.
            /// </summary>
            internal bool RootCellWithMarkerA(TableCell s)
            {
                return !s.isSubTable && s.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(12804));
            }

            /// <summary>
            /// Sums Hj over the ListQtxm entries whose Mc matches either of two texts. With
            /// matching entries of Hj 10 and 5 and a non-matching entry of 3, the result is 15.
            /// With no matches, Enumerable.Sum returns 0.
            /// </summary>
            internal decimal SumHjForGroupMcA(ReportData o)
            {
                // Both delegates are created on the first call and kept in CachedDataFilter20 and
                // CachedDataAmount01, so later calls reuse them. ListQtxm must be non-null.
                return o.ListQtxm
                    .Where(CachedDataFilter20 ?? (CachedDataFilter20 = new Func<QingBiaoData, bool>(Instance.IsMcCodeMatchA)))
                    .Sum(CachedDataAmount01 ?? (CachedDataAmount01 = new Func<QingBiaoData, decimal>(Instance.HjValueA)));
            }

            /// <summary>
            /// True when Mc equals either of two decrypted texts. Any other value, including null,
            /// gives false.
            /// </summary>
            internal bool IsMcCodeMatchA(QingBiaoData x)
            {
                return x.Mc == NativeCryptoHelper.DecryptPayloadText(24736) || x.Mc == NativeCryptoHelper.DecryptPayloadText(24968);
            }

            /// <summary>
            /// The decimal selector used by SumHjForGroupMcA. It returns Hj unchanged.
            /// </summary>
            internal decimal HjValueA(QingBiaoData y)
            {
                return y.Hj;
            }

            internal bool RootCellWithMarkerB(TableCell s)
            {
                return !s.isSubTable && s.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(12804));
            }

            internal bool RootCellWithMarkerC(TableCell s)
            {
                return !s.isSubTable && s.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(12804));
            }

            internal bool RootCellWithMarkerD(TableCell s)
            {
                return !s.isSubTable && s.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(12804));
            }

            internal bool RootCellWithMarkerE(TableCell s)
            {
                return !s.isSubTable && s.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(12804));
            }

            internal bool RootCellWithMarkerF(TableCell s)
            {
                return !s.isSubTable && s.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(12804));
            }

            internal bool RootCellWithMarkerG(TableCell s)
            {
                return !s.isSubTable && s.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(12804));
            }

            /// <summary>
            /// Matches every cell outside a sub-table, with no attribute check.
            /// </summary>
            internal bool IsNotSubTableA(TableCell s)
            {
                return !s.isSubTable;
            }

            /// <summary>
            /// Unlike the RootCellWithMarker methods, this checks only the attribute key, so cells
            /// inside a sub-table can match too.
            /// </summary>
            internal bool HasMarkerB(TableCell s)
            {
                return s.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(15892));
            }

            internal bool HasMarkerC(TableCell s)
            {
                return s.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(15892));
            }

            internal bool HasMarkerD(TableCell s)
            {
                return s.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(15892));
            }

            /// <summary>
            /// Tests a different attribute key from HasMarkerB and likewise ignores isSubTable.
            /// </summary>
            internal bool HasOtherMarkerA(TableCell s)
            {
                return s.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(59812));
            }

            internal bool IsNotSubTableB(TableCell s)
            {
                return !s.isSubTable;
            }

            internal bool RootCellWithMarkerH(TableCell s)
            {
                return !s.isSubTable && s.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(12804));
            }

            internal bool RootCellWithMarkerI(TableCell s)
            {
                return !s.isSubTable && s.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(12804));
            }

            internal bool IsNotSubTableC(TableCell s)
            {
                return !s.isSubTable;
            }

            internal bool RootCellWithMarkerJ(TableCell s)
            {
                return !s.isSubTable && s.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(12804));
            }

            /// <summary>
            /// Uses the same filter and sum as SumHjForGroupMcA, but through its own delegate
            /// fields CachedDataFilter21 and CachedDataAmount02, which are filled on first call.
            /// </summary>
            internal decimal SumHjForGroupXlPoD(ReportData o)
            {
                return o.ListQtxm
                    .Where(CachedDataFilter21 ?? (CachedDataFilter21 = new Func<QingBiaoData, bool>(Instance.IsMcCodeMatchB)))
                    .Sum(CachedDataAmount02 ?? (CachedDataAmount02 = new Func<QingBiaoData, decimal>(Instance.HjValueB)));
            }

            /// <summary>
            /// Uses the same two Mc texts as IsMcCodeMatchA, so both methods agree for every item.
            /// </summary>
            internal bool IsMcCodeMatchB(QingBiaoData x)
            {
                return x.Mc == NativeCryptoHelper.DecryptPayloadText(24736) || x.Mc == NativeCryptoHelper.DecryptPayloadText(24968);
            }

            internal decimal HjValueB(QingBiaoData y)
            {
                return y.Hj;
            }

            internal bool RootCellWithMarkerK(TableCell s)
            {
                return !s.isSubTable && s.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(12804));
            }

            internal bool RootCellWithMarkerL(TableCell s)
            {
                return !s.isSubTable && s.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(12804));
            }

            internal bool RootCellWithMarkerM(TableCell s)
            {
                return !s.isSubTable && s.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(12804));
            }

            internal bool RootCellWithMarkerN(TableCell s)
            {
                return !s.isSubTable && s.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(12804));
            }

            internal bool RootCellWithMarkerO(TableCell s)
            {
                return !s.isSubTable && s.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(12804));
            }

            internal bool RootCellWithMarkerP(TableCell s)
            {
                return !s.isSubTable && s.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(12804));
            }

            /// <summary>
            /// Accepts only cells outside a sub-table. It gives the same result as the other
            /// IsNotSubTable methods.
            /// </summary>
            internal bool IsNotSubTableD(TableCell s)
            {
                return !s.isSubTable;
            }

            internal bool HasMarkerE(TableCell s)
            {
                return s.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(15892));
            }

            internal bool HasMarkerF(TableCell s)
            {
                return s.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(15892));
            }

            internal bool HasMarkerG(TableCell s)
            {
                return s.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(15892));
            }

            /// <summary>
            /// Checks the same key as HasOtherMarkerA, regardless of whether the cell is inside a
            /// sub-table.
            /// </summary>
            internal bool HasOtherMarkerB(TableCell s)
            {
                return s.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(59812));
            }

            internal bool IsNotSubTableE(TableCell s)
            {
                return !s.isSubTable;
            }

            internal bool RootCellWithMarkerQ(TableCell s)
            {
                return !s.isSubTable && s.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(12804));
            }

            internal bool RootCellWithMarkerR(TableCell s)
            {
                return !s.isSubTable && s.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(12804));
            }

            internal bool IsNotSubTableF(TableCell s)
            {
                return !s.isSubTable;
            }

            internal bool RootCellWithMarkerS(TableCell s)
            {
                return !s.isSubTable && s.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(12804));
            }

            internal bool RootCellWithMarkerT(TableCell s)
            {
                return !s.isSubTable && s.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(12804));
            }

            /// <summary>
            /// Gives the same result as the other two SumHj methods. Its delegates are kept in
            /// CachedDataFilter22 and CachedDataAmount03.
            /// </summary>
            internal decimal SumHjForGroupWCMm(ReportData o)
            {
                return o.ListQtxm
                    .Where(CachedDataFilter22 ?? (CachedDataFilter22 = new Func<QingBiaoData, bool>(Instance.IsMcCodeMatchC)))
                    .Sum(CachedDataAmount03 ?? (CachedDataAmount03 = new Func<QingBiaoData, decimal>(Instance.HjValueC)));
            }

            internal bool IsMcCodeMatchC(QingBiaoData x)
            {
                return x.Mc == NativeCryptoHelper.DecryptPayloadText(24736) || x.Mc == NativeCryptoHelper.DecryptPayloadText(24968);
            }

            /// <summary>
            /// The selector used by SumHjForGroupWCMm. It returns Hj as is.
            /// </summary>
            internal decimal HjValueC(QingBiaoData y)
            {
                return y.Hj;
            }

            internal bool RootCellWithMarkerU(TableCell s)
            {
                return !s.isSubTable && s.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(12804));
            }

            /// <summary>
            /// Applies the same short-circuit test as RootCellWithMarkerA: the cell must be outside
            /// a sub-table and carry the shared attribute key.
            /// </summary>
            internal bool RootCellWithMarkerV(TableCell s)
            {
                return !s.isSubTable && s.GetAttributes().ContainsKey(NativeCryptoHelper.DecryptPayloadText(12804));
            }
        }
    }
}
