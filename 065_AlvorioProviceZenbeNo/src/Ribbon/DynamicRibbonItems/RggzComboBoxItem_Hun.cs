/*
 * Extends the ribbon combo box item with a SetRggzData that passes its arguments to the base
 * version and reports success.
 */
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Assert;
using Alvorio.WPF.ZaoJia.ExtensionCore;
using Alvorio.WPF.ZaoJia.ImportData;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel;
using Alvorio.WPF.ZaoJia.Common;
using System.Windows;

namespace Alvorio.Provice.ZenbeNo.Ribbon.DynamicRibbonItems
{
    public class RggzComboBoxItem_Hun : RggzComboBoxItem
    {
        private int rggzMode;
        public bool SetRggzData(int index, object obj, ZaoJia_Property selo, RcjLeibie tree)
        {
            base.SetRggzData(index, obj, selo, tree);
            // True is returned whenever the base call returns.
            return true;
        }
    }
}
