/*
 * Heibei import variant that extends the base reserved-field setup for a unit project. After the
 * base step it copies the parent's ylzj_集体1 into a new ylzj_集体2 entry. Under one tax basis that
 * copy becomes a difference against the tax-exclusive total.
 */
using DataBaseInterFace.Model;
using System.Windows.Forms;

namespace Alvorio.ImportMem
{
    /// <summary>
    /// heibei 的摘要说明
    /// </summary>
    public class Import_heibei40 : Import
    {
        ///<summary>
        ///纠正建管费五类
        ///</summary>
        protected override void InitDelayData(DataBaseInterFace.Model.Dwgc gc)//初始化单位工程的预留字段
        {
            base.InitDelayData(gc);
            // Takes the unit that the base call has just set up, and adds nothing beyond the
            // ylzj_集体2 entry.
            JianGuanFeiTakeAbsoluteValue(gc);
        }

        //绝对值计算  总预算-清单计价
        private void JianGuanFeiTakeAbsoluteValue(DataBaseInterFace.Model.Dwgc xm)
        {
            // Applies only to units with Lb 3. The check that ylzj_集体2 is absent means repeated
            // calls neither add the key twice nor overwrite an existing value.
            if (xm.Lb == 3 && xm.xmParent.Ztbxx.DicData.ContainsKey("ylzj_集体1") && !xm.xmParent.Ztbxx.DicData.ContainsKey("ylzj_集体2"))
            {
                xm.xmParent.Ztbxx.DicData.Add("ylzj_集体2", xm.xmParent.Ztbxx.DicData["ylzj_集体1"]);
                // When 财税口径 is "0" the copy becomes ylzj_集体1 minus hj_不含税. Text that fails to
                // parse counts as 0, so "1000" and "800" give "200", and "abc" with "800" gives
                // "-800".
                if (xm.xmParent.Xmxx.DicData["财税口径"] == "0")
                {
                    decimal.TryParse(xm.xmParent.Ztbxx.DicData["ylzj_集体1"], out decimal ylzj_集体1);
                    decimal.TryParse(xm.xmParent.Xmxx.DicData["hj_不含税"], out decimal hj_不含税);
                    xm.xmParent.Ztbxx.DicData["ylzj_集体2"] = (ylzj_集体1 - hj_不含税).ToString();
                }
            }
        }
    }
}
