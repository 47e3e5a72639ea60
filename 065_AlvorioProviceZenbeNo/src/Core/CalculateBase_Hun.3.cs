/*
 * Declares CalculateBase_Hun, which inherits all behavior from CalculateBase and adds nothing.
 */
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.Provice.ZenbeNo.Core
{
    public class CalculateBase_Hun: CalculateBase
    {
    }
}
