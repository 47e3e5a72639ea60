/*
 * Writes a summary block into a PDF table for one parent item whose Dj is not zero. The block
 * holds header cells, a six-column heading row, and then one row for each qualifying entry of the
 * report's ListDwhz. Before any body row is written, the parent's Children are walked once to fill
 * two sets of decimal locals. One set holds rates copied from matching ListJjcx entries; the other
 * holds amounts summed from each child's fields, most of them scaled by its Sl. The row loop only
 * reads those locals and three captured names, so every total is complete before the first body
 * row is added, and rows reach the table in list order.
 */
using System;
using System.Linq;
using System.Data;
using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.xml;
using DataBaseInterFace.Model;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// NoInlining stops the JIT from folding this static helper into its caller. m is the
        /// parent whose Children are totalled and whose Dj, Sl, Bh, Dw, Mc and DicData fill the
        /// header and the last column. o supplies Mc, the ListJjcx lookup list and the ListDwhz row
        /// list. p receives cells strictly in call order, s adds the body cells, and u is the font
        /// passed to every cell. Nothing is returned; the only effect is the cells appended to p.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void WriteSummarySection(QingBiaoData m, ReportData o, PdfPTable p, PdfWriting.PdfReportWriter s, Font u)
        {
            // The whole section is skipped when Dj is zero, so a parent with Dj of 0 adds no cells
            // at all, not even headers. Dj is also printed below as the second formatted figure of
            // the header.
            if (m.Dj != 0)
            {
                // Header cells go through this class's AddHeaderCell, all with the same trailing
                // 1, 2 arguments, while body cells go through s. Each labelled header is a
                // looked-up text with a value appended directly, with no separator added here;
                // this first one carries the report's Mc rather than the parent's.
                AddHeaderCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(20544) + o.Mc, u, 1, 2);
                // This header is the looked-up text alone, with no value appended.
                AddHeaderCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(24386), u, 1, 2);
                // An empty header cell still occupies a slot in the table, so removing it would
                // shift every later header cell one position.
                AddHeaderCell(p, "", u, 1, 2);
                // Bh is appended exactly as it stands, with no formatting or rounding.
                AddHeaderCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(53794) + m.Bh, u, 1, 2);
                // Dw is appended exactly as it stands, like Bh.
                AddHeaderCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(53808) + m.Dw, u, 1, 2);
                AddHeaderCell(p, "", u, 1, 2);
                // This is the parent's own Mc, distinct from o.Mc used in the first header cell.
                AddHeaderCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(53818) + m.Mc, u, 1, 2);

                // Sl and Dj pass through ToString and then ConvertToJe, the same formatter used
                // later for the amount column, so both header figures are formatted like the body
                // amounts.
                AddHeaderCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(53832) + Alvorio.CreatePdf.WriteCommon.ConvertToJe(m.Sl.ToString()), u, 1, 2);
                AddHeaderCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(54018) + Alvorio.CreatePdf.WriteCommon.ConvertToJe(m.Dj.ToString()), u, 1, 2);
                // Six heading cells, one per body column. Every body row below adds six cells in
                // this order: the label, Mc, a DicData field, a rate, an amount and a parent
                // field. The one exception is the final joined row, so adding a column means
                // changing every branch as well.
                s.AddTableCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(36164), 1, 1,1, 5, u);
                s.AddTableCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(54032), 1, 1, 1, 5, u);
                s.AddTableCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(54044), 1, 1, 1, 5, u);
                s.AddTableCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(37894), 1, 1, 1, 5, u);
                s.AddTableCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(37582), 1, 1, 1, 5, u);
                s.AddTableCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(36362), 1, 1, 1, 5, u);

                // These accumulators are filled from the children's fields. Each ends as the sum,
                // over all of m.Children, of a per-child value passed to MathRound with 2 digits.
                // All start at zero, so with no children every amount printed below is 0.
                System.Decimal zzsl = 0;
                System.Decimal zzsls = 0;
                System.Decimal ssxrgf = 0;
                // Unlike its neighbours, hjfy collects a four-field sum per child rather than a
                // single field.
                System.Decimal hjfy = 0;
                System.Decimal cljg = 0;
                System.Decimal fl = 0;
                // qyzc takes the three-field sum per child, while qyzcs, qyzcz and qyzcsb take the
                // same three fields separately. Because qyzc is rounded once per child and the
                // others once per field, qyzc can differ from their total by a cent.
                System.Decimal qyzc = 0;
                System.Decimal qyzcs = 0;
                System.Decimal qyzcz = 0;
                System.Decimal qyzcsb = 0;
                // The fbfjr and fbfgr families each hold one field per child. They become the
                // amounts of the later rows, paired with rates from the second group rather than
                // with same-named ones.
                System.Decimal fbfjr = 0;
                System.Decimal fbfgr = 0;
                System.Decimal fbfjrr = 0;
                System.Decimal fbfgrr = 0;
                System.Decimal fbfjr2 = 0;
                System.Decimal fbfgr2 = 0;
                System.Decimal fbfjr3 = 0;
                System.Decimal fbfgr3 = 0;
                System.Decimal fbfjr4 = 0;
                // jg is the only accumulator not multiplied by the child's Sl.
                System.Decimal jg = 0;

                // These rates are copied from Fl of a ListJjcx entry's children. They are
                // assigned, not summed, so each child of m whose entry holds a given key
                // overwrites that rate. The printed rate therefore comes from the last such child,
                // and a key never found leaves 0.
                System.Decimal fbfjrFl = 0;
                System.Decimal fbfgrFl = 0;
                System.Decimal fbfjrrFl = 0;
                System.Decimal fbfgrrFl = 0;
                // zzsb is filled from Fl like the rates around it and is printed in the rate
                // column of the row for id 18772.
                System.Decimal zzsb = 0;
                System.Decimal ssxrgfFl = 0;
                System.Decimal ssxsbf = 0;
                System.Decimal zzslht = 0;
                System.Decimal zzslFl = 0;
                System.Decimal jsrl = 0;
                System.Decimal zzslsFl = 0;
                System.Decimal zzslz = 0;
                System.Decimal qyzcsFl = 0;
                System.Decimal qyzczFl = 0;
                System.Decimal qyzcFl = 0;
                System.Decimal fbfs = 0;
                System.Decimal fbfz = 0;
                System.Decimal fbf = 0;

                // First pass: each child refreshes the rate locals from its matching ListJjcx
                // entry and then adds its own amounts. If m.Children is empty, neither happens and
                // all rate and amount locals stay 0.
                foreach (QingBiaoData t in m.Children)
                {
                    // The child's "fid" value is compared with Id of the entries in o.ListJjcx.
                    // FirstOrDefault takes the first match and yields null when none exists. The
                    // scan repeats for every child, so the cost grows with the number of children
                    // times the list length.
                    QingBiaoData m1 = o.ListJjcx.Where(a => a.Id == t.DicData["fid"]).FirstOrDefault();

                    // With no matching entry, the rate locals keep whatever earlier children set,
                    // and this child's amounts below are still added.
                    if (m1 != null)
                    {
                        // Each child of the matching entry sets at most one rate, chosen by its
                        // DicData field under the key text for id 18362. A key that matches no
                        // target is ignored.
                        foreach (QingBiaoData t1 in m1.Children)
                        {
                            // The field is lowercased before each comparison, so a target text
                            // containing an uppercase letter could never match. The chain is
                            // else-if, so only the first equal target counts. The field is read
                            // and lowercased again for each branch tried, up to eighteen times per
                            // child.
                            if (t1.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18362)].ToLower() == Resources.NativeCryptoHelper.DecryptPayloadText(18374))
                            {
                                fbfjrFl = t1.Fl;
                            }
                            else if (t1.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18362)].ToLower() == Resources.NativeCryptoHelper.DecryptPayloadText(18384))
                            {
                                fbfgrFl = t1.Fl;
                            }
                            else if (t1.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18362)].ToLower() == Resources.NativeCryptoHelper.DecryptPayloadText(18394))
                            {
                                fbfjrrFl = t1.Fl;
                            }
                            else if (t1.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18362)].ToLower() == Resources.NativeCryptoHelper.DecryptPayloadText(18408))
                            {
                                fbfgrrFl = t1.Fl;
                            }
                            else if (t1.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18362)].ToLower() == Resources.NativeCryptoHelper.DecryptPayloadText(18418))
                            {
                                // The value lands in zzsb, which the row for id 18772 prints
                                // beside cljg.
                                zzsb = t1.Fl;
                            }
                            else if (t1.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18362)].ToLower() == Resources.NativeCryptoHelper.DecryptPayloadText(18428))
                            {
                                ssxrgfFl = t1.Fl;
                            }
                            else if (t1.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18362)].ToLower() == Resources.NativeCryptoHelper.DecryptPayloadText(18442))
                            {
                                ssxsbf = t1.Fl;
                            }
                            else if (t1.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18362)].ToLower() == Resources.NativeCryptoHelper.DecryptPayloadText(18452))
                            {
                                zzslht = t1.Fl;
                            }
                            else if (t1.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18362)].ToLower() == Resources.NativeCryptoHelper.DecryptPayloadText(18460))
                            {
                                zzslFl = t1.Fl;
                            }
                            else if (t1.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18362)].ToLower() == Resources.NativeCryptoHelper.DecryptPayloadText(18468))
                            {
                                jsrl = t1.Fl;
                            }
                            else if (t1.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18362)].ToLower() == Resources.NativeCryptoHelper.DecryptPayloadText(18482))
                            {
                                zzslsFl = t1.Fl;
                            }
                            else if (t1.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18362)].ToLower() == Resources.NativeCryptoHelper.DecryptPayloadText(18498))
                            {
                                zzslz = t1.Fl;
                            }
                            else if (t1.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18362)].ToLower() == Resources.NativeCryptoHelper.DecryptPayloadText(18510))
                            {
                                qyzcsFl = t1.Fl;
                            }
                            else if (t1.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18362)].ToLower() == Resources.NativeCryptoHelper.DecryptPayloadText(18524))
                            {
                                qyzczFl = t1.Fl;
                            }
                            else if (t1.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18362)].ToLower() == Resources.NativeCryptoHelper.DecryptPayloadText(18542))
                            {
                                qyzcFl = t1.Fl;
                            }
                            else if (t1.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18362)].ToLower() == Resources.NativeCryptoHelper.DecryptPayloadText(18556))
                            {
                                // fbfs, fbfz and fbf are printed as the rates of the three rows
                                // that also capture fbf1, fbf2 and fbf3.
                                fbfs = t1.Fl;
                            }
                            else if (t1.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18362)].ToLower() == Resources.NativeCryptoHelper.DecryptPayloadText(18568))
                            {
                                fbfz = t1.Fl;
                            }
                            else if (t1.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18362)].ToLower() == Resources.NativeCryptoHelper.DecryptPayloadText(18580))
                            {
                                fbf = t1.Fl;
                            }


                        }
                    }


                    // Per-child amount: the field's text goes through Convert.ToDecimal, is
                    // multiplied by the child's Sl, rounded by MathRound to 2 digits and then
                    // added. Rounding per child can differ from rounding the total. Three children
                    // of 0.333 with Sl 1 each give 0.33, summing to 0.99, where rounding the total
                    // 0.999 would give 1.00. A null field converts to 0, but non-numeric text
                    // throws a FormatException. That exception leaves the method after the header
                    // cells are already in p.
                    zzsl += Alvorio.CreatePdf.WriteCommon.MathRound(System.Convert.ToDecimal(t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18590)] == (Resources.NativeCryptoHelper.DecryptPayloadText(12942)) ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18590)]) * t.Sl, 2);
                    // This follows the same single-field pattern; zzsls becomes the amount of the
                    // row for id 18738.
                    zzsls += Alvorio.CreatePdf.WriteCommon.MathRound(System.Convert.ToDecimal(t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20778)] == (Resources.NativeCryptoHelper.DecryptPayloadText(12942)) ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20778)]) * t.Sl, 2);
                    // ssxrgf becomes the amount of the row for id 18748.
                    ssxrgf += Alvorio.CreatePdf.WriteCommon.MathRound(System.Convert.ToDecimal(t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18600)] == (Resources.NativeCryptoHelper.DecryptPayloadText(12942)) ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18600)]) * t.Sl, 2);
                    // The four fields are converted and added first, and only their sum is
                    // multiplied by Sl and rounded. With fields 1, 2, 3 and 4 and Sl 2, the child
                    // adds 20.
                    hjfy += Alvorio.CreatePdf.WriteCommon.MathRound((System.Convert.ToDecimal(t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12760)] == (Resources.NativeCryptoHelper.DecryptPayloadText(12942)) ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12760)])
                        + System.Convert.ToDecimal(t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18614)] == (Resources.NativeCryptoHelper.DecryptPayloadText(12942)) ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18614)])
                        + System.Convert.ToDecimal(t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20836)] == (Resources.NativeCryptoHelper.DecryptPayloadText(12942)) ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20836)])
                        + System.Convert.ToDecimal(t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20826)] == (Resources.NativeCryptoHelper.DecryptPayloadText(12942)) ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20826)])) * t.Sl, 2);

                    // cljg becomes the amount of the row for id 18772.
                    cljg += Alvorio.CreatePdf.WriteCommon.MathRound(System.Convert.ToDecimal(t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20798)] == (Resources.NativeCryptoHelper.DecryptPayloadText(12942)) ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20798)]) * t.Sl, 2);

                    // fl becomes the amount of the row for id 18782.
                    fl += Alvorio.CreatePdf.WriteCommon.MathRound(System.Convert.ToDecimal(t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18628)] == (Resources.NativeCryptoHelper.DecryptPayloadText(12942)) ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18628)]) * t.Sl, 2);

                    // Three fields are summed and then multiplied by Sl for the row for id 14214.
                    // The next three lines add those same fields one by one into qyzcs, qyzcz and
                    // qyzcsb, which are printed by the rows for ids 18796, 18806 and 18816.
                    qyzc += Alvorio.CreatePdf.WriteCommon.MathRound((System.Convert.ToDecimal(t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20808)] == (Resources.NativeCryptoHelper.DecryptPayloadText(12942)) ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20808)])
                        + System.Convert.ToDecimal(t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20818)] == (Resources.NativeCryptoHelper.DecryptPayloadText(12942)) ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20818)])
                        + System.Convert.ToDecimal(t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(21466)] == (Resources.NativeCryptoHelper.DecryptPayloadText(12942)) ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(21466)])) * t.Sl, 2);
                    qyzcs += Alvorio.CreatePdf.WriteCommon.MathRound(System.Convert.ToDecimal(t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20808)] == (Resources.NativeCryptoHelper.DecryptPayloadText(12942)) ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20808)]) * t.Sl, 2);
                    qyzcz += Alvorio.CreatePdf.WriteCommon.MathRound(System.Convert.ToDecimal(t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20818)] == (Resources.NativeCryptoHelper.DecryptPayloadText(12942)) ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20818)]) * t.Sl, 2);
                    qyzcsb += Alvorio.CreatePdf.WriteCommon.MathRound(System.Convert.ToDecimal(t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(21466)] == (Resources.NativeCryptoHelper.DecryptPayloadText(12942)) ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(21466)]) * t.Sl, 2);

                    // fbfjr and fbfgr are printed as the amounts of the rows for ids 18826 and
                    // 18840.
                    fbfjr += Alvorio.CreatePdf.WriteCommon.MathRound(System.Convert.ToDecimal(t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18642)] == (Resources.NativeCryptoHelper.DecryptPayloadText(12942)) ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18642)]) * t.Sl, 2);
                    fbfgr += Alvorio.CreatePdf.WriteCommon.MathRound(System.Convert.ToDecimal(t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18656)] == (Resources.NativeCryptoHelper.DecryptPayloadText(12942)) ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18656)]) * t.Sl, 2);

                    // fbfjrr is printed by the row for id 18854.
                    fbfjrr += Alvorio.CreatePdf.WriteCommon.MathRound(System.Convert.ToDecimal(t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18672)] == (Resources.NativeCryptoHelper.DecryptPayloadText(12942)) ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18672)]) * t.Sl, 2);

                    // fbfgrr is printed by the row for id 18868.
                    fbfgrr += Alvorio.CreatePdf.WriteCommon.MathRound(System.Convert.ToDecimal(t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18684)] == (Resources.NativeCryptoHelper.DecryptPayloadText(12942)) ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18684)]) * t.Sl, 2);

                    // fbfjr2 and fbfgr2 are printed by the rows for ids 18882 and 18896.
                    fbfjr2 += Alvorio.CreatePdf.WriteCommon.MathRound(System.Convert.ToDecimal(t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18698)] == (Resources.NativeCryptoHelper.DecryptPayloadText(12942)) ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18698)]) * t.Sl, 2);
                    fbfgr2 += Alvorio.CreatePdf.WriteCommon.MathRound(System.Convert.ToDecimal(t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18716)] == (Resources.NativeCryptoHelper.DecryptPayloadText(12942)) ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18716)]) * t.Sl, 2);

                    // fbfjr3 and fbfgr3 are printed by the rows that also capture fbf1 and fbf2.
                    fbfjr3 += Alvorio.CreatePdf.WriteCommon.MathRound(System.Convert.ToDecimal(t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(17784)] == (Resources.NativeCryptoHelper.DecryptPayloadText(12942)) ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(17784)]) * t.Sl, 2);
                    fbfgr3 += Alvorio.CreatePdf.WriteCommon.MathRound(System.Convert.ToDecimal(t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(24556)] == (Resources.NativeCryptoHelper.DecryptPayloadText(12942)) ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(24556)]) * t.Sl, 2);

                    // fbfjr4 is printed by the row that captures fbf3.
                    fbfjr4 += Alvorio.CreatePdf.WriteCommon.MathRound(System.Convert.ToDecimal(t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(17806)] == (Resources.NativeCryptoHelper.DecryptPayloadText(12942)) ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(17806)]) * t.Sl, 2);
                    // There is no multiplication by Sl here: a child with the field 5 and Sl 3
                    // adds 5, not 15. jg appears only in the joined row for id 18916.
                    jg += Alvorio.CreatePdf.WriteCommon.MathRound(System.Convert.ToDecimal(t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)] == (Resources.NativeCryptoHelper.DecryptPayloadText(12942)) ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : t.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18930)]), 2);

                }
                // These names are captured by the rows for ids 18910, 14230 and 14252 and joined
                // in the row for id 18916. They start empty and are set only when those rows are
                // reached. The joined row shows them only if it comes later in ListDwhz; placed
                // earlier, it prints just the separators.
                string fbf1 = "";
                string fbf2 = "";
                string fbf3 = "";

                // Second pass: rows follow the order of o.ListDwhz, not the order of the branches
                // below. Each branch writes one row and continues, so an entry matches at most one
                // branch. An Fylb that matches none of them writes nothing. Two entries with the
                // same Fylb each produce a row with the same totals, because this loop changes no
                // totals.
                foreach (QingBiaoData kl in o.ListDwhz)
                {
                    // Entries whose Fylb equals the text for id 14274 are skipped before any
                    // branch is tried.
                    if (kl.Fylb != Resources.NativeCryptoHelper.DecryptPayloadText(14274))
                    {
                        // Each branch writes six cells. They are the matched label text; the
                        // entry's Mc, styled with the text for id 26516; the entry's DicData field
                        // under id 18948; a rate through ConvertToFl; an amount through
                        // ConvertToJe; and the parent's DicData field under id 18730, styled the
                        // same way. This branch pairs fbfjrFl with zzsl.
                        if (kl.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(14194))
                        {
                            s.AddTableCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(14194), 1, 1, 1, 5, u);
                            s.AddStyledTableCell(p, kl.Mc, 1, 1, 0, 5, u, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            s.AddTableCell(p, kl.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, u);

                            // Values are rounded again to 2 digits before formatting. For amounts
                            // this changes nothing, because a sum of terms already rounded to two
                            // places keeps two places. For rates copied from Fl, it is their only
                            // rounding.
                            s.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToFl(Alvorio.CreatePdf.WriteCommon.MathRound(fbfjrFl, 2).ToString()), 1, 1, 2, 5, u);
                            s.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(zzsl, 2).ToString()), 1, 1, 2, 5, u);
                            s.AddStyledTableCell(p, m.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, u, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            // continue skips the remaining comparisons once a row is written, so
                            // later branches are never reached for this entry.
                            continue;
                        }


                        // This branch pairs fbfgrFl with zzsls; rate and amount names do not
                        // correspond, so follow the pairings written in each branch.
                        if (kl.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(18738))
                        {
                            s.AddTableCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(18738), 1, 1, 1, 5, u);
                            s.AddStyledTableCell(p, kl.Mc, 1, 1, 0, 5, u, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            s.AddTableCell(p, kl.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, u);

                            s.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToFl(Alvorio.CreatePdf.WriteCommon.MathRound(fbfgrFl, 2).ToString()), 1, 1, 2, 5, u);
                            s.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(zzsls, 2).ToString()), 1, 1, 2, 5, u);
                            s.AddStyledTableCell(p, m.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, u, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            continue;
                        }


                        // This branch pairs fbfjrrFl with ssxrgf.
                        if (kl.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(18748))
                        {
                            s.AddTableCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(18748), 1, 1, 1, 5, u);
                            s.AddStyledTableCell(p, kl.Mc, 1, 1, 0, 5, u, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            s.AddTableCell(p, kl.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, u);

                            s.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToFl(Alvorio.CreatePdf.WriteCommon.MathRound(fbfjrrFl, 2).ToString()), 1, 1, 2, 5, u);
                            s.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(ssxrgf, 2).ToString()), 1, 1, 2, 5, u);
                            s.AddStyledTableCell(p, m.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, u, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            continue;
                        }




                        // This branch pairs fbfgrrFl with hjfy, the four-field total.
                        if (kl.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(18762))
                        {
                            s.AddTableCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(18762), 1, 1, 1, 5, u);
                            s.AddStyledTableCell(p, kl.Mc, 1, 1, 0, 5, u, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            s.AddTableCell(p, kl.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, u);

                            s.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToFl(Alvorio.CreatePdf.WriteCommon.MathRound(fbfgrrFl, 2).ToString()), 1, 1, 2, 5, u);
                            s.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(hjfy, 2).ToString()), 1, 1, 2, 5, u);
                            s.AddStyledTableCell(p, m.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, u, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            continue;
                        }


                        // This branch pairs zzsb with cljg.
                        if (kl.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(18772))
                        {
                            s.AddTableCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(18772), 1, 1, 1, 5, u);
                            s.AddStyledTableCell(p, kl.Mc, 1, 1, 0, 5, u, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            s.AddTableCell(p, kl.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, u);

                            s.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToFl(Alvorio.CreatePdf.WriteCommon.MathRound(zzsb, 2).ToString()), 1, 1, 2, 5, u);
                            s.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(cljg, 2).ToString()), 1, 1, 2, 5, u);
                            s.AddStyledTableCell(p, m.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, u, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            continue;
                        }


                        // This branch pairs ssxrgfFl with fl.
                        if (kl.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(18782))
                        {
                            s.AddTableCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(18782), 1, 1, 1, 5, u);
                            s.AddStyledTableCell(p, kl.Mc, 1, 1, 0, 5, u, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            s.AddTableCell(p, kl.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, u);

                            s.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToFl(Alvorio.CreatePdf.WriteCommon.MathRound(ssxrgfFl, 2).ToString()), 1, 1, 2, 5, u);
                            s.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(fl, 2).ToString()), 1, 1, 2, 5, u);
                            s.AddStyledTableCell(p, m.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, u, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            continue;
                        }


                        // Unlike the other rows, the third cell and the rate here come from fixed
                        // texts (ids 18960 and 18938) rather than from data. The amount is the
                        // three-field total qyzc.
                        if (kl.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(14214))
                        {
                            s.AddTableCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(14214), 1, 1, 1, 5, u);
                            s.AddStyledTableCell(p, kl.Mc, 1, 1, 0, 5, u, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            s.AddTableCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(18960), 1, 1, 0, 5, u);

                            s.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToFl(Resources.NativeCryptoHelper.DecryptPayloadText(18938)), 1, 1, 2, 5, u);
                            s.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(qyzc, 2).ToString()), 1, 1, 2, 5, u);
                            s.AddStyledTableCell(p, m.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, u, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            continue;
                        }


                        // This branch pairs ssxsbf with qyzcs.
                        if (kl.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(18796))
                        {
                            s.AddTableCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(18796), 1, 1, 1, 5, u);
                            s.AddStyledTableCell(p, kl.Mc, 1, 1, 0, 5, u, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            s.AddTableCell(p, kl.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, u);

                            s.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToFl(Alvorio.CreatePdf.WriteCommon.MathRound(ssxsbf, 2).ToString()), 1, 1, 2, 5, u);
                            s.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(qyzcs, 2).ToString()), 1, 1, 2, 5, u);
                            s.AddStyledTableCell(p, m.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, u, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            continue;
                        }


                        // This branch pairs zzslht with qyzcz.
                        if (kl.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(18806))
                        {
                            s.AddTableCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(18806), 1, 1, 1, 5, u);
                            s.AddStyledTableCell(p, kl.Mc, 1, 1, 0, 5, u, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            s.AddTableCell(p, kl.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, u);

                            s.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToFl(Alvorio.CreatePdf.WriteCommon.MathRound(zzslht, 2).ToString()), 1, 1, 2, 5, u);
                            s.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(qyzcz, 2).ToString()), 1, 1, 2, 5, u);
                            s.AddStyledTableCell(p, m.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, u, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            continue;
                        }


                        // This branch pairs zzslFl with qyzcsb.
                        if (kl.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(18816))
                        {
                            s.AddTableCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(18816), 1, 1, 1, 5, u);
                            s.AddStyledTableCell(p, kl.Mc, 1, 1, 0, 5, u, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            s.AddTableCell(p, kl.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, u);

                            s.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToFl(Alvorio.CreatePdf.WriteCommon.MathRound(zzslFl, 2).ToString()), 1, 1, 2, 5, u);
                            s.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(qyzcsb, 2).ToString()), 1, 1, 2, 5, u);
                            s.AddStyledTableCell(p, m.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, u, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            continue;
                        }


                        // This branch pairs jsrl with fbfjr.
                        if (kl.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(18826))
                        {
                            s.AddTableCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(18826), 1, 1, 1, 5, u);
                            s.AddStyledTableCell(p, kl.Mc, 1, 1, 0, 5, u, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            s.AddTableCell(p, kl.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, u);

                            s.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToFl(Alvorio.CreatePdf.WriteCommon.MathRound(jsrl, 2).ToString()), 1, 1, 2, 5, u);
                            s.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(fbfjr, 2).ToString()), 1, 1, 2, 5, u);
                            s.AddStyledTableCell(p, m.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, u, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            continue;

                        }


                        // This branch pairs zzslsFl with fbfgr.
                        if (kl.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(18840))
                        {
                            s.AddTableCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(18840), 1, 1, 1, 5, u);
                            s.AddStyledTableCell(p, kl.Mc, 1, 1, 0, 5, u, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            s.AddTableCell(p, kl.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, u);

                            s.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToFl(Alvorio.CreatePdf.WriteCommon.MathRound(zzslsFl, 2).ToString()), 1, 1, 2, 5, u);
                            s.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(fbfgr, 2).ToString()), 1, 1, 2, 5, u);
                            s.AddStyledTableCell(p, m.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, u, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            continue;

                        }


                        // This branch pairs zzslz with fbfjrr.
                        if (kl.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(18854))
                        {
                            s.AddTableCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(18854), 1, 1, 1, 5, u);
                            s.AddStyledTableCell(p, kl.Mc, 1, 1, 0, 5, u, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            s.AddTableCell(p, kl.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, u);

                            s.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToFl(Alvorio.CreatePdf.WriteCommon.MathRound(zzslz, 2).ToString()), 1, 1, 2, 5, u);
                            s.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(fbfjrr, 2).ToString()), 1, 1, 2, 5, u);
                            s.AddStyledTableCell(p, m.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, u, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            continue;

                        }


                        // This branch pairs qyzcsFl with fbfgrr.
                        if (kl.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(18868))
                        {
                            s.AddTableCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(18868), 1, 1, 1, 5, u);
                            s.AddStyledTableCell(p, kl.Mc, 1, 1, 0, 5, u, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            s.AddTableCell(p, kl.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, u);

                            s.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToFl(Alvorio.CreatePdf.WriteCommon.MathRound(qyzcsFl, 2).ToString()), 1, 1, 2, 5, u);
                            s.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(fbfgrr, 2).ToString()), 1, 1, 2, 5, u);
                            s.AddStyledTableCell(p, m.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, u, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            continue;

                        }


                        // This branch pairs qyzczFl with fbfjr2.
                        if (kl.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(18882))
                        {
                            s.AddTableCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(18882), 1, 1, 1, 5, u);
                            s.AddStyledTableCell(p, kl.Mc, 1, 1, 0, 5, u, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            s.AddTableCell(p, kl.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, u);

                            s.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToFl(Alvorio.CreatePdf.WriteCommon.MathRound(qyzczFl, 2).ToString()), 1, 1, 2, 5, u);
                            s.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(fbfjr2, 2).ToString()), 1, 1, 2, 5, u);
                            s.AddStyledTableCell(p, m.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, u, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            continue;

                        }


                        // This branch pairs qyzcFl with fbfgr2.
                        if (kl.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(18896))
                        {
                            s.AddTableCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(18896), 1, 1, 1, 5, u);
                            s.AddStyledTableCell(p, kl.Mc, 1, 1, 0, 5, u, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            s.AddTableCell(p, kl.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, u);

                            s.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToFl(Alvorio.CreatePdf.WriteCommon.MathRound(qyzcFl, 2).ToString()), 1, 1, 2, 5, u);
                            s.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(fbfgr2, 2).ToString()), 1, 1, 2, 5, u);
                            s.AddStyledTableCell(p, m.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, u, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            continue;
                        }


                        if (kl.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(18910))
                        {

                            // This records the entry's Mc for the joined row; a later entry with
                            // the same Fylb replaces it. The row pairs fbfs with fbfjr3.
                            fbf1 = kl.Mc;
                            s.AddTableCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(18910), 1, 1, 1, 5, u);
                            s.AddStyledTableCell(p, kl.Mc, 1, 1, 0, 5, u, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            s.AddTableCell(p, kl.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, u);

                            s.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToFl(Alvorio.CreatePdf.WriteCommon.MathRound(fbfs, 2).ToString()), 1, 1, 2, 5, u);
                            s.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(fbfjr3, 2).ToString()), 1, 1, 2, 5, u);
                            s.AddStyledTableCell(p, m.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, u, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            continue;
                        }


                        if (kl.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(14230))
                        {

                            // This captures the second name for the joined row and pairs fbfz with
                            // fbfgr3.
                            fbf2 = kl.Mc;
                            s.AddTableCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(14230), 1, 1, 1, 5, u);
                            s.AddStyledTableCell(p, kl.Mc, 1, 1, 0, 5, u, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            s.AddTableCell(p, kl.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, u);

                            s.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToFl(Alvorio.CreatePdf.WriteCommon.MathRound(fbfz, 2).ToString()), 1, 1, 2, 5, u);
                            s.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(fbfgr3, 2).ToString()), 1, 1, 2, 5, u);
                            s.AddStyledTableCell(p, m.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, u, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            continue;
                        }


                        if (kl.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(14252))
                        {

                            // This captures the third name for the joined row and pairs fbf with
                            // fbfjr4.
                            fbf3 = kl.Mc;
                            s.AddTableCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(14252), 1, 1, 1, 5, u);
                            s.AddStyledTableCell(p, kl.Mc, 1, 1, 0, 5, u, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            s.AddTableCell(p, kl.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, u);

                            s.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToFl(Alvorio.CreatePdf.WriteCommon.MathRound(fbf, 2).ToString()), 1, 1, 2, 5, u);
                            s.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(fbfjr4, 2).ToString()), 1, 1, 2, 5, u);
                            s.AddStyledTableCell(p, m.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, u, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                            continue;
                        }


                        // This joined row's label uses a different text (id 25774) from the one
                        // matched. It makes five cell calls instead of six, and its label call
                        // passes 2 where the other rows pass 1.
                        if (kl.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(18916))
                        {
                            s.AddTableCell(p, Resources.NativeCryptoHelper.DecryptPayloadText(25774), 1, 2, 1, 5, u);
                            // The three captured names are joined with the text for id 17134
                            // between them, so even with all three empty the cell holds two
                            // separators.
                            s.AddTableCell(p, fbf1 + Resources.NativeCryptoHelper.DecryptPayloadText(17134) + fbf2 + Resources.NativeCryptoHelper.DecryptPayloadText(17134) + fbf3, 1, 1, 0, 5, u);
                            // The rate is the same fixed text used by the row for id 14214, and
                            // the amount is jg, the sum that ignores Sl.
                            s.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToFl(Resources.NativeCryptoHelper.DecryptPayloadText(18938)), 1, 1, 2, 5, u);
                            s.AddTableCell(p, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(jg, 2).ToString()), 1, 1, 2, 5, u);
                            // The last cell uses plain AddTableCell, so it does not get the style
                            // that this column receives in the other rows.
                            s.AddTableCell(p, m.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, u);
                            continue;
                        }

                    }
                }
            }
        }
    }
}
