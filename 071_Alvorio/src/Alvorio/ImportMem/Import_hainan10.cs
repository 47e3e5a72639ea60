/*
 * After the base import step, each entry in the project's gGcList with Lb 3 has its "sl" value
 * multiplied by the "指数" value of every ancestor with Lb 2, and a DataCommon helper gathers those
 * ancestors.
 */
using System.Linq;
using System.Collections.Generic;
using DataBaseInterFace;

namespace Alvorio.ImportMem
{
    public class Import_hainan10 : Import
    {
        protected override void InitDelayData(DataBaseInterFace.Model.XmData xm)
        {
            base.InitDelayData(xm);
            hj(xm);
        }

        void hj(DataBaseInterFace.Model.XmData k)
        {
            foreach (var i in k.gGcList.Where(p => p.Lb == 3))
            {
                List<DataBaseInterFace.Model.Dwgc> l = new List<DataBaseInterFace.Model.Dwgc>();
                this.dbCommon.GetAllParent(i, ref l);
                foreach (var ii in l.Where(p => p.Lb == 2))
                {
                    // Factors compound across ancestors: sl 1.5 with one ancestor 指数 2 becomes 3,
                    // and a second ancestor 指数 2 makes it 6; both values must parse as decimal or
                    // Parse throws.
                    var q = decimal.Parse(ii.DicData["指数"]) * decimal.Parse(i.DicData["sl"]);
                    i.DicData["sl"] = q.ToString();
                }
            }
        }

        private DataCommon dbCommon;

        public Import_hainan10()
        {
            dbCommon = new DataCommon();
        }

    }
}
