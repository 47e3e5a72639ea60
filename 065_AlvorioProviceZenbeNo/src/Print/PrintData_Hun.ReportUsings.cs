using System.Diagnostics.CodeAnalysis;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Print;
using Alvorio.WPF.ZaoJia.Print.ViewModel;
using Alvorio.WPF.ZaoJia.View;
using Alvorio.WPF.ZaoJia.ViewModel;
using Stimulsoft.Report;
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Report.Export;
using Size = System.Windows.Size;
using Alvorio.WPF.ZaoJia.Model.EFModel;
using Alvorio.WPF.ZaoJia.Model.EFViewModel;
using Alvorio.WPF.ZaoJia.Common;

namespace Alvorio.Provice.ZenbeNo.Print
{
    /// <summary>
    /// Adds no members, so every print and report behaviour comes from PrintData; changing
    /// PrintData changes this edition's output too.
    /// </summary>
    public partial class PrintData_Hun: PrintData
    {
    }
}
