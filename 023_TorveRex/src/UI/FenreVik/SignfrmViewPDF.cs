/*
 * Lists a set of bid files that need signing in a tree, shows the selected one either in an
 * embedded PDF viewer or in an embedded technical-manual form, and keeps a running count of
 * unsigned files. The constructor stores the rows and context, and Load configures the viewer,
 * subscribes to its sign events and builds the tree. Building the tree selects a node, so
 * AfterSelect loads the first unsigned file. Sign and unsign events from either viewer update the
 * node icon, the shared counter and the stored PDF or signature data. In scan-code mode, pending
 * signature info is written out by the submit button or offered for submission when the form
 * closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using CCWin.SkinClass;
using CCWin.SkinControl;

using Alvorio.CtlSkin;

using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Component;
using TorveRex.Bizlogic.FormBase;
using TorveRex.Bizlogic.@global;

using LorroLin;

using SelveMex.selvemex.bean;
using SelveMex.selvemex.bean.req;

namespace TorveRex.UI.FenreVik
{
    public class SignfrmViewPDF : BaseForm
    {
        /// <summary>
        /// PDF path for the selected non-Tech node, from GetPDFFile; GetPDFPath returns it unless
        /// IsQianZhang is set.
        /// </summary>
        protected string filePath = "";

        /// <summary>
        /// Text of the selected node; paired with OpenFileCatalog, it is the RealName key for every
        /// TBFiles query and save call.
        /// </summary>
        protected string FileName = "";

        /// <summary>
        /// Created on the first Tech node and reused for later ones; its panel is placed in panel2
        /// over basePdf1's area.
        /// </summary>
        private TorveRex.UI.Tech.TechManualMake2 frmTech;

        /// <summary>
        /// File name recorded by the last signature deletion; AfterSign compares it with FileName.
        /// </summary>
        private string LastName = "";

        /// <summary>
        /// Rows with FileName, FileCatalog, DisplayType, IsQianZhang and IsNeedQianZhang; it is the
        /// caller's DataView, so the RowFilter set in FormClosing also affects the caller.
        /// </summary>
        protected DataView dataview;
        /// <summary>
        /// Count of files shown as unsigned, displayed in lblQZCount. ShowTree adds to it without
        /// resetting it.
        /// </summary>
        protected int sum;

        /// <summary>
        /// Signature count left in the PDF after the last deletion; 0 until a deletion happens.
        /// </summary>
        private int signCount;

        /// <summary>
        /// InitializeComponent must run first because SetControlsDefault styles controls it
        /// creates. The tree is not built here; that waits for Load.
        /// </summary>
        public SignfrmViewPDF(DataView dv, TorveRex.Bizlogic.@global.TBContext TBContext)
        {
            InitializeComponent();
            SetControlsDefault();
            this.TBContext = TBContext;
            dataview = dv;
        }

        protected virtual void SignfrmViewPDF_Load(object sender, EventArgs e)
        {
            basePdf1.InitSubCtl("1");
            lblPrompt.Location = new Point((Width - lblPrompt.Width) / 2, 10);
            // Batch mode sets sign mode "3"; the submit button panel is shown only when scan-code
            // signing is also active.
            if (BasicDB.Instance.IsSupportBatchSign == "1")
            {
                basePdf1.SignMode = "3";
                if(TBContext.IsScanCode)
                    panBtnBase.Visible = true;
            }
            // View mode 7 when IsQianZhang is set, otherwise 6, the designer default.
            if (IsQianZhang)
            {
                basePdf1.PDFViewMode = 7;
            }
            else
            {
                basePdf1.PDFViewMode = 6;
            }
            basePdf1.AfterSign += new EventHandler<EventArgs>(basePdf1_AfterSign);
            basePdf1.AfterDelSign += new EventHandler<EventArgs>(basePdf1_AfterDelSign);
            // Called before the tree is built, so it runs before AfterSelect loads any file.
            TBContext.ProjectFileInfo.ClearSigntureInfo();
            ShowTree(dataview);
            if (BasicDB.Instance.T_SHOW_QUrl == "1")
            {
                lblCAhelp.Visible = false;
            }
            // Notice label added at runtime at x = 834 - 538 = 296, y = 17. AutoSize overrides the
            // Size, and the second Text assignment replaces the first.
            Label lbl = new Label();
            lbl.AutoSize = true;
            lbl.Location = new Point(834 - 538, 7 + 10);
            lbl.Name = "label3";
            lbl.Size = new System.Drawing.Size(55, 15);
            lbl.TabIndex = 13;
            lbl.Text = "label3";
            lbl.Font = new Font("宋体", 9f);
            lbl.ForeColor = Color.Red;
            lbl.Text = "1、相关材料如招标文件无要求可不签章；2、请勿将签章签到超链接处，否则导致标书中的超链接无法正常点击跳转，由投标人自行承担。";
            panInfo.Controls.Add(lbl);
        }

        public override void SetControlsDefault()
        {
            btnNext.SetDefaultStyle();
            btnUp.SetDefaultStyle();
            treeViewList.SetDefaultStyle();
        }

        public string OpenFileCatalog { get; set; }

        /// <summary>
        /// Builds one root with a child per row. A child gets icon 0 only when both IsQianZhang and
        /// IsNeedQianZhang are "1"; otherwise it gets icon 1 and adds to sum. Example: rows signed,
        /// unsigned, unsigned give lblAll 3, sum up by 2, and select the second child.
        /// </summary>
        protected void ShowTree(DataView dv)
        {
            // Index of the first unsigned row, or -1 if every row is signed.
            int abc = -1;
            // Image indices used below: 0 signed, 1 unsigned, 3 folder for the root.
            ImageList imageList = new ImageList();
            imageList.Images.Add(TorveRex.UI.FenreVik.Properties.Resources.correct);
            imageList.Images.Add(TorveRex.UI.FenreVik.Properties.Resources.error);
            imageList.Images.Add(TorveRex.UI.FenreVik.Properties.Resources.png_0758);
            imageList.Images.Add(TorveRex.UI.FenreVik.Properties.Resources.OPENFOLD);
            treeViewList.ImageList = imageList;
            treeViewList.Nodes.Clear();
            TreeNode trn = new TreeNode();
            trn.Text = "标书文件(需签章)";
            trn.ImageIndex = 3;
            trn.SelectedImageIndex = 3;
            treeViewList.Nodes.Add(trn);
            for (int i = 0; i < dv.Count; i++)
            {
                TreeNode trnsub = new TreeNode();
                string fileName = dv[i]["FileName"].ToString();
                trnsub.Text = fileName;

                trnsub.Tag = dv[i]["FileCatalog"].ToString();
                // The "Tech★" prefix makes AfterSelect route the row to the technical form, which
                // splits on '★' to recover the catalog.
                if (dv[i]["DisplayType"].ToString() == "1")
                    trnsub.Tag = "Tech★" + dv[i]["FileCatalog"].ToString();
                if (dv[i]["IsQianZhang"].ToString() == "1" && dv[i]["IsNeedQianZhang"].ToString() == "1")
                {
                    trnsub.ImageIndex = 0;
                    trnsub.SelectedImageIndex = 0;
                }
                else
                {
                    if (abc == -1)
                    {
                        abc = i;
                    }
                    sum++;
                    trnsub.ImageIndex = 1;
                    trnsub.SelectedImageIndex = 1;
                }
                trn.Nodes.Add(trnsub);
            }
            lblAll.Text = dv.Count.ToString();
            lblQZCount.Text = sum.ToString();
            // Processes pending window messages before the selection below raises AfterSelect and
            // starts loading a file.
            Application.DoEvents();
            if (abc == -1)
            {
                // With nothing unsigned the root is selected; its Tag is null, so AfterSelect
                // hides the viewer.
                treeViewList.SelectedNode = treeViewList.Nodes[0];
            }
            else
            {
                treeViewList.SelectedNode = treeViewList.Nodes[0].Nodes[abc];
            }
            treeViewList.ExpandAll();
        }

        /// <summary>
        /// Closes the open file first. The root node (null Tag) hides the viewer and both
        /// navigation buttons and returns before the Enabled updates at the end.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            basePdf1.CloseFile();
            if (treeViewList.SelectedNode.Tag == null)
            {
                basePdf1.Visible = false;
                btnNext.Visible = false;
                btnUp.Visible = false;
                return;
            }
            else
            {
                basePdf1.Visible = true;
                btnNext.Visible = true;
                btnUp.Visible = true;

                FileName = treeViewList.SelectedNode.Text;
                OpenFileCatalog =  treeViewList.SelectedNode.Tag.ToString();
                // Any Tag containing "Tech" takes this path, not only tags with the "Tech★"
                // prefix.
                if (treeViewList.SelectedNode.Tag.ToString().Contains("Tech"))
                {
                    
                    // The form is configured only once. Later Tech nodes reuse it with the first
                    // node's OpenNodeName and FileCatalog.
                    if (frmTech == null)
                    {
                        frmTech = new TorveRex.UI.Tech.TechManualMake2();
                        frmTech.TBContext = TBContext;
                        frmTech.OpenNodeName = FileName;
                        frmTech.FileCatalog = treeViewList.SelectedNode.Tag.ToString().Split('★')[1];
                        frmTech.IsNeedQianZhang = true;
                        frmTech.IsGenForm = true;
                        frmTech.signMode = "3";
                        frmTech.TopLevel = false;
                        frmTech.AfterSign += new EventHandler<EventArgs>(frmTech_AfterSign);
                        frmTech.AfterDelSign += new EventHandler<EventArgs>(frmTech_AfterDelSign);
                        Panel p = frmTech.GetMailPanel();
                        p.Anchor = basePdf1.Anchor;
                        p.Location = basePdf1.Location;
                        p.Size = basePdf1.Size;
                        p.BorderStyle = BorderStyle.FixedSingle;
                        panel2.Controls.Add(p);
                    }
                    basePdf1.Hide();
                    frmTech.Show();
                }
                else
                {
                    if (frmTech != null)
                    {
                        frmTech.Hide();
                        basePdf1.Show();
                    }
                    // This sets the filePath field, which btnUp_Click and btnNext_Click also
                    // set and GetPDFPath reads.
                    filePath = TBContext.ProjectFileInfo.GetPDFFile(FileName, OpenFileCatalog);
                    // Signature info is loaded before RefreshControl and ShowFile so the viewer
                    // opens the file with it.
                    basePdf1.signatureInfo = TBContext.ProjectFileInfo.GetSignatureInfo(FileName, OpenFileCatalog, false);
                    Application.DoEvents();
                    basePdf1.RefreshControl();
                    basePdf1.ShowFile(filePath, true);
                }
            }
            // Siblings under the root decide whether next and previous are available; the last
            // child disables btnNext.
            if (treeViewList.SelectedNode.NextNode != null)
            {
                btnNext.Enabled = true;
            }
            else
            {
                btnNext.Enabled = false;
            }
            if (treeViewList.SelectedNode.PrevNode != null)
            {
                btnUp.Enabled = true;
            }
            else
            {
                btnUp.Enabled = false;
            }
        }

        /// <summary>
        /// Raises AfterSign, then WebAfterSign, then decides whether this signing lowers sum. It
        /// does when a previous deletion on this same file left signatures, or when the database
        /// flag is "0" and no deletion has been recorded. Example: first signing of a file flagged
        /// "0" takes sum from 3 to 2.
        /// </summary>
        public virtual void basePdf1_AfterSign(object sender, EventArgs e)
        {
            if (AfterSign != null)
            {
                AfterSign(this, e);
            }
            if (WebAfterSign != null)
            {
                WebAfterSign(this, e);
            }
            string IsQianZhang = TBContext.ProjectFileInfo.ExecuteToString("select IsQianZhang from TBFiles where RealName='" + SqlValue(FileName) + "' and FileCatalog='" + SqlValue(OpenFileCatalog) + "'");
            if ((signCount > 0 && FileName == LastName) || (IsQianZhang == "0" && signCount == 0))
                sum--;
            // With pending scan-code signature info, only that info is saved. Otherwise the signed
            // PDF is saved from GetPDFPath, and an empty path returns before the icon and label
            // update.
            if (!string.IsNullOrEmpty(TBContext.SignatureInfo))
                TBContext.ProjectFileInfo.SaveSignatureInfo(FileName, OpenFileCatalog, TBContext.SignatureInfo, false, null);
            else
            {
                if (string.IsNullOrEmpty(GetPDFPath()))
                    return;
                TBContext.ProjectFileInfo.SaveSignedPDF(FileName, OpenFileCatalog, GetPDFPath(), TBContext.BasicDB.PdfOpenType);
            }
            treeViewList.SelectedNode.ImageIndex = 0;
            treeViewList.SelectedNode.SelectedImageIndex = 0;
            lblQZCount.Text = sum.ToString();
        }

        /// <summary>
        /// Counts the signatures still in the PDF. If any remain, the node stays marked signed; if
        /// none remain, it turns unsigned and sum rises by 1. The stored signed copy is then
        /// cleared and the current PDF saved in its place.
        /// </summary>
        protected void basePdf1_AfterDelSign(object sender, EventArgs e)
        {
            if (AfterDelSign != null)
            {
                AfterDelSign(this, e);
            }
            signCount = basePdf1.GetSignCount(GetPDFPath(), false);
            LastName = FileName;
            if (signCount > 0)
            {
                treeViewList.SelectedNode.ImageIndex = 0;
                treeViewList.SelectedNode.SelectedImageIndex = 0;
            }
            else
            {
                treeViewList.SelectedNode.ImageIndex = 1;
                treeViewList.SelectedNode.SelectedImageIndex = 1;
                sum++;
                lblQZCount.Text = sum.ToString();
            }
            TBContext.ProjectFileInfo.ClearSignedPDF(FileName, OpenFileCatalog);
            TBContext.ProjectFileInfo.SavePDF(FileName, OpenFileCatalog, GetPDFPath());
        }

        /// <summary>
        /// Unlike the viewer handler, this adjusts sum by exactly one on every event, with no
        /// database check.
        /// </summary>
        void frmTech_AfterSign(object sender, EventArgs e)
        {
            treeViewList.SelectedNode.ImageIndex = 0;
            treeViewList.SelectedNode.SelectedImageIndex = 0;
            sum--;
            lblQZCount.Text = sum.ToString();
        }

        void frmTech_AfterDelSign(object sender, EventArgs e)
        {
            treeViewList.SelectedNode.ImageIndex = 1;
            treeViewList.SelectedNode.SelectedImageIndex = 1;
            sum++;
            lblQZCount.Text = sum.ToString();
        }

        /// <summary>
        /// IsQianZhang always uses the viewer's new file name. Otherwise the loaded filePath is
        /// used, and the viewer's name only when filePath is empty.
        /// </summary>
        public override string GetPDFPath()
        {
            if (IsQianZhang)
                return basePdf1.strNewFileName;
            if (!string.IsNullOrEmpty(filePath))
                return filePath;
            return basePdf1.strNewFileName;
        }

        /// <summary>
        /// Read in Load to choose the view mode, so setting it after Load affects only GetPDFPath.
        /// </summary>
        public bool IsQianZhang { get; set; }

        /// <summary>
        /// Raised before the database check and the save.
        /// </summary>
        public event EventHandler<EventArgs> AfterSign;

        public event EventHandler<EventArgs> WebAfterSign;

        /// <summary>
        /// Raised before the remaining signatures are counted.
        /// </summary>
        public event EventHandler<EventArgs> AfterDelSign;

        /// <summary>
        /// Prompts only in scan-code mode with pending signature info. Yes submits through
        /// btnBatchSign_Click. No clears the info and, if Tech rows exist and TechTreeList1 still
        /// has unsigned NodeType 1 nodes, resets the first Tech row's IsQianZhang to 0. Cancel
        /// keeps the form open.
        /// </summary>
        private void frmViewPDF_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (TBContext.IsScanCode && !string.IsNullOrEmpty(TBContext.SignatureInfo))
            {
                DialogResult dr = MessageBox.Show("尚未提交最新签章信息，是否提交？", "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)
                {
                    btnBatchSign_Click(null, null);
                    basePdf1.CloseFile();
                    basePdf1.Dispose();
                }
                else if (dr == DialogResult.No) //证明没有提交过！
                {
                    TBContext.ProjectFileInfo.ClearSigntureInfo();
                    basePdf1.CloseFile();
                    basePdf1.Dispose();

                    dataview.RowFilter = "DisplayType = 1";
                    if (dataview.Count > 0 && TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TechTreeList1 where NodeType=1 and (IsQianZhang is null or IsQianZhang=0)") > 0)
                        TBContext.ProjectFileInfo.ExecuteToString("update TBFiles set IsQianZhang=0 where RealName='" + SqlValue(dataview[0]["RealName"]) + "' and FileCatalog='" + SqlValue(dataview[0]["FileCatalog"]) + "'");

                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Setting SelectedNode raises AfterSelect, which loads the file and re-enables btnUp only
        /// if a further previous node exists. The lines after it reassign the same values
        /// AfterSelect already set.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            TreeNode tn = treeViewList.SelectedNode.PrevNode;
            if (tn == null) return;
            btnUp.Enabled = false;
            treeViewList.SelectedNode = tn;
            FileName = tn.Text;
            OpenFileCatalog = tn.Tag.ToString();
            string sql = "select isqianzhang from TBFiles where RealName='" + SqlValue(FileName) + "' and FileCatalog='" + SqlValue(OpenFileCatalog) + "'";
            TBContext.ProjectFileInfo.ExecuteToString(sql);
            filePath = TBContext.ProjectFileInfo.GetPDFFile(FileName, OpenFileCatalog);
        }

        /// <summary>
        /// Mirrors btnUp_Click with the next sibling; AfterSelect decides btnNext's final Enabled
        /// state.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            TreeNode tn = treeViewList.SelectedNode.NextNode;
            if (tn == null) return;
            btnNext.Enabled = false;
            treeViewList.SelectedNode = tn;
            FileName = tn.Text;
            OpenFileCatalog = tn.Tag.ToString();
            string sql = "select isqianzhang from TBFiles where RealName='" + SqlValue(FileName) + "' and FileCatalog='" + SqlValue(OpenFileCatalog) + "'";
            TBContext.ProjectFileInfo.ExecuteToString(sql);
            filePath = TBContext.ProjectFileInfo.GetPDFFile(FileName, OpenFileCatalog);
        }

        /// <summary>
        /// Converts with Convert.ToString, so null becomes empty, and doubles each single quote for
        /// use inside a quoted SQL literal; "a'b" becomes "a''b".
        /// </summary>
        private static string SqlValue(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Opens the CA help module with this form's context.
        /// </summary>
        private void lblCAhelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            QuestionCA qu = new QuestionCA();
            qu.TBContext = TBContext;
            qu.RunModule();
        }

        /// <summary>
        /// Reads every stored signature row, parses its SignatureInfo JSON into BaseReq and its
        /// request into ComSignReq, and keys the pdf.src path by file. With no rows it only shows a
        /// message. Otherwise each PDF is saved through SwitchPath under a progress bar. Clearing
        /// SignatureInfo stops FormClosing from prompting again, and the progress bar ends only
        /// after the modal tips dialog closes.
        /// </summary>
        public virtual void btnBatchSign_Click(object sender, EventArgs e)
        {
            Dictionary<FileInfo, string> sigout = new Dictionary<FileInfo, string>();
            List<string> signs = new List<string>();
            DataView dv = TBContext.ProjectFileInfo.GetSignatureInfo();
            for (int i = 0; i < dv.Count; i++)
            {
                signs.Add(dv[i]["SignatureInfo"].ToString());
                BaseReq br = JSONHelper.DeserializeObject<BaseReq>(dv[i]["SignatureInfo"].ToString());
                ComSignReq csr = JSONHelper.DeserializeObject<ComSignReq>(br.request.ToString());
                FileInfo fi = new FileInfo();
                fi.FileGuid = dv[i]["FileGuid"].ToString();
                fi.IsTech = dv[i]["IsTech"].ToString();
                if (!sigout.ContainsKey(fi))
                {
                    sigout.Add(fi, csr.pdf.src);
                }
            }
            if (signs.Count == 0)
            {
                MsgBoxA.ShowInformation("您还未进行签章，无需提交。\r\n(签章提交功能仅支持手机认证模式签章)");  
                return;
            }
            TBContext.FireInitProcessBar("文件正在签章", 0, 100, ProcessEventArgs.SowType.正常显示, false);
            TBContext.FireDoProcess("文件签章中，请稍候...", 0);
            foreach (KeyValuePair<FileInfo,string> val in sigout)
            {
                TBContext.ProjectFileInfo.SaveSignaturePDF(val.Key.FileGuid, new PDFShowHelper().SwitchPath(val.Value, false), TBContext.BasicDB.PdfOpenType, val.Key.IsTech);
            }
            TBContext.SignatureInfo = "";
            MsgTips qrtq = new MsgTips("QZ001", new Dictionary<string, string>() { { "_solutionTitle", "重要提醒：" }, { "_solutionColor", "Red" } });
            qrtq.ShowDialog();
            TBContext.FireProcessEnd();
        }

        /// <summary>
        /// Inside this class, this nested type hides System.IO.FileInfo. It defines no equality
        /// members, so two instances match as dictionary keys only when they are the same object.
        /// </summary>
        public class FileInfo
        {
            public string FileGuid { get; set; }
            public string IsTech { get; set; }
        }

        /// <summary>
        /// Disposed in Dispose; the three EpButtons are created with it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Its Anchor, Location and Size are copied onto the technical form's panel so both occupy
        /// the same area.
        /// </summary>
        protected FileShowCtl basePdf1;
        private Panel panInfo;
        private Panel panel2;
        private SaveFileDialog saveFileDialog1;
        private EpTreeView treeViewList;
        private PictureBox pictureBox1;
        private Label label1;
        private Label label2;
        private PictureBox pictureBox2;
        private EpButton btnNext;
        private EpButton btnUp;
        private EpLine epLine1;
        protected Label lblInfo;
        protected Label label4;
        protected Label lblAll;
        protected Label lblQZCount;
        protected Label label6;
        public Label lblPrompt;
        public LinkLabel lblCAhelp;
        private EpButton btnBatchSign;
        private Panel panBase;
        /// <summary>
        /// Hidden by the designer; Load shows it only in batch mode with scan-code signing.
        /// </summary>
        public Panel panBtnBase;
        private SkinLine skinLine1;
        private Panel panTreeBase;

        /// <summary>
        /// Lays out a 47-pixel info strip on top, a 270-pixel tree column on the left and the
        /// viewer filling the rest. It also wires AfterSelect, the button clicks, FormClosing and
        /// Load, so none of those handlers run before this method.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.basePdf1 = new FileShowCtl();
            this.panInfo = new Panel();
            this.label6 = new Label();
            this.lblQZCount = new Label();
            this.label4 = new Label();
            this.lblAll = new Label();
            this.lblInfo = new Label();
            this.epLine1 = new EpLine();
            this.label2 = new Label();
            this.pictureBox2 = new PictureBox();
            this.label1 = new Label();
            this.pictureBox1 = new PictureBox();
            this.panel2 = new Panel();
            this.panBase = new Panel();
            this.panTreeBase = new Panel();
            this.treeViewList = new EpTreeView();
            this.panBtnBase = new Panel();
            this.skinLine1 = new SkinLine();
            this.btnBatchSign = new EpButton(this.components);
            this.btnNext = new EpButton(this.components);
            this.btnUp = new EpButton(this.components);
            this.saveFileDialog1 = new SaveFileDialog();
            this.lblPrompt = new Label();
            this.lblCAhelp = new LinkLabel();
            this.mainPanel.SuspendLayout();
            this.panInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel2.SuspendLayout();
            this.panBase.SuspendLayout();
            this.panTreeBase.SuspendLayout();
            this.panBtnBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.panel2);
            this.mainPanel.Controls.Add(this.panInfo);
            this.mainPanel.Size = new System.Drawing.Size(992, 667);
            // 
            // basePdf1
            // 
            this.basePdf1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.basePdf1.Location = new Point(276, 0);
            this.basePdf1.Name = "basePdf1";
            this.basePdf1.PDFViewMode = 6;
            this.basePdf1.Size = new System.Drawing.Size(713, 566);
            this.basePdf1.TabIndex = 6;
            // 
            // panInfo
            // 
            this.panInfo.Controls.Add(this.label6);
            this.panInfo.Controls.Add(this.lblQZCount);
            this.panInfo.Controls.Add(this.label4);
            this.panInfo.Controls.Add(this.lblAll);
            this.panInfo.Controls.Add(this.lblInfo);
            this.panInfo.Controls.Add(this.epLine1);
            this.panInfo.Controls.Add(this.label2);
            this.panInfo.Controls.Add(this.pictureBox2);
            this.panInfo.Controls.Add(this.label1);
            this.panInfo.Controls.Add(this.pictureBox1);
            this.panInfo.Dock = DockStyle.Top;
            this.panInfo.Location = new Point(0, 0);
            this.panInfo.Name = "panInfo";
            this.panInfo.Size = new System.Drawing.Size(992, 47);
            this.panInfo.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label6.AutoSize = true;
            this.label6.ForeColor = Color.Black;
            this.label6.ImageAlign = ContentAlignment.MiddleLeft;
            this.label6.Location = new Point(893, 14);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 12);
            this.label6.TabIndex = 12;
            this.label6.Text = "个文件未签章";
            // 
            // lblQZCount
            // 
            this.lblQZCount.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblQZCount.AutoSize = true;
            this.lblQZCount.ForeColor = Color.Red;
            this.lblQZCount.Location = new Point(877, 14);
            this.lblQZCount.Name = "lblQZCount";
            this.lblQZCount.Size = new System.Drawing.Size(11, 12);
            this.lblQZCount.TabIndex = 11;
            this.lblQZCount.Text = "0";
            // 
            // label4
            // 
            this.label4.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label4.AutoSize = true;
            this.label4.ForeColor = Color.Black;
            this.label4.Location = new Point(766, 14);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(113, 12);
            this.label4.TabIndex = 10;
            this.label4.Text = "个文件要签章，还剩";
            // 
            // lblAll
            // 
            this.lblAll.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblAll.AutoSize = true;
            this.lblAll.ForeColor = Color.Red;
            this.lblAll.Location = new Point(750, 14);
            this.lblAll.Name = "lblAll";
            this.lblAll.Size = new System.Drawing.Size(11, 12);
            this.lblAll.TabIndex = 9;
            this.lblAll.Text = "0";
            // 
            // lblInfo
            // 
            this.lblInfo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblInfo.AutoSize = true;
            this.lblInfo.ForeColor = Color.Black;
            this.lblInfo.Location = new Point(737, 14);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(17, 12);
            this.lblInfo.TabIndex = 8;
            this.lblInfo.Text = "共";
            // 
            // epLine1
            // 
            this.epLine1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.epLine1.BackColor = Color.Transparent;
            this.epLine1.LineColor = Color.Black;
            this.epLine1.LineHeight = 1;
            this.epLine1.Location = new Point(4, 34);
            this.epLine1.Name = "epLine1";
            this.epLine1.Size = new System.Drawing.Size(985, 10);
            this.epLine1.TabIndex = 7;
            this.epLine1.Text = "epLine1";
            // 
            // label2
            // 
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new Point(117, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 16);
            this.label2.TabIndex = 6;
            this.label2.Text = "表示未签章";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = TorveRex.UI.FenreVik.Properties.Resources.error;
            this.pictureBox2.Location = new Point(97, 14);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(17, 16);
            this.pictureBox2.TabIndex = 5;
            this.pictureBox2.TabStop = false;
            // 
            // label1
            // 
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(30, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "表示已签章";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = TorveRex.UI.FenreVik.Properties.Resources.correct;
            this.pictureBox1.Location = new Point(10, 14);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(17, 16);
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panBase);
            this.panel2.Controls.Add(this.btnNext);
            this.panel2.Controls.Add(this.btnUp);
            this.panel2.Controls.Add(this.basePdf1);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(0, 47);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(992, 620);
            this.panel2.TabIndex = 6;
            // 
            // panBase
            // 
            this.panBase.Controls.Add(this.panTreeBase);
            this.panBase.Controls.Add(this.panBtnBase);
            this.panBase.Dock = DockStyle.Left;
            this.panBase.Location = new Point(0, 0);
            this.panBase.Name = "panBase";
            this.panBase.Size = new System.Drawing.Size(270, 620);
            this.panBase.TabIndex = 10;
            // 
            // panTreeBase
            // 
            this.panTreeBase.Controls.Add(this.treeViewList);
            this.panTreeBase.Dock = DockStyle.Fill;
            this.panTreeBase.Location = new Point(0, 59);
            this.panTreeBase.Name = "panTreeBase";
            this.panTreeBase.Size = new System.Drawing.Size(270, 561);
            this.panTreeBase.TabIndex = 11;
            // 
            // treeViewList
            // 
            this.treeViewList.BackColor = Color.White;
            this.treeViewList.BorderStyle = BorderStyle.None;
            this.treeViewList.Dock = DockStyle.Fill;
            this.treeViewList.FullRowSelect = true;
            this.treeViewList.HideSelection = false;
            this.treeViewList.Indent = 15;
            this.treeViewList.ItemHeight = 30;
            this.treeViewList.Location = new Point(0, 0);
            this.treeViewList.Name = "treeViewList";
            this.treeViewList.ShowNodeToolTips = true;
            this.treeViewList.Size = new System.Drawing.Size(270, 561);
            this.treeViewList.TabIndex = 5;
            this.treeViewList.AfterSelect += new TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // panBtnBase
            // 
            this.panBtnBase.BackColor = Color.Transparent;
            this.panBtnBase.Visible = false;
            this.panBtnBase.Controls.Add(this.skinLine1);
            this.panBtnBase.Controls.Add(this.btnBatchSign);
            this.panBtnBase.Dock = DockStyle.Top;
            this.panBtnBase.Location = new Point(0, 0);
            this.panBtnBase.Name = "panBtnBase";
            this.panBtnBase.Size = new System.Drawing.Size(270, 59);
            this.panBtnBase.TabIndex = 10;
            // 
            // skinLine1
            // 
            this.skinLine1.BackColor = Color.Transparent;
            this.skinLine1.LineColor = Color.Silver;
            this.skinLine1.LineHeight = 1;
            this.skinLine1.Location = new Point(9, 54);
            this.skinLine1.Name = "skinLine1";
            this.skinLine1.Size = new System.Drawing.Size(252, 3);
            this.skinLine1.TabIndex = 46;
            this.skinLine1.Text = "skinLine1";
            // 
            // btnBatchSign
            // 
            this.btnBatchSign.BackColor = Color.Transparent;
            this.btnBatchSign.BaseColor = Color.FromArgb(102, 149, 223);
            this.btnBatchSign.BorderColor = Color.Transparent;
            this.btnBatchSign.BorderInflate = new System.Drawing.Size(0, 0);
            this.btnBatchSign.ControlState = ControlState.Normal;
            this.btnBatchSign.Cursor = Cursors.Hand;
            this.btnBatchSign.DownBack = null;
            this.btnBatchSign.DownBaseColor = Color.FromArgb(240, 153, 75);
            this.btnBatchSign.FadeGlow = false;
            this.btnBatchSign.FlatStyle = FlatStyle.Flat;
            this.btnBatchSign.Font = new Font("微软雅黑", 10.5F, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.btnBatchSign.ForeColor = Color.White;
            this.btnBatchSign.IsDrawGlass = false;
            this.btnBatchSign.Location = new Point(55, 4);
            this.btnBatchSign.MouseBack = null;
            this.btnBatchSign.MouseBaseColor = Color.FromArgb(64, 170, 251);
            this.btnBatchSign.Name = "btnBatchSign";
            this.btnBatchSign.NormlBack = null;
            this.btnBatchSign.Radius = 15;
            this.btnBatchSign.RoundStyle = RoundStyle.All;
            this.btnBatchSign.Size = new System.Drawing.Size(159, 40);
            this.btnBatchSign.TabIndex = 9;
            this.btnBatchSign.Text = "签章提交";
            this.btnBatchSign.UseVisualStyleBackColor = false;
            this.btnBatchSign.Click += new EventHandler(this.btnBatchSign_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnNext.BackColor = Color.FromArgb(102, 149, 223);
            this.btnNext.BaseColor = Color.FromArgb(102, 149, 223);
            this.btnNext.BorderColor = Color.Transparent;
            this.btnNext.ControlState = ControlState.Normal;
            this.btnNext.DownBack = null;
            this.btnNext.DownBaseColor = Color.FromArgb(240, 153, 75);
            this.btnNext.FadeGlow = false;
            this.btnNext.FlatStyle = FlatStyle.Flat;
            this.btnNext.Font = new Font("微软雅黑", 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.btnNext.ForeColor = Color.White;
            this.btnNext.IsDrawBorder = false;
            this.btnNext.IsDrawGlass = false;
            this.btnNext.Location = new Point(606, 586);
            this.btnNext.MouseBack = null;
            this.btnNext.MouseBaseColor = Color.FromArgb(102, 149, 223);
            this.btnNext.Name = "btnNext";
            this.btnNext.NormlBack = null;
            this.btnNext.Radius = 4;
            this.btnNext.Size = new System.Drawing.Size(100, 29);
            this.btnNext.TabIndex = 8;
            this.btnNext.Text = "下一章";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            // 
            // btnUp
            // 
            this.btnUp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnUp.BackColor = Color.FromArgb(102, 149, 223);
            this.btnUp.BaseColor = Color.FromArgb(102, 149, 223);
            this.btnUp.BorderColor = Color.Transparent;
            this.btnUp.ControlState = ControlState.Normal;
            this.btnUp.DownBack = null;
            this.btnUp.DownBaseColor = Color.FromArgb(240, 153, 75);
            this.btnUp.FadeGlow = false;
            this.btnUp.FlatStyle = FlatStyle.Flat;
            this.btnUp.Font = new Font("微软雅黑", 10.5F, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.btnUp.ForeColor = Color.White;
            this.btnUp.IsDrawBorder = false;
            this.btnUp.IsDrawGlass = false;
            this.btnUp.Location = new Point(466, 586);
            this.btnUp.MouseBack = null;
            this.btnUp.MouseBaseColor = Color.FromArgb(102, 149, 223);
            this.btnUp.Name = "btnUp";
            this.btnUp.NormlBack = null;
            this.btnUp.Radius = 4;
            this.btnUp.Size = new System.Drawing.Size(100, 29);
            this.btnUp.TabIndex = 7;
            this.btnUp.Text = "上一章";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new EventHandler(this.btnUp_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "PDF文件|*.PDF";
            // 
            // lblPrompt
            // 
            this.lblPrompt.BackColor = Color.Transparent;
            this.lblPrompt.Font = new Font("微软雅黑", 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.lblPrompt.ForeColor = Color.Red;
            this.lblPrompt.Location = new Point(389, 6);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Size = new System.Drawing.Size(200, 21);
            this.lblPrompt.TabIndex = 15;
            this.lblPrompt.Text = "请严格按照招标文件要求进行签章";
            // 
            // lblCAhelp
            // 
            this.lblCAhelp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblCAhelp.AutoSize = true;
            this.lblCAhelp.BackColor = Color.Transparent;
            this.lblCAhelp.Font = new Font("微软雅黑", 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.lblCAhelp.LinkColor = Color.Yellow;
            this.lblCAhelp.Location = new Point(810, 5);
            this.lblCAhelp.Name = "lblCAhelp";
            this.lblCAhelp.Size = new System.Drawing.Size(152, 17);
            this.lblCAhelp.TabIndex = 14;
            this.lblCAhelp.TabStop = true;
            this.lblCAhelp.Text = "盖不了章怎么办？点此查看";
            this.lblCAhelp.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lblCAhelp_LinkClicked);
            // 
            // SignfrmViewPDF
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.lblPrompt);
            this.Controls.Add(this.lblCAhelp);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SignfrmViewPDF";
            this.ShowInTaskbar = false;
            this.Text = "PDF查看";
            this.FormClosing += new FormClosingEventHandler(this.frmViewPDF_FormClosing);
            this.Load += new EventHandler(this.SignfrmViewPDF_Load);
            this.Controls.SetChildIndex(this.mainPanel, 0);
            this.Controls.SetChildIndex(this.lblCAhelp, 0);
            this.Controls.SetChildIndex(this.lblPrompt, 0);
            this.mainPanel.ResumeLayout(false);
            this.panInfo.ResumeLayout(false);
            this.panInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panBase.ResumeLayout(false);
            this.panTreeBase.ResumeLayout(false);
            this.panBtnBase.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
