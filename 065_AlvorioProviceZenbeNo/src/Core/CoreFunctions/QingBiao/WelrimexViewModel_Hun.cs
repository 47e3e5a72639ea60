/*
 * Adds a region subclass of WelrimexViewModel that has no members of its own.
 */
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.ViewModel;
using Alvorio.WPF.ZaoJia.View;
using Alvorio.WPF.ZaoJia.Core.Common;
using Alvorio.WPF.ZaoJia.Model;
using System.Windows;
using Alvorio.WPF.ZaoJia.Common;
using TalmeLia;
using Microsoft.Win32;
using StimulsoftTools;
using Alvorio.WPF.ZaoJia.Core.CustomExcelReport;

namespace Alvorio.Provice.ZenbeNo.Core.CoreFunctions.QingBiao
{
    /// <summary>
    /// 湖南的
    /// </summary>
    public class WelrimexViewModel_Hun : WelrimexViewModel
    {
        /// <summary>
        /// Passes the flag straight to the base constructor and adds no setup of its own.
        /// </summary>
        public WelrimexViewModel_Hun(bool _IsNewQb)
           : base(_IsNewQb)
        {
        }
    }
}
