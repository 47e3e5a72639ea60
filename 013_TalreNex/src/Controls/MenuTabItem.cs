/*
 * Builds a tab header from DSkin DirectUI parts: a logo picture, a title label, a one-pixel
 * divider and a close button. The constructor runs Init, which creates and positions these
 * children and hooks the selection, mouse and Load events. The Load handler then applies the logo
 * offset and theme colors. Selection changes and mouse enter/leave switch fonts, colors, the
 * divider and the close button, asking Function.GetThemeConfigColor for theme colors with a
 * fallback passed in. Clicking the close button raises CloseHandler with this item as sender.
 */
using DSkin;
using DSkin.Controls;
using DSkin.DirectUI;
using TalreNex.Common;
using static TalreNex.Entities.ThemeEntity;
using TalreNex.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalreNex.Controls
{
    /// <summary>
    /// 菜单项
    /// </summary>
    public class MenuTabItem : DSkinTabItem
    {
        /// <summary>
        /// 初始化控件
        /// </summary>
        public MenuTabItem()
        {
            // Init does not read ShowCloseBtn, so callers can still change it after construction;
            // Load copies its value into btnClose.Visible.
            ShowCloseBtn = true;
            Init();
        }

        /// <summary>
        /// 是否显示关闭按钮
        /// </summary>
        public bool ShowCloseBtn;

        /// <summary>
        /// 关闭按钮事件
        /// </summary>
        public event EventHandler CloseHandler;

        /// <summary>
        /// 头部图标
        /// </summary>
        public Image logo { get => logoImage; set => logoImage = value; }

        /// <summary>
        /// 设置菜单项的标题，与 lblTitle.Text 作用相同
        /// </summary>
        public override string Text
        {
            // The title lives only in lblTitle, because Init turns off the base text drawing
            // (IsDrawText = false).
            get => lblTitle.Text;
            // Text and tooltip are set together, so a title cut short by AutoEllipsis can still be
            // read on hover.
            set => lblTitle.Text = lblTitle.ToolTip = value;
        }

        /// <summary>
        /// Runs once on Load, after the caller has had a chance to set logo, ShowCloseBtn and Text,
        /// so the layout here uses their final values.
        /// </summary>
        private void MenuTabItem_Load(object sender, EventArgs e)
        {
            Font = IsSelected ? new Font(DSkinManager.DefaultFontFamilyName, 14, FontStyle.Bold, GraphicsUnit.Pixel) : new Font(DSkinManager.DefaultFontFamilyName, 14, FontStyle.Regular, GraphicsUnit.Pixel);
            lblTitle.Text = lblTitle.ToolTip = this.Text;
            lblTitle.Font = IsSelected ? new Font(DSkinManager.DefaultFontFamilyName, 14, FontStyle.Bold, GraphicsUnit.Pixel) : new Font(DSkinManager.DefaultFontFamilyName, 14, FontStyle.Regular, GraphicsUnit.Pixel);

            //显示关闭按钮
            btnClose.Visible = ShowCloseBtn;

            // With a logo, the item grows by 20 px and the title moves 30 px right to clear
            // picLogo (x 9 to 39). Example: a 200-wide item becomes 220 and the title x goes from
            // 13 to 43. When the close button is shown, the title also shrinks by its width (18).
            if (logo != null)
            {
                picLogo.BackgroundImage = logo;
                this.Size = new Size(this.Width + 20, this.Height);
                lblTitle.Location = new Point(lblTitle.Location.X + 30, lblTitle.Location.Y);
                lblTitle.Width = lblTitle.Width - (ShowCloseBtn ? btnClose.Width : 0);
                lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            }

            // The current PressColor, set in Init, is passed as the fallback for the theme's
            // normal tab background.
            this.PressColor = Function.GetThemeConfigColor(ThemeConfig.TabPage.NormalBackColor, this.PressColor);
            this.HoverColor = Function.GetThemeConfigColor(ThemeConfig.TabPage.HoverBackColor, Color.FromArgb(239, 246, 251));

            // The starting title color depends on whether the item is already selected when it
            // loads.
            this.lblTitle.ForeColor = this.IsSelected ? Function.GetThemeConfigColor(ThemeConfig.TabPage.SelectedForeColor, Color.FromArgb(51, 51, 51)) : Function.GetThemeConfigColor(ThemeConfig.TabPage.NormalForeColor, Color.FromArgb(51, 51, 51));
        }

        /// <summary>
        /// Builds the child controls in designer style; SuspendLayout and ResumeLayout hold back
        /// layout until every property is set.
        /// </summary>
        private void Init()
        {
            this.btnClose = new global::DSkin.DirectUI.DuiButton();
            this.picLogo = new global::DSkin.DirectUI.DuiPictureBox();
            this.lineLabel = new global::DSkin.DirectUI.DuiLabel();
            this.lblTitle = new global::DSkin.DirectUI.DuiLabel();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnClose.BackgroundImageLayout = ImageLayout.Center;
            this.btnClose.BaseColor = Color.Transparent;
            this.btnClose.Font = new Font(DSkinManager.DefaultFontFamilyName, 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnClose.ForeColor = Color.FromArgb(133, 133, 133);
            this.btnClose.HoverColor = Color.FromArgb(220, 220, 221);
            this.btnClose.Image = Resources.close_tab;
            this.btnClose.ImageAlign = ContentAlignment.MiddleCenter;
            this.btnClose.ImageSize = new Size(8, 8);
            // At x 174 in the 200-wide item and anchored top-right, the button follows the right
            // edge when the item is resized.
            this.btnClose.Location = new Point(174, 10);
            this.btnClose.Name = "duiButton1";
            this.btnClose.PressColor = Color.Empty;
            this.btnClose.Radius = 5;
            this.btnClose.ShowBorder = false;
            this.btnClose.ShowButtonBorder = false;
            this.btnClose.Size = new Size(18, 18);
            this.btnClose.TabIndex = 1;
            this.btnClose.TextAlign = ContentAlignment.MiddleCenter;
            this.btnClose.MouseClick += new EventHandler<DuiMouseEventArgs>(btnClose_MouseClick);
            // 
            // picLogo
            // 
            this.picLogo.AutoSize = false;
            this.picLogo.BackgroundImageLayout = ImageLayout.Zoom;
            this.picLogo.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.picLogo.Images = null;
            this.picLogo.Location = new Point(9, 4);
            this.picLogo.Name = "duiPictureBox1";
            this.picLogo.Size = new Size(30, 30);
            this.picLogo.SizeMode = PictureBoxSizeMode.Normal;
            // 
            // lineLabel
            // 
            this.lineLabel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lineLabel.BackColor = Color.FromArgb(171, 192, 204);
            this.lineLabel.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            // A 1 px divider on the item's right edge (x 199 of 200), anchored right. It is hidden
            // for the selected item and while the mouse is over an item.
            this.lineLabel.Location = new Point(199, 8);
            this.lineLabel.Name = "duiLabel1";
            this.lineLabel.Size = new Size(1, 22);
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.lblTitle.AutoEllipsis = true;
            this.lblTitle.Font = new Font(DSkinManager.DefaultFontFamilyName, 14F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lblTitle.ForeColor = Color.FromArgb(51, 51, 51);
            this.lblTitle.Location = new Point(13, 9);
            this.lblTitle.Name = "duiLabel1";
            // The label spans x 13 to 171, ending just before the close button at x 174. Its right
            // anchor makes it stretch with the item.
            this.lblTitle.Size = new Size(158, 22);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "菜单";
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // MenuTabItem
            // 
            this.AutoEllipsis = true;
            this.BackgroundRender.BorderColor = Color.Transparent;
            this.BackgroundRender.Radius = 10;
            this.BackgroundRender.RenderBorders = true;
            this.ButtonBorderColor = Color.Transparent;
            this.Controls.Add(this.picLogo);
            this.Controls.Add(this.lineLabel);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnClose);
            this.DesignModeCanMove = false;
            this.DesignModeCanResize = false;
            this.Dock = DockStyle.Left;
            this.Font = new Font(DSkinManager.DefaultFontFamilyName, 14F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.ForeColor = Color.FromArgb(51, 51, 51);
            this.HoverColor = Color.FromArgb(239, 246, 251);
            // The base control does not paint Text; lblTitle shows the title instead.
            this.IsDrawText = false;
            this.PressColor = Color.FromArgb(239, 246, 251);
            this.Size = new Size(200, 45);
            // This goes through the overridden Text setter into lblTitle, so it must come after
            // lblTitle is created above.
            this.Text = "菜单";
            this.TextInnerPadding = new Padding(0, -6, 0, 0);
            // Selection, hover and load handlers keep the title, divider and close button in step
            // with the item's state.
            this.IsSelectedChanged += new EventHandler(MenuTabItem_IsSelectedChanged);
            this.MouseEnter += new EventHandler<MouseEventArgs>(MenuTabItem_MouseEnter);
            this.MouseLeave += new EventHandler(MenuTabItem_MouseLeave);
            this.Load += new EventHandler(MenuTabItem_Load);
            this.ResumeLayout();

        }

        /// <summary>
        /// For a selected item, the hover color is set to BaseColor, so hovering does not change
        /// its background. The divider is hidden and the close button shown if allowed.
        /// </summary>
        private void MenuTabItem_MouseEnter(object sender, MouseEventArgs e)
        {
            this.HoverColor = this.IsSelected ? this.BaseColor : Function.GetThemeConfigColor(ThemeConfig.TabPage.HoverBackColor, Color.FromArgb(239, 246, 251));
            lineLabel.Visible = false;
            btnClose.Visible = ShowCloseBtn;
            lblTitle.ForeColor = Function.GetThemeConfigColor(ThemeConfig.TabPage.HoverForeColor, Color.FromArgb(51, 51, 51));
        }

        /// <summary>
        /// Undoes the hover look. The close button stays visible only on the selected item,
        /// matching the selection handler.
        /// </summary>
        private void MenuTabItem_MouseLeave(object sender, EventArgs e)
        {
            lineLabel.Visible = !this.IsSelected;
            lblTitle.ForeColor = this.IsSelected ? Function.GetThemeConfigColor(ThemeConfig.TabPage.SelectedForeColor, Color.FromArgb(51, 51, 51)) : Function.GetThemeConfigColor(ThemeConfig.TabPage.NormalForeColor, Color.FromArgb(51, 51, 51));
            if (!this.IsSelected)
            {
                btnClose.Visible = false;
            }
        }

        /// <summary>
        /// Applies the selected or normal look: background, title color, bold or regular font,
        /// margin and close button.
        /// </summary>
        private void MenuTabItem_IsSelectedChanged(object sender, EventArgs e)
        {
            lineLabel.Visible = !this.IsSelected;
            // The selected background is written to both BaseColor and BackColor. Unselected items
            // go transparent.
            this.BaseColor = this.BackColor = this.IsSelected ? Color.FromArgb(239, 246, 251) : Color.Transparent;
            this.lblTitle.ForeColor = this.IsSelected ? Function.GetThemeConfigColor(ThemeConfig.TabPage.SelectedForeColor, Color.FromArgb(51, 51, 51)) : Function.GetThemeConfigColor(ThemeConfig.TabPage.NormalForeColor, Color.FromArgb(51, 51, 51));
            this.Font = this.IsSelected ? new Font(DSkinManager.DefaultFontFamilyName, 14, FontStyle.Bold, GraphicsUnit.Pixel) : new Font(DSkinManager.DefaultFontFamilyName, 14, FontStyle.Regular, GraphicsUnit.Pixel);
            lblTitle.Font = this.IsSelected ? new Font(DSkinManager.DefaultFontFamilyName, 14, FontStyle.Bold, GraphicsUnit.Pixel) : new Font(DSkinManager.DefaultFontFamilyName, 14, FontStyle.Regular, GraphicsUnit.Pixel);
            // The selected item gets a -1 left margin; other items get zero.
            this.Margin = this.IsSelected ? new Padding(-1, 0, 0, 0) : new Padding(0, 0, 0, 0);
            btnClose.Visible = this.IsSelected && ShowCloseBtn;
            if (this.IsSelected && ShowCloseBtn)
            {
                // The title leaves room for the logo (30), padding (28) and the close button.
                // Example: 200 wide, no logo, 18 px button gives 200 - 0 - 28 - 18 = 154.
                lblTitle.Width = this.Width - (this.logo == null ? 0 : 30) - 28 - btnClose.Width;
            }
            else if (!this.IsSelected && ShowCloseBtn)
            {
                // Unselected items hide the close button, so its width is not subtracted: 200 - 28
                // = 172 without a logo. When ShowCloseBtn is false, neither branch runs and the
                // width keeps its Load value.
                lblTitle.Width = this.Width - (this.logo == null ? 0 : 30) - 28;
            }
        }

        /// <summary>
        /// Forwards the click with the item as sender, so a handler can tell which tab to close.
        /// </summary>
        private void btnClose_MouseClick(object sender, DuiMouseEventArgs e)
        {
            CloseHandler?.Invoke(this, e);
        }

        #region 变量
        private DuiButton btnClose;
        private DuiPictureBox picLogo;
        private DuiLabel lineLabel;
        private DuiLabel lblTitle;
        /// <summary>
        /// Backing field for logo. Null means no logo, which Load and the selection width math both
        /// check.
        /// </summary>
        private Image logoImage = null;
        #endregion
    }
}
