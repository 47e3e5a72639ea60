/*
 * A password dialog whose constructor loads the XAML-defined layout and whose two button handlers
 * both simply close the window. No input is read here, so either button ends the dialog the same
 * way.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Resources;
using Alvorio.WPF.ZaoJia.ClientCommon;
using Alvorio.WPF.ZaoJia.IService;
using Alvorio.WPF.ZaoJia.ProjectPage.WorkContext;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Service;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Interface;
using System.Windows.Threading;
using System.Windows.Markup;
using ActiproSoftware.Windows.Controls.Docking;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using Alvorio.WPF.ZaoJia.Print;


namespace Alvorio.WPF.ZaoJia.ProjectPage.Views.Menu
{
    /// <summary>
    /// SetPassword.xaml 的交互逻辑
    /// </summary>
    public partial class SetPassword : Window
    {
        public SetPassword(XmProject_Data xm)
        {
            // Builds the controls declared in the XAML. The project data argument is not used
            // anywhere in this class.
            InitializeComponent();
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // DialogResult is never set, so ShowDialog returns false whichever button closes the
            // window.
            Close();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
