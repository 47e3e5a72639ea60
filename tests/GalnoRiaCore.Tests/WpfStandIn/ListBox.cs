// Stands in for the WPF list of PresentationFramework in which 065's EditView offers the tenders (zbSel) that
// UpdateZbViewModel_Hun reads its pick from (Mono test run only).
namespace System.Windows.Controls
{
    public class ItemsControl
    {
        public string DisplayMemberPath { get; set; }
    }

    public class ListBox : Primitives.Selector
    {
    }
}

namespace System.Windows.Controls.Primitives
{
    public class Selector : ItemsControl
    {
        public object SelectedItem { get; set; }
    }
}
