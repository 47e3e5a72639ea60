/*
 * Shows a vertical list of editable code entries. Setting ItemSource clears ListPanel and builds
 * one horizontal row per CodeItem: a fixed-width label with the item's Text, and a TextBox holding
 * its Value. The box's Tag carries the item's Code, so an edited box can be matched back to its
 * item.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;

namespace Alvorio.WPF.ZaoJia.Common.Controls
{
    public partial class StgsControl : UserControl 
    {

        public Dictionary<string, string> dicValue = new Dictionary<string, string>();
        public StgsControl()
        {
            InitializeComponent();
            // Assigning a new list runs the property callback, which clears ListPanel. The control
            // therefore starts with no rows and a non-null ItemSource.
            ItemSource = new List<CodeItem>();

        }

        public List<CodeItem> ItemSource
        {
            get
            {
                return (List<CodeItem>)GetValue(ItemSourceProperty);
            }
            set
            {
                SetValue(ItemSourceProperty, value);
            }
        }

        /// <summary>
        /// The callback runs only when a different value is assigned. Adding items to the list
        /// already assigned does not rebuild the rows, so assign a new list to refresh them.
        /// Setting null leaves the panel empty.
        /// </summary>
        public static readonly DependencyProperty ItemSourceProperty =
            DependencyProperty.Register("ItemSource", typeof(List<CodeItem>), typeof(StgsControl),new PropertyMetadata(
   (s, e) =>
   {
       StgsControl sc = s as StgsControl;
       sc.ListPanel.Children.Clear();
       if (e.NewValue == null)
           return;
       foreach (CodeItem ci in (List<CodeItem>)e.NewValue)
       {
           StackPanel sp = sc.CreateTextBlock(ci);
           sc.ListPanel.Children.Add(sp);

       }
   }

));

        #region Method

        /// <summary>
        /// Builds one 25-unit-high row from a 120-wide label and a 120-wide editable box.
        /// </summary>
        private StackPanel CreateTextBlock(CodeItem sitem)
        {
            StackPanel sp = new StackPanel();
            sp.Orientation = Orientation.Horizontal;
            sp.Height = 25;

            TextBlock txt = new TextBlock();
            txt.FontSize = 12;
            txt.VerticalAlignment = VerticalAlignment.Center;
            txt.TextAlignment = TextAlignment.Left;
            txt.Width = 120;
            txt.Height = 25;
            txt.TextWrapping = TextWrapping.Wrap;
            txt.Text = sitem.Text;
           
            TextBox txtvalue = new TextBox();
            txtvalue.CaretIndex = 1000;
            txtvalue.FontSize = 12;
            // Tag holds the item's Code, which is the only link from an edited box back to its
            // CodeItem.
            txtvalue.Tag = sitem.Code;
            txtvalue.VerticalAlignment = VerticalAlignment.Center;
            txtvalue.TextAlignment = TextAlignment.Left;
            txtvalue.Width = 120;
            txtvalue.Height = 25;
            txtvalue.TextWrapping = TextWrapping.Wrap;
            txtvalue.Text = sitem.Value;




            sp.Children.Add(txt);
            sp.Children.Add(txtvalue);
            return sp;
        }

        private void txt_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox txt = (TextBox)sender;
        }

        #endregion

    }
}
