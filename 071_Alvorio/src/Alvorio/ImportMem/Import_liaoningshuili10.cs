/*
 * For a unit project of category 3, after the base initialization, fills in "人材机合价" on each Zbgyjx
 * extension item whose nine parsed cost fields and Rgf are all zero. The value is the "本期累计工程量" of
 * the first ListRcjhzMx row with the same Bh.
 */
using System.Linq;

using DataBaseInterFace.Model;
namespace Alvorio.ImportMem
{
    public class Import_liaoningshuili10 : Import
    {
        protected override void InitDelayData(Dwgc gc)
        {
            base.InitDelayData(gc);
            if (gc.Lb == 3)
            {
                foreach (var item in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Zbgyjx))
                {
                    // TryParse leaves a value at 0 when the text is empty or not a number, so such
                    // fields count as zero in the check below.
                    decimal cl = 0, rg = 0, jxf = 0, fdj = 0, tzd = 0, cldj = 0, rgdj = 0, jxfdj = 0, fdjdj = 0;
                    decimal.TryParse(item.DicData[("定额人工费")], out cl);
                    decimal.TryParse(item.DicData[("除税定额人工费")], out rg);
                    decimal.TryParse(item.DicData[("定额人工费合同价")], out jxf);
                    decimal.TryParse(item.DicData[("定额材料费")], out fdj);
                    decimal.TryParse(item.DicData[("定额机械费")], out tzd);
                    decimal.TryParse(item.DicData[("除税定额机械费")], out cldj);
                    decimal.TryParse(item.DicData[("定额机械费合同价")], out rgdj);
                    decimal.TryParse(item.DicData[("定额机械费税金")], out jxfdj);
                    decimal.TryParse(item.DicData[("定额小计")], out fdjdj);
                    if (cl == 0 && rg == 0 && jxf == 0 && item.Rgf == 0 && fdj == 0 && tzd == 0 && cldj == 0 && rgdj == 0 && jxfdj == 0  && fdjdj == 0)
                    {
                        // Only the first row with a matching Bh is used; with no match the item is
                        // left unchanged.
                        var temp1 = gc.ListRcjhzMx.Where(p => p.Bh == item.Bh).FirstOrDefault();
                        if (temp1 != null)
                        {
                            item.DicData[("人材机合价")] = temp1.DicData[("本期累计工程量")];
                        }
                    }
                }
            }
        }
    }
}
