/*
 * After base delayed initialisation, records with Lb 3 whose project Jsdw equals one fixed value
 * get their base unit price overwritten. The Bj value is copied into Bdj for each QingDan item in
 * ListFbfx, and for each QingDan item with Cslb 2 in ListCsxm.
 */
using DataBaseInterFace.Model;
using AlvorioFrm.Model;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using AlvorioFrm.Interface;
using System.Runtime.CompilerServices;
using DataBaseInterFace.Logic;



namespace Alvorio.ImportMem
{
    public  class Import_nortazashuzi : Import
    {


        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InitDelayData(Dwgc gc)
        {
            base.InitDelayData(gc);

            if (gc.Lb == 3)
            {
                // The comparison is an exact string match; any other Jsdw value leaves every price
                // unchanged.
                if (gc.xmParent.Xmxx.DicData[nameof(Xmxx.Jsdw)] == "中煤平朔集团有限公司")
                {
                    foreach (var item in gc.ListFbfx.Where(o => o.DataType == EnumDataType.QingDan))
                    {
                        item.DicData[nameof(QingBiaoData3_1.Bdj3_1)] = item.DicData[nameof(QingBiaoData3_1.Bj3_1)];
                    }

                    // Measure items with any other Cslb value keep their own Bdj5_1.
                    foreach (var item in gc.ListCsxm.Where(o => o.Cslb == 2 && o.DataType == EnumDataType.QingDan))
                    {
                        item.DicData[nameof(QingBiaoData5_1.Bdj5_1)] = item.DicData[nameof(QingBiaoData5_1.Bj5_1)];
                    }
                }
            }
        }

        
    }

}
