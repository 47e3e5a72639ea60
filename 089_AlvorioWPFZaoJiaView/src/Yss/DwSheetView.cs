// Own code written for the build: the unit-project sheet (单位工程表) that a province's bill sheet
// (065 QdxmViewModel_Hun) finds as the program's main window and whose 工程数量 button it presses. No part holds
// the sheet and no file shows what the button opens: it opens nothing here.
using System.Windows;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Core;

namespace Alvorio.WPF.ZaoJia.View.Yss
{
    public class DwSheetView : UserControl, IMainWindow
    {
        public void btnGcsl_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
