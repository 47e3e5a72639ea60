/*
 * Shows the open project's bid documents as a tree and imports a new answer file into the project.
 * The tree has one root node for each ZBDYTimes round, from the highest round down to 0. Under
 * each root are nodes for project info, the evaluation method, the form files and the CAD
 * drawings. An import checks the chosen file against the project's GCBH and picks its round
 * number. DYFileCompare then confirms the import, the project database is backed up, and the
 * backup is restored if the import fails. On success the project is closed and reopened, so the
 * tree is rebuilt from the updated TBFiles table.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.@global;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TorveRex.UI.IxnoRel
{
    /// <summary>
    /// 招标文件及答疑文件查看界面
    /// </summary>
    [TBUIAttribute("-104", true)]
    public class frmViewZBFile : LorroLin.frmViewZBFile
    {
        public override void ShowLoad()
        {
            this.tvZBFile.Nodes.Clear();
            // The highest ZBDYTimes value sets how many roots are built: a maximum of 2 gives
            // roots for rounds 2, 1 and 0.
            int maxZBDYTimes = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
            // A file of type 107 already at round 0 makes the round-0 root use the answer-file
            // label instead of the bid or qualification label.
            bool isExistZQDY = TBContext.ProjectFileInfo.ExecuteToInt("SELECT count(*) from tbfiles where filetype=107 and zbdytimes=0") > 0;
            // The loop counts down, so Nodes[0] is always the newest round, and that is the node
            // the code selects after the tree is built.
            for (int dytime = maxZBDYTimes; dytime >= 0; dytime--)
            {
                // 构建招标、最高限价、答疑文件
                string strName = "";
                if (dytime == 0)
                {
                    if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1)//资格预审
                        strName = ResourceCulture.GetString("资格审查文件");
                    else
                        strName = ResourceCulture.GetString("招标文件");

                    if (isExistZQDY)
                        strName = ResourceCulture.GetString("答疑文件");
                }
                else
                {
                    strName = "答疑文件（第" + dytime.ToString() + "次）";
                }
                TreeNode rootNode = tvZBFile.Nodes.Add(strName);
                // Root tags hold the round as an int, while child tags are ★-separated strings
                // that start with a kind marker and include the round.
                rootNode.Tag = dytime;
                TreeNode projectInfoNode = new TreeNode();
                if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1)
                    projectInfoNode.Text = ResourceCulture.GetString("项目基本信息");
                else
                    projectInfoNode.Text = ResourceCulture.GetString("招标基本信息");

                projectInfoNode.Tag = "ProjectInfor★★" + dytime.ToString();
                projectInfoNode.Name = "Child";
                rootNode.Nodes.Add(projectInfoNode);

                // 评标办法
                if (BasicDB.Instance.IsShowPBBF != "1")
                {
                    TreeNode pbNode = new TreeNode();
                    pbNode.Text = ResourceCulture.GetString("评标办法");
                    pbNode.Tag = "PBBF★PBZB.xml★" + dytime.ToString();
                    pbNode.Name = "Child";
                    rootNode.Nodes.Add(pbNode);
                }
                // 表单
                DataView dv = TBContext.ProjectFileInfo.GetZBFileForm(dytime);
                // GetZBFileForm returns the rows for this round only, so each form file shows up
                // under the round that supplied it.
                foreach (DataRowView row in dv)
                {
                    TreeNode node = new TreeNode();
                    string strFileName = row["FileName"].ToString();
                    // An .xml file is listed only when its FileLX is "3", and .json files are
                    // never listed.
                    if (strFileName.ToLower().EndsWith(".xml") && row["FileLX"].ToString() != "3")
                        continue;
                    if (strFileName.ToLower().EndsWith(".json"))
                        continue;

                    // Only the last extension is removed, so "a.b.doc" is shown as "a.b".
                    if (strFileName.Contains("."))
                        strFileName = strFileName.Substring(0, strFileName.LastIndexOf("."));
                    node.Text = strFileName;
                    node.Name = "Child";
                    // The stored RealName and SignatureType travel in the tag; the visible text is
                    // just the display name.
                    node.Tag = "TbFiles★" + row["RealName"].ToString() + "★" + dytime.ToString() + "★" + row["SignatureType"].ToString();
                    rootNode.Nodes.Add(node);
                }
                DataView dvCAD = TBContext.ProjectFileInfo.ExecuteDataView("select * from CADFile");
                // This filter only checks whether depth-2 drawing rows exist for the round. It is
                // cleared before binding, so BindTuZhiTree receives every CADFile row.
                dvCAD.RowFilter = "NodeDepth=2 and ZBDYTimes='" + dytime.ToString() + "'";//招标人图纸，文件和目录都在第二层
                if (dvCAD.Count > 0)
                {
                    TreeNode node = rootNode.Nodes.Add("设计图纸");
                    dvCAD.RowFilter = "";
                    BindTuZhiTree(dvCAD, node, dytime);
                }
            }
            this.tvZBFile.ExpandAll();
            // The handler is attached after the tree is built and before the first child is
            // selected. Setting SelectedNode therefore raises AfterSelect and shows that file.
            this.tvZBFile.AfterSelect += new TreeViewEventHandler(this.treeView1_AfterSelect);
            if (this.tvZBFile.Nodes[0] != null && this.tvZBFile.Nodes[0].Nodes[0] != null)
                tvZBFile.SelectedNode = this.tvZBFile.Nodes[0].Nodes[0];
            InitCultureUI(this);
            //判断如果为模拟投标，自动弹出新的答疑文件
            if (this.TBContext.OpenModel == TBContext.OCType.模拟投标)
            {
                // The open mode is switched back before importing, so the automatic import prompt
                // runs only while the mode is still 模拟投标.
                this.TBContext.OpenModel = TBContext.OCType.打开项目;
                this.btnImportDY_Click(null, null);
            }
        }

        protected override void btnImportDY_Click(object sender, EventArgs e)
        {
            // The view is disabled for the whole import, and every early return below re-enables
            // it.
            SetViewState(false);
            this.dlgDYFile.Title = "导入答疑文件";
            this.dlgDYFile.Filter = ResourceCulture.GetString("答疑文件、资审澄清文件") + "|" + BasicDB.Instance.GetAllFileFilter(new string[3] { "CQ", "CF", "CS" }, true);
            this.dlgDYFile.FileName = "";
            this.dlgDYFile = _common.OpenFileDialogMock(this.dlgDYFile, this);
            // An empty file name after the dialog is treated as a cancel.
            if (this.dlgDYFile.FileName == "")
            {
                SetViewState(true);
                return;
            }
            ZBFileInfo dyFileInfo;
            try
            {
                dyFileInfo = ZBFileInfo.CreateInstance(TBContext.Area);
                dyFileInfo.InitFormFile(dlgDYFile.FileName);
            }
            catch (Exception ex)
            {
                SetViewState(true);
                Golobal.Log.Error("答疑文件有问题，无法正常解析！", ex);
                new MsgTips("NZB001").ShowDialog();
                return;
            }
            // A file covering several sections only has to contain the project's GCBH in
            // BiaoDuanBM. A single-section file must match GCBH exactly.
            if (dyFileInfo.MultBiaoDuanNo != null && dyFileInfo.MultBiaoDuanNo.Length > 1)
            {
                if (!dyFileInfo.BiaoDuanBM.Contains(TBContext.ProjectFileInfo.CurrentProject.GCBH))
                {
                    AlvorioWinLib.Common.MsgBox.ShowWarning("导入的答疑文件不是本项目的，请确认后导入！");
                    this.SetViewState(true);
                    return;
                }
            }
            else if (dyFileInfo.BiaoDuanBM != TBContext.ProjectFileInfo.CurrentProject.GCBH)
            {
                AlvorioWinLib.Common.MsgBox.ShowWarning("导入的答疑文件不是本项目的，请确认后导入！");
                this.SetViewState(true);
                return;
            }
            string checkSql = @"select count(*) from TBFiles where FileGuid=@FileGuid";
            int maxtimes = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
            // A file whose ZBGuid is already in TBFiles is re-imported under the current highest
            // round. A new file gets the next round, so a maximum of 2 becomes 3.
            if (TBContext.ProjectFileInfo.ExecuteToInt(checkSql, new { FileGuid = dyFileInfo.ZBGuid }) > 0)
            {
                if (!AlvorioWinLib.Common.MsgBox.ShowQuestionOKCancel("该答疑文件已经导入过，是否重新导入？"))
                {
                    this.SetViewState(true);
                    return;
                }
            }
            else
            {
                maxtimes++;
            }
            frm = new IxnoRel.DYFileCompare();
            frm.TBContext = this.TBContext;
            frm.dyFileInfo = dyFileInfo;
            // In mock mode the compare form is never shown. Its load logic runs directly and the
            // import goes ahead without a confirmation.
            if (!TBContext.IsMock)
            {
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    this.SetViewState(true);
                    return;
                }
            }
            else
            {
                frm.DYFileCompare_Load(null, null);
            }

            TBContext.FireInitProcessBar("导入答疑文件", 0, 100, ProcessEventArgs.SowType.None, false);
            //1.先拷贝数据库文件
            try
            {
                // The shown file is closed before the database file is copied, and the backup file
                // type follows whichever project database exists (.accdb or .db3).
                this.fileShowCtl.CloseFile();
                if (File.Exists(TBContext.GetTemplatePath() + "\\Project.accdb"))
                {
                    File.Copy(TBContext.GetTemplatePath() + "\\Project.accdb", TBContext.GetTemplatePath() + "\\tmp\\copy.accdb", true);
                }
                else
                {
                    File.Copy(TBContext.GetTemplatePath() + "\\Project.db3", TBContext.GetTemplatePath() + "\\tmp\\copy.db3", true);
                }
               
                // The import receives the chosen round and the file list gathered by the compare
                // form.
                TBContext.ProjectFileInfo.ImportDYFile(dyFileInfo, maxtimes, frm.tbfilelst);
                TBContext.ProjectFileInfo.DeleteStepMenu("");
            }
            catch (Exception ex)
            {
                this.fileShowCtl.CloseFile();
                //导入失败，还原数据库
                if (File.Exists(TBContext.GetTemplatePath() + "\\tmp\\copy.accdb"))
                {
                    File.Copy(TBContext.GetTemplatePath() + "\\tmp\\copy.accdb", TBContext.GetTemplatePath() + "\\Project.accdb", true);
                    File.Delete(TBContext.GetTemplatePath() + "\\tmp\\copy.accdb");
                }
                else if (File.Exists(TBContext.GetTemplatePath() + "\\tmp\\copy.db3"))
                {
                    File.Copy(TBContext.GetTemplatePath() + "\\tmp\\copy.db3", TBContext.GetTemplatePath() + "\\Project.db3", true);
                    File.Delete(TBContext.GetTemplatePath() + "\\tmp\\copy.db3");
                }
                TBContext.FireProcessEnd();
                this.SetViewState(true);
                Golobal.Log.Error("导入答疑文件失败！", ex);
                AlvorioWinLib.Common.MsgBox.ShowError("导入答疑文件失败！");
                return;
            }
            //2.记录上传答疑文件路径，以便重新导入时使用
            TBContext.FireDoProcess("导入成功", 100, "");
            AlvorioWinLib.Common.MsgBox.ShowOK("导入成功!");
            // The source path is saved against the project's CreateGuid only after the import
            // succeeds.
            TBContext.TalmeLiaContext.PushDYFilePath(TBContext.ProjectFileInfo.CurrentProject.CreateGuid, dlgDYFile.FileName);
            TBContext.FireProcessEnd();
            string projectPath = TBContext.ProjectFilePathName;
            // The project is closed and reopened by module code, so the screens reload from the
            // database the import just changed.
            base.frmHomeBase.OpenFormByModuleCode("M_CloseProj", projectPath);
            base.frmHomeBase.OpenFormByModuleCode("M_OpenFile", projectPath);
            this.SetViewState(true);
        }
    }
}
