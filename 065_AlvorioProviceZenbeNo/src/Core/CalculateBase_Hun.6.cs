/*
 * Declares a calculation class that derives from CalculateBase and adds no members of its own.
 */
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.EntityModel;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Common;

namespace Alvorio.Provice.ZenbeNo.Core
{
    public class CalculateBase_Hun : CalculateBase
    {
    }
}
