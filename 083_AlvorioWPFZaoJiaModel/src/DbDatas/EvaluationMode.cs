/*
 * Declares a two-member enum in which Pb is the default, zero value.
 */
namespace Alvorio.WPF.ZaoJia.Model.DbDatas
{
    /// <summary>
    /// 评标数据与技经数据结构一样
    /// </summary>
    public enum EvaluationMode
    {
        Pb,
        Jx
    }
  
}
