/*
 * Another subclass of the double editor, with an empty constructor and no members of its own, so
 * it keeps DoublePropertyEditor's behavior unchanged.
 */
using System.Windows;
using ActiproSoftware.Windows.Controls.Primitives;
using ActiproSoftware.Windows.Controls.Editors.Interop.PropertyGrid.PropertyEditors;
using ActiproSoftware.Windows.Controls.PropertyGrid.Interop;

namespace Alvorio.WPF.ZaoJia.ViewModel.Gcxx
{
    public class MyPerPropertyEditor : DoublePropertyEditor
    {

        public MyPerPropertyEditor()
        {
        }

    }
}
