// Own code of TorveRex.Pro written for the build: the start of CtrQBResult's designer code. The first commit holds
// its parts 2, 4 and 5 (InitializeComponentPart2/4/5: settings of the grids, the name-check tab and the
// person-check tab, ending with the layout resumes); the part that creates the controls and lays out
// the panels, the result tabs and the export bar is written here from the fields and those parts.
// The result tab control starts empty: the panel shows each tab through formHelper.InitPage.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;
using TalreNex.Controls;

namespace TorveRex.Pro.Component
{
    public partial class CtrQBResult
    {
        private void InitializeComponent()
        {
            this.components = new Container();
            this.MainHomeGradientBrush = new DSkinLinearGradientBrush();
            this.pelQBResult = new DSkinPanel();
            this.pelRight = new DSkinPanel();
            this.pelExport = new DSkinPanel();
            this.pelLeft = new DSkinPanel();
            this.BSJCTreeView = new DSkinTreeView();
            this.ResultTabControl = new DSkinTabControl();
            this.WJJYTabPage = new DSkinTabPage();
            this.CorrectTabPage = new DSkinTabPage();
            this.BSJCRightPBox = new DSkinPictureBox();
            this.CorrectLbl = new DSkinLabel();
            this.WJJYGridList = new NormalGridList();
            this.panCheckCorrect = new DSkinFlowLayoutPanel();
            this.tabSpecialUse = new DSkinTabPage();
            this.lblSpecialUseMsg = new DSkinLabel();
            this.gridCompanyName = new NormalGridList();
            this.tabTechCheck = new DSkinTabPage();
            this.gridTechList = new NormalGridList();
            this.tabContent = new DSkinTabPage();
            this.lblResultContent = new DSkinLabel();
            this.tabZnpsResult = new DSkinTabPage();
            this.pnlLeft = new DSkinPanel();
            this.pnlDetail = new DSkinPanel();
            this.lblCheckBZ = new DSkinLabel();
            this.lblCheckResultH = new DSkinLabel();
            this.lblCheckBZH = new DSkinLabel();
            this.lblSbmxH = new DSkinLabel();
            this.fpnlZS = new DSkinFlowLayoutPanel();
            this.fpnlZSDetail = new DSkinFlowLayoutPanel();
            this.tabTechCheck2 = new DSkinTabPage();
            this.btnIgnoreRisk = new BlueButton();
            this.btnExport = new BlueButton();
            this.tabSignCheck = new DSkinTabPage();
            this.gridSignResult = new NormalGridList();
            this.panTipBase = new DSkinPanel();
            this.lblTip = new DSkinLabel();
            this.picSignCheckInfo = new DSkinPictureBox();
            this.QDTBFileCheckGridList = new NormalGridList();
            this.qdtbfilecheck = new DSkinTabPage();
            this.tabTBPriceCheck = new DSkinTabPage();
            this.tabTBNameCheck = new DSkinTabPage();
            this.TBPriceCheckList = new NormalGridList();
            this.TBNameInfo = new DSkinPanel();
            this.TBNameCheckList = new NormalGridList();
            this.lblTBNameInfo = new ContentLabel();
            this.lblTBName = new ContentLabel();
            this.lblUnitOrgNum = new ContentLabel();
            this.lblUnitOrgNumInfo = new ContentLabel();
            this.TbNameCyPanel = new DSkinPanel();
            this.TbNameCyLabel = new DSkinLabel();
            this.TbNameCyComboBox = new DSkinComboBox();
            this.dSkinLabel1 = new DSkinLabel();
            this.TBNamepanCheckCorrect = new DSkinFlowLayoutPanel();
            this.TbNameCorrectLbl = new DSkinLabel();
            this.TbNameBSJCRightPBox = new DSkinPictureBox();
            this.tabZnpsResultNew = new DSkinTabPage();
            this.pnlFillZnps = new DSkinPanel();
            this.Znpslabledetail = new DSkinLabel();
            this.pnlTopZnps = new DSkinPanel();
            this.dSkinPanel1 = new DSkinPanel();
            this.lableZnpsYQ = new DSkinLabel();
            this.ZnpsLableTitle = new DSkinLabel();
            this.ZnpsResultGridList = new NormalGridList();
            this.lableZnpsResult = new DSkinLabel();
            this.pelQBResult.SuspendLayout();
            this.pelRight.SuspendLayout();
            this.ResultTabControl.SuspendLayout();
            this.WJJYTabPage.SuspendLayout();
            ((ISupportInitialize)this.WJJYGridList).BeginInit();
            this.pelExport.SuspendLayout();
            this.TbNameCyPanel.SuspendLayout();
            ((ISupportInitialize)this.TbNameCyComboBox.InnerListBox).BeginInit();
            ((ISupportInitialize)this.TBNameCheckList).BeginInit();
            this.TBNameInfo.SuspendLayout();
            this.tabZnpsResultNew.SuspendLayout();
            this.pnlFillZnps.SuspendLayout();
            ((ISupportInitialize)this.ZnpsResultGridList).BeginInit();
            this.pnlTopZnps.SuspendLayout();
            this.dSkinPanel1.SuspendLayout();
            this.pelLeft.SuspendLayout();
            ((ISupportInitialize)this.BSJCTreeView).BeginInit();
            base.SuspendLayout();
            // the frame: the check tree on the left, the result tabs and the export bar on the right
            this.pelQBResult.Controls.Add(this.pelRight);
            this.pelQBResult.Controls.Add(this.pelLeft);
            this.pelQBResult.Dock = DockStyle.Fill;
            this.pelQBResult.Margin = new Padding(0);
            this.pelQBResult.Name = "pelQBResult";
            this.pelRight.Controls.Add(this.ResultTabControl);
            this.pelRight.Controls.Add(this.pelExport);
            this.pelRight.Dock = DockStyle.Fill;
            this.pelRight.Name = "pelRight";
            this.pelExport.Controls.Add(this.btnExport);
            this.pelExport.Controls.Add(this.btnIgnoreRisk);
            this.pelExport.Dock = DockStyle.Bottom;
            this.pelExport.Height = 48;
            this.pelExport.Name = "pelExport";
            this.btnExport.Location = new Point(14, 8);
            this.btnExport.Size = new Size(100, 32);
            this.btnExport.Name = "btnExport";
            this.btnExport.Click += new EventHandler(this.btnExport_Click);
            this.btnIgnoreRisk.Location = new Point(124, 8);
            this.btnIgnoreRisk.Size = new Size(100, 32);
            this.btnIgnoreRisk.Name = "btnIgnoreRisk";
            this.btnIgnoreRisk.Click += new EventHandler(this.btnIgnoreRisk_Click);
            this.ResultTabControl.Dock = DockStyle.Fill;
            this.ResultTabControl.ItemSize = new Size(1, 1);
            this.ResultTabControl.Name = "ResultTabControl";
            // the file-check tab and the "no fault" page
            this.WJJYTabPage.Controls.Add(this.WJJYGridList);
            this.WJJYTabPage.Name = "WJJYTabPage";
            this.WJJYGridList.Dock = DockStyle.Fill;
            this.WJJYGridList.SizeChanged += new EventHandler(this.WJJYGridList_SizeChanged);
            this.CorrectTabPage.Controls.Add(this.panCheckCorrect);
            this.CorrectTabPage.Name = "CorrectTabPage";
            this.panCheckCorrect.Controls.Add(this.BSJCRightPBox);
            this.panCheckCorrect.Controls.Add(this.CorrectLbl);
            this.panCheckCorrect.Dock = DockStyle.Fill;
            this.CorrectLbl.AutoSize = true;
            // special-use, technical, content, sign and bill-file tabs
            this.tabSpecialUse.Controls.Add(this.gridCompanyName);
            this.tabSpecialUse.Controls.Add(this.lblSpecialUseMsg);
            this.tabSpecialUse.Name = "tabSpecialUse";
            this.lblSpecialUseMsg.Dock = DockStyle.Top;
            this.gridCompanyName.Dock = DockStyle.Fill;
            this.gridTechList.Dock = DockStyle.Fill;
            this.tabTechCheck.Name = "tabTechCheck";
            this.lblResultContent.Dock = DockStyle.Fill;
            this.tabContent.Name = "tabContent";
            this.tabZnpsResult.Name = "tabZnpsResult";
            this.gridSignResult.Dock = DockStyle.Fill;
            this.tabSignCheck.Name = "tabSignCheck";
            this.qdtbfilecheck.Controls.Add(this.QDTBFileCheckGridList);
            this.qdtbfilecheck.Name = "qdtbfilecheck";
            this.QDTBFileCheckGridList.Dock = DockStyle.Fill;
            this.QDTBFileCheckGridList.SizeChanged += new EventHandler(this.QDTBFileCheckGridList_SizeChanged);
            this.tabTBPriceCheck.Controls.Add(this.TBPriceCheckList);
            this.tabTBPriceCheck.Name = "tabTBPriceCheck";
            this.TBPriceCheckList.Dock = DockStyle.Fill;
            this.TBPriceCheckList.SizeChanged += new EventHandler(this.TBPriceCheckList_SizeChanged);
            // the bidder-name check tab
            this.tabTBNameCheck.Controls.Add(this.TBNameCheckList);
            this.tabTBNameCheck.Controls.Add(this.TBNamepanCheckCorrect);
            this.tabTBNameCheck.Controls.Add(this.TbNameCyPanel);
            this.tabTBNameCheck.Controls.Add(this.TBNameInfo);
            this.tabTBNameCheck.Name = "tabTBNameCheck";
            this.TBNameInfo.Dock = DockStyle.Top;
            this.TBNameInfo.Height = 60;
            this.TbNameCyPanel.Controls.Add(this.TbNameCyComboBox);
            this.TbNameCyPanel.Controls.Add(this.TbNameCyLabel);
            this.TbNameCyPanel.Controls.Add(this.dSkinLabel1);
            this.TbNameCyPanel.Dock = DockStyle.Top;
            this.TbNameCyPanel.Height = 40;
            this.TBNamepanCheckCorrect.Controls.Add(this.TbNameBSJCRightPBox);
            this.TBNamepanCheckCorrect.Controls.Add(this.TbNameCorrectLbl);
            this.TBNamepanCheckCorrect.Dock = DockStyle.Fill;
            this.TBNamepanCheckCorrect.Visible = false;
            this.TBNameCheckList.Dock = DockStyle.Fill;
            this.pnlTopZnps.Height = 60;
            this.dSkinPanel1.Dock = DockStyle.Right;
            this.ZnpsResultGridList.Dock = DockStyle.Fill;
            this.pelLeft.Width = 218;
            this.InitializeComponentPart2();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
        }
    }
}
