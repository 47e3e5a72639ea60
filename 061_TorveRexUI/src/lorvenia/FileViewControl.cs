/*
 * Opens a bid-related package chosen by its file-name suffix and unpacks it into a new temporary
 * folder. It then builds a tree of the package's parts and shows whichever part the user selects.
 * LoadInfoByFilePath must run first, because it sets TempPathAll, fileViewHelper, FileType and one
 * of zbFileInfo or tbFileInfo, and the later handlers read all of these. Tree nodes carry a
 * '★'-separated tag, written for tender files by ShowTBTree_JS. treeViewFile_AfterSelect splits
 * that tag to choose a panel and to resolve the file path under the temporary folder. The export
 * and new-project buttons check a few conditions and then hand the loaded file info to the helper
 * or the base class.
 */
namespace TorveRex.UI.lorvenia
{
    using DSkin.DirectUI;
    using global = TorveRex.Bizlogic.@global;
    using TalreNex;
    using TorveRex.Bizlogic;
    using TorveRex.Bizlogic.@global;
    using TorveRex.Bizlogic.Common;
    using TorveRex.Bizlogic.Component;
    using TorveRex.Bizlogic.EntityPro;
    using TorveRex.Bizlogic.Helper;
    using TorveRex.Pro.Component.FileView;
    using TorveRex.Pro.ProForm.FileView;
    using AlvorioWinLib.Common;
    using AlvorioWinLib.Common.Entity;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml;

    public class FileViewControl : TorveRex.Pro.Component.FileView.FileViewControl
    {
        /// <summary>
        /// Returns false, after showing a message, when the suffix is unsupported, a tender file
        /// looks encrypted, or unpacking throws. Suffixes are compared in lowercase and without a
        /// dot, so "a.ZF" and "abcf" both match. They are tested in a fixed order: zf, zs, qf, cf
        /// and cs first, then bf, then tf and sf.
        /// </summary>
        protected override bool LoadInfoByFilePath()
        {
            // The CA initialisation is tried only when this ini file is missing from the Windows
            // directory. Any exception is only logged, so loading carries on either way.
            if (!File.Exists(ComFunction.GetWinDir() + @"\JSSNEptFileVersion.ini"))
            {
                try
                {
                    // Only a return value of 1 changes OrgPdfOpenType. treeViewFile_AfterSelect
                    // later compares node signature types against this value.
                    if (AlvoRioCA.CAInit(340) == 1)
                    {
                        global.BasicDB.Instance.OrgPdfOpenType = "86";
                    }
                }
                catch (Exception ex)
                {
                    Golobal.Log.Error(ex.ToString());
                }
            }

            // Each load gets its own GUID-named subfolder, for example "<TempPath>\3f2a…", so
            // files extracted by earlier loads are not mixed in.
            this.TempPathAll = base.context.TempPath + @"\" + Guid.NewGuid().ToString();

            Directory.CreateDirectory(this.TempPathAll);

            // The helper type is looked up by area name, e.g.
            // "TorveRex.Bizlogic.<SoftWareArea>.FileViewHelper", so the area setting must match an
            // existing type.
            this.fileViewHelper = global.TBContext.Instance.GetExtType<FileViewHelper>("TorveRex.Bizlogic." + base.context.BasicDB.SoftWareArea + ".FileViewHelper", null);
            // The helper is given the same folder, so exports read the files this control
            // extracts.
            this.fileViewHelper.TempPathAll = base.TempPathAll;

            this.fileViewHelper.frmHomeBase = base.frmHomeBase;

            if ((((this.FilePath.ToLower().EndsWith("zf") || this.FilePath.ToLower().EndsWith("zs")) || this.FilePath.ToLower().EndsWith("qf")) || this.FilePath.ToLower().EndsWith("cf")) || this.FilePath.ToLower().EndsWith("cs"))
            {
                // The new-project button is made visible only for one specific area alias name.
                if (base.context.BasicDB.AreaAliasName == "新点投标文件制作软件（江苏省版）")
                {
                    this.btnNewPrj.Visible = true;
                }
                this.btnExportSingle.Text = "文件导出";

                this.zbFileInfo = ZBFileInfo.CreateInstance("", this.TempPathAll);
                try
                {
                    // Any exception from reading, separating or reloading is caught below. The
                    // user then sees message NZB001 and the method returns false.
                    this.zbFileInfo.InitFormFile(this.FilePath);
                    this.zbFileInfo.SeparateZBFile();

                    // The function context for FuncCode has to exist before its BasicDB can be
                    // reloaded with the area name read from the file.
                    base.context.FuncContext.Init(FuncCode);
                    base.context.FuncContext[FuncCode].BasicDB.ReloadBasinInfo(this.zbFileInfo.AreaName, "", true);

                    // Clarification files (cf, cs) use FileType "DY" and tree mode "dy".
                    if (this.FilePath.ToLower().EndsWith("cf") || this.FilePath.ToLower().EndsWith("cs"))
                    {
                        FileType = "DY";
                        base.ShowZBTree(this.zbFileInfo, "dy");
                    }
                    else
                    {
                        FileType = "ZB";
                        // Other packages pass their last two characters as the tree mode, so
                        // "x.qf" gives "qf".
                        base.ShowZBTree(this.zbFileInfo, this.FilePath.Substring(this.FilePath.Length - 2).ToLower());
                    }

                }
                catch
                {
                    new MsgTips("NZB001").ShowDialog();
                    return false;
                }

            }
            else if (this.FilePath.ToLower().EndsWith("bf"))
            {
                this.btnExportSingle.Text = "文件导出";
                this.FileType = "BD";
                this.zbFileInfo = ZBFileInfo.CreateInstance("", this.TempPathAll);
                try
                {
                    this.zbFileInfo.InitFormFile(this.FilePath);
                    this.zbFileInfo.SeparateBDFile();

                    base.ShowBDTree();
                }
                catch (Exception)
                {
                    new MsgTips("NBD001").ShowDialog();
                    return false;
                }
            }
            else if ((this.FilePath.ToLower().EndsWith("tf") || this.FilePath.ToLower().EndsWith("sf")))
            {
                this.btnExportSingle.Text = "逐章节导出";
                // Merged export is offered only when HideProjectExport is empty.
                if (string.IsNullOrEmpty(this.context.BasicDB.HideProjectExport))
                {
                    this.btnExportMerge.Visible = true;
                }
                this.FileType = "TB";
                try
                {
                    // The file is probed for a XiangMuInfo element, and if there is none it is
                    // treated as encrypted. Read exceptions are swallowed, so a file that is not
                    // XML still goes on to the unpacking attempt.
                    XmlReader reader = XmlReader.Create(this.FilePath);

                    if (!reader.ReadToFollowing("XiangMuInfo"))
                    {
                        MsgBox.ShowInformation("无法查看加密投标文件信息！");
                        return false;
                    }
                }
                catch { }



                try
                {
                    // tbFileInfo must be filled and separated before ShowTBTree_JS, which builds
                    // its rows from it.
                    this.tbFileInfo = new TBFileInfo(this.TempPathAll);
                    this.tbFileInfo.InitTBInfo(this.FilePath);
                    this.tbFileInfo.SeparateTBFile();
                    this.ShowTBTree_JS();
                }
                catch
                {
                    new MsgTips("文件解压缩出现异常！").ShowDialog();
                    return false;
                }
            }
            else
            {
                MsgBox.ShowInformation("暂不支持打开此类文件，请确认是否为招标/答疑/投标/控制价文件！");
                return false;
            }
            return true;
        }




        /// <summary>
        /// Nodes without a tag are ignored. Otherwise the previous content is cleared, the path is
        /// resolved from the tag and FileType, and either an info panel, a file viewer or a
        /// download panel is shown.
        /// </summary>
        protected override void treeViewFile_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (treeViewFile.SelectedNode.Tag == null) return;

            // The open viewer closes its file before being hidden.
            if (this.fileShowCtl != null)
            {
                this.fileShowCtl.CloseFile();
            }

            List<Control> lstCtrl = new List<Control>();

            // FileShowCtl instances are only hidden so they can be reused. Every other control is
            // gathered first and removed after the loop, because removing items from Controls
            // while enumerating it would change the collection mid-loop.
            foreach (Control item in this.pnlFileContent.Controls)
            {
                if (item is FileShowCtl)
                {
                    item.Visible = false;
                }
                else
                {
                    lstCtrl.Add(item);
                }
            }

            foreach (Control ctrl in lstCtrl)
            {
                this.pnlFileContent.Controls.Remove(ctrl);
            }

            string tag = this.treeViewFile.SelectedNode.Tag.ToString();
            if (string.IsNullOrEmpty(tag))
                return;
            // The tag has the form NodeType★fileName…★SignatureType, and any middle segments are
            // joined back into the file name. For example, "ZbFiles★a★b.pdf★S" splits into 4
            // parts, giving NodeType "ZbFiles", fileName "a★b.pdf" and SignatureType "S".
            int count = tag.Split(new char[] { '★' }).Length;

            string NodeType = tag.Split(new char[] { '★' })[0];
            string fileName = tag.Split(new char[] { '★' })[1];
            // For a two-part tag such as "TBRInfor★", fileName and SignatureType are both the same
            // empty last segment.
            string SignatureType = tag.Split(new char[] { '★' })[count - 1];
            if (count > 3)
            {
                for (int i = 2; i < count - 1; i++)
                {
                    fileName += "★" + tag.Split(new char[] { '★' })[i];
                }
            }

            string strUrl = "";

            // ZB and DY parts live under TempPathAll\ZB, BD parts sit directly under TempPathAll,
            // and TB parts are looked up in BiaoShuPath first. strUrl stays empty only when
            // FileType matches none of these.
            if (FileType == "ZB" || FileType == "DY")
            {
                strUrl = Path.Combine(TempPathAll + "\\ZB", fileName);
            }
            else
            {
                if (FileType == "TB")
                {
                    strUrl = Path.Combine(this.tbFileInfo.BiaoShuPath, fileName);
                    // The TmpPath fallback is used only for a non-empty name that is missing from
                    // BiaoShuPath.
                    if (!File.Exists(strUrl) && !string.IsNullOrEmpty(fileName))
                    {
                        strUrl = Path.Combine(this.tbFileInfo.TmpPath, fileName);
                    }
                }
                else if (FileType == "BD")
                {
                    strUrl = Path.Combine(TempPathAll, fileName);
                }
            }

            // Info nodes bind their panel here. Their empty file name still yields the base folder
            // from Path.Combine, so they continue to the switch below and match no case.
            if (NodeType == "ProjectInfor")
            {
                InitZBInfor();
                this.infor.BindZBInfo(this.zbFileInfo, FileType, TempPathAll, "");
            }
            else if (NodeType == "TBRInfor")
            {
                InitZBInfor();
                this.infor.BindTBInfo(this.tbFileInfo);
            }
            else if (NodeType == "TBKbInfor")
            {
                InitTBKbInfor();
                this.kbInfor.BindTBInfor(this.tbFileInfo);
            }

            if (string.IsNullOrEmpty(strUrl))
            {
                return;
            }
            if (NodeType == "PBBF")
            {
                InitPBBFPanel(strUrl);
                this.pnlFileContent.Invalidate();
                return;
            }
            else
            {
                switch (NodeType)
                {
                    case "ZbFiles":

                        string fileType = ComFunction.GetFileTypeByFileName(fileName);
                        // PdfOpenType starts from the original value and is then replaced. It
                        // becomes "204" when the node has no signature type, or when the node says
                        // "86" but the original value is not "86". In every other case it takes
                        // the node's signature type. SwitchPdfOpenType then applies the result.
                        this.context.BasicDB.PdfOpenType = this.context.BasicDB.OrgPdfOpenType;
                        if ((this.context.BasicDB.OrgPdfOpenType != "86" && SignatureType == "86") || string.IsNullOrEmpty(SignatureType))
                        {
                            this.context.BasicDB.PdfOpenType = "204";
                        }
                        else
                        {
                            this.context.BasicDB.PdfOpenType = SignatureType;
                        }
                        this.context.BasicDB.SwitchPdfOpenType();

                        Dictionary<string, object> dic = new Dictionary<string, object>();
                        dic.Add("PdfOpenType", global.BasicDB.Instance.PdfOpenType);
                        dic.Add("fileType", fileType);

                        // The listed type codes, or an unknown type, get the download panel, but
                        // only when the file exists. All other types are loaded into a viewer
                        // control.
                        if (fileType.Equals("4") || fileType.Equals("7") || fileType.Equals("66") || fileType.Equals("10") || string.IsNullOrEmpty(fileType))
                        {
                            if (File.Exists(strUrl))
                            {
                                this.InitDownLoadFile();
                                this.downLoadFile.downFilePath = strUrl;
                            }
                        }
                        else
                        {
                            this.InitFileShowCtl(fileType, "");
                            Application.DoEvents();
                            fileShowCtl.ShowFile(strUrl, false, "");
                        }
                        break;
                    case "CADFile":
                        // Unlike ZbFiles, the CAD type is taken from the full path and the PDF
                        // open mode is left unchanged.
                        string cadFileType = ComFunction.GetFileTypeByFileName(strUrl);
                        if (cadFileType.Equals("4") || cadFileType.Equals("7") || cadFileType.Equals("66") || cadFileType.Equals("10") || string.IsNullOrEmpty(cadFileType))
                        {
                            if (File.Exists(strUrl))
                            {
                                this.InitDownLoadFile();
                                this.downLoadFile.downFilePath = strUrl;
                            }
                        }
                        else
                        {
                            this.InitFileShowCtl(cadFileType, "");
                            fileShowCtl.ShowFile(strUrl, false, "");
                        }
                        break;
                    case "CADFileUrl":
                        // A URL node gives the viewer type "6" and the tag's middle text, and
                        // ShowFile is not called.
                        this.InitFileShowCtl("6", fileName);
                        break;
                }
            }


            this.pnlFileContent.Invalidate();
        }


        /// <summary>
        /// Builds the tender tree. Under a root node it adds an info node tagged "TBRInfor★", then
        /// nests one node per row according to the depth of that row's FileCatalog. The tree is
        /// hidden and its updates suspended while it is rebuilt.
        /// </summary>
        protected void ShowTBTree_JS()
        {
            this.treeViewFile.Visible = false;
            this.treeViewFile.SuspendLayout();
            this.treeViewFile.BeginUpdate();
            this.treeViewFile.Nodes.Clear();

            TreeNode parNode = new TreeNode() { Text = "投标文件" };
            this.treeViewFile.Nodes.Add(parNode);


            TreeNode childNode = new TreeNode() { Text = "投标文件基本信息" };
            childNode.Name = "Child";
            childNode.Tag = "TBRInfor★";
            parNode.Nodes.Add(childNode);

            DataView dataView = this.tbFileInfo.GetTBFileTender();

            for (int i = 0; i < dataView.Count; i++)
            {
                // Top-level catalog rows get FileType -1, so the extension step below adds no
                // suffix to their tags.
                if (dataView[i]["FileCatalog"].ToString().Length == 1)
                {
                    dataView[i]["FileType"] = -1;
                }
            }
            // With no rows, the tree is shown with only the info node.
            if (dataView.Count == 0)
            {
                this.treeViewFile.EndUpdate();
                this.treeViewFile.ResumeLayout(false);
                this.treeViewFile.Visible = true;
                return;
            }
            // A separate copy is filtered to look for deeper rows, leaving the enumerated dataView
            // unfiltered.
            DataView DataViewAll = dataView.ToTable().Copy().DefaultView;

            TreeNode tmpTreeNode1 = null, tmpTreeNode2 = null, tmpTreeNode3 = null;
            foreach (DataRowView item in dataView)
            {
                TreeNode childNod = new TreeNode();
                childNod.Name = "Child";
                childNod.Text = item["FileName"].ToString();

                // Rows without a TenderName build their tag from FileName plus an extension picked
                // by FileType: 0 or 1 gives .pdf, 2 gives .dwg, 3 gives .dwf. For example, "Plan"
                // with FileType 2 and SignatureType S gives "ZbFiles★Plan.dwg★S".
                if (item["TenderName"].ToString() == "")
                {
                    childNod.Tag = "ZbFiles★" + childNod.Text;
                    if (item["FileType"].ToString() == "0" || item["FileType"].ToString() == "1")
                    {
                        childNod.Tag += ".pdf";
                    }
                    else if (item["FileType"].ToString() == "2")
                    {
                        childNod.Tag += ".dwg";
                    }
                    else if (item["FileType"].ToString() == "3")
                    {
                        childNod.Tag += ".dwf";
                    }

                    childNod.Tag += "★" + item["SignatureType"];
                }
                else
                {
                    childNod.Tag = "ZbFiles★" + item["TenderName"].ToString() + "★" + item["SignatureType"];
                }


                // A null tag makes treeViewFile_AfterSelect ignore the node.
                if (item["TBFileLx"].ToString() == "-1")
                {
                    childNod.Tag = null;
                }
                // Attachment bytes are written as "<FileName>.zip" and unpacked into TempPathAll.
                // This happens only when the resolved path stays inside that folder, so a FileName
                // such as "..\x" is skipped.
                byte[] bytes = item["BinFile"] as byte[];
                if (bytes != null && bytes.Length > 0) //附件
                {
                    string strFilePath = TempPathAll + @"\" + item["FileName"].ToString() + ".zip";
                    if (IsUnderFolder(strFilePath, TempPathAll))
                    {
                        File.WriteAllBytes(strFilePath, bytes);

                        ZipFile zp = new ZipFile();
                        zp.UnZipFile(strFilePath, TempPathAll, "");
                    }
                }



                string catalogs = item["FileCatalog"].ToString();
                switch (catalogs.Split('.').Length)
                {
                    case 1:
                        tmpTreeNode1 = childNod;
                        parNode.Nodes.Add(childNod);
                        break;
                    case 2:
                        tmpTreeNode2 = childNod;
                        tmpTreeNode1.Name = "";
                        tmpTreeNode1.Nodes.Add(tmpTreeNode2);
                        break;
                    case 3:
                        // When the depth-3 row has rows below it, the depth-2 parent's tag type is
                        // renamed to TeachMuLu. The selection handler has no case for that type,
                        // so selecting such a node opens no file.
                        DataViewAll.RowFilter = "FileCatalog like '" + catalogs + ".%'";
                        if (DataViewAll.Count > 0 && tmpTreeNode2.Tag != null)
                        {
                            tmpTreeNode2.Tag = tmpTreeNode2.Tag.ToString().Replace("ZbFiles", "TeachMuLu");
                        }

                        tmpTreeNode3 = childNod;
                        tmpTreeNode2.Name = "";
                        tmpTreeNode2.Nodes.Add(tmpTreeNode3);
                        break;
                    case 4:
                        if (tmpTreeNode3.Tag != null)
                            tmpTreeNode3.Tag = tmpTreeNode3.Tag.ToString().Replace("ZbFiles", "TeachMuLu");
                        tmpTreeNode3.Name = "";
                        tmpTreeNode3.Nodes.Add(childNod);
                        break;
                }

            }


            this.treeViewFile.ExpandAll();

            // Selecting the info node raises AfterSelect, which binds the tender info panel.
            this.treeViewFile.SelectedNode = this.treeViewFile.Nodes[0].Nodes[0];
            this.treeViewFile.Nodes[0].EnsureVisible();
            this.treeViewFile.EndUpdate();
            this.treeViewFile.ResumeLayout(false);
            this.treeViewFile.Visible = true;
        }

        /// <summary>
        /// Both paths are made absolute, and the folder gets exactly one trailing separator. As a
        /// result "C:\t\g2\x.zip" is not treated as being under "C:\t\g". The comparison ignores
        /// case.
        /// </summary>
        private static bool IsUnderFolder(string path, string folder)
        {
            string root = Path.GetFullPath(folder).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// By default only the text is exported. The content dialog appears only when the area
        /// alias differs from one specific value, the child app state is nonzero and a webservice
        /// URL is configured. Cancelling that dialog ends the export.
        /// </summary>
        public override void btnExportMerge_Click(object sender, EventArgs e)
        {
            bool exportText = true;
            bool exportScan = false;

            ModuleHelper.ChildAppInfo info = ModuleHelper.GetChildAppState("GJ_001_BASIC_01", TBContext.Instance, "GJ_001_BASIC");
            //选择导出文件类型，是否包含扫描盖章文件
            if (TBContext.Instance.BasicDB.AreaAliasName != "投标云管家" && info.ChildAppState != 0 && !string.IsNullOrEmpty(TBContext.Instance.PrefecturePlatformInfo.webserviceurl))
            {

                //选择导出文件类型，是否包含扫描盖章文件
                ChooseExportContent show = new ChooseExportContent();
                if (show.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                exportText = show.IsExportTBFile;
                exportScan = show.IsExportScanFile;

                if (exportScan)
                {
                    LoginParams info2 = default(LoginParams);
                    info2.CertSN = AdvanceTBGlobalInfo.gUser.CertDogNum;
                    info2.ApplicationGuid = ModuleHelper.GetApplicationGuid("GJ_001_BASIC_01");
                    // Scan export goes ahead only if the user check passes for the dongle serial
                    // and application guid.
                    if (!frmHomeBase.CheckUserType(info2))
                    {
                        return;
                    }
                }
            }


            // The helper reads tbFileInfo, so it is passed in just before the export.
            this.fileViewHelper.tbFileInfo = this.tbFileInfo;
            this.fileViewHelper.ViewBSFile(exportText, exportScan);
        }

        protected override void btnNewPrj_Click(object sender, EventArgs e)
        {
            // A new project is started only when at least one software-area entry exists for the
            // area read from the package. Otherwise the user is shown a message with that area
            // name appended.
            if (global.BasicDB.Instance.SoftWameAreaInfo(zbFileInfo.AreaName).Count == 0)
            {
                MsgBox.ShowInformation("该工具暂不支持新建此地区文件！请前往标桥下载获取对应软件进行制作！" + zbFileInfo.AreaName);
                return;
            }
            base.btnNewPrj_Click(sender, e);
        }
    }
}
