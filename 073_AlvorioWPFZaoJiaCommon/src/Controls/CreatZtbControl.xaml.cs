/*
 * Shows an editable row for each entry of the ItemSource dictionary: when that property changes,
 * the callback builds a horizontal panel per pair, a read-only label for the pair's value and a
 * text box tagged with its key, and adds it to ListPanel. The two width properties size those
 * label and box columns.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.TextFormatting;
using System.Windows.Media.Animation;
using System.Windows.Documents;
using System.Windows.Controls;

namespace Alvorio.WPF.ZaoJia.Common.Controls
{
    /// <summary>
    /// CreatZtbControl.xaml 的交互逻辑
    /// </summary>
    public partial class CreatZtbControl : UserControl
    {
        /// <summary>
        /// Width for each row's label; it is read only when a row is built, so set it before
        /// ItemSource or the labels get width 0.0 and do not show.
        /// </summary>
        double _PandelWidth1 = 0.0;
        public double PandelWidth1
        {
            get { return _PandelWidth1; }
            set { _PandelWidth1 = value; }
        }

        /// <summary>
        /// Width for each row's text box, read at row build time like PandelWidth1.
        /// </summary>
        double _PandelWidth2 = 0.0;
        public double PandelWidth2
        {
            get { return _PandelWidth2; }
            set { _PandelWidth2 = value; }
        }

        public List<CodeItem> LstValue = new List<CodeItem>();

        public CreatZtbControl()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Registered with a change callback, so assigning a new dictionary instance builds rows
        /// for it.
        /// </summary>
        public static readonly DependencyProperty ItemSourceProperty =
            DependencyProperty.Register("ItemSource", typeof(Dictionary<string, string>), typeof(CreatZtbControl), new PropertyMetadata(new PropertyChangedCallback(OnPropertyChanged)));
        public Dictionary<string, string> ItemSource
        {
            get
            {
                return (Dictionary<string, string>)GetValue(ItemSourceProperty);
            }
            set
            {
                SetValue(ItemSourceProperty, value);
            }
        }

        private static void OnPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            CreatZtbControl _User = (CreatZtbControl)o;
            Dictionary<string, string> _DiCodeItem = _User.ItemSource;
            // A null dictionary builds no rows.
            if (_DiCodeItem == null)
            {
                return;
            }

            // Rows follow the dictionary's enumeration order; pair ("A1", "Name") yields a label
            // "Name" beside a box tagged "A1".
            foreach (KeyValuePair<string, string> DiCodeItem in _DiCodeItem)
            {
                StackPanel newPanel = _User.CreatNewPanel(DiCodeItem);
                _User.ListPanel.Children.Add(newPanel);
            }
        }

        /// <summary>
        /// Builds one row: the label comes first and the text box second inside a horizontal
        /// StackPanel.
        /// </summary>
        private StackPanel CreatNewPanel(KeyValuePair<string, string> pair)
        {
            StackPanel result = new StackPanel();
            result.Orientation = Orientation.Horizontal;

            Label lblName = new Label();
            lblName.Width = _PandelWidth1;
            lblName.Content = pair.Value;
            lblName.Style = this.Resources["ReadOnlyLabel"] as Style;

            TextBox txtBox = new TextBox();
            // The key travels in Tag, so a reader of the boxes can pair each entered text with its
            // key.
            txtBox.Tag = pair.Key;
            txtBox.Width = _PandelWidth2;
            result.Children.Add(lblName);
            result.Children.Add(txtBox);

            return result;
        }
    }
}
