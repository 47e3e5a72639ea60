/*
 * Builds a settings page with five sections: personal info, theme, project backup, file format and
 * about. The page is a left-hand tab bar next to one scrolling panel that holds every section.
 * ShowLoad fills each section in turn, and each one hides both its tab and its panel when the
 * matching BasicDB flag turns it off. Each tab item's Tag equals the Name of its section panel, so
 * a click scrolls that panel into view. Settings are saved as soon as they change: backup options
 * through ResourceCulture, the `.etbp` file association in the registry.
 */
using DSkin.Controls;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Configuration;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using TorveRex.Pro.Component;
using LorroLin;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Common;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.Entity;


namespace TorveRex.Pro.ProForm
{
    public partial class frmSetting : BaseForm
    {
        /// <summary>
        /// Shell notification values passed to SHChangeNotify so Explorer reloads file-type
        /// associations after the `.etbp` default is rewritten; SHCNF_FLUSH makes the call return
        /// only after the notification is handled.
        /// </summary>
        public const uint SHCNE_ASSOCCHANGED = 0x08000000;
        public const uint SHCNF_IDLIST = 0x0000;
        public const uint SHCNF_FLUSH = 0x1000;

        [DllImport("shell32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern void SHChangeNotify(uint wEventId, uint uFlags, IntPtr dwItem1, IntPtr dwItem2);

        #region Constructor

        public frmSetting()
        {
            InitializeComponent();
        }
        #endregion

        #region Override Method
        /// <summary>
        /// Runs the section initialisers in a fixed order, then highlights the first tab item. Each
        /// initialiser marshals itself onto the UI thread, so ShowLoad may be called from any
        /// thread.
        /// </summary>
        public override void ShowLoad()
        {
            InitUserInfo();
            InitTheme();
            InitAutoBak();
            InitFormatSetting();
            InitSoftwareInfo();
            tabSetting.Items[0].IsSelected = true;
        }
        #endregion

        #region 个人信息
        private void InitUserInfo()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(InitUserInfo));
                return;
            }

            // When hidden, the tab and its docked-top panel both disappear, so the sections below
            // move up and no tab can target the missing one.
            if (TBContext.BasicDB.IfHideUserInfo)
            {
                this.tabUserInfo.Visible = false;
                this.pnlUser.Visible = false;
                return;
            }

            this.pnlUserControl.BackgroundImage = TBContext.GetThemeResource(WebSite.ThemeBasePath + "bg_Content_01.png");
            // The control gets the home form and context before it is added to the panel, so they
            // are set before it is shown.
            CtrUserInfo ctrUserInfo = TBContext.Instance.GetExtType<CtrUserInfo>(null);
            ctrUserInfo.homeBaseForm = this.frmHomeBase;
            ctrUserInfo.TBContext = TBContext;
            ctrUserInfo.Dock = DockStyle.Fill;
            this.pnlUserControl.Controls.Add(ctrUserInfo);
        }

        #endregion

        #region 界面风格
        private void InitTheme()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(InitTheme));
                return;
            }

            this.pnlThemeList.BackgroundImage = TBContext.GetThemeResource(WebSite.ThemeBasePath + "bg_Content_01.png");

            #region free
            // Only one theme entry is built. Its colour comes from the theme config's tab page
            // back colour, with the fixed fallback used by ComFunction.GetThemeConfigColor.
            ThemeTemplate free = new ThemeTemplate
            {
                IsSelect = true,
                ThemeName = @"电评工具",
                ThemeColor = ComFunction.GetThemeConfigColor(TBContext.ThemeConfig.TabPage.NormalBackColor, Color.FromArgb(13, 94, 250))
            };
            free.Dock = DockStyle.Left;
            this.pnlThemeList.Controls.Add(free);
            #endregion

        }
        #endregion

        #region 格式化
        private void InitFormatSetting()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(InitFormatSetting));
                return;
            }

            if (!TBContext.BasicDB.EnableFormatSetting)
            {
                tabFormat.Visible = false;
                panFormat.Visible = false;
                return;
            }

            // The box is checked only when the `.etbp` key's default value is exactly
            // "TenderProcedureFile"; a missing key gives "" and leaves it unchecked.
            cbxEtbp.Checked = GetRegValue(@".etbp").Equals(@"TenderProcedureFile");
            // Attached after the initial Checked assignment so loading the page does not rewrite
            // the registry.
            cbxEtbp.CheckedChanged += CbxEtbp_CheckedChanged;

            this.panFormatSetting.BackgroundImage = TBContext.GetThemeResource(WebSite.ThemeBasePath + "bg_Content_01.png");
        }

        private void CbxEtbp_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                string path = @".etbp";
                // Opens HKCR\.etbp writable and creates it if missing. The default value then
                // names the file class that Windows uses to open `.etbp` files.
                var subKey = Registry.ClassesRoot.OpenSubKey(path, true);
                if (subKey == null)
                {
                    subKey = Registry.ClassesRoot.CreateSubKey(path);
                }
                if (subKey != null)
                {
                    subKey.SetValue("", cbxEtbp.Checked ? "TenderProcedureFile" : "etfile");
                }

                // Registry or access errors are swallowed, so the checkbox can show a state that
                // was never written.
                SHChangeNotify(SHCNE_ASSOCCHANGED, SHCNF_FLUSH, IntPtr.Zero, IntPtr.Zero);
            }
            catch
            {
            }
        }
        private string GetRegValue(string name)
        {
            string value = "";
            try
            {
                //得到子健
                var subKey = Registry.ClassesRoot.OpenSubKey(name, false);
                if (subKey != null)
                {
                    // A key with no default value makes GetValue return null; the ToString call
                    // then throws, the catch runs, and the method returns "".
                    value = subKey.GetValue("").ToString();
                }
            }
            catch
            {
            }
            return value;
        }

        #endregion

        #region 自动备份
        private void InitAutoBak()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(InitAutoBak));
                return;
            }

            if (!TBContext.BasicDB.EnableAutobakSetting)
            {
                tabAutoBak.Visible = false;
                pnlAutoBak.Visible = false;
                return;
            }

            this.pnlBak.BackgroundImage = TBContext.GetThemeResource(WebSite.ThemeBasePath + "bg_Content_01.png");
            // The backup folder shown depends on IsNewBQTool, either the user project backup path
            // or the auto-save path.
            txtTime.Text = ResourceCulture.GetAutoSaveSpan().ToString();
            ckbNotice.Checked = ResourceCulture.GetAutoSaveNotice();
            txtDefaultPath.Text = TBContext.IsNewBQTool ? ResourceCulture.GetUserProjectBakPath() : ResourceCulture.GetAutoSavePath();
            txtTime.Validating += new System.ComponentModel.CancelEventHandler(TxtTime_Validating);
            // EnableAllowFocusChange lets focus leave the box even when Validating cancels, so a
            // bad value shows the message but does not trap the user.
            txtTime.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;

            // Key presses arrive at the DuiTextBox inside the first child control, so the digit
            // filter is also hooked there.
            foreach (DSkin.DirectUI.DuiBaseControl duiTime in ((DSkinBaseControl)txtTime.Controls[0]).DUIControls)
            {
                if (duiTime is DSkin.DirectUI.DuiTextBox)
                {
                    duiTime.KeyPress += new EventHandler<KeyPressEventArgs>(TxtTime_KeyPress);
                }
            }

        }

        /// <summary>
        /// Saves the interval only when the text passes IsInt, e.g. "15" stores 15. Empty or
        /// non-numeric text shows a message and cancels validation, and the old saved value stays.
        /// </summary>
        private void TxtTime_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!string.IsNullOrEmpty(txtTime.Text) && IsInt(txtTime.Text))
            {
                ResourceCulture.SetAutoSaveSpan(Convert.ToInt32(txtTime.Text));
            }
            else
            {
                MsgBox.ShowInformation("请输入正确分钟数！");
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Filters keys so the box holds at most four digits. Control keys such as backspace always
        /// pass; if the text already fails IsInt, every key is blocked. E.g. with "999" a digit is
        /// accepted to give "9999", and the next digit is rejected with a warning.
        /// </summary>
        void TxtTime_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar))
            {
                return;
            }
            if (txtTime.Text.Length > 0 && !IsInt(txtTime.Text))
            {
                e.Handled = true;
            }
            else
            {
                if (char.IsNumber(e.KeyChar))
                {
                    if (txtTime.Text.Length >= 4)
                    {
                        e.Handled = true;
                        MsgBox.ShowWarning("输入值不支持大于9999！");
                    }
                    else
                        return;
                }
                else
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Accepts an optional minus sign and digits without leading zeros: "0" and "-12" match,
        /// "007" and "" do not.
        /// </summary>
        public static bool IsInt(string value)
        {
            return Regex.IsMatch(value, @"^-?(?:0|[1-9][0-9]*)$");
        }


        private void BtnEditPath_Click(object sender, EventArgs e)
        {

            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.Description = "请选择文件夹";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The chosen folder gets a fixed backup subfolder appended; any combined path of
                // 248 characters or more is rejected before anything is saved.
                string path = System.IO.Path.Combine(dialog.SelectedPath, @"评标项目备份\");
                if (path.Length >= 248)
                {
                    MsgBox.ShowWarning("选择路径超出范围，请更改！");
                    return;
                }
                txtDefaultPath.Text = path;
                // Stores the path with SetUserProjectBakPath whichever getter filled the text box.
                ResourceCulture.SetUserProjectBakPath(System.IO.Path.Combine(dialog.SelectedPath, @"评标项目备份\"));
            }
        }

        private void CkbNotice_CheckedChanged(object sender, EventArgs e)
        {
            // The notice flag is stored as the string "True" or "False", and the check box fill
            // turns blue while checked.
            ResourceCulture.SetAutoSaveNotice(ckbNotice.Checked ? "True" : "False");
            ckbNotice.CheckRectBackColorNormal = ckbNotice.Checked ? Color.FromArgb(37, 144, 235) : Color.White;
        }




        #endregion

        #region 关于我们

        /// <summary>
        /// 初始化软件信息
        /// </summary>
        public virtual void InitSoftwareInfo()
        {
            // Virtual so a derived form can replace how the about section is filled.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(InitSoftwareInfo));
                return;
            }

            this.pnlSoftwareInfo.BackgroundImage = TBContext.GetThemeResource(WebSite.ThemeBasePath + "bg_Content_01.png");

            picLogo.BackColor = ComFunction.GetThemeConfigColor(TBContext.Instance.ThemeConfig.BlueButton.NormalBackColor, Color.FromArgb(13, 94, 250));

            #region 加载logo图片
            // If AppLogo is configured but its image cannot be loaded, the name and version labels
            // move left to the logo's X and the logo is hidden. If AppLogo is unset, the logo
            // stays as a coloured square.
            if (!string.IsNullOrEmpty(AppSetting.ConfigGetValue(@"AppLogo")))
            {
                Image img = ResourceHelper.getImageFromResource(AppSetting.ConfigGetValue(@"AppLogo"));
                if (img == null)
                {
                    lblSoftwareName.Location = new Point(this.picLogo.Location.X, lblSoftwareName.Location.Y);
                    lblVersion.Location = new Point(this.picLogo.Location.X, lblVersion.Location.Y);
                    picLogo.Visible = false;
                }
                else
                {
                    picLogo.BackgroundImageLayout = ImageLayout.Zoom;
                    picLogo.BackgroundImage = img;
                }
            }
            #endregion

            //加载软件名称及版本
            lblSoftwareName.Text = BasicDB.Instance.ProjectName;
            lblVersion.Text = BasicDB.Instance.BanBenHao;

            if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["ReleaseTime"]))
            {
                lblInfo_Fxrq.Text = "发行日期：" + ConfigurationManager.AppSettings["ReleaseTime"];
            }
            if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["CompanyAddress"]))
            {
                lblInfo_Gswz.Text = "公司网站：" + ConfigurationManager.AppSettings["CompanyAddress"];
            }
            if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["ReleaseContent"]))
            {
                var ids = ConfigurationManager.AppSettings["ReleaseContent"].Replace("<br/>", "").Replace(@"<br>", "").Split('★');
                if (ids.Length == 2)
                {
                    this.lblInfo_Bqsy.Text = "版权所有：" + ids[0];
                    this.lblInfo_Zcdh.Text = "菜单更新：" + ids[1];
                }
            }


        }

        private void DSkinTabBar1_TabControlSelectedIndexChanged(object sender, DSkinTabBarEventArgs e)
        {

        }

        private void BtnCheckUpdate_Click(object sender, EventArgs e)
        {
            // Update checking is handed to the home form as a module with code "CheckUpdate"
            // rather than done here.
            EpModule module = new EpModule();
            module.ModuleCode = @"CheckUpdate";
            frmHomeBase.OpenCustomForm(module, null);
        }
        private void LinkMore_Click(object sender, EventArgs e)
        {
            frmAboutMore frmAboutMore = new frmAboutMore();
            frmAboutMore.ShowDialog(this);
        }
        #endregion

        #region DSkinTabItem_MouseClick
        private void DSkinTabItem_MouseClick(object sender, DSkin.DirectUI.DuiMouseEventArgs e)
        {
            // The Tag must equal the Name of a section panel inside pnlSetting, e.g. "autoBak"
            // finds pnlAutoBak.
            string strName = ((DSkinTabItem)(sender)).Tag.ToString();

            if (string.IsNullOrEmpty(strName))
            {
                return;
            }

            // Clears every item first so only the clicked tab stays highlighted.
            foreach (var item in this.tabSetting.Items)
            {
                DSkinTabItem tabItem = (DSkinTabItem)item;
                tabItem.IsSelected = false;
            }

            ((DSkinTabItem)(sender)).IsSelected = true;

            // Resetting the scroll first matters because child locations in a scrolled panel are
            // shifted by the current scroll offset. At offset 0, Location.Y is the section's true
            // offset within the content.
            this.pnlSetting.AutoScrollPosition = new Point(0, 0);

            Control[] controls = this.pnlSetting.Controls.Find(strName, true);
            if (controls.Length > 0)
            {
                this.pnlSetting.AutoScrollPosition = new Point(0, controls[0].Location.Y);
                // The same offset is also written to the panel's VScrollBar so the bar matches the
                // new position.
                this.pnlSetting.VScrollBar.Value = controls[0].Location.Y;
            }
        }
        #endregion

    }
}
