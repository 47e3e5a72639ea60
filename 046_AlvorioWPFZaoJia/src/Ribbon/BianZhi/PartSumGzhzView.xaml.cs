/*
 * User control whose constructor only builds its content from XAML. The class adds no state or
 * behaviour of its own.
 */
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Interface;

using System.Windows;
using System.Windows.Controls;

namespace Alvorio.WPF.ZaoJia.Ribbon.BianZhi
{
    /// <summary>
    /// PartSumGzhzView.xaml 的交互逻辑
    /// </summary>
    public partial class PartSumGzhzView : UserControl
    {
        public PartSumGzhzView()
        {
            InitializeComponent();
        }

       
    }
}
