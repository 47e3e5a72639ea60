/*
 * A WinForms user control that opens a tender, guarantee or bid package and lets the user browse
 * its contents and export it. On Load, LoadInfoByFilePath picks a branch from the file extension,
 * unpacks the file into a fresh temporary folder, sets FileType and builds the left tree with
 * ShowZBTree, ShowBDTree or ShowTBTree. Each tree node's Tag is a '★'-separated string whose first
 * part selects the view and whose later parts name the extracted file. Selecting a node runs
 * treeViewFile_AfterSelect, which clears the right panel and hosts an info page, a viewer, a
 * deposit panel or a download panel for that file. The export buttons hand FilePath, or the bid's
 * TBFileInfo, to the FileViewHelper created during loading.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DSkin.Controls;
using TalreNex.Controls;
using AlvorioQingBiaoDesk;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Component;
using TorveRex.Bizlogic.Configure;
using TorveRex.Bizlogic.Entity;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.EvaluationReport;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Helper;
using TorveRex.Bizlogic.Profile;
using TorveRex.Bizlogic.SignByCaHelper;
using TorveRex.Bizlogic.TaskPan;
using TorveRex.Bizlogic.Upgrade;
using TorveRex.Pro.ProForm.FileView;
using TorveRex.UI.Component;
using LorroLin;
using LorroLin.ViewZBFile;
using LorroLin.Zbpy;
using Alvorio.QB;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.BaseForm;
using AlvorioWinLib.Common.Entity;
using System.Xml;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using Alvorio.ZTBIntelligentEvaluation.BLL;
using System.Runtime.InteropServices;
using Alvorio.ZTBIntelligentEvaluation;
using TorveRex.UI;

namespace TorveRex.Pro.Component.FileView
{
    public partial class FileViewControl: DSkinUserControl
    {
        /// <summary>
        /// Key into context.FuncContext; LoadInfoByFilePath initialises that entry before
        /// ShowZBTree reads its BasicDB.
        /// </summary>
        protected string FuncCode = TorveRex.Bizlogic.@global.FunctionCode.zbwjck.ToString();
        /// <summary>
        /// Per-instance extraction folder, a GUID-named subfolder of context.TempPath created in
        /// LoadInfoByFilePath; every tree builder and AfterSelect resolve file paths against it.
        /// </summary>
        protected string TempPathAll = "";
        /// <summary>
        /// Must be assigned before the control loads, since LoadInfoByFilePath reads its TempPath
        /// and BasicDB at once.
        /// </summary>
        public TBContext context;
        /// <summary>
        /// Path of the package to show; it must be set before Load, and its lower-cased extension
        /// decides the branch taken in loading and exporting.
        /// </summary>
        public string FilePath = "";
        /// <summary>
        /// Set by LoadInfoByFilePath to "zb", "dy", "tb" or "bdgh"; AfterSelect uses it to choose
        /// which folder a node's file name is resolved against.
        /// </summary>
        protected string FileType="";

        /// <summary>
        /// Filled for tender, "dy" and guarantee packages; tbFileInfo is filled only for bid
        /// packages.
        /// </summary>
        protected ZBFileInfo zbFileInfo;
        protected TBFileInfo tbFileInfo;
        private EpHomeBase frmHomeBaseValue;
        /// <summary>
        /// Host form; loading passes it to the helper and uses it to close this tab on failure, so
        /// it must be set before Load.
        /// </summary>
        public EpHomeBase frmHomeBase
        {
            get { return frmHomeBaseValue; }
            set { frmHomeBaseValue = value; }
        }

        /// <summary>
        /// Created in LoadInfoByFilePath, so the button handlers that use it depend on loading
        /// having run first.
        /// </summary>
        protected FileViewHelper fileViewHelper;
        protected FileViewZBInfor infor;
        protected KBInfor kbInfor;
        protected TorveRex.Bizlogic.Component.FileShowCtl fileShowCtl;
        protected LorroLin.ViewZBFile.DownLoadFile downLoadFile;
        public FileViewControl()
        {

           
            InitializeComponent();

          
        }
        /// <summary>
        /// Runs the loader once when the control is first shown.
        /// </summary>
        private void FileViewControl_Load(object sender, EventArgs e)
        {
           

            if (this.LoadInfoByFilePath())
            {
                // Only a successful load is recorded, keyed by FilePath, with the current local
                // time as "yyyy-MM-dd HH:mm:ss".
                new FileViewHistory().InsertHistory(FilePath, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

            }
            else
            {
                // On failure the host tab whose key is FilePath is closed, so no empty viewer is
                // left open.
                this.frmHomeBase.CloseTabPageWithTabItem(FilePath);
            }

           
        }
     
        private void btnOpen_Click(object sender, EventArgs e)
        {
            // Delegates file picking to the helper resolved during loading.
            fileViewHelper.SelectFile();
        }

        /// <summary>
        /// Dispatches on the same extension groups as LoadInfoByFilePath; a path that matches none
        /// of them does nothing.
        /// </summary>
        private void btnExportSingle_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(FilePath))
            {
                MsgBox.ShowInformation("请先选择文件！");
              
            }

            else if (FilePath.ToLower().EndsWith(".zbp")
                || FilePath.ToLower().EndsWith(".zbpw")
                || FilePath.ToLower().EndsWith(".zbp5")
                || FilePath.ToLower().EndsWith(".zbp6")
                || FilePath.ToLower().EndsWith(".lxq"))
            {
                fileViewHelper.ExpZBOrDYFile(FilePath);

            }
            else if (FilePath.ToLower().EndsWith(".bf"))
            {
                fileViewHelper.ExpBDFile(FilePath);
            }
            else if (FilePath.ToLower().EndsWith(".dtbp")
                     || FilePath.ToLower().EndsWith(".dtbpz"))
            {
                fileViewHelper.ExpTBFile(this.FilePath);
            }
        }

        /// <summary>
        /// Exports a bid package. When no platform web service URL is configured, the bid file
        /// alone is exported (isExportTBFile true, isExportScanFile false) without asking the user.
        /// </summary>
        public virtual void btnExportMerge_Click(object sender, EventArgs e)
        {
            bool isExportTBFile = true;
            bool isExportScanFile = false;
            // Only with a configured platform URL does the user get a dialog to choose bid file
            // and/or scan files; its checkbox state follows the net-file module's state.
            if (!string.IsNullOrEmpty(TBContext.Instance.PrefecturePlatformInfo.webserviceurl))
            {
                //检查是否开启电子投标/扫描件上传电子标书系统功能
                ModuleHelper.ChildAppInfo ewebAppInfo = ModuleHelper.GetAppState(ModuleHelper.ModuleState.NetFile, TBContext.Instance);
                ChooseExportContent chooseExportContent = new ChooseExportContent();
                chooseExportContent.setcbxNetFile(ewebAppInfo.ChildAppState);

                // Any result other than OK from the dialog cancels the export.
                if (chooseExportContent.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                isExportTBFile = chooseExportContent.IsExportTBFile;
                isExportScanFile = chooseExportContent.IsExportScanFile;
                if (isExportScanFile)
                {
                    AlvorioWinLib.Common.Entity.LoginParams loginParams = new AlvorioWinLib.Common.Entity.LoginParams();
                    loginParams.CertSN = AdvanceTBGlobalInfo.gUser.CertDogNum;
                    string appGuid = ModuleHelper.GetApplicationGuid(ModuleHelper.ModuleState.NetFile);
                    loginParams.ApplicationGuid = appGuid;
                    // A scan-file export in the WebOpen state first needs the host form to accept
                    // the user type for the certificate serial and module GUID; a rejection ends
                    // the export.
                    if (ewebAppInfo.ChildAppState == ModuleHelper.ChildAppState.WebOpen
                        && !frmHomeBase.CheckUserType(loginParams))
                    {
                        return;
                    }
                }
            }
            // The helper gets the bid info parsed at load time before it builds the export.
            fileViewHelper.tbFileInfo = tbFileInfo;
            fileViewHelper.ViewBSFile(isExportTBFile, isExportScanFile);
        }

        /// <summary>
        /// Rebuilds the right panel for the selected node. A null Tag, which group nodes and
        /// outline-level-2 bid rows carry, leaves the panel as it is. An empty Tag clears the panel
        /// and then stops.
        /// </summary>
        protected virtual void treeViewFile_AfterSelect(object sender, TreeViewEventArgs e)
        {
           
            #region 文件浏览控件显示文件
            if (this.treeViewFile.SelectedNode.Tag == null)
                return;
            if (this.fileShowCtl != null)
            {
                // Any viewer still holding a file is closed before the panel is reset.
                this.fileShowCtl.CloseFile();
            }
            // FileShowCtl viewers are only hidden so InitFileShowCtl can reuse one; every other
            // child is collected and removed after the loop, because the Controls collection
            // cannot change while it is being enumerated.
            ArrayList list = new ArrayList();
            foreach (Control control in this.pnlFileContent.Controls)
            {
                if (control is TorveRex.Bizlogic.Component.FileShowCtl)
                {
                    control.Visible = false;

                }
                else
                {
                    list.Add(control);
                }
            }
            foreach (Control control in list)
            {
                this.pnlFileContent.Controls.Remove(control);
            }

         
            // A Tag is "view★file★code". With three or more parts, the last part is the code and
            // every part in between is rejoined as the file name.
            string tagtmp = this.treeViewFile.SelectedNode.Tag.ToString();
            if (string.IsNullOrEmpty(tagtmp))
            {
                return;
            }
            
            // Worked example: "附件★a★b.pdf★201" splits into 4 parts, so tagName is "附件", the loop
            // adds part 2 to give fileName "a★b.pdf", and fileTag is "201". A two-part tag such as
            // "图纸★x" yields x as both fileName and fileTag.
            int paramNum = tagtmp.Split('★').Length;
            string tagName = tagtmp.Split('★')[0];
            string fileName = tagtmp.Split('★')[1];
            string fileTag = tagtmp.Split('★')[paramNum - 1];
            if (paramNum > 3)
            {
                for (int i = 2; i < paramNum - 1; i++)
                {
                    fileName = fileName + "★" + tagtmp.Split('★')[i];
                }
            }
            string tempPath = "";
            // Tender and "dy" files resolve under the "原始文件" subfolder, and guarantee files
            // resolve in the temp root. Bid files are looked up in BiaoShuPath first and fall back
            // to TmpPath when that file is missing and the name is not empty.
            if (FileType == "zb" || FileType == "dy")
            {
                tempPath = Path.Combine(this.TempPathAll + @"\原始文件\", fileName);

            }
            else if (FileType == "tb")
            {
                tempPath = Path.Combine(this.tbFileInfo.BiaoShuPath, fileName);
                if (!File.Exists(tempPath)&&!string.IsNullOrEmpty(fileName))
                {
                    tempPath = Path.Combine(this.tbFileInfo.TmpPath, fileName);
                }
            }
            else if (FileType == "bdgh")
            {
                tempPath = Path.Combine(this.TempPathAll, fileName);
            }
            //基本信息页面
            if (tagName == "主体信息")
            {
                // The info pages need no file path, so they are bound before the empty-path check.
                // For a "★★" tag the combined path is just the folder, so the code goes on but
                // matches no later branch.
                InitZBInfor();
                infor.BindZBInfo(zbFileInfo, FileType, TempPathAll, "");
            }
            else if (tagName == "基本信息")
            {
                InitZBInfor();
                infor.BindTBInfo(tbFileInfo);
            }
            else if (tagName == "知识库应用")
            {
               
                InitTBKbInfor();
                kbInfor.BindTBInfor(tbFileInfo);
            }
           

            // Only FileType values other than the four known ones leave tempPath empty and stop
            // here.
            if(string.IsNullOrEmpty(tempPath))
            {
                return;
            }

          
            #region 判断类型
            //保证金缴纳信息
            if (tagName == "保证金缴纳信息")
            {
                // For deposit nodes, fileName is the section number from the tag, or empty for a
                // single-section tender.
                this.InitPBBFPanel(tempPath);
            }
            //界面
            else if (tagName == "界面" )
            {
                string fileExtCode = TorveRex.Bizlogic.ComFunction.GetFileTypeByFileName(fileName);
                // The PDF open mode is reset to its original value for every such node and
                // overridden only when the tag's last part is non-empty, so one node's override
                // does not stay in force for the next.
                context.BasicDB.PdfOpenType = context.BasicDB.OrgPdfOpenType;
                if (fileTag != "")
                {
                    context.BasicDB.PdfOpenType = fileTag;
                }
                context.BasicDB.SwitchPdfOpenType();
                Dictionary<string, object> dic = new Dictionary<string, object>();
                dic.Add("PdfOpenType",  BasicDB.Instance.PdfOpenType);
                dic.Add("fileType",fileExtCode);

                // Plain-text types, and files whose type code comes back empty, are offered
                // through the download panel, and only when the file exists. Every other type goes
                // to the embedded viewer.
                if (fileExtCode.Equals("txt") || fileExtCode.Equals("html") || fileExtCode.Equals("xml") || fileExtCode.Equals("ini") || string.IsNullOrEmpty(fileExtCode))
                {

                    if (File.Exists(tempPath))
                    {
                        this.InitDownLoadFile();
                        this.downLoadFile.downFilePath = tempPath;
                    }
                   
                }
                else
                {
                    this.InitFileShowCtl(fileExtCode);
                   
                    // Lets pending window messages for the newly added viewer run before the file
                    // is loaded into it.
                    Application.DoEvents();
                    this.fileShowCtl.ShowFile(tempPath,false);
                }

             
            }
            //图纸
            else if (tagName == "图纸")
            {
                // CAD nodes only set up the viewer with the drawing name, which is also used as
                // the tip URL; no file is opened here.
                this.InitFileShowCtl("CAD", fileName);

            }
            else if (tagName == "附件")
            {
                //存在多种表单编译产生的附件
                string fileExtCode1 = TorveRex.Bizlogic.ComFunction.GetFileTypeByFileName(tempPath);
                // The type comes from the full resolved path here, whereas the "界面" branch above
                // uses the bare file name.
                if (fileExtCode1.Equals("txt") || fileExtCode1.Equals("html") || fileExtCode1.Equals("xml") || fileExtCode1.Equals("ini") || string.IsNullOrEmpty(fileExtCode1))
                {

                    if (File.Exists(tempPath))
                    {
                       
                        this.InitDownLoadFile();
                        this.downLoadFile.downFilePath = tempPath;
                    }
                }
                else
                {

                    this.InitFileShowCtl(fileExtCode1);
                   
                    this.fileShowCtl.ShowFile(tempPath, false);
                }
              
            }
            #endregion

           
            // Forces the content panel to repaint after its children have changed.
            pnlFileContent.Invalidate();

            #endregion

        }

        /// <summary>
        /// Unpacks FilePath and builds the matching tree; it returns false after telling the user
        /// why, and the Load handler then closes the tab. The temp folder is created before the
        /// type is checked, so it exists even for a rejected file.
        /// </summary>
        protected virtual bool LoadInfoByFilePath()
        {
            TempPathAll = context.TempPath + @"\" + Guid.NewGuid().ToString();
            Directory.CreateDirectory(TempPathAll);
            // The helper type is chosen by appending the area code to a fixed type name, so each
            // area can supply its own helper.
            this.fileViewHelper = TBContext.Instance.GetExtType<FileViewHelper>(@"TorveRex.Pro.ProForm.FileView.FileViewHelper" + context.BasicDB.SoftWareArea);
            this.fileViewHelper.TempPathAll = TempPathAll;
            this.fileViewHelper.frmHomeBase = this.frmHomeBase;
            if (FilePath.ToLower().EndsWith(".zbp") || FilePath.ToLower().EndsWith(".zbpw") ||
                FilePath.ToLower().EndsWith(".zbp5") || FilePath.ToLower().EndsWith(".zbp6") || FilePath.ToLower().EndsWith(".lxq"))
            {//招标
                btnExportSingle.Text = "导出招标文件";
                // The tender branch unpacks the file, points the function context's BasicDB at the
                // file's area, and only then builds the tree, since ShowZBTree reads that BasicDB.
                zbFileInfo = ZBFileInfo.CreateInstance("", TempPathAll);

                try
                {
                    zbFileInfo.InitFormFile(FilePath);
                    zbFileInfo.SeparateZBFile();
                    context.FuncContext.Init(FuncCode);
                    context.FuncContext[FuncCode].BasicDB.ReloadBasinInfo(zbFileInfo.AreaName);

                    // Both .zbp5 and .lxq are treated as "dy" and get the "zbp5" tree. .zbp gives
                    // the tree tag "zb" and .zbpw gives "zbpw". Other extensions pass their last
                    // two characters.
                    if (FilePath.ToLower().EndsWith(".zbp5") || FilePath.ToLower().EndsWith(".lxq"))
                    {
                        this.FileType = "dy";
                        this.ShowZBTree(zbFileInfo, "zbp5");
                    }
                    else
                    {
                        this.FileType = "zb";
                        ShowZBTree(zbFileInfo, FilePath.ToLower().EndsWith(".zbpw") ? "zbpw" : FilePath.ToLower().EndsWith(".zbp") ? "zb" : this.FilePath.Substring(this.FilePath.Length - 2).ToLower());
                    }

                }
                catch
                {
                    // Any exception during unpacking or tree building ends up here, with one
                    // generic message.
                    new MsgTips("文件解压缩出现异常！").ShowDialog();
                    return false;
                }
                
            }
            else if (FilePath.ToLower().EndsWith(".bf"))
            {//保函
                btnExportSingle.Text = "导出招标文件";
                this.FileType = "bdgh";
                this.zbFileInfo = ZBFileInfo.CreateInstance("", TempPathAll);
                try
                {
                    this.zbFileInfo.InitFormFile(FilePath);
                    this.zbFileInfo.SeparateBDFile();
                    ShowBDTree();
                }
                catch(Exception)
                {
                    new MsgTips("文件解压异常！").ShowDialog();
                    return false;
                }
               
            }
            else if (FilePath.ToLower().EndsWith(".dtbp") ||
                     FilePath.ToLower().EndsWith(".dtbpz"))
            {//投标
                btnExportSingle.Text = "导出投标文件";
                // The merged export button appears only for bid files, and only when the
                // HideProjectExport setting is empty.
                if (string.IsNullOrEmpty(context.BasicDB.HideProjectExport))
                {
                    btnExportMerge.Visible = true;
                }
               
                this.FileType = "tb";
                #region 判断电子提问函打开导致的报错
                try
                {
                    // Probe: if the file can be read as XML it is taken for an electronic question
                    // letter and refused. A package that is not XML throws and falls through to
                    // normal bid loading.
                    XmlReader xmlReader = XmlReader.Create(FilePath);

                    xmlReader.Read();

                    MsgBox.ShowInformation("电子提问函请使用电子标书打开");
                    return false;

                }
                catch
                {

                }
                #endregion
                // An unpacking failure on a bid file shows a message and returns false.
                try
                {
                    // TBFileInfo is given the temp folder before InitTBInfo and SeparateTBFile
                    // run, and ShowTBTree reads what they extracted.
                    this.tbFileInfo = new TBFileInfo(TempPathAll);
                    this.tbFileInfo.InitTBInfo(FilePath);
                    this.tbFileInfo.SeparateTBFile();
                    ShowTBTree();
                }
                catch
                {
                    new MsgTips("文件解压缩出现异常！").ShowDialog();
                    return false;
                }

            }
            else
            {
                MsgBox.ShowInformation("不正确的文件格式");
                return false;
            }
            return true;
        }

        //文件目录
        protected virtual void ShowZBTree(ZBFileInfo zbFileInfo, string endTag)
        {
            // Builds the tender tree under one root, whose label depends on endTag. The first
            // child is always "主体信息", and selecting it at the end fires AfterSelect.
            treeViewFile.Nodes.Clear();
            TreeNode GGWJ;
            // With the tags passed from LoadInfoByFilePath, "zb" and "zbp5" get the first label
            // and the other tags get the second.
            if (endTag == "zb" || endTag == "zbp5")
            {
                GGWJ = new TreeNode()
                {
                    Text = "普通招标",
                };
            }
            else
            {
                GGWJ = new TreeNode()
                {
                    Text = "电子评标",
                };
            }

            this.treeViewFile.Nodes.Add(GGWJ);

            TreeNode node = new TreeNode()
            {
                Text = "主体信息",

            };
            node.Tag = "主体信息" + "★" + "" + "★";
            node.Name = "NoBoundFile";
            GGWJ.Nodes.Add(node);
            // The deposit node is left out for "zbpw" files and when IsShowPBBF is "不显示".
            if (endTag != "zbpw" && context.FuncContext[FuncCode].BasicDB.IsShowPBBF != "不显示")
            {
                node = new TreeNode();
                node.Text = "保证金缴纳信息";
                // With more than one section, the parent gets an empty Tag, which clears the panel
                // when selected, and each section gets a child tagged with its number. With zero
                // or one section a single node with an empty section part is used.
                if (zbFileInfo.MultBiaoDuanNo != null && zbFileInfo.MultBiaoDuanNo.Length > 1)
                {
                    node.Tag = "";
                    node.ImageIndex = 0;
                    GGWJ.Nodes.Add(node);
                    foreach (string BiaoDuanNo in zbFileInfo.MultBiaoDuanNo)
                    {
                        TreeNode subnode = new TreeNode();
                        subnode.Text = BiaoDuanNo;
                        subnode.Tag = "保证金缴纳信息" + "★" + BiaoDuanNo + "★";
                        subnode.ImageIndex = 1;
                        subnode.SelectedImageIndex = 1;
                        node.Nodes.Add(subnode);
                    }

                }
                else
                {
                    node.Tag = "保证金缴纳信息" + "★" + "" + "★";
                    node.ImageIndex = 1;
                    node.SelectedImageIndex = 1;
                    GGWJ.Nodes.Add(node);
                }

            }
         
            // A new ZBFileInfo on the same temp folder reads the attachment list and CAD index, so
            // the parameter instance is not used from here on.
            ZBFileInfo ZBFileInfo = ZBFileInfo.CreateInstance("", TempPathAll);
            DataView GGWJFileContent = ZBFileInfo.GetZBFileTender(TempPathAll);
            GGWJFileContent.RowFilter = "";
            foreach (DataRowView drv in GGWJFileContent)
            {
                // Rows with filetype "1140" get no attachment node.
                if (!drv["filetype"].ToString().Equals("1140"))
                {
                    node = new TreeNode();
                    string nodename = drv["filename"].ToString();
                    // The display name is cut at the last '?', while the Tag keeps the full file
                    // name so the extracted file can still be found.
                    if (nodename.Contains("?"))
                    {
                        nodename = nodename.Substring(0, nodename.LastIndexOf("?"));
                    }
                   
                    node.Text = nodename;
                    node.Name = "NoBoundFile";
                    node.Tag = "附件" + "★" + drv["filename"].ToString() + "★" + drv["filetypecode"].ToString();
                    GGWJ.Nodes.Add(node);
                }
            }
            
            XmlNode tuzhiXmlNode=ZBFileInfo.GetZBFileCAD(TempPathAll);

            // The drawings group is added only when the CAD index has at least one child entry.
            if (tuzhiXmlNode != null&&tuzhiXmlNode.ChildNodes.Count>0)
            {
                TreeNode TZ = new TreeNode() { Text="图纸"};

                BindTuZhiTree(tuzhiXmlNode, TZ);
                GGWJ.Nodes.Add(TZ);
            }


           treeViewFile.ExpandAll();
           this.treeViewFile.SelectedNode = this.treeViewFile.Nodes[0].Nodes[0];

        }


        protected virtual void ShowTBTree()
        {
            // The tree is hidden and its layout and painting suspended while nodes are built;
            // every exit path has to undo all three.
            this.treeViewFile.Visible = false;
            this.treeViewFile.SuspendLayout();
            this.treeViewFile.BeginUpdate();
            this.treeViewFile.Nodes.Clear();
            TreeNode FFZZWJ = new TreeNode()
            {
                Text = "投标文件",
            };

            this.treeViewFile.Nodes.Add(FFZZWJ);

            TreeNode node = new TreeNode()
            {
                Text = "基本信息",

            };
            node.Name = "NoBoundFile";
            node.Tag = "基本信息" + "★" + "" + "★";

            FFZZWJ.Nodes.Add(node);

            DataView tbFFZZWJ = this.tbFileInfo.GetTBFileTender();
            for (int i = 0; i < tbFFZZWJ.Count; i++)
            {
                // Rows whose outline number is a single character get outlinelevel -1.
                if (tbFFZZWJ[i]["strjeoutlinenumber"].ToString().Length == 1)
                {
                    tbFFZZWJ[i]["outlinelevel"] = -1;
                }
            }
            // With no rows only "基本信息" stays, and nothing is selected because this path returns
            // before the selection step.
            if (tbFFZZWJ.Count == 0)
            {
                this.treeViewFile.EndUpdate();
                this.treeViewFile.ResumeLayout(false);
                this.treeViewFile.Visible = true;
                return;
            }
            // A detached copy of the rows, used for filtering in the level-3 case so the view
            // being enumerated keeps its own filter.
            DataView dv = tbFFZZWJ.ToTable().Copy().DefaultView;

            TreeNode node1 = null;
            TreeNode node2 = null;
            TreeNode node3 = null;
            foreach (DataRowView drv in tbFFZZWJ)
            {
                TreeNode treNode = new TreeNode();
                treNode.Name = "NoBoundFile";
                treNode.Text = drv["strsectionname"].ToString();
                treNode.Tag = "附件" + "★" + drv["filename"].ToString() + "★" + drv["filetypecode"].ToString();
                // Outline-level-2 rows get a null Tag, so selecting them leaves the content panel
                // unchanged.
                if (drv["outlinelevel"].ToString() == "2")
                {
                    treNode.Tag = null;
                }
                // A row that carries file content is written as "<section name>.zip" into the temp
                // folder and unzipped there. This is done only when the resulting path stays
                // inside that folder.
                byte[] bytes1 = drv["filecontent"] as byte[];
                if (bytes1 != null && bytes1.Length > 0)
                {
                    string TempZipFile1 = this.TempPathAll + @"\" + drv["strsectionname"].ToString() + ".zip";
                    if (IsPathUnder(this.TempPathAll, TempZipFile1))
                    {
                        File.WriteAllBytes(TempZipFile1, bytes1);
                        //解压缩
                        ZipFile zipFile = new ZipFile();
                        zipFile.UnZipFile(TempZipFile1, TempPathAll, "");
                    }
                }



                string strjeoutlinenumber = drv["strjeoutlinenumber"].ToString();
                int level = strjeoutlinenumber.Split('.').Length;
                switch (level)
                {
                    case 1:
                        node1 = treNode;
                        FFZZWJ.Nodes.Add(treNode);
                        break;
                    case 2:
                        node2 = treNode;
                        // A node that gets children loses the "NoBoundFile" name.
                        node1.Name = "";
                        node1.Nodes.Add(node2);
                        break;
                    case 3:
                        // The copy contains the current row, so the filter matches at least that
                        // row. The level-2 parent's tag then switches from "附件" to "界面", and
                        // AfterSelect uses the tag's last part as the PDF open mode for it.
                        dv.RowFilter = "strjeoutlinenumber like '%" + strjeoutlinenumber + "%' ";
                        if (dv.Count > 0 && node2.Tag != null)
                        {
                            node2.Tag = node2.Tag.ToString().Replace("附件", "界面");
                        }
                        node3 = treNode;
                        node2.Name = "";
                        node2.Nodes.Add(node3);
                        break;
                    case 4:

                        if (node3.Tag != null)
                            node3.Tag = node3.Tag.ToString().Replace("附件", "界面");
                        node3.Name = "";
                        node3.Nodes.Add(treNode);
                        break;
                }
            }

            treeViewFile.ExpandAll();
            // Selecting "基本信息" fires AfterSelect so the panel shows the bid info right away.
            this.treeViewFile.SelectedNode = this.treeViewFile.Nodes[0].Nodes[0];
            this.treeViewFile.Nodes[0].EnsureVisible();
            this.treeViewFile.EndUpdate();
            this.treeViewFile.ResumeLayout(false);
            this.treeViewFile.Visible = true;
        }

        /// <summary>
        /// Builds the guarantee tree. "基本信息" carries the "主体信息" tag so AfterSelect binds the tender
        /// info view. Rows with filetypecode "202" go under the scan group and rows with "234" go
        /// under the guarantee group. Rows with other codes are still extracted but get no node.
        /// </summary>
        protected void ShowBDTree()
        {
            this.treeViewFile.Nodes.Clear();
            TreeNode BDTreeNode = new TreeNode()
            {
                Text = "保函内容",
            };

            this.treeViewFile.Nodes.Add(BDTreeNode);

            TreeNode node = new TreeNode()
            {
                Text = "基本信息",
            };
            node.Name = "NoBoundFile";
            node.Tag = "主体信息" + "★" + "" + "★";
            BDTreeNode.Nodes.Add(node);
            TreeNode sqsn = new TreeNode()
            {
                Text = "授权书扫描件",
            };
            // An empty Tag clears the content panel when this group node is selected.
            sqsn.Tag = "";
            BDTreeNode.Nodes.Add(sqsn);
            TreeNode resultNode = new TreeNode() { Text="保函"};
            resultNode.Tag="";

            ZBFileInfo BDFileInfo = ZBFileInfo.CreateInstance("", TempPathAll);
            DataView BDFull = null;
            // The page name is appended to TempPathAll as it stands; the ".html" page is preferred
            // and the ".htm" page is read otherwise.
            if (File.Exists(TempPathAll + @"BD_FULL_PAGE.html"))
            {
                BDFull = BDFileInfo.GetBDFileTender(TempPathAll + @"BD_FULL_PAGE.html");
            }
            else
            {
                BDFull = BDFileInfo.GetBDFileTender(TempPathAll + @"BD_FULL_PAGE.htm");
            }
            if (BDFull.Count > 0)
            {
                foreach (DataRowView drv in BDFull)
                {
                    // Rows with filetype "1150" are skipped entirely, neither added nor extracted.
                    if (!drv["filetype"].ToString().Equals("1150"))
                    {
                        TreeNode treNode = new TreeNode();
                        treNode.Text = drv["strsectionname"].ToString();

                        treNode.Tag = "附件" + "★" + treNode.Text+ "★" + drv["filetypecode"].ToString();
                        treNode.Name = "NoBoundFile";
                        if (drv["filetypecode"].ToString() == "202")
                        {
                            sqsn.Nodes.Add(treNode);
                        }
                        else if (drv["filetypecode"].ToString() == "234")
                        {
                            resultNode.Nodes.Add(treNode);
                        }

                        // Without the ".html" page, each row's content is written as a zip and
                        // unzipped into the temp folder. With it, the section file is moved from
                        // "原始数据" into the temp folder. Both steps run only when the paths pass
                        // IsPathUnder.
                        if (!File.Exists(TempPathAll + @"BD_FULL_PAGE.html"))
                        {
                            byte[] bytes1 = drv["filecontent"] as byte[];
                            string TempZipFile1 = this.TempPathAll + @"\" + drv["strsectionname"].ToString() + ".zip";
                            if (IsPathUnder(this.TempPathAll, TempZipFile1))
                            {
                                File.WriteAllBytes(TempZipFile1, bytes1);
                                ZipFile zipFile = new ZipFile();
                                zipFile.UnZipFile(TempZipFile1, TempPathAll, "");
                            }
                        }
                        else
                        {
                            string sourceFile = TempPathAll + "原始数据\\" + drv["strsectionname"].ToString();
                            string targetFile = TempPathAll + @"\" + drv["strsectionname"].ToString();
                            if (IsPathUnder(TempPathAll + "原始数据", sourceFile) && IsPathUnder(TempPathAll, targetFile))
                            {
                                File.Move(sourceFile, targetFile);
                            }

                        }
                    }
                }
            }

            // The guarantee group is added only when at least one row landed in it.
            if (resultNode.Nodes.Count > 0)
            {
                BDTreeNode.Nodes.Add(resultNode);
            }
            treeViewFile.ExpandAll();
            this.treeViewFile.SelectedNode = this.treeViewFile.Nodes[0].Nodes[0];

        }


        /// <summary>
        /// Returns true when path resolves to a location inside baseFolder, compared without regard
        /// to case.
        /// </summary>
        private static bool IsPathUnder(string baseFolder, string path)
        {
            // A separator is appended to the normalised base so a sibling with a longer name is
            // rejected. For example, with base "C:\t\a", "C:\t\ab\x" fails and "C:\t\a\..\b.zip",
            // which resolves to "C:\t\b.zip", also fails.
            string fullBase = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Each child of the CAD index becomes a node tagged "图纸★Name". Its entries become either
        /// "图纸" nodes for folders or "附件" nodes for files, and the latter are shown through the
        /// attachment branch of AfterSelect.
        /// </summary>
        protected void BindTuZhiTree(XmlNode dvTuZhi, TreeNode NewNode)
        {

            foreach (XmlNode TuZhi in dvTuZhi.ChildNodes)
            {
                TreeNode node1 = new TreeNode() { Text = Convert.ToString(TuZhi.Attributes["Name"].Value)};
                node1.Tag= "图纸★" + Convert.ToString(TuZhi.Attributes["Name"].Value);

                NewNode.Nodes.Add(node1);

                foreach (XmlNode FilesNode in TuZhi.ChildNodes)
                {
                    // Each entry needs a Type attribute. Name, NickName and PhysicalName are read
                    // without null checks.
                    if (FilesNode.Attributes["Type"].Value == "Folder")
                    {
                        TreeNode node2 = new TreeNode();

                        node2.Text = FilesNode.Attributes["NickName"].Value;

                        node2.Tag = "图纸★" + FilesNode.Attributes["PhysicalName"].Value;
                        node2.Name = "NoBoundFile";
                        node1.Nodes.Add(node2);
                    }
                    else
                    {
                        TreeNode node2 = new TreeNode();
                        string temp = FilesNode.Attributes["PhysicalName"].Value;
                        // The display name is NickName plus the extension from PhysicalName, which
                        // must contain a '.'; e.g. NickName "Plan" with PhysicalName "a1.dwg"
                        // shows "Plan.dwg".
                        node2.Text = FilesNode.Attributes["NickName"].Value+temp.Substring(temp.LastIndexOf('.'));
                        node2.Tag = "附件★" + temp;
                        node2.Name = "NoBoundFile";
                        node1.Nodes.Add(node2);

                    }
                }
            }
        }
     
        /// <summary>
        /// Hosts a deposit-payment panel for filePath, preferring an area-specific type and using
        /// the default PBBF otherwise.
        /// </summary>
        protected void InitPBBFPanel(string filePath)
        {

            Control PBBF = null;
            Type controlType = TBContext.Instance.GetExtType("LorroLin.ViewZBFile.PBBF" + context.BasicDB.SoftWareArea);
            if (controlType != null)
            {
                PBBF = Activator.CreateInstance(controlType) as Control;
            }
            else
            {
                PBBF = new LorroLin.ViewZBFile.PBBF();
            }


            ControlHost controlHost1 = new ControlHost();
            controlHost1.Dock = DockStyle.Fill;
            this.pnlFileContent.Controls.Add(controlHost1);
            PBBF.Dock = DockStyle.Fill;
            PBBF.Name = "evaluateSecretLevelCtl";

            controlHost1.Controls.Add(PBBF);
            // ViewPBBF is called by reflection, so any area-specific type must have a public
            // ViewPBBF method that takes the path.
            PBBF.GetType().GetMethod("ViewPBBF").Invoke(PBBF, new object[] { filePath });
        }
        /// <summary>
        /// A new info control is created on each selection; AfterSelect removes it again on the
        /// next one.
        /// </summary>
        protected virtual void InitZBInfor()
        {
            infor = new FileViewZBInfor();
            infor.Dock = DockStyle.Fill;
            infor.Name = "InforCtl";
            this.pnlFileContent.Controls.Add(infor);
        }
        protected void InitTBKbInfor()
        {
            kbInfor = new KBInfor();
            kbInfor.Dock = DockStyle.Fill;
            this.pnlFileContent.Controls.Add(kbInfor);
        }
        /// <summary>
        /// Shows a viewer for fileType. An existing one is only made visible when its FileType and
        /// PDF control type both match the current settings. Otherwise a new viewer is created, and
        /// earlier hidden ones stay in the panel.
        /// </summary>
        protected void InitFileShowCtl(string fileType, string fileName = "")
        {
            if (this.fileShowCtl != null && this.fileShowCtl.FileType == fileType && this.fileShowCtl.AlvorioPDFControl1!=null&&this.fileShowCtl.AlvorioPDFControl1.ControlType == context.BasicDB.PdfOpenType)
            {
                this.fileShowCtl.Visible = true;
                return;
            }
            fileShowCtl = new TorveRex.Bizlogic.Component.FileShowCtl(fileType, fileName,"");
            fileShowCtl.Dock = DockStyle.Fill;
            fileShowCtl.Name = "FileShowCtl";
            // When IfHideCADUrlShowCtl is set, a CAD viewer is created but not added to the panel,
            // and only the tip bar, with its "导出" hint, is shown.
            if(!(BasicDB.Instance.IfHideCADUrlShowCtl&&fileType=="CAD"))
            this.pnlFileContent.Controls.Add(fileShowCtl);

            if (fileType == "CAD")
            {
                // CAD selections also get a top-docked tip bar that carries the drawing name as
                // its URL.
                TipControl tipControl = new TipControl();
                tipControl.Url = fileName;
                tipControl.Dock = DockStyle.Top;
                if (BasicDB.Instance.IfHideCADUrlShowCtl)
                {
                    tipControl.TipContent = "该附件不支持pdf格式浏览，如要查阅请导出附件";
                }
                
                this.pnlFileContent.Controls.Add(tipControl);
            }
        }

        /// <summary>
        /// Shown for plain-text types; AfterSelect sets downFilePath right after this call.
        /// </summary>
        protected void InitDownLoadFile()
        {
            downLoadFile = new DownLoadFile();
            downLoadFile.Dock = DockStyle.Fill;
            downLoadFile.Name = "InforCtl";
            this.pnlFileContent.Controls.Add(downLoadFile);
        }

        /// <summary>
        /// Repaints the owner-drawn tree after a node expands.
        /// </summary>
        private void treeViewFile_AfterExpand(object sender, TreeViewEventArgs e)
        {
            this.treeViewFile.Refresh();
        }

        /// <summary>
        /// Marks Backspace as handled for the tree.
        /// </summary>
        private void treeViewFile_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Back)
            {
                e.Handled = true;
            }
        }


        /// <summary>
        /// Disposes the designer container, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// Designer layout: a top button bar over a main panel holding the left tree, a one-pixel
        /// splitter and the fill-docked content panel. The merged export button starts hidden, and
        /// the tree and buttons are wired to this control's handlers here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileViewControl));
            this.mainPanel = new DSkin.Controls.DSkinPanel();
            this.pnlFileContent = new DSkin.Controls.DSkinPanel();
            this.splitter = new System.Windows.Forms.Splitter();
            this.pnlLeft = new DSkin.Controls.DSkinPanel();
            this.controlHost = new DSkin.Controls.ControlHost();
            this.treeViewFile = new TalreNex.Controls.EpTreeViewEx();
            this.panButton = new DSkin.Controls.DSkinPanel();
            this.btnExportMerge = new TalreNex.Controls.BlueButton();
            this.btnExportSingle = new TalreNex.Controls.BlueButton();
            this.btnOpen = new TalreNex.Controls.BlueButton();
            this.mainPanel.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.controlHost.SuspendLayout();
            this.panButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = System.Drawing.Color.White;
            this.mainPanel.Controls.Add(this.pnlFileContent);
            this.mainPanel.Controls.Add(this.splitter);
            this.mainPanel.Controls.Add(this.pnlLeft);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 58);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.RightBottom = ((System.Drawing.Image)(resources.GetObject("mainPanel.RightBottom")));
            this.mainPanel.Size = new System.Drawing.Size(985, 462);
            this.mainPanel.TabIndex = 0;
            this.mainPanel.Text = "";
            // 
            // pnlFileContent
            // 
            this.pnlFileContent.BackColor = System.Drawing.Color.White;
            this.pnlFileContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFileContent.Location = new System.Drawing.Point(315, 0);
            this.pnlFileContent.Margin = new System.Windows.Forms.Padding(0);
            this.pnlFileContent.Name = "pnlFileContent";
            this.pnlFileContent.Padding = new System.Windows.Forms.Padding(5);
            this.pnlFileContent.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlFileContent.RightBottom")));
            this.pnlFileContent.Size = new System.Drawing.Size(670, 462);
            this.pnlFileContent.TabIndex = 8;
            // 
            // splitter
            // 
            this.splitter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.splitter.Location = new System.Drawing.Point(314, 0);
            this.splitter.Margin = new System.Windows.Forms.Padding(4);
            this.splitter.Name = "splitter";
            this.splitter.Size = new System.Drawing.Size(1, 462);
            this.splitter.TabIndex = 2;
            this.splitter.TabStop = false;
            // 
            // pnlLeft
            // 
            this.pnlLeft.BackColor = System.Drawing.Color.Transparent;
            this.pnlLeft.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.pnlLeft.Borders.BottomWidth = 5;
            this.pnlLeft.Borders.LeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.pnlLeft.Controls.Add(this.controlHost);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Margin = new System.Windows.Forms.Padding(0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Padding = new System.Windows.Forms.Padding(1, 0, 0, 1);
            this.pnlLeft.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlLeft.RightBottom")));
            this.pnlLeft.Size = new System.Drawing.Size(314, 462);
            this.pnlLeft.TabIndex = 7;
            // 
            // controlHost
            // 
            this.controlHost.BackColor = System.Drawing.Color.White;
            this.controlHost.Controls.Add(this.treeViewFile);
            this.controlHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlHost.Location = new System.Drawing.Point(1, 0);
            this.controlHost.Margin = new System.Windows.Forms.Padding(0);
            this.controlHost.Name = "controlHost";
            this.controlHost.Size = new System.Drawing.Size(313, 461);
            this.controlHost.TabIndex = 7;
            this.controlHost.TransparencyKey = System.Drawing.Color.Empty;
            // 
            // treeViewFile
            // 
            this.treeViewFile.BackColor = System.Drawing.Color.White;
            this.treeViewFile.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeViewFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewFile.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.treeViewFile.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.treeViewFile.FullRowSelect = true;
            this.treeViewFile.HideSelection = false;
            this.treeViewFile.HideTreeViewScrollBar = true;
            this.treeViewFile.HotTracking = true;
            this.treeViewFile.ImageIndex = 0;
            this.treeViewFile.ItemHeight = 29;
            this.treeViewFile.Location = new System.Drawing.Point(0, 0);
            this.treeViewFile.Margin = new System.Windows.Forms.Padding(0);
            this.treeViewFile.Name = "treeViewFile";
            this.treeViewFile.SelectedImageIndex = 0;
            this.treeViewFile.ShowLines = false;
            this.treeViewFile.ShowNodeToolTips = true;
            this.treeViewFile.SignTree = false;
            this.treeViewFile.Size = new System.Drawing.Size(313, 461);
            this.treeViewFile.TabIndex = 6;
            this.treeViewFile.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeViewFile_AfterExpand);
            this.treeViewFile.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewFile_AfterSelect);
            this.treeViewFile.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeViewFile_KeyDown);
            // 
            // panButton
            // 
            this.panButton.BackColor = System.Drawing.Color.White;
            this.panButton.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.panButton.Controls.Add(this.btnExportMerge);
            this.panButton.Controls.Add(this.btnExportSingle);
            this.panButton.Controls.Add(this.btnOpen);
            this.panButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.panButton.Location = new System.Drawing.Point(0, 0);
            this.panButton.Name = "panButton";
            this.panButton.RightBottom = ((System.Drawing.Image)(resources.GetObject("panButton.RightBottom")));
            this.panButton.Size = new System.Drawing.Size(985, 58);
            this.panButton.TabIndex = 1;
            this.panButton.Text = "";
            // 
            // btnExportMerge
            // 
            this.btnExportMerge.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnExportMerge.ButtonBorderWidth = 1;
            this.btnExportMerge.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExportMerge.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnExportMerge.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnExportMerge.DuiBackgroundRender.Radius = 4;
            this.btnExportMerge.DuiBackgroundRender.RenderBorders = true;
            this.btnExportMerge.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnExportMerge.ForeColor = System.Drawing.Color.White;
            this.btnExportMerge.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnExportMerge.HoverImage = null;
            this.btnExportMerge.Location = new System.Drawing.Point(198, 13);
            this.btnExportMerge.Margin = new System.Windows.Forms.Padding(0);
            this.btnExportMerge.Name = "btnExportMerge";
            this.btnExportMerge.NormalImage = null;
            this.btnExportMerge.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnExportMerge.PressedImage = null;
            this.btnExportMerge.Radius = 4;
            this.btnExportMerge.ShowButtonBorder = true;
            this.btnExportMerge.Size = new System.Drawing.Size(118, 32);
            this.btnExportMerge.TabIndex = 2;
            this.btnExportMerge.Text = "导出投标文件";
            this.btnExportMerge.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnExportMerge.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnExportMerge.TextPadding = 0;
            this.btnExportMerge.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnExportMerge.Visible = false;
            this.btnExportMerge.Click += new System.EventHandler(this.btnExportMerge_Click);
            // 
            // btnExportSingle
            // 
            this.btnExportSingle.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnExportSingle.ButtonBorderWidth = 1;
            this.btnExportSingle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExportSingle.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnExportSingle.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnExportSingle.DuiBackgroundRender.Radius = 4;
            this.btnExportSingle.DuiBackgroundRender.RenderBorders = true;
            this.btnExportSingle.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnExportSingle.ForeColor = System.Drawing.Color.White;
            this.btnExportSingle.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnExportSingle.HoverImage = null;
            this.btnExportSingle.Location = new System.Drawing.Point(85, 13);
            this.btnExportSingle.Margin = new System.Windows.Forms.Padding(0);
            this.btnExportSingle.Name = "btnExportSingle";
            this.btnExportSingle.NormalImage = null;
            this.btnExportSingle.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnExportSingle.PressedImage = null;
            this.btnExportSingle.Radius = 4;
            this.btnExportSingle.ShowButtonBorder = true;
            this.btnExportSingle.Size = new System.Drawing.Size(89, 32);
            this.btnExportSingle.TabIndex = 1;
            this.btnExportSingle.Text = "导出招标文件";
            this.btnExportSingle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnExportSingle.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnExportSingle.TextPadding = 0;
            this.btnExportSingle.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnExportSingle.Click += new System.EventHandler(this.btnExportSingle_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnOpen.ButtonBorderWidth = 1;
            this.btnOpen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOpen.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOpen.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnOpen.DuiBackgroundRender.Radius = 4;
            this.btnOpen.DuiBackgroundRender.RenderBorders = true;
            this.btnOpen.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnOpen.ForeColor = System.Drawing.Color.White;
            this.btnOpen.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnOpen.HoverImage = null;
            this.btnOpen.Location = new System.Drawing.Point(14, 13);
            this.btnOpen.Margin = new System.Windows.Forms.Padding(0);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.NormalImage = null;
            this.btnOpen.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnOpen.PressedImage = null;
            this.btnOpen.Radius = 4;
            this.btnOpen.ShowButtonBorder = true;
            this.btnOpen.Size = new System.Drawing.Size(60, 32);
            this.btnOpen.TabIndex = 0;
            this.btnOpen.Text = "打开";
            this.btnOpen.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOpen.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 15, 5);
            this.btnOpen.TextPadding = 0;
            this.btnOpen.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // FileViewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.panButton);
            this.Name = "FileViewControl";
            this.Size = new System.Drawing.Size(985, 520);
            this.Load += new System.EventHandler(this.FileViewControl_Load);
            this.mainPanel.ResumeLayout(false);
            this.pnlLeft.ResumeLayout(false);
            this.controlHost.ResumeLayout(false);
            this.panButton.ResumeLayout(false);
            this.panButton.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private DSkin.Controls.DSkinPanel mainPanel;
        private DSkin.Controls.DSkinPanel pnlLeft;
        private DSkin.Controls.ControlHost controlHost;
        /// <summary>
        /// Protected, like pnlFileContent and the export buttons, so derived viewers can rebuild
        /// the tree and the content panel.
        /// </summary>
        protected TalreNex.Controls.EpTreeViewEx treeViewFile;
        protected DSkin.Controls.DSkinPanel pnlFileContent;
        private DSkin.Controls.DSkinPanel panButton;
        private TalreNex.Controls.BlueButton btnOpen;
        protected TalreNex.Controls.BlueButton btnExportSingle;
        protected TalreNex.Controls.BlueButton btnExportMerge;
        private System.Windows.Forms.Splitter splitter;

    }
}
