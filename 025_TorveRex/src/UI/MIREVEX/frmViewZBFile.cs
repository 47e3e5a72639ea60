/*
 * Extends the base tender-file viewer with three additions: a toolbar button for importing a
 * tender file, a viewer chosen from the selected tree node, and imports of clarification (答疑) and
 * tender files into the project database. Each tree node tag is a '★'-separated string. Its first
 * part picks the kind of content, the second gives a name or URL, and the third gives the
 * ZBDYTimes round number. Before changing anything, both import handlers copy the project database
 * file (Project.accdb, or else Project.db3) into tmp, and they copy it back if the import throws.
 * After a successful import they close and reopen the project through frmHomeBase, so every open
 * form reloads. The handlers share the base form's panContent, fileShowCtl, dlgDYFile and
 * mainPanel.
 */
using System;
using System.IO;
using System.Data;
using System.Xml;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using TorveRex.Bizlogic.@global;
using LorroLin.ViewZBFile;
using LorroLin;
using AlvorioWinLib.Common;
using TorveRex.Bizlogic;

namespace TorveRex.UI.MIREVEX
{
    /// <summary>
    /// The class overrides the base viewer's tree selection and import handlers. The attribute
    /// arguments are passed to TBUI as written.
    /// </summary>
    [TBUI("-104", true)]
    public class frmViewZBFile : LorroLin.frmViewZBFile
    {
        /// <summary>
        /// A project-information panel. InitZBInfor_SZ builds a new one each time a "ProjectInfor"
        /// node is selected, and the one before it goes away when treeView1_AfterSelect clears
        /// panContent.
        /// </summary>
        protected ZBInfor inforSZ;

        #region 新加功能

        /// <summary>
        /// Docks the panel to fill panContent and gives it the shared TBContext. It adds without
        /// clearing, so callers must empty panContent first, as treeView1_AfterSelect does, or
        /// panels stack.
        /// </summary>
        protected void InitZBInfor_SZ()
        {
            this.inforSZ = new ZBInfor();
            this.inforSZ.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inforSZ.Location = new System.Drawing.Point(0, 0);
            this.inforSZ.Name = "infor";
            this.inforSZ.TBContext = TBContext;
            this.panContent.Controls.Add(this.inforSZ);
        }

        /// <summary>
        /// The base setup must run first so that toolStrip1 and the base toolbar items exist. The
        /// AddRange order then puts the new import button last, after its own separator.
        /// </summary>
        public override void ShowLoad()
        {
            base.ShowLoad();

            ToolStripButton toolbtnExpZB = new ToolStripButton();
            toolbtnExpZB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            toolbtnExpZB.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolbtnExpZB.Name = "toolbtnExpZB";
            toolbtnExpZB.Size = new System.Drawing.Size(84, 24);
            toolbtnExpZB.Text = "导入招标文件";
            toolbtnExpZB.Click += new System.EventHandler(this.toolbtnExpZB_Click);

            ToolStripSeparator toolStripSeparator3 = new ToolStripSeparator();
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new System.Drawing.Size(6, 27);

            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbtnImportDY,
            this.toolStripSeparator1,
            this.toolStripSeparator2,
            this.toolbtnExpQD,
            toolStripSeparator3,
            toolbtnExpZB});

            // Moves the link 96 pixels right to make room for the new button. When the
            // quantity-list button is also shown below, it moves another 96, so the total shift is
            // either 96 or 192.
            this.linkImportDY.Location = new System.Drawing.Point(this.linkImportDY.Location.X + 96, this.linkImportDY.Location.Y);

            //隐藏生成清单的内容，有可能工程量清单文件被打包成ZIP文件了，现在要判断招标清单模式，如果是ZBJZHQD就显示该模块。
            this.toolbtnExpQD.Visible = false;
            this.toolStripSeparator2.Visible = false;
            // Only a project whose UseZBTempCode equals "ZBJZHQD" gets the quantity-list button
            // and its separator back.
            if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZBJZHQD")
            {
                this.toolbtnExpQD.Visible = true;
                this.toolStripSeparator2.Visible = true;
                this.linkImportDY.Location = new System.Drawing.Point(this.linkImportDY.Location.X + 96, this.linkImportDY.Location.Y);
            }
        }

        /// <summary>
        /// Closes any open document, clears panContent, and shows a viewer that matches the
        /// selected node. A node with no tag returns before anything closes, so the current view
        /// stays. A tag without '★' returns after the clear and leaves the panel empty.
        /// </summary>
        protected override void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (this.tvZBFile.SelectedNode.Tag == null)
            {
                return;
            }

            if (this.fileShowCtl != null)
            {
                this.fileShowCtl.CloseFile();
            }

            this.panContent.Controls.Clear();

            string tagString = this.tvZBFile.SelectedNode.Tag.ToString();

            if (!tagString.Contains("★"))
            {
                return;
            }

            // A tag must hold at least three parts. For example, "TbFiles★a.pdf★2" gives tag
            // "TbFiles", tag1 "a.pdf" and tag2 "2".
            string tag = tagString.Split('★')[0];
            string tag1 = tagString.Split('★')[1];
            string tag2 = tagString.Split('★')[2];

            int maxDYTimes = this.TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");

            string filePath;
            // The path is resolved before the tag-specific branches, so tag2 must parse as an
            // integer even on "ProjectInfor" nodes, which never use filePath.
            if (tag.Equals("PBBF"))
            {
                filePath = this.TBContext.ProjectFileInfo.GetPBZBFile(int.Parse(tag2));
            }
            else
            {
                filePath = this.TBContext.ProjectFileInfo.GetFile(tag1, "-1", true, int.Parse(tag2));
            }

            if (tag == "ProjectInfor")
            {
                this.InitZBInfor_SZ();
                return;
            }

            if (tag == "PBBF")
            {
                this.InitPBBFPanel();

                pbbf.InitData(filePath);
                return;
            }

            switch (tag)
            {
                case "TbFiles":
                    {
                        //ZIP文件考虑是清单文件，取出清单文件的地址
                        if (filePath.EndsWith("工程量清单.zip"))
                        {
                            filePath = this.TBContext.ProjectFileInfo.GetFile(tag1, "-1", "102", true, int.Parse(tag2));
                        }

                        // File type codes "4" and "7" get the download panel, which only receives
                        // the path. Every other type opens in the shared fileShowCtl.
                        string fileType = ComFunction.GetFileTypeByFileName(filePath);
                        if (fileType.Equals("4") || fileType.Equals("7"))
                        {
                            this.InitDownLoadFile();
                            this.downLoadFile.downFilePath = filePath;
                            return;
                        }
                        else
                        {
                            this.InitFileShowCtl(fileType, "");

                            this.fileShowCtl.ShowFile(filePath, true);

                        }
                        break;
                    }
                case "CADFileUrl":
                    {
                        // Upper-casing makes the "UPLOADBIM_SHOW" test case-insensitive. Such URLs
                        // open with viewer type "8" and all others with "6", and both pass the URL
                        // itself instead of a local path.
                        if (tag1.ToUpper().Contains("UPLOADBIM_SHOW"))
                        {
                            this.InitFileShowCtl("8", tag1);
                            return;
                        }
                        this.InitFileShowCtl("6", tag1);
                        break;
                    }
                case "CADFile":
                    {
                        // Reads the stored bytes of the named CAD file for that round, with any
                        // single quote in the name doubled to keep it inside the SQL literal. If
                        // no row matches, nothing is shown and the panel stays empty.
                        DataView dv = this.TBContext.ProjectFileInfo.ExecuteDataView(" select BinFile from CADFile where RealName='" + tag1.Replace("'", "''") + "' and ZBDYTimes=" + int.Parse(tag2));
                        string path = "";
                        if (dv.Count != 0)
                        {
                            byte[] binFile = dv[0]["BinFile"] as byte[];
                            path = this.TBContext.TemplatePath + "\\" + tag1;
                            // The resolved path must stay under the template folder, so a name
                            // such as "..\x.dwg" is not written outside it. The trailing separator
                            // stops a sibling folder like "TemplateX" from matching the prefix.
                            string baseFullPath = Path.GetFullPath(this.TBContext.TemplatePath + "\\");
                            if (!baseFullPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                            {
                                baseFullPath += Path.DirectorySeparatorChar;
                            }
                            if (!Path.GetFullPath(path).StartsWith(baseFullPath, StringComparison.OrdinalIgnoreCase))
                            {
                                // A name that resolves outside the template folder ends the case
                                // without writing or showing anything.
                                break;
                            }
                            // A file extracted earlier is reused only when its content matches
                            // the stored bytes.
                            if (!File.Exists(path) || !File.ReadAllBytes(path).SequenceEqual(binFile))
                            {
                                File.WriteAllBytes(path, binFile);
                            }

                            // The viewer type comes from the stored name, not from the full path.
                            string fileType = ComFunction.GetFileTypeByFileName(tag1);

                            this.InitFileShowCtl(fileType, "");

                            this.fileShowCtl.ShowFile(path, true);
                        }
                        break;
                    }
                // Folder nodes and unknown tags show nothing, and the panel was already cleared
                // above.
                case "CADFileMulu":
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Imports a clarification file. mainPanel is disabled while the import runs, and each
        /// early return turns it back on.
        /// </summary>
        protected override void toolbtnImportDY_Click(object sender, EventArgs e)
        {
            this.mainPanel.Enabled = false;
            this.dlgDYFile.Title = "导入答疑文件";
            // The extension patterns are built from BasicDB.FileFilter. For example, a filter
            // value "X" gives "*XCQ;*XCF;*XCS".
            this.dlgDYFile.Filter = "答疑文件，资审澄清文件|*" + this.TBContext.BasicDB.FileFilter + "CQ;*" + this.TBContext.BasicDB.FileFilter + "CF;*" + this.TBContext.BasicDB.FileFilter + "CS";
            this.dlgDYFile.FileName = "";
            if (this.dlgDYFile.ShowDialog() != DialogResult.OK)
            {
                this.mainPanel.Enabled = true;
                return;
            }

            ZBFileInfo dyFileInfo;
            try
            {
                // If the file cannot be parsed, the error is logged, message NZB001 is shown, and
                // nothing is imported.
                dyFileInfo = ZBFileInfo.CreateInstance(TBContext.Area, "");
                dyFileInfo.InitFormFile(this.dlgDYFile.FileName);
            }
            catch (Exception ex)
            {
                this.mainPanel.Enabled = true;
                Golobal.Log.Error("答疑文件有问题，无法正常解析", ex);
                new MsgTips("NZB001").ShowDialog();
                return;
            }

            //支持多工程量清单招标
            if (dyFileInfo.MultBiaoDuanNo != null && dyFileInfo.MultBiaoDuanNo.Length > 1)
            {
                // A multi-section file only needs the project's GCBH to appear somewhere within
                // BiaoDuanBM (a substring test). A single-section file needs an exact match.
                if (!dyFileInfo.BiaoDuanBM.Contains(this.TBContext.ProjectFileInfo.CurrentProject.GCBH))
                {
                    MsgBox.ShowWarning("导入的答疑文件不是本项目的，请确认后导入");
                    this.mainPanel.Enabled = true;
                    return;
                }
            }
            else
            {
                if (dyFileInfo.BiaoDuanBM != this.TBContext.ProjectFileInfo.CurrentProject.GCBH)
                {
                    MsgBox.ShowWarning("导入的答疑文件不是本项目的，请确认后导入");
                    this.mainPanel.Enabled = true;
                    return;
                }
            }

            // The ZBGuid is prefixed with "" so that a null value becomes an empty string in the
            // query.
            string querySql = "select count(*) from TBFiles where FileGuid='" + ("" + dyFileInfo.ZBGuid).Replace("'", "''") + "'";
            int maxDYTimes = this.TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
            // A file not imported before gets the next round. For example, rounds 0 to 2 in
            // TBFiles give 3. A re-import the user confirms reuses the current highest round.
            if (this.TBContext.ProjectFileInfo.ExecuteToInt(querySql) > 0)
            {
                if (!MsgBox.ShowQuestionOKCancel("该答疑文件已经导入过，是否重新导入？"))
                {
                    this.mainPanel.Enabled = true;
                    return;
                }
            }
            else
            {
                maxDYTimes++;
            }

            // The comparison dialog's tbfilelst is the list later handed to ImportDYFile.
            var form = new DYFileCompare();
            form.TBContext = this.TBContext;
            form.dyFileInfo = dyFileInfo;
            if (form.ShowDialog() != DialogResult.OK)
            {
                this.mainPanel.Enabled = true;
                return;
            }

            this.TBContext.FireInitProcessBar("导入答疑文件", 0, 100, ProcessEventArgs.SowType.Label, false);

            try
            {
                // The backup goes to tmp\copy.accdb when an Access database exists, and to
                // tmp\copy.db3 otherwise. The catch block below restores whichever copy it finds
                // and then deletes it.
                this.fileShowCtl.CloseFile();
                if (File.Exists(this.TBContext.GetTemplatePath() + "\\Project.accdb"))
                {
                    File.Copy(this.TBContext.GetTemplatePath() + "\\Project.accdb", this.TBContext.GetTemplatePath() + "\\tmp\\copy.accdb", true);
                }
                else
                {
                    File.Copy(this.TBContext.GetTemplatePath() + "\\Project.db3", this.TBContext.GetTemplatePath() + "\\tmp\\copy.db3", true);
                }

                this.TBContext.ProjectFileInfo.ImportDYFile(dyFileInfo, maxDYTimes, form.tbfilelst);
            }
            catch (Exception ex)
            {
                this.fileShowCtl.CloseFile();
                if (File.Exists(this.TBContext.GetTemplatePath() + "\\tmp\\copy.accdb"))
                {
                    File.Copy(this.TBContext.GetTemplatePath() + "\\tmp\\copy.accdb", this.TBContext.GetTemplatePath() + "\\Project.accdb", true);
                    File.Delete(this.TBContext.GetTemplatePath() + "\\tmp\\copy.accdb");
                }
                else if (File.Exists(this.TBContext.GetTemplatePath() + "\\tmp\\copy.db3"))
                {
                    File.Copy(this.TBContext.GetTemplatePath() + "\\tmp\\copy.db3", this.TBContext.GetTemplatePath() + "\\Project.db3", true);
                    File.Delete(this.TBContext.GetTemplatePath() + "\\tmp\\copy.db3");
                }

                this.TBContext.FireProcessEnd();
                this.mainPanel.Enabled = true;
                Golobal.Log.Error("导入答疑文件失败！", ex);
                MsgBox.ShowError("导入答疑文件失败！");
                return;
            }

            this.TBContext.FireDoProcess("导入成功", 100);

            MsgBox.ShowInformation("导入成功!");
            // Only after a successful import is the chosen file path recorded against the
            // project's CreateGuid.
            TBContext.TalmeLiaContext.PushDYFilePath(TBContext.ProjectFileInfo.CurrentProject.CreateGuid, dlgDYFile.FileName);

            this.TBContext.FireProcessEnd();

            string z = this.TBContext.ProjectFilePathName;

            // z is read before closing. Closing and then reopening the same project file through
            // the home form's module codes reloads all project data.
            this.frmHomeBase.OpenFormByModuleCode("M_CloseProj", new object[] { z });
            this.frmHomeBase.OpenFormByModuleCode("M_OpenFile", new object[] { z });
            this.mainPanel.Enabled = true;

        }

        /// <summary>
        /// Imports a tender file that replaces all earlier imported files. Unlike the clarification
        /// import, it refuses a file whose guid is already present and offers no re-import.
        /// </summary>
        protected override void toolbtnExpZB_Click(object sender, EventArgs e)
        {
            this.dlgDYFile.Title = "导入招标文件";
            this.dlgDYFile.Filter = "招标文件，资审文件|*" + this.TBContext.BasicDB.FileFilter + "ZF;*" + this.TBContext.BasicDB.FileFilter + "ZS";
            this.dlgDYFile.FileName = "";
            if (this.dlgDYFile.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            XmlDocument zbGu = new XmlDocument();
            // With no resolver set, the loader does not fetch external DTDs or entities.
            zbGu.XmlResolver = null;
            zbGu.Load(this.dlgDYFile.FileName);
            XmlNodeList zb = zbGu.SelectNodes("/ZBFile/ZBGuid");
            // The file is accepted only if exactly one /ZBFile/ZBGuid element exists under the
            // root.
            if (zb.Count != 1 || zb == null)
            {
                MsgBox.ShowWarning("您导入的不是招标文件，请确认！");
                return;
            }

            ZBFileInfo dyFileInfo = ZBFileInfo.CreateInstance(TBContext.Area, "");
            dyFileInfo.InitFormFile(this.dlgDYFile.FileName);

            //支持多工程量清单招标
            if (dyFileInfo.MultBiaoDuanNo != null && dyFileInfo.MultBiaoDuanNo.Length > 1)
            {
                // For a multi-section file, the user picks one section. Its index goes to
                // MultIndex before the comparison dialog and the import read the file info.
                SelBD f = new SelBD();
                f.BiaoDuanS = dyFileInfo.MultBiaoDuanName;
                f.BiaoDuanN = dyFileInfo.MultBiaoDuanNo;
                if (f.ShowDialog() != DialogResult.OK) return;
                dyFileInfo.MultIndex = f.index;
            }

            string querySql = "select count(*) from TBFiles where FileGuid='" + ("" + dyFileInfo.ZBGuid).Replace("'", "''") + "'";
            if (this.TBContext.ProjectFileInfo.ExecuteToInt(querySql) > 0)
            {
                MsgBox.ShowWarning("该招标文件已经导入过，无法再次导入");
                return;
            }

            LorroLin.ViewZBFile.ZBFileCompare form = new TorveRex.UI.MIREVEX.ViewZBFile.ZBFileCompare();
            form.TBContext = this.TBContext;
            form.dyFileInfo = dyFileInfo;
            if (form.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            this.TBContext.FireInitProcessBar("导入招标文件", 0, 100, ProcessEventArgs.SowType.Label, false);

            try
            {
                this.fileShowCtl.CloseFile();

                if (File.Exists(this.TBContext.GetTemplatePath() + "\\Project.accdb"))
                {
                    File.Copy(this.TBContext.GetTemplatePath() + "\\Project.accdb", this.TBContext.GetTemplatePath() + "\\tmp\\copy.accdb", true);
                }
                else
                {
                    File.Copy(this.TBContext.GetTemplatePath() + "\\Project.db3", this.TBContext.GetTemplatePath() + "\\tmp\\copy.db3", true);
                }
                // Deletes every TBFiles row with a non-empty FileGuid, imports the new file as
                // round 1, and then sets ZBDYTimes to 0 on every row. The tender file becomes
                // round 0, so later clarifications get round 1 and up.
                this.TBContext.ProjectFileInfo.ExecuteNonQuery("delete from TBFiles where FileGuid is not null and FileGuid<>''");
                this.TBContext.ProjectFileInfo.ImportDYFile(dyFileInfo, 1, form.tbfilelst);
                this.TBContext.ProjectFileInfo.ExecuteNonQuery("update TBFiles set ZBDYTimes=0");
            }
            catch (Exception ex)
            {
                this.fileShowCtl.CloseFile();

                if (File.Exists(this.TBContext.GetTemplatePath() + "\\tmp\\copy.accdb"))
                {
                    File.Copy(this.TBContext.GetTemplatePath() + "\\tmp\\copy.accdb", this.TBContext.GetTemplatePath() + "\\Project.accdb", true);
                    File.Delete(this.TBContext.GetTemplatePath() + "\\tmp\\copy.accdb");
                }
                else if (File.Exists(this.TBContext.GetTemplatePath() + "\\tmp\\copy.db3"))
                {
                    File.Copy(this.TBContext.GetTemplatePath() + "\\tmp\\copy.db3", this.TBContext.GetTemplatePath() + "\\Project.db3", true);
                    File.Delete(this.TBContext.GetTemplatePath() + "\\tmp\\copy.db3");
                }


                this.TBContext.FireProcessEnd();
                this.mainPanel.Enabled = true;
                Golobal.Log.Error("导入招标文件失败！", ex);
                MsgBox.ShowError("导入招标文件失败！");
                return;
            }

            this.TBContext.FireDoProcess("导入成功", 100);

            MsgBox.ShowInformation("导入成功!");

            this.TBContext.FireProcessEnd();

            string z = this.TBContext.ProjectFilePathName;

            this.frmHomeBase.OpenFormByModuleCode("M_CloseProj", new object[] { z });
            this.frmHomeBase.OpenFormByModuleCode("M_OpenFile", new object[] { z });

        }

        #endregion
    }
}
