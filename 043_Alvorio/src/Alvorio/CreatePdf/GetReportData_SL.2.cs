/*
 * Builds the row data for a priced breakdown report, one TableContext per group selected from
 * gc.ListFbfx. When gc.ListRcjhzMx has entries, each group's ListRcj lines are matched to it by
 * RcjId, priced, and summed into three category subtotals. These subtotals are then combined with
 * amounts stored in the group's DicData into nested totals. Each table gets header values and
 * seventeen summary rows, with detail rows for matching lines inserted after four of those rows.
 * When that list is empty, a second selection of groups gets the same seventeen rows with blank
 * amounts. Rows appear in the order they are added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Alvorio.CreatePdf;
using DataBaseInterFace;
using DataBaseInterFace.Model;
using Alvorio.ImportMem;
using iTextSharp.text.pdf;
using System.Data;
using Ionic.Zlib;
using Ionic.Zip;
using System.Xml.Serialization;
using iTextSharp.text;
using ReportModels2;

namespace Alvorio.CreatePdf
{
    internal partial class GetReportData_SL
    {


        /// <summary>
        /// Returns one TableContext per selected group, and both branches use args1 as the Bh
        /// filter. NoInlining stops the JIT from inlining this method into its callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<TableContext> GetReportData_JzgcDjJs_SL(Dwgc gc, string args1, string args2)
        {
            // Both branches append to this one result list and return it. It comes back empty when
            // no group passes the filter of the branch that runs.
            List<TableContext> list = new List<TableContext>();
            // The branch is chosen once per call. A non-empty gc.ListRcjhzMx returns from inside
            // this block after pricing, so the blank-row branch below runs only when that list is
            // empty. The pricing code needs the list because every line is looked up in it by
            // RcjId.
            if (gc.ListRcjhzMx.Count != 0)
            {
                // Groups are picked by the IsDataTypeTwoFirst predicate and by Bh passing
                // StartsWithEx with args1. ToList fixes the selection before the loop starts. The
                // empty-list branch tests Bh.Contains instead, so the two branches can pick
                // different groups for the same args1.
                List<QingBiaoData> list2 = gc.ListFbfx.Where(PredicateCache.Instance.IsDataTypeTwoFirst).Where((QingBiaoData t) => t.Bh.StartsWithEx(args1)).ToList();
                {
                    // Each selected group yields exactly one TableContext. It is added at the end
                    // of the loop body, so the tables keep the order of the filtered list.
                    foreach (QingBiaoData fb in list2)
                    {
                        // These three per-group subtotals are reset for every group. value
                        // collects lines whose Rcjlb equals text 14194, value2 collects those of
                        // text 14214, and value3 collects those of text 18910. Each test is
                        // checked on its own for every line.
                        decimal value = 0.0m;
                        decimal value2 = 0.0m;
                        decimal value3 = 0.0m;
                        // This first pass only accumulates the subtotals and adds no rows. Later
                        // passes walk the same ListRcj again to emit detail rows under the
                        // matching summary rows.
                        if (fb.ListRcj.Count != 0)
                        {
                            using (List<QingBiaoData>.Enumerator enumerator2 = fb.ListRcj.GetEnumerator())
                            {
                                while (enumerator2.MoveNext())
                                {
                                    QingBiaoData fk = enumerator2.Current;
                                    // The group-level field 27454 selects where a line's unit
                                    // price comes from. It depends only on fb, so it has the same
                                    // value for every line of the group, even though each pass
                                    // reads it again per line.
                                    string text = fb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27454)];
                                    // Lines with an empty RcjId are skipped entirely. They add to
                                    // no subtotal and, because every later pass has the same test,
                                    // never appear as a detail row.
                                    if (!(fk.RcjId == ""))
                                    {
                                        // FirstOrDefault takes the first summary entry with the
                                        // same RcjId, so any later duplicates in gc.ListRcjhzMx
                                        // are ignored. The match is read right away, which means
                                        // every non-empty RcjId in the group is expected to be
                                        // present in that list. The search is linear and is
                                        // repeated in every pass.
                                        QingBiaoData qingBiaoData = gc.ListRcjhzMx.Where((QingBiaoData t) => t.RcjId == fk.RcjId).FirstOrDefault();
                                        // The category, unit and the two flag fields 27468 and
                                        // 27486 all come from the matched summary entry, not from
                                        // the group's own line fk.
                                        string Rcjlb = qingBiaoData.Rcjlb;
                                        string Dw = qingBiaoData.Dw;
                                        string text2 = qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27468)];
                                        string text3 = qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27486)];
                                        // The quantity comes from the line itself under key 20646.
                                        // An empty string is replaced by the fixed text 12942
                                        // before Convert.ToDecimal. Any other non-numeric text
                                        // makes Convert.ToDecimal throw, which ends the whole
                                        // call. Most numeric fields read below use the same
                                        // empty-string fallback.
                                        decimal num = Convert.ToDecimal((fk.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20646)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : fk.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20646)]);
                                        decimal num2 = 0.0m;
                                        decimal num3 = 0.0m;
                                        // Price selection works as follows. When the group's field
                                        // 27454 equals text 11444, num2 is the matched entry's Dj;
                                        // otherwise num2 is the entry's field 12424. For example,
                                        // quantity 3 with a price of 4.5 from whichever source
                                        // applies gives 13.5 in the category checks below.
                                        if (text == Resources.NativeCryptoHelper.DecryptPayloadText(11444))
                                        {
                                            num2 = Convert.ToDecimal((qingBiaoData.Dj.ToString() == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : qingBiaoData.Dj.ToString());
                                        }
                                        else
                                        {
                                            num2 = Convert.ToDecimal((qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12424)].ToString() == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12424)].ToString());
                                        }
                                        // num3 is the 12424 price whatever the 11444 switch says,
                                        // and only the first category uses it. So for a group
                                        // whose field 27454 equals 11444, value is priced from a
                                        // different source than value2 and value3.
                                        num3 = Convert.ToDecimal((qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12424)].ToString() == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : qingBiaoData.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12424)].ToString());
                                        // The first category has no unit or flag exclusions: every
                                        // line with this Rcjlb adds num3 times quantity. For
                                        // example, quantity 2 at a 12424 price of 7.25 adds 14.50
                                        // to value.
                                        if (Rcjlb == Resources.NativeCryptoHelper.DecryptPayloadText(14194))
                                        {
                                            decimal num4 = num3 * num;
                                            value += num4;
                                        }
                                        // The second category excludes lines whose unit is 27498,
                                        // and lines where either flag field 27468 or 27486 equals
                                        // 11482. The amount uses num2, so it follows the price
                                        // switch. Lines whose 27468 flag equals 11482 are listed
                                        // instead in the detail pass that follows the value17 row.
                                        if (Rcjlb == Resources.NativeCryptoHelper.DecryptPayloadText(14214) && Dw != Resources.NativeCryptoHelper.DecryptPayloadText(27498) && text2 != Resources.NativeCryptoHelper.DecryptPayloadText(11482) && text3 != Resources.NativeCryptoHelper.DecryptPayloadText(11482))
                                        {
                                            decimal num5 = num2 * num;
                                            value2 += num5;
                                        }
                                        // The third category excludes two units, 27498 and 27506.
                                        // Unit 27498 is also excluded from the second category,
                                        // and lines with that unit are the ones listed in the
                                        // detail pass after the value row.
                                        if (Rcjlb == Resources.NativeCryptoHelper.DecryptPayloadText(18910) && Dw != Resources.NativeCryptoHelper.DecryptPayloadText(27498) && Dw != Resources.NativeCryptoHelper.DecryptPayloadText(27506))
                                        {
                                            decimal num6 = num2 * num;
                                            value3 += num6;
                                        }
                                    }
                                }
                            }
                        }
                        // value10 and value11 are amounts already stored on the group in fields
                        // 27516 and 27530, not recomputed from lines. Both enter the totals
                        // alongside the three line subtotals.
                        decimal value10 = Convert.ToDecimal((fb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27516)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : fb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27516)]);
                        decimal value11 = Convert.ToDecimal((fb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27530)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : fb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27530)]);
                        // num7 adds the three line subtotals and value11. For example, value 100,
                        // value2 50, value3 30 and value11 20 give num7 = 200.
                        decimal num7 = value + value2 + value3 + value11;
                        // num8 stacks value10 on num7. Continuing the example, value10 of 10 makes
                        // num8 = 210.
                        decimal num8 = value10 + num7;
                        // The stored group fields 27540, 27554 and 27572 feed the next level of
                        // the total: value12 on its own, and num9 as the sum of the other two.
                        decimal value12 = Convert.ToDecimal((fb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27540)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : fb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27540)]);
                        decimal value13 = Convert.ToDecimal((fb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27554)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : fb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27554)]);
                        decimal value14 = Convert.ToDecimal((fb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27572)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : fb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27572)]);
                        decimal num9 = value13 + value14;
                        decimal value15 = Convert.ToDecimal((fb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27590)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : fb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27590)]);
                        decimal value16 = Convert.ToDecimal((fb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20818)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : fb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20818)]);
                        decimal value17 = Convert.ToDecimal((fb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(24928)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : fb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(24928)]);
                        decimal value18 = Convert.ToDecimal((fb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(24556)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : fb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(24556)]);
                        decimal value19 = Convert.ToDecimal((fb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27600)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : fb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27600)]);
                        decimal value20 = Convert.ToDecimal((fb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27612)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : fb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27612)]);
                        // num10 is the sum of stored fields 27600 and 27612, and it is shown as
                        // one row further down.
                        decimal num10 = value19 + value20;
                        // value21 stacks the computed num8 with stored amounts: num8 + value12 +
                        // num9 + num10. Continuing the example, num8 210, value12 5, num9 3 and
                        // num10 2 give 220. This value21 is the amount in the first summary row.
                        decimal value21 = num8 + value12 + num9 + num10;
                        // value22 adds the four stored fields value15 through value18 to value21,
                        // so with each at 1 the example reaches 224. It appears in the
                        // next-to-last row. The last row shows the group's stored field 12366
                        // unchanged, so the two can differ.
                        decimal value22 = value21 + value15 + value16 + value17 + value18;
                        // Both maps must be set before the lines below add to them through
                        // GetRowMap and GetRowMaps. The row map holds header values for the whole
                        // table, and the row-maps list holds the table rows in display order.
                        TableContext item = new TableContext();
                        item.SetRowMap(new Dictionary<string, string>());
                        item.SetRowMaps(new List<Dictionary<string, string>>());
                        // The header holds fb.Mc under key 12252 and fb.Bh under key 12214. Key
                        // 21964 is the fixed text 27626 joined with the group's field 21952.
                        // Dictionary.Add throws on a repeated key, so each header key can be added
                        // only once per table.
                        item.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), fb.Mc);
                        item.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), fb.Bh);
                        item.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(21964), Resources.NativeCryptoHelper.DecryptPayloadText(27626) + fb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(21952)]);
                        // Every row dictionary uses the same seven keys in the same order: 11678,
                        // 12252, 12290, 12328, 20646, 12366 and 18930. Summary rows put a fixed
                        // label pair in the first two keys, the text 27654 under 12328 and the
                        // amount under 18930. The 12290, 20646 and 12366 columns stay empty unless
                        // a row needs them.
                        Dictionary<string, string> dictionary = new Dictionary<string, string>();
                        dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(17162));
                        dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(27640));
                        dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12290), "");
                        dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), Resources.NativeCryptoHelper.DecryptPayloadText(27654));
                        dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), "");
                        dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), "");
                        // Amounts are rounded to two places with Math.Round before ConvertToJe
                        // formats the text. For decimal values, that overload rounds a midpoint to
                        // the even digit. For example, 220.125 becomes 220.12, not 220.13.
                        dictionary.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(Math.Round(value21, 2).ToString()));
                        item.GetRowMaps().Add(dictionary);
                        // The second summary row carries num8: it includes value10 but none of the
                        // stored amounts added to the total after it.
                        Dictionary<string, string> dictionary2 = new Dictionary<string, string>();
                        dictionary2.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(23918));
                        dictionary2.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(27660));
                        dictionary2.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12290), "");
                        dictionary2.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), Resources.NativeCryptoHelper.DecryptPayloadText(27654));
                        dictionary2.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), "");
                        dictionary2.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), "");
                        dictionary2.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(Math.Round(num8, 2).ToString()));
                        item.GetRowMaps().Add(dictionary2);
                        // The third row carries num7. Its first column uses id 14194, the same id
                        // the first-pass test compares Rcjlb against.
                        Dictionary<string, string> dictionary3 = new Dictionary<string, string>();
                        dictionary3.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(14194));
                        dictionary3.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(27670));
                        dictionary3.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12290), "");
                        dictionary3.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), Resources.NativeCryptoHelper.DecryptPayloadText(27654));
                        dictionary3.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), "");
                        dictionary3.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), "");
                        dictionary3.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(Math.Round(num7, 2).ToString()));
                        item.GetRowMaps().Add(dictionary3);
                        // The fourth row carries value, the first-category subtotal. The detail
                        // rows from the next pass follow it directly.
                        Dictionary<string, string> dictionary4 = new Dictionary<string, string>();
                        dictionary4.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(18738));
                        dictionary4.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(20710));
                        dictionary4.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12290), "");
                        dictionary4.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), Resources.NativeCryptoHelper.DecryptPayloadText(27654));
                        dictionary4.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), "");
                        dictionary4.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), "");
                        dictionary4.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(Math.Round(value, 2).ToString()));
                        item.GetRowMaps().Add(dictionary4);
                        // This is the detail pass under the value row. Lines are chosen only by
                        // unit 27498, with no category test, and priced with field 12424 whatever
                        // the 11444 switch says. So the listed amounts need not add up to the
                        // value shown above.
                        if (fb.ListRcj.Count != 0)
                        {
                            using (List<QingBiaoData>.Enumerator enumerator2 = fb.ListRcj.GetEnumerator())
                            {
                                while (enumerator2.MoveNext())
                                {
                                    QingBiaoData fk2 = enumerator2.Current;
                                    string text4 = fb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27454)];
                                    if (!(fk2.RcjId == ""))
                                    {
                                        // This is the same RcjId lookup as in the first pass, so a
                                        // line resolves to the same matched entry in every pass.
                                        QingBiaoData qingBiaoData2 = gc.ListRcjhzMx.Where((QingBiaoData t) => t.RcjId == fk2.RcjId).FirstOrDefault();
                                        string Dw2 = qingBiaoData2.Dw;
                                        decimal num12 = Convert.ToDecimal((fk2.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20646)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : fk2.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20646)]);
                                        decimal num13 = 0.0m;
                                        // The detail price here always comes from field 12424 of
                                        // the matched entry, the same source the first category is
                                        // summed with.
                                        num13 = Convert.ToDecimal((qingBiaoData2.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12424)].ToString() == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : qingBiaoData2.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12424)].ToString());
                                        if (Dw2 == Resources.NativeCryptoHelper.DecryptPayloadText(27498))
                                        {
                                            Dictionary<string, string> dictionary5 = new Dictionary<string, string>();
                                            dictionary5.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), "");
                                            // Detail rows leave the first column empty and fill
                                            // the others from the matched entry: its Mc, its field
                                            // 22160 and its unit, then quantity, price and amount.
                                            dictionary5.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), qingBiaoData2.Mc);
                                            dictionary5.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12290), qingBiaoData2.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22160)]);
                                            dictionary5.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), Dw2);
                                            // The quantity is formatted without rounding, so it
                                            // keeps whatever decimal places the source text had.
                                            // Price and amount are each rounded to two places.
                                            dictionary5.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(num12.ToString()));
                                            dictionary5.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(Math.Round(num13, 2).ToString()));
                                            // The amount multiplies the unrounded price by the
                                            // quantity and rounds once. For example, price 2.505
                                            // and quantity 4 give 10.020, shown as 10.02, while
                                            // the price column shows 2.50 after midpoint-to-even
                                            // rounding. Rounding the price first would have given
                                            // 10.00.
                                            dictionary5.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(Math.Round(num13 * num12, 2).ToString()));
                                            item.GetRowMaps().Add(dictionary5);
                                        }
                                    }
                                }
                            }
                        }
                        // This summary row carries value2. Its detail rows come from the pass that
                        // follows.
                        Dictionary<string, string> dictionary6 = new Dictionary<string, string>();
                        dictionary6.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(18762));
                        dictionary6.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(20720));
                        dictionary6.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12290), "");
                        dictionary6.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), Resources.NativeCryptoHelper.DecryptPayloadText(27654));
                        dictionary6.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), "");
                        dictionary6.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), "");
                        dictionary6.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(Math.Round(value2, 2).ToString()));
                        item.GetRowMaps().Add(dictionary6);
                        // The third pass lists second-category lines. It reads the category from a
                        // dictionary field (12562), not Rcjlb, and it checks both flag fields used
                        // at 72. So the rows can differ from what value2 summed.
                        if (fb.ListRcj.Count != 0)
                        {
                            using (List<QingBiaoData>.Enumerator enumerator2 = fb.ListRcj.GetEnumerator())
                            {
                                while (enumerator2.MoveNext())
                                {
                                    QingBiaoData fk3 = enumerator2.Current;
                                    string text5 = fb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27454)];
                                    if (!(fk3.RcjId == ""))
                                    {
                                        QingBiaoData qingBiaoData3 = gc.ListRcjhzMx.Where((QingBiaoData t) => t.RcjId == fk3.RcjId).FirstOrDefault();
                                        // text6 is the category as stored in field 12562 of the
                                        // matched entry, read separately from the Rcjlb property
                                        // that the sum used.
                                        string text6 = qingBiaoData3.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12562)];
                                        string text7 = qingBiaoData3.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27468)];
                                        string Dw3 = qingBiaoData3.Dw;
                                        decimal num14 = Convert.ToDecimal((fk3.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20646)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : fk3.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20646)]);
                                        decimal num15 = 0.0m;
                                        // This pass uses the same 11444 price switch as the
                                        // second-category sum. So each listed row uses the price
                                        // that value2 would use for that line.
                                        if (text5 == Resources.NativeCryptoHelper.DecryptPayloadText(11444))
                                        {
                                            num15 = Convert.ToDecimal((qingBiaoData3.Dj.ToString() == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : qingBiaoData3.Dj.ToString());
                                        }
                                        else
                                        {
                                            num15 = Convert.ToDecimal((qingBiaoData3.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12424)].ToString() == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : qingBiaoData3.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12424)].ToString());
                                        }
                                        if (text6 == Resources.NativeCryptoHelper.DecryptPayloadText(14214) && Dw3 != Resources.NativeCryptoHelper.DecryptPayloadText(27498) && text7 != Resources.NativeCryptoHelper.DecryptPayloadText(11482) && qingBiaoData3.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27486)] != Resources.NativeCryptoHelper.DecryptPayloadText(11482))
                                        {
                                            Dictionary<string, string> dictionary7 = new Dictionary<string, string>();
                                            dictionary7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), "");
                                            dictionary7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), qingBiaoData3.Mc);
                                            dictionary7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12290), qingBiaoData3.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22160)]);
                                            dictionary7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), Dw3);
                                            dictionary7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(num14.ToString()));
                                            dictionary7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(Math.Round(num15, 2).ToString()));
                                            dictionary7.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(Math.Round(num15 * num14, 2).ToString()));
                                            item.GetRowMaps().Add(dictionary7);
                                        }
                                    }
                                }
                            }
                        }
                        // This summary row carries value3, and the detail pass for the third
                        // category follows it.
                        Dictionary<string, string> dictionary8 = new Dictionary<string, string>();
                        dictionary8.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(18772));
                        dictionary8.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(27684));
                        dictionary8.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12290), "");
                        dictionary8.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), Resources.NativeCryptoHelper.DecryptPayloadText(27654));
                        dictionary8.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), "");
                        dictionary8.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), "");
                        dictionary8.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(Math.Round(value3, 2).ToString()));
                        item.GetRowMaps().Add(dictionary8);
                        // This is the detail pass for the third category. Like the pass above, it
                        // reads the category from field 12562 rather than Rcjlb. Its unit
                        // exclusions, 27498 and 27506, match those used when summing value3, and
                        // prices follow the 11444 switch.
                        if (fb.ListRcj.Count != 0)
                        {
                            using (List<QingBiaoData>.Enumerator enumerator2 = fb.ListRcj.GetEnumerator())
                            {
                                while (enumerator2.MoveNext())
                                {
                                    QingBiaoData fk4 = enumerator2.Current;
                                    string text8 = fb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27454)];
                                    if (!(fk4.RcjId == ""))
                                    {
                                        QingBiaoData qingBiaoData4 = gc.ListRcjhzMx.Where((QingBiaoData t) => t.RcjId == fk4.RcjId).FirstOrDefault();
                                        string text9 = qingBiaoData4.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12562)];
                                        string Dw4 = qingBiaoData4.Dw;
                                        decimal num16 = Convert.ToDecimal((fk4.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20646)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : fk4.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20646)]);
                                        decimal num17 = 0.0m;
                                        if (text8 == Resources.NativeCryptoHelper.DecryptPayloadText(11444))
                                        {
                                            num17 = Convert.ToDecimal((qingBiaoData4.Dj.ToString() == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : qingBiaoData4.Dj.ToString());
                                        }
                                        else
                                        {
                                            num17 = Convert.ToDecimal((qingBiaoData4.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12424)].ToString() == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : qingBiaoData4.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12424)].ToString());
                                        }
                                        if (text9 == Resources.NativeCryptoHelper.DecryptPayloadText(18910) && Dw4 != Resources.NativeCryptoHelper.DecryptPayloadText(27498) && Dw4 != Resources.NativeCryptoHelper.DecryptPayloadText(27506))
                                        {
                                            Dictionary<string, string> dictionary9 = new Dictionary<string, string>();
                                            dictionary9.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), "");
                                            dictionary9.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), qingBiaoData4.Mc);
                                            dictionary9.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12290), qingBiaoData4.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22160)]);
                                            dictionary9.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), Dw4);
                                            dictionary9.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(num16.ToString()));
                                            dictionary9.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(Math.Round(num17, 2).ToString()));
                                            dictionary9.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(Math.Round(num17 * num16, 2).ToString()));
                                            item.GetRowMaps().Add(dictionary9);
                                        }
                                    }
                                }
                            }
                        }
                        // This row carries value11, the stored group amount that was folded into
                        // num7.
                        Dictionary<string, string> dictionary10 = new Dictionary<string, string>();
                        dictionary10.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(27698));
                        dictionary10.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(27708));
                        dictionary10.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12290), "");
                        dictionary10.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), Resources.NativeCryptoHelper.DecryptPayloadText(27654));
                        dictionary10.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), "");
                        dictionary10.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), "");
                        dictionary10.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(Math.Round(value11, 2).ToString()));
                        item.GetRowMaps().Add(dictionary10);
                        // This row carries value10, which is shown after value11 even though
                        // value10 enters the total one level higher, in num8. Its first column
                        // reuses id 14214, the id used in the second-category test.
                        Dictionary<string, string> dictionary11 = new Dictionary<string, string>();
                        dictionary11.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(14214));
                        dictionary11.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(27718));
                        dictionary11.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12290), "");
                        dictionary11.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), Resources.NativeCryptoHelper.DecryptPayloadText(27654));
                        dictionary11.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), "");
                        dictionary11.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), "");
                        dictionary11.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(Math.Round(value10, 2).ToString()));
                        item.GetRowMaps().Add(dictionary11);
                        // These four stored group fields are for display only. Their sum num20
                        // goes into the quantity column of the next row and does not enter any
                        // total.
                        decimal value23 = Convert.ToDecimal((fb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27732)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : fb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27732)]);
                        decimal value24 = Convert.ToDecimal((fb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27750)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : fb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27750)]);
                        decimal value25 = Convert.ToDecimal((fb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27768)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : fb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27768)]);
                        decimal value26 = Convert.ToDecimal((fb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27784)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : fb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27784)]);
                        decimal num20 = value23 + value24 + value25 + value26;
                        // This row carries value12 as its amount. Its quantity column 20646 shows
                        // num20, rounded and formatted, with the text 16838 appended. For example,
                        // fields 1.5, 2, 0.5 and 1 give num20 = 5 before formatting.
                        Dictionary<string, string> dictionary12 = new Dictionary<string, string>();
                        dictionary12.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(27800));
                        dictionary12.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(27810));
                        dictionary12.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12290), "");
                        dictionary12.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), Resources.NativeCryptoHelper.DecryptPayloadText(27654));
                        dictionary12.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(Math.Round(num20, 2).ToString()) + Resources.NativeCryptoHelper.DecryptPayloadText(16838));
                        dictionary12.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), "");
                        dictionary12.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(Math.Round(value12, 2).ToString()));
                        item.GetRowMaps().Add(dictionary12);
                        // This row carries num9 as its amount, which is the sum of stored fields
                        // 27554 and 27572.
                        Dictionary<string, string> dictionary13 = new Dictionary<string, string>();
                        dictionary13.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(27824));
                        dictionary13.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(27834));
                        dictionary13.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12290), "");
                        dictionary13.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), Resources.NativeCryptoHelper.DecryptPayloadText(27654));
                        // The two fields are converted with the same empty-string fallback as the
                        // other reads. The sum is not rounded before formatting.
                        dictionary13.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe((Convert.ToDecimal((fb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27846)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : fb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27846)]) + Convert.ToDecimal((fb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27868)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : fb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27868)])).ToString()) + Resources.NativeCryptoHelper.DecryptPayloadText(16838));
                        dictionary13.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), "");
                        dictionary13.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(Math.Round(num9, 2).ToString()));
                        item.GetRowMaps().Add(dictionary13);
                        // This row carries num10, the sum of stored fields 27600 and 27612.
                        Dictionary<string, string> dictionary14 = new Dictionary<string, string>();
                        dictionary14.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(27890));
                        dictionary14.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(27900));
                        dictionary14.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12290), "");
                        dictionary14.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), Resources.NativeCryptoHelper.DecryptPayloadText(27654));
                        dictionary14.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), "");
                        dictionary14.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), "");
                        dictionary14.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(Math.Round(num10, 2).ToString()));
                        item.GetRowMaps().Add(dictionary14);
                        // This row carries value15. Its quantity column is the raw text of field
                        // 27922 with 16838 appended. Unlike the converted fields, that text is
                        // neither parsed nor passed through ConvertToJe, so an empty field leaves
                        // only the appended text.
                        Dictionary<string, string> dictionary15 = new Dictionary<string, string>();
                        dictionary15.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(17168));
                        dictionary15.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(27912));
                        dictionary15.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12290), "");
                        dictionary15.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), Resources.NativeCryptoHelper.DecryptPayloadText(27654));
                        dictionary15.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), fb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27922)] + Resources.NativeCryptoHelper.DecryptPayloadText(16838));
                        dictionary15.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), "");
                        dictionary15.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(Math.Round(value15, 2).ToString()));
                        item.GetRowMaps().Add(dictionary15);
                        // This row carries value16, and field 27944 is shown raw in the quantity
                        // column in the same way.
                        Dictionary<string, string> dictionary16 = new Dictionary<string, string>();
                        dictionary16.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(17174));
                        dictionary16.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(27936));
                        dictionary16.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12290), "");
                        dictionary16.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), Resources.NativeCryptoHelper.DecryptPayloadText(27654));
                        dictionary16.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), fb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27944)] + Resources.NativeCryptoHelper.DecryptPayloadText(16838));
                        dictionary16.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), "");
                        dictionary16.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(Math.Round(value16, 2).ToString()));
                        item.GetRowMaps().Add(dictionary16);
                        // This row puts the same rounded value17 in both the price column 12366
                        // and the amount column 18930, and leaves the quantity empty.
                        Dictionary<string, string> dictionary17 = new Dictionary<string, string>();
                        dictionary17.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(17180));
                        dictionary17.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(20894));
                        dictionary17.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12290), "");
                        dictionary17.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), Resources.NativeCryptoHelper.DecryptPayloadText(27654));
                        dictionary17.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), "");
                        dictionary17.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(Math.Round(value17, 2).ToString()));
                        dictionary17.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(Math.Round(value17, 2).ToString()));
                        item.GetRowMaps().Add(dictionary17);
                        // This is the detail pass under the value17 row. Lines are chosen only by
                        // flag field 27468 equal to 11482, with no category or unit test. These
                        // are lines that the second-category sum skips. Prices follow the 11444
                        // switch.
                        if (fb.ListRcj.Count != 0)
                        {
                            using (List<QingBiaoData>.Enumerator enumerator2 = fb.ListRcj.GetEnumerator())
                            {
                                while (enumerator2.MoveNext())
                                {
                                    QingBiaoData fk5 = enumerator2.Current;
                                    string text10 = fb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27454)];
                                    if (!(fk5.RcjId == ""))
                                    {
                                        QingBiaoData qingBiaoData5 = gc.ListRcjhzMx.Where((QingBiaoData t) => t.RcjId == fk5.RcjId).FirstOrDefault();
                                        string text11 = qingBiaoData5.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27468)];
                                        string Dw5 = qingBiaoData5.Dw;
                                        decimal num18 = Convert.ToDecimal((fk5.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20646)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : fk5.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20646)]);
                                        decimal num19 = 0.0m;
                                        if (text10 == Resources.NativeCryptoHelper.DecryptPayloadText(11444))
                                        {
                                            num19 = Convert.ToDecimal((qingBiaoData5.Dj.ToString() == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : qingBiaoData5.Dj.ToString());
                                        }
                                        else
                                        {
                                            num19 = Convert.ToDecimal((qingBiaoData5.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12424)].ToString() == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : qingBiaoData5.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12424)].ToString());
                                        }
                                        if (text11 == Resources.NativeCryptoHelper.DecryptPayloadText(11482))
                                        {
                                            Dictionary<string, string> dictionary18 = new Dictionary<string, string>();
                                            dictionary18.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), "");
                                            dictionary18.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), qingBiaoData5.Mc);
                                            dictionary18.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12290), qingBiaoData5.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22160)]);
                                            dictionary18.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), Dw5);
                                            dictionary18.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(num18.ToString()));
                                            dictionary18.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(Math.Round(num19, 2).ToString()));
                                            dictionary18.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(Math.Round(num19 * num18, 2).ToString()));
                                            item.GetRowMaps().Add(dictionary18);
                                        }
                                    }
                                }
                            }
                        }
                        // This row carries value18, and field 27956 is shown raw in the quantity
                        // column.
                        Dictionary<string, string> dictionary19 = new Dictionary<string, string>();
                        dictionary19.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(17186));
                        dictionary19.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(22152));
                        dictionary19.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12290), "");
                        dictionary19.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), Resources.NativeCryptoHelper.DecryptPayloadText(27654));
                        dictionary19.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), fb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27956)] + Resources.NativeCryptoHelper.DecryptPayloadText(16838));
                        dictionary19.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), "");
                        dictionary19.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(Math.Round(value18, 2).ToString()));
                        item.GetRowMaps().Add(dictionary19);
                        // This row has an empty first column and carries value22, the largest
                        // computed total.
                        Dictionary<string, string> dictionary20 = new Dictionary<string, string>();
                        dictionary20.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), "");
                        dictionary20.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(25774));
                        dictionary20.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12290), "");
                        dictionary20.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), Resources.NativeCryptoHelper.DecryptPayloadText(27654));
                        dictionary20.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), "");
                        dictionary20.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), "");
                        dictionary20.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(Math.Round(value22, 2).ToString()));
                        item.GetRowMaps().Add(dictionary20);
                        // The last row uses no computed total. It passes the group's field 12366
                        // text straight to ConvertToJe without parsing or rounding.
                        Dictionary<string, string> dictionary21 = new Dictionary<string, string>();
                        dictionary21.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), "");
                        dictionary21.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(27968));
                        dictionary21.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12290), "");
                        dictionary21.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), Resources.NativeCryptoHelper.DecryptPayloadText(27654));
                        dictionary21.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), "");
                        dictionary21.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), "");
                        dictionary21.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(fb.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12366)]));
                        item.GetRowMaps().Add(dictionary21);
                        // text12 joins the 12214 field of each child of fb, each followed by the
                        // separator 24356. With no children, it stays empty.
                        string text12 = "";
                        if (fb.Children.Count != 0)
                        {
                            foreach (QingBiaoData item2 in fb.Children)
                            {
                                text12 = text12 + item2.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12214)] + Resources.NativeCryptoHelper.DecryptPayloadText(24356);
                            }
                        }
                        // When text12 ends with the separator, Substring removes exactly its last
                        // character. For example, two children give child, separator, child once
                        // the end is cut.
                        if (text12.EndsWith(Resources.NativeCryptoHelper.DecryptPayloadText(24356)))
                        {
                            text12 = text12.Substring(0, text12.Length - 1);
                        }
                        // The joined child list goes into header key 27984, and key 27996 gets the
                        // fixed text 28010. The empty-list branch sets the same two keys.
                        item.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(27984), text12);
                        item.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(27996), Resources.NativeCryptoHelper.DecryptPayloadText(28010));
                        // The table is added only after all of its rows are built. A conversion
                        // error part-way through a group therefore throws before that group is
                        // added, and it ends the call without returning anything.
                        list.Add(item);
                    }
                    // Returning here skips the second branch entirely. With no groups selected,
                    // the list comes back empty.
                    return list;
                }
            }
            // This is reached only when gc.ListRcjhzMx is empty. Groups are picked by
            // IsDataTypeTwoSecond and by Bh containing args1 anywhere, a looser match than the
            // prefix test above. Nothing is priced here, because there are no summary entries to
            // match lines against.
            List<QingBiaoData> list3 = gc.ListFbfx.Where(PredicateCache.Instance.IsDataTypeTwoSecond).Where((QingBiaoData t) => t.Bh.Contains(args1)).ToList();
            foreach (QingBiaoData fbsl in list3)
            {
                // Each group gets a table with the same header keys as in the first branch, except
                // that key 21964 holds the fixed text 28188 with no group field appended.
                TableContext item3 = new TableContext();
                item3.SetRowMap(new Dictionary<string, string>());
                item3.SetRowMaps(new List<Dictionary<string, string>>());
                item3.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), fbsl.Mc);
                item3.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), fbsl.Bh);
                item3.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(21964), Resources.NativeCryptoHelper.DecryptPayloadText(28188));
                // The seventeen rows below repeat the labels and order of the first branch's
                // summary rows, each with an empty amount, and no detail rows are inserted. A
                // layout change made in one branch but not the other would give tables of
                // different shape for the two cases.
                Dictionary<string, string> dictionary22 = new Dictionary<string, string>();
                dictionary22.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(17162));
                dictionary22.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(27640));
                dictionary22.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12290), "");
                dictionary22.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), Resources.NativeCryptoHelper.DecryptPayloadText(27654));
                dictionary22.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), "");
                dictionary22.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), "");
                dictionary22.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), "");
                item3.GetRowMaps().Add(dictionary22);
                Dictionary<string, string> dictionary23 = new Dictionary<string, string>();
                dictionary23.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(23918));
                dictionary23.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(27660));
                dictionary23.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12290), "");
                dictionary23.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), Resources.NativeCryptoHelper.DecryptPayloadText(27654));
                dictionary23.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), "");
                dictionary23.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), "");
                dictionary23.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), "");
                item3.GetRowMaps().Add(dictionary23);
                Dictionary<string, string> dictionary24 = new Dictionary<string, string>();
                dictionary24.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(14194));
                dictionary24.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(27670));
                dictionary24.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12290), "");
                dictionary24.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), Resources.NativeCryptoHelper.DecryptPayloadText(27654));
                dictionary24.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), "");
                dictionary24.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), "");
                dictionary24.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), "");
                item3.GetRowMaps().Add(dictionary24);
                Dictionary<string, string> dictionary25 = new Dictionary<string, string>();
                dictionary25.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(18738));
                dictionary25.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(20710));
                dictionary25.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12290), "");
                dictionary25.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), Resources.NativeCryptoHelper.DecryptPayloadText(27654));
                dictionary25.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), "");
                dictionary25.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), "");
                dictionary25.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), "");
                item3.GetRowMaps().Add(dictionary25);
                // dictionary38 sits between dictionary25 and dictionary26, so the 18762 and 20720
                // label pair keeps the same position as the value2 row in the first branch.
                Dictionary<string, string> dictionary38 = new Dictionary<string, string>();
                dictionary38.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(18762));
                dictionary38.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(20720));
                dictionary38.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12290), "");
                dictionary38.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), Resources.NativeCryptoHelper.DecryptPayloadText(27654));
                dictionary38.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), "");
                dictionary38.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), "");
                dictionary38.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), "");
                item3.GetRowMaps().Add(dictionary38);
                Dictionary<string, string> dictionary26 = new Dictionary<string, string>();
                dictionary26.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(18772));
                dictionary26.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(27684));
                dictionary26.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12290), "");
                dictionary26.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), Resources.NativeCryptoHelper.DecryptPayloadText(27654));
                dictionary26.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), "");
                dictionary26.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), "");
                dictionary26.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), "");
                item3.GetRowMaps().Add(dictionary26);
                Dictionary<string, string> dictionary27 = new Dictionary<string, string>();
                dictionary27.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(27698));
                dictionary27.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(27708));
                dictionary27.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12290), "");
                dictionary27.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), Resources.NativeCryptoHelper.DecryptPayloadText(27654));
                dictionary27.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), "");
                dictionary27.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), "");
                dictionary27.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), "");
                item3.GetRowMaps().Add(dictionary27);
                Dictionary<string, string> dictionary28 = new Dictionary<string, string>();
                dictionary28.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(14214));
                dictionary28.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(27718));
                dictionary28.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12290), "");
                dictionary28.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), Resources.NativeCryptoHelper.DecryptPayloadText(27654));
                dictionary28.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), "");
                dictionary28.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), "");
                dictionary28.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), "");
                item3.GetRowMaps().Add(dictionary28);
                Dictionary<string, string> dictionary29 = new Dictionary<string, string>();
                dictionary29.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(27800));
                dictionary29.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(27810));
                dictionary29.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12290), "");
                dictionary29.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), Resources.NativeCryptoHelper.DecryptPayloadText(27654));
                dictionary29.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), "");
                dictionary29.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), "");
                dictionary29.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), "");
                item3.GetRowMaps().Add(dictionary29);
                Dictionary<string, string> dictionary30 = new Dictionary<string, string>();
                dictionary30.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(27824));
                dictionary30.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(27834));
                dictionary30.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12290), "");
                dictionary30.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), Resources.NativeCryptoHelper.DecryptPayloadText(27654));
                dictionary30.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), "");
                dictionary30.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), "");
                dictionary30.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), "");
                item3.GetRowMaps().Add(dictionary30);
                Dictionary<string, string> dictionary31 = new Dictionary<string, string>();
                dictionary31.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(27890));
                dictionary31.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(27900));
                dictionary31.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12290), "");
                dictionary31.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), Resources.NativeCryptoHelper.DecryptPayloadText(27654));
                dictionary31.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), "");
                dictionary31.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), "");
                dictionary31.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), "");
                item3.GetRowMaps().Add(dictionary31);
                Dictionary<string, string> dictionary32 = new Dictionary<string, string>();
                dictionary32.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(17168));
                dictionary32.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(27912));
                dictionary32.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12290), "");
                dictionary32.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), Resources.NativeCryptoHelper.DecryptPayloadText(27654));
                dictionary32.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), "");
                dictionary32.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), "");
                dictionary32.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), "");
                item3.GetRowMaps().Add(dictionary32);
                Dictionary<string, string> dictionary33 = new Dictionary<string, string>();
                dictionary33.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(17174));
                dictionary33.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(27936));
                dictionary33.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12290), "");
                dictionary33.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), Resources.NativeCryptoHelper.DecryptPayloadText(27654));
                dictionary33.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), "");
                dictionary33.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), "");
                dictionary33.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), "");
                item3.GetRowMaps().Add(dictionary33);
                Dictionary<string, string> dictionary34 = new Dictionary<string, string>();
                dictionary34.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(17180));
                dictionary34.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(20894));
                dictionary34.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12290), "");
                dictionary34.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), Resources.NativeCryptoHelper.DecryptPayloadText(27654));
                dictionary34.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), "");
                dictionary34.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), "");
                dictionary34.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), "");
                item3.GetRowMaps().Add(dictionary34);
                Dictionary<string, string> dictionary35 = new Dictionary<string, string>();
                dictionary35.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), Resources.NativeCryptoHelper.DecryptPayloadText(17186));
                dictionary35.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(22152));
                dictionary35.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12290), "");
                dictionary35.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), Resources.NativeCryptoHelper.DecryptPayloadText(27654));
                dictionary35.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), "");
                dictionary35.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), "");
                dictionary35.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), "");
                item3.GetRowMaps().Add(dictionary35);
                Dictionary<string, string> dictionary36 = new Dictionary<string, string>();
                dictionary36.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), "");
                dictionary36.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(25774));
                dictionary36.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12290), "");
                dictionary36.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), Resources.NativeCryptoHelper.DecryptPayloadText(27654));
                dictionary36.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), "");
                dictionary36.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), "");
                dictionary36.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), "");
                item3.GetRowMaps().Add(dictionary36);
                Dictionary<string, string> dictionary37 = new Dictionary<string, string>();
                dictionary37.Add(Resources.NativeCryptoHelper.DecryptPayloadText(11678), "");
                dictionary37.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), Resources.NativeCryptoHelper.DecryptPayloadText(27968));
                dictionary37.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12290), "");
                dictionary37.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), Resources.NativeCryptoHelper.DecryptPayloadText(27654));
                dictionary37.Add(Resources.NativeCryptoHelper.DecryptPayloadText(20646), "");
                dictionary37.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), "");
                dictionary37.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18930), "");
                item3.GetRowMaps().Add(dictionary37);
                // The child list is not built here, so header key 27984 is always the empty string
                // in this branch.
                string text13 = "";
                item3.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(27984), text13);
                item3.GetRowMap().Add(Resources.NativeCryptoHelper.DecryptPayloadText(27996), Resources.NativeCryptoHelper.DecryptPayloadText(28010));
                list.Add(item3);
            }
            // The list holds one table per group from the second selection, or is empty when no
            // group matched.
            return list;
        }
    }
}
