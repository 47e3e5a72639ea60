using System.Windows;
using Alvorio.WPF.ZaoJia.Interface.IModels;
using Alvorio.ZaoJiaKeJi.Common.Convert;
using Alvorio.WPF.ZaoJia.Common.Models;
using Alvorio.WPF.ZaoJia.ExtensionCore;
using Alvorio.WPF.ZaoJia.Interface.VM;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Models;
using Alvorio.ZaoJiaKeJi.Common;
using Alvorio.ZaoJiaKeJi.Common.Collections;
using Alvorio.WPF.ZaoJia.Core;

namespace Alvorio.WPF.ZaoJia.Print
{
    public partial class PrintData : IPrintData
    {
    }
}
