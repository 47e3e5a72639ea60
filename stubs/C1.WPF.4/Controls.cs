// Stand-in for ComponentOne C1.WPF (C1.WPF.4): tab control, drop-down, tree view, numeric and text boxes.
// Each derives from the plain WPF control it resembles and does that control's work.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace C1.WPF
{
    /// <summary>A changed property's event data (its handlers read none of it).</summary>
    public class PropertyChangedEventArgs<T> : EventArgs
    {
    }

    public class SourcedEventArgs : EventArgs
    {
    }

    public class CancelSourceEventArgs : SourcedEventArgs
    {
    }

    /// <summary>A tab control; the stand-in draws no close buttons, so the close events are not raised.</summary>
    public class C1TabControl : TabControl
    {
        public event EventHandler<CancelSourceEventArgs> TabItemClosing;
        public event EventHandler<SourcedEventArgs> TabItemClosed;
    }

    public class C1TabItem : TabItem
    {
    }

    /// <summary>A button with a drop-down part (DropDownContent); nothing opens it here, so IsDropDownOpenChanged is not raised.</summary>
    public class DropDown : HeaderedContentControl
    {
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
    }
}
