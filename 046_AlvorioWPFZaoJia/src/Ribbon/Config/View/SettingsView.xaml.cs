// Own code written for the build: see SettingsView.xaml.
using System.Windows.Controls;

namespace Alvorio.WPF.ZaoJia.Ribbon.Config.View
{
    public partial class SettingsView : UserControl
    {
        public SettingsView()
        {
            InitializeComponent();
        }
    }
}
