// Stand-in for ComponentOne C1.WPF (C1.WPF.4): tab control, drop-down, tree view, numeric and text boxes.
// Each derives from the plain WPF control it resembles and does that control's work.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace C1.WPF
{
    /// <summary>Old and new value of a changed property.</summary>
    public class PropertyChangedEventArgs<T> : EventArgs
    {
        public PropertyChangedEventArgs(T oldValue, T newValue) { OldValue = oldValue; NewValue = newValue; }
        public T OldValue { get; private set; }
        public T NewValue { get; private set; }
    }

    public class SourcedEventArgs : EventArgs
    {
        public object Source { get; set; }
    }

    public class CancelSourceEventArgs : SourcedEventArgs
    {
        public bool Cancel { get; set; }
    }

    public class C1TabControl : TabControl
    {
        public event EventHandler<CancelSourceEventArgs> TabItemClosing;
        public event EventHandler<SourcedEventArgs> TabItemClosed;

        /// <summary>Closes a tab: TabItemClosing may cancel, else the tab is removed and TabItemClosed raised.</summary>
        public void CloseTab(C1TabItem item)
        {
            CancelSourceEventArgs e = new CancelSourceEventArgs { Source = item };
            EventHandler<CancelSourceEventArgs> closing = TabItemClosing;
            if (closing != null) closing(this, e);
            if (e.Cancel) return;
            if (Items.Contains(item)) Items.Remove(item);
            EventHandler<SourcedEventArgs> closed = TabItemClosed;
            if (closed != null) closed(this, new SourcedEventArgs { Source = item });
        }
    }

    public class C1TabItem : TabItem
    {
    }

    /// <summary>A button that opens DropDownContent in a popup.</summary>
    public class DropDown : HeaderedContentControl
    {
        public static readonly DependencyProperty IsDropDownOpenProperty =
            DependencyProperty.Register("IsDropDownOpen", typeof(bool), typeof(DropDown), new PropertyMetadata(false, (d, e) => ((DropDown)d).OnIsDropDownOpenChanged((bool)e.OldValue, (bool)e.NewValue)));

        public bool IsDropDownOpen
        {
            get { return (bool)GetValue(IsDropDownOpenProperty); }
            set { SetValue(IsDropDownOpenProperty, value); }
        }

        public object DropDownContent { get; set; }

        private ListBox _listBox;

        /// <summary>The list the drop-down shows when it lists items (ItemsSource); it becomes the drop-down content.</summary>
        public ListBox ListBox
        {
            get
            {
                if (_listBox == null) { _listBox = new ListBox(); DropDownContent = _listBox; }
                return _listBox;
            }
        }

        /// <summary>The items the drop-down lists.</summary>
        public System.Collections.IEnumerable ItemsSource
        {
            get { return ListBox.ItemsSource; }
            set { ListBox.ItemsSource = value; }
        }

        public event EventHandler<PropertyChangedEventArgs<bool>> IsDropDownOpenChanged;

        private void OnIsDropDownOpenChanged(bool oldValue, bool newValue)
        {
            EventHandler<PropertyChangedEventArgs<bool>> h = IsDropDownOpenChanged;
            if (h != null) h(this, new PropertyChangedEventArgs<bool>(oldValue, newValue));
        }
    }

    public class C1DropDown : DropDown
    {
        public object SelectedItem { get; set; }
    }

    public class C1TreeView : TreeView
    {
        public new C1TreeViewItem SelectedItem { get { return base.SelectedItem as C1TreeViewItem; } }

        /// <summary>Raised when the selected node changes.</summary>
        public event SelectionChangedEventHandler SelectionChanged;

        protected override void OnSelectedItemChanged(RoutedPropertyChangedEventArgs<object> e)
        {
            base.OnSelectedItemChanged(e);
            SelectionChangedEventHandler h = SelectionChanged;
            if (h != null)
                h(this, new SelectionChangedEventArgs(Selector.SelectionChangedEvent,
                    e.OldValue == null ? new object[0] : new[] { e.OldValue },
                    e.NewValue == null ? new object[0] : new[] { e.NewValue }));
        }
    }

    public class C1TreeViewItem : TreeViewItem
    {
    }

    public class C1TextBoxBase : TextBox
    {
    }

    public class C1NumericBox : TextBox
    {
        public double Value
        {
            get { double d; return double.TryParse(Text, out d) ? d : 0; }
            set { Text = value.ToString(); }
        }
    }
}
