/*
 * Imports a clarification file into the open project from a viewer form, after checking that it
 * belongs to this project and letting the user confirm a comparison dialog. The main panel stays
 * disabled from the start of the import until every exit path. A copy of the project database is
 * taken before the import and copied back if the import throws. After a successful import the
 * project is closed and reopened at the same path.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using AlvorioWinLib.Common;

using System;
using System.IO;
using System.Windows.Forms;

namespace TorveRex.UI.DQBiaoKai
{
    /// <summary>
    /// Exposes this form under the UI key "-104".
    /// </summary>
    [TBUIAttribute("-104", true)]
    public class frmViewZBFile : LorroLin.frmViewZBFile
    {
        #region functions
        /// <summary>
        /// When the project's template code is one of the three listed values, the list-export
        /// button and its separator are hidden before the base load runs.
        /// </summary>
        public override void ShowLoad()
        {
            if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SXGCWFB（WQD）" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SXGCWFB(LHPZ)" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SXHWWFB")
            {
                this.toolbtnExpQD.Visible = false;
                this.toolStripSeparator2.Visible = false;
            }
            base.ShowLoad();

        }
        /// <summary>
        /// Each early return re-enables mainPanel, since it was disabled on entry.
        /// </summary>
        protected override void toolbtnImportDY_Click(object sender, EventArgs e)
        {
            this.mainPanel.Enabled = false;
            this.dlgDYFile.Title = "导入答疑文件";
            this.dlgDYFile.Filter = "答疑文件，资审澄清文件|*" + this.TBContext.BasicDB.FileFilter + "CF;*" + this.TBContext.BasicDB.FileFilter + "CS";
            this.dlgDYFile.FileName = "";
            if (this.dlgDYFile.ShowDialog() != DialogResult.OK)
            {
                this.mainPanel.Enabled = true;
                return;
            }
            // The selected file is loaded into a new ZBFileInfo for the current area.
            ZBFileInfo dyFileInfo = TorveRex.Bizlogic.@global.ZBFileInfo.CreateInstance(this.TBContext.Area, "");
            dyFileInfo.InitFormFile(this.dlgDYFile.FileName);

            // With more than one section number in the file, BiaoDuanBM only needs to contain the
            // project's GCBH; with zero or one, it must equal GCBH exactly.
            if(dyFileInfo.MultBiaoDuanNo!=null&&dyFileInfo.MultBiaoDuanNo.Length>1)
            {
                if(!dyFileInfo.BiaoDuanBM.Contains(this.TBContext.ProjectFileInfo.CurrentProject.GCBH))
                {
                    MsgBox.ShowWarning("导入的答疑文件不是本项目的，请确认后导入");
                    this.mainPanel.Enabled = true;
                    return;
                }
            }
            else
            {
                if(dyFileInfo.BiaoDuanBM!= this.TBContext.ProjectFileInfo.CurrentProject.GCBH)
                {
                    MsgBox.ShowWarning("导入的答疑文件不是本项目的，请确认后导入");
                    this.mainPanel.Enabled = true;
                    return;
                }
            }

            // Single quotes in the file GUID are doubled so the value can sit inside the SQL
            // string literal; a null GUID becomes an empty string.
            string sql = "select count(*) from TBFiles where FileGuid='" + (dyFileInfo.ZBGuid ?? "").Replace("'", "''") + "'";
            // DYTimes starts from the highest ZBDYTimes already stored and grows only for a file
            // not yet imported. For example, with a stored maximum of 2, a new file is imported as
            // round 3, while re-importing a known file keeps 2.
            int DYTimes = this.TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
            if (this.TBContext.ProjectFileInfo.ExecuteToInt(sql) > 0)
            {
                if (!MsgBox.ShowQuestionOKCancel("该答疑文件已经导入过，是否重新导入？"))
                {
                    this.mainPanel.Enabled = true;
                    return;
                }
                
            }
            else
            {
                DYTimes++;
            }
            // The comparison dialog supplies tbfilelst, the file list handed to ImportDYFile;
            // cancelling it stops the import before anything changes.
            LorroLin.ViewZBFile.DYFileCompare dialog = new LorroLin.ViewZBFile.DYFileCompare();
            dialog.TBContext = this.TBContext;
            dialog.dyFileInfo = dyFileInfo;
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                this.mainPanel.Enabled = true;
                return;
            }
            this.TBContext.FireInitProcessBar("导入答疑文件", 0, 100, ProcessEventArgs.SowType.SowNumeric, false);
            try
            {
                // The displayed file is closed before the database files are copied or replaced.
                this.fileShowCtl.CloseFile();
                // The Access database is backed up if it exists, otherwise the .db3 database;
                // either copy overwrites any earlier one in tmp.
                if (System.IO.File.Exists(TBContext.GetTemplatePath() + "\\Project.accdb"))
                {
                    File.Copy(TBContext.GetTemplatePath() + "\\Project.accdb", TBContext.GetTemplatePath() + "\\tmp\\copy.accdb", true);
                }
                else
                {
                    File.Copy(TBContext.GetTemplatePath() + "\\Project.db3", TBContext.GetTemplatePath() + "\\tmp\\copy.db3", true);
                }
                this.TBContext.ProjectFileInfo.ImportDYFile(dyFileInfo, DYTimes, dialog.tbfilelst);

            }
            catch (Exception ex11)
            {
                // On failure the backup is copied back over the project database and then deleted,
                // checking the Access copy first.
                this.fileShowCtl.CloseFile();
                if (System.IO.File.Exists(TBContext.GetTemplatePath() + "\\tmp\\copy.accdb"))
                {
                    File.Copy(TBContext.GetTemplatePath() + "\\tmp\\copy.accdb", TBContext.GetTemplatePath() + "\\Project.accdb", true);
                    File.Delete(TBContext.GetTemplatePath() + "\\tmp\\copy.accdb");
                }
                else if (File.Exists(TBContext.GetTemplatePath() + "\\tmp\\copy.db3"))
                {
                    File.Copy(TBContext.GetTemplatePath() + "\\tmp\\copy.db3", TBContext.GetTemplatePath() + "\\Project.db3", true);
                    File.Delete(TBContext.GetTemplatePath() + "\\tmp\\copy.db3");
                }

                this.TBContext.FireProcessEnd();
                this.mainPanel.Enabled = true;
                Golobal.Log.Error("导入答疑文件失败！", ex11);
                MsgBox.ShowError("导入答疑文件失败！");
                return;
            }
            this.TBContext.FireDoProcess("导入成功", 100);
            MsgBox.ShowInformation("导入成功!");
            this.TBContext.FireProcessEnd();
            string filePath = this.TBContext.ProjectFilePathName;
            // The project is closed and reopened at the path read before closing, so the form
            // shows the imported data.
            this.frmHomeBase.OpenFormByModuleCode("M_CloseProj", new string[]
                {
                    filePath
                });
            this.frmHomeBase.OpenFormByModuleCode("M_OpenFile", new string[]
                {
                    filePath
                });
            this.mainPanel.Enabled = true;
        }
        #endregion
    }
}
