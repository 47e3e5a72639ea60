/*
 * Shows a title and read-only multiline text in a dialog whose OK button returns DialogResult.OK;
 * Load copies Title and Content into their controls only when each is non-empty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalreNex
{
    /// <summary>
    /// 文本提示框
    /// </summary>
    public partial class MsgTextBoxForm : EpBaseForm
    {
        public MsgTextBoxForm()
        {
            InitializeComponent();
            // The designer gives panTop a light grey bottom border; making it transparent hides
            // the line under the title bar.
            this.panTop.Borders.BottomColor = Color.Transparent;
        }

        public MsgTextBoxForm(string title,string content)
        {
            InitializeComponent();
            this.panTop.Borders.BottomColor = Color.Transparent;
            // The values are only stored here; Load pushes them into the label and text box.
            Title = title;
            Content = content;
        }

        //标题
        public string Title { set; get; }
        //内容
        public string Content { set; get; }
        
        private void MsgTextBoxForm_Load(object b, EventArgs c)
        {
            this.panTop.BackColor = Color.White;
            if (!string.IsNullOrEmpty(Title))
            {
                this.lbTitle.Text = Title;
            }
            if (!string.IsNullOrEmpty(Content))
            {
                this.txtContent.Text = Content;
            }
        }

        private void blueButton1_Click(object b, EventArgs c)
        {
            // Assigning DialogResult on a modal form closes it, and ShowDialog returns OK.
            DialogResult = DialogResult.OK;
        }

        private void blueButton2_Click(object b, EventArgs c)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
