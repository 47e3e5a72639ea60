/*
 * Views a tender file in a form and imports clarification (答疑) files into the open project. For
 * projects whose template code matches one specific value, the grid's contents are replaced by a
 * two-column label/value table built from the first ProjectInfor row. An import picks a file,
 * parses it into a ZBFileInfo and checks its section code against the project's GCBH. It then
 * reads TBFiles to set the ZBDYTimes counter, lets the user confirm in DYFileCompare, backs up the
 * project database and calls ImportDYFile. On failure the backup is copied back; on success the
 * project is closed and reopened. mainPanel stays disabled throughout and is re-enabled before
 * each return.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.BLL;
using NorvoBex;
using TorveRex.Bizlogic.Model;
using AlvorioWinLib.Common.BaseForm;
using TorveRex.Bizlogic.@global;
using System.IO;
using log4net;
using Alvorio.CtlSkin;
using TorveRex.Bizlogic.BizModel;
using Newtonsoft.Json;

namespace TorveRex.UI.SelriRex
{
    [TBUI("-104", true)]
    public class frmViewZBFile : LorroLin.frmViewZBFile
    {

        public override void ShowLoad()
        {
            // The base load runs first; only for the one template code is the grid rebound, with
            // AutoGenerateColumns off so the grid keeps its own defined columns instead of adding
            // one per table column.
            base.ShowLoad();
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZGJNQYCGZGYSTYFB")
            {
                infor.dgvList.AutoGenerateColumns = false;
                infor.dgvList.DataSource = CreatZBInfo();
            }
        }

        /// <summary>
        /// Builds six rows, each pairing a label in Name with a field of row 0 of ProjectInfor in
        /// Content; an empty ProjectInfor makes table[0] throw.
        /// </summary>
        private DataTable CreatZBInfo()
        {
            DataTable dt = new DataTable
            {
                Columns = { "Name", "Content" }
            };
            var table = TBContext.ProjectFileInfo.ExecuteDataView($"select * from ProjectInfor");
            // A fresh NewRow is needed before each Add, because adding the same DataRow to a table
            // twice throws.
            var w1 = dt.NewRow();
            // The six labels pair in order with GCBH, GCMC, ZBDL, JSDW, UseZBTempName and
            // UseZBTempCode below.
            var dw1 = $"{"分包编号"}";
            var dw2 = $"{"分包名称"}";
            var dw3 = $"{"代理机构"}";
            var dw4 = $"{"采购人"}";
            var dw5 = $"{"范本名称"}";
            var dw6 = $"{"范本编号"}";
            w1[0] = dw1;
            w1[1] = table[0]["GCBH"];
            dt.Rows.Add(w1);
            w1 = dt.NewRow();
            w1[0] = dw2;
            w1[1] = table[0]["GCMC"];
            dt.Rows.Add(w1);
            w1 = dt.NewRow();
            w1[0] = dw3;
            w1[1] = table[0]["ZBDL"];
            dt.Rows.Add(w1);
            w1 = dt.NewRow();
            w1[0] = dw4;
            w1[1] = table[0]["JSDW"];
            dt.Rows.Add(w1);
            w1 = dt.NewRow();
            w1[0] = dw5;
            w1[1] = table[0]["UseZBTempName"];
            dt.Rows.Add(w1);
            w1 = dt.NewRow();
            w1[0] = dw6;
            w1[1] = table[0]["UseZBTempCode"];
            dt.Rows.Add(w1);
            return dt;
        }

        //导入答疑
        protected override void toolbtnImportDY_Click(object sender, EventArgs e)
        {
            mainPanel.Enabled = false;
            dlgDYFile.Title = "导入答疑文件";
            // Each extension is FileFilter followed by CQ, CF or CS; with a FileFilter of "X" the
            // patterns are *XCQ, *XCF and *XCS.
            dlgDYFile.Filter = $"答疑文件，资审澄清文件|*{TBContext.BasicDB.FileFilter}CQ;*{TBContext.BasicDB.FileFilter}CF;*{TBContext.BasicDB.FileFilter}CS";
            // Clearing FileName stops an earlier selection from being offered again.
            dlgDYFile.FileName = "";
            if (dlgDYFile.ShowDialog() != DialogResult.OK)
            {
                mainPanel.Enabled = true;
                return;
            }
            ZBFileInfo dyFileInfo;
            try
            {
                // Any parse failure is logged and shown as tip NZB001, and the import stops before
                // anything is changed.
                dyFileInfo = ZBFileInfo.CreateInstance(TBContext.Area, "");
                dyFileInfo.InitFormFile(dlgDYFile.FileName);
            }
            catch (Exception ex)
            {
                mainPanel.Enabled = true;
                Golobal.Log.Error("答疑文件有问题，无法正常解析", ex);
                new MsgTips("NZB001").ShowDialog();
                return;
            }
            // A file covering several sections matches if its BiaoDuanBM contains the project's
            // GCBH; a single-section file must equal it exactly.
            if (dyFileInfo.MultBiaoDuanNo != null && dyFileInfo.MultBiaoDuanNo.Length > 1)
            {
                if (dyFileInfo.BiaoDuanBM.Contains(TBContext.ProjectFileInfo.CurrentProject.GCBH) == false)
                {
                    MsgBoxA.ShowWarning("导入的答疑文件不是本项目的，请确认后导入");
                    mainPanel.Enabled = true;
                    return;
                }
            }
            else if (dyFileInfo.BiaoDuanBM != TBContext.ProjectFileInfo.CurrentProject.GCBH)
            {
                MsgBoxA.ShowWarning("导入的答疑文件不是本项目的，请确认后导入");
                mainPanel.Enabled = true;
                return;
            }

            // Quotes in the GUID are doubled so it can sit inside the SQL string literal.
            string sql = $"select count(*) from TBFiles where FileGuid='{dyFileInfo.ZBGuid?.Replace("'", "''")}'";
            // The maximum is read before the duplicate check: with a maximum of 2, a new file is
            // imported as 3, while a confirmed re-import of a known file keeps 2.
            int tempDYTimes = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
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
                tempDYTimes++;
            }
            // The user's choices in this dialog come back as its tbfilelst, which is handed to
            // ImportDYFile.
            var tbfilelst = new DYFileCompare
            {
                TBContext = TBContext,
                dyFileInfo = dyFileInfo
            };
            if (tbfilelst.ShowDialog() != DialogResult.OK)
            {
                mainPanel.Enabled = true;
                return;
            }
            TBContext.FireInitProcessBar("导入答疑文件", 0, 100, ProcessEventArgs.SowType.Progress, false);
            try
            {
                // The shown file is closed before the database file is copied, and again before it
                // is restored, so the copy is not taken while the viewer still holds it; the view
                // itself stays open.
                fileShowCtl.CloseFile();
                // The .accdb database is backed up if it exists, otherwise the .db3 one,
                // overwriting any earlier copy in tmp.
                if (File.Exists(TBContext.GetTemplatePath() + "\\Project.accdb"))
                {
                    File.Copy(TBContext.GetTemplatePath() + "\\Project.accdb", TBContext.GetTemplatePath() + "\\tmp\\copy.accdb", true);
                }
                else
                {
                    File.Copy(TBContext.GetTemplatePath() + "\\Project.db3", TBContext.GetTemplatePath() + "\\tmp\\copy.db3", true);
                }
                TBContext.ProjectFileInfo.ImportDYFile(dyFileInfo, tempDYTimes, tbfilelst.tbfilelst);
            }
            catch (Exception ex)
            {
                // The restore also prefers the .accdb copy and deletes the copy once it is back in
                // place.
                fileShowCtl.CloseFile();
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
                mainPanel.Enabled=true;
                Golobal.Log.Error("导入答疑文件失败！", ex);
                MsgBoxA.ShowError("导入答疑文件失败！");
                return;

            }
            TBContext.FireDoProcess("导入成功", 100);
            MsgBoxA.ShowInformation("导入成功!");
            // The chosen file path is recorded against the project's CreateGuid only after a
            // successful import.
            TBContext.TalmeLiaContext.PushDYFilePath(TBContext.ProjectFileInfo.CurrentProject.CreateGuid, dlgDYFile.FileName);
            TBContext.FireProcessEnd();
            // The path is captured before the project is closed; it is then reopened from that
            // same path through the two module codes, in this order.
            var filename = TBContext.ProjectFilePathName;
            frmHomeBase.OpenFormByModuleCode("M_CloseProj", filename);
            frmHomeBase.OpenFormByModuleCode("M_OpenFile", filename);
            mainPanel.Enabled = true;
        }

    }
}
