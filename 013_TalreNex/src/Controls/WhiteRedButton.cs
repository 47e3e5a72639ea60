/*
 * A DSkin button with a white fill, colored text and a colored rounded border that sizes itself to
 * its text. The constructor sets every default. Once the window handle exists, SetThemeStyle
 * rounds the border further according to the global theme name.
 */
using DSkin;
using DSkin.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TalreNex.Entities;

namespace TalreNex.Controls
{
    public class WhiteRedButton : DSkinButton
    {
        public WhiteRedButton()
        {
            // The theme is read when the handle is created rather than here, so a ThemeType set
            // after construction but before the button is shown still applies.
            this.HandleCreated += new EventHandler(this.SetThemeStyle);
            this.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.ForeColor = Color.FromArgb(246, 86, 55);
            this.BaseColor = Color.White;
            this.Cursor = Cursors.Hand;
            this.DuiBackgroundRender.BorderColor = Color.FromArgb(246, 86, 55);
            this.DuiBackgroundRender.Radius = 4;
            this.DuiBackgroundRender.RenderBorders = true;
            this.HoverColor = Color.FromArgb(255, 246, 244);
            this.IsPureColor = true;
            this.Margin = new Padding(0);
            this.PressColor = Color.FromArgb(255, 246, 244);
            this.Radius = 4;
            this.TabIndex = 0;
            this.TextAlign = ContentAlignment.MiddleCenter;
            // With AutoSize on, the width follows the text plus 13 pixels of inner padding on each
            // side.
            base.AutoSize = true;
            base.TextInnerPadding = new Padding(13, 6, 13, 5);
            this.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
        }

        private void SetThemeStyle(object sender, EventArgs e)
        {
            // A theme name matching no case keeps the constructor's border radius of 4.
            switch (ThemeEntity.ThemeType)
            {
                case "变电站运维安全远程管控系统":
                case "变电智能作业管控平台":
                case "火电智能作业管控平台":
                case "集约化作业指挥管控平台":
                case "集约化变电站运维管控平台":
                case "作业/到岗到位管控平台":
                case "运维管控平台":
                    {
                        this.DuiBackgroundRender.Radius = 30;
                        break;
                    }
                case "火电安全管控平台":
                    {
                        this.DuiBackgroundRender.Radius = 10;
                        break;
                    }
            }
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(true)]
        public override bool AutoSize
        {
            get { return base.AutoSize; }
            set { base.AutoSize = value; }
        }
    }
}
