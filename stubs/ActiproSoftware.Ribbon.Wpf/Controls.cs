// Stand-in for ActiproSoftware.Windows.Controls.Ribbon (Actipro WPF Ribbon): the ribbon, its window, tabs,
// groups and controls. Each derives from the plain WPF control it resembles and does that control's work.
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ActiproSoftware.Windows;

namespace ActiproSoftware.Windows.Controls.Ribbon
{
    /// <summary>The ribbon: a tab control whose tabs are its Tabs.</summary>
    public class Ribbon : TabControl
    {
        /// <summary>The ribbon's tabs (its items).</summary>
        public ItemCollection Tabs { get { return Items; } }

        public object SelectedTab { get { return SelectedItem; } set { SelectedItem = value; } }

        /// <summary>Whether the ribbon is shown open (065's main window reopens it).</summary>
        public bool IsOpen
        {
            get { return Visibility == Visibility.Visible; }
            set { Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>Selects the first enabled tab when none is selected.</summary>
        public void EnsureTabItemSelected()
        {
            if (SelectedItem != null) return;
            foreach (object o in Items)
            {
                UIElement e = o as UIElement;
                if (e == null || e.IsEnabled) { SelectedItem = o; return; }
            }
        }
    }

    /// <summary>A window that hosts a ribbon.</summary>
    public class RibbonWindow : Window
    {
    }

    public class RibbonTabItem : TabItem
    {
    }
}

namespace ActiproSoftware.Windows.Controls.Ribbon.Controls
{
    /// <summary>Arguments of a ribbon control's command execution (a click).</summary>
    public class ExecuteRoutedEventArgs : RoutedEventArgs
    {
        public ExecuteRoutedEventArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source) { }
    }

    /// <summary>A ribbon tab: its Label is the tab header; its groups are laid out side by side as its content.</summary>
    [System.Windows.Markup.ContentProperty("Groups")]
    public class Tab : ActiproSoftware.Windows.Controls.Ribbon.RibbonTabItem
    {
        private readonly ObservableCollection<object> _groups = new ObservableCollection<object>();

        public Tab()
        {
            ItemsControl panel = new ItemsControl { ItemsSource = _groups };
            panel.ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(StackPanel)) { });
            panel.ItemsPanel.VisualTree.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            Content = panel;
        }

        public string Label { get { return Header as string; } set { Header = value; } }

        public ObservableCollection<object> Groups { get { return _groups; } }
    }

    /// <summary>A group of controls on a tab, titled by Label.</summary>
    public class Group : HeaderedItemsControl
    {
        public string Label { get { return Header as string; } set { Header = value; } }
    }

    public class Button : System.Windows.Controls.Button
    {
        public static readonly DependencyProperty LabelProperty =
            DependencyProperty.Register("Label", typeof(string), typeof(Button), new PropertyMetadata(null, (d, e) => ((Button)d).Content = e.NewValue));

        public static readonly new RoutedEvent ClickEvent =
            EventManager.RegisterRoutedEvent("Click", RoutingStrategy.Bubble, typeof(EventHandler<ExecuteRoutedEventArgs>), typeof(Button));

        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        /// <summary>Raised when the button is clicked (its command executes).</summary>
        public new event EventHandler<ExecuteRoutedEventArgs> Click
        {
            add { AddHandler(ClickEvent, value); }
            remove { RemoveHandler(ClickEvent, value); }
        }

        protected override void OnClick()
        {
            RaiseEvent(new ExecuteRoutedEventArgs(ClickEvent, this));
            base.OnClick();
        }
    }

    public class CheckBox : System.Windows.Controls.CheckBox
    {
        public static readonly DependencyProperty LabelProperty =
            DependencyProperty.Register("Label", typeof(string), typeof(CheckBox), new PropertyMetadata(null, (d, e) => ((CheckBox)d).Content = e.NewValue));

        public static readonly new RoutedEvent ClickEvent =
            EventManager.RegisterRoutedEvent("Click", RoutingStrategy.Bubble, typeof(EventHandler<ExecuteRoutedEventArgs>), typeof(CheckBox));

        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        /// <summary>Raised when the box is clicked (after IsChecked toggles).</summary>
        public new event EventHandler<ExecuteRoutedEventArgs> Click
        {
            add { AddHandler(ClickEvent, value); }
            remove { RemoveHandler(ClickEvent, value); }
        }

        protected override void OnClick()
        {
            base.OnClick();
            RaiseEvent(new ExecuteRoutedEventArgs(ClickEvent, this));
        }
    }

    public class ComboBox : System.Windows.Controls.ComboBox
    {
    }

    public class Menu : System.Windows.Controls.Menu
    {
    }

    /// <summary>A button with a drop-down menu of items: a MenuItem whose click is the button part.</summary>
    public class SplitButton : MenuItem
    {
        public static readonly new RoutedEvent ClickEvent =
            EventManager.RegisterRoutedEvent("Click", RoutingStrategy.Bubble, typeof(EventHandler<ExecuteRoutedEventArgs>), typeof(SplitButton));

        /// <summary>Raised when the button part is clicked (its command executes).</summary>
        public new event EventHandler<ExecuteRoutedEventArgs> Click
        {
            add { AddHandler(ClickEvent, value); }
            remove { RemoveHandler(ClickEvent, value); }
        }

        public static readonly DependencyProperty LabelProperty =
            DependencyProperty.Register("Label", typeof(string), typeof(SplitButton), new PropertyMetadata(null, (d, e) => ((SplitButton)d).Header = e.NewValue));

        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        public event EventHandler<CancelRoutedEventArgs> PopupOpening;

        protected override void OnSubmenuOpened(RoutedEventArgs e)
        {
            CancelRoutedEventArgs c = new CancelRoutedEventArgs();
            EventHandler<CancelRoutedEventArgs> h = PopupOpening;
            if (h != null) h(this, c);
            if (c.Cancel) { IsSubmenuOpen = false; return; }
            base.OnSubmenuOpened(e);
        }

        protected override void OnClick()
        {
            OnClick(new ExecuteRoutedEventArgs(ClickEvent, this));
        }

        protected virtual void OnClick(ExecuteRoutedEventArgs e)
        {
            RaiseClickEvent();
        }

        /// <summary>Raises Click, and runs Command if one is set.</summary>
        protected void RaiseClickEvent()
        {
            RaiseEvent(new ExecuteRoutedEventArgs(ClickEvent, this));
            ICommand cmd = Command;
            if (cmd != null && cmd.CanExecute(CommandParameter))
                cmd.Execute(CommandParameter);
        }
    }
}
