/*
 * A DSkin button that starts as white with gray text and border, then adapts to the current theme.
 * The constructor sets the shared defaults, and when the window handle is created it applies
 * per-theme colors and corner radius read from ThemeEntity.ThemeType. The mouse enter and leave
 * handlers swap the text and border colors for a hover look, again chosen by theme. All three
 * switches read the theme at the moment they run, so a theme change only affects later handle
 * creation and later mouse events.
 */
using System;
using System.ComponentModel;
using DSkin.Controls;
using System.Drawing;
using System.Windows.Forms;
using TalreNex.Common;
using TalreNex.Entities;

namespace TalreNex.Controls
{
    public class WhiteGrayButton : DSkinButton
    {
        public WhiteGrayButton()
        {
            // Subscribed before the defaults below are assigned, but HandleCreated fires later, so
            // the theme values set here override those defaults for the themes they touch.
            this.HandleCreated += new EventHandler((sender, e) =>
            {
                string ThemeType = ThemeEntity.ThemeType;
                switch (ThemeType)
                {
                    // "red" and "gray" keep the default colors and only round the background;
                    // themes with no case here, such as "blue" or "navy", keep every default.
                    case "red":
                    case "gray":
                        this.DuiBackgroundRender.Radius = 30;
                        break;
                    case "yellow":
                        //brown
                        this.BaseColor = Color.FromArgb(242, 241, 241);
                        this.ForeColor = Color.FromArgb(123, 104, 77);
                        this.DuiBackgroundRender.BorderColor = Color.FromArgb(144, 123, 92);

                        this.DuiBackgroundRender.Radius = 30;
                        break;
                    case "green":
                        //purple
                        this.BaseColor = Color.White;
                        this.ForeColor = Color.FromArgb(138, 71, 179);
                        this.DuiBackgroundRender.BorderColor = Color.FromArgb(138, 71, 179);

                        this.DuiBackgroundRender.Radius = 30;
                        break;
                    case "purple":
                        this.BaseColor = Color.White;
                        this.ForeColor = Color.FromArgb(171, 52, 52);
                        this.DuiBackgroundRender.BorderColor = Color.FromArgb(171, 52, 52);

                        this.DuiBackgroundRender.Radius = 30;
                        break;
                    case "darkgray":
                        this.DuiBackgroundRender.Radius = 10;
                        break;
                    // "darkblue" recolors the text and border but keeps the default radius of 4.
                    case "darkblue":
                        this.ForeColor = Color.FromArgb(17, 54, 115);
                        this.DuiBackgroundRender.BorderColor = Color.FromArgb(17, 54, 115);

                        break;
                }
            });

            // Defaults shared by every theme: 14-pixel font, gray text (92,92,92) on white, and a
            // light gray border (214,214,214) with radius 4.
            this.Font = new Font("Microsoft YaHei UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.BaseColor = System.Drawing.Color.White;
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(214, 214, 214);
            this.DuiBackgroundRender.Radius = 4;
            this.DuiBackgroundRender.RenderBorders = true;
            // Hover and press colors equal the base white, so the pressed and hovered states show
            // only through the colors changed in the mouse handlers.
            this.HoverColor = System.Drawing.Color.White;
            this.IsPureColor = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.PressColor = System.Drawing.Color.White;
            this.Radius = 4;
            this.TabIndex = 0;
            this.TextAlign = ContentAlignment.MiddleCenter;
            this.AutoSize = true;
            this.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            this.MouseEnter += WhiteGrayButton_MouseEnter;
            this.MouseLeave += WhiteGrayButton_MouseLeave;
        }

        /// <summary>
        /// DefaultValue(true) matches the AutoSize = true set in the constructor, so the designer
        /// does not write the value out when it is left true.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [DefaultValue(true)]
        public override bool AutoSize
        {
            get
            {
                return base.AutoSize;
            }
            set
            {
                base.AutoSize = value;
            }
        }

        /// <summary>
        /// Undoes the hover colors set in WhiteGrayButton_MouseEnter for the themes that change
        /// them there.
        /// </summary>
        private void WhiteGrayButton_MouseLeave(object sender, EventArgs e)
        {
            string ThemeType = ThemeEntity.ThemeType;
            switch (ThemeType)
            {
                // These themes have no restore step, leaving whatever text and border colors are
                // currently on the control.
                case "yellow":
                case "green":
                case "purple":
                case "blue":
                case "darkgray":
                    break;
                case "darkblue":
                    this.ForeColor = Color.FromArgb(17, 54, 115);
                    this.DuiBackgroundRender.BorderColor = Color.FromArgb(17, 54, 115);

                    break;
                // Any other theme, such as "red", "gray" or "navy", returns to the constructor's
                // gray text and light gray border.
                default:
                    this.ForeColor = Color.FromArgb(92, 92, 92);
                    this.DuiBackgroundRender.BorderColor = Color.FromArgb(214, 214, 214);
                    break;
            }
        }

        private void WhiteGrayButton_MouseEnter(object sender, EventArgs e)
        {
            string ThemeType = ThemeEntity.ThemeType;
            switch (ThemeType)
            {
                // These themes get no hover color change.
                case "yellow":
                    break;
                case "blue":
                    break;
                case "lightblue":
                    break;
                case "green":
                    break;
                case "purple":
                    break;
                case "darkgray":
                    break;
                case "navy":
                    this.ForeColor = Color.FromArgb(0, 91, 172);
                    this.DuiBackgroundRender.BorderColor = Color.FromArgb(0, 91, 172);
                    break;
                case "darkblue":
                    this.ForeColor = Color.FromArgb(31, 99, 209);
                    this.DuiBackgroundRender.BorderColor = Color.FromArgb(31, 99, 209);
                    break;
                // Other themes, such as "red" or "gray", color both text and border from the theme
                // config's BlueButton.NormalBackColor, passing (46,108,249) as the second argument
                // of Function.GetThemeConfigColor.
                default:
                    this.ForeColor = Function.GetThemeConfigColor(ThemeEntity.ThemeConfig.BlueButton.NormalBackColor, Color.FromArgb(46, 108, 249));
                    this.DuiBackgroundRender.BorderColor = Function.GetThemeConfigColor(ThemeEntity.ThemeConfig.BlueButton.NormalBackColor, Color.FromArgb(46, 108, 249));
                    break;
            }
        }
    }
}
