/*
 * Builds the home desk: a top banner area and a centred row of function tiles. The constructor
 * fills the banner with either a web page or a default picture. The Load handler then sets the
 * version text, builds tiles from the menu XML nodes, and sets the contact text. Each tile carries
 * its module in the Tag of its clickable parts, so clicks go to parentForm.DoItemClick. funsCount
 * and sumFunsWidth are shared by LoadFunctionList and ResetFunsList. On every resize, ResetControl
 * splits the height between banner and tiles and resizes the tiles, so parentForm and tBContext
 * must be set before Load runs.
 */
using TorveRex.Bizlogic.global;
using TorveRex.Pro;
using TorveRex.Pro.Component;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.BaseForm;
using AlvorioWinLib.Common.Entity;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace TorveRex.HomeDesk
{
    public partial class HomeDeskCtl : DSkin.Controls.DSkinUserControl
    {
        /// <summary>
        /// Used to turn XML nodes into modules, to run a clicked module, and to position the intro
        /// dialog, so it must be assigned before Load.
        /// </summary>
        public frmHomePro parentForm { get; set; }
        public TBContext tBContext { get; set; }

        /// <summary>
        /// The min values are the compact tile set and the max values the large set; ResetFunsList
        /// picks one set for all tiles at once.
        /// </summary>
        private int btnMinMargin = 15;       // 间隔宽度
        private int btnMaxMargin = 25;       // 间隔宽度

        private int btnMinWidth = 190;       // 按钮最小宽度
        private int btnMinHeight = 260;      // 按钮最小高度

        private int btnMaxWidth = 230;      // 按钮最大宽度
        private int btnMaxHeight = 300;     // 按钮最大高度

        /// <summary>
        /// Created only when there is no network connection, and then fills the banner panel in
        /// place of the browser host.
        /// </summary>
        private DSkin.Controls.DSkinPictureBox picDesk;

        /// <summary>
        /// LoadLbt runs here, before parentForm and tBContext can be set, so it may use only the
        /// static BasicDB and ComFunction members.
        /// </summary>
        public HomeDeskCtl()
        {
            InitializeComponent();
            this.LoadLbt();
        }

        public bool ifShowLogo;
        private void HomeDeskCtl_Load(object sender, EventArgs e)
        {
            // The logo is hidden when the AppIcon setting is missing or empty.
            this.picLogo.Visible = !(String.IsNullOrEmpty(AppSetting.ConfigGetValue("AppIcon")));

            // LoadSoftInfo centres the info strip using this.Width at this moment; later resizes
            // do not re-centre it.
            LoadSoftInfo();
            LoadFunctionList();

            // Dereferences tBContext without a null check, unlike LoadSoftInfo, so Load needs
            // tBContext set.
            lblContactInfo.Text = tBContext.BasicDB.HomeDeskExtInfo;
        }

        /// <summary>
        /// Assembles the version line as title, then "(company)", then the certificate text in
        /// full-width brackets, and centres the strip. Without a tBContext, only the certificate
        /// part can appear.
        /// </summary>
        private void LoadSoftInfo()
        {
            // 设置系统版本信息
            string strVersion = "";
            if (tBContext != null)
            {
                // 若配置了直接采用配置方式
                if (this.tBContext.ChageFormBasicInfo(lblVersion))
                {
                    return;
                }
                strVersion = tBContext.ChangeTitle();
                // Fallback title: project name, a space, the localised area edition, then the
                // version number.
                if (String.IsNullOrEmpty(strVersion))
                {
                    strVersion += tBContext.BasicDB.ProjectName + " " + Bizlogic.Common.ResourceCulture.GetString(tBContext.BasicDB.AreaAliasName + "版") + BasicDB.Instance.BanBenHao;
                }
                string companyName = Bizlogic.ComFunction.GetCompanyName();
                if (!string.IsNullOrEmpty(companyName))
                {
                    strVersion += "(" + companyName + ")";
                }
            }

            // 加载证书
            var psCard = Bizlogic.ComFunction.GetRepositoryFile();
            // The certificate part is appended even when tBContext is null, so the label may then
            // hold only this bracketed text.
            if (!string.IsNullOrEmpty(psCard))
            {
                strVersion += "（" + psCard + "）";
            }

            this.lblVersion.Text = strVersion;
            // Keeps Y and centres X; for example, a width of 1107 and a strip of 175 give 553 - 87
            // = 466.
            fpnlSoftInfo.Location = new Point(this.Width / 2 - fpnlSoftInfo.Width / 2, fpnlSoftInfo.Location.Y);
        }

        /// <summary>
        /// 加载首页轮播
        /// </summary>
        public void LoadLbt()
        {
            // 判断是否连接互联网：联网则加载轮播，否则加载默认图片
            if (!Bizlogic.ComFunction.IsNetConnect())
            {
                picDesk = new DSkin.Controls.DSkinPictureBox();
                picDesk.BackgroundImageLayout = ImageLayout.Stretch;
                picDesk.BackgroundImage = Properties.Resources.deskDefalut;
                picDesk.Dock = DockStyle.Fill;
                pnlLbt.Controls.Add(picDesk);
                controlHost.Visible = false;
            }
            else
            {
                controlHost.Visible = true;
                string roolSrc = BasicDB.Instance.AdvancedRollImagePath;
                webBrowser.ScriptErrorsSuppressed = true;
                webBrowser.Navigate(roolSrc);
            }
        }

        /// <summary>
        /// 加载功能列表
        /// </summary>
        public void LoadFunctionList()
        {
            // 初始化功能项
            funsCount = 0;
            if (flowPnlFunctions.Controls.Count > 0)
            {
                flowPnlFunctions.Controls.Clear();
            }
            // Nodes are handled in document order, which is also the left-to-right tile order.
            XmlNodeList nodeList = ResourceHelper.ReadMenuBarXml_From_Resource().SelectNodes("/ConfigItems/Toolbars/AdvFuncionList/TbItem");
            sumFunsWidth = 0;
            TwoFuctionItem twoItem = null;
            TwoFuctionItem_Down twoItemDown = null;
            foreach (XmlNode node in nodeList)
            {
                EpModule module = parentForm.parseXmlNode2EpModule(node);
                // Type 1 is one tile per node. The module is put in the Tag of all four clickable
                // parts, so Item_MouseClick finds it whichever part is clicked.
                if (module.ButtonType == "1") // 该按钮一级标题
                {
                    OneFuctionItem oneItem = new OneFuctionItem();
                    oneItem.pnlContent.Tag = oneItem.picFunIcon.Tag = oneItem.lblFunName.Tag = oneItem.lblFunIntro.Tag = module;
                    oneItem.FunName = module.ModuleName;
                    dSkinToolTip1.SetToolTip(oneItem.lblFunName, module.ModuleName);
                    oneItem.ToolTip = module.ToolTip;
                    oneItem.IconAssemblyName = module.AssemblyName_Icon;
                    oneItem.IconResourceName = module.ResourceName_Icon;
                    // The VIP badge shows only for VIP modules whose icon is not marked hidden.
                    oneItem.ifVip = module.IfVIP && !module.HideVipIcon;
                    oneItem.ifUnLine = module.IfUnLine;
                    oneItem.Introduce = module.Introduce;
                    // The intro button is wired only when IfIntroduce is set; its Tag holds the
                    // text that BtnIntro_MouseClick shows.
                    if (module.IfIntroduce)
                    {
                        oneItem.btnIntro.Tag = module.Introduce;
                        oneItem.btnIntro.MouseClick += new MouseEventHandler(BtnIntro_MouseClick);
                    }
                    // Large size is a first pass; ResetFunsList resizes every tile at the end.
                    oneItem.Width = btnMaxWidth;
                    oneItem.Height = btnMaxHeight;
                    oneItem.Margin = new Padding(0, 0, btnMaxMargin, 0);
                    oneItem.pnlContent.MouseClick += new MouseEventHandler(Item_MouseClick);
                    oneItem.picFunIcon.MouseClick += new MouseEventHandler(Item_MouseClick);
                    oneItem.lblFunName.MouseClick += new MouseEventHandler(Item_MouseClick);
                    oneItem.lblFunIntro.MouseClick += new MouseEventHandler(Item_MouseClick);
                    flowPnlFunctions.Controls.Add(oneItem);
                    funsCount++;
                    sumFunsWidth += oneItem.Width + oneItem.Margin.Right;
                }
                else if (module.ButtonType == "2")// 两级标题（上下显示）
                {
                    if (module.Location == "Up")
                    {
                        twoItem = new TwoFuctionItem();
                        twoItem.pnlUp.Tag = twoItem.picFunIconUp.Tag = twoItem.lblFunNameUp.Tag = twoItem.lblFunIntroUp.Tag = module;
                        twoItem.lblFunNameUp.Text = module.ModuleName;
                        dSkinToolTip1.SetToolTip(twoItem.lblFunNameUp, twoItem.lblFunNameUp.Text);
                        twoItem.picVipUp.Visible = module.IfVIP && !module.HideVipIcon;
                        if (module.IfIntroduce)
                        {
                            twoItem.btnIntroUp.Tag = module.Introduce;
                            twoItem.btnIntroUp.MouseClick += new MouseEventHandler(BtnIntro_MouseClick);
                            twoItem.lblFunIntroUp.Text = module.Introduce;
                        }
                        twoItem.picFunIconUp.BackgroundImage = ResourceHelper.GetImage(module.AssemblyName_Icon, module.ResourceName_Icon);
                        twoItem.pnlUp.MouseClick += new MouseEventHandler(Item_MouseClick);
                        twoItem.picFunIconUp.MouseClick += new MouseEventHandler(Item_MouseClick);
                        twoItem.lblFunNameUp.MouseClick += new MouseEventHandler(Item_MouseClick);
                        twoItem.lblFunIntroUp.MouseClick += new MouseEventHandler(Item_MouseClick);
                    }
                    else if (module.Location == "Down")
                    {
                        twoItem.pnlDown.Tag = twoItem.picFunIconDown.Tag = twoItem.lblFunNameDown.Tag = twoItem.lblFunIntroDown.Tag = module;
                        twoItem.lblFunNameDown.Text = module.ModuleName;
                        dSkinToolTip1.SetToolTip(twoItem.lblFunNameDown, twoItem.lblFunNameDown.Text);
                        twoItem.picVipDown.Visible = module.IfVIP && !module.HideVipIcon;
                        if (module.IfIntroduce)
                        {
                            twoItem.btnIntroDown.Tag = module.Introduce;
                            twoItem.btnIntroDown.MouseClick += new MouseEventHandler(BtnIntro_MouseClick);
                            twoItem.lblFunIntroDown.Text = module.Introduce;
                        }
                        twoItem.picFunIconDown.BackgroundImage = ResourceHelper.GetImage(module.AssemblyName_Icon, module.ResourceName_Icon);
                        twoItem.pnlDown.MouseClick += new MouseEventHandler(Item_MouseClick);
                        twoItem.picFunIconDown.MouseClick += new MouseEventHandler(Item_MouseClick);
                        twoItem.lblFunNameDown.MouseClick += new MouseEventHandler(Item_MouseClick);
                        twoItem.lblFunIntroDown.MouseClick += new MouseEventHandler(Item_MouseClick);
                    }
                    // This runs after each type-2 node, but the tile is added only once both
                    // halves hold a module.
                    if (twoItem.pnlDown.Tag != null && twoItem.pnlUp.Tag != null)
                    {
                        // 加载一个控件
                        twoItem.Width = btnMaxWidth;
                        twoItem.Height = btnMaxHeight;
                        twoItem.Margin = new Padding(0, 0, btnMaxMargin, 0);
                        flowPnlFunctions.Controls.Add(twoItem);
                        funsCount++;
                        sumFunsWidth += twoItem.Width + twoItem.Margin.Right;
                        // Clearing the pending tile makes the next "Up" start a fresh pair.
                        twoItem = null;
                    }
                }
                else if (module.ButtonType == "3")// 两级标题（上下显示） 图片带下载提醒
                {
                    if (module.Location == "Up")
                    {

                        twoItemDown = new TwoFuctionItem_Down();
                        twoItemDown.pnlUp.Tag = twoItemDown.picFunIconUp.Tag = twoItemDown.lblFunNameUp.Tag = module;
                        twoItemDown.lblFunNameUp.Text = module.ModuleName;
                        dSkinToolTip1.SetToolTip(twoItemDown.lblFunNameUp, twoItemDown.lblFunNameUp.Text);
                        twoItemDown.picVipUp.Visible = module.IfVIP && !module.HideVipIcon;
                        twoItemDown.picFunIconUp.BackgroundImage = ResourceHelper.GetImage(module.AssemblyName_Icon, module.ResourceName_Icon);
                        twoItemDown.pnlUp.MouseClick += new MouseEventHandler(Item_MouseClick);
                        twoItemDown.picFunIconUp.MouseClick += new MouseEventHandler(Item_MouseClick);
                        twoItemDown.lblFunNameUp.MouseClick += new MouseEventHandler(Item_MouseClick);
                    }
                    else if (module.Location == "Down")
                    {
                        twoItemDown.pnlDown.Tag = twoItemDown.picFunIconDown.Tag = twoItemDown.lblFunNameDown.Tag = module;
                        twoItemDown.lblFunNameDown.Text = module.ModuleName;
                        dSkinToolTip1.SetToolTip(twoItemDown.lblFunNameDown, twoItemDown.lblFunNameDown.Text);
                        twoItemDown.picVipDown.Visible = module.IfVIP && !module.HideVipIcon;
                        twoItemDown.picFunIconDown.BackgroundImage = ResourceHelper.GetImage(module.AssemblyName_Icon, module.ResourceName_Icon);
                        twoItemDown.pnlDown.MouseClick += new MouseEventHandler(Item_MouseClick);
                        twoItemDown.picFunIconDown.MouseClick += new MouseEventHandler(Item_MouseClick);
                        twoItemDown.lblFunNameDown.MouseClick += new MouseEventHandler(Item_MouseClick);
                    }


                    if (twoItemDown.pnlDown.Tag != null && twoItemDown.pnlUp.Tag != null)
                    {
                        // 加载一个控件
                        twoItemDown.Width = btnMaxWidth;
                        twoItemDown.Height = btnMaxHeight;
                        twoItemDown.Margin = new Padding(0, 0, btnMaxMargin, 0);
                        flowPnlFunctions.Controls.Add(twoItemDown);
                        funsCount++;
                        sumFunsWidth += twoItemDown.Width + twoItemDown.Margin.Right;
                        twoItemDown = null;
                    }
                }
            }
            // This provisional width counts the last tile's right margin; ResetFunsList replaces
            // it with the exact width and centres again.
            flowPnlFunctions.Width = sumFunsWidth;
            flowPnlFunctions.Height = btnMaxHeight;
            flowPnlFunctions.Location = new Point((pnlBottom.Width - flowPnlFunctions.Width) / 2, (pnlBottom.Height - flowPnlFunctions.Height) / 2);
            ResetFunsList();

        }

        /// <summary>
        /// 重置功能列表
        /// </summary>
        private void ResetFunsList()
        {
            // With no tiles, the panel is left as LoadFunctionList set it.
            if (sumFunsWidth == 0)
            {
                return;
            }
            // count finds the last tile so it can get a zero right margin, making the width n*w +
            // (n-1)*m, which is the figure the size test uses.
            int count = 0;
            // Large tiles are used only when the bottom panel is at least 380 high and the total
            // width of large tiles fits. Otherwise all tiles drop to the minimum size. For example, four
            // large tiles give 4*230 + 3*25 = 995, so a panel 900 wide gets small tiles: 4*190 +
            // 3*15 = 805.
            if (pnlBottom.Height >= 380 && funsCount * btnMaxWidth + (funsCount - 1) * btnMaxMargin <= pnlBottom.Width)// 窗体高度大于等于380且按钮总宽度小于底部Pannel宽度
            {
                sumFunsWidth = 0;
                foreach (Control item in flowPnlFunctions.Controls)
                {
                    // Exact type checks count only tile controls, so they must match funsCount for
                    // the last-tile margin to be found.
                    if (item.GetType() == typeof(OneFuctionItem) || item.GetType() == typeof(TwoFuctionItem) || item.GetType() == typeof(TwoFuctionItem_Down))
                    {
                        count++;
                        item.Width = btnMaxWidth;
                        item.Height = btnMaxHeight;
                        if (count == funsCount)
                        {
                            item.Margin = new Padding(0);
                        }
                        else
                        {
                            item.Margin = new Padding(0, 0, btnMaxMargin, 0);
                        }
                        sumFunsWidth += item.Width + item.Margin.Right;
                    }
                }
                flowPnlFunctions.Height = btnMaxHeight;
            }
            else
            {
                sumFunsWidth = 0;
                foreach (Control item in flowPnlFunctions.Controls)
                {
                    if (item.GetType() == typeof(OneFuctionItem) || item.GetType() == typeof(TwoFuctionItem) || item.GetType() == typeof(TwoFuctionItem_Down))
                    {
                        count++;
                        item.Width = btnMinWidth;
                        item.Height = btnMinHeight;
                        if (count == funsCount)
                        {
                            item.Margin = new Padding(0);
                        }
                        else
                        {
                            item.Margin = new Padding(0, 0, btnMinMargin, 0);
                        }
                        sumFunsWidth += item.Width + item.Margin.Right;
                    }
                }
                flowPnlFunctions.Height = btnMinHeight;
            }
            // Integer centring: a 1107x407 panel with four large tiles 995 wide and 300 high gives
            // x = 56, y = 53.
            flowPnlFunctions.Width = sumFunsWidth;
            flowPnlFunctions.Location = new Point((pnlBottom.Width - flowPnlFunctions.Width) / 2, (pnlBottom.Height - flowPnlFunctions.Height) / 2);
        }

        /// <summary>
        /// Shows the intro text held in the button's Tag in a modal dialog, owned by this control
        /// and sized from the parent form's bounds.
        /// </summary>
        private void BtnIntro_MouseClick(object sender, MouseEventArgs e)
        {
            var control = (Control)sender;
            string introContent = control.Tag.ToString();
            FunIntroduceForm funIntroduceForm = new FunIntroduceForm(parentForm.Location.X, parentForm.Location.Y, parentForm.Width, parentForm.Height);
            funIntroduceForm.introContent = introContent;
            funIntroduceForm.ShowDialog(this);
        }

        /// <summary>
        /// The sender's Tag must be an EpModule, as set in LoadFunctionList; the cast fails for any
        /// other Tag.
        /// </summary>
        private void Item_MouseClick(object sender, MouseEventArgs e)
        {
            var control = (Control)sender;
            parentForm.DoItemClick((EpModule)control.Tag);
        }

        #region 界面调整相关方法
        /// <summary>
        /// Fires on each resize, including the first layout, so the banner split and tile size stay
        /// in step with the control's height.
        /// </summary>
        private void HomeDeskCtl_SizeChanged(object sender, EventArgs e)
        {
            ResetControl();
        }

        /// <summary>
        /// 窗体加载或拖放封面拆分控件后重置界面
        /// </summary>
        private void ResetControl()
        {
            // The banner docks to the top and the tile panel fills the rest, so the tile area gets
            // 320 pixels below a height of 604 and 420 from 604 up. That gives compact tiles below
            // 604, since 320 < 380. For example, 727 gives a banner of 307 and a bottom of 420.
            if (this.Height < 604)
            {
                pnlLbt.Height = this.Height - 320;
            }
            else
            {
                pnlLbt.Height = this.Height - 420;
            }
            ResetFunsList();
        }

        #endregion


        /// <summary>
        /// Set by LoadFunctionList and read by ResetFunsList on each resize; funsCount must equal
        /// the number of tiles in the panel.
        /// </summary>
        private int funsCount = 0;          // 功能项数目
        private int sumFunsWidth = 0;       // 记录功能项总宽度

        /// <summary>
        /// Cancels the browser's own new window and passes the browser's StatusText to
        /// CallWebBrowserRun instead.
        /// </summary>
        private void webBrowser_NewWindow(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            Bizlogic.ComFunction.CallWebBrowserRun(((WebBrowser)sender).StatusText, false);
        }
    }
}
