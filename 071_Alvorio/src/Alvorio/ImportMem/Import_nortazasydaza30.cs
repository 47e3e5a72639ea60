/*
 * The project-level override indexes the project's material summary rows by RcjId and points
 * matching rows in every Lb 3 entry at them through ClRef, covering contractor-supplied material
 * rows copied in from the project, summary rows and resource lines under bill items. The per-entry
 * override numbers service-fee rows, tags some measure rows and rebuilds the entry's material
 * summary list.
 */
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.ImportMem
{
    public class Import_nortazasydaza30 : Import
    {
        protected override void InitDelayData(DataBaseInterFace.Model.XmData xm)
        {
            base.InitDelayData(xm);
            // Keyed by RcjId; when an id repeats the first row is kept, so later duplicates are
            // never linked.
            Dictionary<string, DataBaseInterFace.Model.QingBiaoData> d = new Dictionary<string, DataBaseInterFace.Model.QingBiaoData>();
            foreach (DataBaseInterFace.Model.QingBiaoData q in xm.xmdw.ListRcjhzMx)
            {
                if (!d.ContainsKey(q.RcjId))
                {
                    d.Add(q.RcjId, q);
                }
            }
            foreach (var i in xm.gGcList.Where(p => p.Lb == 3))
            {
                foreach (var s in xm.xmdw.ListQtxmEx.Where(p => p.DataType == DataBaseInterFace.Model.EnumDataType.ChengBaoRenCeCl || p.DataType == DataBaseInterFace.Model.EnumDataType.ChengBaoRenZsCl))
                {
                    if (d.ContainsKey(s.RcjId))
                    {
                        s.ClRef = d[s.RcjId];
                    }
                    // The same project-level row objects are added to every Lb 3 entry, matched or
                    // not, so entries share them rather than holding copies.
                    i.ListQtxmEx.Add(s);
                }

                foreach (var s in i.ListQtxmEx.Where(p => p.DataType == DataBaseInterFace.Model.EnumDataType.Rcjhz))
                {
                    if (d.ContainsKey(s.RcjId))
                    {
                        s.ClRef = d[s.RcjId];
                    }
                }

                // Union drops duplicates, so a row present in both lists is visited once.
                foreach (var ia in i.ListFbfx.Union(i.ListCsxm).Where(p => p.DataType == DataBaseInterFace.Model.EnumDataType.QingDan))
                {
                    foreach (var p in ia.ListRcj)
                    {
                        if (d.ContainsKey(p.RcjId))
                        {
                            p.ClRef = d[p.RcjId];
                        }
                    }
                }
            }
        }

        protected override void InitDelayData(DataBaseInterFace.Model.Dwgc gc)
        {
            base.InitDelayData(gc);
            if (gc.Lb == 3)
            {
                var th =  gc.ListDwhz.Where(p => p.Fylb == "5").FirstOrDefault();
                string thxh = "";
                if (th != null)
                {
                    thxh = th.Xh;
                    int xh = 1;
                    foreach (var x in gc.ListQtxmEx.Where(p => p.DataType == DataBaseInterFace.Model.EnumDataType.Zcbfwf && (p.Xmlb == "07" || p.Xmlb == "08")))
                    {
                        // Labels join the "5" summary row's Xh and a running count, e.g. Xh "6"
                        // gives "6-1", "6-2"; Add throws if the key already exists.
                        x.DicData.Add("专家抽取点", thxh + "-" + xh);
                        xh++;
                    }
                }
               

                foreach (var x in gc.ListCsxm.Where(p => p.DataType == DataBaseInterFace.Model.EnumDataType.Cs && p.Xmlb == "06"))
                {
                    x.DicData["costFundIndex"] = "A";
                }

                // Replaces the entry's material summary list with its own Rcjhz rows, in their
                // existing order.
                gc.ListRcjhzMx = (from p in gc.ListQtxmEx where p.DataType == DataBaseInterFace.Model.EnumDataType.Rcjhz select p).ToList();
            }
        }
    }
}
