/*
 * Subclasses the property grid's Int32 editor and adds no members; its constructor does nothing,
 * so it behaves exactly like Int32PropertyEditor.
 */
using System.Windows;
using ActiproSoftware.Windows.Controls.Primitives;
using ActiproSoftware.Windows.Controls.Editors.Interop.PropertyGrid.PropertyEditors;
using ActiproSoftware.Windows.Controls.PropertyGrid.Interop;

namespace Alvorio.WPF.ZaoJia.ViewModel.Gcxx
{
    public class MyInt32PropertyEditor : Int32PropertyEditor
    {

        public MyInt32PropertyEditor()
        {
        }

    }
}
