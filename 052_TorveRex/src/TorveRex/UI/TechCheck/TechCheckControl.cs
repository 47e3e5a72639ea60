/*
 * Displays one row of a technical check list: name, requirement text, a status icon and a view
 * button. The caller sets CheckName, CheckTag, CheckRequirement and isDrawPanelBackColor, then
 * calls Init, which copies them onto the labels and Tag. SetImage switches the row between its
 * status states while the check runs. Clicking the view button opens a TechResultForm keyed by the
 * Tag and pointed at TBTool.db under TBContext's template temp path.
 */
using DSkin.Controls;
using TorveRex.Bizlogic.@global;
using TorveRex.UI.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.UI.TechCheck
{
    public class TechCheckControl : DSkinUserControl
    {
        private Dictionary<string, string> Requirement;

        private string _CheckName;

        private string _CheckTag;
       
        private string _picTag;

        private bool _isDrawPanelBackColor;

        private IContainer components;

        private DSkinPanel panBase;

        private Label lblName;

        private Label lblRequirement;

        public Label lblResult;

        public Label lblView;

        public string CheckName
        {
            get
            {
                return _CheckName;
            }
            set
            {
                _CheckName = value;
            }
        }

        public string CheckTag
        {
            get
            {
                return _CheckTag;
            }
            set
            {
                _CheckTag = value;
            }
        }

        /// <summary>
        /// There is no backing field, so this reads and writes lblRequirement.Text directly, and
        /// Init's reassignment of the label leaves its text unchanged.
        /// </summary>
        public string CheckRequirement
        {
            get
            {
                return lblRequirement.Text;
            }
            set
            {
                lblRequirement.Text = value;
            }
        }

        public string picTag
        {
            get
            {
                return _picTag;
            }
            set
            {
                _picTag = value;
            }
        }

        public bool isDrawPanelBackColor
        {
            get
            {
                return _isDrawPanelBackColor;
            }
            set
            {
                _isDrawPanelBackColor = value;
            }
        }

        public TechCheckControl(Dictionary<string, string> checkListRequirement)
        {
            Requirement = new Dictionary<string, string>();
            InitializeComponent();
            // The caller's dictionary is stored by reference and replaces the empty one created
            // above.
            Requirement = checkListRequirement;
        }

        public void Init()
        {
            // lblView_Click reads this Tag, so Init must run before the view button can be
            // clicked.
            base.Tag = CheckTag;
            lblName.Text = CheckName;
            lblRequirement.Text = CheckRequirement;
            // A light grey or white background lets the caller alternate row colours.
            panBase.BackColor = (isDrawPanelBackColor ? Color.FromArgb(250, 250, 250) : Color.White);
            // Each Init call resets picTag to "false".
            picTag = "false";
        }

        public void SetImage(int index)
        {
            // Index 0 shows loading, 1 shows failure and reveals the view button, and 2 shows
            // normal. Index 3 hides both icons, and no case makes lblResult visible again. Any
            // other value leaves the row unchanged.
            switch (index)
            {
                case 0:
                    lblResult.Image = Resources.loading;
                    lblView.Visible = false;
                    break;
                case 1:
                    lblResult.Image = Resources.wrong;
                    lblView.Visible = true;
                    break;
                case 2:
                    lblResult.Image = Resources.normal;
                    lblView.Visible = false;
                    break;
                case 3:
                    lblResult.Visible = false;
                    lblView.Visible = false;
                    break;
            }
        }

        private void lblView_Click(object sender, EventArgs e)
        {
            TechResultForm techResultForm = new TechResultForm(base.Tag.ToString(), lblName.Text, lblRequirement.Text);
            // The file name is appended by plain concatenation, so TemplateTmpPath needs its
            // trailing separator: a value ending in "tmp\" yields "tmp\TBTool.db".
            techResultForm.dbPath = TBContext.Instance.TemplateTmpPath + "TBTool.db";
            techResultForm.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TorveRex.UI.TechCheck.TechCheckControl));
            this.panBase = new DSkin.Controls.DSkinPanel();
            this.lblView = new System.Windows.Forms.Label();
            this.lblResult = new System.Windows.Forms.Label();
            this.lblRequirement = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.panBase.SuspendLayout();
            base.SuspendLayout();
            this.panBase.BackColor = System.Drawing.Color.White;
            this.panBase.Controls.Add(this.lblView);
            this.panBase.Controls.Add(this.lblResult);
            this.panBase.Controls.Add(this.lblRequirement);
            this.panBase.Controls.Add(this.lblName);
            this.panBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panBase.Location = new System.Drawing.Point(0, 0);
            this.panBase.Name = "panBase";
            this.panBase.RightBottom = (System.Drawing.Image)resources.GetObject("panBase.RightBottom");
            this.panBase.Size = new System.Drawing.Size(864, 48);
            this.panBase.TabIndex = 0;
            this.lblView.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.lblView.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblView.Image = Resources.view_Hover;
            this.lblView.Location = new System.Drawing.Point(811, 16);
            this.lblView.Name = "lblView";
            this.lblView.Size = new System.Drawing.Size(16, 16);
            this.lblView.TabIndex = 3;
            this.lblView.Tag = "false";
            this.lblView.Click += new System.EventHandler(lblView_Click);
            this.lblResult.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.lblResult.Location = new System.Drawing.Point(775, 16);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(16, 16);
            this.lblResult.TabIndex = 2;
            this.lblResult.Tag = "false";
            this.lblRequirement.AutoSize = true;
            this.lblRequirement.Font = new System.Drawing.Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblRequirement.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lblRequirement.Location = new System.Drawing.Point(219, 14);
            this.lblRequirement.Name = "lblRequirement";
            this.lblRequirement.Size = new System.Drawing.Size(37, 20);
            this.lblRequirement.TabIndex = 1;
            this.lblRequirement.Text = "内容";
            this.lblName.AutoSize = true;
            this.lblName.Font = new System.Drawing.Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblName.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblName.Location = new System.Drawing.Point(54, 14);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(37, 20);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "内容";
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            base.Controls.Add(this.panBase);
            base.Name = "TechCheckControl";
            base.Size = new System.Drawing.Size(864, 48);
            this.panBase.ResumeLayout(false);
            this.panBase.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
