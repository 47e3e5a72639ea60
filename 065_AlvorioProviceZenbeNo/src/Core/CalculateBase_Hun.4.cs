/*
 * Declares a public calculation type that adds no members and inherits everything from
 * CalculateBase.
 */
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.SupportDatatable;
// ReSharper disable once CheckNamespace
namespace Alvorio.Provice.ZenbeNo.Core
{
    public class CalculateBase_Hun : CalculateBase
    {
    }
}
