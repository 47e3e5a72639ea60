/*
 * Implements a search field with placeholder text: the text the markup first puts in txtSearch
 * becomes BlankText, is cleared when the box gains focus and comes back in gray when the box loses
 * focus while empty. Text and SearchText turn the placeholder into an empty string and update
 * IsNull as a side effect. The clear image empties the box, and its visibility follows the focus
 * handlers. The key, text, focus and search-image events of the inner controls are passed straight
 * on to subscribers.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.ComponentModel;

namespace Alvorio.WPF.ZaoJia.Common.Controls
{
    /// <summary>
    /// SearchBox.xaml 的交互逻辑
    /// </summary>
    public partial class SearchBox : Border, INotifyPropertyChanged
    {

        /// <summary>
        /// The getter is private, so outside code can only write this property. Setting it always
        /// shows the clear image, even when the value is empty.
        /// </summary>
        public string SearchText
        {
            private get
            {
                if (txtSearch.Text == this.BlankText)
                {
                    this.IsNull = true;
                    return "";
                }
                else
                {
                    this.IsNull = false;
                    return txtSearch.Text;
                }
            }
            set { txtSearch.Text = value; imgClear.Visibility = Visibility.Visible; }
        }

        /// <summary>
        /// Returns "" while the box shows the placeholder, so callers never search for it. IsNull
        /// is only refreshed when this or SearchText is read, so it can be stale until then.
        /// </summary>
        public string Text
        {
            get
            {
                if (txtSearch.Text == this.BlankText)
                {
                    this.IsNull = true;
                    return "";
                }
                else
                {
                    this.IsNull = false;
                    return txtSearch.Text;
                }
            }
        }

        public TextBox TxtSearch
        {
            get { return this.txtSearch; }
        }

        public Image ImgSearch
        {
            get { return this.imgSearch; }
        }

        /// <summary>
        /// Compared by exact equality, so a user who types exactly the placeholder text also gets
        /// "" from Text.
        /// </summary>
        public string BlankText { get; set; }

        public bool IsNull { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// These five events pass on the inner controls' events unchanged, so handlers receive the
        /// inner TextBox or image as sender, not the SearchBox.
        /// </summary>
        public event KeyEventHandler KeyUpSearch;

        public event MouseButtonEventHandler ClickSearch;

        public event TextChangedEventHandler TextChangedSearch;

        public event RoutedEventHandler TextBoxGotFocus;

        public event RoutedEventHandler TextBoxLostFocus;

        public SearchBox()
        {
            InitializeComponent();

            // Must run after InitializeComponent, since txtSearch is created there. Whatever text
            // the markup gave the box becomes the placeholder.
            this.BlankText = this.txtSearch.Text;
            this.imgClear.MouseLeftButtonDown += new MouseButtonEventHandler(ImgClear_MouseLeftButtonDown);
        }

        private void ImgClear_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Does not hide the clear image or restore the placeholder. LostFocus does that later
            // if the box is still empty.
            this.txtSearch.Text = "";
        }

        private void TxtSearch_GotFocus(object sender, RoutedEventArgs e)
        {
            // Empties the box and switches to the bold white typing style before any
            // TextBoxGotFocus subscriber is told.
            this.txtSearch.Text = "";
            this.txtSearch.FontWeight = FontWeights.Bold;
            this.txtSearch.Foreground = new SolidColorBrush(Colors.White);
            this.imgClear.Visibility = Visibility.Visible;
            if (this.TextBoxGotFocus != null)
            {
                this.TextBoxGotFocus(sender, e);
            }
        }

        private void TxtSearch_LostFocus(object sender, RoutedEventArgs e)
        {
            // Only an empty box goes back to the placeholder. Leaving with "abc" keeps the text
            // and the clear image. Leaving it empty shows the gray BlankText and hides the image,
            // and Text then returns "".
            if (this.txtSearch.Text == "")
            {
                this.txtSearch.FontWeight = FontWeights.Normal;
                this.txtSearch.Foreground = new SolidColorBrush(Colors.Gray);
                this.txtSearch.Text = this.BlankText;
                this.imgClear.Visibility = Visibility.Hidden;
            }
            else
            {
                this.imgClear.Visibility = Visibility.Visible;
            }
            if (this.TextBoxLostFocus != null)
            {
                this.TextBoxLostFocus(sender, e);
            }
        }

        private void TxtSearch_KeyUp(object sender, KeyEventArgs e)
        {
            if (this.KeyUpSearch != null)
            {
                this.KeyUpSearch(sender, e);
            }
        }

        private void ImgSearch_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (this.ClickSearch != null)
            {
                this.ClickSearch(sender, e);
            }
        }

        private void TxtSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (this.TextChangedSearch != null)
            {
                this.TextChangedSearch(sender, e);
            }
        }

        private void imgSearch_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
        }
    }
}
