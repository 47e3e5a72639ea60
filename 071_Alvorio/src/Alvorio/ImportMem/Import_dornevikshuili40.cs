using DataBaseInterFace;
using DataBaseInterFace.Model;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Transactions;

namespace Alvorio.ImportMem
{
    public class Import_dornevikshuili40 : Import
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InitDelayData(Dwgc gc)
        {
            // The base import runs first so that ListFbfx is populated before DjWybc is added.
            base.InitDelayData(gc);
            万元指标取税3(gc);
        }

        /// <summary>
        /// 万元指标取税金3%金额
        /// </summary>
        /// <param name="gc"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void 万元指标取税3(Dwgc gc)
        {
            // Only Ly projects whose parent Glsf is "80" get the 3% deduction; every other project
            // copies the unit price unchanged.
            if (gc.Lb == (int)EnumLb.Ly && gc.Parent.DicData["Glsf"] == "80")
            {
                //万元指标
                foreach (var o in gc.ListFbfx.Where(o => o.DataType == EnumDataType.QingDan))
                {
                    // Dj 100.005 gives 97.00485, which rounds to 97.00. Add throws if DjWybc
                    // already exists on the item.
                    o.DicData.Add("DjWybc", Math.Round(o.Dj * 0.97M, 2, MidpointRounding.AwayFromZero).ToString());
                }
            }
            else
            {
                //万元指标
                foreach (var o in gc.ListFbfx.Where(o => o.DataType == EnumDataType.QingDan))
                {
                    o.DicData.Add("DjWybc", o.Dj.ToString());
                }
            }
        }
    }
}
