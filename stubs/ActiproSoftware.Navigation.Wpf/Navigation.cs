// Stand-in for ActiproSoftware.Windows.Controls.Navigation (Actipro WPF navigation): breadcrumb and navigation pane,
// derived from the WPF controls they resemble.
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.actiprosoftware.com/winfx/xaml/navigation", "ActiproSoftware.Windows.Controls.Navigation")]
[assembly: XmlnsPrefix("http://schemas.actiprosoftware.com/winfx/xaml/navigation", "navigation")]

namespace ActiproSoftware.Windows.Controls.Navigation
{
    public enum BreadcrumbOpeningArrowDirection { PointingDown }

    /// <summary>Asks the application to turn a breadcrumb item into its path text (or back).</summary>
    public class BreadcrumbConvertItemEventArgs : RoutedEventArgs
    {
        public object Item { get; set; }
        public object ConvertedItem { get; set; }
    }

    /// <summary>A node of the breadcrumb: header/content plus child items.</summary>
    public class BreadcrumbItem : HeaderedItemsControl
    {
        public static readonly DependencyProperty PathProperty =
            DependencyProperty.Register("Path", typeof(string), typeof(BreadcrumbItem));

        public string Path
        {
            get { return (string)GetValue(PathProperty); }
            set { SetValue(PathProperty, value); }
        }

        public object Content { get { return Header; } set { Header = value; } }
        public DataTemplate ContentTemplate { get { return HeaderTemplate; } set { HeaderTemplate = value; } }
        public object Details { get; set; }
        public object Icon { get; set; }
        public string Text { get; set; }
        public bool IsExpanded { get; set; }
        public bool IsSelected { get; set; }
        public object SelectedItem { get; set; }
        public BreadcrumbOpeningArrowDirection OpeningArrowDirection { get; set; }
    }

    /// <summary>A path bar: the selected item, its text, and a list of quick-access items.</summary>
    public class Breadcrumb : ItemsControl
    {
        private object _selectedItem;

        public ObservableCollection<object> FastAccessList { get; } = new ObservableCollection<object>();

        public string Text { get; set; }

        public object SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                object old = _selectedItem;
                _selectedItem = value;
                if (!Equals(old, value))
                {
                    EventHandler<ObjectPropertyChangedRoutedEventArgs> h = SelectedItemChanged;
                    if (h != null) h(this, new ObjectPropertyChangedRoutedEventArgs(null, old, value));
                }
            }
        }

        public event EventHandler<ObjectPropertyChangedRoutedEventArgs> SelectedItemChanged;
        public event EventHandler<BreadcrumbConvertItemEventArgs> ConvertItem;
    }

    /// <summary>A collapsible pane with a header.</summary>
    public class NavigationPane : Expander
    {
    }
}
