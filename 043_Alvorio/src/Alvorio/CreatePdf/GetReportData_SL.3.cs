/*
 * Builds one TableContext per selected bill item of the project: a header map plus an ordered list
 * of report rows holding rounded cost figures. When the project's resource summary list has
 * entries, items are chosen by one predicate and a prefix test on Bh. Each item's resources are
 * then looked up in that summary by RcjId, multiplied by their quantity and summed into four
 * subtotals. Those subtotals combine with fee values parsed from the item's DicData into nested
 * totals. Rows are appended in a fixed order: totals, subtotal rows each followed by matching
 * resource rows, fee rows, numbered flagged resources and closing totals. With an empty summary
 * list, a second predicate and a substring test choose the items, and each gets a table of the
 * same shape with empty values.
 */
using DataBaseInterFace.Common;
using DataBaseInterFace.Model;
using Alvorio.ImportMem;
using ReportModels2;
using Resources;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_SL
    { public static List<TableContext> GetReportData_SbcghazgcDjJs_SL(Dwgc gc, string args1,string args2)
        {
            // The result holds one TableContext per selected item, in the order ListFbfx yields
            // them. The list is created here and returned as is, so a project with no selected
            // items gets an empty list rather than null. Only args1 takes part in the selection
            // below.
            List<TableContext> dicres = new List<TableContext>();
            // The branch depends only on whether the project-wide summary list is empty, not on
            // the item. With any summary row present, every selected item takes the computed
            // branch. That includes an item whose own ListRcj is empty: it gets zero subtotals but
            // still has its fee values parsed from DicData.
            if (gc.ListRcjhzMx.Count != 0)
            {
                // An item passes when IsDataTypeTwoThird accepts it and its Bh starts with args1
                // under StartsWithEx. The other branch uses IsDataTypeTwoFourth and Contains
                // instead. For example, args1 "01" selects Bh "0102" in both branches, but selects
                // "1001" only in the other branch, where any position matches.
                foreach (var itemHZ in gc.ListFbfx.Where(PredicateCache.Instance.IsDataTypeTwoThird).Where(u => u.Bh.StartsWithEx(args1)))
                {
                    // The four accumulators restart at zero for each item, so nothing carries from
                    // one item into the next. They are filled only by the resource pass below,
                    // then printed by their own rows and folded into zrgfgf (and, for zzysf, into
                    // jxfGF).
                    decimal zrgje = 0;
                    decimal zgl = 0;
                    decimal zjx = 0;
                    decimal zzysf = 0;
                    if (itemHZ.ListRcj.Count != 0)
                    {
                        foreach (var itemRcj in itemHZ.ListRcj)
                        {
                            // zcf is read from the item, not from the resource, so the same
                            // unit-price source is chosen for every resource of one item. The
                            // three later passes re-read it and repeat the same switch. That
                            // repetition is what keeps their listed amounts equal to the subtotals
                            // summed here.
                            string zcf = itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(27454)];
                            // A resource with an empty RcjId is skipped in this pass and in every
                            // later pass. It adds to no subtotal and gets no row.
                            if (itemRcj.RcjId != "")
                            {
                                // Each lookup scans ListRcjhzMx linearly, and the scan is repeated
                                // for each resource in each of the four passes. Only the first row
                                // with a matching RcjId is used, so later duplicates are ignored.
                                // A nonempty RcjId must have a summary row: otherwise
                                // FirstOrDefault returns null and reading Rcjlb on the next line
                                // throws NullReferenceException.
                                var itemRcjhzmx = gc.ListRcjhzMx.Where(u => u.RcjId == itemRcj.RcjId).FirstOrDefault();
                                string rcjlb = itemRcjhzmx.Rcjlb;
                                string dw = itemRcjhzmx.Dw;
                                string djbj = itemRcjhzmx.DicData[NativeCryptoHelper.DecryptPayloadText(27468)];
                                string zcbj = itemRcjhzmx.DicData[NativeCryptoHelper.DecryptPayloadText(27486)];

                                // The quantity comes from the resource's DicData entry under
                                // 20646, the same key the rows use for their quantity column. An
                                // empty entry is replaced by the text for 12942 before
                                // Convert.ToDecimal. That call parses with the current culture and
                                // throws FormatException on other non-numeric text.
                                decimal Sgsl = System.Convert.ToDecimal(itemRcj.DicData[NativeCryptoHelper.DecryptPayloadText(20646)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : itemRcj.DicData[NativeCryptoHelper.DecryptPayloadText(20646)]);
                                decimal ycl = 0;
                                decimal dj = 0;
                                // dj depends on the item's zcf. When zcf equals the text for
                                // 11444, dj is parsed from the summary row's Dj property turned
                                // into text. Otherwise dj comes from the entry under 12424, the
                                // same source as ycl below, so in that case dj and ycl hold the
                                // same value.
                                if (zcf == NativeCryptoHelper.DecryptPayloadText(11444))
                                {
                                    dj = System.Convert.ToDecimal(itemRcjhzmx.Dj.ToString() == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : itemRcjhzmx.Dj.ToString());
                                }
                                else
                                {
                                    dj = System.Convert.ToDecimal(itemRcjhzmx.DicData[NativeCryptoHelper.DecryptPayloadText(12424)].ToString() == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : itemRcjhzmx.DicData[NativeCryptoHelper.DecryptPayloadText(12424)].ToString());
                                }
                                // ycl is read from the entry under 12424 whatever zcf holds. So
                                // zrgje, built from ycl, does not follow the zcf switch that
                                // decides the amounts for zgl, zjx and zzysf.
                                ycl = System.Convert.ToDecimal(itemRcjhzmx.DicData[NativeCryptoHelper.DecryptPayloadText(12424)].ToString() == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : itemRcjhzmx.DicData[NativeCryptoHelper.DecryptPayloadText(12424)].ToString());
                                // These are separate if statements, not an else-if chain, so one
                                // resource can add to several subtotals. Example: Sgsl 2.5 and ycl
                                // 40 add 100 to zrgje. A resource of category 18910 whose zcbj
                                // equals the text for 11482 counts in both zjx and zzysf.
                                if (rcjlb == NativeCryptoHelper.DecryptPayloadText(14194))
                                {
                                    decimal clf = ycl * Sgsl;
                                    zrgje = zrgje + clf;
                                }
                                // zgl takes category 14214 only when the unit differs from the
                                // text for 27498 and neither djbj nor zcbj equals the text for
                                // 11482. Example: dj 12.5 and Sgsl 4 add 50.
                                if (rcjlb == NativeCryptoHelper.DecryptPayloadText(14214) && dw != NativeCryptoHelper.DecryptPayloadText(27498) && djbj != NativeCryptoHelper.DecryptPayloadText(11482) && zcbj != NativeCryptoHelper.DecryptPayloadText(11482))
                                {
                                    decimal zcfq = dj * Sgsl;
                                    zgl = zgl + zcfq;
                                }
                                // zjx excludes two units, the texts for 27498 and 27506, but does
                                // not test djbj or zcbj. A flagged resource of this category is
                                // therefore also counted in zzysf.
                                if (rcjlb == NativeCryptoHelper.DecryptPayloadText(18910) && dw != NativeCryptoHelper.DecryptPayloadText(27498) && dw != NativeCryptoHelper.DecryptPayloadText(27506))
                                {
                                    decimal zjxfq = dj * Sgsl;
                                    zjx = zjx + zjxfq;
                                }
                                // zzysf depends only on zcbj, with no category or unit test. It
                                // gets no row of its own and reaches the report only through
                                // jxfGF.
                                if (zcbj == NativeCryptoHelper.DecryptPayloadText(11482))
                                {
                                    decimal zysfq = dj * Sgsl;
                                    zzysf = zzysf + zysfq;
                                }
                            }
                        }
                    }
                    // From here on, the item-level fees are parsed from the item's DicData with
                    // the same empty-string fallback and FormatException behaviour. Every later
                    // figure is built from these fields and the four subtotals.
                    decimal rztzf = System.Convert.ToDecimal(itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(27516)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(27516)]);
                    decimal rggysf = System.Convert.ToDecimal(itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(27530)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(27530)]);
                    // zrgfgf = zrgje + zgl + zjx + rggysf, and rcjjGF adds rztzf on top. Example:
                    // 100 + 50 + 20 + 5 = 175, and with rztzf 10, rcjjGF is 185. rggysf is also
                    // printed alone by dic7.
                    decimal zrgfgf = zrgje + zgl + zjx + rggysf;
                    decimal rcjjGF = rztzf + zrgfgf;
                    // rgfdwgc is printed as dic8's amount, while dic8's quantity cell is built
                    // from four other fields further down.
                    decimal rgfdwgc = System.Convert.ToDecimal(itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(27540)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(27540)]);
                    decimal tdgfzf = System.Convert.ToDecimal(itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(28202)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(28202)]);
                    decimal wzzcfzf = System.Convert.ToDecimal(itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(28220)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(28220)]);
                    // gclzfzf sums two fee fields, e.g. 8 + 7 = 15. dic9 prints this sum as its
                    // amount but builds its quantity cell from two different fields.
                    decimal gclzfzf = tdgfzf + wzzcfzf;
                    decimal cfzjwzf = System.Convert.ToDecimal(itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(27590)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(27590)]);
                    decimal fhylfxtgwfxslwfzz = System.Convert.ToDecimal(itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(20818)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(20818)]);
                    decimal zyjclfGF = System.Convert.ToDecimal(itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(24928)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(24928)]);
                    decimal zyjrgfGF = System.Convert.ToDecimal(itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(24556)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(24556)]);
                    decimal zyjjxfGF = System.Convert.ToDecimal(itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(27600)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(27600)]);
                    decimal gclhfGF = System.Convert.ToDecimal(itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(27612)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(27612)]);
                    // gclhfqtfGF = zyjjxfGF + gclhfGF, e.g. 4 + 8 = 12. It is printed by dic10 and
                    // added into clfGF.
                    decimal gclhfqtfGF = zyjjxfGF + gclhfGF;
                    decimal gclhfdzzcfGF = System.Convert.ToDecimal(itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(28238)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(28238)]);
                    decimal gclhfzjxqcfGF = System.Convert.ToDecimal(itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(28248)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(28248)]);
                    // jxfGF adds the flagged subtotal zzysf to the fields under 28238 and 28248.
                    // Those same two fields are also printed raw by the numbered rows dic16 and
                    // dic17. jxfGF appears only in dic15 and takes no part in clfGF or yjclfGF.
                    decimal jxfGF = zzysf + gclhfdzzcfGF + gclhfzjxqcfGF;
                    // Continuing the example: clfGF = 185 + 30 (rgfdwgc) + 15 + 12 = 242. yjclfGF
                    // then adds cfzjwzf, fhylfxtgwfxslwfzz, zyjclfGF and zyjrgfGF, e.g. 242 + 3 +
                    // 2 + 6 + 4 = 257. All sums stay unrounded; rounding happens only when a value
                    // is written into a row.
                    decimal clfGF = rcjjGF + rgfdwgc + gclzfzf + gclhfqtfGF;
                    decimal yjclfGF = clfGF + cfzjwzf + fhylfxtgwfxslwfzz + zyjclfGF + zyjrgfGF;

                    // A fresh header map and row list are set for each item, so entries never mix
                    // between items. Rows appear in the table in exactly the order of the Add
                    // calls that follow, and that order is the report layout.
                    TableContext Institution = new TableContext();
                    Institution.SetRowMap(new Dictionary<string, string>());
                    Institution.SetRowMaps(new List<Dictionary<string, string>>());
                    // Dictionary.Add throws ArgumentException on a key already present, so each
                    // header key may be added only once per item. The same holds for the seven
                    // keys of every row dictionary.
                    Institution.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(12252), itemHZ.Mc);
                    Institution.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(12214), itemHZ.Bh);
                    // The header entry under 21964 joins the text for 27626 with the item's
                    // DicData entry under 21952. The other branch writes a fixed text under this
                    // key instead.
                    Institution.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(21964), NativeCryptoHelper.DecryptPayloadText(27626) + itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(21952)]);
                    // Every row dictionary in both branches carries the same seven keys: 11678 for
                    // a label text or running number, 12252 for the name, then 12290, 12328,
                    // 20646, 12366 and 18930, the last holding the amount. Total rows leave 12290,
                    // 20646 and 12366 empty and put the text for 27654 under 12328.
                    var dic1 = new Dictionary<string, string>();
                    dic1.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(17162));
                    dic1.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(27640));
                    dic1.Add(NativeCryptoHelper.DecryptPayloadText(12290), "");
                    dic1.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(27654));
                    dic1.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
                    dic1.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    // Math.Round(value, 2) on a decimal uses banker's rounding by default, so
                    // 2.345 becomes 2.34 and 2.355 becomes 2.36. The rounded value is turned into
                    // text before WriteCommon.ConvertToJe receives it.
                    dic1.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(Math.Round(clfGF, 2).ToString()));
                    Institution.GetRowMaps().Add(dic1);

                    var dic2 = new Dictionary<string, string>();
                    dic2.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(23918));
                    dic2.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(27660));
                    dic2.Add(NativeCryptoHelper.DecryptPayloadText(12290), "");
                    dic2.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(27654));
                    dic2.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
                    dic2.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    // The second row prints rcjjGF, the first prints clfGF; each is rounded
                    // independently of the other.
                    dic2.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(Math.Round(rcjjGF, 2).ToString()));
                    Institution.GetRowMaps().Add(dic2);

                    var dic3 = new Dictionary<string, string>();
                    dic3.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(14194));
                    dic3.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(27670));
                    dic3.Add(NativeCryptoHelper.DecryptPayloadText(12290), "");
                    dic3.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(27654));
                    dic3.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
                    dic3.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    // dic3 prints zrgfgf. Since each row is rounded on its own, the printed parts
                    // need not add up exactly to the printed sum.
                    dic3.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(Math.Round(zrgfgf, 2).ToString()));
                    Institution.GetRowMaps().Add(dic3);

                    var dic4 = new Dictionary<string, string>();
                    dic4.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(18738));
                    dic4.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(20710));
                    dic4.Add(NativeCryptoHelper.DecryptPayloadText(12290), "");
                    dic4.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(27654));
                    dic4.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
                    dic4.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    // dic4 prints zrgje, the sum of ycl times quantity over category 14194. The
                    // rows listed after it are chosen by unit instead, so their amounts need not
                    // add up to this figure.
                    dic4.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(Math.Round(zrgje, 2).ToString()));
                    Institution.GetRowMaps().Add(dic4);

                    // This pass lists, after dic4, each resource whose unit equals the text for
                    // 27498, whatever its category. Those same resources are excluded from zgl and
                    // zjx.
                    if (itemHZ.ListRcj.Count != 0)
                    {
                        foreach (var itemRcj in itemHZ.ListRcj)
                        {
                            if (itemRcj.RcjId != "")
                            {
                                var itemRcjhzmx = gc.ListRcjhzMx.Where(u => u.RcjId == itemRcj.RcjId).FirstOrDefault();
                                string dw = itemRcjhzmx.Dw;
                                // Quantity and ycl are parsed again with the same fallback as in
                                // the summing pass. ycl comes from the entry under 12424 here too,
                                // independent of zcf.
                                decimal Sgsl = System.Convert.ToDecimal(itemRcj.DicData[NativeCryptoHelper.DecryptPayloadText(20646)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : itemRcj.DicData[NativeCryptoHelper.DecryptPayloadText(20646)]);
                                decimal ycl = System.Convert.ToDecimal(itemRcjhzmx.DicData[NativeCryptoHelper.DecryptPayloadText(12424)].ToString() == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : itemRcjhzmx.DicData[NativeCryptoHelper.DecryptPayloadText(12424)].ToString());
                                if (dw == NativeCryptoHelper.DecryptPayloadText(27498))
                                {
                                    var dicRg = new Dictionary<string, string>();
                                    dicRg.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
                                    dicRg.Add(NativeCryptoHelper.DecryptPayloadText(12252), itemRcjhzmx.Mc);
                                    // The third column takes the summary row's DicData entry under
                                    // 22160, and the unit column takes dw.
                                    dicRg.Add(NativeCryptoHelper.DecryptPayloadText(12290), itemRcjhzmx.DicData[NativeCryptoHelper.DecryptPayloadText(22160)]);
                                    dicRg.Add(NativeCryptoHelper.DecryptPayloadText(12328), dw);
                                    // The quantity is written with decimal.ToString, unrounded and
                                    // keeping the scale of the parsed text, so "2.500" prints as
                                    // 2.500.
                                    dicRg.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(Sgsl.ToString()));
                                    dicRg.Add(NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(Math.Round(ycl, 2).ToString()));
                                    // Each row's amount is rounded on its own. Example: 2.5 × 40
                                    // gives 100.00. Three amounts of 0.005 each print as 0.00
                                    // under banker's rounding, although their sum 0.015 rounds to
                                    // 0.02.
                                    dicRg.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(Math.Round(ycl * Sgsl, 2).ToString()));
                                    Institution.GetRowMaps().Add(dicRg);
                                }
                            }
                        }
                    }

                    // dic5 prints zgl. The pass after it lists the resources that meet the same
                    // category, unit, djbj and zcbj conditions.
                    var dic5 = new Dictionary<string, string>();
                    dic5.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(18762));
                    dic5.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(20720));
                    dic5.Add(NativeCryptoHelper.DecryptPayloadText(12290), "");
                    dic5.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(27654));
                    dic5.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
                    dic5.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    dic5.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(Math.Round(zgl, 2).ToString()));
                    Institution.GetRowMaps().Add(dic5);

                    // This pass reads the category from the DicData entry under 12562 instead of
                    // the Rcjlb property used while summing. The listed rows therefore match zgl
                    // only when both hold the same value for each resource.
                    if (itemHZ.ListRcj.Count != 0)
                    {
                        foreach (var itemRcj in itemHZ.ListRcj)
                        {
                            string zcf = itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(27454)];
                            if (itemRcj.RcjId != "")
                            {
                                var itemRcjhzmx = gc.ListRcjhzMx.Where(u => u.RcjId == itemRcj.RcjId).FirstOrDefault();
                                string rcjlb = itemRcjhzmx.DicData[NativeCryptoHelper.DecryptPayloadText(12562)];
                                string djbj = itemRcjhzmx.DicData[NativeCryptoHelper.DecryptPayloadText(27468)];
                                string zcbj = itemRcjhzmx.DicData[NativeCryptoHelper.DecryptPayloadText(27486)];
                                string dw = itemRcjhzmx.Dw;
                                decimal Sgsl = System.Convert.ToDecimal(itemRcj.DicData[NativeCryptoHelper.DecryptPayloadText(20646)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : itemRcj.DicData[NativeCryptoHelper.DecryptPayloadText(20646)]);
                                decimal dj = 0;
                                // The zcf switch repeats the one in the summing pass, so the unit
                                // price listed here equals the dj that was summed.
                                if (zcf == NativeCryptoHelper.DecryptPayloadText(11444))
                                {
                                    dj = System.Convert.ToDecimal(itemRcjhzmx.Dj.ToString() == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : itemRcjhzmx.Dj.ToString());
                                }
                                else
                                {
                                    dj = System.Convert.ToDecimal(itemRcjhzmx.DicData[NativeCryptoHelper.DecryptPayloadText(12424)].ToString() == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : itemRcjhzmx.DicData[NativeCryptoHelper.DecryptPayloadText(12424)].ToString());
                                }
                                // Like the total at 58, this filter also tests zcbj. Items
                                // carrying that flag are listed only under the flagged
                                // list further down.
                                if (rcjlb == NativeCryptoHelper.DecryptPayloadText(14214) && dw != NativeCryptoHelper.DecryptPayloadText(27498) && djbj != NativeCryptoHelper.DecryptPayloadText(11482) && zcbj != NativeCryptoHelper.DecryptPayloadText(11482))
                                {
                                    var dicZc = new Dictionary<string, string>();
                                    dicZc.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
                                    dicZc.Add(NativeCryptoHelper.DecryptPayloadText(12252), itemRcjhzmx.Mc);
                                    dicZc.Add(NativeCryptoHelper.DecryptPayloadText(12290), itemRcjhzmx.DicData[NativeCryptoHelper.DecryptPayloadText(22160)]);
                                    dicZc.Add(NativeCryptoHelper.DecryptPayloadText(12328), dw);
                                    dicZc.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(Sgsl.ToString()));
                                    // The unit price is rounded to two places for display. The
                                    // amount is computed from the unrounded dj and quantity and
                                    // then rounded, so a listed price times its quantity can
                                    // differ from the listed amount.
                                    dicZc.Add(NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(Math.Round(dj, 2).ToString()));
                                    dicZc.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(Math.Round(dj * Sgsl, 2).ToString()));
                                    Institution.GetRowMaps().Add(dicZc);
                                }
                            }
                        }
                    }

                    // dic6 prints zjx. The pass after it lists the resources meeting the zjx
                    // conditions, again taking the category from the entry under 12562.
                    var dic6 = new Dictionary<string, string>();
                    dic6.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(18772));
                    dic6.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(27684));
                    dic6.Add(NativeCryptoHelper.DecryptPayloadText(12290), "");
                    dic6.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(27654));
                    dic6.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
                    dic6.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    dic6.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(Math.Round(zjx, 2).ToString()));
                    Institution.GetRowMaps().Add(dic6);

                    if (itemHZ.ListRcj.Count != 0)
                    {
                        foreach (var itemRcj in itemHZ.ListRcj)
                        {
                            string zcf = itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(27454)];
                            if (itemRcj.RcjId != "")
                            {
                                var itemRcjhzmx = gc.ListRcjhzMx.Where(u => u.RcjId == itemRcj.RcjId).FirstOrDefault();
                                string rcjlb = itemRcjhzmx.DicData[NativeCryptoHelper.DecryptPayloadText(12562)];
                                string dw = itemRcjhzmx.Dw;
                                decimal Sgsl = System.Convert.ToDecimal(itemRcj.DicData[NativeCryptoHelper.DecryptPayloadText(20646)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : itemRcj.DicData[NativeCryptoHelper.DecryptPayloadText(20646)]);
                                decimal dj = 0;
                                if (zcf == NativeCryptoHelper.DecryptPayloadText(11444))
                                {
                                    dj = System.Convert.ToDecimal(itemRcjhzmx.Dj.ToString() == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : itemRcjhzmx.Dj.ToString());
                                }
                                else
                                {
                                    dj = System.Convert.ToDecimal(itemRcjhzmx.DicData[NativeCryptoHelper.DecryptPayloadText(12424)].ToString() == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : itemRcjhzmx.DicData[NativeCryptoHelper.DecryptPayloadText(12424)].ToString());
                                }
                                // This condition must stay identical to the zjx summation test. If
                                // one changes without the other, the listed rows stop adding up to
                                // dic6.
                                if (rcjlb == NativeCryptoHelper.DecryptPayloadText(18910) && dw != NativeCryptoHelper.DecryptPayloadText(27498) && dw != NativeCryptoHelper.DecryptPayloadText(27506))
                                {
                                    var dicJx = new Dictionary<string, string>();
                                    dicJx.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
                                    dicJx.Add(NativeCryptoHelper.DecryptPayloadText(12252), itemRcjhzmx.Mc);
                                    dicJx.Add(NativeCryptoHelper.DecryptPayloadText(12290), itemRcjhzmx.DicData[NativeCryptoHelper.DecryptPayloadText(22160)]);
                                    dicJx.Add(NativeCryptoHelper.DecryptPayloadText(12328), dw);
                                    dicJx.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(Sgsl.ToString()));
                                    dicJx.Add(NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(Math.Round(dj, 2).ToString()));
                                    dicJx.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(Math.Round(dj * Sgsl, 2).ToString()));
                                    Institution.GetRowMaps().Add(dicJx);
                                }
                            }
                        }
                    }

                    // dic7 prints rggysf, the item field that was also folded into zrgfgf.
                    var dic7 = new Dictionary<string, string>();
                    dic7.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(27698));
                    dic7.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(27708));
                    dic7.Add(NativeCryptoHelper.DecryptPayloadText(12290), "");
                    dic7.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(27654));
                    dic7.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
                    dic7.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    dic7.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(Math.Round(rggysf, 2).ToString()));
                    Institution.GetRowMaps().Add(dic7);

                    // Four item fields are parsed and summed into jsjc. Example: 1.5 + 2.00 + 0 +
                    // 0.5 gives 4.00, since decimal addition keeps the larger scale.
                    decimal jsjc1 = System.Convert.ToDecimal(itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(27732)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(27732)]);
                    decimal jsjc2 = System.Convert.ToDecimal(itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(27750)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(27750)]);
                    decimal jsjc3 = System.Convert.ToDecimal(itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(27768)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(27768)]);
                    decimal jsjc4 = System.Convert.ToDecimal(itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(27784)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(27784)]);
                    decimal jsjc = jsjc1 + jsjc2 + jsjc3 + jsjc4;

                    var dic8 = new Dictionary<string, string>();
                    dic8.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(27800));
                    dic8.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(27810));
                    dic8.Add(NativeCryptoHelper.DecryptPayloadText(12290), "");
                    dic8.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(27654));
                    // The quantity column shows jsjc unrounded, passed through ConvertToJe with
                    // the text for 16838 appended. The amount column shows rgfdwgc rounded.
                    dic8.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(jsjc.ToString()) + NativeCryptoHelper.DecryptPayloadText(16838));
                    dic8.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    dic8.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(Math.Round(rgfdwgc, 2).ToString()));
                    Institution.GetRowMaps().Add(dic8);

                    var dic9 = new Dictionary<string, string>();
                    dic9.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(27824));
                    dic9.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(27834));
                    dic9.Add(NativeCryptoHelper.DecryptPayloadText(12290), "");
                    dic9.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(27654));
                    // Here the two values are converted with the same empty-string fallback. Any
                    // other non-numeric value throws FormatException.
                    dic9.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe((System.Convert.ToDecimal(itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(28262)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(28262)]) + System.Convert.ToDecimal(itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(28284)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(28284)])).ToString()) + NativeCryptoHelper.DecryptPayloadText(16838));
                    dic9.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    // dic9's amount is gclzfzf, the sum of the fields under 28202 and 28220. Its
                    // quantity column comes from the fields under 28262 and 28284 instead.
                    dic9.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(Math.Round(gclzfzf, 2).ToString()));
                    Institution.GetRowMaps().Add(dic9);

                    var dic10 = new Dictionary<string, string>();
                    dic10.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(27890));
                    dic10.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(27900));
                    dic10.Add(NativeCryptoHelper.DecryptPayloadText(12290), "");
                    dic10.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(27654));
                    dic10.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
                    dic10.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    // dic10 prints gclhfqtfGF and leaves the quantity column empty.
                    dic10.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(Math.Round(gclhfqtfGF, 2).ToString()));
                    Institution.GetRowMaps().Add(dic10);

                    var dic11 = new Dictionary<string, string>();
                    dic11.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(17168));
                    dic11.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(27912));
                    dic11.Add(NativeCryptoHelper.DecryptPayloadText(12290), "");
                    dic11.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(27654));
                    // dic11, dic12, dic14 and dic15 copy a DicData string straight into the
                    // quantity column and append the text for 16838, without parsing. An empty
                    // entry yields just the appended text, and no FormatException can arise here.
                    dic11.Add(NativeCryptoHelper.DecryptPayloadText(20646), itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(27922)] + NativeCryptoHelper.DecryptPayloadText(16838));
                    dic11.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    dic11.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(Math.Round(cfzjwzf, 2).ToString()));
                    Institution.GetRowMaps().Add(dic11);

                    var dic12 = new Dictionary<string, string>();
                    dic12.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(17174));
                    dic12.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(27936));
                    dic12.Add(NativeCryptoHelper.DecryptPayloadText(12290), "");
                    dic12.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(27654));
                    dic12.Add(NativeCryptoHelper.DecryptPayloadText(20646), itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(27944)] + NativeCryptoHelper.DecryptPayloadText(16838));
                    dic12.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    dic12.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(Math.Round(fhylfxtgwfxslwfzz, 2).ToString()));
                    Institution.GetRowMaps().Add(dic12);

                    var dic13 = new Dictionary<string, string>();
                    dic13.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(17180));
                    dic13.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(20894));
                    dic13.Add(NativeCryptoHelper.DecryptPayloadText(12290), "");
                    dic13.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(27654));
                    dic13.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
                    dic13.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    dic13.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(Math.Round(zyjclfGF, 2).ToString()));
                    Institution.GetRowMaps().Add(dic13);

                    var dic14 = new Dictionary<string, string>();
                    dic14.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(17186));
                    dic14.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(22152));
                    dic14.Add(NativeCryptoHelper.DecryptPayloadText(12290), "");
                    dic14.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(27654));
                    // dic14 and dic15 read the same entry under 27956 for the quantity column,
                    // while their amounts differ: zyjrgfGF and jxfGF.
                    dic14.Add(NativeCryptoHelper.DecryptPayloadText(20646), itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(27956)] + NativeCryptoHelper.DecryptPayloadText(16838));
                    dic14.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    dic14.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(Math.Round(zyjrgfGF, 2).ToString()));
                    Institution.GetRowMaps().Add(dic14);

                    var dic15 = new Dictionary<string, string>();
                    dic15.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(17192));
                    dic15.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(28306));
                    dic15.Add(NativeCryptoHelper.DecryptPayloadText(12290), "");
                    dic15.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(27654));
                    dic15.Add(NativeCryptoHelper.DecryptPayloadText(20646), itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(27956)] + NativeCryptoHelper.DecryptPayloadText(16838));
                    dic15.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    dic15.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(Math.Round(jxfGF, 2).ToString()));
                    Institution.GetRowMaps().Add(dic15);

                    // xh numbers only this last section. Each resource whose zcbj equals the text
                    // for 11482 gets a number, then dic16 and dic17 continue the count. Example:
                    // two flagged resources take 1 and 2, dic16 gets 3 and dic17 gets 4; with none
                    // flagged, dic16 and dic17 get 1 and 2.
                    int xh = 1;
                    // There is no Count check here, which makes no difference: foreach over an
                    // empty ListRcj runs zero times, and xh simply starts dic16 at 1.
                    foreach (var itemRcj in itemHZ.ListRcj)
                    {
                        string zcf = itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(27454)];
                        if (itemRcj.RcjId != "")
                        {
                            var itemRcjhzmx = gc.ListRcjhzMx.Where(u => u.RcjId == itemRcj.RcjId).FirstOrDefault();
                            string dw = itemRcjhzmx.Dw;
                            string zcbj = itemRcjhzmx.DicData[NativeCryptoHelper.DecryptPayloadText(27486)];
                            // Quantity and dj are derived exactly as in the summing pass, so these
                            // amounts are the terms that made up zzysf.
                            decimal Sgsl = System.Convert.ToDecimal(itemRcj.DicData[NativeCryptoHelper.DecryptPayloadText(20646)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : itemRcj.DicData[NativeCryptoHelper.DecryptPayloadText(20646)]);
                            decimal dj = 0;
                            if (zcf == NativeCryptoHelper.DecryptPayloadText(11444))
                            {
                                dj = System.Convert.ToDecimal(itemRcjhzmx.Dj.ToString() == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : itemRcjhzmx.Dj.ToString());
                            }
                            else
                            {
                                dj = System.Convert.ToDecimal(itemRcjhzmx.DicData[NativeCryptoHelper.DecryptPayloadText(12424)].ToString() == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : itemRcjhzmx.DicData[NativeCryptoHelper.DecryptPayloadText(12424)].ToString());
                            }
                            if (zcbj == NativeCryptoHelper.DecryptPayloadText(11482))
                            {
                                var dicZy = new Dictionary<string, string>();
                                // The post-increment writes the current xh and then advances it,
                                // so numbers run without gaps in list order, skipping resources
                                // that are not flagged.
                                dicZy.Add(NativeCryptoHelper.DecryptPayloadText(11678), (xh++).ToString());
                                dicZy.Add(NativeCryptoHelper.DecryptPayloadText(12252), itemRcjhzmx.Mc);
                                dicZy.Add(NativeCryptoHelper.DecryptPayloadText(12290), itemRcjhzmx.DicData[NativeCryptoHelper.DecryptPayloadText(22160)]);
                                dicZy.Add(NativeCryptoHelper.DecryptPayloadText(12328), dw);
                                dicZy.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(Sgsl.ToString()));
                                // Flagged rows leave the unit-price column empty and show only dj
                                // × quantity rounded to two places.
                                dicZy.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                                dicZy.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(Math.Round(dj * Sgsl, 2).ToString()));
                                Institution.GetRowMaps().Add(dicZy);
                            }
                        }
                    }

                    var dic16 = new Dictionary<string, string>();
                    dic16.Add(NativeCryptoHelper.DecryptPayloadText(11678), (xh++).ToString());
                    dic16.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(28318));
                    dic16.Add(NativeCryptoHelper.DecryptPayloadText(12290), "");
                    dic16.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(27654));
                    dic16.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
                    dic16.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    // dic16 and dic17 pass the raw DicData strings under 28238 and 28248 to
                    // ConvertToJe, neither parsed nor rounded. The same fields were parsed into
                    // gclhfdzzcfGF and gclhfzjxqcfGF for jxfGF.
                    dic16.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(28238)]));
                    Institution.GetRowMaps().Add(dic16);

                    var dic17 = new Dictionary<string, string>();
                    dic17.Add(NativeCryptoHelper.DecryptPayloadText(11678), (xh++).ToString());
                    dic17.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(28328));
                    dic17.Add(NativeCryptoHelper.DecryptPayloadText(12290), "");
                    dic17.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(27654));
                    dic17.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
                    dic17.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    dic17.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(28248)]));
                    Institution.GetRowMaps().Add(dic17);

                    // dic18 prints yjclfGF rounded. dic19 passes the item's DicData entry under
                    // 12366 to ConvertToJe unrounded. Neither row gets a sequence number.
                    var dic18 = new Dictionary<string, string>();
                    dic18.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
                    dic18.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(25774));
                    dic18.Add(NativeCryptoHelper.DecryptPayloadText(12290), "");
                    dic18.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(27654));
                    dic18.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
                    dic18.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    dic18.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(Math.Round(yjclfGF, 2).ToString()));
                    Institution.GetRowMaps().Add(dic18);

                    var dic19 = new Dictionary<string, string>();
                    dic19.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
                    dic19.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(27968));
                    dic19.Add(NativeCryptoHelper.DecryptPayloadText(12290), "");
                    dic19.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(27654));
                    dic19.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
                    dic19.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    dic19.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(itemHZ.DicData[NativeCryptoHelper.DecryptPayloadText(12366)]));
                    Institution.GetRowMaps().Add(dic19);

                    // Mx joins the DicData entries under 12214 of the item's Children, each
                    // followed by the separator text for 24356. Example: children "A" and "B"
                    // produce "A", separator, "B", separator.
                    string Mx = "";
                    if (itemHZ.Children.Count != 0)
                    {
                        foreach (var itemFbzh in itemHZ.Children)
                        {
                            Mx = Mx + itemFbzh.DicData[NativeCryptoHelper.DecryptPayloadText(12214)] + NativeCryptoHelper.DecryptPayloadText(24356);
                        }
                    }
                    // Substring drops exactly one character from the end, so the trailing
                    // separator vanishes completely only when that text is one character long.
                    // With no children, the loop adds nothing and Mx is empty.
                    if (Mx.EndsWith(NativeCryptoHelper.DecryptPayloadText(24356)))
                    {
                        Mx = Mx.Substring(0, Mx.Length - 1);
                    }
                    // The joined list goes under header key 27984 and a fixed text under 27996.
                    // The other branch writes the same two keys so both tables share one header
                    // shape.
                    Institution.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(27984), Mx);
                    Institution.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(27996), NativeCryptoHelper.DecryptPayloadText(28010));

                    // The table is appended only after all its rows and header entries are in
                    // place.
                    dicres.Add(Institution);
                }
            }
            else//没有人材机信息的清单
            {
                // In this branch, items pass IsDataTypeTwoFourth and an ordinal, case-sensitive
                // Contains test on Bh. No resource lookup takes place and no DicData field of the
                // item is read, only Mc and Bh.
                foreach (var itemHZ in gc.ListFbfx.Where(PredicateCache.Instance.IsDataTypeTwoFourth).Where(u => u.Bh.Contains(args1)))
                {
                    TableContext Institution = new TableContext();
                    Institution.SetRowMap(new Dictionary<string, string>());
                    Institution.SetRowMaps(new List<Dictionary<string, string>>());
                    Institution.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(12252), itemHZ.Mc);
                    Institution.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(12214), itemHZ.Bh);
                    // Header 21964 gets the fixed text for 28188 instead of a value from the item.
                    Institution.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(21964), NativeCryptoHelper.DecryptPayloadText(28188));
                    // Rows dic1 to dic15 repeat the labels and names of the computed branch with
                    // every amount, quantity and price left empty, so the table keeps its shape
                    // without figures.
                    var dic1 = new Dictionary<string, string>();
                    dic1.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(17162));
                    dic1.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(27640));
                    dic1.Add(NativeCryptoHelper.DecryptPayloadText(12290), "");
                    dic1.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(27654));
                    dic1.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
                    dic1.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    dic1.Add(NativeCryptoHelper.DecryptPayloadText(18930), "");
                    Institution.GetRowMaps().Add(dic1);

                    var dic2 = new Dictionary<string, string>();
                    dic2.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(23918));
                    dic2.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(27660));
                    dic2.Add(NativeCryptoHelper.DecryptPayloadText(12290), "");
                    dic2.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(27654));
                    dic2.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
                    dic2.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    dic2.Add(NativeCryptoHelper.DecryptPayloadText(18930), "");
                    Institution.GetRowMaps().Add(dic2);

                    var dic3 = new Dictionary<string, string>();
                    dic3.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(14194));
                    dic3.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(27670));
                    dic3.Add(NativeCryptoHelper.DecryptPayloadText(12290), "");
                    dic3.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(27654));
                    dic3.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
                    dic3.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    dic3.Add(NativeCryptoHelper.DecryptPayloadText(18930), "");
                    Institution.GetRowMaps().Add(dic3);

                    var dic4 = new Dictionary<string, string>();
                    dic4.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(18738));
                    dic4.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(20710));
                    dic4.Add(NativeCryptoHelper.DecryptPayloadText(12290), "");
                    dic4.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(27654));
                    dic4.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
                    dic4.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    dic4.Add(NativeCryptoHelper.DecryptPayloadText(18930), "");
                    Institution.GetRowMaps().Add(dic4);

                    var dic5 = new Dictionary<string, string>();
                    dic5.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(18762));
                    dic5.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(20720));
                    dic5.Add(NativeCryptoHelper.DecryptPayloadText(12290), "");
                    dic5.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(27654));
                    dic5.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
                    dic5.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    dic5.Add(NativeCryptoHelper.DecryptPayloadText(18930), "");
                    Institution.GetRowMaps().Add(dic5);

                    var dic6 = new Dictionary<string, string>();
                    dic6.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(18772));
                    dic6.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(27684));
                    dic6.Add(NativeCryptoHelper.DecryptPayloadText(12290), "");
                    dic6.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(27654));
                    dic6.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
                    dic6.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    dic6.Add(NativeCryptoHelper.DecryptPayloadText(18930), "");
                    Institution.GetRowMaps().Add(dic6);

                    var dic7 = new Dictionary<string, string>();
                    dic7.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(27698));
                    dic7.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(27708));
                    dic7.Add(NativeCryptoHelper.DecryptPayloadText(12290), "");
                    dic7.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(27654));
                    dic7.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
                    dic7.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    dic7.Add(NativeCryptoHelper.DecryptPayloadText(18930), "");
                    Institution.GetRowMaps().Add(dic7);

                    var dic8 = new Dictionary<string, string>();
                    dic8.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(27800));
                    dic8.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(27810));
                    dic8.Add(NativeCryptoHelper.DecryptPayloadText(12290), "");
                    dic8.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(27654));
                    dic8.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
                    dic8.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    dic8.Add(NativeCryptoHelper.DecryptPayloadText(18930), "");
                    Institution.GetRowMaps().Add(dic8);

                    var dic9 = new Dictionary<string, string>();
                    dic9.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(27824));
                    dic9.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(27834));
                    dic9.Add(NativeCryptoHelper.DecryptPayloadText(12290), "");
                    dic9.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(27654));
                    dic9.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
                    dic9.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    dic9.Add(NativeCryptoHelper.DecryptPayloadText(18930), "");
                    Institution.GetRowMaps().Add(dic9);

                    var dic10 = new Dictionary<string, string>();
                    dic10.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(27890));
                    dic10.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(27900));
                    dic10.Add(NativeCryptoHelper.DecryptPayloadText(12290), "");
                    dic10.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(27654));
                    dic10.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
                    dic10.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    dic10.Add(NativeCryptoHelper.DecryptPayloadText(18930), "");
                    Institution.GetRowMaps().Add(dic10);

                    var dic11 = new Dictionary<string, string>();
                    dic11.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(17168));
                    dic11.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(27912));
                    dic11.Add(NativeCryptoHelper.DecryptPayloadText(12290), "");
                    dic11.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(27654));
                    dic11.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
                    dic11.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    dic11.Add(NativeCryptoHelper.DecryptPayloadText(18930), "");
                    Institution.GetRowMaps().Add(dic11);

                    var dic12 = new Dictionary<string, string>();
                    dic12.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(17174));
                    dic12.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(27936));
                    dic12.Add(NativeCryptoHelper.DecryptPayloadText(12290), "");
                    dic12.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(27654));
                    dic12.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
                    dic12.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    dic12.Add(NativeCryptoHelper.DecryptPayloadText(18930), "");
                    Institution.GetRowMaps().Add(dic12);

                    var dic13 = new Dictionary<string, string>();
                    dic13.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(17180));
                    dic13.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(20894));
                    dic13.Add(NativeCryptoHelper.DecryptPayloadText(12290), "");
                    dic13.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(27654));
                    dic13.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
                    dic13.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    dic13.Add(NativeCryptoHelper.DecryptPayloadText(18930), "");
                    Institution.GetRowMaps().Add(dic13);

                    var dic14 = new Dictionary<string, string>();
                    dic14.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(17186));
                    dic14.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(22152));
                    dic14.Add(NativeCryptoHelper.DecryptPayloadText(12290), "");
                    dic14.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(27654));
                    dic14.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
                    dic14.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    dic14.Add(NativeCryptoHelper.DecryptPayloadText(18930), "");
                    Institution.GetRowMaps().Add(dic14);

                    var dic15 = new Dictionary<string, string>();
                    dic15.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(17192));
                    dic15.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(28306));
                    dic15.Add(NativeCryptoHelper.DecryptPayloadText(12290), "");
                    dic15.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(27654));
                    dic15.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
                    dic15.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    dic15.Add(NativeCryptoHelper.DecryptPayloadText(18930), "");
                    Institution.GetRowMaps().Add(dic15);

                    // From dic16 on the layout differs. A row named by the text for 28344 and
                    // labelled like dic3 comes first. Then dic17 and dic18 carry the names of the
                    // computed branch's two numbered fee rows, labelled with the texts for 14214
                    // and 18910. There are no flagged rows and no xh counter.
                    var dic16 = new Dictionary<string, string>();
                    dic16.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(14194));
                    dic16.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(28344));
                    dic16.Add(NativeCryptoHelper.DecryptPayloadText(12290), "");
                    dic16.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(27654));
                    dic16.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
                    dic16.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    dic16.Add(NativeCryptoHelper.DecryptPayloadText(18930), "");
                    Institution.GetRowMaps().Add(dic16);

                    var dic17 = new Dictionary<string, string>();
                    dic17.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(14214));
                    dic17.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(28318));
                    dic17.Add(NativeCryptoHelper.DecryptPayloadText(12290), "");
                    dic17.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(27654));
                    dic17.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
                    dic17.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    dic17.Add(NativeCryptoHelper.DecryptPayloadText(18930), "");
                    Institution.GetRowMaps().Add(dic17);

                    var dic18 = new Dictionary<string, string>();
                    dic18.Add(NativeCryptoHelper.DecryptPayloadText(11678), NativeCryptoHelper.DecryptPayloadText(18910));
                    dic18.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(28328));
                    dic18.Add(NativeCryptoHelper.DecryptPayloadText(12290), "");
                    dic18.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(27654));
                    dic18.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
                    dic18.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    dic18.Add(NativeCryptoHelper.DecryptPayloadText(18930), "");
                    Institution.GetRowMaps().Add(dic18);

                    // dic19 and dic20 take the names of the computed branch's last two rows. This
                    // gives a fixed 20 rows, whereas the computed branch has 19 fixed rows plus
                    // however many resource rows qualify.
                    var dic19 = new Dictionary<string, string>();
                    dic19.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
                    dic19.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(25774));
                    dic19.Add(NativeCryptoHelper.DecryptPayloadText(12290), "");
                    dic19.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(27654));
                    dic19.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
                    dic19.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    dic19.Add(NativeCryptoHelper.DecryptPayloadText(18930), "");
                    Institution.GetRowMaps().Add(dic19);

                    var dic20 = new Dictionary<string, string>();
                    dic20.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
                    dic20.Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(27968));
                    dic20.Add(NativeCryptoHelper.DecryptPayloadText(12290), "");
                    dic20.Add(NativeCryptoHelper.DecryptPayloadText(12328), NativeCryptoHelper.DecryptPayloadText(27654));
                    dic20.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
                    dic20.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    dic20.Add(NativeCryptoHelper.DecryptPayloadText(18930), "");
                    Institution.GetRowMaps().Add(dic20);

                    // Mx stays empty, so header key 27984 is present but blank and both branches
                    // produce the same header keys.
                    string Mx = "";
                    Institution.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(27984), Mx);
                    Institution.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(27996), NativeCryptoHelper.DecryptPayloadText(28010));

                    // Each selected item yields exactly one table here too, added in selection
                    // order.
                    dicres.Add(Institution);

                }
            }
            // The list comes from whichever branch ran. One call never mixes items chosen by both
            // selection rules, since the branch is fixed by the summary list before any item is
            // read.
            return dicres;
        }
    }
}
