/*
 * Draws one key/value row: a grey key label docked left and a white value label filling the rest,
 * both cut with ellipsis on overflow. Each constructor builds the labels first, then sizes them
 * against the requested row width, sets the texts and derives each tooltip from its own text.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalreNex.Controls
{
    public class CBInfoListItem : DuiBaseControl
    {
        DuiLabel lblValue;
        DuiLabel lblKey;
        public CBInfoListItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The value label gets the width the key label leaves: with the default key width of 250
        /// and pWidth 730 it gets 480. Texts must be set before the tooltips, which are built from
        /// them.
        /// </summary>
        public CBInfoListItem(int pWidth, string key, string value)
        {
            InitializeComponent();
            this.Width = pWidth;
            lblValue.Width = pWidth - lblKey.Width;
            this.lblKey.Text = key;
            this.lblValue.Text = value;
            lblKey.ToolTip = TalreNex.Common.Function.CutToolTip(lblKey.Text);
            lblValue.ToolTip = TalreNex.Common.Function.CutToolTip(lblValue.Text);
        }
        public CBInfoListItem(int pWidth, string key, string value,Color titleColor)
        {
            InitializeComponent();
            this.Width = pWidth;
            lblValue.Width = pWidth - lblKey.Width;
            this.lblKey.Text = key;
            this.lblValue.Text = value;
            lblKey.ToolTip = TalreNex.Common.Function.CutToolTip(lblKey.Text);
            lblValue.ToolTip = TalreNex.Common.Function.CutToolTip(lblValue.Text);
            lblKey.BackColor = titleColor;
        }
        public CBInfoListItem(int pWidth,string key, string value, Color titleColor, double TitlePercent)
        {
            InitializeComponent();
            this.Width = pWidth;
            // TitlePercent is the key's share of the row: 730 × 0.3 rounds to 219, leaving the
            // value 511.
            this.lblKey.Width = Convert.ToInt32(pWidth * TitlePercent);
            lblValue.Width = pWidth - lblKey.Width;
            this.lblKey.Text = key;
            this.lblValue.Text = value;
            lblKey.ToolTip = TalreNex.Common.Function.CutToolTip(lblKey.Text);
            lblValue.ToolTip = TalreNex.Common.Function.CutToolTip(lblValue.Text);
            lblKey.BackColor = titleColor;
        }

        private void InitializeComponent()
        {
            this.lblValue = new DuiLabel();
            this.lblKey = new DuiLabel();
            this.SuspendLayout();

            this.lblValue.AutoEllipsis = true;
            this.lblValue.BackColor = System.Drawing.Color.White;
            this.lblValue.Borders.AllWidth = 0;
            this.lblValue.Borders.BottomWidth = 0;
            this.lblValue.Borders.LeftWidth = 0;
            this.lblValue.Borders.RightWidth = 0;
            this.lblValue.Borders.TopWidth = 0;
            this.lblValue.DesignModeCanMove = false;
            this.lblValue.DesignModeCanResize = false;
            this.lblValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblValue.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.lblValue.Location = new System.Drawing.Point(150, 0);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(580, 46);
            this.lblValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblValue.TextInnerPadding = new System.Windows.Forms.Padding(10, 12, 0, 10);

            this.lblKey.AutoEllipsis = true;
            this.lblKey.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.lblKey.Borders.RightColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.lblKey.DesignModeCanMove = false;
            this.lblKey.DesignModeCanResize = false;
            this.lblKey.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblKey.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblKey.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.lblKey.Location = new System.Drawing.Point(0, 0);
            this.lblKey.Name = "lblKey";
            this.lblKey.Size = new System.Drawing.Size(250, 46);
            this.lblKey.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblKey.TextInnerPadding = new System.Windows.Forms.Padding(10, 12, 0, 10);

            this.BackgroundRender.BorderColor = Color.Empty;
            BackgroundRender.RenderBorders = true;
            Borders.LeftColor = Color.FromArgb(230, 230, 230);
            Borders.RightColor = Color.FromArgb(230, 230, 230);
            Borders.TopColor = Color.FromArgb(230, 230, 230);

            this.Controls.Add(this.lblKey);
            this.Controls.Add(this.lblValue);
            this.Size = new Size(730, 46);

            this.Load += new System.EventHandler(this.CBInfoListItem_Load);
            this.ResumeLayout();

        }

        private void CBInfoListItem_Load(object sender, System.EventArgs e)
        {

        }

    }
}
