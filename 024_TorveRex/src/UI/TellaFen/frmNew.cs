/*
 * Runs when the project-creation dialog finishes. It imports the bill tender file, detaches the
 * creation progress handlers and opens the new project in MainForm. It can then offer to save the
 * stored bill of quantities to a file the user chooses. CreateFinish may be called off the UI
 * thread, so it first re-invokes itself on the form's thread.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using TorveRex;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using AlvorioWinLib.Common;
using TalreNex;
using LorroLin;

namespace TorveRex.UI.TellaFen
{
    [TBUIAttribute("M_NewFile", true)]
    public class frmNew : LorroLin.frmNew
    {
        protected override void CreateFinish(string FileName)
        {
            // When called from a worker thread, the call is queued onto the UI thread and this
            // pass returns, so all work below runs only on the UI thread.
            if (base.InvokeRequired)
            {
                dlgCreateFinish method = new dlgCreateFinish(CreateFinish);
                this.Invoke(method, new object[] { FileName }); return;
            }
            DialogResult = DialogResult.OK;
            //创建完文件之后导入清单招标文件
            InsertQDZBFile();
            // Unhooking both progress handlers stops later progress events from the shared
            // TBContext reaching this closing dialog.
            TBContext.InitProcessBar -= new TBContext.ProcessHandler(base.TBContext_InitProcessBar);
            TBContext.DoProcess -= new TBContext.ProcessHandler(base.TBContext_DoProcess);

            MainForm frm = new MainForm(FileName);
            frm.TBContext = this.TBContext;
            frm.frmHomeBase = this.frmHomeBase;
            // If the main form refuses to open, the method returns before any export is offered.
            if (!frm.OnPrepareOpen())
            {
                return;
            }
            base.OpenNewFrm(frm, "");

            //新建之后给客户导出工程量清单
            if (TBContext.CanExpQD)
            {
                string fileName = "工程量清单.zip";
                byte[] b = null;
                // The newest stored "工程量清单.zip" comes first because rows are ordered by ZBDYTimes
                // descending.
                System.Data.DataView dv = TBContext.ProjectFileInfo.ExecuteDataView(@"select BinFile,RealName from TBFiles where FileType=12 and RealName ='" + fileName + "' order by ZBDYTimes desc");
                if (dv.Count != 0 && dv[0]["BinFile"] != null)
                {
                    b = dv[0]["BinFile"] as byte[];
                }
                else
                {
                    // Fallback order is file type 911, then 99; each call also replaces fileName
                    // through its out parameter.
                    b = TBContext.ProjectFileInfo.GetFileByFileType("911", out fileName, 0);
                    if (b == null)
                    {
                        b = TBContext.ProjectFileInfo.GetFileByFileType("99", out fileName, 0);
                    }
                }
                if (b != null&&b.Length>0)
                {
                    if (AlvorioWinLib.Common.MsgBox.ShowQuestionYesNo("是否需要导出工程量清单?"))
                    {
                        string currExt = TBContext.BasicDB.EconZBFileFilter;
                        // XMType "2" exports as hglzb. XMType "3" exports as zip for the two named
                        // templates and as hslzb for the rest. Any other type keeps the extension
                        // filter from BasicDB.
                        if (TBContext.ProjectFileInfo.CurrentProject.XMType == "2")
                        {
                            currExt = "hglzb";
                        }
                        if (TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                        {
                            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "HLJSLZHSHY" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "HLJFJSLGLZHSHY")
                            {
                                currExt = "zip";
                            }
                            else
                            {
                                currExt = "hslzb";
                            }
                        }
                        // Replace changes every "xml" in the name, so "x.xml" becomes "x.hslzb"; a
                        // name without "xml", like the default zip name, stays unchanged.
                        fileName = fileName.Replace("xml", currExt);
                        System.Windows.Forms.SaveFileDialog sa = new SaveFileDialog();
                        sa.FileName = TBContext.ProjectFileInfo.CurrentProject.XiangMuMC + fileName;
                        sa.Filter = "工程量清单|*." + currExt;
                        if (sa.ShowDialog() == DialogResult.OK)
                        {
                            System.IO.File.WriteAllBytes(sa.FileName, b);
                            // Explorer is started with /select so the saved file is highlighted.
                            ComFunction.CallAppExRun("Explorer", "/select," + sa.FileName);
                        }
                    }
                }
            }
        }
    }
}
