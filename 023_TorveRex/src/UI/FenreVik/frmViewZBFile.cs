/*
 * Imports a clarification file into the open project. The user picks a file, which is parsed and
 * checked against the project's GCBH, and a FileGuid match in TBFiles detects an earlier import.
 * After DYFileCompare confirms, the project database is backed up, ImportDYFile runs, and the
 * backup is copied back if it throws. On success, the project is closed and reopened. ShowLoad in
 * the designer partial calls this handler once when TBContext.OpenModel is not 否.
 */
using System;
using System.Linq;
using System.Web.Services.Protocols;
using System.IO;
using System.Windows.Forms;

using TorveRex.Bizlogic;
using TorveRex.Bizlogic.global;
using TorveRex.Bizlogic.Common;

using TorveRex.UI;
using LorroLin.Common;

using Alvorio.CtlSkin;
using LorroLin.Bizlogic;
using TorveRex.Bizlogic.ComparisonFiles;

namespace TorveRex.UI.FenreVik
{
    [global::TorveRex.Bizlogic.TBUIAttribute("-104")]
    [global::TorveRex.Bizlogic.TBUIAttribute("-104", true)]
    public partial class frmViewZBFile : LorroLin.frmViewZBFile
    {
        /// <summary>
        /// 导入答疑文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void toolbtnImportDY_Click(object sender, EventArgs e)
        {
            // mainPanel stays disabled for the whole import, and each return path re-enables it.
            mainPanel.Enabled = false;
            #region 选择答疑文件
            dlgDYFile.Title = "导入答疑文件";
            // One filter entry covers three extensions, each built from FileFilter plus CQ, CF or
            // CS.
            dlgDYFile.Filter = "答疑文件，资审澄清文件|*" + TBContext.BasicDB.FileFilter + "CQ;*" + TBContext.BasicDB.FileFilter + "CF;*" + TBContext.BasicDB.FileFilter + "CS";
            dlgDYFile.FileName = "";
            if (dlgDYFile.ShowDialog() != DialogResult.OK)
            {
                mainPanel.Enabled = true;
                return;
            }
            #endregion

            #region 判断文件是否能读取
            ZBFileInfo dyFileInfo;

            try
            {
                // Any parse failure is logged and reported with tip NZB001, and the import stops
                // there.
                dyFileInfo = ZBFileInfo.CreateInstance(TBContext.Area, "");
                dyFileInfo.InitFormFile(dlgDYFile.FileName);
            }
            catch (Exception ex)
            {
                mainPanel.Enabled = true;
                global::TorveRex.Bizlogic.Golobal.Log.Error("答疑文件有问题，无法正常解析", ex);
                new MsgTips("NZB001").ShowDialog();
                return;

            }
            #endregion
            // For a file covering several sections, BiaoDuanBM only has to contain the project's
            // GCBH. Otherwise the two must be equal.
            if (dyFileInfo.MultBiaoDuanNo != null && dyFileInfo.MultBiaoDuanNo.Length > 1)
            {
                if (!dyFileInfo.BiaoDuanBM.Contains(TBContext.ProjectFileInfo.CurrentProject.GCBH))
                {
                    MsgBoxA.ShowWarning("导入的答疑文件不是本项目的，请确认后导入");
                    mainPanel.Enabled = true;
                    return;
                }
            }
            else
            {
                if (dyFileInfo.BiaoDuanBM != TBContext.ProjectFileInfo.CurrentProject.GCBH)
                {
                    MsgBoxA.ShowWarning("导入的答疑文件不是本项目的，请确认后导入");
                    mainPanel.Enabled = true;
                    return;
                }
            }


            // A FileGuid already present in TBFiles means this file was imported before.
            string sql = "select count(*) from TBFiles where FileGuid='" + (dyFileInfo.ZBGuid ?? "").Replace("'", "''") + "'";
            // A new import gets the next round after the current maximum, e.g. max 2 gives round
            // 3, which ShowLoad labels 答疑文件（第3次）. A re-import reuses the maximum as is.
            int iZBDYTimes = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
            if (TBContext.ProjectFileInfo.ExecuteToInt(sql) > 0)
            {
                if (!MsgBoxA.ShowQuestionOKCancel("该答疑文件已经导入过，是否重新导入？"))
                {
                    mainPanel.Enabled = true;
                    return;
                }
            }
            else
            {
                iZBDYTimes++;
            }
            // The comparison dialog receives the context and the parsed file, and its tbfilelst is
            // what ImportDYFile receives.
            DYFileCompare diffrence = new DYFileCompare();
            diffrence.TBContext = TBContext;
            diffrence.dyFileInfo = dyFileInfo;
            if (diffrence.ShowDialog() != DialogResult.OK)
            {
                mainPanel.Enabled = true;
                return;
            }

            // The progress bar opened here is closed by FireProcessEnd on both the failure and
            // success paths.
            TBContext.FireInitProcessBar("导入答疑文件", 0, 100);
            try
            {

                this.fileShowCtl.CloseFile();
                // Backs up the Access file if it exists, otherwise the .db3 file, into tmp and
                // overwrites any earlier copy. The rollback below looks for these same names.
                if (System.IO.File.Exists(TBContext.GetTemplatePath() + "\\Project.accdb"))
                    System.IO.File.Copy(TBContext.GetTemplatePath() + "\\Project.accdb", TBContext.GetTemplatePath() + "\\tmp\\copy.accdb", true);
                else
                    System.IO.File.Copy(TBContext.GetTemplatePath() + "\\Project.db3", TBContext.GetTemplatePath() + "\\tmp\\copy.db3", true);

                TBContext.ProjectFileInfo.ImportDYFile(dyFileInfo, iZBDYTimes, diffrence.tbfilelst);
            }
            catch (Exception ex)
            {
                //回滚
                this.fileShowCtl.CloseFile();
                // Rollback restores whichever backup copy exists, then deletes the backup copy.
                if (System.IO.File.Exists(TBContext.GetTemplatePath() + "\\tmp\\copy.accdb" ))
                {
                    System.IO.File.Copy(TBContext.GetTemplatePath() + "\\tmp\\copy.accdb", TBContext.GetTemplatePath() + "\\Project.accdb", true);
                    System.IO.File.Delete(TBContext.GetTemplatePath() + "\\tmp\\copy.accdb");
                }
                else if (System.IO.File.Exists(TBContext.GetTemplatePath() + "\\tmp\\copy.db3"))
                {
                    System.IO.File.Copy(TBContext.GetTemplatePath() + "\\tmp\\copy.db3", TBContext.GetTemplatePath() + "\\Project.db3", true);
                    System.IO.File.Delete(TBContext.GetTemplatePath() + "\\tmp\\copy.db3");
                }
                
                TBContext.FireProcessEnd();

                mainPanel.Enabled = true;
                TorveRex.Bizlogic.Golobal.Log.Error("导入答疑文件失败！", ex); 
                MsgBoxA.ShowError("导入答疑文件失败！");
                return;
            }
            TBContext.FireDoProcess("导入成功", 100);
            MsgBoxA.ShowInformation("导入成功!");
            // Records the imported file's path under the project's CreateGuid.
            TBContext.TalmeLiaContext.PushDYFilePath(TBContext.ProjectFileInfo.CurrentProject.CreateGuid, dlgDYFile.FileName);

            TBContext.FireProcessEnd();
            // The path is read first and passed to both modules so the same project file is closed
            // and then opened again with the imported data.
            string path = TBContext.ProjectFilePathName;
            frmHomeBase.OpenFormByModuleCode("M_CloseProj", new string[] { path });
            frmHomeBase.OpenFormByModuleCode("M_OpenFile", new string[] { path });
            mainPanel.Enabled = true;
        }
    }
}
