/*
 * Appends rows of cells for one report section to an iTextSharp PdfPTable: label and value pairs
 * from a QingBiaoData record's DicData, two nested five-column sub-tables, one row per filtered
 * child with running totals, and a listing block that looks each row up in a Dwgc record's
 * ListRcjhzMx. Every method is static, takes the writer and target table as arguments and keeps no
 * state of its own, so cell placement depends only on the order of the AddTableCell calls. Labels
 * and dictionary keys are produced by NativeCryptoHelper.DecryptPayloadText from numeric
 * arguments. Numeric values are parsed with WriteCommon.ConvertToDecimal, rounded with
 * WriteCommon.MathRound and formatted for display with WriteCommon.ConvertToJe.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;
using DataBaseInterFace.Interface;
using DataBaseInterFace;
using DataBaseInterFace.Implement;
using System.Runtime.CompilerServices;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using Resources;
namespace PdfReports
{
    partial class PdfReportWriter
    {
        /// <summary>
        /// Writes four label and value pairs. The fourth arguments of the eight calls add up to 15
        /// (2+2+2+3+2+1+1+2), the same total each row in this document reaches and the width given
        /// to the final centered cell in AddListingRows. DicData is indexed directly with no
        /// missing-key check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddInfoRows(PdfWriting.PdfReportWriter writer, PdfPTable table, DataBaseInterFace.Model.QingBiaoData data, Font font)
        {
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20600), 1, 2, 1, 5, font, null);
                // The same key is read from each child in AddChildItemRows for its first column,
                // so this header value and the child rows share a field.
                writer.AddTableCell(table, data.DicData[NativeCryptoHelper.DecryptPayloadText(12214)], 1, 2, 1, 5, font, null);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20612), 1, 2, 1, 5, font, null);
                writer.AddTableCell(table, data.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 3, 1, 5, font, null);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20624), 1, 2, 1, 5, font, null);
                writer.AddTableCell(table, data.DicData[NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font, null);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20636), 1, 1, 1, 5, font, null);
                // This key is read again as a quantity in AddChildItemRows, in one mode, and in
                // AddListingRows for each item and for the parent.
                writer.AddTableCell(table, data.DicData[NativeCryptoHelper.DecryptPayloadText(20646)], 1, 2, 1, 5, font, null);
        }
        /// <summary>
        /// Writes four label cells with fourth arguments 1+2+1+1 = 5, then two nested tables placed
        /// with a fourth argument of 5 each, for a row total of 15.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddItemTables(PdfWriting.PdfReportWriter writer, PdfPTable table,Font font)
        {
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20654), 1, 1, 1, 5, font, null);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20666), 1, 2, 1, 5, font, null);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20682), 1, 1, 1, 5, font, null);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20694), 1, 1, 1, 5, font, null);
                
                // Five equal weights give five columns of equal width, and the same array is
                // passed to both CreateTable calls.
                float[] widths = new float[] { 1f, 1f, 1f,1f,1f };

                PdfPTable firstTable = writer.CreateTable(widths);
                // The first cell's fourth argument of 5 lets this heading cover all five columns
                // of the nested table, and the five single cells below form its second row.
                writer.AddTableCell(firstTable, NativeCryptoHelper.DecryptPayloadText(20702), 1, 5, 1, 5, font, null);
                writer.AddTableCell(firstTable, NativeCryptoHelper.DecryptPayloadText(20710), 1, 1, 1, 5, font, null);
                writer.AddTableCell(firstTable, NativeCryptoHelper.DecryptPayloadText(20720), 1, 1, 1, 5, font, null);
                writer.AddTableCell(firstTable, NativeCryptoHelper.DecryptPayloadText(20730), 1, 1, 1, 5, font, null);
                writer.AddTableCell(firstTable, NativeCryptoHelper.DecryptPayloadText(37452), 1, 1, 1, 5, font, null);
                writer.AddTableCell(firstTable, NativeCryptoHelper.DecryptPayloadText(27936), 1, 1, 1, 5, font, null);

                // The nested table must be fully filled before it is placed, because it is added
                // as one element cell of the outer table.
                writer.AddElementCell(table, firstTable, 1, 5);

                // Built the same way as the first nested table with the same five column labels.
                // Only the heading text differs.
                PdfPTable secondTable = writer.CreateTable(widths);
                writer.AddTableCell(secondTable, NativeCryptoHelper.DecryptPayloadText(20756), 1, 5, 1, 5, font, null);
                writer.AddTableCell(secondTable, NativeCryptoHelper.DecryptPayloadText(20710), 1, 1, 1, 5, font, null);
                writer.AddTableCell(secondTable, NativeCryptoHelper.DecryptPayloadText(20720), 1, 1, 1, 5, font, null);
                writer.AddTableCell(secondTable, NativeCryptoHelper.DecryptPayloadText(20730), 1, 1, 1, 5, font, null);
                writer.AddTableCell(secondTable, NativeCryptoHelper.DecryptPayloadText(37452), 1, 1, 1, 5, font, null);
                writer.AddTableCell(secondTable, NativeCryptoHelper.DecryptPayloadText(27936), 1, 1, 1, 5, font, null);

                writer.AddElementCell(table, secondTable, 1, 5);
        }
        /// <summary>
        /// Writes one row per matching child, then three summary rows. Each child row has text
        /// cells with fourth arguments 1+2+1, one quantity cell, five unit-price cells and five
        /// line amounts: 4+1+5+5 = 15.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddChildItemRows(PdfWriting.PdfReportWriter writer, PdfPTable table, DataBaseInterFace.Model.QingBiaoData data, Font font, string mode)
        {
                // The running totals start at zero. If no child passes the filter, the loop writes
                // nothing and every total prints as zero.
                decimal quantity = 0;
                decimal unitPrice1 = 0;
                decimal unitPrice2 = 0;
                decimal unitPrice3 = 0;
                decimal unitPrice4 = 0;
                decimal unitPrice5 = 0;
                decimal unitPrice6 = 0;
                decimal total1 = 0;
                decimal total2 = 0;
                decimal total3 = 0;
                decimal total4 = 0;
                decimal total5 = 0;
                decimal total6 = 0;
                // Only children whose two DicData fields equal the given values are written.
                // AddListingRows applies the same two-condition filter to ListRcj.
                foreach (DataBaseInterFace.Model.QingBiaoData child in data.Children.Where(item => item.DicData[NativeCryptoHelper.DecryptPayloadText(11464)] == NativeCryptoHelper.DecryptPayloadText(11478) && item.DicData[NativeCryptoHelper.DecryptPayloadText(18930)] == NativeCryptoHelper.DecryptPayloadText(11710)))
                {
                    writer.AddTableCell(table, child.DicData[NativeCryptoHelper.DecryptPayloadText(12214)], 1, 1, 1, 5, font, null);
                    writer.AddTableCell(table, child.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 2, 0, 5, font, null);
                    writer.AddTableCell(table, child.DicData[NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font, null);
                    // The comparison ignores case because both sides are lowercased. A null mode
                    // throws NullReferenceException here, and it does so only once a child has
                    // passed the filter.
                    if (mode.ToLower() == NativeCryptoHelper.DecryptPayloadText(37462).ToLower())
                    {
                        // The quantity is reassigned for every child, so no value carries over
                        // from the previous row.
                        quantity = WriteCommon.ConvertToDecimal(child.DicData[NativeCryptoHelper.DecryptPayloadText(20646)]);
                    }
                    else
                    {
                        quantity = WriteCommon.ConvertToDecimal(child.DicData[NativeCryptoHelper.DecryptPayloadText(20764)]);
                    }
                    // Quantity is displayed as parsed, without rounding, while each unit price
                    // below is rounded to 2 places first.
                    writer.AddTableCell(table, WriteCommon.ConvertToJe(quantity.ToString()), 1, 1, 2, 5, font, null);
                    // Each unit price is rounded to 2 places before it is displayed or multiplied.
                    // The line amounts below are therefore built from the rounded price, not from
                    // the stored value.
                    unitPrice1 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(child.DicData[NativeCryptoHelper.DecryptPayloadText(20778)]), 2);
                    unitPrice2 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(child.DicData[NativeCryptoHelper.DecryptPayloadText(20788)]), 2);

                    unitPrice4 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(child.DicData[NativeCryptoHelper.DecryptPayloadText(20798)]), 2);
                    unitPrice5 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(child.DicData[NativeCryptoHelper.DecryptPayloadText(20808)]), 2);
                    unitPrice6 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(child.DicData[NativeCryptoHelper.DecryptPayloadText(20818)]), 2);
                    WriteCommon.MathRound(WriteCommon.ConvertToDecimal(child.DicData[NativeCryptoHelper.DecryptPayloadText(20836)]), 2);
                    unitPrice3 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(child.DicData[NativeCryptoHelper.DecryptPayloadText(12760)]), 2);
                    // The display order is unitPrice1, 3, 4, 5, 6. The amount cells and the
                    // summary totals follow the same order, so reordering one block means
                    // reordering all three.
                    writer.AddTableCell(table, WriteCommon.ConvertToJe(unitPrice1.ToString()), 1, 1, 2, 5, font, null);
                    writer.AddTableCell(table, WriteCommon.ConvertToJe(unitPrice3.ToString()), 1, 1, 2, 5, font, null);
                    writer.AddTableCell(table, WriteCommon.ConvertToJe(unitPrice4.ToString()), 1, 1, 2, 5, font, null);
                    writer.AddTableCell(table, WriteCommon.ConvertToJe(unitPrice5.ToString()), 1, 1, 2, 5, font, null);
                    writer.AddTableCell(table, WriteCommon.ConvertToJe(unitPrice6.ToString()), 1, 1, 2, 5, font, null);
                    // Each line amount is rounded to 2 places before it is added, so a total is
                    // the sum of the rounded amounts. For example, a price of 2.50 with quantities
                    // 4 and 1.5 gives 10.00 + 3.75 = 13.75.
                    total1 = total1 + WriteCommon.MathRound(unitPrice1 * quantity, 2);
                    total2 = total2 + WriteCommon.MathRound(unitPrice2 * quantity, 2);
                    total4 = total4 + WriteCommon.MathRound(unitPrice4 * quantity, 2);
                    total5 = total5 + WriteCommon.MathRound(unitPrice5 * quantity, 2);
                    total6 = total6 + WriteCommon.MathRound(unitPrice6 * quantity, 2);
                    total3 = total3 + WriteCommon.MathRound(unitPrice3 * quantity, 2);
                    // The product is recomputed and rounded the same way as the totals above, so
                    // the displayed amount matches what was added.
                    writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(unitPrice1 * quantity, 2).ToString()), 1, 1, 2, 5, font, null);
                    writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(unitPrice3 * quantity, 2).ToString()), 1, 1, 2, 5, font, null);
                    writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(unitPrice4 * quantity, 2).ToString()), 1, 1, 2, 5, font, null);
                    writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(unitPrice5 * quantity, 2).ToString()), 1, 1, 2, 5, font, null);
                    writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(unitPrice6 * quantity, 2).ToString()), 1, 1, 2, 5, font, null);

                }
                // Summary row: fourth arguments 3 + 7 for the labels plus five totals of 1 each,
                // which makes 15.
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(37484), 1, 3, 1, 5, font, null);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20858), 1, 7, 1, 5, font, null);
                // The totals are sums of 2-place values, so rounding them again to 2 places leaves
                // them unchanged.
                writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(total1, 2).ToString()), 1, 1, 2, 5, font, null);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(total3, 2).ToString()), 1, 1, 2, 5, font, null);

                writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(total4, 2).ToString()), 1, 1, 2, 5, font, null);

                writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(total5, 2).ToString()), 1, 1, 2, 5, font, null);

                writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(total6, 2).ToString()), 1, 1, 2, 5, font, null);
                // The rate comes from the parent record and is rounded to 4 places. The extra text
                // is appended after formatting, not passed through ConvertToJe.
                decimal rate = WriteCommon.ConvertToDecimal(data.DicData[NativeCryptoHelper.DecryptPayloadText(26920)]);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rate, 4).ToString()) + NativeCryptoHelper.DecryptPayloadText(28564), 1, 3, 2, 5, font, null);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20894), 1, 7, 1, 5, font, null);
                // The two parent fields are added without rounding, and the sum goes straight to
                // ConvertToJe. The row spans 3 + 7 + 5 = 15.
                decimal sum = WriteCommon.ConvertToDecimal(data.DicData[NativeCryptoHelper.DecryptPayloadText(20836)]) + WriteCommon.ConvertToDecimal(data.DicData[NativeCryptoHelper.DecryptPayloadText(20826)]);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(sum.ToString()), 1, 5, 2, 5, font, null);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20910), 1, 10, 1, 5, font, null);
                // The raw DicData string is passed to ConvertToJe without being parsed to decimal,
                // and the row spans 10 + 5 = 15.
                writer.AddTableCell(table, WriteCommon.ConvertToJe(data.DicData[NativeCryptoHelper.DecryptPayloadText(12366)]), 1, 5, 2, 5, font, null);

        }
        /// <summary>
        /// Writes a listing block. A first-column label spans every row of the block, and the other
        /// cells form a header row, one row per filtered ListRcj item and two footer rows. Each
        /// item is matched against reportData.ListRcjhzMx to get its name, code and price.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddListingRows(DataBaseInterFace.Model.Dwgc reportData, PdfWriting.PdfReportWriter writer, PdfPTable table, DataBaseInterFace.Model.QingBiaoData data, Font font)
        {
                List<DataBaseInterFace.Model.QingBiaoData> items = data.ListRcj.Where(row => row.DicData[NativeCryptoHelper.DecryptPayloadText(11464)] == NativeCryptoHelper.DecryptPayloadText(11478) && row.DicData[NativeCryptoHelper.DecryptPayloadText(18930)] == NativeCryptoHelper.DecryptPayloadText(11710)).ToList();
                // The block has one header row, one row per item and two footer rows. With 4
                // items, for example, the label cell spans 4 + 3 = 7 rows. Adding or removing rows
                // below requires changing this count.
                int rowSpan = items.Count + 3;
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20930), rowSpan, 1, 1, 5, font, null);
                // Beside the spanning label, each row's remaining fourth arguments add up to 14
                // (7+1+1+1+2+1+1), which makes 15 in total.
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20954), 1, 7, 1, 5, font, null);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20982), 1, 1, 1, 5, font, null);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20694), 1, 1, 1, 5, font, null);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(26734), 1, 1, 1, 5, font, null);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(26748), 1, 2, 1, 5, font, null);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21022), 1, 1, 1, 5, font, null);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21040), 1, 1, 1, 5, font, null);
                string name = "";
                string code = "";
                decimal price = 0;
                decimal amount = 0;
                decimal otherTotal = 0;
                decimal matchedTotal = 0;
                DataBaseInterFace.Model.QingBiaoData summary = null;
                foreach (var item in items)
                {
                    // Takes the first summary entry that matches the filter field and whose key
                    // field equals the item's code. It is null when none matches.
                    summary = reportData.ListRcjhzMx.FirstOrDefault(entry => entry.DicData[NativeCryptoHelper.DecryptPayloadText(18930)] == NativeCryptoHelper.DecryptPayloadText(11710) && entry.DicData[NativeCryptoHelper.DecryptPayloadText(20428)] == item.DicData[NativeCryptoHelper.DecryptPayloadText(12328)]);
                    // name, code, price and amount are assigned here before they are used, so an
                    // item with no match never shows the previous item's values.
                    if (summary != null) {
                        name = summary.DicData[NativeCryptoHelper.DecryptPayloadText(12252)] + summary.DicData[NativeCryptoHelper.DecryptPayloadText(12290)];
                        code = summary.DicData[NativeCryptoHelper.DecryptPayloadText(12328)];
                        price = WriteCommon.ConvertToDecimal(summary.DicData[NativeCryptoHelper.DecryptPayloadText(12366)]);
                        // For example, price 12.5 and item quantity 3 give an amount of 37.50. The
                        // quantity cell shows the item's raw string.
                        amount = WriteCommon.MathRound(price * WriteCommon.ConvertToDecimal(item.DicData[NativeCryptoHelper.DecryptPayloadText(20646)]), 2);
                        writer.AddTableCell(table, name, 1, 7, 0, 5, font, null);
                        writer.AddTableCell(table, code, 1, 1, 1, 5, font, null);
                        writer.AddTableCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(20646)], 1, 1, 2, 5, font, null);
                        // Depending on this field, the amount goes into matchedTotal and the left
                        // price and amount cells, or into otherTotal and the right pair. Both
                        // branches write cells with fourth arguments 1, 2, 1, 1, so the columns
                        // stay aligned.
                        if (item.DicData[NativeCryptoHelper.DecryptPayloadText(18024)] == NativeCryptoHelper.DecryptPayloadText(11444))
                        {
                            matchedTotal += amount;
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(price, 2).ToString()), 1, 1, 2, 5, font, null);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(amount, 2).ToString()), 1, 2, 2, 5, font, null);
                            writer.AddTableCell(table, "", 1, 1, 0, 5, font, null);
                            writer.AddTableCell(table, "", 1, 1, 0, 5, font, null);
                        }
                        else
                        {
                            otherTotal += amount;
                            writer.AddTableCell(table, "", 1, 1, 0, 5, font, null);
                            writer.AddTableCell(table, "", 1, 2, 0, 5, font, null);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(price, 2).ToString()), 1, 1, 2, 5, font, null);
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(amount, 2).ToString()), 1, 1, 2, 5, font, null);
                        }
                    }
                    else {
                        // An item without a summary match still gets seven empty cells with the
                        // same spans, so the row count matches rowSpan.
                        writer.AddTableCell(table, "", 1, 7, 0, 5, font, null);
                        writer.AddTableCell(table, "", 1, 1, 0, 5, font, null);
                        writer.AddTableCell(table, "", 1, 1, 0, 5, font, null);
                        writer.AddTableCell(table, "", 1, 1, 0, 5, font, null);
                        writer.AddTableCell(table, "", 1, 2, 0, 5, font, null);
                        writer.AddTableCell(table, "", 1, 1, 0, 5, font, null);
                        writer.AddTableCell(table, "", 1, 1, 0, 5, font, null);
                    }
                }
                decimal unitValue = 0;
                decimal quantity = 0;
                decimal remainder = 0;
                decimal balance = 0;
                decimal difference = 0;
                // The footer values come from parent fields. The second field is divided by the
                // parent quantity, and a zero quantity gives 0 instead of a DivideByZeroException.
                decimal baseValue = WriteCommon.ConvertToDecimal(data.DicData[NativeCryptoHelper.DecryptPayloadText(20788)]);
                unitValue = WriteCommon.ConvertToDecimal(data.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]);
                quantity = WriteCommon.ConvertToDecimal(data.DicData[NativeCryptoHelper.DecryptPayloadText(20646)]);
                if (quantity != 0)
                {
                    unitValue = unitValue / quantity;
                }
                else
                {
                    unitValue = 0;
                }
                // For example, base 100, field value 60 and quantity 2 give unitValue 30 and
                // difference 70. With matchedTotal 50, remainder is 20. With otherTotal 25,
                // balance is 5. Rounding is applied only when these values are displayed.
                difference = baseValue - unitValue;
                remainder = difference - matchedTotal;
                balance = unitValue - otherTotal;

                // The first footer row shows remainder under the matched columns and balance under
                // the other columns, 9+1+2+1+1 = 14 beside the spanning label.
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(58154), 1, 9, 1, 5, font, null);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21072), 1, 1, 1, 5, font, null);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(remainder, 2).ToString()), 1, 2, 2, 5, font, null);

                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21072), 1, 1, 1, 5, font, null);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(balance, 2).ToString()), 1, 1, 2, 5, font, null);

                // The second footer row uses the same layout to show difference and unitValue,
                // which completes the rowSpan count of items plus 3.
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21080), 1, 9, 1, 5, font, null);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21072), 1, 1, 1, 5, font, null);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(difference, 2).ToString()), 1, 2, 2, 5, font, null);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21072), 1, 1, 1, 5, font, null);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(unitValue, 2).ToString()), 1, 1, 2, 5, font, null);
                // A single centered cell with 15 as its last argument, the same total each row
                // above reaches, closes the section.
                writer.AddCenteredCell(table, NativeCryptoHelper.DecryptPayloadText(21412), font, 1, 15);
        }
    }
}
