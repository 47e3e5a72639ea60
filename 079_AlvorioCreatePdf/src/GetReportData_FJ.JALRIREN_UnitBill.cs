/*
 * Builds the row data for three cost-report tables of one Dwgc, each returned as a list holding a
 * single ReportData. WriteDwgc_JALRIREN walks ListDwhz and turns each Fylb category code into a
 * printed ordinal label. It inserts the WorType sections of ListFbfx after category "1" and keeps
 * category "6" aside as the page totals. The two Fbfx writers make one pass over ListFbfx and then
 * one over a filtered ListCsxm, sharing a running item number and several decimal accumulators for
 * section, works, measures and overall totals. Rows go into ListDicData as string dictionaries
 * with a fixed key set, ListData collects captions of header and total rows, and DicData carries
 * the page totals and title; args1 and args2 are not read by any of the three.
 */
namespace Alvorio.CreatePdf
{
    using DataBaseInterFace.Model;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    internal partial class GetReportData_FJ
    {
        /// <summary>
        /// Produces the summary table: one row per recognised Fylb code, in ListDwhz order, each
        /// holding a label, the name Mc, and Hj and Zgj formatted by WriteCommon.ConvertToJe. A
        /// code that matches no branch, such as "2.3" or "9", produces no row at all. If no "6"
        /// entry exists, both totals in DicData stay 0.
        /// </summary>
        public static List<ReportData> WriteDwgc_JALRIREN(Dwgc gc, string args1, string args2)
        {
            // Only one ReportData is built; the list wrapper matches the return type used by the
            // other writers.
            List<ReportData> list = new List<ReportData>();
            ReportData item = new ReportData
            {
                ListDicData = new List<Dictionary<string, string>>()
            };
            // This initial dictionary is never used; every row below gets a fresh dictionary,
            // because ListDicData keeps references and reusing one instance would make all rows
            // show the last values written.
            Dictionary<string, string> item4 = new Dictionary<string, string>();
            // ListData is created but this method adds nothing to it, so consumers get an empty
            // list rather than null.
            item.ListData = new List<string>();
            // num receives the Hj of the category "6" entry and num3 its Zgj; both are printed as
            // the page totals.
            decimal num = 0M;
            decimal num3 = 0M;
            using (List<QingBiaoData>.Enumerator enumerator = gc.ListDwhz.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    QingBiaoData current = enumerator.Current;
                    // Category "1" is labelled （一） and is then followed by one child row per work
                    // section; the continue moves straight on to the next ListDwhz entry.
                    if (current.Fylb == "1")
                    {
                        item4 = new Dictionary<string, string>();
                        item4.Add("Fylb", "（一）");
                        item4.Add("Mc", current.Mc);
                        item4.Add("Hj", WriteCommon.ConvertToJe(current.Hj.ToString()));
                        item4.Add("Zgj", WriteCommon.ConvertToJe(current.DicData["Zgj"]));
                        item.ListDicData.Add(item4);
                        // Every WorType entry in ListFbfx is listed, in ListFbfx order, with no
                        // check that it belongs to this category. The query is rebuilt for each
                        // "1" entry, so a second "1" entry would repeat the whole section list.
                        using (IEnumerator<QingBiaoData> enumerator2 = (from o in gc.ListFbfx
                                                                        where o.DataType == EnumDataType.WorType
                                                                        select o).GetEnumerator())
                        {
                            while (enumerator2.MoveNext())
                            {
                                QingBiaoData child = enumerator2.Current;
                                item4 = new Dictionary<string, string>();
                                // The label joins the parent code and the section's Xh: Fylb "1"
                                // with Xh 3 gives "1.3".
                                item4.Add("Fylb", current.Fylb + "." + child.Xh);
                                item4.Add("Mc", child.Mc);
                                item4.Add("Hj", WriteCommon.ConvertToJe(child.Hj.ToString()));
                                item4.Add("Zgj", WriteCommon.ConvertToJe(child.DicData["Zgj"]));
                                item.ListDicData.Add(item4);
                            }
                        }
                        continue;
                    }
                    // From here, codes map to fixed labels by exact string equality. Top-level
                    // codes get parenthesised Chinese numerals, "2.x" and "3.x" get parenthesised
                    // numbers that run on across categories (3.1 becomes （3） after 2.2's （2）),
                    // "2.2.x" get circled numerals, and "2.2.1.x" get plain "1.x". A code such as
                    // "2.10" or one with spaces falls through every branch.
                    if (current.Fylb == "2")
                    {
                        item4 = new Dictionary<string, string>();
                        item4.Add("Fylb", "（二）");
                        item4.Add("Mc", current.Mc);
                        item4.Add("Hj", WriteCommon.ConvertToJe(current.Hj.ToString()));
                        item4.Add("Zgj", WriteCommon.ConvertToJe(current.DicData["Zgj"]));
                        item.ListDicData.Add(item4);
                    }
                    else if (current.Fylb == "2.1")
                    {
                        // Code "2.1" gets （1）, the first of the numbered sub-labels shared by the
                        // "2.x" and "3.x" codes.
                        item4 = new Dictionary<string, string>();
                        item4.Add("Fylb", "（1）");
                        item4.Add("Mc", current.Mc);
                        item4.Add("Hj", WriteCommon.ConvertToJe(current.Hj.ToString()));
                        item4.Add("Zgj", WriteCommon.ConvertToJe(current.DicData["Zgj"]));
                        item.ListDicData.Add(item4);
                    }
                    else if (current.Fylb == "2.2")
                    {
                        item4 = new Dictionary<string, string>();
                        item4.Add("Fylb", "（2）");
                        item4.Add("Mc", current.Mc);
                        item4.Add("Hj", WriteCommon.ConvertToJe(current.Hj.ToString()));
                        item4.Add("Zgj", WriteCommon.ConvertToJe(current.DicData["Zgj"]));
                        item.ListDicData.Add(item4);
                    }
                    else if (current.Fylb == "2.2.1")
                    {
                        // Third-level codes under "2.2" use circled numerals: 2.2.1 ①, 2.2.2 ②,
                        // 2.2.3 ③.
                        item4 = new Dictionary<string, string>();
                        item4.Add("Fylb", "①");
                        item4.Add("Mc", current.Mc);
                        item4.Add("Hj", WriteCommon.ConvertToJe(current.Hj.ToString()));
                        item4.Add("Zgj", WriteCommon.ConvertToJe(current.DicData["Zgj"]));
                        item.ListDicData.Add(item4);
                    }
                    else if (current.Fylb == "2.2.1.1")
                    {
                        // Fourth-level codes under "2.2.1" print as "1.1" and "1.2", dropping the
                        // "2.2." prefix.
                        item4 = new Dictionary<string, string>();
                        item4.Add("Fylb", "1.1");
                        item4.Add("Mc", current.Mc);
                        item4.Add("Hj", WriteCommon.ConvertToJe(current.Hj.ToString()));
                        item4.Add("Zgj", WriteCommon.ConvertToJe(current.DicData["Zgj"]));
                        item.ListDicData.Add(item4);
                    }
                    else if (current.Fylb == "2.2.1.2")
                    {
                        item4 = new Dictionary<string, string>();
                        item4.Add("Fylb", "1.2");
                        item4.Add("Mc", current.Mc);
                        item4.Add("Hj", WriteCommon.ConvertToJe(current.Hj.ToString()));
                        item4.Add("Zgj", WriteCommon.ConvertToJe(current.DicData["Zgj"]));
                        item.ListDicData.Add(item4);
                    }
                    else if (current.Fylb == "2.2.2")
                    {
                        item4 = new Dictionary<string, string>();
                        item4.Add("Fylb", "②");
                        item4.Add("Mc", current.Mc);
                        item4.Add("Hj", WriteCommon.ConvertToJe(current.Hj.ToString()));
                        item4.Add("Zgj", WriteCommon.ConvertToJe(current.DicData["Zgj"]));
                        item.ListDicData.Add(item4);
                    }
                    else if (current.Fylb == "2.2.3")
                    {
                        item4 = new Dictionary<string, string>();
                        item4.Add("Fylb", "③");
                        item4.Add("Mc", current.Mc);
                        item4.Add("Hj", WriteCommon.ConvertToJe(current.Hj.ToString()));
                        item4.Add("Zgj", WriteCommon.ConvertToJe(current.DicData["Zgj"]));
                        item.ListDicData.Add(item4);
                    }
                    else if (current.Fylb == "3")
                    {
                        item4 = new Dictionary<string, string>();
                        item4.Add("Fylb", "（三）");
                        item4.Add("Mc", current.Mc);
                        item4.Add("Hj", WriteCommon.ConvertToJe(current.Hj.ToString()));
                        item4.Add("Zgj", WriteCommon.ConvertToJe(current.DicData["Zgj"]));
                        item.ListDicData.Add(item4);
                    }
                    else if (current.Fylb == "3.1")
                    {
                        // Code "3.1" continues the parenthesised numbering after the two "2.x"
                        // codes, so it prints （3） rather than （1）.
                        item4 = new Dictionary<string, string>();
                        item4.Add("Fylb", "（3）");
                        item4.Add("Mc", current.Mc);
                        item4.Add("Hj", WriteCommon.ConvertToJe(current.Hj.ToString()));
                        item4.Add("Zgj", WriteCommon.ConvertToJe(current.DicData["Zgj"]));
                        item.ListDicData.Add(item4);
                    }
                    else if (current.Fylb == "3.2")
                    {
                        item4 = new Dictionary<string, string>();
                        item4.Add("Fylb", "（4）");
                        item4.Add("Mc", current.Mc);
                        item4.Add("Hj", WriteCommon.ConvertToJe(current.Hj.ToString()));
                        item4.Add("Zgj", WriteCommon.ConvertToJe(current.DicData["Zgj"]));
                        item.ListDicData.Add(item4);
                    }
                    else if (current.Fylb == "3.3")
                    {
                        item4 = new Dictionary<string, string>();
                        item4.Add("Fylb", "（5）");
                        item4.Add("Mc", current.Mc);
                        item4.Add("Hj", WriteCommon.ConvertToJe(current.Hj.ToString()));
                        item4.Add("Zgj", WriteCommon.ConvertToJe(current.DicData["Zgj"]));
                        item.ListDicData.Add(item4);
                    }
                    else if (current.Fylb == "3.4")
                    {
                        item4 = new Dictionary<string, string>();
                        item4.Add("Fylb", "（6）");
                        item4.Add("Mc", current.Mc);
                        item4.Add("Hj", WriteCommon.ConvertToJe(current.Hj.ToString()));
                        item4.Add("Zgj", WriteCommon.ConvertToJe(current.DicData["Zgj"]));
                        item.ListDicData.Add(item4);
                    }
                    else if (current.Fylb == "4")
                    {
                        // Codes "4" and "5" print as （四） and （五）.
                        item4 = new Dictionary<string, string>();
                        item4.Add("Fylb", "（四）");
                        item4.Add("Mc", current.Mc);
                        item4.Add("Hj", WriteCommon.ConvertToJe(current.Hj.ToString()));
                        item4.Add("Zgj", WriteCommon.ConvertToJe(current.DicData["Zgj"]));
                        item.ListDicData.Add(item4);
                    }
                    else if (current.Fylb == "5")
                    {
                        item4 = new Dictionary<string, string>();
                        item4.Add("Fylb", "（五）");
                        item4.Add("Mc", current.Mc);
                        item4.Add("Hj", WriteCommon.ConvertToJe(current.Hj.ToString()));
                        item4.Add("Zgj", WriteCommon.ConvertToJe(current.DicData["Zgj"]));
                        item.ListDicData.Add(item4);
                    }
                    else if (current.Fylb == "7")
                    {
                        // Code "7" prints as （六） and "8" as （七）. Because "6" produces no row, the
                        // printed numerals stay consecutive.
                        item4 = new Dictionary<string, string>();
                        item4.Add("Fylb", "（六）");
                        item4.Add("Mc", current.Mc);
                        item4.Add("Hj", WriteCommon.ConvertToJe(current.Hj.ToString()));
                        item4.Add("Zgj", WriteCommon.ConvertToJe(current.DicData["Zgj"]));
                        item.ListDicData.Add(item4);
                    }
                    else if (current.Fylb == "8")
                    {
                        item4 = new Dictionary<string, string>();
                        item4.Add("Fylb", "（七）");
                        item4.Add("Mc", current.Mc);
                        item4.Add("Hj", WriteCommon.ConvertToJe(current.Hj.ToString()));
                        item4.Add("Zgj", WriteCommon.ConvertToJe(current.DicData["Zgj"]));
                        item.ListDicData.Add(item4);
                    }
                    else if (current.Fylb == "6")
                    {
                        // Assignment rather than accumulation: if ListDwhz holds more than one "6"
                        // entry, the last one supplies both totals.
                        num = current.Hj;
                        // Convert.ToDecimal throws on a non-numeric "Zgj" here. As in the item
                        // sums in the other methods, "" is mapped to 0 before converting.
                        num3 = Convert.ToDecimal((current.DicData["Zgj"] == "") ? "0" : current.DicData["Zgj"]);
                    }
                }
            }
            // The totals use the lowercase keys zj and zgj, unlike the Hj and Zgj keys of the Fbfx
            // writers, so the template for this table must use these names.
            item.DicData = new Dictionary<string, string>();
            item.DicData.Add("zj", WriteCommon.ConvertToJe(num.ToString()));
            item.DicData.Add("zgj", WriteCommon.ConvertToJe(num3.ToString()));
            // The page subtitle is the fixed prefix followed by the project name gc.Mc.
            item.DicData.Add("SmallTitle", "工程名称：" + gc.Mc);
            list.Add(item);
            return list;
        }

        /// <summary>
        /// Builds the itemised works-and-measures table. It groups ListFbfx items under their
        /// WorType section headers with section subtotals, adds a works total, then lists measure
        /// items (XmType with Cslb 2) and adds a measures total. Header rows here carry no amounts.
        /// WriteFbfx_JALRIREN differs only in printing the section's own Hj/Zgj on the header.
        /// </summary>
        public static List<ReportData> WriteFbfx_JALRIREN_ZB(Dwgc gc, string args1, string args2)
        {
            // num8 and num10 hold the measures-only Hj and Zgj totals, filled only by the ListCsxm
            // loop.
            decimal num8 = 0M;
            decimal num10 = 0M;
            List<ReportData> list = new List<ReportData>();
            ReportData item = new ReportData
            {
                ListDicData = new List<Dictionary<string, string>>()
            };
            Dictionary<string, string> item2 = new Dictionary<string, string>();
            item.ListData = new List<string>();
            // Accumulators: num/num3 are the overall works-plus-measures totals, num5/num6 the
            // current section's subtotal (reset at each header), num7/num9 the works total, and
            // num9/num10 pair Zgj with the Hj sums num7/num8.
            decimal num = 0M;
            decimal num3 = 0M;
            decimal num5 = 0M;
            decimal num6 = 0M;
            decimal num7 = 0M;
            decimal num9 = 0M;
            // num11 is the running Xh item number. It starts at 1 and is shared by both loops, so
            // measures continue the works numbering: after 5 work items, the first measure is
            // numbered 6.
            int num11 = 1;
            // num12 counts section headers seen so far; it only suppresses a subtotal row before
            // the first header.
            int num12 = 0;
            using (List<QingBiaoData>.Enumerator enumerator = gc.ListFbfx.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    QingBiaoData current = enumerator.Current;
                    // Only WorType entries are treated as headers; every other entry, whatever its
                    // DataType, becomes a numbered item row.
                    if (current.DataType == EnumDataType.WorType)
                    {
                        // A section's subtotal is written when the next header arrives, so each
                        // subtotal sits under its own items. Trace: header A, items Hj 100 and 50,
                        // then header B gives a subtotal row of 150 before B's header, and num5 is
                        // reset to 0.
                        if (num12 > 0)
                        {
                            item2 = new Dictionary<string, string>();
                            item2.Add("Xh", "");
                            item2.Add("Bh", "");
                            item2.Add("Mc", "分部小计");
                            item2.Add("Xmtz", "分部小计");
                            item2.Add("Dw", "");
                            item2.Add("Sl", "");
                            item2.Add("Dj", "");
                            // The subtotal is rounded to 2 places by WriteCommon.MathRound, while
                            // item rows show their Hj unrounded through ConvertToJe.
                            item2.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(num5, 2).ToString()));
                            item2.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(num6, 2).ToString()));
                            item.ListDicData.Add(item2);
                            // The caption is recorded in ListData alongside the row.
                            item.ListData.Add("分部小计");
                            // Only the section sums are reset here; the works and overall totals
                            // keep accumulating across sections.
                            num5 = 0M;
                            num6 = 0M;
                        }
                        item2 = new Dictionary<string, string>();
                        item2.Add("Xh", "");
                        item2.Add("Bh", "");
                        item2.Add("Mc", current.Mc);
                        item2.Add("Xmtz", current.Mc);
                        item2.Add("Dw", "");
                        item2.Add("Sl", "");
                        item2.Add("Dj", "");
                        item2.Add("Hj", "");
                        item2.Add("Zgj", "");
                        item.ListDicData.Add(item2);
                        item.ListData.Add(current.Mc);
                        num12++;
                    }
                    else
                    {
                        item2 = new Dictionary<string, string>();
                        Dictionary<string, string> dictionary2 = item2;
                        string key = "Xh";
                        // Post-increment: the row takes the current number and the counter then
                        // advances for the next item.
                        int num14 = num11++;
                        dictionary2.Add(key, num14.ToString());
                        item2.Add("Bh", current.Bh);
                        item2.Add("Mc", current.Mc);
                        item2.Add("Xmtz", current.Xmtz);
                        item2.Add("Dw", current.Dw);
                        item2.Add("Sl", WriteCommon.ConvertToJe(current.Sl.ToString()));
                        item2.Add("Dj", WriteCommon.ConvertToJe(current.Dj.ToString()));
                        item2.Add("Hj", WriteCommon.ConvertToJe(current.Hj.ToString()));
                        item2.Add("Zgj", WriteCommon.ConvertToJe(current.DicData["Zgj"]));
                        item.ListDicData.Add(item2);
                        // Each item's Hj is added to three sums at once: the section (num5), the
                        // overall total (num) and the works total (num7).
                        num5 += current.Hj;
                        // The same Zgj string is converted for each of the three Zgj sums, so the
                        // section, overall and works Zgj totals stay consistent with each other.
                        num6 += WriteCommon.ConvertToDecimal((current.DicData["Zgj"] == "") ? "0" : current.DicData["Zgj"]);
                        num += current.Hj;
                        num3 += WriteCommon.ConvertToDecimal((current.DicData["Zgj"] == "") ? "0" : current.DicData["Zgj"]);
                        num7 += current.Hj;
                        num9 += WriteCommon.ConvertToDecimal((current.DicData["Zgj"] == "") ? "0" : current.DicData["Zgj"]);
                    }
                }
            }
            // This closes the last section. If ListFbfx has items but no WorType header, it still
            // writes one subtotal holding their sum; if ListFbfx is empty, the subtotal is 0.
            item2 = new Dictionary<string, string>();
            item2.Add("Xh", "");
            item2.Add("Bh", "");
            item2.Add("Mc", "分部小计");
            item2.Add("Xmtz", "分部小计");
            item2.Add("Dw", "");
            item2.Add("Sl", "");
            item2.Add("Dj", "");
            item2.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(num5, 2).ToString()));
            item2.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(num6, 2).ToString()));
            item.ListDicData.Add(item2);
            // The works total equals the sum of every item row in ListFbfx, which is also the sum
            // of all the section subtotals.
            item2 = new Dictionary<string, string>();
            item2.Add("Xh", "");
            item2.Add("Bh", "");
            item2.Add("Mc", "分部分项合计");
            item2.Add("Xmtz", "分部分项合计");
            item2.Add("Dw", "");
            item2.Add("Sl", "");
            item2.Add("Dj", "");
            item2.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(num7, 2).ToString()));
            item2.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(num9, 2).ToString()));
            item.ListDicData.Add(item2);
            item.ListData.Add("分部分项合计");
            // Only ListCsxm entries with DataType XmType and Cslb 2 are listed; all other entries,
            // including any headers, are skipped entirely. The query is evaluated lazily as the
            // loop advances.
            using (IEnumerator<QingBiaoData> enumerator2 = (from p in gc.ListCsxm
                                                            where (p.DataType == EnumDataType.XmType) && (p.Cslb == 2)
                                                            select p).GetEnumerator())
            {
                while (enumerator2.MoveNext())
                {
                    QingBiaoData current = enumerator2.Current;
                    item2 = new Dictionary<string, string>();
                    Dictionary<string, string> dictionary3 = item2;
                    string str6 = "Xh";
                    // Numbering continues from the works loop because num11 is not reset between
                    // the loops.
                    int num15 = num11++;
                    dictionary3.Add(str6, num15.ToString());
                    item2.Add("Bh", current.Bh);
                    item2.Add("Mc", current.Mc);
                    item2.Add("Xmtz", current.Xmtz);
                    item2.Add("Dw", current.Dw);
                    item2.Add("Sl", WriteCommon.ConvertToJe(current.Sl.ToString()));
                    item2.Add("Dj", WriteCommon.ConvertToJe(current.Dj.ToString()));
                    item2.Add("Hj", WriteCommon.ConvertToJe(current.Hj.ToString()));
                    item2.Add("Zgj", WriteCommon.ConvertToJe(current.DicData["Zgj"]));
                    item.ListDicData.Add(item2);
                    // Measures feed the overall totals and the measures totals, but not the
                    // section sums, so the last works subtotal is already final.
                    num += current.Hj;
                    num3 += WriteCommon.ConvertToDecimal((current.DicData["Zgj"] == "") ? "0" : current.DicData["Zgj"]);
                    num8 += current.Hj;
                    num10 += WriteCommon.ConvertToDecimal((current.DicData["Zgj"] == "") ? "0" : current.DicData["Zgj"]);
                }
            }
            // When no measure matches the filter, this total row still appears, with 0.
            item2 = new Dictionary<string, string>();
            item2.Add("Xh", "");
            item2.Add("Bh", "");
            item2.Add("Mc", "措施项目合计");
            item2.Add("Xmtz", "措施项目合计");
            item2.Add("Dw", "");
            item2.Add("Sl", "");
            item2.Add("Dj", "");
            item2.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(num8, 2).ToString()));
            item2.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(num10, 2).ToString()));
            item.ListDicData.Add(item2);
            item.ListData.Add("措施项目合计");
            // The page Hj and Zgj are rounded once from the unrounded overall sums. They are not
            // the sum of the two rounded totals shown above, so the figures can differ in the last
            // place.
            item.DicData = new Dictionary<string, string>();
            item.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(num, 2).ToString()));
            item.DicData.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(num3, 2).ToString()));
            // The subtitle uses the same prefix plus gc.Mc as the summary table.
            item.DicData.Add("SmallTitle", "工程名称：" + gc.Mc);
            list.Add(item);
            return list;
        }

        /// <summary>
        /// Same layout and totals as WriteFbfx_JALRIREN_ZB, except that section header rows also show
        /// the section's own Hj and Zgj.
        /// </summary>
        public static List<ReportData> WriteFbfx_JALRIREN(Dwgc gc, string args1, string args2)
        {
            // Measures-only Hj and Zgj totals, as in WriteFbfx_JALRIREN_ZB.
            decimal num8 = 0M;
            decimal num10 = 0M;
            List<ReportData> list = new List<ReportData>();
            ReportData item = new ReportData
            {
                ListDicData = new List<Dictionary<string, string>>()
            };
            Dictionary<string, string> item2 = new Dictionary<string, string>();
            item.ListData = new List<string>();
            decimal num = 0M;
            decimal num3 = 0M;
            decimal num5 = 0M;
            decimal num6 = 0M;
            decimal num7 = 0M;
            decimal num9 = 0M;
            // This running item number is shared by the works and measures loops, so numbering
            // runs on from one into the other.
            int num11 = 1;
            // This header count exists only so that no subtotal is written before the first
            // section.
            int num12 = 0;
            using (List<QingBiaoData>.Enumerator enumerator = gc.ListFbfx.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    QingBiaoData current = enumerator.Current;
                    if (current.DataType == EnumDataType.WorType)
                    {
                        // As in the ZB variant, the previous section's subtotal is written just
                        // before the next header and its sums are reset.
                        if (num12 > 0)
                        {
                            item2 = new Dictionary<string, string>();
                            item2.Add("Xh", "");
                            item2.Add("Bh", "");
                            item2.Add("Mc", "分部小计");
                            item2.Add("Xmtz", "分部小计");
                            item2.Add("Dw", "");
                            item2.Add("Sl", "");
                            item2.Add("Dj", "");
                            // The subtotal is rounded to 2 places from the summed item Hj values
                            // of the section.
                            item2.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(num5, 2).ToString()));
                            item2.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(num6, 2).ToString()));
                            item.ListDicData.Add(item2);
                            item.ListData.Add("分部小计");
                            num5 = 0M;
                            num6 = 0M;
                        }
                        item2 = new Dictionary<string, string>();
                        item2.Add("Xh", "");
                        item2.Add("Bh", "");
                        item2.Add("Mc", current.Mc);
                        item2.Add("Xmtz", current.Mc);
                        item2.Add("Dw", "");
                        item2.Add("Sl", "");
                        item2.Add("Dj", "");
                        // The header shows the section entry's own Hj, read from the data. The
                        // subtotal row below is summed from the items, so the two figures are
                        // computed independently of each other.
                        item2.Add("Hj", WriteCommon.ConvertToJe(current.Hj.ToString()));
                        // The header's Zgj string goes to ConvertToJe as is, without the "" to 0
                        // mapping used for the sums.
                        item2.Add("Zgj", WriteCommon.ConvertToJe(current.DicData["Zgj"]));
                        item.ListDicData.Add(item2);
                        item.ListData.Add(current.Mc);
                        num12++;
                    }
                    else
                    {
                        item2 = new Dictionary<string, string>();
                        Dictionary<string, string> dictionary2 = item2;
                        string key = "Xh";
                        // The item takes the current number and then advances the shared counter.
                        int num14 = num11++;
                        dictionary2.Add(key, num14.ToString());
                        item2.Add("Bh", current.Bh);
                        item2.Add("Mc", current.Mc);
                        item2.Add("Xmtz", current.Xmtz);
                        item2.Add("Dw", current.Dw);
                        item2.Add("Sl", WriteCommon.ConvertToJe(current.Sl.ToString()));
                        item2.Add("Dj", WriteCommon.ConvertToJe(current.Dj.ToString()));
                        item2.Add("Hj", WriteCommon.ConvertToJe(current.Hj.ToString()));
                        item2.Add("Zgj", WriteCommon.ConvertToJe(current.DicData["Zgj"]));
                        item.ListDicData.Add(item2);
                        // Item amounts go into the section, overall and works sums; headers add
                        // nothing to any sum, so a section's own Hj never counts twice.
                        num5 += current.Hj;
                        num6 += WriteCommon.ConvertToDecimal((current.DicData["Zgj"] == "") ? "0" : current.DicData["Zgj"]);
                        num += current.Hj;
                        num3 += WriteCommon.ConvertToDecimal((current.DicData["Zgj"] == "") ? "0" : current.DicData["Zgj"]);
                        num7 += current.Hj;
                        num9 += WriteCommon.ConvertToDecimal((current.DicData["Zgj"] == "") ? "0" : current.DicData["Zgj"]);
                    }
                }
            }
            // The final section's subtotal is not triggered by a following header, so it is
            // written after the loop. It is omitted from ListData, as in WriteFbfx_JALRIREN_ZB.
            item2 = new Dictionary<string, string>();
            item2.Add("Xh", "");
            item2.Add("Bh", "");
            item2.Add("Mc", "分部小计");
            item2.Add("Xmtz", "分部小计");
            item2.Add("Dw", "");
            item2.Add("Sl", "");
            item2.Add("Dj", "");
            // With no WorType header in ListFbfx, all items fall into this single subtotal.
            item2.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(num5, 2).ToString()));
            item2.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(num6, 2).ToString()));
            item.ListDicData.Add(item2);
            item2 = new Dictionary<string, string>();
            item2.Add("Xh", "");
            item2.Add("Bh", "");
            item2.Add("Mc", "分部分项合计");
            item2.Add("Xmtz", "分部分项合计");
            item2.Add("Dw", "");
            item2.Add("Sl", "");
            item2.Add("Dj", "");
            // The works total equals the sum of all ListFbfx item rows and ignores the header
            // amounts shown above.
            item2.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(num7, 2).ToString()));
            item2.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(num9, 2).ToString()));
            item.ListDicData.Add(item2);
            item.ListData.Add("分部分项合计");
            // The measures filter matches WriteFbfx_JALRIREN_ZB: XmType with Cslb 2 only.
            using (IEnumerator<QingBiaoData> enumerator2 = (from p in gc.ListCsxm
                                                            where (p.DataType == EnumDataType.XmType) && (p.Cslb == 2)
                                                            select p).GetEnumerator())
            {
                while (enumerator2.MoveNext())
                {
                    QingBiaoData current = enumerator2.Current;
                    item2 = new Dictionary<string, string>();
                    Dictionary<string, string> dictionary3 = item2;
                    string str6 = "Xh";
                    int num15 = num11++;
                    dictionary3.Add(str6, num15.ToString());
                    item2.Add("Bh", current.Bh);
                    item2.Add("Mc", current.Mc);
                    item2.Add("Xmtz", current.Xmtz);
                    item2.Add("Dw", current.Dw);
                    item2.Add("Sl", WriteCommon.ConvertToJe(current.Sl.ToString()));
                    item2.Add("Dj", WriteCommon.ConvertToJe(current.Dj.ToString()));
                    item2.Add("Hj", WriteCommon.ConvertToJe(current.Hj.ToString()));
                    item2.Add("Zgj", WriteCommon.ConvertToJe(current.DicData["Zgj"]));
                    item.ListDicData.Add(item2);
                    // Measures add only to the overall and measures totals.
                    num += current.Hj;
                    num3 += WriteCommon.ConvertToDecimal((current.DicData["Zgj"] == "") ? "0" : current.DicData["Zgj"]);
                    num8 += current.Hj;
                    num10 += WriteCommon.ConvertToDecimal((current.DicData["Zgj"] == "") ? "0" : current.DicData["Zgj"]);
                }
            }
            item2 = new Dictionary<string, string>();
            item2.Add("Xh", "");
            item2.Add("Bh", "");
            item2.Add("Mc", "措施项目合计");
            item2.Add("Xmtz", "措施项目合计");
            item2.Add("Dw", "");
            item2.Add("Sl", "");
            item2.Add("Dj", "");
            // The measures total is 0 when no ListCsxm entry passes the filter.
            item2.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(num8, 2).ToString()));
            item2.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(num10, 2).ToString()));
            item.ListDicData.Add(item2);
            item.ListData.Add("措施项目合计");
            item.DicData = new Dictionary<string, string>();
            // The page totals are rounded once from the full works-plus-measures sums, not built
            // from the rounded totals shown in the rows.
            item.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(num, 2).ToString()));
            item.DicData.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(num3, 2).ToString()));
            item.DicData.Add("SmallTitle", "工程名称：" + gc.Mc);
            list.Add(item);
            return list;
        }
    }
}
