/*
 * A tile for picking a theme, showing a colour swatch above the theme's name inside a rounded
 * bordered panel. A caller sets the public fields, and the Load handler copies them into the
 * controls once, so the fields must be set before the tile is first shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;

namespace TorveRex.Pro.Component
{
    public class ThemeTemplate : DSkin.Controls.DSkinUserControl
    {
        private System.ComponentModel.IContainer components;
        private DSkin.Controls.DSkinPanel pnlTheme;
        private TalreNex.Controls.ContentLabel lblThemeName;
        private DSkin.Controls.DSkinPanel pnlColor;

        public ThemeTemplate()
        {
            InitializeComponent();
        }

        void ThemeTemplate_Load(object sender, EventArgs e)
        {
            this.lblThemeName.Text = this.ThemeName;
            // The swatch uses the theme colour for both its fill and its border, so the rounded
            // edge shows no contrasting outline.
            this.pnlColor.BackColor = this.pnlColor.DuiBackgroundRender.BorderColor = this.ThemeColor;
            // A selected tile gets a blue border and any other tile gets a grey one. Changing
            // IsSelect after Load does not redraw the border.
            this.pnlTheme.DuiBackgroundRender.BorderColor = this.IsSelect ? Color.FromArgb(13, 94, 250) : Color.FromArgb(190, 195, 201);
        }

        public bool IsSelect;
        public String ThemeName;
        public Color ThemeColor;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ThemeTemplate));
            this.pnlTheme = new DSkin.Controls.DSkinPanel();
            this.lblThemeName = new TalreNex.Controls.ContentLabel();
            this.pnlColor = new DSkin.Controls.DSkinPanel();
            this.pnlTheme.SuspendLayout();
            this.SuspendLayout();
            // pnlTheme
            this.pnlTheme.BackColor = System.Drawing.Color.Transparent;
            this.pnlTheme.Controls.Add(this.pnlColor);
            this.pnlTheme.Controls.Add(this.lblThemeName);
            this.pnlTheme.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTheme.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(13, 94, 250);
            this.pnlTheme.DuiBackgroundRender.BorderWidth = 1;
            this.pnlTheme.DuiBackgroundRender.Radius = 4;
            this.pnlTheme.DuiBackgroundRender.RenderBorders = true;
            this.pnlTheme.Location = new System.Drawing.Point(5, 5);
            this.pnlTheme.Name = "pnlTheme";
            this.pnlTheme.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.pnlTheme.RightBottom = (System.Drawing.Image)resources.GetObject("pnlTheme.RightBottom");
            this.pnlTheme.Size = new System.Drawing.Size(129, 104);
            this.pnlTheme.TabIndex = 0;
            this.pnlTheme.Text = "";
            // lblThemeName
            this.lblThemeName.AutoEllipsis = true;
            this.lblThemeName.AutoSize = false;
            this.lblThemeName.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblThemeName.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblThemeName.ForeColor = System.Drawing.Color.Black;
            this.lblThemeName.Location = new System.Drawing.Point(10, 75);
            this.lblThemeName.Margin = new System.Windows.Forms.Padding(0);
            this.lblThemeName.Name = "lblThemeName";
            this.lblThemeName.Size = new System.Drawing.Size(109, 29);
            this.lblThemeName.TabIndex = 0;
            this.lblThemeName.Text = "主题名称";
            this.lblThemeName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblThemeName.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // pnlColor
            this.pnlColor.BackColor = System.Drawing.Color.FromArgb(13, 94, 250);
            this.pnlColor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlColor.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(13, 94, 250);
            this.pnlColor.DuiBackgroundRender.Radius = 4;
            this.pnlColor.DuiBackgroundRender.RenderBorders = true;
            this.pnlColor.Location = new System.Drawing.Point(10, 10);
            this.pnlColor.Name = "pnlColor";
            this.pnlColor.RightBottom = (System.Drawing.Image)resources.GetObject("pnlColor.RightBottom");
            this.pnlColor.Size = new System.Drawing.Size(109, 65);
            this.pnlColor.TabIndex = 1;
            this.pnlColor.Text = "";
            // ThemeTemplate
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlTheme);
            this.Name = "ThemeTemplate";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.Size = new System.Drawing.Size(139, 114);
            this.Load += new System.EventHandler(this.ThemeTemplate_Load);
            this.pnlTheme.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
