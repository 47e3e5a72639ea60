// Own code written for the build: the unit picker of the unit-conversion grid's "Dw" column (046's DwHuanSuan), which
// no part holds: a ComboBox that knows its grid and row.
using System.Windows.Controls;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public class DwhsXsCellEditor : ComboBox
    {
        public C1FlexGrid fg;
        public Row row;
    }
}
