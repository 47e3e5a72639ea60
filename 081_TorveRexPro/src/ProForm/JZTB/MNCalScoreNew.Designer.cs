// Own code written for the build: the designer part of MNCalScoreNew (its InitializeComponent was not in the
// repository). Written from the form's code, as MNCalScore.Designer.cs was: it makes every control
// the form declares, puts each in the panel its name and use point to, and hooks the handlers the
// form defines. The two selection pages follow the same controls in 061's frmPBBFSelector and
// MNJM2Form (sizes, docking, button texts); texts and positions the code does not name are left at
// their defaults.
using DSkin.Controls;
using TalreNex.Controls;
using TorveRex.Pro.Component;
using LorroLin.Component;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.Pro.ProForm.JZTB
{
    public partial class MNCalScoreNew
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabBarGetPBBFSelect = new DSkinTabBar();
            this.tabItemFromFile = new DSkinTabItem();
            this.dSkinTabItem1 = new DSkinTabItem();
            this.tabItemHandSelect = new DSkinTabItem();
            this.tabControlSelectTypeMain = new DSkinTabControl();
            this.tabControlFromFile = new DSkinTabPage();
            this.tabControlHandSelected = new DSkinTabPage();
            this.FromFileMainPanel = new DSkinPanel();
            this.pnlFromFilemain = new DSkinPanel();
            this.pnlImportJM = new DSkinPanel();
            this.lblFileName1 = new ContentLabel();
            this.pnlImportTip1 = new DSkinPanel();
            this.tipExtension1 = new System.Windows.Forms.Label();
            this.btnAdd1 = new ContentLabel();
            this.picDel1 = new DSkinPictureBox();
            this.pnlAdd1 = new DSkinPanel();
            this.lblTop1 = new ContentLabel();
            this.pnlImportUjm = new DSkinPanel();
            this.lblFileName2 = new ContentLabel();
            this.pnlImportTip2 = new DSkinPanel();
            this.tipExtension2 = new System.Windows.Forms.Label();
            this.btnAdd2 = new ContentLabel();
            this.picDel2 = new DSkinPictureBox();
            this.pnlAdd2 = new DSkinPanel();
            this.lblTop2 = new ContentLabel();
            this.pnlFromFileBottom = new DSkinPanel();
            this.btnNextFromFile = new BlueButton();
            this.HandSelectMainPanel = new DSkinPanel();
            this.pnlHandSelMain = new DSkinPanel();
            this.pnlRightHandSel = new DSkinPanel();
            this.controlHost1 = new ControlHost();
            this.ctrNoResult1 = new CtrNoResult();
            this.flowPBBF = new DSkinFlowLayoutPanel();
            this.dSkinPanel2 = new DSkinPanel();
            this.searchPlatform = new SearchControl();
            this.dSkinLabel3 = new DSkinLabel();
            this.pnlLeftHandSel = new DSkinPanel();
            this.flowPlatForm1 = new DSkinFlowLayoutPanel();
            this.dSkinPanel3 = new DSkinPanel();
            this.dSkinLabel6 = new DSkinLabel();
            this.pnlBottomHandSel = new DSkinPanel();
            this.btnNextHandSel = new BlueButton();
            this.pnlMNCalScore = new DSkinPanel();
            this.pnlMNLeft = new DSkinPanel();
            this.pnlTipTitle1 = new DSkinPanel();
            this.lblTitle1 = new DSkinLabel();
            this.btnResetPBBF = new WhiteBlueButton();
            this.pnlLeftTopInfo = new DSkinPanel();
            this.pic1 = new DSkinPictureBox();
            this.lblPlatOrZBFile = new DSkinLabel();
            this.pic2 = new DSkinPictureBox();
            this.lblPBBFOrKZJ = new DSkinLabel();
            this.pnlBkg = new DSkinPanel();
            this.lblTitle5 = new DSkinLabel();
            this.dSkinLabel2 = new DSkinLabel();
            this.txtMaxScore = new NumberTextBox();
            this.pnlTipTitle2 = new DSkinPanel();
            this.lblTitle2 = new DSkinLabel();
            this.dSkinLabel1 = new DSkinLabel();
            this.btnSelJZZGS = new WhiteBlueButton();
            this.pnlJZZGSDetail = new DSkinFlowLayoutPanel();
            this.pnlTipTitle3 = new DSkinPanel();
            this.lblTitle3 = new DSkinLabel();
            this.dSkinLabel4 = new DSkinLabel();
            this.btnSelKFGS = new WhiteBlueButton();
            this.pnlKFGSDetail = new DSkinFlowLayoutPanel();
            this.pnlMNResult = new DSkinPanel();
            this.pnlTipTitle4 = new DSkinPanel();
            this.lblTitle4 = new DSkinLabel();
            this.dSkinLabel5 = new DSkinLabel();
            this.btnAddPrice = new WhiteBlueButton();
            this.btnCal = new BlueButton();
            this.pnlRuleDetail = new DSkinPanel();
            this.dSkinLabel19 = new DSkinLabel();
            this.pnlDetailList = new DSkinPanel();
            this.gridFileList = new NormalGridList();
            this.SuspendLayout();

            // Selection tabs: from the tender file, or by hand.
            this.tabBarGetPBBFSelect.Dock = DockStyle.Top;
            this.tabBarGetPBBFSelect.Name = "tabBarGetPBBFSelect";
            this.tabBarGetPBBFSelect.Size = new Size(1060, 36);
            this.tabBarGetPBBFSelect.Items.AddRange(new DSkin.DirectUI.DuiBaseControl[] { this.tabItemFromFile, this.tabItemHandSelect });
            this.tabBarGetPBBFSelect.TabControl = this.tabControlSelectTypeMain;
            this.tabItemFromFile.Name = "tabItemFromFile";
            this.tabItemFromFile.Size = new Size(180, 36);
            this.tabItemFromFile.Text = "从招标文件获取评标办法";
            this.dSkinTabItem1.Name = "dSkinTabItem1";
            this.tabItemHandSelect.Name = "tabItemHandSelect";
            this.tabItemHandSelect.Size = new Size(180, 36);
            this.tabItemHandSelect.Text = "手动选择评标办法";
            foreach (DSkinTabItem item in new[] { this.tabItemFromFile, this.tabItemHandSelect })
            {
                item.MouseEnter += this.tabItem_MouseEnter;
                item.MouseLeave += this.tabItem_MouseLeave;
                item.MouseClick += this.tabItem_MouseClick;
            }
            this.tabControlSelectTypeMain.Dock = DockStyle.Fill;
            this.tabControlSelectTypeMain.ItemSize = new Size(180, 2);
            this.tabControlSelectTypeMain.Name = "tabControlSelectTypeMain";
            this.tabControlSelectTypeMain.SizeMode = TabSizeMode.Fixed;
            this.tabControlSelectTypeMain.Controls.Add(this.tabControlFromFile);
            this.tabControlSelectTypeMain.Controls.Add(this.tabControlHandSelected);
            this.tabControlFromFile.Name = "tabControlFromFile";
            this.tabControlFromFile.BackColor = Color.White;
            this.tabControlFromFile.Controls.Add(this.FromFileMainPanel);
            this.tabControlHandSelected.Name = "tabControlHandSelected";
            this.tabControlHandSelected.Controls.Add(this.HandSelectMainPanel);

            // From the tender file: the evaluation-method document and the price list side by side.
            this.FromFileMainPanel.Dock = DockStyle.Fill;
            this.FromFileMainPanel.Name = "FromFileMainPanel";
            this.FromFileMainPanel.Controls.Add(this.pnlFromFilemain);
            this.FromFileMainPanel.Controls.Add(this.pnlFromFileBottom);
            this.pnlFromFilemain.Anchor = AnchorStyles.None;
            this.pnlFromFilemain.Name = "pnlFromFilemain";
            this.pnlFromFilemain.Size = new Size(984, 330);
            this.pnlFromFilemain.Controls.Add(this.pnlImportJM);
            this.pnlFromFilemain.Controls.Add(this.pnlImportUjm);
            this.InitImportPanel(this.pnlImportJM, this.lblTop1, this.pnlAdd1, this.picDel1, this.pnlImportTip1, this.tipExtension1, this.btnAdd1, this.lblFileName1, DockStyle.Left, "导入招标文件");
            this.pnlImportJM.Name = "pnlImportJM";
            this.pnlAdd1.Name = "pnlAdd1";
            this.picDel1.Name = "picDel1";
            this.pnlImportTip1.Name = "pnlImportTip1";
            this.tipExtension1.Name = "tipExtension1";
            this.btnAdd1.Name = "btnAdd1";
            this.lblFileName1.Name = "lblFileName1";
            this.lblTop1.Name = "lblTop1";
            this.pnlAdd1.MouseClick += new MouseEventHandler(this.PnlAdd1_MouseClick);
            this.picDel1.MouseClick += new MouseEventHandler(this.PicDel1_MouseClick);
            this.InitImportPanel(this.pnlImportUjm, this.lblTop2, this.pnlAdd2, this.picDel2, this.pnlImportTip2, this.tipExtension2, this.btnAdd2, this.lblFileName2, DockStyle.Right, "导入报价文件");
            this.pnlImportUjm.Name = "pnlImportUjm";
            this.pnlAdd2.Name = "pnlAdd2";
            this.picDel2.Name = "picDel2";
            this.pnlImportTip2.Name = "pnlImportTip2";
            this.tipExtension2.Name = "tipExtension2";
            this.btnAdd2.Name = "btnAdd2";
            this.lblFileName2.Name = "lblFileName2";
            this.lblTop2.Name = "lblTop2";
            this.pnlAdd2.MouseClick += new MouseEventHandler(this.pnlAdd2_MouseClick);
            this.picDel2.MouseClick += new MouseEventHandler(this.PicDel2_MouseClick);
            this.pnlFromFileBottom.Dock = DockStyle.Bottom;
            this.pnlFromFileBottom.Name = "pnlFromFileBottom";
            this.pnlFromFileBottom.Size = new Size(1060, 57);
            this.pnlFromFileBottom.Controls.Add(this.btnNextFromFile);
            this.btnNextFromFile.Name = "btnNextFromFile";
            this.btnNextFromFile.Size = new Size(89, 32);
            this.btnNextFromFile.Text = "下一步";
            this.btnNextFromFile.Click += new System.EventHandler(this.btnNextFromFile_Click);

            // By hand: platforms on the left, their evaluation methods on the right.
            this.HandSelectMainPanel.Dock = DockStyle.Fill;
            this.HandSelectMainPanel.Name = "HandSelectMainPanel";
            this.HandSelectMainPanel.Padding = new Padding(0, 10, 0, 0);
            this.HandSelectMainPanel.Controls.Add(this.pnlHandSelMain);
            this.HandSelectMainPanel.Controls.Add(this.pnlBottomHandSel);
            this.pnlHandSelMain.Dock = DockStyle.Fill;
            this.pnlHandSelMain.Name = "pnlHandSelMain";
            this.pnlHandSelMain.Controls.Add(this.pnlRightHandSel);
            this.pnlHandSelMain.Controls.Add(this.pnlLeftHandSel);
            this.pnlRightHandSel.Dock = DockStyle.Fill;
            this.pnlRightHandSel.Name = "pnlRightHandSel";
            this.pnlRightHandSel.Controls.Add(this.controlHost1);
            this.pnlRightHandSel.Controls.Add(this.dSkinPanel2);
            this.controlHost1.BackColor = Color.White;
            this.controlHost1.Dock = DockStyle.Fill;
            this.controlHost1.Name = "controlHost1";
            this.controlHost1.Controls.Add(this.ctrNoResult1);
            this.controlHost1.Controls.Add(this.flowPBBF);
            this.ctrNoResult1.Dock = DockStyle.Fill;
            this.ctrNoResult1.Name = "ctrNoResult1";
            this.ctrNoResult1.Visible = false;
            this.flowPBBF.AutoScroll = true;
            this.flowPBBF.Dock = DockStyle.Fill;
            this.flowPBBF.Name = "flowPBBF";
            this.dSkinPanel2.Dock = DockStyle.Top;
            this.dSkinPanel2.Name = "dSkinPanel2";
            this.dSkinPanel2.Size = new Size(755, 50);
            this.dSkinPanel2.Controls.Add(this.searchPlatform);
            this.dSkinPanel2.Controls.Add(this.dSkinLabel3);
            this.searchPlatform.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.searchPlatform.Location = new Point(471, 9);
            this.searchPlatform.Name = "searchPlatform";
            this.searchPlatform.Size = new Size(245, 36);
            this.searchPlatform.WaterText = "请输入关键字";
            this.searchPlatform.SearchClick += new System.EventHandler(this.searchPlatform_SearchClick);
            this.dSkinLabel3.Location = new Point(21, 13);
            this.dSkinLabel3.Name = "dSkinLabel3";
            this.dSkinLabel3.Text = "评标办法";
            this.pnlLeftHandSel.BackColor = Color.FromArgb(244, 248, 252);
            this.pnlLeftHandSel.Dock = DockStyle.Left;
            this.pnlLeftHandSel.Name = "pnlLeftHandSel";
            this.pnlLeftHandSel.Size = new Size(305, 432);
            this.pnlLeftHandSel.Controls.Add(this.flowPlatForm1);
            this.pnlLeftHandSel.Controls.Add(this.dSkinPanel3);
            this.flowPlatForm1.AutoScroll = true;
            this.flowPlatForm1.Dock = DockStyle.Fill;
            this.flowPlatForm1.Name = "flowPlatForm1";
            this.dSkinPanel3.Dock = DockStyle.Top;
            this.dSkinPanel3.Name = "dSkinPanel3";
            this.dSkinPanel3.Size = new Size(305, 50);
            this.dSkinPanel3.Controls.Add(this.dSkinLabel6);
            this.dSkinLabel6.Location = new Point(18, 12);
            this.dSkinLabel6.Name = "dSkinLabel6";
            this.dSkinLabel6.Text = "平台选择";
            this.pnlBottomHandSel.Dock = DockStyle.Bottom;
            this.pnlBottomHandSel.Name = "pnlBottomHandSel";
            this.pnlBottomHandSel.Size = new Size(1060, 57);
            this.pnlBottomHandSel.Controls.Add(this.btnNextHandSel);
            this.btnNextHandSel.Name = "btnNextHandSel";
            this.btnNextHandSel.Size = new Size(89, 32);
            this.btnNextHandSel.Text = "下一步";
            this.btnNextHandSel.Click += new System.EventHandler(this.btnNextHandSel_Click);

            // Scoring: the method and its formulas on the left, the bid prices and scores on the right.
            this.pnlMNCalScore.Dock = DockStyle.Fill;
            this.pnlMNCalScore.Name = "pnlMNCalScore";
            this.pnlMNCalScore.Visible = false;
            this.pnlMNCalScore.Controls.Add(this.pnlMNResult);
            this.pnlMNCalScore.Controls.Add(this.pnlMNLeft);
            this.pnlMNCalScore.SizeChanged += new System.EventHandler(this.pnlMNCalScore_SizeChanged);
            this.pnlMNLeft.Dock = DockStyle.Left;
            this.pnlMNLeft.Name = "pnlMNLeft";
            this.pnlMNLeft.Size = new Size(420, 535);
            // Top-docked panels stack in reverse order of adding: the method title is topmost.
            this.pnlMNLeft.Controls.Add(this.pnlKFGSDetail);
            this.pnlMNLeft.Controls.Add(this.pnlTipTitle3);
            this.pnlMNLeft.Controls.Add(this.pnlJZZGSDetail);
            this.pnlMNLeft.Controls.Add(this.pnlTipTitle2);
            this.pnlMNLeft.Controls.Add(this.pnlBkg);
            this.pnlMNLeft.Controls.Add(this.pnlLeftTopInfo);
            this.pnlMNLeft.Controls.Add(this.pnlTipTitle1);
            this.InitTitlePanel(this.pnlTipTitle1, this.lblTitle1, null, this.btnResetPBBF);
            this.pnlTipTitle1.Name = "pnlTipTitle1";
            this.lblTitle1.Name = "lblTitle1";
            this.btnResetPBBF.Name = "btnResetPBBF";
            this.btnResetPBBF.Click += new System.EventHandler(this.btnResetPBBF_Click);
            this.pnlLeftTopInfo.Dock = DockStyle.Top;
            this.pnlLeftTopInfo.Name = "pnlLeftTopInfo";
            this.pnlLeftTopInfo.Size = new Size(420, 70);
            this.pnlLeftTopInfo.Controls.Add(this.pic1);
            this.pnlLeftTopInfo.Controls.Add(this.lblPlatOrZBFile);
            this.pnlLeftTopInfo.Controls.Add(this.pic2);
            this.pnlLeftTopInfo.Controls.Add(this.lblPBBFOrKZJ);
            this.pic1.Location = new Point(15, 10);
            this.pic1.Name = "pic1";
            this.pic1.Size = new Size(16, 16);
            this.lblPlatOrZBFile.AutoSize = false;
            this.lblPlatOrZBFile.AutoEllipsis = true;
            this.lblPlatOrZBFile.Location = new Point(35, 6);
            this.lblPlatOrZBFile.Name = "lblPlatOrZBFile";
            this.lblPlatOrZBFile.Size = new Size(370, 24);
            this.pic2.Location = new Point(15, 42);
            this.pic2.Name = "pic2";
            this.pic2.Size = new Size(16, 16);
            this.lblPBBFOrKZJ.AutoSize = false;
            this.lblPBBFOrKZJ.AutoEllipsis = true;
            this.lblPBBFOrKZJ.Location = new Point(35, 38);
            this.lblPBBFOrKZJ.Name = "lblPBBFOrKZJ";
            this.lblPBBFOrKZJ.Size = new Size(370, 24);
            this.pnlBkg.Dock = DockStyle.Top;
            this.pnlBkg.Name = "pnlBkg";
            this.pnlBkg.Size = new Size(420, 45);
            this.pnlBkg.Controls.Add(this.lblTitle5);
            this.pnlBkg.Controls.Add(this.dSkinLabel2);
            this.pnlBkg.Controls.Add(this.txtMaxScore);
            this.lblTitle5.Location = new Point(15, 12);
            this.lblTitle5.Name = "lblTitle5";
            this.txtMaxScore.Location = new Point(110, 8);
            this.txtMaxScore.Name = "txtMaxScore";
            this.txtMaxScore.Size = new Size(80, 28);
            this.dSkinLabel2.Location = new Point(195, 12);
            this.dSkinLabel2.Name = "dSkinLabel2";
            this.InitTitlePanel(this.pnlTipTitle2, this.lblTitle2, this.dSkinLabel1, this.btnSelJZZGS);
            this.pnlTipTitle2.Name = "pnlTipTitle2";
            this.lblTitle2.Name = "lblTitle2";
            this.dSkinLabel1.Name = "dSkinLabel1";
            this.btnSelJZZGS.Name = "btnSelJZZGS";
            this.btnSelJZZGS.Click += new System.EventHandler(this.btnSelJZZGS_Click);
            this.pnlJZZGSDetail.AutoScroll = true;
            this.pnlJZZGSDetail.Dock = DockStyle.Top;
            this.pnlJZZGSDetail.Name = "pnlJZZGSDetail";
            this.pnlJZZGSDetail.Size = new Size(420, 150);
            this.InitTitlePanel(this.pnlTipTitle3, this.lblTitle3, this.dSkinLabel4, this.btnSelKFGS);
            this.pnlTipTitle3.Name = "pnlTipTitle3";
            this.lblTitle3.Name = "lblTitle3";
            this.dSkinLabel4.Name = "dSkinLabel4";
            this.btnSelKFGS.Name = "btnSelKFGS";
            this.btnSelKFGS.Click += new System.EventHandler(this.btnSelKFGS_Click);
            this.pnlKFGSDetail.AutoScroll = true;
            this.pnlKFGSDetail.Dock = DockStyle.Fill;
            this.pnlKFGSDetail.Name = "pnlKFGSDetail";
            this.pnlMNResult.Dock = DockStyle.Fill;
            this.pnlMNResult.Name = "pnlMNResult";
            this.pnlMNResult.Controls.Add(this.pnlDetailList);
            this.pnlMNResult.Controls.Add(this.pnlRuleDetail);
            this.pnlMNResult.Controls.Add(this.pnlTipTitle4);
            this.InitTitlePanel(this.pnlTipTitle4, this.lblTitle4, this.dSkinLabel5, this.btnCal);
            this.pnlTipTitle4.Name = "pnlTipTitle4";
            this.lblTitle4.Name = "lblTitle4";
            this.dSkinLabel5.Name = "dSkinLabel5";
            this.btnCal.Name = "btnCal";
            this.btnCal.Click += new System.EventHandler(this.btnCal_Click);
            this.pnlTipTitle4.Controls.Add(this.btnAddPrice);
            this.btnAddPrice.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnAddPrice.Location = new Point(this.btnCal.Left - 100, this.btnCal.Top);
            this.btnAddPrice.Name = "btnAddPrice";
            this.btnAddPrice.Size = new Size(90, 30);
            this.btnAddPrice.Click += new System.EventHandler(this.btnAddPrice_Click);
            this.pnlRuleDetail.Dock = DockStyle.Top;
            this.pnlRuleDetail.Name = "pnlRuleDetail";
            this.pnlRuleDetail.Size = new Size(640, 40);
            this.pnlRuleDetail.Controls.Add(this.dSkinLabel19);
            this.dSkinLabel19.Location = new Point(15, 10);
            this.dSkinLabel19.Name = "dSkinLabel19";
            this.pnlDetailList.Dock = DockStyle.Fill;
            this.pnlDetailList.Name = "pnlDetailList";
            this.pnlDetailList.Controls.Add(this.gridFileList);
            this.gridFileList.Dock = DockStyle.Fill;
            this.gridFileList.Name = "gridFileList";
            this.gridFileList.AcceptTask += this.gridScoreList_AcceptTask;

            this.mainPanel.Controls.Add(this.pnlMNCalScore);
            this.mainPanel.Controls.Add(this.tabControlSelectTypeMain);
            this.mainPanel.Controls.Add(this.tabBarGetPBBFSelect);
            this.mainPanel.SizeChanged += new System.EventHandler(this.mainPanel_SizeChanged);
            this.ClientSize = new Size(1060, 583);
            this.Name = "MNCalScoreNew";
            this.Load += new System.EventHandler(this.MNCalScoreNew_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// One file-import box: title bar, add area, remove icon, extension tip with its add link,
        /// and the chosen file's name (hidden until a file is chosen).
        /// </summary>
        private void InitImportPanel(DSkinPanel panel, ContentLabel top, DSkinPanel add, DSkinPictureBox del, DSkinPanel tip, System.Windows.Forms.Label extension, ContentLabel addLink, ContentLabel fileName, DockStyle dock, string title)
        {
            panel.AllowDrop = true;
            panel.BackColor = Color.White;
            panel.Dock = dock;
            panel.Size = new Size(480, 330);
            panel.Controls.Add(fileName);
            panel.Controls.Add(tip);
            panel.Controls.Add(del);
            panel.Controls.Add(add);
            panel.Controls.Add(top);
            top.AutoSize = false;
            top.Dock = DockStyle.Top;
            top.ForeColor = Color.White;
            top.Size = new Size(480, 37);
            top.Text = title;
            add.Anchor = AnchorStyles.Top;
            add.BackgroundImage = Properties.Resources.addFile3;
            add.BackgroundImageLayout = ImageLayout.Center;
            add.Cursor = Cursors.Hand;
            add.Location = new Point(120, 84);
            add.Size = new Size(245, 132);
            del.Cursor = Cursors.Hand;
            del.Location = new Point(349, 73);
            del.Size = new Size(20, 20);
            del.Visible = false;
            tip.Dock = DockStyle.Bottom;
            tip.Padding = new Padding(20, 0, 20, 20);
            tip.Size = new Size(480, 106);
            tip.Controls.Add(extension);
            tip.Controls.Add(addLink);
            extension.Location = new Point(20, 38);
            extension.Size = new Size(440, 59);
            extension.TextAlign = ContentAlignment.TopCenter;
            addLink.AutoSize = false;
            addLink.Location = new Point(185, 9);
            addLink.Size = new Size(101, 21);
            addLink.Text = "点击添加文件";
            fileName.AutoSize = false;
            fileName.AutoEllipsis = true;
            fileName.Dock = DockStyle.Bottom;
            fileName.Size = new Size(480, 80);
            fileName.TextAlign = ContentAlignment.TopCenter;
            fileName.Visible = false;
        }

        /// <summary>
        /// One section title bar: the title on the left, a note beside it, the action button on the right.
        /// </summary>
        private void InitTitlePanel(DSkinPanel panel, DSkinLabel title, DSkinLabel note, DSkinButton button)
        {
            panel.Dock = DockStyle.Top;
            panel.Size = new Size(420, 45);
            panel.Controls.Add(title);
            title.Location = new Point(15, 12);
            if (note != null)
            {
                panel.Controls.Add(note);
                note.Location = new Point(120, 12);
            }
            panel.Controls.Add(button);
            button.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            button.Location = new Point(panel.Width - 100, 8);
            button.Size = new Size(90, 30);
        }
    }
}
