using System.Web.UI.WebControls;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model;
using System.Windows;
using Alvorio.WPF.ZaoJia.Interface;

namespace Alvorio.Provice.ZenbeNo.Core
{
    /// <summary>
    /// 计算公式中需要使用的函数
    /// </summary>
    public class CalculateBase_Hun: CalculateBase
    {
    }
}
