/*
 * Code-behind for a user control whose constructor only calls InitializeComponent. No fields,
 * handlers or other logic are added here.
 */
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core.Controls;
using Alvorio.WPF.ZaoJia.Interface;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Alvorio.WPF.ZaoJia.Ribbon.BianZhi
{
    /// <summary>
    /// PartSumGzhzMultiView.xaml 的交互逻辑
    /// </summary>
    public partial class PartSumGzhzMultiView : UserControl
    {
        public PartSumGzhzMultiView()
        {
            InitializeComponent();
        }
    }
}
