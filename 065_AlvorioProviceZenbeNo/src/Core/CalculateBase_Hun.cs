using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel;
using Alvorio.WPF.ZaoJia.Common.other;
using Alvorio.WPF.ZaoJia.Assert;

namespace Alvorio.Provice.ZenbeNo.Core
{
    /// <summary>
    /// 造价计算基类
    /// </summary>
    public class CalculateBase_Hun : CalculateBase
    {
       
    }

}
