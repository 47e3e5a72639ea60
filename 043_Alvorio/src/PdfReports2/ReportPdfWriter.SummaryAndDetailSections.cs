/*
 * Writes two blocks of rows into an iTextSharp PdfPTable for one QingBiaoData item, using the
 * PdfReportWriter cell helpers. WriteSummarySection writes one row per filtered child, holding
 * per-unit costs and their quantity-weighted extensions. It then adds footer rows with column
 * totals, a rate, a fee total and the item's DJ value. WriteDetailSection matches each filtered
 * ListRcj entry against the report's ListRcjhzMx list, puts each amount in one of two column pairs
 * according to HuoSheBeiLxNum, and ends with balances derived from the item's Cljg, Gczj and
 * UnitRate. Cells flow left to right into the table, so the column spans in each row add up to 15
 * and must keep doing so.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using PdfWriting;
using System.Runtime.CompilerServices;

namespace PdfReports2
{
    partial class ReportPdfWriter
    {
        /// <summary>
        /// Each child row spans 2+1+1+1+1+1+2 for its cost columns and 1+1+1+2 for its extensions,
        /// plus 1 for the code, filling 15 columns. A null type throws at the ToLower call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteSummarySection(PdfReportWriter writer, PdfPTable table, DataBaseInterFace.Model.QingBiaoData item, Font font, string type)
        {
            // The per-row values are overwritten on every pass, while the *Total variables
            // accumulate across all children.
            decimal quantity = default(decimal);
            decimal clf = default(decimal);
            decimal cljg = default(decimal);
            decimal csf = default(decimal);
            decimal glf = default(decimal);
            decimal zzf = default(decimal);
            decimal jsjxf = default(decimal);
            decimal jsjxfcb = default(decimal);
            decimal clfTotal = default(decimal);
            decimal cljgTotal = default(decimal);
            decimal csfTotal = default(decimal);
            decimal glfTotal = default(decimal);
            decimal zzfTotal = default(decimal);
            decimal jsjxfTotal = default(decimal);
            decimal jsjxfcbTotal = default(decimal);
            decimal rate, feeTotal;
            // Only children accepted by the shared IsDataType6Alt predicate become rows; with
            // none, only the footer rows are written, and their totals are all 0.
            foreach (QingBiaoData child in item.Children.Where(PredicateCache.SharedInstance.IsDataType6Alt))
            {
                writer.AddTableCell(table, child.DicData["编码"], 1, 1, 1, 5, font);
                writer.AddAlignedTableCell(table, child.DicData["名称"], 1, 2, 0, 5, font, "left");
                writer.AddAlignedTableCell(table, child.DicData["单位"], 1, 1, 1, 5, font, "left");
                // The comparison is case-insensitive, so "QD" also selects UnitRate; any other
                // type reads Sgl as the quantity.
                if (type.ToLower() == "qd".ToLower())
                {
                    quantity = WriteCommon.ConvertToDecimal(child.DicData["UnitRate"]);
                }
                else
                {
                    quantity = WriteCommon.ConvertToDecimal(child.DicData["Sgl"]);
                }
                writer.AddTableCell(table, quantity.ToString(), 1, 1, 2, 5, font);
                clf = System.Convert.ToDecimal(WriteCommon.ConvertToDecimal(child.DicData["Clf"]));
                cljg = System.Convert.ToDecimal(WriteCommon.ConvertToDecimal(child.DicData["Cljg"]));
                csf = System.Convert.ToDecimal(WriteCommon.ConvertToDecimal(child.DicData["Csf"]));
                glf = System.Convert.ToDecimal(WriteCommon.ConvertToDecimal(child.DicData["Glf"]));
                zzf = System.Convert.ToDecimal(WriteCommon.ConvertToDecimal(child.DicData["Zzf"]));
                System.Convert.ToDecimal(WriteCommon.ConvertToDecimal(child.DicData["Rgfzy"]));
                jsjxf = System.Convert.ToDecimal(WriteCommon.ConvertToDecimal(child.DicData["Jsjxf"]));
                jsjxfcb = System.Convert.ToDecimal(WriteCommon.ConvertToDecimal(child.DicData["Jsjxfcb"]));
                writer.AddTableCell(table, clf.ToString(), 1, 1, 2, 5, font);
                // The two machine-related values are shown as one column. For example, Jsjxf 3 and
                // Jsjxfcb 1.5 display as 4.5.
                writer.AddTableCell(table, (jsjxf + jsjxfcb).ToString(), 1, 1, 2, 5, font);
                writer.AddTableCell(table, csf.ToString(), 1, 1, 2, 5, font);
                writer.AddTableCell(table, (glf + zzf).ToString(), 1, 2, 2, 5, font);
                // Totals add the unrounded products, so a footer total can differ from the sum of
                // the rounded per-row figures by a few hundredths.
                clfTotal += System.Convert.ToDecimal(clf * quantity);
                cljgTotal += System.Convert.ToDecimal(cljg * quantity);
                csfTotal += System.Convert.ToDecimal(csf * quantity);
                glfTotal += System.Convert.ToDecimal(glf * quantity);
                zzfTotal += System.Convert.ToDecimal(zzf * quantity);
                jsjxfTotal += System.Convert.ToDecimal(jsjxf * quantity);
                jsjxfcbTotal += System.Convert.ToDecimal(jsjxfcb * quantity);
                // Each extension is the per-unit value times quantity, rounded to 2 places. For
                // example, quantity 2 and Clf 10.125 give 20.25.
                writer.AddTableCell(table, WriteCommon.MathRound(clf * quantity, 2).ToString(), 1, 1, 2, 5, font);
                writer.AddTableCell(table, WriteCommon.MathRound(jsjxf * quantity + jsjxfcb * quantity, 2).ToString(), 1, 1, 2, 5, font);
                writer.AddTableCell(table, WriteCommon.MathRound(csf * quantity, 2).ToString(), 1, 1, 2, 5, font);
                writer.AddTableCell(table, WriteCommon.MathRound(glf * quantity + zzf * quantity, 2).ToString(), 1, 2, 2, 5, font);
            }
            // Footer row spans: 3 + 7 + 1 + 1 + 1 + 2 = 15, matching the child rows' columns.
            writer.AddTableCell(table, "2#人材机费用合计\u003a", 1, 3, 1, 5, font);
            writer.AddTableCell(table, "\u005b\u005d", 1, 7, 1, 5, font);
            writer.AddTableCell(table, WriteCommon.MathRound(clfTotal, 2).ToString(), 1, 1, 2, 5, font);
            writer.AddTableCell(table, WriteCommon.MathRound(jsjxfTotal + jsjxfcbTotal, 2).ToString(), 1, 1, 2, 5, font);
            writer.AddTableCell(table, WriteCommon.MathRound(csfTotal, 2).ToString(), 1, 1, 2, 5, font);
            writer.AddTableCell(table, WriteCommon.MathRound(glfTotal + zzfTotal, 2).ToString(), 1, 2, 2, 5, font);
            rate = WriteCommon.ConvertToDecimal(item.DicData["编辑器ContainStrZFSLBCSKJFJJSGDAQWMFY"]);
            // The rate is rounded to 4 places before the suffix is appended.
            writer.AddTableCell(table, WriteCommon.MathRound(rate, 4).ToString() + "\u002a\u005b\u002e\u005d", 1, 3, 2, 5, font);
            writer.AddTableCell(table, "3#费\u3000用\u3000合\u3000计\u3000\u003a", 1, 7, 1, 5, font);
            // The fee total adds the item's Rgfzy and Gcrgcb and is printed unrounded.
            feeTotal = WriteCommon.ConvertToDecimal(item.DicData["Rgfzy"]) + WriteCommon.ConvertToDecimal(item.DicData["Gcrgcb"]);
            writer.AddTableCell(table, feeTotal.ToString(), 1, 5, 2, 5, font);
            writer.AddTableCell(table, "合\u3000价\u3000\u003a\u3000\u005b\u005d\u3000", 1, 10, 1, 5, font);
            writer.AddTableCell(table, item.DicData["DJ"], 1, 5, 2, 5, font);
        }

        /// <summary>
        /// Writes the material detail block. Its first label cell spans one column and every row of
        /// the block, so each following row supplies only the remaining 14 columns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteDetailSection(DataBaseInterFace.Model.Dwgc report, PdfReportWriter writer, PdfPTable table, DataBaseInterFace.Model.QingBiaoData item, Font font)
        {
            // Only ListRcj entries accepted by DicValueMatchesAlt are listed. The row span counts
            // the header row, one row per entry and the two balance rows. For example, 4 entries
            // give a span of 7.
            List<QingBiaoData> rcjItems = item.ListRcj.Where(PredicateCache.SharedInstance.DicValueMatchesAlt).ToList();
            int rowSpan = rcjItems.Count + 3;
            // The first row holds this label (span 1), a 7-column cell and six header cells
            // (1+1+1+2+1+1), giving 15 columns.
            writer.AddTableCell(table, "3#材料费费用合计：", rowSpan, 1, 1, 5, font);
            writer.AddTableCell(table, "\u005b\u005d", 1, 7, 1, 5, font);
            writer.AddTableCell(table, "规格/型号", 1, 1, 1, 5, font);
            writer.AddTableCell(table, "单位", 1, 1, 1, 5, font);
            writer.AddTableCell(table, "定额用量", 1, 1, 1, 5, font);
            writer.AddTableCell(table, "实际用量", 1, 2, 1, 5, font);
            writer.AddTableCell(table, "单价", 1, 1, 1, 5, font);
            writer.AddTableCell(table, "合价", 1, 1, 1, 5, font);
            string code = "";
            string spec = "";
            decimal price = default(decimal);
            decimal amount = default(decimal);
            decimal mainAmountTotal = default(decimal);
            decimal otherAmountTotal = default(decimal);
            QingBiaoData summaryItem = null;
            foreach (QingBiaoData rcjItem in rcjItems)
            {
                // A new filter is built for each entry because the predicate compares against the
                // record held in the filter. FirstOrDefault then takes the first match in
                // ListRcjhzMx, or null.
                RecordIdFilter recordFilter = new RecordIdFilter();
                recordFilter.Record = rcjItem;
                summaryItem = report.ListRcjhzMx.FirstOrDefault(recordFilter.RecordIdMatches);
                if (summaryItem != null)
                {
                    // The name, unit and DJ price come from the matched summary record, while the
                    // amount comes from the entry's ShanBuLiang.
                    code = summaryItem.DicData["名称"] + summaryItem.DicData["BuJiBianMa"];
                    spec = summaryItem.DicData["单位"];
                    price = WriteCommon.ConvertToDecimal(summaryItem.DicData["DJ"]);
                    amount = WriteCommon.ConvertToDecimal(rcjItem.DicData["ShanBuLiang"]);
                    writer.AddAlignedTableCell(table, code, 1, 7, 0, 5, font, "left");
                    writer.AddAlignedTableCell(table, spec, 1, 1, 1, 5, font, "left");
                    writer.AddTableCell(table, rcjItem.DicData["UnitRate"], 1, 1, 2, 5, font);
                    // Entries whose HuoSheBeiLxNum is exactly "1" put their price and amount in
                    // the first pair (spans 1 and 2) and leave the last pair blank. All others
                    // leave the first pair blank and fill the last pair (spans 1 and 1). Both
                    // branches cover 14 columns.
                    if (rcjItem.DicData["HuoSheBeiLxNum"] == "1")
                    {
                        // Only these amounts feed mainAmountTotal; entries in the else branch feed
                        // otherAmountTotal.
                        mainAmountTotal += amount;
                        writer.AddTableCell(table, WriteCommon.MathRound(price, 2).ToString(), 1, 1, 2, 5, font);
                        writer.AddTableCell(table, WriteCommon.MathRound(amount, 2).ToString(), 1, 2, 2, 5, font);
                        writer.AddTableCell(table, "", 1, 1, 0, 5, font);
                        writer.AddTableCell(table, "", 1, 1, 0, 5, font);
                    }
                    else
                    {
                        otherAmountTotal += amount;
                        writer.AddTableCell(table, "", 1, 1, 0, 5, font);
                        writer.AddTableCell(table, "", 1, 2, 0, 5, font);
                        writer.AddTableCell(table, WriteCommon.MathRound(price, 2).ToString(), 1, 1, 2, 5, font);
                        writer.AddTableCell(table, WriteCommon.MathRound(amount, 2).ToString(), 1, 1, 2, 5, font);
                    }
                }
                else
                {
                    // An entry with no matching summary record still gets a row of seven blank
                    // cells totalling 14 columns. This keeps the row count in step with the
                    // label's row span.
                    writer.AddTableCell(table, "", 1, 7, 0, 5, font);
                    writer.AddTableCell(table, "", 1, 1, 0, 5, font);
                    writer.AddTableCell(table, "", 1, 1, 0, 5, font);
                    writer.AddTableCell(table, "", 1, 1, 0, 5, font);
                    writer.AddTableCell(table, "", 1, 2, 0, 5, font);
                    writer.AddTableCell(table, "", 1, 1, 0, 5, font);
                    writer.AddTableCell(table, "", 1, 1, 0, 5, font);
                }
            }
            decimal unitCost = default(decimal);
            decimal itemQuantity = default(decimal);
            decimal otherBalance = default(decimal);
            decimal mainBalance = default(decimal);
            decimal balance = default(decimal);
            decimal materialPrice = WriteCommon.ConvertToDecimal(item.DicData["Cljg"]);
            // Gczj is divided by the item's UnitRate to get a per-unit cost. A zero UnitRate sets
            // the cost to 0 instead of dividing by zero.
            unitCost = WriteCommon.ConvertToDecimal(item.DicData["Gczj"]);
            itemQuantity = WriteCommon.ConvertToDecimal(item.DicData["UnitRate"]);
            if (itemQuantity != decimal.Zero)
            {
                unitCost = unitCost / itemQuantity;
            }
            else
            {
                unitCost = 0;
            }
            // Worked example: Cljg 120, Gczj 300 and UnitRate 3 give a unitCost of 100 and a
            // balance of 20. With mainAmountTotal 5 and otherAmountTotal 40, mainBalance is 15 and
            // otherBalance is 60.
            balance = materialPrice - unitCost;
            mainBalance = balance - mainAmountTotal;
            otherBalance = unitCost - otherAmountTotal;
            // Each of the two balance rows spans 9 + 1 + 2 + 1 + 1 = 14 columns, placing the two
            // figures under the two amount columns used above.
            writer.AddTableCell(table, "施工机具使用费合计\u003a", 1, 9, 1, 5, font);
            writer.AddTableCell(table, "\u005b\u005d", 1, 1, 1, 5, font);
            writer.AddTableCell(table, WriteCommon.MathRound(mainBalance, 2).ToString(), 1, 2, 2, 5, font);
            writer.AddTableCell(table, "\u005b\u005d", 1, 1, 1, 5, font);
            writer.AddTableCell(table, WriteCommon.MathRound(otherBalance, 2).ToString(), 1, 1, 2, 5, font);
            writer.AddTableCell(table, "1#人工费费用合计\u003a", 1, 9, 1, 5, font);
            writer.AddTableCell(table, "\u005b\u005d", 1, 1, 1, 5, font);
            writer.AddTableCell(table, WriteCommon.MathRound(balance, 2).ToString(), 1, 2, 2, 5, font);
            writer.AddTableCell(table, "\u005b\u005d", 1, 1, 1, 5, font);
            writer.AddTableCell(table, WriteCommon.MathRound(unitCost, 2).ToString(), 1, 1, 2, 5, font);
            // The closing cell follows the block's last row, after all the rows covered by the
            // label's row span.
            writer.AddCenteredCell(table, "主材费计算说明\u003a", font, 1, 15);
        }
    }
}
