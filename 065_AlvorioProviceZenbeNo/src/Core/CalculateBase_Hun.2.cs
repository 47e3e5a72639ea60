/*
 * Declares a public subclass of CalculateBase that adds no members and inherits everything
 * unchanged.
 */
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Instance;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.Provice.ZenbeNo.Core
{
    public class CalculateBase_Hun : CalculateBase
    {
    }
}
