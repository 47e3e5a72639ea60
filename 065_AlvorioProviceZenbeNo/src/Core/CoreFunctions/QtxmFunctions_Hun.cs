/*
 * Supplies a region override of QtxmFunctions.
 */
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Core.Common;
using System.Windows.Controls;
using System.Windows;

namespace Alvorio.Provice.ZenbeNo.Core.CoreFunctions
{
    /// <summary>
    /// 湖南的
    /// </summary>
    public class QtxmFunctions_Hun:QtxmFunctions
    {
        public override string GetHjbj()
        {
            // Callers always receive null here.
            return null;
        }
    }
}
