// Own code of LorroLin written for the build: the base forms and runners the area plug-ins subclass (frmViewZBFile 12x,
// frmNew 11x, GetHuiYuanInfo 15x, frmViewPDF, ViewZBFile.{DYFileCompare, PBBF, ZBInfor},
// ExpFile.{ZBFileExp, ZBQDExp}), the windows the main window uses (frmProcess, frmProcessIndicator,
// HomePageTip) and the project's work area (MainForm). Written from the subclasses and callers: each holds the
// virtual members they override and the members they reach through base., doing the plain work the
// names say.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DSkin.Controls;
using TorveRex;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Component;
using TorveRex.Bizlogic.global;

namespace LorroLin
{
    /// <summary>Views the tender file (or a clarification file): its document tree and the chosen document.</summary>
    public partial class frmViewZBFile : BaseForm
    {
        protected Panel panContent;
        protected TreeView tvZBFile;
        protected FileShowCtl fileShowCtl;
        protected ToolStrip toolStrip1;
        protected ToolStripButton toolbtnExpZB;
        protected ToolStripButton toolbtnExpQD;
        protected ToolStripButton toolbtnImportDY;
        protected LinkLabel linkImportDY;
        protected OpenFileDialog dlgDYFile = new OpenFileDialog();
        protected ToolStripSeparator toolStripSeparator1 = new ToolStripSeparator { Name = "toolStripSeparator1" };
        protected ToolStripSeparator toolStripSeparator2 = new ToolStripSeparator { Name = "toolStripSeparator2" };
        /// <summary>The tender's basic information (shown in the content pane behind the documents).</summary>
        protected LorroLin.ViewZBFile.ZBInfor infor;
        /// <summary>The evaluation method pane (made by InitPBBFPanel).</summary>
        protected LorroLin.ViewZBFile.PBBF pbbf;
        /// <summary>The pane offering a file that cannot be shown for download (made by InitDownLoadFile).</summary>
        protected LorroLin.ViewZBFile.DownLoadFile downLoadFile;
        /// <summary>Shows an address (drawings, models) in the content pane.</summary>
        protected WebBrowser webBrowserUrl;

        public frmViewZBFile()
        {
            panContent = new Panel { Name = "panContent", Dock = DockStyle.Fill };
            tvZBFile = new TreeView { Name = "tvZBFile", Dock = DockStyle.Left, Width = 240 };
            fileShowCtl = new FileShowCtl { Name = "fileShowCtl", Dock = DockStyle.Fill };
            toolStrip1 = new ToolStrip { Name = "toolStrip1" };
            toolbtnExpZB = new ToolStripButton("导出招标文件") { Name = "toolbtnExpZB" };
            toolbtnExpQD = new ToolStripButton("导出清单") { Name = "toolbtnExpQD" };
            toolbtnImportDY = new ToolStripButton("导入答疑文件") { Name = "toolbtnImportDY" };
            toolStrip1.Items.AddRange(new ToolStripItem[] { toolbtnExpZB, toolStripSeparator1, toolbtnExpQD, toolStripSeparator2, toolbtnImportDY });
            infor = new LorroLin.ViewZBFile.ZBInfor { Name = "infor", TopLevel = false, Dock = DockStyle.Fill, FormBorderStyle = FormBorderStyle.None, Visible = true };
            linkImportDY = new LinkLabel { Name = "linkImportDY", Text = "导入答疑文件", Dock = DockStyle.Bottom };
            panContent.Controls.Add(fileShowCtl);
            panContent.Controls.Add(infor);
            mainPanel.Controls.Add(panContent);
            mainPanel.Controls.Add(tvZBFile);
            mainPanel.Controls.Add(linkImportDY);
            mainPanel.Controls.Add(toolStrip1);
            tvZBFile.AfterSelect += (s, e) => treeView1_AfterSelect(s, e);
            toolbtnExpZB.Click += (s, e) => toolbtnExpZB_Click(s, e);
            toolbtnImportDY.Click += (s, e) => toolbtnImportDY_Click(s, e);
            linkImportDY.Click += (s, e) => btnImportDY_Click(s, e);
        }

        /// <summary>
        /// Fills the tree: the tender and each clarification (newest first), each with its basic
        /// information, documents and drawings, tagged "kind★name★round[★signature]" as the areas'
        /// views build it (021's); the newest basic information is chosen.
        /// </summary>
        public override void ShowLoad()
        {
            infor.TBContext = TBContext;
            InitCultureUI();
            InitZBInfor();
            tvZBFile.Nodes.Clear();
            DataView drawings = TBContext.ProjectFileInfo.ExecuteDataView("select * from CADFile");
            for (int i = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles"); i >= 0; i--)
            {
                TreeNode round = tvZBFile.Nodes.Add(i == 0 ? "招标文件" : "答疑文件（第" + i + "次）");
                round.Tag = i;
                round.Nodes.Add(new TreeNode("招标基本信息") { Tag = "ProjectInfor★★" + i });
                foreach (DataRowView drv in TBContext.ProjectFileInfo.GetZBFileForm(i))
                {
                    string name = drv["FileName"].ToString();
                    if (name.ToLower().EndsWith(".xml") && drv["FileLX"].ToString() != "3")
                    {
                        continue;
                    }
                    round.Nodes.Add(new TreeNode(name.Contains(".") ? name.Substring(0, name.LastIndexOf('.')) : name) { Tag = "TbFiles★" + drv["RealName"] + "★" + i + "★" + drv["SignatureType"] });
                }
                drawings.RowFilter = "NodeDepth=2 and ZBDYTimes='" + i + "'";
                if (drawings.Count > 0)
                {
                    drawings.RowFilter = "";
                    BindTuZhiTree(drawings, round.Nodes.Add("设计图纸"), i);
                }
            }
            tvZBFile.ExpandAll();
            tvZBFile.SelectedNode = tvZBFile.Nodes[0].Nodes[0];
        }

        /// <summary>Fills the tree from the tender file.</summary>
        protected virtual void InitZBInfor()
        {
            InitZBInfor("0");
        }

        /// <summary>Fills the basic information page for the tender file or clarification number ZBDYTimes ("0" = tender).</summary>
        protected virtual void InitZBInfor(string ZBDYTimes = "0")
        {
            infor.TBContext = TBContext;
            infor.ZBDYTimes = ZBDYTimes;
            InitCultureUI(infor);
            infor.ZBInfor_Load(infor, EventArgs.Empty);
        }

        /// <summary>Adds the drawings (图纸, CADFile rows) of round i under the node: the second level, then each
        /// folder's rows (MotherXh its Realxh), tagged "CADFile★name★round★" (an address "CADFileUrl★…").</summary>
        protected virtual void BindTuZhiTree(object files, TreeNode node, int i)
        {
            foreach (DataRowView row in (DataView)files)
            {
                if (row["ZBDYTimes"].ToString() == i.ToString() && (node.Name.Length == 0 ? row["NodeDepth"].ToString() == "2" : row["MotherXh"].ToString() == node.Name))
                {
                    string name = row["RealName"].ToString();
                    TreeNode child = node.Nodes.Add(row["Realxh"].ToString(), string.IsNullOrEmpty(row["FileName"].ToString()) ? name : row["FileName"].ToString());
                    child.Tag = (row["IsUrl"].ToString() == "1" ? "CADFileUrl★" : "CADFile★") + name + "★" + i + "★";
                    BindTuZhiTree(files, child, i);
                }
            }
        }

        /// <summary>Sets the language of the labels.</summary>
        protected virtual void InitCultureUI()
        {
        }

        /// <summary>Shows only the given control of the content pane.</summary>
        void ShowInContent(Control control)
        {
            if (!panContent.Controls.Contains(control))
            {
                panContent.Controls.Add(control);
            }
            foreach (Control c in panContent.Controls)
            {
                c.Visible = c == control;
            }
        }

        /// <summary>Shows the evaluation method pane (the area's PBBF when it has one) in the content pane.</summary>
        protected void InitPBBFPanel()
        {
            if (pbbf == null)
            {
                Type area = TBContext.GetExtType("LorroLin.ViewZBFile.PBBF" + TBContext.BasicDB.SoftWareArea);
                pbbf = (area != null ? Activator.CreateInstance(area) : new LorroLin.ViewZBFile.PBBF()) as LorroLin.ViewZBFile.PBBF;
                pbbf.TopLevel = false;
                pbbf.FormBorderStyle = FormBorderStyle.None;
                pbbf.Dock = DockStyle.Fill;
                pbbf.TBContext = TBContext;
            }
            ShowInContent(pbbf);
        }

        /// <summary>Shows the download pane in the content pane.</summary>
        protected void InitDownLoadFile()
        {
            if (downLoadFile == null)
            {
                downLoadFile = new LorroLin.ViewZBFile.DownLoadFile { Dock = DockStyle.Fill };
            }
            ShowInContent(downLoadFile);
        }

        /// <summary>Shows the document pane for a file of fileType (see ComFunction.GetFileTypeByFileName);
        /// types 6 (drawing) and 8 (model) show the address url instead.</summary>
        protected void InitFileShowCtl(string fileType, string url)
        {
            if ((fileType == "6" || fileType == "8") && !string.IsNullOrEmpty(url))
            {
                if (webBrowserUrl == null)
                {
                    webBrowserUrl = new WebBrowser { Dock = DockStyle.Fill, ScriptErrorsSuppressed = true };
                }
                ShowInContent(webBrowserUrl);
                webBrowserUrl.Navigate(url);
                return;
            }
            ShowInContent(fileShowCtl);
        }

        /// <summary>Sets the language of the labels of one control (the view or its information pane).</summary>
        protected virtual void InitCultureUI(Control control)
        {
        }

        /// <summary>Shows what the chosen node stands for (a "kind★name★round" Tag), or the document whose path is its Tag.</summary>
        protected virtual void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            string path = e.Node?.Tag as string;
            if (path != null && path.Contains("★"))
            {
                ShowNodeTag(path);
                return;
            }
            if (!string.IsNullOrEmpty(path) && File.Exists(path))
            {
                fileShowCtl.ShowFile(path, false);
            }
        }

        protected virtual void btnImportDY_Click(object sender, EventArgs e)
        {
            toolbtnImportDY_Click(sender, e);
        }

        protected virtual void toolbtnImportDY_Click(object sender, EventArgs e)
        {
        }

        protected virtual void toolbtnExpZB_Click(object sender, EventArgs e)
        {
        }
    }

    /// <summary>Creates a new bid project from a tender file.</summary>
    public partial class frmNew : BaseForm
    {
        protected TextBox txtPrjName;
        protected TextBox txtDWName;
        protected TextBox txtSaveFile;
        protected ComboBox cboZBFilePath;
        protected Label lblSelectFile;
        protected Alvorio.Controls.EpButton btnNew;
        protected Button btnGetCerName;
        protected OpenFileDialog openFileDialog1 = new OpenFileDialog();
        /// <summary>The older areas' layout (030, 034, 035): the tender file box and its browse button, the project file
        /// dialog, the progress of the build (its bar, its text) and the thread that builds the project.</summary>
        protected TextBox txtFile = new TextBox { Name = "txtFile", Dock = DockStyle.Top };
        protected Alvorio.Controls.EpButton btnBrouse = new Alvorio.Controls.EpButton { Name = "btnBrouse", Text = "浏览", Dock = DockStyle.Top };
        protected ProgressBar pross = new ProgressBar { Name = "pross", Dock = DockStyle.Bottom, Visible = false };
        protected Label lblInfo = new Label { Name = "lblInfo", Dock = DockStyle.Bottom };
        protected System.Threading.Thread thd;
        /// <summary>The area's settings (the form's context's).</summary>
        protected BasicDB BasicDB => TBContext.BasicDB;

        public frmNew()
        {
            // The project's name and folder are those of the 新建工程 tab (its 选择保存位置 chooses the folder).
            txtPrjName = tbProjectNew.txtName;
            txtDWName = new TextBox { Name = "txtDWName", Dock = DockStyle.Top };
            txtSaveFile = tbProjectNew.txtPath;
            cboZBFilePath = new ComboBox { Name = "cboZBFilePath", Dock = DockStyle.Top };
            lblSelectFile = new Label { Name = "lblSelectFile", Dock = DockStyle.Top };
            btnNew = new Alvorio.Controls.EpButton { Name = "btnNew", Text = "新建", Dock = DockStyle.Bottom };
            btnGetCerName = new Button { Name = "btnGetCerName", Text = "读取证书", Dock = DockStyle.Bottom };
            mainPanel.Controls.AddRange(new Control[] { txtDWName, cboZBFilePath, lblSelectFile, btnBrouse, txtFile, btnGetCerName, btnNew, lblInfo, pross });
            AddProjectTabs();
            ClientSize = new Size(560, 480);
            btnBrouse.Click += (s, e) =>
            {
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    SelectZBFile(txtFile.Text = openFileDialog1.FileName);
                }
            };
            txtSaveFile.TextChanged += (s, e) => btnNew.Enabled = GetButtonState();
            Load += (s, e) => frmNew_Load(s, e);
            FormClosing += (s, e) => frmNew_FormClosing(s, e);
            btnNew.Click += (s, e) => btnNew_Click(s, e);
            btnGetCerName.Click += (s, e) => btnGetCerName_Click(s, e);
        }

        protected virtual void frmNew_Load(object sender, EventArgs e)
        {
            // The area's tender, clarification and prequalification files, as the areas' own Load (035, 061) set it.
            openFileDialog1.Filter = "招标文件、答疑文件、资审文件、资审澄清文件|*" + BasicDB.FileFilter + "ZF;*" + BasicDB.FileFilter + "CF;*" + BasicDB.FileFilter + "ZS;*" + BasicDB.FileFilter + "CS";
            RefreshControl();
        }

        protected virtual void frmNew_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>Marshals CreateFinish to the window's thread.</summary>
        public delegate void dlgCreateFinish(string FileName);

        /// <summary>The section chosen when the tender file holds several.</summary>
        protected int selMultiBDIndex;

        /// <summary>
        /// Creates the project: reads the chosen tender file (lblSelectFile, else cboZBFilePath), checks
        /// it, names the project file txtSaveFile\txtPrjName + the area's suffix and builds it.
        /// </summary>
        protected virtual void btnNew_Click(object sender, EventArgs e)
        {
            string zbPath = File.Exists(lblSelectFile.Text) ? lblSelectFile.Text : cboZBFilePath.Text;
            if (string.IsNullOrEmpty(zbPath) || !File.Exists(zbPath))
            {
                AlvorioWinLib.Common.MsgBox.ShowWarning("请选择招标或答疑文件!");
                return;
            }
            if (string.IsNullOrEmpty(txtPrjName.Text.Trim()))
            {
                AlvorioWinLib.Common.MsgBox.ShowWarning("投标工程文件名称未填写，请修改!");
                return;
            }
            if (string.IsNullOrEmpty(txtSaveFile.Text) || !Directory.Exists(txtSaveFile.Text))
            {
                AlvorioWinLib.Common.MsgBox.ShowWarning("请选择投标工程文件保存的路径或者所选目录不存在!");
                return;
            }
            if (!IfSelectBD())
            {
                AlvorioWinLib.Common.MsgBox.ShowWarning("请至少选择一个标段!");
                return;
            }
            TBContext.TBDW = txtDWName.Text;
            ZBFileInfo zbFile = ZBFileInfo.CreateInstance(TBContext.Area, "");
            zbFile.InitFormFile(zbPath);
            if (zbFile.MultBiaoDuanNo != null && zbFile.MultBiaoDuanNo.Length > 1)
            {
                zbFile.MultIndex = selMultiBDIndex;
            }
            zbFile.SeparateZBFile();
            if (!CheckExt(zbPath, zbFile))
            {
                GetButtonState(true);
                return;
            }
            string project = Path.Combine(txtSaveFile.Text, ComFunction.ReplaceFileName(txtPrjName.Text.Trim()) + TBContext.BasicDB.ExtendFileName);
            if (File.Exists(project) && !AlvorioWinLib.Common.MsgBox.ShowQuestionYesNo("目录下已存在相同文件，是否替换？"))
            {
                GetButtonState(true);
                return;
            }
            // An open project is saved and closed first: the new one is built in the folder it works in (as the areas' own 新建 do).
            frmHomeBase?.OpenFormByModuleCode("M_CloseProj", null);
            if (TBContext.OpenModel == TBContext.OCType.New)
            {
                TBContext.ZbFilePathName = zbPath;
            }
            GetButtonState(false);
            TBContext.InitProcessBar += TBContext_InitProcessBar;
            TBContext.DoProcess += TBContext_DoProcess;
            TBContext.FireInitProcessBar("新建工程", 0, 100, ProcessEventArgs.SowType.OnlyMessageText, false, "", null);
            DoCreateProject(new object[] { project, zbFile });
        }

        /// <summary>Builds the project file (parameters: its path, the read tender file), then opens it.</summary>
        protected virtual void DoCreateProject(object obj)
        {
            object[] args = (object[])obj;
            string project = (string)args[0];
            try
            {
                TBContext.ProjectFileInfo.CreateProject(project, (ZBFileInfo)args[1]);
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("新建工程失败", ex);
                TBContext.InitProcessBar -= TBContext_InitProcessBar;
                TBContext.DoProcess -= TBContext_DoProcess;
                GetButtonState(true);
                AlvorioWinLib.Common.MsgBox.ShowError("新建工程失败：" + ex.Message);
                return;
            }
            CreateFinish(project);
        }

        /// <summary>Area checks of the tender file before the project is made.</summary>
        protected virtual bool CheckExt(string zbFilePath, ZBFileInfo zbFile)
        {
            return true;
        }

        /// <summary>A section is chosen (tender files with one section always are).</summary>
        protected virtual bool IfSelectBD()
        {
            return selMultiBDIndex >= 0;
        }

        protected virtual void btnGetCerName_Click(object sender, EventArgs e)
        {
        }

        /// <summary>Called once the project file is written; opens it in the main window.</summary>
        protected virtual void CreateFinish(string FileName)
        {
            if (InvokeRequired)
            {
                Invoke(new dlgCreateFinish(CreateFinish), FileName);
                return;
            }
            DialogResult = DialogResult.OK;
            InsertQDZBFile();
            TBContext.InitProcessBar -= TBContext_InitProcessBar;
            TBContext.DoProcess -= TBContext_DoProcess;
            MainForm frm = new MainForm(FileName) { TBContext = TBContext, frmHomeBase = frmHomeBase };
            if (frm.OnPrepareOpen())
            {
                OpenNewFrm(frm, "");
            }
        }

        /// <summary>Shows the project's work area in the main window (alone when there is none).</summary>
        protected void OpenNewFrm(BaseForm frm, string menuText = "")
        {
            if (frmHomeBase != null)
            {
                frmHomeBase.OpenFormInTab(frm, string.IsNullOrEmpty(menuText) ? TBContext.GetOpenProjectTabName() : menuText);
            }
            else
            {
                frm.Show();
            }
        }

        /// <summary>Stores the tender bill with the new project.</summary>
        public virtual void InsertQDZBFile()
        {
        }

        /// <summary>Refreshes the inputs for the chosen tender file ("ZB": the project is named after its section number).</summary>
        public virtual void RefreshControl(string FileLx = "", string FilePath = "")
        {
            if (FileLx == "ZB" && File.Exists(FilePath))
            {
                txtPrjName.Text = ComFunction.ReadXmlFileElement(FilePath, "BiaoDuanNo");
            }
            btnNew.Enabled = GetButtonState();
        }

        /// <summary>The new button is enabled once a project name, tender file and folder are given.</summary>
        protected bool GetButtonState()
        {
            return txtPrjName.Text.Trim().Length > 0 && (lblSelectFile.Text.Length > 0 || cboZBFilePath.Text.Trim().Length > 0) && txtSaveFile.Text.Trim().Length > 0;
        }

        /// <summary>Enables or disables the new button (disabled while the project is made).</summary>
        protected void GetButtonState(bool enabled)
        {
            btnNew.Enabled = enabled;
        }

        /// <summary>Progress of the project creation.</summary>
        protected void TBContext_DoProcess(ProcessEventArgs e)
        {
            btnNew.Text = e.Message;
        }

        protected void TBContext_InitProcessBar(ProcessEventArgs e)
        {
            btnNew.Text = e.Title;
        }
    }

    /// <summary>Reads the member's credentials (company, staff, performance...) into the project.</summary>
    public class GetHuiYuanInfo : BaseForm
    {
        protected Label lblMsg;
        protected Label label1;
        /// <summary>The member's unit types to choose from (OneHyControl tiles or radio buttons).</summary>
        protected DSkinNewPanel panUserList;
        protected ProgressBar progressBar;
        protected Button btnOk;
        protected Button btnCancel;
        /// <summary>The close button as the areas' designers name it (the same button as btnCancel).</summary>
        protected Button btnClose;
        protected Label label2 = new Label { Name = "label2", Dock = DockStyle.Bottom, Height = 24 };
        /// <summary>Identity of the member: certificate serial, login name, dongle number.</summary>
        protected string CertSN = "";
        protected string LoginID = "";
        protected string BiaoShuDogNum = "";
        /// <summary>Index in panUserList of the first tile (set by NoHySelect).</summary>
        protected int firstIndex;

        public GetHuiYuanInfo()
        {
            lblMsg = new Label { Name = "lblMsg", Dock = DockStyle.Top, Height = 24 };
            label1 = new Label { Name = "label1", Dock = DockStyle.Top, Height = 24 };
            panUserList = new DSkinNewPanel { Name = "panUserList", Dock = DockStyle.Fill, AutoScroll = true };
            progressBar = new ProgressBar { Name = "progressBar", Dock = DockStyle.Bottom, Visible = false };
            btnOk = new Button { Name = "btnOk", Text = "获取", Dock = DockStyle.Bottom };
            btnCancel = new Button { Name = "btnCancel", Text = "返回", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
            btnClose = btnCancel;
            mainPanel.Controls.Add(label2);
            mainPanel.Controls.Add(panUserList);
            mainPanel.Controls.Add(progressBar);
            mainPanel.Controls.Add(btnOk);
            mainPanel.Controls.Add(btnCancel);
            mainPanel.Controls.Add(lblMsg);
            mainPanel.Controls.Add(label1);
            Load += (s, e) => GetHuiYuanInfo_Load(s, e);
            btnOk.Click += (s, e) => Do();
        }

        /// <summary>A unit type: its code and its name.</summary>
        public class DanWeiInfo : TorveRex.Bizlogic.Helper.DanWeiInfo
        {
        }

        /// <summary>
        /// Member-type codes returned by the registry service map to these names. Unlisted members
        /// take the previous value plus one, so 采购单位 is 12 and 施工单位 is 13 through 政府采购代理 at 21, and
        /// 单位B is 52.
        /// </summary>
        // 023's FenreVik.GetHuiYuanInfo.Sys_DanWeiType, moved up here: GetDanWeiInfo and the areas' forms use it.
        public enum Sys_DanWeiType
        {
            建设单位 = 11,
            采购单位,
            施工单位,
            监理单位,
            勘察单位,
            设计单位,
            供应商,
            招标代理,
            项目管理,
            园林单位,
            政府采购代理,
            拍卖代理 = 33,
            咨询 = 42,
            单位A = 51,
            单位B,
            土地拍卖 = 44,
            房建及市政施工单位 = 131,
            交通施工单位,
            水利施工单位,
            专家 = 59
        }

        /// <summary>Unit type from "code|name", or from a bare code named through Sys_DanWeiType.</summary>
        public DanWeiInfo GetDanWeiInfo(string val)
        {
            DanWeiInfo info = new DanWeiInfo();
            if (val.Contains("|"))
            {
                info.DanWeiType = val.Split('|')[0];
                info.DanWeiDescription = val.Split('|')[1];
            }
            else
            {
                info.DanWeiType = val;
                info.DanWeiDescription = ((Sys_DanWeiType)int.Parse(val)).ToString();
            }
            return info;
        }

        /// <summary>Argument list of the member service method funName; null = none configured, the caller's default order is sent.</summary>
        public virtual string[] GetWebServiceParams(string funName, string sign, string danWeiType)
        {
            return null;
        }

        /// <summary>True when no tile in panUserList is selected; firstIndex is then the first tile's index.</summary>
        protected bool NoHySelect()
        {
            bool first = true;
            for (int i = 0; i < panUserList.Controls.Count; i++)
            {
                OneHyControl one = panUserList.Controls[i] as OneHyControl;
                if (one == null)
                {
                    continue;
                }
                if (one.IsSelected)
                {
                    return false;
                }
                if (first)
                {
                    firstIndex = i;
                    first = false;
                }
            }
            return !first;
        }

        /// <summary>Selects the clicked tile and clears the others.</summary>
        protected virtual void Onehy_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                SelectHy(((Control)sender).Name);
            }
        }

        /// <summary>A click on a tile's name selects the tile.</summary>
        protected virtual void OnehyName_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                SelectHy(((Control)sender).Parent.Name);
            }
        }

        private void SelectHy(string name)
        {
            foreach (Control control in panUserList.Controls)
            {
                if (control is OneHyControl one)
                {
                    one.IsSelected = control.Name == name;
                }
            }
        }

        /// <summary>Enables or disables the inputs while the reading runs.</summary>
        protected void SetViewStatus(bool enabled)
        {
            btnOk.Enabled = enabled;
            btnCancel.Enabled = enabled;
            panUserList.Enabled = enabled;
        }

        /// <summary>Progress of the reading: message and bar position.</summary>
        protected void TBContext_DoProcess(string message, int minimum, int maximum, int value)
        {
            if (!string.IsNullOrEmpty(message))
            {
                lblMsg.Text = message;
            }
            progressBar.Minimum = minimum;
            progressBar.Maximum = maximum;
            progressBar.Value = Math.Max(minimum, Math.Min(maximum, value));
        }

        public virtual void GetHuiYuanInfo_Load(object sender, EventArgs e)
        {
        }

        /// <summary>Reads everything.</summary>
        protected virtual void Do()
        {
        }

        /// <summary>Progress of the reading.</summary>
        protected void TBContext_DoProcess(object sender, ProcessEventArgs e)
        {
            lblMsg.Text = e.Message;
        }

        /// <summary>
        /// The rows of table (matching where) the user had chosen (IsChoose), each as its cols values
        /// joined by ",", e.g. "guid,名称": read before the table is refreshed so the choices survive.
        /// </summary>
        protected ArrayList GetIsChooseGuidlst(string table, string cols, string where, Alvorio.Data.DB db)
        {
            return GetIsChooseGuidlst(table, cols, where, null, db);
        }

        protected ArrayList GetIsChooseGuidlst(string table, string cols, string where, object param, Alvorio.Data.DB db)
        {
            ArrayList list = new ArrayList();
            DataView dv = db.ExecuteDataView("select " + cols + " from " + table + " where IsChoose=true and (" + where + ")", param);
            foreach (DataRowView row in dv)
            {
                string[] values = new string[dv.Table.Columns.Count];
                for (int i = 0; i < values.Length; i++)
                {
                    values[i] = row[i]?.ToString();
                }
                list.Add(string.Join(",", values));
            }
            return list;
        }

        /// <summary>Copies into row the values the user kept in the old row with the same key that row leaves empty.</summary>
        protected void GetDBValue(DataView oldRows, string key, DataRow row)
        {
            foreach (DataRowView old in oldRows)
            {
                if (old[key]?.ToString() != row[key]?.ToString())
                {
                    continue;
                }
                foreach (DataColumn col in row.Table.Columns)
                {
                    if (oldRows.Table.Columns.Contains(col.ColumnName) && (row.IsNull(col) || row[col].ToString().Length == 0) && !old.Row.IsNull(col.ColumnName))
                    {
                        row[col] = old[col.ColumnName];
                    }
                }
                return;
            }
        }

        /// <summary>Inner text of the first node at xpath under node ("" when absent).</summary>
        protected string GetNodeValue(XmlNode node, string xpath)
        {
            XmlNode hit = node?.SelectSingleNode(xpath);
            return hit == null ? string.Empty : hit.InnerText;
        }

        protected virtual void QyAQSCInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, Alvorio.Data.DB db) { }
        protected virtual void QyCaiWuInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, Alvorio.Data.DB db) { }
        protected virtual void QyHuiYuanZiLiaoEx(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, Alvorio.Data.DB db) { }
        protected virtual void QyQiTaInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, Alvorio.Data.DB db) { }
        protected virtual void QyQiTaZhengMingInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, Alvorio.Data.DB db) { }
        protected virtual void QyRyListInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, Alvorio.Data.DB db, string myType = "") { }
        protected virtual void QySuSongInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, Alvorio.Data.DB db) { }
        protected virtual void QyXinYongInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, Alvorio.Data.DB db) { }
        protected virtual void QyXinYuInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, Alvorio.Data.DB db) { }
        protected virtual void QyYeJiInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, string MyType, Alvorio.Data.DB db) { }
        protected virtual void QyYeJiInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, string MyType, Alvorio.Data.DB db, bool isBlockChain) { QyYeJiInfo(xdoc, strCurrDWGuid, strCurrDWName, MyType, db); }
        protected virtual void QyZCZJSInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, Alvorio.Data.DB db) { }
        protected virtual void QyZJLZGInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, Alvorio.Data.DB db) { }
        protected virtual void QyZaiJianXMInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, Alvorio.Data.DB db) { }
        public virtual void QyPMListInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, Alvorio.Data.DB db, string myType = "") { }
        protected virtual void QyOtherInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, Alvorio.Data.DB db) { }
        /// <summary>Reads the project information kept beside the member data (per area).</summary>
        protected virtual void GetExtProjectInfor(string strVolidata) { }
        /// <summary>Keeps a copy of the member data read at serverTime (per area).</summary>
        protected virtual void BackUpHuiYuanInfo(XmlDocument xdoc, DateTime serverTime = default(DateTime)) { }
        /// <summary>The member's block-chain records (per area; none here).</summary>
        protected virtual XmlDocument GetBlockChainResponse(string unitOrgNum) { return new XmlDocument(); }
    }

    /// <summary>Shows one PDF.</summary>
    public class frmViewPDF : BaseForm
    {
        protected FileShowCtl fileShowCtl1;
        /// <summary>The notice above the document (LabInfo), the signing prompt and the CA help link (shown when sealing).</summary>
        public Label lblInfo = new Label { Name = "lblInfo", Dock = DockStyle.Top, Height = 36 };
        public Label lblPrompt = new Label { Name = "lblPrompt", Dock = DockStyle.Top, Height = 24, Text = "请严格按照招标文件要求进行签章。" };
        public LinkLabel lblCAhelp = new LinkLabel { Name = "lblCAhelp", Dock = DockStyle.Top, Height = 24, Text = "CA帮助" };

        /// <summary>The PDF shown.</summary>
        public string PDFPath { get; set; }

        /// <summary>The PDF shown, as the areas name it (the same as PDFPath).</summary>
        public string FilePath { get { return PDFPath; } set { PDFPath = value; } }

        /// <summary>The notice shown above the document.</summary>
        public string LabInfo { get { return lblInfo.Text; } set { lblInfo.Text = value; } }

        /// <summary>Whether the viewer works on a copy of the file.</summary>
        public bool IsCopyNew { get; set; }

        /// <summary>The node's catalog, and whether the file is opened for sealing (viewer mode 7, else 6).</summary>
        public string OpenFileCatalog { get { return FileCatalog; } set { FileCatalog = value; } }
        public bool IsQianZhang { get; set; }

        /// <summary>The document pane, as the signing callers name it.</summary>
        public FileShowCtl basePdf1 { get { return fileShowCtl1; } }

        /// <summary>A seal was placed on / removed from the file.</summary>
        public event EventHandler<EventArgs> AfterSign;
        public event EventHandler<EventArgs> AfterDelSign;

        public frmViewPDF()
        {
            fileShowCtl1 = new FileShowCtl { Name = "fileShowCtl1", Dock = DockStyle.Fill };
            fileShowCtl1.AfterSign += (s, e) => AfterSign?.Invoke(this, e);
            fileShowCtl1.AfterDelSign += (s, e) => AfterDelSign?.Invoke(this, e);
            mainPanel.Controls.Add(fileShowCtl1);
            mainPanel.Controls.Add(lblCAhelp);
            mainPanel.Controls.Add(lblPrompt);
            mainPanel.Controls.Add(lblInfo);
            // The size the areas' signing window opens at (023's SignfrmViewPDF).
            ClientSize = new Size(1000, 700);
            Shown += (s, e) => frmViewPDF_Shown(s, e);
        }

        protected virtual void frmViewPDF_Shown(object sender, EventArgs e)
        {
            // The signing prompt and the CA help are for sealing; a preview shows neither.
            lblPrompt.Visible = lblCAhelp.Visible = IsQianZhang;
            fileShowCtl1.PDFViewMode = IsQianZhang ? 7 : 6;
            fileShowCtl1.ShowFile(PDFPath, IsCopyNew);
        }
    }

    /// <summary>
    /// The project work area module (opened from the home desk as "LorroLin.MainForm"): the open project's
    /// nodes on the left (the area's modules and the bid's parts, TBFileForm), the chosen node's form in the rest.
    /// </summary>
    public class MainForm : BaseForm
    {
        /// <summary>The project file the work area opens.</summary>
        public string ProjectFile { get; set; }

        /// <summary>The project was just created (its area then skips the opening progress).</summary>
        public bool IfNewPrj { get; set; } = true;

        /// <summary>The project's nodes; each Tag is { name, catalog, display type }.</summary>
        protected TreeView tvNodes = new TreeView { Name = "tvNodes", Dock = DockStyle.Left, Width = 240, HideSelection = false };
        /// <summary>Holds the chosen node's form.</summary>
        protected Panel panNode = new Panel { Name = "panNode", Dock = DockStyle.Fill };
        /// <summary>The form of the chosen node (null when its type has none).</summary>
        protected BaseForm nodeForm;

        public MainForm()
        {
            mainPanel.Controls.Add(panNode);
            mainPanel.Controls.Add(tvNodes);
            tvNodes.AfterSelect += (s, e) => ShowNode(e.Node?.Tag as string[]);
        }

        public MainForm(string FileName) : this()
        {
            ProjectFile = FileName;
        }

        /// <summary>Opens the project file (asked for when none is given); false (the work area is not shown) when none is chosen or it cannot be read.</summary>
        public override bool OnPrepareOpen()
        {
            if (string.IsNullOrEmpty(ProjectFile))
            {
                OpenFileDialog ofd = new OpenFileDialog { Title = "打开工程", Filter = "投标工程文件(*" + TBContext.BasicDB.ExtendFileName + ")|*" + TBContext.BasicDB.ExtendFileName };
                ProjectFile = OpenFileDialogMock(ofd).FileName;
                if (string.IsNullOrEmpty(ProjectFile))
                {
                    return false;
                }
            }
            // 打开工程 while a project is open: opening empties the folder that project works in, so it
            // is saved and closed first, as 关闭工程 does (it stays open when its work area refuses).
            if (moduleItem != null && TBContext.IsOpened)
            {
                frmHomeBase.OpenFormByModuleCode("M_CloseProj");
                if (TBContext.IsOpened)
                {
                    return false;
                }
            }
            bool opened = false;
            try
            {
                opened = TBContext.ProjectFileInfo.OpenProject(ProjectFile, IfNewPrj);
            }
            catch (Exception ex)
            {
                // The areas' OpenProject throw for a file they cannot unpack (文件已经损坏!).
                Golobal.Log.Error("打开工程文件失败", ex);
            }
            if (!opened)
            {
                AlvorioWinLib.Common.MsgBox.ShowError("打开工程文件失败！");
                return false;
            }
            Text = TBContext.GetOpenProjectTabName();
            return true;
        }

        /// <summary>Lists the nodes: 查看招标文件 (-104), the bid's parts by catalog, 生成投标文件 (-100).</summary>
        public override void ShowLoad()
        {
            tvNodes.Nodes.Clear();
            AddNode("查看招标文件", "", "-104");
            foreach (DataRowView row in TBContext.ProjectFileInfo.GetTBFileForm())
            {
                AddNode(row["FileName"].ToString(), row["FileCatalog"].ToString(), row["DisplayType"].ToString());
            }
            AddNode("生成投标文件", "", "-100");
        }

        /// <summary>Lists a node; a module node (catalog "") only when the area registers its form.</summary>
        void AddNode(string name, string catalog, string displayType)
        {
            if (catalog.Length == 0 && !TBContext.FormTypelst.ContainsKey(displayType))
            {
                return;
            }
            tvNodes.Nodes.Add(new TreeNode(name) { Tag = new[] { name, catalog, displayType } });
        }

        /// <summary>Shows the form registered for the node's display type in the work area (nothing when none is).</summary>
        protected virtual void ShowNode(string[] node)
        {
            if (nodeForm != null && !nodeForm.OnPrepareClose())
            {
                return;
            }
            panNode.Controls.Clear();
            nodeForm?.ControlDispose();
            nodeForm = null;
            Type type;
            if (node == null || !TBContext.FormTypelst.TryGetValue(node[2], out type) || !typeof(BaseForm).IsAssignableFrom(type))
            {
                return;
            }
            nodeForm = (BaseForm)Activator.CreateInstance(type);
            nodeForm.TBContext = TBContext;
            nodeForm.frmHomeBase = frmHomeBase;
            nodeForm.OpenNodeName = node[0];
            nodeForm.FileCatalog = node[1];
            nodeForm.DisplayType = node[2];
            if (!nodeForm.OnPrepareOpen())
            {
                nodeForm = null;
                return;
            }
            panNode.Controls.Add(nodeForm.GetMailPanel());
            nodeForm.ShowLoad();
        }

        /// <summary>The chosen node's form may keep the work area open (e.g. unsaved work).</summary>
        public override bool OnPrepareClose()
        {
            return nodeForm == null || nodeForm.OnPrepareClose();
        }
    }

    /// <summary>Progress window of a long job (title, message, bar).</summary>
    public class frmProcess : Form
    {
        private readonly Label lblTitle = new Label { Dock = DockStyle.Top, Height = 24 };
        private readonly Label lblMessage = new Label { Dock = DockStyle.Top, Height = 24 };
        private readonly Label lblBatch = new Label { Dock = DockStyle.Top, Height = 24 };
        private readonly ProgressBar bar = new ProgressBar { Dock = DockStyle.Top };
        private decimal minimum;
        private decimal maximum = 100;
        private decimal current;

        public frmProcess()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            Size = new Size(420, 150);
            Controls.Add(bar);
            Controls.Add(lblBatch);
            Controls.Add(lblMessage);
            Controls.Add(lblTitle);
        }

        public string themeType { get; set; }

        public string Title { get { return lblTitle.Text; } set { lblTitle.Text = value; Text = value; } }

        public string Message { get { return lblMessage.Text; } set { lblMessage.Text = value; } }

        public string BatchMessage { get { return lblBatch.Text; } set { lblBatch.Text = value; } }

        public bool IsShowCloseBox { get { return ControlBox; } set { ControlBox = value; } }

        public ProgressBarStyle Style { get { return bar.Style; } set { bar.Style = value; } }

        public decimal Minimum { get { return minimum; } set { minimum = value; UpdateBar(); } }

        public decimal Maximum { get { return maximum; } set { maximum = value; UpdateBar(); } }

        public decimal CurrentValue { get { return current; } set { current = value; UpdateBar(); } }

        /// <summary>Shows the current value as a percentage of minimum..maximum.</summary>
        private void UpdateBar()
        {
            decimal span = maximum - minimum;
            int pct = span <= 0 ? 0 : (int)((current - minimum) * 100 / span);
            bar.Value = Math.Max(0, Math.Min(100, pct));
        }
    }

    /// <summary>A "working…" mask laid over the main window.</summary>
    public class frmProcessIndicator : Form
    {
        private readonly Label lblMessage = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };

        public frmProcessIndicator()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Opacity = 0.6;
            Controls.Add(lblMessage);
        }

        /// <summary>The window the mask covers.</summary>
        public Form ParentFrm { get; set; }

        public string Message { get { return lblMessage.Text; } set { lblMessage.Text = value; } }

        /// <summary>Hides the "working" text: the mask only dims the window.</summary>
        public bool HideProcess { get { return !lblMessage.Visible; } set { lblMessage.Visible = !value; } }

        protected override void OnShown(EventArgs e)
        {
            if (ParentFrm != null)
            {
                Bounds = ParentFrm.Bounds;
                // A dialog open over the window stays above the mask (frmAbout shows the mask from its Load).
                BeginInvoke((MethodInvoker)delegate
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        if (form.Modal) form.BringToFront();
                    }
                });
            }
            base.OnShown(e);
        }
    }

    /// <summary>The home page's tip picture window.</summary>
    public class HomePageTip : Form
    {
        public HomePageTip()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            BackgroundImageLayout = ImageLayout.Stretch;
            Click += (s, e) => Close();
        }

        public Form ParentFrm { get; set; }
    }
}

namespace LorroLin.ViewZBFile
{
    /// <summary>Compares a clarification file (答疑文件) with the bid's files: list of changed nodes.</summary>
    public class DYFileCompare : BaseForm
    {
        protected DataGridView dgvList;
        protected FileShowCtl fileShowCtl1;
        protected TreeView tvwExcel;
        /// <summary>The clarification file (答疑文件) being compared (set by the view that opens the comparison).</summary>
        public ZBFileInfo dyFileInfo;
        /// <summary>The compare result: FileCatalog, RealName, DisplayType, Change, Checked (the areas:
        /// ChangeDesc, NeedChange); read by the view that imports the clarification.</summary>
        public DataTable tbfilelst = new DataTable();
        /// <summary>The areas' result grid: FileCatalog, RealName, ChangeDesc and the NeedChange check box (column 3).</summary>
        protected DataGridView dataGridView1;
        /// <summary>The changed nodes as the area plug-ins list them (their own columns), shown in gridChange.</summary>
        protected DataTable dt = new DataTable();
        protected DataGridView gridChange;
        protected TorveRex.Bizlogic.Common.ICommonable _common;

        /// <summary>Windows mouse input (user32): the plug-ins scroll the tree with it.</summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        protected static extern void mouse_event(int dwFlags, int dx, int dy, int dwData, int dwExtraInfo);

        public DYFileCompare()
        {
            _common = this;
            gridChange = new DataGridView { Name = "gridChange", Dock = DockStyle.Bottom, Height = 200, AllowUserToAddRows = false, ReadOnly = true };
            mainPanel.Controls.Add(gridChange);
            dgvList = new DataGridView { Name = "dgvList", Dock = DockStyle.Fill, AllowUserToAddRows = false };
            dataGridView1 = new DataGridView { Name = "dataGridView1", Dock = DockStyle.Fill, AllowUserToAddRows = false, AutoGenerateColumns = false };
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn { Name = "FileCatalog", DataPropertyName = "FileCatalog", HeaderText = "目录", ReadOnly = true });
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn { Name = "RealName", DataPropertyName = "RealName", HeaderText = "名称", ReadOnly = true });
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn { Name = "ChangeDesc", DataPropertyName = "ChangeDesc", HeaderText = "变化", ReadOnly = true });
            dataGridView1.Columns.Add(new DataGridViewCheckBoxColumn { Name = "NeedChange", DataPropertyName = "NeedChange", HeaderText = "更新" });
            mainPanel.Controls.Add(dataGridView1);
            fileShowCtl1 = new FileShowCtl { Name = "fileShowCtl1", Dock = DockStyle.Right, Width = 400 };
            tvwExcel = new TreeView { Name = "tvwExcel", Dock = DockStyle.Left, LabelEdit = true };
            tvwExcel.AfterLabelEdit += (s, e) => tvwExcel_AfterLabelEdit(s, e);
            ToolStripMenuItem tsmExport = new ToolStripMenuItem("导出");
            tsmExport.Click += (s, e) => tsmExport_Click(s, e);
            dgvList.ContextMenuStrip = new ContextMenuStrip();
            dgvList.ContextMenuStrip.Items.Add(tsmExport);
            mainPanel.Controls.Add(dgvList);
            mainPanel.Controls.Add(fileShowCtl1);
            mainPanel.Controls.Add(tvwExcel);
            Load += (s, e) => DYFileCompare_Load(s, e);
        }

        public virtual void DYFileCompare_Load(object sender, EventArgs e)
        {
            InitGridColumns();
            dgvList.DataSource = tbfilelst;
            AfterBindGrid();
        }

        /// <summary>Sets up the columns of the result table.</summary>
        protected virtual void InitGridColumns()
        {
            if (tbfilelst.Columns.Count == 0)
            {
                tbfilelst.Columns.Add("FileCatalog");
                tbfilelst.Columns.Add("RealName");
                tbfilelst.Columns.Add("DisplayType");
                tbfilelst.Columns.Add("Change");
                tbfilelst.Columns.Add("Checked", typeof(bool));
            }
        }

        /// <summary>Adds one row of values to the table.</summary>
        protected void AddValueToDT(DataTable dt, params object[] values)
        {
            dt.Rows.Add(values);
        }

        protected virtual void AfterBindGrid()
        {
            ChangeChkState();
        }

        /// <summary>Rows that need no change cannot be chosen.</summary>
        protected virtual void ChangeChkState()
        {
        }

        protected virtual void tsmExport_Click(object sender, EventArgs e)
        {
        }

        public virtual void tvwExcel_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
        }

        /// <summary>Switches between the file pages of the comparison.</summary>
        protected virtual void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
    }

    /// <summary>Shows the evaluation method (评标办法) of the tender file.</summary>
    public partial class PBBF : BaseForm
    {
        protected WebBrowser webBrowser1;
        /// <summary>Name of the evaluation method.</summary>
        protected Label lblpbbf;
        /// <summary>Pass rates of the economic, technical, overall and other reviews (two per review).</summary>
        protected Label lbljjb11, lbljjb21, lbljsb11, lbljsb21, lblzhb11, lblzhb21, lblqt11, lblqt21;
        /// <summary>Pages: tabControl1 the rejection clauses and preliminary review (tabPage1-3),
        /// tabControl2 the detailed reviews (tabPage4 economic ... tabPage7 other).</summary>
        protected Alvorio.CtlSkin.EpTabControl tabControl1, tabControl2;
        protected TabPage tabPage1, tabPage2, tabPage3, tabPage4, tabPage5, tabPage6, tabPage7;
        /// <summary>Rejection clauses, preliminary review, economic, technical, overall and other scoring items.</summary>
        protected Alvorio.CtlSkin.EpDataGridView fbtkList, cbpslist, ecoxxps, jsbxxps, zhbfxxps, qtpfxxps;
        /// <summary>The "view" image columns of the lists.</summary>
        protected DataGridViewImageColumn Column1, Column2, Column3, Column4, colView1;

        public string PBBFName { get; set; }

        public PBBF()
        {
            InitializeComponent();
        }

        /// <summary>Builds the pages and lists (again, when an area's constructor calls it).</summary>
        protected void InitializeComponent()
        {
            mainPanel.Controls.Clear();
            webBrowser1 = new WebBrowser { Name = "webBrowser1", Dock = DockStyle.Fill, Visible = false };
            lblpbbf = new Label { Name = "lblpbbf", Dock = DockStyle.Top, Height = 28 };
            Label[] rates = { lbljjb11 = new Label(), lbljjb21 = new Label(), lbljsb11 = new Label(), lbljsb21 = new Label(), lblzhb11 = new Label(), lblzhb21 = new Label(), lblqt11 = new Label(), lblqt21 = new Label() };
            tabControl1 = new Alvorio.CtlSkin.EpTabControl { Name = "tabControl1", Dock = DockStyle.Top, Height = 240 };
            tabControl2 = new Alvorio.CtlSkin.EpTabControl { Name = "tabControl2", Dock = DockStyle.Fill };
            Column1 = new DataGridViewImageColumn { Name = "Column1" };
            Column2 = new DataGridViewImageColumn { Name = "Column2" };
            Column3 = new DataGridViewImageColumn { Name = "Column3" };
            Column4 = new DataGridViewImageColumn { Name = "Column4" };
            colView1 = new DataGridViewImageColumn { Name = "colView1" };
            tabPage1 = Page("tabPage1", "否决条款", fbtkList = Grid("fbtkList", Column1));
            tabPage2 = Page("tabPage2", "初步评审", cbpslist = Grid("cbpslist", colView1));
            AddPSTypeList();
            tabPage3 = new TabPage("其他") { Name = "tabPage3" };
            tabPage4 = Page("tabPage4", "经济标评审", ecoxxps = Grid("ecoxxps", Column2));
            tabPage5 = Page("tabPage5", "技术标评审", jsbxxps = Grid("jsbxxps", Column3));
            tabPage6 = Page("tabPage6", "综合标评审", zhbfxxps = Grid("zhbfxxps", Column4));
            tabPage7 = Page("tabPage7", "其他评审", qtpfxxps = Grid("qtpfxxps", null));
            tabControl1.TabPages.AddRange(new[] { tabPage1, tabPage2, tabPage3 });
            tabControl2.TabPages.AddRange(new[] { tabPage4, tabPage5, tabPage6, tabPage7 });
            FlowLayoutPanel rateBar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 24 };
            rateBar.Controls.AddRange(rates);
            rateBar.Controls.AddRange(new Control[] { lbljjb3, lbljjb31, lbljsb3, lbljsb31, lblzhb3, lblzhb31, lblqt3, lblqt31 });
            mainPanel.Controls.Add(tabControl2);
            mainPanel.Controls.Add(rateBar);
            mainPanel.Controls.Add(tabControl1);
            mainPanel.Controls.Add(lblpbbf);
            mainPanel.Controls.Add(webBrowser1);
        }

        static TabPage Page(string name, string text, Control content)
        {
            TabPage page = new TabPage(text) { Name = name };
            page.Controls.Add(content);
            return page;
        }

        static Alvorio.CtlSkin.EpDataGridView Grid(string name, DataGridViewImageColumn view)
        {
            Alvorio.CtlSkin.EpDataGridView grid = new Alvorio.CtlSkin.EpDataGridView { Name = name, Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
            if (view != null)
            {
                grid.Columns.Add(view);
            }
            return grid;
        }

        /// <summary>
        /// Loads the evaluation method (PFMethod) of the tender XML: its name, the pass rates and one
        /// list per review (each row the attributes of an item).
        /// </summary>
        public virtual void InitData(string XMLPath)
        {
            if (!File.Exists(XMLPath))
            {
                return;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(XMLPath);
            XmlNode set = doc.SelectSingleNode("/XiangMuInfo/BiaoShu/PFMethod/PBBFSet");
            PBBFName = GetNodeAttribValue(set, "PBBFName", "");
            lblpbbf.Text = ChangePBBFData(string.IsNullOrEmpty(PBBFName) ? GetNodeAttribValue(set, "PBBFCode", "") : PBBFName);
            lbljjb11.Text = GetNodeAttribValue(set, "EconPassRate", "");
            lbljjb21.Text = GetNodeAttribValue(set, "EconAllPassRate", "");
            lbljsb11.Text = GetNodeAttribValue(set, "TechPassRate", "");
            lbljsb21.Text = GetNodeAttribValue(set, "TechAllPassRate", "");
            lblzhb11.Text = GetNodeAttribValue(set, "ZhPassRate", "");
            lblzhb21.Text = GetNodeAttribValue(set, "ZhAllPassRate", "");
            lblqt11.Text = GetNodeAttribValue(set, "QTPassRate", "");
            lblqt21.Text = GetNodeAttribValue(set, "QTAllPassRate", "");
            fbtkList.DataSource = Items(doc, "/XiangMuInfo/BiaoShu/PFMethod/FBTK/*");
            cbpslist.DataSource = Items(doc, "/XiangMuInfo/BiaoShu/PFMethod/CBPS");
            ecoxxps.DataSource = Items(doc, "/XiangMuInfo/BiaoShu/PFMethod/XXPS/EconomicPS/*");
            jsbxxps.DataSource = Items(doc, "/XiangMuInfo/BiaoShu/PFMethod/XXPS/TechPS/*");
            zhbfxxps.DataSource = Items(doc, "/XiangMuInfo/BiaoShu/PFMethod/XXPS/ZHPS/*");
            qtpfxxps.DataSource = Items(doc, "/XiangMuInfo/BiaoShu/PFMethod/XXPS/QTPS/*");
        }

        /// <summary>Shows the evaluation method of the tender XML (called by the file view).</summary>
        public void ViewPBBF(string filePath)
        {
            InitData(filePath);
        }

        /// <summary>The attributes of the nodes at xpath, one row each (Remark through GetNodeAttribValue).</summary>
        protected DataTable Items(XmlDocument doc, string xpath)
        {
            DataTable table = new DataTable();
            foreach (XmlNode node in doc.SelectNodes(xpath))
            {
                DataRow row = table.NewRow();
                foreach (XmlAttribute attr in node.Attributes)
                {
                    if (!table.Columns.Contains(attr.Name))
                    {
                        table.Columns.Add(attr.Name);
                    }
                    row[attr.Name] = attr.Name == "Remark" ? GetNodeAttribValue(node, "Remark", "") : attr.Value;
                }
                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>Turns the stored name into what is shown.</summary>
        protected virtual string ChangePBBFData(string OldData)
        {
            return OldData;
        }

        protected virtual string GetNodeAttribValue(XmlNode node, string AttribName, string DefaultValue = "")
        {
            XmlAttribute attr = node?.Attributes?[AttribName];
            return attr == null ? DefaultValue : attr.Value;
        }
    }

    /// <summary>Shows the tender's basic information.</summary>
    public class ZBInfor : BaseForm
    {
        /// <summary>The information as a list (area variants).</summary>
        public DataGridView dgvList;
        /// <summary>Caption (lblH*) and value labels of the tender's facts.</summary>
        protected Label lblHBDNo, lblBDNo, lblHBDName, lblBDName, lblHZBDL, lblZBDL, lblHJSDW, lblJSDW,
            lblHFBName, lblFBName, lblHFBCode, lblFBCode, lblPrjectPathH, lblPrjectPath;
        protected Panel pnlZW;
        protected DSkinToolTip dSkinToolTip1 = new DSkinToolTip();
        /// <summary>The clarification round shown ("0" the tender itself).</summary>
        public string ZBDYTimes { get; set; } = "0";

        public ZBInfor()
        {
            dgvList = new DataGridView { Name = "dgvList", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 2, AutoSize = true };
            Label[] pairs =
            {
                lblHBDNo = NewLabel("lblHBDNo", "标段编号："), lblBDNo = NewLabel("lblBDNo", ""),
                lblHBDName = NewLabel("lblHBDName", "标段名称："), lblBDName = NewLabel("lblBDName", ""),
                lblHZBDL = NewLabel("lblHZBDL", "招标代理："), lblZBDL = NewLabel("lblZBDL", ""),
                lblHJSDW = NewLabel("lblHJSDW", "建设单位："), lblJSDW = NewLabel("lblJSDW", ""),
                lblHFBName = NewLabel("lblHFBName", "范本名称："), lblFBName = NewLabel("lblFBName", ""),
                lblHFBCode = NewLabel("lblHFBCode", "范本编号："), lblFBCode = NewLabel("lblFBCode", ""),
                lblPrjectPathH = NewLabel("lblPrjectPathH", "工程路径："), lblPrjectPath = NewLabel("lblPrjectPath", ""),
            };
            table.Controls.AddRange(pairs);
            pnlZW = new Panel { Name = "pnlZW", Dock = DockStyle.Bottom, Visible = false };
            mainPanel.Controls.Add(dgvList);
            mainPanel.Controls.Add(table);
            mainPanel.Controls.Add(pnlZW);
            Load += (s, e) => ZBInfor_Load(s, e);
        }

        private static Label NewLabel(string name, string text)
        {
            return new Label { Name = name, Text = text, AutoSize = true };
        }

        /// <summary>Shows the open project's record (ProjectInfor) and its file, as 061's own layout fills the same labels.</summary>
        public virtual void ZBInfor_Load(object sender, EventArgs e)
        {
            if (TBContext == null)
            {
                return;
            }
            TorveRex.Bizlogic.Entities.ProjectInfor project = TBContext.ProjectFileInfo.CurrentProject;
            lblBDNo.Text = project.GCBH;
            lblBDName.Text = project.GCMC;
            lblZBDL.Text = project.ZBDL;
            lblJSDW.Text = project.JSDW;
            lblFBName.Text = project.UseZBTempName;
            lblFBCode.Text = project.UseZBTempCode;
            lblPrjectPath.Text = TBContext.ProjectFilePathName;
        }
    }
}

namespace LorroLin.ExpFile
{
    /// <summary>Exports the tender file or clarification file of the project (module M_ExpZBFile).</summary>
    public class ZBFileExp : IRunner
    {
        protected TorveRex.Bizlogic.Common.ICommonable _common = new BaseForm();

        public TBContext TBContext { get; set; }

        public virtual void RunModule(params object[] parameters)
        {
            ExpZBORDYFile("ZB");
        }

        /// <summary>Exports the file of the type ("ZB" tender, "DY" clarification).</summary>
        public virtual void ExpZBORDYFile(string FileType)
        {
        }
    }

    /// <summary>Exports the tender bill (module M_ExpQD).</summary>
    public class ZBQDExp : IRunner
    {
        protected TorveRex.Bizlogic.Common.ICommonable _common = new BaseForm();

        public TBContext TBContext { get; set; }

        public virtual void RunModule(params object[] parameters)
        {
            InsertQDZBFile();
        }

        /// <summary>
        /// Exports the tender's bill document as the tender holds it (file type 102, the latest round)
        /// to a folder the user chooses: the export of a bill that is no plain JingJiBiao XML.
        /// </summary>
        protected virtual void InsertQDZBFile()
        {
            int times = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
            string name;
            byte[] bill = TBContext.ProjectFileInfo.GetFileByFileType("102", out name, times);
            if (bill == null || bill.Length == 0)
            {
                AlvorioWinLib.Common.MsgBox.ShowWarning("清单文件不存在");
                return;
            }
            using (FolderBrowserDialog dlg = new FolderBrowserDialog { Description = "请选择您要导出清单文件的位置：" })
            {
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                File.WriteAllBytes(Path.Combine(dlg.SelectedPath, name), bill);
                AlvorioWinLib.Common.MsgBox.ShowInformation("导出成功！");
            }
        }
    }
}
