/*
 * A window for confirming the project list, whose grid fgGc holds ZaoJia_Gc_HA rows. When an edit
 * of the GcPrice column starts, the row's project is first passed to App.Host.WriteErrorInfo.
 */
using System.Windows;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Core.BindExtension;
using Alvorio.WPF.ZaoJia.Core.Controls;
using Alvorio.WPF.ZaoJia.Common.UiResourceExtension;
using C1.WPF.FlexGrid;
using System.Windows.Controls.Primitives;
using Alvorio.WPF.ZaoJia.ExtensionCore.MarkUpExtensions;
using System.Windows.Markup;
using System.Xaml;
using ZaoJia_HA = Alvorio.WPF.ZaoJia.Core.Model.Ztb.ZaoJia_Gc_HA;

namespace Alvorio.WPF.ZaoJia.Ribbon.Ztb.View
{
    using App = Alvorio.WPF.ZaoJia.Core.App;
    /// <summary>
    /// 工程清单确认
    /// </summary>
    public partial class CreateHAView : System.Windows.Window
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public CreateHAView()
        {
            InitializeComponent();
        }

        private void fgGc_BeginningEdit(object sender, CellEditEventArgs e)
        {
            // The row is read from fgGc.SelectedItem, not from the event arguments, and rows
            // without an XmGc are skipped.
            ZaoJia_HA selected = this.fgGc.SelectedItem as ZaoJia_HA;
            if (e.Column.Name == "GcPrice" && selected != null && selected.XmGc != null)
                App.Host.WriteErrorInfo(selected.XmGc);
        }

        private void CloseView(object sender, RoutedEventArgs e)
        {
            // Closes the window directly, without a dialog result.
            this.Close();
        }
    }
}
