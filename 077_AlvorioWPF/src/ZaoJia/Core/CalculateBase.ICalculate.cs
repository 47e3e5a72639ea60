using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core
{
    /// <summary>
    /// 计算方法
    /// </summary>
    public partial class CalculateBase : ICalculate
    {
    }
}
