// Own code written for the build: what 046's TreeGridEditorWindow reads of the bill tree: the data item of the selected
// row, and its double click in the EventHandler<MouseButtonEventArgs> form (handed on to the grid's own event).
using System;
using System.Windows.Input;

namespace Alvorio.WPF.ZaoJia.Core.Controls
{
    public partial class QdTreeFlexGrid
    {
        public object CurrentItem
        {
            get { return CurrentRow == null ? null : CurrentRow.DataItem; }
        }

        public new event EventHandler<MouseButtonEventArgs> DoubleClick
        {
            add { base.DoubleClick += new MouseButtonEventHandler(value); }
            remove { base.DoubleClick -= new MouseButtonEventHandler(value); }
        }
    }
}
