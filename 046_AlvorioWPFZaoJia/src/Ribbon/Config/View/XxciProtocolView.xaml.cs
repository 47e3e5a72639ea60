/*
 * Code-behind for a WPF window that holds no logic of its own. The constructor only loads the
 * markup, so any behaviour must come from the XAML or its bindings.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Win32;
using System.IO.Ports;
using System.Windows.Forms;
using ActiproSoftware.Windows.Controls.Navigation;
using C1.WPF.FlexGrid;
using ActiproSoftware.Windows.Controls.Navigation.Docking;
using Alvorio.WPF.ZaoJia.Model;
using System.Windows.Markup;

using Color = System.Windows.Media.Color;
using Alvorio.WPF.ZaoJia.Common;

namespace Alvorio.WPF.ZaoJia.Ribbon.Config.View
{
	/// <summary>
	/// XxciProtocolView.xaml 的交互逻辑
	/// </summary>
	public partial class XxciProtocolView : Window
	{
        #region  构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public XxciProtocolView()
        {
            // Builds the window's element tree from its XAML. Without this call the window would
            // show empty.
            this.InitializeComponent();
        }
        #endregion
	}
}
