// Stand-in for ActiproSoftware.Windows.Controls.Editors.Interop.PropertyGrid (Actipro editors in the property grid).
namespace ActiproSoftware.Windows.Controls.Editors.Interop.PropertyGrid.PropertyEditors
{
    /// <summary>Edits a double property with a double edit box.</summary>
    public class DoublePropertyEditor : ActiproSoftware.Windows.Controls.PropertyGrid.Editors.PropertyEditor
    {
        /// <summary>Smallest value the editor accepts.</summary>
        public double Minimum { get; set; } = double.MinValue;

        /// <summary>Largest value the editor accepts.</summary>
        public double Maximum { get; set; } = double.MaxValue;
    }

    /// <summary>Edits an Int32 property.</summary>
    public class Int32PropertyEditor : ActiproSoftware.Windows.Controls.PropertyGrid.Editors.PropertyEditor
    {
    }
}
