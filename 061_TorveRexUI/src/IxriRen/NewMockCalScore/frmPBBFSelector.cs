/*
 * Lets the user pick an evaluation method for a mock score calculation, either by importing a file
 * or by choosing an area and then a method by hand, and writes the choice into the MockCalParam
 * given to the constructor. ShowLoad builds the file filter and one button per area. Importing a
 * file runs AddZBFile, which unpacks the file into a temporary folder, reads an XML inside it,
 * builds reference and deduct objects through MockFactory, and only then sets SelectFileIsReady.
 * The manual tab chains area buttons to per-area method buttons and sets ManualIsReady. The Next
 * handler copies whichever tab's state is ready into MockParm and sets DialogResult to OK.
 */
using DSkin.Controls;
using TalreNex.Controls;
using TorveRex;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.global;
using TorveRex.Pro;
using TorveRex.Pro.Component.Platform;
using TorveRex.UI.IxriRen.NewMockCalScore;
using LorroLin.Component;
using AlvorioWinLib.Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;

namespace TorveRex.UI.IxriRen.NewMockCalScore
{
    public class frmPBBFSelector : TorveRex.BaseForm
    {
        /// <summary>
        /// Caller-supplied parameter object; it is written only when the Next handler finds the
        /// active tab ready.
        /// </summary>
        protected MockCalParam MockParm;

        /// <summary>
        /// Filter string built once in ShowLoad and used for both the open-file dialog and the
        /// format tip.
        /// </summary>
        protected string AllowExtension_ZBFile;

        protected string StrTempPathAll;

        protected ZBFileInfo ZbFileInfo = null;

        /// <summary>
        /// The file-derived values below are set by AddZBFile and are meaningful only while
        /// SelectFileIsReady is true.
        /// </summary>
        protected string AreaCode_ZBFile;
        protected string PBBFCode_ZBFile;

        protected BaseReference ReferenceMethod_ZBFile;
        protected BaseDeduct DeductMethod_ZBFile;
        protected decimal TotalScore_ZBFile;

        protected bool SelectFileIsReady;


        /// <summary>
        /// Manual-tab values; ManualIsReady becomes true only once a method button under the chosen
        /// area is selected.
        /// </summary>
        protected string AreaCode_Manual;
        protected string PBBFCode_Manual;

        protected bool ManualIsReady;

        private IContainer components = null;
        private DSkinTabControl tabSwitch;
        private DSkinPanel pnlFromFileBottom;
        private BlueButton btnNextFromFile;
        private DSkinTabPage tabfromFile;
        private DSkinTabPage tabManual;
        private DSkinPanel pnlFromFilemain;
        private DSkinPanel pnlImportJM;
        private ContentLabel lblFileName1;
        protected DSkinPanel pnlImportTip1;
        protected Label tipExtension1;
        protected ContentLabel btnAdd1;
        private DSkinPictureBox picDel1;
        private DSkinPanel pnlAdd1;
        private ContentLabel lblTop1;
        private DSkinPanel HandSelectMainPanel;
        private DSkinPanel pnlHandSelMain;
        private DSkinPanel pnlRightHandSel;
        private ControlHost controlHost1;
        private CtrNoResult ctrNoResult1;
        public DSkinFlowLayoutPanel flowPBBF;
        private DSkinPanel dSkinPanel2;
        public SearchControl searchPlatform;
        private DSkinLabel dSkinLabel3;
        private DSkinPanel pnlLeftHandSel;
        private DSkinFlowLayoutPanel flowPlatForm1;
        private DSkinPanel dSkinPanel3;
        private DSkinLabel dSkinLabel6;
        private DSkinPanel pnlBottomHandSel;
        private BlueButton btnNextHandSel;

        /// <summary>
        /// Private, so outside code must always supply a MockCalParam through the other
        /// constructor.
        /// </summary>
        private frmPBBFSelector()
        {
            InitializeComponent();
        }

        public frmPBBFSelector(MockCalParam mockCalParam)
        {
            InitializeComponent();

            this.MockParm = mockCalParam;
        }

        /// <summary>
        /// Runs after construction to fill the file-format tip and the area list on the manual tab.
        /// </summary>
        public override void ShowLoad()
        {
            AllowExtension_ZBFile = this.TBContext.BasicDB.GetAllFileFilter(new string[]
            {
                "ZF",
                "CF"
            }, true, "");

            // Strips "*." and the trailing semicolon and joins the rest with "、"; a filter such as
            // "*.ZF;*.CF;" becomes "支持ZF、CF文件格式".
            tipExtension1.Text = "支持" + AllowExtension_ZBFile.Replace("*.", "").TrimEnd(';').Replace(";", "、") + "文件格式";

            foreach (AreaInfo area in MockFactory.AllAreas)
            {
                var btn = new SelectButtonControl()
                {
                    Name = "btnArea_" + area.AreaCode,
                    Text = area.AreaName,
                    Size = new Size(flowPlatForm1.Width - 35, 42),
                    Tag = area
                };
                // Each area button carries its AreaInfo in Tag, which aButton_Click reads back.
                btn.Click += aButton_Click;
                flowPlatForm1.Controls.Add(btn);
            }
        }

        private void pnlAdd1_Click(object sender, EventArgs e)
        {
            OpenFileDialogEx openFileDialog = new OpenFileDialogEx()
            {
                Multiselect = false,
                Title = "请选择文件",
                Filter = "文件|" + AllowExtension_ZBFile
            };

            // Cancelling the dialog leaves any previously imported file and its state untouched.
            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return;

            AddZBFile(openFileDialog.FileName);
        }

        /// <summary>
        /// Clears only the file-derived fields and the ready flag; the upload controls are reset
        /// separately by ResetZBFileControls.
        /// </summary>
        private void ResetState()
        {
            AreaCode_ZBFile = "";
            PBBFCode_ZBFile = "";
            ReferenceMethod_ZBFile = null;
            DeductMethod_ZBFile = null;
            TotalScore_ZBFile = 0;

            SelectFileIsReady = false;
        }

        /// <summary>
        /// Resets state first, so a failed import never keeps values from an earlier file, then
        /// shows the file name and parses the file. Every early return and the catch block restore
        /// the empty upload view while SelectFileIsReady stays false.
        /// </summary>
        protected virtual void AddZBFile(string FilePath)
        {
            ResetState();

            pnlImportTip1.Visible = false;
            lblFileName1.Visible = picDel1.Visible = true;
            pnlAdd1.BackgroundImage = TorveRex.Pro.Properties.Resources.file;

            lblFileName1.Tag = FilePath;
            var filename = Path.GetFileName(FilePath);
            dSkinToolTip.SetToolTip(lblFileName1, ComFunction.CutToolTip(filename));

            // Names longer than 100 characters show 99 characters plus "..."; a 120-character name
            // shows its first 99. The tooltip set above carries the name through CutToolTip.
            if (filename.Length > 100)
            {
                lblFileName1.Text = filename.Substring(0, 99) + "...";
            }
            else
            {
                lblFileName1.Text = filename;
            }

            StrTempPathAll = "";
            if (Directory.Exists(StrTempPathAll))
            {
                ComFunction.DeleteFolder(StrTempPathAll);
            }
            // Each import unpacks into its own GUID-named folder under FileViewTemp, so repeated
            // imports don't share files.
            StrTempPathAll = TBContext.GetApplicationStartupPath() + "\\FileViewTemp\\" + Guid.NewGuid().ToString();
            Directory.CreateDirectory(StrTempPathAll);

            ZbFileInfo = ZBFileInfo.CreateInstance("", StrTempPathAll);
            try
            {
                this.ZbFileInfo.InitFormFile(FilePath);

                this.ZbFileInfo.SeparateZBFile();

                this.AreaCode_ZBFile = this.ZbFileInfo.AreaName;

                // The method data is read from ZB\PBZB.xml under the folder that ZbFileInfo
                // reports after unpacking.
                var pzzbFilePath = this.ZbFileInfo.TmpPath + "\\ZB\\PBZB.xml";
                var xmlDoc = new XmlDocument();
                xmlDoc.Load(pzzbFilePath);
                var pbbfSetNode = xmlDoc.SelectSingleNode(@"/XiangMuInfo/BiaoShu/PFMethod/PBBFSet");
                // A missing PBBFSet node leaves PBBFCode_ZBFile empty; a node without a PBBFCode
                // attribute throws and ends in the catch below.
                if (pbbfSetNode != null)
                {
                    this.PBBFCode_ZBFile = pbbfSetNode.Attributes["PBBFCode"].Value;
                }

                // Takes the first EconomicCS whose Psys is either of the two price-review labels;
                // without one the import stops.
                var jzzgsNode_JG = xmlDoc.SelectSingleNode(@"/XiangMuInfo/BiaoShu/PFMethod/XXPS/EconomicPS/EconomicCS[@Psys='报价评审' or @Psys='投标报价']");
                if (jzzgsNode_JG == null)
                {
                    MsgBox.ShowInformation("该招标文件未包含报价评审算分公式！");
                    ResetZBFileControls();
                    return;
                }
                var JZZGS_JG = ComFunction.GetElementValue(jzzgsNode_JG, "JZZGS");
                var JZZGSParams_JG = ComFunction.GetElementValue(jzzgsNode_JG, "JZZGSParams");

                var GS_JG = ComFunction.GetElementValue(jzzgsNode_JG, "GS");
                var GSParams_JG = ComFunction.GetElementValue(jzzgsNode_JG, "GSParams");

                var MaxDF = ComFunction.GetElementValue(jzzgsNode_JG, "MaxDF");

                // Both the reference formula and the deduct formula must be recognised by
                // MockFactory; either returning null aborts the import.
                var Reference_JG = MockFactory.CreateReference(JZZGS_JG);
                if (Reference_JG != null)
                {
                    Reference_JG.ParseFormulaParam(JZZGSParams_JG);
                    this.ReferenceMethod_ZBFile = Reference_JG;
                }
                else
                {
                    MsgBox.ShowInformation("该招标文件中的算分公式暂不支持，请手动选择评标办法！");
                    ResetZBFileControls();
                    return;
                }
                var deducts_JG = MockFactory.CreateDeduct(GS_JG);
                if (deducts_JG != null)
                {
                    deducts_JG.ParseFormulaParam(GSParams_JG);
                    this.DeductMethod_ZBFile = deducts_JG;
                }
                else
                {
                    MsgBox.ShowInformation("该招标文件中的算分公式暂不支持，请手动选择评标办法！");
                    ResetZBFileControls();
                    return;
                }

                // A non-numeric or non-positive MaxDF keeps the 0 set by ResetState; "60" gives
                // 60.
                if (decimal.TryParse(MaxDF, out decimal outMax) && outMax > 0)
                {
                    this.TotalScore_ZBFile = outMax;
                }

                // Reached only after every step above succeeds.
                SelectFileIsReady = true;
            }
            catch (System.Exception err)
            {
                // Any exception from unpacking, XML loading or formula parsing is logged, shown,
                // and resets the upload view.
                Golobal.Log.Error("模拟算分-新Error:" + err.ToString());
                MsgBox.ShowError("该招标/答疑文件解析失败，请手动选择评标办法！");
                ResetZBFileControls();
            }
        }

        /// <summary>
        /// Restores the empty upload look and clears the stored path, displayed name and temp path
        /// string.
        /// </summary>
        private void ResetZBFileControls()
        {
            picDel1.Visible = lblFileName1.Visible = false;
            pnlImportTip1.Visible = true;
            pnlAdd1.BackgroundImage = TorveRex.Pro.Properties.Resources.addFile3;
            lblFileName1.Tag = lblFileName1.Text = StrTempPathAll = "";
        }

        private void picDel1_Click(object sender, EventArgs e)
        {
            ResetState();
            ResetZBFileControls();
        }

        /// <summary>
        /// Makes the clicked area the only selected one and rebuilds the method list for it.
        /// ManualIsReady is cleared because any earlier method choice belonged to the previous
        /// area.
        /// </summary>
        private void aButton_Click(object sender, EventArgs e)
        {
            SelectButtonControl btn = sender as SelectButtonControl;
            if (btn != null)
            {
                ManualIsReady = false;

                foreach (object ctrObj in flowPlatForm1.Controls)
                {
                    if (ctrObj is SelectButtonControl)
                    {
                        ((dynamic)ctrObj).IsSelect = false;
                    }
                }

                btn.IsSelect = true;

                var area = btn.Tag as AreaInfo;
                if (area != null)
                {
                    this.AreaCode_Manual = area.AreaCode;
                    LoadAreaPBBF(area);
                }
            }
        }

        /// <summary>
        /// Clears and refills the method buttons in two columns; with flowPBBF at 755 wide, each is
        /// 755 / 2 - 30 = 347 wide.
        /// </summary>
        private void LoadAreaPBBF(AreaInfo area)
        {
            flowPBBF.Controls.Clear();

            foreach (var pbbf in area.PBBFList)
            {
                var btn = new SelectButtonControl()
                {
                    Name = "btnPBBF_" + pbbf.PBBFCode,
                    Text = pbbf.PBBFName,
                    Size = new Size(flowPBBF.Width / 2 - 30, 42),
                    Tag = pbbf
                };
                // Method buttons report through SelectHandler rather than Click.
                btn.SelectHandler += pButton_SelectHandler;
                flowPBBF.Controls.Add(btn);
            }
        }

        /// <summary>
        /// Keeps exactly one method button selected and records its code as the manual choice.
        /// </summary>
        private void pButton_SelectHandler(object sender, EventArgs e)
        {
            SelectButtonControl btn = sender as SelectButtonControl;
            if (btn != null)
            {
                foreach (object ctrObj in flowPBBF.Controls)
                {
                    if (ctrObj is SelectButtonControl)
                    {
                        ((dynamic)ctrObj).IsSelect = false;
                    }
                }

                btn.IsSelect = true;

                var pbbf = btn.Tag as PBBFInfo;
                if (pbbf != null)
                {
                    this.PBBFCode_Manual = pbbf.PBBFCode;

                    ManualIsReady = true;
                }
            }
        }

        /// <summary>
        /// This button sits below the tab control, so it serves both tabs; index 0 is the file tab
        /// and any other index takes the manual path. Nothing is written to MockParm unless the
        /// active tab is ready.
        /// </summary>
        private void btnNextFromFile_Click(object sender, EventArgs e)
        {
            if (tabSwitch.SelectedIndex == 0)
            {
                if (this.SelectFileIsReady)
                {
                    MockParm.AreaCode = AreaCode_ZBFile;
                    MockParm.PBBFCode = PBBFCode_ZBFile;
                    MockParm.ReferenceMethod = ReferenceMethod_ZBFile;
                    MockParm.DeductMethod = DeductMethod_ZBFile;
                    MockParm.TotalScore = TotalScore_ZBFile;

                    DialogResult = DialogResult.OK;
                }
                else
                {
                    MsgBox.ShowError("请选择您要解析的招标/答疑文件！");
                }
            }
            else
            {
                if (this.ManualIsReady)
                {
                    MockParm.AreaCode = AreaCode_Manual;
                    MockParm.PBBFCode = PBBFCode_Manual;
                    // The manual path passes no formula objects and a fixed total score of 100.
                    MockParm.ReferenceMethod = null;
                    MockParm.DeductMethod = null;
                    MockParm.TotalScore = 100;

                    DialogResult = DialogResult.OK;
                }
                else
                {
                    MsgBox.ShowError("请选中需要模拟的评标办法！");
                }
            }
        }

        /// <summary>
        /// Disposes the designer container before the base form's own disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the two-tab layout and wires the import panel, delete icon and bottom Next button
        /// to their handlers.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmPBBFSelector));
            this.tabSwitch = new DSkin.Controls.DSkinTabControl();
            this.tabfromFile = new DSkin.Controls.DSkinTabPage();
            this.pnlFromFilemain = new DSkin.Controls.DSkinPanel();
            this.pnlImportJM = new DSkin.Controls.DSkinPanel();
            this.lblFileName1 = new TalreNex.Controls.ContentLabel();
            this.pnlImportTip1 = new DSkin.Controls.DSkinPanel();
            this.tipExtension1 = new System.Windows.Forms.Label();
            this.btnAdd1 = new TalreNex.Controls.ContentLabel();
            this.picDel1 = new DSkin.Controls.DSkinPictureBox();
            this.pnlAdd1 = new DSkin.Controls.DSkinPanel();
            this.lblTop1 = new TalreNex.Controls.ContentLabel();
            this.tabManual = new DSkin.Controls.DSkinTabPage();
            this.HandSelectMainPanel = new DSkin.Controls.DSkinPanel();
            this.pnlHandSelMain = new DSkin.Controls.DSkinPanel();
            this.pnlRightHandSel = new DSkin.Controls.DSkinPanel();
            this.controlHost1 = new DSkin.Controls.ControlHost();
            this.ctrNoResult1 = new LorroLin.Component.CtrNoResult();
            this.flowPBBF = new DSkin.Controls.DSkinFlowLayoutPanel();
            this.dSkinPanel2 = new DSkin.Controls.DSkinPanel();
            this.searchPlatform = new TalreNex.Controls.SearchControl();
            this.dSkinLabel3 = new DSkin.Controls.DSkinLabel();
            this.pnlLeftHandSel = new DSkin.Controls.DSkinPanel();
            this.flowPlatForm1 = new DSkin.Controls.DSkinFlowLayoutPanel();
            this.dSkinPanel3 = new DSkin.Controls.DSkinPanel();
            this.dSkinLabel6 = new DSkin.Controls.DSkinLabel();
            this.pnlBottomHandSel = new DSkin.Controls.DSkinPanel();
            this.btnNextHandSel = new TalreNex.Controls.BlueButton();
            this.pnlFromFileBottom = new DSkin.Controls.DSkinPanel();
            this.btnNextFromFile = new TalreNex.Controls.BlueButton();
            this.mainPanel.SuspendLayout();
            this.tabSwitch.SuspendLayout();
            this.tabfromFile.SuspendLayout();
            this.pnlFromFilemain.SuspendLayout();
            this.pnlImportJM.SuspendLayout();
            this.pnlImportTip1.SuspendLayout();
            this.tabManual.SuspendLayout();
            this.HandSelectMainPanel.SuspendLayout();
            this.pnlHandSelMain.SuspendLayout();
            this.pnlRightHandSel.SuspendLayout();
            this.controlHost1.SuspendLayout();
            this.dSkinPanel2.SuspendLayout();
            this.pnlLeftHandSel.SuspendLayout();
            this.dSkinPanel3.SuspendLayout();
            this.pnlBottomHandSel.SuspendLayout();
            this.pnlFromFileBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.panTop.Size = new System.Drawing.Size(1060, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.pnlFromFileBottom);
            this.mainPanel.Controls.Add(this.tabSwitch);
            this.mainPanel.Size = new System.Drawing.Size(1060, 535);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // tabSwitch
            // 
            this.tabSwitch.BitmapCache = false;
            this.tabSwitch.Controls.Add(this.tabfromFile);
            this.tabSwitch.Controls.Add(this.tabManual);
            this.tabSwitch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabSwitch.HoverBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))))};
            this.tabSwitch.ItemBackgroundImage = null;
            this.tabSwitch.ItemBackgroundImageHover = null;
            this.tabSwitch.ItemBackgroundImageSelected = null;
            this.tabSwitch.ItemSize = new System.Drawing.Size(180, 36);
            this.tabSwitch.Location = new System.Drawing.Point(0, 0);
            this.tabSwitch.Name = "tabSwitch";
            this.tabSwitch.NormalBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))))};
            this.tabSwitch.PageDownTxtColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(158)))), ((int)(((byte)(255)))));
            this.tabSwitch.PageImagePosition = DSkin.Controls.ePageImagePosition.Left;
            this.tabSwitch.SelectedBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.White};
            this.tabSwitch.SelectedBottomLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(158)))), ((int)(((byte)(255)))));
            this.tabSwitch.SelectedBottomLineHeight = ((uint)(2u));
            this.tabSwitch.Size = new System.Drawing.Size(1060, 535);
            this.tabSwitch.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabSwitch.TabIndex = 0;
            this.tabSwitch.UpdownBtnArrowNormalColor = System.Drawing.Color.Black;
            this.tabSwitch.UpdownBtnArrowPressColor = System.Drawing.Color.White;
            this.tabSwitch.UpdownBtnBackColor = System.Drawing.Color.White;
            this.tabSwitch.UpdownBtnBorderColor = System.Drawing.Color.Black;
            // 
            // tabfromFile
            // 
            this.tabfromFile.BackColor = System.Drawing.Color.White;
            this.tabfromFile.Controls.Add(this.pnlFromFilemain);
            this.tabfromFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabfromFile.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabfromFile.Location = new System.Drawing.Point(0, 36);
            this.tabfromFile.Name = "tabfromFile";
            this.tabfromFile.Size = new System.Drawing.Size(1060, 499);
            this.tabfromFile.TabIndex = 0;
            this.tabfromFile.TabItemImage = null;
            this.tabfromFile.Text = "从招标文件获取评标办法";
            this.tabfromFile.Visible = false;
            // 
            // pnlFromFilemain
            // 
            this.pnlFromFilemain.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlFromFilemain.BackColor = System.Drawing.Color.White;
            this.pnlFromFilemain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlFromFilemain.Controls.Add(this.pnlImportJM);
            this.pnlFromFilemain.DuiBackgroundRender.BorderColor = System.Drawing.Color.Empty;
            this.pnlFromFilemain.Location = new System.Drawing.Point(306, 54);
            this.pnlFromFilemain.Margin = new System.Windows.Forms.Padding(0);
            this.pnlFromFilemain.Name = "pnlFromFilemain";
            this.pnlFromFilemain.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlFromFilemain.RightBottom")));
            this.pnlFromFilemain.Size = new System.Drawing.Size(482, 330);
            this.pnlFromFilemain.TabIndex = 44;
            this.pnlFromFilemain.Text = "请导入需要分析的招标文件";
            // 
            // pnlImportJM
            // 
            this.pnlImportJM.AllowDrop = true;
            this.pnlImportJM.BackColor = System.Drawing.Color.White;
            this.pnlImportJM.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlImportJM.Controls.Add(this.lblFileName1);
            this.pnlImportJM.Controls.Add(this.pnlImportTip1);
            this.pnlImportJM.Controls.Add(this.picDel1);
            this.pnlImportJM.Controls.Add(this.pnlAdd1);
            this.pnlImportJM.Controls.Add(this.lblTop1);
            this.pnlImportJM.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlImportJM.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(161)))), ((int)(((byte)(251)))));
            this.pnlImportJM.DuiBackgroundRender.Radius = 4;
            this.pnlImportJM.DuiBackgroundRender.RenderBorders = true;
            this.pnlImportJM.ForeColor = System.Drawing.Color.Black;
            this.pnlImportJM.Location = new System.Drawing.Point(0, 0);
            this.pnlImportJM.Margin = new System.Windows.Forms.Padding(0);
            this.pnlImportJM.Name = "pnlImportJM";
            this.pnlImportJM.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlImportJM.RightBottom")));
            this.pnlImportJM.Size = new System.Drawing.Size(480, 330);
            this.pnlImportJM.TabIndex = 40;
            this.pnlImportJM.Text = "请导入需要分析的招标文件";
            // 
            // lblFileName1
            // 
            this.lblFileName1.AutoEllipsis = true;
            this.lblFileName1.AutoSize = false;
            this.lblFileName1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblFileName1.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblFileName1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblFileName1.Location = new System.Drawing.Point(0, 144);
            this.lblFileName1.Margin = new System.Windows.Forms.Padding(0);
            this.lblFileName1.Name = "lblFileName1";
            this.lblFileName1.Size = new System.Drawing.Size(480, 80);
            this.lblFileName1.TabIndex = 51;
            this.lblFileName1.Text = "文件名称";
            this.lblFileName1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblFileName1.TextInnerPadding = new System.Windows.Forms.Padding(30, 0, 30, 0);
            this.lblFileName1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblFileName1.Visible = false;
            // 
            // pnlImportTip1
            // 
            this.pnlImportTip1.BackColor = System.Drawing.Color.Transparent;
            this.pnlImportTip1.Controls.Add(this.tipExtension1);
            this.pnlImportTip1.Controls.Add(this.btnAdd1);
            this.pnlImportTip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlImportTip1.Location = new System.Drawing.Point(0, 224);
            this.pnlImportTip1.Name = "pnlImportTip1";
            this.pnlImportTip1.Padding = new System.Windows.Forms.Padding(20, 0, 20, 20);
            this.pnlImportTip1.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlImportTip1.RightBottom")));
            this.pnlImportTip1.Size = new System.Drawing.Size(480, 106);
            this.pnlImportTip1.TabIndex = 50;
            this.pnlImportTip1.Text = "dSkinPanel4";
            // 
            // tipExtension1
            // 
            this.tipExtension1.AllowDrop = true;
            this.tipExtension1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.tipExtension1.AutoEllipsis = true;
            this.tipExtension1.BackColor = System.Drawing.Color.White;
            this.tipExtension1.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.tipExtension1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.tipExtension1.Location = new System.Drawing.Point(20, 38);
            this.tipExtension1.Name = "tipExtension1";
            this.tipExtension1.Size = new System.Drawing.Size(440, 59);
            this.tipExtension1.TabIndex = 43;
            this.tipExtension1.Text = "支持xxx文件格式";
            this.tipExtension1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnAdd1
            // 
            this.btnAdd1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnAdd1.AutoEllipsis = true;
            this.btnAdd1.AutoSize = false;
            this.btnAdd1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAdd1.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnAdd1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.btnAdd1.Location = new System.Drawing.Point(185, 9);
            this.btnAdd1.Margin = new System.Windows.Forms.Padding(0);
            this.btnAdd1.Name = "btnAdd1";
            this.btnAdd1.Size = new System.Drawing.Size(101, 21);
            this.btnAdd1.TabIndex = 47;
            this.btnAdd1.Text = "点击添加文件";
            this.btnAdd1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAdd1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // picDel1
            // 
            this.picDel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picDel1.BackgroundImage")));
            this.picDel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picDel1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picDel1.Image = null;
            this.picDel1.Images = null;
            this.picDel1.Location = new System.Drawing.Point(349, 73);
            this.picDel1.Name = "picDel1";
            this.picDel1.Size = new System.Drawing.Size(20, 20);
            this.picDel1.TabIndex = 49;
            this.picDel1.Text = "dSkinPictureBox1";
            this.dSkinToolTip.SetToolTip(this.picDel1, "取消导入");
            this.picDel1.Visible = false;
            this.picDel1.Click += new System.EventHandler(this.picDel1_Click);
            // 
            // pnlAdd1
            // 
            this.pnlAdd1.AllowDrop = true;
            this.pnlAdd1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pnlAdd1.BackColor = System.Drawing.Color.White;
            this.pnlAdd1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlAdd1.BackgroundImage")));
            this.pnlAdd1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlAdd1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlAdd1.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(212)))), ((int)(((byte)(252)))));
            this.pnlAdd1.DuiBackgroundRender.BorderType = DSkin.DirectUI.BorderTypes.Solid;
            this.pnlAdd1.DuiBackgroundRender.Radius = 8;
            this.pnlAdd1.DuiBackgroundRender.RenderBorders = true;
            this.pnlAdd1.Location = new System.Drawing.Point(120, 84);
            this.pnlAdd1.Name = "pnlAdd1";
            this.pnlAdd1.Padding = new System.Windows.Forms.Padding(5);
            this.pnlAdd1.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlAdd1.RightBottom")));
            this.pnlAdd1.Size = new System.Drawing.Size(245, 132);
            this.pnlAdd1.TabIndex = 46;
            this.pnlAdd1.Text = "dSkinPanel2";
            this.pnlAdd1.Click += new System.EventHandler(this.pnlAdd1_Click);
            // 
            // lblTop1
            // 
            this.lblTop1.AutoEllipsis = true;
            this.lblTop1.AutoSize = false;
            this.lblTop1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lblTop1.BackgroundImage")));
            this.lblTop1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lblTop1.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTop1.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblTop1.ForeColor = System.Drawing.Color.White;
            this.lblTop1.Location = new System.Drawing.Point(0, 0);
            this.lblTop1.Margin = new System.Windows.Forms.Padding(0);
            this.lblTop1.Name = "lblTop1";
            this.lblTop1.Size = new System.Drawing.Size(480, 37);
            this.lblTop1.TabIndex = 45;
            this.lblTop1.Text = "导入招标文件";
            this.lblTop1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTop1.TextInnerPadding = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.lblTop1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // tabManual
            // 
            this.tabManual.BackColor = System.Drawing.Color.Transparent;
            this.tabManual.Controls.Add(this.HandSelectMainPanel);
            this.tabManual.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabManual.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabManual.Location = new System.Drawing.Point(0, 36);
            this.tabManual.Name = "tabManual";
            this.tabManual.Size = new System.Drawing.Size(1060, 499);
            this.tabManual.TabIndex = 1;
            this.tabManual.TabItemImage = null;
            this.tabManual.Text = "手动选择评标办法";
            this.tabManual.Visible = false;
            // 
            // HandSelectMainPanel
            // 
            this.HandSelectMainPanel.BackColor = System.Drawing.Color.Transparent;
            this.HandSelectMainPanel.Controls.Add(this.pnlHandSelMain);
            this.HandSelectMainPanel.Controls.Add(this.pnlBottomHandSel);
            this.HandSelectMainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HandSelectMainPanel.Location = new System.Drawing.Point(0, 0);
            this.HandSelectMainPanel.Name = "HandSelectMainPanel";
            this.HandSelectMainPanel.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.HandSelectMainPanel.RightBottom = ((System.Drawing.Image)(resources.GetObject("HandSelectMainPanel.RightBottom")));
            this.HandSelectMainPanel.Size = new System.Drawing.Size(1060, 499);
            this.HandSelectMainPanel.TabIndex = 1;
            this.HandSelectMainPanel.Text = "dSkinPanel2";
            // 
            // pnlHandSelMain
            // 
            this.pnlHandSelMain.BackColor = System.Drawing.Color.Transparent;
            this.pnlHandSelMain.Borders.AllColor = System.Drawing.Color.Transparent;
            this.pnlHandSelMain.Borders.BottomColor = System.Drawing.Color.Transparent;
            this.pnlHandSelMain.Borders.LeftColor = System.Drawing.Color.Transparent;
            this.pnlHandSelMain.Borders.RightColor = System.Drawing.Color.Transparent;
            this.pnlHandSelMain.Borders.TopColor = System.Drawing.Color.Transparent;
            this.pnlHandSelMain.Controls.Add(this.pnlRightHandSel);
            this.pnlHandSelMain.Controls.Add(this.pnlLeftHandSel);
            this.pnlHandSelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHandSelMain.Location = new System.Drawing.Point(0, 10);
            this.pnlHandSelMain.Name = "pnlHandSelMain";
            this.pnlHandSelMain.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlHandSelMain.RightBottom")));
            this.pnlHandSelMain.Size = new System.Drawing.Size(1060, 432);
            this.pnlHandSelMain.TabIndex = 2;
            this.pnlHandSelMain.Text = "dSkinPanel3";
            // 
            // pnlRightHandSel
            // 
            this.pnlRightHandSel.BackColor = System.Drawing.Color.Transparent;
            this.pnlRightHandSel.Controls.Add(this.controlHost1);
            this.pnlRightHandSel.Controls.Add(this.dSkinPanel2);
            this.pnlRightHandSel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRightHandSel.Location = new System.Drawing.Point(305, 0);
            this.pnlRightHandSel.Name = "pnlRightHandSel";
            this.pnlRightHandSel.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlRightHandSel.RightBottom")));
            this.pnlRightHandSel.Size = new System.Drawing.Size(755, 432);
            this.pnlRightHandSel.TabIndex = 1;
            this.pnlRightHandSel.Text = "dSkinPanel3";
            // 
            // controlHost1
            // 
            this.controlHost1.BackColor = System.Drawing.Color.White;
            this.controlHost1.Controls.Add(this.ctrNoResult1);
            this.controlHost1.Controls.Add(this.flowPBBF);
            this.controlHost1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlHost1.Location = new System.Drawing.Point(0, 50);
            this.controlHost1.Name = "controlHost1";
            this.controlHost1.Size = new System.Drawing.Size(755, 382);
            this.controlHost1.TabIndex = 1;
            this.controlHost1.Text = "controlHost1";
            this.controlHost1.TransparencyKey = System.Drawing.Color.Empty;
            // 
            // ctrNoResult1
            // 
            this.ctrNoResult1.BackColor = System.Drawing.Color.White;
            this.ctrNoResult1.BitmapCache = false;
            this.ctrNoResult1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrNoResult1.Location = new System.Drawing.Point(0, 0);
            this.ctrNoResult1.Margin = new System.Windows.Forms.Padding(6);
            this.ctrNoResult1.Name = "ctrNoResult1";
            this.ctrNoResult1.RightBottom = ((System.Drawing.Image)(resources.GetObject("ctrNoResult1.RightBottom")));
            this.ctrNoResult1.Size = new System.Drawing.Size(755, 382);
            this.ctrNoResult1.TabIndex = 0;
            this.ctrNoResult1.Visible = false;
            // 
            // flowPBBF
            // 
            this.flowPBBF.AutoScroll = true;
            this.flowPBBF.BackColor = System.Drawing.Color.Transparent;
            this.flowPBBF.BitmapCache = false;
            this.flowPBBF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowPBBF.Location = new System.Drawing.Point(0, 0);
            this.flowPBBF.Margin = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.flowPBBF.Name = "flowPBBF";
            this.flowPBBF.RightBottom = ((System.Drawing.Image)(resources.GetObject("flowPBBF.RightBottom")));
            this.flowPBBF.Size = new System.Drawing.Size(755, 382);
            this.flowPBBF.TabIndex = 0;
            // 
            // dSkinPanel2
            // 
            this.dSkinPanel2.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel2.Controls.Add(this.searchPlatform);
            this.dSkinPanel2.Controls.Add(this.dSkinLabel3);
            this.dSkinPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.dSkinPanel2.Location = new System.Drawing.Point(0, 0);
            this.dSkinPanel2.Name = "dSkinPanel2";
            this.dSkinPanel2.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.dSkinPanel2.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel2.RightBottom")));
            this.dSkinPanel2.Size = new System.Drawing.Size(755, 50);
            this.dSkinPanel2.TabIndex = 2;
            this.dSkinPanel2.Text = "dSkinPanel2";
            // 
            // searchPlatform
            // 
            this.searchPlatform.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.searchPlatform.BackColor = System.Drawing.Color.White;
            this.searchPlatform.BitmapCache = false;
            this.searchPlatform.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.searchPlatform.Location = new System.Drawing.Point(471, 9);
            this.searchPlatform.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.searchPlatform.Name = "searchPlatform";
            this.searchPlatform.RightBottom = ((System.Drawing.Image)(resources.GetObject("searchPlatform.RightBottom")));
            this.searchPlatform.Size = new System.Drawing.Size(245, 36);
            this.searchPlatform.TabIndex = 1;
            this.searchPlatform.Visible = false;
            this.searchPlatform.WaterText = "请输入关键字";
            // 
            // dSkinLabel3
            // 
            this.dSkinLabel3.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dSkinLabel3.Location = new System.Drawing.Point(21, 13);
            this.dSkinLabel3.Name = "dSkinLabel3";
            this.dSkinLabel3.Size = new System.Drawing.Size(72, 24);
            this.dSkinLabel3.TabIndex = 0;
            this.dSkinLabel3.Text = "评标办法";
            // 
            // pnlLeftHandSel
            // 
            this.pnlLeftHandSel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(248)))), ((int)(((byte)(252)))));
            this.pnlLeftHandSel.Controls.Add(this.flowPlatForm1);
            this.pnlLeftHandSel.Controls.Add(this.dSkinPanel3);
            this.pnlLeftHandSel.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeftHandSel.Location = new System.Drawing.Point(0, 0);
            this.pnlLeftHandSel.Name = "pnlLeftHandSel";
            this.pnlLeftHandSel.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlLeftHandSel.RightBottom")));
            this.pnlLeftHandSel.Size = new System.Drawing.Size(305, 432);
            this.pnlLeftHandSel.TabIndex = 0;
            this.pnlLeftHandSel.Text = "dSkinPanel2";
            // 
            // flowPlatForm1
            // 
            this.flowPlatForm1.AutoScroll = true;
            this.flowPlatForm1.AutoSize = true;
            this.flowPlatForm1.BackColor = System.Drawing.Color.Transparent;
            this.flowPlatForm1.BitmapCache = false;
            this.flowPlatForm1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowPlatForm1.Location = new System.Drawing.Point(0, 50);
            this.flowPlatForm1.Margin = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.flowPlatForm1.Name = "flowPlatForm1";
            this.flowPlatForm1.RightBottom = ((System.Drawing.Image)(resources.GetObject("flowPlatForm1.RightBottom")));
            this.flowPlatForm1.Size = new System.Drawing.Size(305, 382);
            this.flowPlatForm1.TabIndex = 2;
            // 
            // dSkinPanel3
            // 
            this.dSkinPanel3.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel3.Controls.Add(this.dSkinLabel6);
            this.dSkinPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.dSkinPanel3.Location = new System.Drawing.Point(0, 0);
            this.dSkinPanel3.Name = "dSkinPanel3";
            this.dSkinPanel3.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel3.RightBottom")));
            this.dSkinPanel3.Size = new System.Drawing.Size(305, 50);
            this.dSkinPanel3.TabIndex = 0;
            this.dSkinPanel3.Text = "dSkinPanel3";
            // 
            // dSkinLabel6
            // 
            this.dSkinLabel6.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dSkinLabel6.Location = new System.Drawing.Point(18, 12);
            this.dSkinLabel6.Name = "dSkinLabel6";
            this.dSkinLabel6.Size = new System.Drawing.Size(72, 24);
            this.dSkinLabel6.TabIndex = 1;
            this.dSkinLabel6.Text = "平台选择";
            // 
            // pnlBottomHandSel
            // 
            this.pnlBottomHandSel.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottomHandSel.Controls.Add(this.btnNextHandSel);
            this.pnlBottomHandSel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottomHandSel.Location = new System.Drawing.Point(0, 442);
            this.pnlBottomHandSel.Name = "pnlBottomHandSel";
            this.pnlBottomHandSel.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlBottomHandSel.RightBottom")));
            this.pnlBottomHandSel.Size = new System.Drawing.Size(1060, 57);
            this.pnlBottomHandSel.TabIndex = 3;
            this.pnlBottomHandSel.Text = "dSkinPanel3";
            // 
            // btnNextHandSel
            // 
            this.btnNextHandSel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnNextHandSel.AutoSize = false;
            this.btnNextHandSel.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnNextHandSel.ButtonBorderWidth = 1;
            this.btnNextHandSel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNextHandSel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnNextHandSel.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnNextHandSel.DuiBackgroundRender.Radius = 4;
            this.btnNextHandSel.DuiBackgroundRender.RenderBorders = true;
            this.btnNextHandSel.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnNextHandSel.ForeColor = System.Drawing.Color.White;
            this.btnNextHandSel.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnNextHandSel.HoverImage = null;
            this.btnNextHandSel.Location = new System.Drawing.Point(486, 12);
            this.btnNextHandSel.Margin = new System.Windows.Forms.Padding(0);
            this.btnNextHandSel.Name = "btnNextHandSel";
            this.btnNextHandSel.NormalImage = null;
            this.btnNextHandSel.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnNextHandSel.PressedImage = null;
            this.btnNextHandSel.Radius = 4;
            this.btnNextHandSel.ShowButtonBorder = true;
            this.btnNextHandSel.Size = new System.Drawing.Size(89, 32);
            this.btnNextHandSel.TabIndex = 45;
            this.btnNextHandSel.Text = "下一步";
            this.btnNextHandSel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNextHandSel.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnNextHandSel.TextPadding = 0;
            this.btnNextHandSel.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlFromFileBottom
            // 
            this.pnlFromFileBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlFromFileBottom.Controls.Add(this.btnNextFromFile);
            this.pnlFromFileBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFromFileBottom.Location = new System.Drawing.Point(0, 478);
            this.pnlFromFileBottom.Name = "pnlFromFileBottom";
            this.pnlFromFileBottom.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlFromFileBottom.RightBottom")));
            this.pnlFromFileBottom.Size = new System.Drawing.Size(1060, 57);
            this.pnlFromFileBottom.TabIndex = 46;
            this.pnlFromFileBottom.Text = "dSkinPanel1";
            // 
            // btnNextFromFile
            // 
            this.btnNextFromFile.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnNextFromFile.AutoSize = false;
            this.btnNextFromFile.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnNextFromFile.ButtonBorderWidth = 1;
            this.btnNextFromFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNextFromFile.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnNextFromFile.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnNextFromFile.DuiBackgroundRender.Radius = 4;
            this.btnNextFromFile.DuiBackgroundRender.RenderBorders = true;
            this.btnNextFromFile.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnNextFromFile.ForeColor = System.Drawing.Color.White;
            this.btnNextFromFile.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnNextFromFile.HoverImage = null;
            this.btnNextFromFile.Location = new System.Drawing.Point(504, 15);
            this.btnNextFromFile.Margin = new System.Windows.Forms.Padding(0);
            this.btnNextFromFile.Name = "btnNextFromFile";
            this.btnNextFromFile.NormalImage = null;
            this.btnNextFromFile.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnNextFromFile.PressedImage = null;
            this.btnNextFromFile.Radius = 4;
            this.btnNextFromFile.ShowButtonBorder = true;
            this.btnNextFromFile.Size = new System.Drawing.Size(89, 32);
            this.btnNextFromFile.TabIndex = 44;
            this.btnNextFromFile.Text = "下一步";
            this.btnNextFromFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNextFromFile.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnNextFromFile.TextPadding = 0;
            this.btnNextFromFile.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnNextFromFile.Click += new System.EventHandler(this.btnNextFromFile_Click);
            // 
            // frmPBBFSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1060, 583);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.Name = "frmPBBFSelector";
            this.Text = "选择评标办法";
            this.mainPanel.ResumeLayout(false);
            this.tabSwitch.ResumeLayout(false);
            this.tabfromFile.ResumeLayout(false);
            this.pnlFromFilemain.ResumeLayout(false);
            this.pnlImportJM.ResumeLayout(false);
            this.pnlImportTip1.ResumeLayout(false);
            this.tabManual.ResumeLayout(false);
            this.HandSelectMainPanel.ResumeLayout(false);
            this.pnlHandSelMain.ResumeLayout(false);
            this.pnlRightHandSel.ResumeLayout(false);
            this.controlHost1.ResumeLayout(false);
            this.dSkinPanel2.ResumeLayout(false);
            this.dSkinPanel2.PerformLayout();
            this.pnlLeftHandSel.ResumeLayout(false);
            this.pnlLeftHandSel.PerformLayout();
            this.dSkinPanel3.ResumeLayout(false);
            this.dSkinPanel3.PerformLayout();
            this.pnlBottomHandSel.ResumeLayout(false);
            this.pnlFromFileBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
