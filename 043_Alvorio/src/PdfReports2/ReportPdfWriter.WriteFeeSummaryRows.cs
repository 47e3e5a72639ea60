/*
 * Builds a fee summary section in an iTextSharp PdfPTable for one bill entry m and its unit
 * project o, and adds nothing when m.Dj is zero. A header block and six column headings come
 * first. A single pass over m's children then collects per-category rates from the matching entry
 * in o.ListJjcx and sums quantity-weighted amounts from each child's DicData. A second pass over
 * o.ListDwhz turns each recognised Fylb into one table row that pairs a rate with one of those
 * sums. Every label and dictionary key comes from NativeCryptoHelper.DecryptPayloadText, so rows
 * and lookups depend on those texts matching the stored data.
 */
using System;
using System.Linq;
using DataBaseInterFace.Model;
using DataBaseInterFace;
using DataBaseInterFace.Common;
using Alvorio.CreatePdf;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Resources;
using PdfWriting;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// Appends cells to p in order and returns nothing, so the table is the only output. Cells
        /// are added through this class's AddHeaderCell or through s, all in font u. Most category
        /// rows add six cells, matching the six headings, so a column added or removed must change
        /// both together. NoInlining keeps the JIT from inlining this method into its callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void WriteFeeSummaryRows(DataBaseInterFace.Model.QingBiaoData m, DataBaseInterFace.Model.Dwgc o, iTextSharp.text.pdf.PdfPTable p, PdfReportWriter s,
                iTextSharp.text.Font u)
            {
                // When Dj is zero the method adds no cells at all, not even the header block.
                if (m.Dj != 0)
                {
                    // The header block has nine cells. They hold labelled values from the
                    // project's Mc, the entry's Bh, Dw and Mc, and the entry's Sl and Dj, plus one
                    // cell with only a label and two blank cells. They land in the table in
                    // exactly this order.
                    AddHeaderCell(p, NativeCryptoHelper.DecryptPayloadText(20544) + o.Mc, u, 1, 2);
                    AddHeaderCell(p, NativeCryptoHelper.DecryptPayloadText(24386), u, 1, 2);
                    // Blank header cells hold positions. Removing one shifts every later header
                    // cell one place left.
                    AddHeaderCell(p, "", u, 1, 2);
                    AddHeaderCell(p, NativeCryptoHelper.DecryptPayloadText(53794) + m.Bh, u, 1, 2);
                    AddHeaderCell(p, NativeCryptoHelper.DecryptPayloadText(53808) + m.Dw, u, 1, 2);
                    AddHeaderCell(p, "", u, 1, 2);
                    AddHeaderCell(p, NativeCryptoHelper.DecryptPayloadText(53818) + m.Mc, u, 1, 2);
                    // Sl and Dj go through ToString first, then ConvertToJe formats the string as
                    // an amount.
                    AddHeaderCell(p, NativeCryptoHelper.DecryptPayloadText(53832) + Alvorio.CreatePdf.WriteCommon.ConvertToJe(m.Sl.ToString()), u, 1, 2);
                    AddHeaderCell(p, NativeCryptoHelper.DecryptPayloadText(54018) + Alvorio.CreatePdf.WriteCommon.ConvertToJe(m.Dj.ToString()), u, 1, 2);
                    // Six column headings, one for each cell of a normal category row below. The
                    // numeric arguments after the text match those of each category row's first
                    // cell.
                    s.AddTableCell(p, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, u);
                    s.AddTableCell(p, NativeCryptoHelper.DecryptPayloadText(54032), 1, 1, 1, 5, u);
                    s.AddTableCell(p, NativeCryptoHelper.DecryptPayloadText(54044), 1, 1, 1, 5, u);
                    s.AddTableCell(p, NativeCryptoHelper.DecryptPayloadText(37894), 1, 1, 1, 5, u);
                    s.AddTableCell(p, NativeCryptoHelper.DecryptPayloadText(37582), 1, 1, 1, 5, u);
                    s.AddTableCell(p, NativeCryptoHelper.DecryptPayloadText(36362), 1, 1, 1, 5, u);
                    // Twenty running sums, filled per child in the loop below. Zb, Sg, Other and
                    // totalAmt1 to totalAmt16 are each shown in one category row. totalAmt4 and
                    // totalAmt17 are paired with a fixed rate text instead of a collected rate.
                    decimal totalAmtZb = 0;
                    decimal totalAmtSg = 0;
                    decimal totalAmtOther = 0;
                    decimal totalAmt1 = 0;
                    decimal totalAmt2 = 0;
                    decimal totalAmt3 = 0;
                    decimal totalAmt4 = 0;
                    decimal totalAmt5 = 0;
                    decimal totalAmt6 = 0;
                    decimal totalAmt7 = 0;
                    decimal totalAmt8 = 0;
                    decimal totalAmt9 = 0;
                    decimal totalAmt10 = 0;
                    decimal totalAmt11 = 0;
                    decimal totalAmt12 = 0;
                    decimal totalAmt13 = 0;
                    decimal totalAmt14 = 0;
                    decimal totalAmt15 = 0;
                    decimal totalAmt16 = 0;
                    decimal totalAmt17 = 0;
                    // Eighteen rates, one per category label tested below. A rate that no matching
                    // child row sets stays zero and reaches ConvertToFl as zero.
                    decimal rate1 = 0;
                    decimal rate2 = 0;
                    decimal rate3 = 0;
                    decimal rate4 = 0;
                    decimal rate5 = 0;
                    decimal rate6 = 0;
                    decimal rate7 = 0;
                    decimal rate8 = 0;
                    decimal rate9 = 0;
                    decimal rate10 = 0;
                    decimal rate11 = 0;
                    decimal rate12 = 0;
                    decimal rate13 = 0;
                    decimal rate14 = 0;
                    decimal rate15 = 0;
                    decimal rate16 = 0;
                    decimal rate17 = 0;
                    decimal rate18 = 0;
                    // This one pass over the entry's children drives both rates and amounts. With
                    // no children every total and rate stays zero, and the category rows from
                    // o.ListDwhz are still written, carrying those zeros.
                    foreach (DataBaseInterFace.Model.QingBiaoData sub in m.Children)
                    {
                        // ItemRow2 wraps the child so that its MatchesJjcxId method can serve as
                        // the Where predicate on the next line.
                        ItemRow2 itemRow = new ItemRow2();
                        itemRow.Item = sub;
                        // Only the first entry in o.ListJjcx that the predicate accepts is used,
                        // and later matches are ignored.
                        var xmgcs = o.ListJjcx.Where(itemRow.MatchesJjcxId).FirstOrDefault();
                        // A child with no matching entry leaves the rates as they were but still
                        // adds its amounts below.
                        if (xmgcs != null)
                        {
                            // Each child of the matched entry is classified by the lowercased
                            // value under one DicData key. The comparison texts are used exactly
                            // as returned.
                            foreach (var item in xmgcs.Children)
                            {
                                // The else-if chain stops at the first label that matches, so one
                                // child row sets at most one rate. A row matching no label sets
                                // nothing.
                                if (item.DicData[NativeCryptoHelper.DecryptPayloadText(18362)].ToLower() == NativeCryptoHelper.DecryptPayloadText(18374))
                                {
                                    // Rates are not reset between children of m, so the last child
                                    // processed wins. If the first child's matched row gives rate1
                                    // = 3 and a later child's gives 5, the rate1 row prints 5.
                                    rate1 = item.Fl;
                                }
                                else if (item.DicData[NativeCryptoHelper.DecryptPayloadText(18362)].ToLower() == NativeCryptoHelper.DecryptPayloadText(18384))
                                {
                                    rate2 = item.Fl;
                                }
                                else if (item.DicData[NativeCryptoHelper.DecryptPayloadText(18362)].ToLower() == NativeCryptoHelper.DecryptPayloadText(18394))
                                {
                                    rate3 = item.Fl;
                                }
                                else if (item.DicData[NativeCryptoHelper.DecryptPayloadText(18362)].ToLower() == NativeCryptoHelper.DecryptPayloadText(18408))
                                {
                                    rate4 = item.Fl;
                                }
                                else if (item.DicData[NativeCryptoHelper.DecryptPayloadText(18362)].ToLower() == NativeCryptoHelper.DecryptPayloadText(18418))
                                {
                                    rate5 = item.Fl;
                                }
                                else if (item.DicData[NativeCryptoHelper.DecryptPayloadText(18362)].ToLower() == NativeCryptoHelper.DecryptPayloadText(18428))
                                {
                                    rate6 = item.Fl;
                                }
                                else if (item.DicData[NativeCryptoHelper.DecryptPayloadText(18362)].ToLower() == NativeCryptoHelper.DecryptPayloadText(18442))
                                {
                                    rate7 = item.Fl;
                                }
                                else if (item.DicData[NativeCryptoHelper.DecryptPayloadText(18362)].ToLower() == NativeCryptoHelper.DecryptPayloadText(18452))
                                {
                                    rate8 = item.Fl;
                                }
                                else if (item.DicData[NativeCryptoHelper.DecryptPayloadText(18362)].ToLower() == NativeCryptoHelper.DecryptPayloadText(18460))
                                {
                                    rate9 = item.Fl;
                                }
                                else if (item.DicData[NativeCryptoHelper.DecryptPayloadText(18362)].ToLower() == NativeCryptoHelper.DecryptPayloadText(18468))
                                {
                                    rate10 = item.Fl;
                                }
                                else if (item.DicData[NativeCryptoHelper.DecryptPayloadText(18362)].ToLower() == NativeCryptoHelper.DecryptPayloadText(18482))
                                {
                                    rate11 = item.Fl;
                                }
                                else if (item.DicData[NativeCryptoHelper.DecryptPayloadText(18362)].ToLower() == NativeCryptoHelper.DecryptPayloadText(18498))
                                {
                                    rate12 = item.Fl;
                                }
                                else if (item.DicData[NativeCryptoHelper.DecryptPayloadText(18362)].ToLower() == NativeCryptoHelper.DecryptPayloadText(18510))
                                {
                                    rate13 = item.Fl;
                                }
                                else if (item.DicData[NativeCryptoHelper.DecryptPayloadText(18362)].ToLower() == NativeCryptoHelper.DecryptPayloadText(18524))
                                {
                                    rate14 = item.Fl;
                                }
                                else if (item.DicData[NativeCryptoHelper.DecryptPayloadText(18362)].ToLower() == NativeCryptoHelper.DecryptPayloadText(18542))
                                {
                                    rate15 = item.Fl;
                                }
                                else if (item.DicData[NativeCryptoHelper.DecryptPayloadText(18362)].ToLower() == NativeCryptoHelper.DecryptPayloadText(18556))
                                {
                                    rate16 = item.Fl;
                                }
                                else if (item.DicData[NativeCryptoHelper.DecryptPayloadText(18362)].ToLower() == NativeCryptoHelper.DecryptPayloadText(18568))
                                {
                                    rate17 = item.Fl;
                                }
                                else if (item.DicData[NativeCryptoHelper.DecryptPayloadText(18362)].ToLower() == NativeCryptoHelper.DecryptPayloadText(18580))
                                {
                                    // rate18 is the last label in the chain. Its category row is
                                    // also the one that records dwType3.
                                    rate18 = item.Fl;
                                }
                            }
                        }
                        // For each child, the value under one DicData key is parsed with
                        // Convert.ToDecimal, multiplied by the child's Sl, and rounded with
                        // MathRound to 2 before being added. An exact empty string is first
                        // replaced by a fixed fallback text, while whitespace is passed on as
                        // given. Rounding happens per child, so a total can differ from rounding
                        // the grand sum. Two children with 1.232 and Sl 2 each add 2.46, giving
                        // 4.92, whereas 4.928 rounded once gives 4.93.
                        totalAmtZb += WriteCommon.MathRound(Convert.ToDecimal(sub.DicData[NativeCryptoHelper.DecryptPayloadText(18590)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : sub.DicData[NativeCryptoHelper.DecryptPayloadText(18590)]) * sub.Sl, 2);
                        // A value that does not parse as a decimal in the current culture throws
                        // FormatException. That stops the method part-way, after the header cells
                        // are already in the table.
                        totalAmtSg += WriteCommon.MathRound(Convert.ToDecimal(sub.DicData[NativeCryptoHelper.DecryptPayloadText(20778)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : sub.DicData[NativeCryptoHelper.DecryptPayloadText(20778)]) * sub.Sl, 2);
                        // Zb, Sg and Other each come from a single key. They feed the first three
                        // category rows below, paired with rate1, rate2 and rate3.
                        totalAmtOther += WriteCommon.MathRound(Convert.ToDecimal(sub.DicData[NativeCryptoHelper.DecryptPayloadText(18600)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : sub.DicData[NativeCryptoHelper.DecryptPayloadText(18600)]) * sub.Sl, 2);
                        // totalAmt1 adds four DicData values before multiplying by Sl and rounds
                        // only once. Values 1, 2, 0.5 and 0.25 with Sl 4 contribute 3.75 × 4 =
                        // 15.00.
                        totalAmt1 += WriteCommon.MathRound((Convert.ToDecimal(sub.DicData[NativeCryptoHelper.DecryptPayloadText(12760)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : sub.DicData[NativeCryptoHelper.DecryptPayloadText(12760)]) + Convert.ToDecimal(sub.DicData[NativeCryptoHelper.DecryptPayloadText(18614)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : sub.DicData[NativeCryptoHelper.DecryptPayloadText(18614)]) + Convert.ToDecimal(sub.DicData[NativeCryptoHelper.DecryptPayloadText(20836)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : sub.DicData[NativeCryptoHelper.DecryptPayloadText(20836)]) + Convert.ToDecimal(sub.DicData[NativeCryptoHelper.DecryptPayloadText(20826)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : sub.DicData[NativeCryptoHelper.DecryptPayloadText(20826)])) * sub.Sl, 2);
                        // totalAmt2 and totalAmt3 each come from a single key, like the first
                        // three sums.
                        totalAmt2 += WriteCommon.MathRound(Convert.ToDecimal(sub.DicData[NativeCryptoHelper.DecryptPayloadText(20798)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : sub.DicData[NativeCryptoHelper.DecryptPayloadText(20798)]) * sub.Sl, 2);
                        totalAmt3 += WriteCommon.MathRound(Convert.ToDecimal(sub.DicData[NativeCryptoHelper.DecryptPayloadText(18628)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : sub.DicData[NativeCryptoHelper.DecryptPayloadText(18628)]) * sub.Sl, 2);
                        // totalAmt4 sums the same three keys that totalAmt5, totalAmt6 and
                        // totalAmt7 use one at a time, but it rounds after adding. Per child it
                        // can therefore differ by a cent from their sum. Three values of 1.004
                        // with Sl 1 round to 1.00 each, 3.00 together, while totalAmt4 gets 3.012,
                        // rounded to 3.01.
                        totalAmt4 += WriteCommon.MathRound((Convert.ToDecimal(sub.DicData[NativeCryptoHelper.DecryptPayloadText(20808)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : sub.DicData[NativeCryptoHelper.DecryptPayloadText(20808)]) + Convert.ToDecimal(sub.DicData[NativeCryptoHelper.DecryptPayloadText(20818)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : sub.DicData[NativeCryptoHelper.DecryptPayloadText(20818)]) + Convert.ToDecimal(sub.DicData[NativeCryptoHelper.DecryptPayloadText(21466)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : sub.DicData[NativeCryptoHelper.DecryptPayloadText(21466)])) * sub.Sl, 2);
                        totalAmt5 += WriteCommon.MathRound(Convert.ToDecimal(sub.DicData[NativeCryptoHelper.DecryptPayloadText(20808)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : sub.DicData[NativeCryptoHelper.DecryptPayloadText(20808)]) * sub.Sl, 2);
                        totalAmt6 += WriteCommon.MathRound(Convert.ToDecimal(sub.DicData[NativeCryptoHelper.DecryptPayloadText(20818)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : sub.DicData[NativeCryptoHelper.DecryptPayloadText(20818)]) * sub.Sl, 2);
                        totalAmt7 += WriteCommon.MathRound(Convert.ToDecimal(sub.DicData[NativeCryptoHelper.DecryptPayloadText(21466)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : sub.DicData[NativeCryptoHelper.DecryptPayloadText(21466)]) * sub.Sl, 2);
                        // totalAmt8 to totalAmt16 follow the single-key pattern, each with its own
                        // key id.
                        totalAmt8 += WriteCommon.MathRound(Convert.ToDecimal(sub.DicData[NativeCryptoHelper.DecryptPayloadText(18642)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : sub.DicData[NativeCryptoHelper.DecryptPayloadText(18642)]) * sub.Sl, 2);
                        totalAmt9 += WriteCommon.MathRound(Convert.ToDecimal(sub.DicData[NativeCryptoHelper.DecryptPayloadText(18656)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : sub.DicData[NativeCryptoHelper.DecryptPayloadText(18656)]) * sub.Sl, 2);
                        totalAmt10 += WriteCommon.MathRound(Convert.ToDecimal(sub.DicData[NativeCryptoHelper.DecryptPayloadText(18672)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : sub.DicData[NativeCryptoHelper.DecryptPayloadText(18672)]) * sub.Sl, 2);
                        totalAmt11 += WriteCommon.MathRound(Convert.ToDecimal(sub.DicData[NativeCryptoHelper.DecryptPayloadText(18684)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : sub.DicData[NativeCryptoHelper.DecryptPayloadText(18684)]) * sub.Sl, 2);
                        totalAmt12 += WriteCommon.MathRound(Convert.ToDecimal(sub.DicData[NativeCryptoHelper.DecryptPayloadText(18698)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : sub.DicData[NativeCryptoHelper.DecryptPayloadText(18698)]) * sub.Sl, 2);
                        totalAmt13 += WriteCommon.MathRound(Convert.ToDecimal(sub.DicData[NativeCryptoHelper.DecryptPayloadText(18716)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : sub.DicData[NativeCryptoHelper.DecryptPayloadText(18716)]) * sub.Sl, 2);
                        totalAmt14 += WriteCommon.MathRound(Convert.ToDecimal(sub.DicData[NativeCryptoHelper.DecryptPayloadText(17784)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : sub.DicData[NativeCryptoHelper.DecryptPayloadText(17784)]) * sub.Sl, 2);
                        totalAmt15 += WriteCommon.MathRound(Convert.ToDecimal(sub.DicData[NativeCryptoHelper.DecryptPayloadText(24556)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : sub.DicData[NativeCryptoHelper.DecryptPayloadText(24556)]) * sub.Sl, 2);
                        totalAmt16 += WriteCommon.MathRound(Convert.ToDecimal(sub.DicData[NativeCryptoHelper.DecryptPayloadText(17806)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : sub.DicData[NativeCryptoHelper.DecryptPayloadText(17806)]) * sub.Sl, 2);
                        // totalAmt17 is the only sum not multiplied by Sl. Each child's stored
                        // value is rounded and added as is, so children with 10 and 15.5 give 25.5
                        // whatever their quantities.
                        totalAmt17 += WriteCommon.MathRound(Convert.ToDecimal(sub.DicData[NativeCryptoHelper.DecryptPayloadText(18930)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : sub.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]), 2);
                    }
                    // Names kept from three category rows as they are written, later joined into
                    // the closing row's text. They start empty, so if a category is missing, or
                    // comes after the closing item in o.ListDwhz, its part of that text is empty.
                    var dwType1 = "";
                    var dwType2 = "";
                    var dwType3 = "";
                    // Rows follow the order of o.ListDwhz, not the order of the branches below.
                    // Each occurrence is written, so a repeated Fylb yields a repeated row.
                    foreach (DataBaseInterFace.Model.QingBiaoData item in o.ListDwhz)
                    {
                        // Items with this one Fylb are never written. Fylb matching here is exact
                        // and case-sensitive, unlike the lowercased rate matching. An Fylb that
                        // matches no branch adds no cells.
                        if (item.Fylb != NativeCryptoHelper.DecryptPayloadText(14274))
                        {
                            // Each branch writes one row of six cells. In order they are: the
                            // category label (the text Fylb was compared with), the item's Mc, a
                            // value from the item's DicData, the rate via ConvertToFl, the amount
                            // via ConvertToJe, and a value from the entry's DicData.
                            if (item.Fylb == NativeCryptoHelper.DecryptPayloadText(14194))
                            {
                                s.AddTableCell(p, NativeCryptoHelper.DecryptPayloadText(14194), 1, 1, 1, 5, u);
                                // AddAlignedCell receives one extra alignment text, the same in
                                // every call in this method.
                                s.AddAlignedCell(p, item.Mc, 1, 1, 0, 5, u, NativeCryptoHelper.DecryptPayloadText(26516));
                                // The item's DicData value is printed as stored, without numeric
                                // formatting.
                                s.AddTableCell(p, item.DicData[NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, u);
                                // The rate is rounded to two places before ConvertToFl formats it.
                                // The total is rounded again before ConvertToJe, which leaves a
                                // sum of values already rounded to two places unchanged.
                                s.AddTableCell(p, WriteCommon.ConvertToFl(WriteCommon.MathRound(rate1, 2).ToString()), 1, 1, 2, 5, u);
                                s.AddTableCell(p, WriteCommon.ConvertToJe(WriteCommon.MathRound(totalAmtZb, 2).ToString()), 1, 1, 2, 5, u);
                                // This last cell reads the same key from m in every row, so all
                                // category rows show the same value in this column.
                                s.AddAlignedCell(p, m.DicData[NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, u, NativeCryptoHelper.DecryptPayloadText(26516));
                            }
                            else if (item.Fylb == NativeCryptoHelper.DecryptPayloadText(18738))
                            {
                                s.AddTableCell(p, NativeCryptoHelper.DecryptPayloadText(18738), 1, 1, 1, 5, u);
                                s.AddAlignedCell(p, item.Mc, 1, 1, 0, 5, u, NativeCryptoHelper.DecryptPayloadText(26516));
                                s.AddTableCell(p, item.DicData[NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, u);
                                s.AddTableCell(p, WriteCommon.ConvertToFl(WriteCommon.MathRound(rate2, 2).ToString()), 1, 1, 2, 5, u);
                                s.AddTableCell(p, WriteCommon.ConvertToJe(WriteCommon.MathRound(totalAmtSg, 2).ToString()), 1, 1, 2, 5, u);
                                s.AddAlignedCell(p, m.DicData[NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, u, NativeCryptoHelper.DecryptPayloadText(26516));
                            }
                            else if (item.Fylb == NativeCryptoHelper.DecryptPayloadText(18748))
                            {
                                s.AddTableCell(p, NativeCryptoHelper.DecryptPayloadText(18748), 1, 1, 1, 5, u);
                                s.AddAlignedCell(p, item.Mc, 1, 1, 0, 5, u, NativeCryptoHelper.DecryptPayloadText(26516));
                                s.AddTableCell(p, item.DicData[NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, u);
                                s.AddTableCell(p, WriteCommon.ConvertToFl(WriteCommon.MathRound(rate3, 2).ToString()), 1, 1, 2, 5, u);
                                s.AddTableCell(p, WriteCommon.ConvertToJe(WriteCommon.MathRound(totalAmtOther, 2).ToString()), 1, 1, 2, 5, u);
                                s.AddAlignedCell(p, m.DicData[NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, u, NativeCryptoHelper.DecryptPayloadText(26516));
                            }
                            else if (item.Fylb == NativeCryptoHelper.DecryptPayloadText(18762))
                            {
                                // Rates and sums pair by a fixed offset. rate1 to rate3 go with
                                // Zb, Sg and Other, rate4 to rate6 with totalAmt1 to totalAmt3,
                                // and rate7 to rate18 with totalAmt5 to totalAmt16. totalAmt4 has
                                // its own row without a collected rate.
                                s.AddTableCell(p, NativeCryptoHelper.DecryptPayloadText(18762), 1, 1, 1, 5, u);
                                s.AddAlignedCell(p, item.Mc, 1, 1, 0, 5, u, NativeCryptoHelper.DecryptPayloadText(26516));
                                s.AddTableCell(p, item.DicData[NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, u);
                                s.AddTableCell(p, WriteCommon.ConvertToFl(WriteCommon.MathRound(rate4, 2).ToString()), 1, 1, 2, 5, u);
                                s.AddTableCell(p, WriteCommon.ConvertToJe(WriteCommon.MathRound(totalAmt1, 2).ToString()), 1, 1, 2, 5, u);
                                s.AddAlignedCell(p, m.DicData[NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, u, NativeCryptoHelper.DecryptPayloadText(26516));
                            }
                            else if (item.Fylb == NativeCryptoHelper.DecryptPayloadText(18772))
                            {
                                s.AddTableCell(p, NativeCryptoHelper.DecryptPayloadText(18772), 1, 1, 1, 5, u);
                                s.AddAlignedCell(p, item.Mc, 1, 1, 0, 5, u, NativeCryptoHelper.DecryptPayloadText(26516));
                                s.AddTableCell(p, item.DicData[NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, u);
                                s.AddTableCell(p, WriteCommon.ConvertToFl(WriteCommon.MathRound(rate5, 2).ToString()), 1, 1, 2, 5, u);
                                s.AddTableCell(p, WriteCommon.ConvertToJe(WriteCommon.MathRound(totalAmt2, 2).ToString()), 1, 1, 2, 5, u);
                                s.AddAlignedCell(p, m.DicData[NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, u, NativeCryptoHelper.DecryptPayloadText(26516));
                            }
                            else if (item.Fylb == NativeCryptoHelper.DecryptPayloadText(18782))
                            {
                                s.AddTableCell(p, NativeCryptoHelper.DecryptPayloadText(18782), 1, 1, 1, 5, u);
                                s.AddAlignedCell(p, item.Mc, 1, 1, 0, 5, u, NativeCryptoHelper.DecryptPayloadText(26516));
                                s.AddTableCell(p, item.DicData[NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, u);
                                s.AddTableCell(p, WriteCommon.ConvertToFl(WriteCommon.MathRound(rate6, 2).ToString()), 1, 1, 2, 5, u);
                                s.AddTableCell(p, WriteCommon.ConvertToJe(WriteCommon.MathRound(totalAmt3, 2).ToString()), 1, 1, 2, 5, u);
                                s.AddAlignedCell(p, m.DicData[NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, u, NativeCryptoHelper.DecryptPayloadText(26516));
                            }
                            else if (item.Fylb == NativeCryptoHelper.DecryptPayloadText(14214))
                            {
                                // This category fills its third cell with a fixed text instead of
                                // the item's DicData value. Its amount is totalAmt4, the
                                // rounded-after-adding sum of three keys.
                                s.AddTableCell(p, NativeCryptoHelper.DecryptPayloadText(14214), 1, 1, 1, 5, u);
                                s.AddAlignedCell(p, item.Mc, 1, 1, 0, 5, u, NativeCryptoHelper.DecryptPayloadText(26516));
                                s.AddTableCell(p, NativeCryptoHelper.DecryptPayloadText(18960), 1, 1, 0, 5, u);
                                // A fixed rate text goes straight to ConvertToFl without
                                // MathRound, unlike the collected rates in other rows.
                                s.AddTableCell(p, WriteCommon.ConvertToFl(NativeCryptoHelper.DecryptPayloadText(18938)), 1, 1, 2, 5, u);
                                s.AddTableCell(p, WriteCommon.ConvertToJe(WriteCommon.MathRound(totalAmt4, 2).ToString()), 1, 1, 2, 5, u);
                                s.AddAlignedCell(p, m.DicData[NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, u, NativeCryptoHelper.DecryptPayloadText(26516));
                            }
                            else if (item.Fylb == NativeCryptoHelper.DecryptPayloadText(18796))
                            {
                                // From this row on, rate n pairs with totalAmt n−2, so rate7 shows
                                // beside totalAmt5.
                                s.AddTableCell(p, NativeCryptoHelper.DecryptPayloadText(18796), 1, 1, 1, 5, u);
                                s.AddAlignedCell(p, item.Mc, 1, 1, 0, 5, u, NativeCryptoHelper.DecryptPayloadText(26516));
                                s.AddTableCell(p, item.DicData[NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, u);
                                s.AddTableCell(p, WriteCommon.ConvertToFl(WriteCommon.MathRound(rate7, 2).ToString()), 1, 1, 2, 5, u);
                                s.AddTableCell(p, WriteCommon.ConvertToJe(WriteCommon.MathRound(totalAmt5, 2).ToString()), 1, 1, 2, 5, u);
                                s.AddAlignedCell(p, m.DicData[NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, u, NativeCryptoHelper.DecryptPayloadText(26516));
                            }
                            else if (item.Fylb == NativeCryptoHelper.DecryptPayloadText(18806))
                            {
                                s.AddTableCell(p, NativeCryptoHelper.DecryptPayloadText(18806), 1, 1, 1, 5, u);
                                s.AddAlignedCell(p, item.Mc, 1, 1, 0, 5, u, NativeCryptoHelper.DecryptPayloadText(26516));
                                s.AddTableCell(p, item.DicData[NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, u);
                                s.AddTableCell(p, WriteCommon.ConvertToFl(WriteCommon.MathRound(rate8, 2).ToString()), 1, 1, 2, 5, u);
                                s.AddTableCell(p, WriteCommon.ConvertToJe(WriteCommon.MathRound(totalAmt6, 2).ToString()), 1, 1, 2, 5, u);
                                s.AddAlignedCell(p, m.DicData[NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, u, NativeCryptoHelper.DecryptPayloadText(26516));
                            }
                            else if (item.Fylb == NativeCryptoHelper.DecryptPayloadText(18816))
                            {
                                s.AddTableCell(p, NativeCryptoHelper.DecryptPayloadText(18816), 1, 1, 1, 5, u);
                                s.AddAlignedCell(p, item.Mc, 1, 1, 0, 5, u, NativeCryptoHelper.DecryptPayloadText(26516));
                                s.AddTableCell(p, item.DicData[NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, u);
                                s.AddTableCell(p, WriteCommon.ConvertToFl(WriteCommon.MathRound(rate9, 2).ToString()), 1, 1, 2, 5, u);
                                s.AddTableCell(p, WriteCommon.ConvertToJe(WriteCommon.MathRound(totalAmt7, 2).ToString()), 1, 1, 2, 5, u);
                                s.AddAlignedCell(p, m.DicData[NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, u, NativeCryptoHelper.DecryptPayloadText(26516));
                            }
                            else if (item.Fylb == NativeCryptoHelper.DecryptPayloadText(18826))
                            {
                                s.AddTableCell(p, NativeCryptoHelper.DecryptPayloadText(18826), 1, 1, 1, 5, u);
                                s.AddAlignedCell(p, item.Mc, 1, 1, 0, 5, u, NativeCryptoHelper.DecryptPayloadText(26516));
                                s.AddTableCell(p, item.DicData[NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, u);
                                s.AddTableCell(p, WriteCommon.ConvertToFl(WriteCommon.MathRound(rate10, 2).ToString()), 1, 1, 2, 5, u);
                                s.AddTableCell(p, WriteCommon.ConvertToJe(WriteCommon.MathRound(totalAmt8, 2).ToString()), 1, 1, 2, 5, u);
                                s.AddAlignedCell(p, m.DicData[NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, u, NativeCryptoHelper.DecryptPayloadText(26516));
                            }
                            else if (item.Fylb == NativeCryptoHelper.DecryptPayloadText(18840))
                            {
                                s.AddTableCell(p, NativeCryptoHelper.DecryptPayloadText(18840), 1, 1, 1, 5, u);
                                s.AddAlignedCell(p, item.Mc, 1, 1, 0, 5, u, NativeCryptoHelper.DecryptPayloadText(26516));
                                s.AddTableCell(p, item.DicData[NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, u);
                                s.AddTableCell(p, WriteCommon.ConvertToFl(WriteCommon.MathRound(rate11, 2).ToString()), 1, 1, 2, 5, u);
                                s.AddTableCell(p, WriteCommon.ConvertToJe(WriteCommon.MathRound(totalAmt9, 2).ToString()), 1, 1, 2, 5, u);
                                s.AddAlignedCell(p, m.DicData[NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, u, NativeCryptoHelper.DecryptPayloadText(26516));
                            }
                            else if (item.Fylb == NativeCryptoHelper.DecryptPayloadText(18854))
                            {
                                s.AddTableCell(p, NativeCryptoHelper.DecryptPayloadText(18854), 1, 1, 1, 5, u);
                                s.AddAlignedCell(p, item.Mc, 1, 1, 0, 5, u, NativeCryptoHelper.DecryptPayloadText(26516));
                                s.AddTableCell(p, item.DicData[NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, u);
                                s.AddTableCell(p, WriteCommon.ConvertToFl(WriteCommon.MathRound(rate12, 2).ToString()), 1, 1, 2, 5, u);
                                s.AddTableCell(p, WriteCommon.ConvertToJe(WriteCommon.MathRound(totalAmt10, 2).ToString()), 1, 1, 2, 5, u);
                                s.AddAlignedCell(p, m.DicData[NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, u, NativeCryptoHelper.DecryptPayloadText(26516));
                            }
                            else if (item.Fylb == NativeCryptoHelper.DecryptPayloadText(18868))
                            {
                                s.AddTableCell(p, NativeCryptoHelper.DecryptPayloadText(18868), 1, 1, 1, 5, u);
                                s.AddAlignedCell(p, item.Mc, 1, 1, 0, 5, u, NativeCryptoHelper.DecryptPayloadText(26516));
                                s.AddTableCell(p, item.DicData[NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, u);
                                s.AddTableCell(p, WriteCommon.ConvertToFl(WriteCommon.MathRound(rate13, 2).ToString()), 1, 1, 2, 5, u);
                                s.AddTableCell(p, WriteCommon.ConvertToJe(WriteCommon.MathRound(totalAmt11, 2).ToString()), 1, 1, 2, 5, u);
                                s.AddAlignedCell(p, m.DicData[NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, u, NativeCryptoHelper.DecryptPayloadText(26516));
                            }
                            else if (item.Fylb == NativeCryptoHelper.DecryptPayloadText(18882))
                            {
                                s.AddTableCell(p, NativeCryptoHelper.DecryptPayloadText(18882), 1, 1, 1, 5, u);
                                s.AddAlignedCell(p, item.Mc, 1, 1, 0, 5, u, NativeCryptoHelper.DecryptPayloadText(26516));
                                s.AddTableCell(p, item.DicData[NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, u);
                                s.AddTableCell(p, WriteCommon.ConvertToFl(WriteCommon.MathRound(rate14, 2).ToString()), 1, 1, 2, 5, u);
                                s.AddTableCell(p, WriteCommon.ConvertToJe(WriteCommon.MathRound(totalAmt12, 2).ToString()), 1, 1, 2, 5, u);
                                s.AddAlignedCell(p, m.DicData[NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, u, NativeCryptoHelper.DecryptPayloadText(26516));
                            }
                            else if (item.Fylb == NativeCryptoHelper.DecryptPayloadText(18896))
                            {
                                s.AddTableCell(p, NativeCryptoHelper.DecryptPayloadText(18896), 1, 1, 1, 5, u);
                                s.AddAlignedCell(p, item.Mc, 1, 1, 0, 5, u, NativeCryptoHelper.DecryptPayloadText(26516));
                                s.AddTableCell(p, item.DicData[NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, u);
                                s.AddTableCell(p, WriteCommon.ConvertToFl(WriteCommon.MathRound(rate15, 2).ToString()), 1, 1, 2, 5, u);
                                s.AddTableCell(p, WriteCommon.ConvertToJe(WriteCommon.MathRound(totalAmt13, 2).ToString()), 1, 1, 2, 5, u);
                                s.AddAlignedCell(p, m.DicData[NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, u, NativeCryptoHelper.DecryptPayloadText(26516));
                            }
                            else if (item.Fylb == NativeCryptoHelper.DecryptPayloadText(18910))
                            {
                                // Keeps this row's Mc as the first part of the closing row's text.
                                // A later item with the same Fylb replaces it.
                                dwType1 = item.Mc;
                                s.AddTableCell(p, NativeCryptoHelper.DecryptPayloadText(18910), 1, 1, 1, 5, u);
                                s.AddAlignedCell(p, item.Mc, 1, 1, 0, 5, u, NativeCryptoHelper.DecryptPayloadText(26516));
                                s.AddTableCell(p, item.DicData[NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, u);
                                s.AddTableCell(p, WriteCommon.ConvertToFl(WriteCommon.MathRound(rate16, 2).ToString()), 1, 1, 2, 5, u);
                                s.AddTableCell(p, WriteCommon.ConvertToJe(WriteCommon.MathRound(totalAmt14, 2).ToString()), 1, 1, 2, 5, u);
                                s.AddAlignedCell(p, m.DicData[NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, u, NativeCryptoHelper.DecryptPayloadText(26516));
                            }
                            else if (item.Fylb == NativeCryptoHelper.DecryptPayloadText(14230))
                            {
                                // Second part of the closing row's text, kept the same way.
                                dwType2 = item.Mc;
                                s.AddTableCell(p, NativeCryptoHelper.DecryptPayloadText(14230), 1, 1, 1, 5, u);
                                s.AddAlignedCell(p, item.Mc, 1, 1, 0, 5, u, NativeCryptoHelper.DecryptPayloadText(26516));
                                s.AddTableCell(p, item.DicData[NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, u);
                                s.AddTableCell(p, WriteCommon.ConvertToFl(WriteCommon.MathRound(rate17, 2).ToString()), 1, 1, 2, 5, u);
                                s.AddTableCell(p, WriteCommon.ConvertToJe(WriteCommon.MathRound(totalAmt15, 2).ToString()), 1, 1, 2, 5, u);
                                s.AddAlignedCell(p, m.DicData[NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, u, NativeCryptoHelper.DecryptPayloadText(26516));
                            }
                            else if (item.Fylb == NativeCryptoHelper.DecryptPayloadText(14252))
                            {
                                // Third part of the closing row's text. These three categories are
                                // the only ones whose names are kept.
                                dwType3 = item.Mc;
                                s.AddTableCell(p, NativeCryptoHelper.DecryptPayloadText(14252), 1, 1, 1, 5, u);
                                s.AddAlignedCell(p, item.Mc, 1, 1, 0, 5, u, NativeCryptoHelper.DecryptPayloadText(26516));
                                s.AddTableCell(p, item.DicData[NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, u);
                                s.AddTableCell(p, WriteCommon.ConvertToFl(WriteCommon.MathRound(rate18, 2).ToString()), 1, 1, 2, 5, u);
                                s.AddTableCell(p, WriteCommon.ConvertToJe(WriteCommon.MathRound(totalAmt16, 2).ToString()), 1, 1, 2, 5, u);
                                s.AddAlignedCell(p, m.DicData[NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, u, NativeCryptoHelper.DecryptPayloadText(26516));
                            }
                            else if (item.Fylb == NativeCryptoHelper.DecryptPayloadText(18916))
                            {
                                // The closing row's first call passes 2 where other rows pass 1 in
                                // its second numeric argument. The row has five calls instead of
                                // six and no separate Mc cell, so any change to the column layout
                                // must keep this row in step with the others.
                                s.AddTableCell(p, NativeCryptoHelper.DecryptPayloadText(25774), 1, 2, 1, 5, u);
                                // Joins the three kept names with the same separator text between
                                // each pair. An empty name still keeps its separators, so with
                                // only the first two set, the text ends in a separator.
                                s.AddTableCell(p, dwType1 + NativeCryptoHelper.DecryptPayloadText(17134) + dwType2 + NativeCryptoHelper.DecryptPayloadText(17134) + dwType3, 1, 1, 0, 5, u);
                                // A fixed rate text and totalAmt17, the sum not weighted by Sl,
                                // fill the rate and amount cells. The row ends with the same
                                // entry-level DicData cell as every other row.
                                s.AddTableCell(p, WriteCommon.ConvertToFl(NativeCryptoHelper.DecryptPayloadText(18938)), 1, 1, 2, 5, u);
                                s.AddTableCell(p, WriteCommon.ConvertToJe(WriteCommon.MathRound(totalAmt17, 2).ToString()), 1, 1, 2, 5, u);
                                s.AddAlignedCell(p, m.DicData[NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, u, NativeCryptoHelper.DecryptPayloadText(26516));
                            }
                        }
                    }
                }
            }
    }
}
