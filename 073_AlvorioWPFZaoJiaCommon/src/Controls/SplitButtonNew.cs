using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using ActiproSoftware.Windows.Controls.Ribbon.Controls;

namespace Alvorio.WPF.ZaoJia.Common.Controls
{
    /// <summary>
    /// Represents a 'split button' which embeds a Button like 'Open' and
    /// a DropDownButton, for 'Open', 'Open as read-only' in Ribbon File Menu bar.
    /// </summary>
    public class SplitButtonNew : SplitButton
    {
        #region Static Fields / Constants

        /// <summary>
        /// Identifies the <see cref="ClickNew"/> routed event.
        /// </summary>
        public static readonly RoutedEvent ClickNewEvent = EventManager.RegisterRoutedEvent("ClickNew", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SplitButtonNew));

        #endregion

        #region Public Events

        /// <summary>
        /// Occurs when the split button is clicked.
        /// </summary>
        public event RoutedEventHandler ClickNew
        {
            add { AddHandler(ClickNewEvent, value); }
            remove { RemoveHandler(ClickNewEvent, value); }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// The base OnClick is not called, so clicks go only through RaiseClickEvent, and the base
        /// click handling in SplitButton is skipped.
        /// </summary>
        protected override void OnClick(ExecuteRoutedEventArgs e)
        {
            this.RaiseClickEvent();
        }

        #endregion
    }
}
