/*
 * For a unit project of category 3, after the base initialization, flags repeated quota rows and
 * numbers the ListFbfx tree. InitFbfx marks only the first appearance of each Xh among the quota
 * children of bill items. InitCsxm numbers the children of each top-level ListFbfx node, and
 * GetPath recurses below them, writing dash-joined paths into the same two temporary keys.
 */
using System;
using System.Collections;

using System.Linq;
using DataBaseInterFace.Model;
namespace Alvorio.ImportMem
{
    public class Import_nortazashuiliwz : Import
    {
        protected override void InitDelayData(Dwgc gc)
        {
            base.InitDelayData(gc);
            this.InitFbfx(gc);
            this.InitCsxm(gc);
        }

        #region Init
        private void InitFbfx(Dwgc gc)
        {
            if (gc.Lb == 3)
            {
                // Records each Xh already seen; ListFbfx is walked before ListCsxm, so a quota
                // found in both gets Y only under ListFbfx.
                Hashtable ht = new Hashtable();
                foreach (var item in gc.ListFbfx.Where(o => o.DataType == EnumDataType.QingDan).Concat(gc.ListCsxm.Where(o => o.DataType == EnumDataType.QingDan)))
                {
                    foreach (var item1 in item.Children.Where(o => o.DataType == EnumDataType.De))
                    {
                        if (ht.Contains(item1.Xh))
                        {
                            item1.DicData.Add(("计算附加"), ("N"));
                        }
                        else
                        {
                            ht.Add(item1.Xh, ("Y"));
                            item1.DicData.Add(("计算附加"), QbKey.Y);
                        }
                    }
                }
            }
        }

        private void InitCsxm(Dwgc gc)
        {
            if (gc.Lb == 3)
            {
                var qingdan1 = gc.ListFbfx.FirstOrDefault();
                if (qingdan1 != null)
                {
                    // Unlike the per-node count, this one runs across all top-level nodes: after
                    // three children under the first node, the next node's first child gets "1"
                    // and "4".
                    var mllevel = 0;
                    foreach (var iframe in gc.ListFbfx.Where(s => s.Level == qingdan1.Level))
                    {
                        var mllevel1 = 0;
                        foreach (var idata in iframe.Children)
                        {
                            idata.DicData["temp_key1"] = (++mllevel1).ToString();
                            idata.DicData["temp_key2"] = (++mllevel).ToString();
                            GetPath(idata, idata.DicData["temp_key1"], idata.DicData["temp_key2"]);
                        }
                    }
                }
            }
        }


        
        static void GetPath(QingBiaoData i, string path,string path1)
        {
            var xno = 0;
            foreach (var item in i.Children)
            {
                xno++;
                // Child 2 under path "4" becomes "4-2"; an empty path yields the bare number.
                item.DicData["temp_key1"] = path == ("") ? xno.ToString() : path + ("-") + xno;
                item.DicData["temp_key2"] = path1 == ("") ? xno.ToString() : path1 + ("-") + xno;
                GetPath(item, path == ("") ? xno.ToString() : path + ("-") + xno, path1 == ("") ? xno.ToString() : path1 + ("-") + xno);
            }
        }
        #endregion
    }
}
