/*
 * Builds one bill's detail table in a PDF by calling writer.AddTableCell once per cell, so the
 * table receives its cells in exactly the order of the calls. WriteReportTable first writes
 * heading cells. It then writes one row per child of the bill, with amounts scaled by the child's
 * share of the bill's Sl, followed by a total row of those amounts. Next come four grouped
 * sections, each built from the ListRcj items of all children: items are merged by Bh into a list
 * of string dictionaries, their details are taken from the first matching rcjList entry, and each
 * merged record becomes one row. Fixed texts and dictionary keys come from
 * Resources.NativeCryptoHelper.DecryptPayloadText by number, and the same number is used wherever
 * a stored key is read back; the small state objects carry the current item in Target so one of
 * their methods can serve as a Where predicate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Alvorio.CreatePdf;

namespace PdfReports2
{ 
    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// Writes the whole table for bill into table through writer, using font for every cell;
        /// rcjList supplies the details of each section row and feeList supplies the rates in the
        /// child rows. Nothing is returned, and the only output is the cells appended to table.
        /// bill.Children, each child's ListRcj and the DicData entries are read without null
        /// checks, so they must be present. NoInlining stops the JIT from inlining this method into
        /// its callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void WriteReportTable(DataBaseInterFace.Model.QingBiaoData bill, List<DataBaseInterFace.Model.QingBiaoData> rcjList, List<DataBaseInterFace.Model.QingBiaoData> feeList, iTextSharp.text.pdf.PdfPTable table, PdfWriting.PdfReportWriter writer, iTextSharp.text.Font font)
        {
            // Heading cells: fixed texts alternate with the bill's own Bh, Mc and Dw and one
            // bill.DicData entry. Each cell is a separate call in sequence, so removing or
            // reordering a call moves every cell written after it.
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20600), 1, 1, 1, 5, font);
            writer.AddTableCell(table, bill.Bh, 1, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20612), 1, 2, 1, 5, font);
            writer.AddTableCell(table, bill.Mc, 1, 5, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20624), 1, 2, 1, 5, font);
            writer.AddTableCell(table, bill.Dw, 1, 2, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(27256), 1, 2, 1, 5, font);
            // bill.DicData is indexed directly with the key text from 25260, and the cell shows
            // whatever string is stored there.
            writer.AddTableCell(table, bill.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(25260)], 1, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20654), 4, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20666), 4, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20982), 4, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20694), 4, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52360), 1, 9, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52376), 2, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52390), 2, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20756), 2, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52404), 1, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52418), 1, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52432), 1, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52454), 1, 2, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(27936), 1, 2, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52468), 1, 2, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(14194), 2, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(14214), 2, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(18910), 2, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(14230), 1, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(14252), 1, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(14274), 1, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(21708), 1, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(21714), 1, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(18916), 1, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(21720), 2, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(22864), 2, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(22910), 1, 1, 1, 5, font);
            // The text from 52484 is written three times, alternating with the texts from 52498,
            // 52520 and 52542.
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52484), 1, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52498), 1, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52484), 1, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52520), 1, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52484), 1, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52542), 1, 1, 1, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52564), 1, 1, 1, 5, font);
            // Running totals for the total row. Each sum adds the unrounded scaled amount, so a
            // total is MathRound of the exact sum rather than a sum of the rounded values shown in
            // the rows. sum6 holds fee10 and sum7 holds fee8, which matches the order fee8, fee10,
            // fee9 in which the row cells are written.
            decimal sum1 = 0;
            decimal sum2 = 0;
            decimal sum3 = 0;
            decimal sum4 = 0;
            decimal sum5 = 0;
            decimal sum6 = 0;
            decimal sum7 = 0;
            decimal sum8 = 0;
            decimal sum9 = 0;
            // One row per child, in the order of bill.Children. An empty Children collection
            // writes no rows and leaves every total at zero.
            foreach (DataBaseInterFace.Model.QingBiaoData child in bill.Children)
            {
                // childState holds the current child in Target so that its MatchesDicDataKey1
                // method can be passed to Where for the feeList lookup below.
                ChildRowState2 childState = new ChildRowState2();
                childState.Target = child;
                // ratio is the child's Sl as a share of the bill's Sl, and every amount in the row
                // is multiplied by it. When bill.Sl is zero the division is skipped and ratio
                // stays 0, so every amount in that row, and its part of each total, is 0. For
                // example, a ratio of 0.25 and a fee3 of 40 put MathRound(10, 2) in the fee3 cell.
                decimal ratio = 0;
                if (bill.Sl != 0)
                {
                    ratio = child.Sl / bill.Sl;
                }
                // Each fee is read from child.DicData under its own key. An empty string is
                // replaced with the text from 12942 before Convert.ToDecimal, which would throw
                // FormatException on an empty string. Any other non-numeric text still throws, and
                // parsing uses the current culture.
                decimal fee1 = Convert.ToDecimal(child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52602)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52602)]);
                decimal fee2 = Convert.ToDecimal(child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52614)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52614)]);
                decimal fee3 = Convert.ToDecimal(child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52632)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52632)]);
                decimal fee4 = Convert.ToDecimal(child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52644)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52644)]);
                decimal fee5 = Convert.ToDecimal(child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52656)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52656)]);
                decimal fee6 = Convert.ToDecimal(child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52674)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52674)]);
                decimal fee7 = Convert.ToDecimal(child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52686)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52686)]);
                decimal fee8 = Convert.ToDecimal(child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52698)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52698)]);
                decimal fee9 = Convert.ToDecimal(child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52716)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52716)]);

                // fee10 is read like the others, but in the row and in the totals it is written
                // before fee9.
                decimal fee10 = Convert.ToDecimal(child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52734)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52734)]);

                // The three rates default to empty text. A child with no matching feeList entry,
                // or with no matching fee item, passes an empty string to ConvertToFl in those
                // cells.
                string rate1 = "";
                string rate2 = "";
                string rate3 = "";
                // Takes the first feeList entry for which MatchesDicDataKey1 returns true for this
                // child. The result is null when none does, and then the rate scan is skipped.
                DataBaseInterFace.Model.QingBiaoData feeEntry = feeList.Where(childState.MatchesDicDataKey1).FirstOrDefault();
                // This unbraced if governs the whole foreach below, so the scan runs only when an
                // entry was found.
                if (feeEntry != null)
                foreach (DataBaseInterFace.Model.QingBiaoData feeItem in feeEntry.Children)
                {
                    // Each fee item is tested against these conditions in order and feeds at most
                    // one rate. When several items meet the same condition, each later one
                    // overwrites the earlier value, so the last match in feeEntry.Children wins.
                    if (feeItem.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(52748))
                    {
                        // The rate is kept as Fl.ToString() text and is passed through ConvertToFl
                        // only when its cell is written.
                        rate1 = feeItem.Fl.ToString();
                    }
                    else if (feeItem.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(52758))
                    {
                        rate2 = feeItem.Fl.ToString();
                    }
                    else if (feeItem.Mc == Resources.NativeCryptoHelper.DecryptPayloadText(52768) && feeItem.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(52782))
                    {
                        rate3 = feeItem.Fl.ToString();
                    }
                }
                
                // The child row holds Bh, Mc and Dw, then the ratio, then twelve amount and rate
                // cells. Mc passes 0 as the third numeric argument where its neighbours pass 1,
                // and every numeric cell passes 2 there.
                writer.AddTableCell(table, child.Bh, 1, 1, 1, 5, font);
                writer.AddTableCell(table, child.Mc, 1, 1, 0, 5, font);
                writer.AddTableCell(table, child.Dw, 1, 1, 1, 5, font);
                // The ratio goes through MathRound with 5, while the amounts below use 2;
                // ConvertToJe is applied to the resulting string.
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(ratio, 5).ToString().ConvertToJe(), 1, 1, 2, 5, font);
                // fee1 and fee2 are added before scaling and share one cell, as do fee4 and fee5
                // two cells later. With ratio 0.5, fee1 10 and fee2 6, this cell shows
                // MathRound(8, 2).
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound((fee1 + fee2) * ratio, 2).ToString().ConvertToJe(), 1, 1, 2, 5, font);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(fee3 * ratio, 2).ToString().ConvertToJe(), 1, 1, 2, 5, font);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound((fee4 + fee5) * ratio, 2).ToString().ConvertToJe(), 1, 1, 2, 5, font);

                // Each rate cell sits just before the amount it is written next to: rate1 before
                // fee6, rate2 before fee7 and rate3 before fee8.
                writer.AddTableCell(table, rate1.ConvertToFl(), 1, 1, 2, 5, font);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(fee6 * ratio, 2).ToString().ConvertToJe(), 1, 1, 2, 5, font);
                writer.AddTableCell(table, rate2.ConvertToFl(), 1, 1, 2, 5, font);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(fee7 * ratio, 2).ToString().ConvertToJe(), 1, 1, 2, 5, font);
                writer.AddTableCell(table, rate3.ConvertToFl(), 1, 1, 2, 5, font);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(fee8 * ratio, 2).ToString().ConvertToJe(), 1, 1, 2, 5, font);
                // fee10 comes before fee9 here, and the total row writes sum6 (fee10) before sum8
                // (fee9) to keep the same order.
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(fee10 * ratio, 2).ToString().ConvertToJe(), 1, 1, 2, 5, font);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(fee9 * ratio, 2).ToString().ConvertToJe(), 1, 1, 2, 5, font);
                // The last cell scales the child's own Dj by the ratio instead of reading a
                // DicData entry.
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(child.Dj * ratio, 2).ToString().ConvertToJe(), 1, 1, 2, 5, font);

                // Each total receives the same expression as its row cell, without MathRound, so
                // rounding happens only once, in the total row.
                sum1 = sum1 +  (fee1 + fee2) * ratio;
                sum2 = sum2 +(fee3 * ratio);
                sum3 = sum3+  (fee4 + fee5) * ratio;
                sum4 = sum4+fee6 * ratio;
                sum5 = sum5+fee7 * ratio;
                sum6 = sum6 +fee10 * ratio;
                sum7 = sum7+ fee8 * ratio;
                sum8 = sum8 +fee9 * ratio;
                sum9 = sum9 +child.Dj * ratio;
                
            }
        // Total row: one text cell, followed by twelve cells in the same order as the last twelve
        // cells of each child row. Empty strings take the positions of rate1, rate2 and rate3,
        // because rates are not summed.
        writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(25774), 1, 4, 1, 5, font);
        writer.AddTableCell(table,Alvorio.CreatePdf.WriteCommon.MathRound(sum1,2).ToString().ConvertToJe(), 1, 1, 2, 5, font);
        writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(sum2, 2).ToString().ConvertToJe(), 1, 1, 2, 5, font);
        writer.AddTableCell(table,  Alvorio.CreatePdf.WriteCommon.MathRound(sum3, 2).ToString().ConvertToJe(), 1, 1, 2, 5, font);
        writer.AddTableCell(table, "", 1, 1, 2, 5, font);
        writer.AddTableCell(table,  Alvorio.CreatePdf.WriteCommon.MathRound(sum4, 2).ToString().ConvertToJe(), 1, 1, 2, 5, font);
        writer.AddTableCell(table, "", 1, 1, 2, 5, font);
        writer.AddTableCell(table,  Alvorio.CreatePdf.WriteCommon.MathRound(sum5, 2).ToString().ConvertToJe(), 1, 1, 2, 5, font);
        writer.AddTableCell(table, "", 1, 1, 2, 5, font);
        // sum7 (fee8) comes before sum6 (fee10) and sum8 (fee9), matching the child row.
        writer.AddTableCell(table,  Alvorio.CreatePdf.WriteCommon.MathRound(sum7, 2).ToString().ConvertToJe(), 1, 1, 2, 5, font);
        writer.AddTableCell(table,  Alvorio.CreatePdf.WriteCommon.MathRound(sum6, 2).ToString().ConvertToJe(), 1, 1, 2, 5, font);
        writer.AddTableCell(table,  Alvorio.CreatePdf.WriteCommon.MathRound(sum8, 2).ToString().ConvertToJe(), 1, 1, 2, 5, font);
        writer.AddTableCell(table,  Alvorio.CreatePdf.WriteCommon.MathRound(sum9, 2).ToString().ConvertToJe(), 1, 1, 2, 5, font);
        // Heading cells for the grouped sections. The texts from 20982 and 20694 were already used
        // in the first heading block.
        writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52794), 1, 5, 1, 5, font);
        writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20982), 1, 1, 1, 5, font);
        writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20694), 1, 1, 1, 5 , font);
        writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52818), 1, 2, 1, 5, font);
        writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52830), 1, 2, 1, 5, font);
        writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52842), 1, 2, 1, 5, font);
        writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52854), 1, 2, 1, 5, font);
        writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(36362), 1, 1, 1, 5, font);
        // Each section opens with one text cell and seven empty cells. The seven match the seven
        // cells written after the name cell in every section row.
        writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52866), 1, 5, 0, 5, font);
        writer.AddTableCell(table, "",  1, 1, 1, 5, font);
        writer.AddTableCell(table, "",  1, 1, 1, 5, font);
        writer.AddTableCell(table, "",  1, 2, 1, 5, font);
        writer.AddTableCell(table, "",  1, 2, 1, 5, font);
        writer.AddTableCell(table, "",  1, 2, 1, 5, font);
        writer.AddTableCell(table, "",  1, 2, 1, 5, font);
        writer.AddTableCell(table, "",  1, 1, 1, 5, font);

        // dicdata collects one string dictionary per distinct Bh for the first section. Every
        // value, including the running quantity under 20646, is stored as text and parsed again
        // when the rows are written.
        List<Dictionary<string, string>> dicdata = new List<Dictionary<string, string>>();
        // Walks every ListRcj item of every child, so the same Bh can arrive several times from
        // different children; such repeats are merged below.
        foreach (DataBaseInterFace.Model.QingBiaoData child in bill.Children)
        {
            foreach (var cost in child.ListRcj)
            {
                    // percent is this item's own Sl divided by bill.Sl, and it stays 0 when
                    // bill.Sl is zero. It is not multiplied by the child's ratio.
                    decimal percent = 0;
                    if (bill.Sl != 0)
                    {
                        percent = cost.Sl / bill.Sl;
                    }
                   
                    // Linear search of dicdata for a record with this item's Bh. A record is only
                    // added when no record has its Bh, so at most one record can match.
                    bool flag = false;
                    foreach (Dictionary<string, string> data in dicdata)
                    {
                        // == is an ordinal string comparison, so Bh values that differ only in
                        // case or spacing produce separate records.
                        if (data[Resources.NativeCryptoHelper.DecryptPayloadText(12214)] == cost.Bh)
                        {
                            // A found record has its stored quantity parsed, increased by percent
                            // and written back as text; the predicate and rcjList are not
                            // consulted again. For example, two items with the same Bh giving
                            // percents 0.2 and 0.3 leave one record holding 0.5.
                            decimal sl = Convert.ToDecimal(data[Resources.NativeCryptoHelper.DecryptPayloadText(20646)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : data[Resources.NativeCryptoHelper.DecryptPayloadText(20646)]);
                            // ToString here and Convert.ToDecimal on the way back both use the
                            // current culture, so the text round trip stays consistent within one
                            // run.
                            data[Resources.NativeCryptoHelper.DecryptPayloadText(20646)] = (sl + percent).ToString();
                            flag = true;
                        }
                    }
                    // First sighting of this Bh, so the item is looked up in rcjList. If no entry
                    // passes the predicate, nothing is stored, and a later item with the same Bh
                    // is looked up again.
                    if (!flag)
                    {
                        // match holds the current item in Target so that MatchesRcjlb14194One can
                        // filter rcjList. Only this predicate differs between the first section
                        // and the other three, which repeat the same steps with their own matcher.
                        DetailRowState match = new DetailRowState();
                        match.Target = cost;
                        List<DataBaseInterFace.Model.QingBiaoData> hise = rcjList.Where(match.MatchesRcjlb14194One).ToList();
                        // Only the first matching entry, hise[0], supplies the record's details,
                        // and any further matches are ignored.
                        if (hise.Count() > 0)
                        {
                            // The record draws on two sources. Bh and the quantity come from the
                            // item, while the joined name, the 12328 text, the 52878 value and Dj
                            // come from the rcjList entry. Dictionary.Add throws ArgumentException
                            // if two of these key lookups return the same text.
                            Dictionary<string, string> dic = new Dictionary<string, string>();
                            dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), cost.Bh);
                            dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), hise[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)] + hise[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12290)]);
                            dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), hise[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12328)]);
                            dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), percent.ToString());
                            dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(52878), hise[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52878)]);
                            dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(52888), hise[0].Dj.ToString());
                            // The last column gets the text from 21534 only when hise[0].DicData
                            // under 52898 equals the text from 11482; otherwise it is empty.
                            if (hise[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52898)].ToString() == Resources.NativeCryptoHelper.DecryptPayloadText(11482))
                            {
                                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), Resources.NativeCryptoHelper.DecryptPayloadText(21534));
                            }
                            else
                            {
                                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), "");
                            }
                            dicdata.Add(dic);
                        }



                    }
            }
        }
        // Writes one row per record, in the order in which each Bh was first seen. The quantity,
        // the 52878 value and the price under 52888 are parsed back with the same empty-to-12942
        // replacement used for the fees.
        foreach (Dictionary<string, string> data in dicdata)
        {
            decimal percent = Convert.ToDecimal(data[Resources.NativeCryptoHelper.DecryptPayloadText(20646)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : data[Resources.NativeCryptoHelper.DecryptPayloadText(20646)]);
            decimal zbcl = Convert.ToDecimal(data[Resources.NativeCryptoHelper.DecryptPayloadText(52878)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : data[Resources.NativeCryptoHelper.DecryptPayloadText(52878)]);
            decimal zbdj = Convert.ToDecimal(data[Resources.NativeCryptoHelper.DecryptPayloadText(52888)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : data[Resources.NativeCryptoHelper.DecryptPayloadText(52888)]);
            // The name cell is the text from 52910 followed by the joined name stored in the
            // record.
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52910) + data[Resources.NativeCryptoHelper.DecryptPayloadText(12252)], 1, 5, 0, 5, font);

            writer.AddTableCell(table, data[Resources.NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font);
            // The quantity goes through MathRound with 5 and the amounts with 2, as in the child
            // rows.
            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(percent, 5).ToString().ConvertToJe(), 1, 1, 2, 5, font);
            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(zbcl, 2).ToString().ConvertToJe(), 1, 2, 2, 5, font);
            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(zbdj, 2).ToString().ConvertToJe(), 1, 2, 2, 5, font);
            // Two derived cells follow: (zbdj - zbcl) * percent, then zbdj * percent. With zbdj
            // 12, zbcl 10 and percent 0.5 they are MathRound(1, 2) and MathRound(6, 2). A zbcl
            // above zbdj gives a negative first value.
            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound((zbdj - zbcl) * percent, 2).ToString().ConvertToJe(), 1, 2, 2, 5, font);
            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(zbdj * percent, 2).ToString().ConvertToJe(), 1, 2, 2, 5, font);

            writer.AddTableCell(table, data[Resources.NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 2, 5, font);
        }
        // This heading and its seven empty cells have no data rows between them and the next
        // heading.
        writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52924), 1, 5, 0, 5, font);
        writer.AddTableCell(table, "", 1, 1, 1, 5, font);
        writer.AddTableCell(table, "", 1, 1, 1, 5, font);
        writer.AddTableCell(table, "", 1, 2, 1, 5, font);
        writer.AddTableCell(table, "", 1, 2, 1, 5, font);
        writer.AddTableCell(table, "", 1, 2, 1, 5, font);
        writer.AddTableCell(table, "", 1, 2, 1, 5, font);
        writer.AddTableCell(table, "", 1, 1, 1, 5, font);

        // Heading of the second section, with the same seven empty cells.
        writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52936), 1, 5, 0, 5, font);

        writer.AddTableCell(table, "",  1, 1, 1, 5, font);
        writer.AddTableCell(table, "",  1, 1, 1, 5, font);
        writer.AddTableCell(table, "",  1, 2, 1, 5, font);
        writer.AddTableCell(table, "",  1, 2, 1, 5, font);
        writer.AddTableCell(table, "",  1, 2, 1, 5, font);
        writer.AddTableCell(table, "",  1, 2, 1, 5, font);
        writer.AddTableCell(table, "",  1, 1, 1, 5, font);

         // A fresh list, so records from the previous section are neither merged into nor written
         // again in this one. The merge steps match the first section; only the predicate differs.
         dicdata = new List<Dictionary<string, string>>();
        foreach (DataBaseInterFace.Model.QingBiaoData child in bill.Children)
        {
            foreach (var cost in child.ListRcj)
            {
                decimal percent = 0;
                    if (bill.Sl != 0)
                    {
                        percent = cost.Sl / bill.Sl;
                    }
                    
                        bool flag = false;
                        foreach (Dictionary<string, string> data in dicdata)
                        {
                            if (data[Resources.NativeCryptoHelper.DecryptPayloadText(12214)] == cost.Bh)
                            {
                                decimal sl = Convert.ToDecimal(data[Resources.NativeCryptoHelper.DecryptPayloadText(20646)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : data[Resources.NativeCryptoHelper.DecryptPayloadText(20646)]);
                                data[Resources.NativeCryptoHelper.DecryptPayloadText(20646)] = (sl + percent).ToString();
                                flag = true;
                            }
                        }
                        if (!flag)
                        {
                            // ExcludedMcMatcher2.MatchesExcludedMc2 filters rcjList for this
                            // section in place of MatchesRcjlb14194One.
                            ExcludedMcMatcher2 match = new ExcludedMcMatcher2();
                            match.Target = cost;
                            List<DataBaseInterFace.Model.QingBiaoData> hise = rcjList.Where(match.MatchesExcludedMc2).ToList();
                            if (hise.Count() > 0)
                            {
                                Dictionary<string, string> dic = new Dictionary<string, string>();
                                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), cost.Bh);
                                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), hise[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)] + hise[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12290)]);
                                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), hise[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12328)]);
                                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), percent.ToString());
                                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(52878), hise[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52878)]);
                                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(52888), hise[0].Dj.ToString());
                                if (hise[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52898)].ToString() == Resources.NativeCryptoHelper.DecryptPayloadText(11482))
                                {
                                    dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), Resources.NativeCryptoHelper.DecryptPayloadText(21534));
                                }
                                else
                                {
                                    dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), "");
                                }
                                dicdata.Add(dic);

                            }


                        }
                    
                }
            }
        
        // Rows for the second section, written cell for cell like those of the first.
        foreach (Dictionary<string, string> data in dicdata)
        {
                decimal percent = Convert.ToDecimal(data[Resources.NativeCryptoHelper.DecryptPayloadText(20646)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : data[Resources.NativeCryptoHelper.DecryptPayloadText(20646)]);
                decimal zbcl = Convert.ToDecimal(data[Resources.NativeCryptoHelper.DecryptPayloadText(52878)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : data[Resources.NativeCryptoHelper.DecryptPayloadText(52878)]);
                decimal zbdj = Convert.ToDecimal(data[Resources.NativeCryptoHelper.DecryptPayloadText(52888)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : data[Resources.NativeCryptoHelper.DecryptPayloadText(52888)]);
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52910) + data[Resources.NativeCryptoHelper.DecryptPayloadText(12252)], 1, 5, 0, 5, font);

                writer.AddTableCell(table, data[Resources.NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(percent, 5).ToString().ConvertToJe(), 1, 1, 2, 5, font);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(zbcl, 2).ToString().ConvertToJe(), 1, 2, 2, 5, font);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(zbdj, 2).ToString().ConvertToJe(), 1, 2, 2, 5, font);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound((zbdj - zbcl) * percent, 2).ToString().ConvertToJe(), 1, 2, 2, 5, font);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(zbdj * percent, 2).ToString().ConvertToJe(), 1, 2, 2, 5, font);

                writer.AddTableCell(table, data[Resources.NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 2, 5, font);
        }

        // Heading of the third section. Its following cells carry the text from 11672 in three
        // places, and the section rows below write that same text in the matching positions.
        writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52954), 1, 5, 0, 5, font);
        writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(27654), 1, 1, 1, 5, font);
        writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 1, 5, font);
        writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(11672), 1, 2, 1, 5, font);
        writer.AddTableCell(table, "", 1, 2, 1, 5, font);
        writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(11672), 1, 2, 1, 5, font);
        writer.AddTableCell(table, "", 1, 2, 1, 5, font);
        writer.AddTableCell(table, "", 1, 1, 1, 5, font);

         // Reset again before the third section, which filters with
         // IncludedMcMatcher2.MatchesIncludedMc2.
         dicdata = new List<Dictionary<string, string>>();
        foreach (DataBaseInterFace.Model.QingBiaoData child in bill.Children)
        {
            foreach (var cost in child.ListRcj)
            {
                decimal percent = 0;
                    if (bill.Sl != 0)
                    {
                        percent = cost.Sl / bill.Sl;
                    }
                    
                        bool flag = false;
                        foreach (Dictionary<string, string> data in dicdata)
                        {
                            if (data[Resources.NativeCryptoHelper.DecryptPayloadText(12214)] == cost.Bh)
                            {
                                decimal sl = Convert.ToDecimal(data[Resources.NativeCryptoHelper.DecryptPayloadText(20646)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : data[Resources.NativeCryptoHelper.DecryptPayloadText(20646)]);
                                data[Resources.NativeCryptoHelper.DecryptPayloadText(20646)] = (sl + percent).ToString();
                                flag = true;
                            }
                        }
                        if (!flag)
                        {
                            IncludedMcMatcher2 match = new IncludedMcMatcher2();
                            match.Target = cost;
                            List<DataBaseInterFace.Model.QingBiaoData> hise = rcjList.Where(match.MatchesIncludedMc2).ToList();
                            if (hise.Count() > 0)
                            {
                                Dictionary<string, string> dic = new Dictionary<string, string>();
                                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), cost.Bh);
                                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), hise[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)] + hise[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12290)]);
                                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), hise[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12328)]);
                                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), percent.ToString());
                                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(52878), hise[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52878)]);
                                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(52888), hise[0].Dj.ToString());
                                if (hise[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52898)].ToString() == Resources.NativeCryptoHelper.DecryptPayloadText(11482))
                                {
                                    dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), Resources.NativeCryptoHelper.DecryptPayloadText(21534));
                                }
                                else
                                {
                                    dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), "");
                                }
                                dicdata.Add(dic);
                            }


                        }

                    }
                }
            
            // Third-section rows parse the same three values but write only zbdj and zbdj *
            // percent as numbers. The quantity, the 52878 value and the difference cells get the
            // text from 11672 instead.
            foreach (Dictionary<string, string> data in dicdata)
            {
                decimal percent = Convert.ToDecimal(data[Resources.NativeCryptoHelper.DecryptPayloadText(20646)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : data[Resources.NativeCryptoHelper.DecryptPayloadText(20646)]);
                decimal zbcl = Convert.ToDecimal(data[Resources.NativeCryptoHelper.DecryptPayloadText(52878)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : data[Resources.NativeCryptoHelper.DecryptPayloadText(52878)]);
                decimal zbdj = Convert.ToDecimal(data[Resources.NativeCryptoHelper.DecryptPayloadText(52888)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : data[Resources.NativeCryptoHelper.DecryptPayloadText(52888)]);
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52910) + data[Resources.NativeCryptoHelper.DecryptPayloadText(12252)], 1, 5, 0, 5, font);

                writer.AddTableCell(table, data[Resources.NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font);
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 2, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(11672), 1, 2, 2, 5, font);
            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(zbdj, 2).ToString().ConvertToJe(), 1, 2, 2, 5, font);
            writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(11672), 1, 2, 2, 5, font);
            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(zbdj * percent, 2).ToString().ConvertToJe(), 1, 2, 2, 5, font);

            writer.AddTableCell(table, data[Resources.NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 2, 5, font);
        }

        // Heading of the fourth section, with the same empty-cell pattern as the first.
        writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52972), 1, 5, 0, 5, font);
        writer.AddTableCell(table, "", 1, 1, 1, 5, font);
        writer.AddTableCell(table, "", 1, 1, 1, 5, font);
        writer.AddTableCell(table, "", 1, 2, 1, 5, font);
        writer.AddTableCell(table, "", 1, 2, 1, 5, font);
        writer.AddTableCell(table, "", 1, 2, 1, 5, font);
        writer.AddTableCell(table, "", 1, 2, 1, 5, font);
        writer.AddTableCell(table, "", 1, 1, 1, 5, font);

         // Last reset. The fourth section filters with FourthDetailRowState.MatchesRcjlb18910Two.
         dicdata = new List<Dictionary<string, string>>();
        foreach (DataBaseInterFace.Model.QingBiaoData child in bill.Children)
        {
            foreach (var cost in child.ListRcj)
            {

                decimal percent = 0;
                    if (bill.Sl != 0)
                    {
                        percent = cost.Sl / bill.Sl;
                    }
                    
                    

                        bool flag = false;
                        foreach (Dictionary<string, string> data in dicdata)
                        {
                            if (data[Resources.NativeCryptoHelper.DecryptPayloadText(12214)] == cost.Bh)
                            {
                                decimal sl = Convert.ToDecimal(data[Resources.NativeCryptoHelper.DecryptPayloadText(20646)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : data[Resources.NativeCryptoHelper.DecryptPayloadText(20646)]);
                                data[Resources.NativeCryptoHelper.DecryptPayloadText(20646)] = (sl + percent).ToString();
                                flag = true;
                            }
                        }
                        if (!flag)
                        {
                            FourthDetailRowState match = new FourthDetailRowState();
                            match.Target = cost;
                            List<DataBaseInterFace.Model.QingBiaoData> hise = rcjList.Where(match.MatchesRcjlb18910Two).ToList();
                            if (hise.Count() > 0)
                            {
                                Dictionary<string, string> dic = new Dictionary<string, string>();
                                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), cost.Bh);
                                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), hise[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)] + hise[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12290)]);
                                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), hise[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12328)]);
                                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), percent.ToString());
                                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(52878), hise[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52878)]);
                                dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(52888), hise[0].Dj.ToString());
                                if (hise[0].DicData[Resources.NativeCryptoHelper.DecryptPayloadText(52898)].ToString() == Resources.NativeCryptoHelper.DecryptPayloadText(11482))
                                {
                                    dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), Resources.NativeCryptoHelper.DecryptPayloadText(21534));
                                }
                                else
                                {
                                    dic.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18730), "");
                                }
                                dicdata.Add(dic);
                            }
                        }
                    }
                }
            
            // Fourth-section rows use the same seven cells as the first and second sections,
            // including both derived amounts.
            foreach (Dictionary<string, string> data in dicdata)
            {
                decimal percent = Convert.ToDecimal(data[Resources.NativeCryptoHelper.DecryptPayloadText(20646)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : data[Resources.NativeCryptoHelper.DecryptPayloadText(20646)]);
                decimal zbcl = Convert.ToDecimal(data[Resources.NativeCryptoHelper.DecryptPayloadText(52878)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : data[Resources.NativeCryptoHelper.DecryptPayloadText(52878)]);
                decimal zbdj = Convert.ToDecimal(data[Resources.NativeCryptoHelper.DecryptPayloadText(52888)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : data[Resources.NativeCryptoHelper.DecryptPayloadText(52888)]);
                writer.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(52910) + data[Resources.NativeCryptoHelper.DecryptPayloadText(12252)], 1, 5, 0, 5, font);

                writer.AddTableCell(table, data[Resources.NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(percent, 5).ToString().ConvertToJe(), 1, 1, 2, 5, font);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(zbcl, 2).ToString().ConvertToJe(), 1, 2, 2, 5, font);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(zbdj, 2).ToString().ConvertToJe(), 1, 2, 2, 5, font);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound((zbdj - zbcl) * percent, 2).ToString().ConvertToJe(), 1, 2, 2, 5, font);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(zbdj * percent, 2).ToString().ConvertToJe(), 1, 2, 2, 5, font);

                writer.AddTableCell(table, data[Resources.NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 2, 5, font);
            }
        }
    }
}
