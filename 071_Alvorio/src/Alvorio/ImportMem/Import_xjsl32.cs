/*
 * After the base initialization, copies the previous period's quantities onto matching Zbgyjx
 * items. For a unit project of category 3, it then appends one TypeA record holding the sum of Hj
 * over the ListQtxm items with Xmlb "A".
 */
using System;
using System.Linq;
using DataBaseInterFace.Model;

namespace Alvorio.ImportMem
{
    public class Import_xjsl32 : Import
    {
        protected override void InitDelayData(DataBaseInterFace.Model.Dwgc gc)
        {
            base.InitDelayData(gc);
            this.InitSc(gc);
            this.InitCalcItem(gc);
        }
        #region

        #region InitSc
        //初始化上次工程量
        private void InitSc(Dwgc gc)
        {
            var list = gc.ListRcjhzMx;
            foreach (var item in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Zbgyjx))
            {
                foreach (var rcj in list)
                {
                    // A row matches only when Bh, Mc, Dw and "单价类型" all agree; the break keeps the
                    // first match.
                    if (item.Bh == rcj.Bh && item.Mc == rcj.Mc && item.Dw == rcj.Dw && item.DicData[("单价类型")] == rcj.DicData[("单价类型")])
                    {
                        item.DicData.Add(("上期工程量汇总"), rcj.DicData["本期工程量"]);
                        item.DicData.Add(("上期累计工程量"), rcj.DicData["本期累计工程量"]);
                        // An empty "本期工程量" counts as 0; with "12.5" and a Dj of 10, the change is
                        // "2.5".
                        item.DicData.Add(("本期变化量"), (Convert.ToDecimal(rcj.DicData[("本期工程量")] == ("") ? ("0") : rcj.DicData[("本期工程量")]) - rcj.Dj).ToString());
                        break;
                    }
                }
            }
        }
        #endregion



        private void InitCalcItem(Dwgc gc)
        {
            if (gc.Lb == 3)
            {
                decimal temp = 0;
                foreach (var iData in gc.ListQtxm.Where(s=>s.Xmlb == ("A")))
                {
                    temp += iData.Hj;
                }
                var temp2 = new QingBiaoData();
                temp2.DataType = EnumDataType.TypeA;
                // The total goes under the Bh key; with no matching items it is "0", and the
                // record is still added.
                temp2.DicData.Add(("Bh"), temp.ToString());
                temp2.DicData.Add(("Xmlb"), ("A"));
                temp2.DicData.Add(("DataType"), ("税金"));
                temp2.DicData.Add(("Remark"), ("A"));
                gc.ListQtxmEx.Add(temp2);
            }
        }
        #endregion
    }
}
