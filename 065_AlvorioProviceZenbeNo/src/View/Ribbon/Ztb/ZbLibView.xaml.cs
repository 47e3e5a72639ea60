// Own code written for the build: the tender library window the province's tender update opens
// (UpdateZbViewModel_Hun.btnSelZB fills zbTrees); no part holds it. Its plainest working form: the list and a close button.
using System.Windows;

namespace Alvorio.Provice.ZenbeNo.View.Ribbon.Ztb
{
    public partial class ZbLibView : Window
    {
        public ZbLibView()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
