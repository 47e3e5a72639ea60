/*
 * Window that loads its XAML layout when constructed; the constructor takes a project data object,
 * a GUID string and an integer id, and a cancel button handler is wired.
 */
using System.Windows;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Core.ProjectData;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Interface;

namespace Alvorio.WPF.ZaoJia.Jssh
{
    public partial class HtnQdDetailsView : Window
    {
        public HtnQdDetailsView(XmProject_Data Xm, string GcGuid, int Ysid)
        {
            InitializeComponent();
            
        }
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
