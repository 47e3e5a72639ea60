/*
 * Builds the row data for two report tables from a Dwgc record. Each method fills one TableContext
 * with a list of string-keyed row maps and returns it as the only entry of a new list.
 * GetReportData_Pbzc_SL makes two sections from gc.ListRcjhzMx, each opened by a fixed title row.
 * For each qualifying parent record it resolves the parent's Children against the same list,
 * scales their quantities and sorts them into columns by name, then appends one numbered row
 * unless a matching row is already present. GetReportData_FbrCl_SL copies filtered gc.ListQtxmEx
 * records into one row each. Column keys, match values and labels all come from
 * NativeCryptoHelper.DecryptPayloadText.
 */
using DataBaseInterFace.Model;
using ReportModels2;
using Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Alvorio.CreatePdf
{
    internal partial class GetReportData_SL
    {
        /// <summary>
        /// Returns a one-sheet list whose rows run in this order: the first title row, the first
        /// section's data rows, the second title row, then the second section's rows. Both sections
        /// read gc.ListRcjhzMx. They differ only in the Pblb value they accept, their title texts
        /// and the matcher types they use.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> GetReportData_Pbzc_SL(DataBaseInterFace.Model.Dwgc gc, string args1, string args2)
        {
            List<TableContext> listSheet = new List<TableContext>();
            TableContext sheet = new TableContext();
            // The sheet starts with an empty row list and every row below is appended, so position
            // in this list is the row order of the sheet.
            sheet.SetRowMaps(new List<Dictionary<string, string>>());

            Dictionary<string, string> dic_text = new Dictionary<string, string>();

            // Title row of the first section. The sequence and name columns get fixed text and the
            // other eleven columns are blank, so this row has the same keys as the data rows
            // except the RcjId key those add.
            dic_text.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(17162));
            dic_text.Add(NativeCryptoHelper.DecryptPayloadText(29120), NativeCryptoHelper.DecryptPayloadText(29132));
            dic_text.Add(NativeCryptoHelper.DecryptPayloadText(29142), @"");
            dic_text.Add(NativeCryptoHelper.DecryptPayloadText(29154), @"");
            dic_text.Add(NativeCryptoHelper.DecryptPayloadText(29170), @"");
            dic_text.Add(NativeCryptoHelper.DecryptPayloadText(29178), @"");
            dic_text.Add(NativeCryptoHelper.DecryptPayloadText(29186), @"");
            dic_text.Add(NativeCryptoHelper.DecryptPayloadText(28602), @"");
            dic_text.Add(NativeCryptoHelper.DecryptPayloadText(28610), @"");
            dic_text.Add(NativeCryptoHelper.DecryptPayloadText(29194), @"");
            dic_text.Add(NativeCryptoHelper.DecryptPayloadText(28756), @"");
            dic_text.Add(NativeCryptoHelper.DecryptPayloadText(12366), @"");
            dic_text.Add(NativeCryptoHelper.DecryptPayloadText(18730), @"");
            sheet.GetRowMaps().Add(dic_text);

            // Row counter for the first section. It advances only when a row is actually appended,
            // so skipped duplicates leave no gaps in the numbering.
            int xh = 1;
            foreach (QingBiaoData pbData in gc.ListRcjhzMx)
            {
                var headerMatcher = new HeaderMatcher1 { Target = pbData };

                // A record becomes a row only when both Rcjlb and Pblb equal the values from
                // DecryptPayloadText. The Rcjlb value is shared with the second section, and the
                // Pblb value is what separates the two sections.
                if (headerMatcher.Target.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14230) && headerMatcher.Target.Pblb == NativeCryptoHelper.DecryptPayloadText(14194))
                {
                    // One cell per child category. They start blank for each parent, so a category
                    // with no matching child leaves its column empty. If several children hit the
                    // same category, the last one wins.
                    string gc_szfbgcts_tslx = "";
                    string gsshfhgeg = "";
                    string cyggsqmzgbf = "";
                    string dkjbxsg = "";
                    string ddghcg = "";
                    string str7_ = "";
                    foreach (var child in headerMatcher.Target.Children)
                    {
                        var childScope = new FirstPassChildScope { Target = child };
                        // Each child is resolved to a record in the same list through
                        // MatchesTarget, and the first hit is used. A child with no hit
                        // contributes nothing.
                        QingBiaoData gcData = gc.ListRcjhzMx.Where(childScope.MatchesTarget).FirstOrDefault();
                        if (gcData != null)
                        {
                            // The quantity text comes from the child, while the unit and name
                            // tested below come from the resolved record.
                            var quantity = childScope.Target.Sl.ToString();
                            // When the resolved record's lowercased unit equals this value, the
                            // quantity is multiplied by 1000 before formatting. A child Sl of 2 is
                            // then written as 2000 instead of 2.
                            if (gcData.Dw.ToLower() == NativeCryptoHelper.DecryptPayloadText(29204))
                            {
                                quantity = (childScope.Target.Sl * 1000).ToString();
                            }

                            // The name tests run in this order and stop at the first substring
                            // found, so a name containing several keywords is counted only under
                            // the earliest one.
                            if (gcData.Mc.Contains(NativeCryptoHelper.DecryptPayloadText(29210)))
                            {
                                gsshfhgeg = quantity;

                                // Only this first category also sets a type label, chosen by a
                                // further chain of substring tests on the same name. If none of
                                // them matches, the label is reset to empty.
                                if (gcData.Mc.Contains(NativeCryptoHelper.DecryptPayloadText(29218)))
                                {
                                    gc_szfbgcts_tslx = NativeCryptoHelper.DecryptPayloadText(28462);
                                }
                                else if (gcData.Mc.Contains(NativeCryptoHelper.DecryptPayloadText(28448)))
                                {
                                    gc_szfbgcts_tslx = NativeCryptoHelper.DecryptPayloadText(28448);
                                }
                                else if (gcData.Mc.Contains(NativeCryptoHelper.DecryptPayloadText(28476)))
                                {
                                    gc_szfbgcts_tslx = NativeCryptoHelper.DecryptPayloadText(28476);
                                }
                                else
                                {
                                    gc_szfbgcts_tslx = "";
                                }
                            }
                            else if (gcData.Mc.Contains(NativeCryptoHelper.DecryptPayloadText(28490)))
                            {
                                cyggsqmzgbf = quantity;
                            }
                            else if (gcData.Mc.Contains(NativeCryptoHelper.DecryptPayloadText(28498)))
                            {
                                dkjbxsg = quantity;
                            }
                            else if (gcData.Mc.Contains(NativeCryptoHelper.DecryptPayloadText(29230)))
                            {
                                ddghcg = quantity;
                            }
                            else if (gcData.Mc.Contains(NativeCryptoHelper.DecryptPayloadText(28846)))
                            {
                                str7_ = quantity;
                            }
                        }
                    }

                    // The row is added only if no existing row satisfies MatchesHeaderTarget. The
                    // scan covers every row already in the sheet, title rows included, and xh
                    // advances only here.
                    if (sheet.GetRowMaps().Where(headerMatcher.MatchesHeaderTarget).Count() == 0)
                    {
                        var d = new Dictionary<string, string>();
                        d.Add(NativeCryptoHelper.DecryptPayloadText(11678), xh.ToString());
                        d.Add(NativeCryptoHelper.DecryptPayloadText(29120), headerMatcher.Target.Mc);
                        d.Add(NativeCryptoHelper.DecryptPayloadText(29142), "");
                        d.Add(NativeCryptoHelper.DecryptPayloadText(29154), gc_szfbgcts_tslx);
                        d.Add(NativeCryptoHelper.DecryptPayloadText(29170), "");
                        d.Add(NativeCryptoHelper.DecryptPayloadText(29178), "");
                        d.Add(NativeCryptoHelper.DecryptPayloadText(29186), gsshfhgeg);
                        d.Add(NativeCryptoHelper.DecryptPayloadText(28602), cyggsqmzgbf);
                        d.Add(NativeCryptoHelper.DecryptPayloadText(28610), dkjbxsg);
                        d.Add(NativeCryptoHelper.DecryptPayloadText(29194), ddghcg);
                        d.Add(NativeCryptoHelper.DecryptPayloadText(28756), str7_);

                        // The amount cell is the DicData value stored under a different key,
                        // passed through WriteCommon.ConvertToJe. The next cell copies DicData
                        // under its own key unchanged.
                        d.Add(NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(headerMatcher.Target.DicData[NativeCryptoHelper.DecryptPayloadText(12424)].ToString()));
                        d.Add(NativeCryptoHelper.DecryptPayloadText(18730), headerMatcher.Target.DicData[NativeCryptoHelper.DecryptPayloadText(18730)]);
                        // Data rows carry one key more than the title row, holding the record's
                        // RcjId.
                        d.Add(NativeCryptoHelper.DecryptPayloadText(29240), headerMatcher.Target.RcjId);

                        sheet.GetRowMaps().Add(d);
                        xh += 1;
                    }
                }
            }

            // A fresh dictionary is needed because the sheet's list already holds the first title
            // row. Reusing that dictionary would alter that row, and Add on its existing keys
            // would throw.
            dic_text = new Dictionary<string, string>();
            dic_text.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(17168));
            dic_text.Add(NativeCryptoHelper.DecryptPayloadText(29120), NativeCryptoHelper.DecryptPayloadText(28428));
            dic_text.Add(NativeCryptoHelper.DecryptPayloadText(29142), @"");
            dic_text.Add(NativeCryptoHelper.DecryptPayloadText(29154), @"");
            dic_text.Add(NativeCryptoHelper.DecryptPayloadText(29170), @"");
            dic_text.Add(NativeCryptoHelper.DecryptPayloadText(29178), @"");
            dic_text.Add(NativeCryptoHelper.DecryptPayloadText(29186), @"");
            dic_text.Add(NativeCryptoHelper.DecryptPayloadText(28602), @"");
            dic_text.Add(NativeCryptoHelper.DecryptPayloadText(28610), @"");
            dic_text.Add(NativeCryptoHelper.DecryptPayloadText(29194), @"");
            dic_text.Add(NativeCryptoHelper.DecryptPayloadText(28756), @"");
            dic_text.Add(NativeCryptoHelper.DecryptPayloadText(12366), @"");
            dic_text.Add(NativeCryptoHelper.DecryptPayloadText(18730), @"");
            sheet.GetRowMaps().Add(dic_text);

            // Numbering restarts at 1 for the second section.
            xh = 1;
            foreach (QingBiaoData fbData in gc.ListRcjhzMx)
            {
                var headerMatcher2 = new HeaderMatcher2 { Target = fbData };

                // Same filter as the first section except for the Pblb value.
                if (headerMatcher2.Target.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14230) && headerMatcher2.Target.Pblb == NativeCryptoHelper.DecryptPayloadText(14214))
                {
                    // The local names differ from the first section, but each category still lands
                    // in the same column. The first name category fills the seventh column and the
                    // next four categories fill the following four.
                    string gc_szfbgcts_tslx = "";
                    string cyggsqmzgbf = "";
                    string ty_gsgljlx_ts = "";
                    string gsshfhgeg = "";
                    string ddghcg = "";
                    string str7_ = "";

                    foreach (var child in headerMatcher2.Target.Children)
                    {
                        var childMatcher = new RcjIdMatcher7 { Target = child };
                        // Children are resolved here through RcjIdMatcher7.MatchesTarget, a
                        // different matcher type from the first section, again taking the first
                        // hit.
                        QingBiaoData gcData = gc.ListRcjhzMx.Where(childMatcher.MatchesTarget).FirstOrDefault();
                        if (gcData != null)
                        {
                            var quantity = childMatcher.Target.Sl.ToString();
                            if (gcData.Dw.ToLower() == NativeCryptoHelper.DecryptPayloadText(29204))
                            {
                                quantity = (childMatcher.Target.Sl * 1000).ToString();
                            }
                            // Same category order and first-match rule as the first section, with
                            // the same 1000 scaling applied just above.
                            if (gcData.Mc.Contains(NativeCryptoHelper.DecryptPayloadText(29210)))
                            {
                                cyggsqmzgbf = quantity;
                                if (gcData.Mc.Contains(NativeCryptoHelper.DecryptPayloadText(28462)))
                                {
                                    gc_szfbgcts_tslx = NativeCryptoHelper.DecryptPayloadText(28462);
                                }
                                else if (gcData.Mc.Contains(NativeCryptoHelper.DecryptPayloadText(28448)))
                                {
                                    gc_szfbgcts_tslx = NativeCryptoHelper.DecryptPayloadText(28448);
                                }
                                else if (gcData.Mc.Contains(NativeCryptoHelper.DecryptPayloadText(28476)))
                                {
                                    gc_szfbgcts_tslx = NativeCryptoHelper.DecryptPayloadText(28476);
                                }
                                else
                                {
                                    gc_szfbgcts_tslx = "";
                                }
                            }
                            else if (gcData.Mc.Contains(NativeCryptoHelper.DecryptPayloadText(28490)))
                            {
                                ty_gsgljlx_ts = quantity;
                            }
                            else if (gcData.Mc.Contains(NativeCryptoHelper.DecryptPayloadText(28498)))
                            {
                                gsshfhgeg = quantity;
                            }
                            else if (gcData.Mc.Contains(NativeCryptoHelper.DecryptPayloadText(29230)))
                            {
                                ddghcg = quantity;
                            }
                            else if (gcData.Mc.Contains(NativeCryptoHelper.DecryptPayloadText(28846)))
                            {
                                str7_ = quantity;
                            }
                        }
                    }

                    // This scan also covers the first title row and the first section's rows.
                    // Whether a record is skipped therefore also depends on how
                    // HeaderMatcher2.MatchesHeaderTarget treats those rows.
                    if (sheet.GetRowMaps().Where(headerMatcher2.MatchesHeaderTarget).Count() == 0)
                    {
                        var d = new Dictionary<string, string>();
                        d.Add(NativeCryptoHelper.DecryptPayloadText(11678), xh.ToString());
                        d.Add(NativeCryptoHelper.DecryptPayloadText(29120), headerMatcher2.Target.Mc);
                        d.Add(NativeCryptoHelper.DecryptPayloadText(29142), "");
                        d.Add(NativeCryptoHelper.DecryptPayloadText(29154), gc_szfbgcts_tslx);
                        d.Add(NativeCryptoHelper.DecryptPayloadText(29170), "");
                        d.Add(NativeCryptoHelper.DecryptPayloadText(29178), "");
                        d.Add(NativeCryptoHelper.DecryptPayloadText(29186), cyggsqmzgbf);
                        d.Add(NativeCryptoHelper.DecryptPayloadText(28602), ty_gsgljlx_ts);
                        d.Add(NativeCryptoHelper.DecryptPayloadText(28610), gsshfhgeg);
                        d.Add(NativeCryptoHelper.DecryptPayloadText(29194), ddghcg);
                        d.Add(NativeCryptoHelper.DecryptPayloadText(28756), str7_);

                        // The amount, extra and RcjId cells are filled exactly as in the first
                        // section.
                        d.Add(NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(headerMatcher2.Target.DicData[NativeCryptoHelper.DecryptPayloadText(12424)].ToString()));
                        d.Add(NativeCryptoHelper.DecryptPayloadText(18730), headerMatcher2.Target.DicData[NativeCryptoHelper.DecryptPayloadText(18730)]);
                        d.Add(NativeCryptoHelper.DecryptPayloadText(29240), headerMatcher2.Target.RcjId);
                        sheet.GetRowMaps().Add(d);
                        xh += 1;
                    }
                }
            }

            // Both sections share this one sheet, so the returned list always has exactly one
            // entry.
            listSheet.Add(sheet);
            return listSheet;
        }

        /// <summary>
        /// Returns a one-sheet list with one row per gc.ListQtxmEx record accepted by
        /// PredicateCache.Instance.IsType51, in list order, with no title row. If no record passes,
        /// the sheet has an empty row list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> GetReportData_FbrCl_SL(DataBaseInterFace.Model.Dwgc gc, string args1, string args2)
        {
            List<TableContext> listSheet = new List<TableContext>();
            TableContext sheet = new TableContext();
            sheet.SetRowMaps(new List<Dictionary<string, string>>());

            Dictionary<string, string> dic_text = new Dictionary<string, string>();

            foreach (QingBiaoData qbd in gc.ListQtxmEx.Where(PredicateCache.Instance.IsType51))
            {
                // Each row needs its own dictionary because the sheet holds references to them.
                // The dictionary created before the loop is never added.
                dic_text = new Dictionary<string, string>();
                // The sequence number is taken from the record's Xh rather than counted here.
                dic_text.Add(NativeCryptoHelper.DecryptPayloadText(11678), qbd.Xh);
                dic_text.Add(NativeCryptoHelper.DecryptPayloadText(12252), qbd.Mc);
                dic_text.Add(NativeCryptoHelper.DecryptPayloadText(22160), qbd.DicData[NativeCryptoHelper.DecryptPayloadText(22160)]);
                dic_text.Add(NativeCryptoHelper.DecryptPayloadText(12328), qbd.Dw);
                // Two amount cells go through WriteCommon.ConvertToJe. The other DicData cells are
                // copied as stored, each under the same key it is read from.
                dic_text.Add(NativeCryptoHelper.DecryptPayloadText(29254), WriteCommon.ConvertToJe(qbd.DicData[NativeCryptoHelper.DecryptPayloadText(29254)]));
                dic_text.Add(NativeCryptoHelper.DecryptPayloadText(12424), WriteCommon.ConvertToJe(qbd.DicData[NativeCryptoHelper.DecryptPayloadText(12424)]));
                dic_text.Add(NativeCryptoHelper.DecryptPayloadText(29264), qbd.DicData[NativeCryptoHelper.DecryptPayloadText(29264)]);
                dic_text.Add(NativeCryptoHelper.DecryptPayloadText(18730), qbd.DicData[NativeCryptoHelper.DecryptPayloadText(18730)]);
                sheet.GetRowMaps().Add(dic_text);
            }

            listSheet.Add(sheet);
            return listSheet;
        }
    }
}
