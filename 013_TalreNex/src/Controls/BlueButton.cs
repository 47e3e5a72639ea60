/*
 * Defines a filled, rounded WinForms button built on the DSkin button, whose look is set in two
 * stages. The constructor sets fixed defaults: white 14-pixel text on a blue fill of RGB
 * 46,108,249, a matching border, radius 4 and auto-sizing. When the window handle is created, a
 * handler first replaces the fill, border, hover and press colors with values from the theme
 * configuration. A switch on the global theme type then overrides chosen properties for specific
 * themes. The write-only EnableClick property later sets Enabled and resets the look to fixed
 * colors, replacing whatever the theme applied.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.DirectUI;


namespace TalreNex.Controls
{
    public class BlueButton : DSkinButton
    {
       
        /// <summary>
        /// Theme colors are not applied here. Only the font family is read from the theme at
        /// construction, and every color waits for the handle-created handler.
        /// </summary>
        public BlueButton()
        {
            InitializeComponent();
            // The handle is normally created later, when the control is shown, so the theme pass
            // runs after every default below is in place. WinForms raises HandleCreated again if
            // the handle is recreated, which reapplies the theme over any colors set in between.
            this.HandleCreated += new EventHandler(BlueButton_HandleCreated);
            this.Font = new System.Drawing.Font(Entities.ThemeEntity.FontFamily, 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.DuiBackgroundRender.Radius = 4;
            this.DuiBackgroundRender.RenderBorders = true;
            this.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.IsPureColor = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.Radius = 4;
            this.TabIndex = 0;
            this.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.AutoSize = true;
            this.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

        }
        /// <summary>
        /// Each config lookup is given the property's current value as its second argument, so the
        /// constructor defaults are what it receives. The border uses the normal back color so the
        /// outline matches the fill. The press color is read from the hover entry, so hover and
        /// press look the same unless a theme case changes one of them.
        /// </summary>
        void BlueButton_HandleCreated(object sender, EventArgs e)
        {
            this.BaseColor = Common.Function.GetThemeConfigColor(Entities.ThemeEntity.ThemeConfig.BlueButton.NormalBackColor, this.BaseColor);
            this.DuiBackgroundRender.BorderColor = Common.Function.GetThemeConfigColor(Entities.ThemeEntity.ThemeConfig.BlueButton.NormalBackColor, this.DuiBackgroundRender.BorderColor);
            this.HoverColor = Common.Function.GetThemeConfigColor(Entities.ThemeEntity.ThemeConfig.BlueButton.HoverBackColor, this.HoverColor);
            this.PressColor = Common.Function.GetThemeConfigColor(Entities.ThemeEntity.ThemeConfig.BlueButton.HoverBackColor, this.PressColor);

            // This switch runs after the config colors, so any property a case sets wins over the
            // configuration. A theme type that matches no case, or a case that leaves a property
            // alone, keeps the configured or default value. Matching is an exact, case-sensitive
            // string comparison.
            switch (Entities.ThemeEntity.ThemeType)
            {
                case "JT_E7":
                    this.BaseColor = Color.FromArgb(13, 126, 229);
                    this.DuiBackgroundRender.BorderColor = Color.FromArgb(13, 126, 229);
                    this.DuiBackgroundRender.Radius = 30;
                    break;

                case "JT_E8":
                    this.BaseColor = System.Drawing.Color.FromArgb(67, 119, 255);
                    this.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(67, 119, 255);
                    this.DuiBackgroundRender.Radius = 30;
                    break;
                // These image themes give the button SVG images from the theme's resources for the
                // normal, hover and pressed states, reusing the hover image for pressed. They set
                // only the border color and radius, so the configured fill colors stay in place.
                case "JT_TSN":
                    this.NormalImage = Common.Function.GetThemeResource("btnImportBtn.svg", Entities.ThemeEntity.ThemeType);
                    this.HoverImage = Common.Function.GetThemeResource("btnImportBtnhover.svg", Entities.ThemeEntity.ThemeType);
                    this.PressedImage = Common.Function.GetThemeResource("btnImportBtnhover.svg", Entities.ThemeEntity.ThemeType);
                    this.DuiBackgroundRender.BorderColor = Color.FromArgb(176, 154, 126);
                    this.DuiBackgroundRender.Radius = 30;
                    break;

                case "JT_PERSON":
                    this.NormalImage = Common.Function.GetThemeResource("btnImportBtn.svg", Entities.ThemeEntity.ThemeType);
                    this.HoverImage = Common.Function.GetThemeResource("btnImportBtnhover.svg", Entities.ThemeEntity.ThemeType);
                    this.PressedImage = Common.Function.GetThemeResource("btnImportBtnhover.svg", Entities.ThemeEntity.ThemeType);
                    this.DuiBackgroundRender.BorderColor = Color.FromArgb(138, 71, 179);
                    this.DuiBackgroundRender.Radius = 30;
                    break;
                case "JT_RED":
                    this.NormalImage = Common.Function.GetThemeResource("btnImportBtn.svg", Entities.ThemeEntity.ThemeType);
                    this.HoverImage = Common.Function.GetThemeResource("btnImportBtnhover.svg", Entities.ThemeEntity.ThemeType);
                    this.PressedImage = Common.Function.GetThemeResource("btnImportBtnhover.svg", Entities.ThemeEntity.ThemeType);
                    this.DuiBackgroundRender.BorderColor = Color.FromArgb(171, 52, 52);
                    this.DuiBackgroundRender.Radius = 30;
                    break;
                // This case uses the same image setup as the other image themes but sets the
                // radius to 4 rather than 30, and so does the case below it.
                case "CYK_HIGH":
                    this.NormalImage = Common.Function.GetThemeResource("btnImportBtn.svg", Entities.ThemeEntity.ThemeType);
                    this.HoverImage = Common.Function.GetThemeResource("btnImportBtnhover.svg", Entities.ThemeEntity.ThemeType);
                    this.PressedImage = Common.Function.GetThemeResource("btnImportBtnhover.svg", Entities.ThemeEntity.ThemeType);
                    this.DuiBackgroundRender.BorderColor = Color.FromArgb(0, 91, 172);
                    this.DuiBackgroundRender.Radius = 4;
                    break;
                // This case sets fill, hover and border but not press, so pressing shows the
                // configured hover back color rather than this theme's hover color of 76,124,55.
                case "ZSB_HIGH":
                    this.BaseColor = Color.FromArgb(108, 153, 1);
                    this.HoverColor = Color.FromArgb(76, 124, 55);
                    this.DuiBackgroundRender.BorderColor = Color.FromArgb(108, 153, 1);
                    this.DuiBackgroundRender.Radius = 10;
                    break;
                case "JT_WARN":
                    this.NormalImage = Common.Function.GetThemeResource("btnImportBtn.svg", Entities.ThemeEntity.ThemeType);
                    this.HoverImage = Common.Function.GetThemeResource("btnImportBtnhover.svg", Entities.ThemeEntity.ThemeType);
                    this.PressedImage = Common.Function.GetThemeResource("btnImportBtnhover.svg", Entities.ThemeEntity.ThemeType);
                    this.DuiBackgroundRender.BorderColor = Color.FromArgb(193, 45, 34);
                    this.DuiBackgroundRender.Radius = 4;
                    break;
                case "JT_LARGEBORDER":
                    this.NormalImage = Common.Function.GetThemeResource("btnImportBtn.svg", Entities.ThemeEntity.ThemeType);
                    this.HoverImage = Common.Function.GetThemeResource("btnImportBtnhover.svg", Entities.ThemeEntity.ThemeType);
                    this.PressedImage = Common.Function.GetThemeResource("btnImportBtnhover.svg", Entities.ThemeEntity.ThemeType);
                    this.DuiBackgroundRender.BorderColor = Color.FromArgb(138, 71, 179);
                    this.DuiBackgroundRender.Radius = 30;
                    break;
                // One color is used for fill, border, hover and press, so the button shows no
                // change on hover or press. The radius stays at the constructor's 4 because this
                // case leaves it alone.
                case "JT_HIGH":

                    this.BaseColor = Color.FromArgb(17, 54, 115);
                    this.ForeColor = Color.White;
                    this.DuiBackgroundRender.BorderColor = Color.FromArgb(17, 54, 115);
                    this.HoverColor = Color.FromArgb(17, 54, 115);
                    this.PressColor = Color.FromArgb(17, 54, 115);
                    break;


            }
        }


        /// <summary>
        /// AutoSize is overridden only to attach designer attributes, so it appears in the property
        /// grid and is serialized. DefaultValue(true) matches the constructor, so the designer
        /// treats true as the default and writes out only false.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override bool AutoSize { get => base.AutoSize; set => base.AutoSize = value; }

        /// <summary>
        /// There is no getter, so read Enabled to learn the current state.
        /// </summary>
        [Description("控制不能编辑样式")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool EnableClick
        {
            // Both branches clear the three state images and set fixed colors. After any
            // assignment, the images and colors from the handle-created handler are gone until the
            // handle is recreated. Hover and press colors are left as they were.
            set
            {
                this.Enabled = value;
                if (value)
                {
                    this.NormalImage = null;
                    this.HoverImage = null;
                    this.PressedImage = null;
                    this.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
                    this.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
                }
                else
                {
                    this.NormalImage = null;
                    this.HoverImage = null;
                    this.PressedImage = null;
                    this.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(204)))), ((int)(((byte)(246)))));
                    // Putting the control back in the Normal state means a button disabled while
                    // hovered or pressed is not left drawn in that state.
                    this.ControlState = ControlStates.Normal;
                    this.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(204)))), ((int)(((byte)(246)))));
                }
            }
        }

        /// <summary>
        /// This method only suspends and resumes layout and sets no properties. All styling comes
        /// from the constructor and the handle-created handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // BlueButton
            this.ResumeLayout(false);

        }
    }
}
