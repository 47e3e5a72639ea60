/*
 * Builds an about dialog that shows product, version and support details over a themed background
 * image. The constructor loads a default background (an English variant when that language is
 * active), creates the designer controls, and then, per theme type, recolors labels, swaps the
 * close and version-badge images and moves the title rows. Load fills the texts from the shared
 * settings singleton and the app config, centering label pairs across the form; Paint draws the
 * company name directly. A caller may set homeBase and grayBkground before showing: Load shows the
 * mask, FormClosed hides it, and the close label also closes grayBkground.
 */
using System;
using System.Text;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Configuration;
using Alvorio.CtlSkin;
using AlvorioWinLib.Common;

using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.global;
using System.Reflection;

namespace LorroLin
{
    public partial class frmAbout : DSkin.Forms.DSkinForm
    {
        /// <summary>
        /// Optional second form closed together with this one by lblClose_MouseClick; it stays open
        /// if null.
        /// </summary>
        public System.Windows.Forms.Form grayBkground;
        /// <summary>
        /// Optional host whose mask layer is shown in frmAbout_Load and hidden in
        /// frmAbout_FormClosed, so both calls happen once per showing.
        /// </summary>
        public AlvorioWinLib.Common.BaseForm.EpHomeBase homeBase;

        /// <summary>
        /// Sets up the theme only; every text is filled later in frmAbout_Load, so positions set
        /// here are for Y values, and X values are recomputed there.
        /// </summary>
        public frmAbout()
        {
            // Loaded before InitializeComponent so a background exists even when no theme case
            // below replaces it.
            Image bkgroundImg = Image.FromFile(global::TorveRex.Bizlogic.global.TBContext.Instance.GetApplicationStartupPath() + @"\skin\aboutBg.png");
            // For English, the file variant replaces the default image loaded just above.
            if (ResourceCulture.GetDefaultLanguageType() == ResourceCulture.LanguageType.English)
            {
                bkgroundImg = Image.FromFile(@Application.StartupPath + @"/skin/aboutBg_en.png");
            }
            // Must run before the switch, because every label touched below is created here.
            InitializeComponent();
            // Any value not matched by a case keeps the designer colors and the file-based
            // background chosen above.
            string Theme = BasicDB.Instance.ThemeType;
            switch (Theme)
            {
                case "1":
                    lblVersion.ForeColor = Color.FromArgb(13, 126, 229);
                    // One chained assignment gives six labels the same color.
                    lblPubInfo.ForeColor = lblCompanyUrlH.ForeColor = lblCompanyUrl.ForeColor = lblAreaName.ForeColor = lblPrjName.ForeColor = lblMore.ForeColor = Color.FromArgb(34, 34, 34);
                    lbltechSupport.ForeColor = lblPhone.ForeColor = Color.FromArgb(119, 178, 192);
                    lblClose.BackgroundImage = ResourceHelper.GetThemeResource("close.png", "1");
                    // Theme "1" draws the version badge from an image, so the flat back color and
                    // border are made transparent and the image is stretched to the label size.
                    lblVersion.BackgroundImage = ResourceHelper.GetThemeResource("botong.png", "1");
                    lblVersion.BackColor = Color.Transparent;
                    lblVersion.DuiBackgroundRender.BorderColor = Color.Transparent;
                    lblVersion.BackgroundImageLayout = ImageLayout.Stretch;
                    bkgroundImg = ResourceHelper.GetThemeResource("aboutBg.png", "1");
                    break;
                // Theme "3" also switches the title font from bold to regular at the same 32 px
                // size.
                case "3":
                    lblPrjName.ForeColor = Color.FromArgb(13, 94, 250);
                    lblPrjName.Font = new Font("Arial", 32f, FontStyle.Regular, GraphicsUnit.Pixel);
                    lblAreaName.ForeColor = lblVersion.ForeColor = Color.FromArgb(111, 130, 167);
                    lblPubInfo.ForeColor = lblCompanyUrlH.ForeColor = lblCompanyUrl.ForeColor = lblMore.ForeColor = Color.FromArgb(34, 34, 34);
                    lblPhone.ForeColor = lbltechSupport.ForeColor = Color.FromArgb(154, 171, 203);
                    lblClose.BackgroundImage = ResourceHelper.GetThemeResource("closew.png", "3");
                    lblVersion.BackColor = Color.FromArgb(228, 239, 255);
                    lblVersion.DuiBackgroundRender.BorderColor = Color.FromArgb(201, 219, 255);
                    // Lifts the title to Y 100; with its designer height of 92, the version and
                    // area rows land at 100 + 92 + 8 = 200.
                    lblPrjName.Location = new Point(lblPrjName.Location.X, 100);
                    lblVersion.Location = new Point(lblVersion.Location.X, lblPrjName.Location.Y + lblPrjName.Height + 8);
                    lblAreaName.Location = new Point(lblAreaName.Location.X, lblPrjName.Location.Y + lblPrjName.Height + 8);
                    bkgroundImg = ResourceHelper.GetThemeResource("aboutBg.png", "3");
                    // Runs after the assignment at the start of this case, so these colors are the
                    // ones the phone and support rows keep.
                    lblPhone.ForeColor = lbltechSupport.ForeColor = Color.FromArgb(119, 178, 192);
                    break;
                case "4":
                    lblPubInfo.ForeColor = lblCompanyUrlH.ForeColor = lblCompanyUrl.ForeColor = lblAreaName.ForeColor = lblPrjName.ForeColor = lblMore.ForeColor = Color.White;
                    lblVersion.ForeColor = Color.FromArgb(205, 186, 156);
                    lbltechSupport.ForeColor = lblPhone.ForeColor = Color.FromArgb(135, 132, 127);
                    lblVersion.BackColor = Color.FromArgb(23, 21, 21);
                    lblVersion.DuiBackgroundRender.BorderColor = Color.FromArgb(116, 111, 103);
                    lblPrjName.Location = new Point(lblPrjName.Location.X, 100);
                    lblVersion.Location = new Point(lblVersion.Location.X, lblPrjName.Location.Y + lblPrjName.Height + 8);
                    lblAreaName.Location = new Point(lblAreaName.Location.X, lblPrjName.Location.Y + lblPrjName.Height + 8);
                    // Reads ThemeType from the singleton again; it holds the same value as Theme
                    // here.
                    lblClose.BackgroundImage = ResourceHelper.GetThemeResource("close.png", TorveRex.Bizlogic.global.BasicDB.Instance.ThemeType);
                    bkgroundImg = ResourceHelper.GetThemeResource("aboutBg.png", TorveRex.Bizlogic.global.BasicDB.Instance.ThemeType);
                    break;
                case "5":
                    lblPubInfo.ForeColor = lblCompanyUrlH.ForeColor = lblCompanyUrl.ForeColor = lblAreaName.ForeColor = lblPrjName.ForeColor = lblMore.ForeColor = Color.White;
                    lblVersion.ForeColor = Color.FromArgb(238, 205, 255);
                    lbltechSupport.ForeColor = lblPhone.ForeColor = Color.FromArgb(139, 120, 163);
                    lblVersion.BackColor = Color.Transparent;
                    lblVersion.DuiBackgroundRender.BorderColor = Color.FromArgb(176, 99, 214);
                    lblVersion.BackgroundImage = ResourceHelper.GetThemeResource("botong.png", TorveRex.Bizlogic.global.BasicDB.Instance.ThemeType);
                    lblVersion.BackgroundImageLayout = ImageLayout.Stretch;
                    lblPrjName.Location = new Point(lblPrjName.Location.X, 100);
                    lblVersion.Location = new Point(lblVersion.Location.X, lblPrjName.Location.Y + lblPrjName.Height + 8);
                    lblAreaName.Location = new Point(lblAreaName.Location.X, lblPrjName.Location.Y + lblPrjName.Height + 8);
                    lblClose.BackgroundImage = ResourceHelper.GetThemeResource("closew.png", TorveRex.Bizlogic.global.BasicDB.Instance.ThemeType);
                    bkgroundImg = ResourceHelper.GetThemeResource("aboutBg.png", TorveRex.Bizlogic.global.BasicDB.Instance.ThemeType);
                    break;
                case "7":
                    lblPubInfo.ForeColor = lblCompanyUrlH.ForeColor = lblCompanyUrl.ForeColor = lblAreaName.ForeColor = lblPrjName.ForeColor = lblMore.ForeColor = Color.White;
                    lblVersion.ForeColor = Color.FromArgb(13, 126, 229);
                    lbltechSupport.ForeColor = lblPhone.ForeColor = Color.FromArgb(157, 185, 247);
                    // A white badge with corner radius 8 replaces the designer's 1.
                    lblVersion.BackColor = Color.White;
                    lblVersion.DuiBackgroundRender.Radius = 8;
                    lblVersion.DuiBackgroundRender.BorderColor = Color.White;
                    lblPrjName.Location = new Point(lblPrjName.Location.X, 100);
                    lblVersion.Location = new Point(lblVersion.Location.X, lblPrjName.Location.Y + lblPrjName.Height + 8);
                    lblAreaName.Location = new Point(lblAreaName.Location.X, lblPrjName.Location.Y + lblPrjName.Height + 8);
                    bkgroundImg = ResourceHelper.GetThemeResource("aboutBg.png", TorveRex.Bizlogic.global.BasicDB.Instance.ThemeType);
                    break;
                case "8":
                    lblPubInfo.ForeColor = lblCompanyUrlH.ForeColor = lblCompanyUrl.ForeColor = lblAreaName.ForeColor = lblPrjName.ForeColor = lblMore.ForeColor = Color.White;
                    lblVersion.ForeColor = Color.White;
                    lblPhone.ForeColor = lbltechSupport.ForeColor = Color.FromArgb(51, 51, 51);
                    lblVersion.BackgroundImage = ResourceHelper.GetThemeResource("botong.png", TorveRex.Bizlogic.global.BasicDB.Instance.ThemeType);
                    lblVersion.BackgroundImageLayout = ImageLayout.Stretch;
                    lblVersion.DuiBackgroundRender.Radius = 8;
                    lblVersion.DuiBackgroundRender.BorderColor = Color.FromArgb(106, 175, 237);
                    // Theme "8" packs the layout higher: title at 80, version and area at 80 + 92
                    // + 8 = 180, then publish info 230, URL row 260 and the "more" link 295.
                    lblPrjName.Location = new Point(lblPrjName.Location.X, 80);
                    lblVersion.Location = new Point(lblVersion.Location.X, lblPrjName.Location.Y + lblPrjName.Height + 8);
                    lblAreaName.Location = new Point(lblAreaName.Location.X, lblPrjName.Location.Y + lblPrjName.Height + 8);
                    lblPubInfo.Location = new Point(lblPubInfo.Location.X, 230);
                    lblCompanyUrlH.Location = new Point(lblCompanyUrlH.Location.X, 260);
                    lblCompanyUrl.Location = new Point(lblCompanyUrl.Location.X, 260);
                    lblMore.Location = new Point(lblMore.Location.X, 295);
                    bkgroundImg = ResourceHelper.GetThemeResource("aboutBg.png", TorveRex.Bizlogic.global.BasicDB.Instance.ThemeType);
                    break;
                case "6":
                    lblPubInfo.ForeColor = lblCompanyUrlH.ForeColor = lblCompanyUrl.ForeColor = lblAreaName.ForeColor = lblPrjName.ForeColor = lblMore.ForeColor = Color.White;
                    lblPhone.ForeColor = lbltechSupport.ForeColor = Color.White;
                    lblVersion.BackColor = Color.Transparent;
                    lblVersion.ForeColor = lblVersion.DuiBackgroundRender.BorderColor = Color.FromArgb(205, 186, 156);
                    lblVersion.BackgroundImage = ResourceHelper.GetThemeResource("botong.png", TorveRex.Bizlogic.global.BasicDB.Instance.ThemeType);
                    lblVersion.BackgroundImageLayout = ImageLayout.Stretch;
                    lblPrjName.Location = new Point(lblPrjName.Location.X, 100);
                    lblVersion.Location = new Point(lblVersion.Location.X, lblPrjName.Location.Y + lblPrjName.Height + 8);
                    lblAreaName.Location = new Point(lblAreaName.Location.X, lblPrjName.Location.Y + lblPrjName.Height + 8);
                    lblClose.BackgroundImage = ResourceHelper.GetThemeResource("closew.png", TorveRex.Bizlogic.global.BasicDB.Instance.ThemeType);
                    bkgroundImg = ResourceHelper.GetThemeResource("aboutBg.png", TorveRex.Bizlogic.global.BasicDB.Instance.ThemeType);
                    break;
                case "9":
                    // Theme "9" gives the version text the same color as the other labels and
                    // removes its badge entirely: transparent fill and border, no image.
                    lblPubInfo.ForeColor = lblCompanyUrlH.ForeColor = lblCompanyUrl.ForeColor = lblAreaName.ForeColor = lblPrjName.ForeColor = lblMore.ForeColor = lblVersion.ForeColor = Color.FromArgb(255, 255, 177);
                    lblPhone.ForeColor = lbltechSupport.ForeColor = Color.FromArgb(255, 255, 209);
                    lblPrjName.Location = new Point(lblPrjName.Location.X, 80);
                    lblVersion.Location = new Point(lblVersion.Location.X, lblPrjName.Location.Y + lblPrjName.Height + 8);
                    lblVersion.DuiBackgroundRender.BorderColor = lblVersion.BackColor = Color.Transparent;
                    lblVersion.BackgroundImage = null;
                    lblAreaName.Location = new Point(lblAreaName.Location.X, lblPrjName.Location.Y + lblPrjName.Height + 8);
                    lblPubInfo.Location = new Point(lblPubInfo.Location.X, 230);
                    lblCompanyUrlH.Location = new Point(lblCompanyUrlH.Location.X, 260);
                    lblCompanyUrl.Location = new Point(lblCompanyUrl.Location.X, 260);
                    lblMore.Location = new Point(lblMore.Location.X, 295);
                    bkgroundImg = ResourceHelper.GetThemeResource("aboutBg.png", TorveRex.Bizlogic.global.BasicDB.Instance.ThemeType);
                    break;
            }
            // Whichever image the chosen branch left in bkgroundImg becomes the form background,
            // centered unscaled.
            this.BackgroundImage = bkgroundImg;
            this.BackgroundImageLayout = ImageLayout.Center;
        }

        #region 程序集属性访问器

        /// <summary>
        /// Returns the executing assembly's title attribute; with no attribute or an empty title it
        /// falls back to the assembly file name without extension.
        /// </summary>
        public string AssemblyTitle
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                if (attributes.Length > 0)
                {
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    if (titleAttribute.Title != "")
                    {
                        return titleAttribute.Title;
                    }
                }
                return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }
        }

        public string AssemblyVersion
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        /// <summary>
        /// This and the next three getters share one pattern: return the first attribute of the
        /// given type, or an empty string when the assembly has none.
        /// </summary>
        public string AssemblyDescription
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyDescriptionAttribute)attributes[0]).Description;
            }
        }

        public string AssemblyProduct
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        public string AssemblyCopyright
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }

        public string AssemblyCompany
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyCompanyAttribute)attributes[0]).Company;
            }
        }
        #endregion

        /// <summary>
        /// Fills all display texts after construction, so the width-based centering below uses each
        /// label's size once it holds its final text.
        /// </summary>
        protected virtual void frmAbout_Load(object sender, EventArgs e)
        {
            // Paired with HideMaskLayer in frmAbout_FormClosed.
            if (homeBase != null)
            {
                homeBase.ShowMaskLayer();
            }
            // An empty or missing ProductPicture leaves the logo box as the designer set it; a
            // name that yields no image hides the box.
            if (!string.IsNullOrEmpty(AppSetting.ConfigGetValue("ProductPicture")))
            {
                Image img = ResourceHelper.getImageFromResource(AppSetting.ConfigGetValue("ProductPicture"));
                if (img == null)
                {

                    picLogo.Visible = false;
                }
                else
                {
                    picLogo.BackgroundImageLayout = ImageLayout.Zoom;
                    picLogo.BackgroundImage = img;
                }
            }
            // The form icon changes only when the configured icon resolves to a non-null value.
            if (!string.IsNullOrEmpty(AppSetting.ConfigGetValue("ProductIco")))
            {
                Icon ico = ResourceHelper.getIconFromResource(AppSetting.ConfigGetValue("ProductIco"));
                if (ico != null)
                {
                    this.Icon = ico;
                }
            }

            lblPrjName.Text = BasicDB.Instance.ProjectName;
            // The title label truncates with an ellipsis, so the full name is also offered as a
            // tooltip.
            dSkinToolTip1.SetToolTip(lblPrjName, lblPrjName.Text);
            // Uses the area name when set; otherwise builds the line from the alias name plus a
            // fixed suffix.
            if (!string.IsNullOrEmpty(BasicDB.Instance.T_Area_Name))
            {
                lblAreaName.Text = BasicDB.Instance.T_Area_Name;
            }
            else
            {
                lblAreaName.Text = BasicDB.Instance.AreaAliasName + "政务大厅信息管理系统";
            }
            // Version shows as "V" followed by the stored version number, e.g. "V" + "5.0" gives
            // "V5.0".
            lblVersion.Text = "V" + BasicDB.Instance.BanBenHao;
            // Centers area name and version as one row: with form width 720, area width 200 and
            // version width 40, the area starts at (720 - 200 - 40) / 2 = 240 and the version at
            // 240 + 200 = 440.
            lblAreaName.Location = new Point((this.Width - lblAreaName.Width - lblVersion.Width) / 2, lblAreaName.Location.Y);
            lblVersion.Location = new Point(lblAreaName.Location.X + lblAreaName.Width, lblVersion.Location.Y);
            // Theme "1" enlarges the badge by 8 by 4 pixels after centering, so its extra width
            // extends to the right and is not included in the centered row.
            if (BasicDB.Instance.ThemeType == "1")
            {
                this.lblVersion.TextInnerPadding = new Padding(0, 0, 0, 4);
                this.lblVersion.Size = new Size(this.lblVersion.Width + 8, this.lblVersion.Height + 4);
                this.lblVersion.Refresh();
            }
            // Two lines: the localized publish text with the version in full-width parentheses,
            // then a line starting with a full-width colon holding the localized component text
            // and the AboutZuJian setting.
            lblPubInfo.Text = string.Format(ResourceCulture.GetString("frmAbout_Product_PublishInfo_Pro") + "（{0}）", BasicDB.Instance.BanBenHao)
                + "\r\n" +
                String.Format("：" + ResourceCulture.GetString("frmAbout_Product_Messsage_Zujian") + "（{0}）", ConfigurationManager.AppSettings["AboutZuJian"]);
            // Both URL labels are hidden when the setting is empty, but the centering below still
            // runs on them.
            if (string.IsNullOrEmpty(ConfigurationManager.AppSettings["ProductCompanyUrl"]))
            {
                lblCompanyUrl.Visible = false;
                lblCompanyUrlH.Visible = false;
            }
            lblCompanyUrl.Text = ConfigurationManager.AppSettings["ProductCompanyUrl"];
            // Same pair centering as the title row: header width 106 and URL width 200 on a
            // 720-wide form give X = (720 - 106 - 200) / 2 = 207, and the URL starts at 313.
            lblCompanyUrlH.Location = new Point((this.Width - lblCompanyUrlH.Width - lblCompanyUrl.Width) / 2, lblCompanyUrlH.Location.Y);
            lblCompanyUrl.Location = new Point(lblCompanyUrlH.Location.X + lblCompanyUrlH.Width, lblCompanyUrl.Location.Y);            
            lbltechSupport.Text = ConfigurationManager.AppSettings["ProductTechSupport"];
            // Removes one localized phrase from the support text, then inserts another localized
            // phrase before every full-width colon.
            lbltechSupport.Text = lbltechSupport.Text.Replace(ResourceCulture.GetString("frmAbout_Product_Messsage_Zixun"), "").Replace("：", ResourceCulture.GetString("frmAbout_Product_Messsage_Zixun_Exchange") + "：");
            // The setting may hold two parts joined by a star: "A★B" puts A in the support row and
            // B in the phone row; with no star both rows show the same whole text.
            string[] TextAry = lbltechSupport.Text.Split(new char[] { '★' });
            lbltechSupport.Text = TextAry[0];
            lblPhone.Text = TextAry[TextAry.Length - 1];
            // Runs last so it acts on the form after every label text above has been set.
            ResourceCulture.SetUIChanges(this);
        }

        /// <summary>
        /// Draws the company name, with a localized prefix, directly on the form at (74, 220) on
        /// every repaint; nothing is drawn when the name is null or empty.
        /// </summary>
        private void frmAbout_Paint(object sender, PaintEventArgs e)
        {
            string CompanyName = ComFunction.GetCompanyName();
            if (!string.IsNullOrEmpty(CompanyName))
            {
                e.Graphics.DrawString(ResourceCulture.GetString("frmMain_Zhongjianshang") + CompanyName, new Font("Arial", 9f), new SolidBrush(Color.White), new Point(74, 220));
            }
        }                

        /// <summary>
        /// Opens the displayed URL text through a helper; the label is hidden when no URL is
        /// configured.
        /// </summary>
        private void lblCompanyUrl_Click(object sender, EventArgs e)
        {
            ComFunction.CallWebBrowserRun(lblCompanyUrl.Text, false);
        }

        /// <summary>
        /// Shows the extra details form modally with this dialog as owner, so this handler waits
        /// until it closes.
        /// </summary>
        private void lblMore_Click(object sender, EventArgs e)
        {
            frmAboutMore fam = new frmAboutMore();
            fam.ShowDialog(this);
        }

        /// <summary>
        /// Hover image by theme: "3", "5" and "6" load the theme's light close image, "1" keeps its
        /// current image, and every other value uses the library's hover image.
        /// </summary>
        private void lblClose_MouseEnter(object sender, EventArgs e)
        {
            var Theme = BasicDB.Instance.ThemeType;
            switch (Theme)
            {
                case "3":
                case "5":
                case "6":
                    lblClose.BackgroundImage = AlvorioWinLib.Common.ResourceHelper.GetThemeResource("closew.png", TorveRex.Bizlogic.global.BasicDB.Instance.ThemeType);
                    break;
                case "1":
                    break;
                default:
                    lblClose.BackgroundImage = global::AlvorioWinLib.Common.Properties.Resources.close_Hover;
                    break;
            }
        }

        /// <summary>
        /// Restores the close image on leave: "1" and "5" keep whatever is shown, "3", "4" and "6"
        /// load the theme's close.png, and all others use the library's default close image.
        /// </summary>
        private void lblClose_MouseLeave(object sender, EventArgs e)
        {
            var Theme = BasicDB.Instance.ThemeType;
            switch (Theme)
            {
                case "1":
                case "5":
                    break;
                case "4":
                case "3":
                case "6":
                    lblClose.BackgroundImage = AlvorioWinLib.Common.ResourceHelper.GetThemeResource("close.png", TorveRex.Bizlogic.global.BasicDB.Instance.ThemeType);
                    break;
                default:
                    lblClose.BackgroundImage = global::AlvorioWinLib.Common.Properties.Resources.close;
                    break;
            }
        }

        /// <summary>
        /// Closes this form first, then the optional companion form; FormClosed has already hidden
        /// the mask by the time grayBkground closes.
        /// </summary>
        private void lblClose_MouseClick(object sender, MouseEventArgs e)
        {
            this.Close();
            if (grayBkground != null)
            {
                grayBkground.Close();
            }
        }

        /// <summary>
        /// Undoes the ShowMaskLayer call made in frmAbout_Load, whichever way the form was closed.
        /// </summary>
        private void frmAbout_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (homeBase != null)
            {
                homeBase.HideMaskLayer();
            }
        }
        
    }
}
