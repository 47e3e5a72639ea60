/*
 * Defines an outlined variant of the blue button. The constructor gives it a white fill, blue text
 * and border of RGB 46,108,249, radius 4, auto-sizing, and a faint hover and press fill of
 * 245,248,255. When the handle is created, a handler reads the same BlueButton theme entries the
 * filled button uses, but applies the normal back color to the border and text instead of the
 * fill. A switch on the theme type then overrides chosen properties per theme. The write-only
 * EnableClick property sets Enabled and switches the text, border and cursor to fixed enabled or
 * gray values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.DirectUI;


namespace TalreNex.Controls
{
    public partial class WhiteBlueButton : DSkinButton
    {
        /// <summary>
        /// Only the font family is read from the theme here. Colors wait for the handle-created
        /// handler subscribed below, which runs once the handle exists and again if it is
        /// recreated.
        /// </summary>
        public WhiteBlueButton()
        {
            InitializeComponent();
            this.HandleCreated += new EventHandler(WhiteBlueButton_HandleCreated);
            this.Font = new System.Drawing.Font(Entities.ThemeEntity.FontFamily, 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.BaseColor = System.Drawing.Color.White;
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.DuiBackgroundRender.Radius = 4;
            this.DuiBackgroundRender.RenderBorders = true;
            this.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(248)))), ((int)(((byte)(255)))));
            this.IsPureColor = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(248)))), ((int)(((byte)(255)))));
            this.Radius = 4;
            this.TabIndex = 0;
            this.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.AutoSize = true;
            this.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
        }
        /// <summary>
        /// Each config lookup receives the property's current constructor value as its second
        /// argument. The fill is not taken from the configuration, so it stays white unless a theme
        /// case changes it. PressColor is not set anywhere in this handler, so every theme keeps
        /// the constructor's 245,248,255 for the pressed state.
        /// </summary>
        void WhiteBlueButton_HandleCreated(object sender, EventArgs e)
        {
            this.DuiBackgroundRender.BorderColor = Common.Function.GetThemeConfigColor(Entities.ThemeEntity.ThemeConfig.BlueButton.NormalBackColor, this.DuiBackgroundRender.BorderColor);
            this.ForeColor = Common.Function.GetThemeConfigColor(Entities.ThemeEntity.ThemeConfig.BlueButton.NormalBackColor, this.ForeColor);
            this.HoverColor = Common.Function.GetThemeConfigColor(Entities.ThemeEntity.ThemeConfig.BlueButton.HoverBackColor, this.HoverColor);
            // These cases run after the config colors and override them. A theme type with no case
            // keeps the configured text, border and hover colors, along with the white fill and
            // radius 4.
            switch (Entities.ThemeEntity.ThemeType)
            {
                case "JT_E7":
                    this.ForeColor = System.Drawing.Color.FromArgb(13, 126, 229);
                    this.DuiBackgroundRender.BorderColor = Color.FromArgb(13, 126, 229);
                    this.DuiBackgroundRender.Radius = 30;
                    break;
                case "JT_E8":
                    this.ForeColor = System.Drawing.Color.FromArgb(67, 119, 255);
                    this.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(67, 119, 255);
                    this.DuiBackgroundRender.Radius = 30;
                    break;
                // No images are used here. The themes that get SVG images on BlueButton get solid
                // fill, hover, text and border colors instead.
                case "JT_TSN":
                    this.BaseColor = Color.FromArgb(242, 241, 241);
                    this.HoverColor = Color.FromArgb(255, 255, 255);
                    this.ForeColor = Color.FromArgb(123, 104, 77);
                    this.DuiBackgroundRender.BorderColor = Color.FromArgb(144, 123, 92);
                    this.DuiBackgroundRender.Radius = 30;
                    break;

                case "JT_PERSON":
                    this.BaseColor = Color.White;
                    this.HoverColor = Color.FromArgb(248, 247, 251);
                    this.ForeColor = Color.FromArgb(138, 71, 179);
                    this.DuiBackgroundRender.BorderColor = Color.FromArgb(138, 71, 179);
                    this.DuiBackgroundRender.Radius = 30;
                    break;
                case "JT_RED":
                    this.BaseColor = Color.White;
                    this.HoverColor = Color.FromArgb(251, 247, 247);
                    this.ForeColor = Color.FromArgb(171, 52, 52);
                    this.DuiBackgroundRender.BorderColor = Color.FromArgb(171, 52, 52);
                    this.DuiBackgroundRender.Radius = 30;
                    break;
                case "CYK_HIGH":
                    this.BaseColor = Color.White;
                    this.HoverColor = Color.FromArgb(251, 247, 247);
                    this.ForeColor = Color.FromArgb(0, 91, 172);
                    this.DuiBackgroundRender.BorderColor = Color.FromArgb(0, 91, 172);
                    this.DuiBackgroundRender.Radius = 4;
                    break;
                // This case changes only the text and border, so the fill stays white and hover
                // keeps the configured hover back color.
                case "ZSB_HIGH":
                    this.ForeColor = Color.FromArgb(108, 153, 1);
                    this.DuiBackgroundRender.BorderColor = Color.FromArgb(108, 153, 1);
                    this.DuiBackgroundRender.Radius = 10;
                    break;
                // The text color here is 234,85,4 while the border is 193,45,34, so the text and
                // outline differ in this theme. The radius stays at 4.
                case "JT_WARN":
                    this.BaseColor = Color.FromArgb(255, 224, 224);
                    this.HoverColor = Color.FromArgb(248, 247, 251);
                    this.ForeColor = Color.FromArgb(234, 85, 4);
                    this.DuiBackgroundRender.BorderColor = Color.FromArgb(193, 45, 34);
                    this.DuiBackgroundRender.Radius = 4;
                    break;

                case "JT_LARGEBORDER":
                    this.BaseColor = Color.FromArgb(252, 226, 194);
                    this.HoverColor = Color.FromArgb(248, 247, 251);
                    this.ForeColor = Color.FromArgb(234, 85, 4);
                    this.DuiBackgroundRender.BorderColor = Color.FromArgb(234, 85, 4);
                    this.DuiBackgroundRender.Radius = 30;
                    break;

                // This case sets no base color or radius, so the fill stays white and the corners
                // keep radius 4, with a light blue hover of 152,183,234.
                case "JT_HIGH":
                    this.ForeColor = Color.FromArgb(17, 54, 115);
                    this.DuiBackgroundRender.BorderColor = Color.FromArgb(17, 54, 115);
                    this.HoverColor = Color.FromArgb(152, 183, 234);
                    break;


            }
        }

        /// <summary>
        /// Designer attributes only, so AutoSize is shown and serialized, with true as the default
        /// to match the constructor.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(true)]
        public override bool AutoSize { get => base.AutoSize; set => base.AutoSize = value; }

        /// <summary>
        /// There is no getter, so read Enabled to learn the current state.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("控制不能编辑样式")]
        public bool EnableClick
        {
            // Unlike BlueButton's version, this leaves the fill, hover and press colors untouched,
            // so a theme's fill survives. Only the text, border and cursor change.
            set
            {
                this.Enabled = value;
                if (value)
                {
                    // The enabled border is set to the pale 185,204,246, not the 46,108,249 the
                    // constructor used, so after enabling, the outline is lighter than the text.
                    this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
                    this.Cursor = System.Windows.Forms.Cursors.Hand;
                    this.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(204)))), ((int)(((byte)(246)))));
                }
                else
                {
                    // In the disabled look, the text and border both become gray 214,214,214 and
                    // the cursor reverts to the default arrow.
                    this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                    this.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));

                }
            }
        }
    }
}
