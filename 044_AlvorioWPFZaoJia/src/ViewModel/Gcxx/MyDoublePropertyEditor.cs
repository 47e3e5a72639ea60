/*
 * Subclasses the property grid's double editor and adds no members; its constructor does nothing,
 * so it behaves exactly like DoublePropertyEditor.
 */
using System.Windows;
using ActiproSoftware.Windows.Controls.Primitives;
using ActiproSoftware.Windows.Controls.Editors.Interop.PropertyGrid.PropertyEditors;
using ActiproSoftware.Windows.Controls.PropertyGrid.Interop;

namespace Alvorio.WPF.ZaoJia.ViewModel.Gcxx
{
    public class MyDoublePropertyEditor : DoublePropertyEditor
    {

        public MyDoublePropertyEditor()
        {
        }

    }
}
