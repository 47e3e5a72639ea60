using System;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.DirectUI;

namespace TalreNex.Controls
{
    /// <summary>
    /// Single-line text input of the forms (written from its callers): a skinned
    /// panel whose first control is a skinned host holding a DirectUI text box (081's frmSetting
    /// filters the keys of that DuiTextBox), with a hint text shown while it is empty.
    /// </summary>
    public class NormalTextBox : DSkinUserControl
    {
        private readonly DSkinBaseControl inputHost = new DSkinBaseControl();
        protected readonly DuiTextBox txtInput = new DuiTextBox();
        private readonly ToolTip tip = new ToolTip();
        private string toolTip;

        public NormalTextBox()
        {
            txtInput.Dock = DockStyle.Fill;
            inputHost.Dock = DockStyle.Fill;
            inputHost.DUIControls.Add(txtInput);
            txtInput.TextChanged += (s, e) => OnTextChanged(e);
            txtInput.KeyPress += (s, e) => OnKeyPress(e);
            txtInput.KeyDown += (s, e) => OnKeyDown(e);
            Padding = new Padding(6, 6, 6, 2);
            BackColor = Color.White;
            Borders.AllColor = Color.FromArgb(217, 217, 217);
            Borders.AllWidth = 1;
            Controls.Add(inputHost);
            Size = new Size(200, 30);
        }

        [System.ComponentModel.Browsable(true)]
        public override string Text
        {
            get { return txtInput.Text; }
            set { txtInput.Text = value; }
        }

        /// <summary>Hint shown while the box is empty.</summary>
        public string WateText
        {
            get { return txtInput.WaterText; }
            set { txtInput.WaterText = value; }
        }

        /// <summary>Same as WateText.</summary>
        public string WaterText
        {
            get { return WateText; }
            set { WateText = value; }
        }

        public char PasswordChar
        {
            get { return txtInput.PasswordChar; }
            set { txtInput.PasswordChar = value; }
        }

        public string ToolTip
        {
            get { return toolTip; }
            set { toolTip = value; tip.SetToolTip(inputHost, value); }
        }

        public new void Focus()
        {
            txtInput.Focus();
        }
    }

    /// <summary>
    /// Search box: a text input with a search button that raises SearchClick
    /// (written from its callers). Enter in the box also searches.
    /// </summary>
    public class SearchControl : NormalTextBox
    {
        private readonly DSkinButton btnSearch = new DSkinButton();

        public event EventHandler SearchClick;

        public SearchControl()
        {
            btnSearch.Text = "搜索";
            btnSearch.Dock = DockStyle.Right;
            btnSearch.Width = 48;
            btnSearch.ForeColor = Color.White;
            btnSearch.Click += (s, e) => SearchClick?.Invoke(this, e);
            txtInput.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) SearchClick?.Invoke(this, e); };
            Controls.Add(btnSearch);
        }

        /// <summary>The text box of the search input.</summary>
        public DuiTextBox txtInfo
        {
            get { return txtInput; }
        }

        /// <summary>Sets the back colour of the box and of its text box.</summary>
        public void SetBackColor(Color color)
        {
            BackColor = color;
            txtInput.BackColor = color;
        }
    }

    /// <summary>
    /// Search box of the user lists (written from its callers; as SearchControl).
    /// </summary>
    public class UserSearch : SearchControl
    {
    }

    /// <summary>
    /// A path input with a browse button that raises SelectFileClick; the caller opens the dialog
    /// and sets Text (written from its callers).
    /// </summary>
    public class SelectFile : NormalTextBox
    {
        private readonly DSkinButton btnSelect = new DSkinButton();

        public event EventHandler SelectFileClick;

        public SelectFile()
        {
            btnSelect.Text = "...";
            btnSelect.Dock = DockStyle.Right;
            btnSelect.Width = 36;
            btnSelect.ForeColor = Color.White;
            btnSelect.Click += (s, e) => SelectFileClick?.Invoke(this, e);
            Controls.Add(btnSelect);
        }
    }
}
