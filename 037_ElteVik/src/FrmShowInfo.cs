// FrmShowInfo, missing from the first commit. Written from its callers
// (ThisAddIn.SelectAlvorioBookmark/SelectAlvorioFieldSet): it shows the selected bookmark's name and its
// Tag XML, and only one is open at a time.
using System;
using System.Windows.Forms;

namespace ElteVik
{
    public class FrmShowInfo : Form
    {
        private readonly TextBox txtName = new TextBox();
        private readonly TextBox txtTag = new TextBox();

        public FrmShowInfo()
        {
            Text = "书签信息";
            Width = 420;
            Height = 260;
            TopMost = true;
            txtName.Dock = DockStyle.Top;
            txtName.ReadOnly = true;
            txtTag.Dock = DockStyle.Fill;
            txtTag.Multiline = true;
            txtTag.ReadOnly = true;
            txtTag.ScrollBars = ScrollBars.Vertical;
            Controls.Add(txtTag);
            Controls.Add(txtName);
            Load += FrmShowInfo_Load;
        }

        /// <summary>The bookmark's Tag XML.</summary>
        public string StrTag { get; set; }

        /// <summary>The bookmark's name.</summary>
        public string StrName { get; set; }

        private void FrmShowInfo_Load(object sender, EventArgs e)
        {
            txtName.Text = StrName;
            txtTag.Text = StrTag;
        }
    }
}
