/*
 * Holds the name, description, formula text and parameter list shared by the scoring methods,
 * fills parameter values from a "name:value" text, and computes a percentage deviation from a
 * reference value. Subclasses place the same FormulaParameter objects both in private fields and
 * in Parameters. Values written here through Parameters are therefore the values their checks and
 * calculations later read, so parameters must be parsed before CheckParam or any calculation runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static TorveRex.Bizlogic.Golobal;

namespace TorveRex.UI.IxriRen.NewMockCalScore
{
    /// <summary>
    /// 基本计算方法
    /// </summary>
    public abstract class BaseCalMethod
    {

        #region 属性

        /// <summary>
        /// 方法名称
        /// </summary>
        public string MethodName { get; set; }

        /// <summary>
        /// 方法描述
        /// </summary>
        public List<string> MethodDescription { get; set; }

        /// <summary>
        /// 公式
        /// </summary>
        public string Formula { get; set; }

        /// <summary>
        /// 参数
        /// </summary>
        public List<FormulaParameter> Parameters { get; set; } = new List<FormulaParameter>();

        #endregion 属性

        #region 方法

        /// <summary>
        /// 解析公式参数
        /// </summary>
        /// <param name="formulaParam"></param>
        public void ParseFormulaParam(string formulaParam)
        {
            try
            {
                // Input is comma-separated "name:value" pairs; for example "[A1]:5,[A2]:1" sets
                // [A1] to 5 and [A2] to 1. Names not in Parameters and values that do not parse as
                // decimal are skipped.
                foreach (var prm in formulaParam.Split(','))
                {
                    // A piece without a colon makes prmInfo[1] throw, and the catch then logs and
                    // stops. Pairs before it keep their values and later ones are not read. A null
                    // formulaParam is likewise caught and logged.
                    var prmInfo = prm.Split(':');
                    var parameter = Parameters.Where(p => p.ParmName == prmInfo[0]).FirstOrDefault();
                    if (parameter != null && decimal.TryParse(prmInfo[1], out decimal mv)) { parameter.Value = mv; }
                }
            }
            catch (Exception e)
            {
                Log.Error("模拟算分解析公式参数出错:MethodName:" + MethodName + " Formula:" + Formula + " formulaParam:" + formulaParam);
                Log.Error("模拟算分解析公式参数出错:", e);
            }
        }

        /// <summary>
        /// 检查参数是否符合条件
        /// </summary>
        /// <returns>
        /// </returns>
        public virtual bool CheckParam(out string checkMsg)
        {
            // The base accepts any values; subclasses override this to reject missing or
            // inconsistent parameters.
            checkMsg = "";
            return true;
        }

        /// <summary>
        /// 查差率
        /// </summary>
        /// <param name="JiZhunZhi"></param>
        /// <param name="Price"></param>
        /// <returns></returns>
        public decimal ExecChaElv(decimal JiZhunZhi, decimal Price)
        {
            var chaElv = new decimal(0);
            // Gives the signed percentage by which Price differs from JiZhunZhi, and a zero
            // reference yields 0 instead of dividing. Example: reference 200 and price 210 give
            // 100×10/200 = 5.0000, while price 190 gives -5.0000.
            if (JiZhunZhi != 0)
            {
                chaElv = new decimal(100) * (Price - JiZhunZhi) / JiZhunZhi;
            }
            //&查差率保留运算过程的保留4位小数
            chaElv = Math.Round(chaElv, 4, MidpointRounding.AwayFromZero);
            return chaElv;
        }

        #endregion 方法
    }
}
