// Stand-in for ActiproSoftware.Windows.Controls.Editors.Interop.PropertyGrid (Actipro editors in the property grid).
namespace ActiproSoftware.Windows.Controls.Editors.Interop.PropertyGrid.PropertyEditors
{
    /// <summary>Edits a double property with a double edit box.</summary>
    public class DoublePropertyEditor : ActiproSoftware.Windows.Controls.PropertyGrid.Editors.PropertyEditor
    {
    }

    /// <summary>Edits an Int32 property.</summary>
    public class Int32PropertyEditor : ActiproSoftware.Windows.Controls.PropertyGrid.Editors.PropertyEditor
    {
    }
}
