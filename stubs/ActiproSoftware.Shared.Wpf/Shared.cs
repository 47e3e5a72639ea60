// Stand-in for ActiproSoftware.Shared.Wpf (Actipro shared library): routed event arguments, the deferrable
// collection, the popup button, the themed message box and the theme catalogs.
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.actiprosoftware.com/winfx/xaml/shared", "ActiproSoftware.Windows.Controls")]
[assembly: XmlnsPrefix("http://schemas.actiprosoftware.com/winfx/xaml/shared", "shared")]

namespace ActiproSoftware.Windows
{
    public class PropertyChangedRoutedEventArgs<T> : RoutedEventArgs
    {
        public PropertyChangedRoutedEventArgs() { }
        public PropertyChangedRoutedEventArgs(RoutedEvent routedEvent, T oldValue, T newValue) : base(routedEvent)
        {
            NewValue = newValue;
        }

        public T NewValue { get; private set; }
    }

    public class ObjectPropertyChangedRoutedEventArgs : PropertyChangedRoutedEventArgs<object>
    {
        public ObjectPropertyChangedRoutedEventArgs(RoutedEvent routedEvent, object oldValue, object newValue) : base(routedEvent, oldValue, newValue) { }
    }

    public class StringPropertyChangedRoutedEventArgs : PropertyChangedRoutedEventArgs<string>
    {
        /// <summary>The dependency property whose value changed (a breadcrumb's PathProperty).</summary>
        public DependencyProperty Property { get; set; }
    }

    public class CancelRoutedEventArgs : RoutedEventArgs
    {
        public CancelRoutedEventArgs() { }
        public bool Cancel { get; set; }
    }

    /// <summary>An ObservableCollection (the callers hold back no notifications).</summary>
    public class DeferrableObservableCollection<T> : ObservableCollection<T>
    {
    }
}

namespace ActiproSoftware.Windows.Controls
{
    /// <summary>A button that opens PopupContent in a popup.</summary>
    public class PopupButton : ToggleButton
    {
        public static readonly DependencyProperty IsPopupOpenProperty =
            DependencyProperty.Register("IsPopupOpen", typeof(bool), typeof(PopupButton));

        public bool IsPopupOpen
        {
            get { return (bool)GetValue(IsPopupOpenProperty); }
            set { SetValue(IsPopupOpenProperty, value); }
        }

        public object PopupContent { get; set; }

        public event EventHandler<CancelRoutedEventArgs> PopupOpening;

        protected override void OnClick()
        {
            if (!IsPopupOpen)
            {
                CancelRoutedEventArgs e = new CancelRoutedEventArgs();
                EventHandler<CancelRoutedEventArgs> h = PopupOpening;
                if (h != null) h(this, e);
                if (e.Cancel) return;
            }
            IsPopupOpen = !IsPopupOpen;
            base.OnClick();
        }
    }
}

namespace ActiproSoftware.Windows.Controls.Theme
{
    /// <summary>A message box in the application's theme: here the plain WPF message box.</summary>
    public static class ThemedMessageBox
    {
        public static MessageBoxResult Show(string messageBoxText)
        {
            return MessageBox.Show(messageBoxText);
        }
    }
}

namespace ActiproSoftware.Windows.Themes
{
    /// <summary>A catalog of theme resources.</summary>
    public abstract class ThemeCatalog
    {
    }

    /// <summary>The Office theme catalog; the stand-in carries no theme resources.</summary>
    public class ThemesOfficeThemeCatalog : ThemeCatalog
    {
    }

    /// <summary>The Metro theme catalog; the stand-in carries no theme resources.</summary>
    public class ThemesMetroThemeCatalog : ThemeCatalog
    {
    }

    /// <summary>Registers a theme catalog once with the theme manager.</summary>
    public abstract class ThemeCatalogRegistrarBase<T> where T : ThemeCatalog, new()
    {
        private static T registered;

        public static void Register()
        {
            if (registered == null)
                registered = new T();
        }
    }
}

namespace ActiproSoftware.Windows.Controls.SuperTooltipLib
{
    public enum SuperTooltipDisplayPosition { TopCenter }

    /// <summary>A rich tooltip: header text, body content and an image.</summary>
    public class SuperTooltip : ToolTip
    {
        public SuperTooltip()
        {
            Header = new TextBlock();
            Body = new ContentControl();
            StackPanel panel = new StackPanel();
            panel.Children.Add(Header);
            panel.Children.Add(Body);
            Content = panel;
        }

        public TextBlock Header { get; private set; }
        public ContentControl Body { get; private set; }
        public System.Windows.Media.ImageSource Image { get; set; }
    }

    /// <summary>Makes SuperTooltips and attaches them to elements.</summary>
    public class SuperTooltipScreen
    {
        public SuperTooltipScreen(int screen) { }

        public bool AutoDestroyTooltips { get; set; }
        public bool ShowContiguousTooltips { get; set; }
        public SuperTooltipDisplayPosition TooltipPosition { get; set; }

        /// <summary>A tooltip set as the target's ToolTip (opened at once when show is true).</summary>
        public SuperTooltip CreateTooltip(FrameworkElement target, bool show)
        {
            SuperTooltip tip = new SuperTooltip();
            if (target != null)
            {
                target.ToolTip = tip;
                if (show) tip.IsOpen = true;
            }
            return tip;
        }
    }
}

namespace ActiproSoftware.Windows
{
    /// <summary>Data-context helpers (called by 077's file dialog).</summary>
    public static class ClientUtility
    {
        /// <summary>The named property of the item's data context (the item itself when it has none), as text.</summary>
        public static string GetStringDataContextValue(object item, string propertyName)
        {
            var context = (item as FrameworkElement)?.DataContext ?? item;
            var prop = context?.GetType().GetProperty(propertyName);
            return prop?.GetValue(context, null)?.ToString();
        }
    }
}
