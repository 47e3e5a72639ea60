/*
 * Runs the base delay-data setup, then, when Lb is 3 and every ListRcjhzMx entry's isshow value
 * equals the marker string, sets is_plusProject to that same string on all entries.
 */
using System;
using System.Linq;
using DataBaseInterFace.Model;

namespace Alvorio.ImportMem
{
    public class Import_lorronix20 : Import
    {
        protected override void InitDelayData(Dwgc gc)
        {
            base.InitDelayData(gc);
            if (gc.Lb == 3)
            {
                // An empty list passes this check, because both counts are zero, and the loop then
                // has nothing to flag.
                if (gc.ListRcjhzMx.Where(p=>p.DicData["isshow"] == "是").Count() == gc.ListRcjhzMx.Count())
                {
                    foreach (QingBiaoData item in gc.ListRcjhzMx)
                    {
                        item.DicData["is_plusProject"] = "是";
                    }
                }
                
            }

           
        }
    }
}
