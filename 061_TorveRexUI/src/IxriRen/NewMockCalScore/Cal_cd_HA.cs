/*
 * Takes the second-lowest bid price and scales it by [B1] percent to give the reference price,
 * rounded to 2 places. It always returns true, using 0 when fewer than two bids exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TorveRex.UI.IxriRen.NewMockCalScore
{
    /// <summary>
    /// cd*[B1]%
    /// 次低价(淮安)基准值公式
    /// </summary>
    public class Cal_cd_HA : BaseReference
    {
        FormulaParameter parmB1 = new FormulaParameter() { ParmName = "[B1]", ParmDescription = "B1取值:", ParmUnit = "%", MaxValue = 100, MinValue = 0 };

        public Cal_cd_HA()
        {
            this.MethodName = "次低价(淮安)基准值公式";
            this.MethodDescription = new List<string>() { "次低价(淮安)基准值公式",
                "以次低投标价[B1]%做为基准值 。"
            };
            this.Formula = "cd*[B1]%";
            Parameters = new List<FormulaParameter>() { parmB1 };
        }

        /// <summary>
        /// 检查
        /// </summary>
        /// <returns></returns>
        public override bool CheckParam(out string checkMsg)
        {
            checkMsg = "";
            // Zero counts as not filled in.
            if (parmB1.Value == 0)
            {
                checkMsg = "请填写[" + MethodName + "]对应参数值！";
                return false;
            }
            return true;

        }

        public override bool CalReferenceValue(List<ScoreInfo> scoreList, out decimal referenceValue)
        {
            //次低价
            var avg = scoreList.OrderBy(s => s.Price).Skip(1).FirstOrDefault()?.Price ?? 0;

            // Selection is by position after sorting, so bids 100, 100 and 120 give a
            // second-lowest of 100; with [B1]=95 the result is 95.00.
            referenceValue = avg * parmB1.Value / 100;
            referenceValue = Math.Round(referenceValue, 2, MidpointRounding.AwayFromZero);
            return true;
        }

    }
}
