// Stand-in for ActiproSoftware.Windows.Controls.PropertyGrid (Actipro WPF property grid): the grid, its property
// editors, data accessors and filters. The grid derives from the WPF control it resembles.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.actiprosoftware.com/winfx/xaml/propgrid", "ActiproSoftware.Windows.Controls.PropertyGrid")]
[assembly: XmlnsPrefix("http://schemas.actiprosoftware.com/winfx/xaml/propgrid", "propgrid")]

namespace ActiproSoftware.Windows.Controls.PropertyGrid
{
    /// <summary>A property value is about to change.</summary>
    public class PropertyDataAccessorChangingRoutedEventArgs : RoutedEventArgs
    {
    }

    /// <summary>A property value changed.</summary>
    public class PropertyDataAccessorChangedRoutedEventArgs : RoutedEventArgs
    {
    }

    /// <summary>Shows the properties of SelectedObject for editing.</summary>
    public class PropertyGrid : ItemsControl
    {
        public object SelectedObject { get; set; }

        public event EventHandler<PropertyDataAccessorChangingRoutedEventArgs> PropertyChanging;
        public event EventHandler<PropertyDataAccessorChangedRoutedEventArgs> PropertyChanged;
    }
}

namespace ActiproSoftware.Windows.Controls.PropertyGrid.Primitives
{
    /// <summary>Access to one property (or category) shown in the grid.</summary>
    public interface IDataAccessor
    {
    }

    /// <summary>Decides which data accessors the grid shows.</summary>
    public abstract class DataFilter
    {
        public abstract bool Filter(IDataAccessor dataAccessor);
    }
}

namespace ActiproSoftware.Windows.Controls.PropertyGrid.Editors
{
    /// <summary>Says which editor the grid uses for a property.</summary>
    public class PropertyEditor
    {
    }
}
