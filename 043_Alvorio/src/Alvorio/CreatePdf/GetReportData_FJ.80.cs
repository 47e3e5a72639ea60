/*
 * Builds one report table of optional measure items for a single ReportData. Items whose Sfkx is
 * "1" are grouped by their Xmlb category, and eight recognised categories are each summed with
 * SumJe_YC. Rows are emitted as a grand-total row, then, for each recognised category present, a
 * numbered heading row followed by one detail row per item. The sums are computed in a first pass
 * so the total row can come before any section, and the same total is stored again on the table's
 * header map under "abacd". Other categories are neither totalled nor listed, and a Dydj of "23"
 * yields null instead of a table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace.Model;
using ReportModels2;
using Resources;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {
        /// <summary>
        /// Returns a one-element list holding the table, or null when Dydj is "23", so callers must
        /// handle both outcomes. NoInlining stops the JIT from inlining this method into its
        /// callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteZjcs_YC(ReportData gc, string args1, string args2)
        {
            List<TableContext> list = new List<TableContext>();
            // The early exit returns null rather than the empty list, so the caller receives no
            // table at all. The DicData indexer also requires a "Dydj" entry; without one it
            // throws KeyNotFoundException before anything is built.
            if(gc.DicData["Dydj"]=="23"){
                return null;
            }
            // rp carries two things. GetRowMaps() collects the body rows in output order, while
            // GetRowMap() is a single header map that receives the title here and the total at the
            // end.
            TableContext rp = new TableContext();
            rp.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> drTemp1 = new Dictionary<string, string>();
            rp.SetRowMap(new Dictionary<string, string>());
            // The title is two tab characters, then gc.Mc, then gc.Bh in full-width parentheses;
            // for Mc "A" and Bh "01" it reads "\t\tA（01）".
            rp.GetRowMap().Add("Mc", "\t\t" + gc.Mc + "（" + gc.Bh + "）");
            // There is one accumulator per recognised category. Each stays 0 when its category has
            // no items, so it still adds cleanly into hj.
            decimal jxfy = 0M;
            decimal buzhe = 0M;
            decimal opgc = 0M;
            decimal ddtx = 0M;
            decimal zdh = 0M;
            decimal jzw = 0M;
            // Running section number, incremented only when a heading row is written, so numbers
            // stay consecutive across whichever categories are actually present.
            int xh = 1;
            
            decimal qt = 0M;
            decimal sydhsb = 0M;
            decimal hj = 0M;

            // Groups the selected items by Xmlb; each list keeps the order the items have in
            // gc.ListCsxm.
            Dictionary<string, List<QingBiaoData>> xmlx = new Dictionary<string, List<QingBiaoData>>();
            // Only items whose Sfkx is exactly the string "1" take part. Any other value,
            // including null, leaves the item out of every sum and every row.
            foreach (QingBiaoData gq in gc.ListCsxm.Where(i => i.Sfkx == "1"))
            {
                if (!xmlx.ContainsKey(gq.Xmlb))
                {
                    xmlx.Add(gq.Xmlb, new List<QingBiaoData>());
                }
                // An item already in its group, as judged by QingBiaoData's equality, is not added
                // again, so it is neither summed nor listed twice.
                if (!xmlx[gq.Xmlb].Contains(gq))
                {
                    xmlx[gq.Xmlb].Add(gq);
                }
            }
            
            // First pass: only the category totals are computed here, because the grand-total row
            // must be added before any section rows in the second pass. Each amount comes from
            // SumJe_YC, which is given the key and the whole grouping.
            foreach (string key in xmlx.Keys)
            {
                if (key == NativeCryptoHelper.DecryptPayloadText(12942))
                {
                   jxfy=SumJe_YC(key, xmlx);
                }
                if (key == NativeCryptoHelper.DecryptPayloadText(14194))
                {
                   buzhe=SumJe_YC(key, xmlx);
                }
                // This category is matched by the literal "23", the same text that triggers the
                // early return for Dydj. The other seven categories are compared against
                // DecryptPayloadText results.
                if (key == "23")
                {
                   opgc = SumJe_YC(key, xmlx);
                }
                if (key == NativeCryptoHelper.DecryptPayloadText(14230))
                {
                  ddtx  = SumJe_YC(key, xmlx);
                }
                if (key == NativeCryptoHelper.DecryptPayloadText(14252))
                {
                  zdh=SumJe_YC(key, xmlx);
                }
                if (key == NativeCryptoHelper.DecryptPayloadText(14274))
                {
                  jzw=SumJe_YC(key, xmlx);
                }
                if (key == NativeCryptoHelper.DecryptPayloadText(18910))
                {
                  qt=SumJe_YC(key, xmlx);
                }
                if (key == NativeCryptoHelper.DecryptPayloadText(21708))
                {
                  sydhsb=SumJe_YC(key, xmlx);
                }
            }
            // Grand total of the eight category amounts, kept at full precision; rounding to 2
            // places happens only when it is formatted. A category that never matched contributes
            // its initial 0.
            hj = jxfy + buzhe + opgc + ddtx + zdh + jzw + qt + sydhsb;

            // Grand-total row: only Mc and Hj are filled. Because it is the first body row, it
            // appears above every section.
            drTemp1 = new Dictionary<string, string>();
            drTemp1.Add("Bh", "");
            drTemp1.Add("Mc", NativeCryptoHelper.DecryptPayloadText(26204));
            drTemp1.Add("Je", "");
            drTemp1.Add("Jsfy", "");
            drTemp1.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));
            drTemp1.Add("Hs", "");
            drTemp1.Add("Sl", "");
            drTemp1.Add("Bgjsyt", "");
            rp.GetRowMaps().Add(drTemp1);
           
            // Second pass over the same keys emits the sections. Their order follows the
            // dictionary's key enumeration, not the order of these if blocks. Each block repeats
            // the same heading-plus-details pattern with its own title and accumulator.
            foreach (string key in xmlx.Keys)
            {
                if (key == NativeCryptoHelper.DecryptPayloadText(12942))
                {
                    drTemp1 = new Dictionary<string, string>();
                    // The heading number is four spaces plus xh, after which xh increments. If
                    // only two categories are present, they get "    1" and "    2" in the order
                    // their keys are enumerated.
                    drTemp1.Add("Bh", string.Concat("    ", xh++));
                    drTemp1.Add("Mc", NativeCryptoHelper.DecryptPayloadText(21808));
                    drTemp1.Add("Je", "");
                    drTemp1.Add("Jsfy", "");
                    // The heading's Hj is the category sum rounded to 2 places, the same amount
                    // that was added into hj.
                    drTemp1.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(jxfy, 2).ToString()));
                    drTemp1.Add("Hs", "");
                    drTemp1.Add("Sl", "");
                    drTemp1.Add("Bgjsyt", "");
                    rp.GetRowMaps().Add(drTemp1);
                    // One detail row per grouped item, in the group's list order.
                    foreach (QingBiaoData qbd in xmlx[key])
                    {
                        drTemp1 = new Dictionary<string, string>();
                        // Detail rows carry the item's own Bh without padding, which sets them
                        // apart from the indented heading numbers.
                        drTemp1.Add("Bh", qbd.Bh);
                        drTemp1.Add("Mc", qbd.Mc);
                        // Je reads qbd.DicData using the key from DecryptPayloadText(22132). A
                        // missing entry throws KeyNotFoundException and aborts the whole table.
                        drTemp1.Add("Je", WriteCommon.ConvertToJe(qbd.DicData[NativeCryptoHelper.DecryptPayloadText(22132)]));
                        // Jsfy is the item's Fl formatted by ConvertToFl.
                        drTemp1.Add("Jsfy", WriteCommon.ConvertToFl(qbd.Fl.ToString()));
                        // The item's own Hj is formatted by ConvertToJe without the MathRound step
                        // that heading and total rows apply.
                        drTemp1.Add("Hj", WriteCommon.ConvertToJe(qbd.Hj.ToString()));
                        drTemp1.Add("Hs", "");
                        drTemp1.Add("Sl", "");
                        // Bgjsyt is copied from the item's DicData without conversion and must be
                        // present. Heading and total rows leave it empty, and Hs and Sl stay empty
                        // in every row of this table.
                        drTemp1.Add("Bgjsyt", qbd.DicData["Bgjsyt"]);
                        rp.GetRowMaps().Add(drTemp1);
                    }
                }
                // Same layout as the previous section, for the category summed into buzhe.
                if (key == NativeCryptoHelper.DecryptPayloadText(14194))
                {
                    drTemp1 = new Dictionary<string, string>();
                    drTemp1.Add("Bh", string.Concat("    ", xh++));
                    drTemp1.Add("Mc", NativeCryptoHelper.DecryptPayloadText(26220));
                    drTemp1.Add("Je", "");
                    drTemp1.Add("Jsfy", "");
                    drTemp1.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(buzhe, 2).ToString()));
                    drTemp1.Add("Hs", "");
                    drTemp1.Add("Sl", "");
                    drTemp1.Add("Bgjsyt", "");
                    rp.GetRowMaps().Add(drTemp1);
                    foreach (QingBiaoData qbd in xmlx[key])
                    {
                        drTemp1 = new Dictionary<string, string>();
                        drTemp1.Add("Bh", qbd.Bh);
                        drTemp1.Add("Mc", qbd.Mc);
                        drTemp1.Add("Je", WriteCommon.ConvertToJe(qbd.DicData[NativeCryptoHelper.DecryptPayloadText(22132)]));
                        drTemp1.Add("Jsfy", WriteCommon.ConvertToFl(qbd.Fl.ToString()));
                        drTemp1.Add("Hj", WriteCommon.ConvertToJe(qbd.Hj.ToString()));
                        drTemp1.Add("Hs", "");
                        drTemp1.Add("Sl", "");
                        drTemp1.Add("Bgjsyt", qbd.DicData["Bgjsyt"]);
                        rp.GetRowMaps().Add(drTemp1);
                    }
                }
                // Section for the literal "23" category, totalled in opgc.
                if (key == "23")
                {
                    drTemp1 = new Dictionary<string, string>();
                    drTemp1.Add("Bh", string.Concat("    ", xh++));
                    drTemp1.Add("Mc", NativeCryptoHelper.DecryptPayloadText(26238));
                    drTemp1.Add("Je", "");
                    drTemp1.Add("Jsfy", "");
                    drTemp1.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(opgc, 2).ToString()));
                    drTemp1.Add("Hs", "");
                    drTemp1.Add("Sl", "");
                    drTemp1.Add("Bgjsyt", "");
                    rp.GetRowMaps().Add(drTemp1);
                    foreach (QingBiaoData qbd in xmlx[key])
                    {
                        drTemp1 = new Dictionary<string, string>();
                        drTemp1.Add("Bh", qbd.Bh);
                        drTemp1.Add("Mc", qbd.Mc);
                        drTemp1.Add("Je", WriteCommon.ConvertToJe(qbd.DicData[NativeCryptoHelper.DecryptPayloadText(22132)]));
                        drTemp1.Add("Jsfy", WriteCommon.ConvertToFl(qbd.Fl.ToString()));
                        drTemp1.Add("Hj", WriteCommon.ConvertToJe(qbd.Hj.ToString()));
                        drTemp1.Add("Hs", "");
                        drTemp1.Add("Sl", "");
                        drTemp1.Add("Bgjsyt", qbd.DicData["Bgjsyt"]);
                        rp.GetRowMaps().Add(drTemp1);
                    }
                }
                // This block is tested before the ddtx one. As with all sections, its position in
                // the output depends only on where its key falls in the enumeration.
                if (key == NativeCryptoHelper.DecryptPayloadText(18910))
                {
                    drTemp1 = new Dictionary<string, string>();
                    drTemp1.Add("Bh", string.Concat("    ", xh++));
                    drTemp1.Add("Mc", NativeCryptoHelper.DecryptPayloadText(26252));
                    drTemp1.Add("Je", "");
                    drTemp1.Add("Jsfy", "");
                    drTemp1.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(qt, 2).ToString()));
                    drTemp1.Add("Hs", "");
                    drTemp1.Add("Sl", "");
                    drTemp1.Add("Bgjsyt", "");
                    rp.GetRowMaps().Add(drTemp1);
                    foreach (QingBiaoData qbd in xmlx[key])
                    {
                        drTemp1 = new Dictionary<string, string>();
                        drTemp1.Add("Bh", qbd.Bh);
                        drTemp1.Add("Mc", qbd.Mc);
                        drTemp1.Add("Je", WriteCommon.ConvertToJe(qbd.DicData[NativeCryptoHelper.DecryptPayloadText(22132)]));
                        drTemp1.Add("Jsfy", WriteCommon.ConvertToFl(qbd.Fl.ToString()));
                        drTemp1.Add("Hj", WriteCommon.ConvertToJe(qbd.Hj.ToString()));
                        drTemp1.Add("Hs", "");
                        drTemp1.Add("Sl", "");
                        drTemp1.Add("Bgjsyt", qbd.DicData["Bgjsyt"]);
                        rp.GetRowMaps().Add(drTemp1);
                    }
                }
                // Section for the category totalled in ddtx, again numbered from the shared xh
                // counter.
                if (key == NativeCryptoHelper.DecryptPayloadText(14230))
                {
                    drTemp1 = new Dictionary<string, string>();
                    drTemp1.Add("Bh", string.Concat("    ", xh++));
                    drTemp1.Add("Mc", NativeCryptoHelper.DecryptPayloadText(26276));
                    drTemp1.Add("Je", "");
                    drTemp1.Add("Jsfy", "");
                    drTemp1.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(ddtx, 2).ToString()));
                    drTemp1.Add("Hs", "");
                    drTemp1.Add("Sl", "");
                    drTemp1.Add("Bgjsyt", "");
                    rp.GetRowMaps().Add(drTemp1);
                    foreach (QingBiaoData qbd in xmlx[key])
                    {
                        drTemp1 = new Dictionary<string, string>();
                        drTemp1.Add("Bh", qbd.Bh);
                        drTemp1.Add("Mc", qbd.Mc);
                        drTemp1.Add("Je", WriteCommon.ConvertToJe(qbd.DicData[NativeCryptoHelper.DecryptPayloadText(22132)]));
                        drTemp1.Add("Jsfy", WriteCommon.ConvertToFl(qbd.Fl.ToString()));
                        drTemp1.Add("Hj", WriteCommon.ConvertToJe(qbd.Hj.ToString()));
                        drTemp1.Add("Hs", "");
                        drTemp1.Add("Sl", "");
                        drTemp1.Add("Bgjsyt", qbd.DicData["Bgjsyt"]);
                        rp.GetRowMaps().Add(drTemp1);
                    }
                }
                // Section for the category totalled in zdh.
                if (key == NativeCryptoHelper.DecryptPayloadText(14252))
                {
                    drTemp1 = new Dictionary<string, string>();
                    drTemp1.Add("Bh", string.Concat("    ", xh++));
                    drTemp1.Add("Mc", NativeCryptoHelper.DecryptPayloadText(26296));
                    drTemp1.Add("Je", "");
                    drTemp1.Add("Jsfy", "");
                    drTemp1.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(zdh, 2).ToString()));
                    drTemp1.Add("Hs", "");
                    drTemp1.Add("Sl", "");
                    drTemp1.Add("Bgjsyt", "");
                    rp.GetRowMaps().Add(drTemp1);
                    foreach (QingBiaoData qbd in xmlx[key])
                    {
                        drTemp1 = new Dictionary<string, string>();
                        drTemp1.Add("Bh", qbd.Bh);
                        drTemp1.Add("Mc", qbd.Mc);
                        drTemp1.Add("Je", WriteCommon.ConvertToJe(qbd.DicData[NativeCryptoHelper.DecryptPayloadText(22132)]));
                        drTemp1.Add("Jsfy", WriteCommon.ConvertToFl(qbd.Fl.ToString()));
                        drTemp1.Add("Hj", WriteCommon.ConvertToJe(qbd.Hj.ToString()));
                        drTemp1.Add("Hs", "");
                        drTemp1.Add("Sl", "");
                        drTemp1.Add("Bgjsyt", qbd.DicData["Bgjsyt"]);
                        rp.GetRowMaps().Add(drTemp1);
                    }
                }
                // Section for the category totalled in jzw.
                if (key == NativeCryptoHelper.DecryptPayloadText(14274))
                {
                    drTemp1 = new Dictionary<string, string>();
                    drTemp1.Add("Bh", string.Concat("    ", xh++));
                    drTemp1.Add("Mc", NativeCryptoHelper.DecryptPayloadText(26314));
                    drTemp1.Add("Je", "");
                    drTemp1.Add("Jsfy", "");
                    drTemp1.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(jzw, 2).ToString()));
                    drTemp1.Add("Hs", "");
                    drTemp1.Add("Sl", "");
                    drTemp1.Add("Bgjsyt", "");
                    rp.GetRowMaps().Add(drTemp1);
                    foreach (QingBiaoData qbd in xmlx[key])
                    {
                        drTemp1 = new Dictionary<string, string>();
                        drTemp1.Add("Bh", qbd.Bh);
                        drTemp1.Add("Mc", qbd.Mc);
                        drTemp1.Add("Je", WriteCommon.ConvertToJe(qbd.DicData[NativeCryptoHelper.DecryptPayloadText(22132)]));
                        drTemp1.Add("Jsfy", WriteCommon.ConvertToFl(qbd.Fl.ToString()));
                        drTemp1.Add("Hj", WriteCommon.ConvertToJe(qbd.Hj.ToString()));
                        drTemp1.Add("Hs", "");
                        drTemp1.Add("Sl", "");
                        drTemp1.Add("Bgjsyt", qbd.DicData["Bgjsyt"]);
                        rp.GetRowMaps().Add(drTemp1);
                    }
                }
                // Last recognised category, totalled in sydhsb. Keys outside these eight produce
                // no rows in this loop.
                if (key == NativeCryptoHelper.DecryptPayloadText(21708))
                {
                    drTemp1 = new Dictionary<string, string>();
                    drTemp1.Add("Bh", string.Concat("    ", xh++));
                    drTemp1.Add("Mc", NativeCryptoHelper.DecryptPayloadText(26332));
                    drTemp1.Add("Je", "");
                    drTemp1.Add("Jsfy", "");
                    drTemp1.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(sydhsb, 2).ToString()));
                    drTemp1.Add("Hs", "");
                    drTemp1.Add("Sl", "");
                    drTemp1.Add("Bgjsyt", "");
                    rp.GetRowMaps().Add(drTemp1);
                    foreach (QingBiaoData qbd in xmlx[key])
                    {
                        drTemp1 = new Dictionary<string, string>();
                        drTemp1.Add("Bh", qbd.Bh);
                        drTemp1.Add("Mc", qbd.Mc);
                        drTemp1.Add("Je", WriteCommon.ConvertToJe(qbd.DicData[NativeCryptoHelper.DecryptPayloadText(22132)]));
                        drTemp1.Add("Jsfy", WriteCommon.ConvertToFl(qbd.Fl.ToString()));
                        drTemp1.Add("Hj", WriteCommon.ConvertToJe(qbd.Hj.ToString()));
                        drTemp1.Add("Hs", "");
                        drTemp1.Add("Sl", "");
                        drTemp1.Add("Bgjsyt", qbd.DicData["Bgjsyt"]);
                        rp.GetRowMaps().Add(drTemp1);
                    }
                }
            }
            // Stores the same rounded grand total on the header map under "abacd", duplicating the
            // value shown in the first body row.
            rp.GetRowMap().Add("abacd", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));
            // On this path the returned list always holds exactly one table.
            list.Add(rp);
            return list;
        }
    }
}
