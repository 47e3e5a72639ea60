// Own code written for the build: what the "bills that cannot be listed" query window (BnQingdanView) uses and no
// part holds: its view model (the query condition and the rows found), the row, the message it sends to the main
// window, and the refresh of its tree's value cells.
using System;
using System.Collections.ObjectModel;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.Jssh
{
    public class BnQingdanViewModel : ModelBase
    {
        /// <summary>The acceptance condition typed in the window (验收条件).</summary>
        public string strYsTj { get; set; }

        /// <summary>The rows the query found.</summary>
        public ObservableCollection<ZaoJia_BnQd> ListBnQd { get; set; } = new ObservableCollection<ZaoJia_BnQd>();
    }

    /// <summary>A bill row that cannot be listed (不能清单), as the query window shows it.</summary>
    public class ZaoJia_BnQd : ModelBase
    {
    }

    public static class ExtendMethod
    {
        /// <summary>Hands the message to the main window's view model through the application's factory.</summary>
        public static bool SendMessage(string thing, object content)
        {
            var factory = GlobalCommon.gComposeFactory;
            return factory != null && factory.SendMessage(global::Interface.EnumApplication.MainWindowViewModel, Tuple.Create(thing, content));
        }

        /// <summary>Shows the grid's value cells again after their values changed.</summary>
        public static void RefreshValueCell(this C1FlexGrid grid)
        {
            grid.Invalidate();
        }
    }
}
