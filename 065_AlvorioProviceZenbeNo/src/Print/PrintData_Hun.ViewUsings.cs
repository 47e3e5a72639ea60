using System.Windows;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Windows.Core;
using Alvorio.WPF.ZaoJia.Bll;
using Alvorio.WPF.ZaoJia.ViewModel;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.View;
using Alvorio.WPF.ZaoJia.Print;
using Alvorio.WPF.ZaoJia.Utils;
using C1.WPF.FlexGrid;
using DotZLib;
using Alvorio.Provice.ZenbeNo.ViewModel.Zszb;
using TalmeLia.Out;

namespace Alvorio.Provice.ZenbeNo.Print {
    /// <summary>
    /// Declares no members of its own, so every print-data behavior comes unchanged from PrintData
    /// until overrides are added here.
    /// </summary>
    public partial class PrintData_Hun : PrintData {
    }
}
