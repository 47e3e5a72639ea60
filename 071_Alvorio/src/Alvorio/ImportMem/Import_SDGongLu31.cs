/*
 * Extends the base delayed load of a Dwgc by linking entries within ListFbfx. QingDan children of
 * FenBu entries whose fjdwgs is "1" are added to the OtherChildren of the ListFbfx entry whose Bh
 * matches the child's fjdwbh, after an optional display label is built.
 */
using System;
using System.Linq;
using DataBaseInterFace;
using DataBaseInterFace.Model;
using System.Data;
using System.Transactions;
using System.Data.Common;

namespace Alvorio.ImportMem
{
    public class Import_SDGongLu31 : Import
    {
        protected override void InitDelayData(Dwgc gc)
        {
            base.InitDelayData(gc);

            FillInsideUnit(gc);
        }

        private void FillInsideUnit(Dwgc gc)
        {
            foreach (var curQingBiaoData in gc.ListFbfx.Where(s => s.DataType == EnumDataType.FenBu))
            {
                if (curQingBiaoData.DicData["fjdwgs"].ToString() == "1")
                {
                    foreach (var curChild in curQingBiaoData.Children.Where(s => s.DataType == EnumDataType.QingDan))
                    {
                        QingBiaoData theInsideUnitRoot = curChild;
                        // A child qualifies only if its own fjdwgs is also "1" and some ListFbfx
                        // entry carries its fjdwbh as Bh. The attach step uses the same Bh test,
                        // so its FirstOrDefault finds that entry.
                        if (gc.ListFbfx.Where(s => s.Bh == theInsideUnitRoot.DicData["fjdwbh"] && theInsideUnitRoot.DicData["fjdwgs"] == "1").Count() > 0)
                        {
                            if (theInsideUnitRoot.DicData["fjdwxs"] == "是")
                            {
                                // The label joins fjdwdm, fjdwmc and fjdwjz with spaces and ends
                                // with the unit 元; it is built only when fjdwxs is "是".
                                theInsideUnitRoot.DicData["fjdwinfo"] = theInsideUnitRoot.DicData["fjdwdm"] + " " + theInsideUnitRoot.DicData["fjdwmc"] + " " + theInsideUnitRoot.DicData["fjdwjz"] + "元";
                            }
                            QingBiaoData copyTheInsideUnitRootNeiSuanGongCheng = theInsideUnitRoot;
                            gc.ListFbfx.Where(s => s.Bh == theInsideUnitRoot.DicData["fjdwbh"]).FirstOrDefault().OtherChildren.Add(copyTheInsideUnitRootNeiSuanGongCheng);
                        }
                    }
                }
            }
        }
    }
}
