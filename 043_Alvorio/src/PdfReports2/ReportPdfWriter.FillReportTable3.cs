/*
 * Fills a PdfPTable, through the PdfReportWriter's AddTableCell, with a report for one
 * QingBiaoData parent record. Fixed header rows come first. Then each child in data.Children gets
 * one row, with its amounts scaled by the child's share of the parent's Sl, and a totals row
 * follows. After that come four material sections. Each one walks every child's ListRcj, keeps
 * only entries that a filter class matches in rcjList, merges entries with the same Bh into one
 * row by summing their per-unit quantities, and prints prices and amounts for that row. The table
 * receives cells in the order of the calls, so moving any call shifts every later cell.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using PdfWriting;
using Resources;

namespace PdfReports2
{
    partial class ReportPdfWriter
    {
        /// <summary>
        /// Static, and writes into the table it is given. It neither creates nor returns anything,
        /// so the caller must pass a table set up for this layout. rcjList is the lookup used by
        /// all four material sections, feeList supplies the rates for each child, and data.Sl is
        /// the divisor behind every ratio and quantity.
        /// </summary>
        static void FillReportTable3(QingBiaoData data, List<QingBiaoData> rcjList, List<QingBiaoData> feeList, PdfPTable table, PdfReportWriter writer, Font font)
        {
            // First header block: fixed labels alternate with values taken from data's Bh, Mc, Dw
            // and Dj. Dj is formatted with plain ToString here, unlike the rounded amounts further
            // down.
            writer.AddTableCell(table, "工程对象", 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, data.Bh, 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, "工程名称", 1, 2, 1, 5, font, null);
            writer.AddTableCell(table, data.Mc, 1, 5, 1, 5, font, null);
            writer.AddTableCell(table, "工程类型", 1, 2, 1, 5, font, null);
            writer.AddTableCell(table, data.Dw, 1, 2, 1, 5, font, null);
            writer.AddTableCell(table, "工程地点", 1, 2, 1, 5, font, null);
            writer.AddTableCell(table, data.Dj.ToString(), 1, 1, 1, 5, font, null);
            // These four labels and the one after them differ from the surrounding header cells
            // only in their numeric arguments. Those arguments shape the grid, so change them
            // together with the rows that follow.
            writer.AddTableCell(table, "序列号", 4, 1, 1, 5, font, null);
            writer.AddTableCell(table, "专业工程名称", 4, 1, 1, 5, font, null);
            writer.AddTableCell(table, "建筑面积", 4, 1, 1, 5, font, null);
            writer.AddTableCell(table, "计量单位", 4, 1, 1, 5, font, null);
            writer.AddTableCell(table, "编审部门", 1, 9, 1, 5, font, null);

            // Column headings for the per-child rows below; each heading position lines up with
            // one of the value cells written in the loop.
            writer.AddTableCell(table, "序号", 2, 1, 1, 5, font, null);
            writer.AddTableCell(table, "指标类型", 2, 1, 1, 5, font, null);
            writer.AddTableCell(table, "指标单位", 2, 1, 1, 5, font, null);
            writer.AddTableCell(table, "指标", 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, "竣工面积(㎡)", 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, "单方指标", 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, "建安费用", 1, 2, 1, 5, font, null);
            writer.AddTableCell(table, "直接费", 1, 2, 1, 5, font, null);
            writer.AddTableCell(table, "人工费", 1, 2, 1, 5, font, null);
            // From here the heading texts come from NativeCryptoHelper.DecryptPayloadText by id
            // rather than being written inline. Id 52484 is passed three times among these
            // headings.
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(14194), 2, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(14214), 2, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(18910), 2, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(14230), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(14252), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(14274), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21708), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21714), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(18916), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21720), 2, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(22864), 2, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(22910), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52484), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52498), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52484), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52520), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52484), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52542), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52564), 1, 1, 1, 5, font, null);

            // Running totals for the totals row. They collect unrounded products and are rounded
            // only once when printed, so a total can differ from the sum of the rounded row cells.
            // For example, three rows of 1/3 each print 0.33, but their total prints 1.00. total6
            // holds amount10 and total7 holds amount8, matching the order in which the cells are
            // printed.
            decimal totalDj = 0;
            decimal total1 = 0, total2 = 0, total3 = 0, total4 = 0, total5 = 0, total6 = 0, total7 = 0, total8 = 0;
            // feeRate is only a scratch value for turning a fee item's Fl into text inside the fee
            // loop.
            decimal feeRate;
            // One table row per child. An empty Children list leaves just the headers and a totals
            // row of zeros.
            foreach (var key in data.Children)
            {
                // keyFilter is given the current child, so MatchesDicKeyPair can pick that child's
                // fee record out of feeList.
                DicKeyPairFilter keyFilter = new DicKeyPairFilter();
                keyFilter.TargetRecord = key;
                // ratio is the child's share of the parent's Sl: data.Sl = 200 and key.Sl = 50
                // give 0.25. When data.Sl is 0 the ratio stays 0, which avoids a
                // DivideByZeroException and makes every prorated amount in the row and in the
                // totals 0.
                decimal ratio = 0;
                if (data.Sl != 0)
                {
                    ratio = key.Sl / data.Sl;
                }
                // The ten amounts are read as strings from DicData under keys returned by
                // DecryptPayloadText. An empty string becomes 0 and a null string also yields 0
                // from Convert.ToDecimal. A missing key throws KeyNotFoundException, and text that
                // is not a decimal throws FormatException; parsing follows the current culture.
                decimal amount1 = Convert.ToDecimal(key.DicData[NativeCryptoHelper.DecryptPayloadText(52602)] == "" ? "0" : key.DicData[NativeCryptoHelper.DecryptPayloadText(52602)]);
                decimal amount2 = Convert.ToDecimal(key.DicData[NativeCryptoHelper.DecryptPayloadText(52614)] == "" ? "0" : key.DicData[NativeCryptoHelper.DecryptPayloadText(52614)]);
                decimal amount3 = Convert.ToDecimal(key.DicData[NativeCryptoHelper.DecryptPayloadText(52632)] == "" ? "0" : key.DicData[NativeCryptoHelper.DecryptPayloadText(52632)]);
                decimal amount4 = Convert.ToDecimal(key.DicData[NativeCryptoHelper.DecryptPayloadText(52644)] == "" ? "0" : key.DicData[NativeCryptoHelper.DecryptPayloadText(52644)]);
                decimal amount5 = Convert.ToDecimal(key.DicData[NativeCryptoHelper.DecryptPayloadText(52656)] == "" ? "0" : key.DicData[NativeCryptoHelper.DecryptPayloadText(52656)]);
                decimal amount6 = Convert.ToDecimal(key.DicData[NativeCryptoHelper.DecryptPayloadText(52674)] == "" ? "0" : key.DicData[NativeCryptoHelper.DecryptPayloadText(52674)]);
                decimal amount7 = Convert.ToDecimal(key.DicData[NativeCryptoHelper.DecryptPayloadText(52686)] == "" ? "0" : key.DicData[NativeCryptoHelper.DecryptPayloadText(52686)]);
                decimal amount8 = Convert.ToDecimal(key.DicData[NativeCryptoHelper.DecryptPayloadText(52698)] == "" ? "0" : key.DicData[NativeCryptoHelper.DecryptPayloadText(52698)]);
                decimal amount9 = Convert.ToDecimal(key.DicData[NativeCryptoHelper.DecryptPayloadText(52716)] == "" ? "0" : key.DicData[NativeCryptoHelper.DecryptPayloadText(52716)]);
                decimal amount10 = Convert.ToDecimal(key.DicData[NativeCryptoHelper.DecryptPayloadText(52734)] == "" ? "0" : key.DicData[NativeCryptoHelper.DecryptPayloadText(52734)]);
                // The three rates start empty, so a child with no matching fee record or no item
                // of a category passes "" to ConvertToFl in that column.
                string techRate = "", orgRate = "", envRate = "";
                // Only the first fee record matching the child is used (Take(1)), and its Children
                // are scanned. If several items fall into the same category, the last one
                // overwrites the earlier rate.
                foreach (var feeItem in feeList.Where(keyFilter.MatchesDicKeyPair).Take(1).SelectMany(f => f.Children))
                {
                    // The Fylb code picks the rate column. The third branch also requires Mc to be
                    // "环保", so a Clf item with any other name is ignored.
                    if (feeItem.Fylb == "Jscsxmf")
                    {
                        feeRate = (decimal)feeItem.Fl;
                        techRate = feeRate.ToString();
                    }
                    else if (feeItem.Fylb == "Zzcsxmf")
                    {
                        feeRate = (decimal)feeItem.Fl;
                        orgRate = feeRate.ToString();
                    }
                    else if (feeItem.Mc == "环保" && feeItem.Fylb == "Clf")
                    {
                        feeRate = (decimal)feeItem.Fl;
                        envRate = feeRate.ToString();
                    }
                }
                // The row's sixteen cells, in order: Bh, Mc, Dw, the ratio rounded to 5 places,
                // then twelve amount and rate cells. amount1+amount2 and amount4+amount5 are each
                // combined before scaling, and amount8, amount10 and amount9 print in that order.
                // Example: ratio 0.25 and amount3 = 1000 print 250.00.
                writer.AddTableCell(table, key.Bh, 1, 1, 1, 5, font, null);
                writer.AddTableCell(table, key.Mc, 1, 1, 0, 5, font, null);
                writer.AddTableCell(table, key.Dw, 1, 1, 1, 5, font, null);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(((decimal)WriteCommon.MathRound(ratio, 5)).ToString()), 1, 1, 2, 5, font, null);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(((decimal)WriteCommon.MathRound((amount1 + amount2) * ratio, 2)).ToString()), 1, 1, 2, 5, font, null);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(((decimal)WriteCommon.MathRound(amount3 * ratio, 2)).ToString()), 1, 1, 2, 5, font, null);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(((decimal)WriteCommon.MathRound((amount4 + amount5) * ratio, 2)).ToString()), 1, 1, 2, 5, font, null);
                writer.AddTableCell(table, WriteCommon.ConvertToFl(techRate), 1, 1, 2, 5, font, null);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(((decimal)WriteCommon.MathRound(amount6 * ratio, 2)).ToString()), 1, 1, 2, 5, font, null);
                writer.AddTableCell(table, WriteCommon.ConvertToFl(orgRate), 1, 1, 2, 5, font, null);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(((decimal)WriteCommon.MathRound(amount7 * ratio, 2)).ToString()), 1, 1, 2, 5, font, null);
                writer.AddTableCell(table, WriteCommon.ConvertToFl(envRate), 1, 1, 2, 5, font, null);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(((decimal)WriteCommon.MathRound(amount8 * ratio, 2)).ToString()), 1, 1, 2, 5, font, null);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(((decimal)WriteCommon.MathRound(amount10 * ratio, 2)).ToString()), 1, 1, 2, 5, font, null);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(((decimal)WriteCommon.MathRound(amount9 * ratio, 2)).ToString()), 1, 1, 2, 5, font, null);
                // The child's own Dj is scaled by the same ratio and forms the last column.
                writer.AddTableCell(table, WriteCommon.ConvertToJe(((decimal)WriteCommon.MathRound(key.Dj * ratio, 2)).ToString()), 1, 1, 2, 5, font, null);
                // The totals use the same unrounded expressions as the printed cells, so each
                // total belongs column for column to the cells above it.
                total1 += (amount1 + amount2) * ratio;
                total2 += amount3 * ratio;
                total3 += (amount4 + amount5) * ratio;
                total4 += amount6 * ratio;
                total5 += amount7 * ratio;
                total6 += amount10 * ratio;
                total7 += amount8 * ratio;
                total8 += amount9 * ratio;
                totalDj += key.Dj * ratio;
            }
            // The label's fourth argument is 4, where the per-child rows have four leading cells
            // (Bh, Mc, Dw, ratio). This lets the twelve cells after it line up under the twelve
            // value cells.
            writer.AddTableCell(table, "合计", 1, 4, 1, 5, font, null);
            writer.AddTableCell(table, WriteCommon.ConvertToJe(((decimal)WriteCommon.MathRound(total1, 2)).ToString()), 1, 1, 2, 5, font, null);
            writer.AddTableCell(table, WriteCommon.ConvertToJe(((decimal)WriteCommon.MathRound(total2, 2)).ToString()), 1, 1, 2, 5, font, null);
            writer.AddTableCell(table, WriteCommon.ConvertToJe(((decimal)WriteCommon.MathRound(total3, 2)).ToString()), 1, 1, 2, 5, font, null);
            // Rate columns have no total. They get empty cells so the following totals stay in
            // their columns.
            writer.AddTableCell(table, "", 1, 1, 2, 5, font, null);
            writer.AddTableCell(table, WriteCommon.ConvertToJe(((decimal)WriteCommon.MathRound(total4, 2)).ToString()), 1, 1, 2, 5, font, null);
            writer.AddTableCell(table, "", 1, 1, 2, 5, font, null);
            writer.AddTableCell(table, WriteCommon.ConvertToJe(((decimal)WriteCommon.MathRound(total5, 2)).ToString()), 1, 1, 2, 5, font, null);
            writer.AddTableCell(table, "", 1, 1, 2, 5, font, null);
            // total7 comes before total6 to match the amount8-then-amount10 order of the row
            // cells.
            writer.AddTableCell(table, WriteCommon.ConvertToJe(((decimal)WriteCommon.MathRound(total7, 2)).ToString()), 1, 1, 2, 5, font, null);
            writer.AddTableCell(table, WriteCommon.ConvertToJe(((decimal)WriteCommon.MathRound(total6, 2)).ToString()), 1, 1, 2, 5, font, null);
            writer.AddTableCell(table, WriteCommon.ConvertToJe(((decimal)WriteCommon.MathRound(total8, 2)).ToString()), 1, 1, 2, 5, font, null);
            writer.AddTableCell(table, WriteCommon.ConvertToJe(((decimal)WriteCommon.MathRound(totalDj, 2)).ToString()), 1, 1, 2, 5, font, null);
            // Header row for the material sections. The fourth arguments of its eight cells
            // (5,1,1,2,2,2,2,1) match those of every material row written below.
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52794), 1, 5, 1, 5, font, null);
            writer.AddTableCell(table, "建筑面积", 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, "计量单位", 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52818), 1, 2, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52830), 1, 2, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52842), 1, 2, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52854), 1, 2, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36362), 1, 1, 1, 5, font, null);
            // Section title cell followed by seven empty cells, whose fourth arguments repeat the
            // material row layout, so the section's rows start after a complete row.
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52866), 1, 5, 0, 5, font, null);
            writer.AddTableCell(table, "", 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, "", 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
            writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
            writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
            writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
            writer.AddTableCell(table, "", 1, 1, 1, 5, font, null);
            // rows holds one dictionary per distinct Bh, with every value stored as a string. HjJe
            // is the summed per-unit quantity, Dj the price text from the matched rcjList record,
            // and Dj2 that record's Dj property.
            List<Dictionary<string, string>> rows = new List<Dictionary<string, string>>();
            // Every child's ListRcj is visited, so a material that appears under several children
            // ends up in a single row.
            foreach (var key in data.Children)
            {
                foreach (var rcj in key.ListRcj)
                {
                    // BhRcjlbFilter is pointed at the current entry, and MatchesBhAndRcjlb then
                    // decides which rcjList records correspond to it.
                    BhRcjlbFilter rcjFilter = new BhRcjlbFilter();
                    rcjFilter.TargetRecord = rcj;
                    decimal quantity;
                    quantity = 0;
                    // Quantity per unit of the parent; it stays 0 when data.Sl is 0. Example: Sl
                    // values 30 and 20 under two children with data.Sl = 100 sum to 0.3 + 0.2 =
                    // 0.5.
                    if (data.Sl != 0)
                    {
                        quantity = rcjFilter.TargetRecord.Sl / data.Sl;
                    }
                    bool found = false;
                    // A row is only added when no row has that Bh, so at most one row matches
                    // here. Its quantity is parsed from the string, increased, and stored back as
                    // a string. Merging by Bh happens before the filter runs, so a later entry
                    // with a known Bh is added without being checked against rcjList.
                    foreach (var row in rows)
                    {
                        if (row["Bh"] == rcjFilter.TargetRecord.Bh)
                        {
                            decimal current = Convert.ToDecimal(row["HjJe"] == "" ? "0" : row["HjJe"]);
                            row["HjJe"] = (current + quantity).ToString();
                            found = true;
                        }
                    }
                    // For an unseen Bh the filter is applied to rcjList. If nothing matches, the
                    // entry is dropped and no row is added, so a later entry with the same Bh runs
                    // the lookup again.
                    if (!found)
                    {
                        List<QingBiaoData> matches = rcjList.Where(rcjFilter.MatchesBhAndRcjlb).ToList();
                        if (matches.Count() > 0)
                        {
                            // Name, unit and prices come from the first match only, and Mc and
                            // Mcjte are joined for the displayed name. A missing DicData key among
                            // these throws KeyNotFoundException.
                            Dictionary<string, string> newRow = new Dictionary<string, string>();
                            newRow.Add("Bh", rcjFilter.TargetRecord.Bh);
                            newRow.Add("Mc", matches[0].DicData["Mc"] + matches[0].DicData["Mcjte"]);
                            newRow.Add("Dw", matches[0].DicData["Dw"]);
                            newRow.Add("HjJe", quantity.ToString());
                            newRow.Add("Dj", matches[0].DicData["Dj"]);
                            newRow.Add("Dj2", matches[0].Dj.ToString());
                            // Lb gets the text from DecryptPayloadText(21534) only when
                            // KbjComplete equals "已完成"; any other value leaves the last column
                            // empty.
                            if (matches[0].DicData["KbjComplete"].ToString() == "已完成")
                            {
                                newRow.Add("Lb", NativeCryptoHelper.DecryptPayloadText(21534));
                            }
                            else
                            {
                                newRow.Add("Lb", "");
                            }
                            rows.Add(newRow);
                        }
                    }
                }
            }
            // Rows print in insertion order, which is the order in which their Bh values were
            // first matched. Quantity is rounded to 5 places, prices and amounts to 2. Example:
            // quantity 0.5, Dj "10" and Dj2 12 print a difference of (12 − 10) × 0.5 = 1.00 and an
            // amount of 12 × 0.5 = 6.00.
            foreach (var row in rows)
            {
                decimal quantity = Convert.ToDecimal(row["HjJe"] == "" ? "0" : row["HjJe"]);
                decimal oldPrice = Convert.ToDecimal(row["Dj"] == "" ? "0" : row["Dj"]);
                decimal newPrice = Convert.ToDecimal(row["Dj2"] == "" ? "0" : row["Dj2"]);
                // The four leading spaces indent the material name under its section title.
                writer.AddTableCell(table, "    " + row["Mc"], 1, 5, 0, 5, font, null);
                writer.AddTableCell(table, row["Dw"], 1, 1, 1, 5, font, null);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(((decimal)WriteCommon.MathRound(quantity, 5)).ToString()), 1, 1, 2, 5, font, null);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(((decimal)WriteCommon.MathRound(oldPrice, 2)).ToString()), 1, 2, 2, 5, font, null);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(((decimal)WriteCommon.MathRound(newPrice, 2)).ToString()), 1, 2, 2, 5, font, null);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(((decimal)WriteCommon.MathRound((newPrice - oldPrice) * quantity, 2)).ToString()), 1, 2, 2, 5, font, null);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(((decimal)WriteCommon.MathRound(newPrice * quantity, 2)).ToString()), 1, 2, 2, 5, font, null);
                writer.AddTableCell(table, row["Lb"], 1, 1, 2, 5, font, null);
            }
            // A title row padded like the others, after which another title row follows directly
            // with no detail rows in between.
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52924), 1, 5, 0, 5, font, null);
            writer.AddTableCell(table, "", 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, "", 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
            writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
            writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
            writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
            writer.AddTableCell(table, "", 1, 1, 1, 5, font, null);
            // Title of the section filled by the ExcludedMcMatcher1 pass below.
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52936), 1, 5, 0, 5, font, null);
            writer.AddTableCell(table, "", 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, "", 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
            writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
            writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
            writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
            writer.AddTableCell(table, "", 1, 1, 1, 5, font, null);
            // rows is replaced rather than cleared, so each section aggregates on its own. A Bh
            // accepted by several filters appears in each of those sections.
            rows = new List<Dictionary<string, string>>();
            foreach (var key in data.Children)
            {
                foreach (var rcj in key.ListRcj)
                {
                    // Same aggregation as the first section, but records are selected by
                    // ExcludedMcMatcher1.MatchesExcludedMc1, and the entry is held in the
                    // matcher's Target property.
                    ExcludedMcMatcher1 rcjFilter = new ExcludedMcMatcher1();
                    rcjFilter.Target = rcj;
                    decimal quantity;
                    quantity = 0;
                    if (data.Sl != 0)
                    {
                        quantity = rcjFilter.Target.Sl / data.Sl;
                    }
                    bool found = false;
                    foreach (var row in rows)
                    {
                        if (row["Bh"] == rcjFilter.Target.Bh)
                        {
                            decimal current = Convert.ToDecimal(row["HjJe"] == "" ? "0" : row["HjJe"]);
                            row["HjJe"] = (current + quantity).ToString();
                            found = true;
                        }
                    }
                    if (!found)
                    {
                        List<QingBiaoData> matches = rcjList.Where(rcjFilter.MatchesExcludedMc1).ToList();
                        if (matches.Count() > 0)
                        {
                            Dictionary<string, string> newRow = new Dictionary<string, string>();
                            newRow.Add("Bh", rcjFilter.Target.Bh);
                            newRow.Add("Mc", matches[0].DicData["Mc"] + matches[0].DicData["Mcjte"]);
                            newRow.Add("Dw", matches[0].DicData["Dw"]);
                            newRow.Add("HjJe", quantity.ToString());
                            newRow.Add("Dj", matches[0].DicData["Dj"]);
                            newRow.Add("Dj2", matches[0].Dj.ToString());
                            if (matches[0].DicData["KbjComplete"].ToString() == "已完成")
                            {
                                newRow.Add("Lb", NativeCryptoHelper.DecryptPayloadText(21534));
                            }
                            else
                            {
                                newRow.Add("Lb", "");
                            }
                            rows.Add(newRow);
                        }
                    }
                }
            }
            // Same row layout and rounding as the first section, including old price and
            // difference.
            foreach (var row in rows)
            {
                decimal quantity = Convert.ToDecimal(row["HjJe"] == "" ? "0" : row["HjJe"]);
                decimal oldPrice = Convert.ToDecimal(row["Dj"] == "" ? "0" : row["Dj"]);
                decimal newPrice = Convert.ToDecimal(row["Dj2"] == "" ? "0" : row["Dj2"]);
                writer.AddTableCell(table, "    " + row["Mc"], 1, 5, 0, 5, font, null);
                writer.AddTableCell(table, row["Dw"], 1, 1, 1, 5, font, null);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(((decimal)WriteCommon.MathRound(quantity, 5)).ToString()), 1, 1, 2, 5, font, null);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(((decimal)WriteCommon.MathRound(oldPrice, 2)).ToString()), 1, 2, 2, 5, font, null);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(((decimal)WriteCommon.MathRound(newPrice, 2)).ToString()), 1, 2, 2, 5, font, null);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(((decimal)WriteCommon.MathRound((newPrice - oldPrice) * quantity, 2)).ToString()), 1, 2, 2, 5, font, null);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(((decimal)WriteCommon.MathRound(newPrice * quantity, 2)).ToString()), 1, 2, 2, 5, font, null);
                writer.AddTableCell(table, row["Lb"], 1, 1, 2, 5, font, null);
            }
            // Title row of the IncludedMcMatcher1 section. Some of its padding cells carry the
            // DecryptPayloadText(11672) text instead of being empty.
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52954), 1, 5, 0, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(27654), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(11672), 1, 2, 1, 5, font, null);
            writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(11672), 1, 2, 1, 5, font, null);
            writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
            writer.AddTableCell(table, "", 1, 1, 1, 5, font, null);
            rows = new List<Dictionary<string, string>>();
            foreach (var key in data.Children)
            {
                foreach (var rcj in key.ListRcj)
                {
                    // Aggregation identical to the earlier passes, with
                    // IncludedMcMatcher1.MatchesIncludedMc1 as the selector.
                    IncludedMcMatcher1 rcjFilter = new IncludedMcMatcher1();
                    rcjFilter.Target = rcj;
                    decimal quantity;
                    quantity = 0;
                    if (data.Sl != 0)
                    {
                        quantity = rcjFilter.Target.Sl / data.Sl;
                    }
                    bool found = false;
                    foreach (var row in rows)
                    {
                        if (row["Bh"] == rcjFilter.Target.Bh)
                        {
                            decimal current = Convert.ToDecimal(row["HjJe"] == "" ? "0" : row["HjJe"]);
                            row["HjJe"] = (current + quantity).ToString();
                            found = true;
                        }
                    }
                    if (!found)
                    {
                        List<QingBiaoData> matches = rcjList.Where(rcjFilter.MatchesIncludedMc1).ToList();
                        if (matches.Count() > 0)
                        {
                            Dictionary<string, string> newRow = new Dictionary<string, string>();
                            newRow.Add("Bh", rcjFilter.Target.Bh);
                            newRow.Add("Mc", matches[0].DicData["Mc"] + matches[0].DicData["Mcjte"]);
                            newRow.Add("Dw", matches[0].DicData["Dw"]);
                            newRow.Add("HjJe", quantity.ToString());
                            newRow.Add("Dj", matches[0].DicData["Dj"]);
                            newRow.Add("Dj2", matches[0].Dj.ToString());
                            if (matches[0].DicData["KbjComplete"].ToString() == "已完成")
                            {
                                newRow.Add("Lb", NativeCryptoHelper.DecryptPayloadText(21534));
                            }
                            else
                            {
                                newRow.Add("Lb", "");
                            }
                            rows.Add(newRow);
                        }
                    }
                }
            }
            // In this section the quantity, old price and difference columns print the
            // DecryptPayloadText(11672) text. Only the new price and newPrice × quantity are
            // calculated, with the same rounding as the other sections.
            foreach (var row in rows)
            {
                decimal quantity = Convert.ToDecimal(row["HjJe"] == "" ? "0" : row["HjJe"]);
                Convert.ToDecimal(row["Dj"] == "" ? "0" : row["Dj"]);
                decimal newPrice = Convert.ToDecimal(row["Dj2"] == "" ? "0" : row["Dj2"]);
                writer.AddTableCell(table, "    " + row["Mc"], 1, 5, 0, 5, font, null);
                writer.AddTableCell(table, row["Dw"], 1, 1, 1, 5, font, null);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 2, 5, font, null);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(11672), 1, 2, 2, 5, font, null);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(((decimal)WriteCommon.MathRound(newPrice, 2)).ToString()), 1, 2, 2, 5, font, null);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(11672), 1, 2, 2, 5, font, null);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(((decimal)WriteCommon.MathRound(newPrice * quantity, 2)).ToString()), 1, 2, 2, 5, font, null);
                writer.AddTableCell(table, row["Lb"], 1, 1, 2, 5, font, null);
            }
            // Title of the last section, padded with the same empty cells as the earlier titles.
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52972), 1, 5, 0, 5, font, null);
            writer.AddTableCell(table, "", 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, "", 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
            writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
            writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
            writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
            writer.AddTableCell(table, "", 1, 1, 1, 5, font, null);
            // rows is replaced again, so the last section starts with no merged entries.
            rows = new List<Dictionary<string, string>>();
            foreach (var key in data.Children)
            {
                foreach (var rcj in key.ListRcj)
                {
                    // The last pass selects records with DetailItemContext.MatchesRcjlb18910One.
                    // Merging by Bh, the zero guard on data.Sl and the dropping of unmatched
                    // entries work as in the earlier passes.
                    DetailItemContext rcjFilter = new DetailItemContext();
                    rcjFilter.Target = rcj;
                    decimal quantity;
                    quantity = 0;
                    if (data.Sl != 0)
                    {
                        quantity = rcjFilter.Target.Sl / data.Sl;
                    }
                    bool found = false;
                    foreach (var row in rows)
                    {
                        if (row["Bh"] == rcjFilter.Target.Bh)
                        {
                            decimal current = Convert.ToDecimal(row["HjJe"] == "" ? "0" : row["HjJe"]);
                            row["HjJe"] = (current + quantity).ToString();
                            found = true;
                        }
                    }
                    if (!found)
                    {
                        List<QingBiaoData> matches = rcjList.Where(rcjFilter.MatchesRcjlb18910One).ToList();
                        if (matches.Count() > 0)
                        {
                            Dictionary<string, string> newRow = new Dictionary<string, string>();
                            newRow.Add("Bh", rcjFilter.Target.Bh);
                            newRow.Add("Mc", matches[0].DicData["Mc"] + matches[0].DicData["Mcjte"]);
                            newRow.Add("Dw", matches[0].DicData["Dw"]);
                            newRow.Add("HjJe", quantity.ToString());
                            newRow.Add("Dj", matches[0].DicData["Dj"]);
                            newRow.Add("Dj2", matches[0].Dj.ToString());
                            if (matches[0].DicData["KbjComplete"].ToString() == "已完成")
                            {
                                newRow.Add("Lb", NativeCryptoHelper.DecryptPayloadText(21534));
                            }
                            else
                            {
                                newRow.Add("Lb", "");
                            }
                            rows.Add(newRow);
                        }
                    }
                }
            }
            // Printed with the full layout, including old price and difference. The method ends
            // after these rows.
            foreach (var row in rows)
            {
                decimal quantity = Convert.ToDecimal(row["HjJe"] == "" ? "0" : row["HjJe"]);
                decimal oldPrice = Convert.ToDecimal(row["Dj"] == "" ? "0" : row["Dj"]);
                decimal newPrice = Convert.ToDecimal(row["Dj2"] == "" ? "0" : row["Dj2"]);
                writer.AddTableCell(table, "    " + row["Mc"], 1, 5, 0, 5, font, null);
                writer.AddTableCell(table, row["Dw"], 1, 1, 1, 5, font, null);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(((decimal)WriteCommon.MathRound(quantity, 5)).ToString()), 1, 1, 2, 5, font, null);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(((decimal)WriteCommon.MathRound(oldPrice, 2)).ToString()), 1, 2, 2, 5, font, null);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(((decimal)WriteCommon.MathRound(newPrice, 2)).ToString()), 1, 2, 2, 5, font, null);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(((decimal)WriteCommon.MathRound((newPrice - oldPrice) * quantity, 2)).ToString()), 1, 2, 2, 5, font, null);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(((decimal)WriteCommon.MathRound(newPrice * quantity, 2)).ToString()), 1, 2, 2, 5, font, null);
                writer.AddTableCell(table, row["Lb"], 1, 1, 2, 5, font, null);
            }
        }
    }
}
