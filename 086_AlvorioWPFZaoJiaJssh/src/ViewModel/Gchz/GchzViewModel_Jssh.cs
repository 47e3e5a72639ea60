/*
 * Stores the guid, gives Dwhz a new instance carrying that guid, then runs Work_Load with a null
 * argument.
 */
using System;
using Alvorio.WPF.ZaoJia.Model;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Common.Html;
using Alvorio.WPF.ZaoJia.Core.Provider;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.ViewModel.System;
using Alvorio.WPF.ZaoJia.View.System;
using System.Windows;
using Alvorio.WPF.ZaoJia.Common.StaticValue;
using Alvorio.WPF.ZaoJia.QDDB;

namespace Alvorio.WPF.ZaoJia.Jssh.ViewModel.Gchz
{
    public class GchzViewModel_Jssh : Alvorio.WPF.ZaoJia.ViewModel.Gchz.GchzViewModel
    {
        public override void LoadData(String guid)
        {
            this.Guid = guid;
            this.Dwhz = new ZaoJia_GC_Dwhz();
            // The null-conditional call leaves Dwhz.Guid null for a null guid rather than
            // throwing.
            this.Dwhz.Guid = guid?.ToString();
            this.Work_Load(null);
        }

    }
}
