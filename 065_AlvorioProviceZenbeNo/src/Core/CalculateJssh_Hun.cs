/*
 * Overrides the calculation hooks of CalculateBase_Hun with bodies that do no work: each bool
 * override returns true without reading its arguments, and each void method, DicToList included,
 * has an empty body, so nothing passed in is changed.
 */
using Alvorio.WPF.ZaoJia.Jssh;
using Alvorio.WPF.ZaoJia.Model;
using System.Collections.Generic;

namespace Alvorio.Provice.ZenbeNo.Core
{
    /// <summary>
    /// 公式-工程估价计算类
    /// </summary>
    public class CalculateJssh_Hun : CalculateBase_Hun
    {
        #region 各类计算逻辑

        protected override bool CalFbfxJscsQfbl(string GcGuid)
        {
            return true;
        }

        public void DicToList(Dictionary<string, QuoteGroup> dicQfblb, QuoteGroup Qfbl, string fybh) { }

        #endregion

        #region 费用计算

        /// <summary>
        /// Both CalDjtc overloads return true for any input, even null or an empty list, because
        /// neither argument is read.
        /// </summary>
        public override bool CalDjtc(List<GcRecordSummary> lstrcj, ZaoJia_Property gc)
        {
            return true;
        }

        public override bool CalDjtc(GcRecordSummary item, ZaoJia_Property gc)
        {
            return true;
        }

        public override bool CalCbfJcf(List<GcRecordSummary> lstrcj, ZaoJia_Property gc)
        {
            return true;
        }

        public override bool CalCbfJcf(GcRecordSummary item, ZaoJia_Property gc)
        {
            return true;
        }

        #endregion

        #region 汇总计算

        protected override void CalJsshPc(CostUnitSummary Dwhz) { }

        #endregion

        #region 人材机小计、总计计算

        public override void CalJsshRcjXxj(GcRecordSummary selItem, ZaoJia_Property gc) { }

        #endregion

        #region 人材机属性面板更改；只针对单条数据更变

        /// <summary>
        /// A property panel change leaves selItem exactly as it was.
        /// </summary>
        public override void CeTzChange(GcRecordSummary selItem) { }

        #endregion
    }
}
