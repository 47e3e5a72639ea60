namespace Alvorio.PingBiao.QingBiao.Eco_DL
{
    using System;

    /// <summary>
    /// [计算错误检查] the calculation-error check as the Eco_DL regions take it: the same as
    /// Eco.DB_PingBiao_Eval_MathErrors.
    /// </summary>
    [Serializable]
    public class DB_PingBiao_Eval_MathErrors : Alvorio.PingBiao.QingBiao.Eco.DB_PingBiao_Eval_MathErrors
    {
    }
}
